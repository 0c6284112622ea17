using System.IO;

namespace Utilizr.FileSystem
{
    public static class PathHelper
    {
        /// <summary>
        /// Behaves like Path.Combine: a rooted part drops every part before it.
        /// </summary>
        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }
    }
}
