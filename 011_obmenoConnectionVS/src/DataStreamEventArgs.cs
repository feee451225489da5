using System;

namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Event Class für TCP/IP und COM
    /// </summary>
    public class DataStreamEventArgs : EventArgs
    {
        private byte[] _bytes;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DataStreamEventArgs"/> Klasse.
        /// </summary>
        /// <param name="bytes">Daten.</param>
        public DataStreamEventArgs(byte[] bytes)
        {
            // The array is kept by reference, not copied, so later changes by the caller show
            // through Response.
            _bytes = bytes;
        }
        /// <summary>
        /// Daten
        /// </summary>
        /// <value>Antwort</value>
        public byte[] Response
        {
            get
            {
                // May be null when the instance was built with null.
                return _bytes;
            }
        }
    }
}
