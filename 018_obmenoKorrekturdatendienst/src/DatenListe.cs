/*
 * Keeps all named parameter records in one dictionary together with the key of the last choice,
 * and reads or writes that whole list as the parameter XML file; Lesen also derives the current
 * record and the name list in Connector.Daten from it.
 */
namespace obmeno.Korrekturdatendienst
{
    using obmeno.Util;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class DatenListe
    {
        /// <summary>
        /// Keys are the names of the records and must be unique, so Add with an existing name
        /// throws.
        /// </summary>
        public SerializableDictionary<string, Daten> Liste = new SerializableDictionary<string, Daten>();

        public string LetzteAuswahl { get; set; }

        public bool Loggen { get; set; }

        /// <summary>
        /// Benennt den passenden Eintrag im Wörterbuch um
        /// </summary>
        /// <param name="alterName"></param>
        /// <param name="neuerName"></param>
        public static void Umbenennen(string alterName, string neuerName)
        {
            // A missing alterName throws here, and an existing neuerName makes Add throw after the
            // old entry has already been removed.
            Daten temp = Connector.Daten.ParameterListe.Liste[alterName];
            Connector.Daten.ParameterListe.Liste.Remove(alterName);
            Connector.Daten.ParameterListe.Liste.Add(neuerName, temp);
            // Keeps the last choice pointing at the same record under its new name.
            if(Connector.Daten.ParameterListe.LetzteAuswahl == alterName) Connector.Daten.ParameterListe.LetzteAuswahl = neuerName;
        }

        /// <summary>
        /// Einlesen der letzten genutzten KD-Datensatzes 
        /// </summary>
        public static void Lesen()
        {
            // Datei öffnen
            Connector.Daten.ParameterListe = Cl_XmlSerDeser<DatenListe>.DeserializeXMLFile(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml");
            // The name list is reset on every call, so a missing or empty list leaves it empty
            // while Parameter keeps its previous value.
            Connector.Daten.ListeNamen = new List<string>();
            // Überprüfung: Liste &  Anzahl
            if (Connector.Daten.ParameterListe != null && Connector.Daten.ParameterListe.Liste.Count > 0)
            {
                // LetzteAuswahl must be a key of the list or the lookup throws; an empty choice
                // gives a fresh, empty Daten instead.
                if (!string.IsNullOrEmpty(Connector.Daten.ParameterListe.LetzteAuswahl))
                {
                    // letzte Auswahl bestimmen
                    Connector.Daten.Parameter = Connector.Daten.ParameterListe.Liste[Connector.Daten.ParameterListe.LetzteAuswahl];
                }
                else
                {
                    Connector.Daten.Parameter = new Daten();
                }

                // All Daten adden
                foreach (KeyValuePair<string, Daten> tmp in Connector.Daten.ParameterListe.Liste)
                {
                    Connector.Daten.ListeNamen.Add(tmp.Key);
                }
            }
        }

        /// <summary>
        /// Schreibt die Korrekturdatendienst-Liste als XML-Datei
        /// </summary>
        public static void Schreiben()
        {
            // XmlHelper
            Cl_XmlSerDeser<DatenListe>.SerializeXmlFile(@"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml", Connector.Daten.ParameterListe);
        }
    }
}
