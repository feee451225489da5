/*
 * Holds the stored license state of one installation: IDs, timestamps, a string-keyed table of
 * License records and a list of demo entries. Cl_XmlSerDeser writes it to disk and reads it back,
 * encrypted with the static credential pair at the end of the class. Save stamps Modified before
 * writing. Open falls back from the encrypted format to plain XML and then to a fresh instance, so
 * an unreadable file yields a default object rather than a read exception. The demo list can also
 * be kept in a file of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using obmeno.Util;

namespace obmeno.LizenzServer.Model
{
    // Quelle:
    // http://stackoverflow.com/questions/19456518/invalid-anonymoustype-declaration
    //
    // XmlString einlesen, verschlüsseln, speichern
    // Beim einlesen: datei laden, entschlüsseln, auslesen
    public class LicenseXML
    {
        #region Param
        /// <summary>
        /// Private auto-properties hold the state; XmlSerializer only writes the public properties
        /// below, so each stored value needs its public wrapper.
        /// </summary>
        private DateTime m_DtCreate { get; set; }
        private DateTime m_DtModified { get; set; }
        private string m_csMainID { get; set; }
        private string m_csMainID_2 { get; set; }
        private SerializableDictionary<string, License> m_DicLicense { get; set; }
        private List<LicenseLizenz> m_Demo { get; set; }
        private DateTime m_DtNextLizenz { get; set; }
        private DateTime m_DtLastStart { get; set; }

        #endregion
        #region Override

        /// <summary>
        /// Defaults for a new state: both timestamps now, NextLizenz three months ahead, empty
        /// MainID, table and demo list; MainID_2 stays null and LastStart stays DateTime.MinValue
        /// until set.
        /// </summary>
        public LicenseXML()
        {
            m_DtCreate = DateTime.Now;
            m_DtModified = DateTime.Now;
            m_DtNextLizenz = DateTime.Now.AddMonths(3);
            m_csMainID = string.Empty;
            m_DicLicense = new SerializableDictionary<string, License>();

            m_Demo = new List<LicenseLizenz>();
        }

        public DateTime Create { get { return m_DtCreate; } set { m_DtCreate = value; } }
        public DateTime Modified { get { return m_DtModified; } set { m_DtModified = value; } }

        public string MainID { get { return m_csMainID; } set { m_csMainID = value; } }

        /// <summary>
        /// SecondID - wird bei Pilot-HDT nur geführt, damit Lizenzen für Pilot-MEDT nicht zugeordnet werden können
        /// </summary>
        public string MainID_2 { get { return m_csMainID_2; } set { m_csMainID_2 = value; } }

        public SerializableDictionary<string, License> License { get { return m_DicLicense; } set { m_DicLicense = value; } }

        public List<LicenseLizenz> Demo { get { return m_Demo; } set { m_Demo = value; } }

        public DateTime NextLizenz { get { return m_DtNextLizenz; } set { m_DtNextLizenz = value; } }

        public DateTime LastStart { get { return m_DtLastStart; } set { m_DtLastStart = value; } }

        public void Save(string Path)
        {
            // The target folder is created first so the write does not fail on a missing
            // directory, and Modified is stamped before serializing so the file carries the save
            // time.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(Path))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            Modified = DateTime.Now;
            Cl_XmlSerDeser<LicenseXML>.SerializeXmlFile_Encrpted_XML(Path, this, m_cs_Username, m_cs_Password);
        }

        public void Save_unverschlüsselt(string Path)
        {
            // Asterisks are not allowed in Windows file names, so they become underscores; unlike
            // Save, this leaves Modified unchanged and writes plain XML.
            Path = Path.Replace("*", "_");
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(Path))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            Cl_XmlSerDeser<LicenseXML>.SerializeXmlFile(Path, this);
        }

        public static LicenseXML Open(string Path)
        {
            // Three steps: the encrypted format first; if that throws, the file is read as plain
            // XML and re-saved encrypted at the same path, so a plain file is converted on its
            // first open; if that also throws, the file is deleted and a default instance is
            // returned, losing whatever the file held.
            try
            {
                return Cl_XmlSerDeser<LicenseXML>.DeserializeXMLFile_Encrpted_XML(Path, m_cs_Username, m_cs_Password);
            }
            catch
            {
                try
                {
                    LicenseXML XmlFile = Cl_XmlSerDeser<LicenseXML>.DeserializeXMLFile(Path);
                    XmlFile.Save(Path);
                    return XmlFile;
                }
                catch
                {
                    System.IO.File.Delete(Path);
                    return new LicenseXML();
                }
            }
        }

        #endregion

        #region Save Dentaet
        /// <summary>
        /// SaveDemo
        /// </summary>
        public void Save_SaveDemo(string Path)
        {
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(Path))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            Modified = DateTime.Now;
            // Only the Demo list goes into this file, with the same credentials as Save; the
            // Modified stamp set here changes this object but is not part of the demo file.
            Cl_XmlSerDeser<List<LicenseLizenz>>.SerializeXmlFile_Encrpted_XML(Path, this.Demo, m_cs_Username, m_cs_Password);
        }

        /// <summary>
        /// SaveDemo
        /// </summary>
        public static List<LicenseLizenz> Open_SaveDemo(string Path)
        {
            // Any read or decrypt failure yields an empty list, and unlike Open the file is left
            // in place.
            try
            {
                return Cl_XmlSerDeser<List<LicenseLizenz>>.DeserializeXMLFile_Encrpted_XML(Path, m_cs_Username, m_cs_Password);
            }
            catch
            {
                return new List<LicenseLizenz>();
            }
        }
        #endregion

        #region Verschlüsselung
        /// <summary>
        /// Encrypt/Decrypt-Files
        /// </summary>
        private static string m_cs_Username = "OBMENO-LizenzServer";
        private static string m_cs_Password = "<ENCRYPTION_PASSWORD>";
        #endregion
    }



    public class LicenseContainer
    {
        SerializableDictionary<string, License> m_LicenseContainer = new SerializableDictionary<string, License>();
    }
}
