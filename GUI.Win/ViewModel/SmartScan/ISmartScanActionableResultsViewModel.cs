using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// One row of the smart scan results that the user can act on from the results.
    /// </summary>
    public interface ISmartScanActionableResultsViewModel
    {
        /// <summary>
        /// The row as shown in the results.
        /// </summary>
        LazyUI View { get; }

        /// <summary>
        /// Reads the row's texts again after a language switch.
        /// </summary>
        void InitText();

        /// <summary>
        /// Called when the results are dismissed.
        /// </summary>
        void Dispose();
    }
}
