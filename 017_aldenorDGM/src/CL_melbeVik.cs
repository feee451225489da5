/*
 * Keeps an elevation grid large enough for the area being worked on and walks three parallel point
 * lists (Li, Mi, Re) to find a run of points relative to that grid surface.
 * DynDGM_CheckRangeOfGrid enlarges m_dDynDGM_Grid when a requested rectangle leaves its bounds. It
 * fills the new border cells through InterpolPktHoehe and copies the old cells into place.
 * DynDGM_FindStartOfSequence_UsingGrid then sets m_nDynDGM_Start and status 1, and
 * DynDGM_FindEndOfSequence_UsingGrid, which begins at m_nDynDGM_Start + 1, sets m_nDynDGM_End,
 * m_dDynDGM_GlobalDirection and status 2. Both search methods write grid heights into the Z of
 * list points and may insert or remove list entries, so the three lists must stay the same length
 * and index-aligned.
 */
using aldenor.GEO;
using System.Windows.Forms;

namespace aldenor.DGM
{
    public partial class CL_melbeVik
    {
        #region aus aldenorDynDGM.cs
        /// <summary>
        /// Überprüft ob bei den gegeben Parametern im aktuellen Grid genug vorhanden ist
        /// Wenn nicht dann wird ein neues erzeugt.
        /// </summary>
        /// <param name="dRXmin">X-Wert Minimum</param>
        /// <param name="dRXmax">X-Wert Maximum</param>
        /// <param name="dHYmin">Y-Wert Minimum</param>
        /// <param name="dHYmax">Y-Wert Maximum</param>
        /// <param name="nAddAdditionalItems">versahen der Grid-Kante</param>
        private bool DynDGM_CheckRangeOfGrid(double dRXmin, double dRXmax, double dHYmin, double dHYmax, int nAddAdditionalItems)
        {
            // check range at first, to find out whether the current grid is useable and/or whether a new grid has to be generated

            if (dRXmin >= m_dDynDGM_Grid.Point_BottomLeft.X && dRXmax <= m_dDynDGM_Grid.Point_TopRight.X && dHYmin >= m_dDynDGM_Grid.Point_BottomLeft.Y && dHYmax <= m_dDynDGM_Grid.Point_TopRight.Y)
                return true;

            // else ... new grid has to be generated ...
            int nAdd_RX_Left = 0;
            // These counts stay 0 for any side the request does not exceed. The band loops below
            // test them, and the copy step uses the left and lower counts as the offset of the old
            // cells in the new grid.
            int nAdd_HY_Lower = 0;
            int nAdd_RX_Right = 0;
            int nAdd_HY_Upper = 0;

            int t;
            // Work starts from the current corners; only p_ul and p_or are moved outward, and
            // m_dDynDGM_Grid itself is replaced only once the new grid has been built and filled.
            Point3D p_ul = new Point3D(m_dDynDGM_Grid.Point_BottomLeft);
            Point3D p_or = new Point3D(m_dDynDGM_Grid.Point_TopRight);

            // The new grid takes over step sizes, rotation, Einfallen, null value, Z scale and
            // offset and the axis flags. Because the corners are moved by whole steps, its cells
            // line up with the old ones, and old values can be copied across without resampling.
            aldenorGridNetExtended dGrid = new aldenorGridNetExtended();
            dGrid.Step_RX = m_dDynDGM_Grid.Step_RX;
            dGrid.Step_HY = m_dDynDGM_Grid.Step_HY;
            dGrid.Rotation = m_dDynDGM_Grid.Rotation;
            dGrid.Einfallen = m_dDynDGM_Grid.Einfallen;
            dGrid.NullValue = m_dDynDGM_Grid.NullValue;
            dGrid.ScaleZ = m_dDynDGM_Grid.ScaleZ;
            dGrid.OffsetZ = m_dDynDGM_Grid.OffsetZ;
            dGrid.YReversed = m_dDynDGM_Grid.YReversed;
            dGrid.With_Z_Extension = m_dDynDGM_Grid.With_Z_Extension;

            if (dRXmin < m_dDynDGM_Grid.Point_BottomLeft.X)
            {
                double dDist = m_dDynDGM_Grid.Point_BottomLeft.X - dRXmin;
                // Whole steps needed to cover the overhang, plus one so the truncation never
                // leaves it short, plus the caller's margin. With the left edge at 100.0, dRXmin
                // 97.5, Step_RX 1.0 and nAddAdditionalItems 2, dDist is 2.5, (int)2.5 is 2, so 5
                // columns are added and p_ul.X moves to 95.0.
                nAdd_RX_Left = (int)(dDist / dGrid.Step_RX) + 1 + nAddAdditionalItems;
                p_ul.X -= nAdd_RX_Left * dGrid.Step_RX;
            }
            // Same rule for the lower edge in Y; each side is handled on its own, so only the
            // exceeded sides grow.
            if (dHYmin < m_dDynDGM_Grid.Point_BottomLeft.Y)
            {
                double dDist = m_dDynDGM_Grid.Point_BottomLeft.Y - dHYmin;
                nAdd_HY_Lower = (int)(dDist / dGrid.Step_HY) + 1 + nAddAdditionalItems;
                p_ul.Y -= nAdd_HY_Lower * dGrid.Step_HY;
            }
            // Right and upper sides move p_or outward using the same count formula.
            if (dRXmax > m_dDynDGM_Grid.Point_TopRight.X)
            {
                double dDist = dRXmax - m_dDynDGM_Grid.Point_TopRight.X;
                nAdd_RX_Right = (int)(dDist / dGrid.Step_RX) + 1 + nAddAdditionalItems;
                p_or.X += nAdd_RX_Right * dGrid.Step_RX;
            }
            if (dHYmax > m_dDynDGM_Grid.Point_TopRight.Y)
            {
                double dDist = dHYmax - m_dDynDGM_Grid.Point_TopRight.Y;
                nAdd_HY_Upper = (int)(dDist / dGrid.Step_HY) + 1 + nAddAdditionalItems;
                p_or.Y += nAdd_HY_Upper * dGrid.Step_HY;
            }
            // create a new grid (with its point arrangement ...)
            try
            {
                // Corners are set before ElementeErmitteln, then both the ValueZ and Data layers
                // are cleared. Any exception here returns false and leaves m_dDynDGM_Grid as it
                // was.
                dGrid.Set_PointUL(p_ul);
                dGrid.Set_PointOR(p_or);
                dGrid.ElementeErmitteln();
                dGrid.Clear_ValueZ();
                dGrid.ClearData();
            }
            catch { return false; }

            #region Grid new construction using the point transfer calculation
            // t is passed by ref to every InterpolPktHoehe call across all four bands, so whatever
            // InterpolPktHoehe leaves in it for one cell carries over to the next; it starts at
            // -1.
            t = -1;
            Point3D hp = new Point3D();
            // Left band: the first nAdd_RX_Left columns over the full height, which takes in the
            // lower-left and upper-left corner blocks. Each cell gets its coordinates from
            // PunktKoordinaten and a height from InterpolPktHoehe; where that fails, both layers
            // get NullValue and Defined false.
            if (nAdd_RX_Left > 0)
            {
                for (int x = 0; x < nAdd_RX_Left; x++)
                {
                    for (int y = 0; y < dGrid.Count_HY; y++)
                    {
                        dGrid.PunktKoordinaten(hp, x, y);
                        if (InterpolPktHoehe(hp, ref t))
                        {
                            dGrid.ValueZ[x][y].Value = hp.Z;
                            dGrid.ValueZ[x][y].Defined = true;

                            dGrid.Data[x][y].Value = hp.Z;
                            dGrid.Data[x][y].Defined = true;
                        }
                        else
                        {
                            dGrid.ValueZ[x][y].Value = dGrid.NullValue;
                            dGrid.ValueZ[x][y].Defined = false;

                            dGrid.Data[x][y].Value = dGrid.NullValue;
                            dGrid.Data[x][y].Defined = false;
                        }
                    }
                }
            }
            // Right band: the last nAdd_RX_Right columns over the full height, covering the
            // right-hand corner blocks as well.
            if (nAdd_RX_Right > 0)
            {
                for (int x = dGrid.Count_RX - nAdd_RX_Right; x < dGrid.Count_RX; x++)
                {
                    for (int y = 0; y < dGrid.Count_HY; y++)
                    {
                        dGrid.PunktKoordinaten(hp, x, y);
                        if (InterpolPktHoehe(hp, ref t))
                        {
                            dGrid.ValueZ[x][y].Value = hp.Z;
                            dGrid.ValueZ[x][y].Defined = true;

                            dGrid.Data[x][y].Value = hp.Z;
                            dGrid.Data[x][y].Defined = true;
                        }
                        else
                        {
                            dGrid.ValueZ[x][y].Value = dGrid.NullValue;
                            dGrid.ValueZ[x][y].Defined = false;

                            dGrid.Data[x][y].Value = dGrid.NullValue;
                            dGrid.Data[x][y].Defined = false;
                        }
                    }
                }
            }
            // Lower band: only the columns that lie over the old grid, offset by nAdd_RX_Left,
            // because the corner cells were already filled by the left and right bands. For
            // example, left 5 and an old Count_RX of 20 give columns 5 to 24.
            if (nAdd_HY_Lower > 0)
            {
                for (int x = nAdd_RX_Left; x < nAdd_RX_Left + m_dDynDGM_Grid.Count_RX; x++)
                {
                    for (int y = 0; y < nAdd_HY_Lower; y++)
                    {
                        dGrid.PunktKoordinaten(hp, x, y);
                        if (InterpolPktHoehe(hp, ref t))
                        {
                            dGrid.ValueZ[x][y].Value = hp.Z;
                            dGrid.ValueZ[x][y].Defined = true;

                            dGrid.Data[x][y].Value = hp.Z;
                            dGrid.Data[x][y].Defined = true;
                        }
                        else
                        {
                            dGrid.ValueZ[x][y].Value = dGrid.NullValue;
                            dGrid.ValueZ[x][y].Defined = false;

                            dGrid.Data[x][y].Value = dGrid.NullValue;
                            dGrid.Data[x][y].Defined = false;
                        }
                    }
                }
            }
            // Upper band: the same middle columns, over the last nAdd_HY_Upper rows.
            if (nAdd_HY_Upper > 0)
            {
                for (int x = nAdd_RX_Left; x < nAdd_RX_Left + m_dDynDGM_Grid.Count_RX; x++)
                {
                    for (int y = dGrid.Count_HY - nAdd_HY_Upper; y < dGrid.Count_HY; y++)
                    {
                        dGrid.PunktKoordinaten(hp, x, y);
                        if (InterpolPktHoehe(hp, ref t))
                        {
                            dGrid.ValueZ[x][y].Value = hp.Z;
                            dGrid.ValueZ[x][y].Defined = true;

                            dGrid.Data[x][y].Value = hp.Z;
                            dGrid.Data[x][y].Defined = true;
                        }
                        else
                        {
                            dGrid.ValueZ[x][y].Value = dGrid.NullValue;
                            dGrid.ValueZ[x][y].Defined = false;

                            dGrid.Data[x][y].Value = dGrid.NullValue;
                            dGrid.Data[x][y].Defined = false;
                        }
                    }
                }
            }
            #endregion

            #region Grid new construction by copying usable part of the existing grid
            // Every old cell keeps its position on the ground, shifted by the cells added on the
            // left and bottom. For example, old [0][0] with left 5 and lower 3 lands in [5][3].
            // This fills exactly the block the four bands left out.
            for (int x = 0; x < m_dDynDGM_Grid.Count_RX; x++)
            {
                for (int y = 0; y < m_dDynDGM_Grid.Count_HY; y++)
                {
                    dGrid.ValueZ[x + nAdd_RX_Left][y + nAdd_HY_Lower] = m_dDynDGM_Grid.ValueZ[x][y];
                    dGrid.Data[x + nAdd_RX_Left][y + nAdd_HY_Lower] = m_dDynDGM_Grid.Data[x][y];
                }
            }
            #endregion

            // override grid by the extended grid
            m_dDynDGM_Grid = null;
            // Later range checks compare against the wider bounds of the extended grid, and the
            // copied cells keep their old values.
            m_dDynDGM_Grid = dGrid;
            return true;
        }
        /// <summary>
        /// find sequence of well aligned points (Achse) within the grid
        /// </summary>
        private bool DynDGM_FindStartOfSequence_UsingGrid()
        {
            double dHoehe_Li, dHoehe_Mi, dHoehe_Re;
            bool bAbove_Li, bAbove_Mi, bAbove_Re;

            // Only indices 0 to nTotal - 2 are tested, so a start always leaves at least one later
            // point for DynDGM_FindEndOfSequence_UsingGrid. Mi and Re are indexed with the same x
            // and need at least as many entries as Li.
            int nTotal = m_vclDynDGM_Pkt_Li.Count;

            // Both indices are reset, so a failed search leaves m_nDynDGM_Start at -1, which the
            // check after the loop relies on.
            m_nDynDGM_Start = -1;
            m_nDynDGM_End = -1;

            for (int x = 0; x < nTotal - 1; x++)
            {
                bAbove_Li = m_dDynDGM_Grid.PunktUnterhalbVomRaster_Data(m_vclDynDGM_Pkt_Li[x], out dHoehe_Li);
                bAbove_Mi = m_dDynDGM_Grid.PunktUnterhalbVomRaster_Data(m_vclDynDGM_Pkt_Mi[x], out dHoehe_Mi);
                bAbove_Re = m_dDynDGM_Grid.PunktUnterhalbVomRaster_Data(m_vclDynDGM_Pkt_Re[x], out dHoehe_Re);

                // Indices where all three lines test false are skipped; the first index where any
                // line tests true decides the start.
                if (!bAbove_Li && !bAbove_Mi && !bAbove_Re)
                    continue;

                if (x == 0)   // avoid issues when going back in for getting points below the surface
                {
                    // At index 0 there is no earlier point to step back to. The lines testing
                    // false there get the height returned by the test, and the start is 0.
                    if (!bAbove_Li) m_vclDynDGM_Pkt_Li[x].Z = dHoehe_Li;
                    if (!bAbove_Mi) m_vclDynDGM_Pkt_Mi[x].Z = dHoehe_Mi;
                    if (!bAbove_Re) m_vclDynDGM_Pkt_Re[x].Z = dHoehe_Re;
                    m_nDynDGM_Start = x;
                }
                else
                {
                    // Otherwise the start moves back one index, and the previous three points,
                    // which all tested false, are placed on the grid surface with
                    // Interpoliere_Data. A NaN from any of them returns false before
                    // m_nDynDGM_Start is set, leaving it at -1; heights already written for
                    // earlier lines stay.
                    double dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Li[x - 1]);
                    if (double.IsNaN(dHelp)) return false; else m_vclDynDGM_Pkt_Li[x - 1].Z = dHelp;
                    dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Mi[x - 1]);
                    if (double.IsNaN(dHelp)) return false; else m_vclDynDGM_Pkt_Mi[x - 1].Z = dHelp;
                    dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Re[x - 1]);
                    if (double.IsNaN(dHelp)) return false; else m_vclDynDGM_Pkt_Re[x - 1].Z = dHelp;

                    m_nDynDGM_Start = x - 1;
                }

                break;
            }
            if (m_nDynDGM_Start < 0)
            {
                // remove a possible sequence without a valid height in the grid ...
                if (m_vclDynDGM_Pkt_Li.Count > 2)
                {
                    // When no index qualifies, the first entry of every list is dropped as long as
                    // more than two remain, so the next call starts one point further on. The
                    // method still returns false.
                    m_vclDynDGM_Pkt_Li.RemoveAt(0);
                    m_vclDynDGM_Pkt_Mi.RemoveAt(0);
                    m_vclDynDGM_Pkt_Re.RemoveAt(0);
                }
                return false;
            }

            // Status 1 marks that a start exists; the end search begins at m_nDynDGM_Start + 1.
            m_nDynDGM_Status = 1;
            return true;
        }
        /// <summary>
        /// find end of sequence of well aligned points (Achse)
        /// </summary>
        private bool DynDGM_FindEndOfSequence_UsingGrid(bool bDrawPoints)
        {
            double dHoehe_Li, dHoehe_Mi, dHoehe_Re;
            bool bAbove_Li, bAbove_Mi, bAbove_Re;
            // nTotal is read once. The only insertion into the lists is followed at once by break,
            // so the stale count is never used after it.
            int nTotal = m_vclDynDGM_Pkt_Li.Count;

            Point3D pHelp_1 = new Point3D();    // used in CalcIntersection - Segment3D and Plane
            Point3D pHelp_L = new Point3D();    // to avoid new declararions
            Point3D pHelp_R = new Point3D();    // to avoid new declararions

            m_nDynDGM_End = -1;
            // Reset here so that any failed return leaves the direction at 0.0.
            m_dDynDGM_GlobalDirection = 0.0;    // direction for sequence (for using the first sequence member)

            // Scanning starts right after the start index and uses the "or on" variant of the grid
            // test; indices where all three lines test true are skipped.
            for (int x = m_nDynDGM_Start + 1; x < nTotal; x++)
            {
                bAbove_Li = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Li[x], out dHoehe_Li);
                bAbove_Mi = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Mi[x], out dHoehe_Mi);
                bAbove_Re = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Re[x], out dHoehe_Re);

                if (bAbove_Li && bAbove_Mi && bAbove_Re)
                    continue;

                // All three lines test false at x, so this is the end. The test is repeated on the
                // previous three points to find which lines cross the surface between x - 1 and x.
                if (!(bAbove_Li | bAbove_Mi | bAbove_Re))       // boolean or
                {
                    #region found a position for all three points
                    // test prove the previous points ...
                    bAbove_Li = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Li[x - 1], out dHoehe_Li);
                    bAbove_Mi = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Mi[x - 1], out dHoehe_Mi);
                    bAbove_Re = m_dDynDGM_Grid.PunktUnterhalbVomOderAufRaster_Data(m_vclDynDGM_Pkt_Re[x - 1], out dHoehe_Re);

                    #region insert copy of each point array
                    // Each list gets a copy of point x inserted at x. The original moves to x + 1
                    // and stays in the list for the next search, while the copy at x can be moved
                    // onto the surface. With 10 points and x = 6, the lists grow to 11 and the old
                    // point 6 becomes 7.
                    m_vclDynDGM_Pkt_Li.Insert(x, new Point3D(m_vclDynDGM_Pkt_Li[x]));
                    m_vclDynDGM_Pkt_Mi.Insert(x, new Point3D(m_vclDynDGM_Pkt_Mi[x]));
                    m_vclDynDGM_Pkt_Re.Insert(x, new Point3D(m_vclDynDGM_Pkt_Re[x]));
                    #endregion

                    // intersect the polygon line with the grid surface
                    if (bAbove_Li)
                    {
                        // For each line whose previous point tested true, the copy at x is moved
                        // to where the segment from x - 1 to x meets the grid surface. If no
                        // intersection is found, the copy keeps the original coordinates.
                        if (m_dDynDGM_Grid.Get_IntersectionPoint_Data(m_vclDynDGM_Pkt_Li[x - 1], m_vclDynDGM_Pkt_Li[x], out pHelp_1))
                            m_vclDynDGM_Pkt_Li[x].Set(pHelp_1);
                    }

                    if (bAbove_Mi)
                    {
                        if (m_dDynDGM_Grid.Get_IntersectionPoint_Data(m_vclDynDGM_Pkt_Mi[x - 1], m_vclDynDGM_Pkt_Mi[x], out pHelp_1))
                            m_vclDynDGM_Pkt_Mi[x].Set(pHelp_1);
                    }

                    if (bAbove_Re)
                    {
                        if (m_dDynDGM_Grid.Get_IntersectionPoint_Data(m_vclDynDGM_Pkt_Re[x - 1], m_vclDynDGM_Pkt_Re[x], out pHelp_1))
                            m_vclDynDGM_Pkt_Re[x].Set(pHelp_1);
                    }

                    // m_nDynDGM_End is set only here, so it is at least m_nDynDGM_Start + 1.
                    m_nDynDGM_End = x;

                    break;
                    #endregion
                }

                // Where only some of the three lines are at or below the surface, those points are
                // moved onto the surface and the search goes on. If Interpoliere_Data returns NaN
                // here, the method fails with m_nDynDGM_End still at -1.
                if (!bAbove_Li) { double dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Li[x]); if (double.IsNaN(dHelp)) return false; m_vclDynDGM_Pkt_Li[x].Z = dHelp; }
                if (!bAbove_Mi) { double dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Mi[x]); if (double.IsNaN(dHelp)) return false; m_vclDynDGM_Pkt_Mi[x].Z = dHelp; }
                if (!bAbove_Re) { double dHelp = m_dDynDGM_Grid.Interpoliere_Data(m_vclDynDGM_Pkt_Re[x]); if (double.IsNaN(dHelp)) return false; m_vclDynDGM_Pkt_Re[x].Z = dHelp; }
            }
            #region periphere DGMInterpolation incl. grid extension ...
            // Reaching the end of the lists without an all-false index leaves m_nDynDGM_End at -1,
            // and the method fails with the direction still 0.0.
            if (m_nDynDGM_End < 0) return false;

            // return an error when there was only one possible point found (no Achse)
            if (m_nDynDGM_End == m_nDynDGM_Start)
            {
                m_vclDynDGM_Pkt_Li.RemoveRange(0, m_nDynDGM_Start + 1);
                m_vclDynDGM_Pkt_Mi.RemoveRange(0, m_nDynDGM_Start + 1);
                m_vclDynDGM_Pkt_Re.RemoveRange(0, m_nDynDGM_Start + 1);
                m_nDynDGM_Start = -1;
                m_nDynDGM_End = -1;
                m_nDynDGM_Status = -1;
                return false;
            }
            #endregion

            // Points are drawn before the trimming below, so the drawn range can be wider than the
            // final start and end.
            if (bDrawPoints) iDynDGM_DrawPointsOfActSequence(m_nDynDGM_Start, m_nDynDGM_End);
            // The overall direction runs from the Mi point at the start to the Mi point at the
            // end; the first and last segments of all three lines are judged against it.
            m_dDynDGM_GlobalDirection = m_vclDynDGM_Pkt_Mi[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Mi[m_nDynDGM_End]);

            #region Sort out the first one of a sequence if the second was valid
            // Trimming only applies to runs of more than two points; for example, start 3 and end
            // 7 give five points. While the first segment of any line deviates from the overall
            // direction by more than 100.0 (MinAbsDiffWinkel of the two angles), the start moves
            // forward one index and the angles are recomputed for the new first segment.
            if (m_nDynDGM_End - m_nDynDGM_Start + 1 > 2)
            {
                double dDir_Li = m_vclDynDGM_Pkt_Li[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Li[m_nDynDGM_Start + 1]);
                double dErrorA_Li = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Li);  // Abweichung für nachfolgende Punktauswahl

                double dDir_Mi = m_vclDynDGM_Pkt_Mi[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Mi[m_nDynDGM_Start + 1]);
                double dErrorA_Mi = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Mi);  // Abweichung für nachfolgende Punktauswahl

                double dDir_Re = m_vclDynDGM_Pkt_Re[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Re[m_nDynDGM_Start + 1]);
                double dErrorA_Re = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Re);  // Abweichung für nachfolgende Punktauswahl

                // 100.0 gon deviation is ok to sort out the first points ...
                while ((dErrorA_Li > 100.0 || dErrorA_Mi > 100.0 || dErrorA_Re > 100.0) && m_nDynDGM_Start < (m_nDynDGM_End - 1))
                {
                    // The loop stops with the start at end - 1 at the latest, so at least two
                    // points remain.
                    m_nDynDGM_Start++;
                    dDir_Li = m_vclDynDGM_Pkt_Li[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Li[m_nDynDGM_Start + 1]);
                    dErrorA_Li = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Li);  // Abweichung für nachfolgende Punktauswahl

                    dDir_Mi = m_vclDynDGM_Pkt_Mi[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Mi[m_nDynDGM_Start + 1]);
                    dErrorA_Mi = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Mi);  // Abweichung für nachfolgende Punktauswahl

                    dDir_Re = m_vclDynDGM_Pkt_Re[m_nDynDGM_Start].Richtungswinkel(m_vclDynDGM_Pkt_Re[m_nDynDGM_Start + 1]);
                    dErrorA_Re = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Re);  // Abweichung für nachfolgende Punktauswahl
                }
            }
            #endregion
            #region Sort out the last one of a sequence if the second was valid
            // Same rule from the other side: the last segment is tested, and the end moves back
            // while any line deviates by more than 100.0, again keeping at least two points. The
            // size check is repeated because trimming at the start may already have shrunk the run
            // to two points.
            if (m_nDynDGM_End - m_nDynDGM_Start + 1 > 2)
            {
                double dDir_Li = m_vclDynDGM_Pkt_Li[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Li[m_nDynDGM_End]);
                double dErrorE_Li = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Li);  // Abweichung für nachfolgende Punktauswahl

                double dDir_Mi = m_vclDynDGM_Pkt_Mi[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Mi[m_nDynDGM_End]);
                double dErrorE_Mi = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Mi);  // Abweichung für nachfolgende Punktauswahl

                double dDir_Re = m_vclDynDGM_Pkt_Re[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Re[m_nDynDGM_End]);
                double dErrorE_Re = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Re);  // Abweichung für nachfolgende Punktauswahl

                // 100.0 gon deviation is ok to sort out the last points ...
                while ((dErrorE_Li > 100.0 || dErrorE_Mi > 100.0 || dErrorE_Re > 100.0) && m_nDynDGM_Start < (m_nDynDGM_End - 1))
                {
                    m_nDynDGM_End--;
                    dDir_Li = m_vclDynDGM_Pkt_Li[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Li[m_nDynDGM_End]);
                    dErrorE_Li = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Li);  // Abweichung für nachfolgende Punktauswahl

                    dDir_Mi = m_vclDynDGM_Pkt_Mi[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Mi[m_nDynDGM_End]);
                    dErrorE_Mi = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Mi);  // Abweichung für nachfolgende Punktauswahl

                    dDir_Re = m_vclDynDGM_Pkt_Re[m_nDynDGM_End - 1].Richtungswinkel(m_vclDynDGM_Pkt_Re[m_nDynDGM_End]);
                    dErrorE_Re = aldenorGeo.MinAbsDiffWinkel(m_dDynDGM_GlobalDirection, dDir_Re);  // Abweichung für nachfolgende Punktauswahl
                }
            }
            #endregion

            // Status 2 marks a complete run between m_nDynDGM_Start and m_nDynDGM_End; the points
            // trimmed off remain in the lists.
            m_nDynDGM_Status = 2;
            return true;
        }
        #endregion
    }
}
