using System;

namespace obmeno.ConnectionVS.Bluetooth.Native.Unix
{
    /// <summary>
    /// Represents the modem events of a serial stream.
    /// </summary>
    [Flags]
    internal enum WaitForModemEvent
    {
        /// <summary>
        /// Error.
        /// </summary>
        Error = -1,
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Data carrier detect.
        /// </summary>
        DataCarrierDetect = 1,
        /// <summary>
        /// Ring indicator detected.
        /// </summary>
        RingIndicator = 2,
        /// <summary>
        /// Data set ready.
        /// </summary>
        DataSetReady = 4,
        /// <summary>
        /// Clear to send.
        /// </summary>
        ClearToSend = 8
    }
}
