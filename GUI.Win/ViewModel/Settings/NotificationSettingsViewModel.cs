/*
 * Exposes the notification toggles held in the shared SharedDesktop.Settings.Instance as bindable
 * properties, along with the translatable labels and the menu icon of the settings page. The view
 * model is reached through the lazily created Instance, and its view is built only when the LazyUI
 * is first used. Each toggle setter writes the settings object, raises PropertyChanged so bindings
 * re-read the getter, then raises SaveState, leaving persistence of the change to SaveState
 * subscribers. InitText refreshes the label bindings after a language change, and LoadState
 * refreshes the silent-mode toggle.
 */
using SharedDesktop;
using System;
using GetText;
using Utilzr.WPF;
using static GUI.Win.GuiTools.Names;
using Branding.Desktop;
using GUI.Win.GuiTools;
using GUI.Win.Model;
using static GetText.L;
using System.Windows;
using GUI.Win.GuiTools.Localization;

namespace GUI.Win.ViewModel.Settings
{
    // GUI.Win.Strings (the string table) would hide the tags class here.
    using Strings = GUI.Win.Util.Strings;

    public class NotificationSettingsViewModel : ParentViewModel, ISettingsMenuViewModel
    {
        /// <summary>
        /// Holds the single shared instance, created on the first read of Instance and returned on
        /// every later read.
        /// </summary>
        private static NotificationSettingsViewModel _instance;
        public static NotificationSettingsViewModel Instance => _instance ?? (_instance = new NotificationSettingsViewModel());

        #region Events

        /// <summary>
        /// Raised after each toggle change, once the new value is already in the settings object,
        /// so handlers see the updated value.
        /// </summary>
        public event EventHandler SaveState;

        #endregion

        public Utilzr.WPF.Util.LazyUI View { get; }
        /// <summary>
        /// Never assigned, so it keeps the default value false.
        /// </summary>
        public bool IpcRequired { get; }

        /// <summary>
        /// Every getter reads the settings object directly, so the value shown follows that object
        /// rather than a copy kept here; each setter writes first so the PropertyChanged that
        /// follows reports the new value.
        /// </summary>
        public bool AntivirusScanNotifications
        {
            get => SharedDesktop.Settings.Instance.OnDemandScanStartedFinishedNotifcation;
            set
            {
                SharedDesktop.Settings.Instance.OnDemandScanStartedFinishedNotifcation = value;
                OnPropertyChanged(nameof(AntivirusScanNotifications));
                OnSaveState();
            }
        }
        public bool PwdVaultAutoLockNotifications
        {
            get => SharedDesktop.Settings.Instance.PwdVaultAutoLockNotifcation;
            set
            {
                SharedDesktop.Settings.Instance.PwdVaultAutoLockNotifcation = value;
                OnPropertyChanged(nameof(PwdVaultAutoLockNotifications));
                OnSaveState();
            }
        }
        public bool VpnNotifications
        {
            get => SharedDesktop.Settings.Instance.ShowVpnMessages;
            set
            {
                SharedDesktop.Settings.Instance.ShowVpnMessages = value;
                OnPropertyChanged(nameof(VpnNotifications));
                OnSaveState();
            }
        }
        public bool VpnUnsecureNotifications
        {
            get => SharedDesktop.Settings.Instance.VpnUnsecureWifiConnectionNotifcation;
            set
            {
                SharedDesktop.Settings.Instance.VpnUnsecureWifiConnectionNotifcation = value;
                OnPropertyChanged(nameof(VpnUnsecureNotifications));
                OnSaveState();
            }
        }
        public bool WebShieldNotifications
        {
            get => SharedDesktop.Settings.Instance.ShowWebShieldAlerts;
            set
            {
                SharedDesktop.Settings.Instance.ShowWebShieldAlerts = value;
                OnPropertyChanged(nameof(WebShieldNotifications));
                OnSaveState();
            }
        } 
        public bool MarketingNotifications
        {
            get => SharedDesktop.Settings.Instance.ShowMarketingMessages;
            set
            {
                SharedDesktop.Settings.Instance.ShowMarketingMessages = value;
                OnPropertyChanged(nameof(MarketingNotifications));
                OnSaveState();
            }
        }
        public bool EnableSilentMode
        {
            get => SharedDesktop.Settings.Instance.EnableSilentMode;
            set
            {
                SharedDesktop.Settings.Instance.EnableSilentMode = value;
                OnPropertyChanged(nameof(EnableSilentMode));
                OnSaveState();
            }
        }


        /// <summary>
        /// The labels are built once at construction; InitText only raises PropertyChanged for them
        /// so bindings fetch their text again.
        /// </summary>
        public string MenuIcon { get; } = Assests.static_ns.cls101();
        public ITranslatable MenuTitle { get; } = L._i(Strings.StringParameterless_SH1);
        /// <summary>
        /// Always true, since nothing here ever sets it otherwise.
        /// </summary>
        public bool StateLoaded { get; } = true;
        public ITranslatable AntivirusScanLabel { get; } = L._i(Strings.StringParameterless_SN2);
        public ITranslatable WebShieldsAlertsLabel { get; } = L._i(Strings.StringParameterless_SH2);
        public ITranslatable PwdVaultLabel { get; } = L._i(Strings.StringParameterless_SN3);
        public ITranslatable VpnLabel { get; } = L._i(Strings.StringParameterless_SH3);
        public ITranslatable VpnUnsecureLabel { get; } = L._i(Strings.StringParameterless_SN4);
        public ITranslatable MarkettingTrayLabel { get; }  = L._i(Strings.StringParameterless_SH4);
        public ITranslatable SilentModeLabel { get;  } = L._i(Strings.StringParameterless_SN5);
        /// <summary>
        /// The brand display name is handed over through a delegate instead of as a fixed string
        /// argument.
        /// </summary>
        public ITranslatable SilentModeToolTip { get; } = L._i(Strings.StringParameterless_SH5, () => L.args(Config.Instance.BrandDisplayName));


        /// <summary>
        /// Protected rather than private so DesignTimeNotificationSettingsViewModel can derive from
        /// it; other code goes through Instance.
        /// </summary>
        protected NotificationSettingsViewModel()
        {
            // Only the factory is stored here; the NotificationSettings view is created by LazyUI,
            // not by this constructor.
            View = new Utilzr.WPF.Util.LazyUI(() => new global::GUI.Win.View.Settings.NotificationSettings());
        }
        /// <summary>
        /// Lists the label properties but not the toggles or MenuIcon, because only the labels
        /// carry translated text.
        /// </summary>
        public void InitText() => OnPropertyChanged
            (
                nameof(MenuTitle),
                nameof(AntivirusScanLabel),
                nameof(WebShieldsAlertsLabel),
                nameof(SilentModeLabel),
                nameof(SilentModeToolTip),
                nameof(PwdVaultLabel),
                nameof(VpnLabel),
                nameof(VpnUnsecureLabel),
                nameof(MarkettingTrayLabel)
        );

        /// <summary>
        /// Only EnableSilentMode is re-announced, so a change made elsewhere to another toggle in
        /// the settings object is not pushed to bindings by this call.
        /// </summary>
        public void LoadState()
        {
            OnPropertyChanged(nameof(EnableSilentMode));
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when nothing has subscribed; subclasses may
        /// override it.
        /// </summary>
        protected virtual void OnSaveState()
        {
            SaveState?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Adds nothing to its base class; its public constructor allows instances beside the Instance
    /// singleton.
    /// </summary>
    public class DesignTimeNotificationSettingsViewModel : NotificationSettingsViewModel
    {
        public DesignTimeNotificationSettingsViewModel()
        {
        }
    }
}
