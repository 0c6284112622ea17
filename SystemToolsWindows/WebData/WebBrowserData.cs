using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GetText;
using Microsoft.Data.Sqlite;
using SystemToolsWindows.WebData.Implementation;
using Utilizr.Logging;

namespace SystemToolsWindows.WebData
{
    /// <summary>
    /// One browser's history and cookies for one user, read from and deleted in the browser's own
    /// SQLite files in each of its profiles. A count stays null until it is read and when no
    /// profile has the file or reading fails.
    /// </summary>
    public abstract class WebBrowserData
    {
        private const string LogCat = "WebData";

        protected WebBrowserData(Browser webBrowser, string root)
        {
            WebBrowser = webBrowser;
            Root = root;
        }

        public Browser WebBrowser { get; }
        public ITranslatable FriendlyName => WebBrowser.ToFriendlyName();
        public long? HistoryCount { get; private set; }
        public long? CookieCount { get; private set; }
        public List<CookieInfo> Cookies { get; private set; }

        public bool IsCurrentlyRunning
        {
            get
            {
                var processes = Process.GetProcessesByName(ProcessName);
                foreach (var process in processes)
                    process.Dispose();
                return processes.Length > 0;
            }
        }

        /// <summary>
        /// The folder the browser keeps its profiles in.
        /// </summary>
        protected string Root { get; }
        protected abstract string ProcessName { get; }
        protected abstract IEnumerable<string> ProfileFolders();
        protected abstract string HistoryFile(string profile);
        protected abstract string CookieFile(string profile);
        protected abstract string CountHistorySql { get; }
        protected abstract string[] ClearHistorySql { get; }
        /// <summary>
        /// Selects host and name of every cookie.
        /// </summary>
        protected abstract string CookiesSql { get; }
        protected abstract string ClearCookiesSql { get; }

        public bool TryGetHistory()
        {
            try
            {
                var files = Existing(HistoryFile);
                long? count = null;
                foreach (var file in files)
                {
                    using (var connection = Open(file, SqliteOpenMode.ReadOnly))
                    using (var command = new SqliteCommand(CountHistorySql, connection))
                        count = (count ?? 0) + (long)command.ExecuteScalar();
                }
                HistoryCount = count;
                return count != null;
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "TryGetHistory {0}", WebBrowser);
                HistoryCount = null;
                return false;
            }
        }

        public bool TryGetCookies()
        {
            try
            {
                var files = Existing(CookieFile);
                List<CookieInfo> cookies = files.Count == 0 ? null : new List<CookieInfo>();
                foreach (var file in files)
                {
                    using (var connection = Open(file, SqliteOpenMode.ReadOnly))
                    using (var command = new SqliteCommand(CookiesSql, connection))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            cookies.Add(new CookieInfo(reader.GetString(0), reader.GetString(1)));
                    }
                }
                Cookies = cookies;
                CookieCount = cookies?.Count;
                return cookies != null;
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "TryGetCookies {0}", WebBrowser);
                Cookies = null;
                CookieCount = null;
                return false;
            }
        }

        public void ClearHistory()
        {
            foreach (var file in Existing(HistoryFile))
                Execute(file, ClearHistorySql);
        }

        public void ClearCookies()
        {
            foreach (var file in Existing(CookieFile))
                Execute(file, ClearCookiesSql);
        }

        private List<string> Existing(Func<string, string> fileInProfile)
        {
            return ProfileFolders().Select(fileInProfile).Where(File.Exists).ToList();
        }

        private static SqliteConnection Open(string file, SqliteOpenMode mode)
        {
            // No pooling, so the file is let go as soon as the work is done and the browser can
            // open it again.
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = file,
                Mode = mode,
                Pooling = false
            }.ToString());
            connection.Open();
            return connection;
        }

        private static void Execute(string file, params string[] statements)
        {
            using (var connection = Open(file, SqliteOpenMode.ReadWrite))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var sql in statements)
                {
                    using (var command = new SqliteCommand(sql, connection, transaction))
                        command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }
    }
}
