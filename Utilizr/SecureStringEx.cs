using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Utilizr
{
    public static class SecureStringEx
    {
        /// <summary>
        /// A null value throws NullReferenceException. The result is read-only, so AppendChar on it
        /// throws.
        /// </summary>
        public static SecureString ToSecureString(this string value)
        {
            var secure = new SecureString();
            foreach (char c in value)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// The characters as UTF-8; the caller should clear the array when done.
        /// </summary>
        public static byte[] ToUtf8Bytes(this SecureString value)
        {
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            // value.Length counts UTF-16 chars, which is exactly what
            // SecureStringToGlobalAllocUnicode wrote.
            char[] chars = new char[value.Length];
            try
            {
                Marshal.Copy(ptr, chars, 0, chars.Length);
                return System.Text.Encoding.UTF8.GetBytes(chars);
            }
            finally
            {
                // Both plaintext copies are wiped even if encoding throws. Only the returned bytes
                // outlive the call.
                Array.Clear(chars);
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }
    }
}
