/*
 * Defines the shapes XmlSerializer maps to the localisation XML. ValStruct is a name and value
 * pair written as two XML attributes. LocEntry describes one point by an id attribute and an array
 * of named attribute slots. LocPoints collects entries under an id, together with a units pair.
 * Several LocEntry properties carry XmlIgnore, so residuals, use flags and point type exist only
 * in memory and are neither written nor read.
 */
using System;
using System.Collections.Generic;

namespace MinoTra
{
	public class ValStruct
	{
		[System.Xml.Serialization.XmlAttribute("name")]
		public string Name;
		[System.Xml.Serialization.XmlAttribute("value")]
		public string Value;
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object while
		/// reading.
		/// </summary>
		public ValStruct() 
		{ 
		}
		public ValStruct(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}

	public class LocEntry
	{
		private string m_id;
		/// <summary>
		/// Has twelve slots. Both constructors fill them in the order Enum.GetValues returns
		/// ePointAttributes, each named after its enum value and given an empty value.
		/// </summary>
		private ValStruct[] m_pointAttrs = new ValStruct[12];
		private double m_restklaffeHoehe = 0.0;
		private double m_restklaffeLage = 0.0;
		private bool m_useHoehe = true;
		private bool m_useLage = true;
		private ePointType m_pointType = ePointType.NichtBekannt;

		public LocEntry()
		{
			int count=0;
			foreach (ePointAttributes et in Enum.GetValues(typeof(ePointAttributes)))
			{
				m_pointAttrs[count++] = new ValStruct(et.ToString(), "");
			}
		}
		public LocEntry(string id)
		{
			int count = 0;
			foreach (ePointAttributes et in Enum.GetValues(typeof(ePointAttributes)))
			{
				m_pointAttrs[count++] = new ValStruct(et.ToString(), "");
			}
			this.m_id = id;
		}
		[System.Xml.Serialization.XmlIgnore]
		public double RestKlaffeHoehe { get => m_restklaffeHoehe; set => m_restklaffeHoehe = value; }
		[System.Xml.Serialization.XmlIgnore]
		public double RestKlaffeLage { get => m_restklaffeLage; set => m_restklaffeLage = value; }
		[System.Xml.Serialization.XmlIgnore]
		public bool UseLage { get => m_useLage; set => m_useLage = value; }
		[System.Xml.Serialization.XmlIgnore]
		public bool UseHoehe { get => m_useHoehe; set => m_useHoehe = value; }
		[System.Xml.Serialization.XmlIgnore]
		public ePointType Pointtype { get => m_pointType; set => m_pointType = value; }

		[System.Xml.Serialization.XmlAttribute("id")]
		public string id
		{
			get { return m_id; }
			set
			{
				m_id = value;
			}
		}

		public ValStruct[] PointAttrs { get => m_pointAttrs; set => m_pointAttrs = value; }
	}

	public class LocPoints
	{
		private string m_id;
		private List<LocEntry> m_points;
		// for localisation values under <Locpoints>
		private ValStruct m_units = new ValStruct("Units", "WGS84, Decimal Degrees, Metric");
		public LocPoints() 
		{
			m_points = new List<LocEntry>();
		}
		public LocPoints(string id)
		{
			m_points = new List<LocEntry>();
			m_id = id;
		}
		[System.Xml.Serialization.XmlAttribute("id")]
		public string id
		{
			get { return m_id; }
			set
			{
				m_id = value;
			}
		}
		public List<LocEntry> Points
		{
			get { return m_points; }
			set
			{
				m_points = value;
			}
		}

    public ValStruct Unitvalue { get => m_units; set => m_units = value; }
  }

}
