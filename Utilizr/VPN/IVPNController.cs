using System;

namespace Utilizr.VPN
{
    /// <summary>
    /// Makes and drops the VPN tunnel and reports each step through its events.
    /// </summary>
    public interface IVPNController
    {
        event VpnConnectionEventHandler Connecting;
        event VpnConnectionEventHandler Connected;
        event VpnConnectionEventHandler Disconnecting;
        event VpnConnectionEventHandler Disconnected;
        event VpnConnectionEventHandler ConnectError;

        /// <summary>
        /// Raised about once a second while connected.
        /// </summary>
        event BandwidthUpdateHandler BandwidthUpdated;

        /// <summary>
        /// Raised about once a second while connected; read <see cref="ConnectedDuration"/>.
        /// </summary>
        event EventHandler DurationUpdate;

        /// <summary>
        /// Raised when the tunnel needs the TAP network driver, which is not installed.
        /// </summary>
        event EventHandler TapDriverInstallationRequired;

        ConnectionState ConnectionState { get; }

        bool IsConnected { get; }

        /// <summary>
        /// Time since the tunnel came up; zero when not connected.
        /// </summary>
        TimeSpan ConnectedDuration { get; }

        /// <summary>
        /// The hostname of the location the tunnel is up to, or null.
        /// </summary>
        string CurrentServer();

        /// <summary>
        /// Starts a connection. Pass the result to <see cref="EndConnectAsync"/> to observe a
        /// failure to start; a failure to connect is raised as <see cref="ConnectError"/>.
        /// </summary>
        IAsyncResult ConnectAsync(IConnectionStartParams startParams, AsyncCallback callback = null);

        void EndConnectAsync(IAsyncResult result);

        /// <summary>
        /// Drops the connection. The result ends with <see cref="Async.AsyncHelper.EndExecute"/>.
        /// </summary>
        IAsyncResult DisconnectAsync(AsyncCallback callback = null);
    }
}
