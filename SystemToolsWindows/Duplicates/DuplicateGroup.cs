using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SystemToolsWindows.Duplicates
{
    /// <summary>
    /// Files with the same size and the same content hash, ordered by path.
    /// </summary>
    public class DuplicateGroup
    {
        public DuplicateGroup(long size, string hash, List<DuplicateFile> files)
        {
            Size = size;
            Hash = hash;
            Files = files;
        }

        public long Size { get; }
        public string Hash { get; }
        public List<DuplicateFile> Files { get; }

        /// <summary>
        /// Deletes every selected file and takes it out of its group, then drops the groups left
        /// with fewer than two files. A file that can't be deleted stays, and is returned.
        /// </summary>
        public static List<DuplicateFile> DeleteSelected(List<DuplicateGroup> groups)
        {
            var failed = new List<DuplicateFile>();
            foreach (var group in groups)
            {
                foreach (var file in group.Files.Where(f => f.Selected).ToList())
                {
                    try
                    {
                        File.Delete(file.Path);
                        group.Files.Remove(file);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        failed.Add(file);
                    }
                }
            }
            groups.RemoveAll(g => g.Files.Count < 2);
            return failed;
        }
    }
}
