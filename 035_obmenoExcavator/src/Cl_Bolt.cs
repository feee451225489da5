/*
 * Carries the pose of a bolt or pivot: a local point, a global point, and two angles named
 * Direction and Torsion. All four are plain mutable properties with no validation or conversion.
 */
using aldenor.GEO;

namespace obmeno.Excavator
{
    public class Cl_Bolt
    {
        /// <summary>
        /// Starts with two new points and zero angles, so neither point property is null after
        /// construction.
        /// </summary>
        internal Cl_Bolt()
        {
            Position_Global = new Point3D();
            Position_Local  = new Point3D();
            Torsion         = 0.0;
            Direction       = 0.0;
        }

        /// <summary>
        /// Both points are stored by reference, so later changes to the caller's Point3D objects
        /// show through this bolt. The rotation-center argument becomes Position_Global.
        /// </summary>
        public Cl_Bolt(Point3D _Pos_Local_Bolt, double _d_Direction, double _d_Torsion, Point3D _Pos_RotationCenter_Global)
        {
            Position_Global = _Pos_RotationCenter_Global;
            Position_Local = _Pos_Local_Bolt;
            Torsion = _d_Torsion;
            Direction = _d_Direction;
        }

        #region Members ------------------------------------------------------------------
        private Point3D m_Pos_Bolt_Global;
        private Point3D m_Pos_Bolt_Local;
        private double m_d_Torsion;
        private double m_d_Direction;
        #endregion

        #region Properties ---------------------------------------------------------------
        public Point3D Position_Local
        {
            get { return m_Pos_Bolt_Local; }
            set { m_Pos_Bolt_Local = value; }
        }

        public double Torsion
        {
            get { return m_d_Torsion; }
            set { m_d_Torsion = value; }
        }

        public double Direction
        {
            get { return m_d_Direction; }
            set { m_d_Direction = value; }
        }

        public Point3D Position_Global
        {
            get { return m_Pos_Bolt_Global; }
            set { m_Pos_Bolt_Global = value; }
        }
        #endregion

        #region CLONE --------------------------------------------------------------------
        /// <summary>
        /// Erzeugt ein neues Objekt mit gleichen Daten
        /// </summary>
        public Cl_Bolt Clone()
        {
            // Only the local point is cloned. Position_Global is passed as the same reference, so
            // the copy and the original share one global point object. The two angles are copied
            // as values. Position_Local must be non-null here.
            Cl_Bolt clBolt = new Cl_Bolt(Position_Local.Clone(), Direction, Torsion, Position_Global);

            return clBolt;
        }
        #endregion
    }
}
