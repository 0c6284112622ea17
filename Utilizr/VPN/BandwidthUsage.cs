namespace Utilizr.VPN
{
    /// <summary>
    /// The traffic through the tunnel, in bytes per second each way.
    /// </summary>
    public class BandwidthUsage
    {
        public long TxBytesPerSecond { get; set; }
        public long RxBytesPerSecond { get; set; }
    }
}
