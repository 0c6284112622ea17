using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Engine.Win;
using GUI.Win.IPC;
using GUI.Win.Notifications;
using GUI.Win.Notifications.DesktopToast;
using GUI.Win.Util;
using GUI.Win.View;
using GUI.Win.ViewModel;
using PasswordExtension.IPC;
using SharedDesktop;
using UiPath.CoreIpc;
using Utilizr;
using Utilizr.Async;
using Utilizr.Info;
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

        private static readonly TimeSpan AccountFetchInterval = TimeSpan.FromHours(1);

        private ServiceHost _pwdExtHost;
        private Timer _accountFetchTimer;

        protected override void OnStartup(StartupEventArgs e)
        {
            // A crash anywhere is reported and ends the app.
            AppDomain.CurrentDomain.UnhandledException += CrashHandler.HandleCrash;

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

            // The web shield starts the app with -webshieldwhitelist <domain> to allow a site: the
            // web shield page asks the user, the one of the app already running when there is one.
            int allowArg = Array.IndexOf(e.Args, "-webshieldwhitelist");
            if (allowArg >= 0 && allowArg + 1 < e.Args.Length)
            {
                if (firstApp)
                    Switches.Instance.WebShieldWhitelisted = e.Args[allowArg + 1];
                else
                {
                    Loadable<WebshieldStoredSwitches>.Instance.WebShieldWhitelisted = e.Args[allowArg + 1];
                    Loadable<WebshieldStoredSwitches>.SaveInstance();
                    Mutexes.WebShieldWhitelist.Set();
                    Shutdown();
                    return;
                }
            }

            try
            {
                _pwdExtHost = new ServiceHost(PwdExtPipeName).AddEndpoint<IPwdExtService>(new PwdExtService());
                _pwdExtHost.Start();
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(App), ex, "Couldn't host the password extension service");
            }

            // Every notice the notification manager lets through shows as a tray popup.
            SSApp.AppState.NotificationManager.ShowTrayNotification += (s, args) =>
                Dispatcher.SafeInvoke(() => new TrayPopup(args).Show());
            InstallToastShortcut();

            MainWindow = new MainWindow();
            MainWindow.Show();
            MainWindowViewModel.Instance.Start();
            StartBrowsersPages();
            StartVpnPage();
            StartWebShieldPage();
            if (showPasswordVault)
                ShowPasswordVault();

            // Start fetched the account; it is fetched again every hour, since the notifications
            // read it.
            _accountFetchTimer = new Timer(_ => SSApp.AppState.FetchApiCallForSchedule(false), null, AccountFetchInterval, AccountFetchInterval);
            StartNotifications();
            WatchShowApp();
        }

        /// <summary>
        /// Windows delivers a desktop app's toasts only through a start-menu shortcut that names it.
        /// </summary>
        private static void InstallToastShortcut()
        {
            if (!Platform.IsWin10AndHigher)
                return;

            try
            {
                Shortcut.InstallShortcut();
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(App), ex, "Toast shortcut");
            }
        }

        /// <summary>
        /// Another process (or a notice's button) sets Mutexes.ShowApp to bring the main window up.
        /// </summary>
        private static void WatchShowApp()
        {
            AsyncHelper.BeginExecute(() =>
            {
                while (true)
                {
                    Mutexes.ShowApp.SafeWaitOne(Timeout.Infinite);
                    MainWindowViewModel.OpenMainWindowAndBringIntoFocus();
                }
            });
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
        /// In App.Vpn.cs: the VPN page.
        /// </summary>
        partial void StartVpnPage();

        /// <summary>
        /// In App.Browsers.cs: the Smart Scan and Browsers pages.
        /// </summary>
        partial void StartBrowsersPages();

        /// <summary>
        /// In App.WebShield.cs: the web shield page.
        /// </summary>
        partial void StartWebShieldPage();

        /// <summary>
        /// In App.Notifications.cs: creates the notification helper, whose timer runs the scheduled
        /// popups.
        /// </summary>
        partial void StartNotifications();
    }
}
