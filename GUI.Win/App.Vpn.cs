using GUI.Win.ViewModel;
using static Engine.Win.SSApp;

namespace GUI.Win
{
    public partial class App
    {
        /// <summary>
        /// The VPN page joins the navigation, and the watch for unsecured Wi-Fi networks starts, now
        /// or once the account becomes paid.
        /// </summary>
        partial void StartVpnPage()
        {
            MainWindowViewModel.Instance.NavigationItems.Add(VpnViewModel.Instance.NavItemVm);
            VpnViewModel.Instance.ListenForPublicWifi();
            AppState.AccountUpgradedToPaid += (s, e) => VpnViewModel.Instance.ListenForPublicWifi();
        }
    }
}
