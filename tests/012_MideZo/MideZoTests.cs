using System;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.GEO;
using BrilaZa.Source.Assistenten;
using MideZo.Assistants;
using MideZo.Data;
using MideZo.Utilities;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.MideZo012
{
  public class MideZoTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "midezo012_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;

    public MideZoTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>DGM als .dg1 aus einem Raster 0..20 x 0..20 (Abstand 4) mit Höhe f(x, y).</summary>
    private string Dg1(string csName, Func<double, double, double> f)
    {
      CL_melbeVik dgm = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      for (int i = 0; i <= 5; i++)
        for (int j = 0; j <= 5; j++)
          dgm.Punkte.AddNewPunkt(new Point3D(i * 4.0, j * 4.0, f(i * 4.0, j * 4.0)), null, ref idx);
      dgm.FileName_Pkt = Path.Combine(m_csDir, csName);
      Assert.True(dgm.DoTriangulation(false));
      Assert.Equal(DGM_Result.OK, dgm.SaveDgmToFile());
      return dgm.FileName_Dg1;
    }

    [Fact] // b
    public void GezeichnetesDgm_WirdUeberXDataGefundenUndGeladen()
    {
      DGMWrapper clDgm = new DGMWrapper(m_clDoc, m_csDir);
      Assert.True(clDgm.LoadFromFile(Dg1("Urgelaende", (x, y) => 100 + 0.1 * x)));
      clDgm.CreateLoadedDgm(clDgm.Info);

      DGMWrapper clSuche = new DGMWrapper(m_clDoc, m_csDir);
      DgmVisibility clGefunden = Assert.Single(clSuche.FindDGMsInDrawing());
      Assert.Equal("Urgelaende", clGefunden.Name);
      Assert.True(clSuche.CheckIfDgmExists("Urgelaende"));
      Assert.False(clSuche.LoadFromDrawing("Fehlt"));
      Assert.True(clSuche.LoadFromDrawing("Urgelaende"));
      Assert.Equal("Urgelaende", clSuche.Name);
      Assert.Equal(36, clSuche.MelbeVik.Punkte.Count);
      Assert.Equal(clDgm.MelbeVik.Dreiecke.Count, clSuche.MelbeVik.Dreiecke.Count);
      double dZ = 0;
      Assert.True(clSuche.FindInterpolationHeightOnAllDGMsForPoint(new gPoint(12, 3, 0), ref dZ));
      Assert.Equal(101.2, dZ, 6);
    }

    [Fact] // Abschnitte länger als eine Einheit: geprüft wird nur auf dem Abschnitt selbst
    public void LinienImDgm_NurPunkteAufDemAbschnitt()
    {
      DGMWrapper clDgm = new DGMWrapper(m_clDoc, m_csDir);
      Assert.True(clDgm.LoadFromFile(Dg1("Urgelaende", (x, y) => 100)));
      // ganz links neben dem DGM (0..20 x 0..20)
      Assert.Empty(clDgm.FindLinesWithinDGM(new vdPolyline(m_clDoc, new Vertexes { new Vertex(-6, 10, 0), new Vertex(-2, 10, 0) }), 10));
      // von außen bis x = 5 hinein und zurück: je eine Linie, die bei x = 5 endet
      var clLinien = clDgm.FindLinesWithinDGM(new vdPolyline(m_clDoc, new Vertexes { new Vertex(-3, 10, 0), new Vertex(5, 10, 0) }), 10);
      Assert.Equal(2, clLinien.Count);
      Assert.All(clLinien, l => Assert.Equal(5.0, l.Max(p => p.x), 6));
    }

    [Fact]
    public void XData_MitGruppierung_WirdErkanntUndGelesen()
    {
      XData clGruppe = new XData("OBMENO") { UsesAcadGrouping = true, Theme = "Punkt", ObjectKey = 12 };
      clGruppe.Create_DefaultHeading();
      clGruppe.Add(7);
      vdLine clLinie = new vdLine(m_clDoc, new gPoint(0, 0, 0), new gPoint(1, 0, 0));
      clGruppe.AppendList_Or_DefaultsThemeAndKey(clLinie);

      XData clGelesen = XData.Decode_XPropertiesWithDefaultHeading(clLinie, "OBMENO");
      Assert.True(clGelesen.UsesAcadGrouping);
      Assert.Equal("Punkt", clGelesen.Theme);
      Assert.Equal(12, clGelesen.ObjectKey);
      clGelesen.Add("neu");
      Assert.Equal("}", clGelesen[clGelesen.Count - 1].Value);
    }

    [Fact] // d
    public void Volumenassistent_AbtragAuftrag_Ring_Protokoll_REB22()
    {
      // Planung steigt von 100 auf 102 (x = 0..20), Bestand liegt eben auf 100.5:
      // Abtrag (Bestand über Planung, negativ) für x < 5: 20 * 1.25 = 25 m³, Auftrag für x > 5: 20 * 11.25 = 225 m³.
      string csPlan = Dg1("Planung", (x, y) => 100 + 0.1 * x);
      string csIst = Dg1("Bestand", (x, y) => 100.5);
      VolumenAssistent clAssi = new VolumenAssistent(m_clDoc, m_csDir);
      clAssi.CalculateVolumes("Planung", "Bestand", csPlan, csIst);

      Assert.Equal(-25.0, clAssi.Info.Excavation, 6);
      Assert.Equal(225.0, clAssi.Info.Embankment, 6);
      Assert.Equal(400.0, clAssi.Info.Area, 6);
      Assert.Equal(100.0, clAssi.Info.ExArea, 6);
      Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(m_csDir, clAssi.Name + ".pdf")), 0, 4));
      Assert.True(File.Exists(Path.Combine(m_csDir, clAssi.Name + ".dxf")));

      string csZiel = Path.Combine(m_csDir, "Ziel");
      Directory.CreateDirectory(csZiel);
      Assert.True(clAssi.CopyREB22Files(csZiel));
      Assert.Equal(3, Directory.GetFiles(csZiel).Length);

      // Ring 5..15 x 0..20 quer durch die Dreiecke schneidet beide DGMs (ein Ring, der nicht ganz auf beiden liegt, wird abgelehnt)
      Assert.False(clAssi.SetRing(new gPoints { new gPoint(-5, 0, 0), new gPoint(10, 0, 0), new gPoint(10, 20, 0) }));
      gPoints clRing = new gPoints { new gPoint(5, 0, 0), new gPoint(15, 0, 0), new gPoint(15, 20, 0), new gPoint(5, 20, 0) };
      Assert.True(clAssi.SetRing(clRing));
      clAssi.RecalculateVolumes();
      Assert.Equal(0.0, clAssi.Info.Excavation, 6);
      Assert.Equal(100.0, clAssi.Info.Embankment, 6);               // x = 5..15: 20 * 5
      Assert.Equal(200.0, clAssi.Info.Area, 6);
      Assert.True(clAssi.CreatePDFProtocol());
    }

    [Fact] // Umring abbrechen: wieder die Volumen der ganzen DGMs, aus den Dateien im Temp-Ordner des Assistenten
    public void Umring_Abbrechen_RechnetMitDenGanzenDgms()
    {
      VolumenAssistent clAssi = new VolumenAssistent(m_clDoc, m_csDir);
      clAssi.CalculateVolumes("Planung", "Bestand", Dg1("Planung", (x, y) => 100 + 0.1 * x), Dg1("Bestand", (x, y) => 100.5));
      Assert.True(clAssi.SetRing(new gPoints { new gPoint(5, 0, 0), new gPoint(15, 0, 0), new gPoint(15, 20, 0) }));
      clAssi.RecalculateVolumes();
      new BrilaZa_Assistenten_RingVM(new IVdContainer { _vdDocument = m_clDoc }, clAssi, "Planung", "Bestand").CancelCommand.Execute(null);
      Assert.Equal(-25.0, clAssi.Info.Excavation, 6);
      Assert.Equal(225.0, clAssi.Info.Embankment, 6);
    }

    [Fact] // e
    public void Baugrubenassistent_Kastenbaugrube_Volumen_Protokoll()
    {
      // Gelände eben auf 102; Baugrube 10 x 10 mit Sohle auf 100, Arbeitsraum 1 m, Böschung 45°, Humus 0.3 m.
      DGMWrapper clGelaende = new DGMWrapper(m_clDoc, m_csDir);
      string csGelaende = Dg1Gross("Gelaende", 102.0);
      Assert.True(clGelaende.LoadFromFile(csGelaende));
      clGelaende.FilePath = csGelaende;
      clGelaende.CreateLoadedDgm(clGelaende.Info);

      BaugrubenAssistent clAssi = new BaugrubenAssistent(m_clDoc, m_csDir);
      Vertexes clEcken = new Vertexes { new Vertex(15, 15, 0), new Vertex(25, 15, 0), new Vertex(25, 25, 0), new Vertex(15, 25, 0) };
      Assert.False(clAssi.SetInitForm(new vdPolyline(m_clDoc, new Vertexes { new Vertex(15, 15, 0), new Vertex(25, 25, 0) })));
      Assert.True(clAssi.SetInitForm(new vdPolyline(m_clDoc, clEcken)));
      clAssi.DrawGrubenForm(100.0);
      SlopeAngle clWinkel = new SlopeAngle(45, EAngle.Grad);
      clAssi.DrawModel(1.0, clWinkel, 2.0);
      Assert.True(clAssi.ModelCompleted);
      Assert.True(clAssi.IsBaugrubeCovered(clGelaende));
      clAssi.DrawBaugrube(clGelaende, clWinkel, 0.3);
      Assert.True(clAssi.BaugrubeCompleted);
      Assert.True(clAssi.CalculateVolumes());

      // Sohle (Arbeitsraum) 12 x 12, Böschungskopf 16 x 16; Pyramidenstumpf je Höhe h: (12 + 2h)².
      // Aushub bis unter den Humus (h = 0..1.7): (15.4³ - 12³) / 6; Humus (h = 1.7..2): (16³ - 15.4³) / 6;
      // Verfüllung: Aushub gesamt (16³ - 12³) / 6 minus Bauwerk 10 * 10 * 2. Abtrag ist negativ.
      BaugrubeVolumes clV = clAssi.ActualBaugrube.Volumes;
      Assert.Equal(-(15.4 * 15.4 * 15.4 - 1728.0) / 6.0, clV.Trench, 3);
      Assert.Equal(-(4096.0 - 15.4 * 15.4 * 15.4) / 6.0, clV.HumusRemoval, 3);
      Assert.Equal(-((4096.0 - 1728.0) / 6.0 - 200.0), clV.Backfill, 3);
      Assert.Equal(256.0, clV.TotalArea, 3);
      Assert.Equal(144.0, clV.BottomArea, 3);
      Assert.Equal(2.0, clAssi.ActualBaugrube.Info.Depth, 6);

      Assert.True(clAssi.CreatePDFProtocol("Baustelle", "Gewerk", EExportOptions.Model));
      Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(m_csDir, clAssi.ActualBaugrube.Name + ".pdf")), 0, 4));
    }

    /// <summary>Ebenes DGM auf der Höhe dZ über 0..40 x 0..40 (Abstand 10).</summary>
    private string Dg1Gross(string csName, double dZ)
    {
      CL_melbeVik dgm = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      for (int i = 0; i <= 4; i++)
        for (int j = 0; j <= 4; j++)
          dgm.Punkte.AddNewPunkt(new Point3D(i * 10.0, j * 10.0, dZ), null, ref idx);
      dgm.FileName_Pkt = Path.Combine(m_csDir, csName);
      Assert.True(dgm.DoTriangulation(false));
      Assert.Equal(DGM_Result.OK, dgm.SaveDgmToFile());
      return dgm.FileName_Dg1;
    }
  }
}
