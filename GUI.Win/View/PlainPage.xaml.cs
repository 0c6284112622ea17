using System.Windows.Controls;

namespace GUI.Win.View
{
    public partial class PlainPage : UserControl
    {
        /// <summary>
        /// Only loads the XAML. Whatever owns the page sets its DataContext.
        /// </summary>
        public PlainPage()
        {
            InitializeComponent();
        }
    }
}
