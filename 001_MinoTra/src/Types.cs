using System.ComponentModel;
using System.Xml.Serialization;

namespace MinoTra
{
    /// <summary>
    /// Kind of transformation a loc file holds or a new one is created as.
    /// </summary>
    public enum eLocType
    {
        none,
        local,
        utmWithZone,
        utmWithoutZone,
        helmert4,
        helmert7,
        transGK
    }

    /// <summary>
    /// Height system of a loc file. Util.ToStringValue reads the Description of each member.
    /// </summary>
    public enum eHeightMode
    {
        [Description("GNSS")]
        GNSS,
        [Description("Local")]
        Local,
        [Description("GCG2016")]
        GCG2016,
        [Description("None")]
        None
    }

    /// <summary>
    /// Form of the latitude/longitude values handed in. Only degreeMinutes (packed DDMM.mmm) is
    /// converted; every other format is read as decimal degrees.
    /// </summary>
    public enum eAngleFormat
    {
        decimalDegree,
        degreeMinutes,
        degreeMinutesSeconds,
        Grad_Centesimal,
        Deg
    }

    public enum eDatum
    {
        WGS84
    }

    public enum eHemisphere
    {
        north,
        south
    }

    public enum ePointType
    {
        NichtBekannt
    }

    /// <summary>
    /// Attributes of one localisation point; the names become the "name" attributes of LocEntry.
    /// </summary>
    public enum ePointAttributes
    {
        Latitude,
        Longitude,
        Altitude,
        X,
        Y,
        Z
    }

    public interface ITransformation
    {
        bool Initialize(string path);
        eLocType GetLocType();
        sLocal WGS84ToLocal(sWGS84 GGApoint, eAngleFormat format);
        sWGS84 LocalToWGS84(sLocal point);
    }

    public struct sWGS84
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    public struct sLocal
    {
        public double X;
        public double Y;
        public double Z;
    }

    public struct sLatLon
    {
        public double Latitude;
        public double Longitude;
        public double Convergence;
        public double Scale;
    }

    public struct sDegreeMinutes
    {
        public int degree;
        public double minutes;
    }

    public struct sDegreeMinutesSeconds
    {
        public int degree;
        public int minutes;
        public double seconds;
    }

    /// <summary>
    /// One angle in all three formats, filled by Transformation.AngleInAllFormats.
    /// </summary>
    public struct sAngle
    {
        public double DecimalDegree;
        public sDegreeMinutes DegreeMinutes;
        public sDegreeMinutesSeconds DegreeMinutesSeconds;
    }

    public struct sPlaneParameter
    {
    }

    /// <summary>
    /// Plain 2D point; a struct, so it compares by value as a dictionary key.
    /// </summary>
    public struct PointDouble
    {
        public double X;
        public double Y;
    }

    public struct PointDoubleBL
    {
        public double B;
        public double L;
    }

    public struct PointDoubleEN
    {
        public double E;
        public double N;
    }

    public struct TransPoint3D
    {
        public double X;
        public double Y;
        public double Z;
    }

    /// <summary>
    /// One geoid grid point: x latitude, y longitude, u undulation.
    /// </summary>
    public struct Point3DUndul
    {
        [XmlAttribute("x")]
        public double x;
        [XmlAttribute("y")]
        public double y;
        [XmlAttribute("u")]
        public double u;
    }

    /// <summary>
    /// One grid cell by its corners; x grows to the right (BL to BR), y to the top (BL to TL).
    /// </summary>
    public class Cell
    {
        public Point3DUndul BL;
        public Point3DUndul BR;
        public Point3DUndul TR;
        public Point3DUndul TL;

        public Cell()
        {
        }

        public Cell(Point3DUndul bl, Point3DUndul br, Point3DUndul tr, Point3DUndul tl)
        {
            BL = bl;
            BR = br;
            TR = tr;
            TL = tl;
        }

        public Cell Clone()
        {
            return new Cell(BL, BR, TR, TL);
        }

        public bool Contains(double lat, double lon)
        {
            return lat >= BL.x && lat <= TR.x && lon >= BL.y && lon <= TR.y;
        }
    }

    public struct p4
    {
        public double X0;
        public double Y0;
        public double A;
        public double O;
    }

    public struct p7
    {
        public double dX;
        public double dY;
        public double dZ;
        public double Rot_X;
        public double Rot_Y;
        public double Rot_Z;
        public double m;
    }
}
