/*
 * Carries one quarantine item's progress report as event data, with each of its four properties
 * marked as a data member so the DataContractSerializer writes them.
 */
using System;
using System.Runtime.Serialization;

namespace JalleLix
{
    [Serializable]
    [DataContract()]
    public class QuarantineProgressEventArgs : EventArgs
    {
        public QuarantineProgressEventArgs(QuarantineItem item, QuarantineProgressMode mode, double progressPercent, bool operationSuccessful)
        {
            Item = item;
            Mode = mode;
            // The percent value is stored as given, with no range check.
            Progress = progressPercent;
            OperationSuccessful = operationSuccessful;
        }

        [DataMember()]
        public QuarantineProgressMode Mode { get; set; }
        [DataMember()]
        public bool OperationSuccessful { get; set; }
        [DataMember()]
        public QuarantineItem Item { get; set; }
        [DataMember()]
        public double Progress { get; set; }
    }

}
