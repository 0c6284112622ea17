using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalleLix.RealtimeExcepted
{
    /// <summary>
    /// Base for turning folder, file and process entries into one separator-joined exclusion
    /// string; subclasses supply the count limits.
    /// </summary>
    abstract class AbstractRealtimeExceptedBuilder
    {
		/// <summary>
		/// An array of invalid strings.
		/// </summary>
		public static string[] InvalidIndividualChars { get; } = new string[] { @"*", @"?", @"/", @"<", @">", @"|" };
		/// <summary>
		/// An array of wildcard characters to ignore.
		/// </summary>
		public static string[] Wildcards { get; } = new string[] { @"*", @"?" };
        /// <summary>
        /// The separator used to separate entries.
        /// </summary>
        public static string Separator { get; } = ";";
        /// <summary>
        /// The maximum length of the exceptions string.
        /// </summary>
        public static int MaxExceptedStringLength { get; } = 6000;
        /// <summary>
        /// The built exceptions string.
        /// </summary>
        public string Excepted { get; protected set; }
		/// <summary>
		/// The entries most recently supplied in a call to <see cref="GenerateExceptedString(List{ExceptedEntry})"/>.
		/// </summary>
		public List<ExceptedEntry> CurrentEntries { get; protected set; }

		/// <summary>
		/// Generates an exceptions string with the given entries.
		/// </summary>
		public void GenerateExceptedString(List<ExceptedEntry> entries)
        {
			// Stored before validation, so it holds every supplied entry, including ones later
			// dropped as invalid.
			CurrentEntries = entries;
            var pathsPerDrive = new Dictionary<string, List<ExceptedEntry>>();

			// Order matters: entries are normalised and grouped by drive first, nested ones are
			// pruned next, and counts are checked only after pruning, so redundant entries do not
			// count toward the limits.
			AddEntries(pathsPerDrive, entries);
            ReduceEntries(pathsPerDrive);
            EnforceCounts(pathsPerDrive);
			Build(pathsPerDrive);
		}

		private void AddEntries(Dictionary<string, List<ExceptedEntry>> pathsPerDrive, List<ExceptedEntry> entries)
		{
			foreach (var entry in entries)
			{
				// Invalid entries are skipped silently rather than rejected, so the result can
				// hold fewer entries than were supplied.
				if (!IsValidEntry(entry.Value))
					continue;

				var generatedEntry = GenerateOptimal(entry);

				// Entries with no path root get an empty key, which later steps treat as paths
				// relative to the application.
				var driveLetter = GetDriveFromPath(generatedEntry.Value);

				if (!pathsPerDrive.ContainsKey(driveLetter))
				{
					pathsPerDrive[driveLetter] = new List<ExceptedEntry>();
				}

				pathsPerDrive[driveLetter].Add(generatedEntry);
			}
		}

		internal virtual bool IsValidEntry(string exceptedEntry)
        {
            if (exceptedEntry == null)
                return false;

            // Don't allow invalid characters
            if (InvalidIndividualChars.Any(p => p.Equals(exceptedEntry, StringComparison.OrdinalIgnoreCase)))
                return false;

			// Don't allow any wildcards in directories.
			foreach (var wildcard in Wildcards)
			{
				int wildcardIndex = exceptedEntry.IndexOf(wildcard);

				if (wildcardIndex >= 0)
				{
					// only path entries need to be check
					int filenameOffset = exceptedEntry.LastIndexOf(Path.DirectorySeparatorChar);

					// A wildcard is allowed only in the last path component; for example
					// "C:\a\*.log" passes while "C:\a*\b.log" fails. Entries with no separator are
					// never rejected here.
					if(filenameOffset >= 0 && wildcardIndex < filenameOffset)
					{
						// wildcard is in the directory, exception is invalid
						return false;
					}
				}
			}

			return true;
		}

		internal virtual string GetDriveFromPath(string path)
		{
			var root = Path.GetPathRoot(path);
			// For example "C:\" becomes "C:", so a drive root and files on that drive share one
			// key.
			return root.TrimEnd(Path.DirectorySeparatorChar);
		}

        internal virtual ExceptedEntry GenerateOptimal(ExceptedEntry original)
        {
			if(original.IsDirectory)
			{
				// Values under 4 characters such as "C:" or "C:\" are treated as drive roots and
				// collapse to the bare drive, without a trailing wildcard.
				if(original.Value.Length < 4)
				{
					// drive root dirs are given in the form "X:" where X is the drive letter
					var drive = GetDriveFromPath(original.Value);

					if (original.Value.StartsWith(drive))
					{
						return ExceptedEntry.AbsoluteEntry(drive, false);
					}
				}

				// A directory is turned into "dir\*" and marked as not a file, which also makes it
				// count as a directory when nested entries are pruned.
				return ExceptedEntry.AbsoluteEntry($@"{original.Value.TrimEnd(Path.DirectorySeparatorChar)}{Path.DirectorySeparatorChar}*", false);
			}
			else return original;
		}

		internal virtual void ReduceEntries(Dictionary<string, List<ExceptedEntry>> pathsPerDrive)
        {
            if (pathsPerDrive == null)
                return;

            foreach (var kvp in pathsPerDrive)
            {
                // The empty key holds non-rooted entries; they are never pruned.
                if (!string.IsNullOrEmpty(kvp.Key)) //Only optimise non-absolute paths
                {
                    var keptEntries = new List<ExceptedEntry>();

                    foreach (var entry in kvp.Value)
                    {
                        // This is a plain prefix match that ignores case, on the directory without
                        // its trailing "*", so everything under it is dropped; of two identical
                        // entries the first one is kept.
                        var exists = kvp.Value.Where(p => p.IsDirectory).Any(p => entry.Value.StartsWith(p.Value.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)
                                                                                && !ReferenceEquals(p, entry)
                                                                                && !(string.Equals(p.Value, entry.Value, StringComparison.OrdinalIgnoreCase) && kvp.Value.IndexOf(p) > kvp.Value.IndexOf(entry)));
                        if(!exists)
                            keptEntries.Add(entry);
                    }
                    
                    // The list is changed in place rather than replaced, because the dictionary is
                    // being enumerated.
                    pathsPerDrive[kvp.Key].Clear();
                    pathsPerDrive[kvp.Key].AddRange(keptEntries);
                }
            }
        }

        internal abstract void EnforceCounts(Dictionary<string, List<ExceptedEntry>> pathsPerDrive);

        internal void Build(Dictionary<string, List<ExceptedEntry>> pathsPerDrive)
        {
            if (pathsPerDrive == null)
            {
                Excepted = string.Empty;
                return;
            }

            // The output is sorted by ordinal string order, so the same set of entries always
            // gives the same string.
            var paths = pathsPerDrive.SelectMany(p => p.Value).Select(p => p.Value).OrderBy(p => p).ToArray();
            
			var result = string.Join(Separator, paths);

			// Throw if result is too big
			if(result.Length > MaxExceptedStringLength)
				throw new InvalidOperationException(GetText.L._("Total exceptions path length may not exceed {0} characters. Length = {1}", MaxExceptedStringLength, result.Length));
			
			Excepted = result;
		}
    }
}
