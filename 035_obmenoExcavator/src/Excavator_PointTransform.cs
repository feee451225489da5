/*
 * Holds one control-point pair for a point transformation: a site point and a map point, each with
 * a point number and a per-axis weight, plus a computed new point, a residual, a use flag, and
 * handles to two drawing circles. The constructor gives every point field a fresh instance and
 * sets both weights to 1 on all three axes, so callers can write coordinates without null checks.
 * Most point properties have only a getter, so callers change coordinates through the returned
 * objects instead of replacing them.
 */
using aldenor.GEO;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;

namespace obmeno.Excavator
{
    public class Excavator_PointTransform
    {
        #region Datenelemente  -----------------------------------------------------------
        internal string m_csPntNoUrsprung;
        internal string m_csPntNoZiel;
        internal Point3D m_clPntUrsprung = null;
        internal Point3D m_clWeightUrsprung = null;
        internal Point3D m_clWeightZiel = null;
        internal Point3D m_clPntZiel = null;
        internal Point3D m_clPntNeu = null;
        internal Point3D m_clVerbesserung = null;
        /// <summary>
        /// The default is true; set UsePnt to false to mark the pair as not in use.
        /// </summary>
        internal bool m_bUsePnt = true;
        /// <summary>
        /// Both circle handles stay null until a caller assigns them.
        /// </summary>
        internal vdHandle m_VdCircleHndlUr = null;
        internal vdHandle m_VdCircleHndlZiel = null;
        #endregion

        #region Konstruktor --------------------------------------------------------------
        public Excavator_PointTransform()
        {
            m_csPntNoUrsprung = string.Empty;
            m_csPntNoZiel = string.Empty;
            m_clPntUrsprung = new Point3D();
            // With a weight of 1 on X, Y and Z, every axis counts equally for both points until
            // the weights are changed.
            m_clWeightUrsprung = new Point3D(1,1,1);
            m_clWeightZiel = new Point3D(1, 1, 1);
            m_clPntZiel = new Point3D();
            m_clPntNeu = new Point3D();
            m_clVerbesserung = new Point3D();
        }
        #endregion

        #region Eigenschaften ------------------------------------------------------------
        /// <summary>
        /// Verwendung des Passpunkts
        /// </summary>
        public bool UsePnt
        {
            get { return m_bUsePnt; }
            set { m_bUsePnt = value; }
        }

        /// <summary>
        /// Punktnummer auf dem Baugelände
        /// </summary>
        public string PntNoUrsprung
        {
            get { return m_csPntNoUrsprung; }
            set { m_csPntNoUrsprung = value;  }
        }

        /// <summary>
        /// Punktnummer von der Karte
        /// </summary>
        public string PntNoZiel
        {
            get { return m_csPntNoZiel; }
            set { m_csPntNoZiel = value; }
        }

        /// <summary>
        /// Punkt auf dem Baugelände
        /// </summary>
        public Point3D PntUrsprung
        {
            // Returns the very object held in the field, so any coordinate changes made by the
            // caller change this instance too.
            get { return m_clPntUrsprung; }
        }

        /// <summary>
        /// Punkt koordiniert im Ziel - eigentlich nur die Koordinaten, die in tme Datei müssen
        /// </summary>
        public Point3D PntZiel
        {
            get { return m_clPntZiel; }
        }

        public Point3D PntNeu
        {
            get { return m_clPntNeu; }
        }

        /// <summary>
        /// Berechnung V=Ziel - Ursprung
        /// </summary>
        public Point3D Verbesserung
        {
            // Nothing in this class fills this value. It stays the point created by the
            // constructor unless other code writes into the returned object or the internal field.
            get { return m_clVerbesserung; }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public vdHandle VdCircleHndlUr
        {
            get { return m_VdCircleHndlUr; }
            set { m_VdCircleHndlUr = value; }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public vdHandle VdCircleHndlZiel
        {
            get { return m_VdCircleHndlZiel; }
            set { m_VdCircleHndlZiel = value; }
        }
        #endregion
    }
}
