using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GUI.Win.ViewModel;
using Utilzr.WPF;

namespace GUI.Win.View.PasswordManager
{
    /// <summary>
    /// The vault page while the vault is locked (DataContext: PasswordVaultUnlockViewModel). The
    /// typed password goes to MasterPwd; the box is cleared when the view model clears it.
    /// </summary>
    public partial class VaultUnlock : UserControl
    {
        public VaultUnlock()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is PasswordVaultUnlockViewModel vm)
                    vm.PropertyChanged += ViewModel_PropertyChanged;
            };
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PasswordVaultUnlockViewModel.MasterPwd) && ((PasswordVaultUnlockViewModel)sender).MasterPwd == null)
                Dispatcher.SafeInvoke(() => MasterPassword.Clear());
        }

        private void MasterPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is PasswordVaultUnlockViewModel vm)
                vm.MasterPwd = MasterPassword.Password;
        }
    }
}
