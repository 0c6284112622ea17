using System.Windows;
using System.Windows.Controls;
using Engine.Win.UrlBlock;
using GUI.Win.ViewModel.Settings;

namespace GUI.Win.View.Settings
{
    /// <summary>
    /// The web shield's settings: on and off, at startup, low trust and crypto blocking, the
    /// offline update frequency and the allowed domains.
    /// </summary>
    public partial class WebShieldSettings : UserControl
    {
        private static WebShieldSettingsViewModel ViewModel => WebShieldSettingsViewModel.Instance;

        public WebShieldSettings()
        {
            InitializeComponent();
            DataContext = ViewModel;
        }

        /// <summary>
        /// Asks the service to turn the web shield the other way; the check box follows its answer.
        /// </summary>
        private void EnableToggle_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.PreToggleCheck();
        }

        /// <summary>
        /// The domain shows at once as a new, busy row; the service's answer keeps or drops it, and
        /// the list is then read again, so every row holds what the service stores.
        /// </summary>
        private void AddDomain_Click(object sender, RoutedEventArgs e)
        {
            string domain = NewDomain.Text.Trim();
            if (domain.Length == 0)
                return;

            var item = new DomainListItem(domain, true, true);
            ViewModel.Domains.Add(item);
            ViewModel.AddDomain(item, (success, alreadyExisted) => ViewModel.LoadState());
            NewDomain.Clear();
        }

        private void RemoveDomain_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement)?.Tag is DomainListItem item)
                ViewModel.RemoveDomain(item, item.IsNew);
        }
    }
}
