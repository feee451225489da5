using System;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  public partial class CL_melbeVik
  {
    #region Höhenlinien
    /// <summary>
    /// Berechnet die Höhenlinie der Höhe dZ als Segmente in ContourLines; die Segmente eines
    /// Linienzuges folgen aufeinander. Rückgabe: true, wenn Segmente entstanden sind.
    /// </summary>
    public bool IsolinienBerechnen(double dZ)
    {
      ZuegeAlsSegmente(Hoehenlinienzuege(dZ));
      return m_clContourLines.Count > 0;
    }

    /// <summary>
    /// Legt die Züge als Segmente in ContourLines ab; die Segmente eines Zuges folgen aufeinander.
    /// </summary>
    private void ZuegeAlsSegmente(List<List<Point3D>> alZuege)
    {
      m_clContourLines.Clear();
      foreach (List<Point3D> alZug in alZuege)
      {
        for (int i = 0; i + 1 < alZug.Count; i++)
        {
          Line3D clLine = new Line3D();
          clLine.Pkt0 = alZug[i];
          clLine.Pkt1 = alZug[i + 1];
          m_clContourLines.Add(clLine);
        }
      }
    }

    /// <summary>
    /// Höhenlinien der Höhe dZ als Polylinien. bMitOffenen: auch die am DGM-Rand offenen Züge;
    /// dToleranz: Lücke, bis zu der ein Zug als geschlossen gilt.
    /// </summary>
    public List<PolyLine3D> GetContourLines(double dZ, bool bMitOffenen, double dToleranz)
    {
      List<PolyLine3D> alPolys = new List<PolyLine3D>();
      foreach (List<Point3D> alZug in Hoehenlinienzuege(dZ))
      {
        if (alZug.Count < 2) continue;
        bool bGeschlossen = alZug[0].Distance2D(alZug[alZug.Count - 1]) <= Math.Max(dToleranz, 0.0);
        if (!bGeschlossen && !bMitOffenen) continue;
        PolyLine3D clPoly = new PolyLine3D();
        clPoly.AddRange(alZug);
        if (bGeschlossen && !alZug[0].IDENT_2D(alZug[alZug.Count - 1]))
          clPoly.Add(new Point3D(alZug[0]));
        alPolys.Add(clPoly);
      }
      return alPolys;
    }

    /// <summary>
    /// Schnitt der Ebene Z = dZ mit allen Dreiecken, zu Zügen verkettet. Ein Punkt genau auf
    /// der Höhe zählt als oberhalb, so dass jede Kante höchstens einmal geschnitten wird.
    /// </summary>
    private List<List<Point3D>> Hoehenlinienzuege(double dZ)
    {
      Dictionary<long, Point3D> dicKantenPkt = new Dictionary<long, Point3D>();
      Dictionary<long, List<long>> dicNachbarn = new Dictionary<long, List<long>>();
      long nMax = m_clPunkte.Count + 1;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        List<long> alKanten = new List<long>();
        for (int i = 0; i < 3; i++)
        {
          int a = an[i], b = an[(i + 1) % 3];
          Point3D pa = m_clPunkte[a].Koordinaten, pb = m_clPunkte[b].Koordinaten;
          if ((pa.Z >= dZ) == (pb.Z >= dZ)) continue;
          long k = Math.Min(a, b) * nMax + Math.Max(a, b);
          if (!dicKantenPkt.ContainsKey(k))
          {
            double f = (dZ - pa.Z) / (pb.Z - pa.Z);
            dicKantenPkt[k] = new Point3D(pa.X + f * (pb.X - pa.X), pa.Y + f * (pb.Y - pa.Y), dZ);
          }
          alKanten.Add(k);
        }
        if (alKanten.Count != 2) continue;
        Verbinden(dicNachbarn, alKanten[0], alKanten[1]);
      }
      return Zuege(dicKantenPkt, dicNachbarn);
    }

    /// <summary>
    /// Trägt das Segment zwischen den Punkten k1 und k2 in die Nachbarn ein.
    /// </summary>
    private static void Verbinden(Dictionary<long, List<long>> dicNachbarn, long k1, long k2)
    {
      long[] ak = { k1, k2 };
      for (int i = 0; i < 2; i++)
      {
        List<long> al;
        if (!dicNachbarn.TryGetValue(ak[i], out al)) dicNachbarn[ak[i]] = al = new List<long>();
        al.Add(ak[1 - i]);
      }
    }

    /// <summary>
    /// Verkettet Segmente zu Zügen: dicKantenPkt der Punkt zu jedem Schlüssel, dicNachbarn die
    /// Schlüssel, mit denen ein Segment ihn verbindet.
    /// </summary>
    private static List<List<Point3D>> Zuege(Dictionary<long, Point3D> dicKantenPkt, Dictionary<long, List<long>> dicNachbarn)
    {
      List<List<Point3D>> alZuege = new List<List<Point3D>>();
      HashSet<long> hsBesucht = new HashSet<long>();
      // zuerst offene Züge (Start an einem Ende mit nur einem Nachbarn), dann Ringe
      List<long> alStarts = new List<long>();
      foreach (KeyValuePair<long, List<long>> kv in dicNachbarn)
        if (kv.Value.Count == 1) alStarts.Add(kv.Key);
      foreach (long k in dicNachbarn.Keys)
        alStarts.Add(k);
      foreach (long nStart in alStarts)
      {
        if (hsBesucht.Contains(nStart)) continue;
        List<Point3D> alZug = new List<Point3D>();
        long n = nStart;
        while (true)
        {
          hsBesucht.Add(n);
          alZug.Add(dicKantenPkt[n]);
          long nWeiter = -1;
          foreach (long m in dicNachbarn[n])
            if (!hsBesucht.Contains(m)) { nWeiter = m; break; }
          if (nWeiter < 0)
          {
            // Ring schließen
            if (alZug.Count > 2 && dicNachbarn[n].Contains(nStart))
              alZug.Add(dicKantenPkt[nStart]);
            break;
          }
          n = nWeiter;
        }
        alZuege.Add(alZug);
      }
      return alZuege;
    }
    #endregion

    #region Profil
    /// <summary>
    /// Fügt in die Schnittspur die Schnittpunkte mit den Dreieckskanten ein (Punktnummer
    /// CUT_n, Höhe aus dem DGM). bNurBruchkanten: nur die Schnitte mit Bruchkanten.
    /// </summary>
    public bool SchnittspurErweitern(CL_aldenorProfilePoly clSpur, bool bNurBruchkanten)
    {
      if (clSpur == null || clSpur.Count < 2)
        return false;
      List<int[]> alKanten = new List<int[]>();
      HashSet<long> hsKanten = new HashSet<long>();
      long nMax = m_clPunkte.Count + 1;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        for (int i = 0; i < 3; i++)
        {
          int a = Math.Min(an[i], an[(i + 1) % 3]), b = Math.Max(an[i], an[(i + 1) % 3]);
          if (!hsKanten.Add(a * nMax + b)) continue;
          if (bNurBruchkanten && m_clPunkte.IsBruchkante(a, b) == E_melbeVik_Poly.eNotDefined) continue;
          alKanten.Add(new int[] { a, b });
        }
      }

      int n = 0;
      int nCur = 1;
      while (nCur < clSpur.Count)
      {
        Point3D p1 = clSpur[nCur - 1].m_clPoint, p2 = clSpur[nCur].m_clPoint;
        double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
        List<KeyValuePair<double, Point3D>> alNeu = new List<KeyValuePair<double, Point3D>>();
        foreach (int[] e in alKanten)
        {
          Point3D a = m_clPunkte[e[0]].Koordinaten, b = m_clPunkte[e[1]].Koordinaten;
          double ex = b.X - a.X, ey = b.Y - a.Y;
          double den = dx * ey - dy * ex;
          if (den == 0.0) continue;
          double s = ((a.X - p1.X) * ey - (a.Y - p1.Y) * ex) / den;
          double u = ((a.X - p1.X) * dy - (a.Y - p1.Y) * dx) / den;
          if (s <= 1e-12 || s >= 1.0 - 1e-12 || u < 0.0 || u > 1.0) continue;
          Point3D p = new Point3D(p1.X + s * dx, p1.Y + s * dy, a.Z + u * (b.Z - a.Z));
          bool bDoppelt = false;
          foreach (KeyValuePair<double, Point3D> kv in alNeu)
            if (kv.Value.IDENT_2D(p, 1e-9)) { bDoppelt = true; break; }
          if (!bDoppelt) alNeu.Add(new KeyValuePair<double, Point3D>(s, p));
        }
        alNeu.Sort((x, y) => x.Key.CompareTo(y.Key));
        foreach (KeyValuePair<double, Point3D> kv in alNeu)
        {
          aldenorPointCut3D clNeu = new aldenorPointCut3D(kv.Value, kv.Value.Z, false);
          clNeu.m_csPunktnr = "CUT_" + (++n).ToString();
          clSpur.Insert(nCur, clNeu);
          nCur++;
        }
        nCur++;
      }
      return true;
    }

    /// <summary>
    /// Setzt für die Originalpunkte der Spur die Höhe aus dem DGM (m_dZinterpoliert);
    /// außerhalb des DGM dNotInterpoliert.
    /// </summary>
    public bool SchnittspurInterpolieren(CL_aldenorProfilePoly clSpur, double dNotInterpoliert)
    {
      if (clSpur == null)
        return false;
      int nDreieck = -1;
      for (int i = 0; i < clSpur.Count; i++)
      {
        if (!clSpur[i].m_bOrgPkt) continue;
        Point3D p = new Point3D(clSpur[i].m_clPoint);
        clSpur[i].m_dZinterpoliert = InterpolPktHoehe(p, ref nDreieck) ? p.Z : dNotInterpoliert;
      }
      return true;
    }
    #endregion
  }
}
