using System.ServiceModel;
using System.Threading.Tasks;

namespace Engine.Win.ipc.VPN
{
    /// <summary>
    /// The engine service's killswitch: while on, only the listed addresses are reachable.
    /// </summary>
    [ServiceContract]
    public interface IVpnService
    {
        /// <summary>
        /// hosts: each VPN server name with its address; remoteAddrs: the addresses allowed out;
        /// localAddrs: the local addresses allowed; persistent: stays on when the service restarts.
        /// </summary>
        Task<VpnIpcResult> EnableKillswitch(HostEntry[] hosts, ADDR_AND_MASK[] remoteAddrs, ADDR_AND_MASK[] localAddrs, bool persistent);
        Task<VpnIpcResult> DisableKillswitch();
        Task<KillSwitchStatusResult> IsKillswitchEnabled();
    }

    /// <summary>
    /// ErrorCode 0 is success.
    /// </summary>
    public class VpnIpcResult
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class KillSwitchStatusResult : VpnIpcResult
    {
        public bool IsEnabled { get; set; }
    }

    public class HostEntry
    {
        public HostEntry(string hostname, string ip)
        {
            Hostname = hostname;
            Ip = ip;
        }

        public string Hostname { get; }
        public string Ip { get; }
    }

    public struct ADDR_AND_MASK
    {
        public string szIpAddr;
        public string szMask;
    }

    public class VpnServiceWrapper
    {
        private readonly IVpnService _service;

        public VpnServiceWrapper(IVpnService service)
        {
            _service = service;
        }

        public VpnIpcResult EnableKillswitch(HostEntry[] hosts, ADDR_AND_MASK[] remoteAddrs, ADDR_AND_MASK[] localAddrs, bool persistent)
            => ServiceWrappers.Call(() => _service.EnableKillswitch(hosts, remoteAddrs, localAddrs, persistent));
        public VpnIpcResult DisableKillswitch() => ServiceWrappers.Call(() => _service.DisableKillswitch());
        public KillSwitchStatusResult IsKillswitchEnabled() => ServiceWrappers.Call(() => _service.IsKillswitchEnabled());
    }
}
