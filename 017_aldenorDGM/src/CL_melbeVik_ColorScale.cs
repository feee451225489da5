using System.Collections.Generic;
using System.Drawing;

namespace aldenor.DGM
{
  /// <summary>
  /// Eintrag einer Farbskala: ab dem Wert Value (bzw. unterhalb, wenn nicht
  /// IsGreaterEqualItem) gilt die Farbe Color.
  /// </summary>
  public class CL_melbeVik_ColorScaleItem
  {
    public double Value = 0.0;
    public CL_melbeVik_Color Color = new CL_melbeVik_Color(System.Drawing.Color.Gray);
    public bool IsGreaterEqualItem = true;
  }

  /// <summary>
  /// Farbskala (nach Werten aufsteigend).
  /// </summary>
  public class CL_melbeVik_ColorScale : List<CL_melbeVik_ColorScaleItem>
  {
    private CL_melbeVik_ColorScaleItem Eintrag(double dWert)
    {
      CL_melbeVik_ColorScaleItem clBest = Count > 0 ? this[0] : null;
      foreach (CL_melbeVik_ColorScaleItem cl in this)
        if (dWert >= cl.Value) clBest = cl;
      return clBest;
    }

    public Color GetColor(double dWert)
    {
      CL_melbeVik_ColorScaleItem cl = Eintrag(dWert);
      return cl == null ? System.Drawing.Color.Gray : cl.Color.SysColor;
    }

    public int GetColorIndex(double dWert)
    {
      CL_melbeVik_ColorScaleItem cl = Eintrag(dWert);
      return cl == null ? 7 : cl.Color.ColorIndex;
    }
  }

  /// <summary>
  /// Die Farbskalen der Applikation; ColorScaleToUse ist die verwendete.
  /// </summary>
  public class CL_melbeVik_ColorScaleContainer : List<CL_melbeVik_ColorScale>
  {
    public int m_nIndexToUse = 0;

    public CL_melbeVik_ColorScaleContainer()
    {
      Add(new CL_melbeVik_ColorScale());
    }

    public CL_melbeVik_ColorScale ColorScaleToUse
    {
      get
      {
        return this[m_nIndexToUse >= 0 && m_nIndexToUse < Count ? m_nIndexToUse : 0];
      }
    }

    public Color GetColor(double dWert)
    {
      return ColorScaleToUse.GetColor(dWert);
    }

    public int GetColorIndex(double dWert)
    {
      return ColorScaleToUse.GetColorIndex(dWert);
    }
  }
}
