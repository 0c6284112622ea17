using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace JalleLix
{
    /// <summary>
    /// Finds the other antivirus products installed, which may clash with this one's real-time
    /// protection: the programs Windows lists as installed, matched by name against
    /// <see cref="ConflictingAntivirus"/>. Off Windows nothing is installed that way, so none is
    /// found.
    /// </summary>
    public static class ConflictingAntivirusCheck
    {
        private static readonly string[] UninstallKeys =
        {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
        };

        public static List<ConflictingAntivirus> GetInstalledKnownAVs()
        {
            return Match(InstalledProgramNames());
        }

        /// <summary>
        /// A product matches when a program's name, from the start of one of its words on and in
        /// letters and digits only, begins with the product's name: "F-Secure SAFE" is FSecure,
        /// "G DATA Total Security" is GDataTotalSecurity, while "Preset Manager" is not Eset. Each
        /// product is listed once, in the enum's order.
        /// </summary>
        internal static List<ConflictingAntivirus> Match(IEnumerable<string> programNames)
        {
            var wordRuns = programNames.SelectMany(WordRuns).ToList();
            return Enum.GetValues(typeof(ConflictingAntivirus)).Cast<ConflictingAntivirus>()
                .Where(av => av != ConflictingAntivirus.None && wordRuns.Any(run => run.StartsWith(av.ToString().ToLowerInvariant(), StringComparison.Ordinal)))
                .ToList();
        }

        /// <summary>
        /// "F-Secure SAFE" gives "fsecuresafe", "securesafe" and "safe".
        /// </summary>
        private static IEnumerable<string> WordRuns(string name)
        {
            var words = Regex.Split(name.ToLowerInvariant(), "[^a-z0-9]+").Where(w => w.Length > 0).ToArray();
            return Enumerable.Range(0, words.Length).Select(i => string.Concat(words.Skip(i)));
        }

        private static IEnumerable<string> InstalledProgramNames()
        {
            if (!OperatingSystem.IsWindows())
                yield break;

            foreach (var hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                foreach (var keyName in UninstallKeys)
                {
                    using (var key = hive.OpenSubKey(keyName))
                    {
                        if (key == null)
                            continue;

                        foreach (var sub in key.GetSubKeyNames())
                        {
                            using (var program = key.OpenSubKey(sub))
                            {
                                if (program?.GetValue("DisplayName") is string name)
                                    yield return name;
                            }
                        }
                    }
                }
            }
        }
    }
}
