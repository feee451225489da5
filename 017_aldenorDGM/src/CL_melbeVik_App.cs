using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace aldenor.DGM
{
  /// <summary>
  /// Einstellungen der DGM-Applikation (Darstellung, Layer, Pfade, Höhenlinien, Farbskalen).
  /// </summary>
  public class CL_melbeVik_App
  {
    /// <summary>
    /// Voreinstellungen.
    /// </summary>
    public static class Defaults
    {
      public static int EditColor = 1;
      public static string PointSymbol = "DGMPKT";
      public static bool DrawIsoTextNorm = false;
      public static double IsoDiffWinkel = 10.0;
    }

    public static string HelpFile = "melbeVik.chm";

    public melbeVik_App_Msg_Delegate m_AppMsgFkt = null;
    public CultureInfo m_IO_CultureInfo = CultureInfo.InvariantCulture;
    public string m_csAktCmdName = string.Empty;
    public bool m_bALDENOR_DEBUG = false;

    // Darstellung
    public bool m_bShowNetz = true;
    public bool m_bShowAsPolyFace = true;
    public bool m_bShowMitBrk = false;
    public bool m_bShowMitRnd = false;
    public bool m_bShowMitPunkten = false;
    public bool m_bShowMitFarbe = false;
    public bool m_bShowDeltaAttribut = false;
    public int m_nDgmColorIndex = 4;
    public byte m_sDgmAlphaBlending = 255;
    public string m_csPktSymbol = Defaults.PointSymbol;
    public double m_dPktMasstab = 1.0;
    public string m_csDGMMatchPS = string.Empty;

    // Löschen beim Neuzeichnen
    public bool m_bDelLayerNetz = true;
    public bool m_bDelLayerBrk = true;
    public bool m_bDelLayerRnd = true;
    public bool m_bDelLayerPkt = true;
    public eDgmDelLayerItems m_eDelLayerItems = eDgmDelLayerItems.ONLY_DGM;

    /// <summary>
    /// Fangradius für identische Punkte.
    /// </summary>
    public double m_dPktFangRadius = 0.001;

    // Layerpräfixe
    public string PraefixLayerDGM = "DGM_";
    public string PraefixLayerBRK = "BRK_";
    public string PraefixLayerRND = "RND_";
    public string PraefixLayerPKT = "PKT_";
    public string PraefixLayerRAS = "RAS_";
    public string PraefixLayerMAS = "MAS_";
    public string PraefixLayerISO = "ISO_";
    public string PraefixLayerPRF = "PRF_";
    public string PraefixLayerPS = "PS_";
    public string PraefixLayerPN = "PN_";
    public string PraefixLayerPL = "PL_";
    public string PraefixLayerPH = "PH_";
    public string PraefixLayerDLINE = "DLINE_";

    public CL_melbeVik_Contours Contours = new CL_melbeVik_Contours();
    public CL_melbeVik_ColorScaleContainer ColorScales = new CL_melbeVik_ColorScaleContainer();
    public CL_melbeVik_Enviroment Enviroment = new CL_melbeVik_Enviroment();

    private string m_csAppName = "melbeVik";
    private string m_csAppPath = AppDomain.CurrentDomain.BaseDirectory;
    private string m_csUserIniPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "melbeVik");
    private string m_csDefaultDataPath = string.Empty;

    // gesicherte Darstellungsparameter
    private bool[] m_abSavedPlot = null;

    public string AppName { get { return m_csAppName; } set { m_csAppName = value; } }
    public string AppPath { get { return m_csAppPath; } }
    public string AppFileName { get { return Path.Combine(m_csAppPath, m_csAppName); } set { m_csAppPath = Path.GetDirectoryName(value); } }
    public string UserIniPath { get { return m_csUserIniPath; } set { m_csUserIniPath = value; } }
    public string UserIniAppFileName { get { return Path.Combine(m_csUserIniPath, m_csAppName + ".ini"); } }

    public string DefaultDataPath
    {
      get { return m_csDefaultDataPath; }
      set { m_csDefaultDataPath = value; }
    }

    /// <summary>
    /// Kultur für Ein- und Ausgabe von Zahlen in Dateien (z.B. "en-US").
    /// </summary>
    public string IO_Culture
    {
      get { return m_IO_CultureInfo.Name; }
      set { m_IO_CultureInfo = new CultureInfo(value); }
    }

    public string FileNameAtUserIniPath(string csFileName)
    {
      return Path.Combine(m_csUserIniPath, Path.GetFileName(csFileName));
    }

    /// <summary>
    /// Merkt das Verzeichnis der Datei als Datenpfad.
    /// </summary>
    public void SetDefaultPath(string csFileName)
    {
      if (!string.IsNullOrEmpty(csFileName))
        m_csDefaultDataPath = Path.GetDirectoryName(csFileName);
    }

    /// <summary>
    /// Verzeichnisse, in denen ein Punktsymbol gesucht wird.
    /// </summary>
    public List<string> ListOfSymbolSearchFolders(string csSymbol)
    {
      List<string> al = new List<string>();
      if (!string.IsNullOrEmpty(csSymbol) && Path.IsPathRooted(csSymbol))
        al.Add(Path.GetDirectoryName(csSymbol));
      if (!string.IsNullOrEmpty(m_csDefaultDataPath)) al.Add(m_csDefaultDataPath);
      al.Add(m_csUserIniPath);
      al.Add(m_csAppPath);
      return al;
    }

    /// <summary>
    /// Legt das Verzeichnis der Benutzereinstellungen an.
    /// </summary>
    public void SetRegistry_IniPath()
    {
      try { Directory.CreateDirectory(m_csUserIniPath); }
      catch { }
    }

    /// <summary>
    /// Liest den zuletzt benutzten Datenpfad aus der Benutzereinstellung.
    /// </summary>
    public void Load_Ini_LastUsed()
    {
      try
      {
        if (File.Exists(UserIniAppFileName))
          foreach (string csZeile in File.ReadAllLines(UserIniAppFileName))
            if (csZeile.StartsWith("DefaultDataPath="))
              m_csDefaultDataPath = csZeile.Substring("DefaultDataPath=".Length);
      }
      catch { }
    }

    public void SaveCurrentPlotParameter()
    {
      m_abSavedPlot = new bool[] { m_bShowNetz, m_bShowAsPolyFace, m_bShowMitBrk, m_bShowMitRnd, m_bShowMitPunkten, m_bShowMitFarbe, m_bShowDeltaAttribut };
    }

    public void RestoreSavedPlotParameter()
    {
      if (m_abSavedPlot == null)
        return;
      m_bShowNetz = m_abSavedPlot[0];
      m_bShowAsPolyFace = m_abSavedPlot[1];
      m_bShowMitBrk = m_abSavedPlot[2];
      m_bShowMitRnd = m_abSavedPlot[3];
      m_bShowMitPunkten = m_abSavedPlot[4];
      m_bShowMitFarbe = m_abSavedPlot[5];
      m_bShowDeltaAttribut = m_abSavedPlot[6];
    }
  }
}
