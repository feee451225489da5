/*
 * Writes a SerializationNHBA object to an XML file and reads it back with XmlSerializer. The
 * classes below are the plain data it carries: an identifier plus lists of Bezeichnung, Einheit,
 * Umrechnungsfaktoren, Merkmal and Impath entries, each of which has string properties and the
 * public parameterless constructor that XmlSerializer requires.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace EvdaVex
{
    public static class NLocSerialize                   // NHBA
    {
        public static void SerializeToXML(SerializationNHBA seHBA, string path)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializationNHBA));
            // StreamWriter creates the file at path, or overwrites it if it already exists.
            TextWriter tw = new StreamWriter(path);
            xmlSerializer.Serialize(tw, seHBA);
            tw.Close();
        }

        public static SerializationNHBA DeSerializeFromXML(string path)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializationNHBA));
            TextReader tr = new StreamReader(path);
            XmlReaderSettings settings = new XmlReaderSettings();
            // Prohibit makes input that contains a DTD throw an XmlException, and a null resolver
            // stops external resources from being fetched during reading.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(tr, settings);
            // XML whose root element does not match SerializationNHBA makes Deserialize throw an
            // InvalidOperationException.
            SerializationNHBA recHBA = (SerializationNHBA)xmlSerializer.Deserialize(reader);
            reader.Close();
            tr.Close();
            return recHBA;
        }
    }

    #region Serialization_NHBA
    /// <summary>
    /// Each public property with a getter and a setter becomes an XML element named after it, so
    /// renaming Identifikator, Bez, Ein, Calc, Merk or Bild changes the file format, and files
    /// written with the old names no longer read into these properties.
    /// </summary>
    public class SerializationNHBA
    {
        public string Identifikator { get; set; }
        public List<Bezeichnung> Bez { get; set; }
        public List<Einheit> Ein { get; set; }

        public List<Umrechnungsfaktoren> Calc { get; set; }
        public List<Merkmal> Merk { get; set; }

        public List<Impath> Bild { get; set; }

        public SerializationNHBA(string identifikator, List<Bezeichnung> bez, List<Einheit> ein, List<Umrechnungsfaktoren> calc, List<Merkmal> merk, List<Impath> bild)
        {
            Identifikator = identifikator;
            Bez = bez;
            Ein = ein;
            Calc = calc;
            Merk = merk;
            Bild = bild;
        }
        public SerializationNHBA() { }
    }

    public class Bezeichnung
    {
        private string _LV;
        private string _Own;

        public string LV { get { return _LV; } set { _LV = value; } }
        public string Own { get { return _Own; } set { _Own = value; } }

        public Bezeichnung(string lv, string own)
        {
            LV = lv;
            Own = own;
        }
        public Bezeichnung(){ }
    }

    public class Einheit
    {
        private string _un;
        private string _unprice;
        private string _uncurrency;
        private string _rema;

        public string Un { get { return _un; } set { _un = value; } }
        public string Unprice { get { return _unprice; } set { _unprice = value; } }
        public string Uncurrency { get { return _uncurrency; } set { _uncurrency = value; } }
        public string Rema { get { return _rema; } set { _rema = value; } }

        public Einheit(string uni, string unip, string uniw, string bem)
        {
            Un = uni;
            Unprice = unip;
            Uncurrency = uniw;
            Rema = bem;
        }
        public Einheit() { }
    }
    public class Merkmal
    {
        private string _feature;

        /// <summary>
        /// Feature may be null; the search in the selection screen skips null values.
        /// </summary>
        public string Feature { get { return _feature; }set { _feature = value; }}

        public Merkmal(string fe)
        {
            Feature = fe;
        }
        public Merkmal() { }
    }
    public class Impath
    {
        private string _imipath;

        public string Imipath { get { return _imipath; } set { _imipath = value; } }

        public Impath(string imp)
        {
            Imipath = imp;
        }
        public Impath() { }
    }
    public class Umrechnungsfaktoren
    {
        private string _umz;
        private string _ume;
        private string _umt;

        public string Umz { get { return _umz; } set { _umz = value; } }
        public string Ume { get { return _ume; } set { _ume = value; } }
        public string Umt { get { return _umt; } set { _umt = value; } }

        public Umrechnungsfaktoren(string uz, string ue, string ut)
        {
            Umz = uz;
            Ume = ue;
            Umt = ut;
        }
        public Umrechnungsfaktoren() { }
    }
    #endregion
}
