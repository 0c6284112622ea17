using System.Windows.Controls;

namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// The results of a smart scan: a row per area, the cookies row and the lightbox area.
    /// </summary>
    public partial class SmartScanResults : UserControl
    {
        public SmartScanResults()
        {
            InitializeComponent();
        }
    }
}
