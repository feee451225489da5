using System;
using System.IO;
using System.Text;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Hilfsfunktionen des Korrekturdatendienstes: Passwort der Profile kodieren und dekodieren,
    /// Logdateien, Verarbeitungszustand von Kommunikation und GPS-Qualität für HiTarget.
    /// </summary>
    internal static class Util
    {
        private const string LogOrdner = @"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\Log\";
        private static readonly object m_Sperre = new object();

        /// <summary>
        /// Zustand der Navi-Verarbeitung (GGA erwartet, Korrekturdaten erwartet, ...)
        /// </summary>
        internal static Kommunikation.eProcessingState ProcessingState { get; set; } = Kommunikation.eProcessingState.None;

        /// <summary>
        /// GPS-Qualität (Feld 6 der GGA) der letzten vollständigen GGA vom Rover; -1 solange keine
        /// gelesen wurde. HiTargetMessage gibt sie in ihren Meldungen mit.
        /// </summary>
        internal static int GPS_Quali { get; set; } = -1;

        #region Passwort

        /// <summary>
        /// Kodiert das Passwort für die Parameterdatei (Base64 der UTF-8-Bytes)
        /// </summary>
        internal static string pwdKodieren(string Passwort)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(Passwort));
        }

        /// <summary>
        /// Dekodiert ein mit pwdKodieren gespeichertes Passwort
        /// </summary>
        internal static string pwdDekodieren(string Kodiert)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(Kodiert));
        }

        #endregion

        #region GPS-Qualität

        /// <summary>
        /// Liest die GPS-Qualität aus der zuletzt vom Rover gesetzten GGA
        /// (Connector.Daten.GGAvonRover). Eine unvollständige GGA lässt den alten Wert stehen.
        /// </summary>
        internal static void HITarget_GPS_Quali()
        {
            string[] Felder = (Connector.Daten.GGAvonRover ?? string.Empty).Split(',');
            int Quali;
            if (Felder.Length > 6 && Felder[0].EndsWith("GGA") && int.TryParse(Felder[6], out Quali))
                GPS_Quali = Quali;
        }

        #endregion

        #region Logger

        internal static void LoggerNTRIP(string Text) { Schreiben("NTRIP", Text); }

        internal static void LoggerRover(string Text) { Schreiben("Rover", Text); }

        internal static void LoggerGGA(string Text) { Schreiben("GGA", Text); }

        internal static void LoggerTest(string Text) { Schreiben("Test", Text); }

        /// <summary>
        /// Hängt eine Zeile mit Zeitstempel an die Tagesdatei des Loggers im Log-Ordner an
        /// </summary>
        private static void Schreiben(string Logger, string Text)
        {
            try
            {
                lock (m_Sperre)
                {
                    Directory.CreateDirectory(LogOrdner);
                    File.AppendAllText(LogOrdner + Logger + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log",
                        DateTime.Now.ToString("HH:mm:ss.fff") + " " + Text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
