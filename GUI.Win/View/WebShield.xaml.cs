using System.Windows.Controls;

namespace GUI.Win.View
{
    /// <summary>
    /// The web shield page (DataContext: WebShieldViewModel).
    /// </summary>
    public partial class WebShield : UserControl
    {
        public WebShield()
        {
            InitializeComponent();
        }
    }
}
