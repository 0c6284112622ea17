using System;
using System.Linq;
using GetText;
using GUI.Win.View.Settings;
using SharedDesktop;
using Utilizr;
using Utilizr.VPN;
using Utilzr.WPF;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.Settings
{
    /// <summary>
    /// The VPN's settings page. Each change is saved at once; the VPN page reads the settings when
    /// it connects.
    /// </summary>
    public class VpnSettingsViewModel : ParentViewModel, ISettingsMenuViewModel
    {
        static VpnSettingsViewModel _instance;

        /// <summary>
        /// Created on first use and reused for the rest of the session.
        /// </summary>
        public static VpnSettingsViewModel Instance => _instance ?? (_instance = new VpnSettingsViewModel());

        public LazyUI View { get; }

        public string MenuIcon { get; } = "/Image/Menu/menu_vpn.png";

        public ITranslatable MenuTitle { get; } = L._i("VPN");

        public ITranslatable AutoConnectLabel { get; } = L._i("Connect automatically on unsecured Wi-Fi networks");

        public ITranslatable KillswitchAutomaticLabel { get; } = L._i("Turn Internet Protection on and off with the VPN connection");

        public ITranslatable ConnectionTypeLabel { get; } = L._i("Protocol");

        /// <summary>
        /// Every protocol the enum defines, ordered by numeric value.
        /// </summary>
        public ConnectionType[] ConnectionTypes { get; } = System.Enum.GetValues(typeof(ConnectionType)).Cast<ConnectionType>().ToArray();

        public bool AutoConnectOnUnsecuredWifi
        {
            get => Loadable<SharedDesktop.Settings>.Instance.EnableVpnAutoConnectOnUnsecuredWifi;
            set
            {
                Loadable<SharedDesktop.Settings>.Instance.EnableVpnAutoConnectOnUnsecuredWifi = value;
                Save();
            }
        }

        public bool KillswitchAutomatic
        {
            // Every mode but Automatic shows as unticked, and unticking always stores Manual.
            get => Loadable<SharedDesktop.Settings>.Instance.KillswitchMode == KillswitchMode.Automatic;
            set
            {
                Loadable<SharedDesktop.Settings>.Instance.KillswitchMode = value ? KillswitchMode.Automatic : KillswitchMode.Manual;
                Save();
            }
        }

        public ConnectionType VpnConnectionType
        {
            get => Loadable<SharedDesktop.Settings>.Instance.VpnConnectionType;
            set
            {
                Loadable<SharedDesktop.Settings>.Instance.VpnConnectionType = value;
                Save();
            }
        }

        private VpnSettingsViewModel()
        {
            View = new LazyUI(() => new VpnSettings { DataContext = this });

            // Raised again on a language switch so the bindings re-read the labels.
            L.LocaleChanged += (s, e) =>
                OnPropertyChanged(nameof(MenuTitle), nameof(AutoConnectLabel), nameof(KillswitchAutomaticLabel), nameof(ConnectionTypeLabel));
        }

        void Save()
        {
            // The save isn't awaited.
            SharedDesktop.Settings.SaveInstanceAsync();
            // All three settings are raised because Save serves each setter.
            OnPropertyChanged(nameof(AutoConnectOnUnsecuredWifi), nameof(KillswitchAutomatic), nameof(VpnConnectionType));
        }
    }
}
