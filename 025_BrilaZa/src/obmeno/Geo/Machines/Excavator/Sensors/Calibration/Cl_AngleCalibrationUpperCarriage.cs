/*
 * Collects swing-angle readings taken at two opposite positions, averages each set and derives a
 * single correction angle, then applies that correction to later measurements. Readings enter in
 * any supported unit through Add_Position0 and Add_Position180 and are stored in degrees.
 * Calculate has to run once the readings are in place, because the correction stays 0 until then
 * and NormalizedAngle subtracts it. Both Calculate and NormalizedAngle unwrap angles from 280 up
 * to 360 degrees into negative values, so readings near zero average sensibly. A modified flag is
 * raised by each add and lowered by a successful Calculate, by Clear, and on the copy made by
 * Clone.
 */
using System;
using System.Collections.Generic;

using aldenor.GEO;

namespace obmeno.Geo.Machines.Excavator.Sensors.Calibration
{
	public class Cl_AngleCalibrationUpperCarriage
	{
		/// <summary>
		/// These lists must stay non-null, because Add, Calculate, Clear and Clone dereference
		/// them, and the public setters can replace them.
		/// </summary>
		private List<Cl_AngleUpperCarriage> m_clItemsPosition0;
		private List<Cl_AngleUpperCarriage> m_clItemsPosition180;

		internal double m_dAvrgDegreePosition0;
		internal double m_dAvrgDegreePosition180;

		internal double m_dCorrectionDegree;
		internal bool m_bChangeSign;
		/// <summary>
		/// Raised by each Add call; cleared only by Clear, on Clone's copy, and by a Calculate that
		/// finds used readings at both positions.
		/// </summary>
		internal bool m_bModified;

		public Cl_AngleCalibrationUpperCarriage()
		{
			m_clItemsPosition0 = new List<Cl_AngleUpperCarriage>();
			m_clItemsPosition180 = new List<Cl_AngleUpperCarriage>();

			m_dAvrgDegreePosition0 = 0.0;
			m_dAvrgDegreePosition180 = 0.0;

			m_dCorrectionDegree = 0.0;
			m_bChangeSign = false;
			m_bModified = false;
		}

		/// <summary>
		/// The new lists hold the same reading objects as this instance, so Use changes and the
		/// in-place unwrapping done by Calculate show up in both.
		/// </summary>
		public Cl_AngleCalibrationUpperCarriage Clone()
		{
			Cl_AngleCalibrationUpperCarriage clCopy = new Cl_AngleCalibrationUpperCarriage();
			for (int i = 0; i < m_clItemsPosition0.Count; i++) clCopy.m_clItemsPosition0.Add(m_clItemsPosition0[i]);
			for (int i = 0; i < m_clItemsPosition180.Count; i++) clCopy.m_clItemsPosition180.Add(m_clItemsPosition180[i]);

			clCopy.m_dAvrgDegreePosition0 = m_dAvrgDegreePosition0;
			clCopy.m_dAvrgDegreePosition180 = m_dAvrgDegreePosition180;

			clCopy.m_dCorrectionDegree = m_dCorrectionDegree;
			clCopy.m_bChangeSign = m_bChangeSign;
			clCopy.m_bModified = false;

			return clCopy;
		}

		// **********************************************
		// **********************************************
		public List<Cl_AngleUpperCarriage> AnglesPosition0
		{ get { return m_clItemsPosition0; } set { m_clItemsPosition0 = value; } }

		public List<Cl_AngleUpperCarriage> AnglesPosition180
		{ get { return m_clItemsPosition180; } set { m_clItemsPosition180 = value; } }

        // **********************************************
        // **********************************************

        public List<double> ItemsPosition0
        {
            // This is a write-only bridge for plain degree lists: the getter always yields null,
            // and the ShouldSerialize method returns false, so serializers that honour that
            // pattern skip the property.
            get { return null; }
            set
            {
                // Each value is appended as a used reading in degrees, without clearing what is
                // already there; a null list is ignored.
                if (value == null) return;
                List<double> Items = value;
                for (int i = 0; i < Items.Count; i++)
                {
                    m_clItemsPosition0.Add(new Cl_AngleUpperCarriage(Items[i]));
                }
            }
        }
        public bool ShouldSerializeItemsPosition0()
        {
            return false;
        }

        public List<double> ItemsPosition180
        {
            get { return null; }
            set
            {
                if (value == null) return;
                List<double> Items = value;
                for (int i = 0; i < Items.Count; i++)
                {
                    m_clItemsPosition180.Add(new Cl_AngleUpperCarriage(Items[i]));
                }
            }
        }
        public bool ShouldSerializeItemsPosition180()
        {
            return false;

        }
		// **********************************************
		// **********************************************
		public double AvrgDegreePosition0
		{ get { return m_dAvrgDegreePosition0; } set { m_dAvrgDegreePosition0 = value; } }

		public double AvrgDegreePosition180
		{ get { return m_dAvrgDegreePosition180; } set { m_dAvrgDegreePosition180 = value; } }

		// **********************************************
		// **********************************************
        public double CorrectionDegree
		{ get { return m_dCorrectionDegree; } set { m_dCorrectionDegree = value; } }

		public bool ChangeSign
		{ get { return m_bChangeSign; } set { m_bChangeSign = value; } }

		// **********************************************
		// **********************************************
		public void Clear()
		{
			m_clItemsPosition0.Clear();
			m_clItemsPosition180.Clear();

			m_dAvrgDegreePosition0 = 0.0;
			m_dAvrgDegreePosition180 = 0.0;

			m_dCorrectionDegree = 0.0;
			m_bChangeSign = false;
			m_bModified = false;
		}

		// **********************************************
		// **********************************************
		public double Correction(eAldenorUnitAngle eUnit)
		{
			// The stored correction is in degrees; Radian and Grad requests are converted, and any
			// other unit returns the degrees unchanged.
			if (eUnit == eAldenorUnitAngle.Radian) return aldenorGeo.Angle2Rad(m_dCorrectionDegree, eAldenorUnitAngle.Degree);
			if (eUnit == eAldenorUnitAngle.Grad) return aldenorGeo.Grad2Gon(m_dCorrectionDegree);
			return m_dCorrectionDegree;
		}

		// **********************************************
		// **********************************************
		public void Add_Position0(double dAngle, eAldenorUnitAngle eUnit)
		{
			// Everything is stored in degrees: radians go through Rad2Angle, Grad through
			// Gon2Grad, and any other unit is taken as degrees.
			double dAngleDegree = dAngle;
			if (eUnit == eAldenorUnitAngle.Radian) dAngleDegree = aldenorGeo.Rad2Angle(dAngle, eAldenorUnitAngle.Degree);
			if (eUnit == eAldenorUnitAngle.Grad) dAngleDegree = aldenorGeo.Gon2Grad(dAngle);

			m_clItemsPosition0.Add(new Cl_AngleUpperCarriage(dAngleDegree));

			m_bModified = true;
		}

		public void Add_Position180(double dAngle, eAldenorUnitAngle eUnit)
		{
            double dAngleDegree = dAngle;
            if (eUnit == eAldenorUnitAngle.Radian) dAngleDegree = aldenorGeo.Rad2Angle(dAngle, eAldenorUnitAngle.Degree);
            if (eUnit == eAldenorUnitAngle.Grad) dAngleDegree = aldenorGeo.Gon2Grad(dAngle);

			m_clItemsPosition180.Add(new Cl_AngleUpperCarriage(dAngleDegree));

			m_bModified = true;
		}

		// **********************************************
		// Innerhalb des Winkelintervalls [wkl1, wkl2]?
		// Wenn Ergebnis ungl. 0, dann innerhalb des Winkelintervalls
		// True-Integer, wenn das Intervall über 360? hinausführt
		// **********************************************
		private int WinkelInIntervall(double wkl, double wkl1, double wkl2)
		{
			// When wkl1 is greater than wkl2 the interval wraps past 360; for the 280 to 80 range
			// used here, 300 and 50 give 2 and 180 gives 0. A non-wrapping interval gives 1 for a
			// value inside it. Values below 0 or above 360 never match a wrapping interval.
			int w = 0;
			if (wkl1 > wkl2)
			{
				if ((wkl1 <= wkl && wkl <= 360.0) || (0.0 <= wkl && wkl <= wkl2)) w = 2;
			}
			else
			{
				if (wkl1 <= wkl && wkl <= wkl2) w = 1;
			}
			return w;
		}

		public void Calculate()
		{
			// Results are reset first, so an empty position list leaves the averages and the
			// correction at 0 and leaves the modified flag untouched.
			m_dAvrgDegreePosition0 = 0.0;
			m_dAvrgDegreePosition180 = 0.0;
			m_dCorrectionDegree = 0.0;

			if ((m_clItemsPosition0.Count <= 0) || (m_clItemsPosition180.Count <= 0)) return;

			int iUsed0 = 0;
			for (int i = 0; i < m_clItemsPosition0.Count; i++)
			{
				if (!m_clItemsPosition0[i].m_bUse) continue;

				// Readings from 280 up to 360 are rewritten in place as negative degrees so that
				// values on both sides of zero average correctly: 358 and 0 become -2 and 0, with
				// mean -1. Because the stored value changes, a second Calculate sees -2 outside
				// the interval and leaves it alone, giving the same result.
				if (WinkelInIntervall(m_clItemsPosition0[i].m_dWinkelDegree, 280.0, 80.0) == 2)
				{
					if (m_clItemsPosition0[i].m_dWinkelDegree >= 280.0) m_clItemsPosition0[i].m_dWinkelDegree -= 360.0;
				}

				m_dAvrgDegreePosition0 += m_clItemsPosition0[i].m_dWinkelDegree;
				iUsed0++;
			}

            int iUsed180 = 0;
            for (int i = 0; i < m_clItemsPosition180.Count; i++)
            {
                if (!m_clItemsPosition180[i].m_bUse) continue;

                if (WinkelInIntervall(m_clItemsPosition180[i].m_dWinkelDegree, 280.0, 80.0) == 2)
                {
                    if (m_clItemsPosition180[i].m_dWinkelDegree >= 280.0) m_clItemsPosition180[i].m_dWinkelDegree -= 360.0;
                }

                m_dAvrgDegreePosition180 += m_clItemsPosition180[i].m_dWinkelDegree;
                iUsed180++;
            }

			// A position whose readings are all unused gives no correction, and the modified flag
			// is left set, as with an empty list.
			if (iUsed0 > 0) m_dAvrgDegreePosition0 /= iUsed0;
			if (iUsed180 > 0) m_dAvrgDegreePosition180 /= iUsed180;
			if ((iUsed0 <= 0) || (iUsed180 <= 0)) return;
			// The correction is the midpoint of the two averages: averages of -1 and 3 give 1.
			m_dCorrectionDegree = (m_dAvrgDegreePosition0 + m_dAvrgDegreePosition180) / 2.0;

			m_bModified = false;


		}

		// **********************************************
		// **********************************************
		public double NormalizedAngle(double _dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
		{
			// Winkel im Intervall 280° bis 80° (= Arbeitsbereich des 'Nullwinkels')
			double dNormedAngle = _dMeasuredAngle;
			// The input is brought to degrees with the same conversions that the Add methods use,
			// before unwrapping.
			if (eUnitAngle == eAldenorUnitAngle.Radian) dNormedAngle = aldenorGeo.Rad2Angle(_dMeasuredAngle, eAldenorUnitAngle.Degree);
			if (eUnitAngle == eAldenorUnitAngle.Grad) dNormedAngle = aldenorGeo.Gon2Grad(_dMeasuredAngle);
			if (WinkelInIntervall(dNormedAngle, 280.0, 80.0) == 2)
			{
				if (dNormedAngle >= 280.0) dNormedAngle -= 360.0;
			}
			// The measured angle is worked in degrees here, and the result is returned in
			// eUnitAngle.
			double dAngle = dNormedAngle - m_dCorrectionDegree;
			if (eUnitAngle == eAldenorUnitAngle.Radian) dAngle = aldenorGeo.Angle2Rad(dAngle, eAldenorUnitAngle.Degree);
			if (eUnitAngle == eAldenorUnitAngle.Grad) dAngle = aldenorGeo.Grad2Gon(dAngle);
			// Sign inversion comes after unit conversion. For example, 350 degrees with a
			// correction of 1 unwraps to -10, becomes -11, and is returned as 11 when ChangeSign
			// is set.
			if (m_bChangeSign) dAngle = -dAngle;
			return dAngle;
		}


	}
}
