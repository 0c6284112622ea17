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
