using System.Windows;
using GetText;
using GUI.Win.View.PasswordManager;
using PWM;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The password vault page. It shows the start of the setup until a master password is set
    /// and the setup is done, the unlock screen while the vault is locked, and the entries once
    /// it is open. Its lightboxes show in the main window's lightbox area.
    /// </summary>
    public class PasswordVaultViewModel : ParentViewModel
    {
        private static PasswordVaultViewModel _instance;
        public static PasswordVaultViewModel Instance => _instance ?? (_instance = new PasswordVaultViewModel());

        private readonly LazyUI _startView;
        private readonly LazyUI _unlockView;
        private readonly LazyUI _entriesView;

        public NavigationGroupViewModel NavGroupVm { get; }

        public PasswordVaultListViewModel ListVm { get; }

        public PasswordVaultSetupViewModel SetupVm { get; }

        public PasswordVaultUnlockViewModel UnlockVm { get; }

        public LightBoxInfo CurrentLightBox
        {
            get => MainWindowViewModel.Instance.CurrentLightBox;
            set => MainWindowViewModel.Instance.CurrentLightBox = value;
        }

        private PasswordVaultViewModel()
        {
            ListVm = new PasswordVaultListViewModel();
            SetupVm = new PasswordVaultSetupViewModel(this);
            UnlockVm = new PasswordVaultUnlockViewModel(this);

            _startView = new LazyUI(() => new VaultStart { DataContext = SetupVm });
            _unlockView = new LazyUI(() => new VaultUnlock { DataContext = UnlockVm });
            _entriesView = new LazyUI(() => new VaultEntries { DataContext = ListVm });
            NavGroupVm = new NavigationGroupViewModel(new NavigationItemViewModel("PasswordVault", L._i("Password Vault"),
                L._i("Keep your passwords safe"), NavCategory.Security, false, null));

            // The auto-lock locks the vault on a timer thread.
            PwdManager.Locked += (s, e) => UpdateViews();
            UpdateViews();
        }

        /// <summary>
        /// Shows the view that fits the vault's state and reloads the entries. Safe to call from
        /// any thread.
        /// </summary>
        public void UpdateViews()
        {
            Application.Current?.Dispatcher.SafeInvoke(() =>
            {
                if (!PwdManager.HasMasterPassword || !SetupVm.SetupComplete)
                    NavGroupVm.NavItemVm.View = _startView;
                else if (PwdManager.IsLocked)
                    NavGroupVm.NavItemVm.View = _unlockView;
                else
                    NavGroupVm.NavItemVm.View = _entriesView;
                ListVm.ReloadAll();
            });
        }

        public void CloseCurrentLightBox()
        {
            MainWindowViewModel.Instance.CloseLightBox();
        }
    }
}
