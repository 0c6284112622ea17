using System;

namespace JalleLix
{
    /// <summary>
    /// A threat found by a realtime scan.
    /// </summary>
    [Serializable]
    public class ScanItemFoundArgs : EventArgs
    {
    }
}
