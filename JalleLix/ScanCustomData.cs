/*
 * Holds a scan timer and a pre-scan whitelisting flag as settable properties.
 */
namespace JalleLix
{
    public class ScanCustomData
    {
        public ScanTimer Timer { get; set; }
        public bool WhitelistedInPreScan { get; set; }
    }
}
