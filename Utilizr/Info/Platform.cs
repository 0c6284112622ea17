using System;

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
    }
}
