using System;

namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Specified an application-defined error.
    /// </summary>
    [Flags]
    public enum SerialError
    {
        /// <summary>
        /// No error.
        /// </summary>
        NoError = 0,
        /// <summary>
        /// The limit on the input buffer was exceeded.
        /// </summary>
        RXOver = 0x0001,
        /// <summary>
        /// Character buffer overrun.
        /// </summary>
        Overrun = 0x02,
        /// <summary>
        /// Parity error.
        /// </summary>
        RXParity = 0x04,
        /// <summary>
        /// Invalid framing of the data.
        /// </summary>
        Frame = 0x08,
        /// <summary>
        /// Transmission buffer full.
        /// </summary>
        TXFull = 0x0100
    }
}
