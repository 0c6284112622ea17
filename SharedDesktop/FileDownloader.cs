/*
 * Downloads a file over HTTP to a local path and unpacks zip archives, with both steps able to
 * report progress as a fraction from 0 to 1 through optional callbacks. DownloadFile keeps an
 * existing local copy when its length equals the remote size, and deletes it when it is longer. It
 * turns web errors into the FileDownloaderException subclasses defined below. ExtractFile can skip
 * work when the target folder's file count equals the archive's entry count. On any extraction
 * error it removes both the folder and the zip before rethrowing. Every method logs under a
 * caller-supplied category, or under the class name when none is given.
 */
using Ionic.Zip;
using System;
using System.IO;
using System.Net;
using Utilizr.FileSystem;
using Utilizr.Logging;
using Utilizr.Network;
using Utilizr.Extensions;
using SharedDesktop.SoftwareUpdate;
using System.Net.Cache;

namespace SharedDesktop
{
    public static class FileDownloader
    {
        /// <summary>
        /// Receives the downloaded fraction, from 0 at the start to 1 when finished.
        /// </summary>
        public delegate void DownloadProgress(double progress);
        /// <summary>
        /// Receives the extracted fraction along with the entry counts behind it; all three values
        /// are 0 before extraction begins.
        /// </summary>
        public delegate void ExtractProgress(double progress, int filesExtracted, int totalFiles);

        /// <summary>
        /// A null category falls back to the class name, so a caller's logs can be grouped under
        /// its own category without one being required.
        /// </summary>
        private static string LogCat(string customLogCat)
        {
            return customLogCat ?? nameof(FileDownloader);
        }

        /// <summary>
        /// Builds a path in the system temp folder named with a new GUID and a .zip extension,
        /// creating the temp folder if it is missing. Any exception is logged and rethrown
        /// unchanged.
        /// </summary>
        private static string GetTempFilename(string path, string customLogCat = null)
        {
            string name = null;
            string logCat = LogCat(customLogCat);

            try
            {
                bool exists = true;
                string tempPath = Path.GetTempPath();

                Log.Info(logCat, "TEMP: " + tempPath);

                if (!Directory.Exists(tempPath))
                {
                    Log.Info(logCat, "TEMP - CREAATE: " + tempPath);
                    Directory.CreateDirectory(tempPath);
                }
                do
                {
                    name = Path.Combine(tempPath, String.Format("{0}.zip", Guid.NewGuid()));
                    exists = File.Exists(path);
                    Log.Info(logCat, String.Format("File: {0} exists: {1}", name, exists));
                }
                while (exists);

                // The GUID name is already rooted in the temp folder, and Path.Combine returns a
                // rooted second argument as it is, so the result is that temp path.
                return Path.Combine(path, name);
            }
            catch (Exception e)
            {
                Log.Exception(logCat, e, "Error making temp file");
                throw;
            }
        }

        /// <summary>
        /// Reports whether the file can be opened for read and write with no sharing. Any
        /// exception, such as a lock held by another process, a missing file or denied access,
        /// gives false.
        /// </summary>
        public static bool CanAccessFile(string filename)
        {
            try
            {
                using (var stream = File.Open(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the path the data was actually written to, which differs from the filename
        /// argument when an existing locked file forces a temp path. Callers must use the returned
        /// value.
        /// </summary>
        public static string DownloadFile(string url, string filename, DownloadProgress downloadProgress = null, string customLogCat = null)
        {
            string logCat = LogCat(customLogCat);

            try
            {
                if (downloadProgress != null)
                    downloadProgress(0);

                //Check to see if we have access to the file; if not, then save the temp path to somewhere we can write, then just move our temp file to destination
                string dir = Path.GetDirectoryName(filename);

                // Only an existing file that cannot be opened exclusively triggers the switch, so
                // a missing destination keeps its original path.
                if (File.Exists(filename) && !CanAccessFile(filename))
                    filename = GetTempFilename(dir);

                //Makes sure destination folder exists
                string newDir = Path.GetDirectoryName(filename);
                if (!Directory.Exists(newDir))
                    Directory.CreateDirectory(newDir);

                try
                {
                    //Checks to make sure the zip hasn't already been downlodaded
                    if (File.Exists(filename))
                    {
                        FileInfo fileInfo = new FileInfo(filename);
                        // The read-only flag is cleared so the file can be deleted or overwritten
                        // below.
                        fileInfo.IsReadOnly = false;

                        var remoteFileLength = Utilizr.Network.NetUtil.GetDownloadSize(url);
                        // A local copy of equal length counts as complete and skips the download.
                        // A longer copy is deleted, and a shorter one is left in place for
                        // NetUtil.DownloadFile.
                        if (fileInfo.Length == remoteFileLength)
                        {
                            Log.Info(logCat, "We've already downloaded this file!");
                            return filename;
                        }
                        else if (fileInfo.Length > remoteFileLength)
                            File.Delete(filename);
                    }

                    // Each chunk callback is handed to the limiter's drop method instead of
                    // calling the progress callback directly.
                    Utilizr.RateLimiter rateLimiter = new Utilizr.RateLimiter(100);
                    NetUtil.DownloadFile(url, filename,
                        new NetUtil.DownloadProgressDelegate((percent, read, totalSize) =>
                        {
                            rateLimiter.ExecuteActionDrop(new Utilizr.Async.Action(() =>
                            {
                                // The division is done in floating point, so 512 of 2048 bytes
                                // reports 0.25. A zero total gives infinity or NaN rather than
                                // throwing.
                                double progress = (double)read / totalSize;
                                if (downloadProgress != null)
                                    downloadProgress(progress);
                            }));
                        }));

                    if (downloadProgress != null)
                        downloadProgress(1);

                }
                catch (WebException e)
                {
                    // Only an HTTP 404 maps to DownloadNotFoundException. Every other web failure,
                    // including timeouts and other status codes, becomes DownloadFailedException,
                    // and the original error is kept as the inner exception.
                    if (e.Status == WebExceptionStatus.ProtocolError
                        && e.Response != null
                        && ((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.NotFound)
                    {
                        throw new DownloadNotFoundException(url + " not found: " + e.Message, e);
                    }
                    else
                    {
                        throw new DownloadFailedException("Download failed: " + e.Message, e);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is logged here and rethrown, including the wrapped exceptions
                // thrown just above.
                Log.Exception(logCat, e, "Download failed with url: " + url);
                throw;
            }

            return filename;
        }

        /// <summary>
        /// Extracts the archive into extractDir and returns that folder. A progress report of 1 is
        /// made on success, whether or not extraction was skipped.
        /// </summary>
        public static string ExtractFile(string extractDir, string zipFile, ExtractProgress progress = null, bool skipIfFileCountMatches = true, string customLogCat = null)
        {
            string logCat = LogCat(customLogCat);
            Log.Info(logCat, "ExtractDir: " + extractDir);

            try
            {
                if (progress != null)
                    progress(0, 0, 0);

                // This exception is thrown inside the try, so the catch below wraps it again and
                // also attempts cleanup.
                if (!File.Exists(zipFile))
                    throw new ZipExtractFailedException("Failed to find file: " + zipFile);

                Log.Debug(logCat, "Attempting to unzip");
                using (ZipFile zip = new ZipFile(zipFile))
                {
                    if (skipIfFileCountMatches && Directory.Exists(extractDir))
                    {
                        Log.Info(logCat, "Upldate appears to have been extracted. Making sure all files are present. Existing Dir: " + extractDir);
                        int numFiles = FileCount.CountFiles(extractDir);
                        // When skipping is enabled, an existing folder whose file count equals the
                        // archive's entry count is treated as already extracted. For example, 40
                        // files and 40 entries returns at once, while 39 files leads to a full
                        // extraction.
                        if (numFiles == zip.Entries.Count)
                        {
                            Log.Info(logCat, "  file counts match, skipping extraction");
                            if (progress != null)
                                progress(1, zip.Entries.Count, zip.Entries.Count);
                            return extractDir;
                        }

                        Log.Info(logCat, $"Numfiles inside ({numFiles}) does not match number of entries in zip ({zip.Entries.Count}), performing extraction");
                    }
                    zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(
                     delegate (object sender, ExtractProgressEventArgs args)
                     {
                         // Progress is reported after each entry finishes; for example, 10 of 40
                         // entries gives 0.25.
                         if (args.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
                         {
                             Log.Info(logCat, "Extracting file: {0}", args.CurrentEntry.FileName);
                             double prog = (double)args.EntriesExtracted / args.EntriesTotal;
                             if (progress != null)
                                 progress(prog, args.EntriesExtracted, args.EntriesTotal);
                             Log.Debug(logCat, $"Extracted {args.EntriesExtracted} Of {args.EntriesTotal}");
                         }
                         // Because ExtractAll is told to raise this event on conflicts, each entry
                         // that would overwrite a file is switched to silent overwrite here.
                         if (args.EventType == ZipProgressEventType.Extracting_ExtractEntryWouldOverwrite)
                         {
                             args.CurrentEntry.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                         }
                     });

                    zip.ExtractAll(extractDir, ExtractExistingFileAction.InvokeExtractProgressEvent);
                    // An empty archive is only detected after ExtractAll has run, and the
                    // exception then goes through the cleanup in the catch.
                    if (zip.Entries.Count <= 0)
                        throw new ZipExtractFailedException("Zip had no entries");
                    Log.Info(logCat, "Extract Complete");

                    if (progress != null)
                        progress(1, zip.Entries.Count, zip.Entries.Count);
                }
            }
            catch (Exception e)
            {
                Log.Exception(logCat, e, "Uncompress failed");
                //Clean up
                try
                {
                    // Cleanup deletes the whole extract folder, including a folder that existed
                    // before the call, and then the zip. Failures during cleanup are ignored so
                    // they do not hide the original error.
                    FileSystem.RemoveTree(extractDir, true);
                }
                catch { }
                try
                {
                    File.Delete(zipFile);
                }
                catch { }

                // Every failure, including a ZipExtractFailedException thrown above, reaches
                // callers wrapped in a new ZipExtractFailedException.
                throw new ZipExtractFailedException("Uncompress failed", e);
            }
            Log.Debug(logCat, "Extract Folder: " + extractDir);
            return extractDir;
        }
    }

    /// <summary>
    /// Common base type for the errors thrown by these methods, so callers can catch download and
    /// extraction failures together.
    /// </summary>
    public class FileDownloaderException : Exception
    {
        public FileDownloaderException(string message) : base(message) { }
        public FileDownloaderException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Thrown by DownloadFile when the server answers a request with HTTP 404.
    /// </summary>
    public class DownloadNotFoundException : FileDownloaderException
    {
        public DownloadNotFoundException(string message) : base(message) { }
        public DownloadNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Thrown by DownloadFile for every web failure other than a 404.
    /// </summary>
    public class DownloadFailedException : FileDownloaderException
    {
        public DownloadFailedException(string message) : base(message) { }
        public DownloadFailedException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Thrown by ExtractFile for every extraction failure, including an empty archive.
    /// </summary>
    public class ZipExtractFailedException : FileDownloaderException
    {
        public ZipExtractFailedException(string message) : base(message) { }
        public ZipExtractFailedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
