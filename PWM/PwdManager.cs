using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Threading;
using Newtonsoft.Json;
using Utilizr;
using Utilizr.Info;

namespace PWM
{
    public delegate void ImportProgressDelegate(int complete, int total);

    /// <summary>
    /// The password vault. Its file in the data folder holds a salt, the master password's
    /// checksum and the entries, encrypted with AES-GCM under a key derived from the master
    /// password with PBKDF2. While unlocked the key and the entries are held in memory only.
    /// </summary>
    public static class PwdManager
    {
        private const int Iterations = 100000;

        private static readonly object _lock = new object();
        private static VaultFile _vault;
        private static byte[] _key;
        private static List<PwdEntry> _entries;
        private static Timer _autoLockTimer;

        public static event EventHandler Locked;
        public static event EventHandler Unlocked;

        private static string VaultPath => Path.Combine(AppInfo.DataDirectory, "vault.dat");

        public static bool IsLocked
        {
            get
            {
                lock (_lock)
                    return _key == null;
            }
        }

        /// <summary>
        /// True once a master password has been set (the vault file exists).
        /// </summary>
        public static bool HasMasterPassword => File.Exists(VaultPath);

        /// <summary>
        /// Creates the vault under a new master password and leaves it unlocked. An existing vault
        /// keeps its entries and must be unlocked first.
        /// </summary>
        public static void SetMasterPassword(SecureString masterPwd)
        {
            lock (_lock)
            {
                if (_key == null && HasMasterPassword)
                    throw new InvalidOperationException("Unlock the vault before changing its master password.");

                var vault = new VaultFile { Salt = RandomNumberGenerator.GetBytes(16) };
                _key = DeriveKey(masterPwd, vault.Salt, out vault.Crc);
                _vault = vault;
                _entries = HasMasterPassword ? _entries : new List<PwdEntry>();
                Save();
            }
            Unlocked?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the vault; it locks itself again after autoLockMs (0 or less: not until the app
        /// ends). A wrong password throws InvalidCredentialException.
        /// </summary>
        public static void Unlock(SecureString masterPwd, long autoLockMs)
        {
            lock (_lock)
            {
                if (!HasMasterPassword)
                    throw new InvalidOperationException("No master password has been set.");

                var vault = JsonConvert.DeserializeObject<VaultFile>(File.ReadAllText(VaultPath));
                var key = DeriveKey(masterPwd, vault.Salt, out MasterCrc crc);
                if (!CryptographicOperations.FixedTimeEquals(Convert.FromBase64String(crc.CRC), Convert.FromBase64String(vault.Crc.CRC)))
                    throw new InvalidCredentialException("The master password is incorrect.");

                _entries = JsonConvert.DeserializeObject<List<PwdEntry>>(System.Text.Encoding.UTF8.GetString(Decrypt(key, vault.Entries)));
                _vault = vault;
                _key = key;

                SetAutoLock(autoLockMs);
            }
            Unlocked?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Restarts the open vault's auto-lock with a new time from now (0 or less: none); a
        /// locked vault is left alone.
        /// </summary>
        public static void SetAutoLock(long autoLockMs)
        {
            lock (_lock)
            {
                if (_key == null) return;
                _autoLockTimer?.Dispose();
                _autoLockTimer = autoLockMs > 0 ? new Timer(_ => Lock(), null, autoLockMs, Timeout.Infinite) : null;
            }
        }

        private static void Lock()
        {
            lock (_lock)
            {
                if (_key == null) return;
                CryptographicOperations.ZeroMemory(_key);
                _key = null;
                _entries = null;
                _autoLockTimer?.Dispose();
                _autoLockTimer = null;
            }
            Locked?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// A copy of the entries; throws while locked.
        /// </summary>
        public static List<PwdEntry> GetEntries()
        {
            lock (_lock)
            {
                CheckUnlocked();
                return _entries.Select(e => e.Clone()).ToList();
            }
        }

        public static PwdEntry AddEntry(string domain, string username, string password)
        {
            lock (_lock)
            {
                CheckUnlocked();
                var entry = new PwdEntry { Id = Guid.NewGuid().ToString("N"), Domain = domain, Username = username, Password = password };
                _entries.Add(entry);
                Save();
                return entry.Clone();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when no entry has the id.
        /// </summary>
        public static void UpdatePassword(string id, string password)
        {
            lock (_lock)
            {
                CheckUnlocked();
                var entry = _entries.FirstOrDefault(e => e.Id == id) ?? throw new KeyNotFoundException("No vault entry " + id);
                entry.Password = password;
                Save();
            }
        }

        /// <summary>
        /// Adds Chrome's saved logins (those not already in the vault), reporting each one.
        /// </summary>
        public static void ImportFromChrome(ImportProgressDelegate progress)
        {
            var logins = ChromeImporter.ReadLogins();
            for (int i = 0; i < logins.Count; i++)
            {
                lock (_lock)
                {
                    CheckUnlocked();
                    var login = logins[i];
                    if (!_entries.Any(e => e.Domain == login.Domain && e.Username == login.Username && e.Password == login.Password))
                    {
                        login.Id = Guid.NewGuid().ToString("N");
                        _entries.Add(login);
                    }
                }
                progress?.Invoke(i + 1, logins.Count);
            }
            lock (_lock)
            {
                CheckUnlocked();
                Save();
            }
        }

        private static void CheckUnlocked()
        {
            if (_key == null)
                throw new InvalidOperationException("The vault is locked.");
        }

        private static void Save()
        {
            _vault.Entries = Encrypt(_key, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_entries)));
            File.WriteAllText(VaultPath, JsonConvert.SerializeObject(_vault));
        }

        /// <summary>
        /// PBKDF2 gives 64 bytes: the first half is the AES key, the second the stored checksum.
        /// </summary>
        private static byte[] DeriveKey(SecureString masterPwd, byte[] salt, out MasterCrc crc)
        {
            byte[] pwd = masterPwd.ToUtf8Bytes();
            try
            {
                byte[] derived = Rfc2898DeriveBytes.Pbkdf2(pwd, salt, Iterations, HashAlgorithmName.SHA256, 64);
                crc = new MasterCrc { CRC = Convert.ToBase64String(derived, 32, 32) };
                return derived.Take(32).ToArray();
            }
            finally
            {
                CryptographicOperations.ZeroMemory(pwd);
            }
        }

        // nonce (12) | tag (16) | cipher text
        private static byte[] Encrypt(byte[] key, byte[] plain)
        {
            byte[] data = new byte[28 + plain.Length];
            RandomNumberGenerator.Fill(data.AsSpan(0, 12));
            using (var aes = new AesGcm(key, 16))
                aes.Encrypt(data.AsSpan(0, 12), plain, data.AsSpan(28), data.AsSpan(12, 16));
            return data;
        }

        private static byte[] Decrypt(byte[] key, byte[] data)
        {
            byte[] plain = new byte[data.Length - 28];
            using (var aes = new AesGcm(key, 16))
                aes.Decrypt(data.AsSpan(0, 12), data.AsSpan(28), data.AsSpan(12, 16), plain);
            return plain;
        }

        private class VaultFile
        {
            public byte[] Salt;
            public MasterCrc Crc;
            public byte[] Entries;
        }
    }
}
