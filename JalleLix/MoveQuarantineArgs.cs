using Newtonsoft.Json;
using System;

namespace JalleLix
{
    [Serializable]
    public class MoveQuarantineArgs
    {
        /// <summary>
        /// SuppressClientGuiRefresh defaults to false, so single moves refresh the GUI unless a
        /// caller opts out.
        /// </summary>
        public MoveQuarantineArgs(string file, string threatName, string threatType, bool suppressClientGuiRefresh = false)
        {
            File = file;
            ThreatName = threatName;
            ThreatType = threatType;
            SuppressClientGuiRefresh = suppressClientGuiRefresh;
        }

        public string File { get; set; }
        public string ThreatName { get; set; }
        public string ThreatType { get; set; }
        //this is useful in the case of bulk restore/remove, no need to refresh GUI for each individual file operation 
        [JsonIgnore]
        public bool SuppressClientGuiRefresh { get; set; }
    }
}
