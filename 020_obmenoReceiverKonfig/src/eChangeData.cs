using System;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Tells event subscribers which group of receiver data changed.
    /// </summary>
    public enum eChangeData
    {
        /// <summary>
        /// Diese Daten geänderten sich
        /// </summary>
        Akku,

        /// <summary>
        /// Diese Daten geänderten sich
        /// </summary>
        Modus,

        /// <summary>
        /// Diese Daten geänderten sich
        /// </summary>
        Type,

        /// <summary>
        /// Diese Daten geänderten sich
        /// </summary>
        Korrekturdaten,

        /// <summary>
        /// Diese Daten geänderten sich
        /// </summary>
        Funkmodem
    }
}
