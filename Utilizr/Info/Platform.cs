using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Utilizr.Info
{
    /// <summary>
    /// The operating system the app runs on.
    /// </summary>
    public static class Platform
    {
        /// <summary>
        /// Windows 7 is Windows NT 6.1; false on any other system.
        /// </summary>
        public static bool IsWin7OrHigher => OperatingSystem.IsWindowsVersionAtLeast(6, 1);

        /// <summary>
        /// Windows 10 is Windows NT 10.0; false on any other system.
        /// </summary>
        public static bool IsWin10AndHigher => OperatingSystem.IsWindowsVersionAtLeast(10);

        /// <summary>
        /// The system's name and version as people read it, e.g. "Microsoft Windows 10.0.19045".
        /// </summary>
        public static string OSVersionHuman => RuntimeInformation.OSDescription;

        public static bool Is64BitOS => Environment.Is64BitOperatingSystem;

        /// <summary>
        /// The .NET Framework versions Windows lists as installed ("v4", "v3.5", ...); none off
        /// Windows.
        /// </summary>
        public static IEnumerable<string> DotNetFrameworksInstalled
        {
            get
            {
                if (!OperatingSystem.IsWindows())
                    return Enumerable.Empty<string>();

                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
                    return key?.GetSubKeyNames().Where(n => n.StartsWith("v")).ToList() ?? new List<string>();
            }
        }
    }
}
