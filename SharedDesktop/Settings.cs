using System.Collections.Generic;
using SharedDesktop.Model;
using Utilizr;
using Utilizr.VPN;

namespace SharedDesktop
{
    /// <summary>
    /// The user's settings, saved as Settings.json in the data folder. Times are in milliseconds.
    /// </summary>
    public class Settings : Loadable<Settings>
    {
        private const long MINUTE = 60 * 1000;
        private const long HOUR = 60 * MINUTE;

        // notifications
        public bool ShowFeatureReminders { get; set; } = true;
        public bool OnDemandScanStartedFinishedNotifcation { get; set; } = true;
        public bool PwdVaultAutoLockNotifcation { get; set; } = true;
        public bool ShowVpnMessages { get; set; } = true;
        public bool VpnUnsecureWifiConnectionNotifcation { get; set; } = true;
        public bool ShowWebShieldAlerts { get; set; } = true;
        public bool ShowMarketingMessages { get; set; } = true;
        public bool EnableSilentMode { get; set; }

        // password vault
        public long PwdVaultAutoLockMilliseconds { get; set; } = 15 * MINUTE;
        public List<long> PwdVaultAutoLockOptionsMilliseconds { get; set; } =
            new List<long> { MINUTE, 5 * MINUTE, 15 * MINUTE, 30 * MINUTE, HOUR };
        public AutoLockUnsavedAction PwdVaultAutoLockUnsavedChangesAction { get; set; }

        // web shield
        public WebshieldUserMode WebshieldUserMode { get; set; }
        public bool WebshieldBlockLowTrust { get; set; }
        public bool WebshieldBlockCrypto { get; set; }
        public long WebshieldDefintionsUpdateFrequency { get; set; } = 6 * HOUR;
        public List<long> WebshieldDefintionsUpdateFrequencies { get; set; } =
            new List<long> { HOUR, 6 * HOUR, 12 * HOUR, 24 * HOUR };

        // vpn
        public List<string> FavouriteServers { get; set; } = new List<string>();
        public bool EnableVpnAutoConnectOnUnsecuredWifi { get; set; }
        public KillswitchMode KillswitchMode { get; set; }
        public ConnectionType VpnConnectionType { get; set; }
        public int OpenVpnPort { get; set; } = 1194;
        public OpenVpnProtocol OpenVpnProtocol { get; set; }
    }
}
