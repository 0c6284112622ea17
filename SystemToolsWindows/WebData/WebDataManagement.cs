using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using SystemToolsWindows.WebData.Implementation;

namespace SystemToolsWindows.WebData
{
    /// <summary>
    /// The browsers a user has, found from their profile folders under the user's profile
    /// (AppData\Local and AppData\Roaming as on Windows). The user's profile folder is the one
    /// Windows lists for the SID; SECURITY_USER_PROFILE_DIR points it elsewhere (a test's folder).
    /// </summary>
    public class WebDataManagement
    {
        private WebDataManagement(List<WebBrowserData> browsers)
        {
            Browsers = browsers;
        }

        public List<WebBrowserData> Browsers { get; }

        /// <summary>
        /// Only browsers whose profile root exists are listed, in the order Chrome, Edge, Opera,
        /// Brave, Firefox. An empty list means none of these folders was found.
        /// </summary>
        public static WebDataManagement Create(string userSid)
        {
            var home = UserProfileDir(userSid);
            var local = Path.Combine(home, "AppData", "Local");
            var roaming = Path.Combine(home, "AppData", "Roaming");

            var browsers = new List<WebBrowserData>();
            void AddChromium(Browser browser, string root, string processName)
            {
                if (Directory.Exists(root))
                    browsers.Add(new ChromiumBrowserData(browser, root, processName));
            }
            AddChromium(Browser.Chrome, Path.Combine(local, "Google", "Chrome", "User Data"), "chrome");
            AddChromium(Browser.Edge, Path.Combine(local, "Microsoft", "Edge", "User Data"), "msedge");
            // Opera keeps its profiles under Roaming, directly in "Opera Stable". It has no "User
            // Data" folder like the other Chromium browsers.
            AddChromium(Browser.Opera, Path.Combine(roaming, "Opera Software", "Opera Stable"), "opera");
            AddChromium(Browser.Brave, Path.Combine(local, "BraveSoftware", "Brave-Browser", "User Data"), "brave");

            // Firefox's root is the Profiles folder itself, not the Firefox folder above it.
            var firefox = Path.Combine(roaming, "Mozilla", "Firefox", "Profiles");
            if (Directory.Exists(firefox))
                browsers.Add(new FirefoxBrowserData(firefox));

            return new WebDataManagement(browsers);
        }

        /// <summary>
        /// The environment variable wins over everything. The registry is read only on Windows when
        /// a SID is given. A null or unlisted SID falls back to the current process's own profile.
        /// </summary>
        private static string UserProfileDir(string userSid)
        {
            var dir = Environment.GetEnvironmentVariable("SECURITY_USER_PROFILE_DIR");
            if (!string.IsNullOrEmpty(dir))
                return dir;

            if (OperatingSystem.IsWindows() && !string.IsNullOrEmpty(userSid))
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\" + userSid))
                {
                    if (key?.GetValue("ProfileImagePath") is string path)
                        return Environment.ExpandEnvironmentVariables(path);
                }
            }
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }
    }
}
