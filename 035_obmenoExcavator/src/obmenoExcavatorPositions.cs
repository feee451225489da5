/*
 * Keeps the excavator's current pose: GNSS and WGS84 points, the rotation-center and boom-bolt
 * bolts, a reference position, and the heading, torsion and inclination angles. Until Initialize
 * runs, the points and bolts are null and the angles are NaN. The one exception is
 * Pos_ExcavatorReference, which already starts as a new point. Later updates come through
 * DataChange. The angle setters are private, so only this class writes the angles.
 */
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using System.Security.Cryptography;
using aldenor.GEO;

namespace obmeno.Excavator
{
    public class obmenoExcavatorPositions
    {
        #region Members ------------------------------------------------------------------
        private Point3D m_Pos_GNSS = null;
        private Point3D m_Pos_WGS84 = null;
        private Cl_Bolt m_RotationCenter = null;
        private Cl_Bolt m_BoomBolt = null;

        private Point3D m_Pos_ExcavatorReference = new Point3D();
        /// <summary>
        /// NaN means the angle has not been set yet; Initialize and DataChange replace it with a
        /// number.
        /// </summary>
        private double m_d_Heading = double.NaN;  //CL_User_Transformation 
        private double m_d_Torsion = double.NaN;
        private double m_d_Inclination = double.NaN;
        #endregion

        #region Properties ---------------------------------------------------------------
        internal Point3D Pos_GNSS
        {
            get { return m_Pos_GNSS; }
            set { m_Pos_GNSS = value; }
        }

        internal Point3D Pos_WGS84
        {
            get { return m_Pos_WGS84; }
            set { m_Pos_WGS84 = value; }
        }

        public Point3D Pos_ExcavatorReference
        {
            get { return m_Pos_ExcavatorReference; }
            set { m_Pos_ExcavatorReference = value; }
        }

        internal Cl_Bolt RotationCenter
        {
            get { return m_RotationCenter; }
            set { m_RotationCenter = value; }
        }

        internal Cl_Bolt BoomBolt
        {
            get { return m_BoomBolt;  }
            set { m_BoomBolt = value; }
        }

        internal double Heading
        {
            get { return m_d_Heading; }
            private set { m_d_Heading = value; }
        }

        internal double Torsion
        {
            get { return m_d_Torsion; }
            private set { m_d_Torsion = value; }
        }


        internal double Inclination
        {
            get { return m_d_Inclination; }
            private set { m_d_Inclination = value; }
        }
        #endregion

        #region INITIALIZE ---------------------------------------------------------------
        /// <summary>
        /// Replaces the WGS84 and GNSS points and both bolts with new instances, and sets all three
        /// angles to 0. Objects obtained earlier from these properties are no longer the ones held
        /// here. Pos_ExcavatorReference is left unchanged.
        /// </summary>
        internal void Initialize()
        {
            Pos_WGS84 = new Point3D();
            Pos_GNSS = new Point3D();
            RotationCenter = new Cl_Bolt();
            BoomBolt = new Cl_Bolt();
            m_d_Heading = 0.0;
            m_d_Inclination = 0.0;
            m_d_Torsion = 0.0;
        }
        #endregion

        #region DataChange ---------------------------------------------------------------
        /// <summary>
        /// Stores the passed GNSS point by reference, so later changes to the caller's object also
        /// move Pos_GNSS. The crosswise upper-carriage angle goes to Torsion and the other
        /// upper-carriage angle goes to Inclination. WGS84, both bolts and the reference position
        /// are not changed here.
        /// </summary>
        internal void DataChange(Point3D _clNewGNSSPos, double _dNewHeading, 
                                 double _dUpperCarrage_Crosswise, double _dUpperCarrage,
                                 double _dSwiffelSensor)
        {
            Pos_GNSS = _clNewGNSSPos;
            Heading = _dNewHeading;
            Torsion = _dUpperCarrage_Crosswise;
            Inclination = _dUpperCarrage;
        }
        #endregion
    }
}
