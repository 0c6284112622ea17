using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utilizr.Crypto;

namespace SystemToolsWindows.Duplicates
{
    /// <summary>
    /// Finds the files that are the same in the given folders and their subfolders: first by
    /// size, then by the SHA-256 of the content of the files that share a size.
    /// </summary>
    public static class DuplicateFinder
    {
        static readonly HashSet<string> PhotoExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".heic", ".webp", ".raw" };
        static readonly HashSet<string> DocumentExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".pdf", ".txt", ".rtf", ".doc", ".docx", ".odt", ".xls", ".xlsx", ".ods", ".ppt", ".pptx", ".odp", ".csv" };
        static readonly HashSet<string> VideoExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".mp4", ".m4v", ".mov", ".avi", ".wmv", ".mkv", ".flv", ".webm", ".mpg", ".mpeg" };

        public static DuplicateFileKind KindOf(string path)
        {
            var extension = Path.GetExtension(path);
            if (PhotoExtensions.Contains(extension))
                return DuplicateFileKind.Photo;
            if (DocumentExtensions.Contains(extension))
                return DuplicateFileKind.Document;
            if (VideoExtensions.Contains(extension))
                return DuplicateFileKind.Video;
            return DuplicateFileKind.Other;
        }

        /// <summary>
        /// The groups of two or more files with equal content. Empty files and files that can't
        /// be read are left out. A file under two of the folders (one inside the other) counts once.
        /// </summary>
        public static List<DuplicateGroup> Find(IEnumerable<string> folders)
        {
            var comparer = OperatingSystem.IsWindows() ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            var paths = new HashSet<string>(comparer);
            var options = new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true };
            var files = new List<FileInfo>();
            foreach (var folder in folders)
            {
                foreach (var file in new DirectoryInfo(Path.GetFullPath(folder)).EnumerateFiles("*", options))
                {
                    if (file.Length > 0 && paths.Add(file.FullName))
                        files.Add(file);
                }
            }

            var groups = new List<DuplicateGroup>();
            foreach (var sameSize in files.GroupBy(f => f.Length).Where(g => g.Count() > 1))
            {
                var hashed = new List<(string Hash, FileInfo File)>();
                foreach (var file in sameSize)
                {
                    var hash = HashOf(file);
                    if (hash != null)
                        hashed.Add((hash, file));
                }
                foreach (var sameHash in hashed.GroupBy(h => h.Hash).Where(g => g.Count() > 1))
                {
                    groups.Add(new DuplicateGroup(sameSize.Key, sameHash.Key, sameHash
                        .OrderBy(h => h.File.FullName, StringComparer.Ordinal)
                        .Select(h => new DuplicateFile(h.File.FullName, h.File.Length, h.File.CreationTime, h.File.LastWriteTime))
                        .ToList()));
                }
            }
            return groups;
        }

        static string HashOf(FileInfo file)
        {
            try
            {
                using (var stream = file.OpenRead())
                    return Hash.SHA256(stream);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
