using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Polygon des DGM (Rand, Bruchkante, Innenrand) als Folge von Punktindizes.
  /// </summary>
  public class CL_melbeVik_POLYGON : List<int>
  {
    public E_melbeVik_Poly m_eTyp = E_melbeVik_Poly.eNotDefined;
    public Point3D m_clMin = new Point3D();
    public Point3D m_clMax = new Point3D();

    public CL_melbeVik_POLYGON()
    {
    }

    /// <summary>
    /// Übernimmt die Punkte der Polylinie in die Punktliste (vorhandene Punkte innerhalb
    /// dEpsilon werden wiederverwendet) und speichert ihre Indizes.
    /// </summary>
    public CL_melbeVik_POLYGON(PolyLine3D clPoly, E_melbeVik_Poly eTyp, CL_melbeVik_Punkte clPunkte, double dEpsilon)
    {
      m_eTyp = eTyp;
      if (clPoly == null)
        return;
      int nCount = clPoly.Count;
      // Ein ausdrücklich wiederholter Startpunkt wird erst am Ende (unten) wieder angefügt.
      if (nCount > 1 && clPoly[0].IDENT_2D(clPoly[nCount - 1]))
        nCount--;
      for (int i = 0; i < nCount; i++)
      {
        int nIndex = -1;
        if (!clPunkte.PunktExistiert(clPoly[i], dEpsilon, ref nIndex))
          clPunkte.AddNewPunkt(clPoly[i], null, ref nIndex);
        if (Count > 0 && this[Count - 1] == nIndex)
          continue;
        Add(nIndex);
      }
      // Ein geschlossener Zug (Rand, Innenrand, geschlossene Polylinie) führt den Startpunkt am
      // Ende noch einmal.
      if ((Closed || clPoly.Closed || nCount < clPoly.Count) && Count > 2 && this[0] != this[Count - 1])
        Add(this[0]);
      Extremwerte(clPunkte);
    }

    public E_melbeVik_Poly PolyType
    {
      get { return m_eTyp; }
      set { m_eTyp = value; }
    }

    /// <summary>
    /// Rand und Innenränder sind immer geschlossen, Bruchkanten offen.
    /// </summary>
    public bool Closed
    {
      get { return m_eTyp == E_melbeVik_Poly.eRandpolygon || m_eTyp == E_melbeVik_Poly.eLochpolygon; }
    }

    /// <summary>
    /// Ermittelt die Extremwerte (m_clMin, m_clMax) des Polygons.
    /// </summary>
    public void Extremwerte(CL_melbeVik_Punkte clPunkte)
    {
      if (Count == 0)
        return;
      PolyLine3D clPoly = ToPolyLine(clPunkte);
      m_clMin = clPoly.MinBoundingPoint;
      m_clMax = clPoly.MaxBoundingPoint;
    }

    /// <summary>
    /// Liefert die Koordinaten des Polygons als Polylinie.
    /// </summary>
    internal PolyLine3D ToPolyLine(CL_melbeVik_Punkte clPunkte)
    {
      PolyLine3D clPoly = new PolyLine3D();
      foreach (int n in this)
        clPoly.Add(new Point3D(clPunkte[n].Koordinaten));
      return clPoly;
    }
  }
}
