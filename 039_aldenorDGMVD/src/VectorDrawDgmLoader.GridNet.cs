/*
 * Turns a DGM grid net into VectorDraw geometry: height arrays sampled at the grid nodes or
 * averaged per cell, solid-filled closed polylines per cell, an outline rectangle, and polyface
 * meshes whose vertices are laid out row by row. Heights come either from InterpolPktHoehe, with
 * an nNextPoint value passed by ref and kept across the calls of one method, or from data arrays
 * the caller supplies. The drawing methods make sure their layer exists with AddNewLayer, build
 * entities against m_clVdDocument, pass them to AddToActiveLayoutEntities and finish with Redraw.
 * Several of them drive MeterProgress between start and stop. Action_CreateGrid sets up a grid
 * from the R/H extents, lets the user edit it in a dialog and draws it with DrawGridNet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Render;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;



namespace aldenor.DGM_VD
{
    /// <summary>
    /// Methoden zur Verarbeitung und Visualisierung der DGM-Daten in VDRAW/DotNet
    /// </summary>
    #region VectorDrawDgmLoader
    public partial class VectorDrawDgmLoader:DgmBase
    {
        #region Methoden

        #region Umloges

        #region GetMidPointDataArray (aldenorGridNet)

        /// <summary>
        /// Returns one value per cell: the mean of the interpolated heights at the cell's four
        /// corner nodes, stored at the index of its lower-left node.
        /// </summary>
        public double[,] GetMidPointDataArray(aldenorGridNet clGridNet)
        // CDL 6.2 Berechne den Datenarray, der die Mittelwert der 4 Eckwerte jedes Rechtecks enthält
        //
        {
            // One point object is reused for every corner. PunktKoordinaten overwrites its
            // coordinates before each InterpolPktHoehe call.
            Point3D m_Point3D = new Point3D();
            // The array has one slot per node, but the loops stop one short in each direction. The
            // last column (i = Count_RX-1) and the last row therefore keep the default 0.0.
            double[,] vdData = new double[clGridNet.Count_RX, clGridNet.Count_HY];
            // Starts at -1 and is passed by ref to every InterpolPktHoehe call in this method, so
            // whatever the callee stores there carries over to the next corner.
            int nNextPoint = -1;

            for (int j = 0; j < clGridNet.Count_HY - 1; j++)
            {
                for (int i = 0; i < clGridNet.Count_RX - 1; i++)
                {
                    double dMittelwert = 0.0;

                    clGridNet.PunktKoordinaten(m_Point3D, i, j);
                    // When interpolation fails, the grid's NullValue replaces Z and is averaged
                    // like a real height. A single missing corner therefore pulls the cell mean
                    // towards NullValue.
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    dMittelwert = dMittelwert + m_Point3D.Z;

                    clGridNet.PunktKoordinaten(m_Point3D, i + 1, j);
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    dMittelwert = dMittelwert + m_Point3D.Z;

                    clGridNet.PunktKoordinaten(m_Point3D, i, j + 1);
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    dMittelwert = dMittelwert + m_Point3D.Z;

                    clGridNet.PunktKoordinaten(m_Point3D, i + 1, j + 1);
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    dMittelwert = dMittelwert + m_Point3D.Z;

                    // Example: corners 10, 12, 14 and 16 give (10+12+14+16)/4 = 13.
                    dMittelwert = dMittelwert / 4.0;
                    vdData[i, j] = dMittelwert;

                }
            }
            return vdData;
        }

        #endregion

        #region GetPointDataArray (aldenorGridNet)

        /// <summary>
        /// Returns the interpolated height of every node (i, j) over the full Count_RX by Count_HY
        /// range. Nodes whose interpolation fails get NullValue.
        /// </summary>
        public double[,] GetPointDataArray(aldenorGridNet clGridNet)
        // CDL 6.3 Berechne den Datenarray, der die Höhenwerte der Gitterpunkte enthält
        //
        {
            Point3D m_Point3D = new Point3D();
            double[,] dData = new double[clGridNet.Count_RX, clGridNet.Count_HY];
            // Passed by ref across all node calls, as in GetMidPointDataArray.
            int nNextPoint = -1;

            for (int j = 0; j < clGridNet.Count_HY; j++)
            {
                for (int i = 0; i < clGridNet.Count_RX; i++)
                {

                    clGridNet.PunktKoordinaten(m_Point3D, i, j);
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    dData[i, j] = m_Point3D.Z;
                }
            }
            return dData;
        }

        #endregion

        #region FillGridNet

        /// <summary>
        /// Convenience overload that forwards every argument and passes false for bDrawOrderToBack,
        /// leaving the draw order unchanged.
        /// </summary>
        public void FillGridNet(aldenorGridNet clGridNet, double[,] vdDataMidPoint, double dNiveau,
                                       CL_melbeVik_ColorScale clColorScales, int nSolidFillTransparency, bool bShowBoundary, string strLayerRas)
        {
            FillGridNet( clGridNet,  vdDataMidPoint,  dNiveau,
                                        clColorScales,  nSolidFillTransparency,  bShowBoundary,  strLayerRas, 
                                        false);
        }
        /// <summary>
        /// Draws one closed, solid-hatched polyline per cell, coloured by clColorScales from the
        /// cell's value in vdDataMidPoint. Cells whose value is NaN are skipped. The loops reach
        /// nRX = Count_RX-1 and nRY = Count_HY-1, so vdDataMidPoint must be at least Count_RX by
        /// Count_HY. PunktKoordinaten is then asked for node indices up to Count_RX and Count_HY.
        /// </summary>
        public void FillGridNet(aldenorGridNet clGridNet, double[,] vdDataMidPoint, double dNiveau, 
                                        CL_melbeVik_ColorScale clColorScales, int nSolidFillTransparency, bool bShowBoundary, string strLayerRas,
                                        bool bDrawOrderToBack)
        // das Gitternetz wird als Polygone mit Solidfüllung gezeichnet
        //
        // vdDataMidPoint[,] = Mittelpunktwerte des Gitternetzes
        // dNiveau = die Z-Wert, die eventuell für jedem Knoten gesetzt werden kann

        {
            Point3D clPoint0 = new Point3D();
            Point3D clPoint1 = new Point3D();
            Point3D clPoint2 = new Point3D();
            Point3D clPoint3 = new Point3D();

            int nCount = 0;
            int nCountMax = 0;
            
            double dProgress = 0.0;

            Color clColor=Color.White;

            // The layer is only created when a name is given. The polylines are still looked up
            // with FindName(strLayerRas) further down.
            if (!String.IsNullOrEmpty(strLayerRas))
                VDRAW.CL_aldenorVDRAW.AddNewLayer(strLayerRas ,m_clVdDocument);

            m_clVdDocument.MeterProgress.start("", 100L);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            
            nCount = -1;
            // The progress denominator counts nodes ((HY+1)*(RX+1)), not cells, and nCount starts
            // at -1 and only grows for drawn cells. The bar therefore stays well below 100 %.
            // Example: RX = HY = 2 with all four cells drawn ends at 3*100/9 ≈ 33.3 %.
            nCountMax = (clGridNet.Count_HY + 1) * (clGridNet.Count_RX + 1);

            for (int nRY = 0; nRY < clGridNet.Count_HY; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX; nRX++)
                {
                    // NaN marks a cell that should not be filled; no polyline is created and no
                    // progress is counted for it.
                    if (double.IsNaN(vdDataMidPoint[nRX, nRY]))
                    {
                        // der MittelpunktWert ist ungültig
                        continue;
                    }

                    // Corners are taken in ring order: lower-left, upper-left, upper-right,
                    // lower-right. This gives a non-self-intersecting quadrilateral for the closed
                    // polyline.
                    clGridNet.PunktKoordinaten(clPoint0, nRX, nRY);
                    clGridNet.PunktKoordinaten(clPoint1, nRX, nRY+1);
                    clGridNet.PunktKoordinaten(clPoint2, nRX+1, nRY+1);
                    clGridNet.PunktKoordinaten(clPoint3, nRX+1, nRY);

                    // Passing NaN for dNiveau keeps the grid's own Z. Any other value flattens all
                    // four corners to that level.
                    if (!double.IsNaN(dNiveau))
                    {
                        clPoint0.Z = dNiveau;
                        clPoint1.Z = dNiveau;
                        clPoint2.Z = dNiveau;
                        clPoint3.Z = dNiveau;
                    }

                    clColor=clColorScales.GetColor(vdDataMidPoint[nRX, nRY]);

                    vdPolyline PLine1 = new vdPolyline();
                    PLine1.SetUnRegisterDocument(m_clVdDocument);
                    PLine1.setDocumentDefaults();
                    // Every vertex takes clPoint0.Z, so each polygon lies flat at the Z of its
                    // first corner, or at dNiveau when that is set.
                    PLine1.AppendVertex(new Vertex(clPoint0.X, clPoint0.Y, clPoint0.Z));
                    PLine1.AppendVertex(new Vertex(clPoint1.X, clPoint1.Y, clPoint0.Z));
                    PLine1.AppendVertex(new Vertex(clPoint2.X, clPoint2.Y, clPoint0.Z));
                    PLine1.AppendVertex(new Vertex(clPoint3.X, clPoint3.Y, clPoint0.Z));
                    // PlFlagCLOSE joins the last vertex back to the first, which the solid hatch
                    // needs as a closed boundary.
                    PLine1.Flag = VdConstPlineFlag.PlFlagCLOSE;
                    PLine1.Layer = m_clVdDocument.Layers.FindName(strLayerRas);
                    PLine1.PenColor.FromSystemColor(clColor);
                    PLine1.HatchProperties = new vdHatchProperties();
                    PLine1.HatchProperties.DrawBoundary = bShowBoundary;
                    PLine1.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    // The byte cast keeps only the low 8 bits in C#'s default unchecked context.
                    // Values above 255 wrap, e.g. 300 becomes 44.
                    PLine1.HatchProperties.Solid2dTransparency = (byte)nSolidFillTransparency;
                    VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, PLine1);
                    // The polyline is reordered in the model's entity collection when the active
                    // layout is a vdLayoutSplit, and in the active layout's entities otherwise.
                    if (bDrawOrderToBack)
                    {
                        if (m_clVdDocument.ActiveLayOut is vdLayoutSplit)
                            m_clVdDocument.Model.Entities.ChangeOrder(PLine1, true);
                        else
                            m_clVdDocument.ActiveLayOut.Entities.ChangeOrder(PLine1, true);
                    }

                    nCount++;
                    dProgress=(((double)nCount*100.0d)/nCountMax);
                    m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

                }
            }
            m_clVdDocument.MeterProgress.stop();
            // A single redraw after all cells keeps the per-cell loop free of screen updates.
            m_clVdDocument.Redraw(true);


        }
        #endregion

        #region DrawGridBorder

        /// <summary>
        /// Draws the grid outline as a blue closed polyline on LayerRas. Its corners are the nodes
        /// (0,0), (Count_RX,0), (Count_RX,Count_HY) and (0,Count_HY), and all four take the Z of
        /// the first corner.
        /// </summary>
        public void DrawGridBorder(aldenorGridNet clGridNet)
        {
            Point3D clPoint0 = new Point3D();
            Point3D clPoint1 = new Point3D();
            Point3D clPoint2 = new Point3D();
            Point3D clPoint3 = new Point3D();

            VDRAW.CL_aldenorVDRAW.AddNewLayer(LayerRas, m_clVdDocument);

            clGridNet.PunktKoordinaten(clPoint0, 0, 0);
            clGridNet.PunktKoordinaten(clPoint1, clGridNet.Count_RX, 0);
            clGridNet.PunktKoordinaten(clPoint2, clGridNet.Count_RX, clGridNet.Count_HY);
            clGridNet.PunktKoordinaten(clPoint3, 0, clGridNet.Count_HY);

            vdPolyline mPolyLine = new vdPolyline();
            mPolyLine.SetUnRegisterDocument(m_clVdDocument);
            mPolyLine.setDocumentDefaults();
            mPolyLine.AppendVertex(new Vertex(clPoint0.X, clPoint0.Y, clPoint0.Z));
            mPolyLine.AppendVertex(new Vertex(clPoint1.X, clPoint1.Y, clPoint0.Z));
            mPolyLine.AppendVertex(new Vertex(clPoint2.X, clPoint2.Y, clPoint0.Z));
            mPolyLine.AppendVertex(new Vertex(clPoint3.X, clPoint3.Y, clPoint0.Z));
            mPolyLine.Layer = m_clVdDocument.Layers.FindName(LayerRas);
            mPolyLine.PenColor.SystemColor= Color.Blue;
            mPolyLine.Flag = VdConstPlineFlag.PlFlagCLOSE;

            VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, mPolyLine);

            m_clVdDocument.Redraw(true);
        }
        #endregion

        #region Action_CreateGrid

        /// <summary>
        /// Builds a grid over the R_min/H_min to R_max/H_max extents and lets the user edit it in
        /// Frm_melbeVik_DefineRaster. Returns false only when that dialog is not confirmed with OK.
        /// If the delete prompt is not answered with OK, nothing is drawn but true is still
        /// returned.
        /// </summary>
        public bool Action_CreateGrid(string csLayer)
        // Neues Gitternetz aufgrund des melbeVik.H_bound.. berechnen und als VDRAW-Polyface darstellen
        // Wenn das Gitternetz schon vorhanden ist: Zuerst Rückfrage über etwaiges Löschen
        //
        {
            aldenorGridNet clGridNet = new aldenorGridNet ();

            // Neues Netz parametrisieren

            clGridNet.NullValue = Z_min;
            clGridNet.Set_PointUL(R_min, H_min, 0.0);
            clGridNet.Set_PointOR(R_max, H_max, 0.0);
            // Called after both corner points are set, so the grid's elements are determined from
            // the final extents before the dialog shows them.
            clGridNet.ElementeErmitteln();

            // Neue Rasterdefinition eingeben.

            Frm_melbeVik_DefineRaster DefineGrid = new Frm_melbeVik_DefineRaster(this, clGridNet, true, true, true);
            // The dialog gets this loader and the same grid instance, so the grid that DrawGridNet
            // draws is the one the dialog worked on.
            DialogResult Result = DefineGrid.ShowDialog();
            if (Result != DialogResult.OK)
                return false;

            // ein schon vorhandenes Gitternetz löschen: Nachfrage

            Result = Dlg_DelGridLayer();

            // Gitternetz anzeigen

            if (Result == DialogResult.OK)
                DrawGridNet(clGridNet);

            return true;
        }

        #endregion

        #region DrawGridNet

        /// <summary>
        /// Builds one polyface on LayerRas with (Count_RX+1)*(Count_HY+1) vertices, including the
        /// far edge nodes, and one quad face per cell. Faces are coloured by colour index when
        /// Application.m_bShowMitFarbe is set. XData is attached before the polyface is added to
        /// the entities.
        /// </summary>
        public void DrawGridNet(aldenorGridNet clGridNet)
        {
            int nPt1, nPt2, nPt3, nPt4;
            Point3D m_Point3D = new Point3D();
            // Shared by ref over both the vertex pass and the colour pass, as in the other
            // interpolating methods.
            int nNextPoint = -1;
            int nCount = 0;
            int nCountMax = 0;
            // Default face colour index, used as long as the colour branch below has not run.
            int nFlagColor = 7;  // bzw. standardColor
            double dProgress = 0.0;

            // StartMeter

            VDRAW.CL_aldenorVDRAW.AddNewLayer(LayerRas, m_clVdDocument);
            m_clVdDocument.MeterProgress.start("", 100L);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

            // Polyface-Figur

            vdPolyface m_Polyface = new vdPolyface();
            m_Polyface.SetUnRegisterDocument(m_clVdDocument);
            m_Polyface.setDocumentDefaults();
            m_Polyface.Layer = m_clVdDocument.Layers.FindName(LayerRas);

            // Anlege der VertexListe {vv} 

            for (int nRY = 0; nRY <= clGridNet.Count_HY; nRY++)
            {
                // Vertices are appended row by row (nRY outer, nRX inner). The face indices
                // computed below depend on this order and on each row holding Count_RX+1 vertices.
                for (int nRX = 0; nRX <= clGridNet.Count_RX; nRX++)
                {
                    clGridNet.PunktKoordinaten(m_Point3D, nRX, nRY);
                    if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                    // Z is exaggerated around the bottom-left Z rather than around 0. Example: Z =
                    // 110, base 100, ScaleZ = 2 gives (110-100)*2+100 = 120. OffsetZ is then
                    // added.
                    if (clGridNet.ScaleZ != 1.0)
                    {
                        m_Point3D.Z -= clGridNet.Point_BottomLeft.Z;
                        m_Point3D.Z *= clGridNet.ScaleZ;
                        m_Point3D.Z += clGridNet.Point_BottomLeft.Z;
                    }
                    m_Point3D.Z += clGridNet.OffsetZ;

                    m_Polyface.VertexList.Add(new gPoint(m_Point3D.X, m_Point3D.Y, m_Point3D.Z));
                }

                // Fortschrittsanzeiger, Fortschritt der Anlege der VertexListe {vv}
                dProgress = ((double)nCount*100.0d) / (nCountMax) /2.0d ;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            }

            // Anlege der FaceListe {ff}

            nCount = -1;
            // From here progress covers the second half of the bar. With nCount starting at -1,
            // the value after each row is (cells+nCount)*100/cells/2, e.g. 62.5 and 87.5 for a 2
            // by 2 grid.
            nCountMax = clGridNet.Count_HY * clGridNet.Count_RX ;

            for (int nRY = 0; nRY < clGridNet.Count_HY; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX; nRX++)
                {

                    // Indices are 1-based with rows Count_RX+1 vertices wide. Example: Count_RX =
                    // 2, cell (0,0) gives 1, 2, 5, 4, i.e. nodes (0,0), (1,0), (1,1), (0,1) in
                    // ring order.
                    nPt1 = (((nRY) * (clGridNet.Count_RX + 1)) + (nRX)) + 1;
                    nPt2 = (nPt1) + 1;
                    nPt3 = (nPt2) + (clGridNet.Count_RX + 1);
                    nPt4 = (nPt3) - 1;

                    // Note: In AddFaceItem, the vertex list must be based 1                    

                    if (Application.m_bShowMitFarbe)
                    {
                        // die Farbe des entsprechenden Flächenelementes berechnen: Mittelwert aus den 4 Eckwerten des elements

                        double dMittelwert = 0.0;


                        // Punkt1
                        clGridNet.PunktKoordinaten(m_Point3D, nRX, nRY);

                        // The corner heights are interpolated again here rather than reused from
                        // the vertex pass. The raw heights are averaged, without ScaleZ or
                        // OffsetZ.
                        if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                        m_Point3D.Z = clGridNet.NullValue;
                        dMittelwert = dMittelwert + m_Point3D.Z;

                        // Punkt2
                        clGridNet.PunktKoordinaten(m_Point3D, nRX + 1, nRY);

                        if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                            m_Point3D.Z = clGridNet.NullValue;
                        dMittelwert = dMittelwert + m_Point3D.Z;

                        // Punkt3
                        clGridNet.PunktKoordinaten(m_Point3D, nRX, nRY + 1);

                        if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                            m_Point3D.Z = clGridNet.NullValue;
                        dMittelwert = dMittelwert + m_Point3D.Z;

                        // Punkt4
                        clGridNet.PunktKoordinaten(m_Point3D, nRX + 1, nRY + 1);

                        if (!InterpolPktHoehe(m_Point3D, ref nNextPoint))
                            m_Point3D.Z = clGridNet.NullValue;
                        dMittelwert = dMittelwert + m_Point3D.Z;

                        dMittelwert = dMittelwert / 4.0;
                        // Once set, nFlagColor is only changed by this branch, so it holds the
                        // last computed index until the next colour calculation.
                        nFlagColor = Application.ColorScales.GetColorIndex(dMittelwert);

                    }

                    nCount++;

                    // The fifth argument is the colour index of this face.
                    m_Polyface.AddFaceItem(nPt1, nPt2, nPt3, nPt4, nFlagColor);

                }
                // Fortschrittsanzeiger, Fortschritt der Anlege der FaceListe
                dProgress = ((double)(nCountMax + nCount)*100.0d) / (nCountMax)/2.0d;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            }  // Ende der Anlege der FaceListe

            // einsetzen von xdata-Referenz
            Add_XData_Standard(m_Polyface, RasterXDataFlag);

            // PAssiere Polyface (mit/ohne Farben) in Entities

            VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, m_Polyface);

            // StopMeter

            m_clVdDocument.MeterProgress.stop();
            m_clVdDocument.Redraw(true);
            return;
        }

        /// <summary>
        /// Replaces the polyface referenced by vdHdleGrid, if any, with a new one built from
        /// clGridNet.Data and returns the new handle. The caller can pass that handle back on the
        /// next call to replace the mesh again. With sAlphaBlending = 0 the old mesh is only
        /// removed and null is returned.
        /// </summary>
        public vdHandle DrawGridNet(aldenorGridNetExtended clGridNet, Color clStandardColor, bool bShowMitFarbe, byte sAlphaBlending,
                                                                CL_melbeVik_ColorScale clColorScales, string strLayerRas, bool bMeterProgress, vdHandle vdHdleGrid=null)
        // Das Gitternetz wird als VD-Polyface-Objekt gezeichnet. Je nach dem DGM-ViewColorType wird 
        // der Fläche eine aus der ColorScale-Definition extrahierte Farbe zugewiesen
        {
            int nPt1, nPt2, nPt3, nPt4;
            Point3D m_Point3D = new Point3D();
            int nCount = 0;
            int nCountMax = 0;
            int nFlagColor = -1;
            double dProgress = 0.0;
            bool bExtrem;

            vdPolyface vdPface = null;

            // Zuerst das evtl vorhandene alte PFac löschen
            if (vdHdleGrid != null)
            {
                // The old mesh is marked deleted and ClearEraseItems is called before anything new
                // is built. This happens even when the method then returns early because of a zero
                // alpha.
                vdPface = (vdPolyface)m_clVdDocument.FindFromHandle(vdHdleGrid, typeof(vdPolyface));
                vdPface.Deleted = true;
                vdPface = null;
                m_clVdDocument.ClearEraseItems();
            }

            if (sAlphaBlending == 0)
                return null;

            // StartMeter
            VDRAW.CL_aldenorVDRAW.AddNewLayer(strLayerRas, m_clVdDocument);
            if (bMeterProgress)
            {
                m_clVdDocument.MeterProgress.start("", 100L);
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            }

            // Polyface-Figur

            vdPface = new vdPolyface(m_clVdDocument);
            vdPface.Layer = m_clVdDocument.Layers.FindName(strLayerRas);

            // Anlege der VertexListe {vv} 

            nCount=0;
            nCountMax=clGridNet.Count_HY*clGridNet.Count_RX;
            // Unlike the aldenorGridNet overload, here only Count_RX*Count_HY vertices are
            // created, one per Data entry, in row order.
            for (int nRY = 0; nRY < clGridNet.Count_HY; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX; nRX++)
                {
                    clGridNet.PunktKoordinaten(m_Point3D, nRX, nRY);
                    // Data is indexed [nRX][nRY], so it must hold Count_RX columns of at least
                    // Count_HY items.
                    m_Point3D.Z = clGridNet.Data[nRX][nRY].Value;
                    if (clGridNet.ScaleZ != 1.0)
                    {
                        m_Point3D.Z -= clGridNet.Point_BottomLeft.Z;
                        m_Point3D.Z *= clGridNet.ScaleZ;
                        m_Point3D.Z += clGridNet.Point_BottomLeft.Z;
                    }
                    m_Point3D.Z += clGridNet.OffsetZ;
                    nCount++;

                    vdPface.VertexList.Add(new gPoint(m_Point3D.X, m_Point3D.Y, m_Point3D.Z));
                }
                if (bMeterProgress)
                {
                    // nCount counts vertices from 0 here, so the first half of the bar reaches
                    // exactly 50 % after the last row.
                    dProgress = ((double)nCount*100.0d) / (nCountMax) / 2.0d ; // halber Fortschritt
                    m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
                }
            }

            // Anlege der FaceListe {ff}

            nCount = -1;
            // The denominator counts nodes while only (Count_HY-1)*(Count_RX-1) faces are built,
            // so the bar ends below 100 %.
            nCountMax = clGridNet.Count_HY * clGridNet.Count_RX;

            for (int nRY = 0; nRY < clGridNet.Count_HY-1; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX-1; nRX++)
                {

                    // Rows are Count_RX vertices wide in this layout. Example: Count_RX = 3, cell
                    // (0,0) gives 1, 2, 5, 4.
                    nPt1 = (((nRY) * (clGridNet.Count_RX)) + (nRX)) + 1;
                    nPt2 = (nPt1) + 1;
                    nPt3 = (nPt2) + (clGridNet.Count_RX);
                    nPt4 = (nPt3) - 1;

                    // Note: In AddFaceItem, the vertex list must be based 1

                    bExtrem=true;

                    if (bShowMitFarbe)
                    {

                        // -1 is reset for every face, so a face keeps -1 unless the delta branch
                        // sets an index.
                        nFlagColor = -1;
                        
                        if (Application.m_bShowDeltaAttribut)
                        {
                            // The delta mode colours a face by the mean difference between Data
                            // and ValueZ over its four corners. Each mean is mapped through
                            // clColorScales and converted to a document colour index.
                            double dDelta1 = clGridNet.Data[nRX][nRY].Value - clGridNet.ValueZ [nRX][nRY].Value;
                            double dDelta2 = clGridNet.Data[nRX][nRY + 1].Value - clGridNet.ValueZ[nRX][nRY + 1].Value;
                            double dDelta3 = clGridNet.Data[nRX + 1][nRY].Value - clGridNet.ValueZ[nRX + 1][nRY].Value;
                            double dDelta4 = clGridNet.Data[nRX+1][nRY + 1].Value - clGridNet.ValueZ[nRX + 1][nRY + 1].Value;
                            double dDelta =(dDelta1+dDelta2+dDelta3+dDelta4)/4.0 ;

                            nFlagColor = VDRAW.CL_aldenorVDRAW.SysColorToColorIndex(m_clVdDocument, clColorScales.GetColor(dDelta));
                        }

                    }

                    nCount++;

                    if (bExtrem)
                        vdPface.AddFaceItem(nPt1, nPt2, nPt3, nPt4, nFlagColor);

                }  // for nRX zeilenweise

                // Fortschrittsanzeiger, Fortschritt der Anlege der FaceListe
                if (bMeterProgress)
                {
                    dProgress = ((double)(nCountMax + nCount)*100.0d) / (nCountMax)/2.0d ;
                    m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
                }
            }  // Ende der Anlege der FaceListe

            // Zuweisung der Farben
            vdPface.PenColor.SystemColor = clStandardColor;
            // DrawOrderAdjusting together with AlphaBlending makes the mesh draw with the
            // requested alpha instead of as opaque.
            vdPface.TransparencyMethod = vdFigure.TransparencyMethodEnum.DrawOrderAdjusting;
            vdPface.PenColor.AlphaBlending = sAlphaBlending;

            // Without delta mode, colouring comes from an elevation gradient. Each colour-scale
            // entry adds its Value as an elevation and its colour at that elevation.
            if (bShowMitFarbe && !Application.m_bShowDeltaAttribut)
            {
                ElevatedGradientColors gridColor = new ElevatedGradientColors();
                for (int i = 0; i < clColorScales.Count; i++)
                {
                    gridColor.Elevations.Add(clColorScales[i].Value);
                    gridColor.SetAt(clColorScales[i].Value, clColorScales[i].Color.SysColor);
                }
                vdPface.GradientColors = gridColor;
            }
            // Pasiere Polyface (mit/ohne Farben) in Entities

            VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, vdPface);

            // StopMeter
            if (bMeterProgress)
                m_clVdDocument.MeterProgress.stop();
            m_clVdDocument.Redraw(true);
            // Unlike the other DrawGridNet overloads, this one attaches no XData and returns the
            // handle so the mesh can be found again.
            return vdPface.Handle;
        }

        #region (aldenorGridNet3D, double[,], Color, bool,...)

        /// <summary>
        /// Builds a polyface with one vertex per cell, placed at MidPoint(nRX, nRY, 0) and raised
        /// to vdData[nRX, nRY] after ScaleZ and OffsetZ. Neighbouring midpoints are joined into
        /// quad faces. With bShowMitFarbe, colours come from an elevation gradient built from
        /// clColorScales.
        /// </summary>
        public void DrawGridNet(aldenorGridNet3D clGridNet, double[,] vdData, Color clStandardColor, bool bShowMitFarbe,
                                                                CL_melbeVik_ColorScale clColorScales, string strLayerRas)
        // Das Gitternetz wird als VD-Polyface-Objekt gezeichnet. Je nach dem DGM-ViewColorType wird 
        // der Fläche eine aus der ColorScale-Definition extrahierte Farbe zugewiesen
        {
            int nPt1, nPt2, nPt3, nPt4;
            Point3D m_Point3D = new Point3D();
            int nCount = 0;
            int nCountMax = 0;
            int nFlagColor = -1;
            double dProgress = 0.0;

            // StartMeter
            VDRAW.CL_aldenorVDRAW.AddNewLayer(strLayerRas, m_clVdDocument);
            m_clVdDocument.MeterProgress.start("", 100L);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

            // Polyface-Figur

            vdPolyface m_Polyface = new vdPolyface();
            m_Polyface.SetUnRegisterDocument(m_clVdDocument);
            m_Polyface.setDocumentDefaults();
            m_Polyface.Layer = m_clVdDocument.Layers.FindName(strLayerRas);

            // Anlege der VertexListe {vv} 

            nCount=-1;
            nCountMax=clGridNet.Count_HY*clGridNet.Count_RX;
            for (int nRY = 0; nRY < clGridNet.Count_HY; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX; nRX++)
                {
                    // MidPoint fills X and Y. Z is overwritten on the next line, so only the
                    // horizontal position matters here.
                    clGridNet.MidPoint(m_Point3D, nRX, nRY, 0); // Geht auch MittelPunkt. Bei PunktKoordinaten hat er auch den Wert aufgrund der LU-OR-Punkte ermittelt
                    m_Point3D.Z = vdData[nRX, nRY];
                    if (clGridNet.ScaleZ != 1.0)
                    {
                        m_Point3D.Z -= clGridNet.Point_BottomLeft.Z;
                        m_Point3D.Z *= clGridNet.ScaleZ;
                        m_Point3D.Z += clGridNet.Point_BottomLeft.Z;
                    }
                    m_Point3D.Z += clGridNet.OffsetZ;
                    nCount++;

                    m_Polyface.VertexList.Add(new gPoint(m_Point3D.X, m_Point3D.Y, m_Point3D.Z));
                }
                dProgress = ((double)nCount*100.0d) / (nCountMax) / 2.0d ; // halber Fortschritt
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            }

            // Anlege der FaceListe {ff}

            nCount = -1;
            nCountMax = clGridNet.Count_HY * clGridNet.Count_RX;
            for (int nRY = 0; nRY < clGridNet.Count_HY-1; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX-1; nRX++)
                {

                    // Same Count_RX-wide, 1-based layout as the vertex loop. Each face joins the
                    // midpoints of four neighbouring cells.
                    nPt1 = (((nRY) * (clGridNet.Count_RX)) + (nRX)) + 1;
                    nPt2 = (nPt1) + 1;
                    nPt3 = (nPt2) + (clGridNet.Count_RX);
                    nPt4 = (nPt3) - 1;

                    // Note: In AddFaceItem, the vertex list must be based 1                    

                    nCount++;

                    // nFlagColor stays -1 for every face here, so face colour comes only from
                    // PenColor or from the gradient assigned below.
                    m_Polyface.AddFaceItem(nPt1, nPt2, nPt3, nPt4, nFlagColor);

                }  // for nRX

                // Fortschrittsanzeiger, Fortschritt der Anlege der FaceListe
                dProgress = ((double)(nCountMax + nCount)*100.0d) / (nCountMax)/2.0d ;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

            }  // Ende der Anlege der FaceListe


            // Zuweisung der Farben
            m_Polyface.PenColor.SystemColor = clStandardColor;
            if (bShowMitFarbe)
            {
                ElevatedGradientColors gridColor = new ElevatedGradientColors();
                for (int i = 0; i < clColorScales.Count; i++)
                {
                    gridColor.Elevations.Add(clColorScales[i].Value);
                    gridColor.SetAt(clColorScales[i].Value, clColorScales[i].Color.SysColor);
                }
                m_Polyface.GradientColors = gridColor;
            }

            // einsetzen von xdata-Referenz
            Add_XData_Standard(m_Polyface, RasterXDataFlag);

            // Pasiere Polyface (mit/ohne Farben) in Entities

            VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, m_Polyface);

            // StopMeter

            m_clVdDocument.MeterProgress.stop();
            m_clVdDocument.Redraw(true);
            return;
        }

        #endregion

        #region (aldenorGridNet3D, double[,])

        /// <summary>
        /// Same as the overload above, with black as the standard pen colour.
        /// </summary>
        public void DrawGridNet(aldenorGridNet3D clGridNet, double[,] vdData, bool bShowMitFarbe, 
                                                                CL_melbeVik_ColorScale clColorScales, string strLayerRas)
        // Das Gitternetz wird als VD-Polyface-Objekt gezeichnet. Je nach dem DGM-ViewColorType wird 
        // der Fläche eine aus der ColorScale-Definition extrahierte Farbe zugewiesen
        {
            DrawGridNet(clGridNet, vdData, Color.Black, bShowMitFarbe, clColorScales, strLayerRas);
         }

        #endregion

        #region (aldenorGridNet3D, aldenorGridNet_DataItem[,,], int nHorizont, Color, bool,...)

        /// <summary>
        /// Same mesh construction as the double[,] overload, but each vertex height is the Value of
        /// vdData[nRX, nRY, nHorizont]. One call draws a single horizon out of a stack of layers.
        /// </summary>
        public void DrawGridNet(aldenorGridNet3D clGridNet, aldenorGridNet_DataItem[,,] vdData, int nHorizont, Color clStandardColor, bool bShowMitFarbe, 
                                                                CL_melbeVik_ColorScale clColorScales, string strLayerRas)
        // Das Gitternetz wird als VD-Polyface-Objekt gezeichnet. Je nach dem DGM-ViewColorType wird 
        // der Fläche eine aus der ColorScale-Definition extrahierte Farbe zugewiesen
        {
            int nPt1, nPt2, nPt3, nPt4;
            Point3D m_Point3D = new Point3D();
            int nCount = 0;
            int nCountMax = 0;
            int nFlagColor = -1;
            double dProgress = 0.0;

            // StartMeter
            VDRAW.CL_aldenorVDRAW.AddNewLayer(strLayerRas, m_clVdDocument);
            m_clVdDocument.MeterProgress.start("", 100L);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

            // Polyface-Figur

            vdPolyface m_Polyface = new vdPolyface();
            m_Polyface.SetUnRegisterDocument(m_clVdDocument);
            m_Polyface.setDocumentDefaults();
            m_Polyface.Layer = m_clVdDocument.Layers.FindName(strLayerRas);

            // Anlege der VertexListe {vv} 

            nCount=-1;
            nCountMax=clGridNet.Count_HY*clGridNet.Count_RX;
            for (int nRY = 0; nRY < clGridNet.Count_HY; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX; nRX++)
                {
                    clGridNet.MidPoint(m_Point3D, nRX, nRY, 0);
                    // nHorizont selects the third array dimension and must be a valid index there
                    // for every node.
                    m_Point3D.Z = vdData[nRX, nRY, nHorizont].Value;
                    if (clGridNet.ScaleZ != 1.0)
                    {
                        m_Point3D.Z -= clGridNet.Point_BottomLeft.Z;
                        m_Point3D.Z *= clGridNet.ScaleZ;
                        m_Point3D.Z += clGridNet.Point_BottomLeft.Z;
                    }
                    m_Point3D.Z += clGridNet.OffsetZ;
                    nCount++;

                    m_Polyface.VertexList.Add(new gPoint(m_Point3D.X, m_Point3D.Y, m_Point3D.Z));
                }
                dProgress = ((double)nCount*100.0d) / (nCountMax) / 2.0d ; // halber Fortschritt
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);
            }

            // Anlege der FaceListe {ff}

            nCount = -1;
            nCountMax = clGridNet.Count_HY * clGridNet.Count_RX;
            for (int nRY = 0; nRY < clGridNet.Count_HY-1; nRY++)
            {
                for (int nRX = 0; nRX < clGridNet.Count_RX-1; nRX++)
                {

                    // 1-based indices into a Count_RX-wide row layout, as in the double[,]
                    // overload.
                    nPt1 = (((nRY) * (clGridNet.Count_RX)) + (nRX)) + 1;
                    nPt2 = (nPt1) + 1;
                    nPt3 = (nPt2) + (clGridNet.Count_RX);
                    nPt4 = (nPt3) - 1;

                    // Note: In AddFaceItem, the vertex list must be based 1                    

                    nCount++;

                    m_Polyface.AddFaceItem(nPt1, nPt2, nPt3, nPt4, nFlagColor);

                }  // for nRX

                // Fortschrittsanzeiger, Fortschritt der Anlege der FaceListe
                dProgress = ((double)(nCountMax + nCount)*100.0d) / (nCountMax)/2.0d ;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress);

            }  // Ende der Anlege der FaceListe


            // Zuweisung der Farben
            m_Polyface.PenColor.SystemColor = clStandardColor;
            if (bShowMitFarbe)
            {
                ElevatedGradientColors gridColor = new ElevatedGradientColors();
                for (int i = 0; i < clColorScales.Count; i++)
                {
                    gridColor.Elevations.Add(clColorScales[i].Value);
                    gridColor.SetAt(clColorScales[i].Value, clColorScales[i].Color.SysColor);
                }
                m_Polyface.GradientColors = gridColor;
            }

            // einsetzen von xdata-Referenz
            Add_XData_Standard(m_Polyface, RasterXDataFlag);

            // Pasiere Polyface (mit/ohne Farben) in Entities

            VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, m_Polyface);

            // StopMeter

            m_clVdDocument.MeterProgress.stop();
            m_clVdDocument.Redraw(true);
            return;
        }

        #endregion

        #region (aldenorGridNet3D, aldenorGridNet_DataItem[,,], int nHorizont,...)

        /// <summary>
        /// Draws horizon nHorizont with black as the standard pen colour.
        /// </summary>
        public void DrawGridNet(aldenorGridNet3D clGridNet, aldenorGridNet_DataItem[,,] vdData, int nHorizont, bool bShowMitFarbe,
                                                                CL_melbeVik_ColorScale clColorScales, string strLayerRas)
        {
            DrawGridNet(clGridNet, vdData, nHorizont, Color.Black, bShowMitFarbe, clColorScales, strLayerRas);
        }

        #endregion

        #endregion

        #region FillGridNet

        /// <summary>
        /// Forwards every argument to the eight-parameter FillGridNet and passes false for
        /// bDrawOrderToBack.
        /// </summary>
        public void FillGridNet(aldenorGridNet3D clGridNet, double[,] vdDataMidPoint,double dNiveau,
                                        CL_melbeVik_ColorScale clColorScales, int nSolidFillTransparency, bool bShowBoundary, string strLayerRas)
        {
            FillGridNet( clGridNet,  vdDataMidPoint,  dNiveau,
                                        clColorScales,  nSolidFillTransparency,  bShowBoundary,  strLayerRas, 
                                        false);
        }
        #endregion

        #endregion

        #endregion

    }
    #endregion // VectorDrawDgmLoader


}
