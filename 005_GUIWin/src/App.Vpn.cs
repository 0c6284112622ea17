using GUI.Win.ViewModel;

namespace GUI.Win
{
    public partial class App
    {
        /// <summary>
        /// The VPN page joins the navigation, and the watch for unsecured Wi-Fi networks starts.
        /// </summary>
        partial void StartVpnPage()
        {
            MainWindowViewModel.Instance.NavigationItems.Add(VpnViewModel.Instance.NavItemVm);
            VpnViewModel.Instance.ListenForPublicWifi();
        }
    }
}
