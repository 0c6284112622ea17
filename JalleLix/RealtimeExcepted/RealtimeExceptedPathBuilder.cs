using System;
using System.Collections.Generic;
using System.IO;

namespace JalleLix.RealtimeExcepted
{
    /// <summary>
    /// A simple RealtimeExceptedBuilder that can only handle file/pathnames.
    /// </summary>
    class RealtimeExceptedPathBuilder : AbstractRealtimeExceptedBuilder
    {
        /// <summary>
        /// The maximum number of absolute paths allowed per drive.
        /// </summary>
        public static int MaxAbsolutePathsPerDrive { get; } = 20;

        /// <summary>
        /// The maximum number of non-absolute paths.
        /// </summary>
        public static int MaxNonAbsolutePaths { get; } = 64;

        /// <summary>
        /// The limits apply per drive key after pruning. Going over a limit throws instead of
        /// cutting entries off.
        /// </summary>
        internal override void EnforceCounts(Dictionary<string, List<ExceptedEntry>> pathsPerDrive)
        {
            if (pathsPerDrive == null)
                return;

            foreach (var kvp in pathsPerDrive)
            {
                // Up to 64 relative entries are allowed in total, while each drive allows up to
                // 20.
                if (string.IsNullOrEmpty(kvp.Key))
                {
                    //Entries with no drive is where the app is. Limit this to 64
                    var cnt = kvp.Value.Count;
                    if (cnt > MaxNonAbsolutePaths)
                        throw new InvalidOperationException(GetText.L._("File/Path Exceptions for directories relative to the application cannot exceed {0}. Count = {1}", MaxNonAbsolutePaths, cnt));
                }
                else
                {
                    var cnt = kvp.Value.Count;
                    // The check is strictly greater than, so exactly 20 entries on one drive is
                    // allowed.
                    if (cnt > MaxAbsolutePathsPerDrive)
                        throw new InvalidOperationException(GetText.L._("File/Path Exceptions for directories on drive '{0}' cannot exceed {1}. Count = {2}", kvp.Key, MaxAbsolutePathsPerDrive, cnt));
                }
            }
        }
    }
}
