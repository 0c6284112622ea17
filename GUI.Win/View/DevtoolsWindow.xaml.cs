/*
 * Code-behind for a WPF developer-tools window whose buttons are wired to handlers through the
 * XAML. The window keeps no state of its own. Its effects go either through the shared AppState,
 * which is asked to fetch the scheduled API calls, or through IpcClients, which carries a call
 * into the antivirus service to reload its engine. The close handler closes only this window and
 * leaves the rest of the application running.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Engine.Win.ipc;
using Engine.Win.ipc.Antivirus;
using static Engine.Win.SSApp;

namespace GUI.Win.View
{
    /// <summary>
    /// Interaction logic for DevtoolsWindow.xaml
    /// </summary>
    public partial class DevtoolsWindow : Window
    {       
        /// <summary>
        /// Builds the window from its XAML; any setup added here must come after
        /// InitializeComponent so that named elements exist.
        /// </summary>
        public DevtoolsWindow()
        {
            // Must run first: it creates the element tree and attaches every Click handler named
            // in the XAML, so without it the window stays blank and no handler below can fire.
            InitializeComponent();
        }
        
        /// <summary>
        /// Takes plain EventArgs rather than RoutedEventArgs, so it can be attached to events that
        /// pass plain EventArgs as well as to button clicks. Close raises the window's Closing
        /// event, which a handler can cancel, so the window is not guaranteed to disappear.
        /// </summary>
        private void OnCloseWindow(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SignupTestAccount_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void FortifiAccountSearch_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void SetEnv_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void PerformScheduledApiCalls_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void SetOSVersion_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void AddRequestMocker_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdBlockAddonExpired_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdBlockInAppPurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdBlockSitePurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdBlockOrderPending_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnAddonExpired_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnInAppPurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnSitePurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnOrderPending_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnTap_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdentityAddonExpired_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdentityInAppPurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdentitySitePurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdentityOrderPending_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPasswordVaultAddonExpired_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPasswordVaultInAppPurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPasswordVaultSitePurchase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPasswordVaultOrderPending_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowOutOfDevicesLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPaidLicenceExpiredLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowEvaluationLicenceExpiredLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAboutLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowConfirmListLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowCookieViewerLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowCustomMalwareScanLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowHistoryViewerLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowMessageBoxLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowUpdateLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowWarningLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowStatupManagerNagLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPostSmartScanLightbox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowFreeUserPaywallLightBox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowRatingLightBox_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowActivationCompleteNowPaidTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowActivationCompleteNowTrialTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowDefaultAdhocTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowOnDemandScanFinishedTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnConnectedTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnDisconnectedTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnFailedTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnUnsecureWifiAutoConnectTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowRealtimeProtectionStateChangedOnTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowRealtimeProtectionStateChangedOffTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowScheduledScanStartedQuickTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowScheduledScanStartedFullTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowBrowsersEncouragementNotificationTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowJunkEncouragementNotificationTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPwdVaultExpiredTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdBlockExpiredTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdentityExpiredTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnExpiredTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowPwdVaultUpsellTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAdblockUpsellTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowIdProtectUpsellTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowVpnUpsellTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowAccountEmailErrorAnonymousTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowEarlyRenewalOfferTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowEvaluationTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowFirstThreatTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowEvaluationUpgradeTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowNotRenewedTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowSafeFileTrayPop_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ShowRealtimeThreatPopup(object sender, RoutedEventArgs e)
        {
        }


        private void ShowPostSmartScanLightboxMalware_OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Starts a fetch of the scheduled API calls through the shared application state; any
        /// return value is discarded, so the window shows nothing about the outcome.
        /// </summary>
        private void RefreshApiClick(object sender, RoutedEventArgs e)
        {
            // The false argument is passed through unchanged; its effect is decided inside
            // FetchApiCallForSchedule.
            AppState.FetchApiCallForSchedule(false);
        }

        /// <summary>
        /// Asks the antivirus service, across the IPC boundary, to reload its engine; the window
        /// holds no service client of its own, so each click goes through IpcClients afresh.
        /// </summary>
        private void ReloadEngine(object sender, RoutedEventArgs e)
        {
            // Invoke is given the interface type and a callback; the service object exists for
            // this window only as the callback's argument, so every use of it must stay inside the
            // lambda.
            IpcClients.Invoke<IAntivirusService>(av =>
            {
                // Wrapper() is called on the service object and the reload is requested on its
                // result; nothing comes back to the window, so a click gives no visible
                // confirmation here.
                av.Wrapper().TestReloadAntivirusEngine();
            });
        }

        private void FakePaid(object sender, RoutedEventArgs e)
        {
        }
    }
}
