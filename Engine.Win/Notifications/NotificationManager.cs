using System;
using GetText;
using SharedDesktop;
using SharedDesktop.Notifications;
using SharedDesktop.Notifications.EventArgs;
using Utilizr;
using webshield.client.RestApi;

namespace Engine.Win
{
    /// <summary>
    /// The gate for tray notifications: a notice of a type the user's notification settings turn
    /// off, or any notice in silent mode, is not shown unless the user asked for it. Shown notices
    /// are raised through <see cref="ShowTrayNotification"/>, which the app turns into popups.
    /// </summary>
    public class NotificationManager
    {
        /// <summary>
        /// Raised for each notice to show.
        /// </summary>
        public event EventHandler<AbstractToastNotificationEventArgs> ShowTrayNotification;

        /// <summary>
        /// Silent mode stops every type; otherwise each type follows its own setting, and types
        /// without one (information, warnings, errors, renewals) always may show.
        /// </summary>
        public bool CanShowTrayNotification(NotificationType type)
        {
            var settings = Loadable<Settings>.Instance;
            if (settings.EnableSilentMode)
                return false;

            switch (type)
            {
                case NotificationType.Marketing:
                case NotificationType.NewFeatureUpsell:
                case NotificationType.NewFeatureRenewal:
                    return settings.ShowMarketingMessages;
                case NotificationType.Antivirus:
                    return settings.OnDemandScanStartedFinishedNotifcation;
                case NotificationType.PwdVault:
                    return settings.PwdVaultAutoLockNotifcation;
                case NotificationType.Vpn:
                    return settings.ShowVpnMessages;
                case NotificationType.WebShield:
                    return settings.ShowWebShieldAlerts;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Shows the notice when its type may show or the user asked for it; false when it was not
        /// shown.
        /// </summary>
        public bool ShowNotification(AbstractToastNotificationEventArgs args)
        {
            if (!args.UserInitiatedOverrideSilent && !CanShowTrayNotification(args.NotificationType))
                return false;

            return OnShowTrayNotification(args);
        }

        /// <summary>
        /// Raises the notice without asking the settings; false when nothing shows it.
        /// </summary>
        public bool OnShowTrayNotification(AbstractToastNotificationEventArgs args)
        {
            var handler = ShowTrayNotification;
            if (handler == null)
                return false;

            handler(this, args);
            return true;
        }

        /// <summary>
        /// The web shield blocked (or, with isWarning, warns about) a connection of a program to a
        /// site.
        /// </summary>
        public bool ShowUrlEventNotification(string host, ITranslatable friendlyCategory, string address, int port, string processName,
            string processPath, UrlCategory category, bool isWarning)
        {
            var title = isWarning ? L._i("Web Shield warning") : L._i("Web Shield blocked a website");
            var text = L._i("{0} ({1}) at {2}:{3}, opened by {4} ({5})",
                () => L.args(host, friendlyCategory?.Translation ?? category.ToString(), address, port, processName, processPath));
            var keyName = (isWarning ? "url_warning_" : "url_blocked_") + category.ToString().ToLowerInvariant();

            return ShowNotification(new DefaultNotificationEventArgs(keyName, NotificationType.WebShield, title, text, !isWarning));
        }

        /// <summary>
        /// The VPN connected by itself on an unsecured Wi-Fi network; this notice has its own
        /// setting besides the VPN messages one.
        /// </summary>
        public bool ShowVpnUnsecuredWifiConnectionAutoConnected(int? timeoutMs)
        {
            if (!Loadable<Settings>.Instance.VpnUnsecureWifiConnectionNotifcation)
                return false;

            return ShowNotification(new DefaultNotificationEventArgs("vpn_unsecure_wifi_auto_connected", NotificationType.Vpn,
                L._i("VPN"), L._i("Unsecured Wi-Fi detected: the VPN connected to protect you."), false, timeoutMs));
        }
    }
}
