using System.Windows;
using System.Windows.Controls;
using GUI.Win.ViewModel;

namespace GUI.Win.View.PasswordManager
{
    /// <summary>
    /// The vault setup lightbox: master password with its strength, the Chrome import and the
    /// completion, one step at a time. The view model reads the two password boxes through its
    /// delegates.
    /// </summary>
    public partial class SetupView : UserControl
    {
        public SetupView(PasswordVaultSetupViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.PwdDelegate = () => MasterPassword.Password;
            vm.PwdConfirmDelegate = () => ConfirmPassword.Password;
        }

        private void MasterPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            Analysis.Analyse(MasterPassword.Password);
        }
    }
}
