using System;
using System.Collections.Generic;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Gibt die Korrekturdaten an Hemisphere-Rover nur in ganzen RTCM-3-Nachrichten weiter
    /// (Präambel 0xD3, 10 Bit Länge, Nutzdaten, 3 Byte CRC). Ein über zwei Blöcke geteilter Rest
    /// wird bis zum nächsten Block aufgehoben, Bytes vor einer Präambel werden verworfen.
    /// </summary>
    internal static class HemisphereMessage
    {
        private static readonly List<byte> m_Puffer = new List<byte>();
        private static readonly object m_Sperre = new object();

        /// <summary>
        /// Hängt den Block an den Puffer und gibt alle darin vollständigen Nachrichten zurück;
        /// null, wenn noch keine vollständig ist.
        /// </summary>
        internal static byte[] ProcessData(byte[] Daten)
        {
            lock (m_Sperre)
            {
                m_Puffer.AddRange(Daten);
                List<byte> Nachrichten = new List<byte>();

                while (true)
                {
                    // bis zur Präambel verwerfen
                    int Start = m_Puffer.IndexOf(0xD3);
                    if (Start < 0)
                    {
                        m_Puffer.Clear();
                        break;
                    }
                    m_Puffer.RemoveRange(0, Start);

                    if (m_Puffer.Count < 3)
                        break;

                    int Laenge = ((m_Puffer[1] & 0x03) << 8) | m_Puffer[2];
                    int Gesamt = 3 + Laenge + 3;
                    if (m_Puffer.Count < Gesamt)
                        break;

                    Nachrichten.AddRange(m_Puffer.GetRange(0, Gesamt));
                    m_Puffer.RemoveRange(0, Gesamt);
                }

                return Nachrichten.Count > 0 ? Nachrichten.ToArray() : null;
            }
        }
    }
}
