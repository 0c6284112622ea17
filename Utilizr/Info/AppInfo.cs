using System;
using System.IO;

namespace Utilizr.Info
{
    /// <summary>
    /// Where the app runs from and where it keeps its data. SECURITY_DATA_DIR moves the data folder
    /// (a test or a second instance can use its own).
    /// </summary>
    public static class AppInfo
    {
        public static string AppDirectory => AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        public static string DataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("SECURITY_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Security");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
