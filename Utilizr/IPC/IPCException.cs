using System;

namespace Utilizr.IPC
{
    public class IPCException : Exception
    {
        /// <summary>
        /// innerException may be left null when there is no underlying exception.
        /// </summary>
        public IPCException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
