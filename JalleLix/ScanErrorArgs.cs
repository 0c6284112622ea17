/*
 * Wraps an exception as event data; the property stays settable after construction.
 */
using System;

namespace JalleLix
{
    [Serializable]
    public class ScanErrorArgs : EventArgs
    {
        public ScanErrorArgs(Exception ex)
        {
            Error = ex;
        }

        public Exception Error { get; set; }
    }
}
