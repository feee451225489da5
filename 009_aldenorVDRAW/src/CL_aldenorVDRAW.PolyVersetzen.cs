/*
 * Computes horizontal and vertical offsets of 3D polylines and draws the results into a VectorDraw
 * document. CreatePoly3DOffset takes its settings from a CL_aldenorPolyOffsetParameter and calls
 * Poly3D_Versetzen. That method optionally generalizes the input and handles a zero horizontal
 * distance itself; otherwise it hands the polyline to one offset variant. The returned polyline is
 * then optionally thinned and added as an entity on the chosen layer. Poly3D_Versetzen_V1 is a
 * self-contained variant that builds offset edge lines from each vertex, and GetSideOfPoly tells
 * left from right in the same 400-unit angle system.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;



using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Render;

using aldenor.GEO;

namespace aldenor.VDRAW
{
    //***********************************************************************************************************************
    //***********************************************************************************************************************
    public partial class CL_aldenorVDRAW
    {
        //Alle Funktionen RAW
        // - Polyline primitiv zeichnen (2D & 3D)
        // - Punkt primitiv zeichnen (2D & 3D)

        //***********************************************************************************************************************
        // Polyline delta move  (3D)

        public static bool Poly3D_Versetzen_V1(PolyLine3D clPolyPkt, out List<Line3D> clPktKante,
            double dStep, double dHorizDist, double dVertDist, bool bLinks)
        {
            // Builds up to three edge lines per vertex, each running from the vertex to a point
            // dHorizDist away: perpendicular to the incoming segment, on the corner bisector, or
            // perpendicular to the outgoing segment. It then trims edges that cross earlier ones.
            // Offsets are always built to the left of the travel direction, so the right side is
            // handled by reversing the polyline first and reversing the output at the end. The
            // method returns true in every path, including a null polyline, which yields an empty
            // list.
            int e, f, i, j, k;
            bool bRepeat = false;
            bool bLessAngle;
            double dDist;
            double dWinkel = 0.0d;
            double dW1, dW2;
            double dAngle = 0.0d;
            double Z_Store = 0;
            Point3D pkt = new Point3D();
            Point3D pktKante = new Point3D();
            Point3D pktIStore = new Point3D();
            Ebene ebene = null;

            clPktKante = new List<Line3D>();
            if (clPolyPkt == null) return true;

            // Reversing the point order lets the left-side construction below produce the
            // right-hand offset; the matching Invers at the end restores the caller's order, so
            // both calls must stay paired.
            if (!bLinks) clPolyPkt.Invers();

            // Densification only happens for a positive dStep; zero or a negative value keeps the
            // existing vertices.
            if (dStep > 0.0d)
                clPolyPkt.PunktVerdichtung(dStep, true);

            clPktKante.Clear();
            // Both calls run before the loop because the loop reads Count and Closed on every
            // vertex and takes bearings between neighbouring points.
            clPolyPkt.ClearIdentPoints_2D(0.0000001d);
            clPolyPkt.CheckClosed();

            //Polyverlauf versetzen
            for (i = 0; i < clPolyPkt.Count; i++)
            {
                // Pieces k up to j-1 are built at this vertex: 0 is perpendicular to the incoming
                // segment, 1 lies on the bisector, 2 is perpendicular to the outgoing segment. The
                // default of 0 to 2 builds all three.
                k = 0;
                j = 3;

                // On an open polyline the first vertex has no incoming segment, so only piece 2 is
                // built; the last vertex has no outgoing segment, so only piece 0.
                if(i == 0 && !clPolyPkt.Closed) k = 2;                  //ExtraPkt1
                if (i == clPolyPkt.Count - 1 && !clPolyPkt.Closed) j = 1;     //ExtraPkt2


                bLessAngle = false;
                // Interior vertices, and the end vertices of a closed polyline, get wrap-around
                // neighbours (Count-1 before index 0, 0 after the last), and the pieces then
                // depend on the break angle.
                if (i == 0 && clPolyPkt.Closed || i == clPolyPkt.Count - 1 && clPolyPkt.Closed || i > 0 && i < clPolyPkt.Count - 1)
                {
                    e = i == 0 ? clPolyPkt.Count - 1 : i - 1;
                    f = i == clPolyPkt.Count - 1 ? 0 : i + 1;
                    dAngle = aldenorGeo.Brechungswinkel(clPolyPkt[e], clPolyPkt[i], clPolyPkt[f]);
                    // A break angle below 200 (half of the 400 full turn) keeps only the bisector
                    // piece, and below 150 the walk-back trimming is used. From 200 up to under
                    // 205 only piece 0 is built, and at 205 or more all three remain. For example,
                    // 180 gives k=1, j=2; 120 gives the same plus bLessAngle; 203 gives k=0, j=1.
                    if (dAngle < 200)
                    {
                        k = 1;
                        j = 2;
                        if (dAngle < 150) bLessAngle = true;
                    }
                    else if (dAngle - 200 < 5)
                    {
                        k = 0;
                        j = 1;
                    }
                }

                    
                //In einem Punkt können 3 Versatzstücke entstehen
                for (int kk = k; kk < j; kk++)
                {
                    ebene = null;
                    // Every piece starts at the vertex's own height. Only the horizontal position
                    // is offset here; dVertDist is added after all trimming.
                    dDist = dHorizDist;
                        Z_Store = clPolyPkt[i].Z;
                    switch (kk)
                    {
                        // The incoming bearing minus a quarter turn (100) points left of travel
                        // under the X = sin, Y = cos convention used below. For example, bearing 0
                        // (towards +Y) becomes 300, which points towards -X. The result is wrapped
                        // back into 0..400.
                        case 0: //VorgängerStück
                            e = i == 0 ? clPolyPkt.Count - 1 : i - 1;
                            dWinkel = aldenorGeo.Richtungswinkel(clPolyPkt[e], clPolyPkt[i]);
                            dWinkel -= 100;
                            if (dWinkel < 0) dWinkel += 400;
                            break;
                        case 1: //Bogen um Brechungspunkt
                            e = i == 0 ? clPolyPkt.Count - 1 : i - 1;
                            f = i == clPolyPkt.Count - 1 ? 0 : i + 1;
                            // The bisector bearing is the mean of the bearings towards both
                            // neighbours. Rounding to 5 decimals and adding 400 when dW2 is
                            // smaller keep dW2 at or above dW1, so the mean is taken across the
                            // 0/400 seam. For example, dW1 380 and dW2 20 become 380 and 420,
                            // giving 400.
                            dW1 = Math.Round(aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[e]), 5);
                            dW2 = Math.Round(aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[f]), 5);
                            if (dW2 < dW1) dW2 += 400.0;
                            dWinkel = (dW1 + dW2) * 0.5d;
                            dAngle = aldenorGeo.Brechungswinkel(clPolyPkt[e], clPolyPkt[i], clPolyPkt[f]);
                            dAngle *= 0.5d;
                            // The distance along the bisector is dHorizDist divided by the sine of
                            // half the break angle. For example, a break angle of 100 gives a half
                            // angle of 50, which is 45 degrees once converted by Rho; sin 45° ≈
                            // 0.7071, so the distance is about 1.414 × dHorizDist. Break angles
                            // near 0 make this distance grow very large.
                            dDist = dHorizDist / Math.Sin(dAngle / aldenorGeo.Rho);
                            break;
                        case 2: //NachfolgerStück
                            f = i == clPolyPkt.Count - 1 ? 0 : i + 1;
                            dWinkel = aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[f]);
                            dWinkel -= 100;
                            if (dWinkel < 0) dWinkel += 400;
                            break;
                    }
                    // Converts the 400-unit bearing to radians for Math.Sin and Math.Cos.
                    dWinkel /= aldenorGeo.Rho;
                    pkt.Set(clPolyPkt[i]);
                    // Bearings are measured from +Y, so X takes the sine and Y the cosine.
                    pktKante.Set(pkt.X + dDist * Math.Sin(dWinkel), pkt.Y + dDist * Math.Cos(dWinkel), Z_Store);
                    if (ebene != null)
                    {
                        Z_Store = ebene.Height(pktKante);
                        pktKante.Z = Z_Store;
                    }

                    //Neues Kantenstück
                    Line3D k_i = new Line3D(pkt, pktKante);
                    // Each edge runs from the vertex (Pkt0) to its offset point (Pkt1), and
                    // trimming below only ever moves Pkt1.
                    clPktKante.Add(k_i);

                    //Überschneidung überprüfen
                    f = clPktKante.Count - 2;
                    if (f >= 0)
                    {
                        // At ordinary corners, if the new edge crosses the previous one, its end
                        // is moved onto the previous edge's end so both share one offset point. A
                        // crossing that lies on either edge's start vertex leaves the new edge
                        // unchanged.
                        if (!bLessAngle)
                        {
                            if (clPktKante[clPktKante.Count - 1].Intersect(clPktKante[f], pktIStore))
                            {
                                if (pktIStore.IDENT_2D(clPktKante[clPktKante.Count - 1].Pkt0)) continue;
                                if (pktIStore.IDENT_2D(clPktKante[f].Pkt0)) continue;
                                clPktKante[clPktKante.Count - 1].Pkt1.Set(clPktKante[f].Pkt1);
                            }

                        }
                        else
                        {
                            // At sharp corners (break angle under 150), the loop walks back
                            // through earlier edges and moves each crossed edge's end onto the new
                            // edge's end. It stops at the first edge not crossed or at the start
                            // of the list.
                            do
                            {
                                bRepeat = clPktKante[clPktKante.Count - 1].Intersect(clPktKante[f], pktIStore);
                                if (bRepeat)
                                {
                                    clPktKante[f].Pkt1.Set(clPktKante[clPktKante.Count - 1].Pkt1);
                                }
                                f--;
                            } while (f >= 0 & bRepeat);
                        }
                    }
                }
            }
            //Schnittbereche am ersten Polyline Objekt nochmal durchrechnen
            f = clPktKante.Count - 1;
            if (f >= 0)
            do
            {
                bRepeat = clPktKante[0].Intersect(clPktKante[f], pktIStore);
                if (bRepeat) clPktKante[f].Pkt1.Set(clPktKante[0].Pkt1);
                f--;
            } while (f > 0 & bRepeat);

            // The vertical offset goes only onto edge ends, so Pkt0 keeps the polyline height and
            // Pkt1 gets Z + dVertDist.
            for (i = 0; i < clPktKante.Count; i++) clPktKante[i].Pkt1.Z += dVertDist;
            // Restores the caller's point order and lists the edges in the original travel
            // direction.
            if (!bLinks)
            {
                clPolyPkt.Invers();
                clPktKante.Reverse();
            }

            return true;
        }
        //***********************************************************************************************************************
        // Polyline delta move  (3D)     
        public static bool Poly3D_Versetzen(PolyLine3D clPolyPkt, out PolyLine3D clNewPolyPkt, out List<Line3D> clPktKanten,
            CL_aldenorPolyOffsetParameter clParameter
            )
        {

            // Unpacks the parameter object, optionally generalizes the input, handles the
            // zero-distance case, and otherwise runs one offset variant that fills both out
            // parameters.
            double dStep = clParameter.m_dStep;
            double dHorizDist = clParameter.m_dHorizDist;
            double dVertDist = clParameter.m_dVertDist;
            bool bLinks = clParameter.m_bDoLinksVomPolygon;

            // Points at the caller's polyline unless it is replaced below by a new PolyLine3D
            // built from it and generalized with m_dGeneralisierungsRadius.
            PolyLine3D clPolyPkt_LOC = clPolyPkt;  //Polygon was benutzt wird

            clNewPolyPkt = new PolyLine3D();
            // Stays null on the zero-distance path below, so callers reading the edges must allow
            // for null.
            clPktKanten = null;



            //*******************************************************
            //bearbeiten
            // Polygon bearbeiten
            if (clParameter.m_bGeneralisieren == true)
            {
                clPolyPkt_LOC = new PolyLine3D(clPolyPkt);
                clPolyPkt_LOC.PunkteGeneralisieren(clParameter.m_dGeneralisierungsRadius);
            }


            //Abbruchkriterium Delta = 0
            if (dHorizDist == 0)
            {
                clNewPolyPkt = new PolyLine3D(clPolyPkt_LOC);
                if (dVertDist != 0)
                {
                    for (int i = 0; i < clNewPolyPkt.Count; i++) clNewPolyPkt[i].Z += dVertDist;
                }
                return true;
            }


            // nV is set to 6, which selects Poly3D_Versetzen_V6.
            int nV = 6;

            bool bResult = false;
          
            switch (nV)
            {
                case 1:    //Originalversion
                    break;
                case 2:
                    bResult = Poly3D_Versetzen_V2(clPolyPkt_LOC, out clNewPolyPkt, out clPktKanten, dStep, dHorizDist, dVertDist, bLinks);
                    break;
                case 3:
                    bResult = Poly3D_Versetzen_V3(clPolyPkt_LOC, out clNewPolyPkt, out clPktKanten, dStep, dHorizDist, dVertDist, bLinks);
                    break;
                case 4:
                    bResult = Poly3D_Versetzen_V4(clPolyPkt_LOC, out clNewPolyPkt, out clPktKanten, dStep, dHorizDist, dVertDist, bLinks);
                    break; 
               case 5:
                    bResult = Poly3D_Versetzen_V5(clPolyPkt_LOC, out clNewPolyPkt, out clPktKanten, dStep, dHorizDist, dVertDist, bLinks);
                    break;                    
                case 6:
                    bResult = Poly3D_Versetzen_V6(clPolyPkt_LOC, out clNewPolyPkt, out clPktKanten, dStep, dHorizDist, dVertDist, bLinks);
                    break;                    
                //******************
                case 100:
                    List<PolyLine3D> clPolyPktColl;
                    PolyLine3D clPLt;
                    bResult = Poly3D_Offset_EX(null, clPolyPkt_LOC, out clPolyPktColl, out clPLt, dHorizDist, dVertDist, bLinks);
                    if (clPolyPktColl.Count > 0) clNewPolyPkt = clPolyPktColl[0];
                    break;                   
            }

                        
            return bResult;
        }
        public static bool Poly3D_Versetzen(PolyLine3D clPolyPkt, out List<Line3D> clPktKanten,
           CL_aldenorPolyOffsetParameter clParameter
            )
        {
            // Overload for callers that need only the edge lines; the offset polyline is computed
            // and dropped. The edge list is null when the horizontal distance is 0.
            PolyLine3D clNewPolyLine;
            return Poly3D_Versetzen(clPolyPkt, out clNewPolyLine, out clPktKanten, clParameter);
        }

        //**************************************************************************************************************
        //Welche Seite vom Polygonzug
        public static void GetSideOfPoly(
            Point3D clPoint, PolyLine3D clPolyPkt,
            out bool bLinks
            )
        {
            // Left (true) is the default, and it is returned unchanged when the polyline has fewer
            // than two points.
            bLinks = true;
            if (clPolyPkt.Count < 2) return;

            if (clPolyPkt.Count == 2)
            {
                // For a single segment, the segment bearing is subtracted from the bearing towards
                // the point and the difference is wrapped into 0..400; above 200 counts as left.
                // For example, a segment bearing of 0 and a point bearing of 300 give 300, so
                // left; a point bearing of 100 gives right. A difference of exactly 0 or 200 also
                // gives right.
                double rw1 = aldenorGeo.Richtungswinkel(clPolyPkt[0], clPolyPkt[1]);
                double rw2 = aldenorGeo.Richtungswinkel(clPolyPkt[0], clPoint);
                rw1 = rw2 - rw1;
                if (rw1 < 0) rw1 += 400.0;
                if (rw1 > 200.0) bLinks = true;
                else bLinks = false;
                return;
            }
            //Punkt auf dem Polygonzugsteil finden und Nachbarpunkte für den Winkel
            int pktP = 0;
            // Finds the nearest vertex by 2D distance; the strict comparison keeps the first of
            // equally near vertices.
            double dDist = clPoint.Distance2D(clPolyPkt[0]);
            for (int i = 1; i < clPolyPkt.Count; i++)
            {
                double dDist1 = clPoint.Distance2D(clPolyPkt[i]);
                if (dDist1 < dDist)
                {
                    pktP = i;
                    dDist = dDist1;
                }
            }
            // Uses the nearest vertex with its predecessor and successor. Closed polylines wrap at
            // both ends, while open ones shift to the first three or last three vertices, which
            // exist because this branch has at least three points.
            int pkt3 = pktP - 1;
            int pkt2 = pktP;
            int pkt1 = pktP + 1;
            if (clPolyPkt.Closed)
            {
                if (pktP == 0) pkt3 = clPolyPkt.Count - 1;
                if (pktP == clPolyPkt.Count - 1) pkt1 = 0;
            }
            else
            {
                if (pktP == 0)
                {
                    pkt3 = 0;
                    pkt2 = 1;
                    pkt1 = 2;
                }
                if (pktP == clPolyPkt.Count - 1)
                {
                    pkt3 = pktP - 2;
                    pkt2 = pktP - 1;
                    pkt1 = pktP;
                }
            }
            // Compares the polyline's break angle at pkt2 with the angle from the predecessor
            // through pkt2 to the point: a larger polyline angle means left, and an equal or
            // smaller one means right.
            double Angle = aldenorGeo.Brechungswinkel(clPolyPkt[pkt3], clPolyPkt[pkt2], clPolyPkt[pkt1]);
            double Angle1 = aldenorGeo.Brechungswinkel(clPolyPkt[pkt3], clPolyPkt[pkt2], clPoint);
            if (Angle > Angle1) bLinks = true;
            else bLinks = false;
        }

        #region PolylineCreation



        //*******************************************************************************************************************************
        //*******************************************************************************************************************************
        //Versetzen und zeichen ALDENOR  ************************************************************************************************
        public static vdHandle ChangeSidePoly3DOffset(vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly,
            CL_aldenorXData clXData
            )
        {
            // Flips the side flag on the caller's own parameter object, so the flip persists after
            // the call; calling this twice returns to the original side.
            clParameter.m_bDoLinksVomPolygon = !clParameter.m_bDoLinksVomPolygon;

            vdHandle clVdHandle = CreatePoly3DOffset(clVdDocument, clParameter, out clPltPoly, clXData);

            return clVdHandle;
        }
        //*******************************************************************************************************************************
        // Polyline delta move  (3D)     
        public static vdHandle ChangeSidePoly3DOffset(vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly
            )
        {
            // Same as above, with no extended data attached to the entity.
            return ChangeSidePoly3DOffset(clVdDocument, clParameter, out clPltPoly, null);
        }
        //*******************************************************************************************************************************
        //Versetzen und zeichen ALDENOR  ************************************************************************************************
        public static vdHandle CreatePoly3DOffset_V2(vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly,
            CL_aldenorXData clXData
            )
        {
            // Follows the same drawing flow as CreatePoly3DOffset, but does generalization and the
            // zero-distance case inline and always calls Poly3D_Versetzen_V2. The active layer's
            // name is the fallback layer.
            string sLayerPrim = clVdDocument.ActiveLayer.Name;
            vdHandle clVdHandle = null;

            clPltPoly = null;
            List<Line3D> clPktKanten = new List<Line3D>();
            bool bResult = false;

            // Points at the parameter's own polyline unless generalization replaces it with a new
            // PolyLine3D.
            PolyLine3D clPolyPkt_LOC = clParameter.m_clPoly;  //Polygon was benutzt wird

            //*******************************************************
            //bearbeiten
            // Polygon bearbeiten
            if (clParameter.m_bGeneralisieren == true)
            {
                clPolyPkt_LOC = new PolyLine3D(clParameter.m_clPoly);
                clPolyPkt_LOC.PunkteGeneralisieren(clParameter.m_dGeneralisierungsRadius);
            }


            //Abbruchkriterium Delta = 0
            if (clParameter.m_dHorizDist == 0)
            {
                clPltPoly = new PolyLine3D(clPolyPkt_LOC);
                if (clParameter.m_dVertDist != 0)
                {
                    for (int i = 0; i < clPltPoly.Count; i++) clPltPoly[i].Z += clParameter.m_dVertDist;
                }
                bResult = true;
            }
            else
                bResult = Poly3D_Versetzen_V2(clPolyPkt_LOC, out clPltPoly, out clPktKanten,
                    clParameter.m_dStep, clParameter.m_dHorizDist, clParameter.m_dVertDist, clParameter.m_bDoLinksVomPolygon);



            //*******************************************************
            //Versatz im Vektordraw zeichnen
            if (bResult == true)
            {
                // A non-empty m_csLayer overrides the active layer. The constructor sets it to
                // "0", so the active layer is used only when a caller empties it.
                if (!string.IsNullOrEmpty(clParameter.m_csLayer)) sLayerPrim = clParameter.m_csLayer;
                // A drawable polyline needs at least two points; otherwise nothing is created, no
                // redraw happens and null is returned.
                if (clPltPoly.Count > 1)
                {
                    // Thinning runs on the result before drawing. Do_2D uses m_dMaxWkl, and any
                    // other value except None falls to 3D thinning with m_dToleranz.
                    if (clParameter.m_eAusduennen != CL_aldenorPolyOffsetParameter.eAusduennen.None)
                    {
                        if (clParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D)
                            clPltPoly.PunkteAusduennen_2D(clParameter.m_dMaxWkl);
                        else
                            clPltPoly.PunkteAusduennen_3D(clParameter.m_dToleranz);
                    }

                    clVdHandle = CreatePolyline3D(clVdDocument, clPltPoly, clParameter.m_dPenWidth,
                        sLayerPrim, clParameter.m_nColorIndex, clParameter.m_csLineStyle, clParameter.m_dLineScale,
                        clXData);

                    // Highlighting happens only when an entity was created and m_bAutoHighlight is
                    // set. Redraw runs whenever this drawing branch is reached.
                    if (clVdHandle != null && clParameter.m_bAutoHighlight) HighLightEntity(clVdDocument, clVdHandle, true);
                    clVdDocument.Redraw(true);
                }

            }


            return clVdHandle;

        }
        //*******************************************************************************************************************************
        //Versetzen und zeichen ALDENOR  ************************************************************************************************
        public static vdHandle CreatePoly3DOffset(vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly,
            CL_aldenorXData clXData
            )
        {

            // Offsets m_clPoly through Poly3D_Versetzen, then thins it and draws it as a 3D
            // polyline using the parameter's pen width, colour, line style, scale and layer plus
            // the given extended data. It returns the new handle, or null when the offset fails or
            // has fewer than two points.
            List<Line3D> clPktKanten = new List<Line3D>();
            string sLayerPrim = clVdDocument.ActiveLayer.Name;
            vdHandle clVdHandle = null;

            clPltPoly = null;

            // The edge lines returned here are not used for drawing; only the offset polyline is
            // drawn.
            if (Poly3D_Versetzen(clParameter.m_clPoly, out clPltPoly, out clPktKanten, clParameter))
            {
                if (!string.IsNullOrEmpty(clParameter.m_csLayer)) sLayerPrim = clParameter.m_csLayer;
                if (clPltPoly.Count > 1)
                {
                    if (clParameter.m_eAusduennen != CL_aldenorPolyOffsetParameter.eAusduennen.None)
                    {
                        if (clParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D)
                            clPltPoly.PunkteAusduennen_2D(clParameter.m_dMaxWkl);
                        else
                            clPltPoly.PunkteAusduennen_3D(clParameter.m_dToleranz);
                    }

                    clVdHandle = CreatePolyline3D(clVdDocument, clPltPoly, clParameter.m_dPenWidth,
                        sLayerPrim, clParameter.m_nColorIndex, clParameter.m_csLineStyle, clParameter.m_dLineScale,
                        clXData);

                    if (clVdHandle != null && clParameter.m_bAutoHighlight) HighLightEntity(clVdDocument, clVdHandle, true);
                    clVdDocument.Redraw(true);
                }

            }


            return clVdHandle;

        }
        //*******************************************************************************************************************************
        // Polyline delta move  (3D)     
        public static vdHandle CreatePoly3DOffset(vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly
            )
        {


            // Same as above, with no extended data attached to the entity.
            return CreatePoly3DOffset(clVdDocument, clParameter, out clPltPoly, null);

        }    
        #endregion PolylineCreation

    }




    //***********************************************************************************************************************
    //***********************************************************************************************************************
    public class CL_aldenorPolyOffsetParameter
    {
        /// <summary>
        /// Target layer name; null or empty falls back to the document's active layer in the Create
        /// methods.
        /// </summary>
        public string m_csLayer;
        public int m_nColorIndex;
        public double m_dPenWidth;
        public string m_csLineStyle;
        public double m_dLineScale;
        public bool m_bAutoHighlight;

        /// <summary>
        /// Passed on as bLinks: true offsets to the left of the travel direction and false to the
        /// right. ChangeSidePoly3DOffset toggles it.
        /// </summary>
        public bool m_bDoLinksVomPolygon;
        //VertexOffset
        public double m_dStep;
        /// <summary>
        /// A horizontal distance of zero skips offset construction and only shifts Z by
        /// m_dVertDist. m_dStep is passed on as dStep, and in Poly3D_Versetzen_V1 only a positive
        /// value densifies.
        /// </summary>
        public double m_dHorizDist;
        public double m_dVertDist;
        //AddOn-Reduction
        public enum eAusduennen
        {
            None = 0,
            Do_2D = 1,
            Do_3D = 2,
        };
        /// <summary>
        /// Selects thinning after the offset; only None skips it.
        /// </summary>
        public eAusduennen m_eAusduennen;
        /// <summary>
        /// Used only for 2D thinning, while m_dToleranz is used only for 3D thinning.
        /// </summary>
        public double m_dMaxWkl;
        public double m_dToleranz;

        //Polygon
        public PolyLine3D m_clPoly;
        //Generalisieren
        public bool m_bGeneralisieren;
        /// <summary>
        /// Read only when m_bGeneralisieren is true.
        /// </summary>
        public double m_dGeneralisierungsRadius;

        //************************************************************
        //Konstruktor
        //************************************************************
        //************************************************************
        public CL_aldenorPolyOffsetParameter()
        {
            // By default the Create methods draw on layer "0" in colour index 4 with a solid line.
            // The offset is 2 horizontally and 2 vertically with a step of 5, there is no
            // thinning, and there is no polyline until a caller sets one.
            m_csLayer = "0";
            m_nColorIndex = 4;
            m_dPenWidth = 0;
            m_csLineStyle = "SOLID";
            m_dLineScale = 1.0d;
            m_bAutoHighlight = false;
            m_bDoLinksVomPolygon = true;
            //VertexOffset
            m_dStep = 5.0d;
            m_dHorizDist = 2.0d;
            m_dVertDist = 2.0d;
            //AddOn-Reduction
            m_eAusduennen = eAusduennen.None;
            m_dMaxWkl = 0.5d;
            m_dToleranz = 0.00001d;
            //Polygon
            m_clPoly = null;
            //Generalisieren
            m_bGeneralisieren = false;
            m_dGeneralisierungsRadius = 0.01d; //[m]
        }
        //************************************************************
        //Member
        //************************************************************
        //************************************************************
        public CL_aldenorPolyOffsetParameter Clone()
        {
            // Copies every setting into a new instance. The polyline becomes a new PolyLine3D
            // built from this one instead of sharing the reference.
            CL_aldenorPolyOffsetParameter result = new CL_aldenorPolyOffsetParameter();
            result.m_csLayer = this.m_csLayer;
            result.m_nColorIndex = this.m_nColorIndex;
            result.m_dPenWidth = this.m_dPenWidth;
            result.m_csLineStyle = this.m_csLineStyle;
            result.m_dLineScale = this.m_dLineScale;
            result.m_bAutoHighlight = this.m_bAutoHighlight;
            result.m_bDoLinksVomPolygon = this.m_bDoLinksVomPolygon;
            //VertexOffset
            result.m_dStep = this.m_dStep;
            result.m_dHorizDist = this.m_dHorizDist;
            result.m_dVertDist = this.m_dVertDist;
            //AddOn-Reduction
            result.m_eAusduennen = this.m_eAusduennen;
            result.m_dMaxWkl = this.m_dMaxWkl;
            result.m_dToleranz = this.m_dToleranz;
            //Polygon
            result.m_clPoly = new PolyLine3D(this.m_clPoly);
            //Generalisieren
            result.m_bGeneralisieren = this.m_bGeneralisieren;
            result.m_dGeneralisierungsRadius = this.m_dGeneralisierungsRadius; //[m]


            return result;
        }
        //************************************************************
        //************************************************************
        public CL_aldenorPolyOffsetParameter CloneWithoutPolyline()
        {
            // Leaves m_clPoly null, so the result needs a polyline assigned before it is passed to
            // the Create methods.
            CL_aldenorPolyOffsetParameter result = new CL_aldenorPolyOffsetParameter();
            result.m_csLayer = this.m_csLayer;
            result.m_nColorIndex = this.m_nColorIndex;
            result.m_dPenWidth = this.m_dPenWidth;
            result.m_csLineStyle = this.m_csLineStyle;
            result.m_dLineScale = this.m_dLineScale;
            result.m_bAutoHighlight = this.m_bAutoHighlight;
            result.m_bDoLinksVomPolygon = this.m_bDoLinksVomPolygon;
            //VertexOffset
            result.m_dStep = this.m_dStep;
            result.m_dHorizDist = this.m_dHorizDist;
            result.m_dVertDist = this.m_dVertDist;
            //AddOn-Reduction
            result.m_eAusduennen = this.m_eAusduennen;
            result.m_dMaxWkl = this.m_dMaxWkl;
            result.m_dToleranz = this.m_dToleranz;
            //Polygon
            result.m_clPoly = null;
            //Generalisieren
            result.m_bGeneralisieren = this.m_bGeneralisieren;
            result.m_dGeneralisierungsRadius = this.m_dGeneralisierungsRadius; //[m]


            return result;
        }
        //************************************************************
        //************************************************************
        public void CopyTo(CL_aldenorPolyOffsetParameter clTargetItem)
        {
            // Overwrites every field of an existing target. Its polyline becomes a new PolyLine3D
            // built from this one, or null when this instance has none.
            clTargetItem.m_csLayer = this.m_csLayer;
            clTargetItem.m_nColorIndex = this.m_nColorIndex;
            clTargetItem.m_dPenWidth = this.m_dPenWidth;
            clTargetItem.m_csLineStyle = this.m_csLineStyle;
            clTargetItem.m_dLineScale = this.m_dLineScale;
            clTargetItem.m_bAutoHighlight = this.m_bAutoHighlight;
            clTargetItem.m_bDoLinksVomPolygon = this.m_bDoLinksVomPolygon;
            //VertexOffset
            clTargetItem.m_dStep = this.m_dStep;
            clTargetItem.m_dHorizDist = this.m_dHorizDist;
            clTargetItem.m_dVertDist = this.m_dVertDist;
            //AddOn-Reduction
            clTargetItem.m_eAusduennen = this.m_eAusduennen;
            clTargetItem.m_dMaxWkl = this.m_dMaxWkl;
            clTargetItem.m_dToleranz = this.m_dToleranz;
            //Polygon
            clTargetItem.m_clPoly = this.m_clPoly == null ? null : new PolyLine3D(this.m_clPoly);
            //Generalisieren
            clTargetItem.m_bGeneralisieren = this.m_bGeneralisieren;
            clTargetItem.m_dGeneralisierungsRadius = this.m_dGeneralisierungsRadius; //[m]



        }
        //************************************************************
        //************************************************************
        public void CopyTo_ExecptPolyline(CL_aldenorPolyOffsetParameter clTargetItem)
        {
            // Like CopyTo, but the target's m_clPoly is left as it was.
            clTargetItem.m_csLayer = this.m_csLayer;
            clTargetItem.m_nColorIndex = this.m_nColorIndex;
            clTargetItem.m_dPenWidth = this.m_dPenWidth;
            clTargetItem.m_csLineStyle = this.m_csLineStyle;
            clTargetItem.m_dLineScale = this.m_dLineScale;
            clTargetItem.m_bAutoHighlight = this.m_bAutoHighlight;
            clTargetItem.m_bDoLinksVomPolygon = this.m_bDoLinksVomPolygon;
            //VertexOffset
            clTargetItem.m_dStep = this.m_dStep;
            clTargetItem.m_dHorizDist = this.m_dHorizDist;
            clTargetItem.m_dVertDist = this.m_dVertDist;
            //AddOn-Reduction
            clTargetItem.m_eAusduennen = this.m_eAusduennen;
            clTargetItem.m_dMaxWkl = this.m_dMaxWkl;
            clTargetItem.m_dToleranz = this.m_dToleranz;
            //Generalisieren
            clTargetItem.m_bGeneralisieren = this.m_bGeneralisieren;
            clTargetItem.m_dGeneralisierungsRadius = this.m_dGeneralisierungsRadius; //[m]

        }
        //************************************************************

    }
    //***********************************************************************************************************************
    //***********************************************************************************************************************
    public class CL_VdViewName_Comparer : IComparer<CL_VdView>
    {
        //**************************************
        //**************************************
        public int Compare(CL_VdView clView1, CL_VdView clView2)
        {
            // Orders views by ViewName using that member's CompareTo.
            return clView1.ViewName.CompareTo(clView2.ViewName);
        }
        //**************************************
        //**************************************
    }



}
