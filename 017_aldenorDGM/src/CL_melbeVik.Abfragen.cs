using System;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  public partial class CL_melbeVik
  {
    #region Suche und Interpolation
    private bool PunktImDreieck(CL_melbeVik_TRIANG t, Point3D p)
    {
      Point3D a = m_clPunkte[t.m_lIndPkt1].Koordinaten, b = m_clPunkte[t.m_lIndPkt2].Koordinaten, c = m_clPunkte[t.m_lIndPkt3].Koordinaten;
      double d1 = (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
      double d2 = (c.X - b.X) * (p.Y - b.Y) - (c.Y - b.Y) * (p.X - b.X);
      double d3 = (a.X - c.X) * (p.Y - c.Y) - (a.Y - c.Y) * (p.X - c.X);
      double dEps = -1e-9 * (Math.Abs(d1) + Math.Abs(d2) + Math.Abs(d3) + 1e-12);
      return !(d1 < dEps || d2 < dEps || d3 < dEps);
    }

    /// <summary>
    /// Sucht das Dreieck, in dem der Punkt (Lage) liegt; die Suche beginnt bei nStart.
    /// Rückgabe: Index des Dreiecks oder -1.
    /// </summary>
    public int SucheDreieckFuerPkt(Point3D clPkt, int nStart)
    {
      int n = m_clDreieck.Count;
      if (n == 0) return -1;
      if (nStart < 0 || nStart >= n) nStart = 0;
      for (int k = 0; k < n; k++)
      {
        int i = (nStart + k) % n;
        CL_melbeVik_TRIANG t = m_clDreieck[i];
        if (t.m_lIndPkt1 < 0) continue;
        if (PunktImDreieck(t, clPkt)) return i;
      }
      return -1;
    }

    /// <summary>
    /// Höhe der Dreiecksebene t an der Lage von clPkt.
    /// </summary>
    private double HoeheImDreieck(CL_melbeVik_TRIANG t, double x, double y)
    {
      Point3D a = m_clPunkte[t.m_lIndPkt1].Koordinaten, b = m_clPunkte[t.m_lIndPkt2].Koordinaten, c = m_clPunkte[t.m_lIndPkt3].Koordinaten;
      double det = (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
      if (det == 0.0) return (a.Z + b.Z + c.Z) / 3.0;
      double l2 = ((x - a.X) * (c.Y - a.Y) - (c.X - a.X) * (y - a.Y)) / det;
      double l3 = ((b.X - a.X) * (y - a.Y) - (x - a.X) * (b.Y - a.Y)) / det;
      return a.Z + l2 * (b.Z - a.Z) + l3 * (c.Z - a.Z);
    }

    /// <summary>
    /// Interpoliert die Höhe des Punktes im DGM und setzt clPkt.Z. nDreieck: Startdreieck der
    /// Suche, zurück das gefundene Dreieck. Außerhalb des DGM: false, Z bleibt unverändert.
    /// </summary>
    public bool InterpolPktHoehe(Point3D clPkt, ref int nDreieck)
    {
      int n = SucheDreieckFuerPkt(clPkt, nDreieck);
      if (n < 0)
        return false;
      nDreieck = n;
      clPkt.Z = HoeheImDreieck(m_clDreieck[n], clPkt.X, clPkt.Y);
      return true;
    }

    /// <summary>
    /// true, wenn der Punkt unterhalb der DGM-Oberfläche liegt; dZ = Höhe des DGM (NaN außerhalb).
    /// </summary>
    public bool PunktUnterhalbVomDGM(Point3D clPkt, out double dZ)
    {
      dZ = double.NaN;
      Point3D p = new Point3D(clPkt);
      int n = -1;
      if (!InterpolPktHoehe(p, ref n))
        return false;
      dZ = p.Z;
      return clPkt.Z < dZ;
    }

    /// <summary>
    /// Nächster DGM-Punkt (Lage) zu clPkt; seine Koordinaten kommen in clNearest.
    /// Rückgabe: Punktindex oder -1.
    /// </summary>
    public int GetNearestPoint(Point3D clPkt, Point3D clNearest)
    {
      int nBest = -1;
      double dBest = double.MaxValue;
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        double d = m_clPunkte[i].Koordinaten.Distance2D(clPkt);
        if (d < dBest) { dBest = d; nBest = i; }
      }
      if (nBest >= 0 && clNearest != null)
        clNearest.Set(m_clPunkte[nBest].Koordinaten);
      return nBest;
    }

    /// <summary>
    /// true, wenn der Punkt innerhalb oder auf dem Rand des DGM liegt.
    /// </summary>
    public bool IsPunktInOnDgmRand(Point3D clPkt)
    {
      if (m_clRand != null && m_clRand.Count > 2)
      {
        PolyLine3D clPoly = m_clRand.ToPolyLine(m_clPunkte);
        if (aldenorGeo.PunktInPolygon(clPkt, clPoly)) return true;
        for (int i = 0; i < clPoly.Count; i++)
          if (clPkt.PunktOnLine(clPoly[i], clPoly[(i + 1) % clPoly.Count], 1e-6)) return true;
        return false;
      }
      return SucheDreieckFuerPkt(clPkt, 0) >= 0;
    }

    /// <summary>
    /// Schnittpunkt der Strecke clPkt1-clPkt2 (3D) mit der DGM-Oberfläche, der clPkt1 am
    /// nächsten liegt.
    /// </summary>
    public bool Get_IntersectionPoint(Point3D clPkt1, Point3D clPkt2, out Point3D clSchnitt)
    {
      clSchnitt = null;
      // Parameter der Kantenschnitte entlang der Strecke; dazwischen ist die Differenz linear.
      List<double> alT = new List<double> { 0.0, 1.0 };
      double dx = clPkt2.X - clPkt1.X, dy = clPkt2.Y - clPkt1.Y;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        for (int i = 0; i < 3; i++)
        {
          Point3D a = m_clPunkte[an[i]].Koordinaten, b = m_clPunkte[an[(i + 1) % 3]].Koordinaten;
          double ex = b.X - a.X, ey = b.Y - a.Y;
          double den = dx * ey - dy * ex;
          if (den == 0.0) continue;
          double s = ((a.X - clPkt1.X) * ey - (a.Y - clPkt1.Y) * ex) / den;
          double u = ((a.X - clPkt1.X) * dy - (a.Y - clPkt1.Y) * dx) / den;
          if (s > 0.0 && s < 1.0 && u >= 0.0 && u <= 1.0) alT.Add(s);
        }
      }
      alT.Sort();
      double dAltT = double.NaN, dAltD = double.NaN;
      int nDreieck = -1;
      foreach (double s in alT)
      {
        Point3D p = new Point3D(clPkt1.X + s * dx, clPkt1.Y + s * dy, 0.0);
        double zs = clPkt1.Z + s * (clPkt2.Z - clPkt1.Z);
        if (!InterpolPktHoehe(p, ref nDreieck))
        {
          dAltT = double.NaN;
          continue;
        }
        double d = zs - p.Z;
        if (d == 0.0)
        {
          clSchnitt = new Point3D(p.X, p.Y, zs);
          return true;
        }
        if (!double.IsNaN(dAltT) && (d > 0.0) != (dAltD > 0.0))
        {
          double sx = dAltT + (s - dAltT) * dAltD / (dAltD - d);
          clSchnitt = new Point3D(clPkt1.X + sx * dx, clPkt1.Y + sx * dy, clPkt1.Z + sx * (clPkt2.Z - clPkt1.Z));
          return true;
        }
        dAltT = s;
        dAltD = d;
      }
      return false;
    }
    #endregion

    #region Bearbeiten des Netzes
    /// <summary>
    /// Schneidet das Netz am Polygon und löscht alle Dreiecke außerhalb des Polygons.
    /// </summary>
    public bool DelTriangsOutOfPolygon(PolyLine3D clPoly)
    {
      return DelTriangsPolygon(clPoly, false);
    }

    /// <summary>
    /// Schneidet das Netz am Polygon und löscht alle Dreiecke innerhalb des Polygons.
    /// </summary>
    public bool DelTriangsInPolygon(PolyLine3D clPoly)
    {
      return DelTriangsPolygon(clPoly, true);
    }

    private bool DelTriangsPolygon(PolyLine3D clPoly, bool bInnen)
    {
      if (clPoly == null || clPoly.Count < 3)
        return false;
      NetzAmPolygonSchneiden(clPoly);
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        if (aldenorGeo.PunktInPolygon(Schwerpunkt(t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3), clPoly) == bInnen)
          t.m_lIndPkt1 = -1;
      }
      KomprimiereDGM(true);
      if (m_clDreieck.Count == 0)
        return false;
      if (m_bMitAussenrand) RandSetzen();
      return true;
    }

    /// <summary>
    /// Schneidet das Netz am Polygon: die Polygonpunkte (Höhe aus dem DGM) und die Schnitte mit
    /// den Dreieckskanten kommen als Bruchkante hinzu, jedes geschnittene Dreieck wird in sich neu
    /// trianguliert. Die Oberfläche bleibt dabei unverändert.
    /// </summary>
    private void NetzAmPolygonSchneiden(PolyLine3D clPoly)
    {
      CL_aldenorProfilePoly clSpur = new CL_aldenorProfilePoly();
      int nDreieck = -1;
      for (int i = 0; i <= clPoly.Count; i++)
      {
        Point3D p = new Point3D(clPoly[i % clPoly.Count]);
        clSpur.Add(new aldenorPointCut3D(p, InterpolPktHoehe(p, ref nDreieck) ? p.Z : double.NaN, true));
      }
      SchnittspurErweitern(clSpur, false);
      // Polygonpunkte außerhalb des DGM entfallen
      PolyLine3D clSchnitt = new PolyLine3D();
      clSchnitt.AddRange(clSpur.FindAll(c => !double.IsNaN(c.m_dZinterpoliert)).ConvertAll(c => c.m_clPoint));
      CL_melbeVik_POLYGON clBrk = null;
      if (!ConvertToBrk(clSchnitt, ref clBrk, false))
        return;
      for (int n = 0, nAnz = m_clDreieck.Count; n < nAnz; n++)
      {
        CL_melbeVik_TRIANG t = m_clDreieck[n];
        if (t.m_lIndPkt1 < 0) continue;
        List<int> al = new List<int> { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
        foreach (int k in clBrk)
          if (!al.Contains(k) && PunktImDreieck(t, m_clPunkte[k].Koordinaten)) al.Add(k);
        if (al.Count == 3) continue;
        CL_melbeVik_Triangulator clTri = new CL_melbeVik_Triangulator(al.ConvertAll(k => m_clPunkte[k].Koordinaten.X), al.ConvertAll(k => m_clPunkte[k].Koordinaten.Y));
        clTri.Triangulate();
        for (int i = 0; i < clBrk.Count - 1; i++)
          if (al.Contains(clBrk[i]) && al.Contains(clBrk[i + 1]))
            clTri.InsertConstraint(al.IndexOf(clBrk[i]), al.IndexOf(clBrk[i + 1]));
        t.m_lIndPkt1 = -1;
        foreach (int[] d in clTri.Dreiecke())
          AddDreieck(al[d[0]], al[d[1]], al[d[2]]);
      }
    }

    /// <summary>
    /// Löscht die Dreiecke, die von der Strecke clPkt1-clPkt2 (Lage) geschnitten werden.
    /// </summary>
    public bool DeleteTrianglesByLine(Point3D clPkt1, Point3D clPkt2)
    {
      bool bGeloescht = false;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        if (PunktImDreieck(t, clPkt1) || PunktImDreieck(t, clPkt2) || StreckeSchneidetDreieck(t, clPkt1, clPkt2))
        {
          t.m_lIndPkt1 = -1;
          bGeloescht = true;
        }
      }
      if (bGeloescht)
        KomprimiereDGM(false);
      return bGeloescht;
    }

    private bool StreckeSchneidetDreieck(CL_melbeVik_TRIANG t, Point3D p, Point3D q)
    {
      int[] an = { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 };
      for (int i = 0; i < 3; i++)
      {
        Point3D a = m_clPunkte[an[i]].Koordinaten, b = m_clPunkte[an[(i + 1) % 3]].Koordinaten;
        double o1 = (q.X - p.X) * (a.Y - p.Y) - (q.Y - p.Y) * (a.X - p.X);
        double o2 = (q.X - p.X) * (b.Y - p.Y) - (q.Y - p.Y) * (b.X - p.X);
        double o3 = (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
        double o4 = (b.X - a.X) * (q.Y - a.Y) - (b.Y - a.Y) * (q.X - a.X);
        if (o1 * o2 < 0.0 && o3 * o4 < 0.0) return true;
      }
      return false;
    }

    /// <summary>
    /// Löscht das Dreieck nDreieck und führt Kanten und Rand nach.
    /// </summary>
    public void UpdateBrksAndDelTriang(int nDreieck)
    {
      if (nDreieck < 0 || nDreieck >= m_clDreieck.Count)
        return;
      m_clDreieck[nDreieck].m_lIndPkt1 = -1;
      KomprimiereDGM(false);
      if (m_clRand != null) RandSetzen();
    }

    /// <summary>
    /// true, wenn das Viereck aus der Kante nKante1-nKante2 und den Gegenpunkten konvex ist.
    /// </summary>
    public bool Dreieckspaar_konvex(int nKante1, int nKante2, int nGegen1, int nGegen2)
    {
      return Orient(nKante1, nKante2, nGegen1) * Orient(nKante1, nKante2, nGegen2) < 0.0
          && Orient(nGegen1, nGegen2, nKante1) * Orient(nGegen1, nGegen2, nKante2) < 0.0;
    }

    /// <summary>
    /// Tauscht die gemeinsame Kante zweier Dreiecke gegen die Diagonale zwischen den Gegenpunkten.
    /// </summary>
    public bool TauscheDreiecke(CL_melbeVik_TRIANG clDreieck1, CL_melbeVik_TRIANG clDreieck2,
                                int nKante1, int nKante2, int nGegen1, int nGegen2)
    {
      if (!Dreieckspaar_konvex(nKante1, nKante2, nGegen1, nGegen2))
        return false;
      SetzeDreieck(clDreieck1, nGegen1, nGegen2, nKante1);
      SetzeDreieck(clDreieck2, nGegen2, nGegen1, nKante2);
      KantenAufbauen();
      return true;
    }

    private void SetzeDreieck(CL_melbeVik_TRIANG t, int a, int b, int c)
    {
      t.m_lIndPkt1 = a;
      if (Orient(a, b, c) < 0.0) { t.m_lIndPkt2 = c; t.m_lIndPkt3 = b; }
      else { t.m_lIndPkt2 = b; t.m_lIndPkt3 = c; }
    }

    /// <summary>
    /// Fügt einen Punkt ins Dreieck nDreieck ein und teilt es in drei Dreiecke.
    /// </summary>
    public bool PunktInclTriangHinzufuegen(Point3D clPkt, int nDreieck, ref int nPunktIndex)
    {
      if (nDreieck < 0 || nDreieck >= m_clDreieck.Count)
        return false;
      CL_melbeVik_TRIANG t = m_clDreieck[nDreieck];
      if (t.m_lIndPkt1 < 0)
        return false;
      m_clPunkte.AddNewPunkt(clPkt, null, ref nPunktIndex);
      int a = t.m_lIndPkt1, b = t.m_lIndPkt2, c = t.m_lIndPkt3, p = nPunktIndex;
      SetzeDreieck(t, a, b, p);
      AddDreieck(b, c, p);
      AddDreieck(c, a, p);
      KantenAufbauen();
      return true;
    }

    /// <summary>
    /// Fügt einen Punkt außerhalb des Netzes an und verbindet ihn mit allen von ihm aus
    /// sichtbaren Randkanten.
    /// </summary>
    public bool AddPunktAusserhalbVomRand(Point3D clPkt, double dEpsilon)
    {
      Dictionary<int, int> dicRand = RandKanten();
      int nIndex = -1;
      m_clPunkte.AddNewPunkt(clPkt, null, ref nIndex);
      bool bNeu = false;
      foreach (KeyValuePair<int, int> kv in dicRand)
      {
        if (Orient(kv.Key, kv.Value, nIndex) < -Math.Abs(dEpsilon))
        {
          m_clDreieck.Add(new CL_melbeVik_TRIANG(kv.Value, kv.Key, nIndex));
          bNeu = true;
        }
      }
      if (!bNeu)
      {
        m_clPunkte.m_alPunkte.RemoveAt(nIndex);
        return false;
      }
      KantenAufbauen();
      return true;
    }

    /// <summary>
    /// Übernimmt den Teil des DGM im Rechteck clMin..clMax (Lage) in clSub.
    /// </summary>
    public bool iCreateSubNet(CL_melbeVik clSub, Point3D clMin, Point3D clMax)
    {
      clSub.BaseCopy(this);
      PolyLine3D clRechteck = new PolyLine3D();
      clRechteck.Add(new Point3D(clMin.X, clMin.Y, 0.0));
      clRechteck.Add(new Point3D(clMax.X, clMin.Y, 0.0));
      clRechteck.Add(new Point3D(clMax.X, clMax.Y, 0.0));
      clRechteck.Add(new Point3D(clMin.X, clMax.Y, 0.0));
      return clSub.DelTriangsOutOfPolygon(clRechteck);
    }
    #endregion

    #region Flächen und Volumen
    /// <summary>
    /// Grundfläche (Lage) und Oberfläche (3D) aller Dreiecke.
    /// </summary>
    public void Flaechen(out double dGrundflaeche, out double dOberflaeche)
    {
      dGrundflaeche = 0.0;
      dOberflaeche = 0.0;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        Point3D a = m_clPunkte[t.m_lIndPkt1].Koordinaten, b = m_clPunkte[t.m_lIndPkt2].Koordinaten, c = m_clPunkte[t.m_lIndPkt3].Koordinaten;
        dGrundflaeche += Math.Abs((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y)) / 2.0;
        Point3D u = new Point3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
        Point3D v = new Point3D(c.X - a.X, c.Y - a.Y, c.Z - a.Z);
        dOberflaeche += u.Kreuzprodukt(v).Length3D() / 2.0;
      }
    }

    /// <summary>
    /// Volumen zwischen DGM und der Bezugshöhe dRefHoehe (oberhalb positiv, unterhalb negativ).
    /// </summary>
    public double Volumen(double dRefHoehe)
    {
      double dVolumen = 0.0;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        Point3D a = m_clPunkte[t.m_lIndPkt1].Koordinaten, b = m_clPunkte[t.m_lIndPkt2].Koordinaten, c = m_clPunkte[t.m_lIndPkt3].Koordinaten;
        double dFlaeche = Math.Abs((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y)) / 2.0;
        dVolumen += dFlaeche * ((a.Z + b.Z + c.Z) / 3.0 - dRefHoehe);
      }
      return dVolumen;
    }
    #endregion
  }
}
