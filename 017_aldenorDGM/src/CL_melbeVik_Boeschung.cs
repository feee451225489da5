using System;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Parameter der Böschungsberechnung. Neigung 1:n und Winkel (gon) hängen zusammen:
  /// n = 1 / tan(Winkel).
  /// </summary>
  public class CL_melbeVik_BoeschParameter
  {
    public bool m_bAbwaerts = true;
    public bool m_bDoLinksVomPolygon = true;
    public bool m_bPlotHilfslinien = true;
    public bool m_bPlotPolygon = true;
    public string m_csLayer = string.Empty;
    public double m_dBreite = 1.0;
    public double m_dNiveau = 0.0;
    public double m_dStep = 0.0;
    public int m_nFarbe = 7;
    private double m_dWinkelGon = 50.0;

    public double WinkelGon
    {
      get { return m_dWinkelGon; }
      set { m_dWinkelGon = value; }
    }

    public double Neigung
    {
      get { return 1.0 / Math.Tan(m_dWinkelGon * Math.PI / 200.0); }
      set { m_dWinkelGon = Math.Atan(1.0 / value) * 200.0 / Math.PI; }
    }

    public CL_melbeVik_BoeschParameter Clone()
    {
      return (CL_melbeVik_BoeschParameter)MemberwiseClone();
    }
  }

  /// <summary>
  /// Böschungen und Bermen an einer Polylinie.
  /// </summary>
  public static class CL_melbeVik_Boeschung
  {
    /// <summary>
    /// Punkte der Polylinie, bei dStep &gt; 0 auf diesen Abstand verdichtet. Bei einer
    /// geschlossenen Polylinie wird auch die Schlussstrecke verdichtet, der Anfangspunkt aber
    /// nicht wiederholt.
    /// </summary>
    private static PolyLine3D Stuetzpunkte(PolyLine3D clPoly, double dStep)
    {
      PolyLine3D clPkt = new PolyLine3D();
      int nEnde = clPoly.Closed ? clPoly.Count + 1 : clPoly.Count;
      for (int i = 0; i < nEnde; i++)
      {
        Point3D clAkt = clPoly[i % clPoly.Count];
        if (i > 0 && dStep > 0.0)
        {
          double dLen = clPoly[i - 1].Distance2D(clAkt);
          int n = (int)Math.Ceiling(dLen / dStep);
          for (int k = 1; k < n; k++)
          {
            double f = (double)k / n;
            clPkt.Add(new Point3D(clPoly[i - 1].X + f * (clAkt.X - clPoly[i - 1].X), clPoly[i - 1].Y + f * (clAkt.Y - clPoly[i - 1].Y),
                                  clPoly[i - 1].Z + f * (clAkt.Z - clPoly[i - 1].Z)));
          }
        }
        if (i < clPoly.Count && (clPkt.Count == 0 || !clPkt[clPkt.Count - 1].IDENT_3D(clAkt)))
          clPkt.Add(new Point3D(clAkt));
      }
      // eine geschlossene Polylinie, deren letzter Punkt den ersten wiederholt
      if (clPoly.Closed && clPkt.Count > 1 && clPkt[clPkt.Count - 1].IDENT_3D(clPkt[0]))
        clPkt.RemoveAt(clPkt.Count - 1);
      clPkt.Closed = clPoly.Closed;
      return clPkt;
    }

    /// <summary>
    /// Waagerechte Richtung rechtwinklig zur Polylinie im Punkt i, zur gewählten Seite; an
    /// Knickpunkten auf der Winkelhalbierenden so lang, dass die Versätze beider Strecken sich
    /// dort treffen (Gehrung). Eine geschlossene Polylinie knickt auch im Anfangs- und Endpunkt.
    /// </summary>
    private static double[] Normale(PolyLine3D clPkt, int i, bool bLinks)
    {
      double nx = 0.0, ny = 0.0;
      int nStrecken = 0;
      for (int k = i - 1; k <= i; k++)
      {
        int k0 = k, k1 = k + 1;
        if (clPkt.Closed)
        {
          k0 = (k + clPkt.Count) % clPkt.Count;
          k1 = (k + 1) % clPkt.Count;
        }
        else if (k < 0 || k + 1 >= clPkt.Count) continue;
        double dx = clPkt[k1].X - clPkt[k0].X, dy = clPkt[k1].Y - clPkt[k0].Y, l = Math.Sqrt(dx * dx + dy * dy);
        if (l == 0.0) continue;
        nx += -dy / l;
        ny += dx / l;
        nStrecken++;
      }
      double ln2 = nx * nx + ny * ny;
      if (ln2 == 0.0) return new double[] { 0.0, 0.0 };
      // eine Strecke: Einheitsnormale; zwei: Summe der Normalen * 2 / |Summe|²
      double f = nStrecken == 2 ? 2.0 / ln2 : 1.0 / Math.Sqrt(ln2);
      nx *= f; ny *= f;
      return bLinks ? new double[] { nx, ny } : new double[] { -nx, -ny };
    }

    /// <summary>
    /// Böschung von der Polylinie bis zum DGM: von jedem Punkt rechtwinklig zur gewählten Seite
    /// mit der Neigung abwärts bzw. aufwärts bis zum Schnitt mit dem Gelände. clLines erhält je
    /// Punkt die Böschungslinie (bUndef ohne Schnitt), clPolypoints den Böschungsfuß.
    /// </summary>
    public static bool Create_BoeschungFromPoly(CL_melbeVik clDgm, PolyLine3D clPoly, CL_melbeVik_BoeschParameter clParam,
                                                ref PolyLine3D clPolypoints, ref List<Line3D> clLines)
    {
      clPolypoints = new PolyLine3D();
      clLines = new List<Line3D>();
      if (clDgm == null || clPoly == null || clPoly.Count < 2)
        return false;
      PolyLine3D clPkt = Stuetzpunkte(clPoly, clParam.m_dStep);
      double dTan = Math.Tan(clParam.WinkelGon * Math.PI / 200.0);
      double dReichweite = Math.Max(clDgm.R_max - clDgm.R_min, clDgm.H_max - clDgm.H_min) * 2.0 + 1.0;
      double dZ_min = clDgm.Z_min, dZ_max = clDgm.Z_max;
      for (int i = 0; i < clPkt.Count; i++)
      {
        double[] n = Normale(clPkt, i, clParam.m_bDoLinksVomPolygon);
        Point3D p = clPkt[i];
        double dL = dReichweite;
        if (dTan > 0.0)
          dL = Math.Min(dReichweite, Math.Max(Math.Abs(p.Z - dZ_min), Math.Abs(dZ_max - p.Z)) / dTan + 1.0);
        double dZ = dL * dTan * (clParam.m_bAbwaerts ? -1.0 : 1.0);
        Point3D q = new Point3D(p.X + n[0] * dL, p.Y + n[1] * dL, p.Z + dZ);
        Line3D clLine = new Line3D();
        clLine.Pkt0 = new Point3D(p);
        Point3D clSchnitt;
        if (clDgm.Get_IntersectionPoint(p, q, out clSchnitt))
        {
          clLine.Pkt1 = clSchnitt;
          clLine.bUndef = false;
          clPolypoints.Add(new Point3D(clSchnitt));
        }
        else
        {
          clLine.Pkt1 = q;
          clLine.bUndef = true;
        }
        clLines.Add(clLine);
      }
      return clPolypoints.Count > 0;
    }

    /// <summary>
    /// Böschung von der Polylinie bis zum Horizont m_dNiveau: clPolyPointsUnten erhält die
    /// Punkte der Polylinie, clPolyPointsOben die Punkte auf dem Horizont.
    /// </summary>
    public static bool Create_BoeschungToHorizont(PolyLine3D clPoly, CL_melbeVik_BoeschParameter clParam,
                                                  ref PolyLine3D clPolyPointsOben, ref PolyLine3D clPolyPointsUnten)
    {
      clPolyPointsOben = new PolyLine3D();
      clPolyPointsUnten = new PolyLine3D();
      double dTan = Math.Tan(clParam.WinkelGon * Math.PI / 200.0);
      if (clPoly == null || clPoly.Count < 2 || dTan <= 0.0)
        return false;
      PolyLine3D clPkt = Stuetzpunkte(clPoly, clParam.m_dStep);
      for (int i = 0; i < clPkt.Count; i++)
      {
        double[] n = Normale(clPkt, i, clParam.m_bDoLinksVomPolygon);
        Point3D p = clPkt[i];
        double dL = Math.Abs(clParam.m_dNiveau - p.Z) / dTan;
        clPolyPointsUnten.Add(new Point3D(p));
        clPolyPointsOben.Add(new Point3D(p.X + n[0] * dL, p.Y + n[1] * dL, clParam.m_dNiveau));
      }
      return true;
    }

    /// <summary>
    /// Berme im Horizont m_dNiveau mit der Breite m_dBreite: clNeuET erhält die Punkte der
    /// Polylinie auf dem Horizont, clET die um die Breite zur gewählten Seite versetzten Punkte.
    /// </summary>
    public static bool Create_Berme(PolyLine3D clPoly, CL_melbeVik_BoeschParameter clParam, out PolyLine3D clET, out PolyLine3D clNeuET)
    {
      clET = new PolyLine3D();
      clNeuET = new PolyLine3D();
      if (clPoly == null || clPoly.Count < 2)
        return false;
      PolyLine3D clPkt = Stuetzpunkte(clPoly, clParam.m_dStep);
      for (int i = 0; i < clPkt.Count; i++)
      {
        double[] n = Normale(clPkt, i, clParam.m_bDoLinksVomPolygon);
        Point3D p = clPkt[i];
        clNeuET.Add(new Point3D(p.X, p.Y, clParam.m_dNiveau));
        clET.Add(new Point3D(p.X + n[0] * clParam.m_dBreite, p.Y + n[1] * clParam.m_dBreite, clParam.m_dNiveau));
      }
      return true;
    }
  }
}
