using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Engine.Win.ipc.VPN
{
    public static class Killswitch
    {
        /// <summary>
        /// The IPv4 addresses of this machine's working network interfaces, each as a single host.
        /// </summary>
        public static List<ADDR_AND_MASK> GetLocalIPv4Addrs()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => new ADDR_AND_MASK { szIpAddr = a.Address.ToString(), szMask = "255.255.255.255" })
                .ToList();
        }
    }
}
