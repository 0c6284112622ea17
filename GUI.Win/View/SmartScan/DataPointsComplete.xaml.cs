using System.Windows.Controls;

namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// What an inline clean removed, as data points.
    /// </summary>
    public partial class DataPointsComplete : UserControl
    {
        public DataPointsComplete()
        {
            InitializeComponent();
        }
    }
}
