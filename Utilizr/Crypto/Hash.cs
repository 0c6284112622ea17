using System;
using System.IO;

namespace Utilizr.Crypto
{
    /// <summary>
    /// Hashes as lower-case hex.
    /// </summary>
    public static class Hash
    {
        public static string SHA256(byte[] data)
        {
            return Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData(data));
        }

        /// <summary>
        /// Reads the stream from its current position to the end.
        /// </summary>
        public static string SHA256(Stream stream)
        {
            return Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData(stream));
        }
    }
}
