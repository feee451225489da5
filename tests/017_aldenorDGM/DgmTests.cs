using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.GEO;
using Xunit;

namespace Tests.DGM017
{
  public class DgmTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "dgm017_" + Guid.NewGuid().ToString("N"));

    public DgmTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Raster von Punkten (n x n, Abstand d) mit Höhe f(x,y).</summary>
    private static CL_melbeVik Raster(int n, double d, Func<double, double, double> f)
    {
      CL_melbeVik dgm = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      for (int i = 0; i < n; i++)
        for (int j = 0; j < n; j++)
          dgm.Punkte.AddNewPunkt(new Point3D(i * d, j * d, f(i * d, j * d)), null, ref idx);
      Assert.True(dgm.DoTriangulation(false));
      return dgm;
    }

    private static bool HatKante(CL_melbeVik dgm, int a, int b)
    {
      return dgm.Dreiecke.Any(t => new[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 }.Contains(a) && new[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 }.Contains(b));
    }

    [Fact] // a
    public void Triangulation_Delaunay_Bruchkante_Rand_Doppelte_Fehler()
    {
      CL_melbeVik dgm = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      foreach (var p in new[] { new Point3D(0, 0, 0), new Point3D(10, -1, 0), new Point3D(20, 0, 0), new Point3D(10, 1, 0), new Point3D(10, 1, 5) })
        dgm.Punkte.AddNewPunkt(p, null, ref idx);
      Assert.True(dgm.DoTriangulation(false));
      Assert.Equal(4, dgm.Punkte.Count);            // doppelter Punkt entfernt
      Assert.Equal(2, dgm.Dreiecke.Count);
      Assert.True(HatKante(dgm, 1, 3));              // Delaunay: kurze Diagonale
      dgm.PolygonLaden(new PolyLine3D { new Point3D(0, 0, 0), new Point3D(20, 0, 0) });
      Assert.True(dgm.DoTriangulation(false));
      Assert.True(HatKante(dgm, 0, 2));              // Bruchkante erzwingt die lange Diagonale
      Assert.False(HatKante(dgm, 1, 3));

      // Außenrand: L-förmiger Rand auf einem 3x3-Raster schneidet ein Viertel ab
      CL_melbeVik r = Raster(3, 5, (x, y) => 0);
      CL_melbeVik_POLYGON rand = null;
      Assert.True(r.ConvertToRnd(new PolyLine3D { new Point3D(0, 0, 0), new Point3D(10, 0, 0), new Point3D(10, 5, 0), new Point3D(5, 5, 0), new Point3D(5, 10, 0), new Point3D(0, 10, 0) }, ref rand));
      Assert.True(r.DoTriangulation(false));
      double g = 0, o = 0;
      r.Flaechen(out g, out o);
      Assert.Equal(75.0, g, 6);
      Assert.Equal(6, r.Dreiecke.Count);

      CL_melbeVik zuWenig = new CL_melbeVik(new CL_melbeVik_App());
      zuWenig.Punkte.AddNewPunkt(new Point3D(0, 0, 0), null, ref idx);
      zuWenig.Punkte.AddNewPunkt(new Point3D(1, 0, 0), null, ref idx);
      Assert.False(zuWenig.DoTriangulation(false));
      zuWenig.Punkte.AddNewPunkt(new Point3D(2, 0, 0), null, ref idx);
      Assert.False(zuWenig.DoTriangulation(false));   // auf einer Geraden
      Assert.Equal(DGM_ErrorLevel.Error, zuWenig.ErrorLevel);
    }

    [Fact] // b
    public void InterpolPktHoehe_InnenUndAussen()
    {
      CL_melbeVik dgm = Raster(4, 5, (x, y) => 1 + 0.5 * x + 0.25 * y);
      int t = -1;
      Point3D p = new Point3D(3, 4, 0);
      Assert.True(dgm.InterpolPktHoehe(p, ref t));
      Assert.Equal(3.5, p.Z, 9);
      Assert.True(t >= 0);
      Point3D q = new Point3D(16, 4, 99);
      Assert.False(dgm.InterpolPktHoehe(q, ref t));
      Assert.Equal(99, q.Z);
      Assert.Equal(-1, dgm.SucheDreieckFuerPkt(q, 0));
    }

    [Fact] // c
    public void Hoehenlinien_SchiefeEbene()
    {
      CL_melbeVik dgm = Raster(5, 2.5, (x, y) => x);
      Assert.True(dgm.IsolinienBerechnen(4.5));
      Assert.All(dgm.ContourLines, l => { Assert.Equal(4.5, l.Pkt0.X, 9); Assert.Equal(4.5, l.Pkt1.X, 9); });
      for (int i = 1; i < dgm.ContourLines.Count; i++)
        Assert.True(dgm.ContourLines[i].Pkt0.IDENT_2D(dgm.ContourLines[i - 1].Pkt1));
      List<PolyLine3D> linien = dgm.GetContourLines(4.5, true, 0.01);
      Assert.Single(linien);
      Assert.Equal(10.0, Math.Abs(linien[0][0].Y - linien[0][linien[0].Count - 1].Y), 9);
      Assert.Empty(dgm.GetContourLines(4.5, false, 0.01));   // offen am Rand
      Assert.False(dgm.IsolinienBerechnen(20));
    }

    [Fact] // d
    public void Volumen_Flaechen_Massenbilanz()
    {
      CL_melbeVik eben = Raster(3, 5, (x, y) => 5);
      Assert.Equal(300.0, eben.Volumen(2), 6);
      double g = 0, o = 0;
      CL_melbeVik schief = Raster(3, 5, (x, y) => x);
      schief.Flaechen(out g, out o);
      Assert.Equal(100.0, g, 6);
      Assert.Equal(100.0 * Math.Sqrt(2), o, 6);

      // Ebene z = x - 5 gegen z = 0: je 125 m³ Auf- und Abtrag, Raster 2 x 2
      CL_melbeVik dgm1 = Raster(3, 5, (x, y) => 0);
      CL_melbeVik dgm2 = Raster(3, 5, (x, y) => x - 5);
      dgm2.FileName_Pkt = Path.Combine(m_csDir, "plan");
      var par = new CL_melbeVik_Parameter_Massen { m_bMitRaster = true, m_bCreateREB22 = true };
      par.DefineDefaultGrid(dgm1, 5, 5);
      CL_melbeVik_AufAbtragRaster raster = null;
      Assert.True(dgm1.Massenbilanz(dgm2, par, ref raster, out double auf, out double ab, out double gAuf, out double gAb,
                                    out double o1Auf, out double o1Ab, out double o2Auf, out double o2Ab));
      Assert.Equal(125.0, auf, 6);
      Assert.Equal(-125.0, ab, 6);
      Assert.Equal(50.0, gAuf, 6);
      Assert.Equal(50.0 * Math.Sqrt(2), o2Auf, 6);
      Assert.Equal(62.5, raster.Auftrag(1, 0), 6);
      Assert.Equal(-62.5, raster.Abtrag(0, 1), 6);
      Assert.Equal(0.0, raster.Auftrag(0, 0), 6);
      foreach (string e in new[] { ".dg3", ".REB22.dat", ".REB22.lst", ".REB22_Result.pdf" })
        Assert.True(File.Exists(Path.Combine(m_csDir, "plan" + e)), e);

      // DG3: zwei Horizonte, Dreiecke ganz im Auf- oder Abtrag
      CL_melbeVik dg3 = new CL_melbeVik(new CL_melbeVik_App());
      dg3.FileName_Pkt = dgm2.FileName_Pkt;
      Assert.True(dg3.LoadKomplett_DG3(false));
      Assert.True(dg3.IsDG3);
      double v1 = 0, v2 = 0, v3 = 0, summe = 0;
      foreach (var t in dg3.Dreiecke) summe += t.DeltaVolumen_DG3(dg3.Punkte, 100, ref v1, ref v2, ref v3);
      Assert.Equal(0.0, summe, 6);

      // Kasten: 3 m höher auf der ganzen Fläche, kurze Form
      CL_melbeVik kasten = Raster(3, 5, (x, y) => 3);
      raster = null;
      double a = 0, b = 0, ga = 0, gb = 0;
      Assert.True(dgm1.Massenbilanz(kasten, new CL_melbeVik_Parameter_Massen(), ref raster, ref a, ref b, ref ga, ref gb));
      Assert.Equal(300.0, a, 6);
      Assert.Equal(0.0, b, 6);
      Assert.Equal(100.0, ga, 6);
      Assert.Null(raster);
    }

    [Fact] // e
    public void Profil_Schnittspur()
    {
      CL_melbeVik dgm = Raster(3, 5, (x, y) => 2 * x);
      CL_aldenorProfilePoly spur = new CL_aldenorProfilePoly(new PolyLine3D { new Point3D(1, 1.5, 0), new Point3D(9, 1.5, 0), new Point3D(12, 1.5, 0) });
      Assert.True(dgm.SchnittspurErweitern(spur, false));
      Assert.True(spur.Count > 3);
      foreach (var p in spur.Where(p => !p.m_bOrgPkt))
        Assert.Equal(2 * p.m_clPoint.X, p.m_dZinterpoliert, 9);
      Assert.True(dgm.SchnittspurInterpolieren(spur, -999));
      Assert.Equal(2.0, spur[0].m_dZinterpoliert, 9);
      Assert.Equal(-999, spur[spur.Count - 1].m_dZinterpoliert);
    }

    [Fact] // f
    public void Boeschung_Horizont_Berme()
    {
      CL_melbeVik gelaende = Raster(3, 50, (x, y) => 0);
      gelaende.Translation_Z(0);
      PolyLine3D poly = new PolyLine3D { new Point3D(40, 40, 10), new Point3D(50, 40, 10) };
      var par = new CL_melbeVik_BoeschParameter { WinkelGon = 50, m_bAbwaerts = true, m_bDoLinksVomPolygon = true };
      PolyLine3D fuss = null;
      List<Line3D> linien = null;
      Assert.True(CL_melbeVik_Boeschung.Create_BoeschungFromPoly(gelaende, poly, par, ref fuss, ref linien));
      Assert.Equal(2, fuss.Count);
      Assert.Equal(50.0, fuss[0].Y, 6);
      Assert.Equal(0.0, fuss[0].Z, 6);
      Assert.Equal(1.0, par.Neigung, 9);

      par.m_dNiveau = 4;
      PolyLine3D oben = null, unten = null;
      Assert.True(CL_melbeVik_Boeschung.Create_BoeschungToHorizont(poly, par, ref oben, ref unten));
      Assert.Equal(46.0, oben[1].Y, 6);
      Assert.Equal(4.0, oben[1].Z, 6);

      par.m_bDoLinksVomPolygon = false;
      par.m_dBreite = 3;
      Assert.True(CL_melbeVik_Boeschung.Create_Berme(poly, par, out PolyLine3D et, out PolyLine3D neu));
      Assert.Equal(37.0, et[0].Y, 6);
      Assert.Equal(4.0, neu[0].Z, 6);
    }

    [Fact] // g
    public void Dateien_Dg1_Koo_Reb_LandXml()
    {
      CL_melbeVik dgm = Raster(3, 5, (x, y) => x + 0.123 * y);
      dgm.PolygonLaden(new PolyLine3D { new Point3D(0, 5, 0.615), new Point3D(5, 10, 6.23) });
      dgm.RandSetzen();
      dgm.FileName_Pkt = Path.Combine(m_csDir, "gel.dg1");
      Assert.Equal(DGM_Result.OK, dgm.SaveDgmToFile());

      CL_melbeVik geladen = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(geladen.LoadKomplett(Path.Combine(m_csDir, "gel.dg1"), false), "g1");
      Assert.Equal(dgm.Punkte.Count, geladen.Punkte.Count);
      Assert.Equal(dgm.Dreiecke.Select(t => (t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3)), geladen.Dreiecke.Select(t => (t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3)));
      Assert.Single(geladen.Bruchkanten);
      Assert.Equal(9, geladen.Rand.Count);          // 8 Randpunkte, der Startpunkt schließt den Zug
      Assert.Equal(dgm.Punkte[7].Koordinaten, geladen.Punkte[7].Koordinaten);

      // Punkte, Bruchkanten und Rand als .koo/.brk/.rnd
      Assert.True(dgm.SaveKooBrkRnd(), "g2");
      Assert.True(dgm.ExistRndBrkFiles(), "g3");
      CL_melbeVik koo = new CL_melbeVik(new CL_melbeVik_App());
      koo.FileName_Pkt = dgm.FileName_Pkt;
      Assert.True(koo.LoadAndPrepareData(), "g4");
      Assert.True(koo.DoTriangulation(false), "g5");
      Assert.Equal(9, koo.Punkte.Count);
      Assert.Equal(8, koo.Dreiecke.Count);
      Assert.True(HatKante(koo, 1, 5), "g6");

      // REB: DA45 Punkte, DA58 Dreiecke
      string reb = Path.Combine(m_csDir, "gel.reb");
      Assert.True(dgm.ExportToREBfile(reb), "g7");
      CL_melbeVik r = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(r.Load_REBfile(reb, string.Empty, string.Empty), "g8");
      Assert.Equal(9, r.Punkte.Count);
      Assert.Equal(8, r.Dreiecke.Count);
      Assert.Equal(dgm.Punkte[5].Koordinaten, r.Punkte[5].Koordinaten);
      int n = -1;
      Point3D m = new Point3D(7, 3, 0);
      Assert.True(r.InterpolPktHoehe(m, ref n), "g9");
      Assert.Equal(7 + 0.369, m.Z, 6);

      // DA49 Bruchkanten (Spalten 13-20, 23-30, ...)
      string da49 = Path.Combine(m_csDir, "gel.da49");
      File.WriteAllLines(da49, new[] { "49  1T 00 00      P1        P5        P9", "99" });
      CL_melbeVik b = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(b.Load_REBfile(reb, da49, string.Empty), "g10");
      Assert.Single(b.Bruchkanten);
      Assert.Equal(new[] { 0, 4, 8 }, b.Bruchkanten[0].ToArray());

      // LandXML
      string xml = Path.Combine(m_csDir, "gel.xml");
      Assert.True(dgm.ExportToLandXML(xml), "g11");
      CL_melbeVik x = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(x.Load_LandXML(xml, 0), "g12");
      Assert.Equal(9, x.Punkte.Count);
      Assert.Equal(dgm.Dreiecke.Count, x.Dreiecke.Count);
      Assert.Equal(dgm.Punkte[4].Koordinaten, x.Punkte[4].Koordinaten);
    }
  }
}
