using System;

namespace Utilizr.VPN
{
    /// <summary>
    /// A step of a connection: the host it is to, the error (ConnectError only, otherwise null) and
    /// the context of the connection's start parameters.
    /// </summary>
    public delegate void VpnConnectionEventHandler(object sender, string host, Exception error, object context);

    public delegate void BandwidthUpdateHandler(object sender, BandwidthUsage usage);
}
