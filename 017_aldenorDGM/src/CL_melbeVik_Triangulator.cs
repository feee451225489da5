using System;
using System.Collections.Generic;

namespace aldenor.DGM
{
  /// <summary>
  /// Delaunay-Triangulation (Bowyer-Watson) mit Zwangskanten (Bruchkanten, Rand) durch
  /// Kantentausch. Arbeitet in der Lage (X/Y); die Dreiecke sind gegen den Uhrzeigersinn.
  /// </summary>
  internal class CL_melbeVik_Triangulator
  {
    private readonly double[] m_dX;
    private readonly double[] m_dY;
    private readonly int m_nPunkte;
    private readonly List<int[]> m_alTri = new List<int[]>();
    private readonly List<bool> m_abTriAktiv = new List<bool>();
    // gerichtete Kante (a -> b) -> Dreieck, das diese Kante gegen den Uhrzeigersinn enthält
    private readonly Dictionary<long, int> m_dicKante = new Dictionary<long, int>();
    private int m_nLetztesDreieck = 0;

    public CL_melbeVik_Triangulator(IList<double> dX, IList<double> dY)
    {
      m_nPunkte = dX.Count;
      m_dX = new double[m_nPunkte + 3];
      m_dY = new double[m_nPunkte + 3];
      // Koordinaten zum Schwerpunkt verschieben: Landeskoordinaten (z.B. 5715840.0) würden
      // sonst in den Determinanten an Genauigkeit verlieren.
      double dMinX = double.MaxValue, dMinY = double.MaxValue, dMaxX = double.MinValue, dMaxY = double.MinValue;
      for (int i = 0; i < m_nPunkte; i++)
      {
        dMinX = Math.Min(dMinX, dX[i]); dMaxX = Math.Max(dMaxX, dX[i]);
        dMinY = Math.Min(dMinY, dY[i]); dMaxY = Math.Max(dMaxY, dY[i]);
      }
      double dCx = (dMinX + dMaxX) / 2.0, dCy = (dMinY + dMaxY) / 2.0;
      for (int i = 0; i < m_nPunkte; i++)
      {
        m_dX[i] = dX[i] - dCx;
        m_dY[i] = dY[i] - dCy;
      }
      double dSize = Math.Max(Math.Max(dMaxX - dMinX, dMaxY - dMinY), 1.0) * 100.0;
      m_dX[m_nPunkte] = -dSize; m_dY[m_nPunkte] = -dSize;
      m_dX[m_nPunkte + 1] = dSize; m_dY[m_nPunkte + 1] = -dSize;
      m_dX[m_nPunkte + 2] = 0.0; m_dY[m_nPunkte + 2] = dSize;
    }

    private long Key(int a, int b)
    {
      return (long)a * (m_nPunkte + 3) + b;
    }

    private double Orient(int a, int b, int c)
    {
      return (m_dX[b] - m_dX[a]) * (m_dY[c] - m_dY[a]) - (m_dY[b] - m_dY[a]) * (m_dX[c] - m_dX[a]);
    }

    private bool InCircle(int[] t, int p)
    {
      double adx = m_dX[t[0]] - m_dX[p], ady = m_dY[t[0]] - m_dY[p];
      double bdx = m_dX[t[1]] - m_dX[p], bdy = m_dY[t[1]] - m_dY[p];
      double cdx = m_dX[t[2]] - m_dX[p], cdy = m_dY[t[2]] - m_dY[p];
      double det = (adx * adx + ady * ady) * (bdx * cdy - cdx * bdy)
                 - (bdx * bdx + bdy * bdy) * (adx * cdy - cdx * ady)
                 + (cdx * cdx + cdy * cdy) * (adx * bdy - bdx * ady);
      return det > 0.0;
    }

    private int AddTri(int a, int b, int c)
    {
      int[] t = new int[] { a, b, c };
      m_alTri.Add(t);
      m_abTriAktiv.Add(true);
      int n = m_alTri.Count - 1;
      m_dicKante[Key(a, b)] = n;
      m_dicKante[Key(b, c)] = n;
      m_dicKante[Key(c, a)] = n;
      m_nLetztesDreieck = n;
      return n;
    }

    private void RemoveTri(int n)
    {
      int[] t = m_alTri[n];
      m_abTriAktiv[n] = false;
      for (int i = 0; i < 3; i++)
      {
        long k = Key(t[i], t[(i + 1) % 3]);
        int nAlt;
        if (m_dicKante.TryGetValue(k, out nAlt) && nAlt == n)
          m_dicKante.Remove(k);
      }
    }

    private int Nachbar(int a, int b)
    {
      int n;
      return m_dicKante.TryGetValue(Key(b, a), out n) ? n : -1;
    }

    private int Locate(int p)
    {
      int t = m_nLetztesDreieck;
      if (t < 0 || t >= m_alTri.Count || !m_abTriAktiv[t])
        t = m_abTriAktiv.LastIndexOf(true);
      for (int nStep = 0; nStep < 4 * m_alTri.Count + 10; nStep++)
      {
        int[] tri = m_alTri[t];
        bool bWeiter = false;
        for (int i = 0; i < 3; i++)
        {
          int a = tri[i], b = tri[(i + 1) % 3];
          if (Orient(a, b, p) < 0.0)
          {
            int n = Nachbar(a, b);
            if (n >= 0) { t = n; bWeiter = true; break; }
          }
        }
        if (!bWeiter)
          return t;
      }
      // Rückfall: lineare Suche
      for (int i = 0; i < m_alTri.Count; i++)
      {
        if (!m_abTriAktiv[i]) continue;
        int[] tri = m_alTri[i];
        if (Orient(tri[0], tri[1], p) >= 0 && Orient(tri[1], tri[2], p) >= 0 && Orient(tri[2], tri[0], p) >= 0)
          return i;
      }
      return t;
    }

    /// <summary>
    /// Trianguliert alle Punkte (doppelte Punkte müssen vorher entfernt sein).
    /// </summary>
    public void Triangulate()
    {
      AddTri(m_nPunkte, m_nPunkte + 1, m_nPunkte + 2);
      for (int p = 0; p < m_nPunkte; p++)
        Insert(p);
    }

    private void Insert(int p)
    {
      int t0 = Locate(p);
      // Hohlraum: alle Dreiecke, deren Umkreis den Punkt enthält, zusammenhängend ab t0
      HashSet<int> hsCavity = new HashSet<int>();
      Stack<int> stack = new Stack<int>();
      hsCavity.Add(t0);
      stack.Push(t0);
      while (stack.Count > 0)
      {
        int t = stack.Pop();
        int[] tri = m_alTri[t];
        for (int i = 0; i < 3; i++)
        {
          int n = Nachbar(tri[i], tri[(i + 1) % 3]);
          if (n < 0 || hsCavity.Contains(n)) continue;
          if (InCircle(m_alTri[n], p))
          {
            hsCavity.Add(n);
            stack.Push(n);
          }
        }
      }
      List<int[]> alRand = new List<int[]>();
      foreach (int t in hsCavity)
      {
        int[] tri = m_alTri[t];
        for (int i = 0; i < 3; i++)
        {
          int a = tri[i], b = tri[(i + 1) % 3];
          int n = Nachbar(a, b);
          if (n < 0 || !hsCavity.Contains(n))
            alRand.Add(new int[] { a, b });
        }
      }
      foreach (int t in hsCavity)
        RemoveTri(t);
      foreach (int[] e in alRand)
      {
        // Punkt auf der Randkante des Hohlraums: kein entartetes Dreieck erzeugen
        if (Orient(e[0], e[1], p) <= 0.0)
          continue;
        AddTri(e[0], e[1], p);
      }
    }

    private bool Kreuzt(int a, int b, int c, int d)
    {
      if (a == c || a == d || b == c || b == d) return false;
      double o1 = Orient(a, b, c), o2 = Orient(a, b, d), o3 = Orient(c, d, a), o4 = Orient(c, d, b);
      return ((o1 > 0 && o2 < 0) || (o1 < 0 && o2 > 0)) && ((o3 > 0 && o4 < 0) || (o3 < 0 && o4 > 0));
    }

    /// <summary>
    /// Erzwingt die Kante a-b im Netz (Punkte genau auf der Strecke teilen sie).
    /// </summary>
    public void InsertConstraint(int a, int b)
    {
      if (a == b) return;
      // Punkte, die genau auf der Strecke liegen, teilen die Zwangskante.
      double dLen2 = (m_dX[b] - m_dX[a]) * (m_dX[b] - m_dX[a]) + (m_dY[b] - m_dY[a]) * (m_dY[b] - m_dY[a]);
      for (int p = 0; p < m_nPunkte; p++)
      {
        if (p == a || p == b) continue;
        double o = Orient(a, b, p);
        if (Math.Abs(o) > 1e-12 * Math.Max(dLen2, 1.0)) continue;
        double t = ((m_dX[p] - m_dX[a]) * (m_dX[b] - m_dX[a]) + (m_dY[p] - m_dY[a]) * (m_dY[b] - m_dY[a])) / dLen2;
        if (t > 0.0 && t < 1.0)
        {
          InsertConstraint(a, p);
          InsertConstraint(p, b);
          return;
        }
      }
      if (m_dicKante.ContainsKey(Key(a, b)) || m_dicKante.ContainsKey(Key(b, a)))
        return;
      // alle Kanten, die die Strecke a-b kreuzen
      Queue<int[]> queue = new Queue<int[]>();
      HashSet<long> hsGesehen = new HashSet<long>();
      foreach (KeyValuePair<long, int> kv in m_dicKante)
      {
        int u = (int)(kv.Key / (m_nPunkte + 3)), v = (int)(kv.Key % (m_nPunkte + 3));
        if (u > v) continue;
        if (Kreuzt(a, b, u, v))
          queue.Enqueue(new int[] { u, v });
      }
      int nMax = queue.Count * queue.Count * 4 + 100;
      while (queue.Count > 0 && nMax-- > 0)
      {
        int[] e = queue.Dequeue();
        int u = e[0], v = e[1];
        int t1, t2;
        if (!m_dicKante.TryGetValue(Key(u, v), out t1) || !m_dicKante.TryGetValue(Key(v, u), out t2))
          continue;
        int p = Gegenpunkt(m_alTri[t1], u, v), q = Gegenpunkt(m_alTri[t2], v, u);
        // Viereck u-q-v-p muss konvex sein
        if (Orient(p, q, u) * Orient(p, q, v) >= 0.0 || Orient(u, v, p) * Orient(u, v, q) >= 0.0)
        {
          queue.Enqueue(e);
          continue;
        }
        RemoveTri(t1);
        RemoveTri(t2);
        // u,v,p gegen den Uhrzeigersinn; v,u,q ebenso
        AddTri(p, u, q);
        AddTri(q, v, p);
        if (Kreuzt(a, b, p, q))
          queue.Enqueue(new int[] { p, q });
      }
    }

    private static int Gegenpunkt(int[] t, int u, int v)
    {
      for (int i = 0; i < 3; i++)
        if (t[i] != u && t[i] != v) return t[i];
      return -1;
    }

    /// <summary>
    /// Liefert die Dreiecke ohne die Hilfspunkte des Startdreiecks.
    /// </summary>
    public List<int[]> Dreiecke()
    {
      List<int[]> al = new List<int[]>();
      for (int i = 0; i < m_alTri.Count; i++)
      {
        if (!m_abTriAktiv[i]) continue;
        int[] t = m_alTri[i];
        if (t[0] >= m_nPunkte || t[1] >= m_nPunkte || t[2] >= m_nPunkte) continue;
        if (Orient(t[0], t[1], t[2]) <= 0.0) continue;
        al.Add(new int[] { t[0], t[1], t[2] });
      }
      return al;
    }
  }
}
