using System;
using System.Text;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Packt die Korrekturdaten für HiTarget-Rover in GGI-Meldungen: Textzeilen
    /// "$GPGGI,Qualität,Anzahl,Hex-Daten*Prüfsumme", je höchstens MaxBytes Datenbytes, mit der
    /// GPS-Qualität der letzten GGA des Rovers (Util.HITarget_GPS_Quali) und der NMEA-Prüfsumme.
    /// </summary>
    internal static class HiTargetMessage
    {
        internal const int MaxBytes = 200;

        /// <summary>
        /// Erzeugt die GGI-Meldungen zu einem Block Korrekturdaten; ein leerer Block gibt ein leeres
        /// Ergebnis.
        /// </summary>
        internal static byte[] GenGgiMessages(byte[] Daten)
        {
            StringBuilder Meldungen = new StringBuilder();

            for (int i = 0; i < Daten.Length; i += MaxBytes)
            {
                int Anzahl = Math.Min(MaxBytes, Daten.Length - i);
                string Inhalt = "GPGGI," + Util.GPS_Quali.ToString() + "," + Anzahl.ToString() + "," + BitConverter.ToString(Daten, i, Anzahl).Replace("-", "");

                // NMEA-Prüfsumme: XOR aller Zeichen zwischen '$' und '*'
                int Pruefsumme = 0;
                foreach (char c in Inhalt)
                    Pruefsumme ^= c;

                Meldungen.Append("$" + Inhalt + "*" + Pruefsumme.ToString("X2") + "\r\n");
            }

            return Encoding.ASCII.GetBytes(Meldungen.ToString());
        }
    }
}
