/*
 * Holds the user's persisted settings and reads and writes them as XML through Cl_XmlSerDeser. The
 * constructor fills most properties with defaults. DeserializeXML returns such a default object
 * whenever the file is unnamed, missing or unreadable, so callers always receive an instance.
 * Programm is excluded from XML, and every assignment to it pushes its display name into the
 * global application name. Because the constructor assigns Programm, each new instance clears that
 * name. MaschineIsSimulator and Save work on the global configuration in CL_OBMENO_Pilot_Global
 * rather than on the instance they are called on.
 */
using aldenor.Language;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BrilaZa
{
    /// <summary>
    /// Klasse für die User Konfigurationen
    /// </summary>
    public class CL_UserConfig
    {
        /// <summary>
        /// Backing field for Programm. Because the setter has a side effect, code should assign
        /// through the property rather than this field.
        /// </summary>
        private eProgrammTyp _e_Programm;
        public String Title { get; set; }
        public DateTime Created { get; set; }
        public CL_Baustelle Baustelle { get; set; }
        public CL_Gewerk Gewerk { get; set; }
        public obmeno.Geo.Machines.CL_Rover Rover { get; set; }
        public obmeno.Geo.Machines.CL_Excavator Bagger { get; set; }
        public obmeno.Geo.Machines.CL_Stab Stab { get; set; }
        public obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment Excavator_Attachment { get; set; }
        public CL_LastPointSymbol PointSymbol { get; set; }
        public CL_LastLineSymbol LineSymbol { get; set; }
        public bool TaeglicheÜberpruefung { get; set; }
        public bool Entwicklung { get; set; }
        public CL_DGM_Color Color_DGM_1 { get; set; }
        public CL_DGM_Color Color_DGM_2 { get; set; }
        public CL_DGM_Color Color_DGM_3 { get; set; }
        public obmeno.Receiver.Konfig.eReceiverOutputRate eOutputRate { get; set; }
        public String UserSymbolPath { get; set; }
        public String LokalisierungsFilePath { get; set; }
        public String LänderCode { get; set; }
        public aldenor.Language.eAldenorLanguage eLanguage { get; set; }
        public bool AlleComPorts { get; set; }
        public double Precision { get; set; }
        public int KeepConnectionOpen { get; set; }
        public bool Use_SerialPort_Stream { get; set; }
        /// <summary>
        /// Aktuelle Auswahl Maschine (Rover oder Bagger)
        /// </summary>
        public eMaschine Machine_Type { get; set; }
        /// <summary>
        /// Default Land, wird für das erstellen von Dateinamen verwendet
        /// </summary>
        public String Default_Country { get; set; }
        /// <summary>
        /// Not set by the constructor, so it is null unless the loaded XML provides it.
        /// </summary>
        public List<string> UserSchnellwechsler { get; set; }
        /// <summary>
        /// Aktuelles Programm, setzt zusätzlich den Anwendungsnamen
        /// </summary>
        [XmlIgnore]
        public eProgrammTyp Programm
        {
            get { return _e_Programm; }
            set
            {
                // The field must be assigned before csProgramm is read, because csProgramm
                // switches on Programm. For example, assigning BRILAZA sets the global name to
                // "OBMENO-GEO " with a trailing space.
                _e_Programm = value;
                CL_OBMENO_Pilot_Global.m_csApplicationName = csProgramm;
            }
        }
        [XmlIgnore]
        public bool MaschineIsSimulator
        {
            get
            {
                // Reads the global configuration, not this instance. For Rover or Excavator the
                // matching machine's IsSimulator decides the result, and any other machine type
                // yields false.
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                {
                    case eMaschine.Rover:
                        if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
                            return true;
                        break;
                    case eMaschine.Excavator:
                        if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.IsSimulator)
                            return true;
                        break;
                    default:
                        break;
                }
                return false;
            }
        }
        public CL_UserConfig()
        {
            Title = "LastWorkConfig";
            Created = DateTime.Now;
            Baustelle = new CL_Baustelle();
            Gewerk = new CL_Gewerk();
            Rover = new obmeno.Geo.Machines.CL_Rover();
            Bagger = new obmeno.Geo.Machines.CL_Excavator();
            Stab = new obmeno.Geo.Machines.CL_Stab();
            Excavator_Attachment = new obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment();
            PointSymbol = new CL_LastPointSymbol();
            LineSymbol = new CL_LastLineSymbol();
            TaeglicheÜberpruefung = true;
            Entwicklung = false;
            Color_DGM_1 = new CL_DGM_Color(255, 70, 70, 70);
            Color_DGM_2 = new CL_DGM_Color(255, 90, 90, 90);
            Color_DGM_3 = new CL_DGM_Color(255, 110, 110, 110);
            eOutputRate = obmeno.Receiver.Konfig.eReceiverOutputRate.ReceiverOutputRate_100_Hz;
            UserSymbolPath = @"C:\obmeno-pilot-data\UserSymbols";
            LokalisierungsFilePath = System.IO.Path.Combine(@"C:\Program Files (x86)\OBMENO\OBMENO-Lokalisierung", "OBMENO-Lokalisierung.exe");
            LänderCode = "de-DE";
            eLanguage = eAldenorLanguage.DE;
            AlleComPorts = false;
            Precision = 0.03;
            KeepConnectionOpen = 30;
            Use_SerialPort_Stream = true;
            Machine_Type = eMaschine.Rover;
            Default_Country = "DE";
            // Goes through the setter, so constructing any instance, including inside Clone or a
            // failed load, sets the global application name to an empty string.
            Programm = eProgrammTyp.Unknow;
        }
        /// <summary>
        /// Save passes this path to SerializeXML, so it always writes the single global
        /// configuration file.
        /// </summary>
        internal String DefaultPath
        {
            get { return CL_OBMENO_Pilot_Global.Geo_FilePath_UserConfig; }
        }
        /// <summary>
        /// Anzeigename des aktuellen Programms
        /// </summary>
        public String csProgramm
        {
            // Returns the name with a trailing space for the two known programs and an empty
            // string for Unknow or any other value.
            get
            {
                switch (Programm)
                {
                    case eProgrammTyp.BRILAZA:
                        return "OBMENO-GEO" + " ";
                    case eProgrammTyp.OBMENO_NAVI:
                        return "OBMENO-NAVI" + " ";
                    default:
                        break;
                }
                return String.Empty;
            }
        }
        public CL_UserConfig Clone()
        {
            // Starting from a constructed default means that properties not copied below keep
            // their defaults in the clone. These are Entwicklung, eOutputRate, LänderCode,
            // eLanguage, Default_Country, UserSchnellwechsler and Programm. Constructing the
            // object also clears the global application name.
            CL_UserConfig o_clUserConfig = new CL_UserConfig();
            o_clUserConfig.Title = this.Title;
            o_clUserConfig.Created = this.Created;
            // Site, trade, machine, rod, attachment and symbol objects are copied through Clone or
            // copy constructors. The three Color_DGM values below are assigned directly instead.
            o_clUserConfig.Baustelle = this.Baustelle.Clone();
            o_clUserConfig.Gewerk = this.Gewerk.Clone();
            o_clUserConfig.Rover = new obmeno.Geo.Machines.CL_Rover(this.Rover);
            o_clUserConfig.Bagger = new obmeno.Geo.Machines.CL_Excavator(this.Bagger);
            o_clUserConfig.Stab = this.Stab.Clone();
            o_clUserConfig.Excavator_Attachment = new obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment(this.Excavator_Attachment);
            o_clUserConfig.PointSymbol = this.PointSymbol.Clone();
            o_clUserConfig.LineSymbol = this.LineSymbol.Clone();
            o_clUserConfig.TaeglicheÜberpruefung = this.TaeglicheÜberpruefung;
            o_clUserConfig.Color_DGM_1 = this.Color_DGM_1;
            o_clUserConfig.Color_DGM_2 = this.Color_DGM_2;
            o_clUserConfig.Color_DGM_3 = this.Color_DGM_3;
            o_clUserConfig.UserSymbolPath = this.UserSymbolPath;
            o_clUserConfig.LokalisierungsFilePath = this.LokalisierungsFilePath;
            o_clUserConfig.AlleComPorts = this.AlleComPorts;
            o_clUserConfig.Precision = this.Precision;
            o_clUserConfig.KeepConnectionOpen = this.KeepConnectionOpen;
            o_clUserConfig.Use_SerialPort_Stream = this.Use_SerialPort_Stream;
            o_clUserConfig.Machine_Type = this.Machine_Type;
            return o_clUserConfig;
        }
        /// <summary>
        /// <see cref="obmeno.Util.Cl_XmlSerDeser{T}"/>
        /// </summary>
        public bool SerializeXML(String csFileName, ref String errorMessage)
        {
            // Returns the serializer's own result. When it throws, the message is stored and false
            // is returned; otherwise errorMessage is left as the caller passed it.
            try
            {
                return obmeno.Util.Cl_XmlSerDeser<CL_UserConfig>.SerializeXmlFile(csFileName, this);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// <see cref="obmeno.Util.Cl_XmlSerDeser{T}"/>
        /// </summary>
        public static CL_UserConfig DeserializeXML(String csFileName, ref String errorMessage)
        {
            // A missing file or empty name yields a fresh default config instead of an error; an
            // unreadable file yields one as well, with errorMessage telling why.
            if (String.IsNullOrWhiteSpace(csFileName) || !File.Exists(csFileName))
                return new CL_UserConfig();
            try
            {
                return obmeno.Util.Cl_XmlSerDeser<CL_UserConfig>.DeserializeXMLFile(csFileName);
            }
            catch (Exception ex)
            {
                // The message keeps a fixed prefix and a line break before the exception text. The
                // App constructor shows this text to the user in a message box.
                errorMessage = "UserConfig is empty because of:\n" + ex.Message;
                return new CL_UserConfig();
            }
        }
        /// <summary>
        /// Writes the global configuration, not this instance, to DefaultPath. The boolean result
        /// and the error message are both discarded.
        /// </summary>
        public void Save()
        {
            String errorMessage = String.Empty;
            CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref errorMessage);
        }
    }
}
