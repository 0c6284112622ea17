using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalleLix.RealtimeExcepted
{
    /// <summary>
    /// A RealtimeExceptedBuilder that also validates the drives of processes.
    /// </summary>
    internal class RealtimeExceptedProcessBuilder : AbstractRealtimeExceptedBuilder
    {
        /// <summary>
        /// Allow users to specify removeable device processes.
        /// </summary>
        public static bool AllowRemovableExceptions { get; } = false;

        /// <summary>
        /// The maximum length of process exceptions.
        /// </summary>
        public static int MaxEntryLength { get; } = 255;

        /// <summary>
        /// The maximum number of excepted processes.
        /// </summary>
        public static int MaxExpcetedProcesses { get; } = 128;

        /// <summary>
        /// The drives are read once at construction, so a drive attached later is rejected by this
        /// instance.
        /// </summary>
        private readonly DriveInfo[] _drives;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RealtimeExceptedProcessBuilder()
            : base()
        {
            _drives = DriveInfo.GetDrives();
        }

        internal override bool IsValidEntry(string exceptedEntry)
        {
            // This overrides the base null check; a null entry here fails on Length before the
            // base can reject it.
            if (exceptedEntry.Length > MaxEntryLength)  //Path too long
                return false;

            string drive = string.Empty;

            try
            {
                // GetPathRoot throws on malformed paths; such an entry is treated as invalid
                // rather than failing the whole build.
                drive = GetDriveFromPath(exceptedEntry);
            }
            catch (Exception)
            {
                return false;
            }

            //Only fixed and network drives are allowed
            var driveInfo = _drives.FirstOrDefault(p => drive.Equals(p.RootDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase));
            // A rooted path must match a drive of type Fixed or Network. A relative path gives an
            // empty drive, matches no drive, and is rejected.
            if (driveInfo == null ||
                !(driveInfo?.DriveType == DriveType.Fixed || driveInfo?.DriveType == DriveType.Network))
            {
                return false;
            }

            //Invalid characters and wildcards not allowed
            return base.IsValidEntry(exceptedEntry);
        }

        /// <summary>
        /// Unlike the path builder, this counts all drives together, with no separate limit per
        /// drive.
        /// </summary>
        internal override void EnforceCounts(Dictionary<string, List<ExceptedEntry>> pathsPerDrive)
        {
            if (pathsPerDrive == null)
                return;

            //There IS a total limit on the number of processes allowed (128)
            var cnt = pathsPerDrive.Sum(p => p.Value.Count);
            if (cnt > MaxExpcetedProcesses)
                throw new InvalidOperationException(GetText.L._("Total Process Exceptions cannot exceed {0}. Count = {1}", MaxExpcetedProcesses, cnt));
        }
    }
}
