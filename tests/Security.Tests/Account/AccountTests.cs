using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Branding.Desktop;
using CyleRia;
using CyleRia.Api;
using CyleRia.Api.Requests;
using CyleRia.User;
using Engine.Win;
using Security.Tests.Cloud;
using Servers;
using SharedDesktop;
using SharedDesktop.UI;
using SharedDesktop.Website;
using Utilizr;
using Utilizr.Conversion;
using Utilizr.Geo;
using Xunit;

namespace Security.Tests.Account
{
    /// <summary>
    /// The saved state is static and lives in the data folder, so these tests share one temp data
    /// folder and run one at a time.
    /// </summary>
    public class AccountFixture
    {
        public AccountFixture()
        {
            // The variable is set before any saved state is loaded, so every test in the
            // collection reads and writes under a fresh, empty folder and starts from the
            // defaults.
            Environment.SetEnvironmentVariable("SECURITY_DATA_DIR", Path.Combine(Path.GetTempPath(), "i8-" + Guid.NewGuid().ToString("N")));
            Assert.NotNull(CloudStandIn.Url);
        }
    }

    /// <summary>
    /// The name must match the Collection attributes below: xUnit runs those classes one at a time
    /// and gives them this one fixture.
    /// </summary>
    [CollectionDefinition("Account")]
    public class AccountCollection : ICollectionFixture<AccountFixture>
    {
    }

    [Collection("Account")]
    public class SavedStateTests
    {
        [Fact]
        public void State_survives_a_save_and_a_reload_and_keeps_its_Saved_handlers()
        {
            int saved = 0;
            // The count proves ReloadInstance keeps the handlers: one save before the reload and
            // one after must give 2.
            Loadable<UIState>.Instance.Saved += (s, e) => saved++;

            Loadable<UIState>.Instance.LoginTimestamp = 1700000000;
            Loadable<UIState>.Instance.SplitTestInfo.ShowSmartScanProgressCookieTrayNotification = false;
            Loadable<UIState>.SaveInstance();
            // Changed after the save, so the reload has to bring back 1700000000 rather than keep
            // 5.
            Loadable<UIState>.Instance.LoginTimestamp = 5;
            Loadable<UIState>.ReloadInstance();

            Assert.Equal(1700000000, Loadable<UIState>.Instance.LoginTimestamp);
            Assert.False(Loadable<UIState>.Instance.SplitTestInfo.ShowSmartScanProgressCookieTrayNotification);
            Loadable<UIState>.SaveInstance();
            Assert.Equal(2, saved);

            // never saved: the defaults
            Assert.False(Loadable<InstallOptions>.Instance.TrialOptions.NoDelay);
            // 15 * 60 * 1000 = 900000 ms, fifteen minutes.
            Assert.Equal(15 * 60 * 1000, Loadable<global::SharedDesktop.Settings>.Instance.PwdVaultAutoLockMilliseconds);
        }

        [Fact]
        public void An_addon_order_stays_pending_for_24_hours()
        {
            var state = Loadable<UIState>.Instance;
            // 23 and 25 hours sit one hour on each side of the 24-hour window.
            state.PwdVaultAddonOrderPlacedUtc = DateTime.UtcNow.AddHours(-23).ToUnixTimestamp();
            Assert.True(state.PwdVaultAddonOrderedWithinLast24Hours);
            state.PwdVaultAddonOrderPlacedUtc = DateTime.UtcNow.AddHours(-25).ToUnixTimestamp();
            Assert.False(state.PwdVaultAddonOrderedWithinLast24Hours);
        }
    }

    [Collection("Account")]
    public class AccountApiTests
    {
        // a new account for each test
        private readonly string Email = "account-" + Guid.NewGuid().ToString("N") + "@mail.test";

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts logged in with its own address
        /// and plans set through AccountApi don't carry over.
        /// </summary>
        public AccountApiTests()
        {
            SSApp.AppState.Login(Email, "secret");
        }

        /// <summary>
        /// Each add-on name maps to 0, and "expires" is in Unix seconds.
        /// </summary>
        private static JsonObject Plan(string type, double expiresInDays, params string[] addons)
        {
            var owned = new JsonObject();
            foreach (string addon in addons)
                owned[addon] = 0;
            return new JsonObject
            {
                ["name"] = type, ["type"] = type, ["evaluation_length"] = 14, ["addons"] = owned,
                ["expires"] = DateTimeOffset.UtcNow.AddDays(expiresInDays).ToUnixTimeSeconds()
            };
        }

        [Fact]
        public void Fetched_account_is_free_and_unpaid_and_raises_AccountDataUpdated()
        {
            int updated = 0;
            EventHandler onUpdate = (s, e) => updated++;
            SSApp.AppState.AccountDataUpdated += onUpdate;
            SSApp.AppState.FetchApiCallForSchedule(true);
            // AppState is shared across the collection; a handler left attached would count events
            // from later tests.
            SSApp.AppState.AccountDataUpdated -= onUpdate;

            Assert.True(SSApp.AppState.IsLoggedIn);
            Assert.Equal(1, updated);
            Assert.True(Loadable<CyleRia.User.Account>.Instance.IsFreeScanTrial);
            Assert.True(Loadable<CyleRia.User.Account>.Instance.FreeScanGracePeriodExpired);
            Assert.False(Loadable<CyleRia.User.Account>.Instance.IsPaid);
            Assert.Null(AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(PlanCodes.PwdVault));
            Assert.False(Loadable<CyleRia.User.Account>.Instance.IsEvaluationTrial);
            Assert.False(CyleRia.User.Account.Instance.HasVpnAndNotExpired);
            Assert.Equal(Email, Loadable<Details>.Instance.EmailAddress);
            Assert.True(Loadable<Details>.Instance.HasValidEmail);
            Assert.Equal(3, Loadable<VpnLocationList>.Instance.Locations.Count);

            // the app's own trial request does not change the plan
            Assert.Throws<ApiException>(() => SSApp.AppState.APIClient.ExecuteRequest(new SendUserTrialRequest()));
            SSApp.AppState.FetchApiCallForSchedule(false);
            Assert.True(Loadable<CyleRia.User.Account>.Instance.IsFreeScanTrial);
        }

        [Fact]
        public void Plan_set_on_the_stand_in_turns_the_trial_expiry_and_paid_checks()
        {
            var raised = new List<string>();
            EventHandler onType = (s, e) => raised.Add("type"), onPaid = (s, e) => raised.Add("paid");
            SSApp.AppState.AccountTypeChanged += onType;
            SSApp.AppState.AccountUpgradedToPaid += onPaid;
            try
            {
                // Half a day keeps the expiry off a day boundary: 5.5 days reads as 5.
                AccountApi.SetPlan(Email, Plan("evaluation", 5.5));
                SSApp.AppState.FetchApiCallForSchedule(false);
                var account = Loadable<CyleRia.User.Account>.Instance;
                Assert.True(account.IsEvaluationTrial);
                Assert.False(account.IsExpiredEvaluation);
                Assert.Equal(5, account.DaysUntilExpiry);
                Assert.True(account.IsFreeOrEvaluation);

                // -60.5 days reads as -61, past the 60-day mark.
                AccountApi.SetPlan(Email, Plan("evaluation", -60.5));
                SSApp.AppState.FetchApiCallForSchedule(false);
                Assert.True(account.IsExpiredEvaluation);
                Assert.True(account.IsExpiredEvaluationOver60Days);
                Assert.True(account.EvaluationTrialGracePeriodExpired);
                Assert.Equal(-61, account.DaysUntilExpiry);

                AccountApi.SetPlan(Email, Plan("paid", 300, "vpn"));
                SSApp.AppState.FetchApiCallForSchedule(false);
                Assert.True(account.IsPaid);
                Assert.False(account.IsExpiredPaidUser);
                Assert.True(account.HasVpnAndNotExpired);
                Assert.False(account.HasAdBlock);
                // the in-app purchase offers a paid plan only the add-ons it lacks
                Assert.Null(AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(PlanCodes.Vpn));
                Assert.Equal(PlanCodes.PwdVault, AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(PlanCodes.PwdVault).PlanCode);
                // Each of the three fetches changed the type; only the move to paid also raised
                // AccountUpgradedToPaid, and it came after its type change.
                Assert.Equal(new[] { "type", "type", "type", "paid" }, raised);
            }
            finally
            {
                SSApp.AppState.AccountTypeChanged -= onType;
                SSApp.AppState.AccountUpgradedToPaid -= onPaid;
            }
        }

        [Fact]
        public void Wrong_password_is_refused_and_a_token_the_API_drops_logs_out()
        {
            var ex = Assert.Throws<ApiException>(() => SSApp.AppState.Login(Email, "not the password"));
            Assert.Equal(401, ex.Code);

            int loggedOut = 0;
            EventHandler onLogout = (s, e) => loggedOut++;
            SSApp.AppState.LoggedOut += onLogout;
            Loadable<ApiCredentials>.Instance.EncryptedToken = "unknown";
            SSApp.AppState.FetchApiCallForSchedule(false);
            SSApp.AppState.LoggedOut -= onLogout;

            Assert.Equal(1, loggedOut);
            Assert.False(SSApp.AppState.IsLoggedIn);
        }

        [Fact]
        public void GetNearestServer_picks_the_closest_location()
        {
            SSApp.AppState.FetchApiCallForSchedule(true);
            var list = Loadable<VpnLocationList>.Instance;

            Assert.Equal("London", list.GetNearestServer(new GeoCoordinate(48.86, 2.35)).LocationName);   // Paris
            // Node addresses come out in location order.
            Assert.Equal(new[] { "192.0.2.11", "192.0.2.21", "192.0.2.31" }, list.Locations.SelectMany(l => l.NodeData).Select(n => n.IkevIP));
        }
    }

    [Collection("Account")]
    public class WebsiteLinksTests
    {
        /// <summary>
        /// Records each URL instead of opening a browser.
        /// </summary>
        private class OpenedLinks : WebsiteLinks
        {
            public readonly List<string> Opened = new List<string>();

            public override void OpenBrowser(string url) => Opened.Add(url);
        }

        [Fact]
        public void Link_is_built_for_the_page_origin_action_and_login()
        {
            var links = new OpenedLinks();
            string site = Loadable<Config>.Instance.GuiWebsiteUrl;
            // The '+' shows the token is percent-encoded: it appears as %2B in the link.
            Loadable<ApiCredentials>.Instance.EncryptedToken = "t+1";

            links.GoToWebsite(SS_URL.FORGOT_PASSWORD, SS_URL_ORIGIN.WIN_GUIV2_CREATED_ACCOUNT);
            links.LoginToWebsite(SS_URL.RENEWAL, SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_RENEWAL, SS_URL_ACTION.renewal);

            // The token is only added by LoginToWebsite, and the action only when one is passed.
            Assert.Equal(new[]
            {
                site + "forgot-password?origin=1",
                site + "renewal?origin=88&action=renewal&token=t%2B1"
            }, links.Opened);
        }
    }
}
