using System.Windows;
using System.Windows.Input;
using GUI.Win.ViewModel;

namespace GUI.Win.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = MainWindowViewModel.Instance;
#if !DEBUG
            // The development menu is for development builds only.
            DevelopmentMenu.Visibility = Visibility.Collapsed;
#endif
        }

        private void DevTools_Click(object sender, RoutedEventArgs e)
        {
            new DevtoolsWindow { Owner = this }.Show();
        }

        /// <summary>
        /// Only a click on the dimmed background itself counts, not one inside the lightbox.
        /// </summary>
        private void LightBoxArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource == sender)
                MainWindowViewModel.Instance.CloseLightBoxFromBackground();
        }
    }
}
