using System.Windows.Controls;

namespace GUI.Win.View.PasswordManager.LightboxContent
{
    /// <summary>
    /// A lightbox's header over an ILightBoxHeaderViewModel DataContext.
    /// </summary>
    public partial class LightBoxHeader : UserControl
    {
        public LightBoxHeader()
        {
            InitializeComponent();
        }
    }
}
