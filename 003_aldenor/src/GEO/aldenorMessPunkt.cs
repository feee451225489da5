/*
 * Holds one measured point: a number string, a date, coordinates in a new Point3D, two values, a
 * defined flag and two further numbers. Only the constructor taking dValue sets the flag to true
 * and fills m_dZwert1. No constructor assigns m_dtDate, so it keeps default(DateTime).
 */
using System;

namespace aldenor.GEO
{
	/// <summary>
	/// Summary description for aldenorMessPunkt.
	/// </summary>
	public class aldenorMessPunkt
	{
			public string		m_csPunktnr;
			public DateTime		m_dtDate;
			public Point3D		m_clKoordinaten;
			public double		m_dZwert1,
								m_dZwert2;
			public bool			m_bDefiniert;
			public double		m_dR,
								m_dH;

		public	aldenorMessPunkt()
		{
			this.m_csPunktnr = "";
			this.m_clKoordinaten = new Point3D();
			this.m_dZwert1 = 0.0;
			this.m_dZwert2 = 0.0;
			this.m_bDefiniert = false;
			this.m_dR = 0.0;
			this.m_dH = 0.0;
		}

		public	aldenorMessPunkt(
			Point3D clPoint)
		{
			this.m_csPunktnr = "";
			this.m_clKoordinaten = new Point3D(clPoint);
			this.m_dZwert1 = 0.0;
			this.m_dZwert2 = 0.0;
			this.m_bDefiniert = false;
			this.m_dR = 0.0;
			this.m_dH = 0.0;
		}

		public	aldenorMessPunkt(
			Point3D clPoint,
			double	dValue)
		{
			this.m_csPunktnr = "";
			this.m_clKoordinaten = new Point3D(clPoint);
			this.m_dZwert1 = dValue;
			this.m_dZwert2 = 0.0;
			this.m_bDefiniert = true;
			this.m_dR = 0.0;
			this.m_dH = 0.0;
		}
	}
}
