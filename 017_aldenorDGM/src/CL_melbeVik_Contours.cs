using System;
using System.Collections.Generic;
using System.Drawing;
using aldenor.GEO.aldenorTools;

namespace aldenor.DGM
{
  /// <summary>
  /// Farbe einer Höhenlinie mit dem Farbindex der Zeichnung.
  /// </summary>
  public class CL_melbeVik_Color : CL_aldenorColor
  {
    public short ColorIndex = -1;

    public CL_melbeVik_Color()
    {
    }

    public CL_melbeVik_Color(Color clColor)
      : base(clColor)
    {
    }
  }

  /// <summary>
  /// Darstellung einer Höhenlinie; Step ist die Höhe der Linie, Step2 der Abstand der
  /// Zwischenlinien bis zur nächsten.
  /// </summary>
  public class CL_melbeVik_ContourStyle
  {
    public double Step = 0.0;
    public double Step2 = 0.0;
    public CL_melbeVik_Color Color = new CL_melbeVik_Color(System.Drawing.Color.Black);
    public string FullLayer = string.Empty;
    public string LayerExtension = string.Empty;
    public bool DelLayer = true;
    public double LineWidth = 0.0;
    public bool WithText = false;
    public double TextHeight = 1.0;
    public int CountDezimal = 2;
    public double DistanceText = 100.0;
    public bool DoSpline = false;
    public double StepSpline = 0.0;
    public double SplineGewicht = 0.5;
    /// <summary>
    /// Die Linie wird auf ihrer Höhe gezeichnet (sonst auf Höhe 0).
    /// </summary>
    public bool Add_Z = true;

    public CL_melbeVik_ContourStyle()
    {
    }

    public CL_melbeVik_ContourStyle(double dHoehe, Color clColor, string csLayer, double dLineWidth)
    {
      Step = dHoehe;
      Color = new CL_melbeVik_Color(clColor);
      FullLayer = csLayer;
      LineWidth = dLineWidth;
    }
  }

  /// <summary>
  /// Höhenlinien-Definition: Liste der Stile und Bereich Min..Max mit Schrittweite.
  /// </summary>
  public class CL_melbeVik_Contours : List<CL_melbeVik_ContourStyle>
  {
    public E_ContourDefType ContourDefinitionType = E_ContourDefType.MinMaxStep;
    public double MinContour = 0.0;
    public double MaxContour = 0.0;
    public double Step = 1.0;
    public string LayerPraefix = "ISO_";
    public bool UseStdLayerPraefix = true;

    /// <summary>
    /// Stil für die Höhe dZ: der Stil mit genau dieser Höhe, sonst der nächst tiefere.
    /// </summary>
    public CL_melbeVik_ContourStyle GetStyle(double dZ)
    {
      CL_melbeVik_ContourStyle clBest = null;
      foreach (CL_melbeVik_ContourStyle cl in this)
      {
        if (Math.Abs(cl.Step - dZ) < 1e-6) return cl;
        if (cl.Step <= dZ && (clBest == null || cl.Step > clBest.Step)) clBest = cl;
      }
      return clBest ?? (Count > 0 ? this[0] : null);
    }
  }
}
