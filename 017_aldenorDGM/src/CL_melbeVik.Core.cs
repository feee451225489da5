using System;
using System.Collections.Generic;
using System.IO;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Klasse verwaltet ein DGM (Digitales Gelaendemodell): Punkte, Dreiecke, Rand und Bruchkanten.
  /// </summary>
  public partial class CL_melbeVik
  {
    /// <summary>
    /// Kennung im Kopf der DGM-Dateien (.dg1, .dg3); die Version steht an Position 11.
    /// </summary>
    public const string DgmDGXversion = "DGX";
    internal const string m_csDgmHeader = "G-melbeVik-006-DGX";

    #region Felder
    protected CL_melbeVik_App m_clApp = null;
    internal CL_melbeVik_Punkte m_clPunkte = new CL_melbeVik_Punkte();
    internal List<CL_melbeVik_TRIANG> m_clDreieck = new List<CL_melbeVik_TRIANG>();
    internal List<CL_melbeVik_POLYGON> m_clBrks = new List<CL_melbeVik_POLYGON>();
    internal CL_melbeVik_POLYGON m_clRand = null;
    internal StreamWriter m_ErrorDatei = null;
    private List<Line3D> m_clContourLines = new List<Line3D>();
    private string m_csFileBase = string.Empty;
    private DGM_ErrorLevel m_eErrorLevel = DGM_ErrorLevel.None;
    private bool m_bDG3 = false;

    private bool m_bMitBruchkanten = false;
    private bool m_bMitAussenrand = false;
    private bool m_bMitInnenrand = false;
    private bool m_bMitAttributen = false;
    private bool m_bMitDatencheck = true;
    private bool m_bImBksTrianguliert = false;
    // Anzahl der Punkte aus der Punktdatei (LoadData); Polygonpunkte dahinter fehlen in ihr.
    private int m_nAnzPktDatei = int.MaxValue;

    // dynamisches, inkrementelles DGM (Raster)
    protected aldenorGridNetExtended m_dDynDGM_Grid = null;
    protected List<Point3D> m_vclDynDGM_Pkt_Li = null;
    protected List<Point3D> m_vclDynDGM_Pkt_Mi = null;
    protected List<Point3D> m_vclDynDGM_Pkt_Re = null;
    protected int m_nDynDGM_Start = -1;
    protected int m_nDynDGM_End = -1;
    protected int m_nDynDGM_Status = -1;
    protected int m_nDynDGM_CountPoints = 0;
    protected double m_dDynDGM_GlobalDirection = 0.0;
    protected byte m_bDynDGM_Grid_CurrentAlphaBlending = 255;
    protected byte m_bDynDGM_Grid_StandardAlphaBlending = 255;
    protected byte m_bDynDGM_Grid_ReducedAlphaBlending = 128;
    #endregion

    #region Konstruktoren
    public CL_melbeVik()
      : this(new CL_melbeVik_App())
    {
    }

    public CL_melbeVik(CL_melbeVik_App clApp)
    {
      m_clApp = clApp ?? new CL_melbeVik_App();
      m_clPunkte.m_clDgm = this;
    }
    #endregion

    #region Eigenschaften
    public CL_melbeVik_App Application
    {
      get { return m_clApp; }
      set { m_clApp = value; }
    }

    public CL_melbeVik_Punkte Punkte
    {
      get { return m_clPunkte; }
    }

    public List<CL_melbeVik_TRIANG> Dreiecke
    {
      get { return m_clDreieck; }
    }

    public List<CL_melbeVik_POLYGON> Bruchkanten
    {
      get { return m_clBrks; }
    }

    public CL_melbeVik_POLYGON Rand
    {
      get { return m_clRand; }
      set { m_clRand = value; }
    }

    /// <summary>
    /// Ergebnis von IsolinienBerechnen bzw. Durchdringungslinien: zusammenhängende Segmente
    /// folgen aufeinander (Pkt0 eines Segments = Pkt1 des vorigen).
    /// </summary>
    public List<Line3D> ContourLines
    {
      get { return m_clContourLines; }
    }

    public bool MitBruchkanten { get { return m_bMitBruchkanten; } set { m_bMitBruchkanten = value; } }
    public bool MitAussenrand { get { return m_bMitAussenrand; } set { m_bMitAussenrand = value; } }
    public bool MitInnenrand { get { return m_bMitInnenrand; } set { m_bMitInnenrand = value; } }
    public bool MitAttributen { get { return m_bMitAttributen; } set { m_bMitAttributen = value; } }
    public bool MitDatencheck { get { return m_bMitDatencheck; } set { m_bMitDatencheck = value; } }
    public bool ImBksTrianguliert { get { return m_bImBksTrianguliert; } set { m_bImBksTrianguliert = value; } }

    public DGM_ErrorLevel ErrorLevel
    {
      get { return m_eErrorLevel; }
    }

    /// <summary>
    /// Das DGM trägt zwei Horizonte (Z und Attribut), d.h. es stammt aus einer .dg3-Datei.
    /// </summary>
    public bool IsDG3
    {
      get { return m_bDG3; }
    }

    public bool IsDynDGM
    {
      get { return m_dDynDGM_Grid != null; }
    }

    public aldenorGridNetExtended DynDgmGrid
    {
      get { return m_dDynDGM_Grid; }
    }

    public int CountPoints
    {
      get { return m_clPunkte.Count; }
    }

    public double R_min { get { return Extremwert(0, false); } }
    public double R_max { get { return Extremwert(0, true); } }
    public double H_min { get { return Extremwert(1, false); } }
    public double H_max { get { return Extremwert(1, true); } }
    public double Z_min { get { return Extremwert(2, false); } }
    public double Z_max { get { return Extremwert(2, true); } }
    public double Attribute_max { get { return Extremwert(3, true); } }

    private double Extremwert(int nKoord, bool bMax)
    {
      double dWert = 0.0;
      bool bErster = true;
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        CL_melbeVik_Punkt p = m_clPunkte[i];
        double d = nKoord == 0 ? p.Koordinaten.X : nKoord == 1 ? p.Koordinaten.Y : nKoord == 2 ? p.Koordinaten.Z : p.Attribut;
        if (bErster || (bMax ? d > dWert : d < dWert))
          dWert = d;
        bErster = false;
      }
      return dWert;
    }

    /// <summary>
    /// Dateiname ohne Pfad und Endung.
    /// </summary>
    public string BaseName
    {
      get { return Path.GetFileNameWithoutExtension(m_csFileBase); }
    }

    /// <summary>
    /// Punktdatei (.koo). Beim Setzen zählt nur Pfad und Name, die Endung wird ersetzt.
    /// </summary>
    public string FileName_Pkt
    {
      get { return DateiMitEndung(".koo"); }
      set { m_csFileBase = OhneDgmEndung(value); }
    }

    public string FileName_Dg1 { get { return DateiMitEndung(".dg1"); } }
    public string FileName_Dg3 { get { return DateiMitEndung(".dg3"); } }
    public string FileName_Err { get { return DateiMitEndung(".err"); } }
    internal string FileName_Brk { get { return DateiMitEndung(".brk"); } }
    internal string FileName_Rnd { get { return DateiMitEndung(".rnd"); } }
    internal string FileName_Dg4x { get { return DateiMitEndung(".dg4x"); } }

    private static string OhneDgmEndung(string csDatei)
    {
      if (string.IsNullOrEmpty(csDatei))
        return string.Empty;
      string csEndung = Path.GetExtension(csDatei).ToLowerInvariant();
      switch (csEndung)
      {
        case ".koo": case ".dg1": case ".dg3": case ".dg4x": case ".brk": case ".rnd": case ".err":
          return csDatei.Substring(0, csDatei.Length - csEndung.Length);
      }
      return csDatei;
    }

    private string DateiMitEndung(string csEndung)
    {
      return string.IsNullOrEmpty(m_csFileBase) ? string.Empty : m_csFileBase + csEndung;
    }
    #endregion

    #region Allgemein
    /// <summary>
    /// Löscht alle Daten des DGM (der Dateiname bleibt erhalten).
    /// </summary>
    public virtual void Clear()
    {
      m_clPunkte.Clear();
      m_clDreieck.Clear();
      m_clBrks.Clear();
      m_clRand = null;
      m_clContourLines.Clear();
      m_bMitBruchkanten = false;
      m_bMitAussenrand = false;
      m_bMitInnenrand = false;
      m_bMitAttributen = false;
      m_bDG3 = false;
      m_eErrorLevel = DGM_ErrorLevel.None;
      m_dDynDGM_Grid = null;
    }

    /// <summary>
    /// Kopiert alle Daten aus clQuelle (tiefe Kopie von Punkten, Dreiecken und Polygonen).
    /// </summary>
    public void BaseCopy(CL_melbeVik clQuelle)
    {
      Clear();
      m_clApp = clQuelle.m_clApp;
      m_csFileBase = clQuelle.m_csFileBase;
      for (int i = 0; i < clQuelle.m_clPunkte.Count; i++)
      {
        CL_melbeVik_Punkt q = clQuelle.m_clPunkte[i];
        CL_melbeVik_Punkt p = new CL_melbeVik_Punkt(q.Koordinaten, q.m_csPunktNr);
        p.m_dAttribut = q.m_dAttribut;
        p.m_bBeruecksichtigen = q.m_bBeruecksichtigen;
        p.m_alKanten.AddRange(q.m_alKanten);
        m_clPunkte.Add(p);
      }
      foreach (CL_melbeVik_TRIANG t in clQuelle.m_clDreieck)
        m_clDreieck.Add(new CL_melbeVik_TRIANG(t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3));
      foreach (CL_melbeVik_POLYGON b in clQuelle.m_clBrks)
        m_clBrks.Add(KopiePolygon(b));
      m_clRand = clQuelle.m_clRand == null ? null : KopiePolygon(clQuelle.m_clRand);
      m_bMitBruchkanten = clQuelle.m_bMitBruchkanten;
      m_bMitAussenrand = clQuelle.m_bMitAussenrand;
      m_bMitInnenrand = clQuelle.m_bMitInnenrand;
      m_bMitAttributen = clQuelle.m_bMitAttributen;
      m_bMitDatencheck = clQuelle.m_bMitDatencheck;
      m_bImBksTrianguliert = clQuelle.m_bImBksTrianguliert;
      m_bDG3 = clQuelle.m_bDG3;
      m_dDynDGM_Grid = clQuelle.m_dDynDGM_Grid == null ? null : clQuelle.m_dDynDGM_Grid.Clone();
    }

    private static CL_melbeVik_POLYGON KopiePolygon(CL_melbeVik_POLYGON clQuelle)
    {
      CL_melbeVik_POLYGON clPoly = new CL_melbeVik_POLYGON();
      clPoly.AddRange(clQuelle);
      clPoly.m_eTyp = clQuelle.m_eTyp;
      clPoly.m_clMin = new Point3D(clQuelle.m_clMin);
      clPoly.m_clMax = new Point3D(clQuelle.m_clMax);
      return clPoly;
    }

    /// <summary>
    /// Weltkoordinaten des Punktes nIndex.
    /// </summary>
    public Point3D KoordWcs(int nIndex)
    {
      return new Point3D(m_clPunkte[nIndex].Koordinaten);
    }

    /// <summary>
    /// Verschiebt alle Höhen (und Attribute eines DG3) um dDeltaZ.
    /// </summary>
    public void Translation_Z(double dDeltaZ)
    {
      for (int i = 0; i < m_clPunkte.Count; i++)
        m_clPunkte[i].Koordinaten.Z += dDeltaZ;
      if (m_dDynDGM_Grid != null)
        m_dDynDGM_Grid.OffsetZ += dDeltaZ;
    }

    /// <summary>
    /// Fügt ein Dreieck an (gegen den Uhrzeigersinn ausgerichtet).
    /// </summary>
    public void AddDreieck(int nPkt1, int nPkt2, int nPkt3)
    {
      if (Orient(nPkt1, nPkt2, nPkt3) < 0.0)
        m_clDreieck.Add(new CL_melbeVik_TRIANG(nPkt1, nPkt3, nPkt2));
      else
        m_clDreieck.Add(new CL_melbeVik_TRIANG(nPkt1, nPkt2, nPkt3));
    }

    internal double Orient(int a, int b, int c)
    {
      Point3D pa = m_clPunkte[a].Koordinaten, pb = m_clPunkte[b].Koordinaten, pc = m_clPunkte[c].Koordinaten;
      return (pb.X - pa.X) * (pc.Y - pa.Y) - (pb.Y - pa.Y) * (pc.X - pa.X);
    }
    #endregion

    #region Fehlerdatei
    /// <summary>
    /// Öffnet die Fehlerdatei (FileName_Err) für den Befehl csAktCmdName.
    /// </summary>
    public bool OpenErrorDatei(string csAktCmdName)
    {
      CloseErrorDatei(csAktCmdName);
      m_eErrorLevel = DGM_ErrorLevel.None;
      if (string.IsNullOrEmpty(FileName_Err))
        return false;
      try
      {
        m_ErrorDatei = new StreamWriter(FileName_Err, false);
        m_ErrorDatei.WriteLine(string.Format("{0} {1}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), csAktCmdName));
        return true;
      }
      catch
      {
        m_ErrorDatei = null;
        return false;
      }
    }

    public void CloseErrorDatei(string csAktCmdName)
    {
      if (m_ErrorDatei == null)
        return;
      try { m_ErrorDatei.Close(); }
      catch { }
      m_ErrorDatei = null;
    }

    /// <summary>
    /// Schreibt eine Meldung in die Fehlerdatei und gibt sie an die Applikation weiter.
    /// </summary>
    public void PrintMessage(string csMsg)
    {
      if (m_ErrorDatei != null)
        m_ErrorDatei.WriteLine(csMsg);
      if (m_clApp != null && m_clApp.m_AppMsgFkt != null)
        m_clApp.m_AppMsgFkt(csMsg);
    }

    public void PrintMessage(string csFormat, params object[] aoArgs)
    {
      string csMsg;
      try { csMsg = string.Format(csFormat, aoArgs); }
      catch (FormatException) { csMsg = csFormat + " " + string.Join(" ", aoArgs); }
      PrintMessage(csMsg);
    }

    private void Fehler(bool bMeldungen, string csMsg)
    {
      m_eErrorLevel = DGM_ErrorLevel.Error;
      if (bMeldungen)
        PrintMessage(csMsg);
    }

    private void Warnung(bool bMeldungen, string csMsg)
    {
      if (m_eErrorLevel == DGM_ErrorLevel.None)
        m_eErrorLevel = DGM_ErrorLevel.Warning;
      if (bMeldungen)
        PrintMessage(csMsg);
    }
    #endregion
  }
}
