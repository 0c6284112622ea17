/*
 * Makes a small icon behave like a button: a left mouse release on its root runs the bound Command
 * with CommandParameter, and IconType, which defaults to Close, selects the icon the markup shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUI.Win.Controls
{
    public partial class ListItemIcon : UserControl
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ListItemIcon), new PropertyMetadata(null));
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(ListItemIcon), new PropertyMetadata(null));
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public static readonly DependencyProperty IconTypeProperty =
            DependencyProperty.Register("IconType", typeof(ListItemIconType), typeof(ListItemIcon), new PropertyMetadata(ListItemIconType.Close));
        public ListItemIconType IconType
        {
            get => (ListItemIconType)GetValue(IconTypeProperty);
            set => SetValue(IconTypeProperty, value);
        }

        public ListItemIcon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null Command the CanExecute comparison yields null, not false, so execution
        /// continues and Command?.Execute then does nothing; a command whose CanExecute returns
        /// false is skipped, otherwise it runs with the same parameter.
        /// </summary>
        private void LayoutRoot_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Command?.CanExecute(CommandParameter) == false)
                return;

            Command?.Execute(CommandParameter);
        }
    }
}
