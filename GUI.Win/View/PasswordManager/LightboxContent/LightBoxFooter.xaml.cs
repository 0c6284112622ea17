using System.Windows.Controls;

namespace GUI.Win.View.PasswordManager.LightboxContent
{
    /// <summary>
    /// A lightbox's buttons over an ILightBoxFooterViewModel DataContext.
    /// </summary>
    public partial class LightBoxFooter : UserControl
    {
        public LightBoxFooter()
        {
            InitializeComponent();
        }
    }
}
