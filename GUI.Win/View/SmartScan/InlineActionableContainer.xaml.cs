using System.Windows.Controls;

namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// One smart scan results row: header with the counts and the action button, then the row's
    /// results, working or complete view.
    /// </summary>
    public partial class InlineActionableContainer : UserControl
    {
        public InlineActionableContainer()
        {
            InitializeComponent();
        }
    }
}
