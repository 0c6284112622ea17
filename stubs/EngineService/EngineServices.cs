// Stand-in for the engine service process: the services behind the four Engine.Win contracts, with
// their state kept in memory. Enable and Disable reach every connected web shield client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Engine.Win.ipc.Antivirus;
using Engine.Win.ipc.SSApp;
using Engine.Win.ipc.UrlBlock;
using Engine.Win.ipc.VPN;
using UiPath.CoreIpc;
using Utilizr.IPC;

namespace EngineService
{
    public sealed class EngineServices : IDisposable
    {
        private ServiceHost _host;

        public UrlBlockerService UrlBlocker { get; } = new UrlBlockerService();
        public VpnService Vpn { get; } = new VpnService();
        public AntivirusService Antivirus { get; } = new AntivirusService();
        public SSAppService App { get; } = new SSAppService();

        public void Start(string pipeName)
        {
            _host = new ServiceHost(pipeName)
                .AddEndpoint<IUrlBlockerService>(UrlBlocker)
                .AddEndpoint<IVpnService>(Vpn)
                .AddEndpoint<IAntivirusService>(Antivirus)
                .AddEndpoint<ISSAppService>(App);
            _host.Start();
        }

        public void Dispose() => _host?.Dispose();
    }

    public class UrlBlockerService : IUrlBlockerService
    {
        private readonly ServiceCallbackManager<IUrlBlockerServiceCallbacks> _callbacks = new ServiceCallbackManager<IUrlBlockerServiceCallbacks>();
        private readonly List<string> _allowList = new List<string>();

        public bool IsEnabled { get; private set; }
        public bool BlockLowTrust { get; private set; }
        public bool BlockCrypto { get; private set; }
        public long OfflineDefinitionFrequency { get; private set; }
        public int UserStatusRefreshes { get; private set; }

        public Task RegisterForCallbacks(Message message = null)
        {
            _callbacks.AddSubscriber(message);
            return Task.CompletedTask;
        }

        public Task<GetStateResult> GetState() => Task.FromResult(new GetStateResult { IsEnabled = IsEnabled });

        public Task Enable()
        {
            IsEnabled = true;
            _callbacks.InvokeAll(c => c.OnEnabled());
            return Task.CompletedTask;
        }

        public Task Disable()
        {
            IsEnabled = false;
            _callbacks.InvokeAll(c => c.OnDisabled());
            return Task.CompletedTask;
        }

        public Task RefreshUserStatus()
        {
            UserStatusRefreshes++;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stores the bare host: "https://www.Example.com/a" is kept as "example.com". Throws for
        /// something that is no domain.
        /// </summary>
        public Task<UserDomainsModificationResult> WhitelistUrl(string domain)
        {
            string host = ToHost(domain);
            lock (_allowList)
            {
                if (_allowList.Contains(host))
                    return Task.FromResult(new UserDomainsModificationResult { AlreadyExists = true });
                _allowList.Add(host);
            }
            return Task.FromResult(new UserDomainsModificationResult { ChangeApplied = true, ModifiedDomain = host == domain ? null : host });
        }

        public Task<UserDomainsModificationResult> RemoveWhitelistUrl(string domain)
        {
            lock (_allowList)
                return Task.FromResult(new UserDomainsModificationResult { ChangeApplied = _allowList.Remove(ToHost(domain)) });
        }

        public Task<GetWhitelistResult> GetWhitelist()
        {
            lock (_allowList)
                return Task.FromResult(new GetWhitelistResult { Urls = _allowList.ToList() });
        }

        public Task<UrlBlockerServiceExeption> UpdateBlockLowTrust(bool block)
        {
            BlockLowTrust = block;
            return Task.FromResult<UrlBlockerServiceExeption>(null);
        }

        public Task<UrlBlockerServiceExeption> UpdateBlockCrypto(bool block)
        {
            BlockCrypto = block;
            return Task.FromResult<UrlBlockerServiceExeption>(null);
        }

        public Task<UrlBlockerServiceExeption> UpdateOfflineDefinitionFrequency(long frequency)
        {
            if (frequency <= 0)
                return Task.FromResult(new UrlBlockerServiceExeption { Message = "The update frequency must be positive." });
            OfflineDefinitionFrequency = frequency;
            return Task.FromResult<UrlBlockerServiceExeption>(null);
        }

        private static string ToHost(string domain)
        {
            string text = (domain ?? "").Trim();
            if (!Uri.TryCreate(text.Contains("://") ? text : "http://" + text, UriKind.Absolute, out Uri uri) || !uri.Host.Contains('.'))
                throw new ArgumentException("Not a domain: " + domain);
            string host = uri.Host.ToLowerInvariant();
            return host.StartsWith("www.") ? host.Substring(4) : host;
        }
    }

    public class VpnService : IVpnService
    {
        private const int ErrorInvalidParameter = 87;

        public bool IsEnabled { get; private set; }
        public bool Persistent { get; private set; }
        public HostEntry[] Hosts { get; private set; } = new HostEntry[0];
        public ADDR_AND_MASK[] RemoteAddrs { get; private set; } = new ADDR_AND_MASK[0];
        public ADDR_AND_MASK[] LocalAddrs { get; private set; } = new ADDR_AND_MASK[0];

        /// <summary>
        /// Every address and mask must be IPv4; otherwise nothing changes and the error names it.
        /// </summary>
        public Task<VpnIpcResult> EnableKillswitch(HostEntry[] hosts, ADDR_AND_MASK[] remoteAddrs, ADDR_AND_MASK[] localAddrs, bool persistent)
        {
            string[] addrs = remoteAddrs.Concat(localAddrs).SelectMany(a => new[] { a.szIpAddr, a.szMask })
                .Concat(hosts.Select(h => h.Ip)).ToArray();
            int bad = Array.FindIndex(addrs, a => !IPAddress.TryParse(a, out IPAddress ip) || ip.AddressFamily != AddressFamily.InterNetwork);
            if (bad >= 0)
                return Task.FromResult(new VpnIpcResult { ErrorCode = ErrorInvalidParameter, ErrorMessage = "Not an IPv4 address: '" + addrs[bad] + "'" });

            Hosts = hosts;
            RemoteAddrs = remoteAddrs;
            LocalAddrs = localAddrs;
            Persistent = persistent;
            IsEnabled = true;
            return Task.FromResult(new VpnIpcResult());
        }

        public Task<VpnIpcResult> DisableKillswitch()
        {
            IsEnabled = false;
            return Task.FromResult(new VpnIpcResult());
        }

        public Task<KillSwitchStatusResult> IsKillswitchEnabled() => Task.FromResult(new KillSwitchStatusResult { IsEnabled = IsEnabled });
    }

    public class AntivirusService : IAntivirusService
    {
        public int EngineReloads { get; private set; }

        public Task TestReloadAntivirusEngine()
        {
            EngineReloads++;
            return Task.CompletedTask;
        }
    }

    public class SSAppService : ISSAppService
    {
        public int LogFlushes { get; private set; }

        public Task FlushLogs()
        {
            Console.Out.Flush();
            LogFlushes++;
            return Task.CompletedTask;
        }
    }
}
