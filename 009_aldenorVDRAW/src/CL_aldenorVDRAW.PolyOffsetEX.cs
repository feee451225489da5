/*
 * Computes a horizontal offset of a 3D polyline and returns the usable offset pieces as new
 * polylines, raised by a vertical distance. Each segment is first shifted sideways on its own, and
 * neighbouring shifted segments are joined at their intersection. Self-intersections of the joined
 * line are then found and marked, and the line is cut at those marks. Pieces that cross the source
 * polyline or come closer to it than the offset distance are trimmed or dropped, and the survivors
 * are chained end to start into the output list. For the other side, the source polyline is
 * reversed in place and reversed back before returning, and the results are reversed to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Geometry;

using aldenor.GEO;
using aldenor.TG;

namespace aldenor.VDRAW
{
    using VectorDraw.Professional.vdObjects;

    public partial class CL_aldenorVDRAW
    {
        /// <summary>
        /// Returns true in every path, including a null input, which yields an empty list;
        /// clPolyOffsetTemp is only set to an empty polyline. With bLinks false, clPolyPkt is
        /// reversed in place until the end of the call.
        /// </summary>
        static internal bool Poly3D_Offset_EX(vdDocument clVdDocument, PolyLine3D clPolyPkt, out List<PolyLine3D> clPolyOffset,
            out PolyLine3D clPolyOffsetTemp, double dHorizDist, double dVertDist, bool bLinks)
        {
            bool bRet = false;
            clPolyOffset = new List<PolyLine3D>();
            clPolyOffsetTemp = new PolyLine3D();
            if (clPolyPkt == null) return true;
            // Reversing the direction flips the side that the fixed quarter-turn rotation below
            // shifts to, so one formula serves both sides; the reversal is undone near the end.
            if (!bLinks) clPolyPkt.Invers();
            // Vertices closer than 1e-7 in 2D are merged first so that no segment has zero length
            // when its direction angle is taken.
            clPolyPkt.ClearIdentPoints_2D(0.0000001);
            // Closed decides the loop bounds below: the wrap segment from the last vertex back to
            // vertex 0 is only included when closed.
            clPolyPkt.CheckClosed();
            // erstmal die Polyline offsetten (Seitenwinkeldurchschnitt)
            PolyLine3D clPolyAkt = new PolyLine3D();
            int iStrt, iEnde;
            // Each segment is shifted on its own and contributes two points, so points 2s and 2s+1
            // of clPolyAkt belong to segment s. An open line with n vertices gives n-1 segments
            // and a closed one gives n.
            for (int i = 0; i <= (clPolyPkt.Closed ? clPolyPkt.Count - 1 : clPolyPkt.Count - 2); i++)
            {
                iStrt = i;
                iEnde = i < clPolyPkt.Count - 1 ? i + 1 : 0;
                double w = aldenorGeo.Richtungswinkel(clPolyPkt[iStrt], clPolyPkt[iEnde]);
                // A full turn is 400 here, as the wrap at 0 shows, so subtracting 100 rotates the
                // segment direction by a quarter turn. Dividing by Rho gives the radians that
                // Math.Sin and Math.Cos expect.
                w -= 100.0; //90
                if (w < 0.0) w += 400.0;
                w /= aldenorGeo.Rho;
                Point3D pkt = new Point3D(clPolyPkt[iStrt]);
                // X uses the sine and Y the cosine of w. Example: if Richtungswinkel returns 0, w
                // becomes 300, sin is -1 and cos is 0, so both ends move by -dHorizDist in X and
                // keep Y and Z.
                pkt.Set(clPolyPkt[iStrt].X + dHorizDist * Math.Sin(w), clPolyPkt[iStrt].Y + dHorizDist * Math.Cos(w), clPolyPkt[iStrt].Z);
                clPolyAkt.Add(pkt);
                pkt = new Point3D(clPolyPkt[iEnde]);
                pkt.Set(clPolyPkt[iEnde].X + dHorizDist * Math.Sin(w), clPolyPkt[iEnde].Y + dHorizDist * Math.Cos(w), clPolyPkt[iEnde].Z);
                clPolyAkt.Add(pkt);
            }
            // auf Selbstschnitt untersuchen und ggf bereinigen
            LINE_2D l1 = new LINE_2D(), l2 = new LINE_2D();
            Point3D clScnPkt1 = new Point3D();
            int iRetLs;
            PolyLineAttr clPolyOffset1 = new PolyLineAttr();
            // For an open line of n segments, clPolyAkt has 2n points and k runs 0, 2, ..., 2n-4,
            // which covers the n-1 inner corners; the first shifted point is kept as the start.
            int iFrom = 0;
            int iTo = clPolyAkt.Count - 3;
            if (!clPolyPkt.Closed)
            {
                clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[0]));
            }
            else
            {
                // Closed: k starts at -2 so that the corner between the last and first segment is
                // handled too. The last pass, k = 2n-2, maps to that same pair of segments.
                iFrom = -2;
                iTo = clPolyAkt.Count - 1;
            }
            for (int k = iFrom; k < iTo; k += 2)
            {
                int i1, i2, i3, i4;
                if (k < 0)
                {
                    i1 = clPolyAkt.Count - 2;
                    i2 = clPolyAkt.Count - 1;
                    i3 = 0;
                    i4 = 1;
                }
                else if (k >= clPolyAkt.Count - 2)
                {
                    // 2.Linie ist Teil der geschlossenen Polyline
                    i1 = clPolyAkt.Count - 2;
                    i2 = clPolyAkt.Count - 1;
                    i3 = 0;
                    i4 = 1;
                }
                else
                {
                    // 2.Linie ist nicht Teil der geschlossenen Polyline
                    i1 = k;
                    i2 = k + 1;
                    i3 = k + 2;
                    i4 = k + 3;
                }
                // l1 is the earlier shifted segment and l2 the following one; where they meet
                // gives the corner point of the offset line.
                l1.p1.Set(clPolyAkt[i1]);
                l1.p2.Set(clPolyAkt[i2]);
                l2.p1.Set(clPolyAkt[i3]);
                l2.p2.Set(clPolyAkt[i4]);
                // intersect_ls_where writes the intersection into clScnPkt1 and a position code
                // into iRetLs; each code is handled as its label states.
                if (CLgtcTG.intersect_ls_where(l1, l2, clScnPkt1, out iRetLs))
                {
                    switch (iRetLs)
                    {
                        case 0: // Schnittpunkt liegt innerhalb den Strecken
                            // InterpoliereHoehe2 is given the intersection and all four segment
                            // ends before the point is stored.
                            InterpoliereHoehe2(clScnPkt1, clPolyAkt[i1], clPolyAkt[i2], clPolyAkt[i3], clPolyAkt[i4]);
                            clPolyOffset1.Add(new aldenorPointAttr(clScnPkt1));
                            break;
                        case 7: // Punkte sind identisch
                        case 8: // l1.p2 und l2.p1 liegen innerhalb der jeweils anderen Strecke
                            InterpoliereHoehe2(clScnPkt1, clPolyAkt[i1], clPolyAkt[i2], clPolyAkt[i3], clPolyAkt[i4]);
                            clPolyOffset1.Add(new aldenorPointAttr(clScnPkt1));
                            break;
                        case 4: // p1 von l1 liegt innerhalb l2, p2 von l1 nicht
                        case 5: // p2 von l1 liegt innerhalb l2, p1 von l1 nicht
                            // In these cases no single corner point is used: both inner ends are
                            // kept, so the two shifted segments are joined through their own
                            // endpoints.
                            clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[i2]));
                            clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[i3]));
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 6:
                            clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[i2]));
                            clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[i3]));
                            break;
                    }
                }
                else
                {
                    // gar kein Schnitt, aber im gleichen Punkte ! noch fangen mit sehr knapper Toleranz
                    double dDist = clPolyAkt[i2].Distance3D(clPolyAkt[i3]);
                    // No intersection was reported, so the corner is kept only when the end of l1
                    // and the start of l2 coincide within 1e-5 in 3D; otherwise this corner adds
                    // no point.
                    if (dDist < 0.00001)
                    {
                        clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[i2]));
                    }
                }
            }
            if (!clPolyPkt.Closed)
            {
                // An open line ends with the last shifted point, matching the first one added
                // before the loop.
                clPolyOffset1.Add(new aldenorPointAttr(clPolyAkt[clPolyAkt.Count - 1]));
            }
            // jetzt wird noch auf Schnitte geprüft (nur 1.Liste 0-Iterat) ggf Neupunkt einfügen (übrige Selbstschnitte)
            int iSelbstsch = 0;
            // Each segment i..i+1 is tested against each non-adjacent later segment j..j+1. Count
            // is re-read on every pass because intersection points are inserted into the list
            // while it is scanned.
            for (int i = 0; i < clPolyOffset1.Count - 3; i++)
            {
                l1.p1.Set(clPolyOffset1[i].m_clPoint);
                for (int j = i + 2; j < clPolyOffset1.Count - 1; j++)
                {
                    // l1.p2 is re-read for each j. After an insert at i+1 it is the new
                    // intersection point, so later tests use only the shortened part of segment i.
                    l1.p2.Set(clPolyOffset1[i + 1].m_clPoint);
                    l2.p1.Set(clPolyOffset1[j].m_clPoint);
                    l2.p2.Set(clPolyOffset1[j + 1].m_clPoint);
                    if (CLgtcTG.intersect_ls_where(l1, l2, clScnPkt1, out iRetLs))
                    {
                        if (iRetLs == 0)
                        {
                            InterpoliereHoehe2(clScnPkt1, clPolyOffset1[i].m_clPoint, clPolyOffset1[i + 1].m_clPoint, clPolyOffset1[j].m_clPoint, clPolyOffset1[j + 1].m_clPoint);
                            // An intersection within 1e-7 of an existing vertex marks that vertex
                            // with attribute 1 instead of inserting a point; the != 1.0 guard
                            // counts a vertex in iSelbstsch only once.
                            if (clScnPkt1.IDENT_2D(l1.p1, 0.0000001))
                            {
                                if (clPolyOffset1[i].m_dAttribut != 1.0) { clPolyOffset1[i].m_dAttribut = 1.0; iSelbstsch++;}
                            }
                            else if (clScnPkt1.IDENT_2D(l1.p2, 0.0000001))
                            {
                                if (clPolyOffset1[i+1].m_dAttribut != 1.0) { clPolyOffset1[i + 1].m_dAttribut = 1.0; iSelbstsch++; }
                            }
                            else
                            {
                                // Inserting at i+1 shifts every later index by one, so j is
                                // advanced to keep pointing at the same l2 segment.
                                clPolyOffset1.Insert(i + 1, new aldenorPointAttr(clScnPkt1, 1.0));
                                ++iSelbstsch;
                                ++j;
                            }
                            if (clScnPkt1.IDENT_2D(l2.p1, 0.0000001))
                            {
                                if (clPolyOffset1[j].m_dAttribut != 1.0) { clPolyOffset1[j].m_dAttribut = 1.0; iSelbstsch++; }
                            }
                            else if (clScnPkt1.IDENT_2D(l2.p2, 0.0000001))
                            {
                                if (clPolyOffset1[j + 1].m_dAttribut != 1.0) { clPolyOffset1[j + 1].m_dAttribut = 1.0; iSelbstsch++; }
                            }
                            else
                            {
                                // The same crossing is also inserted inside segment j, so it
                                // appears as a marked vertex on both branches.
                                clPolyOffset1.Insert(j + 1, new aldenorPointAttr(clScnPkt1, 1.0));
                                ++iSelbstsch;
                            }
                        }
                    }
                }
            }
            // erst mal weg mit den kurzen Segmenten durch Selbstschnitte
            List<PolyLineAttr> clAllSecs = new List<PolyLineAttr>();
            List<PolyLineAttr> clOffset100 = new List<PolyLineAttr>();
            List<PolyLineAttr> clOffset1 = new List<PolyLineAttr>();
            PolyLineAttr clSec = new PolyLineAttr();
            // Without any marked vertex, the whole joined line is a single section.
            if (iSelbstsch == 0)
            {
                clOffset1.Add(clPolyOffset1);
            }
            else
            {
                // Splitting at marked vertices: a marked vertex closes the current section and
                // also starts the next one, so neighbouring sections share it, and the copies get
                // attribute 0. Example: A, B, X(marked), C gives sections A-B-X and X-C.
                for (int i3 = 0; i3 < clPolyOffset1.Count; i3++)
                {
                    if (clPolyOffset1[i3].m_dAttribut == 1.0)
                    {
                        clSec.Add(new aldenorPointAttr(clPolyOffset1[i3].m_clPoint, 0.0));
                        clAllSecs.Add(clSec);
                        clSec = new PolyLineAttr();
                    }
                    clSec.Add(new aldenorPointAttr(clPolyOffset1[i3].m_clPoint, 0.0));
                }
                if (clSec.Count > 0) clAllSecs.Add(clSec);

                int iAbb = 0;
                int iEnd = 0;
                // Each section is checked against the source polyline. Sections that cross no
                // source segment are kept, sections whose crossings are all with source segment 0
                // or segment Count - 2 are trimmed, and all others are discarded. The loop ends
                // because the current section is removed at the bottom of each pass.
                while (clAllSecs.Count > 0)
                {
                    clSec = clAllSecs[0];
                    iSelbstsch = 0;
                    iAbb = 0;
                    iEnd = 0;
                    for (int i = 0; i < clSec.Count - 1; i++)
                    {
                        l1.p1.Set(clSec[i].m_clPoint);
                        l1.p2.Set(clSec[i + 1].m_clPoint);
                        // The break counts at most one crossing per section segment; iAbb counts
                        // crossings with source segment 0 and iEnd those with segment Count - 2.
                        for (int j = 0; j < (clPolyPkt.Closed ? clPolyPkt.Count : clPolyPkt.Count - 1); j++)
                        {
                            l2.p1.Set(clPolyPkt[j]);
                            l2.p2.Set(clPolyPkt[j < clPolyPkt.Count - 1 ? j + 1 : 0]);
                            if (CLgtcTG.intersect_ls_where(l1, l2, clScnPkt1, out iRetLs))
                            {
                                if (iRetLs == 0)
                                {
                                    ++iSelbstsch;
                                    if (j == 0) ++iAbb;
                                    if (j == clPolyPkt.Count - 2) ++iEnd;
                                    break;
                                }
                            }
                        }
                    }
                    if (iSelbstsch == 0)
                    {
                        clOffset1.Add(clSec);
                    }
                    else
                    {
                        // Equality means that no crossing involved any other source segment.
                        if (iSelbstsch == iAbb + iEnd)
                        {
                            for (int i = 0; i < clSec.Count - 1; i++)
                            {
                                l1.p1.Set(clSec[i].m_clPoint);
                                l1.p2.Set(clSec[i + 1].m_clPoint);
                                // This search covers only source segments 0 to Count - 2 and
                                // leaves out the segment from the last vertex back to vertex 0.
                                for (int j = 0; j < clPolyPkt.Count - 1; j++)
                                {
                                    l2.p1.Set(clPolyPkt[j]);
                                    l2.p2.Set(clPolyPkt[j + 1]);
                                    if (CLgtcTG.intersect_ls_where(l1, l2, clScnPkt1, out iRetLs))
                                    {
                                        if (iRetLs == 0)
                                        {
                                            for (int i1 = 0; i1 < clSec.Count - 1; i1++)
                                            {
                                                l1.p1.Set(clSec[i1].m_clPoint);
                                                l1.p2.Set(clSec[i1 + 1].m_clPoint);
                                                // A circle of radius dHorizDist around the crossing
                                                // point is tested against each section segment in
                                                // turn.
                                                CIRCLE_2D cProfil = new CIRCLE_2D();
                                                cProfil.cp = clScnPkt1;
                                                cProfil.rad = dHorizDist;
                                                int iCntCln;
                                                Point3D clCp1 = new Point3D();
                                                Point3D clCp2 = new Point3D();
                                                if (CLgtcTG.intcircleln_ls(cProfil, l1.p1, l1.p2, clCp1, clCp2, out iCntCln))
                                                {
                                                    PolyLineAttr clDel = new PolyLineAttr();
                                                    // If the circle meets segment i1 and that segment's
                                                    // start is at least dHorizDist from the crossing,
                                                    // points 0..i1 are split off as a piece of their
                                                    // own; otherwise they are dropped. Either way the
                                                    // section now starts at the old point i1+1, and i1 =
                                                    // -1 restarts the scan at its first segment.
                                                    if (clSec[i1].m_clPoint.Distance2D(clScnPkt1) >= dHorizDist)
                                                    {
                                                        for (int k = 0; k <= i1; k++)
                                                        {
                                                            clDel.Add(clSec[k]);
                                                        }
                                                        clOffset1.Add(clDel);
                                                        clSec.RemoveRange(0, i1 + 1);
                                                        i1 = -1;
                                                    }
                                                    else
                                                    {
                                                        clSec.RemoveRange(0, i1 + 1);
                                                        i1 = -1;
                                                    }
                                                }
                                            }
                                            // The rest is kept only if it still has a segment;
                                            // Contains compares by reference and stops the same
                                            // section from being added again when another crossing
                                            // reaches this line.
                                            if (clSec.Count > 1 && !clOffset1.Contains(clSec)) clOffset1.Add(clSec);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Removal is by reference: clSec is still the object taken from clAllSecs[0],
                    // even after trimming.
                    clAllSecs.Remove(clSec);
                }
            }
            // ebenfalls Segmente entfernen, welche zu weit in Kurven reinlaufen
            while (clOffset1.Count > 0)
            {
                clSec = clOffset1[0];
                for (int i = 0; i < clSec.Count; i++)
                {
                    clSec[i].m_dAttribut = 0.0;
                    for (int j = 0; j < clPolyPkt.Count; j++)
                    {
                        // The factor 0.99999999 keeps points at exactly dHorizDist from being
                        // flagged through rounding, such as each shifted vertex measured against
                        // its own source vertex.
                        if (clPolyPkt[j].Distance2D(clSec[i].m_clPoint) < dHorizDist * 0.99999999)
                        {
                            clSec[i].m_dAttribut = 2.0;
                            break;
                        }
                    }
                }
                for (int i = 0; i < clSec.Count - 1; i++)
                {
                    // Segments that touch a 2-point are skipped, because that point is excluded
                    // anyway.
                    if (clSec[i].m_dAttribut == 2.0 || clSec[i + 1].m_dAttribut == 2.0)
                    {
                        continue;
                    }
                    for (int j = 0; j < clPolyPkt.Count; j++)
                    {
                        Point3D clPrsp;
                        // The foot point is only used when ClosestPointToSegment_2D returns true.
                        if (clPolyPkt[j].ClosestPointToSegment_2D(clSec[i].m_clPoint, clSec[i + 1].m_clPoint, out clPrsp) && clPolyPkt[j].Distance2D(clPrsp) < dHorizDist * 0.99999999)
                        {
                            clSec[i].m_dAttribut = 1.0;
                            clSec[i + 1].m_dAttribut = 1.0;
                        }
                    }
                }
                PolyLineAttr clOffsetLine = null;
                // A 0 point extends the current run. A 1 point closes the run and includes itself,
                // so such a run has at least two points; with no open run, a 1 point starts one
                // only if the next point is 0, so a segment between two 1 points is dropped. A 2
                // point ends the run without itself, and the run is kept only with two or more
                // points. Example: 0,0,1,1,0,2 yields [p0,p1,p2] and [p3,p4].
                for (int i = 0; i < clSec.Count; i++)
                {
                    if (clSec[i].m_dAttribut == 0.0)
                    {
                        if (clOffsetLine == null) clOffsetLine = new PolyLineAttr();
                        clOffsetLine.Add(clSec[i]);
                    }
                    else if (clSec[i].m_dAttribut == 1.0)
                    {
                        if (clOffsetLine == null)
                        {
                            if (i < clSec.Count - 1 && clSec[i + 1].m_dAttribut == 0.0)
                            {
                                clOffsetLine = new PolyLineAttr();
                                clOffsetLine.Add(clSec[i]);
                            }
                            continue;
                        }
                        if (clOffsetLine.Count < 1)
                        {
                            clOffsetLine = null;
                            continue;
                        }
                        clOffsetLine.Add(clSec[i]);
                        clOffset100.Add(clOffsetLine);
                        clOffsetLine = null;
                    }
                    else
                    {
                        if (clOffsetLine == null) continue;
                        if (clOffsetLine.Count > 1) clOffset100.Add(clOffsetLine);
                        clOffsetLine = null;
                    }
                }
                // A run still open at the end of the piece is kept if it has a segment.
                if (clOffsetLine != null && clOffsetLine.Count > 1) clOffset100.Add(clOffsetLine);
                // Each pass removes the piece, so clOffset1 is empty after this loop and is reused
                // below.
                clOffset1.RemoveAt(0);
            }
            // Zusammenbauen der Segmente
            PolyLineAttr clOffsetLine1 = null;
            PolyLineAttr clOffsetLine2 = null;
            PolyLineAttr clOffsetLine3 = null;
            // From here on, clOffset1 collects the branches that lose at a fork.
            clOffset1.Clear();
            // Where two later pieces both start at the end point of piece i, the one with the
            // smaller Brechungswinkel, measured from the last segment of piece i, is kept and the
            // other moves to clOffset1. Every piece here has at least two points, so indices Count
            // - 2 and 1 are valid.
            for (int i = 0; i < clOffset100.Count; i++)
            {
                clOffsetLine1 = clOffset100[i];
                clOffsetLine2 = null;
                clOffsetLine3 = null;
                Point3D clVgl = clOffsetLine1[clOffsetLine1.Count - 1].m_clPoint;
                Point3D clVgl1 = clOffsetLine1[clOffsetLine1.Count - 2].m_clPoint;
                Point3D clRef1 = null;
                Point3D clRef2 = null;
                for (int j = i + 1; j < clOffset100.Count; j++)
                {
                    clOffsetLine2 = clOffset100[j];
                    if (clOffsetLine2[0].m_clPoint.IDENT_2D(clVgl))
                    {
                        clRef1 = clOffsetLine2[1].m_clPoint;
                        for (int k = j + 1; k < clOffset100.Count; k++)
                        {
                            clOffsetLine3 = clOffset100[k];
                            if (clOffsetLine3[0].m_clPoint.IDENT_2D(clVgl))
                            {
                                clRef2 = clOffsetLine3[1].m_clPoint;
                                // When piece k loses, k-- keeps the scan position after the
                                // removal, and further candidates are compared against piece j; on
                                // a tie piece j loses.
                                if (aldenorGeo.Brechungswinkel(clVgl1, clVgl, clRef1) < aldenorGeo.Brechungswinkel(clVgl1, clVgl, clRef2))
                                {
                                    clOffset100.Remove(clOffsetLine3);
                                    clOffset1.Add(clOffsetLine3);
                                    k--;
                                }
                                else
                                {
                                    // After this break clOffsetLine3 is still set, and the check
                                    // below uses that to end the j loop for piece i.
                                    clOffset100.Remove(clOffsetLine2);
                                    clOffset1.Add(clOffsetLine2);
                                    j--;
                                    break;
                                }
                            }
                            clOffsetLine3 = null;
                        }
                        if (clOffsetLine3 != null)
                        {
                            break;
                        }
                    }
                    clOffsetLine2 = null;
                }
            }
            if (clOffset100.Count > 1)
            {
                // Chaining: piece i takes in each later piece that starts at its current end,
                // minus the shared first point, and the search restarts at i+1 after each join.
                // When a piece does not connect and the end point of piece i repeats an earlier
                // vertex k, the points before k are removed and the piece is marked closed.
                for (int i = 0; i < clOffset100.Count - 1; )
                {
                    int j = i + 1;
                    clOffsetLine1 = clOffset100[i];
                    bool bexi = false;
                    Point3D clVgl = clOffsetLine1[clOffsetLine1.Count - 1].m_clPoint;
                    while (j < clOffset100.Count)
                    {
                        clOffsetLine2 = clOffset100[j];
                        if (!clOffsetLine2[0].m_clPoint.IDENT_2D(clVgl))
                        {
                            clVgl = clOffsetLine1[clOffsetLine1.Count - 1].m_clPoint;
                            for (int k = 0; k < clOffsetLine1.Count - 1; k++)
                            {
                                if (clOffsetLine1[k].m_clPoint.IDENT_2D(clVgl))
                                {
                                    clOffsetLine1.RemoveRange(0, k);
                                    clOffsetLine1.Closed = true;
                                    bexi = true;
                                    break;
                                }
                            }
                            j++;
                        }
                        else
                        {
                            for (int k = 1; k < clOffsetLine2.Count; k++)
                            {
                                clOffsetLine1.Add(clOffsetLine2[k]);
                            }
                            clOffset100.Remove(clOffsetLine2);
                            bexi = true;
                            clVgl = clOffsetLine1[clOffsetLine1.Count - 1].m_clPoint;
                            j = i + 1;
                        }
                    }
                    // A piece that joined or closed is written out and removed, so the next piece
                    // moves into index i and i stays; otherwise i advances. The last remaining
                    // piece is never taken as i here and goes out with the leftovers below.
                    if (bexi)
                    {
                        PolyLine3D clOutPoly = new PolyLine3D();
                        for (int k = 0; k < clOffsetLine1.Count; k++)
                        {
                            clOutPoly.Add(clOffsetLine1[k].m_clPoint);
                        }
                        clPolyOffset.Add(clOutPoly);
                        clOutPoly.CheckClosed();
                        // A Closed flag set in the chaining loop carries over when CheckClosed has
                        // not already closed the output.
                        if (clOffsetLine1.Closed && !clOutPoly.Closed) clOutPoly.Closed = true;
                        clOffset100.Remove(clOffsetLine1);
                    }
                    else ++i;
                }
            }
            // die verbliebenen '0'-Iterat eintüddeln, derer knnen auch mehrere sein, die miteinander ein geschlossenes Polygon bilden
            // stellt alle Offsetlinien dar, also 'erster' Offsetversuch
            if (clOffset1.Count > 0)
            {
                // Any leftover piece that starts at the end of a branch that lost at a fork is
                // discarded as well.
                for (int i = 0; i < clOffset1.Count; i++)
                {
                    clOffsetLine1 = clOffset1[i];
                    Point3D clVgl = clOffsetLine1[clOffsetLine1.Count - 1].m_clPoint;
                    int j = 0;
                    while (j < clOffset100.Count)
                    {
                        clOffsetLine2 = clOffset100[j];
                        if (!clOffsetLine2[0].m_clPoint.IDENT_2D(clVgl))
                        {
                            ++j;
                            continue;
                        }
                        clOffset100.Remove(clOffsetLine2);
                    }
                }
            }
            if (clOffset100.Count > 0)
            {
                // The remaining pieces are written out unchanged as separate polylines, without
                // CheckClosed.
                for (int i = 0; i < clOffset100.Count; i++)
                {
                    clOffsetLine1 = clOffset100[i];
                    PolyLine3D clOutPoly = new PolyLine3D();
                    for (int j = 0; j < clOffsetLine1.Count; j++)
                    {
                        clOutPoly.Add(clOffsetLine1[j].m_clPoint);
                    }
                    clPolyOffset.Add(clOutPoly);
                }
            }
            // Restores the caller's direction and reverses each result so that it runs the same
            // way as the source.
            if (!bLinks)
            {
                clPolyPkt.Invers();
                for (int i = 0; i < clPolyOffset.Count; i++) clPolyOffset[i].Invers();
            }
            // The vertical distance is added only after all intersection and distance tests, which
            // therefore ran on the unshifted heights.
            if (dVertDist != 0.0)
            {
                for (int k = 0; k < clPolyOffset.Count; k++)
                {
                    for (int i = 0; i < clPolyOffset[k].Count; i++) clPolyOffset[k][i].Z += dVertDist;
                }
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// Same offset without the temporary polyline output; it returns true whatever the inner
        /// call returns.
        /// </summary>
        static public bool Poly3D_Offset_EX(vdDocument clVdDocument, PolyLine3D clPolyPkt, out
            List<PolyLine3D> clPolyOffset, double dHorizDist, double dVertDist, bool bLinks)
        {
            bool bRet = false;
            PolyLine3D clPolyAkt = new PolyLine3D(); 
            bRet = Poly3D_Offset_EX(clVdDocument, clPolyPkt, out clPolyOffset, out clPolyAkt, dHorizDist, dVertDist, bLinks);
            bRet = true;
            return bRet;
        }

    } // end of class CL_aldenorVDRAW
}
