/*
 * Wraps VectorDraw document operations for interactive picking, polyline offsets and copies,
 * segment intersection, point file import, hatch handling and layer cleanup, handing most geometry
 * and entity work to CL_aldenorVDRAW and aldenorGeo. Picking goes through PickDrawingItem or
 * PickDrawingItemFromPoint. Each turns a world point into a screen point, hit-tests the active
 * layout and returns the hit entity's handle by ref. PickPolyLine, PickPointOrPolyLine and its
 * _Org variant build on them and read that entity as a PolyLine3D or a point. A pick temporarily
 * changes the document's osnap mode and selection preview and sets the active layer to "0". All
 * members are static and keep no state of their own; shared state lives in the vdDocument, such as
 * the named selection used for the temporary circle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
//--------------------------------------------
using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.TG;
//--------------------------------------------
namespace obmeno.PaL.VDTools
{
    //--------------------------------------------
    public class CL_obmenoVDRAW
    {
    #region Functions
        //----------------------------------------------------------------------------
        static public void GrDrawCircle(vdDocument clVdDocument, gPoint clCenter, double dRadius) //: vdCircle
        {
            // The selection is looked up by name in the document's Selections, so repeated calls
            // reuse one object instead of registering a new one each time.
            vdSelection clSelection = clVdDocument.Selections.FindName("CL_obmenoVDRAW_temp_screen");
            if (clSelection == null)
            {
                clSelection = new vdSelection("CL_obmenoVDRAW_temp_screen");
                clVdDocument.Selections.AddItem(clSelection);
            }
            //------------------------------------
            clSelection.RemoveAll();

            // Because the selection was emptied just above, only the circle from the latest call
            // is shown. The circle is created for the document but is not added to its entities,
            // so it exists only in the temporary screen drawing.
            vdCircle clCircle = new vdCircle(clVdDocument);
            clCircle.Center = clCenter;
            clCircle.PenColor.ColorIndex = 0;
            clCircle.Radius = dRadius;
            clCircle.PenWidth = 0.2;


            // Nochecking adds the circle without the selection's membership checks; the selection
            // was emptied just before, so it holds only this circle.
            clSelection.AddItem(clCircle, false, vdSelection.AddItemCheck.Nochecking);
            // DrawScreenTemporary paints the selection as a screen overlay and leaves the
            // document's entity collections unchanged.
            clVdDocument.DrawScreenTemporary(clSelection);

        }
        //----------------------------------------------------------------------------
        static public void GrDrawCircle(vdDocument clVdDocument, gPoint clCenter)
        {
            // The radius is a fixed 0.25 drawing units minus one pixel of the active render. For
            // example, a PixelSize of 0.01 gives 0.24.
            double dRadius = 10.0 * 0.025 - clVdDocument.ActiveActionRender.PixelSize;
            GrDrawCircle(clVdDocument, clCenter, dRadius);
        }
        //----------------------------------------------------------------------------
        static public StatusCode PickDrawingItem(vdDocument clVdDocument, ref vdHandle clVdHndlFigure, out Point3D clPoint, out bool bIsPoint)
        {  // 200316 
            // wenn vorhanden, Gelb aus
            // wenn es einen Punkt gibt, nimm diesen
            // sonst gib den Handle von dem Objekt zurück, über dem sich die Maus befindet
            vdFigure clFigure = null;
            // Both out values are set here and not changed later in this method, so callers always
            // receive null and false from it.
            clPoint = null;
            bIsPoint = false;
            //---------------------------------
            if (clVdHndlFigure != null)
            {
                // Any previously picked entity loses its highlight and the ref handle is cleared,
                // so a failed or cancelled pick leaves the caller with a null handle rather than
                // the old one.
                clFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
                if (clFigure != null) clFigure.HighLight = false;
                //-----------------------
                clVdHndlFigure = null;
                clFigure = null;
            }
            //------------------------------------
            OsnapMode nTemp = clVdDocument.osnapMode;
            // The osnap color set here is not put back afterwards. The osnap mode is saved in
            // nTemp and restored once the user point has been read.
            clVdDocument.GlobalRenderProperties.OsnapColor = Color.Red;
            // The mode value is cast from a plain number; it is restored from nTemp before the
            // entity under the point is looked up.
            clVdDocument.osnapMode = (OsnapMode)45;
            //-------------------- Einzelne Vorschau
            vdRenderGlobalProperties.SelectionPreviewFlags eTmp = clVdDocument.GlobalRenderProperties.SelectionPreview;
            // Single-entity preview is switched on only when preview was fully off, and the
            // finally block restores it only in that same case, so any other preview setting is
            // left as it was.
            if (eTmp == vdRenderGlobalProperties.SelectionPreviewFlags.None)
                clVdDocument.GlobalRenderProperties.SelectionPreview = vdRenderGlobalProperties.SelectionPreviewFlags.Single;

            //---------------------------------
            gPoint clSelPoint = null;
            // Starts as Cancel, so an exception from getUserPoint, which the empty catch absorbs,
            // ends in a Cancel result.
            StatusCode eReturn = StatusCode.Cancel;
            try
            {
                // getUserPoint returns the user's point in world coordinates; any status other
                // than Succeeded skips the hit test and is returned unchanged.
                eReturn = clVdDocument.ActionUtility.getUserPoint(out clSelPoint);
                //-------------------
                clVdDocument.Prompt(null);
                clVdDocument.osnapMode = nTemp;
                //-------------------
                CL_aldenorVDRAW.SetActiveLayer(clVdDocument, "0");

                // The world point goes through World2PixelMatrix and is truncated to integer
                // pixels, because GetEntityFromPoint hit-tests in screen coordinates within the
                // render's PickSize.
                if (eReturn == StatusCode.Succeeded)
                {
                    gPoint clMousePnt = clVdDocument.World2PixelMatrix.Transform(clSelPoint);
                    Point clScreenPnt = new Point((int)clMousePnt.x, (int)clMousePnt.y);
                    clFigure = clVdDocument.ActiveLayOut.GetEntityFromPoint(clScreenPnt, clVdDocument.ActiveLayOut.Render.GlobalProperties.PickSize, false);
                    // Es konnte kein Objekt gepickt werden
                    if (clFigure == null)
                    {
                        // Returning from inside try still runs the finally block, so the preview
                        // setting is restored. The ref handle stays null because it was cleared
                        // above.
                        return StatusCode.Cancel;
                    }
                    // Only here does the caller's handle get a value, so a Succeeded result comes
                    // with a non-null handle unless an exception was caught after getUserPoint.
                    clVdHndlFigure = clFigure.Handle;
                }
            }
            catch
            {
            }
            finally
            {
                // Restores None only when it was None on entry, undoing the Single preview set
                // above.
                if (eTmp == vdRenderGlobalProperties.SelectionPreviewFlags.None)
                    clVdDocument.GlobalRenderProperties.SelectionPreview = eTmp;
            }
            return eReturn;
        }
        //----------------------------------------------------------------------------
        static public StatusCode PickDrawingItemFromPoint(vdDocument clVdDocument,
                                                           ref vdHandle clVdHndlFigure, out Point3D clPoint,
                                                           out bool bIsPoint, gPoint dNewPnt)
        {  // 200316 
            // wenn vorhanden, Gelb aus
            // wenn es einen Punkt gibt, nimm diesen
            // sonst gib den Handle von dem Objekt zurück, über dem sich die Maus befindet
            vdFigure clFigure = null;
            // Same contract as PickDrawingItem, but the world point dNewPnt comes from the caller.
            // No user input is read, and the result is Cancel only when no entity lies under that
            // point.
            clPoint = null;
            bIsPoint = false;
            //---------------------------------
            if (clVdHndlFigure != null)
            {
                clFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
                if (clFigure != null) clFigure.HighLight = false;
                //-----------------------
                clVdHndlFigure = null;
                clFigure = null;
            }
            //------------------------------------
            OsnapMode nTemp = clVdDocument.osnapMode;
            clVdDocument.GlobalRenderProperties.OsnapColor = Color.Red;
            clVdDocument.osnapMode = (OsnapMode)45;
            //-------------------- Einzelne Vorschau
            vdRenderGlobalProperties.SelectionPreviewFlags eTmp = clVdDocument.GlobalRenderProperties.SelectionPreview;
            if (eTmp == vdRenderGlobalProperties.SelectionPreviewFlags.None)
                clVdDocument.GlobalRenderProperties.SelectionPreview = vdRenderGlobalProperties.SelectionPreviewFlags.Single;

            //---------------------------------
            StatusCode eReturn = StatusCode.Succeeded;
            try
            {
                //-------------------
                clVdDocument.Prompt(null);
                clVdDocument.osnapMode = nTemp;
                //-------------------
                CL_aldenorVDRAW.SetActiveLayer(clVdDocument, "0");

                // eReturn starts as Succeeded and nothing changes it before this test, so the hit
                // test always runs.
                if (eReturn == StatusCode.Succeeded)
                {
                    // dNewPnt is treated as a world point; a pixel position has to be converted
                    // first, for example with MouseToPlan.
                    gPoint clMousePnt = clVdDocument.World2PixelMatrix.Transform(dNewPnt);
                    Point clScreenPnt = new Point((int)clMousePnt.x, (int)clMousePnt.y);
                    clFigure = clVdDocument.ActiveLayOut.GetEntityFromPoint(clScreenPnt, clVdDocument.ActiveLayOut.Render.GlobalProperties.PickSize, false);
                    // Es konnte kein Objekt gepickt werden
                    if (clFigure == null)
                    {
                        // With no entity under the point the handle stays null and Cancel is
                        // returned; the finally block still restores the preview.
                        return StatusCode.Cancel;
                    }
                    clVdHndlFigure = clFigure.Handle;
                }
            }
            catch
            {
            }
            finally
            {
                if (eTmp == vdRenderGlobalProperties.SelectionPreviewFlags.None)
                    clVdDocument.GlobalRenderProperties.SelectionPreview = eTmp;
            }
            return eReturn;
        }
        //----------------------------------------------------------------------------
        static public PolyLine3D PickPolyLine(vdDocument clVdDocument, ref vdHandle clVdHndlFigure)
        {
            // Passing a null point makes the overload below ask the user for a point
            // interactively.
            return PickPolyLine(clVdDocument, ref clVdHndlFigure, null);
        }
        //----------------------------------------------------------------------------
        static public PolyLine3D PickPolyLine(vdDocument clVdDocument, ref vdHandle clVdHndlFigure, gPoint SelectedPoint)
        {
            Point3D clPoint; bool bIsPoint;
            // The pick's status is not read. A null handle is the only failure signal used, which
            // works because both pick methods clear the handle at their start.
            if (SelectedPoint == null)
                PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPoint, out bIsPoint);
            else
                PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPoint, out bIsPoint, SelectedPoint);
            if (clVdHndlFigure == null) return null;

            vdFigure clFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
            // The figure stays highlighted even when it is not a 3D line object and null is
            // returned; the next pick through the same handle variable clears that highlight.
            clFigure.HighLight = true;

            if (CL_aldenorVDRAW.Is3DLineObject(clFigure))
            {
                PolyLine3D clPolyline = CL_aldenorVDRAW.GetPolyVekFromEntity(clFigure, true);
                return clPolyline;
            }

            return null;
        }
        //----------------------------------------------------------------------------
        static public bool CheckPickedItemAsValidPointOrPolyLine(vdDocument clVdDocument, vdHandle clVdHndlFigure,
                                                   out Point3D clPoint, out PolyLine3D clPolyline, bool bIsPoint)
        {
            // Both outs start as null, so a caller can tell the result kind by which one is set:
            // clPolyline for a 3D line object, clPoint for a block reference's insert position.
            clPolyline = null;
            clPoint = null;  // 250114  wird an der Stelle benötigt, da es postPoints ald Points gibt (als Balloon im SC_VD)
            // bIsPoint is passed by value, so assigning it here and below has no effect outside
            // this method; callers read the kind from the outs.
            bIsPoint = false;  // 250114  wird an der Stelle wieder zurückgesetzt
            if (bIsPoint)
                return true;

            // If the handle does not resolve to a figure, the method returns false and changes no
            // highlight.
            vdFigure clFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
            if (clFigure != null)
            {
                // The figure is highlighted before the kind tests and unhighlighted only when no
                // test matches, so a true result leaves it highlighted.
                clFigure.HighLight = true;

                // 3D line objects are tested first, so an entity that would pass both tests is
                // returned as a polyline.
                if (CL_aldenorVDRAW.Is3DLineObject(clFigure))
                {
                    clPolyline = CL_aldenorVDRAW.GetPolyVekFromEntity(clFigure, true);
                    bIsPoint = false;
                    return true;
                }

                //--------------------
                if (CL_aldenorVDRAW.GetBlockRefInsertPosition(clFigure, out clPoint))  // 250114  
                {
                    bIsPoint = true;
                    return true;
                }

                //------------------------
                if (CL_aldenorVDRAW.GetBlockRefInsertPosition(clFigure, out clPoint))
                {
                    bIsPoint = true;
                    return true;
                }

                // Removing the highlight set above keeps a rejected pick from staying marked on
                // screen.
                clFigure.HighLight = false;
            }
            return false;
        }
        //----------------------------------------------------------------------------
        public static bool PickPointOrPolyLine(vdDocument clVdDocument, ref vdHandle clVdHndlFigure,
                                                out Point3D clPickedPoint, out PolyLine3D clPolyline, out bool bIsPoint)
        {
            // A null point makes the pick interactive.
            return PickPointOrPolyLine(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out clPolyline, out bIsPoint, null);
        }
        //----------------------------------------------------------------------------
        public static bool PickPointOrPolyLine(vdDocument clVdDocument, ref vdHandle clVdHndlFigure,
                                                out Point3D clPickedPoint, out PolyLine3D clPolyline, out bool bIsPoint, gPoint SelectedPoint)
        {
            // Any pick status other than Succeeded, such as a user cancel or no entity under the
            // point, gives false with both outs null.
            clPolyline = null;
            clPickedPoint = null;
            bIsPoint = false;
            StatusCode clReturn;
            //-------------------
            if (SelectedPoint == null)
                clReturn = PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bIsPoint);
            else
                clReturn = PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bIsPoint, SelectedPoint);
            //-------------------
            if (clReturn != StatusCode.Succeeded)
                return false;

            // The bIsPoint passed on is the false set by the pick, and the callee does not write
            // back to it, so the caller's bIsPoint stays false. Whether clPickedPoint or
            // clPolyline is non-null tells the two kinds apart.
            return CheckPickedItemAsValidPointOrPolyLine(clVdDocument, clVdHndlFigure, out clPickedPoint, out clPolyline, bIsPoint);
        }
        //----------------------------------------------------------------------------
        public static bool PickPointOrPolyLine_Org(vdDocument clVdDocument, ref vdHandle clVdHndlFigure,
                                                out Point3D clPickedPoint, out PolyLine3D clPolyline, out bool bIsPoint)
        {
            return PickPointOrPolyLine_Org(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out clPolyline, out bIsPoint, null);
        }
        //----------------------------------------------------------------------------
        public static bool PickPointOrPolyLine_Org(vdDocument clVdDocument, ref vdHandle clVdHndlFigure,
                                                out Point3D clPickedPoint, out PolyLine3D clPolyline, out bool bIsPoint, gPoint SelectedPoint)
        {
            // Differs from PickPointOrPolyLine in the fallback: instead of a block reference's
            // insert position, it accepts the position GetDimAssocPosition1 reports for the
            // figure.
            clPolyline = null;
            clPickedPoint = null;
            bIsPoint = false;
            StatusCode clReturn;
            if (SelectedPoint == null)
                clReturn = PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bIsPoint);
            else
                clReturn = PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bIsPoint, SelectedPoint);

            if (clReturn != StatusCode.Succeeded)
                return false;
            if (bIsPoint)
                return true;

            // A Succeeded status from the pick comes with the handle set, so FindFromHandle here
            // looks up the entity just hit.
            vdFigure clFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
            clFigure.HighLight = true;

            if (CL_aldenorVDRAW.Is3DLineObject(clFigure))
            {
                clPolyline = CL_aldenorVDRAW.GetPolyVekFromEntity(clFigure, true);
                bIsPoint = false;
                return true;
            }

            // When a position is found, the figure keeps its highlight and bIsPoint stays false
            // even though a point is returned.
            if (CL_aldenorVDRAW.GetDimAssocPosition1(clFigure, out clPickedPoint))
                return true;

            // Neither kind matched, so the highlight set above is removed before returning false.
            clFigure.HighLight = false;
            return false;
        }
        //----------------------------------------------------------------------------
        static public Point3D PickPoint(vdDocument clVdDocument)
        {
            // Without a preset point, the overload below asks the user for one.
            return PickPoint(clVdDocument, null);
        }
        //----------------------------------------------------------------------------
        static public Point3D PickPoint(vdDocument clVdDocument, gPoint SelectedPoints)
        {
           StatusCode clRc = StatusCode.Succeeded;
           // A supplied point skips user input and is only converted; clRc stays Succeeded in that
           // case.
           if (SelectedPoints == null)
            {
                clRc = clVdDocument.ActionUtility.getUserPoint(out SelectedPoints);
            }
            //---------------------------
            clVdDocument.Prompt(null);
            // The prompt is cleared on both paths. A failed or cancelled input returns null;
            // otherwise the result is a new Point3D copying x, y and z of the world point.
            if (clRc == StatusCode.Succeeded)
                return new Point3D(SelectedPoints.x, SelectedPoints.y, SelectedPoints.z);
            return null;
        }
        //----------------------------------------------------------------------------
        //    08.01.2014  bisher wurde links/rechts über die zwei Polypunkte ermittelt
        //                die der übergebene Punkt am nähesten ist
        //                je nach Richtungswechsel kann dies aber ein falsches
        //                Ergebnis liefern, da somit nur die kürzeste Strecke ermittelt
        //                wird die letztendlich nicht die rechtwinklige sein muss
        static public void GetSideOfPoly(Point3D clPoint, List<Point3D> clPolyPkt, out bool bLinks)
        {
            // bLinks defaults to true and both branches overwrite it. The two-point branch
            // compares the direction from clPolyPkt[0] to the point with the direction of the
            // single segment.
            bLinks = true;
            double dAlpha, dAlpha2;
            if (clPolyPkt.Count == 2)
            {
                dAlpha = aldenorGeo.Richtungswinkel(clPolyPkt[0], clPolyPkt[1]);
                dAlpha2 = aldenorGeo.Richtungswinkel(clPolyPkt[0], clPoint);
                dAlpha = dAlpha2 - dAlpha;
                // The difference is wrapped into the 0 to 400 range, and values above 200 set
                // bLinks. For example, segment direction 50 and point direction 30 give -20,
                // wrapped to 380, so bLinks is true; point direction 120 gives 70, so bLinks is
                // false.
                if (dAlpha < 0.0) dAlpha += 400.0;
                if (dAlpha > 200.0) bLinks = true;
                else bLinks = false;
            }
            else
            {
                // With more than two vertices, the vertex nearest in 2D is found first. On equal
                // distances the lowest index wins, because only a strictly smaller distance
                // replaces it.
                int nNr = 0;
                double dMinDist = clPoint.Distance2D(clPolyPkt[0]);
                double dDist;
                for (int i = 1; i < clPolyPkt.Count; i++)
                {
                    dDist = clPoint.Distance2D(clPolyPkt[i]);
                    if (dDist < dMinDist)
                    {
                        nNr = i;
                        dMinDist = dDist;
                    }
                }
                //------------------------------
                if (nNr > (clPolyPkt.Count - 3)) nNr = clPolyPkt.Count - 3;
                else if (nNr > 1) nNr--;
                // nNr is clamped so that nNr + 2 stays inside the list and, past index 1, moved
                // back one so the nearest vertex sits in the middle of the triple. With 5
                // vertices, nearest 4 or 3 becomes 2, nearest 2 becomes 1, and 1 or 0 is kept;
                // with 3 vertices every index becomes 0. The branch therefore needs at least three
                // vertices.
                dAlpha = aldenorGeo.Brechungswinkel(clPolyPkt[nNr], clPolyPkt[nNr + 1], clPolyPkt[nNr + 2]);
                dAlpha2 = aldenorGeo.Brechungswinkel(clPolyPkt[nNr], clPolyPkt[nNr + 1], clPoint);
                // The Brechungswinkel of the vertex triple is compared with the one formed when
                // the point replaces its third vertex; a larger first angle sets bLinks.
                if (dAlpha > dAlpha2) bLinks = true;
                else bLinks = false;
            }
        }
        //----------------------------------------------------------------------------
        //    09.01.2014  Feature: Anzahl der auszugebenden Punkte je Teilstrecke bestimmen
        static internal bool Poly3D_Versetzen(PolyLine3D clPolyPkt, out List<Line3D> clPktKante,
                                              CL_aldenorPolyOffsetParameter clParameter)
        {
            // The parameter object is unpacked into the four values Poly3D_Versetzen_V1 takes;
            // layer, thinning and pen fields are not read on this path.
            double dStep = clParameter.m_dStep;
            double dHorizDist = clParameter.m_dHorizDist;
            double dVertDist = clParameter.m_dVertDist;
            bool bDoLinksVomPolygon = clParameter.m_bDoLinksVomPolygon;
            return CL_aldenorVDRAW.Poly3D_Versetzen_V1(clPolyPkt, out clPktKante, dStep, dHorizDist,
                                                    dVertDist, bDoLinksVomPolygon);
        }
        //----------------------------------------------------------------------------
        static internal bool Poly3D_Versetzen_neu(PolyLine3D clPolyPkt, out List<Line3D> clPktKante,
                                                  CL_aldenorPolyOffsetParameter clParameter)
        {
            // This variant passes the whole parameter object on, and it is the one
            // CreatePoly3DOffset uses.
            return CL_aldenorVDRAW.Poly3D_Versetzen(clPolyPkt, out clPktKante, clParameter);
        }
        //----------------------------------------------------------------------------
        static public vdHandle ChangeSidePoly3DOffset(vdDocument clVdDocument, 
                                                   CL_aldenorPolyOffsetParameter clParameter,
                                                   out PolyLine3D clPltPoly,
                                                   CL_aldenorXData clXData)
        {
            // The side flag is flipped before the offset is built, so the result lies on the side
            // opposite the one the flag named on entry.
            clParameter.m_bDoLinksVomPolygon = !clParameter.m_bDoLinksVomPolygon;  // 161219
            vdHandle clHdlReturn = CreatePoly3DOffset(clVdDocument, clParameter, out clPltPoly, clXData);
            return clHdlReturn;
        }
        //----------------------------------------------------------------------------
        static public vdHandle ChangeSidePoly3DOffset(vdDocument clVdDocument,
                                                   CL_aldenorPolyOffsetParameter clParameter,
                                                   out PolyLine3D clPltPoly)
        {
            // Passes null for the extended data.
            return ChangeSidePoly3DOffset(clVdDocument, clParameter, out clPltPoly, null);
        }
        //----------------------------------------------------------------------------
        //    09.01.2014  Feature: Anzahl der auszugebenden Punkte je Teilstrecke bestimmen
        static public vdHandle CreatePoly3DOffset(vdDocument clVdDocument
                                                                , CL_aldenorPolyOffsetParameter clParameter
                                                                , out PolyLine3D clPltPoly, CL_aldenorXData clXData)
        {
            //---------------------
            List<Line3D> clPktKante = new List<Line3D>();
            // The active layer is the default target; a non-empty m_csLayer replaces it only after
            // the offset succeeded.
            string csLayer = clVdDocument.ActiveLayer.Name;
            // Stays null, as does clPltPoly, when the offset fails or yields fewer than two edges;
            // nothing is drawn or redrawn then.
            vdHandle lFigure = null;
            clPltPoly = null;

            // The offset is computed from m_clPoly as a list of Line3D edges, and the bool result
            // decides whether anything is built.
            if(Poly3D_Versetzen_neu(clParameter.m_clPoly, out clPktKante, clParameter)) 
            {
                if (!string.IsNullOrEmpty(clParameter.m_csLayer)) csLayer = clParameter.m_csLayer;
                //-----------------
                if (clPktKante.Count > 1)
                {
                    // Each edge contributes only its Pkt1 as a vertex, so n edges give n vertices
                    // in edge order.
                    clPltPoly = new PolyLine3D();
                    for (int i = 0; i < clPktKante.Count; i++)
                        clPltPoly.Add(clPktKante[i].Pkt1);
                    // Closed is copied from the source polyline, so the offset keeps the source's
                    // open or closed form.
                    clPltPoly.Closed = clParameter.m_clPoly.Closed;  // 190114

                    // Thinning runs before the entity is created. Do_2D thins by the angle limit
                    // m_dMaxWkl and any other non-None mode by the tolerance m_dToleranz. Both are
                    // called on clPltPoly itself, so the polyline returned to the caller is the
                    // thinned one.
                    if (clParameter.m_eAusduennen != CL_aldenorPolyOffsetParameter.eAusduennen.None)
                    {
                        if (clParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D)
                            clPltPoly.PunkteAusduennen_2D(clParameter.m_dMaxWkl);
                        else
                            clPltPoly.PunkteAusduennen_3D(clParameter.m_dToleranz);
                    }

                    //--------------------
                    lFigure = CL_aldenorVDRAW.CreatePolyline3D(clVdDocument, clPltPoly,
                                                           clParameter.m_dPenWidth,
                                                           csLayer,
                                                            clParameter.m_nColorIndex, clParameter.m_csLineStyle,
                                                            clParameter.m_dLineScale, clXData);
                    // The new entity is highlighted and the whole document redrawn so the result
                    // shows at once; a null handle skips the highlight but still redraws.
                    if (lFigure != null)
                        CL_aldenorVDRAW.HighLightEntity(clVdDocument, lFigure, true);
                    clVdDocument.Redraw(true);
                }
            }

            return lFigure;

        }
        //----------------------------------------------------------------------------
        //    09.01.2014  Feature: Anzahl der auszugebenden Punkte je Teilstrecke bestimmen
        static public vdHandle CreatePoly3DOffset(vdDocument clVdDocument
                                                                , CL_aldenorPolyOffsetParameter clParameter
                                                                , out PolyLine3D clPltPoly)
        {
            // Calls the four-argument overload without extended data.
            return CL_aldenorVDRAW.CreatePoly3DOffset(clVdDocument, clParameter, out clPltPoly, null);
        }
        //----------------------------------------------------------------------------
        // 15.03.2017
        static public vdHandle CopyPoly3D(vdDocument clVdDocument, PolyLine3D clPolyLine
                                        , string csToLayer
                                        , double dPenWidth, string csLineType, double dLineScale, int nColorIndex)
        {
            // The active layer is used when csToLayer is null or empty.
            string csLayer = clVdDocument.ActiveLayer.Name;
            vdHandle clNewHandle = null;
            //-------------------
            if (!string.IsNullOrEmpty(csToLayer)) csLayer = csToLayer;
            clNewHandle = CL_aldenorVDRAW.CreatePolyline3D(clVdDocument, clPolyLine,
                                                            dPenWidth,
                                                            csLayer,
                                                            nColorIndex, csLineType,
                                                            dLineScale, null);

            // As with the offset, the copy is highlighted when created, and the document is
            // redrawn even when creation returned null.
            if (clNewHandle != null)
                CL_aldenorVDRAW.HighLightEntity(clVdDocument, clNewHandle, true);
            clVdDocument.Redraw(true);
            return clNewHandle;
        }
        //----------------------------------------------------------------------------
        // 15.03.2017
        static public vdHandle CopyPoly3D(vdDocument clVdDocument, PolyLine3D clPolyLine
                                        , string csToLayer
                                        , double dPenWidth, int nColorIndex)
        {
            // Defaults the line type to "SOLID" and the line scale to 1.0.
            return CopyPoly3D(clVdDocument, clPolyLine, csToLayer, dPenWidth, "SOLID", 1.0, nColorIndex);
        }
        //----------------------------------------------------------------------------
        // 15.03.2017
        static public vdHandle CopyPoly3D(vdDocument clVdDocument, vdHandle clVdHndlFigure
                                        , string csToLayer
                                        , double dPenWidth, string csLineType, double dLineScale, int nColorIndex)
        {
            string csLayer = clVdDocument.ActiveLayer.Name;
            vdHandle clNewHandle = null;
            //-------------------
            if (clVdHndlFigure == null) return null;

            // The entity is looked up by handle and copied only when it is a 3D line object; any
            // other entity gives a null handle and no redraw.
            vdFigure clOldFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHndlFigure, typeof(vdFigure));
            if (CL_aldenorVDRAW.Is3DLineObject(clOldFigure))
            {
                if (!string.IsNullOrEmpty(csToLayer)) csLayer = csToLayer;
                PolyLine3D clPolyLine = CL_aldenorVDRAW.GetPolyVekFromEntity(clOldFigure, true);
                // Delegates to the polyline overload, which creates, highlights and redraws.
                clNewHandle = CopyPoly3D(clVdDocument, clPolyLine
                                                            , csToLayer,
                                                            dPenWidth,
                                                             csLineType,
                                                            dLineScale,
                                                            nColorIndex)
                                                            ;
            }

            return clNewHandle;
        }
        //----------------------------------------------------------------------------
        // 15.03.2017
        static public vdHandle CopyPoly3D(vdDocument clVdDocument, vdHandle clVdHndlFigure
                                        , string csToLayer
                                        , double dPenWidth, int nColorIndex)
        {
            // Uses the same "SOLID" and 1.0 defaults as the polyline overload.
            return CopyPoly3D(clVdDocument, clVdHndlFigure, csToLayer,  dPenWidth , "SOLID", 1.0, nColorIndex);
        }
        //----------------------------------------------------------------------------
        static internal void InterpoliereHoehe(Point3D PktKoord, Point3D PktVon1, Point3D PktNach1)
        {
            // Sets Z by linear interpolation over the 2D distance from PktVon1 toward PktNach1,
            // leaving X and Y unchanged. For example, Z 10 at PktVon1, Z 20 at PktNach1, a segment
            // length of 100 and a point 25 away give 10 + 10 * 25 / 100 = 12.5. The segment ends
            // must differ in X or Y, since otherwise the divisor is zero.
            PktKoord.Z = PktVon1.Z + (PktNach1.Z - PktVon1.Z) *
                            PktKoord.Distance2D(PktVon1) / PktVon1.Distance2D(PktNach1);
        }
        //----------------------------------------------------------------------------
        //    11.01.2014  Der zum Bezugspunkt naheliegendste Schnittpunkt wird gesucht,
        //                die Höhe des Schnittpunkt wird interpoliert.
        static public bool Schnittpunkt(Point3D clPkt1, Point3D clPkt2, Point3D clReferencePkt,
                                           PolyLine3D clPolyLine, out Point3D clIntersection)
        {
            // Finds where segment clPkt1-clPkt2 crosses the polyline's segments. It keeps the hit
            // nearest to clReferencePkt in 2D and returns true if any hit lies inside both
            // segments.
            int i, j;
            double dMinX, dMaxX, dMinY, dMaxY, dMinX2, dMaxX2, dMinY2, dMaxY2;
            LINE_2D clLine4Int1 = new LINE_2D();
            LINE_2D clLine4Int2 = new LINE_2D();
            Point3D TempPkt = new Point3D();
            bool bReturn = false;
            double dMinDist = double.MaxValue;
            double dDist = double.MaxValue;
            // clIntersection is always a new point and keeps its default values when nothing is
            // found, so callers must check the return value.
            clIntersection = new Point3D();
            //---------------
            clLine4Int1.p1.Set(clPkt1);
            clLine4Int1.p2.Set(clPkt2);
            // The fixed segment's bounding box is computed once and used to skip polyline segments
            // whose boxes do not overlap it before the intersection test.
            dMinX = Math.Min(clPkt1.X, clPkt2.X); dMaxX = Math.Max(clPkt1.X, clPkt2.X);
            dMinY = Math.Min(clPkt1.Y, clPkt2.Y); dMaxY = Math.Max(clPkt1.Y, clPkt2.Y);
            // 11.03.2017 tested. works for selfintersections of line
            for (i = 0; i < clPolyLine.Count; i++)
            {
                j = i + 1;
                // For an open polyline the loop ends at the last vertex, which starts no segment;
                // a closed polyline adds the closing segment from the last vertex back to index 0.
                if (i == clPolyLine.Count - 1)
                {
                    if (!clPolyLine.Closed)
                        return bReturn;
                    j = 0;
                }
                dMinX2 = Math.Min(clPolyLine[i].X, clPolyLine[j].X);
                dMaxX2 = Math.Max(clPolyLine[i].X, clPolyLine[j].X);
                dMinY2 = Math.Min(clPolyLine[i].Y, clPolyLine[j].Y);
                dMaxY2 = Math.Max(clPolyLine[i].Y, clPolyLine[j].Y);
                // Boxes that only touch still count as overlapping, because only strict
                // inequalities reject.
                if (dMinX > dMaxX2 || dMaxX < dMinX2 || dMinY > dMaxY2 || dMaxY < dMinY2) continue;
                clLine4Int2.p1.Set(clPolyLine[i]);
                clLine4Int2.p2.Set(clPolyLine[j]);


                CLgtcTG.aldenorIntersectionPosition eSchnittpunktLage;
                // intersect_ls_where writes the hit into TempPkt, which is reused across
                // iterations, so an accepted hit is copied into clIntersection rather than kept by
                // reference.
                if (CLgtcTG.intersect_ls_where(clLine4Int1, clLine4Int2, TempPkt, out eSchnittpunktLage))
                if (eSchnittpunktLage == 0) //0 = innerhalb, 1 = außerhalb
                {
                    bReturn = true;
                    dDist = TempPkt.Distance2D(clReferencePkt);
                    // A hit no nearer than the best so far is skipped; on equal distance the
                    // earlier segment's hit is kept.
                    if (dDist >= dMinDist) continue;
                    dMinDist = dDist;
                    // 11.03.2017 //BugFix refPnt
                    clIntersection.Set(TempPkt);
                    // The 2D hit gets its Z from the polyline segment i to j, not from the fixed
                    // segment.
                    InterpoliereHoehe(clIntersection, clPolyLine[i], clPolyLine[j]);
                }
            }
            //------------
            return bReturn;
        }
        //----------------------------------------------------------------------------
        //    11.01.2014  Der zum Bezugspunkt naheliegendste Schnittpunkt wird gesucht,
        //                die Höhe des Schnittpunkt wird interpoliert.
        static public bool Schnittpunkt(PolyLine3D clPolyLine1, PolyLine3D clPolyLine2,
                                        Point3D clReferencePkt, out Point3D clIntersection)
        {
            // Tests every segment of clPolyLine1 against every segment of clPolyLine2 and keeps
            // the hit nearest to clReferencePkt; the work grows with the product of the two
            // segment counts.
            int i, j, m, n;
            double dMinX, dMaxX, dMinY, dMaxY, dMinX2, dMaxX2, dMinY2, dMaxY2;
            LINE_2D clLine4Int1 = new LINE_2D();
            LINE_2D clLine4Int2 = new LINE_2D();
            Point3D TempPkt = new Point3D();
            bool bReturn = false;
            double dMinDist = double.MaxValue;
            double dDist = double.MaxValue;
            clIntersection = new Point3D();
            //---------------
            for (i = 0; i < clPolyLine1.Count; i++)
            {
                j = i + 1;
                // An open first polyline ends the whole search at its last vertex, while an open
                // second polyline only ends the inner loop, so the next outer segment is still
                // tested.
                if (i == clPolyLine1.Count - 1)
                {
                    if (!clPolyLine1.Closed)
                        return bReturn;
                    j = 0;
                }
                clLine4Int1.p1.Set(clPolyLine1[i]);
                clLine4Int1.p2.Set(clPolyLine1[j]);
                // Each outer segment's bounding box is computed once and reused for all inner
                // segments.
                dMinX = Math.Min(clPolyLine1[i].X, clPolyLine1[j].X);
                dMaxX = Math.Max(clPolyLine1[i].X, clPolyLine1[j].X);
                dMinY = Math.Min(clPolyLine1[i].Y, clPolyLine1[j].Y);
                dMaxY = Math.Max(clPolyLine1[i].Y, clPolyLine1[j].Y);
                for (m = 0; m < clPolyLine2.Count; m++)
                {
                    n = m + 1;
                    if (m == clPolyLine2.Count - 1)
                    {
                        if (!clPolyLine2.Closed)
                        {
                            break;
                        }
                        n = 0;
                    }
                    dMinX2 = Math.Min(clPolyLine2[m].X, clPolyLine2[n].X);
                    dMaxX2 = Math.Max(clPolyLine2[m].X, clPolyLine2[n].X);
                    dMinY2 = Math.Min(clPolyLine2[m].Y, clPolyLine2[n].Y);
                    dMaxY2 = Math.Max(clPolyLine2[m].Y, clPolyLine2[n].Y);
                    if (dMinX > dMaxX2 || dMaxX < dMinX2 || dMinY > dMaxY2 || dMaxY < dMinY2) continue;
                    clLine4Int2.p1.Set(clPolyLine2[m]);
                    clLine4Int2.p2.Set(clPolyLine2[n]);

                    CLgtcTG.aldenorIntersectionPosition eSchnittpunktLage;
                    if(CLgtcTG.intersect_ls_where(clLine4Int1, clLine4Int2, TempPkt, out eSchnittpunktLage))
                    if (eSchnittpunktLage == 0) //0 = innerhalb, 1 = außerhalb
                    {
                        bReturn = true;
                        dDist = TempPkt.Distance2D(clReferencePkt);
                        if (dDist >= dMinDist) continue;
                        dMinDist = dDist;
                        clIntersection.Set(TempPkt);
                        // The height comes from clPolyLine2 only; the Z values of clPolyLine1 play
                        // no part in the result.
                        InterpoliereHoehe(clIntersection, clPolyLine2[m], clPolyLine2[n]);
                    }
                }
            }
            //------------
            return bReturn;
        }
        //----------------------------------------------------------------------------
        //    11.01.2014  Der zum Bezugspunkt naheliegendste Schnittpunkt wird gesucht,
        //                die Höhe des Schnittpunkt wird interpoliert.
        static public bool SchnittpunktEX(PolyLine3D clPolyLine1, PolyLine3D clPolyLine2,
                                        Point3D clReferencePkt, double dMaxDistance, out Point3D clIntersection)
        {                 // 13.11.2019
            // Works like the polyline-to-polyline Schnittpunkt with two differences: the open end
            // segments of both polylines are adjusted by 1.5 times dMaxDistance before testing,
            // and only hits within dMaxDistance of clReferencePkt are accepted.
            int i, j, m, n;
            double dMinX, dMaxX, dMinY, dMaxY, dMinX2, dMaxX2, dMinY2, dMaxY2;
            LINE_2D clLine4Int1 = new LINE_2D();
            LINE_2D clLine4Int2 = new LINE_2D();
            Point3D TempPkt = new Point3D();
            Point3D clSp, clEp, clSp2, clEp2;
            // These are working copies of the segment ends, so the adjustments below never alter
            // the vertices stored in the polylines.
            clSp = new Point3D(); clEp = new Point3D(); clSp2 = new Point3D(); clEp2 = new Point3D();
            bool bReturn = false;
            double dMinDist = double.MaxValue;
            double dDist = double.MaxValue;
            clIntersection = new Point3D();
            //---------------
            for (i = 0; i < clPolyLine1.Count; i++)
            {
                j = i + 1;
                if (i == clPolyLine1.Count - 1)
                {
                    if (!clPolyLine1.Closed)
                        return bReturn;
                    j = 0;
                }
                clSp.Set(clPolyLine1[i]);
                clEp.Set(clPolyLine1[j]);
                // For an open polyline, the first segment's start goes through AddOffset3D with
                // its end and 1.5 times dMaxDistance, and the last segment's end likewise with its
                // start. Inner segments and closed polylines are tested as stored. In a
                // one-segment polyline both ends are adjusted, and the end uses the already
                // adjusted start.
                if (i == 0 && !clPolyLine1.Closed) clSp.AddOffset3D(clEp, dMaxDistance * 1.5);
                if (j == clPolyLine1.Count - 1 && !clPolyLine1.Closed) clEp.AddOffset3D(clSp, dMaxDistance * 1.5);
                clLine4Int1.p1.Set(clSp);
                clLine4Int1.p2.Set(clEp);
                dMinX = Math.Min(clSp.X, clEp.X);
                dMaxX = Math.Max(clSp.X, clEp.X);
                dMinY = Math.Min(clSp.Y, clEp.Y);
                dMaxY = Math.Max(clSp.Y, clEp.Y);
                for (m = 0; m < clPolyLine2.Count; m++)
                {
                    n = m + 1;
                    if (m == clPolyLine2.Count - 1)
                    {
                        if (!clPolyLine2.Closed)
                        {
                            break;
                        }
                        n = 0;
                    }
                    clSp2.Set(clPolyLine2[m]);
                    clEp2.Set(clPolyLine2[n]);
                    // The same end adjustment is applied to the first and last segments of an open
                    // clPolyLine2.
                    if (m == 0 && !clPolyLine2.Closed) clSp2.AddOffset3D(clEp2, dMaxDistance * 1.5);
                    if (n == clPolyLine2.Count - 1 && !clPolyLine2.Closed) clEp2.AddOffset3D(clSp2, dMaxDistance * 1.5);

                    dMinX2 = Math.Min(clSp2.X, clEp2.X);
                    dMaxX2 = Math.Max(clSp2.X, clEp2.X);
                    dMinY2 = Math.Min(clSp2.Y, clEp2.Y);
                    dMaxY2 = Math.Max(clSp2.Y, clEp2.Y);
                    if (dMinX > dMaxX2 || dMaxX < dMinX2 || dMinY > dMaxY2 || dMaxY < dMinY2) continue;
                    clLine4Int2.p1.Set(clSp2);
                    clLine4Int2.p2.Set(clEp2);

                    CLgtcTG.aldenorIntersectionPosition eSchnittpunktLage;
                    if(CLgtcTG.intersect_ls_where(clLine4Int1, clLine4Int2, TempPkt, out eSchnittpunktLage))
                    if (eSchnittpunktLage == 0) //0 = innerhalb, 1 = außerhalb
                    {
                        dDist = TempPkt.Distance2D(clReferencePkt);
                        // Hits farther than dMaxDistance from the reference point are skipped and
                        // do not make the return value true.
                        if (dDist >= dMinDist || dDist > dMaxDistance) continue;
                        // bReturn turns true only for an accepted hit, whereas the other two
                        // overloads set it for any hit inside both segments.
                        bReturn = true;
                        dMinDist = dDist;
                        clIntersection.Set(TempPkt);
                        // Z is interpolated between the stored vertices of clPolyLine2, not
                        // between the adjusted ends.
                        InterpoliereHoehe(clIntersection, clPolyLine2[m], clPolyLine2[n]);
                    }

                }
            }
            //------------
            return bReturn;
        }
        //----------------------------------------------------------------------------
        //    11.01.2014  Für das FIleImport im Array für CAD3D (COM)
        #region ScanLine
        internal static obmenoResult ScanLine_Standard_KOO(string csLine, bool bTrennDeziKomma,
                                                         out string csPointNo, out Point3D clPoint,
                                                         out string csKzSymbol)
        {
            // Parses one line split at spaces, tabs or semicolons into point number, X, Y, Z and
            // an optional fifth field used as the symbol key; fields after the fifth are ignored.
            // For example, "P7 100.5 200.25 30 S1" gives point P7, X 100.5, Y 200.25, Z 30 and key
            // S1.
            obmenoResult eReturn = obmenoResult.Success;
            clPoint = new Point3D();
            csPointNo = string.Empty;
            // Without a fifth field the key stays "Default", which is then looked up in the symbol
            // table.
            csKzSymbol = "Default";
            char[] SepChar = { ' ', '\t', ';' };
            string[] csWord;
            //--------------------------------------------
            csWord = csLine.Split(SepChar, StringSplitOptions.RemoveEmptyEntries);
            // Fewer than four fields, which includes an empty or blank line, is a format error.
            if (csWord.Length < 4) return obmenoResult.ErrorFileFormat;
            //-------------------------------------------
            double dTemp;
            // The flag selects German culture, where the comma is the decimal separator and the
            // period groups thousands, so "1.234,5" reads as 1234.5. Without the flag the
            // invariant culture applies, where the comma groups thousands, so NumberStyles.Number
            // reads "1,5" as 15.
            CultureInfo clCulture = CultureInfo.InvariantCulture;
            if (bTrennDeziKomma) clCulture = new CultureInfo("de-DE");
            try
            {
                // csPointNo is set before parsing, so it holds the first field even when the
                // method returns a format error.
                csPointNo = csWord[0];
                // A field that does not parse makes the line fail as a file format error.
                if (double.TryParse(csWord[1], NumberStyles.Number, clCulture, out dTemp)) clPoint.X = dTemp; else return obmenoResult.ErrorFileFormat;
                if (double.TryParse(csWord[2], NumberStyles.Number, clCulture, out dTemp)) clPoint.Y = dTemp; else return obmenoResult.ErrorFileFormat;
                if (double.TryParse(csWord[3], NumberStyles.Number, clCulture, out dTemp)) clPoint.Z = dTemp; else return obmenoResult.ErrorFileFormat;
                if (csWord.Length > 4)
                    csKzSymbol = csWord[4];
            }
            catch
            {
                // Only an exception maps to ErrorReadingFile; a field that fails to parse returns
                // ErrorFileFormat directly.
                eReturn = obmenoResult.ErrorReadingFile;
            }
            //-------------------------------------------
            return eReturn;
        }
        #endregion ScanLine
        #region Load_Files
        //----------------------------------------------------------------------------
        //    11.01.2014  Für das FIleImport im Array für CAD3D (COM)
        static public obmenoResult LoadKooFileIntoDrawing(vdDocument clVdDocument, string csFilename_KOO
                                                       , bool bTrennDeziKomma, CL_obmenoPointSymbolCollection clSymbolTable)
        {
            // The checks run in order: empty symbol table, missing file, then each line. The first
            // failure ends the import and is returned, while blocks already inserted stay in the
            // drawing.
            if (clSymbolTable.Items.Count < 1)
                return obmenoResult.SymbolTableEmpty;
            //--------------------------
            if (!File.Exists(csFilename_KOO)) return obmenoResult.FileNotFound;
            //--------------------------
            StreamReader clFile = new StreamReader(csFilename_KOO);
            if (clFile == null) return obmenoResult.ErrorOpenFile;

            string csLine = string.Empty;
            string csPointNo = string.Empty;
            string csNewLayer = string.Empty;
            Point3D clPoint = null;
            // Holds the result of the latest step; for an empty file the loop never runs and
            // Success is returned.
            obmenoResult eReturn = obmenoResult.Success;
            CL_obmenoPointSymbol clMyPointSymbol = null;
            vdHandle clHndl = null;
            // Lies bis zum Dateiende
            while (!clFile.EndOfStream)
            {
                // Lies aus Datei eine Zeile
                csLine = clFile.ReadLine();
                // Scan File (Mess3D Version 7.01.09)
                eReturn = ScanLine_Standard_KOO(csLine, bTrennDeziKomma, out csPointNo, out clPoint, out csNewLayer);
                //----------------------------
                if (eReturn != obmenoResult.Success) break;

                    // The line's fifth field selects the symbol, "Default" when absent. The
                    // symbol's file must exist for every line, or the import stops with
                    // PointSymbolNotFound.
                    clMyPointSymbol = clSymbolTable.GetItem(csNewLayer);

                    if (!File.Exists(clMyPointSymbol.FullFilename))
                    {
                        eReturn = obmenoResult.PointSymbolNotFound;
                        break;
                    }
                    // Each point becomes a block insert from the symbol's file at the parsed 3D
                    // point, with the symbol's scale, rotation 0.0 and the symbol's layer.
                    clHndl = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument,
                                                                   clMyPointSymbol.FullFilename,
                                                                   clPoint,
                                                                   clMyPointSymbol.Scale,
                                                                   0.0,
                                                                   clMyPointSymbol.Layername, null);
                    // A null handle from the insert stops the import with ErrorInsertingPoint.
                    if (clHndl == null)
                    {
                        eReturn = obmenoResult.ErrorInsertingPoint;
                        break;
                    }
            }
            //-------------------------
            clFile.Close();
            return eReturn;
        }
        #endregion Load_Files
        //----------------------------------------------------------------------------
        //    11.01.2014  Für das Löschen alle Hatches
        static public void DeleteAllHatches(vdDocument clVdDocument)
        {
            // A new selection named "DelHatches" is created on each call and bound to the document
            // with SetUnRegisterDocument; unlike GrDrawCircle's selection, it is not added to the
            // document's Selections.
            vdSelection clSel = new vdSelection("DelHatches");
            clSel.SetUnRegisterDocument(clVdDocument);
            //-----------
            vdFilterObject clFilter = new vdFilterObject();
            // Every layer name goes into the filter so hatches on all layers match, and the type
            // filter limits the match to vdPolyhatch figures.
            foreach (vdLayer Layer in clVdDocument.Layers)
            {
                clFilter.Layers.AddItem(Layer.Name);
            }
            clFilter.Types.AddItem("vdPolyhatch");
            clSel.FilterSelect(clFilter);
            // Each match is deleted through its handle; the method neither redraws nor reports how
            // many were removed.
            foreach (vdFigure clFigure in clSel)
            {
                CL_aldenorVDRAW.DeleteEntity(clVdDocument, clFigure.Handle);
            }
        }
        //----------------------------------------------------------------------------
        //    11.01.2014  Sichtbarkeit aller Hatches setzen
        static public void SetVisibilityOfAllHatches(vdDocument clVdDocument, bool bVisible)
        {
            // Builds the same all-layer vdPolyhatch selection as DeleteAllHatches.
            vdSelection clSel = new vdSelection("DelHatches");
            clSel.SetUnRegisterDocument(clVdDocument);
            //-----------
            vdFilterObject clFilter = new vdFilterObject();
            foreach (vdLayer Layer in clVdDocument.Layers)
            {
                clFilter.Layers.AddItem(Layer.Name);
            }
            clFilter.Types.AddItem("vdPolyhatch");
            clSel.FilterSelect(clFilter);
            foreach (vdFigure clFigure in clSel)
            {
                // Only the visibility flag is set. No redraw is issued here, so the screen updates
                // when the caller redraws.
                clFigure.visibility = (bVisible) ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;
            }
        }
        #region Sonstige Funktionen
        //----------------------------------------------------------------------------
        static public gPoint MouseToPlan(double dX, double dY, vdDocument clVdDocument)
        {
            gPoint clMousePos;
            // Pixel coordinates go to view coordinates through the active layout's
            // Pixel2ViewMatrix with z 0, then to world coordinates through View2WorldMatrix, the
            // opposite direction to the World2PixelMatrix step in the pick methods.
            clMousePos = clVdDocument.ActiveLayOut.Pixel2ViewMatrix.Transform(dX, dY, 0);

            return (clVdDocument.ActiveLayOut.View2WorldMatrix.Transform(clMousePos));
        }
        //----------------------------------------------------------------------------
        static public gPoint MouseToPlan(int nX, int nY, vdDocument clVdDocument)
        {
            // Widens the integer pixel coordinates to double and delegates.
            return MouseToPlan((double)nX, (double)nY, clVdDocument);
        }
        #endregion Sonstige Funktionen
        //----------------------------------------------------------------------------
        static public void DXF_Export_OBMENO_Bereinigung(ref vdDocument _vdDocument)
        {
            // Names of the layers whose entities and layer entries this cleanup removes; any layer
            // not listed, including "0", is kept.
            List<string> clLayerDelList = new List<string>();

            clLayerDelList.Add("Defpoints");
            clLayerDelList.Add("OBMENO_Ebene");
            clLayerDelList.Add("OBMENO_Own_DGM");
            clLayerDelList.Add("OBMENO_Pilot_DGM1");
            clLayerDelList.Add("OBMENO_Pilot_DGM2");
            clLayerDelList.Add("OBMENO_Pilot");
            clLayerDelList.Add("OBMENO_Pilot_1");
            clLayerDelList.Add("OBMENO_Pilot_2");
            clLayerDelList.Add("OBMENO_Pilot_2A");
            clLayerDelList.Add("OBMENO_Pilot_2B");
            clLayerDelList.Add("OBMENO_Pilot_2refPnt");
            clLayerDelList.Add("OBMENO_Pilot_3A_CW");
            clLayerDelList.Add("OBMENO_Pilot_3A_LW");
            clLayerDelList.Add("OBMENO_Pilot_3AO_CW");
            clLayerDelList.Add("OBMENO_Pilot_3AO_LW");
            clLayerDelList.Add("OBMENO_Pilot_3B_CW");
            clLayerDelList.Add("OBMENO_Pilot_3B_LW");
            clLayerDelList.Add("OBMENO_Pilot_3BO_CW");
            clLayerDelList.Add("OBMENO_Pilot_3BO_LW");
            clLayerDelList.Add("OBMENO_Pilot_4");
            clLayerDelList.Add("OBMENO_Pilot_4Offset");
            clLayerDelList.Add("OBMENO_Pilot_Aufsatz_Linear_austragen1_1");
            clLayerDelList.Add("OBMENO_Pilot_Bucket");
            clLayerDelList.Add("OBMENO_Pilot_OrientationLine_CW");
            clLayerDelList.Add("OBMENO_Pilot_OrientationLine_LW");
            clLayerDelList.Add("OBMENO_Pilot_RubberBand");
            clLayerDelList.Add("OBMENO_Schuettlage");
            clLayerDelList.Add("OBMENO_ActiveLayer");
            clLayerDelList.Add("OBMENO-Maschine");



            // Purge runs before each layer is examined and once more after the loop. A listed
            // layer first loses all its entities and is then deleted by name.
            foreach (vdLayer clLay in _vdDocument.Layers) // layer 0 kannnicht weg
            {
                _vdDocument.Purge();
                if (clLayerDelList.Contains(clLay.Name))
                {
                    CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(clLay.Name, _vdDocument);
                    CL_aldenorVDRAW.DeleteLayer(clLay.Name, _vdDocument);
                }
            }
            // Update and Redraw(true) follow the final purge so the document reflects the
            // removals.
            _vdDocument.Purge();
            _vdDocument.Update();
            _vdDocument.Redraw(true);
        }
        //----------------------------------------------------------------------------
    #endregion Functions
    }
}
