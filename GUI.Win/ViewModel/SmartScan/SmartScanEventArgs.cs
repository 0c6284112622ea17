using System;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// Names the scanner (its log category) that raised a smart scan event.
    /// </summary>
    public class SmartScanEventArgs : EventArgs
    {
        public string ScannerName { get; }

        public SmartScanEventArgs(string scannerName)
        {
            ScannerName = scannerName;
        }
    }
}
