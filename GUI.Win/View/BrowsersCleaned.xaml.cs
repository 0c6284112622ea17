using System.Windows.Controls;

namespace GUI.Win.View
{
    /// <summary>
    /// The Browsers page's clean: progress, then the done view.
    /// </summary>
    public partial class BrowsersCleaned : UserControl
    {
        public BrowsersCleaned()
        {
            InitializeComponent();
        }
    }
}
