using GUI.Win.ViewModel;
using GUI.Win.ViewModel.SmartScan;

namespace GUI.Win
{
    public partial class App
    {
        /// <summary>
        /// The Smart Scan and Browsers pages join the navigation; the Smart Scan is shown
        /// when no page is shown yet.
        /// </summary>
        partial void StartBrowsersPages()
        {
            MainWindowViewModel.Instance.NavigationItems.Add(SmartScanViewModel.Instance.NavItemVm);
            MainWindowViewModel.Instance.NavigationItems.Add(BrowsersViewModel.Instance.NavItemVm);
            if (MainWindowViewModel.Instance.CurrentView == null)
                MainWindowViewModel.Instance.CurrentView = SmartScanViewModel.Instance.NavItemVm;
        }
    }
}
