using System;
using GUI.Win.Controls;
using GUI.Win.Model;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// A page whose scan runs as one segment of the smart scan. The smart scan starts the
    /// scanners one after another, each when the previous one raised ScanCompleted or
    /// SmartScanError.
    /// </summary>
    public interface ISmartScanScannerViewModel
    {
        event EventHandler ScanCompleted;
        event EventHandler<PercentEventArgs> ProgressPercentChanged;
        event EventHandler<SmartScanEventArgs> SmartScanError;

        /// <summary>
        /// Stopped unless the page's own scan or clean is running.
        /// </summary>
        OperationControlState ProgressState { get; }

        /// <summary>
        /// True when the scan found nothing to act on.
        /// </summary>
        bool IsSmartScanSegmentSatisfied { get; }

        void StartScanAsSmartScanSegment();
    }
}
