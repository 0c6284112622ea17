using System;
using System.Linq;
using System.Threading;
using System.Windows;
using GUI.Win.IPC;
using GUI.Win.View;
using GUI.Win.ViewModel;
using PasswordExtension.IPC;
using UiPath.CoreIpc;
using Utilizr.Logging;
using Utilzr.WPF;

namespace GUI.Win
{
    /// <summary>
    /// The App start: hosts the password vault's service for the browser extension, opens the
    /// main window over the main view model, then asks for a login or refreshes the signed-in
    /// account.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The pipe the browser extension's host connects to.
        /// </summary>
        public const string PwdExtPipeName = "security-pwdext";

        /// <summary>
        /// Set by a start with -passwordvault (the extension service opening the vault page) to
        /// hand the request to the app already running.
        /// </summary>
        private const string ShowPasswordVaultSignalName = "Security.ShowPasswordVault";

        private ServiceHost _pwdExtHost;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            bool showPasswordVault = e.Args.Contains("-passwordvault");
            var showPasswordVaultSignal = new EventWaitHandle(false, EventResetMode.AutoReset, ShowPasswordVaultSignalName, out bool firstApp);
            if (!firstApp && showPasswordVault)
            {
                showPasswordVaultSignal.Set();
                Shutdown();
                return;
            }
            if (firstApp)
                ThreadPool.RegisterWaitForSingleObject(showPasswordVaultSignal, (state, timedOut) => Dispatcher.SafeInvoke(ShowPasswordVault), null, Timeout.Infinite, false);

            try
            {
                _pwdExtHost = new ServiceHost(PwdExtPipeName).AddEndpoint<IPwdExtService>(new PwdExtService());
                _pwdExtHost.Start();
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(App), ex, "Couldn't host the password extension service");
            }

            MainWindow = new MainWindow();
            MainWindow.Show();
            MainWindowViewModel.Instance.Start();
            StartBrowsersPages();
            StartVpnPage();
            if (showPasswordVault)
                ShowPasswordVault();
        }

        /// <summary>
        /// Brings the main window forward on the password vault page.
        /// </summary>
        private void ShowPasswordVault()
        {
            MainWindowViewModel.Instance.CurrentView = PasswordVaultViewModel.Instance.NavGroupVm.NavItemVm;
            MainWindow?.Activate();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _pwdExtHost?.Dispose();
            base.OnExit(e);
        }

        /// <summary>
        /// In App.Vpn.cs, which comes into the build with the VPN page.
        /// </summary>
        partial void StartVpnPage();

        /// <summary>
        /// In App.Browsers.cs, which comes into the build with the Browsers page.
        /// </summary>
        partial void StartBrowsersPages();
    }
}
