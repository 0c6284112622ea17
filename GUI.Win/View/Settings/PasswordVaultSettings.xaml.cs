using System.Windows.Controls;
using GUI.Win.ViewModel.Settings;

namespace GUI.Win.View.Settings
{
    /// <summary>
    /// The vault's settings: auto-lock time, what the auto-lock does with unsaved changes, and the
    /// browser extensions.
    /// </summary>
    public partial class PasswordVaultSettings : UserControl
    {
        public PasswordVaultSettings()
        {
            InitializeComponent();
            DataContext = PasswordVaultSettingsViewModel.Instance;
        }
    }
}
