using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.DgmVD039
{
  /// <summary>
  /// Die Befehle von CL_dorvoVio, wie das Beispielprogramm examples/039_DgmHost sie aufruft: die
  /// Antworten an der Befehlszeile stehen in der Warteschlange, die Dialoge werden bedient.
  /// </summary>
  public class DorvoVioTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "dorvo_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;
    private readonly StringBuilder m_sbPrompt = new StringBuilder();
    private readonly CL_dorvoVio m_clCmd;

    public DorvoVioTests()
    {
      Directory.CreateDirectory(m_csDir);
      m_clDoc.OnPrompt += t => m_sbPrompt.Append(t ?? "\n");
      m_clCmd = new CL_dorvoVio(m_clDoc, false);
    }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Ebene z = 100 + 0.1 x + 0.2 y (0..20) als .dg1, in die Zeichnung geladen (bMitRand: mit ihrem Rand).</summary>
    private string Gelaende(string csName, bool bMitRand = false)
    {
      string csDg1 = DgmVdTests.Dg1(m_csDir, csName);
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(new CL_melbeVik_App { m_bShowMitRnd = bMitRand }, m_clDoc);
      Assert.True(clDgm.LoadKomplett(csDg1, false));
      clDgm.Draw();
      return csDg1;
    }

    private vdFigure Linie(params double[] adXyz)
    {
      PolyLine3D clPoly = new PolyLine3D();
      for (int i = 0; i < adXyz.Length; i += 3) clPoly.Add(new Point3D(adXyz[i], adXyz[i + 1], adXyz[i + 2]));
      return (vdFigure)m_clDoc.FindFromHandle(CL_aldenorVDRAW.CreatePolyline3D(m_clDoc, clPoly, "0", 7, null), typeof(vdFigure));
    }

    private static IEnumerable<Control> Alle(Control c) { foreach (Control x in c.Controls) { yield return x; foreach (Control y in Alle(x)) yield return y; } }

    private static readonly Action<Form> Ok = f => ((IButtonControl)f.AcceptButton ?? Alle(f).OfType<Button>().First(b => b.Name.ToLower() == "but_ok")).PerformClick();

    private static Action<Form> Knopf(string csText) { return f => Alle(f).OfType<Button>().First(b => b.Text == csText).PerformClick(); }

    /// <summary>Dateidialog: Dateiname eintragen und bestätigen.</summary>
    private static Action<Form> Datei(string csDatei)
    {
      return f => { Alle(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = csDatei; Ok(f); };
    }

    /// <summary>
    /// Führt den Befehl auf einem STA-Faden aus; jeder Schritt bedient das nächste Fenster, das
    /// aufgeht (Dialog, Dateidialog, Meldung).
    /// </summary>
    private void Befehl(Action actBefehl, params Action<Form>[] aSchritte)
    {
      Exception clFehler = null;
      int n = 0;
      Thread clFaden = new Thread(() =>
      {
        Form clLetztes = null;
        System.Windows.Forms.Timer clTimer = new System.Windows.Forms.Timer { Interval = 100 };
        clTimer.Tick += (s, e) =>
        {
          Form clOben = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
          if (clOben == null || clOben == clLetztes) return;
          clLetztes = clOben;
          try { if (n < aSchritte.Length) aSchritte[n++](clOben); else clOben.Close(); }
          catch (Exception ex) { clFehler = new Exception(clOben.GetType().Name + " " + clOben.Text, ex); clOben.Close(); }
        };
        // Mono: ohne Nachrichtenschlange des Fadens bliebe der Zeitgeber bis zum ersten modalen Fenster stehen
        System.Windows.Forms.Application.DoEvents();
        clTimer.Start();
        try { actBefehl(); } catch (Exception ex) { clFehler = clFehler ?? ex; }
        clTimer.Dispose();
      });
      clFaden.SetApartmentState(ApartmentState.STA);
      clFaden.Start();
      Assert.True(clFaden.Join(60000), "Befehl hängt bei Schritt " + n);
      if (clFehler != null) throw new Exception("Schritt " + n, clFehler);
      Assert.Equal(aSchritte.Length, n);
    }

    [Fact]
    public void Volumen_UndFlaechen_GegenHandwert()
    {
      Gelaende("Gelaende");
      // mittlere Höhe 103 über 20 x 20: 400 m² * (103 - 100) = 1200 m³
      Befehl(m_clCmd.CMD_melbeVik_Volumen, Ok, f => { Alle(f).First(c => c.Name == "Edt_Hoehe").Text = "100"; Ok(f); });
      Befehl(m_clCmd.CMD_melbeVik_Flaechen, Ok);
      string csAusgabe = m_sbPrompt.ToString();
      Assert.Contains(1200.0.ToString("F3"), csAusgabe);
      Assert.Contains(400.0.ToString("F3"), csAusgabe);

      // Massen gegen die Ebene z = 103: Auftrag wo x + 2y < 30, 0.025 * (30³ - 10³) / 3 = 216.667 m³
      CL_melbeVik clFlach = Laden(DgmVdTests.Dg1(m_csDir, "Flach"));
      clFlach.Punkte.m_alPunkte.ForEach(p => p.Koordinaten.Z = 103);
      clFlach.SaveDgmToFile();
      CL_dorvoVioRAW clRaw = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clRaw.LoadKomplett(clFlach.FileName_Dg1, false));
      clRaw.Draw();
      m_sbPrompt.Clear();
      Befehl(() => m_clCmd.CMD_melbeVik_Massenberechnung(false), Waehle("Gelaende"), Waehle("Flach"), Ok);
      // dieselben Massen aus dem DG3 (beide Horizonte), das die Massenbilanz schreibt
      CL_melbeVik_AufAbtragRaster clRaster = null;
      double d1 = 0, d2 = 0, d3 = 0, d4 = 0;
      Assert.True(Laden(Path.Combine(m_csDir, "Gelaende.dg1")).Massenbilanz(clFlach, new CL_melbeVik_Parameter_Massen(), ref clRaster, ref d1, ref d2, ref d3, ref d4));
      Befehl(m_clCmd.CMD_melbeVik_GrundflaecheDG3, Datei(clFlach.FileName_Dg3));
      string csMassen = string.Format("Auftrag: {0:F3} m³, Abtrag: {1:F3} m³", 216.667, -216.667);
      Assert.Equal(2, m_sbPrompt.ToString().Split(new[] { csMassen }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void Durchdringungslinie_PyramideGegenFlach_EinGeschlossenerZug()
    {
      // Pyramide mit Spitze (10, 10, 110) und Fuß 100 auf dem Quadrat 0..20
      CL_dorvoVioRAW clPyramide = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc) { FileName_Pkt = Path.Combine(m_csDir, "Pyramide") };
      int idx = -1;
      foreach (Point3D p in new[] { new Point3D(0, 0, 100), new Point3D(20, 0, 100), new Point3D(20, 20, 100), new Point3D(0, 20, 100), new Point3D(10, 10, 110) })
        clPyramide.Punkte.AddNewPunkt(p, null, ref idx);
      Assert.True(clPyramide.DoTriangulation(false));
      clPyramide.Draw();
      // gegen flach 103 (Quadrat 3..17, quer durch die Dreiecke) und flach 105 (Quadrat 5..15, auf Netzkanten)
      foreach (int z in new[] { 103, 105 })
      {
        CL_dorvoVioRAW clFlach = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
        Assert.True(clFlach.LoadKomplett(DgmVdTests.Dg1(m_csDir, "Flach" + z), false));
        clFlach.Punkte.m_alPunkte.ForEach(p => p.Koordinaten.Z = z);
        clFlach.Draw();
        Befehl(m_clCmd.CMD_melbeVik_Durchdringungslinie, Waehle("Pyramide"), Waehle("Flach" + z));
        List<Vertex> alPkt = Assert.IsType<vdPolyline>(Assert.Single(Figuren("DLINE_Pyramide_Flach" + z))).VertexList.ToList();
        Assert.Equal(new[] { alPkt[0].x, alPkt[0].y }, new[] { alPkt.Last().x, alPkt.Last().y });
        Assert.All(alPkt, v => Assert.Equal(110 - z, Math.Max(Math.Abs(v.x - 10), Math.Abs(v.y - 10)), 6));
        Assert.Equal(8 * (110 - z), Enumerable.Range(1, alPkt.Count - 1).Sum(i => alPkt[i].Distance2D(alPkt[i - 1])), 6);
      }
    }

    private CL_melbeVik Laden(string csDg1)
    {
      CL_melbeVik clDgm = new CL_melbeVik(new CL_melbeVik_App());
      Assert.True(clDgm.LoadKomplett(csDg1, false));
      return clDgm;
    }

    private static double Hoehe(CL_melbeVik clDgm, double x, double y)
    {
      Point3D p = new Point3D(x, y, 0);
      int n = -1;
      return clDgm.InterpolPktHoehe(p, ref n) ? p.Z : double.NaN;
    }

    private static Action<Form> Waehle(string csDgm)
    {
      return f => { ((ComboBox)Alle(f).First(c => c.Name == "CB_DGMs")).SelectedItem = csDgm; Ok(f); };
    }

    private List<vdFigure> Figuren(string csLayer)
    {
      return m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().Where(f => !f.Deleted && f.Layer != null && f.Layer.Name == csLayer).ToList();
    }

    [Fact]
    public void Export_Import_TinUndUcd_RundReise()
    {
      int nDreiecke = Laden(Gelaende("Gelaende")).Dreiecke.Count;
      Befehl(m_clCmd.CMD_melbeVik_Export_TIN, Datei(Path.Combine(m_csDir, "netz_tin.tin")));
      Befehl(m_clCmd.CMD_melbeVik_Export_UCD, Datei(Path.Combine(m_csDir, "netz_ucd.ucd")));
      foreach (string csArt in new[] { "tin", "ucd" })
      {
        Befehl(csArt == "tin" ? (Action)m_clCmd.CMD_melbeVik_Import_TIN : m_clCmd.CMD_melbeVik_Import_UCD,
               Datei(Path.Combine(m_csDir, "netz_" + csArt + "." + csArt)), Ok);
        vdPolyface clNetz = Assert.IsType<vdPolyface>(Assert.Single(Figuren("DGM_netz_" + csArt)));
        Assert.Equal(25, clNetz.VertexList.Count);
        Assert.Equal(5 * nDreiecke, clNetz.FaceList.Count);
        Assert.Equal(DgmVdTests.Ebene(20, 15), clNetz.VertexList.Max(v => v.y == 15 ? v.z : 0), 6);
      }
    }

    [Fact]
    public void LoadIntoDrawing_Als3DFlaechen()
    {
      string csDg1 = DgmVdTests.Dg1(m_csDir, "Flaechen");
      int nDreiecke = Laden(csDg1).Dreiecke.Count(d => d.m_lIndPkt1 >= 0);
      Befehl(m_clCmd.CMD_melbeVik_LoadIntoDrawing, Datei(csDg1), f => { ((RadioButton)Alle(f).First(c => c.Name == "RB_3DFace")).Checked = true; Ok(f); });
      List<vdFigure> alNetz = Figuren("DGM_Flaechen");
      Assert.Equal(nDreiecke, alNetz.OfType<vd3DFace>().Count());
      Assert.Empty(alNetz.OfType<vdPolyface>());
    }

    [Fact]
    public void Import_Polyfaces_OhneXData()
    {
      // ein Viereck ohne erweiterte Daten auf dem Layer QUAD
      vdPolyface clQuad = new vdPolyface(m_clDoc);
      foreach (double[] p in new[] { new[] { 0.0, 0 }, new[] { 10.0, 0 }, new[] { 10.0, 10 }, new[] { 0.0, 10 } })
        clQuad.VertexList.Add(new gPoint(p[0], p[1], DgmVdTests.Ebene(p[0], p[1])));
      clQuad.AddFaceItem(1, 2, 3, 4, -1);
      clQuad.Layer = m_clDoc.Layers.Add("QUAD");
      m_clDoc.ActiveLayOut.Entities.AddItem(clQuad);
      Befehl(m_clCmd.CMD_melbeVik_Import_Polyfaces, Ok, Ok);
      // das Netz des DGM (0;1;2 und 0;2;3) neben dem Viereck
      vdPolyface clNetz = Assert.Single(Figuren("QUAD").OfType<vdPolyface>().Where(f => f != clQuad));
      Assert.Equal(new[] { 1, 2, 3, 1, -1, 1, 3, 4, 1, -1 }, clNetz.FaceList);
    }

    [Fact]
    public void Import_Polyfaces_DreiPolyfacesEinesLayers()
    {
      // drei aneinanderstoßende Vierecke 10 x 10 auf dem Layer STREIFEN, je ein Polyface
      List<vdPolyface> alStreifen = new List<vdPolyface>();
      vdLayer clLayer = m_clDoc.Layers.Add("STREIFEN");
      for (double x = 0; x < 30; x += 10)
      {
        vdPolyface clQuad = new vdPolyface(m_clDoc);
        foreach (double[] p in new[] { new[] { x, 0 }, new[] { x + 10, 0 }, new[] { x + 10, 10 }, new[] { x, 10 } })
          clQuad.VertexList.Add(new gPoint(p[0], p[1], DgmVdTests.Ebene(p[0], p[1])));
        clQuad.AddFaceItem(1, 2, 3, 4, -1);
        clQuad.Layer = clLayer;
        m_clDoc.ActiveLayOut.Entities.AddItem(clQuad);
        alStreifen.Add(clQuad);
      }
      Befehl(m_clCmd.CMD_melbeVik_Import_Polyfaces, Ok, Ok);
      // alle drei: 8 Punkte (die gemeinsamen Kanten einmal), 6 Dreiecke
      Assert.Contains("8 Punkte geladen", m_sbPrompt.ToString());
      vdPolyface clNetz = Assert.Single(Figuren("STREIFEN").OfType<vdPolyface>().Where(f => !alStreifen.Contains(f)));
      Assert.Equal(8, clNetz.VertexList.Count);
      Assert.Equal(6 * 5, clNetz.FaceList.Count);
    }

    [Fact]
    public void Triangulation_Und_Hoehenlinien()
    {
      CL_melbeVik clPunkte = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      for (int i = 0; i <= 20; i += 5)
        for (int j = 0; j <= 20; j += 5)
          clPunkte.Punkte.AddNewPunkt(new Point3D(i, j, DgmVdTests.Ebene(i, j)), "P" + i + "_" + j, ref idx);
      clPunkte.FileName_Pkt = Path.Combine(m_csDir, "punkte.koo");
      Assert.True(clPunkte.SaveKoo());
      Befehl(m_clCmd.CMD_melbeVik_Triangulation, Datei(clPunkte.FileName_Pkt), Ok, Ok);
      Assert.Equal(32, Laden(clPunkte.FileName_Dg1).Dreiecke.Count);
      Befehl(m_clCmd.CMD_melbeVik_ContourLines, Ok, f =>
      {
        Alle(f).First(c => c.Name == "Edt_Min").Text = 101.ToString();
        Alle(f).First(c => c.Name == "Edt_Max").Text = 105.ToString();
        Alle(f).First(c => c.Name == "Edt_Step").Text = 1.ToString();
        Ok(f);
      }, Knopf("No"));
      List<vdPolyline> alIso = Figuren("ISO_punkte").OfType<vdPolyline>().ToList();
      Assert.Equal(new double[] { 101, 102, 103, 104, 105 }, alIso.Select(l => Math.Round(l.VertexList[0].z, 6)).OrderBy(z => z));
      Assert.All(alIso, l => Assert.All(l.VertexList, v => Assert.Equal(DgmVdTests.Ebene(v.x, v.y), v.z, 6)));
      // Originaldaten laden: die Punkte mit dem Punktsymbol DGMPKT (Voreinstellung)
      Befehl(m_clCmd.CMD_melbeVik_LoadOrgData, Datei(clPunkte.FileName_Pkt), Ok);
      Assert.Equal(25, Figuren("PKT_punkte").OfType<vdInsert>().Count(f => f.Block.Name == "DGMPKT" && f.Block.Entities.Count > 0));
    }

    /// <summary>9 Punkte (0..10) als .koo, die Polylinien (x,y; ...) als .brk.</summary>
    private string Gitter(string csName, params string[] asBrk)
    {
      string csKoo = Path.Combine(m_csDir, csName + ".koo");
      File.WriteAllLines(csKoo, Enumerable.Range(0, 9).Select(i => string.Format(System.Globalization.CultureInfo.InvariantCulture,
        "P{0} {1} {2} {3}", i, i % 3 * 5, i / 3 * 5, DgmVdTests.Ebene(i % 3 * 5, i / 3 * 5))));
      File.WriteAllLines(Path.ChangeExtension(csKoo, ".brk"), asBrk.SelectMany(b => new[] { "1 " + b.Split(';').Length }.Concat(b.Split(';').Select(p => p.Replace(',', ' ') + " 100"))));
      return csKoo;
    }

    [Fact]
    public void Triangulation_OhneBruchkantenUndRand_NachWahl()
    {
      string csKoo = Gitter("gitter", "2,7.5;7,7.5");
      File.WriteAllLines(Path.ChangeExtension(csKoo, ".rnd"), new[] { "2 5", "0 0 100", "10 0 100", "10 5 100", "5 10 100", "0 10 100" });
      Befehl(m_clCmd.CMD_melbeVik_Triangulation, Datei(csKoo), f =>
      {
        Alle(f).OfType<CheckBox>().Where(c => c.Name == "ChkB_Brk" || c.Name == "ChkB_Rnd").ToList().ForEach(c => c.Checked = false);
        Ok(f);
      }, Ok);
      CL_melbeVik clDgm = Laden(Path.ChangeExtension(csKoo, ".dg1"));
      double dGrund, dOber;
      clDgm.Flaechen(out dGrund, out dOber);
      Assert.Equal(12, clDgm.Dreiecke.Count);
      Assert.Equal(100.0, dGrund, 6);
      Assert.False(clDgm.MitBruchkanten || clDgm.MitAussenrand);
    }

    [Fact]
    public void Datencheck_MeldetSchnittFehlpunktInnenpunktStichlinie()
    {
      // zwei Bruchkanten kreuzen sich ohne gemeinsamen Punkt (ihre Punkte fehlen in der .koo), die
      // dritte läuft über P4 hinweg bis (10,5) und als Stichlinie zurück nach (7,5)
      string csKoo = Gitter("check", "2,7.5;8,7.5", "5,6;5,9", "0,5;10,5;7,5");
      Befehl(m_clCmd.CMD_melbeVik_Datencheck, Datei(csKoo));
      Assert.Contains("Fehler, Funktion abgebrochen", m_sbPrompt.ToString());
      string csErr = File.ReadAllText(Path.ChangeExtension(csKoo, ".err"));
      foreach (string csMeldung in new[] { "ohne gemeinsamen Punkt", "fehlt in der Punktdatei", "liegt innerhalb", "Stichlinie" })
        Assert.Contains(csMeldung, csErr);
    }

    [Fact]
    public void Dreiecke_ImPolygon_Loeschen_Und_Bearbeiten()
    {
      Gelaende("Gelaende");
      m_clDoc.ActionUtility.QueueInput(Linie(0, 0, 0, 10, 0, 0, 10, 10, 0, 0, 10, 0));
      string csNeu = Path.Combine(m_csDir, "ohne.dg1");
      Befehl(m_clCmd.DGM_CMD_DeleteTriangsInPoly, Ok, Datei(csNeu), Ok);
      CL_melbeVik clDgm = Laden(csNeu);
      Assert.Equal(24, clDgm.Dreiecke.Count);
      Assert.True(double.IsNaN(Hoehe(clDgm, 5, 5)));
      Assert.Equal(DgmVdTests.Ebene(15, 5), Hoehe(clDgm, 15, 5), 6);

      // Bearbeiten: ein Dreieck löschen, einen Punkt einfügen, die Diagonale einer Zelle tauschen
      m_clDoc.ActionUtility.QueueInput("Loeschen", new gPoint(17, 2, 0), "Punkt", new gPoint(12, 17, 50),
                                       "Tauschen", new gPoint(16, 18, 0), new gPoint(19, 17, 0), "Sichern");
      string csEdit = Path.Combine(m_csDir, "bearbeitet.dg1");
      Befehl(m_clCmd.CMD_melbeVik_Edit, Waehle("ohne"), Datei(csEdit));
      CL_melbeVik clEdit = Laden(csEdit);
      Assert.Equal(25, clEdit.Dreiecke.Count);
      Assert.True(double.IsNaN(Hoehe(clEdit, 17, 2)));
      Assert.Equal(50.0, Hoehe(clEdit, 12, 17), 6);
      Func<CL_melbeVik, string> Ecken = d =>
      {
        CL_melbeVik_TRIANG t = d.Dreiecke[d.SucheDreieckFuerPkt(new Point3D(16, 18, 0), 0)];
        return string.Join(";", new[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 }.Select(i => d.Punkte[i].Koordinaten.X + "," + d.Punkte[i].Koordinaten.Y).OrderBy(x => x));
      };
      Assert.NotEqual(Ecken(clDgm), Ecken(clEdit));
    }

    [Fact]
    public void Dreiecke_AusserhalbPolygon_Loeschen_BildetRandNeu()
    {
      // das Quadrat 2..12 schneidet Dreiecke: vom alten Rand bleibt kein Punkt
      Gelaende("Gelaende", true);
      m_clDoc.ActionUtility.QueueInput(Linie(2, 2, 0, 12, 2, 0, 12, 12, 0, 2, 12, 0));
      string csNeu = Path.Combine(m_csDir, "innen.dg1");
      Befehl(m_clCmd.DGM_CMD_DeleteTriangsOutOfPoly, Ok, Datei(csNeu), Ok);
      Assert.True(File.Exists(Path.ChangeExtension(csNeu, ".rnd")));
      CL_melbeVik_POLYGON clRand = Laden(csNeu).Rand;
      Assert.Equal(new[] { 2.0, 2, 12, 12 }, new[] { clRand.m_clMin.X, clRand.m_clMin.Y, clRand.m_clMax.X, clRand.m_clMax.Y });
    }

    [Fact]
    public void Umgebung_Hinzufuegen_Unveraendert_KeineZweiteZeile()
    {
      m_clCmd.DgmApplikation.UserIniPath = m_csDir;
      int nUmgebungen = m_clCmd.DgmApplikation.Enviroment.Count;
      // "hinzufügen" mit den Feldern der vorhandenen Umgebung: Meldung statt einer zweiten Zeile (die
      // Meldung geht während des Klicks auf, darum der Klick nach dem Schritt)
      Befehl(m_clCmd.CMD_melbeVik_Enviroment, f => f.BeginInvoke(new Action(() => { Knopf("hinzufügen")(f); Ok(f); })), Knopf("OK"));
      Assert.Equal(nUmgebungen, m_clCmd.DgmApplikation.Enviroment.Count);
      Assert.Equal(nUmgebungen, File.ReadAllLines(Path.Combine(m_csDir, "melbeVik.enx")).Count(l => l.Trim() == "<CL_melbeVik_EnvItem>"));
    }

    [Fact]
    public void Bruchkante_Und_Dgm_Einfuegen()
    {
      Gelaende("Gelaende");
      m_clDoc.ActionUtility.QueueInput(Linie(2, 12, 150, 18, 12, 150));
      string csBrk = Path.Combine(m_csDir, "mitbrk.dg1");
      Befehl(() => m_clCmd.DGM_CMD_InsertBrk(false), Ok, Datei(csBrk), Ok);
      Assert.Equal(150.0, Hoehe(Laden(csBrk), 10, 12), 6);

      CL_melbeVik clInsel = new CL_melbeVik(new CL_melbeVik_App());
      int idx = -1;
      PolyLine3D clRand = new PolyLine3D { new Point3D(6, 6, 200), new Point3D(14, 6, 200), new Point3D(14, 14, 200), new Point3D(6, 14, 200) };
      foreach (Point3D p in clRand) clInsel.Punkte.AddNewPunkt(p, null, ref idx);
      CL_melbeVik_POLYGON clPoly = null;
      Assert.True(clInsel.ConvertToRnd(clRand, ref clPoly));
      clInsel.FileName_Pkt = Path.Combine(m_csDir, "Insel");
      Assert.True(clInsel.DoTriangulation(false));
      clInsel.SaveDgmToFile();
      CL_dorvoVioRAW clRaw = new CL_dorvoVioRAW(new CL_melbeVik_App { m_bShowMitRnd = true }, m_clDoc);
      Assert.True(clRaw.LoadKomplett(clInsel.FileName_Dg1, false));
      clRaw.Draw();
      string csNeu = Path.Combine(m_csDir, "verschnitten.dg1");
      Befehl(m_clCmd.DGM_CMD_InsertDgm2IntoDgm1, Waehle("Gelaende"), Waehle("Insel"), Datei(csNeu), Ok);
      CL_melbeVik clDgm = Laden(csNeu);
      Assert.Equal(200.0, Hoehe(clDgm, 10, 10), 6);
      Assert.Equal(DgmVdTests.Ebene(2, 18), Hoehe(clDgm, 2, 18), 6);
    }

    [Fact]
    public void Dgm_NaheAmRand_Einfuegen_LaesstKeinLoch()
    {
      Gelaende("Gelaende", true);
      // Grube 12..18 auf 90 mit Rand
      CL_dorvoVioRAW clGrube = new CL_dorvoVioRAW(new CL_melbeVik_App { m_bShowMitRnd = true }, m_clDoc) { FileName_Pkt = Path.Combine(m_csDir, "Grube") };
      int idx = -1;
      PolyLine3D clRand = new PolyLine3D { new Point3D(12, 12, 90), new Point3D(18, 12, 90), new Point3D(18, 18, 90), new Point3D(12, 18, 90) };
      foreach (Point3D p in clRand) clGrube.Punkte.AddNewPunkt(p, null, ref idx);
      CL_melbeVik_POLYGON clPoly = null;
      Assert.True(clGrube.ConvertToRnd(clRand, ref clPoly));
      Assert.True(clGrube.DoTriangulation(false));
      clGrube.Draw();
      Befehl(m_clCmd.DGM_CMD_InsertDgm2IntoDgm1, Waehle("Gelaende"), Waehle("Grube"), Datei(Path.Combine(m_csDir, "mitgrube.dg1")), Ok);
      CL_melbeVik clDgm = Laden(Path.Combine(m_csDir, "mitgrube.dg1"));
      Assert.Equal(90.0, Hoehe(clDgm, 15, 15), 6);
      Assert.False(double.IsNaN(Hoehe(clDgm, 19, 19)));
      double dGrund, dOber;
      clDgm.Flaechen(out dGrund, out dOber);
      Assert.Equal(400.0, dGrund, 6);
    }

    [Fact]
    public void Durchstosspunkt_Und_Boeschung_MitNeigung()
    {
      // zuvor ein kleineres DGM desselben Namens gezeichnet: zwei Polyfaces eines DGM
      CL_dorvoVioRAW clKlein = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc) { FileName_Pkt = Path.Combine(m_csDir, "Gelaende") };
      int idx = -1;
      foreach (Point3D p in new[] { new Point3D(0, 0, 0), new Point3D(20, 0, 0), new Point3D(20, 20, 0), new Point3D(0, 20, 0) })
        clKlein.Punkte.AddNewPunkt(new Point3D(p.X, p.Y, DgmVdTests.Ebene(p.X, p.Y)), null, ref idx);
      Assert.True(clKlein.DoTriangulation(false));
      clKlein.Draw();
      Gelaende("Gelaende");
      // Neigung 1:3 steigend ab (-10, 10): trifft z = 101 + 0.1 s bei s = 20, also in (10, 10, 103)
      m_clDoc.ActionUtility.QueueInput(new gPoint(-10, 10, 101 - 20 * (1.0 / 3 - 0.1)), new gPoint(0, 10, 0));
      Befehl(m_clCmd.CMD_melbeVik_Durchstosspunkt, Ok);
      vdPolyline clLinie = m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdPolyline>().Last();
      gPoint clEnde = clLinie.VertexList[clLinie.VertexList.Count - 1];
      Assert.Equal(new[] { 10.0, 10.0, 103.0 }, new[] { clEnde.x, clEnde.y, clEnde.z }.Select(d => Math.Round(d, 6)));

      // Böschung von einer Kante auf 110 m zur gewählten Seite hinab: ihr Fuß liegt auf dem Gelände
      m_clDoc.ActionUtility.QueueInput(Linie(5, 5, 110, 15, 5, 110), new gPoint(10, 8, 0));
      Befehl(m_clCmd.CMD_melbeVik_BoeschungFromPoly, Ok, Ok);
      vdPolyline clFuss = m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdPolyline>().Last();
      Assert.True(clFuss.VertexList.Count > 1 && clFuss.VertexList.All(v => v.y > 5));
      Assert.All(clFuss.VertexList, v => Assert.Equal(DgmVdTests.Ebene(v.x, v.y), v.z, 6));
    }

    [Fact]
    public void VdPunkte_ZuSymbolen()
    {
      foreach (double[] p in new[] { new[] { 0.0, 0 }, new[] { 10.0, 0 }, new[] { 5.0, 8 } })
      {
        vdPoint clPunkt = new vdPoint(m_clDoc, new gPoint(p[0], p[1], DgmVdTests.Ebene(p[0], p[1])));
        m_clDoc.ActiveLayOut.Entities.AddItem(clPunkt);
        m_clDoc.ActionUtility.QueueInput(clPunkt);
      }
      Befehl(m_clCmd.CMD_melbeVik_ConvertVdPoints, Ok);
      Assert.Equal(3, m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdInsert>().Count(f => f.Block.Name == "DGMPKT"));
    }

    [Fact]
    public void Berme_MitGetippterBreite()
    {
      // L-förmige Kante, Berme 3 m breit nach innen auf Höhe 100
      m_clDoc.ActionUtility.QueueInput(Linie(0, 0, 100, 10, 0, 100, 10, 10, 100), new gPoint(5, 5, 0));
      Befehl(m_clCmd.CMD_melbeVik_BermeInHorizont, f => { Alle(f).First(c => c.Name == "EDT_WinkelBreite").Text = 3.ToString("F3"); Ok(f); });
      vdPolyline clKante = m_clDoc.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdPolyline>().Last();
      Assert.Equal(new[] { 0.0, 3, 7, 3, 7, 10 }, clKante.VertexList.SelectMany(v => new[] { v.x, v.y }).Select(d => Math.Round(d, 6)));
    }

    [Fact]
    public void Geostatistik_RechnetMitDemGetipptenModell()
    {
      Func<string, int, int, string> Koo = (csName, n, nVersatz) =>
      {
        string csDatei = Path.Combine(m_csDir, csName + ".koo");
        File.WriteAllLines(csDatei, Enumerable.Range(0, n * n).Select(k => string.Format(System.Globalization.CultureInfo.InvariantCulture,
          "P{0} {1} {2} {3}", k, k / n * 10 + nVersatz, k % n * 10 + 2 * nVersatz, 50 + 3 * Math.Sin(k / n / 3.0) * Math.Cos(k % n / 3.0))));
        return csDatei;
      };
      string csStuetz = Koo("stuetz", 6, 0), csZiel = Koo("ziel", 3, 3), csErgebnis = Path.ChangeExtension(csZiel, ".clc") + ".koo";
      // der Knopf öffnet einen Dateidialog: erst nach dem Takt drücken, damit der Zeitgeber weiterläuft
      Func<string, Action<Form>> Spaeter = csText => f => f.BeginInvoke((Action)(() => Knopf(csText)(f)));
      Befehl(() => m_clCmd.CMD_melbeVik_Geostatistik(null), Spaeter("Stützwerte lesen"), Datei(csStuetz), Spaeter("Schätzwert-Datei"), Datei(csZiel), f =>
      {
        // exponentiell, Anteil 100, Reichweiten 80/40, Richtung 50 gon, Suchradius 25
        ((RadioButton)Alle(f).First(c => c.Name == "RB_AutoKorr1")).Checked = true;
        foreach (var t in new[] { Tuple.Create("EDT_Anteil", 100), Tuple.Create("EDT_RWmax", 80), Tuple.Create("EDT_RWmin", 40), Tuple.Create("EDT_Richtung", 50), Tuple.Create("EDT_Radius", 25) })
          Alle(f).First(c => c.Name == t.Item1).Text = t.Item2.ToString();
        Knopf("Berechnung")(f);
        f.Close();
      });
      string[] asDialog = File.ReadAllLines(csErgebnis);

      CL_dorvoVioRAW_GeoStat clGeo = new CL_dorvoVioRAW_GeoStat(new CL_melbeVik_App(), m_clDoc) { FileName_Pkt = csStuetz, FileName_GesPkt = csZiel };
      Assert.True(clGeo.PunkteLesen() && clGeo.GesPunkteLesen());
      clGeo.Parameter.AutoKorrFunctions[0] = 1;
      clGeo.Parameter.ReichweitenMax[0] = 80;
      clGeo.Parameter.ReichweitenMin[0] = 40;
      clGeo.Parameter.Richtungen[0] = 50;
      clGeo.Parameter.Radius = 25;
      Assert.True(clGeo.BvMuS_Calculate(true));
      Assert.Equal(File.ReadAllLines(csErgebnis), asDialog);
    }

    [Fact]
    public void FarbigesRaster_LiegtAufDerTiefstenHoehe()
    {
      string csDg1 = DgmVdTests.Dg1(m_csDir, "Gelaende");
      Befehl(() => m_clCmd.CMD_melbeVik_CreateColoredGrid(null), Datei(csDg1), f =>
      {
        Alle(f).First(c => c.Name == "EDT_StepR").Text = Alle(f).First(c => c.Name == "EDT_StepH").Text = 5.ToString();
        Ok(f);
      });
      List<vdFigure> alZellen = Figuren("RAS_Gelaende");
      // das Raster reicht (auf den ersten Schritt 25 gerundet) bis 25: 5 x 5 Zellen zu je 5
      Assert.Equal(25, alZellen.Count);
      Assert.All(alZellen.OfType<vdPolyline>().SelectMany(l => l.VertexList), v => Assert.Equal(100.0, v.z, 6));
    }

    [Fact]
    public void Profil_ZeichnetDiagramm_Und_Polylinie_Interpolieren()
    {
      Gelaende("Gelaende");
      m_clDoc.ActionUtility.QueueInput(Linie(1, 1, 0, 19, 19, 0));
      Befehl(m_clCmd.CMD_melbeVik_Intpol_Polyline, Ok, Ok);
      // "Original-Polylinie löschen" ist nicht angehakt: die Linie bleibt neben der neuen
      Assert.Equal(2, Figuren("0").OfType<vdPolyline>().Count());
      vdPolyline clNeu = Assert.Single(Figuren("0").OfType<vdPolyline>(), l => l.VertexList[0].z != 0);
      Assert.Equal(new[] { DgmVdTests.Ebene(1, 1), DgmVdTests.Ebene(19, 19) }, new[] { clNeu.VertexList[0].z, clNeu.VertexList.Last().z }.Select(z => Math.Round(z, 6)));

      string csCut = Path.Combine(m_csDir, "schnitt.cut");
      File.WriteAllLines(csCut, new[] { "A 0 10 0", "B 20 10 0" });
      m_clDoc.ActionUtility.QueueInput(new gPoint(100, 0, 0));
      Befehl(m_clCmd.CMD_melbeVik_Profil, Ok, Datei(csCut), Ok, Knopf("No"));
      List<vdFigure> alProfil = Figuren("PRF_schnitt");
      Assert.NotEmpty(alProfil);
    }

    [Fact]
    public void Profil_ZweiterAufruf_ZeigtDenGewaehltenBasispunkt()
    {
      Gelaende("Gelaende");
      string csCut = Path.Combine(m_csDir, "schnitt.cut");
      // die Spur liegt neben dem Gelände: nach dem Dialog wird nichts gezeichnet
      File.WriteAllLines(csCut, new[] { "A 100 10 0", "B 120 10 0" });
      Func<Form, ComboBox> Punkt = f => Alle(f).OfType<ComboBox>().Single(c => c.Name == "CB_PunktNr");
      Befehl(m_clCmd.CMD_melbeVik_Profil, Ok, Datei(csCut), f => { Punkt(f).SelectedItem = "B"; Ok(f); });
      // der nächste Aufruf beginnt mit den angenommenen Werten: Basispunkt B
      Befehl(m_clCmd.CMD_melbeVik_Profil, Ok, Datei(csCut), f => { Assert.Equal("B", Punkt(f).Text); f.Close(); });
    }

    [Fact]
    public void Versetzen_Ausduennen2D_NachGrundriss()
    {
      // im Grundriss gerade, in der Höhe geknickt: nur das 2D-Ausdünnen nimmt die Zwischenpunkte
      m_clDoc.ActionUtility.QueueInput(Linie(0, 0, 0, 10, 0, 5, 20, 0, 0), new gPoint(10, 5, 0));
      Befehl(m_clCmd.CMD_melbeVik_Poly3D_Versetzen, f => { ((RadioButton)Alle(f).First(c => c.Name == "RB_Ausduennen_2D")).Checked = true; Ok(f); });
      vdPolyline clVersatz = Figuren("0").OfType<vdPolyline>().Last();
      Assert.Equal(new[] { 0.0, 20 }, clVersatz.VertexList.Select(v => Math.Round(v.x, 6)));
    }
  }
}
