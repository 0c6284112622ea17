using System;
using System.Windows;
using CyleRia;
using CyleRia.User;
using GetText;
using GUI.Win.Notifications.LightBox.Account;
using GUI.Win.View.PasswordManager;
using PWM;
using SharedDesktop.UI;
using SharedDesktop.Website;
using Utilizr.Conversion;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The password vault page. It shows the start of the setup until a master password is set
    /// and the setup is done, the unlock screen while the vault is locked, and the entries once
    /// it is open. Its lightboxes show in the main window's lightbox area. The vault is an add-on:
    /// without it the set-up shows the add-on's lightbox instead.
    /// </summary>
    public class PasswordVaultViewModel : ParentViewModel, IAddonViewModel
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

        /// <summary>
        /// No field of its own: reading and setting go straight to the main window's lightbox.
        /// </summary>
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

            // The auto-lock and the browser extension lock and unlock the vault off the UI thread.
            PwdManager.Locked += (s, e) => UpdateViews();
            PwdManager.Unlocked += (s, e) => UpdateViews();
            // Picks the first view before any lock or unlock event arrives.
            UpdateViews();
        }

        /// <summary>
        /// Shows the view that fits the vault's state and reloads the entries. Safe to call from
        /// any thread.
        /// </summary>
        public void UpdateViews()
        {
            // With no current Application, nothing is updated.
            Application.Current?.Dispatcher.SafeInvoke(() =>
            {
                // Setup is checked before the lock state, so a vault whose setup isn't finished
                // shows the start of the setup even when locked.
                if (!PwdManager.HasMasterPassword || !SetupVm.SetupComplete)
                    NavGroupVm.NavItemVm.View = _startView;
                else if (PwdManager.IsLocked)
                    NavGroupVm.NavItemVm.View = _unlockView;
                else
                    NavGroupVm.NavItemVm.View = _entriesView;
                // Reloads on every state change, including a lock.
                ListVm.ReloadAll();
            });
        }

        public void CloseCurrentLightBox()
        {
            MainWindowViewModel.Instance.CloseLightBox();
        }

        /// <summary>
        /// The add-on counts as missing once its upsell has expired, even when the account has the
        /// vault.
        /// </summary>
        public bool HasAddon => Account.Instance.HasPwdVault && !Account.Instance.PwdVaultUpsellExpired;
        public bool HasAddonExpired => Account.Instance.PwdVaultUpsellExpired;
        public bool HasOrderedAddonWithin24Hours => UIState.Instance.PwdVaultAddonOrderedWithinLast24Hours;
        public string AddonPlanCode => PlanCodes.PwdVault;
        public SS_URL AddonUpgradeUrl => SS_URL.PWD_VAULT_UPGRADE;
        public SS_URL_ORIGIN InAppPurchaseTrackingBought => SS_URL_ORIGIN.WIN_GUIV2_PWD_VAULT_ADDON_INAPP_PURCHASE_BOUGHT;

        /// <summary>
        /// Stored as a Unix timestamp and saved without waiting. HasOrderedAddonWithin24Hours reads
        /// it back through UIState.
        /// </summary>
        public void SetAddonOrderedTimestamp()
        {
            UIState.Instance.PwdVaultAddonOrderPlacedUtc = DateTime.UtcNow.ToUnixTimestamp();
            UIState.SaveInstanceAsync();
        }

        public void ShowInAppUpgradeLightBox(Addon addon, Action closedCallback)
        {
            var vm = new InAppPurchaseViewModel(
                this,
                addon,
                "Password Vault Upgrade",
                L._i("Please select the 'Password Vault' option to continue."),
                new[] {
                    L._i("After purchasing, click this button to continue."),
                    L._i("Read the link below to go to the upgrade portal."),
                    L._i("Close the upgrade portal."),
                    L._i("Still waiting for your account to update...")
                });

            MainWindowViewModel.Instance.ShowInAppPurchaseLightbox(vm, closedCallback);
        }

        public void ShowPremiumFeatureUpgradeLightBox(Action closedCallback)
        {
            MainWindowViewModel.Instance.ShowPremiumFeatureUpgradeLightbox(
                PlanCodes.PwdVault,
                L._i("Password Vault Upgrade"),
                L._i("Choose a plan which includes the Password Vault to keep your passwords safe."),
                PageUrls.PWD_VAULT_UPSELL_WINDOWS,
                SS_URL.PWD_VAULT_UPGRADE,
                SS_URL_ORIGIN.WIN_GUIV2_PWD_VAULT_ADDON_ACCESS_UPGRADE_LIGHTBOX,
                Account.Instance.IsChildAccount,
                closedCallback);
        }

        public void ShowAddonExpiredLightBox(Action closedCallback)
        {
            MainWindowViewModel.Instance.ShowAddonExpiredLightbox(
                PlanCodes.PwdVault,
                L._i("Password Vault"),
                L._i("Your Password Vault subscription has expired."),
                L._i("Please renew to keep using the Password Vault."),
                PageUrls.PWD_VAULT_UPSELL_EXPIRED_WINDOWS,
                SS_URL.PWD_VAULT_UPGRADE,
                SS_URL_ORIGIN.WIN_GUIV2_PWD_VAULT_ADDON_EXPIRED,
                closedCallback);
        }

        public void ShowOrderPendingLightbox(Action closedCallback)
        {
            Addon addon = AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(PlanCodes.PwdVault);
            // The add-on's name is used when it is known and has one; otherwise the product is
            // called Password Vault.
            ITranslatable productName = addon?.Name?.WrapAsTranslatable() ?? L._i("Password Vault");
            var orderProcessing = new InAppPurchaseOrderProcessing(productName, SS_URL_ORIGIN.WIN_GUIV2_PWD_VAULT_ADDON_ACCESS_UPGRADE_LIGHTBOX, CloseCurrentLightBox);
            // A click on the background doesn't close it; it closes through the order view's own
            // close, and the callback runs then.
            CurrentLightBox = new LightBoxInfo(orderProcessing) { SuppressCloseOnClickBackground = true, OnClosed = closedCallback };
        }
    }
}
