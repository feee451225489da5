using System.Collections.Generic;

namespace EvdaVex
{
    ///<summary>
    ///Container für die aktuell verwendeten Baustellen, beinhaltet die unteren und oberen HBA dieser, sowie die zuletzt verwendeten
    ///<param name="Gewerkname">name der Baustelle</param>
    ///<param name="HBAoben">oberer HBA</param>
    ///<param name="HBAunten">unterer HBA</param>
    ///<param name="HBAzuletztVerwendet">Liste der letzten zuletzt verwendeten HBA</param>
    /// </summary>
    public class XMLClass
    {
        public string Gewerkname { get; set; }
        public string HBAoben { get; set; }
        public string HBAunten { get; set; }
        public List<string> HBAzuletztVerwendet { get; set; }

        /// <summary>
        /// Konstruktor. Erzeugt ein Item für die letzte Baustelle.
        /// </summary>
        public XMLClass(string g, string up, string down, List<string> zuletztVerwendet)
        {
            // Gewerkname is the key that AddOrUpdateXmlClass and the Sidebar constructor match
            // sites on.
            Gewerkname = g;
            HBAoben = up;
            HBAunten = down;
            // The list is stored by reference, so later changes to it show up in this item.
            HBAzuletztVerwendet = zuletztVerwendet;
        }

        ///<summary>
        ///Konstruktor der Container-Klasse
        /// </summary>
        public XMLClass()
        {
        }
    }
}
