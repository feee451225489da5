/*
 * Holds the connection parameters for the correction data service and loads, checks and moves them
 * into place from an XML parameter file. DatenPruefen is the entry point. It prepares the log
 * folder and moves a parameter file from the parent folder into the service folder. It then calls
 * DatenLesen and checks that the five connection fields are filled. DatenLesen first tries the
 * file as a single Daten record and otherwise hands over to DatenListe.Lesen, and all results land
 * in the shared Connector.Daten state.
 */
namespace obmeno.Korrekturdatendienst
{
    using System.IO;
    using System.Xml.Serialization;
    using obmeno.Util;

    /// <summary>
    /// One named parameter record; instances are stored in DatenListe.Liste and written by
    /// XmlSerializer, which writes the public instance properties but not the static flags
    /// DatenGeprueft and Ok.
    /// </summary>
    public class Daten
    {
        public string Mountpoint { get; set; }
        public string Adresse { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Passwort { get; set; }
        /// <summary>
        /// Set together with Ok at the end of each DatenPruefen call; Ok holds that call's result.
        /// </summary>
        public static bool DatenGeprueft { get; set; }
        public static bool Ok { get; set; }

        public bool Aktiv { get; set; } = true;
        public bool Flatrate { get; set; } = true;
        public int AnmeldeVersion { get; set; } = -1;

        /// <summary>
        /// Liest einen einzelnen Parameterdatensatz aus der XML-Datei und übernimmt ihn als automatisch angelegten Eintrag in die Liste;
        /// entspricht die Datei keinem einzelnen Datensatz, wird die Liste gelesen
        /// </summary>
        public static void DatenLesen()
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Daten));
            // Without the file nothing is read and the shared parameters keep their previous
            // values.
            if (!File.Exists(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml")) return;
            TextReader tr = new StreamReader(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml");  
            try
            {                
                // Succeeds only for a file whose root is a single Daten element; any other content
                // throws here and goes to the catch, which reads the file as a list instead.
                Connector.Daten.Parameter = (Daten)ser.Deserialize(tr);
                tr.Close();
                Connector.Daten.ParameterListe.LetzteAuswahl = "automatisch angelegt";
                // Add throws if the key already exists in the list, which also lands in the catch.
                Connector.Daten.ParameterListe.Liste.Add(Connector.Daten.ParameterListe.LetzteAuswahl, Connector.Daten.Parameter);
                // After this the file holds the list with the record as its entry rather than the
                // single record.
                DatenListe.Schreiben();
            }
            catch
            {
                tr.Close();
                DatenListe.Lesen();
            }
        }

        /// <summary>
        /// Prüft ob die KD-Parameterdatei aktuell ist oder ja nicht und setzt entsprechend diese zurück
        /// </summary>
        public static bool DatenPruefen()
        {
            bool retstatus = false;

            // Check LOG-Ordner
            if (!Directory.Exists(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\Log\"))
            {
                Directory.CreateDirectory(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\Log\");
            }
            // A file in the parent folder is moved into the service folder when none is there yet;
            // otherwise the copy in the service folder is kept and the other one is deleted.
            if (File.Exists(@"C:\obmeno-pilot-data\KorrekturdatenParameter.xml"))
            {
                if (!File.Exists(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml"))
                {
                    File.Move(@"C:\obmeno-pilot-data\KorrekturdatenParameter.xml", @"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml");
                }
                else
                {
                    File.Delete(@"C:\obmeno-pilot-data\KorrekturdatenParameter.xml");
                }
            }

            // DatenDatei vorhanden?
            if (File.Exists(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml"))
            {
                // Inhalt vorhanden
                DatenLesen();
                // prüfe Felder ob alle gefüllt sind
                if (Connector.Daten.Parameter == null) Connector.Daten.Parameter = new Daten();
                // The non-short-circuit & evaluates all five checks, each of which is null-safe;
                // Port 0 counts as missing.
                if (!string.IsNullOrEmpty(Connector.Daten.Parameter.Mountpoint) &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.Adresse) &
                    Connector.Daten.Parameter.Port != 0 &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.User) &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.Passwort))
                {
                    // Ist da
                    retstatus = true;
                }
            }
            else
            {
                // keine Datei
                // Default schreiben
                Connector.Daten.Parameter = new Daten();
                // schreibe default File
                DatenListe.Schreiben();
                // lies sie
                DatenLesen();
                // prüfe Felder ob alle gefüllt sind
                if (!string.IsNullOrEmpty(Connector.Daten.Parameter.Mountpoint) &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.Adresse) &
                    Connector.Daten.Parameter.Port != 0 &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.User) &
                    !string.IsNullOrEmpty(Connector.Daten.Parameter.Passwort))
                {
                    // Ist da
                    retstatus = true;
                }
            }

            // Both flags are set on every path that reaches here, whether or not the check passed.
            DatenGeprueft = true;
            Ok = retstatus;

            return retstatus;
        }

        /// <summary>
        /// Prüft ob die Ausgewählte Datei der XML Datei entspricht oder nicht
        /// </summary>
        /// <param name="path">Pfad zur Datei</param>
        public static bool ParameterFileCorruptOrEmpty(string path)
        {
            XmlSerializer ser = new XmlSerializer(typeof(Daten));

            TextReader tr = new StreamReader(path);
            try
            {
                // On success this also replaces the shared Connector.Daten.Parameter, so the check
                // has a side effect; content whose root is not a single Daten element returns
                // true.
                Connector.Daten.Parameter = (Daten)ser.Deserialize(tr);
                tr.Close();
            }
            catch
            {
                tr.Close();
                return true;
            }

            return false;
        }
    }
}
