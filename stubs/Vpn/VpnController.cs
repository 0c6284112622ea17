// Stand-in for the VPN tunnel controller (Windows RAS / OpenVPN). A state machine that moves
// through connecting, connected, disconnecting and disconnected on request and raises the events
// the VPN page subscribes to, with the start parameters' context (the location). A host that is
// none of the VPN locations' servers (VpnLocationList) fails with ConnectError. While connected it
// counts the duration and reports zero bandwidth once a second. No tunnel is made and no network
// setting changes.
using System;
using System.Linq;
using System.Threading;
using CyleRia;
using CyleRia.Api.Requests;
using Utilizr.Async;
using Utilizr.Logging;

namespace Utilizr.VPN.Win
{
    public class VpnController : IVPNController
    {
        private const string LogCat = "VpnController";

        private readonly object _lock = new object();
        private readonly Timer _ticker;

        private ConnectionState _state = ConnectionState.Disconnected;
        private IConnectionStartParams _current;
        private string _currentLocationHost;
        private DateTime _connectedAtUtc;

        public event VpnConnectionEventHandler Connecting;
        public event VpnConnectionEventHandler Connected;
        public event VpnConnectionEventHandler Disconnecting;
        public event VpnConnectionEventHandler Disconnected;
        public event VpnConnectionEventHandler ConnectError;
        public event BandwidthUpdateHandler BandwidthUpdated;
        public event EventHandler DurationUpdate;

        /// <summary>
        /// Never raised: the stand-in needs no driver.
        /// </summary>
        public event EventHandler TapDriverInstallationRequired;

        public VpnController()
        {
            _ticker = new Timer(_ => Tick());
        }

        public ConnectionState ConnectionState
        {
            get { lock (_lock) return _state; }
        }

        public bool IsConnected => ConnectionState == ConnectionState.Connected;

        public TimeSpan ConnectedDuration
        {
            get
            {
                lock (_lock)
                    return _state == ConnectionState.Connected ? DateTime.UtcNow - _connectedAtUtc : TimeSpan.Zero;
            }
        }

        public string CurrentServer()
        {
            lock (_lock)
                return _state == ConnectionState.Connected ? _currentLocationHost : null;
        }

        public IAsyncResult ConnectAsync(IConnectionStartParams startParams, AsyncCallback callback = null)
        {
            return AsyncHelper.BeginExecute(() => Connect(startParams), callback);
        }

        public void EndConnectAsync(IAsyncResult result)
        {
            AsyncHelper.EndExecute(result);
        }

        public IAsyncResult DisconnectAsync(AsyncCallback callback = null)
        {
            return AsyncHelper.BeginExecute(Disconnect, callback);
        }

        /// <summary>
        /// Throws when a connection is already up or under way.
        /// </summary>
        private void Connect(IConnectionStartParams startParams)
        {
            lock (_lock)
            {
                if (_state != ConnectionState.Disconnected)
                    throw new InvalidOperationException("Can't connect while " + _state);
                _state = ConnectionState.Connecting;
                _current = startParams;
            }
            Log.Info(LogCat, "Connecting to {0}", startParams.Host);
            Connecting?.Invoke(this, startParams.Host, null, startParams.Context);

            VpnLocation location = FindLocation(startParams.Host);
            if (location == null)
            {
                SetDisconnected();
                ConnectError?.Invoke(this, startParams.Host, new Exception("Unknown VPN server: " + startParams.Host), startParams.Context);
                Disconnected?.Invoke(this, startParams.Host, null, startParams.Context);
                return;
            }

            lock (_lock)
            {
                _state = ConnectionState.Connected;
                _currentLocationHost = location.Hostname;
                _connectedAtUtc = DateTime.UtcNow;
            }
            _ticker.Change(1000, 1000);
            Log.Info(LogCat, "Connected to {0} ({1})", startParams.Host, location.LocationName);
            Connected?.Invoke(this, startParams.Host, null, startParams.Context);
        }

        /// <summary>
        /// Does nothing unless connected.
        /// </summary>
        private void Disconnect()
        {
            IConnectionStartParams startParams;
            lock (_lock)
            {
                if (_state != ConnectionState.Connected)
                    return;
                _state = ConnectionState.Disconnecting;
                startParams = _current;
            }
            _ticker.Change(Timeout.Infinite, Timeout.Infinite);
            Disconnecting?.Invoke(this, startParams.Host, null, startParams.Context);

            SetDisconnected();
            Log.Info(LogCat, "Disconnected from {0}", startParams.Host);
            Disconnected?.Invoke(this, startParams.Host, null, startParams.Context);
        }

        private void SetDisconnected()
        {
            lock (_lock)
            {
                _state = ConnectionState.Disconnected;
                _current = null;
                _currentLocationHost = null;
            }
        }

        /// <summary>
        /// The location one of whose servers has this hostname or address.
        /// </summary>
        private static VpnLocation FindLocation(string host)
        {
            return VpnLocationList.Instance.Locations.FirstOrDefault(l => l.NodeData != null && l.NodeData.Any(n =>
                string.Equals(n.Hostname, host, StringComparison.OrdinalIgnoreCase) ||
                n.Ip == host || n.IkevIP == host || n.OpenVpnIP == host));
        }

        private void Tick()
        {
            if (!IsConnected)
                return;
            DurationUpdate?.Invoke(this, EventArgs.Empty);
            BandwidthUpdated?.Invoke(this, new BandwidthUsage());
        }
    }
}
