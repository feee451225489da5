using System;

namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Event Class bei Statusänderung
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        private bool _Data;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="StatusEventArgs"/> Klasse.
        /// </summary>
        /// <param name="m_Data">Status der Verbindung</param>
        public StatusEventArgs(bool m_Data)
        {
            _Data = m_Data;
        }
        /// <summary>
        /// Status der Verbindung
        /// </summary>
        /// <value>Message text.</value>
        public bool Message
        {
            get
            {
                return _Data;
            }
        }

    }
}
