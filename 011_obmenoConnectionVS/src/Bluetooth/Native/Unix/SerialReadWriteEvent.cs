using System;

namespace obmeno.ConnectionVS.Bluetooth.Native.Unix
{
    /// <summary>
    /// Represents the serial port read and write events.
    /// </summary>
    [Flags]
    internal enum SerialReadWriteEvent
    {
        /// <summary>
        /// Error received while polling.
        /// </summary>
        Error = -1,
        /// <summary>
        /// No event recieved.
        /// </summary>
        NoEvent = 0,
        /// <summary>
        /// Read event received.
        /// </summary>
        ReadEvent = 1,
        /// <summary>
        /// Write event received.
        /// </summary>
        WriteEvent = 2,
        /// <summary>
        /// Read and Write events received.
        /// </summary>
        ReadWriteEvent = ReadEvent | WriteEvent
    }
}
