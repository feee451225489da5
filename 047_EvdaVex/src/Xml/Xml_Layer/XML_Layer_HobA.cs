/*
 * Stores a layer with name, identifier, colour, version and a list of point groups, and persists
 * it as an XML file through XmlSerializer. The file location is Dateipfad, which PreparePath
 * normalises to end in a backslash, followed by Dateiname. Saving serializes the whole object.
 * Loading deserializes into a temporary instance, copies its properties over and then also parses
 * the same file into XmlDoc. GetPropertiesFromXmlDoc rebuilds the properties by walking XmlDoc
 * nodes instead, so XmlDoc must be filled first. Point groups are handled by index, and
 * out-of-range requests are ignored or answered with null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;

using obmeno.PaL;
using aldenor.GEO;
using aldenor.Tools;
using EvdaVex.Konstrukte;
using EvdaVex.Konstrukte.Punktaufnahme;

namespace EvdaVex.Xml.Xml_Layer
{
    public class XML_Layer_HobA : Interfaces.IXml
	{
		/// <summary>
		/// Always holds the PreparePath result of the last assignment, never the raw input.
		/// </summary>
		private string dateipfad;
		public string Bezeichnung { get; set; }
		public string Identifikator { get; set; }

        public Farbe Farbe { get; set; }
		public string Dateiname { get; set; }
		public string Dateipfad
		{
            get
            {
                return this.dateipfad;
            }
            set
            {
                this.dateipfad = PreparePath(value);
            }
        }
        public string DateipfadGesamt
        {
			get
			{
                // Plain concatenation that relies on the trailing backslash PreparePath adds, so
                // "dir" and "a.xml" give "dir\a.xml".
                return this.Dateipfad + this.Dateiname;
			}
		}
        public string VersionHobA { get; set; }

        /// <summary>
        /// Excluded from serialization, so the parsed document is never written into the file
        /// itself.
        /// </summary>
        [XmlIgnore]
        public XmlDocument XmlDoc { get; set; }
        public List<Punktgruppe> Punktgruppenliste { get; set; }

        //------------ Konstruktoren ------------
        public XML_Layer_HobA()
        {
            Bezeichnung = string.Empty;
            Identifikator = string.Empty;
            Farbe = new Farbe();
            Dateiname = string.Empty;
            // PreparePath leaves an empty string unchanged, so the full path starts out as just
            // Dateiname.
            Dateipfad = string.Empty;

            XmlDoc = new XmlDocument();

            Punktgruppenliste = new List<Punktgruppe>();
            VersionHobA = string.Empty;
        }
        //------------ You know ------------
        public void Serialize()
        {
            // XmlSerializer writes every public read-write property, including Farbe through its
            // clamped R, G and B and each group's Punktliste.
            XmlSerializer serializer = new XmlSerializer(typeof(XML_Layer_HobA));

            // StreamWriter creates or overwrites the file; the folder must already exist, which
            // SaveOrCreateXmlFile ensures.
            TextWriter writer = new StreamWriter(DateipfadGesamt);

            serializer.Serialize(writer, this);
            writer.Close();
        }

        public void Deserialize()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XML_Layer_HobA));

            TextReader reader = new StreamReader(DateipfadGesamt);

            // A method cannot replace this, so the file is read into a separate instance whose
            // values are copied over below.
            XML_Layer_HobA serializierterXMLTransport = (XML_Layer_HobA)serializer.Deserialize(reader);

            // Every serialized property is copied; XmlDoc is not, and LoadXmlFile fills it
            // separately.
            this.Bezeichnung = serializierterXMLTransport.Bezeichnung;
            this.Identifikator = serializierterXMLTransport.Identifikator;
            this.Farbe = serializierterXMLTransport.Farbe;
            this.Dateiname = serializierterXMLTransport.Dateiname;
            // Assigning Dateipfad runs PreparePath again, which leaves an already
            // backslash-terminated path unchanged.
            this.Dateipfad = serializierterXMLTransport.Dateipfad;
            this.Punktgruppenliste = serializierterXMLTransport.Punktgruppenliste;
            this.VersionHobA = serializierterXMLTransport.VersionHobA;

            reader.Close();
        }

        /// <summary>
        /// Compares the serialized properties but not XmlDoc; point groups must match in count and
        /// order, each checked with Punktgruppe.IsEqual.
        /// </summary>
        public bool IsEqual(XML_Layer_HobA xml_Layer_HobA)
        {
            if (this.Bezeichnung != xml_Layer_HobA.Bezeichnung)
                return false;
            if (this.Identifikator != xml_Layer_HobA.Identifikator)
                return false;
            if (!this.Farbe.IsEqual(xml_Layer_HobA.Farbe))
                return false;
            if (this.Dateiname != xml_Layer_HobA.Dateiname)
                return false;
            if (this.Dateipfad != xml_Layer_HobA.Dateipfad)
                return false;

            if (this.Punktgruppenliste.Count !=
                xml_Layer_HobA.Punktgruppenliste.Count)
                return false;
            else
                for (int i = 0;
                     i < this.Punktgruppenliste.Count;
                     i++)
                {
                    if (!this.Punktgruppenliste[i].IsEqual(
                        xml_Layer_HobA.Punktgruppenliste[i]))
                        return false;
                }

            if (this.VersionHobA != xml_Layer_HobA.VersionHobA)
                return false;

            return true;
        }

        //Serialisiert die XML-Datei (erstellt diese sozusagen)
        public bool CreateXml()
        {
            this.Serialize();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            this.XmlDoc.XmlResolver = null;
            this.XmlDoc.Load(this.DateipfadGesamt);
            // Returns true whenever execution gets here; a failure to write or read throws
            // instead.
            return true;
        }

        public bool SaveOrCreateXmlFile()
        {
            //Die Datei der XML wird nun angelegt bzw überschrieben
            DirectoryInfo xmlTransportDatei =
                new DirectoryInfo(this.Dateipfad);
            // Creates the folder, including missing parent folders, before the file is written.
            if (!Directory.Exists(this.Dateipfad))
            {
                xmlTransportDatei =
                    Directory.CreateDirectory(this.Dateipfad);
            }
            if (xmlTransportDatei.Exists)
            {
                this.Serialize();
            }

            //Guckt, ob Datei existiert
            if (File.Exists(this.DateipfadGesamt))
                return true;
            else
                return false;
        }

        public bool LoadXmlFile()
        {
            // A new document on each call, so a failed load never leaves content from an earlier
            // file.
            XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            //Lädt die XML-Datei, falls diese vorhanden sein sollte
            if (File.Exists(this.DateipfadGesamt))
            {
                // Deserialize fills the properties first, and then the same file is parsed again
                // into XmlDoc.
                this.Deserialize();
                this.XmlDoc.Load(this.DateipfadGesamt);
            }
            else
                this.XmlDoc = null;

            // A missing file leaves XmlDoc null and returns false; GetPropertiesFromXmlDoc then
            // also returns false until XmlDoc is set again.
            if (this.XmlDoc != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the properties from XmlDoc nodes instead of the serializer. Any missing element
        /// makes SelectSingleNode return null and throws; numbers are parsed with the invariant
        /// culture, dates with the current culture.
        /// </summary>
        public bool GetPropertiesFromXmlDoc()
        {
            // False only when XmlDoc is null; every other problem surfaces as an exception.
            bool ist_Erfolgreich = false;
            if (this.XmlDoc != null)
            {
                // The paths below are relative to the root element and match the element names
                // XmlSerializer writes, such as Punktgruppenliste/Punktgruppe.
                XmlNode xmlNodeHobA = this.XmlDoc.DocumentElement;

                //Dann müssen die Parameter aus dem XmlDoc gelesen werden
                this.Bezeichnung =
                    xmlNodeHobA.SelectSingleNode("Bezeichnung").InnerText;
                this.Identifikator =
                    xmlNodeHobA.SelectSingleNode("Identifikator").InnerText;
                this.Dateiname =
                    xmlNodeHobA.SelectSingleNode("Dateiname").InnerText;
                // Goes through PreparePath like any other assignment; Farbe has no counterpart in
                // this method and keeps its current value.
                this.Dateipfad =
                    xmlNodeHobA.SelectSingleNode("Dateipfad").InnerText;
                // The element is read under the property name.
                this.VersionHobA =
                    xmlNodeHobA.SelectSingleNode("VersionHobA").InnerText;

                // The list is replaced, not merged, so groups added before this call are dropped.
                this.Punktgruppenliste = new List<Punktgruppe>();
                XmlNodeList pGruppenNodes =
                    xmlNodeHobA.SelectNodes(
                    "Punktgruppenliste/Punktgruppe");

                foreach(XmlNode pGruppenNode in pGruppenNodes)
				{
                    Punktgruppe punktgruppe = new Punktgruppe
                    {
                        Bezeichnung = pGruppenNode.SelectSingleNode
                        ("Bezeichnung").InnerText,
                        Identifikator = pGruppenNode.SelectSingleNode
                        ("Identifikator").InnerText
                    };
                    // Replaces the empty list the Punktgruppe constructor created; points are
                    // appended in document order.
                    punktgruppe.Punktliste = new List<CL_obmenoPoint_Hoba>();
                    XmlNodeList punktNodes = pGruppenNode.SelectNodes(
                        "Punktliste/CL_obmenoPoint_Hoba");
                    foreach(XmlNode punktNode in punktNodes)
					{
                        CL_obmenoPoint_Hoba punkt = new CL_obmenoPoint_Hoba
                        {
                            obmenoPoint = new Point3D(

                                Double.Parse(
                                punktNode.SelectSingleNode("obmenoPoint/X").InnerText, CultureInfo.InvariantCulture),

                                Double.Parse(
                                punktNode.SelectSingleNode("obmenoPoint/Y").InnerText, CultureInfo.InvariantCulture),

                                Double.Parse(
                                punktNode.SelectSingleNode("obmenoPoint/Z").InnerText, CultureInfo.InvariantCulture))
                        };

                        // The TryParse result is not checked, so unparseable text leaves the
                        // enum's default value.
                        eOBMENO_XDataID enumObmenoXDataID;
                        Enum.TryParse(
                            punktNode.SelectSingleNode(
                            "Attributes/obmenoXDataID").InnerText, out enumObmenoXDataID);
                        // Text attributes such as Code, Precision and PointNo are copied as raw
                        // InnerText without trimming.
                        CL_PaL_PointAttributes attribute = 
                            new CL_PaL_PointAttributes
                        {
                            Code = 
                            punktNode.SelectSingleNode("Attributes/Code").InnerText,
                            Description = 
                            punktNode.SelectSingleNode("Attributes/Description").InnerText,
                            Layername = 
                            punktNode.SelectSingleNode("Attributes/Layername").InnerText,
                            Attachment = 
                            punktNode.SelectSingleNode("Attributes/Attachment").InnerText,
                            Symbol = 
                            punktNode.SelectSingleNode("Attributes/Symbol").InnerText,
                            obmenoXDataID = enumObmenoXDataID,//siehe oben: Enum.TryParse(...) - parst direkt in die Variable
                            CreatedAt = DateTime.Parse(
                            punktNode.SelectSingleNode("Attributes/CreatedAt").InnerText),
                            LastChangedAt = DateTime.Parse(
                            punktNode.SelectSingleNode("Attributes/LastChangedAt").InnerText),
                            PointNo = 
                            punktNode.SelectSingleNode("Attributes/PointNo").InnerText,
                            Scale = double.Parse(
                            punktNode.SelectSingleNode("Attributes/Scale").InnerText, CultureInfo.InvariantCulture),
                            Precision = 
                            punktNode.SelectSingleNode("Attributes/Precision").InnerText,
                            DeviceInfo = 
                            punktNode.SelectSingleNode("Attributes/DeviceInfo").InnerText,
                            WGS84 = new WGS84Point(
                                double.Parse(
                                punktNode.SelectSingleNode("Attributes/WGS84/L").InnerText, CultureInfo.InvariantCulture),
                                double.Parse(
                                punktNode.SelectSingleNode("Attributes/WGS84/B").InnerText, CultureInfo.InvariantCulture),
                                double.Parse(
                                punktNode.SelectSingleNode("Attributes/WGS84/H").InnerText, CultureInfo.InvariantCulture))
                        };

                        //Attribute in den Punkt injizieren
                        punkt.Attributes = attribute;
                        //Kontrollpunkte werden angelegt
                        punkt.ControlPoints = new CL_obmenoPointContainer();
                        //Zugehörige Zeichnungsansichten im XML werden angelegt
                        punkt.KeysOfDedicatedDgms = new List<int>(); 

                        //Punkt in die Punktliste
                        punktgruppe.Punktliste.Add(punkt);
                    }
                    //Punktgruppe in die Liste
                    this.Punktgruppenliste.Add(punktgruppe);
                }

                // Reached only after every group and point has been parsed; a throw midway leaves
                // the properties partly overwritten.
                ist_Erfolgreich = true;
            }

            return ist_Erfolgreich;
        }

        public void AddPunktgruppe(Punktgruppe punktgruppe)
        {
            // Appends without null or duplicate checks, so the same instance can be added twice.
            this.Punktgruppenliste.Add(punktgruppe);
        }

        public void DeletePunktgruppeByIndex(int index)
        {
            // Out-of-range indexes are ignored, so DeleteLastPunktgruppe on an empty list passes
            // -1 and does nothing.
            if(index >= 0 && index < this.Punktgruppenliste.Count)
            {
                this.Punktgruppenliste.RemoveAt(index);
            }

        }

        public void DeleteLastPunktgruppe()
        {
            this.DeletePunktgruppeByIndex(this.Punktgruppenliste.Count - 1);
        }

        public Punktgruppe GetPunktgruppeByIndex(int index)
        {
            Punktgruppe punktGruppe = null;
            // Returns null instead of throwing for an index outside 0..Count-1; GetLastPunktgruppe
            // relies on this to return null for an empty list.
            if(0 <= index && index < this.Punktgruppenliste.Count)
            {
                punktGruppe = this.Punktgruppenliste[index];
            }
            return punktGruppe;
        }

        public Punktgruppe GetLastPunktgruppe()
        {
            return this.GetPunktgruppeByIndex(
                this.Punktgruppenliste.Count - 1);
        }

//------------ Private ------------
        private string PreparePath(string path)
        {
            // Forward slashes become backslashes first, so "a/b" ends up as "a\b\" after the next
            // step; a null path throws here.
            path = path.Replace("/", "\\");
            int positionOfLastBackslash = path.LastIndexOf("\\");
            // A backslash is appended unless it is already the last character; for an empty path
            // LastIndexOf gives -1, -1 + 1 equals the length 0, and "" stays empty.
            if(positionOfLastBackslash + 1 != path.Length)
            {
                path = path.Insert(path.Length, "\\");
            }
            return path;
        }

    }
}
