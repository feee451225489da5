using aldenor.GEO;
using OBMENOMessageBoxen;
using obmeno.Util;
using obmeno.PaL;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace obmeno
{
    /// <summary>
    /// Serialisiert die Punkte
    /// </summary>
    public class CL_obmenoCheckPoints
    {
        /// <summary>
        /// Container für Festpunkte
        /// </summary>
        private CL_obmenoCheckPointContainer m_CheckPoints = new CL_obmenoCheckPointContainer();

        private String m_csFullFileName = String.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public CL_obmenoCheckPoints()
        {
        }

        public CL_obmenoCheckPoints(String csFullFileName)
        {
            m_csFullFileName = csFullFileName;
        }

        public String FullFileName
        {
            get { return m_csFullFileName; }
            set { m_csFullFileName = value; }
        }

        public CL_obmenoCheckPointContainer CheckPoints
        {
            get { return m_CheckPoints; }
            set { m_CheckPoints = value; }
        }

        /// <summary>
        /// Festpunkt hinzufügen
        /// </summary>
        /// <param name="cl_obmenoCheckPoint">CL_obmenoCheckPoint - Festpunkt-Klasse</param>
        public void Add(CL_obmenoCheckPoint cl_obmenoCheckPoint)
        {
            // NewKey increments MaxKey before the insert, so keys run 1, 2, 3 and MaxKey always
            // names the newest entry, which the dialog reads as the latest check.
            this.CheckPoints.CheckPointEntries.Add(CheckPoints.NewKey, cl_obmenoCheckPoint);
        }
        /// <summary>
        /// Same as Add, then writes the file at once so a check or postponement survives the
        /// program closing.
        /// </summary>
        public void AddAndSave(CL_obmenoCheckPoint cl_obmenoCheckPoint)
        {
            this.CheckPoints.CheckPointEntries.Add(CheckPoints.NewKey, cl_obmenoCheckPoint);
            Save();
        }
        /// <summary>
        /// Festpunkte speichern
        /// </summary>
        public Boolean SerializeXML()
        {
            return Cl_XmlSerDeser<CL_obmenoCheckPoints>.SerializeXmlFile(this.m_csFullFileName, this);
        }

        /// <summary>
        /// Festpunkte speichern
        /// </summary>
        /// <param name="filename">String - Volle Path</param>
        public Boolean SerializeXML(String filename)
        {
            return Cl_XmlSerDeser<CL_obmenoCheckPoints>.SerializeXmlFile(filename, this);
        }

        public void Save()
        {
            // With no file name set, saving does nothing, so entries added then stay in memory
            // only.
            if (!string.IsNullOrWhiteSpace(m_csFullFileName))
            {
                this.SerializeXML(m_csFullFileName);
            }
        }
    }

    /// <summary>
    /// One fixed-point check: the reference coordinate, the measurement and their deviations, or an
    /// entry with IsMeasure false for a postponed check.
    /// </summary>
    public class CL_obmenoCheckPoint
    {
        /// <summary>
        /// Referenzpunkt - Ist Koordinate im PunktBuch
        /// </summary>
        /// <value>The reference point.</value>
        public aldenor.GEO.Point3D ReferencePoint { get; set; }

        /// <summary>
        /// Messung
        /// </summary>
        /// <value>The meassur point.</value>
        public CL_obmenoPoint MeassurPoint { get; set; }

        /// <summary>
        /// Der Name im PunktBuch
        /// </summary>
        /// <value>The name of the reference point.</value>
        public String ReferencePointID { get; set; }

        /// <summary>
        /// Delat X
        /// </summary>
        /// <value>D x.</value>
        public Double dX { get; set; }
        /// <summary>
        /// Delat Y
        /// </summary>
        /// <value>D y.</value>
        public Double dY { get; set; }

        /// <summary>
        /// Delat Z
        /// </summary>
        /// <value>D z.</value>
        public Double dZ { get; set; }

        /// <summary>
        /// Tablet-Zeit
        /// </summary>
        /// <value>The P c_ time.</value>
        public DateTime PC_Time { get; set; }

        /// <summary>
        /// GPS-Zeit UTC
        /// </summary>
        /// <value>The U T c_ time.</value>
        public DateTime UTC_Time { get; set; }

        /// <summary>
        /// Wurde der Punkt gemessen
        /// </summary>
        /// <value>The is measure.</value>
        public Boolean IsMeasure { get; set; }

        /// <summary>
        /// Deviations start at 99.9 m so an entry without a measurement never looks like a good
        /// check.
        /// </summary>
        public CL_obmenoCheckPoint()
        {
            ReferencePoint = new Point3D();
            MeassurPoint = new obmeno.PaL.CL_obmenoPoint();
            ReferencePointID = String.Empty;
            dX = 99.9d;
            dY = 99.9d;
            dZ = 99.9d;
            // Both times default to local now, so a postponement entry still carries the day it
            // was made.
            PC_Time = DateTime.Now;
            UTC_Time = DateTime.Now;
            IsMeasure = false;
        }
    }

    /// <summary>
    /// Festpunktprotokoll und -einträge im XML-Format
    /// </summary>
    public class CL_obmenoCheckPointContainer
    {
        #region --- Attributes ---

        /// <summary>
        /// MaxKey is serialized with the dictionary; after loading, NewKey continues from the
        /// stored value rather than from the entries.
        /// </summary>
        Int32 m_nMaxKey = 0;
        SerializableDictionary<Int32, CL_obmenoCheckPoint> m_CheckPointContainer = new SerializableDictionary<Int32, CL_obmenoCheckPoint>();

        #endregion

        #region --- Constructors ---

        public CL_obmenoCheckPointContainer()
        {
        }

        #endregion

        #region --- Properties ---

        /// <summary>
        /// Einträge im Festpunktprotokoll
        /// </summary>
        public SerializableDictionary<Int32, CL_obmenoCheckPoint> CheckPointEntries
        {
            get { return m_CheckPointContainer; }
            set { m_CheckPointContainer = value; }
        }

        /// <summary>
        /// Max. Key in Festpunktprotokoll
        /// </summary>
        public Int32 MaxKey
        {
            get { return m_nMaxKey; }
            set { m_nMaxKey = value; }
        }

        /// <summary>
        /// Neuen Key in Festpunktprotokoll
        /// </summary>
        public Int32 NewKey
        {
            // Reading this property changes state: each read uses up a key, so read it once per
            // new entry.
            get
            {
                return ++m_nMaxKey;
            }
        }

        #endregion

        #region --- Methods ---

        /// <summary>
        /// Festpunkt zu einem Key abholen
        /// </summary>
        /// <param name="nKey">Int32 - Key im Festpunktprotokoll</param>
        /// <returns>CL_obmenoCheckPoint - Festpunkt-Eintrag in Festpunktprotokoll</returns>
        public CL_obmenoCheckPoint GetValue(Int32 nKey)
        {
            // Zur besseren Übersicht über die Struktur, hier eine Schritt-für-Schritt-Lösung
            foreach (KeyValuePair<Int32, CL_obmenoCheckPoint> item in this.m_CheckPointContainer)
            {
                // A missing key returns null instead of throwing as the dictionary indexer would.
                if (item.Key.Equals(nKey)) return item.Value;
            }
            return null;
        }

        /// <summary>
        /// Festpunkt an einen Key auf eine neue Position speichern
        /// </summary>
        /// <param name="nKey">Int32 - Key im Festpunktprotokoll</param>
        /// <param name="clCheckPointEntry">CL_obmenoCheckPoint - Festpunkt-Eintrag in Festpunktprotokoll</param>
        public void SetValue(Int32 nKey, CL_obmenoCheckPoint clCheckPointEntry)
        {
            // Overwrites an existing key and leaves MaxKey unchanged, so a key set above MaxKey
            // can later collide with NewKey.
            this.m_CheckPointContainer[nKey] = clCheckPointEntry;
        }
        #endregion
    }

}
