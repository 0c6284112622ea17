namespace JalleLix
{
    /// <summary>
    /// Per-scan timing state kept in <see cref="ScanCustomData"/>.
    /// </summary>
    public class ScanTimer
    {
    }
}
