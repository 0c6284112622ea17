using GUI.Win.ViewModel.SmartScan;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The protection status the app shows, here the smart scan's results.
    /// </summary>
    public class ProtectionStatusViewModel
    {
        public static ProtectionStatusViewModel Instance { get; } = new ProtectionStatusViewModel();

        private ProtectionStatusViewModel()
        {
        }

        /// <summary>
        /// An area scanned on its own page makes the smart scan's results out of date, so they are
        /// dismissed; a scan that is a segment of the running smart scan leaves them.
        /// </summary>
        public void SmartScanDismissResultsForIndividualScan()
        {
            if (SmartScanViewModel.Instance.IsScanning) return;
            SmartScanViewModel.Instance.DismissResults();
        }

        /// <summary>
        /// Shows the smart scan page with its results.
        /// </summary>
        public void SmartScanViewResults()
        {
            MainWindowViewModel.Instance.CurrentView = SmartScanViewModel.Instance.NavItemVm;
        }
    }
}
