// Stand-in for the IPv6 leak guard, which on Windows blocks IPv6 traffic in the firewall while the
// VPN tunnel is up. It only records whether protection is on or off; no firewall rule changes.
using Utilizr.Logging;

namespace Utilizr.VPN.Win
{
    public class Ipv6Helper
    {
        private const string LogCat = "Ipv6Helper";

        public static Ipv6Helper Instance { get; } = new Ipv6Helper();

        /// <summary>
        /// True between <see cref="StartIpv6LeakProtection"/> and <see cref="StopIpv6LeakProtection"/>.
        /// </summary>
        public bool IsProtectionOn { get; private set; }

        public void StartIpv6LeakProtection()
        {
            IsProtectionOn = true;
            Log.Info(LogCat, "IPv6 leak protection on");
        }

        public void StopIpv6LeakProtection()
        {
            IsProtectionOn = false;
            Log.Info(LogCat, "IPv6 leak protection off");
        }
    }
}
