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
    /// <summary>
    /// Rotates figures about axes through a point by using two-point 3D rotate commands.
    /// </summary>
    internal class obmenoRotations
    {
        #region Members ------------------------------------------------------------------
        static readonly Point3D m_Pos_Zero = new Point3D(0.0,0.0,0.0);
        #endregion

        #region RotateElements_X ---------------------------------------------------------
        /// <summary>
        /// Rotation der Elemente im vdEntities - die angefügten - um die X-Achse
        /// </summary>
        /// <param name="_dRotation">Rotationsangabe für Drehung um die X-Achse</param>
        /// <param name="_clRotationPoint">Ort an dem die Drehungen vorgenommen werden sollen</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void RotateElements_X(double _dRotation, Point3D _clRotationPoint,
                                              vdEntities _vdEntities, vdDocument _vdDocument)
        {
            if (_vdEntities == null || (_vdEntities.Count == 0))
                return;

            vdSelection vdSelShowLine = _vdDocument.Selections.Add("Rotation");
            gPoints pts = new gPoints(4);
            // The axis points are converted from world to user coordinates, because the rotate
            // command works with the active layout's user coordinates.
            Matrix m = _vdDocument.ActiveLayOut.World2UserMatrix;

            vdSelShowLine.RemoveAll();
            foreach(vdFigure f in _vdEntities)
            {
                vdSelShowLine.AddItem(f, false, vdSelection.AddItemCheck.Nochecking);

                f.Update();
                f.Invalidate();
            }

            pts.RemoveAll();
            // Two points 100 units apart along X define the axis; only their direction and the
            // point matter, not the distance.
            pts.Add(m.Transform(_clRotationPoint.X + 100, _clRotationPoint.Y, _clRotationPoint.Z));
            pts.Add(m.Transform(_clRotationPoint.X - 100, _clRotationPoint.Y, _clRotationPoint.Z));

            // The angle is passed straight to the command; its unit and direction follow the
            // command's rules.
            _vdDocument.CommandAction.CmdRotate3d("2P", vdSelShowLine, pts, _dRotation);

            pts.RemoveAll();
            vdSelShowLine.RemoveAll();
            _vdDocument.Selections.RemoveItem(vdSelShowLine);

            pts = null;
            vdSelShowLine = null;
            m = null;
        }
        #endregion


        #region RotateElements_Y ---------------------------------------------------------
        /// <summary>
        /// Rotation der Elemente im vdEntities - die angefügten - um die Y-Achse
        /// </summary>
        /// <param name="_dRotation">Rotationsangabe für Drehung um die Y-Achse</param>
        /// <param name="_clRotationPoint">Ort an dem die Drehungen vorgenommen werden sollen</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void RotateElements_Y(double _dRotation, Point3D _clRotationPoint,
                                              vdEntities _vdEntities, vdDocument _vdDocument)
        {
            if (_vdEntities == null || (_vdEntities.Count == 0))
                return;

            vdSelection vdSelShowLine = _vdDocument.Selections.Add("Rotation");
            gPoints pts = new gPoints(4);
            Matrix m = _vdDocument.ActiveLayOut.World2UserMatrix;

            vdSelShowLine.RemoveAll();
            foreach (vdFigure f in _vdEntities)
            {
                vdSelShowLine.AddItem(f, false, vdSelection.AddItemCheck.Nochecking);

                f.Update();
                f.Invalidate();
            }

            pts.RemoveAll();
            // The axis runs from +Y to -Y, the reverse of the X case; this flips the rotation
            // direction relative to +Y.
            pts.Add(m.Transform(_clRotationPoint.X, _clRotationPoint.Y + 100, _clRotationPoint.Z));
            pts.Add(m.Transform(_clRotationPoint.X, _clRotationPoint.Y - 100, _clRotationPoint.Z));

            _vdDocument.CommandAction.CmdRotate3d("2P", vdSelShowLine, pts, _dRotation);

            pts.RemoveAll();
            vdSelShowLine.RemoveAll();
            _vdDocument.Selections.RemoveItem(vdSelShowLine);

            pts = null;
            vdSelShowLine = null;
            m = null;
        }
        #endregion


        #region RotateElements_Z ---------------------------------------------------------
        /// <summary>
        /// Rotation der Elemente im vdEntities - die angefügten - um die Z-Achse
        /// </summary>
        /// <param name="_dRotation">Rotationsangabe für Drehung um die Z-Achse</param>
        /// <param name="_clRotationPoint">Ort an dem die Drehungen vorgenommen werden sollen</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void RotateElements_Z(double _dRotation, Point3D _clRotationPoint,
                                              vdEntities _vdEntities, vdDocument _vdDocument)
        {
            if (_vdEntities == null || (_vdEntities.Count == 0))
                return;

            vdSelection vdSelShowLine = _vdDocument.Selections.Add("Rotation");
            gPoints pts = new gPoints(4);
            Matrix m = _vdDocument.ActiveLayOut.World2UserMatrix;

            vdSelShowLine.RemoveAll();
            foreach (vdFigure f in _vdEntities)
            {
                vdSelShowLine.AddItem(f, false, vdSelection.AddItemCheck.Nochecking);

                f.Update();
                f.Invalidate();
            }

            pts.RemoveAll();
            // The axis runs from -Z to +Z.
            pts.Add(m.Transform(_clRotationPoint.X, _clRotationPoint.Y, _clRotationPoint.Z - 100));
            pts.Add(m.Transform(_clRotationPoint.X, _clRotationPoint.Y, _clRotationPoint.Z + 100));

            _vdDocument.CommandAction.CmdRotate3d("2P", vdSelShowLine, pts, _dRotation);

            pts.RemoveAll();
            vdSelShowLine.RemoveAll();
            _vdDocument.Selections.RemoveItem(vdSelShowLine);

            pts = null;
            vdSelShowLine = null;
            m = null;
        }
        #endregion


        #region RotateElements_XYZ -------------------------------------------------------
        /// <summary>
        /// Methode ruft RotateElement_X,_Y,_Z mit den geommenen Daten auf.
        /// </summary>
        /// <param name="_d_Rotation_Axis_X">Winkel Drehung X-Achse</param>
        /// <param name="_d_Rotation_Axis_Y">Winkel Drehung Y-Achse</param>
        /// <param name="_d_Rotation_Axis_Z">Winkel Drehung Z-Achse</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void RotateElements_XYZ(double _d_Rotation_Axis_X,
                                                double _d_Rotation_Axis_Y,
                                                double _d_Rotation_Axis_Z,
                                                vdEntities _vdEntities, vdDocument _vdDocument)
        {
            // Rotations are done one after another about axes through the origin. Order matters,
            // because X, then Y, then Z does not give the same result as Z, Y, X.
            RotateElements_X(_d_Rotation_Axis_X, m_Pos_Zero, _vdEntities, _vdDocument);
            RotateElements_Y(_d_Rotation_Axis_Y, m_Pos_Zero, _vdEntities, _vdDocument);
            RotateElements_Z(_d_Rotation_Axis_Z, m_Pos_Zero, _vdEntities, _vdDocument);
        }
        #endregion


        #region RotateElements_ZYX -------------------------------------------------------
        /// <summary>
        /// Methode ruft RotateElement_Z,_Y,_X mit den geommenen Daten auf.
        /// </summary>
        /// <param name="_d_Rotation_Axis_X">Winkel Drehung X-Achse</param>
        /// <param name="_d_Rotation_Axis_Y">Winkel Drehung Y-Achse</param>
        /// <param name="_d_Rotation_Axis_Z">Winkel Drehung Z-Achse</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void RotateElements_ZYX(double _d_Rotation_Axis_X,
                                                double _d_Rotation_Axis_Y,
                                                double _d_Rotation_Axis_Z,
                                                vdEntities _vdEntities, vdDocument _vdDocument)
        {
            // The X angle is passed to the X rotation and the Y angle to the Y rotation.
            RotateElements_Z(_d_Rotation_Axis_Z, m_Pos_Zero, _vdEntities, _vdDocument);
            RotateElements_Y(_d_Rotation_Axis_Y, m_Pos_Zero, _vdEntities, _vdDocument);
            RotateElements_X(_d_Rotation_Axis_X, m_Pos_Zero, _vdEntities, _vdDocument);
        }
        #endregion

        #region RotateElements_XYZ_And_Move ----------------------------------------------
        /// <summary>
        /// Methode ruft RotateElement_X,_Y,_Z mit den geommenen Daten nacheinander auf und
        /// verschiebt die Elemente anschließend zur Zielposition.
        /// </summary>
        /// <param name="_d_Inclination">Winkel Drehung Y-Achse</param>
        /// <param name="_d_Torsion">Winkel Drehung X-Achse</param>
        /// <param name="_d_Heading">Winkel Drehung Z-Achse</param>
        /// <param name="_vdEntities">die Geometrieen eines vdEntities</param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        /// <param name="_ToPos">Zielposition der Verschiebung</param>
        internal static void RotateElements_XYZ_And_Move(double _d_Inclination,
                                                         double _d_Torsion, 
                                                         double _d_Heading, 
                                                         vdEntities _vdEntities,
                                                         vdDocument _vdDocument, Point3D _ToPos)
        {
            // Torsion goes to X, inclination to Y and heading to Z. The rotation happens before
            // the move, so it turns about the origin and not about the target.
            RotateElements_XYZ(_d_Torsion, _d_Inclination, _d_Heading, _vdEntities, _vdDocument);

            obmenoMove.MoveToPoint(_ToPos, _vdEntities, _vdDocument);
        }
        #endregion
    }
}
