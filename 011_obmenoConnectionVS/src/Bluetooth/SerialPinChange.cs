using System;

namespace obmeno.ConnectionVS.Bluetooth {
    /// <summary>
    /// Contains information about a serial stream.
    /// </summary>
    [Flags]
    public enum SerialPinChange
    {
        /// <summary>
        /// No change.
        /// </summary>
        NoChange = 0,
        /// <summary>
        /// A change notification for the Clear to Send signal presence
        /// was received.
        /// </summary>
        CtsChanged = 0x0008,

        /// <summary>
        /// A change notification for the Data Set Ready signal presence
        /// was received.
        /// </summary>
        DsrChanged = 0x0010,

        /// <summary>
        /// A change notification for the Carrier Detect signal presence
        /// was received.
        /// </summary>
        CDChanged = 0x0020,

        /// <summary>
        /// A condition where the serial port is inputting a high signal. 
        /// </summary>
        Break = 0x0040,
        /// <summary>
        /// A change notification for the Ring Indicator signal presence
        /// was received.
        /// </summary>
        Ring = 0x0100
    }
}
