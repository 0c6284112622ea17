using System;

namespace JalleLix
{
    /// <summary>
    /// A file held in quarantine.
    /// </summary>
    [Serializable]
    public class QuarantineItem
    {
    }
}
