/*
 * Holds the parameter records for several coordinate transformations as XML-serializable classes:
 * a projection and four-parameter record with a point list, a seven-parameter record with grid
 * points, and a height-offset-only record, each with its own static writer and reader.
 * clTransdienst turns GNSS positions into local ones using only a height offset. Transformation is
 * the entry point: an Initialize overload either writes a new parameter file or loads an existing
 * one, filling the shared Global state and setting up the component that matches the file's loc
 * type. WGS84ToLocal_TD and LocalToWGS84 then dispatch on Global.LocType. While that is still
 * none, the conversions return zero points.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
#region Crypto & Hash
using System.Security.Cryptography;

using MathNet.Numerics;

#endregion
#endregion

namespace MinoTra
{
	#region LocXMLIO
	/// <summary>
	/// XmlSerializer builds instances through the public parameterless constructor and writes every
	/// public property as an XML attribute, except table, which becomes a child element list. The
	/// private MAX_TABLE_DIM and cultInfo are not written.
	/// </summary>
	public class OBMENO_xml
	{
		private const int MAX_TABLE_DIM = 1;
		private string m_dateTime;
		private int m_zone;
		private double m_squFirstNumericExcentrity;
		private double m_scaleMiddleMeridian;
		private double m_semiMajorAxis;
		private double m_helmert_A;
		private double m_helmert_O;
		private double m_helmert_X0;
		private double m_helmert_Y0;
		private double m_helmert_Massstab;
		private double m_helmert_Vtranslation;
		private double m_stdAbw;
		private double m_rotation;
		private double m_massstab;
		private double m_MerConv;
		private double m_cog_x;
		private double m_cog_y;
		private double m_e1;
		private double m_e2;
		private bool m_showZone;
		/// <summary>
		/// Starts as an empty list so the one-argument constructor can add to it. The table setter
		/// can still replace it, including with null.
		/// </summary>
		private List<LocPoints> m_locAll = new List<LocPoints>();
		private eHeightMode m_eHeightMode = eHeightMode.GNSS;
		CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

		public OBMENO_xml()
		{ }

		/// <summary>
		/// Wraps a single LocPoints entry as the initial content of the table list.
		/// </summary>
		public OBMENO_xml(LocPoints lps)
		{
			m_locAll.Add(lps);
		}

		/// <summary>
		/// Kept as a plain string, so reading a file never parses a date and any text is accepted.
		/// </summary>
		[XmlAttribute("DateTime")]
		public string DateTime
		{
			get { return m_dateTime; }
			set { m_dateTime = value; }
		}

		[XmlAttribute("Zone")]
		public int Zone
		{
			get { return m_zone; }
			set { m_zone = value; }
		}

		[XmlAttribute("SquareOfFirstNumericExcentrity")]
		public double SquFirstNumericExcentrity
		{
			get { return m_squFirstNumericExcentrity; }
			set { m_squFirstNumericExcentrity = value; }
		}

		[XmlAttribute("ScaleOfMiddleMeridian")]
		public double ScaleMiddleMeridian
		{
			get { return m_scaleMiddleMeridian; }
			set { m_scaleMiddleMeridian = value; }
		}

		[XmlAttribute("SemiMajorAxis")]
		public double SemiMajorAxis
		{
			get { return m_semiMajorAxis; }
			set { m_semiMajorAxis = value; }
		}

		[XmlAttribute("Helmert_A")]
		public double Helmert_A
		{
			get { return m_helmert_A; }
			set { m_helmert_A = value; }
		}

		[XmlAttribute("Helmert_O")]
		public double Helmert_O
		{
			get { return m_helmert_O; }
			set { m_helmert_O = value; }
		}

		[XmlAttribute("Helmert_X0")]
		public double Helmert_X0
		{
			get { return m_helmert_X0; }
			set { m_helmert_X0 = value; }
		}

		[XmlAttribute("Helmert_Y0")]
		public double Helmert_Y0
		{
			get { return m_helmert_Y0; }
			set { m_helmert_Y0 = value; }
		}

		[XmlAttribute("Helmert_Massstab")]
		public double Helmert_Massstab
		{
			get { return m_helmert_Massstab; }
			set { m_helmert_Massstab = value; }
		}

		[XmlAttribute("MassstabProjektion")]
		public double MassstabProjektion
		{
			get { return m_massstab; }
			set { m_massstab = value; }
		}

		[XmlAttribute("Vtranslation")]
		public double Vtranslation
		{
			get { return m_helmert_Vtranslation; }
			set { m_helmert_Vtranslation = value; }
		}

		[XmlAttribute("StdAbweichung")]
		public double StdAbweichung
		{
			get { return m_stdAbw; }
			set { m_stdAbw = value; }
		}

		[XmlAttribute("Rotation")]
		public double Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		[XmlAttribute("MeridianKonvergenz")]
		public double MeridianKonvergenz
		{
			get { return m_MerConv; }
			set { m_MerConv = value; }
		}

		[XmlAttribute("ShowZone")]
		public bool ShowZone
		{
			get { return m_showZone; }
			set { m_showZone = value; }
		}

		/// <summary>
		/// COG_X, COG_Y, E1 and E2 feed Transformation.GetVtranslation, which tilts the constant
		/// Vtranslation around this point.
		/// </summary>
		[XmlAttribute("COG_X")]
		public double COG_X
		{
			get { return m_cog_x; }
			set { m_cog_x = value; }
		}
		[XmlAttribute("COG_Y")]
		public double COG_Y
		{
			get { return m_cog_y; }
			set { m_cog_y = value; }
		}

		[XmlAttribute("E1")]
		public double E1
		{
			get { return m_e1; }
			set { m_e1 = value; }
		}
		[XmlAttribute("E2")]
		public double E2
		{
			get { return m_e2; }
			set { m_e2 = value; }
		}

		[XmlAttribute("HeightMode")]
		public eHeightMode HeightMode
		{
			get { return m_eHeightMode; }
			set { m_eHeightMode = value; }
		}

		/// <summary>
		/// Has no XmlAttribute, so it serializes as nested elements named after the property.
		/// Renaming it changes the file format.
		/// </summary>
		public List<LocPoints> table
		{
			get { return m_locAll; }
			set { m_locAll = value; }
		}
	}

	/// <summary>
	/// Writes and reads OBMENO_xml files. The writer and reader are closed only on success, so an
	/// exception leaves the file handle open until finalization.
	/// </summary>
	public static class LocSerialize
	{
		/// <summary>
		/// StreamWriter(path) creates the file or overwrites an existing one at that path.
		/// </summary>
		public static void SerializeToXML(OBMENO_xml table, string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_xml));
			TextWriter myWriter = new StreamWriter(path);
			serializer.Serialize(myWriter, table);
			myWriter.Close();
		}

		public static OBMENO_xml DeSerializeFromXML(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_xml));
			TextReader myReader = new StreamReader(path);
			// Throws InvalidOperationException when the XML does not match OBMENO_xml.
			// Attributes that are missing keep the field defaults, for example HeightMode stays
			// GNSS.
			OBMENO_xml table = (OBMENO_xml)serializer.Deserialize(myReader);
			myReader.Close();
			return table;

		}
	}

	/// <summary>
	/// Record for the seven-parameter case. Its grid points are written as an element list and the
	/// scalars as attributes.
	/// </summary>
	public class OBMENO_7H_xml
	{
		private const int MAX_TABLE_DIM = 1;
		private string m_dateTime;
		private double m_squFirstNumericExcentrity;
		private double m_referenceMeridian;
		private double m_scaleMiddleMeridian;
		private double m_semiMajorAxis80;
		private double m_semiMinorAxis80;
		private double m_semiMajorAxisGK;
		private double m_semiMinorAxisGK;
		private int m_zone;
		private double m_helmert_dX;
		private double m_helmert_dY;
		private double m_helmert_dZ;
		private double m_helmert_RotX;
		private double m_helmert_RotY;
		private double m_helmert_RotZ;
		private double m_helmert_ScaleFactor;
		private double m_stdAbw;
		private double m_rotation;
		private double m_massstab;
		private double m_MerConv;
		private double m_distXmean;
		private double m_distYmean;

		/// <summary>
		/// Not marked with XmlAttribute, so XmlSerializer writes it as nested elements.
		/// </summary>
		List<Point3DUndul> m_GridPoints = new List<Point3DUndul>();
		CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

		public OBMENO_7H_xml()
		{
		}

		/// <summary>
		/// The arguments map in order h1..h7 to dX, dY, dZ, RotX, RotY, RotZ and scale factor,
		/// which is the order Transformation.Initialize uses when it reads them back. This
		/// constructor also presets the eccentricity and middle-meridian scale. The parameterless
		/// one leaves both at 0, so a file that lacks those attributes reads them as 0.
		/// </summary>
		public OBMENO_7H_xml(Double h1, Double h2, Double h3, Double h4, Double h5, Double h6, Double h7)
		{
			m_helmert_dX = h1;
			m_helmert_dY = h2;
			m_helmert_dZ = h3;
			m_helmert_RotX = h4;
			m_helmert_RotY = h5;
			m_helmert_RotZ = h6;
			m_helmert_ScaleFactor = h7;
			m_squFirstNumericExcentrity = 0.00672267;
			m_scaleMiddleMeridian = 0.9996;
		}



		[XmlAttribute("DateTime")]
		public string DateTime
		{
			get { return m_dateTime; }
			set { m_dateTime = value; }
		}

		[XmlAttribute("Zone")]
		public int Zone
		{
			get { return m_zone; }
			set { m_zone = value; }
		}

		[XmlAttribute("SquareOfFirstNumericExcentrity")]
		public double SquFirstNumericExcentrity
		{
			get { return m_squFirstNumericExcentrity; }
			set { m_squFirstNumericExcentrity = value; }
		}

		[XmlAttribute("ReferenceMeridian")]
		public double ReferenceMeridian
		{
			get { return m_referenceMeridian; }
			set { m_referenceMeridian = value; }
		}

		[XmlAttribute("ScaleOfMiddleMeridian")]
		public double ScaleMiddleMeridian
		{
			get { return m_scaleMiddleMeridian; }
			set { m_scaleMiddleMeridian = value; }
		}

		[XmlAttribute("SemiMajorAxis80")]
		public double SemiMajorAxis80
		{
			get { return m_semiMajorAxis80; }
			set { m_semiMajorAxis80 = value; }
		}

		[XmlAttribute("SemiMinorAxis80")]
		public double SemiMinorAxis80
		{
			get { return m_semiMinorAxis80; }
			set { m_semiMinorAxis80 = value; }
		}

		[XmlAttribute("SemiMajorAxisGK")]
		public double SemiMajorAxisGK
		{
			get { return m_semiMajorAxisGK; }
			set { m_semiMajorAxisGK = value; }
		}

		[XmlAttribute("SemiMinorAxisGK")]
		public double SemiMinorAxisGK
		{
			get { return m_semiMinorAxisGK; }
			set { m_semiMinorAxisGK = value; }
		}

		[XmlAttribute("Helmert_dX")]
		public double Helmert_dX
		{
			get { return m_helmert_dX; }
			set { m_helmert_dX = value; }
		}

		[XmlAttribute("Helmert_dY")]
		public double Helmert_dY
		{
			get { return m_helmert_dY; }
			set { m_helmert_dY = value; }
		}

		[XmlAttribute("Helmert_dZ")]
		public double Helmert_dZ
		{
			get { return m_helmert_dZ; }
			set { m_helmert_dZ = value; }
		}

		[XmlAttribute("Helmert_RotX")]
		public double Helmert_RotX
		{
			get { return m_helmert_RotX; }
			set { m_helmert_RotX = value; }
		}

		[XmlAttribute("Helmert_RotY")]
		public double Helmert_RotY
		{
			get { return m_helmert_RotY; }
			set { m_helmert_RotY = value; }
		}

		[XmlAttribute("Helmert_RotZ")]
		public double Helmert_RotZ
		{
			get { return m_helmert_RotZ; }
			set { m_helmert_RotZ = value; }
		}

		[XmlAttribute("Helmert_ScaleFactor")]
		public double Helmert_ScaleFactor
		{
			get { return m_helmert_ScaleFactor; }
			set { m_helmert_ScaleFactor = value; }
		}

		[XmlAttribute("MassstabProjektion")]
		public double MassstabProjektion
		{
			get { return m_massstab; }
			set { m_massstab = value; }
		}


		[XmlAttribute("StdAbweichung")]
		public double StdAbweichung
		{
			get { return m_stdAbw; }
			set { m_stdAbw = value; }
		}

		[XmlAttribute("Rotation")]
		public double Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		[XmlAttribute("MeridianKonvergenz")]
		public double MeridianKonvergenz
		{
			get { return m_MerConv; }
			set { m_MerConv = value; }
		}

		[XmlAttribute("DistXmean")]
		public double DistXmean
		{
			get { return m_distXmean; }
			set { m_distXmean = value; }
		}

		[XmlAttribute("DistYmean")]
		public double DistYmean
		{
			get { return m_distYmean; }
			set { m_distYmean = value; }
		}

		public List<Point3DUndul> GridPoints
		{
			get { return m_GridPoints; }
			set { m_GridPoints = value; }
		}
	}

	/// <summary>
	/// Same pattern as LocSerialize, for OBMENO_7H_xml files.
	/// </summary>
	public static class LocSerialize7H
	{
		public static void SerializeToXML(OBMENO_7H_xml table, string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_7H_xml));
			TextWriter myWriter = new StreamWriter(path);
			serializer.Serialize(myWriter, table);
			myWriter.Close();
		}

		public static OBMENO_7H_xml DeSerializeFromXML(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_7H_xml));
			TextReader myReader = new StreamReader(path);
			OBMENO_7H_xml table = (OBMENO_7H_xml)serializer.Deserialize(myReader);
			myReader.Close();
			return table;

		}
	}

	/// <summary>
	/// Record for the height-offset-only transformation: a timestamp, the offset, its standard
	/// deviation and the height mode.
	/// </summary>
	public class OBMENO_TD_xml
	{
		string m_dateTime;
		double m_stdAbw;
		double m_vTranslation = 0;
		eHeightMode m_eHeightMode = eHeightMode.GNSS;
		CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;


		public OBMENO_TD_xml()
		{
			// ToString without a format provider uses the current culture, so the month
			// abbreviation depends on the machine's culture. During deserialization this stamp is
			// overwritten when the file has a DateTime attribute.
			m_dateTime = System.DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the timestamp is set before the
		/// offset.
		/// </summary>
		public OBMENO_TD_xml(double vTrans) : this()
		{
			m_vTranslation = vTrans;
		}

		[XmlAttribute("DateTime")]
		public string DateTime
		{
			get { return m_dateTime; }
			set { m_dateTime = value; }
		}

		[XmlAttribute("Vtranslation")]
		public double Vtranslation
		{
			get { return m_vTranslation; }
			set { m_vTranslation = value; }
		}

		[XmlAttribute("StdAbweichung")]
		public double StdAbweichung
		{
			get { return m_stdAbw; }
			set { m_stdAbw = value; }
		}

		[XmlAttribute("HeightMode")]
		public eHeightMode HeightMode
		{
			get { return m_eHeightMode; }
			set { m_eHeightMode = value; }
		}
	}



	/// <summary>
	/// Same pattern as LocSerialize, for OBMENO_TD_xml files.
	/// </summary>
	public static class LocSerializeTD
	{
		public static void SerializeToXML(OBMENO_TD_xml table, string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_TD_xml));
			TextWriter myWriter = new StreamWriter(path);
			serializer.Serialize(myWriter, table);
			myWriter.Close();
		}

		public static OBMENO_TD_xml DeSerializeFromXML(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OBMENO_TD_xml));
			TextReader myReader = new StreamReader(path);
			OBMENO_TD_xml table = (OBMENO_TD_xml)serializer.Deserialize(myReader);
			myReader.Close();
			return table;
		}
	}
	#endregion LocXMLIO

	#region TransDienst GK
	/// <summary>
	/// Converts between GNSS and local positions by changing only the height. Latitude and
	/// longitude pass through unchanged. It reads the height mode and table from the clGlobal it
	/// holds.
	/// </summary>
	public class clTransdienst
	{
		private clGlobal Global = new clGlobal();

		public void Init(clGlobal _Global)
		{
			// Replaces the private default clGlobal with the shared one, so the TD table loaded by
			// Transformation.Initialize is the one read here.
			this.Global = _Global;
		}

		public sLocal ConvertToLocal(sWGS84 GGApoint, sWGS84 GMPpoint, eAngleFormat format)
		{
			// Horizontal position comes from the GMP point, converted from degree-minutes when
			// format asks for it. The GGA point supplies the height and the position at which the
			// offset is evaluated.
			PointDouble point2d = (format == eAngleFormat.degreeMinutes) ? Global.DegMin2Decimal(new PointDouble() { X = GMPpoint.Latitude, Y = GMPpoint.Longitude }) : new PointDouble() { X = GMPpoint.Latitude, Y = GMPpoint.Longitude };
			sLocal pointLocal = new sLocal() { X = point2d.X, Y = point2d.Y, Z = GMPpoint.Altitude };

			// Local: GGA altitude minus the offset, for example 350 - 48 = 302. GNSS: GGA altitude
			// unchanged. Any other mode: GMP altitude minus the offset taken at the GGA position.
			switch (Global.TransformationTableTD.HeightMode)
			{
				case eHeightMode.Local:
					pointLocal.Z = GGApoint.Altitude - Global.GetVtranslation(GGApoint.Latitude, GGApoint.Longitude);
					break;
				case eHeightMode.GNSS:
					pointLocal.Z = GGApoint.Altitude;
					break;
				default:
					pointLocal.Z -= Global.GetVtranslation(GGApoint.Latitude, GGApoint.Longitude);
					break;
			}
			return pointLocal;
		}

		/// <summary>
		/// Passes X and Y through as latitude and longitude. A height of exactly zero is treated as
		/// "no height" and is not adjusted by the offset.
		/// </summary>
		public sWGS84 ConvertToWGS84(sLocal point)
		{
			sWGS84 pointWGS84 = new sWGS84()
			{
				Latitude = point.X,
				Longitude = point.Y,
				Altitude = point.Z
			};
			// In non-GNSS modes this adds the offset back at X,Y, undoing the subtraction in
			// ConvertToLocal, for example 302 + 48 = 350. A Z of exactly 0 is left at 0.
			if (point.Z != 0 && Global.TransformationTableTD.HeightMode != eHeightMode.GNSS) pointWGS84.Altitude += Global.GetVtranslation(point.X, point.Y);
			return pointWGS84;
		}

		/// <summary>
		/// clGlobal.CheckPath decides whether locPath is usable and may hand back a different path
		/// through its ref argument. On false, msg carries its reason. On true, the TD table in
		/// Global is rebuilt and written. A write exception returns false with the exception
		/// message, and the table in Global stays replaced.
		/// </summary>
		public bool CreateLoc(double vTranslation, double stdDev, ref string locPath, eHeightMode heightMode, out string msg)
		{
			// ToStringValue reads the Description attribute of heightMode, so every eHeightMode
			// value passed here needs one, or Util throws.
			bool check = clGlobal.CheckPath(locPath, ref locPath, heightMode.ToStringValue(), "loc_trans", out msg);
			switch (check)
			{
				case (false):
					// something wrong
					return false;
				case (true):
					CreateTdStructure(vTranslation, stdDev, heightMode);
					try
					{
						LocSerializeTD.SerializeToXML(Global.TransformationTableTD, locPath);
					}
					catch (Exception error)
					{
						msg = error.Message;
						return false;
					}
					return true;

			}
			return true;
		}

		/// <summary>
		/// Replaces the TD table in Global outright, so earlier settings are lost. The DateTime set
		/// here overwrites the constructor's stamp with the same format.
		/// </summary>
		private void CreateTdStructure(double vTranslation, double stdDev, eHeightMode heightMode)
		{
			Global.TransformationTableTD = new OBMENO_TD_xml();
			Global.TransformationTableTD.DateTime = System.DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");
			Global.TransformationTableTD.Vtranslation = vTranslation;
			Global.TransformationTableTD.StdAbweichung = stdDev;
			Global.TransformationTableTD.HeightMode = heightMode;
		}
	}
	#endregion TransDienst GK

	#region ManagedDLL-Transformations GGA -> LOC
	/// <summary>
	/// Facade that owns one component per loc type. Helmert4 and Helmert7 each carry their own
	/// Global, separate from the facade's Global. Initialize(path) loads the same file into both,
	/// while GetMeridianConvergence, GetRotation and GetVtranslation read the facade's copy.
	/// </summary>
	public class Transformation : ITransformation
	{
		internal clGlobal Global = new clGlobal();
		internal eLocType LocType = eLocType.none;
		internal clNirwana Nirwana = new clNirwana();
		internal clUtm UTM = new clUtm();
		internal clTransdienst TransDienst = new clTransdienst();
		internal clHelmert4 Helmert4 = new clHelmert4();
		internal clHelmert7 Helmert7 = new clHelmert7();
		internal clGridAll GridAll = new clGridAll();
		internal clReverseTransformation ReverseTransformation = new clReverseTransformation();

		public Transformation()
		{
			// The loc type starts as none, so WGS84ToLocal_TD and LocalToWGS84 return zero points
			// until initialization sets it.
			this.Global.KV = new KarneyVeness();
			this.Global.LocType = eLocType.none;
		}

		public Transformation(eLocType locType, int zone, bool respectScale, double vTranslation, double stdDev, sWGS84 point, sPlaneParameter planeParameter, ref string locPath, eAngleFormat format) : this()
		{
			// Runs the file-creating overload, which then uses GNSS as the height mode. Its bool
			// result is not passed back to the caller.
			this.Initialize(locType, zone, vTranslation, stdDev, point, ref locPath, format);
		}

		/// <summary>
		/// A missing file throws FileNotFoundException from here. Any other failure makes
		/// Initialize return false, and this constructor does not report that.
		/// </summary>
		public Transformation(string path) : this()
		{
			this.Initialize(path);
		}

		public bool Initialize(eLocType locType, int zone, double vTranslation, double stdDev, sWGS84 point, ref string locPath, eAngleFormat format, eHeightMode heightMode)
		{
			// GNSS mode ignores the offset in clTransdienst.ConvertToLocal, so a nonzero offset
			// forces Local mode. For example, GNSS with vTranslation 0.5 becomes Local.
			if (heightMode == eHeightMode.GNSS && vTranslation != 0)
			{
				heightMode = eHeightMode.Local;
			}

			string msg = string.Empty;
			this.LocType = locType;
			// local passes true and both utm types pass false as Nirwana.CreateLoc's third
			// argument. transGK writes an offset-only file. helmert4, helmert7, none and unknown
			// values return false; the Helmert files are created by InitializeH4 and InitializeH7.
			switch (locType)
			{
				case eLocType.local:
					return Nirwana.CreateLoc(locType, zone, true, vTranslation, stdDev, point, ref locPath, format, heightMode, out msg);
				case eLocType.utmWithZone:
				case eLocType.utmWithoutZone:
					return Nirwana.CreateLoc(locType, zone, false, vTranslation, stdDev, point, ref locPath, format, heightMode, out msg);
				case eLocType.transGK:
					return TransDienst.CreateLoc(vTranslation, stdDev, ref locPath, heightMode, out msg);
				case eLocType.none:
					return false;
				default:
					return false;
			}
		}

		public bool Initialize(eLocType locType, int zone, double vTranslation, double stdDev, sWGS84 point, ref string locPath, eAngleFormat format)
		{
			return Initialize(locType, zone, vTranslation, stdDev, point, ref locPath, format, eHeightMode.GNSS);
		}

		public bool InitializeH4(int zone, double vTranslation, double stdDev, sWGS84 point, sPlaneParameter planeParameter, ref string locPath, eAngleFormat format)
		{
			string msg = string.Empty;

			// locPath is passed by ref, so any path the component settles on reaches the caller.
			return Helmert4.CreateLoc(zone, true, vTranslation, point, planeParameter, ref locPath);
		}

		public bool InitializeH7(int zone, double vTranslation, double stdDev, sWGS84 point, sPlaneParameter planeParameter, ref string locPath, eAngleFormat format)
		{
			string msg = string.Empty;
			
			// Same pattern as InitializeH4, writing through Helmert7.CreateLoc.
			return Helmert7.CreateLoc(zone, true, vTranslation, point, planeParameter, ref locPath);
		}

		/// <summary>
		/// Order matters: the loc type is read from the file, then the facade's Global is filled,
		/// then the matching component loads its own copy and is set up. Exceptions inside the try
		/// return false; only the missing-file check throws.
		/// </summary>
		public bool Initialize(string path)
		{
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("File " + path + " not found");
			}

			eLocType locType = eLocType.none;
			try
			{
				LocType = locType = XmlIo.DetermineLocType(path);
				bool success = Global.Deserialize(path, LocType);

				// Stops before any component is touched when the facade's Global could not be
				// loaded.
				if (!success) return false;

				switch (locType)
				{

					case eLocType.utmWithZone:
					case eLocType.utmWithoutZone:
					case eLocType.local:
					case eLocType.helmert4:
						Helmert4.Global.Deserialize(path, LocType);

						double radToDeg = 180.0 / Math.PI;
						// Central meridian in radians from the zone number: (zone - 30) * 6 - 3
						// degrees. For example, zone 32 gives 2 * 6 - 3 = 9 degrees, about 0.157
						// rad.
						double lop = (((Helmert4.Global.TransformationTable.Zone - 30) * 6) - 3) / radToDeg;
						UTM.InitProjection(lop, Helmert4.Global.TransformationTable.SquFirstNumericExcentrity, Helmert4.Global.TransformationTable.SemiMajorAxis, Helmert4.Global.TransformationTable.ScaleMiddleMeridian, Global);

						// The reverse transformation uses this same table, which LocalToWGS84
						// relies on for every type except transGK, helmert7 and none.
						this.ReverseTransformation.Init(Helmert4.Global.TransformationTable);
						break;

					case eLocType.helmert7:
						Helmert7.Global.Deserialize(path, LocType);
						// Reads the seven parameters back in the same order the OBMENO_7H_xml
						// constructor takes them, then sets up GridAll.
						Helmert7.InitHelmert7P(Helmert7.Global.TransformationTable7H.Helmert_dX, Helmert7.Global.TransformationTable7H.Helmert_dY, Helmert7.Global.TransformationTable7H.Helmert_dZ,
							Helmert7.Global.TransformationTable7H.Helmert_RotX, Helmert7.Global.TransformationTable7H.Helmert_RotY, Helmert7.Global.TransformationTable7H.Helmert_RotZ, Helmert7.Global.TransformationTable7H.Helmert_ScaleFactor);
						GridAll.Init();
						break;

					case eLocType.transGK:
						// TransDienst gets the facade's Global instead of its own, so it sees
						// whatever Global.Deserialize loaded above.
						TransDienst.Init(Global);
						break;
				}
				// Runs only for helmert4, after the projection setup in the switch. The utm and
				// local types share that setup but skip this step.
				if (locType == eLocType.helmert4) Helmert4.Init(Helmert4.Global.TransformationTable.Helmert_X0, Helmert4.Global.TransformationTable.Helmert_Y0, Helmert4.Global.TransformationTable.Helmert_A, Helmert4.Global.TransformationTable.Helmert_O);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public eLocType GetLocType()
		{
			return Global.LocType;
		}

		/// <summary>
		/// To Local Coordinates by using BLH
		/// </summary>
		/// <param name="GGApoint"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public sLocal WGS84ToLocal(sWGS84 GGApoint, eAngleFormat format)
		{
			// For transGK the GMP point is a freshly constructed sWGS84, so ConvertToLocal takes X
			// and Y from its default fields. Every other type ignores the GMP argument.
			return WGS84ToLocal_TD(GGApoint, new sWGS84() , format);
		}

		/// <summary>
		/// To Local Coordinates by using TransDienst
		/// </summary>
		/// <param name="GGApoint"></param>
		/// <param name="GMPpoint"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public sLocal WGS84ToLocal_TD(sWGS84 GGApoint, sWGS84 GMPpoint, eAngleFormat format)
		{
			// Returned unchanged for none or any loc type without a case.
			sLocal pointLocal = new sLocal() { X = 0, Y = 0, Z = 0 };
			switch (Global.LocType)
			{
				case eLocType.transGK:
					pointLocal = TransDienst.ConvertToLocal(GGApoint, GMPpoint, format);
					break;
				case eLocType.helmert4:
					pointLocal = Helmert4.ConvertToLocal(GGApoint, format);
					break;
				case eLocType.utmWithZone:
				case eLocType.utmWithoutZone:
				case eLocType.local:
					pointLocal = UTM.ConvertToLocal(GGApoint, format);
					break;
				case eLocType.helmert7:
					pointLocal = Helmert7.ConvertToLocal(GGApoint, format);
					break;
			}
			return pointLocal;
		}

		public sWGS84 LocalToWGS84(sLocal point)
		{
			// Returned as is for none and helmert7, which have no reverse path here.
			sWGS84 ggaPoint = new sWGS84()
			{
				Latitude = 0d,
				Longitude = 0d,
				Altitude = 0d
			};

			switch (Global.LocType)
			{
				case eLocType.transGK:
					ggaPoint = TransDienst.ConvertToWGS84(point);
					break;

				case eLocType.helmert7:
					break;

				case eLocType.none:
					break;

				case eLocType.utmWithZone:
					// In this mode X carries the zone number times 1,000,000. For example, zone 32
					// and X 32,512,345 give 512,345 before reversing.
					sLocal utm = new sLocal()
					{
						X = point.X - (Global.TransformationTable.Zone * 1000000),
						Y = point.Y,
						Z = point.Z
					};
					PointDoubleBL blUtm = ReverseTransformation.GetWgs84(utm.X, utm.Y);

					ggaPoint = new sWGS84()
					{
						Latitude = blUtm.B,
						Longitude = blUtm.L,
						Altitude = utm.Z + Global.GetVtranslation(blUtm.B, blUtm.L)
					};
					break;

				default:
					// local, utmWithoutZone, helmert4 and any other unlisted type reverse X and Y
					// as given, with no zone prefix removed.
					PointDoubleBL bl = ReverseTransformation.GetWgs84(point.X, point.Y);

					ggaPoint = new sWGS84()
					{
						Latitude = bl.B,
						Longitude = bl.L,
						Altitude = point.Z + Global.GetVtranslation(bl.B, bl.L)
					};
					break;
			}
			return ggaPoint;
		}

		/// <summary>
		/// to calculate Local coordinates under using sphaeroid
		/// </summary>
		/// <param name="height"></param>
		public void InfoEllipsoidalHeight(double height)
		{
			// Only stores the value in Global.EllHeight and does nothing else here.
			Global.EllHeight = height;
		}

		/// <summary>
		/// To Zone from BLH
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public int GetZone(sWGS84 point)
		{
			// Depends only on the point, not on any loaded parameter file.
			return KarneyVeness.GetZoneKV(point.Latitude, point.Longitude);
		}

		public PointDouble DegMin2Decimal(PointDouble point2d)
		{
			return Global.DegMin2Decimal(point2d);
		}

		/// <summary>
		/// Packs decimal degrees as DDMM.mmm, for example 48.5 gives 4830. Math.Floor makes
		/// negative angles pack from the lower degree: -48.5 gives -4900 + 30 = -4870.
		/// </summary>
		private double Dec2Deg(double angle)
		{
			double d = Math.Floor(angle);
			return 100 * d + (angle - d) * 60;
		}

		/// <summary>
		/// Inverse of Dec2Deg: 4830 gives 48 + 30 / 60 = 48.5.
		/// </summary>
		private double Deg2Dec(double angle)
		{
			double d = Math.Floor(angle / 100);
			return d + (angle - 100 * d) / 60;
		}

		/// <summary>
		/// Fills the other two formats from the one named by source and leaves the source fields as
		/// they are. Example from decimal 48.5125: Dec2Deg gives 4830.75, so degree 48 and minutes
		/// 30.75. Packing again gives 483045, from which floor((483045 % 10000) / 100) = 30 minutes
		/// and 483045 % 100 = 45 seconds.
		/// </summary>
		public void AngleInAllFormats(eAngleFormat source, ref sAngle angle)
		{
			switch (source)
			{
				case eAngleFormat.decimalDegree:
					double angleDeg = Dec2Deg(angle.DecimalDegree);
					angle.DegreeMinutes.degree = (int)Math.Floor(angleDeg / 100);
					angle.DegreeMinutesSeconds.degree = angle.DegreeMinutes.degree;
					angle.DegreeMinutes.minutes = angleDeg - angle.DegreeMinutes.degree * 100;
					double angleMin = Dec2Deg(angleDeg);
					angle.DegreeMinutesSeconds.minutes = (int)Math.Floor((angleMin % 10000) / 100);
					angle.DegreeMinutesSeconds.seconds = (angleMin % 100);
					break;
				case eAngleFormat.degreeMinutes:
					// Degree 48 and minutes 30.75 give Deg2Dec(4830.75) = 48.5125. Dec2Deg(30.75)
					// = 3045 then splits into 30 minutes and 45 seconds.
					double angleDec = Deg2Dec(angle.DegreeMinutes.degree * 100 + angle.DegreeMinutes.minutes);
					angle.DecimalDegree = angleDec;
					angle.DegreeMinutesSeconds.degree = angle.DegreeMinutes.degree;
					double _angleMin = Dec2Deg(angle.DegreeMinutes.minutes);
					angle.DegreeMinutesSeconds.minutes = (int)Math.Floor(_angleMin / 100);
					angle.DegreeMinutesSeconds.seconds = (_angleMin % 100);
					break;
				case eAngleFormat.degreeMinutesSeconds:
					// 30 minutes and 45 seconds pack to 3045, and Deg2Dec turns that into 30.75
					// decimal minutes. The recursive call then fills the decimal value and
					// recomputes the seconds fields from it.
					double angSeconds = Deg2Dec(angle.DegreeMinutesSeconds.minutes * 100 + angle.DegreeMinutesSeconds.seconds);
					angle.DegreeMinutes.degree = angle.DegreeMinutesSeconds.degree;
					angle.DegreeMinutes.minutes = angSeconds;
					AngleInAllFormats(eAngleFormat.degreeMinutes, ref angle);
					break;
			}
		}

		/// <summary>
		/// Reads from the facade's Global. helmert7 uses the seven-parameter table, none gives 0,
		/// and every other type, transGK included, reads TransformationTable.
		/// </summary>
		public double GetMeridianConvergence()
		{

			switch (Global.LocType)
			{
				case eLocType.utmWithZone:
				case eLocType.utmWithoutZone:
				case eLocType.local:
				case eLocType.helmert4:
					return Global.TransformationTable.MeridianKonvergenz;
				case eLocType.helmert7:
					return Global.TransformationTable7H.MeridianKonvergenz;
				case eLocType.none:

					return 0;
				default:
					return Global.TransformationTable.MeridianKonvergenz;
			}
		}

		/// <summary>
		/// Same dispatch as GetMeridianConvergence, returning the stored rotation instead.
		/// </summary>
		public double GetRotation()
		{
			switch (Global.LocType)
			{
				case eLocType.utmWithZone:
				case eLocType.utmWithoutZone:
				case eLocType.local:
				case eLocType.helmert4:
					return Global.TransformationTable.Rotation;
				case eLocType.helmert7:
					return Global.TransformationTable7H.Rotation;
				case eLocType.none:

					return 0;
				default:
					return Global.TransformationTable.Rotation;
			}
		}

		public double GetVtranslation(double x, double y)
		{
			// A tilted plane around the centre point: for example Vtranslation 2, E1 0.001, COG_X
			// 100, x 600 and E2 0 give 2 + 0.5 = 2.5. The conversion paths above call
			// Global.GetVtranslation, not this method.
			double vt = Global.TransformationTable.Vtranslation + Global.TransformationTable.E1 * (x - Global.TransformationTable.COG_X) + Global.TransformationTable.E2 * (y - Global.TransformationTable.COG_Y);

			return vt;
		}
	}
	#endregion

}
