using System.IO;

namespace Utilizr.FileSystem
{
    public static class FileSystem
    {
        /// <summary>
        /// Deletes dir with everything in it (nothing to do when it is absent); with
        /// removeReadOnly, read-only files are made writable first so they can go too.
        /// </summary>
        public static void RemoveTree(string dir, bool removeReadOnly)
        {
            if (!Directory.Exists(dir))
                return;

            if (removeReadOnly)
            {
                foreach (var file in Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(dir, true);
        }
    }
}
