using System;
using webshield.client.RestApi;

namespace Engine.Win.ipc.UrlBlock
{
    /// <summary>
    /// A site the web shield blocked or warned about, and the process that asked for it.
    /// </summary>
    public class UrlEventArgs : EventArgs
    {
        public string Host { get; set; }
        public UrlCategory Category { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
        public string ProcessName { get; set; }
        /// <summary>
        /// Null when the service could not read it; ProcessId then finds it.
        /// </summary>
        public string ProcessPath { get; set; }
        public int ProcessId { get; set; }
        public bool IsWarning { get; set; }
    }
}
