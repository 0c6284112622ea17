/*
 * Shows start, pause and stop controls for an operation and turns clicks on them into calls of
 * three bindable commands. The State property decides which controls are visible: any change of
 * State raises notifications for the three visibility properties that the markup binds to. Each
 * click goes through InvokeCommand, which runs the matching command only when it is set and allows
 * execution. Tooltips are translatable texts looked up by tag.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUI.Win.Controls
{
    public partial class OperationControls : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly DependencyProperty StartedCommandProperty =
               DependencyProperty.Register("StartedCommand", typeof(ICommand), typeof(OperationControls), new PropertyMetadata(null));
        public ICommand StartedCommand
        {
            get => (ICommand)GetValue(StartedCommandProperty);
            set
            {
                // Equals skips the assignment and notification when the same command instance, or
                // one its Equals treats as equal, is set again.
                if (Equals(StartedCommand, value))
                    return;
                SetValue(StartedCommandProperty, value);
                OnPropertyChanged(nameof(StartedCommand));
            }
        }

        public static readonly DependencyProperty PausedCommandProperty =
               DependencyProperty.Register("PausedCommand", typeof(ICommand), typeof(OperationControls), new PropertyMetadata(null));
        public ICommand PausedCommand
        {
            get => (ICommand)GetValue(PausedCommandProperty);
            set
            {
                if (Equals(PausedCommand, value))
                    return;
                SetValue(PausedCommandProperty, value);
                OnPropertyChanged(nameof(PausedCommand));
            }
        }

        public static readonly DependencyProperty StoppedCommandProperty =
               DependencyProperty.Register("StoppedCommand", typeof(ICommand), typeof(OperationControls), new PropertyMetadata(null));
        public ICommand StoppedCommand
        {
            get => (ICommand)GetValue(StoppedCommandProperty);
            set
            {
                if (Equals(StoppedCommand, value))
                    return;
                SetValue(StoppedCommandProperty, value);
                OnPropertyChanged(nameof(StoppedCommand));
            }
        }

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(OperationControlState), typeof(OperationControls), new PropertyMetadata(OperationControlState.Stopped, OnStateChanged));

        /// <summary>
        /// Registered as the property's change callback, so it runs however State is set, including
        /// bindings and styles that bypass the CLR setter; the three computed visibilities depend
        /// only on State and get no other notification.
        /// </summary>
        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as OperationControls)?.OnPropertyChanged("StopVisibility", "PauseVisibility", "StartVisibility");
        }

        /// <summary>
        /// Defaults to Stopped, so a new control shows only the start control until State changes.
        /// </summary>
        public OperationControlState State
        {
            get => (OperationControlState)GetValue(StateProperty);
            set
            {
                if (State == value)
                    return;

                SetValue(StateProperty, value);
                OnPropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Start shows while stopped or paused, pause while started, stop unless stopped.
        /// </summary>
        public Visibility StartVisibility => State != OperationControlState.Started ? Visibility.Visible : Visibility.Collapsed;
        public Visibility PauseVisibility => State == OperationControlState.Started ? Visibility.Visible : Visibility.Collapsed;
        public Visibility StopVisibility => State != OperationControlState.Stopped ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Each get builds a new translatable from the tag rather than caching one.
        /// </summary>
        public GetText.ITranslatable StopTooltip => GetText.L._i(TranslationTags.StopTooltipText);
        public GetText.ITranslatable PauseTooltip => GetText.L._i(TranslationTags.PauseTooltipText);
        public GetText.ITranslatable StartTooltip => GetText.L._i(TranslationTags.StartTooltipText);

        public OperationControls()
        {
            InitializeComponent();
            // DataContext is set on LayoutRoot, which exists only after InitializeComponent,
            // rather than on the control itself, so the inner markup binds to this control while
            // bindings placed on the control by its users keep the inherited DataContext.
            this.LayoutRoot.DataContext = this;
        }

        private void GridPause_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            InvokeCommand(PausedCommand);
        }

        private void GridStart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            InvokeCommand(StartedCommand);
        }

        private void GridStop_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            InvokeCommand(StoppedCommand);
        }

        /// <summary>
        /// The click handlers pass no parameter, so CanExecute and Execute both receive null; a
        /// null command or a false CanExecute ends the click silently.
        /// </summary>
        private void InvokeCommand(ICommand command, object parameter = null)
        {
            if (command == null)
                return;

            if (!command.CanExecute(parameter))
                return;

            command.Execute(parameter);
        }

        /// <summary>
        /// Raises one PropertyChanged event per name, in the order given.
        /// </summary>
        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
