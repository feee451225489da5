using System;
using System.Drawing;
using System.IO;
using System.Linq;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects;
using Tests.PaL044;
using Xunit;

namespace Tests.SelectedObjects008
{
  public class SelectedFigureTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "sel008_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = Hilfen.Dokument();

    public SelectedFigureTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    private static Point3D P(double x, double y, double z) { return new Point3D(x, y, z); }

    [Fact] // f
    public void Linie_AbstandHoehenunterschiedUndVersatz()
    {
      PolyLine3D clAchse = new PolyLine3D { P(0, 0, 10), P(20, 0, 12) };
      vdHandle hAchse = CL_aldenorVDRAW.CreatePolyline3D(m_clDoc, clAchse, 0.05, "Achse", Color.Black, null);
      CL_SelectedFigure clSel = new CL_SelectedFigure { VD_Document = m_clDoc };
      clSel.OffsetParameter.m_clPoly = clAchse;           // wie der Aufrufer: die Linie, deren Seite gilt
      clSel.Set_SelectedFigure(hAchse);

      Assert.Equal(eSelectedFigure.Line, clSel.SelectedFigure);
      Assert.Single(Hilfen.Figuren(m_clDoc, CL_SelectedFigure.csLayerOfSelectedFigure));
      Assert.Equal(3.0, clSel.DistanceToSelectedFigure(P(10, 3, 0)), 9);       // links: positiv
      Assert.Equal(-2.0, clSel.DistanceToSelectedFigure(P(10, -2, 0)), 9);     // rechts: negativ
      Assert.Equal(1.0, clSel.DeltaHeightToSelectedFigure(P(10, 3, 12)), 9);
      Point3D clRef = clSel.RefPointSelectedFigure(P(10, 3, 0));
      Assert.Equal(new[] { 10.0, 0.0, 11.0 }, new[] { clRef.X, clRef.Y, clRef.Z });

      // Versatz 1 m zur linken Seite, dann die Seite wechseln
      clSel.OffsetParameter.m_dHorizDist = 1;
      clSel.OffsetParameter.m_dVertDist = 0.5;
      clSel.ChangeOffsetOfSelectedFigure();
      Assert.NotNull(clSel.vdHndlOffsetFigure);
      Assert.Equal(2.0, clSel.DistanceToSelectedFigure(P(10, 3, 0)), 6);
      Assert.Equal(0.5, clSel.DeltaHeightToSelectedFigure(P(10, 3, 12)), 6);
      clSel.ChangeSideOfSelectedFigure();
      Assert.Equal(4.0, clSel.DistanceToSelectedFigure(P(10, 3, 0)), 6);
      Assert.Equal(-1.0, clSel.RefPointSelectedFigure(P(10, 3, 0)).Y, 6);

      clSel.DrawRubberband(P(10, 3, 0), clSel.RefPointSelectedFigure(P(10, 3, 0)));
      vdLine clBand = Assert.IsType<vdLine>(Assert.Single(Hilfen.Figuren(m_clDoc, CL_SelectedFigure.csLayerOfRubberband)));
      Assert.Equal(Color.Blue.ToArgb(), clBand.PenColor.SystemColor.ToArgb());   // mit Versatz blau
      clSel.DeleteRubberband();
      Assert.Empty(Hilfen.Figuren(m_clDoc, CL_SelectedFigure.csLayerOfRubberband));

      clSel.Clear_SelectedFigure();
      Assert.Equal(eSelectedFigure.None, clSel.SelectedFigure);
      Assert.True(double.IsNaN(clSel.DistanceToSelectedFigure(P(10, 3, 0))));
      Assert.Empty(Hilfen.Figuren(m_clDoc, CL_SelectedFigure.csLayerOfSelectedFigure));
    }

    [Fact] // ein Punkt als Ziel, mit Versatz ein Kreis um den Punkt
    public void Punkt_AbstandUndBezugspunktAufDemVersatzkreis()
    {
      string csSymbol = Hilfen.Symbol(Path.Combine(m_csDir, "PS_Absteckpunkt.vdcl"));
      vdHandle hPunkt = CL_aldenorVDRAW.BlockInsert_HDL(m_clDoc, csSymbol, P(5, 5, 20), 0.5, 0, "Absteckpunkte", (CL_aldenorXData)null);
      CL_SelectedFigure clSel = new CL_SelectedFigure { VD_Document = m_clDoc };
      clSel.Set_SelectedFigure(hPunkt);

      Assert.Equal(eSelectedFigure.Point, clSel.SelectedFigure);
      Assert.Equal(5.0, clSel.DistanceToSelectedFigure(P(8, 9, 0)), 9);
      Assert.Equal(1.0, clSel.DeltaHeightToSelectedFigure(P(8, 9, 21)), 9);
      Point3D clRef = clSel.RefPointSelectedFigure(P(8, 9, 0));
      Assert.Equal(new[] { 5.0, 5.0, 20.0 }, new[] { clRef.X, clRef.Y, clRef.Z });

      clSel.OffsetParameter.m_dHorizDist = 1;
      clSel.ChangeOffsetOfSelectedFigure();
      Assert.IsType<vdCircle>(m_clDoc.FindFromHandle(clSel.vdHndlOffsetFigure));
      Assert.Equal(4.0, clSel.DistanceToSelectedFigure(P(8, 9, 0)), 9);
      clRef = clSel.RefPointSelectedFigure(P(8, 9, 0));
      Assert.Equal(new[] { 5.6, 5.8, 20.0 }, new[] { Math.Round(clRef.X, 9), Math.Round(clRef.Y, 9), clRef.Z });
    }

    [Fact] // nach einem Insert wird ein einfacher Punkt gewählt: sein eigener Ort gilt
    public void Punkt_NachInsert_EinfacherPunktGiltSelbst()
    {
      string csSymbol = Hilfen.Symbol(Path.Combine(m_csDir, "PS_Absteckpunkt.vdcl"));
      vdHandle hInsert = CL_aldenorVDRAW.BlockInsert_HDL(m_clDoc, csSymbol, P(5, 5, 20), 0.5, 0, "Absteckpunkte", (CL_aldenorXData)null);
      vdPoint clPunkt = new vdPoint(m_clDoc, new VectorDraw.Geometry.gPoint(1, 2, 3));
      CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clDoc, clPunkt);
      CL_SelectedFigure clSel = new CL_SelectedFigure { VD_Document = m_clDoc };
      clSel.Set_SelectedFigure(hInsert);
      clSel.Set_SelectedFigure(clPunkt.Handle);
      Point3D clRef = clSel.RefPointSelectedFigure(P(8, 9, 0));
      Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { clRef.X, clRef.Y, clRef.Z });
    }
  }
}
