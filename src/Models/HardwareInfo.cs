using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace ObsaTra.Models
{
    /// <summary>Builds the machine id the licence is bound to.</summary>
    public static class HardwareInfo
    {
        private static string hardwareKey;

        /// <summary>
        /// A stable id for this machine and app: the processor id, board serial and BIOS serial
        /// from WMI, joined with appCode and hashed with SHA-256. The first 32 hex digits are
        /// given in groups of four, for example "1A2B-3C4D-…". When WMI gives nothing, the
        /// computer name takes the place of the hardware values.
        /// </summary>
        public static string GenerateUID(string appCode)
        {
            if (hardwareKey == null)
            {
                hardwareKey = ReadHardwareKey();
            }

            string hex;
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes((appCode ?? "") + "|" + hardwareKey));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                hex = sb.ToString().Substring(0, 32);
            }

            var groups = new List<string>();
            for (int i = 0; i < hex.Length; i += 4)
            {
                groups.Add(hex.Substring(i, 4));
            }
            return string.Join("-", groups);
        }

        private static string ReadHardwareKey()
        {
            var parts = new[]
            {
                ReadWmi("Win32_Processor", "ProcessorId"),
                ReadWmi("Win32_BaseBoard", "SerialNumber"),
                ReadWmi("Win32_BIOS", "SerialNumber")
            };
            var key = string.Join("|", parts);
            if (key.Replace("|", "").Length == 0)
            {
                return "HOST:" + Environment.MachineName;
            }
            return key;
        }

        /// <summary>The first non-empty value of the property, or "" when WMI fails.</summary>
        private static string ReadWmi(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT {property} FROM {wmiClass}"))
                using (var results = searcher.Get())
                {
                    foreach (ManagementBaseObject item in results)
                    {
                        using (item)
                        {
                            var value = item[property]?.ToString().Trim();
                            if (!string.IsNullOrEmpty(value))
                            {
                                return value;
                            }
                        }
                    }
                }
            }
            catch
            {
                // No WMI (or no access to it): the caller falls back to the computer name.
            }
            return "";
        }
    }
}
