using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using aldenor.Achse;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.Plan;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.AldenorVDraw
{
    public class VDrawTests : IDisposable
    {
        private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;
        private readonly string m_csTemp = Path.Combine(Path.GetTempPath(), "vdraw_" + Guid.NewGuid().ToString("N"));

        public VDrawTests()
        {
            Directory.CreateDirectory(m_csTemp);
        }

        public void Dispose()
        {
            Directory.Delete(m_csTemp, true);
        }

        private static PolyLine3D Linie(bool bClosed, params double[] xyz)
        {
            PolyLine3D clPoly = new PolyLine3D();
            for (int i = 0; i < xyz.Length; i += 3)
                clPoly.Add(new Point3D(xyz[i], xyz[i + 1], xyz[i + 2]));
            clPoly.Closed = bClosed;
            return clPoly;
        }

        private static void XYZ(PolyLine3D clPoly, params double[] xyz)
        {
            Assert.Equal(xyz.Length / 3, clPoly.Count);
            for (int i = 0; i < clPoly.Count; i++)
            {
                Assert.Equal(xyz[3 * i], clPoly[i].X, 3);
                Assert.Equal(xyz[3 * i + 1], clPoly[i].Y, 3);
                if (!double.IsNaN(xyz[3 * i + 2])) Assert.Equal(xyz[3 * i + 2], clPoly[i].Z, 3);
            }
        }

        private vdFigure Figur(vdHandle clHandle)
        {
            return (vdFigure)m_clDoc.FindFromHandle(clHandle, typeof(vdFigure));
        }

        [Fact]
        public void Entities_DrawnOnTheirLayers_AreReadBackByTheQueries()
        {
            vdHandle hLinie = CL_aldenorVDRAW.CreateLine(m_clDoc, new Point3D(1, 2, 3), new Point3D(4, 6, 3), "Linien", (short)1, null);
            Assert.True(CL_aldenorVDRAW.Is3DLineObject(m_clDoc, hLinie));
            XYZ(CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hLinie, false), 1, 2, 3, 4, 6, 3);
            Assert.Equal("Linien", Figur(hLinie).Layer.Name);

            // A counter-clockwise closed 3D polyline comes back clockwise on request.
            vdHandle hPoly = CL_aldenorVDRAW.CreatePolyline3D(m_clDoc, Linie(true, 0, 0, 1, 10, 0, 2, 10, 10, 3, 0, 10, 4), "Polys", 3, null);
            PolyLine3D clPoly = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hPoly, true);
            Assert.True(clPoly.Closed);
            XYZ(clPoly, 0, 10, 4, 10, 10, 3, 10, 0, 2, 0, 0, 1);

            vdHandle h2D = CL_aldenorVDRAW.CreatePolyline2D(m_clDoc, new List<Point3D> { new Point3D(0, 0, 5), new Point3D(3, 0, 5), new Point3D(3, 4, 5) },
                0, VdConstSplineFlag.SFlagNONE, true, VdConstFill.VdFillModeNone, 0.0, "Polys", (short)2, null);
            PolyLine3D cl2D = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, h2D, false);
            Assert.True(cl2D.Closed);
            XYZ(cl2D, 0, 0, 5, 3, 0, 5, 3, 4, 5);

            vdHandle hKreis = CL_aldenorVDRAW.CreateCircle(m_clDoc, new Point3D(100, 50, 7), 10.0, "Kreise", (short)1, null);
            Assert.True(CL_aldenorVDRAW.Is3DLineObject(m_clDoc, hKreis));
            PolyLine3D clKreis = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hKreis, false);
            Assert.True(clKreis.Count > 20);
            foreach (Point3D clPkt in clKreis)
            {
                Assert.Equal(10.0, clPkt.Distance2D(new Point3D(100, 50, 7)), 6);
                Assert.Equal(7.0, clPkt.Z, 6);
            }

            vdHandle hText = CL_aldenorVDRAW.CreateText(m_clDoc, new Point3D(5, 5, 0), "P 17", VdConstVerJust.JustBottom, VdConstHorJust.JustLeft,
                0.5, 0.0, "Texte", (short)7, null);
            Assert.True(CL_aldenorVDRAW.IsTextObject(m_clDoc, hText));
            Assert.Equal("P 17", CL_aldenorVDRAW.GetText(Figur(hText)));
            Assert.False(CL_aldenorVDRAW.Is3DLineObject(m_clDoc, hText));
            Assert.Null(CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hText, false));

            // A point symbol is an insert of a block already in the drawing.
            vdBlock clBlock = m_clDoc.Blocks.Add("PKT_Kreuz");
            clBlock.Entities.AddItem(new vdLine(m_clDoc, new gPoint(-1, 0, 0), new gPoint(1, 0, 0)));
            vdHandle hInsert = CL_aldenorVDRAW.BlockInsert_HDL(m_clDoc, "PKT_Kreuz", new Point3D(20, 30, 40), 2.0, 0.0, "Punkte", 0, null, null);
            Assert.True(CL_aldenorVDRAW.IsBlockRefObject(m_clDoc, hInsert));
            Assert.True(CL_aldenorVDRAW.IsPunktSymbol(m_clDoc, hInsert, "PKT_Baum,PKT_Kreuz"));
            Assert.False(CL_aldenorVDRAW.Is3DLineObject(m_clDoc, hInsert));
            Point3D clEinfuege;
            Assert.True(CL_aldenorVDRAW.GetBlockRefInsertPosition(Figur(hInsert), out clEinfuege));
            Assert.Equal(new[] { 20.0, 30.0, 40.0 }, new[] { clEinfuege.X, clEinfuege.Y, clEinfuege.Z });
            Assert.Null(CL_aldenorVDRAW.BlockInsert_HDL(m_clDoc, Path.Combine(m_csTemp, "fehlt.vdml"), new Point3D(), 1.0, 0.0, "Punkte", 0, null, null));

            foreach (string csLayer in new[] { "Linien", "Polys", "Kreise", "Texte", "Punkte" })
                Assert.True(CL_aldenorVDRAW.LayerExist(csLayer, m_clDoc));
        }

        [Fact]
        public void PolyOffset_OpenLine_ShiftedLeftOrRight()
        {
            // East 20 m, then north 20 m rising 2 m; 2 m to the side and 0.5 m up.
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_clPoly = Linie(false, 0, 0, 10, 20, 0, 10, 20, 20, 12);
            clParameter.m_dHorizDist = 2.0;
            clParameter.m_dVertDist = 0.5;
            clParameter.m_csLayer = "Versatz";
            PolyLine3D clLinks;
            vdHandle hVersatz = CL_aldenorVDRAW.CreatePoly3DOffset(m_clDoc, clParameter, out clLinks);

            // The corner is cut back on both legs; the points stay on the parallels.
            XYZ(clLinks, 0, 2, 10.5, 16, 2, 10.5, 18, 2, double.NaN, 18, 4, double.NaN, 18, 20, 12.5);
            XYZ(CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hVersatz, false), 0, 2, 10.5, 16, 2, 10.5, 18, 2, double.NaN, 18, 4, double.NaN, 18, 20, 12.5);
            Assert.Equal("Versatz", Figur(hVersatz).Layer.Name);
            XYZ(clParameter.m_clPoly, 0, 0, 10, 20, 0, 10, 20, 20, 12);

            clParameter.m_bDoLinksVomPolygon = false;
            PolyLine3D clRechts;
            List<Line3D> clKanten;
            Assert.True(CL_aldenorVDRAW.Poly3D_Versetzen(clParameter.m_clPoly, out clRechts, out clKanten, clParameter));
            XYZ(clRechts, 0, -2, 10.5, 20, -2, 10.5, 22, -2, double.NaN, 22, 0, 10.5, 22, 20, 12.5);
            XYZ(clParameter.m_clPoly, 0, 0, 10, 20, 0, 10, 20, 20, 12);
        }

        [Fact]
        public void PolyOffset_ClosedSquareInward_StaysOnTheInnerSquare()
        {
            PolyLine3D clQuadrat = Linie(true, 0, 0, 0, 20, 0, 0, 20, 20, 0, 0, 20, 0);
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_dHorizDist = 2.0;
            clParameter.m_dVertDist = 0.0;
            PolyLine3D clInnen;
            List<Line3D> clKanten;
            Assert.True(CL_aldenorVDRAW.Poly3D_Versetzen(clQuadrat, out clInnen, out clKanten, clParameter));

            Assert.True(clInnen.Closed);
            foreach (Point3D clPkt in clInnen)
                Assert.Equal(8.0, Math.Max(Math.Abs(clPkt.X - 10.0), Math.Abs(clPkt.Y - 10.0)), 6);
            foreach (double[] clEcke in new[] { new[] { 2.0, 2.0 }, new[] { 18.0, 2.0 }, new[] { 18.0, 18.0 }, new[] { 2.0, 18.0 } })
                Assert.Contains(clInnen, p => Math.Abs(p.X - clEcke[0]) < 1e-6 && Math.Abs(p.Y - clEcke[1]) < 1e-6);

            // The other offset routine, as the terrain part calls it, gives the same square.
            List<PolyLine3D> clVersatz;
            Assert.True(CL_aldenorVDRAW.Poly3D_Offset_EX(m_clDoc, clQuadrat, out clVersatz, 2.0, 0.0, true));
            XYZ(Assert.Single(clVersatz), 2, 2, 0, 18, 2, 0, 18, 18, 0, 2, 18, 0, 2, 2, 0);
        }

        [Fact]
        public void PolyOffsetEx_OpenLine_IsDrawnShiftedLeft()
        {
            // East 20 m, then north 20 m rising 2 m; 2 m to the left and 0.5 m up.
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_clPoly = Linie(false, 0, 0, 10, 20, 0, 10, 20, 20, 12);
            clParameter.m_dVertDist = 0.5;
            PolyLine3D clVersatz;
            vdHandle hVersatz = CL_aldenorVDRAW.CreatePoly3D_Offset_EX(m_clDoc, clParameter, out clVersatz);
            XYZ(clVersatz, 0, 2, 10.5, 18, 2, double.NaN, 18, 20, 12.5);
            XYZ(CL_aldenorVDRAW.GetPolyVekFromEntity(m_clDoc, hVersatz, false), 0, 2, 10.5, 18, 2, double.NaN, 18, 20, 12.5);
        }

        [Theory]
        [InlineData(CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D, 2)]
        [InlineData(CL_aldenorPolyOffsetParameter.eAusduennen.Do_3D, 3)]
        public void PolyOffsetEx_Thinning_2DByPlan_3DBySpace(CL_aldenorPolyOffsetParameter.eAusduennen eArt, int nPunkte)
        {
            // Nearly straight in plan, up and down in height: only the 2D thinning drops the middle
            // point. Shifted up only.
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_clPoly = Linie(false, 0, 0, 0, 10, 0, 5, 20, 0.01, 0);
            clParameter.m_dHorizDist = 0.0;
            clParameter.m_dVertDist = 0.5;
            clParameter.m_eAusduennen = eArt;
            PolyLine3D clVersatz;
            Assert.NotNull(CL_aldenorVDRAW.CreatePoly3D_Offset_EX(m_clDoc, clParameter, out clVersatz));
            Assert.Equal(nPunkte, clVersatz.Count);
        }

        [Fact]
        public void PolyOffset_OfCoincidentPoints_GivesNoLine()
        {
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_dHorizDist = 2.0;
            PolyLine3D clVersatz;
            List<Line3D> clKanten;
            Assert.True(CL_aldenorVDRAW.Poly3D_Versetzen(Linie(false, 5, 5, 1, 5, 5, 1), out clVersatz, out clKanten, clParameter));
            Assert.Empty(clVersatz);
        }

        [Fact]
        public void PolyOffsetV2_StraightCornerAndEnds_KeepTheirVertexHeight()
        {
            // East flat, north rising 10 m, then north flat: only the first corner builds a plane.
            CL_aldenorPolyOffsetParameter clParameter = new CL_aldenorPolyOffsetParameter();
            clParameter.m_clPoly = Linie(false, 0, 0, 10, 10, 0, 10, 10, 10, 20, 10, 20, 20);
            clParameter.m_dStep = 0.0;
            clParameter.m_dVertDist = 0.0;
            PolyLine3D clVersatz;
            Assert.NotNull(CL_aldenorVDRAW.CreatePoly3DOffset_V2(m_clDoc, clParameter, out clVersatz, null));
            XYZ(clVersatz, 0, 2, 10, 8, 2, 12, 8, 10, 20, 8, 20, 20);
        }

        [Fact]
        public void MText_WithFontName_GetsItsHeight_AndLeavesTheTextStyle()
        {
            vdTextstyle clStil = m_clDoc.ActiveTextStyle;
            double dHoehe = clStil.Height;
            vdHandle hText = CL_aldenorVDRAW.CreateMText(m_clDoc, new Point3D(5, 5, 0), "Schacht 1", aldenorVDraw_MTEXT_POS.LINKS, 2.5, 0.0, "Arial", "Texte", null);
            vdMText clText = (vdMText)Figur(hText);
            Assert.Equal(@"{\fArial;Schacht 1}", clText.TextString);
            Assert.Equal(2.5, clText.Height);
            Assert.Equal(dHoehe, clStil.Height);
        }

        [Fact]
        public void LastEntity_ToBack_AndDeleteEntities_ActOnTheDrawing()
        {
            vdHandle hErste = CL_aldenorVDRAW.CreateLine(m_clDoc, new Point3D(0, 0, 0), new Point3D(1, 0, 0), "0", (short)1, null);
            vdHandle hLetzte = CL_aldenorVDRAW.CreateLine(m_clDoc, new Point3D(0, 1, 0), new Point3D(1, 1, 0), "0", (short)1, null);
            CL_aldenorVDRAW.ChangeDrawOrderOfLastEntity(m_clDoc, true);
            Assert.Same(Figur(hLetzte), m_clDoc.Model.Entities[0]);

            CL_aldenorVDRAW.DeleteEntities(m_clDoc, new List<vdHandle> { hErste, hLetzte });
            Assert.True(Figur(hErste).Deleted && Figur(hLetzte).Deleted);
        }

        [Fact]
        public void DateAxis_MonthlyLabels_DayTicksRunToTheEnd()
        {
            // 1 Jan 2007 + 50 days: a label each month, short ticks every 10 days after each label.
            aldenorAchse clAchse = new aldenorAchse(eAchsTyp.Date, eAchsRichtung.Horizontal);
            clAchse.MaxDate = clAchse.MinDate.AddDays(50);
            clAchse.StepTextDate = 1;
            clAchse.DoStepTextDate = eTicksEvery.Month;
            clAchse.Draw(m_clDoc);

            List<string> liTexte = new List<string>();
            List<double> liTicks = new List<double>();
            foreach (vdFigure clFigur in m_clDoc.ActiveLayOut.Entities)
            {
                vdLine clLinie = clFigur as vdLine;
                if (clFigur is vdText) liTexte.Add(((vdText)clFigur).TextString);
                else if (clLinie != null && clLinie.StartPoint.x == clLinie.EndPoint.x) liTicks.Add(clLinie.StartPoint.x);
            }
            liTicks.Sort();
            Assert.Equal(new[] { "01.01.2007", "01.02.2007", "Zeit-Achse" }, liTexte);
            Assert.Equal(new[] { 0.0, 10, 20, 30, 31, 41 }, liTicks);
        }

        [Fact]
        public void XData_WrittenOntoEntity_IsDecodedWithThemeKeyAndValues()
        {
            CL_aldenorXData clXData = new CL_aldenorXData("OBMENO", "Kante", 4711);
            clXData.Add(2.5);
            clXData.Add("Bordstein");
            vdHandle hLinie = CL_aldenorVDRAW.CreateLine(m_clDoc, new Point3D(0, 0, 0), new Point3D(1, 0, 0), "0", (short)1, clXData);

            CL_aldenorXData clGelesen = CL_aldenorXData.Decode_XPropertiesWithDefaultHeading(Figur(hLinie), "OBMENO");
            Assert.Equal("Kante", clGelesen.Theme);
            Assert.Equal(4711, clGelesen.ObjectKey);
            Assert.False(clGelesen.UsesAcadGrouping);
            Assert.Equal(4, clGelesen.Count);
            Assert.Equal(2.5, clGelesen[2].Value);
            Assert.Equal("Bordstein", clGelesen[3].Value);
            Assert.Null(CL_aldenorXData.Decode_XProperties(Figur(hLinie), "FREMD"));

            // With grouping the list is wrapped in braces; the heading moves one place on.
            CL_aldenorXData clGruppe = new CL_aldenorXData("OBMENO");
            clGruppe.UsesAcadGrouping = true;
            clGruppe.Theme = "Punkt";
            clGruppe.ObjectKey = 12;
            clGruppe.Create_DefaultHeading();
            clGruppe.Add(7);
            vdHandle hKreis = CL_aldenorVDRAW.CreateCircle(m_clDoc, new Point3D(0, 0, 0), 1.0, "0", (short)1, clGruppe);
            CL_aldenorXData clGruppeGelesen = CL_aldenorXData.Decode_XPropertiesWithDefaultHeading(Figur(hKreis), "OBMENO");
            Assert.True(clGruppeGelesen.UsesAcadGrouping);
            Assert.Equal("Punkt", clGruppeGelesen.Theme);
            Assert.Equal(12, clGruppeGelesen.ObjectKey);
            clGruppeGelesen.Add("neu");
            Assert.Equal("neu", clGruppeGelesen[clGruppeGelesen.Count - 2].Value);
            Assert.Equal("}", clGruppeGelesen[clGruppeGelesen.Count - 1].Value);
        }

        [Fact]
        public void View_SavedAsXml_IsRestoredOntoTheDocument()
        {
            Matrix clSicht = new Matrix();
            clSicht.SetFrom(new gPoint(10, 20, 5), new Vector(1, 1, 0), new Vector(0.2, -0.2, 1));
            m_clDoc.World2ViewMatrix = clSicht;
            m_clDoc.ViewCenter = new gPoint(3, 4, 0);
            m_clDoc.ViewSize = 75.0;

            CL_VdView clView = new CL_VdView();
            clView.GetActiveLayOut(m_clDoc, "Baugrube");
            string csDatei = Path.Combine(m_csTemp, "Baugrube.xml");
            clView.Serialize(csDatei);
            // A folder that is missing is reported to the caller.
            Assert.ThrowsAny<IOException>(() => clView.Serialize(Path.Combine(m_csTemp, "fehlt", "Baugrube.xml")));

            m_clDoc.World2ViewMatrix = new Matrix();
            m_clDoc.ViewCenter = new gPoint(0, 0, 0);
            m_clDoc.ViewSize = 10.0;

            CL_VdView clGeladen;
            using (StreamReader clReader = new StreamReader(csDatei))
                clGeladen = (CL_VdView)new XmlSerializer(typeof(CL_VdView)).Deserialize(clReader);
            Assert.Equal("Baugrube", clGeladen.ViewName);
            clGeladen.SetActiveLayOut(m_clDoc);

            Assert.Equal(75.0, m_clDoc.ViewSize, 9);
            Assert.Equal(3.0, m_clDoc.ViewCenter.x, 9);
            Assert.Equal(4.0, m_clDoc.ViewCenter.y, 9);
            foreach (Func<Matrix, double> A in new Func<Matrix, double>[] { m => m.A00, m => m.A01, m => m.A02, m => m.A03, m => m.A10, m => m.A11,
                m => m.A12, m => m.A13, m => m.A20, m => m.A21, m => m.A22, m => m.A23 })
                Assert.Equal(A(clSicht), A(m_clDoc.World2ViewMatrix), 9);
        }

        [Fact]
        public void VerticalView_Quit_ReturnsToThePreviousView()
        {
            m_clDoc.ViewCenter = new gPoint(50, 60, 0);
            m_clDoc.ViewSize = 40.0;
            CL_aldenorVDRAW.CreateLine(m_clDoc, new Point3D(0, 0, 100), new Point3D(30, 40, 104), "0", (short)1, null);

            CL_VdView clAlt;
            CL_aldenorVDRAW.CreateVerticalView(m_clDoc, new Point3D(0, 0, 100), new Point3D(30, 40, 104), 5.0, 5.0, out clAlt);
            Assert.NotEqual(1.0, m_clDoc.World2ViewMatrix.A00, 6);
            Assert.NotNull(m_clDoc.Model.Sections.FindName("aldenorVerticalViewFRONT"));

            CL_aldenorVDRAW.QuitVerticalView(m_clDoc, clAlt);
            Assert.Equal(1.0, m_clDoc.World2ViewMatrix.A22, 9);
            Assert.Equal(1.0, m_clDoc.World2ViewMatrix.A00, 9);
            Assert.Equal(40.0, m_clDoc.ViewSize, 9);
            Assert.Equal(50.0, m_clDoc.ViewCenter.x, 9);
            Assert.Null(m_clDoc.Model.Sections.FindName("aldenorVerticalViewFRONT"));
        }

        [Fact]
        public void RasterImage_IsPlacedFromItsWorldFile()
        {
            string csBild = Path.Combine(m_csTemp, "Luftbild.png");
            using (Bitmap clBmp = new Bitmap(40, 20)) clBmp.Save(csBild, System.Drawing.Imaging.ImageFormat.Png);
            File.WriteAllLines(Path.Combine(m_csTemp, "Luftbild.tfw"), new[] { "0.5", "0.0", "0.0", "-0.5", "1000.0", "5000.0" });

            vdHandle hBild = CL_aldenorVDRAW.InsertRasterImageTFW(m_clDoc, csBild, "Luftbild", false, "Raster");
            vdImage clImage = (vdImage)Figur(hBild);
            Assert.Equal(20.0, clImage.Width, 9);
            Assert.Equal(10.0, clImage.Height, 9);
            Assert.Equal(1000.0, clImage.InsertionPoint.x, 9);
            Assert.Equal(4990.0, clImage.InsertionPoint.y, 9);
            Assert.Equal("Raster", clImage.Layer.Name);
            Assert.True(CL_aldenorVDRAW.RasterImageExists(m_clDoc, "Luftbild"));

            // A rotated world file is not supported: nothing is placed.
            string csGedreht = Path.Combine(m_csTemp, "Gedreht.png");
            File.Copy(csBild, csGedreht);
            File.WriteAllLines(Path.ChangeExtension(csGedreht, ".tfw"), new[] { "0.5", "0.1", "0.0", "-0.5", "1000.0", "5000.0" });
            int nVorher = m_clDoc.Model.Entities.Count;
            Assert.Null(CL_aldenorVDRAW.InsertRasterImageTFW(m_clDoc, csGedreht, "Gedreht", false, "Raster"));
            Assert.Equal(nVorher, m_clDoc.Model.Entities.Count);
        }

        [Fact]
        public void LayerSettings_Snapshot_RestoresTheDrawing_AndSurvivesXml()
        {
            CL_aldenorVDRAW.GetOrCreateLayer(m_clDoc, "DGM").Frozen = true;
            CL_aldenorVDRAW.GetOrCreateLayer(m_clDoc, "Achse").Lock = true;
            CL_aldenorVDRAW.GetOrCreateLayer(m_clDoc, "Text").On = false;

            CL_gV_LayerSettings clStand = new CL_gV_LayerSettings(m_clDoc);
            CL_gV_LayerSettings clKopie = clStand.Clone();
            clKopie.Find(s => s.LayerName == "DGM").Frozen = false;
            Assert.True(clStand.Find(s => s.LayerName == "DGM").Frozen);

            foreach (vdLayer clLayer in m_clDoc.Layers) { clLayer.Frozen = false; clLayer.Lock = false; clLayer.On = true; }
            CL_aldenorVDRAW.GetOrCreateLayer(m_clDoc, "Neu").Frozen = true;
            clStand.Add(new CL_gV_LayerState("Fehlt", true, true));
            clStand.SetDrawing1(m_clDoc);

            Assert.True(m_clDoc.Layers.FindName("DGM").Frozen);
            Assert.True(m_clDoc.Layers.FindName("Achse").Lock);
            Assert.False(m_clDoc.Layers.FindName("Text").On);
            Assert.True(m_clDoc.Layers.FindName("0").On);
            Assert.True(m_clDoc.Layers.FindName("Neu").Frozen);
            Assert.Null(m_clDoc.Layers.FindName("Fehlt"));

            string csDatei = Path.Combine(m_csTemp, "Layer.xml");
            clStand.Serialize(csDatei);
            CL_gV_LayerSettings clGeladen = new CL_gV_LayerSettings();
            clGeladen.Add(new CL_gV_LayerState("Alt", false, false));
            clGeladen.Deserialize(csDatei);
            Assert.Equal(clStand.ConvertAll(s => s.LayerName + s.Locked + s.Frozen + s.On), clGeladen.ConvertAll(s => s.LayerName + s.Locked + s.Frozen + s.On));

            clGeladen.Deserialize(Path.Combine(m_csTemp, "nichtda.xml"));
            Assert.Empty(clGeladen);
        }
    }
}
