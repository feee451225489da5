using System;


namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Represents the ports handshake.
    /// </summary>
    [Flags]
    public enum Handshake 
    {
        /// <summary>No handshake</summary>
        None = 0,
        /// <summary>XON/XOFF software handshake</summary>
        XOn = 1,
        /// <summary>RTS/CTS hardware handshake</summary>
        Rts = 2,
        /// <summary>DTR/DSR hardware handshake</summary>
        Dtr = 4,
        /// <summary>RTS/CTS combined with XON/XOFF</summary>
        RtsXOn = 3,
        /// <summary>DTR/DSR combined with XON/XOFF</summary>
        DtrXOn = 5,
        /// <summary>DTR/DSR combined with RTS/CTS</summary>
        DtrRts = 6,
        /// <summary>DTR/DSR combined with RTS/CTS and XON/XOFF</summary>
        DtrRtsXOn = 7,
    }

}
