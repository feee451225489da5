using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using aldenor.GEO;
using aldenor.DGM;
using aldenor.VDRAW;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;


namespace aldenor.DGM_VD
{
  /// <summary>
  /// Basisklasse des Datenmodells aldenor_DGM für das Zeichenprogramm VectorDraw.
  /// </summary>
  public partial class VectorDrawDgmLoader : DgmBase
  {
    /// <summary>
    /// Referenz auf das VectorDraw-Dokument.
    /// </summary>
    internal vdDocument m_clVdDocument;
    private const string m_csApplicationName = "CYNETO_DGM_AACHEN_VDRAW";
    
    /// <summary>
    /// Xdata-KZ: Achslinie (Profilachse).
    /// </summary>
    public const int DGM_XDKZ_ACHSLINIE = 9000;

    /// <summary>
    /// Xdata-KZ: Einzele Achse.
    /// </summary>
    public const int DGM_XDKZ_ACHSE_0 = 9001;

    /// <summary>
    /// Xdata-KZ: Poylinienntz repäsentiert das DGM.
    /// </summary>
    public const int PolyfaceXDataCode = 9010;
    
    /// <summary>
    /// Xdata-KZ: 3dFläche(Fachse) repäsentiert das DGM.
    /// </summary>
    public const int DGM_XDKZ_3DFLAECHE = 9011;

    /// <summary>
    /// Xdata-KZ: Bruchlinie.
    /// </summary>
    public const int BreakXDataCode = 9012;

    /// <summary>
    /// Xdata-KZ: Randlinie.
    /// </summary>
    public const int RoundXDataCode = 9013;

    /// <summary>
    /// Xdata-KZ: Einzelpunkt.
    /// </summary>
    public const int DGM_XDKZ_PUNKT = 9014;
    
    /// <summary>
    /// Xdata-KZ: Legende.
    /// </summary>
    public const int DGM_XDKZ_LEGENDE = 9015;

    /// <summary>
    /// Xdata-KZ: indirekter Rand.
    /// </summary>
    public const int InnerRoundXDataCode = 9016;
    
    /// <summary>
    /// Xdata-KZ: Isolinie.
    /// </summary>
    public const int DGM_XDKZ_ISO = 9020;

    /// <summary>
    /// Xdata-KZ: Isohöhentext.
    /// </summary>
    public const int DGM_XDKZ_ISOTXT = 9021;

    /// <summary>
    /// Xdata-KZ: Rasterbild.
    /// </summary>
    public const int RasterXDataFlag = 9030;

    /// <summary>
    /// Xdata-KZ: Höhenkotiertes Rasterbild, das aus einem Rasterbild erzeugt wurde.
    /// </summary>
    public const int DGM_XDKZ_RASVONRAS = 9031;

    /// <summary>
    /// Xdata-KZ: Massenfläche.
    /// </summary>
    public const int DGM_XDKZ_MAS_FL = 9040;

    /// <summary>
    /// Xdata-KZ: Massenraster.
    /// </summary>
    public const int DGM_XDKZ_MAS_GRID = 9041;

    /// <summary>
    /// Xdata-KZ: Massentext.
    /// </summary>
    public const int DGM_XDKZ_MAS_TXT = 9042;

    /// <summary>
    /// Xdata-KZ: Volumen-Block.
    /// </summary>
    public const int DGM_XDKZ_BLOCK = 9050;

    /// <summary>
    /// Xdata-KZ: Block VOLUMEN.
    /// </summary>
    public const int DGM_XDKZ_BLOCK_VOL = 9051;

    /// <summary>
    /// Xdata-KZ: Block FLAECHE.
    /// </summary>
    public const int DGM_XDKZ_BLOCK_ATT = 9052;
    
    /// <summary>
    /// Xdata-KZ: VOLUMEN Blocktext.
    /// </summary>
    public const int DGM_XDKZ_BLOCK_VTXT = 9053;
    
    /// <summary>
    /// Xdata-KZ: FLAECHE Blocktext.
    /// </summary>
    public const int DGM_XDKZ_BLOCK_ATXT = 9054;
    
    /// <summary>
    /// Xdata-KZ: FLAECHE Blockrand.
    /// </summary>
    public const int DGM_XDKZ_BLOCK_RAND = 9055;


    /// <summary>
    /// Zwischenspeicher für DGM-Einzelelemente.
    /// </summary>
    internal List<vdHandle> m_SS_Sonst;

    /// <summary>
    /// Zwischenspeicher für DGM-Bruchlinienlemente.
    /// </summary>
    internal List<vdHandle> m_SS_Bruch;

    /// <summary>
    /// Zwischenspeicher für DGM-Randlinienlemente.
    /// </summary>
    internal List<vdHandle> m_SS_Rand;
    
    // Arbeitsvariblen für die DigiTool-Zwischenspeicherung.
    internal double m_dAktDigiHoehe = 0.0;
    internal double m_dAktDigiMassstab = 1.0;
    internal string m_csAktDigiPktSymbol = String.Empty;
    internal string m_csAktDigiLayer = String.Empty;
    
    // Arbeitsvariablen für die DGM-Einzelelemente.
    internal string m_csCurrentLayerDGM = String.Empty;
    internal string m_csCurrentLayerBRK = String.Empty;
    internal string m_csCurrentLayerRND = String.Empty;
    internal string m_csCurrentLayerPKT = String.Empty;
    internal string m_csCurrentLayerRAS = String.Empty;

    internal int m_nCurrentColorIndex = 4;
    internal byte m_sCurrentAlphaBlending = 255;
    internal Color m_clCurrentColor = Color.Blue;

    /// <summary>
    /// Kennzeichen ob das DGM aus der Zeichnung zugestellt wird.
    /// </summary>
    internal bool m_bLoadedFromDrawing = false;
    
    /// <summary>
    /// Referenz auf den VectorDraw-Handle im Dokument eines inkremetellen dynamischen DGM.
    /// Der Handle zeigt auf das im Dokument erzeugte Polyface, nicht auf den interne Face-Handles!
    /// </summary>
    internal vdHandle m_clVdHndlDynDGM_Grid = null;

    // Kenner für aktuell verwendete Layer in der Zeichnung.
    private int m_nCountLayerDynDGM = 1;


    // Arbeitsvariablen
    private Frm_melbeVik_Massenberechnung m_DlgDefineMassen = null;
    private DialogResult m_DlgDefineMassenDialogResult = DialogResult.None;

    #region Konstruktoren
    /// <summary>
    /// Konstruktor mit Übergabe von ApplikationKonfiguration.
    /// </summary>
    /// <param name="clDgmApp">Konfigurationsdaten.</param>
    /// <param name="clVdDocument">Zeichnungsdokument.</param>
    public VectorDrawDgmLoader(CL_melbeVik_App clDgmApp, vdDocument clVdDocument)
      : base(clDgmApp)
    {
      m_clVdDocument = clVdDocument;
      // The start colour is derived from the default index 4, with the alpha taken from the
      // drawing colour itself.
      m_clCurrentColor = CL_aldenorVDRAW.ColorIndexToSysColor(clVdDocument, this.m_nCurrentColorIndex);
      // Sofort die Cultur auf US setzen. Somit ist auch die Feldtrennung im Steuercode 
      // (VectorDraw) auf Punkt eingestellt.
      clDgmApp.IO_Culture = "en-US";
    }
    #endregion Konstruktoren

    /// <summary>
    /// Methode zum Kopieren aller Daten.
    /// </summary>
    /// <returns></returns>
    public VectorDrawDgmLoader Clone()
    {
        VectorDrawDgmLoader clDgmApp = new VectorDrawDgmLoader(this.Application, this.m_clVdDocument );
        clDgmApp.BaseCopy((DgmBase)this);

        clDgmApp.m_dAktDigiHoehe = this.m_dAktDigiHoehe;
        clDgmApp.m_dAktDigiMassstab = this.m_dAktDigiMassstab;
        clDgmApp.m_csAktDigiPktSymbol = this.m_csAktDigiPktSymbol;
        clDgmApp.m_csAktDigiLayer = this.m_csAktDigiLayer;
        clDgmApp.m_csCurrentLayerDGM = this.m_csCurrentLayerDGM;
        clDgmApp.m_csCurrentLayerBRK = this.m_csCurrentLayerBRK;
        clDgmApp.m_csCurrentLayerRND = this.m_csCurrentLayerRND;
        clDgmApp.m_csCurrentLayerPKT = this.m_csCurrentLayerPKT;
        clDgmApp.m_csCurrentLayerRAS = this.m_csCurrentLayerRAS;

        clDgmApp.m_nCurrentColorIndex = this.m_nCurrentColorIndex ;
        clDgmApp.m_sCurrentAlphaBlending = this.m_sCurrentAlphaBlending ;
        clDgmApp.m_clCurrentColor = CL_aldenorVDRAW.ColorIndexToSysColor(this.m_clVdDocument, this.m_nCurrentColorIndex);
        clDgmApp.m_bLoadedFromDrawing = this.m_bLoadedFromDrawing ;

        // Nur die Referenzen übernehmen, zur Optimierung der Speicheranforderung.
        clDgmApp.m_SS_Sonst = this.m_SS_Sonst ;
        clDgmApp.m_SS_Bruch = this.m_SS_Bruch ;
        clDgmApp.m_SS_Rand = this.m_SS_Rand;

        // Inkrementelles, dynamisches DGM.
        if( this.IsDynDGM )
        {
          // The dynamic model points are copied one by one, so the copy can change them without
          // affecting this object. Lists that are null stay null.
          if (this.m_vclDynDGM_Pkt_Li != null)
          {
            clDgmApp.m_vclDynDGM_Pkt_Li = new List<Point3D>();
            for (int i = 0; i < this.m_vclDynDGM_Pkt_Li.Count; i++)
              clDgmApp.m_vclDynDGM_Pkt_Li.Add( new Point3D( this.m_vclDynDGM_Pkt_Li[i] ));
          }
          if (this.m_vclDynDGM_Pkt_Mi != null)
          {
            clDgmApp.m_vclDynDGM_Pkt_Mi= new List<Point3D>();
            for (int i = 0; i < this.m_vclDynDGM_Pkt_Mi.Count; i++) 
              clDgmApp.m_vclDynDGM_Pkt_Mi.Add( new Point3D( this.m_vclDynDGM_Pkt_Mi[i] ));
          }
          if (this.m_vclDynDGM_Pkt_Re != null)
          {
            clDgmApp.m_vclDynDGM_Pkt_Re = new List<Point3D>();
            for (int i = 0; i < this.m_vclDynDGM_Pkt_Re.Count; i++)
              clDgmApp.m_vclDynDGM_Pkt_Re.Add(new Point3D(this.m_vclDynDGM_Pkt_Re[i]));
          }

          clDgmApp.m_nDynDGM_Status = this.m_nDynDGM_Status;
          clDgmApp.m_nDynDGM_Start = this.m_nDynDGM_Start;
          clDgmApp.m_nDynDGM_End = this.m_nDynDGM_End;
          clDgmApp.m_nDynDGM_CountPoints = this.m_nDynDGM_CountPoints;
          clDgmApp.m_dDynDGM_GlobalDirection = this.m_dDynDGM_GlobalDirection;
        }

        return clDgmApp ;
    }
    /// <summary>
    /// Methode zum Löschen aller Daten.
    /// </summary>
    public override void Clear()
    {
      // Alle Standard-Daten im Base-Objekt löschen.
      base.Clear();

      // Alle VDRAW-Speziell Daten löschen.
      this.ClearCurrentLayerNames();
      // When an application configuration exists, colour and alpha come from it. Otherwise the
      // defaults are index 4 and fully opaque.
      if (base.Application != null)
      {
        this.m_nCurrentColorIndex = this.Application.m_nDgmColorIndex;
        this.m_sCurrentAlphaBlending = this.Application.m_sDgmAlphaBlending;
      }
      else
      {
        this.m_nCurrentColorIndex = 4;
        this.m_sCurrentAlphaBlending = 255;
      }
      this.m_clCurrentColor = CL_aldenorVDRAW.ColorIndexToSysColor(this.m_clVdDocument, this.m_nCurrentColorIndex);
      // The colour from the index is rebuilt with the current alpha. For example, alpha 128 and
      // RGB (0, 0, 255) give ARGB (128, 0, 0, 255).
      this.m_clCurrentColor = Color.FromArgb((int)this.m_sCurrentAlphaBlending, this.m_clCurrentColor.R, this.m_clCurrentColor.G, this.m_clCurrentColor.B);
    }

    #region Properties-Methoden
    /// <summary>
    /// Zeichnungsdokument.
    /// </summary>
    public vdDocument VDraw_Document
    {
      get { return this.m_clVdDocument; }
      set { this.m_clVdDocument = value; }
    }

    /// <summary>
    /// Anwendungsbezeichner.
    /// </summary>
    public static string melbeVikApplikationName
    {
      get { return VectorDrawDgmLoader.m_csApplicationName; }
    }

    /// <summary>
    /// Name des Layers für das DGM.
    /// </summary>
    public string LayerDgm
    {
      get
      {
        // An explicitly set layer wins. Otherwise the name is built from the configured prefix and
        // the model's base name.
        if (!String.IsNullOrEmpty(this.m_csCurrentLayerDGM)) return this.m_csCurrentLayerDGM;
        return CL_aldenorVDRAW.CreateLayerName(base.Application.PraefixLayerDGM, base.BaseName);
      }
    }

    /// <summary>
    /// Name des Layers für Bruchlinien.
    /// </summary>
    public string LayerBrk
    {
      get
      {
        if (!String.IsNullOrEmpty(this.m_csCurrentLayerBRK)) return this.m_csCurrentLayerBRK;
        return CL_aldenorVDRAW.CreateLayerName(base.Application.PraefixLayerBRK, base.BaseName);
      }
    }

    /// <summary>
    /// Name des Layers für Randlinien.
    /// </summary>
    public string LayerRnd
    {
      get
      {
        if (!String.IsNullOrEmpty(this.m_csCurrentLayerRND)) return this.m_csCurrentLayerRND;
        return CL_aldenorVDRAW.CreateLayerName(base.Application.PraefixLayerRND, base.BaseName);
      }
    }

    /// <summary>
    /// Name des Layers für Einzelpunkte.
    /// </summary>
    public string LayerPkt
    {
      get
      {
        if (!String.IsNullOrEmpty(this.m_csCurrentLayerPKT)) return this.m_csCurrentLayerPKT;
        return CL_aldenorVDRAW.CreateLayerName(base.Application.PraefixLayerPKT, base.BaseName);
      }
    }

    /// <summary>
    /// Name des Layers für Rasterbilder.
    /// </summary>
    public string LayerRas
    {
      get
      {
        if (!String.IsNullOrEmpty(this.m_csCurrentLayerRAS)) return this.m_csCurrentLayerRAS;
        return CL_aldenorVDRAW.CreateLayerName(base.Application.PraefixLayerRAS, base.BaseName);
      }
    }

    /// <summary>
    /// Kennzeichen, ob der Layer für das DGM existiert.
    /// </summary>
    public bool LayerDgm_Exists
    {
      get
      {
        // Without a document, no layer can exist, so false is returned.
        if (this.m_clVdDocument == null) return false;
        return CL_aldenorVDRAW.LayerExist(this.LayerDgm, this.m_clVdDocument);
      }
    }

    /// <summary>
    /// Kennzeichen, ob der Layer für Bruchlinien existiert.
    /// </summary>
    public bool LayerBrk_Exists
    {
      get
      {
        if (this.m_clVdDocument == null) return false;
        return CL_aldenorVDRAW.LayerExist(this.LayerBrk, this.m_clVdDocument);
      }
    }

    /// <summary>
    /// Kennzeichen, ob der Layer für Randlinien existiert.
    /// </summary>
    public bool LayerRnd_Exists
    {
      get
      {
        if (this.m_clVdDocument == null) return false;
        return CL_aldenorVDRAW.LayerExist(this.LayerRnd, this.m_clVdDocument);
      }
    }

    /// <summary>
    /// Kennzeichen, ob der Layer für Einzelpunkte existiert.
    /// </summary>
    public bool LayerPkt_Exists
    {
      get
      {
        if (this.m_clVdDocument == null) return false;
        return CL_aldenorVDRAW.LayerExist(this.LayerPkt, this.m_clVdDocument);
      }
    }

    /// <summary>
    /// Kennzeichen, ob der Layer für Rasterbilder existiert.
    /// </summary>
    public bool LayerRas_Exists
    {
      get
      {
        if (this.m_clVdDocument == null) return false;
        return CL_aldenorVDRAW.LayerExist(this.LayerRas, this.m_clVdDocument);
      }
    }

    /// <summary>
    /// Kennzeichen wird das DGM aus der Zeichnung zugestellt.
    /// </summary>
    [XmlIgnore]
    public bool LoadedFromDrawing
    {
      get { return this.m_bLoadedFromDrawing; }
      set { this.m_bLoadedFromDrawing = value; }
    }

    /// <summary>
    /// Aktueller Colorindex für DGM-Einzelelemente.
    /// </summary>
    [XmlIgnore]
    public int CurrentColorIndex
    {
      get { return this.m_nCurrentColorIndex; }
      set 
      {
        this.m_nCurrentColorIndex = value;
        // Changing the index rebuilds the system colour and keeps the current alpha, so the index,
        // alpha and colour stay in step.
        this.m_clCurrentColor = CL_aldenorVDRAW.ColorIndexToSysColor(this.m_clVdDocument, this.m_nCurrentColorIndex);
        this.m_clCurrentColor = Color.FromArgb((int)this.m_sCurrentAlphaBlending, this.m_clCurrentColor.R, this.m_clCurrentColor.G, this.m_clCurrentColor.B);
      }
    }

    /// <summary>
    /// Gibt das Alphalevel (0-255) für DGM-Einzelelemente an (Note: /// AlphaBlending=(0(nicht sichtbar) - 255(nicht transparent))
    /// Die Transparenz muss extra eingeschaltet werden.
    /// </summary>
    [XmlIgnore]
    public byte CurrentAlphaBlending
    {
      get { return this.m_sCurrentAlphaBlending; }
      set 
      {
        this.m_sCurrentAlphaBlending = value;
        // Changing alpha recomputes the colour from the index, so the RGB always follows the
        // index.
        this.m_clCurrentColor = CL_aldenorVDRAW.ColorIndexToSysColor(this.m_clVdDocument, this.m_nCurrentColorIndex);
        this.m_clCurrentColor = Color.FromArgb((int)this.m_sCurrentAlphaBlending, this.m_clCurrentColor.R, this.m_clCurrentColor.G, this.m_clCurrentColor.B);
      }
    }
    /// <summary>
    /// Aktuelle Zeichnungsfarbe im System-Color-Format.
    /// </summary>
    [XmlIgnore]
    public Color CurrentColor
    {
      get { return this.m_clCurrentColor; }
      set 
      {
        this.m_clCurrentColor = value;
        // Setting a system colour takes its alpha and maps its RGB to the nearest drawing index. A
        // later index or alpha change rebuilds the colour from that index, so exact RGB values may
        // be lost.
        this.m_sCurrentAlphaBlending = this.m_clCurrentColor.A;
        this.m_nCurrentColorIndex = CL_aldenorVDRAW.SysColorToColorIndex(this.m_clVdDocument, this.m_clCurrentColor);
      }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer beim zeichnen.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerDgm
    {
        get { return this.m_csCurrentLayerDGM; }
        set { this.m_csCurrentLayerDGM = value; }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer beim zeichnen.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerBrk
    {
        get { return this.m_csCurrentLayerBRK; }
        // The value is accepted only while no layer is set. Later assignments are ignored until
        // ClearCurrentLayerNames empties it. The DGM layer has no such restriction.
        set { if (String.IsNullOrEmpty(this.m_csCurrentLayerBRK)) this.m_csCurrentLayerBRK = value; }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer beim zeichnen.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerRnd
    {
        get { return this.m_csCurrentLayerRND; }
        set { if (String.IsNullOrEmpty(this.m_csCurrentLayerRND)) this.m_csCurrentLayerRND = value; }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer beim zeichnen.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerPkt
    {
        get { return this.m_csCurrentLayerPKT; }
        set { if (String.IsNullOrEmpty(this.m_csCurrentLayerPKT)) this.m_csCurrentLayerPKT = value; }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer beim zeichnen.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerRas
    {
        get { return this.m_csCurrentLayerRAS; }
        set { if (String.IsNullOrEmpty(this.m_csCurrentLayerRAS)) this.m_csCurrentLayerRAS = value; }
    }

    /// <summary>
    /// Aktuell zu verwendender Layer für die Darstellung eines DynDGM_Grid.
    /// </summary>
    [XmlIgnore]
    public string CurrentLayerDgm_DynDgm_Grid
    {
        // The dynamic grid layer name is derived from the current DGM layer. For example, "DGM_A"
        // gives "DGM_A_DynDgm_Grid". An empty current layer gives just "_DynDgm_Grid".
        get { return this.m_csCurrentLayerDGM + "_DynDgm_Grid"; }
    }

    /// <summary>
    /// Gibt das Alphalevel (0-255) für das dynamische DGM der Rechtecke an (Note: /// AlphaBlending=(0(nicht sichtbar) - 255(nicht transparent))
    /// Die Transparenz muss extra eingeschaltet werden.
    /// </summary>
    public byte DynDGM_CurrentAlphaBlending
    {
        get { return this.m_bDynDGM_Grid_CurrentAlphaBlending; }
        set { this.m_bDynDGM_Grid_CurrentAlphaBlending = value; }
    }

    /// <summary>
    /// Gibt das Alphalevel (0-255) für das dynamische DGM der Rechtecke an (Note: /// AlphaBlending=(0(nicht sichtbar) - 255(nicht transparent))
    /// Die Transparenz muss extra eingeschaltet werden.
    /// </summary>
    public byte DynDGM_DefaultAlphaBlending
    {
        get { return this.m_bDynDGM_Grid_StandardAlphaBlending; }
        set { this.m_bDynDGM_Grid_StandardAlphaBlending = value; }
    }

    /// <summary>
    /// Gibt das Alphalevel (0-255) für das dynamische DGM der Rechtecke an (Note: /// AlphaBlending=(0(nicht sichtbar) - 255(nicht transparent))
    /// Die Transparenz muss extra eingeschaltet werden.
    /// </summary>
    public byte DynDGM_ReducedAlphaBlending
    {
        get { return this.m_bDynDGM_Grid_ReducedAlphaBlending; }
        set { this.m_bDynDGM_Grid_ReducedAlphaBlending = value; }
    }
    #endregion Properties-Methoden

    #region Interne XData-Standard-Behandlungen

    /// <summary>
    /// Methode zum Eintragen der XDAta-Standard in ein gegebenes Objekt.
    /// </summary>
    /// <param name="VdObjekt">Zu bearbeitendes Objekt.</param>
    /// <param name="nKennung">XDAta-Kennung.</param>
    internal void Add_XData_Standard(vdPrimary VdObjekt, int nKennung)
    {
        // Tags the object with the application name, this model's base name and the given code.
        // IstDGM and GetName read this layout back.
        CL_aldenorVDRAW.Add_XData_Standard(VdObjekt, VectorDrawDgmLoader.m_csApplicationName, base.BaseName, nKennung );
    }
    #endregion Interne XData-Standard-Behandlungen
    
    #region Bauteil-Methoden
    
    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <param name="nMatchKennung">XDAta-Kennung.</param>
    /// <param name="csBaseName">Basisbezeichnung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM(vdFigure clVdFigure, int nMatchKennung, string csBaseName)
    {
      vdXProperties XData = clVdFigure.XProperties;
      if (XData == null || (!(XData.Count > 1))) return false;
      // The expected XData layout is: entry 0 is named with the application name and holds the
      // base name as its value, and entry 1 holds the integer code.
      if (((vdProperty)XData[0]).Name != VectorDrawDgmLoader.m_csApplicationName) return false;

      if (!String.IsNullOrEmpty(csBaseName))
      {
        // An empty or null base name matches any model. Otherwise the stored name must be equal,
        // case-sensitive.
        if (!((string)((vdProperty)XData[0]).PropValue).Equals(csBaseName)) return false;
      }
      int nKennung = (int)((vdProperty)XData[1]).PropValue;
      if (nKennung != nMatchKennung) return false;

      return true;
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <param name="nMatchKennung">XDAta-Kennung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM(vdFigure clVdFigure, int nMatchKennung)
    {
      return IstDGM(clVdFigure, nMatchKennung, (string)null);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt.
    /// </summary>
    /// <param name="xData">Xdata.</param>
    /// <param name="csBaseName">Basisbezeichnung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    internal static bool IstDGM(vdXProperties xData, string csBaseName)
    {
      // At least two XData entries are required, because the code is read from entry 1.
      if (xData == null || (!(xData.Count > 1))) return false;
      if (((vdProperty)xData[1]).Name != VectorDrawDgmLoader.m_csApplicationName) return false;

      if (!String.IsNullOrEmpty(csBaseName))
      {
        if (!((string)((vdProperty)xData[0]).PropValue).Equals(csBaseName)) return false;
      }
      int nKennung = (int)((vdProperty)xData[1]).PropValue; 
      // Only the net codes count here: the polyface and the 3D face.
      if (nKennung != VectorDrawDgmLoader.PolyfaceXDataCode &&
          nKennung != VectorDrawDgmLoader.DGM_XDKZ_3DFLAECHE) return false;
      return true;
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt.
    /// </summary>
    /// <param name="xData">Xdata.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    internal static bool IstDGM(vdXProperties xData)
    {
        return IstDGM(xData, (string)null );
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM(vdFigure clVdFigure)
    {
      vdXProperties XData = clVdFigure.XProperties;
      if (XData == null) return false;
      return IstDGM(XData);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Objekt.
    /// </summary>
    /// <param name="clVdDocument">Referenz auf VD-Dokument.</param>
    /// <param name="clVdHandle">Referenz auf Objekt.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM(vdDocument clVdDocument, vdHandle clVdHandle)
    {
      // The handle is resolved to a figure. The result is used without a null check, so the handle
      // must belong to a figure in this document.
      vdFigure clVdFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHandle, typeof(vdFigure) );
      vdXProperties XData = clVdFigure.XProperties;
      if (XData == null) return false;
      return IstDGM(XData);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="xData">Xdata.</param>
    /// <param name="csBaseName">Basisbezeichnung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    internal static bool IstDGM_Element(vdXProperties xData, string csBaseName)
    {
      if (xData == null || (!(xData.Count > 1))) return false;

      if (((vdProperty)xData[1]).Name != VectorDrawDgmLoader.m_csApplicationName) return false;

      if (!String.IsNullOrEmpty(csBaseName))
      {
        if (!((string)((vdProperty)xData[0]).PropValue).Equals(csBaseName)) return false;
      }

      int nKennung = (int)((vdProperty)xData[1]).PropValue;
      // An element is any net, break line, border, inner border or single-point item. Axis, iso,
      // raster, mass and block codes do not count.
      if (nKennung == VectorDrawDgmLoader.PolyfaceXDataCode ||
          nKennung == VectorDrawDgmLoader.DGM_XDKZ_3DFLAECHE ||
          nKennung == VectorDrawDgmLoader.BreakXDataCode ||
          nKennung == VectorDrawDgmLoader.RoundXDataCode ||
          nKennung == VectorDrawDgmLoader.DGM_XDKZ_PUNKT ||
          nKennung == VectorDrawDgmLoader.InnerRoundXDataCode) return true;
      return false;
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element.
    /// </summary>
    /// <param name="xData">Xdata.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    internal static bool IstDGM_Element(vdXProperties xData)
    {
      return IstDGM_Element(xData,(string)null);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <param name="csBaseName">Basisbezeichnung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM_Element(vdFigure clVdFigure, string csBaseName)
    {
      vdXProperties XData = clVdFigure.XProperties;
      if (XData == null) return false;
      return IstDGM_Element(XData, csBaseName);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element, mit Prüfung der Basisbezeichungs, einer speziellen KZ.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM_Element(vdFigure clVdFigure)
    {
        return IstDGM_Element(clVdFigure, (string)null);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element.
    /// </summary>
    /// <param name="clVdDocument">Referenz auf VD-Dokument.</param>
    /// <param name="clVdHandle">Referenz auf Objekt.</param>
    /// <param name="csBaseName">Basisbezeichnung.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static  bool IstDGM_Element(vdDocument clVdDocument, vdHandle clVdHandle, string csBaseName)
    {
      vdFigure clVdFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHandle, typeof(vdFigure));
      vdXProperties XData = clVdFigure.XProperties;
      if (XData == null) return false;
      return IstDGM_Element(XData, csBaseName);
    }

    /// <summary>
    /// Methode zum Prüfen der XData auf DGM-Element.
    /// </summary>
    /// <param name="clVdDocument">Referenz auf VD-Dokument.</param>
    /// <param name="clVdHandle">Referenz auf Objekt.</param>
    /// <returns>Kennzeichen auf DGM.</returns>
    public static bool IstDGM_Element(vdDocument clVdDocument, vdHandle clVdHandle)
    {
        return IstDGM_Element(clVdDocument, clVdHandle, (string)null);
    }

    /// <summary>
    /// Methode zur Rückgabe des Objektnamens.
    /// </summary>
    /// <param name="clVdFigure">Zu bearbeitendes Objekt.</param>
    /// <returns>Objektname oder leer.</returns>
    public static string GetName(vdFigure clVdFigure)
    {
        // A null figure or an object without XData gives an empty name.
        if (clVdFigure == null) return String.Empty;
        vdXProperties XData = clVdFigure.XProperties;
        if (XData == null) return String.Empty;
        if (!IstDGM_Element(XData)) return String.Empty;
        // The object name is the value of XData entry 0, and only DGM elements return one.
        if (((vdProperty)XData[0]).Name != VectorDrawDgmLoader.m_csApplicationName) return String.Empty;
        return (string)((vdProperty)XData[0]).PropValue;
    }
    /// <summary>
    /// Methode zur Rückgabe des Objektnamens.
    /// </summary>
    /// <param name="clVdDocument">Referenz auf VD-Dokument.</param>
    /// <param name="clVdHandle">Referenz auf Objekt.</param>
    /// <returns>Objektname oder leer.</returns>
    public static string GetName(vdDocument clVdDocument, vdHandle clVdHandle)
    {
      vdFigure clVdFigure = (vdFigure)clVdDocument.FindFromHandle(clVdHandle, typeof(vdFigure));
      return GetName(clVdFigure);
    }
    #endregion Bauteil-Methoden
    
    /// <summary>
    /// Setzt die aktuellen Layernamen zurück.
    /// </summary>
    public void ClearCurrentLayerNames()
    {
      this.m_csCurrentLayerDGM = String.Empty;
      this.m_csCurrentLayerBRK = String.Empty;
      this.m_csCurrentLayerRND = String.Empty;
      this.m_csCurrentLayerPKT = String.Empty;
      this.m_csCurrentLayerRAS = String.Empty;
    }

    /// <summary>
    /// Ermittelt anhand des aktuellen PraefixDGM den DGM-Namen.
    /// </summary>
    /// <param name="csLayerName"></param>
    /// <returns></returns>
    public string DgmNameFromLayerName(string csLayerName)
    {
      string csName = csLayerName;
      string csPraefix = this.Application.PraefixLayerDGM;
      // Only a leading prefix is removed. For example, with prefix "DGM_", "DGM_Site" gives
      // "Site". Names without the prefix are returned unchanged.
      if (csName.StartsWith(csPraefix)) csName = csName.Substring(csPraefix.Length);
      return csName;
    }
    /// <summary>
    /// Manipuliert einen Layer. Alle DGM-Objekte, mit gegebener Kennung, werden auf gelöscht gesetzt.
    /// !!! A C H T U N G. Der Einstieg muss erfolgen, wenn alle Objekt loaded sind. Am besten 
    /// im EditMod.
    /// </summary>
    /// <param name="clVdDocument">Zeichnungsobjekt.</param>
    /// <param name="csLayer">Layerbezeichnung.</param>
    /// <param name="nKennung">DGM-Kennung.</param>
    internal static void DeleteDgmEntities(vdDocument clVdDocument, string csLayer, int nKennung)
    {
      // A temporary selection, filtered to the given layer, holds the candidates. It is emptied
      // and removed again at the end, so no named selection stays in the document.
      vdSelection SS = clVdDocument.Selections.Add("DelLayer");

      // Filter für den Layer definieren.
      vdFilterObject clFilter = new vdFilterObject();
      clFilter.Layers.AddItem(csLayer);
      SS.FilterSelect(clFilter);

      for (int i = 0; i < SS.Count; i++)
      {
        vdFigure clFigure = SS[i];
        // Only objects with the given code are affected. This check passes no base name, so tagged
        // objects of any model on that layer are caught.
        if (IstDGM(clFigure, nKennung))
        {
          // Objects are flagged as deleted and redrawn rather than removed from the collection.
          // This keeps the selection indices valid while the loop runs.
          clFigure.Deleted = true;
          clFigure.Update();
          clFigure.Invalidate();
        }
      }

      // The selection is cleared before it is removed from the document's collection.
      SS.RemoveAll();
      clVdDocument.Selections.RemoveItem(SS);
    }

    /// <summary>
    /// Manipuliert einen Layer. Alle DGM-Objekte, mit gegebener Kennung, werden auf gelöscht gesetzt.
    /// !!! A C H T U N G. Der Einstieg muss erfolgen, wenn alle Objekt loaded sind. Am besten 
    /// im EditMod.
    /// </summary>
    /// <param name="csLayer">Layerbezeichnung.</param>
    /// <param name="nKennung">DGM-Kennung.</param>
    internal void DeleteDgmEntities(string csLayer, int nKennung)
    {
      DeleteDgmEntities(this.m_clVdDocument, csLayer, nKennung );
    }

    /// <summary>
    /// Manipuliert einen gegebenen Layer. Je nach übergebenen einstellungen werden Entities aus dem DGM gelöscht
    /// oder auf das DGM-Level zurückgesetzt.
    /// </summary>
    /// <param name="clVdDocument">Zeichnungsobjekt.</param>
    /// <param name="csLayer">Layerbezeichnung.</param>
    /// <param name="nKennung">DGM-Kennung.</param>
    /// <param name="eWhatToDo">Steueraktion.</param>
    public static void DropOnLayer(vdDocument clVdDocument, string csLayer, int nKennung, eDgmDelLayerItems eWhatToDo)
    {
      // Any action other than Dgm or All leaves the layer untouched.
      switch (eWhatToDo)
      {
        case eDgmDelLayerItems.Dgm:
          DeleteDgmEntities(clVdDocument, csLayer, nKennung);
          break;

        case eDgmDelLayerItems.All:
          // Removes every object on the layer, tagged or not.
          CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer, clVdDocument);
          break;
      }
    }

    /// <summary>
    /// Manipuliert einen gegebenen Layer.
    /// </summary>
    /// <param name="csLayer">Layerbezeichnung.</param>
    /// <param name="nKennung">DGM-Kennung.</param>
    /// <param name="eWhatToDo">Steueraktion.</param>
    public void DropOnLayer(string csLayer, int nKennung, eDgmDelLayerItems eWhatToDo)
    {
      DropOnLayer(this.m_clVdDocument, csLayer, nKennung, eWhatToDo);
    }

    /// <summary>
    /// Methode zum Löschen von vorhanden DGM-Eintragen in Layern.
    /// </summary>
    public void DropDgmInDwg()
    {

      // The Leave setting turns the whole method into a no-op.
      if (base.Application.m_eDelLayerItems == eDgmDelLayerItems.Leave) return;
      if (base.Application.m_bDelLayerNetz)
      {
        // Nach DGM-KZ suchen.
        this.DropOnLayer(this.LayerDgm, VectorDrawDgmLoader.PolyfaceXDataCode, base.Application.m_eDelLayerItems);
        this.DropOnLayer(this.LayerDgm, VectorDrawDgmLoader.DGM_XDKZ_3DFLAECHE, base.Application.m_eDelLayerItems);
      }
      if (base.Application.m_bDelLayerBrk) this.DropOnLayer(this.LayerBrk, VectorDrawDgmLoader.BreakXDataCode, base.Application.m_eDelLayerItems);
      // The border layer holds both outer and inner borders, so both codes are cleared under the
      // same setting.
      if (base.Application.m_bDelLayerRnd) this.DropOnLayer(this.LayerRnd, VectorDrawDgmLoader.InnerRoundXDataCode, base.Application.m_eDelLayerItems);
      if (base.Application.m_bDelLayerRnd) this.DropOnLayer(this.LayerRnd, VectorDrawDgmLoader.RoundXDataCode, base.Application.m_eDelLayerItems);
      if (base.Application.m_bDelLayerPkt) this.DropOnLayer(this.LayerPkt, VectorDrawDgmLoader.DGM_XDKZ_PUNKT, base.Application.m_eDelLayerItems);
    }

    /// <summary>
    /// Löscht alle DGM-Elemente in den DGM-Layern.
    /// </summary>
    public void DropTotalDgmInDwg()
    {
      // Unlike DropDgmInDwg, this ignores the user's settings and always removes only the tagged
      // items on all four model layers.
      this.DropOnLayer(this.LayerDgm, VectorDrawDgmLoader.PolyfaceXDataCode, eDgmDelLayerItems.Dgm);
      this.DropOnLayer(this.LayerDgm, VectorDrawDgmLoader.DGM_XDKZ_3DFLAECHE, eDgmDelLayerItems.Dgm);
      this.DropOnLayer(this.LayerBrk, VectorDrawDgmLoader.BreakXDataCode, eDgmDelLayerItems.Dgm);
      this.DropOnLayer(this.LayerRnd, VectorDrawDgmLoader.InnerRoundXDataCode, eDgmDelLayerItems.Dgm);
      this.DropOnLayer(this.LayerRnd, VectorDrawDgmLoader.RoundXDataCode, eDgmDelLayerItems.Dgm);
      this.DropOnLayer(this.LayerPkt, VectorDrawDgmLoader.DGM_XDKZ_PUNKT, eDgmDelLayerItems.Dgm);
   }

    /// <summary>
    /// Methode zur Bedienungssteuerung beim prüfen ob ein Layer bereits existiert, für den 
    /// gleichen DGM-Basisnamen.
    /// </summary>
    /// <param name="csNewLayer">Zulöschender Layer.</param>
    /// <param name="eDelLayerItems">Eingestellte Optionen.</param>
    /// <returns>Bedinung.</returns>
    public DialogResult Dlg_CheckLayerExist(string csNewLayer, out eDgmDelLayerItems eDelLayerItems)
    {
      eDelLayerItems = eDgmDelLayerItems.Leave;
      // Können wir einfach den Layer anlegen.
      if (!CL_aldenorVDRAW.LayerExist(csNewLayer, this.m_clVdDocument)) return DialogResult.OK;

      // Once the layer exists, the default becomes All. If the dialog is cancelled, Cancel is
      // returned and the out value stays All.
      eDelLayerItems = eDgmDelLayerItems.All;
      Frm_melbeVik_DelLayer frmDelLayer = new Frm_melbeVik_DelLayer(csNewLayer);
      DialogResult dr = frmDelLayer.ShowDialog();
      if (dr != DialogResult.OK) return DialogResult.Cancel;
      eDelLayerItems = frmDelLayer.DelLayerItems;
      return dr;
    }

    /// <summary>
    /// Methode zur Bedienungssteuerung beim prüfen ob ein Layer bereits existiert, für den 
    /// gleichen DGM-Basisnamen.
    /// </summary>
    /// <param name="csNewLayer">Zulöschender Layer.</param>
    /// <param name="eDelLayerItems">Eingestellte Optionen.</param>
    /// <param name="clVdDocument">Referenz auf VD-Dokument.</param>
    /// <returns>Bedinung.</returns>
    public static DialogResult Dlg_CheckLayerExist(string csNewLayer, out eDgmDelLayerItems eDelLayerItems, vdDocument clVdDocument)
    {
      eDelLayerItems = eDgmDelLayerItems.Leave;
      // Können wir einfach den Layer anlegen.
      if (!CL_aldenorVDRAW.LayerExist(csNewLayer, clVdDocument)) return DialogResult.OK;

      // This is the same flow as the instance overload, but against the document that is passed
      // in.
      eDelLayerItems = eDgmDelLayerItems.All ;
      Frm_melbeVik_DelLayer frmDelLayer = new Frm_melbeVik_DelLayer(csNewLayer);
      DialogResult dr = frmDelLayer.ShowDialog();
      if (dr != DialogResult.OK) return DialogResult.Cancel;
      eDelLayerItems = frmDelLayer.DelLayerItems;
      return dr;
    }

    /// <summary>
    /// Methode zur Setzung der aktuellen Zeichnungsfarbe im System-Color-Format.
    /// </summary>
    /// <param name="clSysColor">Neue System-Color.</param>
    /// <param name="sCurrentAlphaBlending">Neuer Transparenz-Level.</param>
    public void SetCurrentColor(Color clSysColor, byte sCurrentAlphaBlending)
    {
      // The colour is set first and alpha second, so the explicit alpha replaces the one taken
      // from clSysColor.
      this.CurrentColor = clSysColor;
      this.CurrentAlphaBlending = sCurrentAlphaBlending; 
    }

    /// <summary>
    /// Methode zur Setzung des aktuellen Zeichnungsfarbindex im Standard-Zeichnungsformat.
    /// </summary>
    /// <param name="nColorIndex">Neuer Farbindex.</param>
    /// <param name="sCurrentAlphaBlending">Neuer Transparenz-Level.</param>
    public void SetCurrentColor(int nColorIndex, byte sCurrentAlphaBlending)
    {
      // The index is set first so that the alpha change rebuilds the colour from the new index.
      this.CurrentColorIndex = nColorIndex;
      this.CurrentAlphaBlending = sCurrentAlphaBlending;
    }


    /// <summary>
    /// Methode zum zeichnen des DGM als PNetz.
    /// </summary>
    /// <param name="clColor">Zeichnungsfarbe.</param>
    /// <param name="sAlphaBlending">Transparenz-Level.</param>
    /// <param name="csLayer">Layer in den Objekt eingefügt werden sollen.</param>
    /// <param name="bMeterProgress">Kennzeiohen die Statuleiste verwenden.</param>
    public void DrawAsPNetz(Color clColor, byte sAlphaBlending, string csLayer, bool bMeterProgress)
    {
      double dPercent = 0.0;
      // The target layer is created first and remembered as the current DGM layer, so LayerDgm
      // returns this name from now on.
      CL_aldenorVDRAW.AddNewLayer(csLayer, this.m_clVdDocument);
      this.m_csCurrentLayerDGM = csLayer;


      if (bMeterProgress)
      {
        // The progress bar runs from 0 to 100. It is stopped at the end only when it was started
        // here.
        this.m_clVdDocument.MeterProgress.start("Lade DGM ...",100);
        this.m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);
      }


      vdPolyface clPface = new vdPolyface();
      // The polyface uses the document defaults but is not yet in any layout. It only becomes part
      // of the drawing at AddToActiveLayoutEntities at the end.
      clPface.SetUnRegisterDocument(this.m_clVdDocument);
      clPface.setDocumentDefaults();
      // The layer was created just above, so the lookup by name finds it.
      clPface.Layer = this.m_clVdDocument.Layers.FindName(csLayer);

      // Punkte setzen.
      int i;
      int nIndPkt1, nIndPkt2, nIndPkt3, nIndex1, nColorIndex;

      // Vertices are added in the same order as Punkte, so the point indices stored in the
      // triangles can be used directly as vertex positions, apart from the 1-based shift.
      for (i = 0; i < this.Punkte.Count; i++)
      {
        Point3D Koord = this.KoordWcs(i);
        clPface.VertexList.Add(new VectorDraw.Geometry.gPoint(Koord.X, Koord.Y, Koord.Z));
      }

      // Flächen erzeugen.
      nColorIndex = -1;
      // Counts the faces that were actually added. Skipped triangles do not increase it.
      nIndex1 = -1;
      for (i = 0; i < this.Dreiecke.Count; i++)
      {
        // Löschmarkierung im Dreieck überprüfen.
        if (this.Dreiecke[i].m_lIndPkt1 == -1) continue;

        nIndPkt1 = this.Dreiecke[i].m_lIndPkt1;
        nIndPkt2 = this.Dreiecke[i].m_lIndPkt2;
        nIndPkt3 = this.Dreiecke[i].m_lIndPkt3;

        // Nicht gültige Dreiecke ausfiltern.
        if (nIndPkt1 >= this.Punkte.Count || nIndPkt1 < 0) continue;
        if (nIndPkt2 >= this.Punkte.Count || nIndPkt2 < 0) continue;
        if (nIndPkt3 >= this.Punkte.Count || nIndPkt3 < 0) continue;

        // Farbe ermitteln bei NetzTypen mit Farbanzeige.
        if (base.Application.m_bShowMitFarbe && base.Application.m_bShowDeltaAttribut)
        {
          // The colour value is the height minus the point attribute, so the colour scale shows
          // the difference between the two and not the absolute height.
          double dZ1 = this.Punkte[nIndPkt1].Koordinaten.Z - this.Punkte[nIndPkt1].Attribut;
          double dZ2 = this.Punkte[nIndPkt2].Koordinaten.Z - this.Punkte[nIndPkt2].Attribut;
          double dZ3 = this.Punkte[nIndPkt3].Koordinaten.Z - this.Punkte[nIndPkt3].Attribut;
          // Mittelwert als Höhe verwenden.
          double dZ = (dZ1 + dZ2 + dZ3) / 3;
          // The scale colour is mapped to the nearest drawing colour index, because faces take an
          // index and not a system colour.
          nColorIndex = CL_aldenorVDRAW.SysColorToColorIndex(this.m_clVdDocument, base.Application.ColorScales.GetColor(dZ));
        }
        
        // Fläche als Polyface zeichnen.
        nIndex1++;
        // Face indices are 1-based, so each point index is shifted by one. The first point is
        // repeated as the fourth corner so the triangle is stored as a four-corner face. For
        // example, the triangle (0, 4, 7) becomes the face (1, 5, 8, 1). The colour index is -1
        // unless the delta colouring above set it.
        clPface.AddFaceItem(nIndPkt1 + 1, nIndPkt2 + 1, nIndPkt3 + 1, nIndPkt1 + 1, nColorIndex);

        // Progress Bar aktualisieren.
        if (bMeterProgress)
        {
          // The percentage is based on all triangles, including skipped ones. For example,
          // triangle 250 of 1000 gives 25.0.
          dPercent = 100.0 * i / this.Dreiecke.Count;
          this.m_clVdDocument.MeterProgress.SetProgressBarPercent(dPercent);
        }
      } // End For (i=0...)


      // Stiftfarbe setzen; Flächen ohne eigene Farbe übernehmen diese.
      clPface.PenColor.SystemColor = clColor;

      // Prüfen, ob wir die FaceColor-Methode anwenden sollen.
      if (base.Application.m_bShowMitFarbe  && !base.Application.m_bShowDeltaAttribut)
      {
        ElevatedGradientColors clElevatedGradientColors = new ElevatedGradientColors();

        // Den Farbschlüssel für die Darstellung laden.
        if( this.Application.ColorScales == null )
          this.Application.ColorScales = new CL_melbeVik_ColorScaleContainer() ;

        CL_melbeVik_ColorScale clColorScale = this.Application.ColorScales.ColorScaleToUse;

        // Farbstufen übernehmen.
        for( i = 0; i < clColorScale.Count; i++)
        {
            // Each scale step adds its height as a gradient elevation and assigns its colour at
            // that height.
            clElevatedGradientColors.Elevations.Add(clColorScale[i].Value );
            clElevatedGradientColors.SetAt(clColorScale[i].Value, clColorScale[i].Color.SysColor );
        }
        clPface.GradientColors = clElevatedGradientColors;
      }
      
      // Ist Transparenz aktiviert, dann Alpha berücksichtigen.
      if (sAlphaBlending != 255)
      {
        clPface.PenColor.AlphaBlending = sAlphaBlending;
        clPface.TransparencyMethod = vdFigure.TransparencyMethodEnum.Limpid;
      }

      // XData eintragen.
      this.Add_XData_Standard(clPface, VectorDrawDgmLoader.PolyfaceXDataCode);

      CL_aldenorVDRAW.AddToActiveLayoutEntities(this.m_clVdDocument, clPface);

      if (bMeterProgress)
        this.m_clVdDocument.MeterProgress.stop();
    }

    /// <summary>
    /// Methode zum zeichnen des DGMs als PNetz.
    /// </summary>
    public void DrawAsPNetz()
    {
      // Draws with the current colour, alpha and DGM layer, and always shows progress.
      this.DrawAsPNetz(this.CurrentColor, this.CurrentAlphaBlending, this.LayerDgm, true);
    }
  } // End Of Class.
}// End Of Namespace.
