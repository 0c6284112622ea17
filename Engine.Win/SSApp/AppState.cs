using System;
using System.Linq;
using System.Net;
using CyleRia;
using CyleRia.Api;
using CyleRia.Api.Requests;
using CyleRia.User;
using SharedDesktop;
using SharedDesktop.UI;
using Utilizr;
using Utilizr.Conversion;
using Utilizr.Logging;

namespace Engine.Win
{
    public static partial class SSApp
    {
        /// <summary>
        /// The signed-in account: login and logout, and the data fetched from the account API into
        /// Account, Details and VpnLocationList.
        /// </summary>
        public static partial class AppState
        {
            private const string LogCat = "AppState";
            private static readonly object _fetchLock = new object();

            /// <summary>
            /// Raised after each fetch of the account's data.
            /// </summary>
            public static event EventHandler AccountDataUpdated;

            /// <summary>
            /// Raised when a fetch finds another plan type (free, evaluation, paid) or a plan that
            /// expired or was renewed.
            /// </summary>
            public static event EventHandler AccountTypeChanged;

            /// <summary>
            /// Raised when a fetch finds a paid plan where there was none.
            /// </summary>
            public static event EventHandler AccountUpgradedToPaid;

            public static event EventHandler LoggedOut;

            public static ApiClient APIClient { get; } = new ApiClient();

            public static WebsiteLinks WebsiteLinks { get; } = new WebsiteLinks();

            public static bool IsLoggedIn => !Loadable<ApiCredentials>.Instance.EncryptedToken.IsNullOrEmpty();

            /// <summary>
            /// Throws <see cref="ApiException"/> when the API refuses the email and password.
            /// </summary>
            public static void Login(string email, string password)
            {
                var data = APIClient.ExecuteRequest(new LoginRequest(email, password)).data;

                Loadable<ApiCredentials>.Instance.EncryptedToken = data.token;
                Loadable<ApiCredentials>.SaveInstance();
                Loadable<UIState>.Instance.LoginTimestamp = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstance();

                Store(data);
                FetchVpnLocations();
            }

            public static void Logout(LogoutReason reason)
            {
                Log.Info(LogCat, "Logged out: {0}", reason);
                Loadable<ApiCredentials>.Instance.EncryptedToken = null;
                Loadable<ApiCredentials>.SaveInstance();
                LoggedOut?.Invoke(null, EventArgs.Empty);
            }

            /// <summary>
            /// Fetches the user, plan and versions; the VPN locations too when
            /// <paramref name="fresh"/> or while none are stored. Does nothing while logged out. A
            /// token the API no longer accepts logs out; other failures are logged and the stored
            /// data stays.
            /// </summary>
            public static void FetchApiCallForSchedule(bool fresh)
            {
                if (!IsLoggedIn) return;

                try
                {
                    lock (_fetchLock)
                    {
                        Store(APIClient.ExecuteRequest(new GetUserDataRequest()).data);
                        if (fresh || !Loadable<VpnLocationList>.Instance.Locations.Any())
                            FetchVpnLocations();
                    }
                }
                catch (ApiException ex) when (ex.Code == (int)HttpStatusCode.Unauthorized)
                {
                    Logout(LogoutReason.APIError);
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                }
            }

            private static void FetchVpnLocations()
            {
                Loadable<VpnLocationList>.Instance.Update(APIClient.ExecuteRequest(new GetVpnLocationsRequest()).data.locations);
            }

            private static void Store(UserData data)
            {
                var account = Loadable<Account>.Instance;
                bool wasPaid = account.IsPaid;
                string oldType = AccountType(account);

                account.Plan = data.plan;
                account.Installed = data.user.installed.ToDateTime(DateTimeKind.Utc);
                Loadable<Account>.SaveInstance();

                var details = Loadable<Details>.Instance;
                details.EmailAddress = data.user.email;
                details.Name = data.user.name;
                details.HasValidEmail = data.user.valid_email;
                details.VpnUserLatitude = data.user.latitude;
                details.VpnUserLongitude = data.user.longitude;
                Loadable<Details>.SaveInstance();

                var latest = data.versions?.latest;
                if (latest != null && latest.version != VERSION_STRING)
                    Log.Info(LogCat, "Version {0} is available at {1}", latest.version, latest.url);

                AccountDataUpdated?.Invoke(null, EventArgs.Empty);
                if (AccountType(account) != oldType)
                    AccountTypeChanged?.Invoke(null, EventArgs.Empty);
                if (!wasPaid && account.IsPaid)
                    AccountUpgradedToPaid?.Invoke(null, EventArgs.Empty);
            }

            private static string AccountType(Account account)
            {
                return account.Plan.type + (account.IsExpired ? " expired" : "");
            }
        }
    }
}
