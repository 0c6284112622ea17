namespace JalleLix
{
    /// <summary>
    /// The kind of on-demand malware scan: the quick places, chosen files and folders, or the whole
    /// system.
    /// </summary>
    public enum JDIOnDemandScanMode
    {
        QUICK_SCAN,
        FILE_SCAN,
        FULL_SCAN
    }
}
