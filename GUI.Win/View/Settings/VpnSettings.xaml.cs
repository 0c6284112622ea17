using System.Windows.Controls;

namespace GUI.Win.View.Settings
{
    /// <summary>
    /// Interaction logic for VpnSettings.xaml
    /// </summary>
    public partial class VpnSettings : UserControl
    {
        public VpnSettings()
        {
            InitializeComponent();
        }
    }
}
