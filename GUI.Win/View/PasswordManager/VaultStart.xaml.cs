using System.Windows.Controls;

namespace GUI.Win.View.PasswordManager
{
    /// <summary>
    /// The vault page before setup: what the vault does and the button that starts the setup
    /// (DataContext: PasswordVaultSetupViewModel).
    /// </summary>
    public partial class VaultStart : UserControl
    {
        public VaultStart()
        {
            InitializeComponent();
        }
    }
}
