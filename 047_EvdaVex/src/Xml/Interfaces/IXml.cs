/*
 * Defines the contract for objects stored as an XML file: naming, file location, the loaded
 * XmlDocument, and create, save and load operations that report success.
 */
using System.Xml;

namespace EvdaVex.Xml.Interfaces
{
    public interface IXml
    {
        string Bezeichnung { get; set; }

        string Dateiname { get; set; }
        string Dateipfad { get; set; }
        string DateipfadGesamt { get; }

        XmlDocument XmlDoc { get; set; }

        //------------ Serialize bzw Deserialize ------------
        //Serialisiert die XML-Datei (erstellt diese sozusagen)
        bool CreateXml();

        bool SaveOrCreateXmlFile();
        bool LoadXmlFile();
    }
}
