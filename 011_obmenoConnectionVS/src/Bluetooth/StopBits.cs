namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Number of stop bits used.
    /// </summary>
    public enum StopBits
    {
        /// <summary>
        /// One stop bit is used.
        /// </summary>
        One = 0,
        /// <summary>
        /// 1.5 stop bits are used.
        /// </summary>
        One5 = 1,
        /// <summary>
        /// Two stop bits are used.
        /// </summary>
        Two = 2
    }
}

namespace obmeno.ConnectionVS.Bluetooth.Native.Windows
{
    /// <summary>
    /// The kinds of handshaking that can be used.
    /// </summary>
    internal enum DtrControl
    {
        /// <summary>
        /// Disables the DTR line when the device is opened and leaves it disabled.
        /// </summary>
        Disable = 0,
        /// <summary>
        /// Enables the DTR line when the device is opened and leaves it on.
        /// </summary>
        Enable = 1,
        /// <summary>
        /// Enables DTR handshaking. If handshaking is enabled, an error is reported if the application 
        /// attempts to control the DTR line.
        /// </summary>
        Handshake = 2
    }
}
