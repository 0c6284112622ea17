using Utilizr.VPN;
using Utilizr.VPN.Win;

namespace Engine.Win
{
    public static partial class SSApp
    {
        public static partial class AppState
        {
            /// <summary>
            /// The VPN tunnel's controller, which the VPN page drives; here the stand-in from
            /// stubs/Vpn.
            /// </summary>
            public static IVPNController VPNController { get; } = new VpnController();
        }
    }
}
