using System.Windows;
using GUI.Win.View;
using GUI.Win.ViewModel;

namespace GUI.Win
{
    /// <summary>
    /// The App start: opens the main window over the main view model, then asks for a login or
    /// refreshes the signed-in account.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            MainWindow = new MainWindow();
            MainWindow.Show();
            MainWindowViewModel.Instance.Start();
            StartVpnPage();
        }

        /// <summary>
        /// In App.Vpn.cs, which comes into the build with the VPN page.
        /// </summary>
        partial void StartVpnPage();
    }
}
