/*
 * Stores an ordered list of 3D points as a polyline, with a closed flag, a snapping distance, and
 * an output colour and layer, and offers measurement, cleanup, densification, thinning,
 * intersection and distance queries on it. Several members first normalise the list in place:
 * Area, Area3DPlane, PunkteGeneralisieren, the thinning methods and InsertPointsOfNiveau call
 * CheckClosed or Check. Those calls drop trailing points equal to the first point and set the
 * closed flag, so even reading Area can change Count. The closed flag then decides whether the
 * segment from the last point back to the first takes part in lengths, distances, densification
 * and thinning. Angles are handled in a 400-per-turn system, in which 200 is a straight
 * continuation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using aldenor.TG;
using aldenor.GEO.aldenorTools;

namespace aldenor.GEO
{
    [Serializable()]
    public class PolyLine3D : List<Point3D>
    {
        /// <summary>
        /// Set by CheckClosed when a trailing point repeats the first one. When true, the closing
        /// segment from the last point to the first is counted without that point being stored
        /// twice.
        /// </summary>
        internal bool m_bClosed; //Polyline geschlossen?
        /// <summary>
        /// Distance in the XY plane below which Append skips a new point as equal to the current
        /// last point. At the default 0.0 no point is ever skipped, because a distance is never
        /// below zero.
        /// </summary>
        internal double m_dEpsGenau; //wert auf den zwei Punkte gleich gesetzt werden sollen
        /// <summary>
        /// Colour and layer are carried by the copy constructor and read by PolyLine3D_X but take
        /// no part in any geometry here. 7 and "0" are the defaults whenever nothing is copied.
        /// </summary>
        internal int m_nFarbe; //wird nur bei der Ausgabe verwendet
        internal string m_szLayer; //wird nur bei der Ausgabe verwendet

        public PolyLine3D()
        {
            m_bClosed = false;
            m_dEpsGenau = 0.0;
            m_nFarbe = 7;
            m_szLayer = "0";
        }
        public PolyLine3D(double dEps)
        {
            m_bClosed = false;
            m_dEpsGenau = dEps;
            m_nFarbe = 7;
            m_szLayer = "0";
        }
        /// <summary>
        /// Copies the settings and builds a new Point3D for each point, so editing the copy's
        /// points leaves the source untouched. A null source yields an empty polyline with the
        /// default settings.
        /// </summary>
        public PolyLine3D(PolyLine3D clPolyline)
        {
            if (clPolyline == null)
            {
                m_bClosed = false;
                m_dEpsGenau = 0.0;
                m_nFarbe = 7;
                m_szLayer = "0";
            }
            else
            {
                m_bClosed = clPolyline.m_bClosed;
                m_dEpsGenau = clPolyline.m_dEpsGenau;
                m_nFarbe = clPolyline.m_nFarbe;
                m_szLayer = clPolyline.m_szLayer;
                for (int i = 0; i < clPolyline.Count; i++)
                    Add(new Point3D(clPolyline[i]));
            }
        }
        /// <summary>
        /// Empties the list and resets all four settings to the parameterless-constructor values,
        /// including the snapping distance.
        /// </summary>
        public void Initialize()
        {
            Clear();
            m_bClosed = false;
            m_dEpsGenau = 0.0;
            m_nFarbe = 7;
            m_szLayer = "0";
        }

        public bool Closed
        {
            get
            {
                return m_bClosed;
            }
            set
            {
                m_bClosed = value;
            }
        }

        /// <summary>
        /// Removes each point that IDENT_3D finds equal to its predecessor; i only advances when
        /// nothing was removed, so A,A,B,B,B,C becomes A,B,C. The first and last points are not
        /// compared with each other, and with fewer than two points only the closed flag is
        /// cleared.
        /// </summary>
        public void ClearIdentPoints()
        {
            if (Count < 2)
            {
                m_bClosed = false;
                return;
            }
            for (int i = 0; i < Count - 1; )
            {
                if (this[i].IDENT_3D(this[i + 1]))
                    RemoveAt(i + 1);
                else i++;
            }
        }
        /// <summary>
        /// Same pass as ClearIdentPoints but compared with IDENT_2D, so neighbours differing only
        /// in Z are merged and the first of them is kept.
        /// </summary>
        public void ClearIdentPoints_2D()
        {
            if (Count < 2)
            {
                m_bClosed = false;
                return;
            }
            for (int i = 0; i < Count - 1; )
            {
                if (this[i].IDENT_2D(this[i + 1]))
                    RemoveAt(i + 1);
                else i++;
            }
        }
        /// <summary>
        /// Variant that hands an explicit tolerance to IDENT_2D.
        /// </summary>
        public void ClearIdentPoints_2D(double dEpsilon)
        {
            if (Count < 2)
            {
                m_bClosed = false;
                return;
            }
            for (int i = 0; i < Count - 1; )
            {
                if (this[i].IDENT_2D(this[i + 1], dEpsilon))
                    RemoveAt(i + 1);
                else i++;
            }
        }
        /// <summary>
        /// Rounds every stored point in place through Point3D.Round.
        /// </summary>
        public void RoundPoints(int nDecimals)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Round(nDecimals);
            }
        }
        /// <summary>
        /// Signed shoelace area in the XY plane, summing (x_i - x_next)(y_i + y_next) over all
        /// edges including the one back to the first point. For the unit square
        /// (0,0),(1,0),(1,1),(0,1) the only nonzero term is (1-0)(1+1)=2, giving 1, so
        /// counter-clockwise order is positive and clockwise order negative. CheckClosed runs
        /// first, and fewer than three points give 0.
        /// </summary>
        public double Area
        {
            get
            {
                int i;
                double dArea = 0.0;

                CheckClosed();
                if (Count < 3) return dArea;

                //für jedes Teilstück Trapezfläche berechnen
                for (i = 0; i < Count; i++)
                {
                    // The last vertex pairs with index 0, so the polygon is treated as closed
                    // whatever the flag says.
                    int nPktIndex = (i >= Count - 1) ? 0 : i + 1;   //wenn letztes Element -> 1.Element
                    //Trapezflaeche aus Koordinaten berechnen
                    dArea += (this[i].X - this[nPktIndex].X) * (this[i].Y + this[nPktIndex].Y);
                }
                dArea *= 0.5;
                return dArea;
            }
        }
        /// <summary>
        /// Area of a polygon in 3D: the Kreuzprodukt of each vertex with its successor (wrapping to
        /// the first) is summed into normale. That sum is projected onto the vector
        /// Normaleneinheitsvektor returns for the first three points, and half of its absolute
        /// value is returned. As with Area, CheckClosed may shorten the list first, and fewer than
        /// three points give 0.
        /// </summary>
        public double Area3DPlane
        {
            get
            {
                int i;
                double dArea;		//Flächeninhalt
                Point3D normale = new Point3D();		//Normale
                Point3D kplist;		//Kreuzprodukt

                dArea = 0.0;
                CheckClosed();
                if (Count < 3) return dArea;

                //für jedes Teilstück Trapezfläche berechnen
                for (i = 0; i < Count; i++)
                {
                    int nPktIndex = (i >= Count - 1) ? 0 : i + 1;   //wenn letztes Element -> 1.Element				
                    kplist = this[i].Kreuzprodukt(this[nPktIndex]);	// Kreuzprodukt
                    normale.Add(kplist);								// Summe dder Kreuzprodukte
                }
                dArea = normale.Skalarprodukt(Point3D.Normaleneinheitsvektor(this[0], this[1], this[2]));	// Skalarprodukt	
                dArea *= 0.5;
                return Math.Abs(dArea);
            }
        }
        /// <summary>
        /// Sum of XY segment lengths from the first point to the last, plus the closing segment
        /// when the flag is set and there are more than two points. An empty list gives 0, because
        /// Length2D(0, -1) runs no step.
        /// </summary>
        public double Length2D()
        {
            double dLength = Length2D(0, Count - 1);
            if (m_bClosed && Count > 2)
                dLength += this[Count - 1].Distance2D(this[0]);

            return dLength;
        }
        /// <summary>
        /// Clamps the range to existing points and sums the XY lengths of the segments starting at
        /// nStartPkt up to nEndPkt-1. On five points, Length2D(1, 3) is |P1P2|+|P2P3|, and a start
        /// at or beyond the end returns 0.
        /// </summary>
        public double Length2D(int nStart, int nEnd)
        {
            int nStartPkt = nStart < 0 ? 0 : nStart;
            int nEndPkt = nEnd > Count - 1 ? Count - 1 : nEnd;
            double dLength = 0.0;

            for (int i = nStartPkt; i < nEndPkt; i++)
            {
                dLength += this[i].Distance2D(this[i + 1]);
            }
            return dLength;
        }

        /// <summary>
        /// Same as Length2D() but with 3D distances, so height differences add to the length.
        /// </summary>
        public double Length3D()
        {
            double dLength = Length3D(0, Count - 1);
            if (m_bClosed && Count > 2)
                dLength += this[Count - 1].Distance3D(this[0]);

            return dLength;
        }
        /// <summary>
        /// 3D counterpart of Length2D(int, int) with the same clamping.
        /// </summary>
        public double Length3D(int nStart, int nEnd)
        {
            int nStartPkt = nStart < 0 ? 0 : nStart;
            int nEndPkt = nEnd > Count - 1 ? Count - 1 : nEnd;
            double dLength = 0.0;

            for (int i = nStartPkt; i < nEndPkt; i++)
            {
                dLength += this[i].Distance3D(this[i + 1]);
            }
            return dLength;
        }

        /// <summary>
        /// Runs ClearIdentPoints and then CheckClosed and returns the closed flag. A list A,B,B,C,A
        /// ends as A,B,C with Closed true.
        /// </summary>
        public bool Check()
        {
            ClearIdentPoints();
            return CheckClosed();
        }
        /// <summary>
        /// 2D variant, in which both duplicates and closure are judged by IDENT_2D.
        /// </summary>
        public bool Check_2D()
        {
            ClearIdentPoints_2D();
            return CheckClosed_2D();
        }
        /// <summary>
        /// With fewer than three points the flag is cleared. Otherwise trailing points equal to the
        /// first under IDENT_3D are removed one after another and the flag is set, so A,B,C,A,A
        /// becomes A,B,C. When the last point differs from the first, the flag keeps its previous
        /// value, so a polyline marked closed through the Closed setter stays closed.
        /// </summary>
        public bool CheckClosed()
        {
            if (Count < 3)
            {
                m_bClosed = false;
                return m_bClosed;
            }
            Point3D clStart = this[0];
            Point3D clEnd = this[Count - 1];
            // Count > 1 stops the first point itself from being removed when all points equal it.
            while (Count > 1 && clStart.IDENT_3D(clEnd))
            {
                RemoveAt(Count - 1);
                m_bClosed = true;
                clEnd = this[Count - 1];
            }
            return m_bClosed;
        }
        /// <summary>
        /// Same as CheckClosed but using IDENT_2D, so a last point directly above or below the
        /// first counts as closing.
        /// </summary>
        public bool CheckClosed_2D()
        {
            if (Count < 3)
            {
                m_bClosed = false;
                return m_bClosed;
            }
            Point3D clStart = this[0];
            Point3D clEnd = this[Count - 1];
            while (Count > 1 && clStart.IDENT_2D(clEnd))
            {
                RemoveAt(Count - 1);
                m_bClosed = true;
                clEnd = this[Count - 1];
            }
            return m_bClosed;
        }

        /// <summary>
        /// Component-wise minimum of X, Y and Z over all points, returned in a new Point3D; the
        /// corner need not be one of the points. An empty list returns a Point3D from the
        /// parameterless constructor.
        /// </summary>
        public Point3D MinBoundingPoint
        {
            get
            {
                Point3D minPoint = new Point3D();
                if (Count < 1) return minPoint;
                minPoint.Set(this[0]);
                for (int i = 1; i < Count; i++)
                {
                    minPoint.X = Math.Min(minPoint.X, this[i].X);
                    minPoint.Y = Math.Min(minPoint.Y, this[i].Y);
                    minPoint.Z = Math.Min(minPoint.Z, this[i].Z);
                }
                return minPoint;
            }
        }
        /// <summary>
        /// Component-wise maximum counterpart of MinBoundingPoint.
        /// </summary>
        public Point3D MaxBoundingPoint
        {
            get
            {
                Point3D maxPoint = new Point3D();
                if (Count < 1) return maxPoint;
                maxPoint.Set(this[0]);
                for (int i = 1; i < Count; i++)
                {
                    maxPoint.X = Math.Max(maxPoint.X, this[i].X);
                    maxPoint.Y = Math.Max(maxPoint.Y, this[i].Y);
                    maxPoint.Z = Math.Max(maxPoint.Z, this[i].Z);
                }
                return maxPoint;
            }
        }
        /// <summary>
        /// Reverses the point order in place, which flips the sign of Area; the closed flag is left
        /// as it is.
        /// </summary>
        public void Invers()
        {
            Reverse();
        }
        public void SetLayer(string szLayer)
        {
            m_szLayer = szLayer;
        }
        public void SetColor(int nColor)
        {
            m_nFarbe = nColor;
        }
        /// <summary>
        /// Adds a copy of Pkt unless the list already has a point and Pkt lies closer than
        /// m_dEpsGenau to the last one in XY; the result is true in both cases. Because a copy is
        /// stored, the caller may reuse Pkt, as AppendKreisbogen does.
        /// </summary>
        public bool Append(Point3D Pkt)
        {
            if (Count > 0 &&
            Pkt.Distance2D(this[Count - 1]) < m_dEpsGenau)
                return true;

            Add(new Point3D(Pkt));
            return true;
        }
        /// <summary>
        /// Appends copies of clPoly2's points in order, each checked against the current last
        /// point, so a run of near points is thinned against whichever point was last kept. Neither
        /// polyline's closed flag changes, and the result is always true.
        /// </summary>
        public bool Append(PolyLine3D clPoly2)
        {
            int i;

            for (i = 0; i < clPoly2.Count; i++)
            {
                if (Count > 0
                    && clPoly2[i].Distance2D(this[Count - 1]) < m_dEpsGenau)
                {

                }
                else
                    Add(new Point3D(clPoly2[i]));
            }
            return true;
        }
        /// <summary>
        /// Appends both endpoints in stored order through Append(Point3D), so either one is skipped
        /// when it lies within m_dEpsGenau of the current end.
        /// </summary>
        public bool Append(LINE_2D Line)
        {
            if (!Append(Line.p1)) return false;
            if (!Append(Line.p2)) return false;
            return true;
        }
        /// <summary>
        /// Swaps the endpoints of Line in place, changing the caller's object, so that p1 is the
        /// one nearer in XY to the current last point. Equal distances or an empty list leave Line
        /// unchanged.
        /// </summary>
        public void Align_forAppend(LINE_2D Line)
        {
            if (Count < 1) return;
            if (Line.p1.Distance2D(this[Count - 1]) > Line.p2.Distance2D(this[Count - 1]))
            {
                Point3D Pnt = new Point3D(Line.p1);
                Line.p1.Set(Line.p2);
                Line.p2.Set(Pnt);
            }
        }
        /// <summary>
        /// Appends the nearer endpoint first without changing Line. On an empty list p1 goes first;
        /// on equal distances p2 goes first, because the comparison is strict.
        /// </summary>
        public bool Append_CheckDist(LINE_2D Line)
        {
            //append intern
            if (Count < 1 || Line.p1.Distance2D(this[Count - 1])
                < Line.p2.Distance2D(this[Count - 1]))
            {
                if (!Append(Line.p1)) return false;
                if (!Append(Line.p2)) return false;
            }
            else
            {
                if (!Append(Line.p2)) return false;
                if (!Append(Line.p1)) return false;
            }
            return true;
        }
        /// <summary>
        /// Appends arc points about MidPkt at height MidPkt.Z, from dWkl1 in steps of dStepWkl
        /// while below dWkl2, then always the exact end point at dWkl2. X takes the sine and Y the
        /// cosine of the angle divided by aldenorGeo.Rho, so angle 0 lies in the +Y direction from
        /// the centre. Points pass through Append, so points closer than m_dEpsGenau drop out.
        /// dStepWkl must be positive for the loop to end.
        /// </summary>
        public bool AppendKreisbogen(Point3D MidPkt, double dRadius, double dWkl1, double dWkl2, double dStepWkl)
        {
            Point3D Pnt = new Point3D();
            double dWkl = dWkl1;
            double dValue;

            //ggf. Wertebereich verkleinern
            if (dWkl > dWkl2) dWkl -= 400.0;

            while (dWkl < dWkl2)
            {
                dValue = dWkl / aldenorGeo.Rho;
                Pnt.Z = MidPkt.Z;
                Pnt.X = MidPkt.X + dRadius * Math.Sin(dValue);
                Pnt.Y = MidPkt.Y + dRadius * Math.Cos(dValue);
                if (!Append(Pnt)) return false;
                dWkl += dStepWkl;
            }
            dValue = dWkl2 / aldenorGeo.Rho;
            Pnt.Z = MidPkt.Z;
            Pnt.X = MidPkt.X + dRadius * Math.Sin(dValue);
            Pnt.Y = MidPkt.Y + dRadius * Math.Cos(dValue);
            if (!Append(Pnt)) return false;
            return true;
        }

        /// <summary>
        /// Tests the segments in order, copying each one's XY into Schnitt, and returns the index
        /// of the first for which CLgtcTG.intersect_ls_where succeeds with by equal to 0. PktCut
        /// then holds the cut with the Z of the segment start. Hits reporting another by value do
        /// not stop the search. The closing segment of a closed polyline is not tested, and no
        /// match gives -1.
        /// </summary>
        public int Intersect2D(LINE_2D Line, Point3D PktCut)
        {
            LINE_2D Schnitt = new LINE_2D();
            int by;
            int i;

            for (i = 0; i < Count - 1; i++)
            {
                Schnitt.p1.X = this[i].X;
                Schnitt.p1.Y = this[i].Y;
                Schnitt.p2.X = this[i + 1].X;
                Schnitt.p2.Y = this[i + 1].Y;

                if (CLgtcTG.intersect_ls_where(Schnitt, Line, PktCut, out by))
                {
                    PktCut.Z = this[i].Z;
                    if (by == 0) return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// Same search limited to the segments from nStartSeg to nEndSeg-1 after clamping the
        /// bounds into the list. For nStart 2 and nEnd 5, the segments starting at points 2, 3 and
        /// 4 are tested; the index comes back as a long.
        /// </summary>
        public long IntersectLineSeg2D(LINE_2D Line, int nStart, int nEnd, Point3D PktCut)
        {
            int nStartSeg = nStart < 0 ? 0 : nStart;
            int nEndSeg = nEnd > Count - 1 ? Count - 1 : nEnd;
            LINE_2D Schnitt = new LINE_2D();
            int by;
            int i;

            for (i = nStartSeg; i < nEndSeg; i++)
            {
                Schnitt.p1.X = this[i].X;
                Schnitt.p1.Y = this[i].Y;
                Schnitt.p2.X = this[i + 1].X;
                Schnitt.p2.Y = this[i + 1].Y;

                if (CLgtcTG.intersect_ls_where(Schnitt, Line, PktCut, out by))
                {
                    PktCut.Z = this[i].Z;
                    if (by == 0) return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// Like IntersectLineSeg2D, but a cut on the first or last segment of the range is passed
        /// over when it matches an endpoint of Line under IDENT_3D, and the search goes on. Cuts at
        /// Line's ends on inner segments of the range are still returned.
        /// </summary>
        public int IntersectLineSeg2D_EX(LINE_2D Line,
                        int nStart, int nEnd, Point3D PktCut)
        {
            int nStartSeg = nStart < 0 ? 0 : nStart;
            int nEndSeg = nEnd > Count - 1 ? Count - 1 : nEnd;
            LINE_2D Schnitt = new LINE_2D();
            int by;
            int i;

            for (i = nStartSeg; i < nEndSeg; i++)
            {
                Schnitt.p1.X = this[i].X;
                Schnitt.p1.Y = this[i].Y;
                Schnitt.p2.X = this[i + 1].X;
                Schnitt.p2.Y = this[i + 1].Y;

                if (CLgtcTG.intersect_ls_where(Schnitt, Line, PktCut, out by))
                {
                    PktCut.Z = this[i].Z;
                    if (by == 0)
                    {
                        if (i == nStartSeg &&
                            (PktCut.IDENT_3D(Line.p1) ||
                            PktCut.IDENT_3D(Line.p2))) continue;

                        if (i == nEndSeg - 1 &&
                            (PktCut.IDENT_3D(Line.p1) ||
                            PktCut.IDENT_3D(Line.p2))) continue;
                        return i;
                    }
                }
            }

            return -1;
        }
        /// <summary>
        /// Every pass of the loop tests the same segment from lIndexSeg to lIndexSeg+1, so the
        /// result is either lIndexSeg or -1. lIndexSeg+1 must be a valid index, and a list with
        /// fewer than two points returns -1 without testing.
        /// </summary>
        public int IntersectLineSeg2D(LINE_2D Line, int lIndexSeg, Point3D PktCut)
        {
            LINE_2D Schnitt = new LINE_2D();
            int by;
            int i;

            for (i = 0; i < Count - 1; i++)
            {
                Schnitt.p1.X = this[lIndexSeg].X;
                Schnitt.p1.Y = this[lIndexSeg].Y;
                Schnitt.p2.X = this[lIndexSeg + 1].X;
                Schnitt.p2.Y = this[lIndexSeg + 1].Y;

                if (CLgtcTG.intersect_ls_where(Schnitt, Line, PktCut, out by))
                {
                    PktCut.Z = this[lIndexSeg].Z;
                    if (by == 0) return lIndexSeg;
                }
            }

            return -1;
        }
        /// <summary>
        /// Intersects pKreis with segment lIndexSeg through CLgtcTG.intcircleln_ls and looks only
        /// at the first result, Pnt1. It is accepted only when its distance from the segment start,
        /// divided by the segment length, lies strictly between dEps and 1 - dEps. With dEps 0.01
        /// on a segment of length 10, a cut 5 from the start (0.5) is returned, while one 0.05 from
        /// the start (0.005) gives -1. A zero-length segment also gives -1, and PktCut is only
        /// written on success.
        /// </summary>
        public int IntersectCircleLineSeg(CIRCLE_2D pKreis, int lIndexSeg, Point3D PktCut, double dEps)
        {
            int num;
            Point3D Pnt1 = new Point3D(), Pnt2 = new Point3D();
            double dEpsRel = 1.0 - dEps;

            if (CLgtcTG.intcircleln_ls(pKreis, this[lIndexSeg], this[lIndexSeg + 1], Pnt1, Pnt2, out num))
            {
                if (num > 0)
                {
                    double dDistAnf = this[lIndexSeg].Distance2D(Pnt1);
                    double dLaenge = this[lIndexSeg].Distance2D(this[lIndexSeg + 1]);
                    if (dLaenge == 0.0) return -1;
                    double dRel = dDistAnf / dLaenge;
                    if (dRel > dEps && dRel < dEpsRel)
                    {
                        Pnt1.Z = this[lIndexSeg].Z;
                        PktCut.Set(Pnt1);
                        return lIndexSeg;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Same test over all segments in order, returning the first accepted index. The closing
        /// segment of a closed polyline is not included, and a zero-length segment with a reported
        /// cut ends the search with -1.
        /// </summary>
        public int IntersectCircle(CIRCLE_2D pKreis, Point3D PktCut, double dEps)
        {
            int num;
            Point3D Pnt1 = new Point3D(), Pnt2 = new Point3D();
            double dEpsRel = 1.0 - dEps;

            for (int i = 0; i < Count - 1; i++)
            {
                if (CLgtcTG.intcircleln_ls(pKreis, this[i], this[i + 1], Pnt1, Pnt2, out num))
                {
                    if (num > 0)
                    {
                        double dDistAnf = this[i].Distance2D(Pnt1);
                        double dLaenge = this[i].Distance2D(this[i + 1]);
                        if (dLaenge == 0.0) return -1;
                        double dRel = dDistAnf / dLaenge;
                        if (dRel > dEps && dRel < dEpsRel)
                        {
                            Pnt1.Z = this[i].Z;
                            PktCut.Set(Pnt1);
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns copies of the points in a new array, with a copy of the first point added at the
        /// end when bClose is true, so three points with bClose give four entries. nAnzPkt is set
        /// from Count and bClose even when an empty list returns null.
        /// </summary>
        public Point3D[] CreatePktVector(out int nAnzPkt, bool bClose)
        {
            Point3D[] Pkt = null;
            nAnzPkt = Count + (bClose ? 1 : 0);

            if (Count == 0) return Pkt;
            Pkt = new Point3D[nAnzPkt];
            if (Pkt == null) return Pkt;
            for (int i = 0; i < Count; i++)
                Pkt[i] = new Point3D(this[i]);
            if (bClose) Pkt[nAnzPkt - 1] = new Point3D(this[0]);

            return Pkt;
        }

        /// <summary>
        /// Densifies so that no segment is longer than dMaxStep in 3D, inserting points along each
        /// longer segment. With the closed flag set, the segment from the last point to the first
        /// is densified too, and its points are appended at the end. By default the points sit at
        /// whole multiples of dMaxStep from the segment start, leaving a shorter remainder; with
        /// bAequidistant the segment is split into equal parts instead. dMaxStep must be greater
        /// than zero.
        /// </summary>
        public void PunktVerdichtung(double dMaxStep, bool bAequidistant)
        {
            int anzPoints;
            int index2;
            double dX, dY, dZ, dLength, dTeilstr;
            int index1 = 0;

            // The bound is evaluated on every pass, so it follows Count as points are inserted.
            while (index1 < ((m_bClosed) ? Count : Count - 1))
            {
                index2 = (index1 == Count - 1) ? 0 : index1 + 1;
                dX = this[index2].X - this[index1].X;
                dY = this[index2].Y - this[index1].Y;
                dZ = this[index2].Z - this[index1].Z;
                dLength = Math.Sqrt(dX * dX + dY * dY + dZ * dZ);
                //kann TLS unverdichtet zwischen 2 vorhandene Punkten eingefuegt werden?
                if (dLength <= dMaxStep)
                {
                    ++index1;
                    continue;
                }
                dTeilstr = dMaxStep;
                // Number of inner points: length 10 with step 3 gives 3 (at 3, 6 and 9). Length 9
                // also starts at 3, but the exact-multiple check lowers it to 2 (at 3 and 6), so
                // no new point lands on the segment end.
                anzPoints = (int)(dLength / dMaxStep);
                if (dMaxStep * anzPoints == dLength) --anzPoints;
                // Equal split: length 10 with step 3 becomes 4 parts of 2.5, with points at 2.5, 5
                // and 7.5.
                if (bAequidistant)
                {
                    ++anzPoints;
                    dTeilstr = dLength / anzPoints;
                    --anzPoints;
                }
                //einheitsvektor der Strecke errechnen
                dX /= dLength;    //NORMIEREN
                dY /= dLength;
                dZ /= dLength;
                for (int k = 1; k <= anzPoints; k++)
                {
                    Point3D pnt3d = new Point3D();
                    pnt3d.X = this[index1].X + dX * dTeilstr * k;
                    pnt3d.Y = this[index1].Y + dY * dTeilstr * k;
                    pnt3d.Z = this[index1].Z + dZ * dTeilstr * k;
                    Insert(index1 + k, pnt3d);
                }
                // Jumps over the inserted points to the old end of this segment, so new points are
                // not densified again.
                index1 += anzPoints + 1;
            }
        }
        /// <summary>
        /// After CheckClosed, removes every point within dRadius in 3D of the last kept point, so
        /// each comparison is against a surviving point. With dRadius 1 and points at 0, 0.6, 1.2
        /// and 2.5 along a line, 0.6 goes (0.6 from 0), then 1.2 stays (1.2 from 0), and 2.5 stays.
        /// On a closed polyline the last point is also dropped once if it lies within dRadius of
        /// the first.
        /// </summary>
        public void PunkteGeneralisieren(double dRadius)
        {
            CheckClosed();
            for (int i = 0; i < Count - 1; i++)
                if (this[i].Distance3D(this[i + 1]) <= dRadius)
                {
                    RemoveAt(i + 1);
                    // Steps back so the same point is compared with its new successor.
                    i--;
                }
            if (m_bClosed && this[0].Distance3D(this[Count - 1]) <= dRadius)
                RemoveAt(Count - 1);
        }
        /// <summary>
        /// Removes near-straight vertices one at a time. Each round takes
        /// aldenorGeo.Brechungswinkel at every inner vertex (every vertex when closed) and measures
        /// its deviation from 200. It then removes the single vertex with the smallest deviation
        /// below dMaxWkl. Rounds repeat until no vertex qualifies, so after each removal the angles
        /// are measured against the current neighbours.
        /// </summary>
        public void PunkteAusduennen_2D(double dMaxWkl)
        {
            bool finish;
            double dDeltaWkl = 0.0;

            CheckClosed_2D();
            do
            {
                finish = false;
                Double min_Wkl_diff = 500.0;
                int min_index = -1;
                // Open polyline: triples (i, i+1, i+2) for i up to Count-3, so the two end points
                // are never removed. Closed: Count triples whose last two wrap around; for five
                // points they are (3,4,0) and (4,0,1).
                int anzPts = m_bClosed ? Count : Count - 2;
                int index1, index2;

                for (int i = 0; i < anzPts; i++)
                {
                    index1 = (m_bClosed && i == anzPts - 1) ? 0 : i + 1;
                    index2 = (m_bClosed && index1 == anzPts - 1) ? 0 : index1 + 1;

                    dDeltaWkl = aldenorGeo.Brechungswinkel(this[i], this[index1], this[index2]);
                    dDeltaWkl = Math.Abs(200.0 - dDeltaWkl);

                    if (dDeltaWkl < dMaxWkl)
                    {
                        if (dDeltaWkl < min_Wkl_diff)
                        {
                            min_index = index1;
                            min_Wkl_diff = dDeltaWkl;
                        }
                    }
                }

                if (min_index >= 0)
                {
                    RemoveAt(min_index);
                    finish = true;
                }

            } while (finish);
        }
        /// <summary>
        /// Removes middle points that PunktOnLine finds on the line between their neighbours within
        /// dTolerance, using the same triple indexing as PunkteAusduennen_2D. Unlike that method,
        /// it removes during the pass and updates anzPts at once, so one pass can drop several
        /// points. The loop reruns until a pass removes nothing.
        /// </summary>
        public void PunkteAusduennen_3D(double dTolerance)
        {
            bool finish;

            CheckClosed();
            do
            {
                int anzPts = m_bClosed ? Count : Count - 2;
                finish = false;
                int index1, index2;

                for (int i = 0; i < anzPts; i++)
                {
                    index1 = (m_bClosed && i == anzPts - 1) ? 0 : i + 1;
                    index2 = (m_bClosed && index1 == anzPts - 1) ? 0 : index1 + 1;
                    if (this[index1].PunktOnLine(this[i], this[index2], dTolerance))
                    {
                        RemoveAt(index1);
                        finish = true;
                        anzPts = m_bClosed ? Count : Count - 2;
                    }
                }

            } while (finish);
        }
        /// <summary>
        /// After Check, inserts a point wherever a segment strictly crosses height dNiveau, with
        /// one end below and the other above, using linear interpolation. With ends at Z 10 and 20
        /// and dNiveau 12, teilstr is (12-10)/(20-10) = 0.2, so the new point lies a fifth of the
        /// way along with Z exactly 12. Ends lying exactly on dNiveau get no new point. On a closed
        /// polyline the closing segment is included and its point is appended at the end. The
        /// result is always true.
        /// </summary>
        public bool InsertPointsOfNiveau(double dNiveau)
        {
            Check();

            int index1, index2;
            double xtr, ytr, ztr, teilstr;
            int anzPts = Closed ? Count - 1 : Count - 2;
            index1 = 0;

            while (index1 <= anzPts)
            {
                index2 = (Closed && index1 == anzPts) ? 0 : index1 + 1;
                if ((this[index2].Z < dNiveau &&
                     this[index1].Z > dNiveau) ||
                    (this[index2].Z > dNiveau &&
                     this[index1].Z < dNiveau))
                {
                    xtr = this[index2].X - this[index1].X;
                    ytr = this[index2].Y - this[index1].Y;
                    ztr = this[index2].Z - this[index1].Z;
                    teilstr = (dNiveau - this[index1].Z) / ztr;
                    Point3D clPnt = new Point3D();
                    clPnt.X = this[index1].X + (xtr * teilstr);
                    clPnt.Y = this[index1].Y + (ytr * teilstr);
                    clPnt.Z = dNiveau;

                    // Inserts after the current point and then skips the new point, so the next
                    // test starts at the old far end; anzPts grows by one to keep the bound on the
                    // same final segment.
                    index1++;
                    Insert(index1, clPnt);
                    anzPts = anzPts + 1;
                }
                index1++;
            }
            return true;
        }

        /// <summary>
        /// Walks vertices ind1 with neighbours i and ind2; the modulo only wraps when closed,
        /// because the open count stops at Count-2. Returns the index of the first vertex for which
        /// aldenorGeo.WinkelInIntervall is positive for the direction to clAktPunkt, with 100 and
        /// the vertex angle minus 100 as its other arguments, or -1. The Brechungswinkel is taken
        /// in order i, ind1, ind2; when it is at most 200 it is recomputed with the order turned
        /// round, and bRightOfLine becomes true (otherwise false). When nothing is found,
        /// bRightOfLine keeps the last tested vertex's value.
        /// </summary>
        public int PunktImTotenWinkel(Point3D clAktPunkt, out bool bRightOfLine)
        {
            int index = -1;
            Point3D clPnt2 = null;
            Point3D clPnt1 = null;
            Point3D clPnt0 = null;
            bRightOfLine = true;
            int anzPts = Closed ? Count : Count - 2;
            double dWkl = 0.0, dRichtung = 0.0, dDiffWkl = 0.0;
            for (int i = 0; i < anzPts; i++)
            {
                int ind1 = (i + 1) % Count;
                int ind2 = (i + 2) % Count;
                clPnt2 = this[i];
                clPnt1 = this[ind1];
                clPnt0 = this[ind2];

                dWkl = aldenorGeo.Brechungswinkel(clPnt2, clPnt1, clPnt0);
                bRightOfLine = false;
                if (dWkl <= 200.0)
                {
                    clPnt0 = this[i];
                    clPnt1 = this[ind1];
                    clPnt2 = this[ind2];
                    dWkl = aldenorGeo.Brechungswinkel(clPnt2, clPnt1, clPnt0);
                    bRightOfLine = true;
                }
                //Differenzwinkel ermitteln
                dDiffWkl = dWkl - 100.0;
                dWkl = 100.0;
                dRichtung = aldenorGeo.Brechungswinkel(clPnt2, clPnt1, clAktPunkt);
                //Winkel im gueltigen Bereich?
                if (aldenorGeo.WinkelInIntervall(dRichtung, dWkl, dDiffWkl) > 0)
                {
                    index = ind1;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Returns a copy of the vertex found by PunktImTotenWinkel, or null when none is found.
        /// </summary>
        public Point3D PunktImTotenWinkel(Point3D clAktPunkt)
        {
            Point3D pnt = null;
            bool bSide;
            int index = PunktImTotenWinkel(clAktPunkt, out bSide);
            if (index >= 0) pnt = new Point3D(this[index]);
            return pnt;
        }
        /// <summary>
        /// Signed XY distance from Punkt to the nearest foot point on any segment, including the
        /// closing segment when closed. aldenorGeo.LotPntLine2D supplies each foot point, and a
        /// null skips the segment. Only a strictly smaller absolute distance replaces the best, so
        /// the earlier segment wins a tie. clLotPkt2D receives the foot point (created if null) and
        /// nIndexAchsSegment the segment's start index. Without any foot point both are reset and
        /// Double.MaxValue is returned.
        /// </summary>
        public double Distance2D(Point3D Punkt, ref Point3D clLotPkt2D, out int nIndexAchsSegment)
        {
            Point3D pPkt1;
            Point3D pPkt2;
            Point3D pLotPkt;
            int numberOfSegments = m_bClosed ? Count : Count - 1;
            bool FoundSomething = false;
            double dWrkMinDist = Double.MaxValue;
            double dMinDist = Double.MaxValue;
            if (clLotPkt2D == null) clLotPkt2D = new Point3D();
            nIndexAchsSegment = -1;

            for (int i = 0; i < numberOfSegments; i++)
            {
                pPkt1 = this[i];
                pPkt2 = this[i == Count - 1 ? 0 : i + 1];
                pLotPkt = aldenorGeo.LotPntLine2D(Punkt, pPkt1, pPkt2, true);	//errechne Lotpunkt
                if (pLotPkt == null) continue;							//wenn kein Lotpunkt gefunden continue

                double dDist = Punkt.Distance2D(pLotPkt);
                if (Math.Abs(dDist) >= dWrkMinDist) continue;

                double dRWK = aldenorGeo.Richtungswinkel(pPkt1, pPkt2);
                double dRWL = aldenorGeo.Richtungswinkel(pLotPkt, Punkt);
                // The distance stays positive when the direction from the foot point to Punkt lies
                // within 10 of the segment direction plus 100, and becomes negative otherwise,
                // which tells the two sides apart. A segment direction of 350 gives 450, which is
                // brought back to 50.
                double dRWKope = dRWK + 100.0;
                while (dRWKope > 400.0) dRWKope -= 400.0;			//normiere zwischen 0-399.99999
                if (Math.Abs(dRWL - dRWKope) > 10.0)
                {
                    dDist = -dDist;
                }
                clLotPkt2D.Set(pLotPkt);
                dWrkMinDist = Math.Abs(dDist);
                dMinDist = dDist;
                nIndexAchsSegment = i;
                FoundSomething = true;
            } //For
            if (FoundSomething)
                return dMinDist;
            else
            {
                clLotPkt2D.Set(0.0, 0.0, 0.0);
                nIndexAchsSegment = -1;
                return Double.MaxValue;
            }
        }
        /// <summary>
        /// Extended Distance2D. On an open polyline with more than two points, the first and last
        /// segments get bIsClosed false. A foot that LotPntLine2D then reports off the segment is
        /// kept only beyond the free end: before the first point, or after the last. bIsOnPolyLine
        /// reports whether the chosen foot lay on its segment. Afterwards the vertex from
        /// PunktImTotenWinkel replaces the result when no foot was found or the vertex is strictly
        /// nearer; its distance is negative when bRightOfLine is false.
        /// </summary>
        public double Distance2D_EX(Point3D clAktPunkt,
            ref Point3D clLotPkt2D, out int nIndexAchsSegment, out bool bIsOnPolyLine)
        {
            Point3D pPkt1;
            Point3D pPkt2;
            Point3D pLotPkt;
            int numberOfSegments = m_bClosed ? Count : Count - 1;
            bool FoundSomething = false;
            double dWrkMinDist = Double.MaxValue;
            double dMinDist = Double.MaxValue;
            bool bIsClosed = true;
            bool isOnSegment = true;
            bIsOnPolyLine = true;
            if (clLotPkt2D == null) clLotPkt2D = new Point3D();
            nIndexAchsSegment = -1;

            for (int i = 0; i < numberOfSegments; i++)
            {
                pPkt1 = this[i];
                pPkt2 = this[i == Count - 1 ? 0 : i + 1];
                bIsClosed = m_bClosed || (i != 0 && i != Count - 2);
                pLotPkt = aldenorGeo.LotPntLine2D(clAktPunkt, pPkt1, pPkt2, bIsClosed, out isOnSegment);	//errechne Lotpunkt
                if (pLotPkt != null)
                {
                    if (!bIsClosed && !isOnSegment && Count > 2)		//am Anfang oder Ende ist der Lotpunkt nicht auf dem Segment
                    {
                        if (i == 0)
                        {
                            if (pLotPkt.Distance2D(pPkt1) > pLotPkt.Distance2D(pPkt2)) continue;
                        }
                        else
                        {
                            if (pLotPkt.Distance2D(pPkt1) < pLotPkt.Distance2D(pPkt2)) continue;
                        }
                    }

                    double dDist = clAktPunkt.Distance2D(pLotPkt);
                    if (Math.Abs(dDist) >= dWrkMinDist) continue;
                    double dRWK = aldenorGeo.Richtungswinkel(pPkt1, pPkt2);
                    double dRWL = aldenorGeo.Richtungswinkel(pLotPkt, clAktPunkt);
                    double dRWKope = dRWK + 100.0;
                    while (dRWKope > 400.0) dRWKope -= 400.0;			//normiere zwischen 0-399.99999
                    if (Math.Abs(dRWL - dRWKope) > 10.0)
                    {
                        dDist = -dDist;
                    }
                    clLotPkt2D.Set(pLotPkt);
                    dWrkMinDist = Math.Abs(dDist);
                    dMinDist = dDist;
                    nIndexAchsSegment = i;
                    bIsOnPolyLine = isOnSegment;
                    FoundSomething = true;
                }
            } //For

            bool bRight;
            int ind = PunktImTotenWinkel(clAktPunkt, out bRight);
            if (ind >= 0)
            {
                double dDist = clAktPunkt.Distance2D(this[ind]);
                if (!FoundSomething ||
                    (FoundSomething && dDist < dWrkMinDist))
                {
                    clLotPkt2D.Set(this[ind]);
                    FoundSomething = true;
                    nIndexAchsSegment = ind;
                    dMinDist = clAktPunkt.Distance2D(this[ind]);
                    if (!bRight) dMinDist = -dMinDist;
                }
            }

            if (FoundSomething)
                return dMinDist;
            else
            {
                clLotPkt2D.Set(0.0, 0.0, 0.0);
                nIndexAchsSegment = -1;
                return Double.MaxValue;
            }
        }
        /// <summary>
        /// Convenience form that discards the foot point and the segment index.
        /// </summary>
        public double Distance2D(Point3D Punkt)
        {
            int nIndexAchsSegment = -1;
            Point3D clPkt = new Point3D();
            return Distance2D(Punkt, ref clPkt, out nIndexAchsSegment);
        }
        /// <summary>
        /// Same for Distance2D_EX, which also discards bIsOnPolyLine.
        /// </summary>
        public double Distance2D_EX(Point3D Punkt)
        {
            int nIndexAchsSegment = -1;
            bool bIsOnPolyLine = true;
            Point3D clPkt = new Point3D();
            return Distance2D_EX(Punkt, ref clPkt, out nIndexAchsSegment, out bIsOnPolyLine);
        }
    }
}
