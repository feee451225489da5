/*
 * Base for a measured angle kept in degrees together with a flag that says whether the reading
 * takes part in averaging. The unit-aware constructor goes through radians to reach degrees; the
 * other constructors take degrees directly, and the flag defaults to true.
 */
using aldenor.GEO;

namespace obmeno.Geo.Machines.Excavator.Sensors.Calibration
{
    /// <summary>
    /// Gemessener Winkel ... wird von verschiedenen Klassen geerbt.
    /// Bsp.: Schwenkwinkel zu Lotgeraden in der 'Nullposition' oder in der '180Grad-Position'
    /// </summary>
    public class Cl_MeasuredAngle
    {
        // **********************************************
        // **********************************************
        internal double m_dWinkelDegree;
        /// <summary>
        /// Cl_AngleCalibrationUpperCarriage.Calculate skips readings whose flag is false.
        /// </summary>
        internal bool m_bUse;

        // **********************************************
        // **********************************************
        public Cl_MeasuredAngle()
        {
            m_dWinkelDegree = 0.0;
            m_bUse = true;
        }

        public Cl_MeasuredAngle(double dAngleDegree)
        {
            m_dWinkelDegree = dAngleDegree;
            m_bUse = true;
        }

        public Cl_MeasuredAngle(double dAngleDegree, bool bUse)
        {
            m_dWinkelDegree = dAngleDegree;
            m_bUse = bUse;
        }

        /// <summary>
        /// The input goes to radians with Angle2Rad from eUnit and back with Rad2Angle, so the
        /// stored value is in degrees whatever unit was given.
        /// </summary>
        public  Cl_MeasuredAngle(double dAngle, eAldenorUnitAngle eUnit, bool bUse)
        {
            double dAngleRad = aldenorGeo.Angle2Rad(dAngle, eUnit);
            m_dWinkelDegree = aldenorGeo.Rad2Angle(dAngleRad, eAldenorUnitAngle.Degree);
            m_bUse = bUse;
        }

        // **********************************************
        // **********************************************
        public Cl_MeasuredAngle Clone()
        {
            // This always builds a base-class instance; Cl_AngleUpperCarriage has its own Clone
            // that keeps its type.
            return new Cl_MeasuredAngle(m_dWinkelDegree, m_bUse);
        }

        // **********************************************
        // **********************************************
        public double AngleDegree
        { get { return m_dWinkelDegree; } set { m_dWinkelDegree = value; } }

        // **********************************************
        // **********************************************
        public bool Use
        { get { return m_bUse; } set { m_bUse=value; } }
    }
}
