using System;

namespace JalleLix
{
    [Serializable]
    public class QuarantineResult
    {
        /// <summary>
        /// SuppressClientGuiRefresh defaults to false, matching MoveQuarantineArgs.
        /// </summary>
        public QuarantineResult(bool rebootRequired, QuarantineItem quarantineItem, bool suppressClientGuiRefresh = false)
        {
            this.RebootRequired = rebootRequired;
            this.QuarantineItem = quarantineItem;
            this.SuppressClientGuiRefresh = suppressClientGuiRefresh;
        }
        /// <summary>
        /// Reports whether the quarantine operation needs a reboot to finish.
        /// </summary>
        public bool RebootRequired { get; set; }
        public QuarantineItem QuarantineItem { get; set; }
        //this is useful in the case of bulk restore/remove, no need to refresh GUI for each individual file operation
        public bool SuppressClientGuiRefresh { get; set; }
    }
}
