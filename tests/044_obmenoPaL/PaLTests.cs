using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.PaL;
using obmeno.Util;
using Xunit;

namespace Tests.PaL044
{
  public class PaLTests : IDisposable
  {
    private const string App = "OBMENO";
    private const string Theme = "PointsAndLines";
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "pal044_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = Hilfen.Dokument();

    public PaLTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    private static Point3D P(double x, double y, double z) { return new Point3D(x, y, z); }

    [Fact] // a
    public void Punkte_NummerierenZeichnenSpeichernUndLaden()
    {
      CL_obmenoPointSymbolCollection clSymbole = new CL_obmenoPointSymbolCollection();
      clSymbole.DefineStandard(m_csDir);
      Hilfen.Symbol(Path.Combine(m_csDir, "SystemDrawings", "PS_greenRing.vdcl"));
      CL_obmenoPointSymbol clSymbol = clSymbole.GetItem("RingGreen");
      Assert.Equal("OBMENO_PointsRingGreen", clSymbol.Layername);

      string csFile = Path.Combine(m_csDir, "Baustelle", "PaL.xml");
      CL_obmenoPointsAndLines clPaL = new CL_obmenoPointsAndLines(csFile);
      CL_obmenoPointManager clManager = new CL_obmenoPointManager();
      CL_obmenoPoint p1 = clManager.GetNew_obmenoPoint(P(100.1234, 200.5678, 50.0004), clSymbol, "0.02", "Rover", new WGS84Point());
      clPaL.DrawAddAndSave(p1, m_clDoc, clSymbol.FullFilename, App, Theme);
      clManager.PunktNo_Auto = false;
      clManager.PointName = "Kante";
      CL_obmenoPoint p2 = clManager.GetNew_obmenoPoint(P(110, 210, 51), clSymbol, "0.02", "Rover", new WGS84Point());
      clPaL.DrawAddAndSave(p2, m_clDoc, clSymbol.FullFilename, App, Theme);

      Assert.Equal("1", p1.Attributes.PointNo);
      Assert.Equal("Kante_1", p2.Attributes.PointNo);
      Assert.Equal(100.123, p1.obmenoPoint.X, 9);
      // als Block mit Punktnummer gezeichnet
      vdInsert clIns = (vdInsert)m_clDoc.FindFromHandle(p1.Attributes.m_VdHandle, typeof(vdInsert));
      Assert.Equal("PS_greenRing", clIns.Block.Name);
      Assert.Equal("OBMENO_PointsRingGreen", clIns.Layer.Name);
      Assert.Equal("1", clIns.Attributes[0].ValueString);
      Assert.Equal(200.568, clIns.InsertionPoint.y, 9);
      Assert.Equal((int)eOBMENO_XDataID.Point, Convert.ToInt32(Hilfen.XD(clIns, 1)));
      Assert.Equal(2, Hilfen.Figuren(m_clDoc, "OBMENO_PointsRingGreen").Count);

      // gespeichert: XML und Punkt-CSV daneben
      Assert.Equal(new[] { "1;100.123;200.568;50;OBMENO_PointsRingGreen", "Kante_1;110;210;51;OBMENO_PointsRingGreen" },
                   File.ReadAllLines(Path.ChangeExtension(csFile, ".csv")));

      // geladen und neu gezeichnet; vergebene Nummern werden nicht wieder vergeben
      CL_obmenoPointsAndLines clGeladen = Cl_XmlSerDeser<CL_obmenoPointsAndLines>.DeserializeXMLFile(csFile);
      List<CL_obmenoPoint> liPunkte = clGeladen.Points.PointEntries.Values.ToList();
      Assert.Equal(new[] { "1", "Kante_1" }, liPunkte.Select(p => p.Attributes.PointNo));
      Assert.Equal(50.0, liPunkte[0].obmenoPoint.Z, 9);
      Assert.Equal("PS_greenRing.vdcl", liPunkte[0].Attributes.Symbol);
      Assert.Null(liPunkte[0].Attributes.m_VdHandle);
      vdDocument clDoc2 = Hilfen.Dokument();
      CL_obmenoPointManager clManager2 = new CL_obmenoPointManager();
      clGeladen.Points.Draw(clDoc2, clManager2, clSymbole, App, Theme);
      vdInsert clIns2 = (vdInsert)clDoc2.FindFromHandle(liPunkte[1].Attributes.m_VdHandle, typeof(vdInsert));
      Assert.Equal("Kante_1", clIns2.Attributes[0].ValueString);
      Assert.Equal(210.0, clIns2.InsertionPoint.y, 9);
      Assert.Equal("2", clManager2.PreviewOfNextPointNo);
      Assert.Equal("2", clManager2.NewPointNo);
      Assert.Equal("3", clManager2.NewPointNo);
    }

    [Fact] // Nummern in Serie mit Namen; belegte Nummern werden übersprungen
    public void Punktnummern_VerifyPointNo_FindetErsteFreieNummer()
    {
      CL_obmenoPointManager clManager = new CL_obmenoPointManager();
      clManager.AddPointNo("Schacht_5");
      clManager.AddPointNo("Schacht_6");
      int nStart = 5;
      Assert.False(clManager.VerifyPointNo("Schacht", ref nStart));
      Assert.Equal(7, nStart);
      nStart = 1;
      Assert.True(clManager.VerifyPointNo("Schacht", ref nStart));
      Assert.Equal(1, nStart);
    }

    private static CL_obmenoLineSymbol LinienSymbol() { return new CL_obmenoLineSymbol("Kante", 0.05, "Solid", "OBMENO_Kante", "Red"); }
    private static CL_obmenoPointSymbol PunktSymbol() { return new CL_obmenoPointSymbol("Punkt", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_Punkt"); }

    [Fact] // b
    public void Linie_MessenAlsFlaecheSchliessenUmkehrenAbbrechen()
    {
      CL_obmenoLineManager clManager = new CL_obmenoLineManager(new CL_obmenoPointManager());
      CL_obmenoLine clLinie = clManager.StartLine(m_clDoc, LinienSymbol());
      clManager.AddPointToLine(P(0, 0, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      Assert.Empty(Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyline>());
      clManager.AddPointToLine(P(10, 0, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.AddPointToLine(P(10, 10, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.AddPointToLine(P(0, 10, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      vdPolyline clPl = Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyline>());
      Assert.Equal(4, clPl.VertexList.Count);
      Assert.Equal(4, Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyface>().Count());   // Messpunkte
      Assert.Equal(new[] { "1", "2", "3", "4" }, clLinie.ControlPoints.PointEntries.Values.Select(p => p.Attributes.PointNo));

      clManager.CloseLineAsArea();
      Assert.True(clLinie.Attributes.IsArea && clLinie.Attributes.Closed && clLinie.Polyline.Closed);
      Assert.Equal(100.0, clLinie.Area3D(new CL_melbeVik_App()), 6);
      Assert.EndsWith(" 40.00m 100.00m²", clLinie.Attributes.Description);
      Assert.NotNull(clPl.HatchProperties);

      Assert.Same(clLinie, clManager.EndLine(App, Theme, eOBMENO_XDataID.LineMeasured));
      Assert.Same(clPl, m_clDoc.FindFromHandle(clLinie.Attributes.VdrawHandle));
      Assert.Equal((int)eOBMENO_XDataID.LineMeasured, Convert.ToInt32(Hilfen.XD(clPl, 1)));

      // Umkehren: gespeicherte und gezeichnete Linie
      Point3D clErster = new Point3D(clLinie.Polyline[0]);
      VectorDraw.Geometry.gPoint clErsterGez = new VectorDraw.Geometry.gPoint(clPl.VertexList[0]);
      clLinie.Reverse(m_clDoc);
      Assert.Equal(clErster, clLinie.Polyline[3]);
      Assert.Equal(clErsterGez.x, clPl.VertexList[3].x);
      Assert.Equal(clErsterGez.y, clPl.VertexList[3].y);

      // Abbrechen entfernt die Vorschau und die Messpunkte der neuen Linie
      clManager.StartLine(m_clDoc, LinienSymbol());
      clManager.AddPointToLine(P(20, 0, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.AddPointToLine(P(30, 0, 10), true, PunktSymbol(), "0.02", "Rover", App, Theme);
      Assert.Equal(2, Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyline>().Count());
      clManager.CancelLine();
      Assert.Same(clPl, Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyline>()));
      Assert.Equal(4, Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyface>().Count());
    }

    [Fact] // gegen den Uhrzeigersinn gemessene Fläche: die Flächenberechnung dreht die gespeicherten Ecken nicht
    public void Flaeche_GegenUhrzeigersinn_LetzterPunktEntferntInLinieUndZeichnungDieselbeEcke()
    {
      CL_obmenoLineManager clManager = new CL_obmenoLineManager(new CL_obmenoPointManager());
      CL_obmenoLine clLinie = clManager.StartLine(m_clDoc, LinienSymbol());
      foreach (Point3D p in new[] { P(0, 0, 10), P(10, 0, 10), P(10, 10, 10), P(0, 10, 10) })
        clManager.AddPointToLine(p, true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.CloseLineAsArea();
      clManager.RemoveLastPointOfLine();
      vdPolyline clPl = Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO_Kante").OfType<vdPolyline>());
      Assert.Equal(new[] { P(0, 0, 10), P(10, 0, 10), P(10, 10, 10) }, clLinie.Polyline);
      Assert.Equal(new[] { 0.0, 10.0, 10.0 }, clPl.VertexList.Select(v => v.x));
      Assert.Equal(new[] { 0.0, 0.0, 10.0 }, clPl.VertexList.Select(v => v.y));
    }

    [Fact] // Beschreibung: der Text bleibt, nur Länge und Fläche werden erneuert
    public void Linie_Beschreibung_BehaeltTextBeimSchliessenOeffnenUndUmwandeln()
    {
      CL_obmenoLineManager clManager = new CL_obmenoLineManager(new CL_obmenoPointManager()) { DescriptionText = "Zaun am Damm" };
      CL_obmenoLine clLinie = clManager.StartLine(m_clDoc, LinienSymbol());
      foreach (Point3D p in new[] { P(0, 0, 10), P(10, 0, 10), P(10, 10, 10) })
        clManager.AddPointToLine(p, true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.EndLine(App, Theme, eOBMENO_XDataID.LineMeasured);
      Assert.Equal("Zaun am Damm 20.00m", clLinie.Attributes.Description);
      clLinie.LineClose(m_clDoc, true);
      Assert.Equal("Zaun am Damm 34.14m", clLinie.Attributes.Description);
      clLinie.LineClose(m_clDoc, false);
      Assert.Equal("Zaun am Damm 20.00m", clLinie.Attributes.Description);
      clLinie.ChangeToArea(m_clDoc);
      Assert.Equal("Zaun am Damm 34.14m 50.00m²", clLinie.Attributes.Description);
      clLinie.TurnOffArea(m_clDoc);
      clLinie.UpdateLineDescription(m_clDoc);
      Assert.Equal("Zaun am Damm 34.14m", clLinie.Attributes.Description);
    }

    [Fact] // gemessener Endpunkt mit Lotfußpunkt im letzten Segment: er ersetzt dessen Endpunkt, die Ecke bleibt
    public void Linie_GemessenerEndpunkt_ErsetztEndpunktDesSegments()
    {
      CL_obmenoLineManager clManager = new CL_obmenoLineManager(new CL_obmenoPointManager());
      CL_obmenoLine clLinie = clManager.StartLine(m_clDoc, LinienSymbol());
      foreach (Point3D p in new[] { P(0, 0, 10), P(10, 0, 10), P(10, 10, 10), P(20, 10, 10) })
        clManager.AddPointToLine(p, true, PunktSymbol(), "0.02", "Rover", App, Theme);
      clManager.EndLine(App, Theme, eOBMENO_XDataID.LineMeasured);
      clManager.AddMeasuredStartOrEndPointToLine(m_clDoc, clLinie, P(15, 11, 10), false, PunktSymbol(), "0.02", "Rover", App, Theme);
      Assert.Equal(new[] { P(0, 0, 10), P(10, 0, 10), P(10, 10, 10), P(15, 11, 10) }, clLinie.Polyline);
    }

    [Fact] // Bogen durch drei gemessene Punkte in einer geneigten Ebene
    public void Bogen_DurchDreiPunkte_LiegtAufDemKreisInDerEbene()
    {
      // Kreis um M = (5, 5, 10.5) mit r = 5 in der Ebene z = 10 + 0.1 x
      double ux = 1 / Math.Sqrt(1.01), uz = 0.1 / Math.Sqrt(1.01);
      Point3D M = P(5, 5, 10.5), A = P(5 + 5 * ux, 5, 10.5 + 5 * uz), B = P(5, 10, 10.5), C = P(5 - 5 * ux, 5, 10.5 - 5 * uz);
      CL_obmenoLineManager clManager = new CL_obmenoLineManager(new CL_obmenoPointManager());
      clManager.StartArc(m_clDoc, LinienSymbol());
      clManager.AddPointToArc(A, PunktSymbol(), "0.02", "Rover");
      clManager.AddPointToArc(B, PunktSymbol(), "0.02", "Rover");
      Assert.Empty(Hilfen.Figuren(m_clDoc, "OBMENO_Kante"));
      clManager.AddPointToArc(C, PunktSymbol(), "0.02", "Rover");
      Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO_Kante"));          // Vorschau

      CL_obmenoLine clBogen = clManager.EndArc(App, Theme);
      vdPolyline clPl = Assert.IsType<vdPolyline>(Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO_Kante")));
      Assert.Same(clPl, m_clDoc.FindFromHandle(clBogen.Attributes.VdrawHandle));
      PolyLine3D clPoly = clBogen.Polyline;
      Assert.True(clPoly.Count > 10);
      Assert.Equal(clPoly.Count, clPl.VertexList.Count);
      Assert.True(clPoly[0].Distance3D(A) < 1e-9 && clPoly[clPoly.Count - 1].Distance3D(C) < 1e-9);
      foreach (Point3D p in clPoly)
      {
        Assert.Equal(5.0, p.Distance3D(M), 6);
        Assert.Equal(10 + 0.1 * p.X, p.Z, 6);
      }
      Assert.True(clPoly.Min(p => p.Distance3D(B)) < 0.5);               // über den mittleren Punkt
      Assert.Equal(3, clBogen.ControlPoints.PointEntries.Count);
    }

    [Fact] // c
    public void Symboltabellen_StandardUndBenutzertabelleAusCsv()
    {
      CL_obmenoPointSymbolCollection clPunkte = new CL_obmenoPointSymbolCollection();
      clPunkte.DefineStandard(m_csDir);
      Assert.Equal(69, clPunkte.Items.Count);
      Hilfen.Symbol(Path.Combine(m_csDir, "SystemDrawings", "PS_gulli.vdcl"));
      Assert.Equal("Gully", clPunkte.GetItem("Gully").Code);
      Assert.Same(clPunkte.DefaultSymbol, clPunkte.GetItem("RingGreen"));     // Zeichnung fehlt
      Assert.Equal("Gully", clPunkte.GetSymbolByButton("BUT_Gulli").Code);

      string csUser = Path.Combine(m_csDir, "User");
      string csCsv = Path.Combine(m_csDir, "Punktsymbole.csv");
      File.WriteAllLines(csCsv, new[] { "// Code;Symbol;[Layer;]Massstab;Bild",
                                        "Baum;Symbole\\Baum.vdcl;0.75;Bilder\\Baum.png",
                                        "Schacht;Symbole\\Schacht.vdcl;OBMENO_Schacht;1.5;Bilder\\Schacht.png" });
      Hilfen.Symbol(Path.Combine(csUser, "Symbole", "Schacht.vdcl"));
      clPunkte.LoadUserSymbolTableFromFile(csCsv, csUser);
      Assert.True(clPunkte.UserSymbolTableExists);
      Assert.Equal(new[] { "button_pkt_User01", "button_pkt_User02" }, clPunkte.UserSymbolTable.Items.Keys);
      CL_obmenoPointSymbol clSchacht = clPunkte.GetItem("Schacht");
      Assert.Equal("OBMENO_Schacht", clSchacht.Layername);
      Assert.Equal(1.5, clSchacht.Scale);
      Assert.Equal(Path.Combine(csUser, "Bilder\\Schacht.png"), clSchacht.FullFileName_Pic);
      Assert.Equal(Path.Combine(csUser, "Symbole\\Schacht.vdcl"), clSchacht.FullFilename);
      Assert.Equal(0.75, clPunkte.UserSymbolTable.Items["button_pkt_User01"].Scale);
      Assert.Equal("", clPunkte.UserSymbolTable.Items["button_pkt_User01"].Layername);

      CL_obmenoLineSymbolCollection clLinien = new CL_obmenoLineSymbolCollection();
      clLinien.DefineStandard();
      Assert.Equal(13, clLinien.Entries.Count);
      Assert.Equal(System.Drawing.Color.FromArgb(-32768).ToArgb(), clLinien.GetItem("SolidOrange").aldenorColor.SysColor.ToArgb());
      string csLinienCsv = Path.Combine(m_csDir, "Liniensymbole.csv");
      File.WriteAllLines(csLinienCsv, new[] { "/ Code;Linientyp;Breite;Layer;Farbe[;Bild]",
                                              "Zaun;Dashed;0.1;OBMENO_Zaun;#00FF00;Bilder\\Zaun.png",
                                              "Bord;Solid;0.25;OBMENO_Bord;Blue" });
      clLinien.LoadUserSymbolTableFromFile(csLinienCsv, csUser);
      CL_obmenoLineSymbol clZaun = clLinien.GetItem("Zaun");
      Assert.Equal("DASHED", clZaun.Linetype);
      Assert.Equal(0.1, clZaun.Width);
      Assert.Equal(System.Drawing.Color.Lime.ToArgb(), clZaun.aldenorColor.SysColor.ToArgb());
      Assert.Equal(Path.Combine(csUser, "Bilder\\Zaun.png"), clZaun.FullFileName_Pic);
      Assert.Equal("OBMENO_Bord", clLinien.GetSymbolByButton("button_Line_User02").Layername);
      Assert.Equal("SolidGreen", clLinien.GetItem("SolidGreen").Code);       // Standard bleibt erreichbar
      Assert.Same(clLinien.DefaultSymbol, clLinien.GetItem("Unbekannt"));    // unbekannter Code: Standardsymbol
    }

    [Fact] // Absteckung: Schnittpunkt zweier Linien nur innerhalb der Hoechstentfernung
    public void SchnittpunktEX_NurInnerhalbDerHoechstentfernung()
    {
      PolyLine3D clQuer = new PolyLine3D { new Point3D(10, -5, 0), new Point3D(10, 5, 0) };
      PolyLine3D clAchse = new PolyLine3D { new Point3D(0, 0, 0), new Point3D(20, 0, 2) };
      Point3D clSchnitt;
      Assert.False(obmeno.PaL.VDTools.CL_obmenoVDRAW.SchnittpunktEX(clQuer, clAchse, new Point3D(0, 0, 0), 5, out clSchnitt));
      Assert.True(obmeno.PaL.VDTools.CL_obmenoVDRAW.SchnittpunktEX(clQuer, clAchse, new Point3D(0, 0, 0), 20, out clSchnitt));
      Assert.Equal(10.0, clSchnitt.X, 9);
      Assert.Equal(1.0, clSchnitt.Z, 9);
    }

    [Fact] // d
    public void FestUndAbsteckpunkte_CsvMitSemikolonUndKomma_LesenSchreibenLesen()
    {
      string csSemi = Path.Combine(m_csDir, "Fest.csv");
      File.WriteAllLines(csSemi, new[] { "", "FP1;100.5;200.25;50.125", "FP2;101.5;201.25;51.125" });
      string csKomma5 = Path.Combine(m_csDir, "Abst5.csv");
      File.WriteAllLines(csKomma5, new[] { "A1,300.5,400.5,10.5,Achse", "A2,301,401,11,Achse" });
      string csKomma7 = Path.Combine(m_csDir, "Abst7.csv");
      File.WriteAllLines(csKomma7, new[] { "B1,500.5,600.5,20.5,Bord,K1,links" });
      string csDezimalKomma = Path.Combine(m_csDir, "Fest.koo");
      File.WriteAllLines(csDezimalKomma, new[] { "FP9 1,5 2,25 3,125" });

      CL_obmenoFixAndStakeOutPoints clFA = new CL_obmenoFixAndStakeOutPoints(m_csDir);
      Assert.True(clFA.ReadCsv(csSemi, eDateMode.New, eOBMENO_XDataID.ReferencePoint));
      Assert.True(clFA.ReadCsv(csKomma5, eDateMode.New, eOBMENO_XDataID.StakeOutPoint));
      Assert.True(clFA.ReadCsv(csKomma7, eDateMode.Keep, eOBMENO_XDataID.StakeOutPoint));
      List<CL_obmenoPoint> liFest = clFA.FixPoints.PointEntries.Values.ToList();
      Assert.Equal(new[] { "FP1", "FP2" }, liFest.Select(p => p.Attributes.PointNo));
      Assert.Equal(200.25, liFest[0].obmenoPoint.Y);
      Assert.Equal("OBMENO_ReferencePoints", liFest[0].Attributes.Layername);
      List<CL_obmenoPoint> liAbst = clFA.StakeOutPoints.PointEntries.Values.ToList();
      Assert.Equal(new[] { 300.5, 301, 500.5 }, liAbst.Select(p => p.obmenoPoint.X));
      Assert.Equal(20.5, liAbst[2].obmenoPoint.Z);
      Assert.Equal("OBMENO_StakeOutPoints", liAbst[0].Attributes.Layername);

      // Leerzeichen getrennt mit Dezimalkomma, Neu ersetzt die Festpunkte
      Assert.True(clFA.ReadCsv(csDezimalKomma, eDateMode.New, eOBMENO_XDataID.ReferencePoint));
      CL_obmenoPoint clFP9 = Assert.Single(clFA.FixPoints.PointEntries.Values);
      Assert.Equal(new[] { 1.5, 2.25, 3.125 }, new[] { clFP9.obmenoPoint.X, clFP9.obmenoPoint.Y, clFP9.obmenoPoint.Z });

      // schreiben und wieder lesen
      Assert.True(clFA.ReadCsv(csSemi, eDateMode.Keep, eOBMENO_XDataID.ReferencePoint));
      string csOut = Path.Combine(m_csDir, "Festpunkte.koo");
      Assert.True(clFA.Fixpoint_WriteToCsv(csOut));
      Assert.Equal("FP9;1.5;2.25;3.125;", File.ReadAllLines(csOut)[0]);
      CL_obmenoFixAndStakeOutPoints clNeu = new CL_obmenoFixAndStakeOutPoints(m_csDir);
      Assert.True(clNeu.ReadCsv(csOut, eDateMode.New, eOBMENO_XDataID.ReferencePoint));
      Assert.Equal(new[] { "FP9", "FP1", "FP2" }, clNeu.FixPoints.PointEntries.Values.Select(p => p.Attributes.PointNo));
      Assert.Equal(51.125, clNeu.FixPoints.PointEntries.Values.Last().obmenoPoint.Z);

      // gezeichnet mit dem Festpunktsymbol; die Nummern gelten danach als vergeben
      Hilfen.Symbol(Path.Combine(m_csDir, "SystemDrawings", "PS_Festpunkt.vdcl"));
      CL_obmenoPointManager clManager = new CL_obmenoPointManager { PunktNo_Auto = false, PointName = "FP" };
      clNeu.Draw(m_clDoc, clManager, eOBMENO_XDataID.ReferencePoint, App);
      Assert.Equal(3, Hilfen.Figuren(m_clDoc, "OBMENO_ReferencePoints").Count);
      Assert.Equal("FP_1", clManager.NewPointNo);
      Assert.True(clManager.Contains("FP9"));
    }

    [Fact]
    public void Festpunkte_SemikolonMitDezimalkommaUndCodespalte()
    {
      string csDatei = Path.Combine(m_csDir, "FestCode.csv");
      File.WriteAllLines(csDatei, new[] { "FP1;100,5;200,25;50,125;Schacht" });
      CL_obmenoFixAndStakeOutPoints clFA = new CL_obmenoFixAndStakeOutPoints(m_csDir);
      Assert.True(clFA.ReadCsv(csDatei, eDateMode.New, eOBMENO_XDataID.ReferencePoint));
      CL_obmenoPoint clFP1 = Assert.Single(clFA.FixPoints.PointEntries.Values);
      Assert.Equal(new[] { 100.5, 200.25, 50.125 }, new[] { clFP1.obmenoPoint.X, clFP1.obmenoPoint.Y, clFP1.obmenoPoint.Z });
    }

    [Fact] // e
    public void Dgm_AusMarkiertenPunktenUndLinie_TrianguliertUndGespeichert()
    {
      string csFile = Path.Combine(m_csDir, "PaL.xml");
      CL_obmenoPointsAndLines clPaL = new CL_obmenoPointsAndLines(csFile);
      int nDgm = clPaL.AddDGM();
      foreach (Point3D p in new[] { P(0, 0, 10), P(10, 0, 11), P(10, 10, 12), P(0, 10, 11), P(50, 50, 99) })
      {
        CL_obmenoPoint clPunkt = new CL_obmenoPoint(p);
        clPunkt.Attributes.PointNo = "P" + clPaL.Points.PointEntries.Count;
        if (p.X < 50) clPunkt.KeysOfDedicatedDgms.Add(nDgm);          // der ferne Punkt gehört nicht dazu
        clPaL.Add(clPunkt);
      }
      CL_obmenoLine clLinie = new CL_obmenoLine();
      clLinie.Polyline.Add(P(5, 2, 10.7));
      clLinie.Polyline.Add(P(5, 8, 11.3));
      clLinie.KeysOfDedicatedDgms.Add(nDgm);
      clPaL.Add(clLinie);
      Assert.Equal(6, clPaL.CountDgmPoints(nDgm));
      clPaL.CloseAndSaveDGM(nDgm, "Planum");
      Assert.Equal(5.0, clPaL.DGMs.GetValue(nDgm).obmenoPoint.X, 9);

      string csDgmDir = Path.Combine(m_csDir, "EigeneDGM");
      Directory.CreateDirectory(csDgmDir);
      CL_dorvoVioRAW clDgm = clPaL.CreateAndDrawDgmNet(m_clDoc, new CL_melbeVik_App(), nDgm, csDgmDir);
      Assert.Equal(6, clDgm.Punkte.Count);
      Assert.True(clDgm.Dreiecke.Count(t => t.m_lIndPkt1 >= 0) >= 4);
      Point3D clMitte = P(7, 3, 0);
      int nDreieck = -1;
      Assert.True(clDgm.InterpolPktHoehe(clMitte, ref nDreieck));
      Assert.InRange(clMitte.Z, 10.0, 12.0);
      Assert.False(clDgm.InterpolPktHoehe(P(40, 40, 0), ref nDreieck));
      vdPolyface clNetz = Assert.Single(m_clDoc.ActiveLayOut.Entities.OfType<vdPolyface>().Where(f => !f.Deleted));
      Assert.StartsWith("Planum", clNetz.Layer.Name);                                  // Netz auf dem Layer des DGM

      string csDg1 = Path.Combine(csDgmDir, "Planum.dg1");
      Assert.True(File.Exists(csDg1));
      CL_dorvoVioRAW clGeladen = new CL_dorvoVioRAW(new CL_melbeVik_App(), Hilfen.Dokument());
      Assert.True(clGeladen.LoadKomplett(csDg1, false));
      Assert.Equal(6, clGeladen.Punkte.Count);
      Assert.True(File.Exists(Path.ChangeExtension(csFile, ".csv")));
    }
  }
}
