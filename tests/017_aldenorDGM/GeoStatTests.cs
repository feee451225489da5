using System;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.DGM_VD;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace Tests.DGM017
{
  public class GeoStatTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "geostat_" + Guid.NewGuid().ToString("N"));
    private readonly CL_melbeVik_App m_clApp = new CL_melbeVik_App();
    private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;

    public GeoStatTests() { Directory.CreateDirectory(m_csDir); }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Punktdatei (.koo) mit n x n Punkten im Abstand d und Höhe f(x,y).</summary>
    private string Koo(string csName, int n, double d, Func<double, double, double> f)
    {
      string csDatei = Path.Combine(m_csDir, csName + ".koo");
      File.WriteAllLines(csDatei, Enumerable.Range(0, n * n).Select(k => string.Format(System.Globalization.CultureInfo.InvariantCulture,
        "P{0} {1} {2} {3}", k, k / n * d, k % n * d, f(k / n * d, k % n * d))));
      return csDatei;
    }

    private CL_dorvoVioRAW_GeoStat GeoStat(string csPkt)
    {
      CL_dorvoVioRAW_GeoStat clGeo = new CL_dorvoVioRAW_GeoStat(m_clApp, m_clDoc);
      clGeo.FileName_Pkt = csPkt;
      Assert.True(clGeo.PunkteLesen());
      return clGeo;
    }

    [Fact]
    public void Kriging_Raster_trifft_Stuetzwerte_und_liegt_dazwischen_im_Bereich()
    {
      Func<double, double, double> f = (x, y) => 50.0 + 3.0 * Math.Sin(x / 30.0) * Math.Cos(y / 30.0);
      CL_dorvoVioRAW_GeoStat clGeo = GeoStat(Koo("stuetz", 6, 10.0, f));
      clGeo.FileName_GesPkt = Koo("ziel", 11, 5.0, (x, y) => 0.0);
      Assert.True(clGeo.GesPunkteLesen());
      clGeo.Calculate();

      // wie der Dialog: Ergebnis zu ChangeExtension(FileName_GesPkt, ".clc") laden
      VectorDrawDgmLoader clErg = new VectorDrawDgmLoader(m_clApp, m_clDoc);
      clErg.FileName_Pkt = Path.ChangeExtension(clGeo.FileName_GesPkt, ".clc");
      Assert.True(clErg.LoadData());
      Assert.Equal(121, clErg.CountPoints);
      for (int i = 0; i < clErg.CountPoints; i++)
      {
        var p = clErg.Punkte[i].Koordinaten;
        if (p.X % 10.0 == 0.0 && p.Y % 10.0 == 0.0)
          Assert.Equal(f(p.X, p.Y), p.Z, 6);
        else
          Assert.True(Math.Abs(p.Z - f(p.X, p.Y)) < 0.2 && p.Z >= clGeo.Z_min && p.Z <= clGeo.Z_max, p.ToString());
      }
    }

    [Fact]
    public void Trend_quadratisch_liefert_die_Koeffizienten()
    {
      double[] a = { 2.0, 0.5, -0.25, 0.01, 0.02, -0.03 };
      CL_dorvoVioRAW_GeoStat clGeo = GeoStat(Koo("quad", 5, 10.0, (r, h) => a[0] + a[1] * h + a[2] * r + a[3] * h * h + a[4] * h * r + a[5] * r * r));
      clGeo.Trend.Ordnung = 2;
      Assert.True(clGeo.Trend_Sch());
      for (int j = 0; j < 10; j++)
        Assert.Equal(j < 6 ? a[j] : 0.0, clGeo.Trend.vA[j], 9);
      Assert.True(clGeo.Trend_Exist());
    }

    [Fact]
    public void Zu_wenige_Stuetzwerte()
    {
      CL_dorvoVioRAW_GeoStat clGeo = GeoStat(Koo("wenig", 1, 10.0, (x, y) => 1.0));
      clGeo.FileName_GesPkt = Koo("ziel", 2, 5.0, (x, y) => 0.0);
      Assert.True(clGeo.GesPunkteLesen());
      Assert.False(clGeo.BvMuS_Calculate(true));
      Assert.False(File.Exists(Path.ChangeExtension(clGeo.FileName_GesPkt, ".clc") + ".koo"));
    }
  }
}
