using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Dreieck des DGM über drei Punktindizes (gegen den Uhrzeigersinn).
  /// Ein erster Index kleiner 0 kennzeichnet ein gelöschtes Dreieck.
  /// </summary>
  public class CL_melbeVik_TRIANG
  {
    public int m_lIndPkt1 = -1;
    public int m_lIndPkt2 = -1;
    public int m_lIndPkt3 = -1;

    public CL_melbeVik_TRIANG()
    {
    }

    public CL_melbeVik_TRIANG(int nPkt1, int nPkt2, int nPkt3)
    {
      m_lIndPkt1 = nPkt1;
      m_lIndPkt2 = nPkt2;
      m_lIndPkt3 = nPkt3;
    }

    /// <summary>
    /// Volumen zwischen den beiden Horizonten eines DG3-Dreiecks (Höhe Z = Horizont 1,
    /// Attribut = Horizont 2). dVolumen1/dVolumen2 erhalten die Volumina der Horizonte 1 und 2
    /// bis zur Bezugshöhe dRefHoehe, dVolumen3 die Grundfläche. Rückgabe: Volumen Horizont 2
    /// minus Horizont 1 (positiv = Auftrag, negativ = Abtrag).
    /// </summary>
    public double DeltaVolumen_DG3(CL_melbeVik_Punkte clPunkte, double dRefHoehe, ref double dVolumen1, ref double dVolumen2, ref double dVolumen3)
    {
      Point3D p1 = clPunkte[m_lIndPkt1].Koordinaten;
      Point3D p2 = clPunkte[m_lIndPkt2].Koordinaten;
      Point3D p3 = clPunkte[m_lIndPkt3].Koordinaten;

      double dFlaeche = System.Math.Abs(((p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y)) / 2.0);
      double dZ1 = (p1.Z + p2.Z + p3.Z) / 3.0;
      double dZ2 = (clPunkte[m_lIndPkt1].Attribut + clPunkte[m_lIndPkt2].Attribut + clPunkte[m_lIndPkt3].Attribut) / 3.0;

      dVolumen1 = (dRefHoehe - dZ1) * dFlaeche;
      dVolumen2 = (dRefHoehe - dZ2) * dFlaeche;
      dVolumen3 = dFlaeche;
      return dVolumen1 - dVolumen2;
    }
  }
}
