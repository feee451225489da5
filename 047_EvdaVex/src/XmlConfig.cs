using System.Collections.Generic;

namespace EvdaVex
{
    ///<summary>
    ///Klasse für die XMl-Config, verwaltet die bereits angelegten Baustellen
    ///<param name="">z.B. Erdarbeiten, Spartenbau, etc.</param>
    /// </summary>
    public class XMLConfig
    {
        ///<summary>
        ///enthält die Baustellenliste
        /// </summary>
        public List<XMLClass> Baustellen { get; set; }

        ///<summary>
        ///Konstruktor
        /// </summary>
        public XMLConfig(List<XMLClass> baustellen)
        {
            // The list is stored by reference. The parameterless constructor leaves Baustellen
            // null.
            Baustellen = baustellen;
        }

        ///<summary>
        ///Konstruktor
        /// </summary>
        public XMLConfig()
        {
        }

        /// <summary>
        /// Hinzufügen einer Baustelle.
        /// </summary>
        /// <param name="xmlClass">Baustelle, welche hinzugefügt wird.</param>
        public void AddOrUpdateXmlClass(XMLClass xmlClass)
        {
            // Requires a non-null Baustellen. A site with an equal Gewerkname is replaced in
            // place, keeping its position. Otherwise the site is appended.
            bool found = false;

            for (int i = 0; i < Baustellen.Count; i++)
            {
                XMLClass bst = Baustellen[i];

                if (bst.Gewerkname == xmlClass.Gewerkname)
                {
                    Baustellen[i] = xmlClass;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Baustellen.Add(xmlClass);
            }
        }
    }
}
