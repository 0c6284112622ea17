/*
 * A close control that, on a left-button release, optionally runs a bindable command and then
 * raises a plain CloseClicked event. Command and CommandParameter are dependency properties so
 * both can be set through bindings, and the mouse handler reads them at click time, so the latest
 * bound values are the ones used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUI.Win.Controls
{
    /// <summary>
    /// Interaction logic for CloseCross.xaml
    /// </summary>
    public partial class CloseCross : UserControl
    {
        #region Dependency Properties
        #region Command
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(CloseCross), new PropertyMetadata(null));
        #endregion

        #region CommandParameter
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(CloseCross), new PropertyMetadata(null));
        #endregion
        #endregion

        #region Events
        public event EventHandler CloseClicked;
        #endregion

        #region Constructors
        public CloseCross()
        {
            InitializeComponent();
        }
        #endregion


        /// <summary>
        /// The command runs only when it is set and CanExecute returns true; a null Command makes
        /// the comparison false. Handled is set only in that case, yet CloseClicked is raised on
        /// every release, including right after the command ran.
        /// </summary>
        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Command?.CanExecute(CommandParameter) == true)
            {
                Command?.Execute(CommandParameter);
                e.Handled = true;
            }

            OnCloseClicked();
        }

        protected virtual void OnCloseClicked()
        {
            CloseClicked?.Invoke(this, new EventArgs());
        }
    }
}
