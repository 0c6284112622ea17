using System.Collections.Generic;
using System.IO;

namespace SystemToolsWindows.WebData.Implementation
{
    /// <summary>
    /// Firefox: each folder under Profiles holds places.sqlite (moz_places, moz_historyvisits,
    /// moz_bookmarks) and cookies.sqlite (moz_cookies). History counts the visited places;
    /// clearing it removes the visits and every place no bookmark points at.
    /// </summary>
    internal class FirefoxBrowserData : WebBrowserData
    {
        public FirefoxBrowserData(string root) : base(Browser.Firefox, root)
        {
        }

        protected override string ProcessName => "firefox";

        protected override IEnumerable<string> ProfileFolders() => Directory.EnumerateDirectories(Root);

        protected override string HistoryFile(string profile) => Path.Combine(profile, "places.sqlite");

        protected override string CookieFile(string profile) => Path.Combine(profile, "cookies.sqlite");

        protected override string CountHistorySql => "SELECT COUNT(*) FROM moz_places WHERE visit_count > 0";

        protected override string[] ClearHistorySql => new[]
        {
            "DELETE FROM moz_historyvisits",
            "DELETE FROM moz_places WHERE id NOT IN (SELECT fk FROM moz_bookmarks WHERE fk IS NOT NULL)",
            "UPDATE moz_places SET visit_count = 0, last_visit_date = NULL"
        };

        protected override string CookiesSql => "SELECT host, name FROM moz_cookies";
        protected override string ClearCookiesSql => "DELETE FROM moz_cookies";
    }
}
