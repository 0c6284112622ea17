using System.Windows.Controls;

namespace GUI.Win.View
{
    /// <summary>
    /// The Browsers page's scan: intro, progress and the no-issues view.
    /// </summary>
    public partial class Browsers : UserControl
    {
        public Browsers()
        {
            InitializeComponent();
        }
    }
}
