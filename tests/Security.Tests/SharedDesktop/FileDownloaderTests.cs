using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using SharedDesktop;
using Xunit;

namespace Security.Tests.SharedDesktop
{
    public sealed class FileDownloaderTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own temp folder, which Dispose deletes recursively.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "fd-" + Guid.NewGuid().ToString("N"));
        readonly FileServer _server = new FileServer();

        public FileDownloaderTests() => Directory.CreateDirectory(_dir);

        public void Dispose()
        {
            // The server is stopped before the folder is removed.
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        string MakeZip(params string[] names)
        {
            var zip = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                foreach (var name in names)
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write("content of " + name);
            return zip;
        }

        [Fact]
        public void Download_reports_progress_to_one_and_is_not_repeated_when_the_file_is_there()
        {
            // The bytes come from a fixed seed, so the served content is the same on every run.
            var data = new byte[300_000];
            new Random(1).NextBytes(data);
            _server.Files["pkg.zip"] = data;
            // The "sub" folder does not exist yet, so DownloadFile has to create it.
            var target = Path.Combine(_dir, "sub", "pkg.zip");
            var progress = new List<double>();

            Assert.Equal(target, FileDownloader.DownloadFile(_server.Url("pkg.zip"), target, progress.Add));
            Assert.Equal(data, File.ReadAllBytes(target));
            Assert.Equal(0, progress.First());
            Assert.Equal(1, progress.Last());

            Assert.Equal(target, FileDownloader.DownloadFile(_server.Url("pkg.zip"), target));
            // The second call finds the file already present and makes no GET, so the count stays
            // at one.
            Assert.Equal(1, _server.Gets["pkg.zip"]);

            // A longer local file is not the remote one: it is replaced.
            File.WriteAllBytes(target, new byte[data.Length + 10]);
            FileDownloader.DownloadFile(_server.Url("pkg.zip"), target);
            Assert.Equal(data, File.ReadAllBytes(target));
            Assert.Equal(2, _server.Gets["pkg.zip"]);

            // A file held open elsewhere is left alone: the download goes to a temp name.
            using (File.Open(target, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // The return value is the path actually written. Here it is a different name,
                // because the target is locked.
                var temp = FileDownloader.DownloadFile(_server.Url("pkg.zip"), target);
                Assert.NotEqual(target, temp);
                Assert.Equal(data, File.ReadAllBytes(temp));
                File.Delete(temp);
            }
        }

        [Fact]
        public void Missing_remote_file_throws_not_found_and_a_dead_host_download_failed()
        {
            Assert.Throws<DownloadNotFoundException>(() =>
                FileDownloader.DownloadFile(_server.Url("nothing.zip"), Path.Combine(_dir, "n.zip")));

            // The URL is taken before the server stops, so it points at a port with nothing
            // listening.
            var deadUrl = _server.Url("pkg.zip");
            _server.Dispose();
            Assert.Throws<DownloadFailedException>(() =>
                FileDownloader.DownloadFile(deadUrl, Path.Combine(_dir, "d.zip")));
        }

        [Fact]
        public void Extract_reports_each_entry_overwrites_and_skips_when_counts_match()
        {
            var zip = MakeZip("a.txt", "b/c.txt");
            var target = Path.Combine(_dir, "out");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");
            var steps = new List<(double, int, int)>();

            // Each step is (fraction, done, total). With two entries, the halfway step is (0.5, 1,
            // 2).
            Assert.Equal(target, FileDownloader.ExtractFile(target, zip, (p, done, total) => steps.Add((p, done, total)), false));
            Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("content of b/c.txt", File.ReadAllText(Path.Combine(target, "b", "c.txt")));
            Assert.Contains((0.5, 1, 2), steps);
            Assert.Equal((1.0, 2, 2), steps.Last());

            // Same number of files as entries: nothing is extracted, the folder comes back.
            File.WriteAllText(Path.Combine(target, "a.txt"), "kept");
            // The folder holds two files for two entries, so this call returns early and "kept"
            // survives.
            Assert.Equal(target, FileDownloader.ExtractFile(target, zip));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "a.txt")));
        }

        [Fact]
        public void Broken_empty_or_missing_zip_throws_and_removes_folder_and_zip()
        {
            var target = Path.Combine(_dir, "out");
            var broken = Path.Combine(_dir, "broken.zip");
            File.WriteAllText(broken, "not a zip");
            var empty = MakeZip();

            // All three bad archives must throw and then remove both the target folder and the
            // zip. The folder and a partial file are recreated before each pass.
            foreach (var zip in new[] { broken, empty, Path.Combine(_dir, "missing.zip") })
            {
                Directory.CreateDirectory(target);
                File.WriteAllText(Path.Combine(target, "partial.txt"), "x");
                Assert.Throws<ZipExtractFailedException>(() => FileDownloader.ExtractFile(target, zip, null, false));
                Assert.False(Directory.Exists(target));
                Assert.False(File.Exists(zip));
            }
        }
    }
}
