/*
 * Event data naming a file with its creation and modified timestamps as ints; all three are set
 * once in the constructor and are read-only afterwards.
 */
using System;

namespace JalleLix
{
    [Serializable]
    public class SafeFileNotificationArgs : EventArgs
    {
        public SafeFileNotificationArgs(string fileName, int creationTimestamp, int modifiedTimestamp)
        {
            this.FileName = fileName;
            this.CreationTimestamp = creationTimestamp;
            this.ModifiedTimestamp = modifiedTimestamp;
        }

        public string FileName { get; }
        public int CreationTimestamp { get; }
        public int ModifiedTimestamp { get; }
    }
}
