using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace PWM
{
    /// <summary>
    /// Reads Chrome's saved logins from its default profile. Chrome keeps its AES key in
    /// "Local State", wrapped with the Windows data protection API, so the key (and with it the
    /// passwords) can only be had on Windows.
    /// </summary>
    public static class ChromeImporter
    {
        private static string UserDataDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google", "Chrome", "User Data");

        public static bool HasEncyptionKeyOnDisk() => GetKey() != null;

        public static int GetChromePasswordCount()
        {
            int count = 0;
            ReadLoginData(reader => count++);
            return count;
        }

        internal static List<PwdEntry> ReadLogins()
        {
            byte[] key = GetKey() ?? throw new InvalidOperationException("Chrome's encryption key could not be read.");
            var logins = new List<PwdEntry>();
            ReadLoginData(reader =>
            {
                string password = DecryptPassword(key, (byte[])reader["password_value"]);
                if (password == null) return;
                string origin = reader.GetString(0);
                logins.Add(new PwdEntry
                {
                    Domain = Uri.TryCreate(origin, UriKind.Absolute, out Uri uri) ? uri.Host : origin,
                    Username = reader.GetString(1),
                    Password = password
                });
            });
            return logins;
        }

        /// <summary>
        /// Chrome holds its database open, so a copy is read.
        /// </summary>
        private static void ReadLoginData(Action<SqliteDataReader> row)
        {
            string loginData = Path.Combine(UserDataDir, "Default", "Login Data");
            if (!File.Exists(loginData)) return;

            string copy = Path.GetTempFileName();
            try
            {
                File.Copy(loginData, copy, true);
                using (var connection = new SqliteConnection("Data Source=" + copy + ";Mode=ReadOnly;Pooling=False"))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "SELECT origin_url, username_value, password_value FROM logins WHERE blacklisted_by_user = 0";
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            row(reader);
                }
            }
            finally
            {
                File.Delete(copy);
            }
        }

        private static byte[] GetKey()
        {
            string localState = Path.Combine(UserDataDir, "Local State");
            if (!File.Exists(localState)) return null;

            string wrapped = (string)JObject.Parse(File.ReadAllText(localState)).SelectToken("os_crypt.encrypted_key");
            if (string.IsNullOrEmpty(wrapped) || !OperatingSystem.IsWindows()) return null;

            byte[] blob = Convert.FromBase64String(wrapped);
            if (Encoding.ASCII.GetString(blob, 0, Math.Min(5, blob.Length)) != "DPAPI") return null;
            return Unprotect(blob.AsSpan(5).ToArray());
        }

        /// <summary>
        /// "v10"/"v11" values are AES-GCM under the key (nonce 12, tag 16 at the end); values
        /// without a version are wrapped by the data protection API directly. Other versions
        /// can't be read outside Chrome and are skipped (null).
        /// </summary>
        private static string DecryptPassword(byte[] key, byte[] value)
        {
            string version = Encoding.ASCII.GetString(value, 0, Math.Min(3, value.Length));
            if (version == "v10" || version == "v11")
            {
                byte[] plain = new byte[value.Length - 3 - 12 - 16];
                using (var aes = new AesGcm(key, 16))
                    aes.Decrypt(value.AsSpan(3, 12), value.AsSpan(15, plain.Length), value.AsSpan(value.Length - 16), plain);
                return Encoding.UTF8.GetString(plain);
            }
            if (value.Length > 0 && value[0] != (byte)'v')
                return Encoding.UTF8.GetString(Unprotect(value));
            return null;
        }

        private static byte[] Unprotect(byte[] data)
        {
            var handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                var input = new DataBlob { cbData = data.Length, pbData = handle.AddrOfPinnedObject() };
                var output = new DataBlob();
                if (!CryptUnprotectData(ref input, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0, ref output))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                byte[] result = new byte[output.cbData];
                Marshal.Copy(output.pbData, result, 0, output.cbData);
                LocalFree(output.pbData);
                return result;
            }
            finally
            {
                handle.Free();
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DataBlob
        {
            public int cbData;
            public IntPtr pbData;
        }

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern bool CryptUnprotectData(ref DataBlob pDataIn, IntPtr szDataDescr, IntPtr pOptionalEntropy,
            IntPtr pvReserved, IntPtr pPromptStruct, int dwFlags, ref DataBlob pDataOut);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LocalFree(IntPtr hMem);
    }
}
