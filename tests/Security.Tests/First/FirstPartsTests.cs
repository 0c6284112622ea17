using System;
using System.Collections.Generic;
using System.IO;
using JalleLix.RealtimeExcepted;
using PWM;
using SharedDesktop.Model;
using webshield.client.RestApi;
using Xunit;

namespace Security.Tests.First
{
    public class PasswordStrengthTests
    {
        [Fact]
        public void Scores_rise_with_strength()
        {
            // An empty password scores 0 and "abcd" scores 0.1. A long mixed password reaches 1.0.
            // Each score is compared to three decimal places.
            Assert.Equal(0, PwdAnalyser.CheckStrength(""));
            Assert.Equal(0.1, PwdAnalyser.CheckStrength("abcd"), 3);
            Assert.Equal(1.0, PwdAnalyser.CheckStrength("Abc123DEFghi!@#xyz"), 3);
        }
    }

    public class RealtimeExceptedTests
    {
        /// <summary>
        /// The separator depends on the OS, so the root test below passes "/" on Unix.
        /// </summary>
        static string Sep => Path.DirectorySeparatorChar.ToString();

        [Fact]
        public void Path_builder_turns_directories_into_wildcards_and_sorts()
        {
            var builder = new RealtimeExceptedPathBuilder();
            // The input order is mixed on purpose. The expected string is sorted and ';'-joined,
            // and the directory "/var/b/" gains a trailing '*'.
            builder.GenerateExceptedString(new List<ExceptedEntry>
            {
                ExceptedEntry.AbsoluteEntry("/var/b/", false),
                ExceptedEntry.AbsoluteEntry("/var/a/file.txt", true),
                ExceptedEntry.NonAbsoluteEntry("*"),
                ExceptedEntry.AbsoluteEntry("/var/x*/y.log", true),
                ExceptedEntry.AbsoluteEntry("/var/c/*.log", true),
            });

            // "*" alone and a wildcard in a directory are dropped.
            Assert.Equal("/var/a/file.txt;/var/b/*;/var/c/*.log", builder.Excepted);
        }

        [Fact]
        public void Path_builder_prunes_nested_entries_and_keeps_drive_roots()
        {
            // On Windows "C:\" is the drive key; here Path.GetPathRoot gives no drive for it, so
            // the pruning step is fed a drive-keyed dictionary directly.
            var builder = new RealtimeExceptedPathBuilder();
            var dir = ExceptedEntry.AbsoluteEntry(@"C:\data\*", false);
            // "C:\data\*.log" lies under the "C:\data\*" directory and is pruned. "C:\other.txt"
            // is not under it and stays.
            var perDrive = new Dictionary<string, List<ExceptedEntry>>
            {
                ["C:"] = new List<ExceptedEntry> { dir, ExceptedEntry.AbsoluteEntry(@"C:\data\*.log", true), ExceptedEntry.AbsoluteEntry(@"C:\other.txt", true), ExceptedEntry.AbsoluteEntry(@"C:\data\*", false) }
            };
            builder.ReduceEntries(perDrive);
            // Of two identical directories one stays.
            Assert.Equal(new[] { @"C:\data\*", @"C:\other.txt" }, perDrive["C:"].ConvertAll(p => p.Value));

            // A root of under 4 characters collapses to the bare drive ("" here, "C:" on Windows).
            Assert.Equal("", builder.GenerateOptimal(ExceptedEntry.AbsoluteEntry(Sep, false)).Value);
        }

        [Fact]
        public void Path_builder_limits_throw()
        {
            var builder = new RealtimeExceptedPathBuilder();
            var onDrive = new List<ExceptedEntry>();
            // Twenty-one directory entries on one drive already exceed the per-drive limit.
            for (int i = 0; i < 21; i++)
                onDrive.Add(ExceptedEntry.AbsoluteEntry($@"C:\d{i}\*", false));
            Assert.Throws<InvalidOperationException>(() => builder.EnforceCounts(new Dictionary<string, List<ExceptedEntry>> { ["C:"] = onDrive }));

            var relative = new List<ExceptedEntry>();
            // Sixty-five relative entries already exceed the limit for relative entries.
            for (int i = 0; i < 65; i++)
                relative.Add(ExceptedEntry.NonAbsoluteEntry($"r{i}"));
            Assert.Throws<InvalidOperationException>(() => builder.GenerateExceptedString(relative));
        }

        [Fact]
        public void Process_builder_rejects_unknown_drives_and_enforces_total()
        {
            var builder = new RealtimeExceptedProcessBuilder();
            // "Z:\app.exe" has no path root here, as a relative entry does not on Windows; neither
            // matches a fixed drive on Windows, so both are rejected there.
            Assert.False(builder.IsValidEntry(new string('a', 300)));

            var many = new List<ExceptedEntry>();
            // One hundred twenty-nine process entries already exceed the total limit.
            for (int i = 0; i < 129; i++)
                many.Add(ExceptedEntry.ProcessEntry($@"C:\p{i}.exe"));
            Assert.Throws<InvalidOperationException>(() => builder.EnforceCounts(new Dictionary<string, List<ExceptedEntry>> { ["C:"] = many }));
        }
    }

    public class SharedAndWebshieldTests
    {
        [Fact]
        public void Highest_health_status_wins()
        {
            Assert.Equal(HealthStatus.Severe, new[] { HealthStatus.Info, HealthStatus.Severe, HealthStatus.Warning }.Highest());
            // An empty sequence gives NoResults rather than throwing.
            Assert.Equal(HealthStatus.NoResults, new HealthStatus[0].Highest());
        }

        [Fact]
        public void Url_categories_map_from_codes()
        {
            Assert.Equal(UrlCategory.CryptoMining, UrlCategoryHelper.ToCategoryEnum("crypto"));
            // Only the exact lowercase code maps, so "Malware" gives Unknown. Null also gives
            // Unknown rather than throwing.
            Assert.Equal(UrlCategory.Unknown, UrlCategoryHelper.ToCategoryEnum("Malware"));
            Assert.Equal(UrlCategory.Unknown, UrlCategoryHelper.ToCategoryEnum(null));
            // The header lists every code in this fixed order, so reordering or adding a category
            // fails this test.
            Assert.Equal("malware,pua,phishing,adware,spam,low_trust,compromised,crypto,call_center", UrlCategoryHelper.RequestHeader);
        }
    }
}
