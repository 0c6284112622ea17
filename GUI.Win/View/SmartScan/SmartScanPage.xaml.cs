using System.Windows.Controls;

namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// The smart scan page before its results: intro with the scan button, then progress.
    /// </summary>
    public partial class SmartScanPage : UserControl
    {
        public SmartScanPage()
        {
            InitializeComponent();
        }
    }
}
