using System;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  public partial class CL_melbeVik
  {
    #region Datenaufbereitung
    /// <summary>
    /// Zählt die in der Lage identischen Punkte (Fangradius dRadius).
    /// </summary>
    public bool CheckIdentPkt(double dRadius)
    {
      return m_clPunkte.CheckIdentPkt(dRadius);
    }

    /// <summary>
    /// Entfernt doppelte Punkte (Fangradius der Applikation); Polygone und Dreiecke werden auf
    /// den verbleibenden Punkt umgestellt.
    /// </summary>
    public bool DelDoppeltePunkte()
    {
      return DelDoppeltePunkte(m_clApp.m_dPktFangRadius);
    }

    private bool DelDoppeltePunkte(double dRadius)
    {
      Dictionary<int, int> dicDoppelt = m_clPunkte.FindeIdentischePunkte(Math.Max(dRadius, 0.0));
      if (dicDoppelt.Count == 0)
      {
        m_clPunkte.m_lAnzPktIdent = 0;
        return true;
      }
      int[] anNeu = new int[m_clPunkte.Count];
      List<CL_melbeVik_Punkt> alNeu = new List<CL_melbeVik_Punkt>();
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        if (dicDoppelt.ContainsKey(i)) continue;
        anNeu[i] = alNeu.Count;
        alNeu.Add(m_clPunkte[i]);
      }
      foreach (KeyValuePair<int, int> kv in dicDoppelt)
      {
        int nZiel = kv.Value;
        while (dicDoppelt.ContainsKey(nZiel)) nZiel = dicDoppelt[nZiel];
        anNeu[kv.Key] = anNeu[nZiel];
        PrintMessage(string.Format("Punkt {0} doppelt zu Punkt {1}: entfernt", m_clPunkte[kv.Key].m_csPunktNr, m_clPunkte[nZiel].m_csPunktNr));
      }
      m_clPunkte.m_alPunkte = alNeu;
      foreach (CL_melbeVik_POLYGON clPoly in AllePolygone())
      {
        for (int i = 0; i < clPoly.Count; i++)
          clPoly[i] = anNeu[clPoly[i]];
        for (int i = clPoly.Count - 1; i > 0; i--)
          if (clPoly[i] == clPoly[i - 1]) clPoly.RemoveAt(i);
      }
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        t.m_lIndPkt1 = anNeu[t.m_lIndPkt1];
        t.m_lIndPkt2 = anNeu[t.m_lIndPkt2];
        t.m_lIndPkt3 = anNeu[t.m_lIndPkt3];
        if (t.m_lIndPkt1 == t.m_lIndPkt2 || t.m_lIndPkt2 == t.m_lIndPkt3 || t.m_lIndPkt1 == t.m_lIndPkt3)
          t.m_lIndPkt1 = -1;
      }
      m_clPunkte.m_lAnzPktIdent = 0;
      return true;
    }

    internal List<CL_melbeVik_POLYGON> AllePolygone()
    {
      List<CL_melbeVik_POLYGON> al = new List<CL_melbeVik_POLYGON>(m_clBrks);
      if (m_clRand != null) al.Add(m_clRand);
      return al;
    }

    /// <summary>
    /// Prüft die Daten vor der Triangulation: mit Datencheck die Polylinien (s. Datencheck),
    /// doppelte Punkte werden entfernt, mindestens drei Punkte müssen bleiben.
    /// </summary>
    public bool PrepareData(bool bMeldungen = true)
    {
      if (m_bMitDatencheck && !Datencheck(bMeldungen))
        return false;
      m_clPunkte.CheckIdentPkt(m_clApp.m_dPktFangRadius);
      if (m_clPunkte.m_lAnzPktIdent > 0 && !DelDoppeltePunkte())
        return false;
      if (m_clPunkte.Count < 3)
      {
        Fehler(bMeldungen, "Weniger als 3 Punkte: keine Triangulation möglich");
        return false;
      }
      foreach (CL_melbeVik_POLYGON clPoly in AllePolygone())
        clPoly.Extremwerte(m_clPunkte);
      return true;
    }

    /// <summary>
    /// Datencheck der verwendeten Bruchkanten und Ränder: jeder ihrer Punkte muss in der
    /// Punktdatei stehen, kein Punkt darf innerhalb einer Bruchkante liegen, keine Polylinie darf
    /// als Stichlinie auf sich zurücklaufen (Warnungen); zwei Polylinien dürfen sich nur in einem
    /// gemeinsamen Punkt schneiden (Fehler).
    /// </summary>
    private bool Datencheck(bool bMeldungen)
    {
      double dRadius = Math.Max(m_clApp.m_dPktFangRadius, 1e-9);
      List<CL_melbeVik_POLYGON> alPolys = AllePolygone().FindAll(PolygonVerwenden);
      Func<int, string> Pkt = n => string.Format("{0} ({1:F3} {2:F3})", m_clPunkte[n].m_csPunktNr, m_clPunkte[n].Koordinaten.X, m_clPunkte[n].Koordinaten.Y);
      bool bOk = true;
      for (int k = 0; k < alPolys.Count; k++)
      {
        CL_melbeVik_POLYGON clPoly = alPolys[k];
        for (int i = 0; i < clPoly.Count; i++)
        {
          if (clPoly[i] >= m_nAnzPktDatei && clPoly.IndexOf(clPoly[i]) == i)
            Warnung(bMeldungen, string.Format("Datencheck: Punkt {0} der Polylinie {1} fehlt in der Punktdatei", Pkt(clPoly[i]), k + 1));
          if (i == 0) continue;
          int a = clPoly[i - 1], b = clPoly[i];
          // Stichlinie: an a läuft die Linie auf der Strecke von nVor her zurück
          int nVor = i > 1 ? clPoly[i - 2] : clPoly.Closed ? clPoly[clPoly.Count - 2] : -1;
          Point3D pv = nVor < 0 ? null : m_clPunkte[nVor].Koordinaten, pa = m_clPunkte[a].Koordinaten, pb = m_clPunkte[b].Koordinaten;
          if (pv != null && Seite(nVor, a, b, dRadius) == 0 && (pa.X - pv.X) * (pb.X - pa.X) + (pa.Y - pv.Y) * (pb.Y - pa.Y) < 0.0)
            Warnung(bMeldungen, string.Format("Datencheck: Stichlinie in Polylinie {0} bei Punkt {1}", k + 1, Pkt(a)));
          double dLaenge = pa.Distance2D(pb);
          for (int p = 0; clPoly.PolyType == E_melbeVik_Poly.eLinienpolygon && p < m_clPunkte.Count; p++)
          {
            Point3D pp = m_clPunkte[p].Koordinaten;
            double t = ((pp.X - pa.X) * (pb.X - pa.X) + (pp.Y - pa.Y) * (pb.Y - pa.Y)) / dLaenge;
            if (p != a && p != b && t > dRadius && t < dLaenge - dRadius && Seite(a, b, p, dRadius) == 0)
              Warnung(bMeldungen, string.Format("Datencheck: Punkt {0} liegt innerhalb der Bruchkante {1}", Pkt(p), k + 1));
          }
          for (int l = k + 1; l < alPolys.Count; l++)
            for (int j = 1; j < alPolys[l].Count; j++)
            {
              int c = alPolys[l][j - 1], d = alPolys[l][j];
              if (Seite(a, b, c, dRadius) * Seite(a, b, d, dRadius) < 0 && Seite(c, d, a, dRadius) * Seite(c, d, b, dRadius) < 0)
              {
                Fehler(bMeldungen, string.Format("Datencheck: Polylinien {0} und {1} schneiden sich ohne gemeinsamen Punkt zwischen {2} und {3}", k + 1, l + 1, Pkt(a), Pkt(b)));
                bOk = false;
              }
            }
        }
      }
      return bOk;
    }

    /// <summary>
    /// Seite des Punktes p zur Geraden a-b: 0, wenn er höchstens dRadius von ihr entfernt liegt.
    /// </summary>
    private int Seite(int a, int b, int p, double dRadius)
    {
      double o = Orient(a, b, p);
      return Math.Abs(o) <= dRadius * m_clPunkte[a].Koordinaten.Distance2D(m_clPunkte[b].Koordinaten) ? 0 : Math.Sign(o);
    }

    /// <summary>
    /// Lädt Punkte (.koo), Bruchkanten (.brk) und Rand (.rnd) zu FileName_Pkt und bereitet sie
    /// für die Triangulation auf.
    /// </summary>
    public bool LoadAndPrepareData()
    {
      if (!LoadData())
        return false;
      return PrepareData(true);
    }

    /// <summary>
    /// Übernimmt eine Polylinie als Bruchkante.
    /// </summary>
    public bool PolygonLaden(PolyLine3D clPoly)
    {
      if (clPoly == null || clPoly.Count < 2)
        return false;
      CL_melbeVik_POLYGON clPolygon = null;
      return ConvertToBrk(clPoly, ref clPolygon, false);
    }

    /// <summary>
    /// Übernimmt eine Polylinie als Bruchkante (bInnenrand = false) oder als Innenrand.
    /// </summary>
    public bool ConvertToBrk(PolyLine3D clPoly, ref CL_melbeVik_POLYGON clPolygon, bool bInnenrand)
    {
      if (clPoly == null || clPoly.Count < 2)
        return false;
      clPolygon = new CL_melbeVik_POLYGON(clPoly, bInnenrand ? E_melbeVik_Poly.eLochpolygon : E_melbeVik_Poly.eLinienpolygon, m_clPunkte, m_clApp.m_dPktFangRadius);
      if (clPolygon.Count < 2)
        return false;
      m_clBrks.Add(clPolygon);
      if (bInnenrand) m_bMitInnenrand = true; else m_bMitBruchkanten = true;
      return true;
    }

    /// <summary>
    /// Übernimmt eine Polylinie als Außenrand.
    /// </summary>
    public bool ConvertToRnd(PolyLine3D clPoly, ref CL_melbeVik_POLYGON clPolygon)
    {
      if (clPoly == null || clPoly.Count < 3)
        return false;
      clPolygon = new CL_melbeVik_POLYGON(clPoly, E_melbeVik_Poly.eRandpolygon, m_clPunkte, m_clApp.m_dPktFangRadius);
      if (clPolygon.Count < 3)
        return false;
      m_clRand = clPolygon;
      m_bMitAussenrand = true;
      return true;
    }
    #endregion

    #region Triangulation
    /// <summary>
    /// Delaunay-Triangulation der Punkte mit Bruchkanten, Außen- und Innenrand (je nach den
    /// Schaltern Mit...). bMeldungen: Meldungen in die Fehlerdatei bzw. an die Applikation.
    /// </summary>
    public bool DoTriangulation(bool bMeldungen = true)
    {
      return Triangulieren(bMeldungen);
    }

    /// <summary>
    /// Triangulation ohne Meldungen nach außen.
    /// </summary>
    public bool DoTriangulationIgnoreErrors(bool bMeldungen)
    {
      melbeVik_App_Msg_Delegate fktMsg = m_clApp.m_AppMsgFkt;
      m_clApp.m_AppMsgFkt = null;
      try { return Triangulieren(bMeldungen); }
      finally { m_clApp.m_AppMsgFkt = fktMsg; }
    }

    /// <summary>
    /// Trianguliert die übergebenen Punkte; Bruchkanten, Rand und Innenränder werden als Listen
    /// von Punktnummern übergeben (null = keine).
    /// </summary>
    public bool DoTriangulationVektor(List<aldenorPointAttr> alPunkte,
                                      List<List<string>> alBruchkanten,
                                      List<string> alRand,
                                      List<List<string>> alInnenraender,
                                      bool bMeldungen)
    {
      Clear();
      int nIndex = -1;
      foreach (aldenorPointAttr clPkt in alPunkte)
      {
        m_clPunkte.AddNewPunkt(clPkt.m_clPoint, clPkt.m_csPunktnr, ref nIndex);
        m_clPunkte[nIndex].m_dAttribut = clPkt.m_dAttribut;
      }
      if (!m_clPunkte.SortPktNr())
      {
        m_clPunkte.PurgeSortPktNr();
        Fehler(bMeldungen, "Punktnummern mehrfach vergeben");
        return false;
      }
      if (alBruchkanten != null)
        foreach (List<string> al in alBruchkanten)
        {
          CL_melbeVik_POLYGON clPoly = PolygonAusNummern(al, E_melbeVik_Poly.eLinienpolygon);
          if (clPoly.Count > 1) { m_clBrks.Add(clPoly); m_bMitBruchkanten = true; }
        }
      if (alInnenraender != null)
        foreach (List<string> al in alInnenraender)
        {
          CL_melbeVik_POLYGON clPoly = PolygonAusNummern(al, E_melbeVik_Poly.eLochpolygon);
          if (clPoly.Count > 2) { m_clBrks.Add(clPoly); m_bMitInnenrand = true; }
        }
      if (alRand != null)
      {
        CL_melbeVik_POLYGON clPoly = PolygonAusNummern(alRand, E_melbeVik_Poly.eRandpolygon);
        if (clPoly.Count > 2) { m_clRand = clPoly; m_bMitAussenrand = true; }
      }
      m_clPunkte.PurgeSortPktNr();
      return Triangulieren(bMeldungen);
    }

    private CL_melbeVik_POLYGON PolygonAusNummern(List<string> alNummern, E_melbeVik_Poly eTyp)
    {
      CL_melbeVik_POLYGON clPoly = new CL_melbeVik_POLYGON();
      clPoly.m_eTyp = eTyp;
      bool bGefunden;
      foreach (string csNr in alNummern)
      {
        int n = m_clPunkte.IndexNrSorted(csNr, out bGefunden);
        if (n < 0) continue;
        if (clPoly.Count > 0 && clPoly[clPoly.Count - 1] == n) continue;
        clPoly.Add(n);
      }
      // geschlossene Polygone führen den Startpunkt am Ende noch einmal
      if (clPoly.Closed && clPoly.Count > 2 && clPoly[0] != clPoly[clPoly.Count - 1])
        clPoly.Add(clPoly[0]);
      return clPoly;
    }

    private bool Triangulieren(bool bMeldungen)
    {
      m_eErrorLevel = DGM_ErrorLevel.None;
      m_clDreieck.Clear();
      // doppelte Punkte ergeben entartete Dreiecke
      DelDoppeltePunkte(Math.Max(m_clApp.m_dPktFangRadius, 1e-9));
      if (m_clPunkte.Count < 3)
      {
        Fehler(bMeldungen, "Weniger als 3 Punkte: keine Triangulation möglich");
        return false;
      }

      double[] adX = new double[m_clPunkte.Count];
      double[] adY = new double[m_clPunkte.Count];
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        adX[i] = m_clPunkte[i].Koordinaten.X;
        adY[i] = m_clPunkte[i].Koordinaten.Y;
      }
      CL_melbeVik_Triangulator clTri = new CL_melbeVik_Triangulator(adX, adY);
      clTri.Triangulate();

      foreach (CL_melbeVik_POLYGON clPoly in AllePolygone())
      {
        if (!PolygonVerwenden(clPoly)) continue;
        for (int i = 0; i < clPoly.Count - 1; i++)
          clTri.InsertConstraint(clPoly[i], clPoly[i + 1]);
      }

      List<int[]> alTri = clTri.Dreiecke();
      List<PolyLine3D> alLoecher = new List<PolyLine3D>();
      foreach (CL_melbeVik_POLYGON clPoly in m_clBrks)
        if (clPoly.PolyType == E_melbeVik_Poly.eLochpolygon && PolygonVerwenden(clPoly))
          alLoecher.Add(clPoly.ToPolyLine(m_clPunkte));
      PolyLine3D clAussen = (m_clRand != null && PolygonVerwenden(m_clRand)) ? m_clRand.ToPolyLine(m_clPunkte) : null;

      foreach (int[] t in alTri)
      {
        if (clAussen != null || alLoecher.Count > 0)
        {
          Point3D clS = Schwerpunkt(t[0], t[1], t[2]);
          if (clAussen != null && !aldenorGeo.PunktInPolygon(clS, clAussen)) continue;
          bool bImLoch = false;
          foreach (PolyLine3D clLoch in alLoecher)
            if (aldenorGeo.PunktInPolygon(clS, clLoch)) { bImLoch = true; break; }
          if (bImLoch) continue;
        }
        m_clDreieck.Add(new CL_melbeVik_TRIANG(t[0], t[1], t[2]));
      }

      if (m_clDreieck.Count == 0)
      {
        Fehler(bMeldungen, "Die Punkte liegen auf einer Geraden: keine Dreiecke");
        return false;
      }
      KantenAufbauen();
      if (bMeldungen)
        PrintMessage(string.Format("{0} Punkte, {1} Dreiecke", m_clPunkte.Count, m_clDreieck.Count));
      return true;
    }

    private bool PolygonVerwenden(CL_melbeVik_POLYGON clPoly)
    {
      switch (clPoly.PolyType)
      {
        case E_melbeVik_Poly.eLinienpolygon: return m_bMitBruchkanten && clPoly.Count > 1;
        case E_melbeVik_Poly.eLochpolygon: return m_bMitInnenrand && clPoly.Count > 2;
        case E_melbeVik_Poly.eRandpolygon: return m_bMitAussenrand && clPoly.Count > 2;
      }
      return false;
    }

    private Point3D Schwerpunkt(int a, int b, int c)
    {
      Point3D pa = m_clPunkte[a].Koordinaten, pb = m_clPunkte[b].Koordinaten, pc = m_clPunkte[c].Koordinaten;
      return new Point3D((pa.X + pb.X + pc.X) / 3.0, (pa.Y + pb.Y + pc.Y) / 3.0, (pa.Z + pb.Z + pc.Z) / 3.0);
    }

    /// <summary>
    /// Baut für jeden Punkt die Liste seiner Nachbarpunkte (Dreieckskanten) auf.
    /// </summary>
    internal void KantenAufbauen()
    {
      for (int i = 0; i < m_clPunkte.Count; i++)
        m_clPunkte[i].m_alKanten.Clear();
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        for (int i = 0; i < 3; i++)
        {
          int a = an[i], b = an[(i + 1) % 3];
          if (!m_clPunkte[a].m_alKanten.Contains(b)) m_clPunkte[a].m_alKanten.Add(b);
          if (!m_clPunkte[b].m_alKanten.Contains(a)) m_clPunkte[b].m_alKanten.Add(a);
        }
      }
    }

    /// <summary>
    /// Randkanten des Netzes (Kanten mit nur einem Dreieck), gerichtet gegen den Uhrzeigersinn.
    /// </summary>
    private Dictionary<int, int> RandKanten()
    {
      HashSet<long> hsKanten = new HashSet<long>();
      long nMax = m_clPunkte.Count + 1;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        for (int i = 0; i < 3; i++)
          hsKanten.Add(an[i] * nMax + an[(i + 1) % 3]);
      }
      Dictionary<int, int> dicRand = new Dictionary<int, int>();
      foreach (long k in hsKanten)
      {
        int a = (int)(k / nMax), b = (int)(k % nMax);
        if (!hsKanten.Contains(b * nMax + a))
          dicRand[a] = b;
      }
      return dicRand;
    }

    /// <summary>
    /// Setzt den Außenrand auf den Umring des Dreiecksnetzes.
    /// </summary>
    public bool RandSetzen()
    {
      Dictionary<int, int> dicRand = RandKanten();
      if (dicRand.Count < 3)
        return false;
      // längsten Umring nehmen (Löcher bilden eigene Ringe)
      CL_melbeVik_POLYGON clBest = null;
      HashSet<int> hsBesucht = new HashSet<int>();
      foreach (int nStart in dicRand.Keys)
      {
        if (hsBesucht.Contains(nStart)) continue;
        CL_melbeVik_POLYGON clPoly = new CL_melbeVik_POLYGON();
        clPoly.m_eTyp = E_melbeVik_Poly.eRandpolygon;
        int n = nStart;
        while (!hsBesucht.Contains(n) && dicRand.ContainsKey(n))
        {
          hsBesucht.Add(n);
          clPoly.Add(n);
          n = dicRand[n];
        }
        clPoly.Add(nStart);
        if (clBest == null || Math.Abs(clPoly.ToPolyLine(m_clPunkte).Area) > Math.Abs(clBest.ToPolyLine(m_clPunkte).Area))
          clBest = clPoly;
      }
      clBest.Extremwerte(m_clPunkte);
      m_clRand = clBest;
      m_bMitAussenrand = true;
      return true;
    }

    /// <summary>
    /// Entfernt gelöschte Dreiecke; mit bPunkte auch Punkte, die in keinem Dreieck liegen.
    /// </summary>
    public void KomprimiereDGM(bool bPunkte)
    {
      m_clDreieck.RemoveAll(t => t.m_lIndPkt1 < 0);
      if (bPunkte)
      {
        bool[] abBenutzt = new bool[m_clPunkte.Count];
        foreach (CL_melbeVik_TRIANG t in m_clDreieck)
          abBenutzt[t.m_lIndPkt1] = abBenutzt[t.m_lIndPkt2] = abBenutzt[t.m_lIndPkt3] = true;
        int[] anNeu = new int[m_clPunkte.Count];
        List<CL_melbeVik_Punkt> alNeu = new List<CL_melbeVik_Punkt>();
        for (int i = 0; i < m_clPunkte.Count; i++)
        {
          anNeu[i] = abBenutzt[i] ? alNeu.Count : -1;
          if (abBenutzt[i]) alNeu.Add(m_clPunkte[i]);
        }
        m_clPunkte.m_alPunkte = alNeu;
        foreach (CL_melbeVik_TRIANG t in m_clDreieck)
        {
          t.m_lIndPkt1 = anNeu[t.m_lIndPkt1];
          t.m_lIndPkt2 = anNeu[t.m_lIndPkt2];
          t.m_lIndPkt3 = anNeu[t.m_lIndPkt3];
        }
        foreach (CL_melbeVik_POLYGON clPoly in AllePolygone())
        {
          for (int i = clPoly.Count - 1; i >= 0; i--)
            if (anNeu[clPoly[i]] < 0) clPoly.RemoveAt(i); else clPoly[i] = anNeu[clPoly[i]];
        }
        m_clBrks.RemoveAll(p => p.Count < 2);
        if (m_clRand != null && m_clRand.Count < 3) m_clRand = null;
      }
      KantenAufbauen();
    }
    #endregion
  }
}
