using System;
using System.Collections.Generic;
using System.Management;
using System.Text.RegularExpressions;

namespace OBMENO_COM
{
    /// <summary>
    /// Port and description of one serial port.
    /// </summary>
    public class DeviceInfo
    {
        public string Bezeichnung { get; set; }
    }

    /// <summary>
    /// Lists the serial (COM) ports of the computer.
    /// </summary>
    public class OBMENO_COM
    {
        /// <summary>
        /// Every serial port, with its device name where Windows tells it (else the port name).
        /// </summary>
        public Dictionary<string, DeviceInfo> ListeAlle()
        {
            Dictionary<string, string> Namen = new Dictionary<string, string>();
            try
            {
                // Plug-and-play devices of a COM port carry it in their name, e.g. "Standard Serial over Bluetooth link (COM5)".
                using (ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
                {
                    foreach (ManagementBaseObject Device in Searcher.Get())
                    {
                        string Name = Convert.ToString(Device["Name"]);
                        Match Port = Regex.Match(Name, @"\((COM\d+)\)");
                        if (Port.Success) Namen[Port.Groups[1].Value] = Name;
                    }
                }
            }
            catch (Exception)
            {
                // no device names (no WMI): the port names stand alone
            }

            Dictionary<string, DeviceInfo> Liste = new Dictionary<string, DeviceInfo>();
            foreach (string Port in System.IO.Ports.SerialPort.GetPortNames())
            {
                string Name;
                Liste[Port] = new DeviceInfo() { Bezeichnung = Namen.TryGetValue(Port, out Name) ? Name : Port };
            }
            return Liste;
        }

        /// <summary>
        /// The Bluetooth serial ports only: port and device name.
        /// </summary>
        public Dictionary<string, string> Liste()
        {
            Dictionary<string, string> Liste = new Dictionary<string, string>();
            foreach (KeyValuePair<string, DeviceInfo> Eintrag in ListeAlle())
            {
                if (Eintrag.Value.Bezeichnung.IndexOf("Bluetooth", StringComparison.OrdinalIgnoreCase) >= 0)
                    Liste[Eintrag.Key] = Eintrag.Value.Bezeichnung;
            }
            return Liste;
        }
    }
}
