using System.IO;
using System.Linq;

namespace Utilizr.FileSystem
{
    public static class FileCount
    {
        /// <summary>
        /// The number of files in dir and all its subfolders.
        /// </summary>
        public static int CountFiles(string dir)
        {
            return Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories).Count();
        }
    }
}
