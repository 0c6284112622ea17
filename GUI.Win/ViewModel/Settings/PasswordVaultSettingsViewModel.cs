/*
 * Backs the password vault settings page. The auto-lock timeout and the unsaved-changes action
 * read and write SharedDesktop.Settings.Instance directly, and three commands open browser
 * extension install pages. The single instance comes from Instance, and the page view is created
 * lazily through LazyUI. The constructor builds both choice lists once from the settings and the
 * AutoLockUnsavedAction enum; setters raise PropertyChanged and then SaveState, leaving saving to
 * subscribers. InitText refreshes the titles and tells each list item that the locale changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GetText;
using SharedDesktop;
using SharedDesktop.Model;
using static Engine.Win.SSApp;
using Branding.Desktop;
using Utilzr.WPF;
using static GUI.Win.GuiTools.Names;
using GUI.Win.shared;
using GUI.Win.Model;
using static GetText.L;
using GUI.Win.GuiTools.Localization;

namespace GUI.Win.ViewModel.Settings
{
    // GUI.Win.Strings (the string table) would hide the tags class here.
    using Strings = GUI.Win.Util.Strings;

    public class PasswordVaultSettingsViewModel : ParentViewModel, ISettingsMenuViewModel
    {
        #region Singleton

        private static PasswordVaultSettingsViewModel _instance;
        /// <summary>
        /// Because the constructor is private, this is the only way to obtain an instance.
        /// </summary>
        public static PasswordVaultSettingsViewModel Instance => _instance ?? (_instance = new PasswordVaultSettingsViewModel());


        #endregion

        #region Events

        public event EventHandler SaveState;

        #endregion

        #region Interface Implementation

        public string MenuIcon => Assests.static_ns.cls102();
        /// <summary>
        /// Expression-bodied, so each read builds a new translatable value, unlike the fixed labels
        /// of the notification page.
        /// </summary>
        public ITranslatable MenuTitle => L._i(Strings.StringParameterless_SN6);
        public Utilzr.WPF.Util.LazyUI View { get; }
        /// <summary>
        /// Never assigned, so it stays false.
        /// </summary>
        public bool IpcRequired { get; }
        #endregion

        public ITranslatable ExtensionsTip => L._i(Strings.StringParameterless_SH6, () => L.args(Config.Instance.BrandDisplayName));

        public ICommand InstallChromeExtensionCommand { get; }
        public ICommand InstallFirefoxExtensionCommand { get; }
        public ICommand InstallEdgeExtensionCommand { get; }

        public List<PasswordVaultTimeoutItem> VaultTimeouts { get; }

        public long SelectedVaultTimeout
        {
            get => SharedDesktop.Settings.Instance.PwdVaultAutoLockMilliseconds;
            set
            {
                SharedDesktop.Settings.Instance.PwdVaultAutoLockMilliseconds = value;
                OnPropertyChanged(nameof(SelectedVaultTimeout));
                // Applies the new timeout to the auto-lock right away, before SaveState is raised,
                // rather than waiting for a save.
                PasswordManager.PwdAutoLock.SetAutoLock(value);
                OnSaveState();
            }
        }


        public List<AutoLockUnsavedActionItem> AutoLockUnsavedActions { get; }

        public AutoLockUnsavedAction SelectedAutoLockUnsavedAction
        {
            get => SharedDesktop.Settings.Instance.PwdVaultAutoLockUnsavedChangesAction;
            set
            {
                SharedDesktop.Settings.Instance.PwdVaultAutoLockUnsavedChangesAction = value;
                OnPropertyChanged(nameof(SelectedAutoLockUnsavedAction));
                OnSaveState();
            }
        }
        public bool StateLoaded { get; } = true;

        private PasswordVaultSettingsViewModel()
        {
            View = new Utilzr.WPF.Util.LazyUI(() => new global::GUI.Win.View.Settings.PasswordVaultSettings());

            VaultTimeouts = new List<PasswordVaultTimeoutItem>();

            // Adds one item per configured option, in the order the settings list them; an empty
            // option list leaves VaultTimeouts empty.
            foreach (var milisecond in SharedDesktop.Settings.Instance.PwdVaultAutoLockOptionsMilliseconds)
                VaultTimeouts.Add(new PasswordVaultTimeoutItem(milisecond));


            // Unlocked is left out of the choices below, so a stored Unlocked is first switched to
            // Notify, which keeps the current value among the listed items. This write goes
            // straight to the settings and raises neither PropertyChanged nor SaveState.
            var autoLockUnsavedActionNever = AutoLockUnsavedAction.Unlocked;
            if (SharedDesktop.Settings.Instance.PwdVaultAutoLockUnsavedChangesAction == autoLockUnsavedActionNever)
                SharedDesktop.Settings.Instance.PwdVaultAutoLockUnsavedChangesAction = AutoLockUnsavedAction.Notify;

            AutoLockUnsavedActions = new List<AutoLockUnsavedActionItem>();
            // Enum.GetValues returns the members sorted by their underlying values, so the list
            // follows that order with Unlocked skipped.
            foreach (AutoLockUnsavedAction unsavedAction in Enum.GetValues(typeof(AutoLockUnsavedAction)))
                if (unsavedAction != autoLockUnsavedActionNever)
                    AutoLockUnsavedActions.Add(new AutoLockUnsavedActionItem(unsavedAction));


            // The handlers ignore the command parameter, and each opens a URL built from Config.
            InstallChromeExtensionCommand = new RelayCommand(InstallChromeExtension);
            InstallFirefoxExtensionCommand = new RelayCommand(InstallFirefoxExtension);
            InstallEdgeExtensionCommand = new RelayCommand(InstallEdgeExtension);
        }

        public void InitText()
        {
            // SelectedVaultTimeout is raised as well, so bindings re-read the selection in the
            // same refresh as the translated items.
            OnPropertyChanged(nameof(MenuTitle), nameof(ExtensionsTip), nameof(SelectedVaultTimeout));

            foreach (PasswordVaultTimeoutItem vaultTimeout in VaultTimeouts)
                vaultTimeout.LocaleChanged();

            foreach (AutoLockUnsavedActionItem autoLockUnsavedAction in AutoLockUnsavedActions)
                autoLockUnsavedAction.LocaleChanged();
        }

        /// <summary>
        /// Nothing to load here: both selections are read from the settings object on each get.
        /// </summary>
        public void LoadState()
        {

        }


        private void InstallChromeExtension(object paramter = null)
        {
            var url = Config.Instance.GuiWebsiteUrl + Config.Instance.PvaChromeExtension;
            AppState.WebsiteLinks.OpenBrowser(url);
        }

        private void InstallFirefoxExtension(object paramter = null)
        {
            // Unlike the other two handlers, the Firefox address joins the website URL with an
            // extension name and a domain part.
            var url = Config.Instance.GuiWebsiteUrl + Config.Instance.PvaFirefoxExtensionName + Config.Instance.PvaFirefoxExtensionDomain;
            AppState.WebsiteLinks.OpenBrowser(url);
        }

        private void InstallEdgeExtension(object parameter = null)
        {
            var url = Config.Instance.GuiWebsiteUrl + Config.Instance.PvaEdgeExtension;
            AppState.WebsiteLinks.OpenBrowser(url);
        }


        /// <summary>
        /// With no subscriber this does nothing; the event is raised only after the settings value
        /// and PropertyChanged are already updated.
        /// </summary>
        protected virtual void OnSaveState()
        {
            SaveState?.Invoke(this, EventArgs.Empty);
        }
    }
}
