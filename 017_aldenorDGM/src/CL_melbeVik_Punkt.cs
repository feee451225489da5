using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Ein Punkt des DGM mit Punktnummer, Attribut (z.B. zweite Höhe im DG3) und den Kanten
  /// zu seinen Nachbarpunkten im Dreiecksnetz.
  /// </summary>
  public class CL_melbeVik_Punkt
  {
    public Point3D m_clKoordinaten = new Point3D();
    public string m_csPunktNr = string.Empty;
    public double m_dAttribut = 0.0;
    public bool m_bBeruecksichtigen = true;
    internal List<int> m_alKanten = new List<int>();

    public CL_melbeVik_Punkt()
    {
    }

    public CL_melbeVik_Punkt(Point3D clPkt, string csPunktNr)
    {
      m_clKoordinaten = new Point3D(clPkt);
      m_csPunktNr = csPunktNr ?? string.Empty;
    }

    public Point3D Koordinaten
    {
      get { return m_clKoordinaten; }
      set { m_clKoordinaten = value; }
    }

    public double Attribut
    {
      get { return m_dAttribut; }
      set { m_dAttribut = value; }
    }

    public string PunktNr
    {
      get { return m_csPunktNr; }
      set { m_csPunktNr = value; }
    }

    public bool Beruecksichtigen
    {
      get { return m_bBeruecksichtigen; }
      set { m_bBeruecksichtigen = value; }
    }

    /// <summary>
    /// Anzahl der Dreieckskanten, die von diesem Punkt ausgehen.
    /// </summary>
    public int AnzKanten
    {
      get { return m_alKanten.Count; }
    }

    /// <summary>
    /// Index des Endpunktes der Kante i.
    /// </summary>
    public int IndexPunkt2(int i)
    {
      return m_alKanten[i];
    }
  }
}
