using System.Collections.Generic;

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
    }
}
