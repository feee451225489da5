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
    /// Moves figures from the origin to a target point using a temporary named selection.
    /// </summary>
    internal class obmenoMove
    {
        #region MoveToPoint --------------------------------------------------------------
        /// <summary>
        /// Berechnet die Verschiebung, sofern Elemente im Entities zur Verfügung gestellt werden.
        /// </summary>
        /// <param name="_PointToMove">Punkt an welchen die Difference vollzogen wird.(die zIndiceebene)</param>
        /// <param name="_vdEntities">Geometrien </param>
        /// <param name="_vdDocument">das Zeichnungsdokument</param>
        internal static void MoveToPoint(Point3D _PointToMove, vdEntities _vdEntities, vdDocument _vdDocument)
        {
            // A null or empty collection returns before any selection is created in the document.
            if (_vdEntities == null || (_vdEntities.Count == 0))
                return;

            // The selection is emptied first because the named selection may already hold items.
            vdSelection vdSelShowLine = _vdDocument.Selections.Add("Move");

            vdSelShowLine.RemoveAll();
            foreach (vdFigure f in _vdEntities)
            {
                vdSelShowLine.AddItem(f, false, vdSelection.AddItemCheck.Nochecking);

                f.Update();
                f.Invalidate();
            }

            // Die zu bewegenen Objekt mit dem Fußpunkt im Punkt _clPtBase
            gPoint clPtBase = new gPoint(0, 0, 0);

            // Der Zielpunkt, an dem das Objekt im Fußpunkt geparkt werden soll
            gPoint clPtDest = new gPoint(_PointToMove.X, _PointToMove.Y, _PointToMove.Z);

            // The base is the origin, so the figures move by the target's coordinates; this is
            // correct only if they were built at the origin.
            _vdDocument.CommandAction.CmdMove(vdSelShowLine, clPtBase, clPtDest);

            vdSelShowLine.RemoveAll();
            // The selection is removed afterwards so later calls do not find the "Move" set left
            // behind.
            _vdDocument.Selections.RemoveItem(vdSelShowLine);
        }

        #endregion
    }
}
