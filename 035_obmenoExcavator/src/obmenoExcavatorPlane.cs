using aldenor.DGM_VD;
using aldenor.GEO;
using System;
using aldenor.DGM;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;

namespace obmeno.Excavator
{
    /// <summary>
    /// Builds a small triangulated surface from the machine's tilt angles so heights can be
    /// interpolated on it.
    /// </summary>
    internal class obmenoExcavatorPlane
    {
        #region Members ------------------------------------------------------------------
        internal CL_melbeVik_App m_clDgmApp = null;
        #endregion

        #region CreateUpperCarragePlane_melbeVik -------------------------------------------
        /// <param name="_d_Torsion">WINKEL SEITLICHE ABWEICHUNG NACH RECHTS ZUM BODEN</param>
        /// <param name="_d_Inclination">WINKEL ABWEICHUNG X-ACHSE ZUM BODEN</param>
        /// <param name="_d_Width">RETRO = 3; FRONT= 2,73; HILL3D = 1; FINISHED = 2,5; BASIC = 2,5; H13D = 2.5</param>
        public static CL_dorvoVioRAW CreateUpperCarragePlane_melbeVik(double _d_Torsion, double _d_Inclination,
                                                                    double _d_Width,
                                                                    vdDocument _VD_Document)
        {
            //Umrechnung in Prozent, da melbeVik in Prozent rechnet
            double dLaengsGefaelle = Math.Tan(_d_Inclination * (Math.PI / 180)) * 100;
            // Both slopes keep the sign of the angle, so tilting left or right gives opposite percents.
            // Example: 5 degrees gives about 8.75 percent.
            double dQuerGefaelle =  Math.Tan(_d_Torsion * (Math.PI / 180)) * 100;

            //Ermittlung der Höhen
            double dHoeheLeft       = (_d_Width / 2) * (dLaengsGefaelle / 100);
            // Half the width times the slope: width 3 at 8.75 percent gives about 0.131.
            double dHoeheRight      = (_d_Width / 2) * (dQuerGefaelle   / 100);

            //den Fusspunkt generieren
            Point3D clFusspunkt = new Point3D(0.0, 0.0, 0.0);

            ///Kalkulation für DGM
            //Rotation gegen den Uhrzeigersinn

            Point3D clP1 = new Point3D();  /// LeftBack
            Point3D clP2 = new Point3D();  /// RightBack
            Point3D clP3 = new Point3D();  /// RightFront
            Point3D clP4 = new Point3D();  /// LeftFront

            //Die Abstände werden zuerst auf die Achse geschrieben in der sie sich drehen damit
            //durch die Drehungen nicht die Abstände in einer Ebene verändert werden.


            clP1.X = clFusspunkt.X - (_d_Width / 2);
            // The corners form a square of side _d_Width centred on the foot point, for example
            // plus or minus 1.5 for width 3.
            clP2.X = clFusspunkt.X + (_d_Width / 2);
            clP3.X = clFusspunkt.X + (_d_Width / 2);
            clP4.X = clFusspunkt.X - (_d_Width / 2);

            clP1.Y = clFusspunkt.Y + (_d_Width / 2);
            clP2.Y = clFusspunkt.Y + (_d_Width / 2);
            clP3.Y = clFusspunkt.Y - (_d_Width / 2);
            clP4.Y = clFusspunkt.Y - (_d_Width / 2);

            //Höhe werden zugeschrieben nachdem die Abstände in XY sind
            clP1.Z = clP1.Z - dHoeheLeft - dHoeheRight;
            // Each corner adds or subtracts both height terms, so opposite corners differ by twice
            // the sum and the foot point stays at height zero.
            clP2.Z = clP2.Z + dHoeheLeft - dHoeheRight;
            clP3.Z = clP3.Z + dHoeheLeft + dHoeheRight;
            clP4.Z = clP4.Z - dHoeheLeft + dHoeheRight;

            // Instanzen erzeugen
            CL_melbeVik_App clMelbeVik_App = new CL_melbeVik_App();

            // Point snap radius, so points closer than 5 mm are treated as one point.
            clMelbeVik_App.m_dPktFangRadius = 0.005; //5mm

            // Every call creates a new DGM app; the instance in m_clDgmApp is not used by this
            // method.
            CL_dorvoVioRAW clDorvoVioRAW = new CL_dorvoVioRAW(clMelbeVik_App, _VD_Document);

            int iPkt   = -1;
            
            clDorvoVioRAW.Punkte.AddNewPunkt(clP1, "1",   ref iPkt);
            clDorvoVioRAW.Punkte.AddNewPunkt(clP2, "2",  ref iPkt);
            clDorvoVioRAW.Punkte.AddNewPunkt(clP3, "3", ref iPkt);
            clDorvoVioRAW.Punkte.AddNewPunkt(clP4, "4", ref iPkt);
            // The centre point is added as a fifth point so the triangulation includes the foot
            // point at height zero.
            clDorvoVioRAW.Punkte.AddNewPunkt(clFusspunkt, "TIN", ref iPkt);


            // Damit keine Texte nach draussen kommen
            if (!clDorvoVioRAW.DoTriangulationIgnoreErrors(false))
                return null;

            // Returns null if the triangulation fails, so callers must check for it.
            return clDorvoVioRAW;
        }
        #endregion

        #region GetPoint_melbeVik ----------------------------------------------------------
        /// <summary>
        /// Works on a clone, so the caller's point is never changed; only the returned copy gets
        /// the interpolated height.
        /// </summary>
        public static Point3D GetPoint_melbeVik(CL_dorvoVioRAW _cl_Plane, Point3D _Pos)
        {
            Point3D clPos = _Pos.Clone();

            int iPktIdx = -1;
            _cl_Plane.InterpolPktHoehe(clPos, ref iPktIdx);

            return clPos;
        }
        #endregion
    }
}
