using System;

namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Event Class bei Exception
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        private eConnectionError _eConnectionError;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ConnectionEventArgs"/> Klasse.
        /// </summary>
        /// <param name="m_eConnectionError">ConnectionError.</param>
        public ConnectionEventArgs(eConnectionError m_eConnectionError)
        {
            _eConnectionError = m_eConnectionError;
        }
        /// <summary>
        /// Return enum of event
        /// </summary>
        /// <value>Message text.</value>
        public eConnectionError Message
        {
            get
            {
                return _eConnectionError;
            }
        }

    }
}
