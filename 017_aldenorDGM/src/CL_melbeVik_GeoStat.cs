using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using aldenor.GEO;
using MathNet.Numerics.Distributions;

namespace aldenor.DGM
{
  /// <summary>
  /// Geostatistik: Stützwerte (FileName_Pkt) werden an den Punkten der Schätzwert-Datei
  /// (FileName_GesPkt) geschätzt (Kriging) oder simuliert; das Ergebnis steht als Punktdatei zu
  /// ChangeExtension(FileName_GesPkt, ".clc"). Trend Tr(z) = a0 + a1 h + a2 r + a3 h² + a4 hr + a5 r²
  /// + a6 h³ + a7 h²r + a8 hr² + a9 r³ mit h = Y - H_min, r = X - R_min der Stützwerte.
  /// Autokorrelation: Nuggeteffekt plus bis zu vier Strukturen (Anteile in %, Reichweiten in m,
  /// Richtung der max. Reichweite in gon von der Y-Achse im Uhrzeigersinn).
  /// </summary>
  public class CL_melbeVik_GeoStat : CL_melbeVik
  {
    public class CL_Parameter
    {
      /// <summary>1 sequentielle Gauß'sche Simulation, 2 einfaches, 3 gewöhnliches Kriging.</summary>
      public int Verfahren = 3;
      public int CountStuctures = 1;
      /// <summary>1 exponentiell, 2 Gauß'sch, 3 sphärisch, 4 linear.</summary>
      public int[] AutoKorrFunctions = { 3, 4, 4, 4 };
      public double[] AutoKorrAnteile = { 100.0, 0.0, 0.0, 0.0 };
      public double[] ReichweitenMax = { 100.0, 0.0, 0.0, 0.0 };
      public double[] ReichweitenMin = { 100.0, 0.0, 0.0, 0.0 };
      public double[] Richtungen = new double[4];
      /// <summary>Suchradius für Stützwerte; 0 = alle.</summary>
      public double Radius = 0.0;
    }

    public class CL_Trend
    {
      /// <summary>Irrtumswahrscheinlichkeit [%] der Optimierung.</summary>
      public double Alpha = 5.0;
      public int Ordnung = 0;
      public double[] vA = new double[10];
    }

    private static readonly CultureInfo m_ciGeo = CultureInfo.InvariantCulture;
    private static readonly int[] m_anKoeff = { 0, 3, 6, 10 };
    private CL_melbeVik m_clGesPkt;
    private bool m_bCalculationOk = false;

    public CL_Parameter Parameter = new CL_Parameter();
    public CL_Trend Trend = new CL_Trend();
    public double Medium, StdDeviation, MediumTrend, StdDeviationTrend;
    public string FileName_GesPkt = string.Empty;

    public CL_melbeVik_GeoStat(CL_melbeVik_App clApp)
      : base(clApp)
    {
      m_clGesPkt = new CL_melbeVik(clApp);
    }

    private string FileName_Trend { get { return Path.ChangeExtension(FileName_Pkt, ".trd"); } }

    public void SetGeoStatus_CalculationOk(bool bOk)
    {
      m_bCalculationOk = bOk;
    }

    #region Punkte und Statistik
    public bool PunkteLesen()
    {
      m_bCalculationOk = false;
      return LoadData();
    }

    public bool GesPunkteLesen()
    {
      m_clGesPkt.FileName_Pkt = FileName_GesPkt;
      return m_clGesPkt.LoadData();
    }

    private static void MittelStreuung(double[] v, out double dMittel, out double dStreuung)
    {
      dMittel = v.Length > 0 ? v.Average() : 0.0;
      double m = dMittel;
      dStreuung = v.Length > 1 ? Math.Sqrt(v.Sum(d => (d - m) * (d - m)) / (v.Length - 1)) : 0.0;
    }

    public void BvMuS()
    {
      MittelStreuung(Enumerable.Range(0, CountPoints).Select(i => Punkte[i].Koordinaten.Z).ToArray(), out Medium, out StdDeviation);
    }

    public void Trend_BvMuS()
    {
      MittelStreuung(Residuen(), out MediumTrend, out StdDeviationTrend);
    }
    #endregion

    #region Trend
    private double[] Basis(double x, double y)
    {
      double h = y - H_min, r = x - R_min;
      return new double[] { 1.0, h, r, h * h, h * r, r * r, h * h * h, h * h * r, h * r * r, r * r * r };
    }

    private double TrendWert(double x, double y)
    {
      double[] f = Basis(x, y);
      double d = 0.0;
      for (int j = 0; j < m_anKoeff[Trend.Ordnung]; j++)
        d += Trend.vA[j] * f[j];
      return d;
    }

    /// <summary>Z minus Trend je Stützwert (ohne Trend: Z).</summary>
    private double[] Residuen()
    {
      return Enumerable.Range(0, CountPoints).Select(i => Punkte[i].Koordinaten.Z - TrendWert(Punkte[i].Koordinaten.X, Punkte[i].Koordinaten.Y)).ToArray();
    }

    public bool Trend_Exist()
    {
      return File.Exists(FileName_Trend);
    }

    public bool Trend_Load()
    {
      if (!Trend_Exist())
        return false;
      string[] asF = File.ReadAllText(FileName_Trend).Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
      if (asF.Length < 12)
        return false;
      Trend.Ordnung = int.Parse(asF[0], m_ciGeo);
      Trend.Alpha = double.Parse(asF[1], m_ciGeo);
      for (int j = 0; j < 10; j++)
        Trend.vA[j] = double.Parse(asF[j + 2], m_ciGeo);
      m_bCalculationOk = false;
      return true;
    }

    /// <summary>
    /// Schätzt die Trendkoeffizienten der Ordnung Trend.Ordnung nach kleinsten Quadraten und
    /// schreibt sie in die Trenddatei.
    /// </summary>
    public bool Trend_Sch()
    {
      int k = m_anKoeff[Trend.Ordnung], n = CountPoints;
      Array.Clear(Trend.vA, 0, 10);
      m_bCalculationOk = false;
      if (k > 0)
      {
        if (n <= k)
        {
          PrintMessage("Trend: zu wenige Stützwerte ({0}) für {1} Koeffizienten.", n, k);
          return false;
        }
        double[,] N = new double[k, k];
        double[] b = new double[k], a = new double[k], s = new double[k];
        for (int i = 0; i < n; i++)
        {
          Point3D p = Punkte[i].Koordinaten;
          double[] f = Basis(p.X, p.Y);
          for (int j = 0; j < k; j++)
          {
            b[j] += f[j] * p.Z;
            for (int l = j; l < k; l++)
              N[j, l] += f[j] * f[l];
          }
        }
        // Spalten auf gleiche Größenordnung skalieren
        for (int j = 0; j < k; j++)
          s[j] = N[j, j] > 0.0 ? 1.0 / Math.Sqrt(N[j, j]) : 1.0;
        for (int j = 0; j < k; j++)
        {
          b[j] *= s[j];
          for (int l = j; l < k; l++)
            N[j, l] *= s[j] * s[l];
        }
        if (!Loese(N, b, a))
        {
          PrintMessage("Trend: Normalgleichungen nicht lösbar.");
          return false;
        }
        for (int j = 0; j < k; j++)
          Trend.vA[j] = a[j] * s[j];
      }
      if (!string.IsNullOrEmpty(FileName_Pkt))
        File.WriteAllText(FileName_Trend, string.Format(m_ciGeo, "{0} {1:R} ", Trend.Ordnung, Trend.Alpha)
        + string.Join(" ", Trend.vA.Select(d => d.ToString("R", m_ciGeo))));
      return true;
    }

    /// <summary>
    /// Erhöht die Ordnung ab 1, solange die zusätzlichen Koeffizienten nach dem F-Test mit der
    /// Irrtumswahrscheinlichkeit Trend.Alpha signifikant sind, und schätzt den Trend dieser Ordnung.
    /// </summary>
    public bool Trend_Opti()
    {
      int nOrdnung = 0, n = CountPoints;
      if (n <= m_anKoeff[1])
        return false;
      BvMuS();
      double dRss = (n - 1) * StdDeviation * StdDeviation;
      for (int o = 1; o <= 3 && n > m_anKoeff[o]; o++)
      {
        Trend.Ordnung = o;
        if (!Trend_Sch())
          break;
        double dRssNeu = Residuen().Sum(d => d * d);
        int d1 = m_anKoeff[o] - Math.Max(m_anKoeff[o - 1], 1), d2 = n - m_anKoeff[o];
        if (dRssNeu > 0.0 && (dRss - dRssNeu) / d1 / (dRssNeu / d2) <= FisherSnedecor.InvCDF(d1, d2, 1.0 - Trend.Alpha / 100.0))
          break;
        nOrdnung = o;
        dRss = dRssNeu;
      }
      Trend.Ordnung = nOrdnung;
      if (!Trend_Sch())
        return false;
      Trend_BvMuS();
      return true;
    }
    #endregion

    #region Autokorrelation und Kriging
    /// <summary>Normierte Kovarianz (1 bei Abstand 0) für den Abstandsvektor (dx, dy).</summary>
    private double Korr(double dx, double dy)
    {
      if (dx == 0.0 && dy == 0.0)
        return 1.0;
      double c = 0.0;
      for (int i = 0; i < Parameter.CountStuctures; i++)
      {
        double t = Parameter.Richtungen[i] * Math.PI / 200.0;
        double u = dx * Math.Sin(t) + dy * Math.Cos(t), v = dx * Math.Cos(t) - dy * Math.Sin(t);
        double a = Parameter.ReichweitenMax[i], b = Parameter.ReichweitenMin[i] > 0.0 ? Parameter.ReichweitenMin[i] : a;
        double h = a > 0.0 ? Math.Sqrt(u * u / (a * a) + v * v / (b * b)) : double.PositiveInfinity;
        double f;
        switch (Parameter.AutoKorrFunctions[i])
        {
          case 1: f = Math.Exp(-3.0 * h); break;
          case 2: f = Math.Exp(-3.0 * h * h); break;
          case 3: f = h < 1.0 ? 1.0 - 1.5 * h + 0.5 * h * h * h : 0.0; break;
          default: f = h < 1.0 ? 1.0 - h : 0.0; break;
        }
        c += Parameter.AutoKorrAnteile[i] / 100.0 * f;
      }
      return c;
    }

    private static bool Loese(double[,] N, double[] b, double[] x)
    {
      double dVV = 0.0;
      if (b.Length == 1)
      {
        x[0] = b[0] / N[0, 0];
        return N[0, 0] > 0.0;
      }
      return aldenorEllipse.Ngl_Chol(1, 0, 0, b.Length, (double[,])N.Clone(), (double[])b.Clone(), x, ref dVV) == 0;
    }

    /// <summary>
    /// Kriging des Residuums an (x0, y0) aus den Stützwerten im Suchradius: einfach (Mittel 0) oder
    /// gewöhnlich (Gewichtssumme 1). dVar ist die Krigingvarianz relativ zur Streuung.
    /// </summary>
    private bool Schaetzen(List<double[]> alPkt, double x0, double y0, bool bGewoehnlich, out double dWert, out double dVar)
    {
      List<double[]> al = alPkt.Where(p => Parameter.Radius <= 0.0 || Math.Sqrt((p[0] - x0) * (p[0] - x0) + (p[1] - y0) * (p[1] - y0)) <= Parameter.Radius).ToList();
      int n = al.Count;
      dWert = 0.0; dVar = 1.0;
      if (n == 0)
        return true;
      double[,] C = new double[n, n];
      double[] c = new double[n], a = new double[n], e = Enumerable.Repeat(1.0, n).ToArray(), g = new double[n];
      for (int i = 0; i < n; i++)
      {
        c[i] = Korr(x0 - al[i][0], y0 - al[i][1]);
        for (int j = i; j < n; j++)
          C[i, j] = Korr(al[j][0] - al[i][0], al[j][1] - al[i][1]);
      }
      if (!Loese(C, c, a) || (bGewoehnlich && !Loese(C, e, g)))
        return false;
      double mu = bGewoehnlich ? (a.Sum() - 1.0) / g.Sum() : 0.0;
      for (int i = 0; i < n; i++)
      {
        double l = a[i] - mu * g[i];
        dWert += l * al[i][2];
        dVar -= l * c[i];
      }
      dVar = Math.Max(dVar - mu, 0.0);
      return true;
    }

    /// <summary>
    /// Schätzt (Verfahren 2, 3) oder simuliert (1) die Werte an den Punkten der Schätzwert-Datei
    /// und schreibt sie nach ChangeExtension(FileName_GesPkt, ".clc"). Mit bNeu = false bleibt ein
    /// gültiges Ergebnis stehen. Nutzt Mittel und Streuung aus BvMuS / Trend_BvMuS.
    /// </summary>
    public bool Calculate(bool bNeu)
    {
      if (!bNeu && m_bCalculationOk)
        return true;
      m_bCalculationOk = false;
      if (CountPoints < 2 || m_clGesPkt.CountPoints == 0)
      {
        PrintMessage("Geostatistik: zu wenige Stütz- ({0}) oder Schätzwerte ({1}).", CountPoints, m_clGesPkt.CountPoints);
        return false;
      }
      bool bTrend = Trend.Ordnung > 0, bGewoehnlich = Parameter.Verfahren == 3;
      double dMittel = bGewoehnlich ? 0.0 : bTrend ? MediumTrend : Medium;
      double dStreuung = bTrend ? StdDeviationTrend : StdDeviation;
      double[] adR = Residuen();
      List<double[]> alPkt = Enumerable.Range(0, CountPoints).Select(i => new double[] { Punkte[i].Koordinaten.X, Punkte[i].Koordinaten.Y, adR[i] - dMittel }).ToList();
      int nGes = m_clGesPkt.CountPoints;
      double[] adZ = new double[nGes];
      int[] anFolge = Enumerable.Range(0, nGes).ToArray();
      Random clZufall = new Random();
      if (Parameter.Verfahren == 1)
        anFolge = anFolge.OrderBy(i => clZufall.Next()).ToArray();
      foreach (int i in anFolge)
      {
        Point3D p = m_clGesPkt.Punkte[i].Koordinaten;
        double dWert, dVar;
        if (!Schaetzen(alPkt, p.X, p.Y, bGewoehnlich, out dWert, out dVar))
        {
          PrintMessage("Geostatistik: Krigingsystem an Punkt {0} nicht lösbar.", m_clGesPkt.Punkte[i].PunktNr);
          return false;
        }
        if (Parameter.Verfahren == 1)
        {
          // Normalverteilte Ziehung (Box-Muller) um die Schätzung; der Wert bedingt die folgenden.
          dWert += Math.Sqrt(dVar) * dStreuung * Math.Sqrt(-2.0 * Math.Log(1.0 - clZufall.NextDouble())) * Math.Cos(2.0 * Math.PI * clZufall.NextDouble());
          alPkt.Add(new double[] { p.X, p.Y, dWert });
        }
        adZ[i] = dWert + dMittel + TrendWert(p.X, p.Y);
      }
      CL_melbeVik clErg = new CL_melbeVik(m_clApp);
      clErg.FileName_Pkt = Path.ChangeExtension(FileName_GesPkt, ".clc");
      int nIndex = -1;
      for (int i = 0; i < nGes; i++)
      {
        Point3D p = m_clGesPkt.Punkte[i].Koordinaten;
        clErg.Punkte.AddNewPunkt(new Point3D(p.X, p.Y, adZ[i]), m_clGesPkt.Punkte[i].PunktNr, ref nIndex);
      }
      m_bCalculationOk = clErg.SaveKoo();
      return m_bCalculationOk;
    }

    public bool BvMuS_Calculate(bool bNeu)
    {
      BvMuS();
      Trend_BvMuS();
      return Calculate(bNeu);
    }

    /// <summary>
    /// Schätzt die empirische Autokorrelation der Stützwerte (Verfahren 1-3: 1D-Kovarianzfunktion,
    /// -Korrelogramm, -Semivariogramm über nAnzKl Abstandsklassen; 4-6 dieselben in 2D über
    /// (2 nAnzKl - 1)² Klassen der Abstandsvektoren) und schreibt die Klassen mit mindestens
    /// nMinAnzahl Paaren nach ChangeExtension(FileName_Pkt, ".kor"). Liefert deren Anzahl, -1 bei Fehler.
    /// </summary>
    public int GEO_Korr(int nVerfahren, bool bTrend, bool bTransform, bool bCutOff, int nAnzKl, int nMinAnzahl, double dKlassenBreite, double dCutOff)
    {
      int n = CountPoints, nArt = (nVerfahren - 1) % 3, nB = nVerfahren > 3 ? 2 * nAnzKl - 1 : nAnzKl;
      if (n < 2 || nAnzKl < 1 || dKlassenBreite <= 0.0)
        return -1;
      double[] v = bTrend ? Residuen() : Enumerable.Range(0, n).Select(i => Punkte[i].Koordinaten.Z).ToArray();
      if (bTransform)
      {
        // Normal-Scores: Rang -> Quantil der N(0,1)
        int[] anRang = Enumerable.Range(0, n).OrderBy(i => v[i]).ToArray();
        double[] w = new double[n];
        for (int k = 0; k < n; k++)
          w[anRang[k]] = Normal.InvCDF(0.0, 1.0, (k + 0.5) / n);
        v = w;
      }
      double dM, dS;
      MittelStreuung(v, out dM, out dS);
      double[,] adSum = new double[nB, nB];
      int[,] anAnz = new int[nB, nB];
      for (int i = 0; i < n; i++)
        for (int j = i + 1; j < n; j++)
        {
          double dx = Punkte[j].Koordinaten.X - Punkte[i].Koordinaten.X, dy = Punkte[j].Koordinaten.Y - Punkte[i].Koordinaten.Y;
          double d = Math.Sqrt(dx * dx + dy * dy);
          double w = nArt == 2 ? 0.5 * (v[i] - v[j]) * (v[i] - v[j]) : (v[i] - dM) * (v[j] - dM);
          if (bCutOff && d > dCutOff)
            continue;
          int kx = nVerfahren > 3 ? (int)Math.Round(dx / dKlassenBreite) + nAnzKl - 1 : (int)(d / dKlassenBreite);
          int ky = nVerfahren > 3 ? (int)Math.Round(dy / dKlassenBreite) + nAnzKl - 1 : 0;
          if (kx < 0 || kx >= nB || ky < 0 || ky >= nB)
            continue;
          adSum[kx, ky] += w; anAnz[kx, ky]++;
          if (nVerfahren > 3)
          {
            adSum[nB - 1 - kx, nB - 1 - ky] += w; anAnz[nB - 1 - kx, nB - 1 - ky]++;
          }
        }
      int nKlassen = 0;
      using (StreamWriter clWriter = new StreamWriter(Path.ChangeExtension(FileName_Pkt, ".kor")))
        for (int kx = 0; kx < nB; kx++)
          for (int ky = 0; ky < (nVerfahren > 3 ? nB : 1); ky++)
          {
            if (anAnz[kx, ky] < nMinAnzahl)
              continue;
            double w = adSum[kx, ky] / anAnz[kx, ky] / (nArt == 1 ? dS * dS : 1.0);
            clWriter.WriteLine(nVerfahren > 3 ? string.Format(m_ciGeo, "{0:R} {1:R} {2} {3:R}", (kx - nAnzKl + 1) * dKlassenBreite, (ky - nAnzKl + 1) * dKlassenBreite, anAnz[kx, ky], w)
              : string.Format(m_ciGeo, "{0:R} {1} {2:R}", (kx + 0.5) * dKlassenBreite, anAnz[kx, ky], w));
            nKlassen++;
          }
      return nKlassen;
    }
    #endregion
  }
}
