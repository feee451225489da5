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
    /// Shared helpers for placing blocks and clearing entity collections.
    /// </summary>
    internal class obmenoExcavatorUtil
    {
        #region Members ------------------------------------------------------------------
        /// <summary>
        /// Shared readonly reference; callers must not change its coordinates, because every user
        /// of this field sees the same instance.
        /// </summary>
        internal static readonly Point3D Pos_Zero = new Point3D(0.0,0.0,0.0);
        #endregion

        #region EraseAndRemove_VDEntities ------------------------------------------------
        /// <summary>
        /// Erases the drawn figures and then empties the collection. A null collection is skipped;
        /// the ref is never reassigned.
        /// </summary>
        internal static void EraseAndRemove_VDEntities(object sender, ref vdEntities _vdEntities)
        {
            if (_vdEntities != null)
            {
                _vdEntities.EraseAll();
                _vdEntities.RemoveAll();
            }
        }
        #endregion

        #region Insert_Element_PosZero ---------------------------------------------------
        /// <summary>
        /// Fügt einen - temporären - Block im Nullpunkt ein, getunkt im vd_VariableERR da sich auch andere Blöcke im Nullpunkt besiden! 
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csBlockNameOrPath"></param>
        /// <param name="dScaleX"></param>
        /// <param name="dScaleY"></param>
        /// <param name="dScaleZ"></param>
        /// <param name="csLayer"></param>
        /// <param name="clXData"></param>
        internal static vdHandle Insert_Element_PosZero(vdDocument clVdDocument, string csBlockNameOrPath,
                                           double dScaleX, double dScaleY, double dScaleZ, 
                                           string csLayer, CL_aldenorXData clXData)
        {
            
            // Same as Insert_Element with the origin as position and rotation 0, so the geometry
            // can be moved or rotated about the origin afterwards.
            return CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockNameOrPath,
                                                        new Point3D(0, 0, 0),
                                                        dScaleX, dScaleY, dScaleZ, 0.0, csLayer,clXData);
        }
        #endregion

        #region Insert_Element -----------------------------------------------------------
        /// <summary>
        /// Fügt zuerst einen - temporären - Block im Nullpunkt ein, der zweite Block wird mit der Geometrie eingefügt.
        /// Dessen Fußpunkt = Ursprung, wird auf die gewünschte Position verschoben
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csBlockNameOrPath"></param>
        /// <param name="_Pos"></param>
        /// <param name="dScaleX"></param>
        /// <param name="dScaleY"></param>
        /// <param name="dScaleZ"></param>
        /// <param name="csLayer"></param>
        /// <param name="clXData"></param>
        internal static vdHandle Insert_Element(vdDocument clVdDocument, string csBlockNameOrPath, Point3D _Pos,
                                           double dScaleX, double dScaleY, double dScaleZ, 
                                           string csLayer, CL_aldenorXData clXData)
        {
            // The scale factors pass straight through and the rotation is fixed at 0.0.
            return CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockNameOrPath,
                                                        _Pos ,
                                                        dScaleX, dScaleY, dScaleZ, 0.0, csLayer,clXData);
        }
        #endregion
    }
}
