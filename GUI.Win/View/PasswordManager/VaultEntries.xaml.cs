using System.Windows.Controls;

namespace GUI.Win.View.PasswordManager
{
    /// <summary>
    /// The vault page while the vault is open: its entries (DataContext: PasswordVaultListViewModel).
    /// </summary>
    public partial class VaultEntries : UserControl
    {
        public VaultEntries()
        {
            InitializeComponent();
        }
    }
}
