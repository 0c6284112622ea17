namespace Utilizr.VPN
{
    /// <summary>
    /// The tunnel kinds: Windows RAS (IKEv2), or OpenVPN over TCP or UDP on IPv4, IPv6 or either.
    /// </summary>
    public enum ConnectionType
    {
        Ras,
        TcpIp4,
        TcpIp6,
        TcpIpAny,
        UdpIp4,
        UdpIp6,
        UdpIpAny
    }
}
