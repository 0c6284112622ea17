/*
 * Collects scan counters as event data; the file count sits in a private field that Json.NET still
 * serializes through its attribute, and callers read it only through a getter.
 */
using Newtonsoft.Json;
using System;

namespace JalleLix
{
    [Serializable]
    public class ScanProgressEventArgs : EventArgs
    {
        [JsonProperty()]
        private Int64 _filesScanned;

        public string LastFileScanned { get; set; }
        public Int64 FilesScanned {
            get
            {
                return _filesScanned;
            }
        }
        public Int64 DirectoriesScanned { get; set; }
        public int InfectedCount { get; set; }
        public int SuspiciousCount { get; set; }
        public int TotalThreatCount
        {
            get
            {
                // Whitelisted hits are subtracted and the result is floored at zero: 2 suspicious
                // + 3 infected - 6 whitelisted gives 0.
                return Math.Max(SuspiciousCount + InfectedCount - WhitelistCount, 0);
            }
        }
        public int SkippedCount { get; set; }
        public int WhitelistCount { get; set; }

        internal void IncrementFilesScanned()
        {
            // Atomic, so concurrent increments are not lost.
            System.Threading.Interlocked.Increment(ref _filesScanned);
        }

        internal ScanProgressEventArgs()
        {
        }
    }
}
