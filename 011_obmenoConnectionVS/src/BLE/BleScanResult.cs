/*
 * Holds one scanned device: its address, advertised name, signal strength and latest advertisement
 * time, the last two updated in place by the scanner.
 */
using System;

namespace obmeno.ConnectionVS.BLE
{
    public class BleScanResult
    {
        public BleScanResult( UInt64 mac, string name, Int16 rssi, DateTimeOffset lastSeen )
        {
            Mac = mac;
            Name = name;
            Rssi = rssi;
            LastSeen = lastSeen;
        }
        
        public UInt64 Mac { get; set; }
        public string Name { get; set; }
        public Int16 Rssi { get; set; }
        
        public DateTimeOffset LastSeen { get; set; }
    }
}
