/*
 * Offsets a 3D polyline sideways by a horizontal distance and can also shift it in height, in
 * three variants with the same signature and outputs. When bLinks is false, each variant reverses
 * the input first and reverses it back before returning, so the caller's polyline is only turned
 * around for the duration of the call. Besides the offset line, each variant returns a list of
 * edge lines that link original and offset points. V4 and V3 shift every segment on its own into a
 * pair of points, then join neighbouring pairs at the corners by intersecting them. V2 moves each
 * vertex along its corner bisector and then cuts out loops where the offset line crosses itself.
 * All three return true, including for a null input, where both outputs stay empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Actions;

namespace aldenor.VDRAW {
    /// <summary>
    /// Klasse für grafische Funktionen in Vdraw
    /// </summary>
    public partial class CL_aldenorVDRAW {

        #region Polyline-Punkte in X- oder Y- versetzen Versetzen

        /// <summary>
        /// Offsets segment by segment. Where the shifted segments meet normally (mode 0), the
        /// corner gets three points: one pulled back on the incoming segment, the intersection, and
        /// one on the outgoing segment.
        /// </summary>
        internal static bool Poly3D_Versetzen_V4(aldenor.GEO.PolyLine3D clPolyPkt, out aldenor.GEO.PolyLine3D clNewPolyPkt, out List<aldenor.GEO.Line3D> clPktKante, double dStep, double dHorizDist, double dVertDist, bool bLinks) {
            bool result = false;

            clNewPolyPkt = new GEO.PolyLine3D();
            clPktKante = new List<aldenor.GEO.Line3D>();

            if (clPolyPkt == null) return true;
            // The perpendicular below is always taken on the same side of the travel direction, so
            // running the line backwards puts the offset on the other side. The reversal is undone
            // near the end.
            if (!bLinks) clPolyPkt.Invers();

            // Points closer than 1e-7 in plan are merged first, because a zero-length segment has
            // no defined direction angle.
            clPolyPkt.ClearIdentPoints_2D(0.0000001);
            clPolyPkt.CheckClosed();

            GEO.PolyLine3D clNewPts = new GEO.PolyLine3D();

            int iPt1;
            int iPt2;
            int iEnd = 0;
            // A closed line has Count segments, including the one from the last point back to
            // index 0, while an open line has Count - 1. For an open line of 4 points iEnd is 2,
            // which gives the segments 0-1, 1-2 and 2-3.
            if (clPolyPkt.Closed) iEnd = clPolyPkt.Count - 1;
            else iEnd = clPolyPkt.Count - 2;
            double dAlpha;
            GEO.Point3D clPktNew;
            GEO.Line3D clLine;
            TG.LINE_2D clLine1 = new TG.LINE_2D();
            TG.LINE_2D clLine2 = new TG.LINE_2D();
            GEO.Point3D clPktSchnitt = new GEO.Point3D();
            GEO.Point3D clPkt_1 = new GEO.Point3D();
            for (int i = 0; i <= iEnd; i++) {
                iPt1 = i;
                // Only the closing segment of a closed line reaches i == Count - 1, so its end
                // wraps around to point 0.
                if (i == clPolyPkt.Count - 1) iPt2 = 0;
                else iPt2 = i + 1;

                dAlpha = aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[iPt1], clPolyPkt[iPt2]);
                // The direction angle is on a 400-unit circle. Subtracting 100 turns it a quarter
                // circle to get the perpendicular, and the wrap keeps it within 0..400, so 50
                // becomes 350. Dividing by Rho then gives radians for Math.Sin and Math.Cos.
                dAlpha -= 100.0;
                if (dAlpha < 0) dAlpha += 400.0;
                dAlpha /= aldenor.GEO.aldenorGeo.Rho;
                clPktNew = new GEO.Point3D(clPolyPkt[iPt1]);
                // X uses the sine and Y the cosine, so the angle is counted from the Y axis toward
                // X. Both segment ends move by the same vector, which keeps the shifted segment
                // parallel to the original.
                clPktNew.Set(clPolyPkt[iPt1].X + dHorizDist * Math.Sin(dAlpha), clPolyPkt[iPt1].Y + dHorizDist * Math.Cos(dAlpha), clPolyPkt[iPt1].Z);
                // clNewPts gets two points per segment: index 2k is the shifted start and 2k+1 the
                // shifted end of segment k. Neighbouring segments therefore sit at j..j+1 and
                // j+2..j+3.
                clNewPts.Add(clPktNew);
                // The edge list gets one line for the first point and one for each segment end. An
                // open line of n points yields n lines and a closed one n + 1.
                if (i == 0) {
                    clLine = new GEO.Line3D(clPolyPkt[iPt1], clPktNew);
                    clPktKante.Add(clLine);
                }
                clPktNew = new GEO.Point3D(clPolyPkt[iPt2]);
                clPktNew.Set(clPolyPkt[iPt2].X + dHorizDist * Math.Sin(dAlpha), clPolyPkt[iPt2].Y + dHorizDist * Math.Cos(dAlpha), clPolyPkt[iPt2].Z);
                clNewPts.Add(clPktNew);
                clLine = new GEO.Line3D(clPolyPkt[iPt2], clPktNew);
                clPktKante.Add(clLine);
            }

            clLine1 = new TG.LINE_2D();
            clLine2 = new TG.LINE_2D();
            clPktSchnitt = new GEO.Point3D();
            clPkt_1 = new GEO.Point3D();

            // With j stepping by 2 below Count - 3, an open line of 4 points (6 offset points)
            // visits j = 0 and j = 2, its two inner corners. A closed line starts at -2 so that
            // the corner between its last and first segment is also joined.
            int iStart = 0;

            //Das Ende entpricht immer einem ungeraden Polyline-Index. Wenn die Polyline geschlossen ist, entspricht der letzte Eintrag dem ersten
            int iPtsEnd = clNewPts.Count - 3; //-3 Weil zwischen 2 Pkts. aus dem Pkt.Satz immer auch noch ein Zwischenpunkt exestiert!!!

            if (!clPolyPkt.Closed) {
                // An open line starts at the shifted first point, because no corner produces it.
                clNewPolyPkt.Add(new GEO.Point3D(clNewPts[0]));
            } else {
                iStart = -2; //Letzten Sprung wiederholen
            }
            for (int j = iStart; j < iPtsEnd; j += 2) {
                int iPt_start1;
                int iPt_end1;
                int iPt_start2;
                int iPt_end2;
                // j = -2, and any j at or beyond Count - 2, pair the last segment with the first.
                // Here j stays below Count - 3, so only the -2 start takes this branch.
                if (j < 0) {
                    iPt_start1 = clNewPts.Count - 2;
                    iPt_end1 = clNewPts.Count - 1;
                    iPt_start2 = 0;
                    iPt_end2 = 1;
                } else if (j >= clNewPts.Count - 2) {
                    iPt_start1 = clNewPts.Count - 2;
                    iPt_end1 = clNewPts.Count - 1;
                    iPt_start2 = 0;
                    iPt_end2 = 1;
                } else {
                    iPt_start1 = j;
                    iPt_end1 = (j + 1);
                    iPt_start2 = (j + 2);
                    iPt_end2 = (j + 3);
                }
                // The two 2D line objects are reused for every corner; only their end points are
                // overwritten.
                clLine1.p1.Set(clNewPts[iPt_start1]);
                clLine1.p2.Set(clNewPts[iPt_end1]);
                clLine2.p1.Set(clNewPts[iPt_start2]);
                clLine2.p2.Set(clNewPts[iPt_end2]);


                // When the intersection test reports false, the corner adds no point at all.
                if (!aldenor.TG.CLgtcTG.intersect_ls_where(clLine1, clLine2, clPktSchnitt, out int iLineMode)) {
                    continue;
                }
                // The mode from the intersection test decides how the corner is joined. Modes not
                // listed below add nothing.
                switch (iLineMode) {
                    case 0:// Stiummt überein
                        InterpoliereHoehe2(clPktSchnitt, clNewPts[iPt_start1], clNewPts[iPt_end1], clNewPts[iPt_start2], clNewPts[iPt_end2]);

                        // Pull-back point on the incoming segment: s is the distance from its
                        // start to the intersection and L is its length. If s is at most 2 *
                        // dHorizDist, it shrinks to 0.75 s; otherwise dHorizDist is subtracted.
                        // The offset passed on is -(L - s). With L = 10, d = 1, s = 8, s becomes 7
                        // and the offset is -3; with s = 1.5, s becomes 1.125 and the offset is
                        // -8.875.
                        double dDist_Line1 = clNewPts[iPt_start1].Distance2D(clNewPts[iPt_end1]);
                        double dSchnittDistS1 = clNewPts[iPt_start1].Distance2D(clPktSchnitt);
                        if (dSchnittDistS1 - dHorizDist <= dHorizDist) {
                            //wenn Abstand Schnitt-1 minus dHorizDist kleiner gleich B   
                            dSchnittDistS1 *= 0.75;
                        } else {
                            dSchnittDistS1 -= dHorizDist;
                        }
                        //Windung negieren
                        dSchnittDistS1 = -(dDist_Line1 - dSchnittDistS1);

                        // clPkt_1 starts at the shifted end of the incoming segment and gets the
                        // negative offset with the segment start as reference. A copy is added
                        // because clPkt_1 is reused for the outgoing side.
                        clPkt_1.Set(clNewPts[iPt_end1]);
                        clPkt_1.AddOffset3D(clNewPts[iPt_start1], dSchnittDistS1);
                        clNewPolyPkt.Add(new GEO.Point3D(clPkt_1));
                        // clPktSchnitt is overwritten by every intersection test, so it is added
                        // as a copy as well.
                        clNewPolyPkt.Add(new GEO.Point3D(clPktSchnitt));



                        // The same rule is applied on the outgoing segment, measuring from the
                        // intersection to its end. With L = 10, d = 1 and the intersection 2 from
                        // the start, the remaining 8 is over 2 * d, so the offset is -7. With the
                        // intersection 8.5 from the start, the remaining 1.5 gives -1.5 * 0.75 =
                        // -1.125.
                        double dDist_Line2 = clNewPts[iPt_start2].Distance2D(clNewPts[iPt_end2]);
                        double dSchnittDistS2 = clNewPts[iPt_start2].Distance2D(clPktSchnitt);
                        if (dDist_Line2 - dSchnittDistS2 - dHorizDist <= dHorizDist) {
                            //wenn Abstand von P3-P4 - Schnittbistanz bis P4 - B kleiner gleich als B
                            dSchnittDistS2 = -(dDist_Line2 - dSchnittDistS2) * 0.75;
                        } else {
                            dSchnittDistS2 = -(dDist_Line2 - dSchnittDistS2 - dHorizDist);
                        }

                        clPkt_1.Set(clNewPts[iPt_end2]);
                        clPkt_1.AddOffset3D(clNewPts[iPt_start2], dSchnittDistS2);
                        clNewPolyPkt.Add(new GEO.Point3D(clPkt_1));

                        break;
                    // Modes 7 and 8 keep both shifted segment ends and place the intersection
                    // between them.
                    case 7:
                    case 8: // Versetzen überschneiden sich
                        InterpoliereHoehe2(clPktSchnitt, clNewPts[iPt_start1], clNewPts[iPt_end1], clNewPts[iPt_start2], clNewPts[iPt_end2]);
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_end1]));
                        clNewPolyPkt.Add(new GEO.Point3D(clPktSchnitt));
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_start2]));
                        break;
                    // In these modes no intersection point is used; the shifted end of the
                    // incoming segment and the shifted start of the outgoing segment are joined
                    // directly.
                    case 4:
                    case 5: // Alte Segmente überschneiden sich
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_end1]));
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_start2]));
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 6: // Parallel, Identisch, Segmente überlagern Segment
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_end1]));
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_start2]));
                        break;
                }
            }

            // Runs for open lines only. A closed line gets its closing corner from the first
            // pass and is marked closed.
            if (!clPolyPkt.Closed) clNewPolyPkt.Add(new GEO.Point3D(clNewPts[clNewPts.Count - 1])); //Letzten Punkt hinzufügen
            else clNewPolyPkt.Closed = true;
            clNewPolyPkt.CheckClosed();

            // Restores the caller's point order and reverses the result, so it runs in the same
            // direction as the input.
            if (!bLinks) {
                clPolyPkt.Invers();
                clNewPolyPkt.Invers();
            }

            // The height shift touches only the result points; the edge lines keep their original
            // heights.
            if (dVertDist != 0.0) {
                //Vertikales Versetzen
                for (int x = 0; x < clNewPolyPkt.Count; x++) clNewPolyPkt[x].Z += dVertDist;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Same segment-wise offset as V4, except that a normal corner (mode 0) and modes 7 and 8
        /// contribute only the intersection point, which gives a sharp corner.
        /// </summary>
        internal static bool Poly3D_Versetzen_V3(GEO.PolyLine3D clPolyPkt, out GEO.PolyLine3D clNewPolyPkt, out List<aldenor.GEO.Line3D> clPktKante, double dStep, double dHorizDist, double dVertDist, bool bLinks) {
            bool result = false;

            clNewPolyPkt = new GEO.PolyLine3D();
            clPktKante = new List<aldenor.GEO.Line3D>();

            if (clPolyPkt == null) return true;
            if (!bLinks) clPolyPkt.Invers();

            clPolyPkt.ClearIdentPoints_2D(0.0000001);
            clPolyPkt.CheckClosed();

            GEO.PolyLine3D clNewPts = new GEO.PolyLine3D();

            int iPt1;
            int iPt2;
            int iEnd = 0;
            if (clPolyPkt.Closed) iEnd = clPolyPkt.Count - 1;
            else iEnd = clPolyPkt.Count - 2;
            double dAlpha;
            GEO.Point3D clPktNew;
            GEO.Line3D clLine;
            for (int i = 0; i <= iEnd; i++) {
                iPt1 = i;
                if (i == clPolyPkt.Count - 1) iPt2 = 0;
                else iPt2 = i + 1;

                dAlpha = aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[iPt1], clPolyPkt[iPt2]);
                dAlpha -= 100.0;
                if (dAlpha < 0) dAlpha += 400.0;
                dAlpha /= aldenor.GEO.aldenorGeo.Rho;
                clPktNew = new GEO.Point3D(clPolyPkt[iPt1]);
                clPktNew.Set(clPolyPkt[iPt1].X + dHorizDist * Math.Sin(dAlpha), clPolyPkt[iPt1].Y + dHorizDist * Math.Cos(dAlpha), clPolyPkt[iPt1].Z);
                clNewPts.Add(clPktNew);
                if (i == 0) {
                    clLine = new GEO.Line3D(clPolyPkt[iPt1], clPktNew);
                    clPktKante.Add(clLine);
                }
                clPktNew = new GEO.Point3D(clPolyPkt[iPt2]);
                clPktNew.Set(clPolyPkt[iPt2].X + dHorizDist * Math.Sin(dAlpha), clPolyPkt[iPt2].Y + dHorizDist * Math.Cos(dAlpha), clPolyPkt[iPt2].Z);
                clNewPts.Add(clPktNew);
                clLine = new GEO.Line3D(clPolyPkt[iPt2], clPktNew);
                clPktKante.Add(clLine);
            }

            TG.LINE_2D clLine1 = new TG.LINE_2D();
            TG.LINE_2D clLine2 = new TG.LINE_2D();
            GEO.Point3D clPktSchnitt = new GEO.Point3D();

            int iStart = 0;

            //Das Ende entpricht immer einem ungeraden Polyline-Index. Wenn die Polyline geschlossen ist, entspricht der letzte Eintrag dem ersten
            int iPtsEnd = clNewPts.Count - 3; //-3 Weil zwischen 2 Pkts. aus dem Pkt.Satz immer auch noch ein Zwischenpunkt exestiert!!!

            if (!clPolyPkt.Closed) {
                clNewPolyPkt.Add(new GEO.Point3D(clNewPts[0]));
            } else {
                iStart = -2; //Letzten Sprung wiederholen
                // For a closed line the loop also reaches j = Count - 2, which takes the
                // wrap-around branch again. The corner between the last and first segment is
                // therefore computed at both the start and the end of the result.
                iPtsEnd = clNewPts.Count - 1; //vorletzte berechnen
            }
            for (int j = iStart; j < iPtsEnd; j += 2) {
                int iPt_start1;
                int iPt_end1;
                int iPt_start2;
                int iPt_end2;
                if (j < 0) {
                    iPt_start1 = clNewPts.Count - 2;
                    iPt_end1 = clNewPts.Count - 1;
                    iPt_start2 = 0;
                    iPt_end2 = 1;
                } else if (j >= clNewPts.Count - 2) {
                    iPt_start1 = clNewPts.Count - 2;
                    iPt_end1 = clNewPts.Count - 1;
                    iPt_start2 = 0;
                    iPt_end2 = 1;
                } else {
                    iPt_start1 = j;
                    iPt_end1 = (j + 1);
                    iPt_start2 = (j + 2);
                    iPt_end2 = (j + 3);
                }
                clLine1.p1.Set(clNewPts[iPt_start1]);
                clLine1.p2.Set(clNewPts[iPt_end1]);
                clLine2.p1.Set(clNewPts[iPt_start2]);
                clLine2.p2.Set(clNewPts[iPt_end2]);


                // A corner whose test reports false, or whose mode is not listed below, adds no
                // point.
                if (!aldenor.TG.CLgtcTG.intersect_ls_where(clLine1, clLine2, clPktSchnitt, out int iLineMode)) {
                    continue;
                }
                switch (iLineMode) {
                    case 0:// Stiummt überein
                        InterpoliereHoehe2(clPktSchnitt, clNewPts[iPt_start1], clNewPts[iPt_end1], clNewPts[iPt_start2], clNewPts[iPt_end2]);
                        clNewPolyPkt.Add(new GEO.Point3D(clPktSchnitt));
                        break;
                    case 7:
                    case 8: // Versetzen überschneiden sich
                        InterpoliereHoehe2(clPktSchnitt, clNewPts[iPt_start1], clNewPts[iPt_end1], clNewPts[iPt_start2], clNewPts[iPt_end2]);
                        clNewPolyPkt.Add(new GEO.Point3D(clPktSchnitt));
                        break;
                    case 4:
                    case 5: // Alte Segmente überschneiden sich
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_end1]));
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_start2]));
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 6: // Parallel, Identisch, Segmente überlagern Segment
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_end1]));
                        clNewPolyPkt.Add(new GEO.Point3D(clNewPts[iPt_start2]));
                        break;
                }
            }

            if (!clPolyPkt.Closed) {
                clNewPolyPkt.Add(new GEO.Point3D(clNewPts[clNewPts.Count - 1])); //Letzten Punkt hinzufügen
            } else clNewPolyPkt.CheckClosed();

            if (!bLinks) {
                clPolyPkt.Invers();
                clNewPolyPkt.Invers();
            }

            if (dVertDist != 0.0) {
                //Vertikales Versetzen
                for (int x = 0; x < clNewPolyPkt.Count; x++) clNewPolyPkt[x].Z += dVertDist;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Versetzt ein 3D-Polyline
        /// </summary>
        internal static bool Poly3D_Versetzen_V2(GEO.PolyLine3D clPolyPkt, out GEO.PolyLine3D clNewPolyPkt, out List<aldenor.GEO.Line3D> clPktKante, double dStep, double dHorizDist, double dVertDist, bool bLinks) {
            int iVor = 0;
            int iNach = 0;
            bool bFirstPt = false;
            bool bLastPt = false;
            double dAlpha = 0;
            double dBeta = 0;
            double dHoehe = 0;
            double dL;
            GEO.Point3D clPkt = new GEO.Point3D();
            GEO.Point3D clPtNew = new GEO.Point3D();
            GEO.Ebene clEbene = null;
            clPktKante = new List<aldenor.GEO.Line3D>();
            clNewPolyPkt = new GEO.PolyLine3D();

            if (clPolyPkt == null) return true;
            if (!bLinks) clPolyPkt.Invers();
            if (dStep > 0.0) clPolyPkt.PunktVerdichtung(dStep, true);

            clPolyPkt.ClearIdentPoints_2D(0.0000001);
            clPolyPkt.CheckClosed();

            //Erstmal einfach die Versetzten Punkte errechnen
            for (int i = 0; i < clPolyPkt.Count; i++) {
                // Only an open line has end vertices with a single neighbour. In a closed line
                // every vertex, index 0 included, is treated as a corner with wrapped neighbours.
                bFirstPt = (!clPolyPkt.Closed && i == 0);
                bLastPt = (!clPolyPkt.Closed && i == clPolyPkt.Count - 1);

                dL = dHorizDist;
                clEbene = null;

                if (bFirstPt) {
                    //Erster Punkt, Winkel ist zum nächsten Punkt
                    iNach = i + 1;
                    // End vertices take the adjacent segment's direction turned back by 100, as in
                    // V3 and V4, so they shift perpendicular by exactly dHorizDist.
                    dAlpha = aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[iNach]);
                    dAlpha -= 100.0;
                    if (dAlpha < 0) dAlpha += 400.0;
                } else if (bLastPt) {
                    //Letzter Punkt, Winkel ist vom vorherigen Punkt
                    iVor = (i - 1);
                    dAlpha = aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[iVor], clPolyPkt[i]);
                    dAlpha -= 100.0;
                    if (dAlpha < 0) dAlpha += 400.0;
                } else {
                    //Normaler Punkt
                    iVor = (i == 0) ? clPolyPkt.Count - 1 : i - 1;
                    iNach = (i == clPolyPkt.Count - 1) ? 0 : i + 1;

                    // The directions to both neighbours are rounded to 5 decimals, and the next
                    // one is raised by 400 when it is smaller, so their mean is measured the same
                    // way around. For example, 350 and 50 become 350 and 450, whose mean of 400 is
                    // the same direction as 0.
                    double dBetaVor = Math.Round(aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[iVor]), 5);
                    double dBetaNach = Math.Round(aldenor.GEO.aldenorGeo.Richtungswinkel(clPolyPkt[i], clPolyPkt[iNach]), 5);
                    if (dBetaNach < dBetaVor) dBetaNach += 400.0;

                    dAlpha = (dBetaVor + dBetaNach) * 0.5;

                    // Half the break angle sets the mitre length dL = dHorizDist / sin(half
                    // angle). A half angle of 100 gives sin 1 and dL = dHorizDist; a half angle of
                    // 50 gives dL of about 1.414 dHorizDist.
                    dBeta = aldenor.GEO.aldenorGeo.Brechungswinkel(clPolyPkt[iVor], clPolyPkt[i], clPolyPkt[iNach]);
                    dBeta *= 0.5;
                    dL = dHorizDist / Math.Sin(dBeta / aldenor.GEO.aldenorGeo.Rho);
                    // If the half angle is more than 1 unit away from 100 and the vertex lies more
                    // than 0.001 off the line through its neighbours, a plane through the three
                    // points supplies the new Z. Otherwise the vertex height is kept.
                    if (Math.Abs(dBeta - 100.0) > 1.0) {
                        if (!clPolyPkt[i].PunktOnLine(clPolyPkt[iVor], clPolyPkt[iNach], 0.001)) clEbene = new GEO.Ebene(clPolyPkt[iVor], clPolyPkt[i], clPolyPkt[iNach]);
                    }
                }

                dAlpha /= aldenor.GEO.aldenorGeo.Rho;
                clPkt.Set(clPolyPkt[i]);
                // Same sine-for-X, cosine-for-Y convention as in V3 and V4, applied to the mitred
                // length dL.
                clPtNew.Set(clPkt.X + dL * Math.Sin(dAlpha), clPkt.Y + dL * Math.Cos(dAlpha), clPkt.Z);

                if (clEbene != null) {
                    dHoehe = clEbene.Height(clPtNew);
                    clPtNew.Z = dHoehe;
                }

                GEO.Line3D clPktKnt = new GEO.Line3D(clPkt, clPtNew);
                clPktKante.Add(clPktKnt);
            }

            TG.LINE_2D clL1 = new TG.LINE_2D();
            TG.LINE_2D clL2 = new TG.LINE_2D();
            GEO.Point3D clPktSchnitt = new GEO.Point3D();

            // The result is seeded with Pkt1 of the first two edge lines. Every later point is
            // appended only after its new segment has been checked against the result built so
            // far.
            clNewPolyPkt.Append(new GEO.Point3D(clPktKante[0].Pkt1));
            clNewPolyPkt.Append(new GEO.Point3D(clPktKante[1].Pkt1));

            for (int i = 2; i < clPktKante.Count; i++) {
                iVor = (i - 1);

                // Each new segment is tested against every result segment except the last one,
                // which ends at the new segment's start point.
                for (int x = 0; x < clNewPolyPkt.Count - 2; x++) {
                    clL1.p1.Set(clNewPolyPkt[x]);
                    clL1.p2.Set(clNewPolyPkt[x + 1]);
                    clL2.p1.Set(clPktKante[iVor].Pkt1);
                    clL2.p2.Set(clPktKante[i].Pkt1);

                    if (!aldenor.TG.CLgtcTG.intersect_ls_where(clL1, clL2, clPktSchnitt, out int iMode)) continue;

                    switch (iMode) {
                        case 0:// Stiummt überein
                            // On a crossing in mode 0, Interpoliere_Z is applied with the crossed
                            // segment's ends. The crossing then replaces that segment's end, and
                            // everything after it is dropped, which removes the loop. For example,
                            // a result A B C D crossed on A-B at S becomes A S, and then the new
                            // point is appended. The shrunken Count also ends the x loop, so only
                            // the first crossing found is cut.
                            clPktSchnitt.Interpoliere_Z(clNewPolyPkt[x], clNewPolyPkt[x + 1]);

                            //Neuen Knoten im Versetzen-Polygon einfügen und dahinter alle anderen Löschen
                            clNewPolyPkt[x + 1].Set(clPktSchnitt); //Den alten knoten im Polyline mit dem Schnittpunkt überschreiben
                            //...und alle weiteren Punkte löschen
                            while (clNewPolyPkt.Count > x + 2) {
                                clNewPolyPkt.RemoveAt(clNewPolyPkt.Count - 1);
                            }
                            break;
                    }
                }
                clNewPolyPkt.Append(new GEO.Point3D(clPktKante[i].Pkt1));
            }

            // The closure flag is taken from the input, not derived from the result points.
            clNewPolyPkt.Closed = clPolyPkt.Closed;


            //Versatz in Z:
            for (int i = 0; i < clPktKante.Count; i++) clPktKante[i].Pkt1.Z += dVertDist;
            // The result points are copies made with new Point3D, so raising them here is separate
            // from raising the edge lines above.
            for (int i = 0; i < clNewPolyPkt.Count; i++) clNewPolyPkt[i].Z += dVertDist;

            // The result is put back in input order with Reverse here, whereas V3 and V4 use
            // Invers.
            if (!bLinks) {
                clPolyPkt.Invers();
                clNewPolyPkt.Reverse();
            }

            return true;
        }
        #endregion
    }
}
