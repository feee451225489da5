using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace Tests.DgmVD039
{
  public class DgmVdTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "dgm039_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;

    public DgmVdTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Ebene z = 100 + 0.1 x + 0.2 y auf einem 5x5-Raster (Abstand 5), mit Rand und einer Bruchkante.</summary>
    internal static double Ebene(double x, double y) { return 100.0 + 0.1 * x + 0.2 * y; }

    internal static string Dg1(string csDir, string csName)
    {
      CL_melbeVik dgm = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      for (int i = 0; i <= 4; i++)
        for (int j = 0; j <= 4; j++)
          dgm.Punkte.AddNewPunkt(new Point3D(i * 5.0, j * 5.0, Ebene(i * 5.0, j * 5.0)), null, ref idx);
      dgm.PolygonLaden(new PolyLine3D { new Point3D(5, 5, Ebene(5, 5)), new Point3D(15, 15, Ebene(15, 15)) });
      CL_melbeVik_POLYGON rand = null;
      Assert.True(dgm.ConvertToRnd(new PolyLine3D { new Point3D(0, 0, 0), new Point3D(20, 0, 0), new Point3D(20, 20, 0), new Point3D(0, 20, 0) }, ref rand));
      dgm.FileName_Pkt = Path.Combine(csDir, csName);
      Assert.True(dgm.DoTriangulation(false));
      Assert.Equal(DGM_Result.OK, dgm.SaveDgmToFile());
      return dgm.FileName_Dg1;
    }

    private List<vdFigure> Figuren(string csLayer)
    {
      return m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().Where(f => !f.Deleted && f.Layer != null && f.Layer.Name == csLayer).ToList();
    }

    private static object XD(vdFigure f, int i) { return ((vdProperty)f.XProperties[i]).PropValue; }

    [Fact] // a
    public void Dg1_LadenZeichnenTriangulierenInterpolierenSpeichern()
    {
      string csDg1 = Dg1(m_csDir, "Gelaende");
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clDgm.LoadKomplett(csDg1, false));
      Assert.Equal(25, clDgm.Punkte.Count);
      int nDreiecke = clDgm.Dreiecke.Count(t => t.m_lIndPkt1 >= 0);

      clDgm.DrawAsPNetz(Color.Green, 125, "DGM1");
      clDgm.DrawBruchkanten(true);
      clDgm.DrawRandkanten();

      vdPolyface clNetz = Assert.IsType<vdPolyface>(Assert.Single(Figuren("DGM1")));
      Assert.Equal(25, clNetz.VertexList.Count);
      Assert.Equal(5 * nDreiecke, clNetz.FaceList.Count);          // je Dreieck 4 Ecken + Farbe
      Assert.Equal(125, clNetz.PenColor.AlphaBlending);
      Assert.Equal("Gelaende", XD(clNetz, 0));
      Assert.Equal(VectorDrawDgmLoader.PolyfaceXDataCode, XD(clNetz, 1));
      vdPolyline clBrk = Assert.IsType<vdPolyline>(Assert.Single(Figuren(clDgm.LayerBrk)));
      Assert.Equal(VectorDrawDgmLoader.BreakXDataCode, XD(clBrk, 1));
      Assert.Equal(2, clBrk.VertexList.Count);
      vdPolyline clRnd = Assert.IsType<vdPolyline>(Assert.Single(Figuren(clDgm.LayerRnd)));
      Assert.Equal(VectorDrawDgmLoader.RoundXDataCode, XD(clRnd, 1));
      Assert.Equal(4, clRnd.VertexList.Count);                     // geschlossener Zug ohne wiederholten Startpunkt
      Assert.Equal(VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE, clRnd.Flag);

      // Punkte im DGM triangulieren (wie 044), Höhe interpolieren, speichern und wieder laden
      CL_dorvoVioRAW clNeu = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      int idx = -1;
      foreach (var p in new[] { new Point3D(0, 0, 10), new Point3D(10, 0, 12), new Point3D(10, 10, 14), new Point3D(0, 10, 12) })
        clNeu.Punkte.AddNewPunkt(p, null, ref idx);
      clNeu.FileName_Pkt = Path.Combine(m_csDir, "Neu");
      Assert.True(clNeu.DoTriangulation(false));
      Point3D clPkt = new Point3D(5, 5, 0);
      int nDreieck = -1;
      Assert.True(clNeu.InterpolPktHoehe(clPkt, ref nDreieck));
      Assert.Equal(12.0, clPkt.Z, 6);
      Assert.False(clNeu.InterpolPktHoehe(new Point3D(20, 20, 0), ref nDreieck));
      Assert.Equal(DGM_Result.OK, clNeu.SaveDgmToFile());
      CL_dorvoVioRAW clGeladen = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clGeladen.LoadKomplett(Path.Combine(m_csDir, "Neu.dg1"), false));
      Assert.Equal(4, clGeladen.Punkte.Count);
      Assert.Equal(2, clGeladen.Dreiecke.Count);
    }

    [Fact] // b
    public void GezeichnetesDgm_WirdUeberXDataGefundenUndGeladen()
    {
      CL_melbeVik_App clApp = new CL_melbeVik_App { m_bShowMitBrk = true, m_bShowMitRnd = true };
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(clApp, m_clDoc);
      Assert.True(clDgm.LoadKomplett(Dg1(m_csDir, "Bestand"), false));
      clDgm.Draw();
      CL_dorvoVioRAW clAnderes = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clAnderes.LoadKomplett(Dg1(m_csDir, "Planung"), false));
      clAnderes.DrawAsPNetz();

      Assert.Equal(new[] { "Bestand", "Planung" }, VectorDrawDgmLoader.GetDgmsOfDrawing(m_clDoc).OrderBy(s => s));
      Assert.Empty(VectorDrawDgmLoader.GetSelectedDgmsOfDrawing(m_clDoc));

      CL_dorvoVioRAW clGeladen = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clGeladen.Load_TotalgtcDgmByNameFromDrawing("Bestand"));
      Assert.Equal("Bestand", clGeladen.BaseName);
      Assert.Equal(clDgm.Punkte.Count, clGeladen.Punkte.Count);
      Assert.Equal(clDgm.Dreiecke.Count(t => t.m_lIndPkt1 >= 0), clGeladen.Dreiecke.Count);
      Assert.Single(clGeladen.Bruchkanten);
      Assert.NotNull(clGeladen.Rand);
      Assert.Equal(clDgm.LayerBrk, clGeladen.CurrentLayerBrk);
      Point3D clPkt = new Point3D(12, 7, 0);
      int n = -1;
      Assert.True(clGeladen.InterpolPktHoehe(clPkt, ref n));
      Assert.Equal(Ebene(12, 7), clPkt.Z, 6);
    }

    [Fact] // c
    public void Hoehenlinien_Und_FarbigesRaster()
    {
      CL_melbeVik_App clApp = new CL_melbeVik_App();
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(clApp, m_clDoc);
      Assert.True(clDgm.LoadKomplett(Dg1(m_csDir, "Iso"), false));
      clApp.Contours.MinContour = 101;
      clApp.Contours.MaxContour = 105;
      clApp.Contours.Step = 1;
      clApp.Contours.Add(new CL_melbeVik_ContourStyle(101, Color.Red, string.Empty, 0.0));
      clDgm.CreateContourLines();
      string csIsoLayer = clApp.Contours[0].FullLayer;
      Assert.Equal("ISO_Iso", csIsoLayer);
      List<vdFigure> alIso = Figuren(csIsoLayer);
      Assert.Equal(5, alIso.Count);                                    // 101 .. 105, je eine offene Linie
      foreach (vdPolyline clLinie in alIso.Cast<vdPolyline>())
        foreach (var v in clLinie.VertexList)
          Assert.Equal(Ebene(v.x, v.y), v.z, 6);                      // auf ihrer Höhe
      Assert.All(alIso, f => Assert.Equal(VectorDrawDgmLoader.DGM_XDKZ_ISO, XD(f, 1)));

      // Farbiges Raster (Zellen 10 x 10) nach der Farbskala
      clApp.ColorScales.ColorScaleToUse.Add(new CL_melbeVik_ColorScaleItem { Value = 0, Color = new CL_melbeVik_Color(Color.Blue) { ColorIndex = 5 } });
      clApp.ColorScales.ColorScaleToUse.Add(new CL_melbeVik_ColorScaleItem { Value = 103, Color = new CL_melbeVik_Color(Color.Red) { ColorIndex = 1 } });
      clApp.m_bShowMitFarbe = true;
      aldenorGridNet clGrid = new aldenorGridNet();
      clGrid.Set_PointUL(0, 0, 0);
      clGrid.Set_PointOR(20, 20, 0);
      clGrid.Step_RX = 10;
      clGrid.Step_HY = 10;
      clGrid.ElementeErmitteln();
      clDgm.DrawGridNet(clGrid);
      vdPolyface clRaster = Assert.IsType<vdPolyface>(Assert.Single(Figuren(clDgm.LayerRas)));
      Assert.Equal(9, clRaster.VertexList.Count);
      Assert.Equal(Ebene(20, 20), clRaster.VertexList[8].z, 6);
      // Zellmitten 101.5, 102.5, 103.5, 104.5 -> Farben 5, 5, 1, 1
      int[] aFarben = Enumerable.Range(0, 4).Select(i => clRaster.FaceList[i * 5 + 4]).ToArray();
      Assert.Equal(new[] { 5, 5, 1, 1 }, aFarben);
      Assert.Equal(VectorDrawDgmLoader.RasterXDataFlag, XD(clRaster, 1));
    }

    /// <summary>Bedient den nächsten modalen Dialog vom Typ T, sobald er offen ist.</summary>
    private static void BeiDialog<T>(Action<T> actBedienen) where T : Form
    {
      Timer clTimer = new Timer { Interval = 20 };
      clTimer.Tick += (s, e) =>
      {
        T clForm = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (clForm == null) return;
        clTimer.Stop();
        actBedienen(clForm);
      };
      clTimer.Start();
    }

    private static T Ctl<T>(Form clForm, string csName) where T : Control { return (T)clForm.Controls.Find(csName, true).Single(); }

    [Fact] // f
    public void Dialoge_ImportRebLandXml3DFlaechen()
    {
      CL_melbeVik clQuelle = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(clQuelle.LoadKomplett(Dg1(m_csDir, "Quelle"), false));
      string csReb = Path.Combine(m_csDir, "gelaende.reb");
      string csXml = Path.Combine(m_csDir, "plan.xml");
      Assert.True(clQuelle.ExportToREBfile(csReb));
      Assert.True(clQuelle.ExportToLandXML(csXml));
      CL_melbeVik_App clApp = new CL_melbeVik_App();
      clApp.Enviroment.Add(new CL_melbeVik_EnvItem { Name = "Test", Path = m_csDir, IsActual = true });

      // REB: Dialog zeigt die Datei, OK lädt und speichert als .dg1 in der Umgebung; danach die Anzeige
      CL_dorvoVioRAW clReb = new CL_dorvoVioRAW(clApp, m_clDoc);
      BeiDialog<FRM_melbeVik_Import_REB>(f => { Assert.Equal(csReb, Ctl<TextBox>(f, "Edt_DA45").Text); Ctl<Button>(f, "But_Ok").PerformClick(); });
      BeiDialog<Frm_melbeVik_Show>(f => Ctl<Button>(f, "But_Ok").PerformClick());
      clReb.Import_REB_Dialog(csReb, true);
      Assert.Equal(25, clReb.Punkte.Count);
      Assert.True(File.Exists(Path.Combine(m_csDir, "gelaende.dg1")));
      Assert.IsType<vdPolyface>(Assert.Single(Figuren("DGM_gelaende")));

      // LandXML: die Oberfläche wird zur Wahl gelesen
      CL_dorvoVioRAW clXml = new CL_dorvoVioRAW(clApp, m_clDoc);
      BeiDialog<FRM_melbeVik_Import_LandXML>(f => { Assert.Equal(1, Ctl<ComboBox>(f, "CB_Surface").Items.Count); Ctl<Button>(f, "But_Ok").PerformClick(); });
      BeiDialog<Frm_melbeVik_Show>(f => Ctl<Button>(f, "But_Cancel").PerformClick());
      clXml.Import_LandXML_Dialog(csXml, false);
      Assert.Equal(25, clXml.Punkte.Count);
      Assert.Equal("plan", clXml.BaseName);
      Assert.False(File.Exists(Path.Combine(m_csDir, "plan.dg1")));

      // 3D-Flächen auf zwei Layern: der Benutzer wählt den zweiten und gibt den DGM-Namen an
      m_clDoc.Layers.Add("A");
      m_clDoc.Layers.Add("B");
      foreach (string csLayer in new[] { "A", "B" })
      {
        double z = csLayer == "A" ? 0 : 5;
        vd3DFace clFace = new vd3DFace(m_clDoc, new VectorDraw.Geometry.gPoint(0, 0, z), new VectorDraw.Geometry.gPoint(10, 0, z),
                                       new VectorDraw.Geometry.gPoint(0, 10, z), new VectorDraw.Geometry.gPoint(0, 10, z));
        clFace.Layer = m_clDoc.Layers.FindName(csLayer);
        m_clDoc.ActiveLayOut.Entities.AddItem(clFace);
      }
      CL_dorvoVioRAW clFlaechen = new CL_dorvoVioRAW(clApp, m_clDoc);
      BeiDialog<FRM_melbeVik_Import_3DFaces>(f =>
      {
        Assert.Equal(new[] { "A", "B" }, Ctl<ListBox>(f, "LB_Layer").Items.Cast<string>());
        Ctl<ListBox>(f, "LB_Layer").SelectedIndex = 1;
        Ctl<TextBox>(f, "Edt_Name").Text = "Flaechen";
        Ctl<Button>(f, "But_Ok").PerformClick();
      });
      Assert.True(clFlaechen.Load_3DFaces(m_csDir));
      Assert.Equal(3, clFlaechen.Punkte.Count);
      Assert.True(clFlaechen.Punkte.m_alPunkte.All(p => p.Koordinaten.Z == 5));
      Assert.True(File.Exists(Path.Combine(m_csDir, "Flaechen.dg1")));
    }

    [Fact]
    public void DreiDFlaeche_Viereck_GibtZweiDreiecke()
    {
      CL_melbeVik_App clApp = new CL_melbeVik_App();
      clApp.Enviroment.Add(new CL_melbeVik_EnvItem { Name = "Test", Path = m_csDir, IsActual = true });
      m_clDoc.ActiveLayOut.Entities.AddItem(new vd3DFace(m_clDoc, new VectorDraw.Geometry.gPoint(0, 0, 1), new VectorDraw.Geometry.gPoint(10, 0, 1),
                                                         new VectorDraw.Geometry.gPoint(10, 10, 1), new VectorDraw.Geometry.gPoint(0, 10, 1)));
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(clApp, m_clDoc);
      BeiDialog<FRM_melbeVik_Import_3DFaces>(f =>
      {
        Ctl<ListBox>(f, "LB_Layer").SelectedIndex = 0;
        Ctl<TextBox>(f, "Edt_Name").Text = "Viereck";
        Ctl<Button>(f, "But_Ok").PerformClick();
      });
      Assert.True(clDgm.Load_3DFaces(m_csDir));
      Assert.Equal(4, clDgm.Punkte.Count);
      Assert.Equal(2, clDgm.Dreiecke.Count);
    }

    [Fact] // f
    public void Dialog_Isolinien_UebernimmtEingaben()
    {
      CL_melbeVik_App clApp = new CL_melbeVik_App();
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(clApp, m_clDoc);
      Assert.True(clDgm.LoadKomplett(Dg1(m_csDir, "Iso"), false));
      clApp.ColorScales.ColorScaleToUse.Add(new CL_melbeVik_ColorScaleItem { Value = 100, Color = new CL_melbeVik_Color(Color.Blue) });
      using (Frm_melbeVik_Isolinien clForm = new Frm_melbeVik_Isolinien(clDgm, E_melbeVik_DlgColor.ShowBoth))
      {
        clForm.Show();
        // Vorschlag aus dem DGM (Höhen 100 .. 106) und der Farbskala
        Assert.Equal(100.0.ToString(), Ctl<TextBox>(clForm, "Edt_Min").Text);
        Assert.Equal(106.0.ToString(), Ctl<TextBox>(clForm, "Edt_Max").Text);
        DataGridView clGrid = Ctl<DataGridView>(clForm, "Grid_Farbskala");
        Assert.Equal("100", Convert.ToString(clGrid.Rows[0].Cells[0].Value));
        Ctl<TextBox>(clForm, "Edt_Min").Text = 100.5.ToString();
        Ctl<TextBox>(clForm, "Edt_Max").Text = 105.5.ToString();
        Ctl<TextBox>(clForm, "Edt_Step").Text = 0.5.ToString();
        Ctl<TextBox>(clForm, "Edt_LayerExt").Text = "HL";
        Ctl<CheckBox>(clForm, "ChkB_Text").Checked = true;
        clGrid.Rows.Add(103.ToString(), "#FF0000");
        Ctl<Button>(clForm, "But_Ok").PerformClick();
        Assert.Equal(DialogResult.OK, clForm.DialogResult);
      }
      Assert.Equal(100.5, clApp.Contours.MinContour);
      Assert.Equal(105.5, clApp.Contours.MaxContour);
      Assert.Equal(0.5, clApp.Contours.Step);
      CL_melbeVik_ContourStyle clStyle = Assert.Single(clApp.Contours);
      Assert.Equal("HL", clStyle.LayerExtension);
      Assert.True(clStyle.WithText);
      Assert.Equal(Color.Red.ToArgb(), clApp.ColorScales.GetColor(104).ToArgb());
      Assert.Equal(Color.Blue.ToArgb(), clApp.ColorScales.GetColor(101).ToArgb());
      clDgm.CreateContourLines();
      Assert.Equal("ISO_IsoHL", clStyle.FullLayer);
      List<vdFigure> alIso = Figuren(clStyle.FullLayer);
      Assert.Equal(Enumerable.Range(1, 11).Select(i => 100 + 0.5 * i),                // 100.5 .. 105.5, mit Beschriftung
                   alIso.OfType<vdPolyline>().Select(l => Math.Round(l.VertexList[0].z, 6)).Distinct().OrderBy(z => z));
      Assert.Contains(alIso, f => f is vdText);
    }
  }
}
