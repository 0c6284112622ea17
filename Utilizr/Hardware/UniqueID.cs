using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Utilizr.Crypto;

namespace Utilizr.Hardware
{
    /// <summary>
    /// An id for this computer that stays the same across runs and installs.
    /// </summary>
    public static class UniqueID
    {
        /// <summary>
        /// The SHA-256 of the machine id Windows keeps (MachineGuid) or, elsewhere,
        /// /etc/machine-id, with the machine's name; the name alone when neither can be read.
        /// </summary>
        public static string GenerateUniqueHardwareID()
        {
            string machineId = null;
            try
            {
                if (OperatingSystem.IsWindows())
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                        machineId = key?.GetValue("MachineGuid") as string;
                }
                else if (File.Exists("/etc/machine-id"))
                {
                    machineId = File.ReadAllText("/etc/machine-id").Trim();
                }
            }
            catch (Exception)
            {
            }

            return Hash.SHA256(Encoding.UTF8.GetBytes(machineId + "|" + Environment.MachineName));
        }
    }
}
