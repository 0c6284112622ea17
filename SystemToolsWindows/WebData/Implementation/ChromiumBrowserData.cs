using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SystemToolsWindows.WebData.Implementation
{
    /// <summary>
    /// Chrome, Edge, Opera and Brave: each profile folder ("Default", "Profile N", or for Opera
    /// the root itself) holds History (tables urls and visits) and Network\Cookies, or Cookies in
    /// older versions (table cookies).
    /// </summary>
    internal class ChromiumBrowserData : WebBrowserData
    {
        public ChromiumBrowserData(Browser webBrowser, string root, string processName) : base(webBrowser, root)
        {
            ProcessName = processName;
        }

        protected override string ProcessName { get; }

        protected override IEnumerable<string> ProfileFolders()
        {
            return new[] { Root }.Concat(Directory.EnumerateDirectories(Root)
                .Where(p => Path.GetFileName(p) == "Default" || Path.GetFileName(p).StartsWith("Profile ")));
        }

        protected override string HistoryFile(string profile) => Path.Combine(profile, "History");

        protected override string CookieFile(string profile)
        {
            var file = Path.Combine(profile, "Network", "Cookies");
            return File.Exists(file) ? file : Path.Combine(profile, "Cookies");
        }

        protected override string CountHistorySql => "SELECT COUNT(*) FROM urls";
        protected override string[] ClearHistorySql => new[] { "DELETE FROM visits", "DELETE FROM urls" };
        protected override string CookiesSql => "SELECT host_key, name FROM cookies";
        protected override string ClearCookiesSql => "DELETE FROM cookies";
    }
}
