using System;
using System.Collections.Generic;
using System.IO;
using aldenor.GEO;

namespace aldenor.DGM
{
  public partial class CL_melbeVik
  {
    #region Verschneidung zweier DGM
    /// <summary>
    /// Ebene eines Dreiecks: z = A*x + B*y + C.
    /// </summary>
    private struct S_Ebene
    {
      public double A, B, C;
      public double Z(double x, double y) { return A * x + B * y + C; }
    }

    private S_Ebene Ebene(CL_melbeVik_TRIANG t)
    {
      Point3D a = m_clPunkte[t.m_lIndPkt1].Koordinaten, b = m_clPunkte[t.m_lIndPkt2].Koordinaten, c = m_clPunkte[t.m_lIndPkt3].Koordinaten;
      double det = (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
      S_Ebene e = new S_Ebene();
      e.A = ((b.Z - a.Z) * (c.Y - a.Y) - (c.Z - a.Z) * (b.Y - a.Y)) / det;
      e.B = ((b.X - a.X) * (c.Z - a.Z) - (c.X - a.X) * (b.Z - a.Z)) / det;
      e.C = a.Z - e.A * a.X - e.B * a.Y;
      return e;
    }

    private List<double[]> DreieckPolygon(CL_melbeVik_TRIANG t)
    {
      List<double[]> al = new List<double[]>(3);
      foreach (int n in new int[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 })
        al.Add(new double[] { m_clPunkte[n].Koordinaten.X, m_clPunkte[n].Koordinaten.Y });
      return al;
    }

    /// <summary>
    /// Schneidet ein konvexes Polygon mit der Halbebene f(x,y) = a*x + b*y + c &gt;= 0.
    /// </summary>
    private static List<double[]> HalbebeneSchneiden(List<double[]> alPoly, double a, double b, double c)
    {
      List<double[]> alNeu = new List<double[]>();
      int n = alPoly.Count;
      for (int i = 0; i < n; i++)
      {
        double[] p = alPoly[i], q = alPoly[(i + 1) % n];
        double fp = a * p[0] + b * p[1] + c, fq = a * q[0] + b * q[1] + c;
        if (fp >= 0.0) alNeu.Add(p);
        if ((fp >= 0.0) != (fq >= 0.0))
        {
          double s = fp / (fp - fq);
          alNeu.Add(new double[] { p[0] + s * (q[0] - p[0]), p[1] + s * (q[1] - p[1]) });
        }
      }
      return alNeu;
    }

    /// <summary>
    /// Schnitt zweier konvexer Polygone (gegen den Uhrzeigersinn).
    /// </summary>
    private static List<double[]> KonvexSchneiden(List<double[]> alPoly, List<double[]> alClip)
    {
      List<double[]> al = alPoly;
      int n = alClip.Count;
      for (int i = 0; i < n && al.Count > 0; i++)
      {
        double[] p = alClip[i], q = alClip[(i + 1) % n];
        // links von p->q: -(q.y-p.y)*x + (q.x-p.x)*y + ... >= 0
        double a = -(q[1] - p[1]), b = q[0] - p[0];
        al = HalbebeneSchneiden(al, a, b, -(a * p[0] + b * p[1]));
      }
      return al;
    }

    private static double Flaeche(List<double[]> alPoly, out double dSx, out double dSy)
    {
      double dA = 0.0;
      dSx = 0.0; dSy = 0.0;
      int n = alPoly.Count;
      for (int i = 0; i < n; i++)
      {
        double[] p = alPoly[i], q = alPoly[(i + 1) % n];
        double cr = p[0] * q[1] - q[0] * p[1];
        dA += cr;
        dSx += (p[0] + q[0]) * cr;
        dSy += (p[1] + q[1]) * cr;
      }
      dA /= 2.0;
      if (Math.Abs(dA) > 0.0) { dSx /= (6.0 * dA); dSy /= (6.0 * dA); }
      return Math.Abs(dA);
    }

    /// <summary>
    /// Ein Teilstück der Verschneidung: Polygon (Lage), auf dem beide DGM eben sind.
    /// </summary>
    private class C_Teilflaeche
    {
      public List<double[]> m_alPoly;
      public S_Ebene m_e1, m_e2;
    }

    /// <summary>
    /// Zerlegt die gemeinsame Fläche beider DGM in konvexe Teilstücke, auf denen beide
    /// Oberflächen eben sind.
    /// </summary>
    private List<C_Teilflaeche> Verschneiden(CL_melbeVik clDgm2)
    {
      List<C_Teilflaeche> alTeile = new List<C_Teilflaeche>();
      // Index der Dreiecke von DGM 2 nach Rasterzellen
      double dMinX = clDgm2.R_min, dMinY = clDgm2.H_min;
      double dCell = Math.Max(Math.Max(clDgm2.R_max - dMinX, clDgm2.H_max - dMinY) / Math.Max(1.0, Math.Sqrt(clDgm2.m_clDreieck.Count)), 1e-6);
      Dictionary<long, List<int>> dicZellen = new Dictionary<long, List<int>>();
      for (int i = 0; i < clDgm2.m_clDreieck.Count; i++)
      {
        CL_melbeVik_TRIANG t = clDgm2.m_clDreieck[i];
        if (t.m_lIndPkt1 < 0) continue;
        int x0, y0, x1, y1;
        clDgm2.ZellBereich(t, dMinX, dMinY, dCell, out x0, out y0, out x1, out y1);
        for (int x = x0; x <= x1; x++)
          for (int y = y0; y <= y1; y++)
          {
            long k = ((long)x << 32) + y;
            List<int> al;
            if (!dicZellen.TryGetValue(k, out al)) dicZellen[k] = al = new List<int>();
            al.Add(i);
          }
      }
      foreach (CL_melbeVik_TRIANG t1 in m_clDreieck)
      {
        if (t1.m_lIndPkt1 < 0) continue;
        List<double[]> alP1 = DreieckPolygon(t1);
        S_Ebene e1 = Ebene(t1);
        int x0, y0, x1, y1;
        ZellBereich(t1, dMinX, dMinY, dCell, out x0, out y0, out x1, out y1);
        HashSet<int> hsKandidaten = new HashSet<int>();
        for (int x = x0; x <= x1; x++)
          for (int y = y0; y <= y1; y++)
          {
            List<int> al;
            if (dicZellen.TryGetValue(((long)x << 32) + y, out al))
              foreach (int i in al) hsKandidaten.Add(i);
          }
        foreach (int i in hsKandidaten)
        {
          CL_melbeVik_TRIANG t2 = clDgm2.m_clDreieck[i];
          List<double[]> alP = KonvexSchneiden(alP1, clDgm2.DreieckPolygon(t2));
          double sx, sy;
          if (alP.Count < 3 || Flaeche(alP, out sx, out sy) <= 1e-12) continue;
          alTeile.Add(new C_Teilflaeche { m_alPoly = alP, m_e1 = e1, m_e2 = clDgm2.Ebene(t2) });
        }
      }
      return alTeile;
    }

    private void ZellBereich(CL_melbeVik_TRIANG t, double dMinX, double dMinY, double dCell, out int x0, out int y0, out int x1, out int y1)
    {
      double ax = double.MaxValue, ay = double.MaxValue, bx = double.MinValue, by = double.MinValue;
      foreach (int n in new int[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 })
      {
        Point3D p = m_clPunkte[n].Koordinaten;
        ax = Math.Min(ax, p.X); ay = Math.Min(ay, p.Y); bx = Math.Max(bx, p.X); by = Math.Max(by, p.Y);
      }
      x0 = (int)Math.Floor((ax - dMinX) / dCell); y0 = (int)Math.Floor((ay - dMinY) / dCell);
      x1 = (int)Math.Floor((bx - dMinX) / dCell); y1 = (int)Math.Floor((by - dMinY) / dCell);
    }

    /// <summary>
    /// Schnittlinien der beiden DGM-Oberflächen (Segmente in ContourLines, zu Zügen verkettet
    /// wie die Höhenlinien).
    /// </summary>
    public void Durchdringungslinien(CL_melbeVik clDgm2)
    {
      // Segmentpunkte, nach ihrer auf 1e-6 gerundeten Lage verschlüsselt
      Dictionary<Tuple<long, long>, long> dicLage = new Dictionary<Tuple<long, long>, long>();
      Dictionary<long, Point3D> dicPkt = new Dictionary<long, Point3D>();
      Dictionary<long, List<long>> dicNachbarn = new Dictionary<long, List<long>>();
      foreach (C_Teilflaeche clTeil in Verschneiden(clDgm2))
      {
        double a = clTeil.m_e2.A - clTeil.m_e1.A, b = clTeil.m_e2.B - clTeil.m_e1.B, c = clTeil.m_e2.C - clTeil.m_e1.C;
        List<Point3D> alPkt = new List<Point3D>();
        int n = clTeil.m_alPoly.Count;
        for (int i = 0; i < n; i++)
        {
          double[] p = clTeil.m_alPoly[i], q = clTeil.m_alPoly[(i + 1) % n];
          double fp = a * p[0] + b * p[1] + c, fq = a * q[0] + b * q[1] + c;
          // Ein Punkt genau auf dem anderen DGM zählt als oberhalb (wie bei den Höhenlinien):
          // eine Kante, die ganz auf ihm liegt, liefert so das Teilstück unterhalb genau einmal.
          if ((fp >= 0.0) != (fq >= 0.0))
          {
            double s = fp / (fp - fq);
            double x = p[0] + s * (q[0] - p[0]), y = p[1] + s * (q[1] - p[1]);
            alPkt.Add(new Point3D(x, y, clTeil.m_e1.Z(x, y)));
          }
        }
        if (alPkt.Count == 2 && !alPkt[0].IDENT_2D(alPkt[1]))
        {
          long[] ak = new long[2];
          for (int i = 0; i < 2; i++)
          {
            Tuple<long, long> clLage = Tuple.Create((long)Math.Round(alPkt[i].X * 1e6), (long)Math.Round(alPkt[i].Y * 1e6));
            if (!dicLage.TryGetValue(clLage, out ak[i]))
            {
              dicLage[clLage] = ak[i] = dicLage.Count;
              dicPkt[ak[i]] = alPkt[i];
            }
          }
          Verbinden(dicNachbarn, ak[0], ak[1]);
        }
      }
      ZuegeAlsSegmente(Zuege(dicPkt, dicNachbarn));
    }
    #endregion

    #region Massenbilanz
    /// <summary>
    /// Massenbilanz zwischen diesem DGM (Horizont 1) und clDgm2 (Horizont 2): Auftrag, wo
    /// clDgm2 höher liegt (positiv), Abtrag, wo es tiefer liegt (negativ). Mit Raster
    /// (m_bMitRaster) werden die Mengen je Rasterzelle in clRaster abgelegt. Die DG3-Datei zu
    /// clDgm2 wird geschrieben, mit m_bCreateREB22 auch die REB-Dateien (.REB22.dat, .REB22.lst,
    /// .REB22_Result.pdf).
    /// </summary>
    public bool Massenbilanz(CL_melbeVik clDgm2,
                             CL_melbeVik_Parameter_Massen clParameter,
                             ref CL_melbeVik_AufAbtragRaster clRaster,
                             out double dSummeAuftrag,
                             out double dSummeAbtrag,
                             out double dGrundflaecheAuftrag,
                             out double dGrundflaecheAbtrag,
                             out double dOberflaecheAuftrag1,
                             out double dOberflaecheAbtrag1,
                             out double dOberflaecheAuftrag2,
                             out double dOberflaecheAbtrag2)
    {
      dSummeAuftrag = dSummeAbtrag = 0.0;
      dGrundflaecheAuftrag = dGrundflaecheAbtrag = 0.0;
      dOberflaecheAuftrag1 = dOberflaecheAbtrag1 = dOberflaecheAuftrag2 = dOberflaecheAbtrag2 = 0.0;
      if (clDgm2 == null || clParameter == null || m_clDreieck.Count == 0 || clDgm2.m_clDreieck.Count == 0)
        return false;

      aldenorGridNet clGrid = clParameter.m_bMitRaster ? clParameter.m_clGridNet : null;
      if (clGrid != null)
        clRaster = new CL_melbeVik_AufAbtragRaster(clGrid.Count_RX, clGrid.Count_HY);

      CL_melbeVik clDg3 = new CL_melbeVik(m_clApp);
      Dictionary<string, int> dicDg3Pkt = new Dictionary<string, int>();

      foreach (C_Teilflaeche clTeil in Verschneiden(clDgm2))
      {
        double a = clTeil.m_e2.A - clTeil.m_e1.A, b = clTeil.m_e2.B - clTeil.m_e1.B, c = clTeil.m_e2.C - clTeil.m_e1.C;
        double dFaktor1 = Math.Sqrt(1.0 + clTeil.m_e1.A * clTeil.m_e1.A + clTeil.m_e1.B * clTeil.m_e1.B);
        double dFaktor2 = Math.Sqrt(1.0 + clTeil.m_e2.A * clTeil.m_e2.A + clTeil.m_e2.B * clTeil.m_e2.B);
        for (int nSeite = 0; nSeite < 2; nSeite++)
        {
          // Seite 0: Differenz >= 0 (Auftrag), Seite 1: Differenz <= 0 (Abtrag)
          List<double[]> alTeil = nSeite == 0 ? HalbebeneSchneiden(clTeil.m_alPoly, a, b, c) : HalbebeneSchneiden(clTeil.m_alPoly, -a, -b, -c);
          double sx, sy;
          if (alTeil.Count < 3) continue;
          double dA = Flaeche(alTeil, out sx, out sy);
          if (dA <= 1e-12) continue;
          double dVol = dA * (a * sx + b * sy + c);
          if (nSeite == 0)
          {
            dSummeAuftrag += dVol;
            dGrundflaecheAuftrag += dA;
            dOberflaecheAuftrag1 += dA * dFaktor1;
            dOberflaecheAuftrag2 += dA * dFaktor2;
          }
          else
          {
            dSummeAbtrag += dVol;
            dGrundflaecheAbtrag += dA;
            dOberflaecheAbtrag1 += dA * dFaktor1;
            dOberflaecheAbtrag2 += dA * dFaktor2;
          }
          if (clGrid != null)
            RasterVerteilen(clGrid, clRaster, alTeil, a, b, c, nSeite == 0);
          Dg3Teil(clDg3, dicDg3Pkt, alTeil, clTeil.m_e1, clTeil.m_e2);
        }
      }

      // DG3 (beide Horizonte) unter dem Namen von DGM 2
      clDg3.FileName_Pkt = clDgm2.FileName_Pkt;
      clDg3.m_bDG3 = true;
      clDg3.m_bMitAttributen = true;
      clDg3.KantenAufbauen();
      if (!string.IsNullOrEmpty(clDg3.FileName_Dg3))
      {
        clDg3.SaveDg3ToFile();
        if (clParameter.m_bCreateREB22)
        {
          string csBasis = clDgm2.m_csFileBase;
          StreamWriter clWriter = clDg3.StartExportToREBfile_Massenberechnung(csBasis + ".REB22.dat");
          if (clWriter != null)
            clDg3.ExportToREBfile_Massenberechnung_DG3(clWriter);
          clWriter = clDg3.StartExportToREB_MassenberechnungResultListing(csBasis + ".REB22.lst", this);
          if (clWriter != null)
          {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
            clWriter.WriteLine(string.Format(ci, "Grundfläche Auftrag      {0,15:F3} m²", dGrundflaecheAuftrag));
            clWriter.WriteLine(string.Format(ci, "Grundfläche Abtrag       {0,15:F3} m²", dGrundflaecheAbtrag));
            clWriter.WriteLine(string.Format(ci, "Oberfläche 10 Auftrag    {0,15:F3} m²", dOberflaecheAuftrag1));
            clWriter.WriteLine(string.Format(ci, "Oberfläche 10 Abtrag     {0,15:F3} m²", dOberflaecheAbtrag1));
            clWriter.WriteLine(string.Format(ci, "Oberfläche 20 Auftrag    {0,15:F3} m²", dOberflaecheAuftrag2));
            clWriter.WriteLine(string.Format(ci, "Oberfläche 20 Abtrag     {0,15:F3} m²", dOberflaecheAbtrag2));
            clWriter.WriteLine(string.Format(ci, "Auftrag                  {0,15:F3} m³", dSummeAuftrag));
            clWriter.WriteLine(string.Format(ci, "Abtrag                   {0,15:F3} m³", dSummeAbtrag));
            clWriter.WriteLine(string.Format(ci, "Gesamtvolumen            {0,15:F3} m³", dSummeAuftrag + dSummeAbtrag));
            clWriter.Close();
          }
          clDg3.ExportREB_ResultPDF("Volumenberechnung", m_clApp.AppName, BaseName, clDgm2.BaseName, csBasis + ".REB22_Result.pdf",
                                    dSummeAuftrag, dSummeAbtrag, dGrundflaecheAuftrag, dGrundflaecheAbtrag,
                                    dOberflaecheAuftrag1, dOberflaecheAbtrag1, dOberflaecheAuftrag2, dOberflaecheAbtrag2);
        }
      }
      return true;
    }

    /// <summary>
    /// Massenbilanz ohne die Oberflächen (siehe die ausführliche Form).
    /// </summary>
    public bool Massenbilanz(CL_melbeVik clDgm2,
                             CL_melbeVik_Parameter_Massen clParameter,
                             ref CL_melbeVik_AufAbtragRaster clRaster,
                             ref double dSummeAuftrag,
                             ref double dSummeAbtrag,
                             ref double dGrundflaecheAuftrag,
                             ref double dGrundflaecheAbtrag)
    {
      double d1, d2, d3, d4;
      return Massenbilanz(clDgm2, clParameter, ref clRaster, out dSummeAuftrag, out dSummeAbtrag,
                          out dGrundflaecheAuftrag, out dGrundflaecheAbtrag, out d1, out d2, out d3, out d4);
    }

    private static void RasterVerteilen(aldenorGridNet clGrid, CL_melbeVik_AufAbtragRaster clRaster, List<double[]> alTeil,
                                        double a, double b, double c, bool bAuftrag)
    {
      // Bereich der Zellen über die Rasterindizes der Ecken
      double iMin = double.MaxValue, jMin = double.MaxValue, iMax = double.MinValue, jMax = double.MinValue;
      foreach (double[] p in alTeil)
      {
        Point3D idx = clGrid.GkToRasterIndex(new Point3D(p[0], p[1], 0.0));
        iMin = Math.Min(iMin, idx.X); iMax = Math.Max(iMax, idx.X);
        jMin = Math.Min(jMin, idx.Y); jMax = Math.Max(jMax, idx.Y);
      }
      int i0 = Math.Max(0, (int)Math.Floor(iMin) - 1), i1 = Math.Min(clGrid.Count_RX - 1, (int)Math.Floor(iMax) + 1);
      int j0 = Math.Max(0, (int)Math.Floor(jMin) - 1), j1 = Math.Min(clGrid.Count_HY - 1, (int)Math.Floor(jMax) + 1);
      for (int i = i0; i <= i1; i++)
        for (int j = j0; j <= j1; j++)
        {
          List<double[]> alZelle = new List<double[]>();
          foreach (int[] ij in new int[][] { new[] { i, j }, new[] { i + 1, j }, new[] { i + 1, j + 1 }, new[] { i, j + 1 } })
          {
            Point3D p = clGrid.PunktKoordinaten(ij[0], ij[1]);
            alZelle.Add(new double[] { p.X, p.Y });
          }
          double sx, sy;
          // Zelle gegen den Uhrzeigersinn ausrichten
          double dVorz = 0.0;
          for (int k = 0; k < 4; k++) dVorz += alZelle[k][0] * alZelle[(k + 1) % 4][1] - alZelle[(k + 1) % 4][0] * alZelle[k][1];
          if (dVorz < 0.0) alZelle.Reverse();
          List<double[]> alSchnitt = KonvexSchneiden(alTeil, alZelle);
          if (alSchnitt.Count < 3) continue;
          double dA = Flaeche(alSchnitt, out sx, out sy);
          if (dA <= 1e-12) continue;
          double dVol = dA * (a * sx + b * sy + c);
          if (bAuftrag) clRaster.m_adAuftrag[i, j] += dVol; else clRaster.m_adAbtrag[i, j] += dVol;
        }
    }

    private static void Dg3Teil(CL_melbeVik clDg3, Dictionary<string, int> dicPkt, List<double[]> alTeil, S_Ebene e1, S_Ebene e2)
    {
      int[] an = new int[alTeil.Count];
      for (int i = 0; i < alTeil.Count; i++)
      {
        double x = alTeil[i][0], y = alTeil[i][1];
        string csKey = Math.Round(x, 6).ToString("R") + ";" + Math.Round(y, 6).ToString("R");
        int n;
        if (!dicPkt.TryGetValue(csKey, out n))
        {
          clDg3.m_clPunkte.AddNewPunkt(new Point3D(x, y, e1.Z(x, y)), null, ref n);
          clDg3.m_clPunkte[n].m_dAttribut = e2.Z(x, y);
          dicPkt[csKey] = n;
        }
        an[i] = n;
      }
      for (int i = 1; i + 1 < an.Length; i++)
        if (an[0] != an[i] && an[i] != an[i + 1] && an[0] != an[i + 1])
          clDg3.AddDreieck(an[0], an[i], an[i + 1]);
    }
    #endregion
  }
}
