/*
 * Keeps a sequence of measurement points as a list and turns them into a line of (R, H) pairs. The
 * file readers parse every text line into a point and reject the whole file on the first
 * unparsable line. SetMesswertBWG reworks the values of points that have one, and then KoordToLine
 * (coordinate files) or DatumToLine (dated files) runs. Those builders set m_dR and m_dH per point
 * and store the ranges and total length in the fields the properties expose. ExtremaMesswerte and
 * GelaendeNeigung work on the raw values in the same list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace aldenor.GEO
{
	public class aldenorPunktLinie : List<aldenorMessPunkt>
	{

		/// <summary>
		/// Range fields filled by the methods below: Z for raw values from ExtremaMesswerte, R and
		/// H for the built line, and m_dLaenge for the length each builder computes.
		/// </summary>
		internal double		m_dZmin;
		internal double		m_dZmax;
		internal double		m_dRmin;
		internal double		m_dRmax;
		internal double		m_dHmin;
		internal double		m_dHmax;
		internal double		m_dLaenge;

		internal string		m_szDateMaske;

		public aldenorPunktLinie()
			: base()
		{
			m_dZmin = 0.0;
			m_dZmax = 0.0;
			m_dRmin = 0.0;
			m_dRmax = 0.0;
			m_dHmin = 0.0;
			m_dHmax = 0.0;
			m_dLaenge = 0.0;

			m_szDateMaske = "dd.MM.yyyy";
		}


		#region Properties


		public double Rmin
		{
			get
			{
				return m_dRmin;
			}
			set
			{
				m_dRmin = value;
			}
		}

		public double Rmax
		{
			get
			{
				return m_dRmax;
			}
			set
			{
				m_dRmax = value;
			}
		}

		public double Hmin
		{
			get
			{
				return m_dHmin;
			}
			set
			{
				m_dHmin = value;
			}
		}

		public double Hmax
		{
			get
			{
				return m_dHmax;
			}
			set
			{
				m_dHmax = value;
			}
		}

		public double Zmin
		{
			get
			{
				return m_dZmin;
			}
			set
			{
				m_dZmin = value;
			}
		}

		public double Zmax
		{
			get
			{
				return m_dZmax;
			}
			set
			{
				m_dZmax = value;
			}
		}

		public double Laenge
		{
			get
			{
				return m_dLaenge;
			}
			set
			{
				m_dLaenge = value;
			}
		}

		public string DateMaske
		{
			get
			{
				return m_szDateMaske;
			}
			set
			{
				m_szDateMaske = value;
			}
		}

		#endregion


		/// <summary>
		/// nWelcher 1 or 2 picks value 1 or 2, and 3 takes both. Only points with m_bDefiniert
		/// count: the first one seeds min and max, and the rest widen them. With no such point, or
		/// with any other nWelcher, both stay 0.
		/// </summary>
		public void ExtremaMesswerte(int nWelcher)
		{
			m_dZmin = 0.0;
			m_dZmax = 0.0;

			if (this.Count == 0)
			{
				return;
			}

			int i = 0;
			while (i < this.Count)
			{
				if (this[i].m_bDefiniert == true)
				{
					switch (nWelcher)
					{
						case 1:	// Messwert 1
							m_dZmax = m_dZmin = this[i].m_dZwert1;
							break;
						case 2:	// Messwert 2
							m_dZmax = m_dZmin = this[i].m_dZwert2;
							break;
						case 3:	// Messwert 1+2
							m_dZmin = Math.Min(this[i].m_dZwert1, this[i].m_dZwert2);
							m_dZmax = Math.Max(this[i].m_dZwert1, this[i].m_dZwert2);
							break;
					}

					break;	// die beiden Zuweisungen m_dZmax und m_dZmin waren erfolgreich --> weiter gehts im 2. Loop
				}

				i++;
			}

			if (i >= this.Count)
			{
				return;	// keine Messwertdefinition vorhanden
			}

			for (int ii = i + 1; ii < this.Count; ii++)
			{
				if (this[ii].m_bDefiniert == true)
				{
					switch (nWelcher)
					{
						case 1:	// Messwert 1
							m_dZmin = Math.Min(this[ii].m_dZwert1, m_dZmin);
							m_dZmax = Math.Max(this[ii].m_dZwert1, m_dZmax);
							break;
						case 2:	// Messwert 2
							m_dZmin = Math.Min(this[ii].m_dZwert2, m_dZmin);
							m_dZmax = Math.Max(this[ii].m_dZwert2, m_dZmax);
							break;
						case 3:	// Messwert 1+2
							m_dZmin = Math.Min(this[ii].m_dZwert1, m_dZmin);
							m_dZmin = Math.Min(this[ii].m_dZwert2, m_dZmin);
							m_dZmax = Math.Max(this[ii].m_dZwert1, m_dZmax);
							m_dZmax = Math.Max(this[ii].m_dZwert2, m_dZmax);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Horizontal mode: R is the cumulative XY distance from the first point and H is the
		/// chosen value. Vertical mode: H is the height relative to the first point, plus that
		/// point's Z when bShowVertikalNN is set, and R is the chosen value. Example vertical, Z =
		/// 100, 102, 101 with NN shown: H = 100, 102, 101 and m_dLaenge = 1.
		/// </summary>
		public void KoordToLine(bool bVertikal, bool bShowVertikalNN, int nWelcher)
		{
			int i;
			double dX, dY;
			double d = 0.0;
			m_dLaenge = 0.0;

			if (this.Count == 0)
			{
				return;
			}

			if (bVertikal == true)
			{
				// erstmal Linie anzeichnen
				this[0].m_dH = 0.0 + (bShowVertikalNN ? this[0].m_clKoordinaten.Z : 0.0);

				m_dHmin = 0.0 + (bShowVertikalNN ? this[0].m_clKoordinaten.Z : 0.0);
				m_dHmax = 0.0 + (bShowVertikalNN ? this[0].m_clKoordinaten.Z : 0.0);
			}
			else
			{
				this[0].m_dR = 0.0;

				m_dRmin = 0.0;
				m_dRmax = 0.0;
			}

			for (i = 1; i < this.Count; i++)
			{
				if (bVertikal == true)
				{
					// The summed differences telescope to Z[i] − Z[0], so m_dLaenge ends as the
					// net height change and can be negative.
					d = this[i].m_clKoordinaten.Z - this[i - 1].m_clKoordinaten.Z;
					m_dLaenge += d;

					this[i].m_dH = m_dLaenge + (bShowVertikalNN ? this[0].m_clKoordinaten.Z : 0.0);

					m_dHmin = Math.Min(m_dHmin, this[i].m_dH);
					m_dHmax = Math.Max(m_dHmax, this[i].m_dH);
				}
				else
				{
					dX = this[i].m_clKoordinaten.X - this[i - 1].m_clKoordinaten.X;
					dY = this[i].m_clKoordinaten.Y - this[i - 1].m_clKoordinaten.Y;
					m_dLaenge += Math.Sqrt(dX * dX + dY * dY);
					this[i].m_dR = m_dLaenge;

					m_dRmin = Math.Min(m_dRmin, this[i].m_dR);
					m_dRmax = Math.Max(m_dRmax, this[i].m_dR);
				}
			}

			// The second pass puts the chosen value on the other axis; only nWelcher 1 and 2
			// reassign d.
			for (i = 0; i < this.Count; i++)
			{
				switch (nWelcher)
				{
					case 1:	// Messwert 1
						d = this[i].m_dZwert1;
						break;
					case 2:	// Messwert 2
						d = this[i].m_dZwert2;
						break;
				}

				if (bVertikal == true)
				{
					this[i].m_dR = d;
				
					if (i == 0)
					{
						m_dRmin = this[i].m_dR;
						m_dRmax = this[i].m_dR;
					}
					else
					{
						m_dRmin = Math.Min(m_dRmin, this[i].m_dR);
						m_dRmax = Math.Max(m_dRmax, this[i].m_dR);
					}
				}
				else
				{
					this[i].m_dH = d;

					if (i == 0)
					{
						m_dHmin = this[i].m_dH;
						m_dHmax = this[i].m_dH;
					}
					else
					{
						m_dHmin = Math.Min(m_dHmin, this[i].m_dH);
						m_dHmax = Math.Max(m_dHmax, this[i].m_dH);
					}
				}
			}
		}

		/// <summary>
		/// R is the days since the first point's date, fractional through TotalDays, and H is the
		/// chosen value. Min and max allow unsorted dates, and m_dLaenge is last date minus first,
		/// in days. Two points ten days apart give R = 0 and 10.
		/// </summary>
		public void DatumToLine(int nWelcher)
		{
			m_dLaenge = 0.0;

			if (this.Count == 0)
			{
				return;
			}

			for (int i = 0; i < this.Count; i++)
			{
				this[i].m_dR = (this[i].m_dtDate - this[0].m_dtDate).TotalDays;

				switch (nWelcher)
				{
					case 1:	// Messwert 1
						this[i].m_dH = this[i].m_dZwert1;
						break;
					case 2:	// Messwert 2
						this[i].m_dH = this[i].m_dZwert2;
						break;
				}

				if (i == 0)
				{
					m_dRmin = this[i].m_dR;
					m_dRmax = this[i].m_dR;
					
					m_dHmin = this[i].m_dH;
					m_dHmax = this[i].m_dH;
				}
				else
				{
					m_dRmin = Math.Min(m_dRmin, this[i].m_dR);
					m_dRmax = Math.Max(m_dRmax, this[i].m_dR);

					m_dHmin = Math.Min(m_dHmin, this[i].m_dH);
					m_dHmax = Math.Max(m_dHmax, this[i].m_dH);
				}
			}

			m_dLaenge = (this[this.Count - 1].m_dtDate - this[0].m_dtDate).TotalDays;
		}

		/// <summary>
		/// Turns the values into slopes in percent of the R step: point i−1 gets (value[i] −
		/// value[i−1])·100/ΔR, so 10 to 12 over R 50 gives 4. The last point keeps its raw values.
		/// Going in ascending order means each step still reads i and i−1 unconverted. m_dR must be
		/// set beforehand.
		/// </summary>
		public void GelaendeNeigung()
		{
			if (this.Count == 0)
			{
				return;
			}

			for (int i = 1; i < this.Count; i++)
			{
				double d = this[i].m_dR - this[i - 1].m_dR;

				// Equal R would divide by zero. Instead point i−1 copies the nearest earlier
				// defined point, which by then already holds a slope; with none it stays
				// unchanged.
				if (d != 0.0)
				{
					this[i - 1].m_dZwert1 = (this[i].m_dZwert1 - this[i - 1].m_dZwert1) * 100.0 / d;
					this[i - 1].m_dZwert2 = (this[i].m_dZwert2 - this[i - 1].m_dZwert2) * 100.0 / d;
					continue;
				}

				// Gleiches R: Werte vom letzten definierten Punkt übernehmen
				for (int ii = i - 2; ii >= 0; ii--)
				{
					if (this[ii].m_bDefiniert == true)
					{
						this[i - 1].m_dZwert1 = this[ii].m_dZwert1;
						this[i - 1].m_dZwert2 = this[ii].m_dZwert2;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the parsed values by data kind. The four H kinds copy value 2 into value 1, and
		/// VERSCHIEBUNG_RH makes value 1 sqrt(v1² + v2²). The terrain kinds set value 2 to Z +
		/// v1/100 before value 1 becomes Z, so Z 250 with v1 30 gives 250 and 250.3. Other kinds
		/// stay unchanged.
		/// </summary>
		public void SetMesswertBWG(aldenorMessPunkt clAktPkt, eAldenorBWG eBwgWelcheDaten)
		{
			switch (eBwgWelcheDaten)
			{
				case eAldenorBWG.VERSCHIEBUNG_H:
				case eAldenorBWG.EPSILON_HH:
				case eAldenorBWG.KRUEMMUNG_H:
				case eAldenorBWG.KR_RADIUS_H:
					clAktPkt.m_dZwert1 = clAktPkt.m_dZwert2;
					break;
				case eAldenorBWG.VERSCHIEBUNG_RH:
					double d = clAktPkt.m_dZwert1;
					double e = clAktPkt.m_dZwert2;
					clAktPkt.m_dZwert1 = Math.Sqrt(d * d + e * e);
					break;
				case eAldenorBWG.GELAENDE:
				case eAldenorBWG.GELAENDE_NEIGUNG:
					clAktPkt.m_dZwert2 = clAktPkt.m_clKoordinaten.Z + clAktPkt.m_dZwert1 / 100.0;
					clAktPkt.m_dZwert1 = clAktPkt.m_clKoordinaten.Z;
					break;
			}
		}

		/// <summary>
		/// Reads "name X Y Z [value1 [value2]]" split on blanks, tabs and semicolons. Returns 0 for
		/// fewer than four tokens or an unreadable coordinate, so a blank line returns 0. Returns
		/// −1 when value 1 is missing or unreadable, otherwise 1. An unreadable value 2 becomes 0.0
		/// and a missing one is left as is.
		/// </summary>
		internal int ScanInputLine(string szZeile, aldenorMessPunkt clAktPkt)
		{
			double dValue = 0;
			CultureInfo clCulture = CultureInfo.InvariantCulture;

			char[] aceChar = new char[3] { ' ', '\t', ';' };

			string[] aszToken = szZeile.Trim().Split(aceChar, StringSplitOptions.RemoveEmptyEntries);
			if (aszToken == null || aszToken.Length < 4)
			{
				return 0;
			}

			// Punktname
			clAktPkt.m_csPunktnr = aszToken[0];

			// Commas become points before parsing with the invariant culture, so 12,5 and 12.5
			// both read as 12.5.
			if (Double.TryParse(aszToken[1].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.X = dValue;
			}

			// Rw
			if (Double.TryParse(aszToken[2].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.Y = dValue;
			}

			// Hw
			if (Double.TryParse(aszToken[3].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.Z = dValue;
			}

			if (aszToken.Length < 5)
			{
				return -1;	// kein Messwert1, aber Punkt (noch) nicht definiert
			}

			if (Double.TryParse(aszToken[4].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return -1;	// kein Messwert1, aber Punkt (noch) nicht definiert
			}
			else
			{
				clAktPkt.m_dZwert1 = dValue;
			}

			if (aszToken.Length < 6)
			{
				return 1;	// kein MesswertS
			}

			if (Double.TryParse(aszToken[5].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				clAktPkt.m_dZwert2 = 0.0;
			}
			else
			{
				clAktPkt.m_dZwert2 = dValue;
			}

			return 1;
		}

		/// <summary>
		/// Same as ScanInputLine, with a date token after the name that must match dd.MM.yyyy
		/// exactly. All later tokens shift by one, so at least five tokens are required.
		/// </summary>
		internal int ScanInputLineDyn(string szZeile, aldenorMessPunkt clAktPkt)
		{
			double dValue = 0;
			CultureInfo clCulture = CultureInfo.InvariantCulture;

			char[] aceChar = new char[3] { ' ', '\t', ';' };

			string[] aszToken = szZeile.Trim().Split(aceChar, StringSplitOptions.RemoveEmptyEntries);
			if (aszToken == null || aszToken.Length < 5)
			{
				return 0;
			}

			// Punktname
			clAktPkt.m_csPunktnr = aszToken[0];

			DateTime tDatum;

			if (DateTime.TryParseExact(aszToken[1].Trim(), "dd.MM.yyyy", clCulture, DateTimeStyles.None, out tDatum) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_dtDate = tDatum;
			}

			if (Double.TryParse(aszToken[2].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.X = dValue;
			}

			// Rw
			if (Double.TryParse(aszToken[3].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.Y = dValue;
			}

			// Hw
			if (Double.TryParse(aszToken[4].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return 0;
			}
			else
			{
				clAktPkt.m_clKoordinaten.Z = dValue;
			}

			if (aszToken.Length < 6)
			{
				return -1;	// kein Messwert1, aber Punkt (noch) nicht definiert
			}

			if (Double.TryParse(aszToken[5].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				return -1;	// kein Messwert1, aber Punkt (noch) nicht definiert
			}
			else
			{
				clAktPkt.m_dZwert1 = dValue;
			}

			if (aszToken.Length < 7)
			{
				return 1;	// kein MesswertS
			}

			if (Double.TryParse(aszToken[6].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, clCulture, out dValue) == false)
			{
				clAktPkt.m_dZwert2 = 0.0;
			}
			else
			{
				clAktPkt.m_dZwert2 = dValue;
			}

			return 1;
		}

		public bool CreateFromFile(StreamReader clReader, eAldenorBWG eBwgWelcheDaten, bool bVertikal, bool bShowVertikalNN)
		{
			Clear();
			return UpdateFromFile(clReader, eBwgWelcheDaten, bVertikal, bShowVertikalNN);
		}

		/// <summary>
		/// Rereads the stream from its start. Setting Position needs a seekable stream, and
		/// DiscardBufferedData drops text the reader had already buffered, which would otherwise
		/// come back before the rewound data. Any rejected line empties the list and returns false.
		/// </summary>
		public bool UpdateFromFile(StreamReader clReader, eAldenorBWG eBwgWelcheDaten, bool bVertikal, bool bShowVertikalNN)
		{
			clReader.BaseStream.Position = 0;
			clReader.DiscardBufferedData();

			Clear();
			while (!(clReader.EndOfStream))
			{
				string szZeile = clReader.ReadLine();
				aldenorMessPunkt clAktPkt = new aldenorMessPunkt();

				int n = this.ScanInputLine(szZeile, clAktPkt);

				if (n == 0)
				{
					Clear();
					return false;
				}

				if (n == -1)
				{
					clAktPkt.m_bDefiniert = false;
				}
				else
				{
					clAktPkt.m_bDefiniert = true;
				}

				// Coordinate files carry no date, so each point gets DateTime.MinValue.
				clAktPkt.m_dtDate = DateTime.MinValue;

				if (clAktPkt.m_bDefiniert == true)
				{
					this.SetMesswertBWG(clAktPkt, eBwgWelcheDaten);
				}

				this.Add(clAktPkt);
			}

			// Punktdaten werden zum Polygonzug umgerechnet, entsprechend dieses bWelchePunkte, welchen Messwert soll man darstellen?
			KoordToLine(bVertikal, bShowVertikalNN, 1);

			// KoordToLine runs first because GelaendeNeigung needs the R distances, and it runs
			// again afterwards so H shows the slopes.
			if (eBwgWelcheDaten == eAldenorBWG.GELAENDE_NEIGUNG)
			{
				GelaendeNeigung();
				KoordToLine(bVertikal, bShowVertikalNN, 1);
			}

			return true;
		}

		public bool CreateFromFileDyn(StreamReader clReader, eAldenorBWG eBwgWelcheDaten)
		{
			Clear();
			return UpdateFromFileDyn(clReader, eBwgWelcheDaten);
		}

		public bool UpdateFromFileDyn(StreamReader clReader, eAldenorBWG eBwgWelcheDaten)
		{
			clReader.BaseStream.Position = 0;
			clReader.DiscardBufferedData();

			Clear();
			while (!(clReader.EndOfStream))
			{
				string szZeile = clReader.ReadLine();
				aldenorMessPunkt clAktPkt = new aldenorMessPunkt();

				int n = this.ScanInputLineDyn(szZeile, clAktPkt);

				if (n == 0)
				{
					Clear();
					return false;
				}

				if (n == -1)
				{
					clAktPkt.m_bDefiniert = false;
				}
				else
				{
					clAktPkt.m_bDefiniert = true;
				}

				if (clAktPkt.m_bDefiniert == true)
				{
					this.SetMesswertBWG(clAktPkt, eBwgWelcheDaten);
				}

				this.Add(clAktPkt);
			}

			// Punktdaten werden zum Polygonzug umgerechnet, entsprechend dieses bWelchePunkte, welchen Messwert soll man darstellen?
			DatumToLine(1);

			return true;
		}

		public bool CreateFromFileDyn(StreamReader clReader, eAldenorBWG eBwgWelcheDaten, string szPunktNr)
		{
			Clear();
			return UpdateFromFileDyn(clReader, eBwgWelcheDaten, szPunktNr);
		}

		/// <summary>
		/// Keeps only the first contiguous run of lines whose name equals szPunktNr. Earlier lines
		/// with other names are skipped, and the first other name after the run stops reading. Each
		/// line is parsed before its name is checked, so an unreadable line up to and including the
		/// one ending the run fails the whole read. Without a match the list stays empty and true
		/// is returned.
		/// </summary>
		public bool UpdateFromFileDyn(StreamReader clReader, eAldenorBWG eBwgWelcheDaten, string szPunktNr)
		{
			clReader.BaseStream.Position = 0;
			clReader.DiscardBufferedData();

			Clear();
			while (!(clReader.EndOfStream))
			{
				string szZeile = clReader.ReadLine();
				aldenorMessPunkt clAktPkt = new aldenorMessPunkt();

				int n = this.ScanInputLineDyn(szZeile, clAktPkt);

				if (n == 0)
				{
					Clear();
					return false;
				}

				if (clAktPkt.m_csPunktnr.CompareTo(szPunktNr) != 0)
				{
					if (this.Count == 0)
						continue;	// da kommt noch ein Punkt

					break;
				}

				if (n == -1)
				{
					clAktPkt.m_bDefiniert = false;
				}
				else
				{
					clAktPkt.m_bDefiniert = true;
				}

				if (clAktPkt.m_bDefiniert == true)
				{
					this.SetMesswertBWG(clAktPkt, eBwgWelcheDaten);
				}

				this.Add(clAktPkt);
			}

			// Punktdaten werden zum Polygonzug umgerechnet, entsprechend dieses bWelchePunkte, welchen Messwert soll man darstellen?
			DatumToLine(1);

			return true;
		}
	}
}
