using System.Management;

namespace obmeno.Util
{
    public interface ISerialnumber
    {
        string GetSerialnumber();
    }

    /// <summary>
    /// Seriennummer des Geräts (BIOS, über WMI); leer, wenn WMI keine liefert.
    /// </summary>
    public sealed class Serialnumber : ISerialnumber
    {
        public static readonly Serialnumber Instance = new Serialnumber();

        private Serialnumber()
        {
        }

        public string GetSerialnumber()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS"))
                {
                    foreach (ManagementObject wmi in searcher.Get())
                        return (wmi["SerialNumber"] ?? string.Empty).ToString().Trim();
                }
            }
            catch
            {
            }
            return string.Empty;
        }
    }
}
