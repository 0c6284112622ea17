using System;
using System.Linq;
using System.Threading;
using Engine.Win.ipc;
using Engine.Win.ipc.Antivirus;
using Engine.Win.ipc.SSApp;
using Engine.Win.ipc.UrlBlock;
using Engine.Win.ipc.VPN;
using EngineService;
using Utilizr.IPC;
using Xunit;

namespace Security.Tests.Engine
{
    /// <summary>
    /// IpcClients against the engine service stand-in, hosted here on a pipe of its own.
    /// </summary>
    public class IpcClientsTests : IDisposable
    {
        readonly EngineServices _engine = new EngineServices();

        public IpcClientsTests()
        {
            // A fresh pipe name per instance keeps one test's host from answering another's calls.
            // The variable is set before Start, so anything reading it during the test sees this
            // pipe.
            string pipe = "engine-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Environment.SetEnvironmentVariable("SECURITY_ENGINE_PIPE", pipe);
            _engine.Start(pipe);
        }

        public void Dispose() => _engine.Dispose();

        /// <summary>
        /// Invoke then EndInvoke makes each call synchronous. EndInvoke also rethrows a failure
        /// raised inside the action, as the EndInvoke test asserts.
        /// </summary>
        static void Call<T>(Action<T> action) where T : class => IpcClients.EndInvoke(IpcClients.Invoke(action));

        [Fact]
        public void Web_shield_enables_with_its_callback_and_reports_the_connection()
        {
            var enabled = new ManualResetEventSlim();
            var connected = new ManualResetEventSlim();
            var disconnected = new ManualResetEventSlim();
            EventHandler onEnabled = (s, e) => enabled.Set();
            EventHandler onConnected = (s, e) => connected.Set();
            EventHandler onDisconnected = (s, e) => disconnected.Set();
            // Handlers are attached before Enable so an event raised during the call is not
            // missed. They are removed in finally because the event sources are static and outlive
            // this test instance.
            UrlBlockerServiceCallbacks.Instance.Enabled += onEnabled;
            IpcClients.WebShieldConnected += onConnected;
            IpcClients.WebShieldDisconnected += onDisconnected;
            try
            {
                Call<IUrlBlockerService>(url => url.Wrapper().Enable());
                Assert.True(enabled.Wait(5000));
                // This is checked with IsSet rather than waited on: once the Enabled callback has
                // fired, the connection event must already have been raised.
                Assert.True(connected.IsSet);
                GetStateResult state = null;
                Call<IUrlBlockerService>(url => state = url.Wrapper().GetState());
                Assert.True(state.IsEnabled);
                Assert.Null(state.Error);

                // Disposing the host here is what raises WebShieldDisconnected.
                _engine.Dispose();
                Assert.True(disconnected.Wait(5000));
            }
            finally
            {
                UrlBlockerServiceCallbacks.Instance.Enabled -= onEnabled;
                IpcClients.WebShieldConnected -= onConnected;
                IpcClients.WebShieldDisconnected -= onDisconnected;
            }
        }

        [Fact]
        public void Allow_list_adds_lists_and_removes_and_settings_answer_errors()
        {
            UserDomainsModificationResult added = null, again = null, removed = null;
            Call<IUrlBlockerService>(url => added = url.Wrapper().WhitelistUrl("example.com"));
            // Adding the same domain twice gives a second result with AlreadyExists set and no
            // change applied.
            Call<IUrlBlockerService>(url => again = url.Wrapper().WhitelistUrl("example.com"));
            Assert.True(added.ChangeApplied);
            Assert.True(again.AlreadyExists);
            Assert.False(again.ChangeApplied);

            GetWhitelistResult list = null;
            Call<IUrlBlockerService>(url => list = url.Wrapper().GetWhitelist());
            Assert.Equal(new[] { "example.com" }, list.Urls);
            Call<IUrlBlockerService>(url => removed = url.Wrapper().RemoveWhitelistUrl("example.com"));
            Assert.True(removed.ChangeApplied);
            Call<IUrlBlockerService>(url => list = url.Wrapper().GetWhitelist());
            Assert.Empty(list.Urls);

            UrlBlockerServiceExeption lowTrust = null, frequency = null;
            Call<IUrlBlockerService>(url => lowTrust = url.Wrapper().UpdateBlockLowTrust(true));
            // A rejected setting comes back as a returned exception object with a message, not as
            // a throw. A null result means the setting was accepted, as lowTrust shows.
            Call<IUrlBlockerService>(url => frequency = url.Wrapper().UpdateOfflineDefinitionFrequency(0));
            Assert.Null(lowTrust);
            Assert.True(_engine.UrlBlocker.BlockLowTrust);
            Assert.NotNull(frequency.Message);
        }

        [Fact]
        public void Killswitch_takes_the_helpers_addresses_and_reports_enabled()
        {
            var hosts = new[] { new HostEntry("nl1.vpn.test", "192.0.2.10") };
            // The remote list is the helper's addresses followed by the machine's own IPv4
            // addresses. The host must store them in exactly this order for the comparison below
            // to pass.
            var remote = new[] { "192.0.2.10", "192.0.2.11", "127.0.0.1" }
                .Select(ip => new ADDR_AND_MASK { szIpAddr = ip, szMask = "255.255.255.255" })
                .Concat(Killswitch.GetLocalIPv4Addrs()).ToArray();
            var local = new[] { new ADDR_AND_MASK { szIpAddr = "127.0.0.1", szMask = "255.255.255.255" } };

            VpnIpcResult result = null;
            KillSwitchStatusResult status = null;
            Call<IVpnService>(vpn => result = vpn.Wrapper().EnableKillswitch(hosts, remote, local, true));
            Assert.Equal(0, result.ErrorCode);
            Call<IVpnService>(vpn => status = vpn.Wrapper().IsKillswitchEnabled());
            Assert.True(status.IsEnabled);
            Assert.Equal(remote.Select(a => a.szIpAddr), _engine.Vpn.RemoteAddrs.Select(a => a.szIpAddr));
            Assert.Equal("nl1.vpn.test", _engine.Vpn.Hosts.Single().Hostname);

            Call<IVpnService>(vpn => vpn.Wrapper().DisableKillswitch());
            Call<IVpnService>(vpn => status = vpn.Wrapper().IsKillswitchEnabled());
            Assert.False(status.IsEnabled);
        }

        [Fact]
        public void EndInvoke_rethrows_failures()
        {
            // KillswitchHelper throws for a non-zero ErrorCode inside the call.
            var bad = new[] { new ADDR_AND_MASK { szIpAddr = "nl1.vpn.test", szMask = "255.255.255.255" } };
            // The action itself turns a non-zero ErrorCode into IPCException, and EndInvoke
            // surfaces it to the caller.
            var ar = IpcClients.Invoke<IVpnService>(vpn =>
            {
                var retVal = vpn.Wrapper().EnableKillswitch(new HostEntry[0], bad, bad, true);
                if (retVal.ErrorCode != 0)
                    throw new IPCException(retVal.ErrorMessage);
            });
            Assert.Contains("nl1.vpn.test", Assert.Throws<IPCException>(() => IpcClients.EndInvoke(ar)).Message);
            // A failed enable leaves the killswitch off.
            Assert.False(_engine.Vpn.IsEnabled);

            // A service that throws reaches the caller as IPCException.
            ar = IpcClients.Invoke<IUrlBlockerService>(url => url.Wrapper().WhitelistUrl("not a domain"));
            // The service's exception text must survive the trip through EndInvoke for this
            // Contains check to pass.
            Assert.Contains("Not a domain", Assert.Throws<IPCException>(() => IpcClients.EndInvoke(ar)).Message);
        }

        [Fact]
        public void Engine_reload_and_log_flush_reach_the_service()
        {
            Call<IAntivirusService>(av => av.Wrapper().TestReloadAntivirusEngine());
            Call<ISSAppService>(svc => svc.Wrapper().FlushLogs());
            // Each count is exactly one because every test gets its own host and makes each call
            // once.
            Assert.Equal(1, _engine.Antivirus.EngineReloads);
            Assert.Equal(1, _engine.App.LogFlushes);
        }
    }
}
