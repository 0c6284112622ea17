using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Dalrotia.SavapiNET;
using Dalrotia.SavapiNET.Exceptions;
using Xunit;
using ErrorEventArgs = Dalrotia.SavapiNET.ErrorEventArgs;

namespace Security.Tests.Dalrotia
{
    // The scanners share static state (the reload barrier, the reload handlers), so these run one at a time.
    [Collection("Savapi")]
    public class SavapiTests : IDisposable
    {
        /// <summary>
        /// The engine reports files holding this string as Eicar-Test-Signature.
        /// </summary>
        const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        readonly string dir = Directory.CreateTempSubdirectory("savapi").FullName;

        /// <summary>
        /// A static constructor runs once, before the first test builds a Scanner.
        /// </summary>
        static SavapiTests()
        {
            if (!Savapi.IsInitialized)
                Scanner.CreateSyncStrctures();
        }

        public void Dispose() => Directory.Delete(dir, true);

        string Write(string name, string text)
        {
            var path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Records every event of a scanner as "Event:file:detail".
        static List<string> Record(IScanner scanner)
        {
            var log = new List<string>();
            // The lock guards the list in case callbacks arrive on more than one thread.
            void Add(string line) { lock (log) log.Add(line); }
            scanner.OnPreScan += (s, e) => Add("PreScan:" + Path.GetFileName(e.FileName));
            scanner.OnReportContent += (s, e) => Add("Content:" + Path.GetFileName(e.FileName) + ":" + e.Content);
            scanner.OnArchiveOpen += (s, e) => Add("Archive:" + Path.GetFileName(e.ArchiveData.FileName) + ":" + e.ArchiveData.ArchiveType);
            scanner.OnReportProgress += (s, e) => Add("Progress:" + Path.GetFileName(e.FileName) + ":" + e.Percent);
            scanner.OnReportScanDetails += (s, e) => Add("Details:" + Path.GetFileName(e.FileName) + ":" + e.BytesScanned);
            scanner.OnReportFileStatus += (s, e) => Add("Status:" + Path.GetFileName(e.FileName) + ":" + (e.Infected ? e.MalwareName : "clean"));
            // Errors without a file have a null FileName, giving lines such as
            // "Error:Generic::DirectoryNotFoundException".
            scanner.OnReportError += (s, e) => Add("Error:" + e.ErrorData.Category + ":" + Path.GetFileName(e.ErrorData.FileName ?? "") + ":" + e.Exception?.GetType().Name);
            return log;
        }

        [Fact]
        public void Scanner_reports_clean_and_eicar_files_through_the_callbacks()
        {
            var clean = Write("clean.txt", "hello");
            var infected = Write("eicar.com", "head " + Eicar + " tail");
            using var scanner = new Scanner();
            var log = Record(scanner);

            Assert.Equal(Status.Success, scanner.ScanFile(clean));
            Assert.Equal(Status.Success, scanner.ScanFile(infected));

            // Per file the order is PreScan, Content, Progress, Details, Status. 78 bytes is the
            // five of "head ", the test string, and the five of " tail".
            Assert.Equal(new[]
            {
                "PreScan:clean.txt", "Content:clean.txt:DATA", "Progress:clean.txt:100", "Details:clean.txt:5", "Status:clean.txt:clean",
                "PreScan:eicar.com", "Content:eicar.com:DATA", "Progress:eicar.com:100", "Details:eicar.com:78", "Status:eicar.com:Eicar-Test-Signature",
            }, log);

            // An on-access scanner borrows the instance and scans through it.
            var instance = scanner.GetSavapiInstance();
            using var onAccess = new Scanner(ref instance);
            var onAccessLog = Record(onAccess);
            Assert.Equal(Status.Success, onAccess.ScanFile(infected));
            Assert.Equal("Status:eicar.com:Eicar-Test-Signature", onAccessLog.Last());
        }

        [Fact]
        public void A_failing_dispose_releases_the_global_mutex()
        {
            var scanner = new Scanner();
            scanner.Dispose();
            // The second Dispose fails. A new Scanner built on another thread must then finish
            // within 5 s, which it cannot while the failed dispose still holds the global mutex.
            Assert.Throws<SavapiException>(scanner.Dispose);

            Assert.True(System.Threading.Tasks.Task.Run(() => new Scanner().Dispose()).Wait(5_000));
        }

        [Fact]
        public void Handler_cancel_goes_back_to_the_engine()
        {
            var zip = Path.Combine(dir, "a.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var entry = new StreamWriter(archive.CreateEntry("eicar.com", CompressionLevel.NoCompression).Open()))
                entry.Write(Eicar);
            using var scanner = new Scanner();
            var log = Record(scanner);
            bool cancelPreScan = false, cancelArchive = false;
            // These handlers run after the recording ones, so the log still shows the events they
            // cancel.
            scanner.OnPreScan += (s, e) => e.Cancel = cancelPreScan;
            scanner.OnArchiveOpen += (s, e) => e.Cancel = cancelArchive;

            scanner.ScanFile(zip);
            Assert.Contains("Archive:a.zip:ZIP", log);
            Assert.Equal("Status:a.zip:Eicar-Test-Signature", log.Last());

            cancelArchive = true;
            scanner.ScanFile(zip);
            // With the archive open cancelled, the entry inside is never scanned and the zip comes
            // out clean.
            Assert.Equal("Status:a.zip:clean", log.Last());

            cancelPreScan = true;
            // Cleared so the assert sees only the third scan: a cancelled PreScan ends the file
            // there, yet the call still returns Success.
            log.Clear();
            Assert.Equal(Status.Success, scanner.ScanFile(zip));
            Assert.Equal(new[] { "PreScan:a.zip" }, log);
        }

        [Fact]
        public void Directory_scan_reports_every_file_and_the_unreadable_ones_as_errors()
        {
            Write("a.txt", "a");
            Write("sub/deeper/b.txt", Eicar);
            // A dangling link gives a FileAccess error. The link back to the root shows the walk
            // does not follow the loop: b.txt is reported once.
            File.CreateSymbolicLink(Path.Combine(dir, "sub/gone.txt"), Path.Combine(dir, "missing"));
            Directory.CreateSymbolicLink(Path.Combine(dir, "sub/loop"), dir);
            using var scanner = new Scanner();
            var log = Record(scanner);

            scanner.ScanDirectory(dir);
            // A missing folder is reported as a Generic error rather than thrown.
            scanner.ScanDirectory(Path.Combine(dir, "nothing-here"));

            // Sorted because the walk order is not fixed.
            var results = log.Where(l => l.StartsWith("Status") || l.StartsWith("Error")).OrderBy(l => l);
            Assert.Equal(new[]
            {
                "Error:FileAccess:gone.txt:", "Error:Generic::DirectoryNotFoundException",
                "Status:a.txt:clean", "Status:b.txt:Eicar-Test-Signature",
            }, results);
        }

        [Fact]
        public void AbortScan_stops_the_engine_and_the_walk()
        {
            var big = Write("big.bin", new string('x', 300_000) + Eicar);
            using var scanner = new Scanner();
            var log = Record(scanner);
            // Aborting from the first progress report ends the scan with ScanAborted and no
            // Status.
            scanner.OnReportProgress += (s, e) => scanner.AbortScan();
            Assert.Equal(Status.ScanAborted, scanner.ScanFile(big));
            Assert.DoesNotContain(log, l => l.StartsWith("Status"));

            File.Delete(big);
            for (int i = 0; i < 5; i++)
                Write("f" + i, "x");
            log.Clear();
            // The abort handler is still attached, so the walk stops after the first file: one
            // Status out of five files.
            scanner.ScanDirectory(dir);
            Assert.Single(log, l => l.StartsWith("Status"));
        }

        [Fact]
        public void Pool_scans_every_file_once_and_shares_its_options()
        {
            var infected = new HashSet<string>();
            for (int i = 0; i < 60; i++)
                if (Write($"d{i % 4}/f{i}", i % 7 == 0 ? Eicar : "clean " + i) is var path && i % 7 == 0)
                    infected.Add(path);
            var reports = new ConcurrentBag<FileStatusEventArgs>();
            var pool = new ScannerPool(3);
            pool.OnReportFileStatus += (s, e) => reports.Add(e);

            // Set once on the pool, the option must show on every agent's scanner.
            pool.Options.SavapiSetString(Options.ArchiveScan, "0");
            Assert.All(pool.ScanAgents, a => Assert.Equal("0", a.Scanner.Options.SavapiGetString(Options.ArchiveScan, 1)));
            Assert.Equal("0", pool.Options.SavapiGetString(Options.ArchiveScan, 16));

            pool.ScanDirectory(dir);
            pool.Dispose();

            // 60 distinct names and 60 reports: every file scanned once and none twice.
            Assert.Equal(60, reports.Select(r => r.FileName).Distinct().Count());
            Assert.Equal(60, reports.Count);
            Assert.Equal(infected, reports.Where(r => r.Infected).Select(r => r.FileName).ToHashSet());
        }

        [Fact]
        public void Pool_directory_scan_waits_for_a_path_taken_but_not_yet_scanned()
        {
            Write("f", "x");
            var pool = new ScannerPool(1);
            var reports = 0;
            pool.OnReportFileStatus += (s, e) => Interlocked.Increment(ref reports);
            var scanner = (Scanner)pool.ScanAgents[0].Scanner;
            // Held as a reload holds it: the agent takes the path, then waits before scanning.
            scanner.Lock();
            var scan = new Thread(() => pool.ScanDirectory(dir));
            scan.Start();

            // Still running after 500 ms because the agent waits on the lock; once released, the
            // scan must end and report the one file.
            Assert.False(scan.Join(500));
            scanner.Release();
            Assert.True(scan.Join(10_000));
            Assert.Equal(1, reports);
            pool.Dispose();
        }

        [Fact]
        public void Pool_abort_empties_the_queue()
        {
            var gate = new ManualResetEventSlim();
            var pool = new ScannerPool(1);
            var prescans = 0;
            var reports = 0;
            // The single agent blocks on the first file until the gate opens, so the other two are
            // still queued when AbortScan runs.
            pool.OnPreScan += (s, e) => { Interlocked.Increment(ref prescans); gate.Wait(10_000); };
            pool.OnReportFileStatus += (s, e) => Interlocked.Increment(ref reports);
            for (int i = 0; i < 3; i++)
                pool.EnqueueScan(Write("f" + i, "x"));
            while (Volatile.Read(ref prescans) == 0)
                Thread.Sleep(5);

            pool.AbortScan();
            gate.Set();
            pool.Dispose();

            // One PreScan shows the two queued files were dropped; no report shows the held file
            // was aborted too.
            Assert.Equal(1, prescans);
            Assert.Equal(0, reports);
        }

        [Fact]
        public void Engine_reload_recreates_every_live_scanner()
        {
            var eicar = Write("eicar.com", Eicar);
            // With manual handling the engine reloads only at ReloadEngine. It is static, so the
            // finally block restores it.
            Savapi.EngineReloadHandling = EngineReloadHandling.ManualReload;
            try
            {
                using var first = new Scanner();
                using var second = new Scanner();
                // Disposing another scanner leaves these two in the reload.
                new Scanner().Dispose();
                // Set before the reload; it must survive the scanner being recreated.
                first.Options.SavapiSetString(Options.ArchiveScan, "0");
                var versions = new List<int>();
                first.OnReportScanDetails += (s, e) => versions.Add(e.EngineVersion);
                second.OnReportScanDetails += (s, e) => versions.Add(e.EngineVersion);
                var reloads = 0;
                EventHandler<EventArgs> counter = (s, e) => reloads++;
                Savapi.EngineReloaded += counter;

                first.ScanFile(eicar);
                Savapi.ReloadEngine();
                Savapi.EngineReloaded -= counter;
                first.ScanFile(eicar);
                second.ScanFile(eicar);

                Assert.Equal(1, reloads);
                // The version rises by exactly one, and both live scanners see the new one.
                Assert.Equal(new[] { versions[0], versions[0] + 1, versions[0] + 1 }, versions);
                Assert.Equal("0", first.Options.SavapiGetString(Options.ArchiveScan, 8));
            }
            finally
            {
                Savapi.EngineReloadHandling = EngineReloadHandling.AutomaticReload;
            }
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void UpdateEngine_reports_the_exit_code_and_reloads_on_success(int exitCode, bool reloads)
        {
            // The script waits 0.2 s, then exits with the given code; the Unix file mode means
            // this test runs on Unix only.
            var script = Write("update.sh", $"#!/bin/sh\nsleep 0.2\nexit {exitCode}\n");
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            var finished = new BlockingCollection<UpdateResult>();
            var reloaded = new ManualResetEventSlim();
            EventHandler<EventArgs> onReload = (s, e) => reloaded.Set();
            Savapi.EngineReloaded += onReload;
            Savapi.EngineReloadHandling = EngineReloadHandling.ManualReload;
            try
            {
                var updater = new Updater();
                updater.UpdateFinished += (s, e) => finished.Add(e.UpdateResult);
                updater.UpdateEngine(script, "--quiet");

                Assert.True(finished.TryTake(out var result, 10_000));
                Assert.Equal((UpdateResult)exitCode, result);
                // A reload is waited for up to 10 s; its absence is only checked for 300 ms.
                Assert.Equal(reloads, reloaded.Wait(reloads ? 10_000 : 300));
            }
            finally
            {
                Savapi.EngineReloadHandling = EngineReloadHandling.AutomaticReload;
                Savapi.EngineReloaded -= onReload;
            }
        }

        [Fact]
        public void UpdateEngine_refuses_an_updater_not_signed_by_the_engine_maker()
        {
            var updater = new Updater();
            Assert.Throws<InvalidProgramException>(updater.UpdateEngine);
            // The refusal ends the update, so the next call checks again.
            Assert.Throws<InvalidProgramException>(updater.UpdateEngine);
        }
    }
}
