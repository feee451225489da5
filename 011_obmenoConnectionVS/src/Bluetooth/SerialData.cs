using System;

namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Contains information about a serial stream.
    /// </summary>
    [Flags]
    public enum SerialData
    {
        /// <summary>
        /// No data found.
        /// </summary>
        NoData = 0,
        /// <summary>
        /// Regular data found.
        /// </summary>
        Chars = 0x0001,
        /// <summary>
        /// EOF data found.
        /// </summary>
        Eof = 0x0002
    }
}
