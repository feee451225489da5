using System;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Punktliste des DGM.
  /// </summary>
  public class CL_melbeVik_Punkte
  {
    public List<CL_melbeVik_Punkt> m_alPunkte = new List<CL_melbeVik_Punkt>();
    /// <summary>
    /// Anzahl der von CheckIdentPkt gefundenen identischen Punkte.
    /// </summary>
    public int m_lAnzPktIdent = 0;
    public double m_dZ_min = 0.0;
    public double m_dZ_max = 0.0;

    // nach Punktnummern sortierter Index (SortPktNr .. PurgeSortPktNr)
    private List<KeyValuePair<string, int>> m_alSortPktNr = null;
    // Besitzer für die Abfrage der Bruchkanten
    internal CL_melbeVik m_clDgm = null;

    public int Count
    {
      get { return m_alPunkte.Count; }
    }

    public CL_melbeVik_Punkt this[int nIndex]
    {
      get { return m_alPunkte[nIndex]; }
    }

    public void Clear()
    {
      m_alPunkte.Clear();
      m_lAnzPktIdent = 0;
      m_alSortPktNr = null;
    }

    public void Add(CL_melbeVik_Punkt clPunkt)
    {
      m_alPunkte.Add(clPunkt);
    }

    /// <summary>
    /// Fügt einen neuen Punkt an; ohne Punktnummer wird "#" und die laufende Nummer vergeben.
    /// </summary>
    public bool AddNewPunkt(Point3D clPkt, string csPunktNr, ref int nIndex)
    {
      if (clPkt == null)
        return false;
      if (string.IsNullOrEmpty(csPunktNr))
        csPunktNr = "#" + (m_alPunkte.Count + 1).ToString();
      m_alPunkte.Add(new CL_melbeVik_Punkt(clPkt, csPunktNr));
      nIndex = m_alPunkte.Count - 1;
      return true;
    }

    /// <summary>
    /// Sucht einen Punkt, der in der Lage höchstens dRadius vom gegebenen entfernt ist.
    /// </summary>
    public bool PunktExistiert(Point3D clPkt, double dRadius, ref int nIndex)
    {
      for (int i = 0; i < m_alPunkte.Count; i++)
      {
        Point3D p = m_alPunkte[i].Koordinaten;
        if (Math.Abs(p.X - clPkt.X) <= dRadius && Math.Abs(p.Y - clPkt.Y) <= dRadius && p.Distance2D(clPkt) <= dRadius)
        {
          nIndex = i;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Zählt die Punkte, die in der Lage innerhalb dRadius mit einem früheren Punkt
    /// zusammenfallen (m_lAnzPktIdent), ermittelt die Höhen-Extremwerte und sortiert die
    /// Punktnummern für IndexNrSorted.
    /// </summary>
    public bool CheckIdentPkt(double dRadius)
    {
      m_lAnzPktIdent = FindeIdentischePunkte(dRadius).Count;
      SortPktNr();
      for (int i = 0; i < m_alPunkte.Count; i++)
      {
        double z = m_alPunkte[i].Koordinaten.Z;
        if (i == 0 || z < m_dZ_min) m_dZ_min = z;
        if (i == 0 || z > m_dZ_max) m_dZ_max = z;
      }
      return true;
    }

    /// <summary>
    /// Liefert für jeden doppelten Punkt (Index) den Index des ersten Punktes an derselben Lage.
    /// </summary>
    internal Dictionary<int, int> FindeIdentischePunkte(double dRadius)
    {
      Dictionary<int, int> dicDoppelt = new Dictionary<int, int>();
      int[] anOrder = new int[m_alPunkte.Count];
      for (int i = 0; i < anOrder.Length; i++) anOrder[i] = i;
      Array.Sort(anOrder, (a, b) =>
      {
        int c = m_alPunkte[a].Koordinaten.X.CompareTo(m_alPunkte[b].Koordinaten.X);
        return c != 0 ? c : a.CompareTo(b);
      });
      for (int i = 0; i < anOrder.Length; i++)
      {
        int a = anOrder[i];
        if (dicDoppelt.ContainsKey(a)) continue;
        Point3D pa = m_alPunkte[a].Koordinaten;
        for (int j = i + 1; j < anOrder.Length; j++)
        {
          int b = anOrder[j];
          Point3D pb = m_alPunkte[b].Koordinaten;
          if (pb.X - pa.X > dRadius) break;
          if (dicDoppelt.ContainsKey(b)) continue;
          if (pa.Distance2D(pb) <= dRadius)
            dicDoppelt[b] = a;
        }
      }
      return dicDoppelt;
    }

    /// <summary>
    /// Sortiert die Punktnummern für IndexNrSorted; false bei mehrfach vergebenen Punktnummern.
    /// </summary>
    public bool SortPktNr()
    {
      m_alSortPktNr = new List<KeyValuePair<string, int>>(m_alPunkte.Count);
      for (int i = 0; i < m_alPunkte.Count; i++)
        m_alSortPktNr.Add(new KeyValuePair<string, int>((m_alPunkte[i].m_csPunktNr ?? string.Empty).Trim(), i));
      m_alSortPktNr.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
      for (int i = 1; i < m_alSortPktNr.Count; i++)
        if (m_alSortPktNr[i].Key == m_alSortPktNr[i - 1].Key)
          return false;
      return true;
    }

    public void PurgeSortPktNr()
    {
      m_alSortPktNr = null;
    }

    /// <summary>
    /// Index des Punktes mit der Punktnummer (nach SortPktNr), sonst -1.
    /// </summary>
    public int IndexNrSorted(string csPunktNr, out bool bGefunden)
    {
      bGefunden = false;
      if (m_alSortPktNr == null || csPunktNr == null)
        return -1;
      string csKey = csPunktNr.Trim();
      int nLo = 0, nHi = m_alSortPktNr.Count - 1;
      while (nLo <= nHi)
      {
        int nMid = (nLo + nHi) / 2;
        int c = string.CompareOrdinal(m_alSortPktNr[nMid].Key, csKey);
        if (c == 0)
        {
          bGefunden = true;
          return m_alSortPktNr[nMid].Value;
        }
        if (c < 0) nLo = nMid + 1; else nHi = nMid - 1;
      }
      return -1;
    }

    /// <summary>
    /// Schwerpunkt aller Punkte (NaN ohne Punkte).
    /// </summary>
    public Point3D MidPoint()
    {
      if (m_alPunkte.Count == 0)
        return new Point3D(double.NaN, double.NaN, double.NaN);
      Point3D clMid = new Point3D();
      foreach (CL_melbeVik_Punkt p in m_alPunkte)
        clMid.Add(p.Koordinaten);
      clMid.Divide(m_alPunkte.Count);
      return clMid;
    }

    /// <summary>
    /// Art des Polygons, in dem die Strecke nPkt1-nPkt2 als Kante liegt, sonst eNotDefined.
    /// </summary>
    public E_melbeVik_Poly IsBruchkante(int nPkt1, int nPkt2)
    {
      if (m_clDgm == null)
        return E_melbeVik_Poly.eNotDefined;
      foreach (CL_melbeVik_POLYGON clPoly in m_clDgm.AllePolygone())
      {
        for (int i = 0; i < clPoly.Count - 1; i++)
        {
          int a = clPoly[i], b = clPoly[i + 1];
          if ((a == nPkt1 && b == nPkt2) || (a == nPkt2 && b == nPkt1))
            return clPoly.PolyType;
        }
      }
      return E_melbeVik_Poly.eNotDefined;
    }
  }
}
