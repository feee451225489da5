using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using aldenor.GEO;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.Excavator;
using obmeno.Excavator.Attachment;
using obmeno.Excavator.Boom;
using obmeno.Excavator.QuickHitch;
using obmeno.Excavator.View;
using Tests.PaL044;
using Xunit;

namespace Tests.Excavator035
{
  public class ExcavatorTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "exc035_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = Hilfen.Dokument();

    public ExcavatorTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Bagger mit zwei Auslegersegmenten (5 m, 3 m) und Löffel; auch die Tests der Arbeitsseite (025) nehmen ihn.</summary>
    internal static Cl_Excavator Bagger(string csDir, vdDocument clDoc)
    {
      Hilfen.Quader(Path.Combine(csDir, "BL_Kette.vdcl"), 4, 2, 1);
      Hilfen.Quader(Path.Combine(csDir, "BL_Oberwagen.vdcl"), 2, 2, 1);
      Hilfen.Quader(Path.Combine(csDir, "BL_Ausleger.vdcl"), 1, 0.37, 0.5);
      Hilfen.Quader(Path.Combine(csDir, "BL_Wechsler.vdcl"), 1, 1, 1);
      Hilfen.Quader(Path.Combine(csDir, "BL_Loeffel.vdcl"), 1, 1, 1);

      Dictionary<int, IBoomSegment> dicBoom = new Dictionary<int, IBoomSegment>();
      foreach (double dLaenge in new[] { 5.0, 3.0 })
      {
        IBoomSegment clSegment = new Cl_BoomSegment(csDir, "BL_Ausleger.vdcl", "BL_Ausleger.vdcl");
        clSegment.Initialize(eBoomSegmentType.Normal, new CL_BoomSegmentDimensions { Depth_BoomSegment = dLaenge }, clDoc);
        dicBoom.Add(dicBoom.Count, clSegment);
      }
      Cl_Attachment clLoeffel = new Cl_Attachment(csDir, "BL_Loeffel.vdcl");
      clLoeffel.Initialize(eAttachmentType.Bucket, new CL_AttachmentDimensions { Length_GJ = 1.2, Length_GI = 0.6, Width = 2 }, clDoc);
      CL_ExcavatorDimensions clMasse = new CL_ExcavatorDimensions
      {
        Distance_X_GNSS_To_RotationCenter = 0.5, Distance_Y_GNSS_To_RotationCenter = 0, Distance_Z_GNSS_To_RotationCenter = 1.0,
        Distance_X_RotationCenter_To_BoomBolt = 1.0, Distance_Y_RotationCenter_To_BoomBolt = 0, Distance_Z_RotationCenter_To_BoomBolt = 0.5
      };
      Cl_Excavator clBagger = Cl_Excavator.Instance;
      clBagger.Initialize(csDir, "BL_Kette.vdcl", "BL_Oberwagen.vdcl", "BL_Ausleger.vdcl", "BL_Ausleger.vdcl", "BL_Wechsler.vdcl", clDoc,
                          dicBoom, clMasse, new CL_ExcavatorAttributes(), new CL_QuickHitchDimensions(), clLoeffel);
      return clBagger;
    }

    [Fact] // g
    public void DataChange_LoeffelspitzeNachDerKinematikkette_HoeheZumDgm()
    {
      Cl_Excavator clBagger = Bagger(m_csDir, m_clDoc);
      // Antenne (100, 200, 50), Kurs 270 (Kette: 360 - 270 = 90° → lokales x zeigt nach +y), Maschine waagrecht,
      // Ausleger 30°, Stiel 80°, Schnellwechsler 210° (Löffel 210 + (90 - asin(0.6/1.2)) = 270 → senkrecht nach unten)
      clBagger.DataChange(new Point3D(100, 200, 50), 270, 0, 0, 0, 30, 80, 0, 0, 0, 210, true);
      // Drehzentrum = Antenne + (-0.5, 0, -1) gedreht = (100, 199.5, 49); Auslegerbolzen + (1, 0, 0.5) = (100, 200.5, 49.5)
      // Ausleger: + 5·(cos30, -sin30) = (4.3301, -2.5) → (100, 204.8301, 47.0); Stiel: + 3·(cos80, -sin80) → (100, 205.3511, 44.0456)
      // Löffel: 1.2 senkrecht nach unten → (100, 205.3511, 42.8456)
      Point3D clSpitze = clBagger.Pos_ExcavatorReference;
      Assert.Equal(100.0, clSpitze.X, 6);
      Assert.Equal(200.5 + 5 * Math.Cos(Math.PI / 6) + 3 * Math.Cos(80 * Math.PI / 180), clSpitze.Y, 6);
      Assert.Equal(49.5 - 2.5 - 3 * Math.Sin(80 * Math.PI / 180) - 1.2, clSpitze.Z, 6);
      Assert.Equal(205.351072, clSpitze.Y, 5);
      Assert.Equal(42.845577, clSpitze.Z, 5);

      // gezeichnet: zwei Auslegerteile und der Löffel
      Assert.Equal(2, Hilfen.Figuren(m_clDoc, "OBMENO-Maschine-Excavator-Boom").OfType<vdInsert>().Count());
      Assert.Single(Hilfen.Figuren(m_clDoc, "OBMENO-Maschine-Excavator-Attachment").OfType<vdInsert>());

      // Höhe zum DGM z = 40 + 0.1·(x - 90), an der Spitze 41; mit 0.5 m Versatz nach oben
      clBagger.Set_DGM(Hilfen.Ebene(m_clDoc, 90, 200, 40, 0.1));
      Assert.True(clBagger.ExcavatorIsOnDGM);
      Assert.Equal(1.845577, clBagger.DeltaHeight(), 5);
      clBagger.Set_Offset(0, 0.5);
      Assert.Equal(1.345577, clBagger.DeltaHeight(), 5);
      Assert.Equal(41.5, clBagger.Ref_Point().Z, 6);
      Assert.Equal(42.845577, clBagger.Pos_ExcavatorReference.Z, 5);   // die Abfragen verändern die Spitze nicht

      clBagger.Set_DGM(null);
      clBagger.Set_Offset(0, 0);
    }

    [Fact]
    public void DataChange_Wiederholt_DokumentWaechstNicht()
    {
      Cl_Excavator clBagger = Bagger(m_csDir, m_clDoc);
      clBagger.DataChange(new Point3D(100, 200, 50), 270, 0, 0, 0, 30, 80, 0, 0, 0, 210, true);
      int nFiguren = m_clDoc.ActiveLayOut.Entities.Count;
      clBagger.DataChange(new Point3D(101, 200, 50), 270, 0, 0, 0, 30, 80, 0, 0, 0, 210, true);
      Assert.Equal(nFiguren, m_clDoc.ActiveLayOut.Entities.Count);
    }

    [Fact]
    public void TurnMultiViewOn_AndererStil_FensterZahlPasstZumLayout()
    {
      CL_ViewStatus clStatus = new CL_ViewStatus();
      clStatus.TurnMultiViewOn(m_clDoc, true, vdLayoutSplit.SplitStyleEnum.TwoVertical);
      vdLayoutSplit clLayout = clStatus.TurnMultiViewOn(m_clDoc, true, vdLayoutSplit.SplitStyleEnum.QuadratFourEqual);
      Assert.Equal(4, clStatus.CountViews);
      Assert.Equal(4, clLayout.Entities.Count);
      Assert.Single(m_clDoc.LayOuts.OfType<vdLayoutSplit>());
    }
  }
}
