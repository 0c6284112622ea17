using System;
using System.Collections.Generic;
using System.Linq;

namespace SystemToolsWindows.Duplicates
{
    /// <summary>
    /// The auto-select rules: which copy of a group to keep, and selecting the others for deletion.
    /// </summary>
    public static class DuplicateSelection
    {
        /// <summary>
        /// Picks the copy of a group to keep.
        /// </summary>
        public delegate DuplicateFile KeepRule(IEnumerable<DuplicateFile> files);

        /// <summary>
        /// The most recently modified copy; ties go to the first path.
        /// </summary>
        public static DuplicateFile Newest(IEnumerable<DuplicateFile> files)
        {
            return files.OrderByDescending(f => f.Modified).ThenBy(f => f.Path, StringComparer.Ordinal).First();
        }

        /// <summary>
        /// The least recently modified copy; ties go to the first path.
        /// </summary>
        public static DuplicateFile Oldest(IEnumerable<DuplicateFile> files)
        {
            return files.OrderBy(f => f.Modified).ThenBy(f => f.Path, StringComparer.Ordinal).First();
        }

        /// <summary>
        /// The copy with the shortest full path; ties go to the first path.
        /// </summary>
        public static DuplicateFile ShortestPath(IEnumerable<DuplicateFile> files)
        {
            return files.OrderBy(f => f.Path.Length).ThenBy(f => f.Path, StringComparer.Ordinal).First();
        }

        /// <summary>
        /// In each group that holds a file of one of the kinds, unselects the copy the rule keeps and
        /// selects every other copy of those kinds; copies of other kinds keep their selection, so
        /// the kept copy always stays.
        /// </summary>
        public static void SelectAllBut(IEnumerable<DuplicateGroup> groups, ICollection<DuplicateFileKind> kinds, KeepRule keep)
        {
            foreach (var group in groups)
            {
                if (!group.Files.Any(f => kinds.Contains(f.Kind)))
                    continue;
                var kept = keep(group.Files);
                foreach (var file in group.Files)
                {
                    if (file == kept)
                        file.Selected = false;
                    else if (kinds.Contains(file.Kind))
                        file.Selected = true;
                }
            }
        }
    }
}
