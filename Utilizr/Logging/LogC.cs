using System.Diagnostics;

namespace Utilizr.Logging
{
    /// <summary>
    /// Control of the application log's output.
    /// </summary>
    public static class LogC
    {
        /// <summary>
        /// Writes out whatever the log's listeners still hold, e.g. before the process exits.
        /// </summary>
        public static void Flush()
        {
            Trace.Flush();
        }
    }
}
