namespace Utilizr.VPN.Win
{
    /// <summary>
    /// An OpenVPN connection to a server by address, on the given port and protocol ("tcp" or
    /// "udp").
    /// </summary>
    public class OpenVpnConnectionStartParams : IConnectionStartParams
    {
        public string Host { get; }
        public object Context { get; }
        public int OpenVpnPort { get; set; }
        public string Protocol { get; set; }

        public OpenVpnConnectionStartParams(string host, object context)
        {
            Host = host;
            Context = context;
        }
    }
}
