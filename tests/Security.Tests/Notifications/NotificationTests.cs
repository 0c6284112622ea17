using System;
using System.Collections.Generic;
using Engine.Win;
using JalleLix;
using SharedDesktop;
using SharedDesktop.Notifications;
using SharedDesktop.Notifications.EventArgs;
using Utilizr;
using webshield.client.RestApi;
using Xunit;

namespace Security.Tests.Notifications
{
    /// <summary>
    /// Changes the shared Settings, so it runs with the other tests of the saved state.
    /// </summary>
    [Collection("Account")]
    public class NotificationManagerTests
    {
        [Fact]
        public void NotificationSettingsDecideWhatShows()
        {
            // The Settings instance is shared, so both flags are saved here and restored in
            // finally.
            var settings = Loadable<Settings>.Instance;
            bool silent = settings.EnableSilentMode, webShield = settings.ShowWebShieldAlerts;
            var manager = new NotificationManager();
            var shown = new List<string>();
            try
            {
                settings.EnableSilentMode = false;
                // With no ShowTrayNotification subscriber, ShowNotification returns false. The
                // handler is attached only after this check.
                Assert.False(manager.ShowNotification(new DefaultNotificationEventArgs("nobody_listens", NotificationType.Info, null, null)));
                manager.ShowTrayNotification += (s, e) => shown.Add(e.KeyName);

                settings.ShowWebShieldAlerts = false;
                // With web shield alerts off, a URL event is not shown, but a plain info
                // notification still is.
                Assert.False(manager.ShowUrlEventNotification("malware.test", null, "127.0.0.1", 80, "browser", null, UrlCategory.Malware, false));
                Assert.True(manager.ShowNotification(new DefaultNotificationEventArgs("info", NotificationType.Info, null, null)));
                settings.ShowWebShieldAlerts = true;
                Assert.True(manager.ShowUrlEventNotification("malware.test", null, "127.0.0.1", 80, "browser", null, UrlCategory.Malware, false));

                // Silent mode stops every type, but not what the user asked for.
                settings.EnableSilentMode = true;
                Assert.False(manager.CanShowTrayNotification(NotificationType.Info));
                Assert.False(manager.ShowNotification(new EvalutationUpgradeOfferEventArgs(false, false)));
                // Only the offer built with a true first argument gets past silent mode.
                Assert.True(manager.ShowNotification(new EvalutationUpgradeOfferEventArgs(true, false)));

                // Exactly these keys reach the handler, in this order. Notifications that were
                // refused never raise it.
                Assert.Equal(new[] { "info", "url_blocked_malware", "evaluation_upgrade_offer" }, shown);
            }
            finally
            {
                settings.EnableSilentMode = silent;
                settings.ShowWebShieldAlerts = webShield;
            }
        }
    }

    public class ConflictingAntivirusCheckTests
    {
        [Fact]
        public void InstalledProductsAreMatchedByName()
        {
            // The result order differs from the input order. The assertion fixes it as shown, and
            // unrelated product names are ignored.
            var found = ConflictingAntivirusCheck.Match(new[] { "Mozilla Firefox", "McAfee LiveSafe", "Preset Manager", "F-Secure SAFE", "G DATA Total Security" });

            Assert.Equal(new[] { ConflictingAntivirus.FSecure, ConflictingAntivirus.GDataTotalSecurity, ConflictingAntivirus.Mcafee }, found);
            // Off Windows, the installed-product scan finds nothing.
            if (!OperatingSystem.IsWindows())
                Assert.Empty(ConflictingAntivirusCheck.GetInstalledKnownAVs());
        }
    }
}
