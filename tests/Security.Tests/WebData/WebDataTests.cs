using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SystemToolsWindows.WebData;
using SystemToolsWindows.WebData.Implementation;
using Xunit;

namespace Security.Tests.WebData
{
    /// <summary>
    /// A user profile folder laid out as on Windows, with Chromium-style and Firefox-style SQLite
    /// files; SECURITY_USER_PROFILE_DIR points WebDataManagement at it (so these tests stay in one
    /// class).
    /// </summary>
    public sealed class WebDataTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance under xUnit, so every test builds a fresh profile folder
        /// and no test sees another's clearing.
        /// </summary>
        readonly string _home = Path.Combine(Path.GetTempPath(), "webdata-" + Guid.NewGuid().ToString("N"));

        public WebDataTests()
        {
            var chrome = Path.Combine(_home, "AppData", "Local", "Google", "Chrome", "User Data");
            Db(Path.Combine(chrome, "Default", "History"),
                "CREATE TABLE urls(id INTEGER PRIMARY KEY, url TEXT); CREATE TABLE visits(id INTEGER PRIMARY KEY, url INTEGER)",
                "INSERT INTO urls(url) VALUES ($0)", "https://a.example", "https://b.example");
            // A null schema reuses the tables made above. Visits 1, 1 and 2 give Default three
            // visits and two URLs.
            Db(Path.Combine(chrome, "Default", "History"), null, "INSERT INTO visits(url) VALUES ($0)", 1, 1, 2);
            // This profile has one URL and no visits. Chrome's expected count of 3 spans both
            // profiles.
            Db(Path.Combine(chrome, "Profile 1", "History"),
                "CREATE TABLE urls(id INTEGER PRIMARY KEY, url TEXT); CREATE TABLE visits(id INTEGER PRIMARY KEY, url INTEGER)",
                "INSERT INTO urls(url) VALUES ($0)", "https://c.example");
            Db(Path.Combine(chrome, "Default", "Network", "Cookies"), "CREATE TABLE cookies(host_key TEXT, name TEXT)",
                "INSERT INTO cookies(host_key, name) VALUES ($0, $1)", new object[] { ".a.example", "sid" }, new object[] { ".a.example", "track" });
            // Edge is installed but has no History or Cookies file yet.
            Directory.CreateDirectory(Path.Combine(_home, "AppData", "Local", "Microsoft", "Edge", "User Data", "Default"));

            var firefox = Path.Combine(_home, "AppData", "Roaming", "Mozilla", "Firefox", "Profiles", "x1.default-release");
            Db(Path.Combine(firefox, "places.sqlite"),
                "CREATE TABLE moz_places(id INTEGER PRIMARY KEY, url TEXT, visit_count INTEGER, last_visit_date INTEGER);" +
                "CREATE TABLE moz_historyvisits(id INTEGER PRIMARY KEY, place_id INTEGER); CREATE TABLE moz_bookmarks(id INTEGER PRIMARY KEY, fk INTEGER)",
                "INSERT INTO moz_places(url, visit_count, last_visit_date) VALUES ($0, $1, $2)",
                new object[] { "https://marked.example", 1, 1 }, new object[] { "https://visited.example", 1, 1 }, new object[] { "https://only-marked.example", 0, null });
            Db(Path.Combine(firefox, "places.sqlite"), null, "INSERT INTO moz_historyvisits(place_id) VALUES ($0)", 1, 2);
            Db(Path.Combine(firefox, "places.sqlite"), null, "INSERT INTO moz_bookmarks(fk) VALUES ($0)", 1, 3);
            Db(Path.Combine(firefox, "cookies.sqlite"), "CREATE TABLE moz_cookies(id INTEGER PRIMARY KEY, host TEXT, name TEXT)",
                "INSERT INTO moz_cookies(host, name) VALUES ($0, $1)", new object[] { ".f.example", "pref" }, new object[] { ".g.example", "ads" });

            // This is process-wide, so it is set only once the files exist and is cleared in
            // Dispose.
            Environment.SetEnvironmentVariable("SECURITY_USER_PROFILE_DIR", _home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SECURITY_USER_PROFILE_DIR", null);
            Directory.Delete(_home, true);
        }

        /// <summary>
        /// Creates the file with the schema (if given) and inserts each row (a value or an array
        /// bound as $0, $1, ...).
        /// </summary>
        static void Db(string file, string schema, string insert, params object[] rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // With pooling off, disposing closes the file, so the code under test can open it and
            // Directory.Delete can remove it.
            using var connection = new SqliteConnection($"Data Source={file};Pooling=False");
            connection.Open();
            if (schema != null)
                new SqliteCommand(schema, connection).ExecuteNonQuery();
            foreach (var row in rows)
            {
                var command = new SqliteCommand(insert, connection);
                // An object[] is one whole row; any other value, including null, becomes a
                // one-column row.
                var values = row as object[] ?? new[] { row };
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("$" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Single fails the test if the browser is listed zero times or more than once.
        /// </summary>
        static WebBrowserData Get(Browser browser) =>
            WebDataManagement.Create("S-1-5-21-1").Browsers.Single(p => p.WebBrowser == browser);

        [Fact]
        public void Installed_browsers_are_found_and_counted_across_profiles()
        {
            // Edge is listed although its profile holds no files; only the folder counts as
            // installed.
            Assert.Equal(new[] { Browser.Chrome, Browser.Edge, Browser.Firefox },
                WebDataManagement.Create("S-1-5-21-1").Browsers.Select(p => p.WebBrowser));

            var chrome = Get(Browser.Chrome);
            Assert.True(chrome.TryGetHistory());
            Assert.True(chrome.TryGetCookies());
            Assert.Equal(3, chrome.HistoryCount);
            Assert.Equal(2, chrome.CookieCount);
            Assert.Equal(new[] { "sid", "track" }, chrome.Cookies.Select(c => c.Name));

            var firefox = Get(Browser.Firefox);
            // The return values are not checked here; these calls load the counts.
            firefox.TryGetHistory();
            firefox.TryGetCookies();
            Assert.Equal(2, firefox.HistoryCount);
            Assert.Equal(new[] { ".f.example", ".g.example" }, firefox.Cookies.Select(c => c.Host));

            // Missing files: no counts, and clearing creates nothing.
            var edge = Get(Browser.Edge);
            Assert.False(edge.TryGetHistory());
            Assert.False(edge.TryGetCookies());
            // A missing file gives null, not 0, which keeps it apart from a cleared file in the
            // next test.
            Assert.Null(edge.HistoryCount);
            Assert.Null(edge.CookieCount);
            Assert.Null(edge.Cookies);
            edge.ClearHistory();
            edge.ClearCookies();
            // Clearing a browser without files must not create any.
            Assert.Empty(Directory.GetFiles(Path.Combine(_home, "AppData", "Local", "Microsoft"), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void Clearing_empties_history_and_cookies_and_keeps_firefox_bookmarks()
        {
            foreach (var browser in new[] { Browser.Chrome, Browser.Firefox })
            {
                var data = Get(browser);
                data.ClearHistory();
                data.ClearCookies();
                // Reloading after clearing gives 0 because the files still exist.
                data.TryGetHistory();
                data.TryGetCookies();
                Assert.Equal(0, data.HistoryCount);
                Assert.Equal(0, data.CookieCount);
            }

            var places = Path.Combine(_home, "AppData", "Roaming", "Mozilla", "Firefox", "Profiles", "x1.default-release", "places.sqlite");
            using var connection = new SqliteConnection($"Data Source={places};Pooling=False");
            connection.Open();
            var reader = new SqliteCommand("SELECT url FROM moz_places ORDER BY id", connection).ExecuteReader();
            var kept = new System.Collections.Generic.List<string>();
            while (reader.Read())
                kept.Add(reader.GetString(0));
            reader.Close();
            // Bookmarked places survive clearing even if they were visited; the unbookmarked one
            // is removed.
            Assert.Equal(new[] { "https://marked.example", "https://only-marked.example" }, kept);
            // SQLite returns COUNT(*) as a long, so an int 0 would not compare equal.
            Assert.Equal(0L, new SqliteCommand("SELECT COUNT(*) FROM moz_historyvisits", connection).ExecuteScalar());
        }

        [Fact]
        public void A_browser_counts_as_running_while_a_process_of_its_name_runs()
        {
            var firefox = Get(Browser.Firefox);
            Assert.False(firefox.IsCurrentlyRunning);

            // A copy of sleep named like the browser's process.
            var fake = Path.Combine(_home, "firefox");
            // This needs a Unix host. The process name comes from the file name "firefox".
            File.Copy("/bin/sleep", fake);
            File.SetUnixFileMode(fake, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            // Thirty seconds outlasts the assert.
            using var process = Process.Start(fake, "30");
            try
            {
                Assert.True(firefox.IsCurrentlyRunning);
            }
            finally
            {
                process.Kill();
                // Waiting for exit keeps the last check from seeing a process still shutting down.
                process.WaitForExit();
            }
            Assert.False(firefox.IsCurrentlyRunning);
        }
    }
}
