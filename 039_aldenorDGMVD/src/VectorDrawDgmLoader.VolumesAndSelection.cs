/*
 * Draws colour-filled grid cells and a grid frame into the VectorDraw document, runs the Auftrag
 * and Abtrag volume comparison between this terrain model and a second one, and turns selected
 * drawing entities into points, break lines and a boundary. The volume path runs from
 * Action_Massenberechnung, or Action_MassenberechnungEX without dialogs, through
 * CreateLayerNamen_Massenberechnung to Massenberechnung. Massenberechnung calls Massenbilanz,
 * prompts the totals, and can then draw the second model and label each raster cell.
 * Prepare_Massenberechnung can clip both models to one polygon first. Selection state lives in the
 * handle lists m_SS_Sonst, m_SS_Bruch and m_SS_Rand, which AddEntitiyToSelection keeps disjoint
 * and SaveSelectedEntities converts and writes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

using aldenor.DGM;
using aldenor.VDRAW;
using aldenor.GEO;

using aldenor.DGM_VD.Properties;

namespace aldenor.DGM_VD
{
    public partial class VectorDrawDgmLoader : DgmBase
    {
        /// <summary>
        /// Draws one closed, solid-filled quadrilateral per grid cell whose midpoint value is not
        /// NaN, coloured by clColorScales from that value. vdDataMidPoint is indexed [column, row],
        /// so it must hold at least Count_RX by Count_HY entries. A NaN dNiveau keeps the grid's
        /// own heights, and any other value flattens every cell onto that level. With
        /// bDrawOrderToBack each new cell is moved behind the existing entities, so the fill does
        /// not hide earlier drawing.
        /// </summary>
        public void FillGridNet(aldenorGridNet3D clGridNet,
                                double[,] vdDataMidPoint,
                                double dNiveau,
                                CL_melbeVik_ColorScale clColorScales,
                                int nSolidFillTransparency,
                                bool bShowBoundary,
                                string strLayerRas,
                                bool bDrawOrderToBack)
        {
            Point3D PktCoord1 = new Point3D();
            Point3D PktCoord2 = new Point3D();
            Point3D PktCoord3 = new Point3D();
            Point3D PktCoord4 = new Point3D();

            Int32 InitProg = 0;
            Int32 ProgCount = 0;
            double dProgress_Percent = 0.0;

            Color clLayerColor = Color.White;

            // With an empty layer name no layer is created, and the cells take whatever FindName
            // returns for the empty name.
            if (!String.IsNullOrEmpty(strLayerRas))
                CL_aldenorVDRAW.AddNewLayer(strLayerRas, m_clVdDocument);
            // Progress runs on a 0-100 scale. ProgCount counts (Count_HY + 1) * (Count_RX + 1)
            // nodes, while the loops visit at most Count_RX * Count_HY cells, so the
            // bar never reaches 100 before stop(). For example, 10 x 10 gives 121 against at most
            // 100, so it peaks near 82 %.
            m_clVdDocument.MeterProgress.start(String.Empty, 100);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress_Percent);
            // Starts at -1 so that the first filled cell reports 0 percent. Cells skipped for NaN
            // do not advance the count.
            InitProg = -1;
            ProgCount = (clGridNet.Count_HY + 1) * (clGridNet.Count_RX + 1);

            // Indices up to Count - 1 are visited, so every cell row and column of the net
            // is filled here.
            for (int NY = 0; NY < clGridNet.Count_HY; NY++)
            {
                for (int NX = 0; NX < clGridNet.Count_RX; NX++)
                {
                    // A NaN midpoint marks a cell that has no value, for example one outside the
                    // model, so no polygon is drawn for it.
                    if (Double.IsNaN(vdDataMidPoint[NX, NY]))
                        continue;

                    // The corners are taken in the order (NX,NY), (NX,NY+1), (NX+1,NY+1),
                    // (NX+1,NY), so the four vertices go round the cell and the closed flag joins
                    // the last one back to the first.
                    clGridNet.PunktKoordinaten(PktCoord1, NX, NY, 0);
                    clGridNet.PunktKoordinaten(PktCoord2, NX, NY + 1, 0);
                    clGridNet.PunktKoordinaten(PktCoord3, NX + 1, NY + 1, 0);
                    clGridNet.PunktKoordinaten(PktCoord4, NX + 1, NY, 0);
                    if (!Double.IsNaN(dNiveau))
                    {
                        PktCoord1.Z = dNiveau;
                        PktCoord2.Z = dNiveau;
                        PktCoord3.Z = dNiveau;
                        PktCoord4.Z = dNiveau;
                    }
                    clLayerColor = clColorScales.GetColor(vdDataMidPoint[NX, NY]);

                    vdPolyline clPoly = new vdPolyline();
                    // The polyline is tied to the document before setDocumentDefaults, so that it
                    // picks up that document's default pen, layer and style before the properties
                    // below override them.
                    clPoly.SetUnRegisterDocument(m_clVdDocument);
                    clPoly.setDocumentDefaults();
                    clPoly.AppendVertex(new Vertex(PktCoord1.X, PktCoord1.Y, PktCoord1.Z));
                    clPoly.AppendVertex(new Vertex(PktCoord2.X, PktCoord2.Y, PktCoord1.Z));
                    clPoly.AppendVertex(new Vertex(PktCoord3.X, PktCoord3.Y, PktCoord1.Z));
                    clPoly.AppendVertex(new Vertex(PktCoord4.X, PktCoord4.Y, PktCoord1.Z));
                    clPoly.Flag = VdConstPlineFlag.PlFlagCLOSE;

                    clPoly.Layer = m_clVdDocument.Layers.FindName(strLayerRas); ;
                    clPoly.PenColor.FromSystemColor(clLayerColor);
                    clPoly.PenColor.AlphaBlending = 100;
                    // Pen, fill and background colour all use the same scale colour, so each cell
                    // reads as one flat tile. DrawBoundary decides whether its outline is drawn as
                    // well.
                    clPoly.HatchProperties = new vdHatchProperties();
                    clPoly.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    clPoly.HatchProperties.FillBkColor.FromSystemColor(clLayerColor);
                    clPoly.HatchProperties.FillBkColor.AlphaBlending = 100;
                    clPoly.HatchProperties.FillColor.FromSystemColor(clLayerColor);
                    clPoly.HatchProperties.FillColor.AlphaBlending = 100;
                    clPoly.HatchProperties.DrawBoundary = bShowBoundary;
                    CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, clPoly);
                    if (bDrawOrderToBack)
                    {
                        // In a split layout the entity is reordered in the model's entity list,
                        // and otherwise in the active layout's list.
                        if (m_clVdDocument.ActiveLayOut is vdLayoutSplit)
                            m_clVdDocument.Model.Entities.ChangeOrder(clPoly, true);
                        else
                            m_clVdDocument.ActiveLayOut.Entities.ChangeOrder(clPoly, true);
                    }
                    InitProg++;
                    dProgress_Percent = (InitProg * 100.0) / ProgCount;
                    m_clVdDocument.MeterProgress.SetProgressBarPercent(dProgress_Percent);
                }
            }
            // stop() ends the meter and Redraw(true) refreshes the view once for all cells, not
            // once per polygon.
            m_clVdDocument.MeterProgress.stop();
            m_clVdDocument.Redraw(true);
        }

        /// <summary>
        /// Draws the outer frame of the whole grid net in blue on layer LayerRas. Its corners run
        /// from node (0,0) to node (Count_RX, Count_HY), so it frames the cells FillGridNet fills.
        /// </summary>
        public void DrawGridBorder(aldenorGridNet3D clGridNet)
        {
            // The layer is created or found first, so FindName below returns the layer that the
            // frame is placed on.
            CL_aldenorVDRAW.AddNewLayer(LayerRas, m_clVdDocument);
            Point3D P1 = new Point3D();
            Point3D P2 = new Point3D();
            Point3D P3 = new Point3D();
            Point3D P4 = new Point3D();

            // Node indices run from 0 to Count_RX and from 0 to Count_HY. For a 10 x 5 cell net
            // the corners are nodes (0,0), (10,0), (10,5) and (0,5).
            clGridNet.PunktKoordinaten(P1, 0, 0, 0);
            clGridNet.PunktKoordinaten(P2, clGridNet.Count_RX, 0, 0);
            clGridNet.PunktKoordinaten(P3, clGridNet.Count_RX, clGridNet.Count_HY, 0);
            clGridNet.PunktKoordinaten(P4, 0, clGridNet.Count_HY, 0);

            vdPolyline clPoly = new vdPolyline();
            clPoly.SetUnRegisterDocument(m_clVdDocument);
            clPoly.setDocumentDefaults();
            clPoly.AppendVertex(new Vertex(P1.X, P1.Y, P1.Z));
            clPoly.AppendVertex(new Vertex(P2.X, P2.Y, P1.Z));
            clPoly.AppendVertex(new Vertex(P3.X, P3.Y, P1.Z));
            clPoly.AppendVertex(new Vertex(P4.X, P4.Y, P1.Z));
            clPoly.Layer = m_clVdDocument.Layers.FindName(LayerRas);
            clPoly.PenColor.SystemColor = Color.Blue;
            clPoly.Flag = VdConstPlineFlag.PlFlagCLOSE;
            CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, clPoly);
            m_clVdDocument.Redraw(true);
        }

        /// <summary>
        /// Runs the volume balance of this model against clDgm2 and reports it, then optionally
        /// draws the second model on csLayer1 and labels each raster cell on csLayer2. It returns
        /// false only when Massenbilanz fails, and in that case nothing is prompted or drawn. When
        /// the raster option is on, the out sums are overwritten with the per-cell totals of the
        /// raster, so callers then receive the raster sums and not the first reported figures.
        /// </summary>
        public bool Massenberechnung(VectorDrawDgmLoader clDgm2,
                                     CL_melbeVik_Parameter_Massen clParamMassen,
                                     string csLayer1,
                                     string csLayer2,
                                     out double dSummeAuftrag,
                                     out double dSummeAbtrag,
                                     out double dGrundflaecheAuftrag,
                                     out double dGrundflaecheAbtrag)
        {
            CL_melbeVik_AufAbtragRaster clAufAbtragRaster = null;
            dSummeAuftrag = 0.0;
            dSummeAbtrag = 0.0;
            dGrundflaecheAuftrag = 0.0;
            dGrundflaecheAbtrag = 0.0;

            double dAngle, dDeltaX, dDeltaY;
            string csText;
            Point3D PktCoord1 = new Point3D();
            Point3D PktCoord2 = new Point3D();
            // Massenbilanz fills the four out values and, when a raster is used, creates the
            // per-cell raster that the loops below read.
            if (!Massenbilanz(clDgm2, clParamMassen, ref clAufAbtragRaster, ref dSummeAuftrag, ref dSummeAbtrag, ref dGrundflaecheAuftrag, ref dGrundflaecheAbtrag))
                return false;

            // The first prompt reports the total Auftrag and Abtrag volumes. The second reports
            // both base areas and their sum. Each Prompt(null) call follows a message in the same
            // way as in the rest of this class.
            m_clVdDocument.Prompt("\r\n" + String.Format(dorvoVioRes.IDS_DGM_32282, dSummeAuftrag, dSummeAbtrag));
            m_clVdDocument.Prompt(null);
            m_clVdDocument.Prompt("\r\n" + String.Format(dorvoVioRes.IDS_DGM_32284, dGrundflaecheAuftrag, dGrundflaecheAbtrag, dGrundflaecheAuftrag + dGrundflaecheAbtrag));
            m_clVdDocument.Prompt(null);

            if (clParamMassen.m_bMitRaster)
            {
                // The sums are cleared and rebuilt from cells (column j, row i) over the whole
                // net, which gives the raster-based totals for the third prompt.
                dSummeAuftrag = 0.0;
                dSummeAbtrag = 0.0;
                for (int i = 0; i < clParamMassen.m_clGridNet.Count_HY; i++)
                {
                    for (int j = 0; j < clParamMassen.m_clGridNet.Count_RX; j++)
                    {
                        dSummeAuftrag += clAufAbtragRaster.Auftrag(j, i);
                        dSummeAbtrag += clAufAbtragRaster.Abtrag(j, i);
                    }
                }
                m_clVdDocument.Prompt("\r\n" + String.Format(dorvoVioRes.IDS_DGM_32283, dSummeAuftrag, dSummeAbtrag));
                m_clVdDocument.Prompt(null);
            }
            if (clParamMassen.m_bDrawAufAbtrag)
            {
                // The second model is drawn on csLayer1. Unless a DG3 file was requested, the file
                // this produced is deleted again afterwards, and only the drawing stays.
                clDgm2.DrawDg3(csLayer1);
                if (!clParamMassen.m_bCreateDG3)
                {
                    if (File.Exists(clDgm2.FileName_Dg3))
                        File.Delete(clDgm2.FileName_Dg3);
                }
            }
            if (clParamMassen.m_bMitRaster && clParamMassen.m_bDrawRaster)
            {
                DrawFlatGridNet(clParamMassen.m_clGridNet,
                                DGM_XDKZ_MAS_GRID,
                                DGM_XDKZ_MAS_TXT,
                                clParamMassen.m_dTextHoehe,
                                csLayer2);
                // The angle of the grid's X direction, from node (0,0) to node (1,0), turns every
                // label so that it runs parallel to the grid rows. For an unrotated grid it is 0.
                PktCoord1 = clParamMassen.m_clGridNet.PunktKoordinaten(0, 0);
                PktCoord2 = clParamMassen.m_clGridNet.PunktKoordinaten(1, 0);
                dAngle = Math.Atan2(PktCoord2.Y - PktCoord1.Y,
                                        PktCoord2.X - PktCoord1.X);
                double dVal1, dVal2;
                Color clColorAuftrag = Color.Green;
                Color clColorAbtrag = Color.Red;
                // In render mode with the second model drawn, darker greens and reds are used so
                // the labels stand out against the rendered surface.
                if ((m_clVdDocument.RenderMode == vdRender.Mode.Render) && (clParamMassen.m_bDrawAufAbtrag))
                {
                    clColorAuftrag = Color.DarkGreen;
                    clColorAbtrag = Color.DarkRed;
                }
                for (int i = 0; i < clParamMassen.m_clGridNet.Count_HY; i++)
                {
                    for (int j = 0; j < clParamMassen.m_clGridNet.Count_RX; j++)
                    {
                        // PktCoord1 is the upper node and PktCoord2 the lower node of the cell's
                        // left edge. Both are moved half a text height towards each other along
                        // that edge, so labels sit inside the cell. For an unrotated grid with
                        // Step_HY = 10 and text height 1.0, the edge difference is (0, 10), which
                        // gives dDeltaX = 0 and dDeltaY = 0.5.
                        PktCoord1 = clParamMassen.m_clGridNet.PunktKoordinaten(j, i + 1); // Top-Left
                        PktCoord2 = clParamMassen.m_clGridNet.PunktKoordinaten(j, i);
                        dDeltaX = (PktCoord1.X - PktCoord2.X) /
                                    clParamMassen.m_clGridNet.Step_RX *
                                    clParamMassen.m_dTextHoehe / 2.0;
                        dDeltaY = (PktCoord1.Y - PktCoord2.Y) /
                                    clParamMassen.m_clGridNet.Step_HY *
                                    clParamMassen.m_dTextHoehe / 2.0;
                        PktCoord1.X -= dDeltaX;
                        PktCoord1.Y -= dDeltaY;
                        PktCoord2.X += dDeltaX;
                        PktCoord2.Y += dDeltaY;
                        // Values are rounded to three decimals before the zero test, so a cell
                        // with 0.0004 gets no label. The InvariantCulture format always prints a
                        // point as the decimal separator.
                        dVal1 = Math.Round(clAufAbtragRaster.Auftrag(j, i), 3);
                        dVal2 = Math.Round(clAufAbtragRaster.Abtrag(j, i), 3);
                        if (dVal1 != 0.0)
                        {
                            csText = String.Format(CultureInfo.InvariantCulture, " {0:F3}", dVal1);
                            // The Auftrag value is placed at the moved upper node, and the Abtrag
                            // value at the moved lower node with the opposite alignment. Both
                            // carry XData tagged DGM_XDKZ_MAS_TXT so that they can be found on the
                            // layer later.
                            CL_aldenorVDRAW.CreateMText(m_clVdDocument,
                                                    PktCoord1,
                                                    csText,
                                                    aldenorVDraw_MTEXT_POS.URECHTS,
                                                    clParamMassen.m_dTextHoehe,
                                                    dAngle,
                                                    String.Empty,
                                                    csLayer2,
                                                    clColorAuftrag,
                                                    new CL_aldenorXData(m_csApplicationName,
                                                                    BaseName,
                                                                    DGM_XDKZ_MAS_TXT));
                        }
                        if (dVal2 != 0.0)
                        {
                            csText = String.Format(CultureInfo.InvariantCulture, " {0:F3}", dVal2);
                            CL_aldenorVDRAW.CreateMText(m_clVdDocument,
                                                    PktCoord2,
                                                    csText,
                                                    aldenorVDraw_MTEXT_POS.ULINKS,
                                                    clParamMassen.m_dTextHoehe,
                                                    dAngle,
                                                    String.Empty,
                                                    csLayer2,
                                                    clColorAbtrag,
                                                    new CL_aldenorXData(m_csApplicationName,
                                                                    BaseName,
                                                                    DGM_XDKZ_MAS_TXT));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the names of the two result layers by chaining CreateLayerName over the MAS
        /// prefix, "1_" or "2_", this model's BaseName, "_" and the second model's BaseName, in
        /// that order. The initial "0" values are always overwritten.
        /// </summary>
        public void CreateLayerNamen_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                      out string csNewLayer1,
                                                      out string csNewLayer2)
        {
            string csTempLayer = String.Empty;
            csNewLayer1 = "0";
            csNewLayer2 = "0";

            csTempLayer = CL_aldenorVDRAW.CreateLayerName(Application.PraefixLayerMAS, "1_");
            csNewLayer1 = CL_aldenorVDRAW.CreateLayerName(csTempLayer, BaseName);
            csTempLayer = CL_aldenorVDRAW.CreateLayerName(csNewLayer1, "_");
            csNewLayer1 = CL_aldenorVDRAW.CreateLayerName(csTempLayer, clDgm2.BaseName);
            csTempLayer = CL_aldenorVDRAW.CreateLayerName(Application.PraefixLayerMAS, "2_");
            csNewLayer2 = CL_aldenorVDRAW.CreateLayerName(csTempLayer, BaseName);
            csTempLayer = CL_aldenorVDRAW.CreateLayerName(csNewLayer2, "_");
            csNewLayer2 = CL_aldenorVDRAW.CreateLayerName(csTempLayer, clDgm2.BaseName);
        }

        public DGM_Result Prepare_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                   PolyLine3D clPoly,
                                                   CL_melbeVik_Parameter_Massen clParamMassen,
                                                   bool bDefaultGrid)
        {
            // Both models are clipped to the same polygon so the volumes compare equal areas. Both
            // results must succeed.
            if (clPoly != null)
            {
                // clDgm2's call stands before the && so that it runs even when clipping this model
                // failed. Both models are always clipped, and either failure gives the error
                // result.
                bool bRet = this.DelTriangsOutOfPolygon(clPoly);
                bRet = clDgm2.DelTriangsOutOfPolygon(clPoly) && bRet;
                if (!bRet)
                    return DGM_Result.DGM_PREPARING_FILES_ERROR;
            }
            // The default grid is defined only after clipping, so it is based on the clipped
            // extents of both models.
            if (bDefaultGrid)
                clParamMassen.DefineDefaultGrid(this, clDgm2);
            return DGM_Result.DGM_NO_ERROR;
        }

        public DGM_Result Prepare_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                   PolyLine3D clPoly,
                                                   CL_melbeVik_Parameter_Massen clParamMassen)
        {
            return Prepare_Massenberechnung(clDgm2, clPoly, clParamMassen, true);
        }

        /// <summary>
        /// Closed handler of the modeless parameter dialog. Storing its result ends the wait loop
        /// in Action_Massenberechnung.
        /// </summary>
        internal void DlgDefineMassen_Closed(object sender, EventArgs e)
        {
            m_DlgDefineMassenDialogResult = m_DlgDefineMassen.DialogResult;
        }

        /// <summary>
        /// Interactive volume calculation. It shows the parameter dialog and waits for it, checks
        /// whether the result layers already exist and asks what to delete, then runs
        /// Massenberechnung with the edited parameters. clParamMassen is passed by ref because the
        /// dialog's DefinedParameter replaces it on OK. Cancelling either dialog returns DGM_CANCEL
        /// without calculating.
        /// </summary>
        public DGM_Result Action_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                  ref CL_melbeVik_Parameter_Massen clParamMassen,
                                                  bool bDefaultGrid)
        {
            string csNewLayer1 = "0";
            string csNewLayer2 = "0";
            string csNewLayer = "0";

            // Defining the default grid before the dialog opens lets the dialog start from a grid
            // that covers both models.
            if (bDefaultGrid)
                clParamMassen.DefineDefaultGrid(this, clDgm2);

            m_DlgDefineMassen = new Frm_melbeVik_Massenberechnung(this, clParamMassen);
            m_DlgDefineMassen.Closed += new EventHandler(DlgDefineMassen_Closed);
            // The result is reset to None before Show, because the loop below waits until the
            // Closed handler writes a different value.
            m_DlgDefineMassenDialogResult = DialogResult.None;
            m_DlgDefineMassen.Show();
            // Show() returns at once, so this loop keeps the message queue running with DoEvents
            // until the dialog closes. Exceptions thrown while messages are processed are caught,
            // and the loop goes on waiting.
            while (m_DlgDefineMassenDialogResult == DialogResult.None)
            {
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                catch
                {
                }
            }
            try
            {
                if (m_DlgDefineMassenDialogResult != DialogResult.OK)
                    return DGM_Result.DGM_CANCEL;
                clParamMassen = m_DlgDefineMassen.DefinedParameter;
            }
            finally
            {
                // The finally block drops the dialog reference on both the cancel path and the OK
                // path.
                m_DlgDefineMassen = null;
            }

            double dSummeAuftrag, dSummeAbtrag, dGrundflaecheAuftrag, dGrundflaecheAbtrag;
            bool bRet;
            // Layer names are built only when something will be drawn. Otherwise both stay "0".
            if (clParamMassen.m_bDrawAufAbtrag || clParamMassen.m_bMitRaster)
            {
                CreateLayerNamen_Massenberechnung(clDgm2, out csNewLayer1, out csNewLayer2);

                bool bLayer1 = CL_aldenorVDRAW.LayerExist(csNewLayer1, m_clVdDocument);
                bool bLayer2 = CL_aldenorVDRAW.LayerExist(csNewLayer2, m_clVdDocument);

                // If either layer exists, one delete dialog covers both. The chosen items are
                // removed only from the layers that exist: area entities tagged DGM_XDKZ_MAS_FL on
                // layer 1 and text tagged DGM_XDKZ_MAS_TXT on layer 2.
                if (bLayer1 | bLayer2)
                {
                    csNewLayer = bLayer1 ? csNewLayer2 : csNewLayer1;
                    eDgmDelLayerItems eDelLayerItems = eDgmDelLayerItems.DelNoItems;
                    Frm_melbeVik_DelLayer dlgDelLayer = new Frm_melbeVik_DelLayer(csNewLayer);
                    DialogResult eResult = dlgDelLayer.ShowDialog();
                    if (eResult != DialogResult.OK)
                        return DGM_Result.DGM_CANCEL;
                    eDelLayerItems = dlgDelLayer.DelLayerItems;
                    // A value of 0 means that no items are to be deleted, so both layers are kept
                    // as they are.
                    if (eDelLayerItems != 0)
                    {
                        if (bLayer1) DropOnLayer(csNewLayer1, DGM_XDKZ_MAS_FL, eDelLayerItems);
                        if (bLayer2) DropOnLayer(csNewLayer2, DGM_XDKZ_MAS_TXT, eDelLayerItems);
                    }
                }
            }
            // m_bCreateREB22 is set true on every interactive run, whatever the dialog chose.
            clParamMassen.m_bCreateREB22 = true;
            bRet = Massenberechnung(clDgm2, clParamMassen,
                                    csNewLayer1, csNewLayer2,
                                    out dSummeAuftrag, out dSummeAbtrag,
                                    out dGrundflaecheAuftrag, out dGrundflaecheAbtrag);
            if (!bRet)
                return DGM_Result.DGM_MASSENBERECHNUNG_FAILED;
            return DGM_Result.DGM_NO_ERROR;
        }

        public DGM_Result Action_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                  ref CL_melbeVik_Parameter_Massen clParamMassen)
        {
            return Action_Massenberechnung(clDgm2, ref clParamMassen, true);
        }

        /// <summary>
        /// Clips both models to clPoly and then runs the interactive calculation. When bDefaultGrid
        /// is true, the default grid is defined once in Prepare_Massenberechnung and again inside
        /// the called overload, both times after clipping.
        /// </summary>
        public DGM_Result Action_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                  PolyLine3D clPoly,
                                                  ref CL_melbeVik_Parameter_Massen clParamMassen,
                                                  bool bDefaultGrid)
        {
            DGM_Result eResult = Prepare_Massenberechnung(clDgm2, clPoly,
                                                          clParamMassen, bDefaultGrid);
            if (eResult != DGM_Result.DGM_NO_ERROR)
                return eResult;
            return Action_Massenberechnung(clDgm2, ref clParamMassen, bDefaultGrid);
        }

        public DGM_Result Action_Massenberechnung(VectorDrawDgmLoader clDgm2,
                                                  PolyLine3D clPoly,
                                                  ref CL_melbeVik_Parameter_Massen clParamMassen)
        {
            return Action_Massenberechnung(clDgm2, clPoly, ref clParamMassen, true);
        }

        /// <summary>
        /// Calculation without any dialog. The layer names are built and Massenberechnung runs with
        /// the parameters as given. Existing layers are neither checked nor cleared, and all four
        /// totals are returned to the caller.
        /// </summary>
        public DGM_Result Action_MassenberechnungEX(VectorDrawDgmLoader clDgm2,
                                                    CL_melbeVik_Parameter_Massen clParamMassen,
                                                    out double dAuftrag,
                                                    out double dAbtrag,
                                                    out double dGrundflaecheAuftrag,
                                                    out double dGrundflaecheAbtrag)
        {
            string csNewLayer1 = String.Empty;
            string csNewLayer2 = "0";

            dAuftrag = 0.0;
            dAbtrag = 0.0;
            dGrundflaecheAuftrag = 0.0;
            dGrundflaecheAbtrag = 0.0;

            CreateLayerNamen_Massenberechnung(clDgm2, out csNewLayer1, out csNewLayer2);

            if (!Massenberechnung(clDgm2, clParamMassen,
                                  csNewLayer1, csNewLayer2,
                                  out dAuftrag, out dAbtrag,
                                  out dGrundflaecheAuftrag, out dGrundflaecheAbtrag))
                return DGM_Result.DGM_MASSENBERECHNUNG_FAILED;
            return DGM_Result.DGM_NO_ERROR;
        }

        /// <summary>
        /// Repeats the contour dialog, the layer deletion query, contour creation and a Yes/No
        /// question. The loop ends when the contour dialog is not confirmed, when the layer query
        /// is cancelled, or when the answer is No.
        /// </summary>
        public void Action_ContourLinesMassenBilanz()
        {
            Frm_melbeVik_Isolinien clDlgIsol = new Frm_melbeVik_Isolinien(this,
                                                                      E_melbeVik_DlgColor.ShowBoth);
            DialogResult eResult = DialogResult.OK;
            do
            {
                if (clDlgIsol.ShowDialog() == DialogResult.OK)
                {
                    eResult = Dlg_DelIsoLayer();
                    if (eResult == DialogResult.Cancel)
                        return;

                    CreateContourLines();

                    eResult = MessageBox.Show(dorvoVioRes.IDS_DGM_32460,
                                              dorvoVioRes.FrmHeader_Query,
                                              MessageBoxButtons.YesNo);
                }
                else
                    return;
            } while (eResult == DialogResult.Yes);
        }

        /// <summary>
        /// Computes the intersection lines of this model with clDgm2 into ContourLines. They are
        /// drawn in red on a layer named from the DLINE prefix and both BaseNames, but only when at
        /// least one line exists and the layer check is confirmed.
        /// </summary>
        public void Action_Durchdringungslinien(VectorDrawDgmLoader clDgm2)
        {
            string csLayer = String.Empty;
            string csTempLayer = String.Empty;

            Durchdringungslinien(clDgm2);

            if (ContourLines.Count > 0)
            {
                csTempLayer = CL_aldenorVDRAW.CreateLayerName(Application.PraefixLayerDLINE, BaseName);
                csLayer = CL_aldenorVDRAW.CreateLayerName(csTempLayer, "_");
                csLayer = CL_aldenorVDRAW.CreateLayerName(csLayer, clDgm2.BaseName);
                eDgmDelLayerItems eDelLayerItems = new eDgmDelLayerItems();
                DialogResult eResult = Dlg_CheckLayerExist(csLayer, out eDelLayerItems);
                if (eResult == DialogResult.OK)
                {
                    // A value of 0 keeps the existing layer content. Otherwise the chosen items
                    // tagged with RasterXDataFlag are removed before the new lines are drawn.
                    if (eDelLayerItems != 0)
                        DropOnLayer(csLayer, RasterXDataFlag, eDelLayerItems);
                    DrawContourLines(csLayer, Color.Red);
                }
            }
        }

        private void WriteMessageOfSelectedItems()
        {
            string csSelected = String.Empty;
            // The format arguments are, in order, the total of all three selection lists, then the
            // Bruch count, then the Rand count.
            csSelected = String.Format("\r\n" + dorvoVioRes.IDS_DGM_32324,
                                       m_SS_Rand.Count + m_SS_Bruch.Count + m_SS_Sonst.Count,
                                       m_SS_Bruch.Count,
                                       m_SS_Rand.Count);
            m_clVdDocument.Prompt(csSelected);
            m_clVdDocument.Prompt(null);
        }

        /// <summary>
        /// Puts a handle into exactly one of the three selection lists. It is first removed from
        /// the other two, so a handle changes category instead of being counted twice. The entity
        /// is highlighted only when it is newly added to the target list, and a handle that is
        /// already there is left unchanged. bDoMsg lets callers that add many handles skip the
        /// prompt message.
        /// </summary>
        private void AddEntitiyToSelection(vdHandle vdNewHandle,
                                           SelectionType eSelType,
                                           bool bDoMsg)
        {
            switch (eSelType)
            {
                case SelectionType.SEL_SONST:
                    if (m_SS_Bruch.Contains(vdNewHandle))
                        m_SS_Bruch.Remove(vdNewHandle);
                    if (m_SS_Rand.Contains(vdNewHandle))
                        m_SS_Rand.Remove(vdNewHandle);
                    if (!m_SS_Sonst.Contains(vdNewHandle))
                    {
                        m_SS_Sonst.Add(vdNewHandle);
                        CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdNewHandle, true);
                    }
                    break;
                case SelectionType.SEL_RAND:
                    if (m_SS_Bruch.Contains(vdNewHandle))
                        m_SS_Bruch.Remove(vdNewHandle);
                    if (m_SS_Sonst.Contains(vdNewHandle))
                        m_SS_Sonst.Remove(vdNewHandle);
                    if (!m_SS_Rand.Contains(vdNewHandle))
                    {
                        m_SS_Rand.Add(vdNewHandle);
                        CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdNewHandle, true);
                    }
                    break;
                case SelectionType.SEL_BRUCH:
                    if (m_SS_Rand.Contains(vdNewHandle))
                        m_SS_Rand.Remove(vdNewHandle);
                    if (m_SS_Sonst.Contains(vdNewHandle))
                        m_SS_Sonst.Remove(vdNewHandle);
                    if (!m_SS_Bruch.Contains(vdNewHandle))
                    {
                        m_SS_Bruch.Add(vdNewHandle);
                        CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdNewHandle, true);
                    }
                    break;
            }
            if (bDoMsg)
                WriteMessageOfSelectedItems();
        }

        /// <summary>
        /// Reads the insertion point of a block reference and, if the block has attributes, takes
        /// the first attribute's value as the point number. clPoint is never null on return. On
        /// failure its point number keeps its initial value. A handle that does not resolve to a
        /// vdInsert throws inside the try and gives false.
        /// </summary>
        internal bool GetSymbolsKoordPktNr(vdHandle vdObjHandle,
                                           out aldenorPointAttr clPoint)
        {
            vdInsert clBlk;
            clPoint = new aldenorPointAttr();

            if (vdObjHandle == null)
                return false;
            try
            {
                clBlk = (vdInsert)m_clVdDocument.FindFromHandle(vdObjHandle, typeof(vdInsert));
                clPoint.m_clPoint.Set(clBlk.InsertionPoint.x,
                                      clBlk.InsertionPoint.y,
                                      clBlk.InsertionPoint.z);
                if (clBlk.Attributes.Count > 0)
                    clPoint.m_csPunktnr = clBlk.Attributes[0].ValueString;

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Turns the "Sonst" selection into model points in two passes. With a zero tolerance, only
        /// points at exactly the same coordinates count as existing. The first pass adds only
        /// blocks that carry a point number. The second pass then adds unnumbered blocks, plain
        /// VDraw points and every vertex of 3D lines. Because of this order, a numbered block keeps
        /// its number when an unnumbered entity lies at the same position.
        /// </summary>
        private void AddSelectedPunkte()
        {
            aldenorPointAttr clKoodAttr = null;
            Point3D clCoord = null;
            int iIndex = -1;

            foreach (vdHandle vdHndl in m_SS_Sonst)
            {
                if (!CL_aldenorVDRAW.IsBlockRefObject(m_clVdDocument, vdHndl))
                    continue;
                if (!GetSymbolsKoordPktNr(vdHndl, out clKoodAttr))
                    continue;
                // Blocks without a point number are left for the second pass.
                if (clKoodAttr.m_csPunktnr == null)
                    continue;
                if (!Punkte.PunktExistiert(clKoodAttr.m_clPoint, 0.0, ref iIndex))
                    Punkte.AddNewPunkt(clKoodAttr.m_clPoint, clKoodAttr.m_csPunktnr, ref iIndex);
            }

            foreach (vdHandle vdHndl in m_SS_Sonst)
            {
                if (CL_aldenorVDRAW.IsBlockRefObject(m_clVdDocument, vdHndl))
                {
                    if (!GetSymbolsKoordPktNr(vdHndl, out clKoodAttr))
                        continue;
                    // Numbered blocks were already handled in the first pass.
                    if (clKoodAttr.m_csPunktnr != null)
                        continue;
                    if (!Punkte.PunktExistiert(clKoodAttr.m_clPoint, 0.0, ref iIndex))
                        Punkte.AddNewPunkt(clKoodAttr.m_clPoint, clKoodAttr.m_csPunktnr, ref iIndex);
                    continue;
                }
                if (CL_aldenorVDRAW.IsVDrawPoint(m_clVdDocument, vdHndl))
                {
                    if (!CL_aldenorVDRAW.GetVDrawPointPosition(m_clVdDocument, vdHndl, out clCoord))
                        continue;
                    if (!Punkte.PunktExistiert(clCoord, 0.0, ref iIndex))
                        Punkte.AddNewPunkt(clCoord, null, ref iIndex);
                    continue;
                }
                if (CL_aldenorVDRAW.Is3DLineObject(m_clVdDocument, vdHndl))
                {
                    PolyLine3D clPolyVek = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument,
                                                                            vdHndl,
                                                                            false);
                    for (int i = 0; i < clPolyVek.Count; i++)
                        if (!Punkte.PunktExistiert(clPolyVek[i], 0.0, ref iIndex))
                            Punkte.AddNewPunkt(clPolyVek[i], null, ref iIndex);
                    continue;
                }
            }
        }

        /// <summary>
        /// Every 3D line in the Bruch list becomes a break-line polygon built against Punkte, with
        /// CheckClosed deciding whether it is closed. Only the first handle in the Rand list is
        /// used for the boundary, and it is always forced closed. Entities that are not 3D lines
        /// are ignored in both lists.
        /// </summary>
        private void AddSelectedPolygone()
        {
            foreach (vdHandle vdHndl in m_SS_Bruch)
            {
                if (CL_aldenorVDRAW.Is3DLineObject(m_clVdDocument, vdHndl))
                {
                    PolyLine3D clPolyVek = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument,
                                                                            vdHndl,
                                                                            false);
                    clPolyVek.CheckClosed();
                    CL_melbeVik_POLYGON clBruchkante = new CL_melbeVik_POLYGON(clPolyVek, E_melbeVik_Poly.MELBEVIK_POLY_BRUCH, Punkte, 0);
                    Bruchkanten.Add(clBruchkante);
                    MitBruchkanten = Bruchkanten.Count > 0;
                }
            }
            if (m_SS_Rand.Count > 0)
            {
                vdHandle vdHndl = m_SS_Rand[0];
                if (CL_aldenorVDRAW.Is3DLineObject(m_clVdDocument, vdHndl))
                {
                    PolyLine3D clPolyVek = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument,
                                                                            vdHndl,
                                                                            false);
                    clPolyVek.Closed = true;
                    CL_melbeVik_POLYGON clRand = new CL_melbeVik_POLYGON(clPolyVek, E_melbeVik_Poly.MELBEVIK_POLY_RAND, Punkte, 0);
                    Rand = clRand;
                    MitAussenrand = Rand.Count > 0;
                }
            }
        }

        /// <summary>
        /// Deletes the existing output files for this name, rebuilds the point, break-line and
        /// boundary data from the selections and writes them. Points are added before polygons
        /// because the polygons are built against Punkte. FileName_Pkt is set before SaveKooBrkRnd,
        /// which writes to that name.
        /// </summary>
        private void SaveSelectedEntities(string csFileName)
        {
            RemoveFiles(csFileName, 1044 /* Koo-Bruch-Rand */);
            if (m_SS_Sonst.Count > 0)
                AddSelectedPunkte();
            if (m_SS_Bruch.Count > 0 || m_SS_Rand.Count > 0)
                AddSelectedPolygone();
            FileName_Pkt = csFileName;
            SaveKooBrkRnd();
        }

        private void SaveSelectedEntities()
        {
            // If the user cancels the file dialog, nothing is saved. On OK the chosen folder
            // becomes the default path for later file dialogs.
            if (!QueryKooDateinameForOutput(dorvoVioRes.IDS_DGM_30954,
                                            Application.DefaultDataPath))
                return;

            Application.SetDefaultPath(FileName_Pkt);
            SaveSelectedEntities(FileName_Pkt);
        }

        /// <summary>
        /// Returns the part of the string before the first ';'. For example, "ABC;DEF" gives "ABC",
        /// a string without ';' is returned whole, and null or empty gives String.Empty.
        /// </summary>
        public static string KeyWord(string csKeywordString)
        {
            if (String.IsNullOrEmpty(csKeywordString))
                return String.Empty;
            string[] aSplit = csKeywordString.Split(new Char[]{';'});
            return aSplit[0];
        }
    }
}
