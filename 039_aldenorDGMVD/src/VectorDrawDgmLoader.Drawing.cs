/*
 * Draws a digital terrain model (DGM) into a VectorDraw document and shows temporary overlays on
 * top of it. The model is drawn as 3D faces, break and boundary lines as polylines, and points as
 * block inserts. Draw picks the parts to render from the display flags on Application, and
 * DrawDialog sets those flags through a form before redrawing. DrawDg3 reads a binary .dg3 file
 * header and sends versions 3/4 and 5/6 to separate readers that colour difference faces by the
 * sign of a volume delta. The methods share m_clVdDocument, the Punkte and Dreiecke lists, and the
 * layer names; the GrDraw methods batch lines between GrDraw_Init and GrDraw. Triangulation and
 * PrepareOrgData log their options to an error file opened and closed around the work.
 */
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Constants;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;

using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.DGM;

namespace aldenor.DGM_VD
{
    /// <summary>
    /// DGM-Klasse für die Anzeige eines Digitalen Geländemodells (3Flaechen, Bruchkanten, Randkanten, Punkte)
    /// </summary>
    public partial class VectorDrawDgmLoader : DGM.DgmBase
    {
        /// <summary>
        /// Zeichne das DGM als Permanentes Netz
        /// </summary>
        public void DrawAsPNetz(System.Drawing.Color clColor, Byte sAlphaBlending, String csLayer)
        {
            // The layer is set up and its existing entities removed first, so calling this again
            // replaces the net instead of stacking a second copy on it.
            CL_aldenorVDRAW.AddNewLayer(csLayer, m_clVdDocument);
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer, m_clVdDocument);

            // Hands off to the four-argument overload, always passing false as the last flag.
            DrawAsPNetz(clColor, sAlphaBlending, csLayer, false);
        }

        /// <summary>
        /// Zeichne das DGM als Permanentes Netz
        /// </summary>
        public void DrawAsPNetz(int nColor, Byte sAlphaBlending, String csLayer)
        {
            // The palette index is turned into a system colour; an index outside the palette fails
            // in the indexer.
            DrawAsPNetz(m_clVdDocument.Palette[nColor].SystemColor, sAlphaBlending, csLayer);
        }


        /// <summary>
        /// Zeichne das DGM als Permanentes Netz
        /// </summary>
        public void DrawAsPNetz(int nColor, String csLayer)
        {
            // 255 means fully opaque, so this overload never sets transparency.
            DrawAsPNetz(m_clVdDocument.Palette[nColor].SystemColor, 255, csLayer);
        }

        /// <summary>
        /// Zeichne das DGM als 3-dimensionale Flächen
        /// </summary>
        public void DrawAs3DFlaeche()
        {
            // The single colour from the settings is used for every face unless coloured mode
            // replaces it per triangle below.
            int nColorIndexDraw = Application.m_nDgmColorIndex;

            vdColor colorDraw = m_clVdDocument.Palette[nColorIndexDraw];
            // The progress bar runs on a 0–100 scale, so dPercent is a percentage, not a count.
            double dPercent = 0;

            //************************************************
            // Neue Layer anlegen
            //************************************************
            CL_aldenorVDRAW.AddNewLayer(LayerDgm, m_clVdDocument);

            m_csCurrentLayerDGM = LayerDgm;

            m_clVdDocument.MeterProgress.start("Lade DGM ...", 100);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);

            Int32 nIndPkt1, nIndPkt2, nIndPkt3;

            // A first point index of -1 marks a triangle that is skipped without drawing.
            for (Int32 i = 0; i < Dreiecke.Count; i++)
            {
                if (Dreiecke[i].m_lIndPkt1 == -1)
                {
                    continue;
                }
                nIndPkt1 = Dreiecke[i].m_lIndPkt1;
                nIndPkt2 = Dreiecke[i].m_lIndPkt2;
                nIndPkt3 = Dreiecke[i].m_lIndPkt3;
                // A triangle with any index outside Punkte is skipped silently, so broken topology
                // leaves a gap instead of throwing.
                if (nIndPkt1 >= Punkte.Count || nIndPkt1 < 0 ||
                    nIndPkt2 >= Punkte.Count || nIndPkt2 < 0 ||
                    nIndPkt3 >= Punkte.Count || nIndPkt3 < 0)
                {
                    continue;
                }

                // Corners are taken through KoordWcs, unlike DrawBrk and GrDraw_Triang, which read
                // Punkte[...].Koordinaten directly.
                Point3D Pt1 = KoordWcs(nIndPkt1);
                Point3D Pt2 = KoordWcs(nIndPkt2);
                Point3D Pt3 = KoordWcs(nIndPkt3);

                gPoint gPt1 = new gPoint(Pt1.X, Pt1.Y, Pt1.Z);
                gPoint gPt2 = new gPoint(Pt2.X, Pt2.Y, Pt2.Z);
                gPoint gPt3 = new gPoint(Pt3.X, Pt3.Y, Pt3.Z);

                vd3DFace vdFace;

                // In coloured mode the face colour comes from the mean height, e.g. Z = 100, 102,
                // 104 gives 102.0 passed to ColorScales.GetColor.
                if (Application.m_bShowMitFarbe == true)
                {
                    double dIntensivity = (Pt1.Z + Pt2.Z + Pt3.Z) / (double)3.0;
                    colorDraw = new vdColor(Application.ColorScales.GetColor(dIntensivity));
                }

                // vd3DFace takes four corners; a triangle repeats its third point as the fourth.
                vdFace = new vd3DFace(m_clVdDocument,
                                        gPt1, gPt2, gPt3, gPt3);
                vdFace.Layer = m_clVdDocument.Layers.FindName(LayerDgm);
                vdFace.PenColor = colorDraw;
                // Alpha and the transparency method are only touched for values below 255, so
                // opaque faces keep the default pen settings.
                if (Application.m_sDgmAlphaBlending != 255)
                {
                    vdFace.PenColor.AlphaBlending = Application.m_sDgmAlphaBlending;
                    vdFace.TransparencyMethod = vdFigure.TransparencyMethodEnum.NormalTransparency;
                }
                // Tags the face with the 3D-area code so other code can tell DGM faces apart from
                // other drawing entities by their XData.
                Add_XData_Standard(vdFace, DGM_XDKZ_3DFLAECHE);

                // Figure in die aktuelle Layout-Übersicht einfügen
                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, vdFace);

                // Percent uses the loop index before the step, e.g. i = 250 of 1000 triangles
                // gives 25; the last step reaches (n-1)/n·100, and stop() ends the bar.
                dPercent = ((double)(i)) / ((double)(Dreiecke.Count)) * 100.0;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);
            }
            m_clVdDocument.MeterProgress.stop();

        }


        /// <summary>
        /// Zeichne den DGM-Rand oder Kantenzug
        /// </summary>
        public void DrawBrk(DGM.CL_melbeVik_POLYGON clBrk, Int32 nKennung, String csLayer, Int32 nFarbe)
        {
            // A line needs at least two stored points; shorter polygons are ignored without adding
            // anything.
            if (clBrk.Count < 2)
                return;

            // Anzahl Pkte, wenn geschlossen wird der letzte Punkt nicht benötigt
            int nCount = clBrk.Closed ? clBrk.Count - 1 : clBrk.Count;

            // The polyline is tied to the document before setDocumentDefaults runs, and is only
            // added to the layout at the end, after all vertices, layer, colour and flag are set.
            vdPolyline clBrkLine = new vdPolyline();
            clBrkLine.SetUnRegisterDocument(m_clVdDocument);
            clBrkLine.setDocumentDefaults();

            // For a closed polygon the stored closing point is dropped, e.g. A,B,C,D,A (Count 5)
            // gives 4 vertices, and the close flag below draws the last edge.
            for (int i = 0; i < nCount; i++)
            {
                // Polygon entries are indices into Punkte; an index outside Punkte throws here.
                clBrkLine.AppendVertex(new Vertex(Punkte[clBrk[i]].Koordinaten.X, Punkte[clBrk[i]].Koordinaten.Y, Punkte[clBrk[i]].Koordinaten.Z));
            }
            clBrkLine.Layer = m_clVdDocument.Layers.FindName(csLayer);
            // Convert.ToInt16 throws OverflowException for colour numbers outside the Int16 range.
            clBrkLine.PenColor.ColorIndex = Convert.ToInt16(nFarbe);
            clBrkLine.Flag = (clBrk.Closed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN);
            Add_XData_Standard(clBrkLine, nKennung);
            // Figure in die aktuelle Layout-Übersicht einfügen.
            CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, clBrkLine);
        }

        /// <summary>
        /// Zeichne die Bruchkanten
        /// </summary>
        /// <param name="bDrawBruchkanten">true: Bruchkanten zeichnen, false: Innenränder zeichnen</param>
        public void DrawBruchkanten(bool bDrawBruchkanten)
        {

            // With no break lines there is nothing to draw, and the layers and progress bar are
            // left untouched.
            if (this.Bruchkanten == null ||
                this.Bruchkanten.Count < 1)
                return;

            // Both layers are needed because the loop can send a line to either one depending on
            // its PolyType.
            CL_aldenorVDRAW.AddNewLayer(LayerBrk, m_clVdDocument);
            CL_aldenorVDRAW.AddNewLayer(LayerRnd, m_clVdDocument);

            double dPercent;
            string csLayer;

            // Bruchlinie
            int nFarbe;
            int nKennung;
            // Fortschrittsbalken zurücksetzen
            dPercent = 0;
            // The progress bar is reset to 0 so it does not carry over state from an earlier
            // drawing step.
            m_clVdDocument.MeterProgress.start(Properties.dorvoVioRes.IDS_DGM_32330, 100);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);

            for (Int32 i = 0; i < Bruchkanten.Count; i++)
            {
                // Lines with 0 or 1 points are skipped here; DrawBrk would also reject them.
                if (Bruchkanten[i].Count <= 1)
                {
                    continue;
                }
                // true drops inner boundaries (INNEN_RANDKANTE) and false drops
                // NORMAL_OHNE_DREIECKSKANTE lines; any other PolyType passes both filters.
                if (((Bruchkanten[i].PolyType == DGM.E_melbeVik_Poly.NORMAL_OHNE_DREIECKSKANTE) && (bDrawBruchkanten == false))
                    || ((Bruchkanten[i].PolyType == DGM.E_melbeVik_Poly.INNEN_RANDKANTE) & (bDrawBruchkanten == true)))
                {
                    continue;
                }
                // Only NORMAL_OHNE_DREIECKSKANTE goes to the break layer in colour 2; every other
                // type that passed the filter goes to the boundary layer in colour 3.
                if (Bruchkanten[i].PolyType == DGM.E_melbeVik_Poly.NORMAL_OHNE_DREIECKSKANTE)
                {
                    nFarbe = 2;
                    nKennung = BreakXDataCode;
                    csLayer = LayerBrk;
                    CurrentLayerBrk = csLayer;
                }
                else
                {
                    nFarbe = 3;
                    nKennung = InnerRoundXDataCode;
                    csLayer = LayerRnd;
                    CurrentLayerRnd = csLayer;
                }
                DrawBrk(Bruchkanten[i], nKennung, csLayer, nFarbe);
                // Fortschrittsbalken anpassen
                dPercent = ((double)(i)) / ((double)(Bruchkanten.Count)) * 100.0;
                // Percent counts skipped polygons too, so the bar also moves over lines that were
                // not drawn.
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);
            };
            m_clVdDocument.MeterProgress.stop();

        }

        /// <summary>
        /// Zeichne die Randkanten
        /// </summary>
        public void DrawRandkanten()
        {
            // The boundary layer is created even when there is no outer boundary, because the
            // inner boundaries below use it as well.
            CL_aldenorVDRAW.AddNewLayer(LayerRnd, m_clVdDocument);

            // The outer boundary is drawn in colour 0 with RoundXDataCode; null or single-point
            // boundaries are skipped.
            if (Rand != null &&
                Rand.Count > 1)
                DrawBrk(Rand, RoundXDataCode, LayerRnd, 0);

            // Inner boundaries come from the Bruchkanten list, so they are drawn with the boundary
            // even when break lines are switched off.
            this.DrawBruchkanten(false);

            // Recorded after drawing, whether or not any boundary was actually drawn.
            CurrentLayerRnd = LayerRnd;
        }


        /// <summary>
        /// Zeichne die Punkte
        /// </summary>
        public void DrawPunkte()
        {
            Int32 i;

            //************************************************
            // Blockparameter zuweisen
            //************************************************
            string csLayer = LayerPkt;
            // The symbol may be a block name already in the drawing or a file path; the checks
            // below accept either.
            string csSymbol = Application.m_csPktSymbol;
            CurrentLayerPkt = csLayer;

            // Only when neither block nor file exists does CheckFilePunktsymbol run; it may return
            // another symbol path through csSymbol, and false aborts before any point is drawn.
            if (CL_aldenorVDRAW.BlockExist(csSymbol, m_clVdDocument) == false)
            {
                if (System.IO.File.Exists(csSymbol) == false)
                {
                    if (CheckFilePunktsymbol(this.Application, Application.m_csPktSymbol, out csSymbol) == false)
                        return;
                }
            }

            double dPercent = 0;
            m_clVdDocument.MeterProgress.start(Properties.dorvoVioRes.IDS_DGM_32330, 100L);
            m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);

            // Points flagged as not to be considered (Beruecksichtigen false) get no symbol.
            for (i = 0; i < CountPoints; i++)
            {
                if (Punkte[i].Beruecksichtigen == false)
                {
                    continue;
                }
                // Each insert uses the point scale from settings and rotation 0, and carries the
                // point XData code, application name, BaseName and point number.
                CL_aldenorVDRAW.BlockInsert(m_clVdDocument, csSymbol,
                                        Punkte[i].Koordinaten, Application.m_dPktMasstab, 0, csLayer,
                                        DGM_XDKZ_PUNKT, m_csApplicationName, BaseName, Punkte[i].PunktNr);
                dPercent = ((double)(i)) / ((double)(CountPoints)) * 100.0;
                m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);
            }
            m_clVdDocument.MeterProgress.stop();
        }

        /// <summary>
        /// Zeichne DGM
        /// </summary>
        public void Draw()
        {
            // The net comes first, then break lines, boundaries and points; m_bShowAsPolyFace
            // picks the polyface net over single 3D faces.
            if (this.Application.m_bShowNetz)
            {
                if (this.Application.m_bShowAsPolyFace)
                    this.DrawAsPNetz();
                else
                    this.DrawAs3DFlaeche();
            }
            if (this.Application.m_bShowMitBrk)
                this.DrawBruchkanten(true);
            if (this.Application.m_bShowMitRnd)
                this.DrawRandkanten();
            if (this.Application.m_bShowMitPunkten)
                this.DrawPunkte();

            // DWG-Anzeige auffrischen
            m_clVdDocument.Redraw(true);
        }



        /// <summary>
        /// Zeichne DGM aus Datei V3 und V4
        /// </summary>
        /// <param name="clReader"></param>
        internal void DrawDg3_V3_V4(BinaryReader clReader, String szLayer)
        {
            // The three points are reused for every record, and each record overwrites all their
            // coordinates.
            Point3D[] atDreieck = new Point3D[3];

            atDreieck[0] = new Point3D();
            atDreieck[1] = new Point3D();
            atDreieck[2] = new Point3D();

            //***************************************************
            // Datei einlesen
            //***************************************************
            ImBksTrianguliert = clReader.ReadBoolean();

            // File layout after the version header read by DrawDg3: a Boolean, then the UCS, then
            // triangle records up to end of stream.
            UCS.Load(clReader);

            //************************************************
            // Neue Layer anlegen
            //************************************************
            CL_aldenorVDRAW.AddNewLayer(szLayer, m_clVdDocument);
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(szLayer, m_clVdDocument);

            // Each record is nine doubles (three X,Y,Z corners) plus one delta, 80 bytes; a
            // truncated last record makes ReadDouble throw EndOfStreamException.
            while (clReader.BaseStream.Position < clReader.BaseStream.Length)
            {

                for (int nPkt = 0; nPkt < 3; nPkt++)
                {
                    atDreieck[nPkt].X = clReader.ReadDouble();
                    atDreieck[nPkt].Y = clReader.ReadDouble();
                    atDreieck[nPkt].Z = clReader.ReadDouble();
                }
                double dDelta = clReader.ReadDouble();

                // Triangles with zero delta are not drawn, leaving only areas with a difference.
                if (dDelta == 0)
                    continue;

                // Corners are used as stored in the file, without KoordWcs.
                gPoint gPt1 = CL_aldenorVDRAW.New_gPoint(atDreieck[0]);
                gPoint gPt2 = CL_aldenorVDRAW.New_gPoint(atDreieck[1]);
                gPoint gPt3 = CL_aldenorVDRAW.New_gPoint(atDreieck[2]);
                Int32 nFarbe;
                // The sign of the delta decides the colour: positive gives index 2, negative gives
                // index 0.
                if (dDelta > 0)
                    nFarbe = 2;
                else
                    nFarbe = 0;

                vd3DFace vdFace = new vd3DFace(m_clVdDocument,
                                    gPt1, gPt2, gPt3, gPt3);
                vdFace.Layer = m_clVdDocument.Layers.FindName(szLayer);
                vdFace.PenColor.ColorIndex = Convert.ToInt16(nFarbe);
                if (Application.m_sDgmAlphaBlending != 255)
                {
                    vdFace.PenColor.AlphaBlending = Application.m_sDgmAlphaBlending;
                    vdFace.TransparencyMethod = vdFigure.TransparencyMethodEnum.NormalTransparency;
                }

                // Kennung für 3-d-Flächenmodell am DGM hinterlegen
                Add_XData_Standard(vdFace, DGM_XDKZ_MAS_FL);

                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, vdFace);
            }
            // The reader is closed here; the later Close in DrawDg3 on the same reader then has no
            // further effect.
            clReader.Close();
        }

        /// <summary>
        /// Zeichne DGM aus Datei V5
        /// </summary>
        public void DrawDg3_V5(String szLayer)
        {
            // These values are only passed by ref to DeltaVolumen_DG3 for each triangle.
            double clVertex1, clVertex2, clVertex3;

            clVertex1 = 0.0;
            clVertex2 = 0.0;
            clVertex3 = 0.0;

            int nColorIndexDraw = Application.m_nDgmColorIndex;

            vdColor colorDraw = m_clVdDocument.Palette[nColorIndexDraw];

            //************************************************
            // Neue Layer anlegen
            //************************************************
            CL_aldenorVDRAW.AddNewLayer(szLayer, m_clVdDocument);
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(szLayer, m_clVdDocument);

            // The reference height is the larger of |Z_max| and Attribute_max, rounded, plus 10,
            // e.g. Z_max = -153.4 and Attribute_max = 120.2 give 153 + 10 = 163; Math.Round rounds
            // .5 to even.
            double dZ_Max = System.Math.Round(System.Math.Max(Math.Abs(this.Z_max), this.Attribute_max), 0) + 10.0;

            //************************************************
            // Dreiecke durchlaufen
            //************************************************
            System.Diagnostics.Debug.WriteLine($"Anzahl Dreiecke: {this.Dreiecke.Count}");

            Int32 nIndPkt1, nIndPkt2, nIndPkt3;

            // Triangles are filtered the same way as in DrawAs3DFlaeche: -1 markers and
            // out-of-range indices are skipped.
            for (Int32 i = 0; i < this.Dreiecke.Count; i++)
            {
                if (this.Dreiecke[i].m_lIndPkt1 == -1)
                    continue;
                nIndPkt1 = this.Dreiecke[i].m_lIndPkt1;
                nIndPkt2 = this.Dreiecke[i].m_lIndPkt2;
                nIndPkt3 = this.Dreiecke[i].m_lIndPkt3;
                if ((nIndPkt1 >= Punkte.Count) || (nIndPkt1 < 0) ||
                    (nIndPkt2 >= Punkte.Count) || (nIndPkt2 < 0) ||
                    (nIndPkt3 >= Punkte.Count) || (nIndPkt3 < 0))
                    continue;

                // Triangles with no volume difference against dZ_Max are not drawn.
                double dDelta = this.Dreiecke[i].DeltaVolumen_DG3(this.Punkte, dZ_Max, ref clVertex1, ref clVertex2, ref clVertex3);
                if (dDelta == 0)
                    continue;

                // Punktkoordinaten berechnen
                gPoint clPt1 = CL_aldenorVDRAW.New_gPoint(KoordWcs(nIndPkt1));
                gPoint clPt2 = CL_aldenorVDRAW.New_gPoint(KoordWcs(nIndPkt2));
                gPoint clPt3 = CL_aldenorVDRAW.New_gPoint(KoordWcs(nIndPkt3));
                // Heights become attribute minus terrain height, e.g. Attribut 105 and z 102 give
                // 3, so the face shows the difference surface and not the terrain.
                clPt1.z = this.Punkte[nIndPkt1].Attribut - clPt1.z;
                clPt2.z = this.Punkte[nIndPkt2].Attribut - clPt2.z;
                clPt3.z = this.Punkte[nIndPkt3].Attribut - clPt3.z;
                Int32 nFarbe;
                // Positive delta gives colour 2, otherwise colour 0, matching the V3/V4 reader.
                if (dDelta > 0)
                    nFarbe = 2;
                else
                    nFarbe = 0;
                vd3DFace vdFace = new vd3DFace(m_clVdDocument,
                                    clPt1, clPt2, clPt3, clPt3);

                vdFace.Layer = m_clVdDocument.Layers.FindName(szLayer);
                vdFace.PenColor.ColorIndex = Convert.ToInt16(nFarbe);
                if (Application.m_sDgmAlphaBlending != 255)
                {
                    vdFace.PenColor.AlphaBlending = Application.m_sDgmAlphaBlending;
                    vdFace.TransparencyMethod = vdFigure.TransparencyMethodEnum.NormalTransparency;
                }

                // Kennung für 3-d-Flächenmodell am DGM hinterlegen
                Add_XData_Standard(vdFace, DGM_XDKZ_MAS_FL);

                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clVdDocument, vdFace);
            }
        }


        /// <summary>
        /// Zeichne DGM aus Datei
        /// </summary>
        internal void DrawDg3(String szLayer)
        {
            FileStream clFileStream;
            // The file is opened read-only; a missing file makes the FileStream constructor throw
            // before any drawing happens.
            clFileStream = new FileStream(FileName_Dg3, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            if (clFileStream == null)
                return;

            BinaryReader clReader;
            clReader = new BinaryReader(clFileStream);
            if (clReader == null)
                return;

            Int32 nVersion = 0;
            String szVersion = "";
            // If the first character is 'G', the 18 characters are the version text; otherwise the
            // stream is rewound and read as a length-prefixed BinaryReader string.
            char[] cBuff = clReader.ReadChars(18);

            if (cBuff[0] == 'G')
                szVersion = new String(cBuff);
            else
            {
                clReader.BaseStream.Position = 0;
                szVersion = clReader.ReadString();
            }

            // The version number is characters 11–13 of the text, e.g. "…005…" at that spot gives
            // 5; non-digits or a shorter string make Parse or Substring throw, and text without
            // DgmDGXversion leaves 0.
            if (szVersion.Contains(DgmDGXversion))
                nVersion = Int32.Parse(szVersion.Substring(11, 3));

            // Versions 3/4 go on reading from the current position of this reader; versions 5/6
            // close it and load the complete model into a new loader from FileName_Pkt, leaving
            // this instance's data unchanged; any other version draws nothing.
            switch (nVersion)
            {
                case 3:
                case 4:
                    DrawDg3_V3_V4(clReader, szLayer);
                    clReader.Close();
                    break;
                case 5:
                case 6:
                    clReader.Close();
                    VectorDrawDgmLoader clDgmVdrNeu = new VectorDrawDgmLoader(this.Application, m_clVdDocument);
                    clDgmVdrNeu.FileName_Pkt = this.FileName_Pkt;
                    clDgmVdrNeu.LoadKomplett_DG3(false);
                    clDgmVdrNeu.DrawDg3_V5(szLayer);
                    break;
                default:
                    clReader.Close();
                    break;
            }


        }

        /// <summary>
        /// Dialog zur Anzeige des DGM im .dwg
        /// </summary>
        public void DrawDialog()
        {
            // The dialog opens with the layer options that match the loaded model; points and
            // coloured mode always start switched off.
            Application.m_bShowMitBrk = MitBruchkanten | MitInnenrand;
            Application.m_bShowMitRnd = MitAussenrand;
            Application.m_bShowMitPunkten = false;
            Application.m_bShowMitFarbe = false;

            // Dialog mit Anzeigeoptionen aufrufen
            Frm_melbeVik_Show clFrm = new Frm_melbeVik_Show(this, false, false);
            // Parameter aus dem Dialog werden in der Applikations-Klasse abgelegt.
            // Es soll nach Parameteränderung gezeichnet werden
            if (clFrm.ShowDialog() == DialogResult.OK)
            {
                // Only on OK are the existing DGM entities removed and everything redrawn with the
                // new flags; Cancel leaves the drawing unchanged.
                DropDgmInDwg();
                this.Draw();
            }
        }

        /// <summary>
        /// DGM laden und im aktuell geöffneten .dwg anzeigen
        /// </summary>
        /// <param name="csFileName"></param>
        public void LoadIntoDrawing(string csFileName)
        {
            // erst mal alles loeschen
            this.Clear();
            // The file name must be set before LoadKomplett, which reads from it; a failed load
            // returns before the dialog is shown.
            FileName_Pkt = csFileName;
            if (LoadKomplett(false) == false)
                return;
            this.DrawDialog();
        }


        /// <summary>
        /// Dreieck im DGM graphisch darstellen
        /// </summary>
        internal void GrDraw_Triang(CL_melbeVik_TRIANG clDreieck, System.Drawing.Color clSysColor, Boolean bHighLight)
        {
            // The three point indices must be valid in Punkte, otherwise the indexer throws.
            Int32 iInd1, iInd2, iInd3;
            iInd1 = clDreieck.m_lIndPkt1;
            iInd2 = clDreieck.m_lIndPkt2;
            iInd3 = clDreieck.m_lIndPkt3;

            // Init, the three AddLine calls and GrDraw must run in this order; the edges 1–2, 2–3
            // and 3–1 close the triangle outline.
            CL_aldenorVDRAW.GrDraw_Init(m_clVdDocument);
            // 1.Linie
            Point3D Pt1 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
            Point3D Pt2 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
            CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
            // 2.Linie
            Pt1 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
            Pt2 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
            CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
            // 3.Linie
            Pt1 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
            Pt2 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
            CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
            CL_aldenorVDRAW.GrDraw(m_clVdDocument);

        }

        /// <summary>
        /// Dreiecke im DGM graphisch verlinken
        /// </summary>
        internal void GrDraw_SelectedTriangles(CL_melbeVik_TRIANG clDreieck1, CL_melbeVik_TRIANG clDreieck2, System.Drawing.Color clSysColor, Boolean bHighLight)
        {
            // Both triangles are collected in one Init/GrDraw batch so they show together; a null
            // triangle is skipped and only the other is drawn.
            Int32 iInd1, iInd2, iInd3;
            CL_aldenorVDRAW.GrDraw_Init(m_clVdDocument);
            if (clDreieck1 != null)
            {
                iInd1 = clDreieck1.m_lIndPkt1;
                iInd2 = clDreieck1.m_lIndPkt2;
                iInd3 = clDreieck1.m_lIndPkt3;

                // 1.Linie
                Point3D Pt1 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
                Point3D Pt2 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
                // 2.Linie
                Pt1 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
                Pt2 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
                // 3.Linie
                Pt1 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
                Pt2 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
            }

            if (clDreieck2 != null)
            {

                iInd1 = clDreieck2.m_lIndPkt1;
                iInd2 = clDreieck2.m_lIndPkt2;
                iInd3 = clDreieck2.m_lIndPkt3;

                // 1.Linie
                Point3D Pt1 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
                Point3D Pt2 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
                // 2.Linie
                Pt1 = new Point3D(Punkte[iInd2].Koordinaten.X, Punkte[iInd2].Koordinaten.Y, Punkte[iInd2].Koordinaten.Z);
                Pt2 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
                // 3.Linie
                Pt1 = new Point3D(Punkte[iInd3].Koordinaten.X, Punkte[iInd3].Koordinaten.Y, Punkte[iInd3].Koordinaten.Z);
                Pt2 = new Point3D(Punkte[iInd1].Koordinaten.X, Punkte[iInd1].Koordinaten.Y, Punkte[iInd1].Koordinaten.Z);
                CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
            }

            CL_aldenorVDRAW.GrDraw(m_clVdDocument);

        }

        /// <summary>
        /// Dreieck im DGM graphisch darstellen
        /// </summary>
        internal void GrDraw_Triang(Int32 nIndTriang, System.Drawing.Color clSysColor, Boolean bHighLight)
        {
            // Looks up the triangle by index in Dreiecke; no range check is done here.
            this.GrDraw_Triang(Dreiecke[nIndTriang], clSysColor, bHighLight);
        }

        /// <summary>
        /// Dreieck im DGM graphisch darstellen, nIndTriang darf auch negativ (unterhalb von 0) sein
        /// </summary>
        internal void GrDraw_SelectedTriangles(Int32 nIndTriang1, Int32 nIndTriang2, System.Drawing.Color clSysColor, Boolean bHighLight)
        {
            // A negative index stands for no triangle, e.g. (-1, 7) outlines only triangle 7.
            CL_melbeVik_TRIANG clDreieck1 = nIndTriang1 < 0 ? null : Dreiecke[nIndTriang1];
            CL_melbeVik_TRIANG clDreieck2 = nIndTriang2 < 0 ? null : Dreiecke[nIndTriang2];
            GrDraw_SelectedTriangles(clDreieck1, clDreieck2, clSysColor, bHighLight);
        }

        /// <summary>
        /// Dreieck im DGM graphisch darstellen
        /// </summary>
        internal void GrDraw_Triang(Int32 nIndTriang, Int32 nColor, Boolean bHighLight)
        {
            // The colour index is turned into a system colour through the document palette before
            // drawing.
            System.Drawing.Color clSysColor = CL_aldenorVDRAW.ColorIndexToSysColor(m_clVdDocument, nColor);
            this.GrDraw_Triang(Dreiecke[nIndTriang], clSysColor, bHighLight);
        }

        /// <summary>
        /// Gesamtes DGM graphisch darstellen
        /// </summary>
        internal void GrDraw(System.Drawing.Color clSysColor, Boolean bHighLight)
        {
            m_clVdDocument.Redraw(true); // Falsche Darstellung bei GrDrawTriang und GrDrawStrAssoc ohne dies
            CL_aldenorVDRAW.GrDraw_Init(m_clVdDocument);
            // Lines come from each point's edge list, with IndexPunkt2 giving the other end of
            // edge iPkt; points without edges add nothing.
            for (int iStart = 0; iStart < Punkte.Count; iStart++)
            {
                if (Punkte[iStart].AnzKanten == 0)
                {
                    continue;
                }
                for (int iPkt = 0; iPkt < Punkte[iStart].AnzKanten; iPkt++)
                {
                    int iEnd = Punkte[iStart].IndexPunkt2(iPkt);
                    Point3D Pt1 = new Point3D(Punkte[iStart].Koordinaten.X, Punkte[iStart].Koordinaten.Y, Punkte[iStart].Koordinaten.Z);
                    Point3D Pt2 = new Point3D(Punkte[iEnd].Koordinaten.X, Punkte[iEnd].Koordinaten.Y, Punkte[iEnd].Koordinaten.Z);
                    CL_aldenorVDRAW.GrDraw_AddLine(m_clVdDocument, Pt1, Pt2, clSysColor);
                }
            }
            CL_aldenorVDRAW.GrDraw(m_clVdDocument);
        }
        /// <summary>
        /// Gesamtes DGM graphisch darstellen
        /// </summary>
        internal void GrDraw(Int32 nColor, Boolean bHighLight)
        {
            // This redraw is followed by another one inside the Color overload it calls.
            m_clVdDocument.Redraw(true); // Falsche Darstellung bei GrDrawTriang und GrDrawStrAssoc ohne dies
            System.Drawing.Color clSysColor = CL_aldenorVDRAW.ColorIndexToSysColor(m_clVdDocument, nColor);
            this.GrDraw(clSysColor, bHighLight);
        }
        /// <summary>
        /// Anzeige des gesamten DGMs oder eine bestimmten Polygon
        /// </summary>
        internal void GrDraw(System.Drawing.Color clSysColor, Boolean bHighLight, Boolean bRegenDGM)
        {
            // With bRegenDGM the permanent entities are removed and rebuilt by Draw, and the
            // colour and highlight arguments are not used; otherwise only the temporary edge
            // overlay is drawn.
            if (bRegenDGM)
            {
                this.DropDgmInDwg();
                this.Draw();
            }
            else
                GrDraw(clSysColor, bHighLight);
        }
        /// <summary>
        /// Anzeige des gesamten DGMs oder eine bestimmten Polygon
        /// </summary>
        internal void GrDraw(Int32 nColor, Boolean bHighLight, Boolean bRegenDGM)
        {
            // Same branching as the Color overload, with the colour index converted only on the
            // overlay path.
            if (bRegenDGM)
            {
                this.DropDgmInDwg();
                this.Draw();
            }
            else
                GrDraw(nColor, bHighLight);
        }


        /// <summary>
        /// Auf das DGM zoomen
        /// </summary>
        public void Zoom()
        {
            // Adds 10 % of the extent on each side, e.g. R from 1000 to 2000 gives a margin of 100
            // and a window from 900 to 2100; Z is fixed at 0.
            double dBufR = Math.Abs(R_max - R_min) * 0.1;
            double dBufH = Math.Abs(H_max - H_min) * 0.1;
            Point3D Pt1 = new Point3D(R_min - dBufR, H_min - dBufH, 0);
            Point3D Pt2 = new Point3D(R_max + dBufR, H_max + dBufH, 0);

            CL_aldenorVDRAW.ZoomWindow(m_clVdDocument, Pt1, Pt2);
        }


        /// <summary>
        /// visualisiert die Triangulation
        /// </summary>
        /// <param name="csAktCmdName">Befehlsname für die Ausgabedatei</param>
        /// <returns></returns>
        internal Boolean Triangulation(String csAktCmdName)
        {
            // The error file has to be open before PrintMessage, since the option lines below are
            // logged there.
            OpenErrorDatei(csAktCmdName);

            PrintMessage(Properties.dorvoVioRes.IDS_DGM_32368, csAktCmdName); // " <<<<<< " + szAktCmdName + ": Triangulation gestartet >>>>>>");
            if (ImBksTrianguliert)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32375, csAktCmdName); // ">>>>>>         Im Bearbeitungssystem trianguliert");
            if (MitBruchkanten)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32369, csAktCmdName); // ">>>>>>         Mit Berücksichtigung der Bruchkanten");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32370, csAktCmdName); // ">>>>>>         Ohne Berücksichtigung der Bruchkanten");
            if (MitAussenrand)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32371, csAktCmdName); // ">>>>>>         Mit Außenrand");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32372, csAktCmdName); // ">>>>>>         Ohne Außenrand");
            if (MitDatencheck)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32373, csAktCmdName); // ">>>>>>         Mit Datencheck");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32374, csAktCmdName); // ">>>>>>         Ohne Datencheck");
            PrintMessage(String.Format(Properties.dorvoVioRes.IDS_DGM_32367, csAktCmdName,
                                    Application.m_dPktFangRadius));

            // The model is saved only when both data preparation and triangulation succeed. The
            // error file is closed on every path. Loading clears the switches and sets them again
            // for the .brk/.rnd files it reads; the choice logged above stands.
            Boolean bMitBruchkanten = MitBruchkanten, bMitAussenrand = MitAussenrand;
            Boolean bOk = LoadData();
            MitBruchkanten = bMitBruchkanten;
            MitAussenrand = bMitAussenrand;
            if (bOk == true)
                bOk = PrepareData(true);
            if (bOk == true)
            {
                // The point count shown is the count after data preparation, just before
                // triangulation runs.
                m_clVdDocument.Prompt("\r\n" + String.Format(Properties.dorvoVioRes.IDS_DGM_32366, csAktCmdName, Punkte.Count));
                m_clVdDocument.Prompt(null);

                bOk = DoTriangulation(true);
                if (bOk)
                    SaveDgmToFile();
            }

            CloseErrorDatei(csAktCmdName);
            return bOk;
        }


        /// <summary>
        /// Loads and prepares the data with the same option log as Triangulation, but neither
        /// triangulates nor saves; the error file is closed after preparation, whatever its result.
        /// </summary>
        internal bool PrepareOrgData(string csAktCmdName)
        {
            OpenErrorDatei(csAktCmdName);

            PrintMessage(Properties.dorvoVioRes.IDS_DGM_32384, csAktCmdName); // " <<<<<< " + csAktCmdName + ": Voraufbereitung für Punktoperation gestartet >>>>>>"
            if (ImBksTrianguliert)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32375, csAktCmdName); // ">>>>>>         Im Bearbeitungssystem trianguliert");
            if (MitBruchkanten)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32369, csAktCmdName); // ">>>>>>         Mit Berücksichtigung der Bruchkanten");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32370, csAktCmdName); // ">>>>>>         Ohne Berücksichtigung der Bruchkanten");
            if (MitAussenrand)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32371, csAktCmdName); // ">>>>>>         Mit Außenrand");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32372, csAktCmdName); // ">>>>>>         Ohne Außenrand");
            if (MitDatencheck)
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32373, csAktCmdName); // ">>>>>>         Mit Datencheck");
            else
                PrintMessage(Properties.dorvoVioRes.IDS_DGM_32374, csAktCmdName); // ">>>>>>         Ohne Datencheck");
            PrintMessage(String.Format(Properties.dorvoVioRes.IDS_DGM_32367, csAktCmdName,
                                    Application.m_dPktFangRadius));

            bool bOk = LoadAndPrepareData();
            CloseErrorDatei(csAktCmdName);
            return bOk;
        }



        /// <summary>
        /// Erstelle einen Quader-ausschnitt aus der 'bestehenden' DGM
        /// </summary>
        /// <param name="clPktMin"></param>
        /// <param name="clPktMax"></param>
        /// <returns></returns>
        public VectorDrawDgmLoader CreateSubNet(Point3D clPktMin, Point3D clPktMax)
        {
            // The new loader shares the application and document with this one; iCreateSubNet
            // fills it with the part inside the box, and on failure null is returned instead of a
            // partial model.
            VectorDrawDgmLoader clDgmSub = new VectorDrawDgmLoader(Application, m_clVdDocument);

            if (iCreateSubNet(clDgmSub, clPktMin, clPktMax) == false)
                return null;
            return clDgmSub;
        }




    }
}
