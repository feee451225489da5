using System;
using System.IO;

namespace MinoTra
{
    /// <summary>
    /// State of the loaded transformation. Every class makes its own clGlobal, so the tables,
    /// type and height are kept in static fields that all instances share: a table loaded
    /// through one instance is seen by all others (grid, geoid, Helmert, Nirwana).
    /// </summary>
    public class clGlobal
    {
        private static OBMENO_xml m_transformationTable;
        private static OBMENO_7H_xml m_transformationTable7H;
        private static OBMENO_TD_xml m_transformationTableTD;
        private static eLocType m_locType = eLocType.none;
        private static KarneyVeness m_kv;
        private static double m_ellHeight;

        public OBMENO_xml TransformationTable { get => m_transformationTable; set => m_transformationTable = value; }
        public OBMENO_7H_xml TransformationTable7H { get => m_transformationTable7H; set => m_transformationTable7H = value; }
        public OBMENO_TD_xml TransformationTableTD { get => m_transformationTableTD; set => m_transformationTableTD = value; }
        public eLocType LocType { get => m_locType; set => m_locType = value; }
        public KarneyVeness KV { get => m_kv; set => m_kv = value; }
        public double EllHeight { get => m_ellHeight; set => m_ellHeight = value; }

        /// <summary>
        /// Reads the loc file into the table of its type and makes that type the current one.
        /// Returns false for a type without table or a file that does not read.
        /// </summary>
        public bool Deserialize(string path, eLocType locType)
        {
            try
            {
                switch (locType)
                {
                    case eLocType.local:
                    case eLocType.utmWithZone:
                    case eLocType.utmWithoutZone:
                    case eLocType.helmert4:
                        TransformationTable = LocSerialize.DeSerializeFromXML(path);
                        break;
                    case eLocType.helmert7:
                        TransformationTable7H = LocSerialize7H.DeSerializeFromXML(path);
                        break;
                    case eLocType.transGK:
                        TransformationTableTD = LocSerializeTD.DeSerializeFromXML(path);
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            LocType = locType;
            return true;
        }

        /// <summary>
        /// Checks that the folder of path exists and gives in newPath the file name with the
        /// extension ext (appended when path does not end with it). On failure msg names the
        /// height mode and the folder.
        /// </summary>
        public static bool CheckPath(string path, ref string newPath, string heightModeText, string ext, out string msg)
        {
            msg = string.Empty;
            if (string.IsNullOrEmpty(path))
            {
                msg = "Loc (" + heightModeText + "): no path given";
                return false;
            }
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                msg = "Loc (" + heightModeText + "): folder " + dir + " not found";
                return false;
            }
            newPath = path.EndsWith("." + ext, StringComparison.OrdinalIgnoreCase) ? path : path + "." + ext;
            return true;
        }

        /// <summary>
        /// Packed DDMM.mmm to decimal degrees for both components. Example: 4830.0 gives 48.5.
        /// </summary>
        public PointDouble DegMin2Decimal(PointDouble point2d)
        {
            return new PointDouble { X = DegMin2Decimal(point2d.X), Y = DegMin2Decimal(point2d.Y) };
        }

        private static double DegMin2Decimal(double angle)
        {
            double d = Math.Floor(angle / 100);
            return d + (angle - 100 * d) / 60;
        }

        public int GetZone(sWGS84 point)
        {
            return KarneyVeness.GetZoneKV(point.Latitude, point.Longitude);
        }

        /// <summary>
        /// Height offset of the loaded table: the transfer-service offset for transGK, else the
        /// tilted plane Vtranslation + E1·(x−COG_X) + E2·(y−COG_Y).
        /// </summary>
        public double GetVtranslation(double x, double y)
        {
            if (LocType == eLocType.transGK)
                return TransformationTableTD.Vtranslation;

            return TransformationTable.Vtranslation + TransformationTable.E1 * (x - TransformationTable.COG_X) + TransformationTable.E2 * (y - TransformationTable.COG_Y);
        }
    }

    /// <summary>
    /// Finds the kind of a loc file from its content.
    /// </summary>
    public static class XmlIo
    {
        /// <summary>
        /// The root element gives the file kind (OBMENO_xml, OBMENO_7H_xml, OBMENO_TD_xml). An
        /// OBMENO_xml with fitted Helmert parameters is helmert4; one with the neutral parameters
        /// of a created loc is utmWithZone when it shows the zone, local when it keeps a
        /// projection scale and utmWithoutZone otherwise.
        /// </summary>
        public static eLocType DetermineLocType(string path)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(path);
            switch (doc.DocumentElement.Name)
            {
                case "OBMENO_TD_xml":
                    return eLocType.transGK;
                case "OBMENO_7H_xml":
                    return eLocType.helmert7;
                case "OBMENO_xml":
                    OBMENO_xml table = LocSerialize.DeSerializeFromXML(path);
                    if (table.Helmert_A != 1 || table.Helmert_O != 0 || table.Helmert_X0 != 0 || table.Helmert_Y0 != 0)
                        return eLocType.helmert4;
                    if (table.ShowZone)
                        return eLocType.utmWithZone;
                    return table.MassstabProjektion != 1 ? eLocType.local : eLocType.utmWithoutZone;
                default:
                    return eLocType.none;
            }
        }
    }
}
