// Stand-in for the Wi-Fi watcher, which on Windows listens to the WLAN service for each new
// network connection and says whether it is secured. There is no Wi-Fi device here, so it raises
// ConnectionDetected only when told through Tell.
using System;

namespace Engine.Win.WIFIWatcher
{
    public class WifiWatcher
    {
        private static event Action<bool> Told;

        public event EventHandler<WifiConnectionEventArgs> ConnectionDetected;

        public WifiWatcher()
        {
            Told += secureConnection => ConnectionDetected?.Invoke(this, new WifiConnectionEventArgs(secureConnection));
        }

        /// <summary>
        /// Reports a new connection to every watcher, as the device would.
        /// </summary>
        public static void Tell(bool secureConnection)
        {
            Told?.Invoke(secureConnection);
        }
    }

    public class WifiConnectionEventArgs : EventArgs
    {
        public bool SecureConnection { get; }

        public WifiConnectionEventArgs(bool secureConnection)
        {
            SecureConnection = secureConnection;
        }
    }
}
