/*
 * Holds one calibration sample that pairs a boom angle with a height, and supplies comparers for
 * sorting such samples. The angle is stored twice, in radians and in degrees, and every
 * constructor and angle setter rewrites both so they stay in step. When TurnedIn is set,
 * CalibrAngle shifts the angle by 180 degrees and CalibrHeight negates the height, and two of the
 * comparers sort by those derived values instead of the raw ones. The vertical angle, delta height
 * and calibrated height are only zeroed, copied and read back here; other code in the assembly can
 * reach them through their internal fields.
 */
using System;

namespace obmeno.Geo.Machines.Excavator.Sensors.Calibration
{
    public class Cl_AngleCalibration
    {
        /// <summary>
        /// Radian value of the sample angle; m_dWinkelDegree is kept as its degree twin by the
        /// constructors and the three angle setters.
        /// </summary>
        private double m_dWinkelRad;
        internal double m_dWinkelDegree;
        internal double m_dVerticalWinkel;

        /// <summary>
        /// Raw height; Height returns it as stored, while CalibrHeight flips its sign when turned
        /// in.
        /// </summary>
        private double m_dHoehe;
        internal double m_dDeltaHoehe;
        internal double m_dHoeheKalibriert;

        //Muss der Winkel beim Ausleger lig. 180? gedreht werden
        private bool m_bEingedreht;

        /// <summary>
        /// Every constructor sets this to true; within this class it is only read back through Use
        /// and carried over by Clone.
        /// </summary>
        private bool m_bUse;

        public Cl_AngleCalibration()
        {
            m_dWinkelRad = 0.0;
            m_dWinkelDegree = 0.0;
            m_dVerticalWinkel = 0.0;
            m_dHoehe = 0.0;
            m_dDeltaHoehe = 0.0;
            m_dHoeheKalibriert = 0.0;
            m_bEingedreht = false;
            m_bUse = true;
        }

        /// <summary>
        /// The angle is first brought to radians from eUnit, and the degree field is derived from
        /// that radian value, so both fields describe the same angle whatever unit was passed.
        /// </summary>
        public Cl_AngleCalibration(double dWinkel, double dHöhe, aldenor.GEO.eAldenorUnitAngle eUnit)
        {
            m_dWinkelRad = aldenor.GEO.aldenorGeo.Angle2Rad(dWinkel, eUnit);
            m_dWinkelDegree = aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, aldenor.GEO.eAldenorUnitAngle.Degree);
            m_dVerticalWinkel = 0.0;
            m_dHoehe = dHöhe;
            m_dDeltaHoehe = 0.0;
            m_dHoeheKalibriert = 0.0;
            m_bEingedreht = false;
            m_bUse = true;
        }

        /// <summary>
        /// Same as the three-argument constructor, but also sets TurnedIn, which changes what
        /// CalibrAngle and CalibrHeight return.
        /// </summary>
        public Cl_AngleCalibration(double dWinkel, double dHöhe, bool bEingedreht, aldenor.GEO.eAldenorUnitAngle eUnit)
        {
            m_dWinkelRad = aldenor.GEO.aldenorGeo.Angle2Rad(dWinkel, eUnit);
            m_dWinkelDegree = aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, aldenor.GEO.eAldenorUnitAngle.Degree);
            m_dVerticalWinkel = 0.0;
            m_dHoehe = dHöhe;
            m_dDeltaHoehe = 0.0;
            m_dHoeheKalibriert = 0.0;
            m_bEingedreht = bEingedreht;
            m_bUse = true;
        }

        /// <summary>
        /// Every field, including the internal ones, is copied into a fresh instance; all are value
        /// types, so the copy shares no state with this one.
        /// </summary>
        public Cl_AngleCalibration Clone()
        {
            Cl_AngleCalibration clNeuerWinkel = new Cl_AngleCalibration();

            clNeuerWinkel.m_dWinkelRad = m_dWinkelRad;
            clNeuerWinkel.m_dWinkelDegree = m_dWinkelDegree;
            clNeuerWinkel.m_dVerticalWinkel = m_dVerticalWinkel;
            clNeuerWinkel.m_dHoehe = m_dHoehe;
            clNeuerWinkel.m_dDeltaHoehe = m_dDeltaHoehe;
            clNeuerWinkel.m_dHoeheKalibriert = m_dHoeheKalibriert;
            clNeuerWinkel.m_bEingedreht = m_bEingedreht;
            clNeuerWinkel.m_bUse = m_bUse;

            return clNeuerWinkel;
        }

        // **********************************************
        // **********************************************
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double AngleRadian
        {
            get { return m_dWinkelRad; }
            set
            {
                m_dWinkelRad = value;
                m_dWinkelDegree = aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, aldenor.GEO.eAldenorUnitAngle.Degree);
            }
        }

        /// <summary>
        /// AngleRadian is excluded from XML serialization while AngleRad and AngleDegree are not;
        /// all three setters update both stored forms.
        /// </summary>
        public double AngleRad
        {
            get { return m_dWinkelRad; }
            set
            {
                m_dWinkelRad = value;
                m_dWinkelDegree = aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, aldenor.GEO.eAldenorUnitAngle.Degree);
            }
        }

        public double AngleDegree
        {
            get { return m_dWinkelDegree; }
            set
            {
                m_dWinkelDegree = value;
                m_dWinkelRad = aldenor.GEO.aldenorGeo.Angle2Rad(m_dWinkelDegree, aldenor.GEO.eAldenorUnitAngle.Degree);
            }
        }

        public double Height
        {
            get { return m_dHoehe; }
            set
            {
                m_dHoehe = value;
            }
        }

        // **********************************************
        // **********************************************
        internal double CalibrHeight
        {
            // Height as used for calibration: a stored 2.5 comes back as -2.5 when TurnedIn is
            // set.
            get { if (m_bEingedreht) return -m_dHoehe; return m_dHoehe; }
        }

        public double DeltaHeight
        { get {return m_dDeltaHoehe; } }
        public double HoeheKalibriert
        { get { return m_dHoeheKalibriert; } }

        // **********************************************
        // **********************************************
        public double VerticalWinkel
        { get { return m_dVerticalWinkel; } }

        // **********************************************
        // Ausleger im Kalibrierungswinkel umgedreht
        // im lig. Winkel wird 180? hinzuaddiert
        // **********************************************
        public bool TurnedIn { get { return m_bEingedreht; } set { m_bEingedreht = value; } }
        public bool Use { get { return m_bUse; } set { m_bUse = value; } }
        /// <summary>
        /// A Radian request returns the stored radian value directly; any other unit is converted
        /// from it.
        /// </summary>
        public double Angle(aldenor.GEO.eAldenorUnitAngle eUnit)
        {
            if (eUnit == aldenor.GEO.eAldenorUnitAngle.Radian) return m_dWinkelRad;
            return aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, eUnit);
        }
        internal double CalibrAngle(aldenor.GEO.eAldenorUnitAngle eUnit)
        {
            // Works in degrees so the half-turn shift is exact: with TurnedIn, 30 becomes -150 and
            // is wrapped to 210, while 200 becomes 20. Without TurnedIn the stored angle passes
            // through unchanged. Only a single 360 is added, so the result stays within 0 to 360
            // only when the stored degrees already do.
            double dAngle = aldenor.GEO.aldenorGeo.Rad2Angle(m_dWinkelRad, aldenor.GEO.eAldenorUnitAngle.Degree);
            if (m_bEingedreht)
            {
                dAngle -= 180.0;
                if (dAngle < 0.0) dAngle += 360.0;
            }
            // The shifted degrees go back to radians before any other unit is produced, in the
            // same way as Angle.
            dAngle = aldenor.GEO.aldenorGeo.Angle2Rad(dAngle, aldenor.GEO.eAldenorUnitAngle.Degree);
            if (eUnit == aldenor.GEO.eAldenorUnitAngle.Radian) return dAngle;
            return aldenor.GEO.aldenorGeo.Rad2Angle(dAngle, eUnit);
        }
    }


    /// <summary>
    /// Orders samples by raw stored radian angle and ignores TurnedIn.
    /// </summary>
    internal class Cl_CalibrationAngle_Comparer : System.Collections.Generic.IComparer<Cl_AngleCalibration>
    {
        public int Compare(Cl_AngleCalibration clAngleItem1, Cl_AngleCalibration clAngleItem2)
        {
            if (clAngleItem1.AngleRadian < clAngleItem2.AngleRadian) return -1;
            if (clAngleItem1.AngleRadian > clAngleItem2.AngleRadian) return 1;
            return 0;
        }
    }

    /// <summary>
    /// Orders by CalibrAngle, so a turned-in sample sorts by its angle shifted by 180 degrees.
    /// </summary>
    internal class Cl_CalibrationAngleRadian_Comparer : System.Collections.Generic.IComparer<Cl_AngleCalibration>
    {
        public int Compare(Cl_AngleCalibration clAngleItem1, Cl_AngleCalibration clAngleItem2)
        {
            if (clAngleItem1.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian) < clAngleItem2.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian)) return -1;
            if (clAngleItem1.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian) > clAngleItem2.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian)) return 1;
            return 0;
        }
    }

    /// <summary>
    /// Sine is not monotonic over the circle: 30 and 150 degrees both give 0.5 and compare equal,
    /// and 100 degrees (about 0.985) sorts after 150.
    /// </summary>
    internal class Cl_CalibrationAngleSinus_Comparer : System.Collections.Generic.IComparer<Cl_AngleCalibration>
    {
        public int Compare(Cl_AngleCalibration clAngleItem1, Cl_AngleCalibration clAngleItem2)
        {
            double d1 = Math.Sin(clAngleItem1.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian));
            double d2 = Math.Sin(clAngleItem2.CalibrAngle(aldenor.GEO.eAldenorUnitAngle.Radian));
            if (d1 < d2) return -1;
            if (d1 > d2) return 1;
            return 0;
        }
    }

    /// <summary>
    /// Orders by raw Height.
    /// </summary>
    internal class Cl_CalibrationHeight_Comparer : System.Collections.Generic.IComparer<Cl_AngleCalibration>
    {
        public int Compare(Cl_AngleCalibration clAngleItem1, Cl_AngleCalibration clAngleItem2)
        {
            if (clAngleItem1.Height < clAngleItem2.Height) return -1;
            if (clAngleItem1.Height > clAngleItem2.Height) return 1;
            return 0;
        }
    }

    /// <summary>
    /// Orders by CalibrHeight, so a turned-in sample with height 2 sorts as -2, below an unturned
    /// sample with height 1.
    /// </summary>
    internal class Cl_CalibrationHeight2_Comparer : System.Collections.Generic.IComparer<Cl_AngleCalibration>
    {
        public int Compare(Cl_AngleCalibration clAngleItem1, Cl_AngleCalibration clAngleItem2)
        {
            if (clAngleItem1.CalibrHeight < clAngleItem2.CalibrHeight) return -1;
            if (clAngleItem1.CalibrHeight > clAngleItem2.CalibrHeight) return 1;
            return 0;
        }
    }
}
