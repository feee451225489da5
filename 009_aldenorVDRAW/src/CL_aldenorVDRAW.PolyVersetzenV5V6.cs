/*
 * Offsets a 3D polyline sideways by a horizontal distance and shifts its heights by a vertical
 * distance, and can draw the result as a new polyline entity in a VectorDraw document.
 * CreatePoly3D_Offset_EX prepares a working polyline and either only shifts heights when the
 * horizontal distance is zero or hands it to Poly3D_Offset_EX. It then thins the result and adds
 * it on the chosen layer. Poly3D_Versetzen_V6 shifts each edge in parallel and joins neighbouring
 * edges at their crossings, while Poly3D_Versetzen_V5 moves each vertex along the bisector of its
 * corner. Both collect connector edges from source points to offset points, build the offset line
 * from the offset ends and cut off the parts where that line crosses itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

using aldenor.TG;
using aldenor.GEO;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        /// <summary>
        /// Returns the handle of the created entity, or null when the offset fails or the result
        /// has fewer than two points; in the second case clPltPoly still carries the computed
        /// polyline.
        /// </summary>
        public static vdHandle CreatePoly3D_Offset_EX
        (vdDocument clVdDocument,
        CL_aldenorPolyOffsetParameter clParameter,
        out PolyLine3D clPltPoly,
        CL_aldenorXData clXData
        )
        {

            // Starts as the active layer name and is replaced by m_csLayer when that is set, so by
            // default the new entity lands on the active layer.
            String csOrgLayerName = clVdDocument.ActiveLayer.Name;
            vdHandle clHandle = null;

            clPltPoly = null;

            List<PolyLine3D> arr;

            // Without generalization the caller's polyline is used directly; with it, a copy is
            // generalized and the polyline in clParameter is not passed on.
            PolyLine3D clWorkPoly = clParameter.m_clPoly;
            bool breturn = false;

            if (clParameter.m_bGeneralisieren)
            {
                clWorkPoly = new PolyLine3D(clParameter.m_clPoly);
                clWorkPoly.PunkteGeneralisieren(clParameter.m_dGeneralisierungsRadius);
            }

            // With no sideways shift only heights change: a copy is raised by m_dVertDist point by
            // point, so zero for both distances gives an unchanged copy.
            if (clParameter.m_dHorizDist == 0.0)
            {
                clPltPoly = new PolyLine3D(clWorkPoly);
                if (clParameter.m_dVertDist != 0.0)
                {
                    for (int i = 0; i < clPltPoly.Count; i++)
                        clPltPoly[i].Z += clParameter.m_dVertDist;
                }
                breturn = true;
            }
            else
            {
                // Poly3D_Offset_EX also sets clPltPoly, but that value is replaced by the first
                // offset line whenever arr has one.
                breturn = Poly3D_Offset_EX(clVdDocument, clWorkPoly, out arr, out clPltPoly, clParameter.m_dHorizDist, 
                                        clParameter.m_dVertDist , clParameter.m_bDoLinksVomPolygon);
                // The offset lines come back in arr; as in Poly3D_Versetzen, only the first is kept.
                if (arr.Count > 0) clPltPoly = arr[0];
            }

            if (breturn)
            {
                if (!String.IsNullOrEmpty(clParameter.m_csLayer)) csOrgLayerName = clParameter.m_csLayer;
                // Veränderten Polygonzug ausgeben
                if (clPltPoly.Count > 1)
                {
                    // Do_2D calls the 2D thinning with a maximum angle, and any other setting calls
                    // the 3D thinning with a tolerance.
                    if(clParameter.m_eAusduennen != CL_aldenorPolyOffsetParameter.eAusduennen.None)
                    {
                        if(clParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D)
                            clPltPoly.PunkteAusduennen_2D(clParameter.m_dMaxWkl);
                        else
                            clPltPoly.PunkteAusduennen_3D(clParameter.m_dToleranz);
                    }

                    // The entity is built from the thinned points with pen width, colour, line
                    // style and scale from clParameter; a null handle skips the highlight, but the
                    // document is still redrawn.
                    clHandle = CreatePolyline3D(clVdDocument, clPltPoly, clParameter.m_dPenWidth, csOrgLayerName, clParameter.m_nColorIndex, 
                                                clParameter.m_csLineStyle, clParameter.m_dLineScale , clXData);
                    if (clHandle != null && clParameter.m_bAutoHighlight) HighLightEntity(clVdDocument, clHandle, true);

                    clVdDocument.Redraw(true);
                }
            }
            return clHandle;
        }
        /// <summary>
        /// Same as the overload above, with no extended data passed on to CreatePolyline3D.
        /// </summary>
        public static vdHandle CreatePoly3D_Offset_EX
        (vdDocument clVdDocument,
            CL_aldenorPolyOffsetParameter clParameter,
            out PolyLine3D clPltPoly
        )
        {
            return (CreatePoly3D_Offset_EX(clVdDocument, clParameter, out clPltPoly, null));
        }
        /// <summary>
        /// Versetzt einen Polygonzug horizontal und vertikal.
        /// </summary>
        /// <param name="clPolyPkt">PolyLine3D mit Punkten</param>
        /// <param name="clNewPolyPkt">Out-Parameter PolyLine3D mit neuen Punkten</param>
        /// <param name="clPktKante">Out-Parameter Kantenfolge eines PolyLine3D mit neuen Punkten</param>
        /// <param name="dStep">Min Abstand</param>
        /// <param name="dHorizDist">Horizontale Versetzung</param>
        /// <param name="dVertDist">Vertikale Versetzung</param>
        /// <param name="bLinks">link-versetzen</param>
        /// <returns>
        /// true = OK
        /// false = Fehler
        /// </returns>
        internal static bool Poly3D_Versetzen_V6(PolyLine3D clPolyPkt,out PolyLine3D clNewPolyPkt,out List<Line3D> clPktKante,
                                                  double dStep, double dHorizDist, double dVertDist , Boolean bLinks)
        {
            // Returns true on every path, including a null input and inputs with fewer than two
            // points after cleaning, which leave both outputs empty. The input polyline is changed
            // in place: identical points are removed, the closed flag is checked, and it is
            // inverted while working when bLinks is false. Each connector in clPktKante runs from
            // a point on the source side (Pkt0) to a point on the offset side (Pkt1).
            bool breturn = false;

            clNewPolyPkt = new PolyLine3D();
            clPktKante = new List<Line3D>();

            if (clPolyPkt == null) return true;

            // Inverting makes the same construction below shift the line to the opposite side of
            // the original direction; it is undone near the end.
            if (!bLinks) clPolyPkt.Invers();

            //Identische Punkte löschen
            clPolyPkt.ClearIdentPoints_2D(0.1E-6);

            //PolyLine auf geschlossen testen
            clPolyPkt.CheckClosed();
            // A single point, or points that all coincide, give no edges and an empty result.
            if (clPolyPkt.Count < 2) return true;

            PolyLine3D Line3DPoly = new PolyLine3D();
            PolyLine3D Line3oksach = new PolyLine3D();
            Line3D Kante = null;
            int nIStart, nIEnde;

            //Liste mit parallelen Kantenzug
            for (int i = 0; i <= (clPolyPkt.Closed ? clPolyPkt.Count - 1 : clPolyPkt.Count - 2); i++)
            {
                nIStart = i;
                nIEnde = (i < clPolyPkt.Count - 1) ? i + 1 : 0;

                // The direction uses a 400-unit full circle; subtracting 100 turns it a quarter
                // turn so the shift is perpendicular to the edge, the wrap keeps it within 0 to
                // 400, and dividing by Rho gives the radians that Math.Sin and Math.Cos need.
                double WinkelKante = aldenorGeo.Richtungswinkel(clPolyPkt[nIStart], clPolyPkt[nIEnde]);
                WinkelKante -= 100.0;
                if (WinkelKante < 0.0) WinkelKante += 400.0;
                WinkelKante /= aldenorGeo.Rho;

                Point3D Punkt = new Point3D(clPolyPkt[nIStart]);
                // Both ends of the edge are moved by the same vector, so each offset edge stays
                // parallel to its source edge and keeps the source heights.
                Punkt.Set(clPolyPkt[nIStart].X + dHorizDist * Math.Sin(WinkelKante), clPolyPkt[nIStart].Y + dHorizDist * Math.Cos(WinkelKante), clPolyPkt[nIStart].Z);
                Line3DPoly.Add(Punkt);
                //Für den offset
                Line3oksach.Add(new Point3D(clPolyPkt[nIStart]));

                Punkt = new Point3D(clPolyPkt[nIEnde]);
                Punkt.Set(clPolyPkt[nIEnde].X + dHorizDist * Math.Sin(WinkelKante), clPolyPkt[nIEnde].Y + dHorizDist * Math.Cos(WinkelKante), clPolyPkt[nIEnde].Z);
                Line3DPoly.Add(Punkt);
                //Für den offset
                Line3oksach.Add(new Point3D(clPolyPkt[nIEnde]));
            }

            LINE_2D darr1=new LINE_2D();
            LINE_2D darr2=new LINE_2D();
            Point3D CP = new Point3D();
            Point3D psave = new Point3D();
            Point3D psaveoks = new Point3D();
            PolyLineAttr clAttr = new PolyLineAttr();

            int intersect_n;

            //Letzte Kante
            int nz = 0;
            // Pairs are compared as (2k,2k+1) against (2k+2,2k+3), so the loop stops before the
            // last edge, which has no successor; for an open line with 4 entries, only the pair at
            // 0 runs.
            int ntargetend = Line3DPoly.Count - 3;

            // An open line starts with a connector from the first source point to its offset; a
            // closed line starts at -2 instead, so its first pass handles the corner between the
            // last and the first edge.
            if (!clPolyPkt.Closed)
            {
                Kante = new Line3D(Line3oksach[0], Line3DPoly[0]);
                clPktKante.Add(Kante);
            }
            else
            {
                nz = -2;
            }
            
            for (int nz2 = nz; nz2 < ntargetend; nz2 += 2)
            {
                int L30, L31, L32, L33;



                // For 6 closed entries nz2 runs through -2, 0 and 2: -2 pairs the last edge (4,5)
                // with the first (0,1), 0 pairs (0,1) with (2,3), and 2 pairs (2,3) with (4,5).
                if (nz2 < 0)
                {
                    L30 = Line3DPoly.Count - 2;
                    L31 = Line3DPoly.Count - 1;
                    L32 = 0;
                    L33 = 1;
                }
                else if (nz2 >= Line3DPoly.Count - 2)
                { //Problem wenn doppelte Punkte vorhanden
                    L30 = Line3DPoly.Count - 2;
                    L31 = Line3DPoly.Count - 1;
                    L32 = 0;
                    L33 = 1;
                }
                else
                {
                    L30 = nz2;
                    L31 = nz2 + 1;
                    L32 = nz2 + 2;
                    L33 = nz2 + 3;
                }

                darr1.p1.Set(Line3DPoly[L30]);
                darr1.p2.Set(Line3DPoly[L31]);
                darr2.p1.Set(Line3DPoly[L32]);
                darr2.p2.Set(Line3DPoly[L33]);

                // intersect_ls_where fills CP with the crossing of the two neighbouring offset
                // edges and reports a case number in intersect_n that selects which connectors are
                // added.
                if (CLgtcTG.intersect_ls_where(darr1, darr2, CP, out intersect_n))
                {
                    switch (intersect_n)
                    {
                        // Adds three connectors: one built from L31 and L30 on the first edges,
                        // one from the source corner L31 to CP, and one built from L33 and L32 on
                        // the second edges. For the first edge with dHorizDist 1 and length 10, CP
                        // 6 from L30 gives 6-1=5 and then -(10-5)=-5 for AddOffset3D. CP 1.5 from
                        // L30 lies within twice the distance, so 1.5*0.75=1.125 and then
                        // -(10-1.125)=-8.875. The same amount is applied on the source edge.
                        case 0:
                            InterpoliereHoehe2(CP, Line3DPoly[L30], Line3DPoly[L31], Line3DPoly[L32], Line3DPoly[L33]);
                            double dHorizlen = Line3DPoly[L30].Distance2D(Line3DPoly[L31]);
                            double ParalelAbstand = Line3DPoly[L30].Distance2D(CP);
                            if ((ParalelAbstand - dHorizDist) <= dHorizDist) ParalelAbstand *= 0.75;
                            else ParalelAbstand -= dHorizDist;
                            ParalelAbstand = -(dHorizlen - ParalelAbstand);
                            psave.Set(Line3DPoly[L31]);
                            psave.AddOffset3D(Line3DPoly[L30], ParalelAbstand);
                            psaveoks.Set(Line3oksach[L31]);
                            psaveoks.AddOffset3D(Line3oksach[L30], ParalelAbstand);
                            Kante = new Line3D(psaveoks, psave);
                            clPktKante.Add(Kante);
                            Kante = new Line3D(Line3oksach[L31], CP);
                            clPktKante.Add(Kante);
                            dHorizlen = Line3DPoly[L32].Distance2D(Line3DPoly[L33]);
                            ParalelAbstand = Line3DPoly[L32].Distance2D(CP);
                            // For the second edge the distance is measured from L32: length 10, CP
                            // 2 from L32 and dHorizDist 1 give 10-2-1=7, which is above 1, hence
                            // -7. A remainder of at most dHorizDist uses 0.75 of the remaining
                            // length instead.
                            if ((dHorizlen - ParalelAbstand - dHorizDist) <= dHorizDist)
                                ParalelAbstand = -(dHorizlen - ParalelAbstand) * 0.75;
                            else
                                ParalelAbstand = -(dHorizlen - ParalelAbstand - dHorizDist);
                            psave.Set(Line3DPoly[L33]);
                            psave.AddOffset3D(Line3DPoly[L32], ParalelAbstand);
                            psaveoks.Set(Line3oksach[L33]);
                            psaveoks.AddOffset3D(Line3oksach[L32], ParalelAbstand);
                            Kante = new Line3D(psaveoks, psave);
                            clPktKante.Add(Kante);
                            break;
                        // These codes add the offset ends on both sides of the corner plus the
                        // source corner to CP, three connectors in all.
                        case 7:
                        case 8:
                            InterpoliereHoehe2(CP, Line3DPoly[L30], Line3DPoly[L31], Line3DPoly[L32], Line3DPoly[L33]);
                            Kante = new Line3D(Line3oksach[L31], Line3DPoly[L31]);
                            clPktKante.Add(Kante);
                            Kante = new Line3D(Line3oksach[L31], CP);
                            clPktKante.Add(Kante);
                            Kante = new Line3D(Line3oksach[L32], Line3DPoly[L32]);
                            clPktKante.Add(Kante);
                            break;
                        // These codes add only the two offset ends at the corner; CP is not used.
                        case 4:
                        case 5:
                            Kante = new Line3D(Line3oksach[L31], Line3DPoly[L31]);
                            clPktKante.Add(Kante);
                            Kante = new Line3D(Line3oksach[L32], Line3DPoly[L32]);
                            clPktKante.Add(Kante);
                            break;
                        // Only the connector from the source corner to CP is added; codes 1, 2, 3
                        // and 6 all do the same work.
                        case 1:
                        case 2:
                            InterpoliereHoehe2(CP, Line3DPoly[L30], Line3DPoly[L31], Line3DPoly[L32], Line3DPoly[L33]);
                            Kante = new Line3D(Line3oksach[L31], CP);
                            clPktKante.Add(Kante);
                            break;
                        case 3:
                        case 6:
                            InterpoliereHoehe2(CP, Line3DPoly[L30], Line3DPoly[L31], Line3DPoly[L32], Line3DPoly[L33]);
                            Kante = new Line3D(Line3oksach[L31], CP);
                            clPktKante.Add(Kante);
                            break;
                    }
                }
                else // no intersection point
                {
                    // Without a crossing, a connector is added only when the first edge's offset
                    // end and the second edge's offset start coincide within 0.00001 in 3D; any
                    // larger gap adds nothing.
                    double dorgLen = Line3DPoly[L31].Distance3D(Line3DPoly[L32]);
                    if (dorgLen < 0.00001)
                    {
                        Kante = new Line3D(Line3oksach[L31], Line3DPoly[L31]);
                        clPktKante.Add(Kante);
                    }
                }
            }

            // The final edge ties the last source point to its offset point. A closed polyline
            // already got its closing corner in the first pass of the loop.
            if (!clPolyPkt.Closed)
            {
                Kante = new Line3D(Line3oksach[Line3DPoly.Count-1], Line3DPoly[Line3DPoly.Count-1]);
                clPktKante.Add(Kante);
            }




            //Schnittpunkte neuer PolyLine
            LINE_2D darr1n = new LINE_2D();
            LINE_2D darr2n = new LINE_2D();
            Point3D CPn = new Point3D();

            int nzn = 0;
          

            // For a closed line the connector list is rotated to start at the straightest bend.
            // For each run of three consecutive offset points, the bend angle is compared with
            // 200, half the 400-unit circle, and the middle index with the smallest deviation
            // wins. A deviation must be below 180 to count at all, and an exact 200 ends the
            // search early.
            if (clPolyPkt.Closed)
            {

                // Vergleich Brechungswinkel und ermittlung der 180 Grad
                Point3D pkt1 = new Point3D();
                Point3D pkt2 = new Point3D();
                Point3D pkt3 = new Point3D();

                double angle = 0.0;
                double angle_werte = 180.0;
                int angle_old = 0;

                for (int i = 0; i < clPktKante.Count - 2; i++)
                {
                    pkt1.Set(clPktKante[i].Pkt1);
                    pkt2.Set(clPktKante[i + 1].Pkt1);
                    pkt3.Set(clPktKante[i + 2].Pkt1);

                    angle = aldenorGeo.Brechungswinkel(pkt1, pkt2, pkt3);

                    if (Math.Abs(angle - 200.0) < angle_werte)
                    {
                        angle_werte = Math.Abs(angle - 200.0);
                        angle_old = i + 1;

                        if (angle_werte == 0.0)
                        {
                            break;
                        }
                    }
                }

                // Moving the first element to the end angle_old times makes index angle_old the
                // new start; for example, angle_old 2 turns [a,b,c,d] into [c,d,a,b].
                if (angle_old > 0)
                {
                    for (int i = 0; i < angle_old; i++)
                    {
                        clPktKante.Add(clPktKante[0]);
                        clPktKante.RemoveAt(0);
                    }
                }
            }



            // Both connector ends are shifted, so the source side in Pkt0 moves by the same height
            // as the offset side.
            if (dVertDist != 0.0)
            {
                for (int i = 0; i < clPktKante.Count; i++)
                {
                    clPktKante[i].Pkt0.Z += dVertDist;
                    clPktKante[i].Pkt1.Z += dVertDist;
                }
            }


            // This needs at least two edges in clPktKante; an input with fewer than two points
            // after cleaning has returned above.
            clNewPolyPkt.Append(new Point3D(clPktKante[0].Pkt1));
            clNewPolyPkt.Append(new Point3D(clPktKante[1].Pkt1));

            // Each further offset point is joined to the previous connector's offset end, and that
            // segment is tested against every segment of the new line except the last one, which
            // shares an end with it. A code 0 crossing cuts the line there: with points A,B,C,D
            // and a new segment D to E crossing A-B at X, B becomes X with a height interpolated
            // between A and B, C and D are dropped, and E is appended, giving A,X,E.
            for (int nn = 2; nn < clPktKante.Count; nn++)
            {
                nzn = nn - 1;

                for (int nm = 0; nm < clNewPolyPkt.Count - 2; nm++)
                {
                    darr1n.p1.Set(clNewPolyPkt[nm]);
                    darr1n.p2.Set(clNewPolyPkt[nm + 1]);
                    darr2n.p1.Set(clPktKante[nzn].Pkt1);
                    darr2n.p2.Set(clPktKante[nn].Pkt1);

                    if (CLgtcTG.intersect_ls_where(darr1n, darr2n, CPn, out intersect_n))
                    {
                        if (intersect_n == 0)
                        {
                            CPn.Interpoliere_Z(clNewPolyPkt[nm], clNewPolyPkt[nm + 1]);
                            clNewPolyPkt[nm + 1].Set(CPn);

                            while (clNewPolyPkt.Count > (nm + 2))
                            {
                                clNewPolyPkt.RemoveAt(clNewPolyPkt.Count - 1);
                            }
                        }
                    }
                }

                clNewPolyPkt.Append(new Point3D(clPktKante[nn].Pkt1));
            }

            clNewPolyPkt.Closed = clPolyPkt.Closed;


            //Richtung wieder zurücksetzen
            if (!bLinks)
            {
                 // Both the input and the result are inverted back, so the result follows the
                 // caller's original direction.
                 clPolyPkt.Invers();
                 clNewPolyPkt.Invers();
            }

            breturn = true;

            return breturn;
        }
        /// <summary>
        /// Versetzt einen Polygonzug horizontal und vertikal über die Winkelhalbierenden der Ecken.
        /// </summary>
        /// <param name="clPolyPkt">PolyLine3D mit Punkten</param>
        /// <param name="clNewPolyPkt">Out-Parameter PolyLine3D mit neuen Punkten</param>
        /// <param name="clPktKante">Out-Parameter Liste der Kanten</param>
        /// <param name="dStep">Min Abstand</param>
        /// <param name="dHorizDist">Horizontale Versetzung</param>
        /// <param name="dVertDist">Vertikale Versetzung</param>
        /// <param name="bLinks">link-versetzen</param>
        /// <returns>
        /// true = OK
        /// false = Fehler
        /// </returns>
        internal static bool Poly3D_Versetzen_V5(PolyLine3D clPolyPkt,out PolyLine3D clNewPolyPkt,out List<Line3D> clPktKante,
                                                  double dStep, double dHorizDist, double dVertDist , Boolean bLinks)
        {
            // Returns true unless an exception occurs and needs at least two points after
            // cleaning, because the first two connectors are read without a check. Like V6 it
            // changes the input in place (PunktVerdichtung when dStep is positive, removal of
            // identical points, closed check). It builds the result from the offset ends of one
            // connector per vertex.
            int nIPunkt=0;
            int nIPunktLast=0;
            bool doFirstPoint;
            bool doLastPoint;
            bool DoInnen;
            double dVersetzung;
            double Winkel=0.0;
            double WinkelAlt,WinkelNeu;
            double dHoeheAnfang=0.0;
            Point3D     dmPunktAlt       =new Point3D() ,
                        dmPunkt         =new Point3D(),
                        dmVersetzPunkt   =new Point3D()
            ;

            clPktKante     =new List<Line3D>();
            clNewPolyPkt = new PolyLine3D ();

            if  (clPolyPkt == null) return true;

            if (!bLinks) clPolyPkt.Invers();

            if (dStep > 0.0) clPolyPkt.PunktVerdichtung(dStep, true);

            //Identische Punkte löschen
            clPolyPkt.ClearIdentPoints_2D(0.1E-6);

            //PolyLine auf geschlossen testen
            clPolyPkt.CheckClosed();

            for (int i = 0; i < clPolyPkt.Count; i++)
            {
                // Only an open line has end points with a single edge; on a closed line every
                // vertex takes the bisector branch with wrapped neighbour indices.
                doFirstPoint = ((!clPolyPkt.Closed) && (i == 0));
                doLastPoint = ((!clPolyPkt.Closed) && (i == clPolyPkt.Count - 1));
                // Jedes Liniensegment parallel versetzen
                dVersetzung = dHorizDist;
                dHoeheAnfang = clPolyPkt[i].Z;
                DoInnen = false;

                // End points are shifted by dHorizDist at right angles to their only edge, using
                // the same quarter turn on the 400-unit circle as V6.
                if (doFirstPoint)
                {
                    nIPunkt = i + 1;
                    Winkel = aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[nIPunkt]);
                    Winkel -= 100.0;
                    if (Winkel < 0.0) Winkel += 400.0;
                }
                else if (doLastPoint)
                {
                    nIPunktLast = i - 1;
                    Winkel = aldenorGeo.Richtungswinkel(clPolyPkt[nIPunktLast], clPolyPkt[i ]);
                    Winkel -= 100.0;
                    if (Winkel < 0.0) Winkel += 400.0;
                }
                else
                {
                    // Interior points move along the corner bisector. The directions to both
                    // neighbours are rounded to 5 decimals, and 400 is added to the forward one if
                    // it is smaller, so the mean lies between them. For example, 350 and 50 become
                    // 350 and 450, with a mean of 400, the same direction as 0.
                    nIPunktLast = i == 0 ? clPolyPkt.Count-1 : i-1;
                    nIPunkt = i == clPolyPkt.Count - 1 ? 0 : i + 1;
                    WinkelAlt = Math.Round ( aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[nIPunktLast]) , 5);
                    WinkelNeu = Math.Round(aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[nIPunkt]) , 5);
                    if (WinkelNeu < WinkelAlt) WinkelNeu += 400.0;
                    Winkel = (WinkelAlt + WinkelNeu) * 0.5;
                    // Half the bend angle sets the distance along the bisector so the point stays
                    // dHorizDist from both adjacent edges: a bend of 100 halves to 50, sin of 45
                    // degrees is about 0.7071, so a distance of 1 becomes about 1.414. As the bend
                    // nears 0 or 400 the sine nears zero and the shift grows without bound.
                    WinkelAlt = aldenorGeo.Brechungswinkel(clPolyPkt[nIPunktLast], clPolyPkt[i], clPolyPkt[nIPunkt]);
                    WinkelAlt *= 0.5;
                    dVersetzung = dHorizDist / Math.Sin(WinkelAlt / aldenorGeo.Rho);
                    DoInnen = true;

                }

                Winkel /= aldenorGeo.Rho;
                dmPunktAlt.Set(clPolyPkt[i]);
                
                // The new point keeps the source height; interior points are then passed to
                // InterpoliereHoehe2 with both adjacent edges, the corner vertex given twice as
                // their shared end.
                dmPunkt.Set(dmPunktAlt.X + dVersetzung * Math.Sin(Winkel), dmPunktAlt.Y + dVersetzung * Math.Cos(Winkel) , dHoeheAnfang);

                if (DoInnen)
                    InterpoliereHoehe2(dmPunkt, clPolyPkt[nIPunktLast], clPolyPkt[i], clPolyPkt[i], clPolyPkt[nIPunkt]);
                // One connector per vertex runs from the source vertex to its offset point, so the
                // Pkt1 ends form the raw offset line in vertex order.
                Line3D clHoehenKante1 = new Line3D(dmPunktAlt,dmPunkt );
                clPktKante.Add(clHoehenKante1);
                
            }

            LINE_2D l1 = new LINE_2D ();
            LINE_2D l2 = new LINE_2D ();
            Point3D CP = new Point3D ();

            clNewPolyPkt.Append(new Point3D(clPktKante[0].Pkt1));
            clNewPolyPkt.Append(new Point3D(clPktKante[1].Pkt1));

            int intersect_n;

            // Same trimming as in V6: each new segment between consecutive connector ends is
            // tested against all earlier segments but the last. A code 0 crossing replaces the
            // following point with the crossing and drops everything after it, then the new end is
            // appended.
            for (int ni = 2; ni < clPktKante.Count; ni++)
            {
                nIPunkt = ni - 1;

                for (int nj = 0; nj < clNewPolyPkt.Count - 2 ; nj++)
                {
                    l1.p1.Set(clNewPolyPkt[nj]);
                    l1.p2.Set(clNewPolyPkt[nj + 1]);
                    l2.p1.Set(clPktKante[nIPunkt].Pkt1);
                    l2.p2.Set(clPktKante[ni].Pkt1);

                    if (CLgtcTG.intersect_ls_where(l1, l2, CP, out intersect_n))
                    {
                        if (intersect_n == 0)
                        {
                            CP.Interpoliere_Z(clNewPolyPkt[nj], clNewPolyPkt[nj + 1]);
                            clNewPolyPkt[nj + 1].Set(CP);

                            while (clNewPolyPkt.Count > (nj + 2))
                            {
                                clNewPolyPkt.RemoveAt(clNewPolyPkt.Count - 1);
                            }
                        }
                    }
                }

                clNewPolyPkt.Append(new Point3D(clPktKante[ni].Pkt1));
            }
            clNewPolyPkt.Closed = clPolyPkt.Closed;

            //Vertikalen Versatz auf die Punkte und die Kanten addieren
            for (int i = 0; i < clPktKante.Count; i++) clPktKante[i].Pkt1.Z += dVertDist;
            for (int i = 0; i < clNewPolyPkt.Count; i++) clNewPolyPkt[i].Z += dVertDist;

            // Only the input is inverted back; the result is put back into the caller's direction
            // with Reverse.
            if (!bLinks){
             clPolyPkt.Invers() ;
             clNewPolyPkt.Reverse() ;
            }

            return true  ;
        }
    }
}
