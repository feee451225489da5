/*
 * Stores a Bluetooth LE device's name and hardware address. The address is held as a
 * PhysicalAddress and can also be read or written as a 64-bit integer or as a colon-separated hex
 * string. MACAddress and the integer view carry XmlIgnore, so Name and the string view are the
 * parts written to XML and parsed back.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

namespace obmeno.Geo.Machines
{
    public class CL_BLE
    {
        public String Name { get; set; }

        [XmlIgnore]
        public PhysicalAddress MACAddress { get; set; }

        [XmlIgnore]
        public UInt64 MACAddress_ulong
        {
            get
            {
                if (MACAddress == null)
                    return 0;

                byte[] value = MACAddress.GetAddressBytes();

                UInt64 result = 0;

                // Bytes are packed big-endian. The address 00:1A:2B:3C:4D:5E gives 0x001A2B3C4D5E.
                foreach (Byte val in value)
                {
                    result = (result << 8) | val;
                }

                return result;
            }
            set
            {
                byte[] addressBytes = new byte[6];
                // Fills the six bytes from last to first. 0x001A2B3C4D5E gives 00-1A-2B-3C-4D-5E.
                // Any bits above the lowest 48 are dropped.
                for (int i = 5; i >= 0; i--)
                {
                    addressBytes[i] = (byte)(value & 0xFF);
                    value >>= 8;
                }

                MACAddress = new PhysicalAddress(addressBytes);
            }
        }/* End Property MACAddress_ulong() */

        public String MACAddress_string
        {
            get
            {
                if (MACAddress == null)
                    return String.Empty;

                return String.Join(":", MACAddress.GetAddressBytes().Select(b => b.ToString("X2")));
            }
            set
            {
                // A null or empty value leaves MACAddress as it was. The constructor therefore
                // leaves it null, and Clear leaves the previous address in place.
                if (!String.IsNullOrEmpty(value))
                {
                    String cs_Store = value;
                    // Colons and dashes are stripped, so both separator styles reach Parse as
                    // plain hex digits. Malformed text makes Parse throw.
                    cs_Store = cs_Store.Replace(":", "").Replace("-", "");
                    MACAddress = PhysicalAddress.Parse(cs_Store);
                }
            }
        }/* End Property MACAddress_string() */

        public CL_BLE()
        {
            Name = String.Empty;
            MACAddress_string = String.Empty;
        }
        public void Clear()
        {
            Name = String.Empty;
            MACAddress_string = String.Empty;
        }
    }
}
