using System.Windows.Controls;

namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// The browsers found by a scan with their history and cookie counts and delete ticks.
    /// </summary>
    public partial class BrowsersResults : UserControl
    {
        public BrowsersResults()
        {
            InitializeComponent();
        }
    }
}
