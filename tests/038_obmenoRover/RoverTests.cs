using System;
using System.IO;
using System.Linq;
using aldenor.GEO;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using obmeno.PaL;
using obmeno.Rover;
using Tests.PaL044;
using Xunit;

namespace Tests.Rover038
{
  public class RoverTests : IDisposable
  {
    private const string Layer = "OBMENO-Maschine-Rover";
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "rov038_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = Hilfen.Dokument();

    public RoverTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    [Fact] // h
    public void DataChange_SenkrechterUndGeneigterStab_BodenpunktUndHoeheZumDgm()
    {
      string[] csSymbole = new[] { "Rover_Normal", "Rover_Boden", "Rover_Schraeg", "Rover_Laser" }
        .Select(s => Hilfen.Symbol(Path.Combine(m_csDir, s + ".vdcl"))).ToArray();
      IRover clRover = Cl_Rover.Instance;
      clRover.Initialize(0.1, 2.0, m_clDoc, csSymbole[0], csSymbole[1], csSymbole[2], csSymbole[3]);
      clRover.SlopeAktiv = false;

      // senkrecht: Antenne - Antennenphasenzentrum - Stablänge
      clRover.DataChange(new Point3D(100, 200, 52.1), new WGS84Point());
      Assert.Equal(50.0, clRover.Ground_Pos.Z, 9);
      Assert.Equal(clRover.Ground_Pos, clRover.Messure_Pos);
      Assert.Equal(200.0, clRover.Ground_Pos.Y, 9);
      Assert.NotEmpty(Hilfen.Figuren(m_clDoc, Layer));
      Assert.Empty(Hilfen.Figuren(m_clDoc, Layer).OfType<vdLine>());

      // geneigt: Bodenpunkt aus dem Neigungssensor, Stab als Linie von der Antenne zum Boden
      clRover.SlopeAktiv = true;
      clRover.DataChange(new Point3D(100, 200, 52.1), new Point3D(100.5, 200, 50.05), new WGS84Point());
      Assert.Equal(new[] { 100.5, 200, 50.05 }, new[] { clRover.Messure_Pos.X, clRover.Messure_Pos.Y, clRover.Messure_Pos.Z });
      vdLine clStab = Assert.Single(Hilfen.Figuren(m_clDoc, Layer).OfType<vdLine>());
      Assert.Equal(52.1, clStab.StartPoint.z, 9);
      Assert.Equal(100.5, clStab.EndPoint.x, 9);

      // Höhe zum DGM z = 40 + 0.1·(x - 90): am Bodenpunkt 41.05
      clRover.Set_DGM(Hilfen.Ebene(m_clDoc, 90, 200, 40, 0.1));
      Assert.True(clRover.RoverIsOnDGM);
      Assert.Equal(9.0, clRover.DeltaHeight(), 6);
      clRover.Set_Offset(0, 0.5);
      Assert.Equal(8.5, clRover.DeltaHeight(), 6);
      Assert.Equal(41.55, clRover.Ref_Point().Z, 6);

      clRover.Set_DGM(null);
      clRover.Set_Offset(0, 0);
      clRover.SlopeAktiv = false;
    }

    [Fact]
    public void AutoZoom_GedrehteAnsicht_MitteAufDenBodenpunktInAnsichtskoordinaten()
    {
      string[] csSymbole = new[] { "Rover_Normal", "Rover_Boden", "Rover_Schraeg", "Rover_Laser" }
        .Select(s => Hilfen.Symbol(Path.Combine(m_csDir, s + ".vdcl"))).ToArray();
      IRover clRover = Cl_Rover.Instance;
      clRover.Initialize(0.1, 2.0, m_clDoc, csSymbole[0], csSymbole[1], csSymbole[2], csSymbole[3]);
      clRover.SlopeAktiv = false;
      // Ansicht um 180° gedreht: der Bodenpunkt (100, 200) liegt in Ansichtskoordinaten bei (-100, -200),
      // die Mitte (100, 200) ist also weit von ihm entfernt.
      m_clDoc.ActiveLayOut.World2ViewMatrix.RotateZMatrix(Math.PI);
      m_clDoc.ActiveLayOut.ViewCenter = new VectorDraw.Geometry.gPoint(100, 200, 0);

      clRover.DataChange(new Point3D(100, 200, 52.1), new WGS84Point());
      Assert.Equal(-100.0, m_clDoc.ActiveLayOut.ViewCenter.x, 6);
      Assert.Equal(-200.0, m_clDoc.ActiveLayOut.ViewCenter.y, 6);
    }
  }
}
