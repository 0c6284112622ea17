using System;
using System.IO;
using System.Linq;

namespace GUI.Win.Util
{
    /// <summary>
    /// Watches the user's Downloads folder and raises FileDownloaded for each file that arrives
    /// there; a browser's unfinished download (.crdownload, .part, .tmp) counts once it gets its
    /// final name.
    /// </summary>
    public class DownloadWatcher
    {
        private static readonly string[] PartialExtensions = { ".crdownload", ".part", ".partial", ".tmp", ".download" };

        private FileSystemWatcher _watcher;

        public event EventHandler FileDownloaded;

        private static string DownloadsFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

        /// <summary>
        /// Does nothing while watching, or when there is no Downloads folder.
        /// </summary>
        public void StartWatching()
        {
            if (_watcher != null || !Directory.Exists(DownloadsFolder))
                return;

            _watcher = new FileSystemWatcher(DownloadsFolder);
            _watcher.Created += (s, e) => OnFile(e.FullPath);
            _watcher.Renamed += (s, e) => OnFile(e.FullPath);
            _watcher.EnableRaisingEvents = true;
        }

        public void StopWatching()
        {
            _watcher?.Dispose();
            _watcher = null;
        }

        private void OnFile(string path)
        {
            if (PartialExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()) || Directory.Exists(path))
                return;

            FileDownloaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
