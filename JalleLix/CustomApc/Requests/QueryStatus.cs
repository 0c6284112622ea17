namespace JalleLix.CustomApc.Requests
{
    /// <summary>
    /// OK is 0 and is the default status. IN_PROGRESS and UPLOAD follow in order. Values serialized
    /// as numbers depend on this order, because Newtonsoft.Json writes enums as integers unless a
    /// string converter is used.
    /// </summary>
    public enum QueryStatus
    {
        OK,
        IN_PROGRESS,
        UPLOAD
    }
}
