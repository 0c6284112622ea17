using System.Collections.Generic;
using System.Linq;
using CyleRia.User;
using Utilizr;
using Utilizr.Logging;

namespace Engine.Win
{
    public enum AccountTypeFilter
    {
        All,
        FreeOnly
    }

    /// <summary>
    /// Usage analytics. Stands in for the analytics service: each event is written to the log.
    /// </summary>
    public static class AppCenterHelper
    {
        private const string LogCat = "Analytics";

        /// <summary>
        /// Sends nothing while logged out unless <paramref name="includeLoggedOut"/>, and nothing
        /// for accounts <paramref name="accountFilter"/> leaves out.
        /// </summary>
        public static void TrackEvent(string eventName, IDictionary<string, string> properties = null,
            AccountTypeFilter accountFilter = AccountTypeFilter.All, bool includeLoggedOut = false)
        {
            if (!includeLoggedOut && !SSApp.AppState.IsLoggedIn) return;
            if (accountFilter == AccountTypeFilter.FreeOnly && !Loadable<Account>.Instance.IsFreeScanTrial) return;

            string props = properties == null ? "" : string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
            Log.Info(LogCat, "{0} {1}", eventName, props);
        }
    }
}
