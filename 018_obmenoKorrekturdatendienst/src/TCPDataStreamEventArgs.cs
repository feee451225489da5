/*
 * Event arguments that hold a byte array and return that same array reference through Response.
 */
using System;

namespace obmeno.Korrekturdatendienst
{
    public class TCPDataStreamEventArgs : EventArgs
    {
        private byte[] _bytes;

        public TCPDataStreamEventArgs(byte[] bytes)
        {
            _bytes = bytes;
        }
        public byte[] Response
        {
            get
            {
                return _bytes;
            }
        }
    }
}
