using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace ObsaTra.Models
{
    /// <summary>Builds the machine id the licence is bound to.</summary>
    public static class HardwareInfo
    {
        /// <summary>
        /// A stable id for this machine and app: the processor id, board serial and BIOS serial
        /// from WMI, joined with appCode and hashed with SHA-256, as 32 hex digits in groups of
        /// four. When WMI gives nothing, the computer name stands for the hardware.
        /// </summary>
        public static string GenerateUID(string appCode)
        {
            string hardware = ReadWmi("Win32_Processor", "ProcessorId") + "|" + ReadWmi("Win32_BaseBoard", "SerialNumber") + "|" + ReadWmi("Win32_BIOS", "SerialNumber");
            if (hardware == "||")
            {
                hardware = Environment.MachineName;
            }
            using (var sha = SHA256.Create())
            {
                string hex = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(appCode + "|" + hardware)).Take(16).Select(b => b.ToString("X2")));
                return string.Join("-", Enumerable.Range(0, 8).Select(i => hex.Substring(i * 4, 4)));
            }
        }

        /// <summary>The first value of the property, or "" when WMI gives none or fails.</summary>
        private static string ReadWmi(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT {property} FROM {wmiClass}"))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        string value = item[property]?.ToString().Trim();
                        if (!string.IsNullOrEmpty(value))
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
