using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Punktsymbol einer Symboltabelle: Blockname, Layer, Ausdehnung und Textpositionen
  /// (Punktnummer, Attribut; -1/-2 = Blockattribut, &gt; 0 = Textposition).
  /// </summary>
  public class CL_melbeVik_PointSymbol
  {
    public string KzSymbol = string.Empty;
    public string InternalSymbolName = string.Empty;
    public string Layer = string.Empty;
    public double Xminus = 0.5;
    public double Xplus = 0.5;
    public double Yminus = 0.5;
    public double Yplus = 0.5;
    public int PositionPointNo = 0;
    public int PositionAttribute = 0;
  }

  /// <summary>
  /// Symboltabelle (.syt: je Zeile Kennzeichen;Blockname;Layer;X-;X+;Y-;Y+;PosNr;PosAttr).
  /// </summary>
  public class CL_melbeVik_PointSymbolContainer : List<CL_melbeVik_PointSymbol>
  {
    public int IndexOfSymbol(string csKzSymbol)
    {
      return FindIndex(s => string.Equals(s.KzSymbol, csKzSymbol, StringComparison.OrdinalIgnoreCase));
    }

    public bool LoadFromSytFile(string csFileName)
    {
      Clear();
      if (string.IsNullOrEmpty(csFileName) || !File.Exists(csFileName))
        return false;
      CultureInfo ci = CultureInfo.InvariantCulture;
      foreach (string csZeile in File.ReadAllLines(csFileName))
      {
        string[] asF = csZeile.Split(';');
        if (asF.Length < 9 || csZeile.StartsWith("#")) continue;
        CL_melbeVik_PointSymbol cl = new CL_melbeVik_PointSymbol();
        cl.KzSymbol = asF[0].Trim();
        cl.InternalSymbolName = asF[1].Trim();
        cl.Layer = asF[2].Trim();
        double.TryParse(asF[3], NumberStyles.Float, ci, out cl.Xminus);
        double.TryParse(asF[4], NumberStyles.Float, ci, out cl.Xplus);
        double.TryParse(asF[5], NumberStyles.Float, ci, out cl.Yminus);
        double.TryParse(asF[6], NumberStyles.Float, ci, out cl.Yplus);
        int.TryParse(asF[7], out cl.PositionPointNo);
        int.TryParse(asF[8], out cl.PositionAttribute);
        Add(cl);
      }
      return true;
    }
  }

  /// <summary>
  /// Format einer Koordinatendatei für den Import (Spalten, Trennzeichen, Symbole, Polylinien).
  /// </summary>
  public class CL_melbeVik_FileFormat
  {
    public string InputFileName = string.Empty;
    public bool UseDefaultFormat = true;
    public int CountHeaderLines = 0;
    public bool WithFormFeed = false;
    public char Separator = ' ';
    // Spalten (1-basiert, 0 = nicht vorhanden)
    public int ColumnPointNo = 1;
    public int ColumnX = 2;
    public int ColumnY = 3;
    public int ColumnZ = 4;
    public int ColumnSymbol = 0;
    public int ColumnPolyEnd = 0;
    public double Z_ValueUndef = -9999.0;
    public int DezimalPlaces = 3;
    public bool TransformPolarKoordinaten = false;
    public double MittlMeridian = 9.0;
    public bool ShowSymbols = false;
    public string SymbolTableFileName = string.Empty;
    public CL_melbeVik_PointSymbolContainer SymbolTable = new CL_melbeVik_PointSymbolContainer();
    public string StdKzSymbol = string.Empty;
    public double Massstab = 1.0;
    public double TextHeight = 1.0;
    public string Layer = string.Empty;
    public bool CreatePolyline = false;
    public bool UseKzPolyEnd = false;
    public string PatternPolyEnd = string.Empty;
    public bool KzPolyEndWithKoordinates = false;

    /// <summary>
    /// Zerlegt eine Zeile in Punkt (Nummer, Koordinaten), Symbolkennzeichen und
    /// Polylinien-Endkennzeichen.
    /// </summary>
    public bool ScanLine(string csZeile, ref aldenorPointAttr clPktAttr, ref string csSymbol, ref string csKzPolyEnde)
    {
      if (string.IsNullOrEmpty(csZeile))
        return false;
      string[] asF = Separator == ' '
        ? csZeile.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
        : csZeile.Split(Separator);
      CultureInfo ci = CultureInfo.InvariantCulture;
      double x, y, z = 0.0;
      if (!Spalte(asF, ColumnX, out x, ci) || !Spalte(asF, ColumnY, out y, ci))
        return false;
      if (ColumnZ > 0 && !Spalte(asF, ColumnZ, out z, ci))
        return false;
      if (clPktAttr == null) clPktAttr = new aldenorPointAttr();
      clPktAttr.m_clPoint = new Point3D(x, y, z);
      clPktAttr.m_csPunktnr = ColumnPointNo > 0 && ColumnPointNo <= asF.Length ? asF[ColumnPointNo - 1].Trim() : null;
      csSymbol = ColumnSymbol > 0 && ColumnSymbol <= asF.Length ? asF[ColumnSymbol - 1].Trim() : string.Empty;
      csKzPolyEnde = ColumnPolyEnd > 0 && ColumnPolyEnd <= asF.Length ? asF[ColumnPolyEnd - 1].Trim() : string.Empty;
      return true;
    }

    private static bool Spalte(string[] asF, int nSpalte, out double d, CultureInfo ci)
    {
      d = 0.0;
      return nSpalte > 0 && nSpalte <= asF.Length && double.TryParse(asF[nSpalte - 1].Trim(), NumberStyles.Float, ci, out d);
    }

    /// <summary>
    /// Prüft, ob die Symboltabelle vorhanden ist (sonst auch im Verzeichnis der Benutzereinstellungen).
    /// </summary>
    public bool CheckSymbolFile(CL_melbeVik_App clApp, bool bMeldung, bool bSuchen)
    {
      if (string.IsNullOrEmpty(SymbolTableFileName))
        return false;
      if (File.Exists(SymbolTableFileName))
        return true;
      if (bSuchen && clApp != null)
      {
        string csDatei = clApp.FileNameAtUserIniPath(SymbolTableFileName);
        if (File.Exists(csDatei)) { SymbolTableFileName = csDatei; return true; }
      }
      return false;
    }
  }

  /// <summary>
  /// Parameter der Interpolation einer Polylinie im DGM.
  /// </summary>
  public class CL_melbeVik_Parameter_InterPolPoly
  {
    public double m_dStep = 1.0;
    public double m_dScale = 1.0;
    public double m_dZundef = -9999.0;
    public bool m_bDeleteOrgPoly = false;
    public eExtendProfilePoly m_eExtendPoints = eExtendProfilePoly.None;
    public eInterpolieren m_eInterpolieren = eInterpolieren.Gelaende;
  }

  /// <summary>
  /// Parameter der Profildarstellung.
  /// </summary>
  public class CL_melbeVik_Parameter_Profil
  {
    public bool m_bAchseGepickt = false;
    public bool m_bCreateAxes = true;
    public bool m_bMitPunktnr = false;
    public bool m_bPunktnrOben = true;
    public string m_csBasisPktNr = string.Empty;
    public string m_csBasisWert = string.Empty;
    public string m_csLayer = string.Empty;
    public double m_dLineWidth = 0.0;
    public double m_dMinValue_Y = 0.0;
    public double m_dMaxValue_Y = 0.0;
    public double m_dMinDataValue_Y = 0.0;
    public double m_dMaxDataValue_Y = 0.0;
    public double m_dScale_Y = 1.0;
    public double m_dTicks_X = 10.0;
    public double m_dTicks_Y = 1.0;
    public double m_dTxtHeight = 1.0;
    public int m_nAnzHorizonte = 1;
    public int m_nDezimal = 2;
    public int m_nLineColor = 7;
    public int m_nStepPunktnr = 1;
    public int m_nStil = 1;
    public aldenor.Achse.aldenorDiagramm m_clDiagramm = new aldenor.Achse.aldenorDiagramm(aldenor.Achse.eAchsTyp.Value, aldenor.Achse.eAchsTyp.Value);

    public CL_melbeVik_Parameter_Profil Clone()
    {
      return (CL_melbeVik_Parameter_Profil)MemberwiseClone();
    }
  }
}
