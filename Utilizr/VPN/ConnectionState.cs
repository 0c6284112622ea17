namespace Utilizr.VPN
{
    /// <summary>
    /// Where a VPN connection is in its cycle.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }
}
