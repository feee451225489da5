using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Parameter der Massenberechnung (Raster, Ausgaben).
  /// </summary>
  public class CL_melbeVik_Parameter_Massen
  {
    public bool m_bMitRaster = false;
    public bool m_bDrawRaster = true;
    public bool m_bDrawAufAbtrag = true;
    public bool m_bCreateDG3 = false;
    public bool m_bCreateREB22 = false;
    public double m_dTextHoehe = 1.0;
    public aldenorGridNet m_clGridNet = new aldenorGridNet();

    public CL_melbeVik_Parameter_Massen Clone()
    {
      CL_melbeVik_Parameter_Massen cl = (CL_melbeVik_Parameter_Massen)MemberwiseClone();
      cl.m_clGridNet = m_clGridNet.Clone();
      return cl;
    }

    /// <summary>
    /// Raster über die gemeinsame Ausdehnung beider DGM, etwa 10 x 10 Zellen.
    /// </summary>
    public void DefineDefaultGrid(CL_melbeVik clDgm1, CL_melbeVik clDgm2)
    {
      double dMinX = System.Math.Max(clDgm1.R_min, clDgm2.R_min), dMinY = System.Math.Max(clDgm1.H_min, clDgm2.H_min);
      double dMaxX = System.Math.Min(clDgm1.R_max, clDgm2.R_max), dMaxY = System.Math.Min(clDgm1.H_max, clDgm2.H_max);
      double dStep = System.Math.Max(System.Math.Max(dMaxX - dMinX, dMaxY - dMinY) / 10.0, 0.001);
      Raster(dMinX, dMinY, dMaxX, dMaxY, dStep, dStep);
    }

    /// <summary>
    /// Raster über die Ausdehnung des DGM mit der Zellbreite dStepRX und -höhe dStepHY.
    /// </summary>
    public void DefineDefaultGrid(CL_melbeVik clDgm, double dStepRX, double dStepHY)
    {
      Raster(clDgm.R_min, clDgm.H_min, clDgm.R_max, clDgm.H_max, dStepRX, dStepHY);
    }

    private void Raster(double dMinX, double dMinY, double dMaxX, double dMaxY, double dStepRX, double dStepHY)
    {
      m_clGridNet = new aldenorGridNet();
      m_clGridNet.Rotation = 0.0;
      m_clGridNet.Step_RX = dStepRX;
      m_clGridNet.Step_HY = dStepHY;
      m_clGridNet.Set_PointUL(dMinX, dMinY, 0.0);
      m_clGridNet.Set_PointOR(dMaxX, dMaxY, 0.0);
      m_clGridNet.ElementeErmitteln();
    }
  }

  /// <summary>
  /// Auftrag und Abtrag je Rasterzelle der Massenberechnung.
  /// </summary>
  public class CL_melbeVik_AufAbtragRaster
  {
    internal double[,] m_adAuftrag;
    internal double[,] m_adAbtrag;

    public CL_melbeVik_AufAbtragRaster(int nCountRX, int nCountHY)
    {
      m_adAuftrag = new double[System.Math.Max(nCountRX, 0), System.Math.Max(nCountHY, 0)];
      m_adAbtrag = new double[System.Math.Max(nCountRX, 0), System.Math.Max(nCountHY, 0)];
    }

    public double Auftrag(int nRX, int nHY)
    {
      return m_adAuftrag[nRX, nHY];
    }

    public double Abtrag(int nRX, int nHY)
    {
      return m_adAbtrag[nRX, nHY];
    }
  }
}
