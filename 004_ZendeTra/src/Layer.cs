/*
 * A modal Windows Forms dialog shows the layers of the VectorDraw document held in
 * Maincontroller.Daten as one row panel per layer. Optional columns let the user make a layer
 * active, switch it on or off, freeze, lock, recolour or delete it. The constructors store their
 * arguments in the shared Maincontroller.Daten and call Undo("BEGIN") on the document. Load sizes
 * the window from the column flags, and AnzeigeAufbauen rebuilds every row from the document, the
 * saved layer states and the layer groups. Every row control is named after its layer, so handlers
 * look the layer up in ListeLayer and in the per-column button dictionaries. Ctrl, Shift or the
 * single/multi button make the click handlers act on every row marked in PanelsMarked.
 */
using aldenor.VDRAW;
using obmeno.PaL.VDTools;
using obmeno.Plan;
using obmeno.Util;
using TelsaNex;
using ZendeTra.Properties;
using OBMENOMessageBoxen;
using EvraRio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace ZendeTra
{
  /// <summary>
  /// Layer is both the dialog and its launcher: the static Anzeigen overloads and the constructors
  /// that take a plan directory each build another Layer and show it modally. The Guid attribute
  /// gives the class a fixed identifier if the type is exposed to COM.
  /// </summary>
  [ Guid( "918DF0FE-7D28-47C5-94EE-D0967392D717" ) ]
  public class Layer : Form
  {
    // Es wird ein vdLayer und eine Kopie von einem anderen vdLayer angelegt.
    // Sowie ein Punkt, um die Maus-Postion zu speichern, damit das Fenster bewegt werden kann.
    // Und ein vdLayer, um immer einen aktiven Layer zu haben.
    private VectorDraw.Professional.vdPrimaries.vdLayer neuerLayer;
    private System.Drawing.Point MausPosition;
    /// <summary>
    /// Holds the active layer from before a delete preview, which temporarily activates another
    /// layer, so it can be written back whatever the user answers. It is also read and set through
    /// AktiverLayer.
    /// </summary>
    private VectorDraw.Professional.vdPrimaries.vdLayer m_AktiverLayer;
    /// <summary>
    /// Layer of the row that LabelMarkieren marked last, exposed read-only through
    /// AusgewaehlterLayer. It stays null until some row has been marked.
    /// </summary>
    private VectorDraw.Professional.vdPrimaries.vdLayer m_ausgewaehlterLayer;

    /// <summary>
    /// Creation panel for a new layer, moved over the name column and shown by
    /// BTN_neuer_Layer_Click. The rest of the form is disabled while it is open.
    /// </summary>
    private Panel PNL_neuer_Layer;
    private TextBox TXT_neuer_Name;
    private Label LBL_neuer_Name;
    private Label LBL_Linie;
    private Label LBL_Staerke2;
    private Label LBL_neu_Farbe;
    private Panel PNL_Buttons;
    private Label LBL_Farbe_Neu;
    /// <summary>
    /// Lock-all button. Its ImageIndex doubles as state: 9 means the next click locks every listed
    /// layer, and 10 means the next click unlocks them all.
    /// </summary>
    private CustomButton BTN_Gesperrt_Alle;
    /// <summary>
    /// On/off-all toggle placed under the on/off column of the rows. Its Active state at click time
    /// is the value written to every listed layer.
    /// </summary>
    private CustomButton BTN_OnOff_Alle;
    /// <summary>
    /// Image list shared by the row buttons and several bottom buttons. Its indices are the numbers
    /// the code writes into ImageIndex (see InitializeComponent).
    /// </summary>
    private ImageList IMG_List_32;
    private Label LBL_alle_Layer;
    private PictureBox PIC_OBMENO_Logo;
    private ImageList IMG_List_50;
    /// <summary>
    /// Hidden text box used as the rename buffer. The on-screen keyboard writes into it, and in-row
    /// editing mirrors the row text into it through TextboxEingabe_TextChanged.
    /// </summary>
    private TextBox TXT_Name;
    private Label LBL_neuerLayerUber;
    /// <summary>
    /// Loading notice from the designer, hidden at the end of FRM_Layer_Load once the rows exist.
    /// </summary>
    private Panel PNL_StartHinweis;
    private Label LBL_StartHinweis;
    /// <summary>
    /// Scrolling container whose only children are the per-layer row panels. LabelMarkieren,
    /// RefreshAllPanelsSize and the key handlers rely on that when they cast or iterate its
    /// children as panels.
    /// </summary>
    private PanelHD PNL_Controls;
    private Label LBL_Ueber_Gesperrt;
    private Label LBL_Ueber_Sichtbar;
    /// <summary>
    /// External scrollbar kept in step with PNL_Controls.VerticalScroll in both directions, by
    /// SCB_Layer_Scroll, PNL_Controls_Scroll and PNL_Controls_MouseWheel.
    /// </summary>
    private VScrollBar SCB_Layer;
    /// <summary>
    /// Bordered frame around PNL_Controls. Its width decides how far the name column grows in
    /// AnzeigeAufbauen. Its X offset turns row positions into form coordinates for the all-layer
    /// buttons.
    /// </summary>
    private Panel PNL_Controls_Vorne;
    private Label LBL_Ueber_aktiv;
    private CustomButton BTN_neuer_Layer;
    private CustomButton BTN_Layer_umbenennen;
    private CustomButton BTN_OK;
    private CustomButton BTN_Name_Abbruch;
    private CustomButton BTN_neuer_Name_OK;
    private Label LBL_Kopf;
    private CustomButton BTN_Abbruch;
    private CustomButton BTN_Layer_Gruppieren;
    private CustomButton BTN_Schraffur;
    private PictureBox PIC_Size;
    /// <summary>
    /// Line, colour and weight part of the creation panel. It is hidden when saved layer states are
    /// in use, because a new layer is then only recorded as a saved state and not as a document
    /// layer.
    /// </summary>
    private Panel PNL_LayDatei;
    private Panel PNL_nurName;
    private CheckBox CHK_nurName;
    /// <summary>
    /// Freeze-all toggle placed under the freeze column. The document's active layer is left out
    /// when its state is applied.
    /// </summary>
    private CustomButton BTN_Freeze_Alle;
    private Label LBL_Linie_neu;
    /// <summary>
    /// Touch replacement for holding Ctrl: while Active, row clicks toggle marks instead of
    /// selecting one row. It is shown only when Maincontroller.Daten.IstEinPC is false.
    /// </summary>
    private CustomButton BTN_Single_Multi;
    private Label LBL_Staerke;
    private ToolTip toolTip;
    /// <summary>
    /// Container for the two image lists and the tooltip, released in Dispose.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Turns a column number into the index of that column's control inside a normal layer row. It
    /// counts the controls PanelAufbauen adds before it: 1 name box, 2 on/off, 3 freeze, 4 lock, 5
    /// colour swatch, 6 line preview, 7 delete. It assumes the row starts with an active button
    /// whenever m_SpalteAktiv is set. Example with every column on: GetIndex(4) = 1 + 1 + 1 + 1 =
    /// 4, the lock button after the active button, the name box, on/off and freeze. Any other
    /// number is returned unchanged.
    /// </summary>
    private int GetIndex(int normalPosition)
    {
      switch (normalPosition)
      {
        case 1:
          return 0 + Convert.ToInt32(m_SpalteAktiv);
        case 2:
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1;
        case 3:
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1 + Convert.ToInt32(m_SpalteOnOff);

        case 4:
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1 + Convert.ToInt32(m_SpalteOnOff) + Convert.ToInt32(m_SpalteSichtbar);

        case 5:
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1 + Convert.ToInt32(m_SpalteOnOff) + Convert.ToInt32(m_SpalteSichtbar) + Convert.ToInt32(m_SpalteGesperrt);

        case 6:
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1 + Convert.ToInt32(m_SpalteOnOff) + Convert.ToInt32(m_SpalteSichtbar) + Convert.ToInt32(m_SpalteGesperrt) + Convert.ToInt32(m_SpalteLinieFarbe);

        case 7:
          // The colour swatch and the line preview are two controls, so the colour/line flag
          // counts twice before the delete button.
          return 0 + Convert.ToInt32(m_SpalteAktiv) + 1 + Convert.ToInt32(m_SpalteOnOff) + Convert.ToInt32(m_SpalteSichtbar) + Convert.ToInt32(m_SpalteGesperrt) + 2 * Convert.ToInt32(m_SpalteLinieFarbe);
      }
      return normalPosition;
    }

    #region Propertys ...

    /// <summary>
    /// The Spalte and Button flags are read when Load computes the width and when PanelAufbauen
    /// builds rows, so they must be set before the dialog is shown. A start with
    /// Maincontroller.Daten.Navi set overrides several of them in FRM_Layer_Load.
    /// </summary>
    public bool SpalteAktiv
    {
      get { return m_SpalteAktiv; }
      set { m_SpalteAktiv = value; }
    }

    public bool SpalteOnOff
    {
      get { return m_SpalteOnOff; }
      set { m_SpalteOnOff = value; }
    }

    public bool SpalteSichtbar
    {
      get { return m_SpalteSichtbar; }
      set { m_SpalteSichtbar = value; }
    }

    public bool SpalteGesperrt
    {
      get { return m_SpalteGesperrt; }
      set { m_SpalteGesperrt = value; }
    }

    public bool SpalteLinieFarbe
    {
      get { return m_SpalteLinieFarbe; }
      set { m_SpalteLinieFarbe = value; }
    }

    /// <summary>
    /// Write-only. The delete column is also cleared by NurNameAnzeigen and by a Navi start.
    /// </summary>
    public bool SpalteLoeschen
    {
      set { m_SpalteLoeschen = value; }
    }

    /// <summary>
    /// Setting true clears every column except the name and hides the create, rename and group
    /// buttons. Setting false changes nothing, so earlier flags stay as they were. The hatch button
    /// flag and LinieFarbeAendern are not touched.
    /// </summary>
    public bool NurNameAnzeigen
    {
      set
      {
        if (value)
        {
          m_SpalteOnOff = false;
          m_SpalteAktiv = false;
          m_SpalteGesperrt = false;
          m_SpalteLinieFarbe = false;
          m_SpalteLoeschen = false;
          m_SpalteSichtbar = false;
          m_ButtonGruppenAnzeigen = false;
          m_ButtonLayerAnlegenAnzeigen = false;
          m_ButtonLayerUmbenennenAnzeigen = false;
        }
      }
    }

    public bool ButtonLayerAnlegenAnzeigen
    {
      get { return m_ButtonLayerAnlegenAnzeigen; }
      set { m_ButtonLayerAnlegenAnzeigen = value; }
    }

    public bool ButtonLayerUmbenennenAnzeigen
    {
      get { return m_ButtonLayerUmbenennenAnzeigen; }
      set { m_ButtonLayerUmbenennenAnzeigen = value; }
    }

    public bool ButtonGruppenAnzeigen
    {
      get { return m_ButtonGruppenAnzeigen; }
      set { m_ButtonGruppenAnzeigen = value; }
    }

    public bool ButtonSchraffurAnzeigen
    {
      get { return m_ButtonSchraffurAnzeigen; }
      set { m_ButtonSchraffurAnzeigen = value; }
    }

    public bool LinieFarbeAendern
    {
      get { return m_LinieFarbeAendern; }
      set { m_LinieFarbeAendern = value; }
    }

    /// <summary>
    /// Forwards to the shared Maincontroller.Daten, so every Layer instance sees the value.
    /// LayerGruppenLesen looks for the group file in this directory.
    /// </summary>
    public string PlanVerzeichniss
    {
      get { return Maincontroller.Daten.PlanVerzeichniss; }
      set { Maincontroller.Daten.PlanVerzeichniss = value; }
    }

    /// <summary>
    /// Forwards to the shared current document. Setting it after construction retargets the dialog,
    /// but Undo("BEGIN") was already called on the document that was current during construction.
    /// </summary>
    public vdDocument Plan
    {
      get { return Maincontroller.Daten.aktuellesDokument; }
      set { Maincontroller.Daten.aktuellesDokument = value; }
    }

    public vdLayer AktiverLayer
    {
      get { return m_AktiverLayer; }
      set { m_AktiverLayer = value; }
    }

    public vdLayer AusgewaehlterLayer
    {
      get { return m_ausgewaehlterLayer; }
    }

    /// <summary>
    /// Shared flag. When false, on-screen keyboards are used for names and the single/multi button
    /// is shown. When true, renaming edits the row's name box in place.
    /// </summary>
    public bool IstEinPC
    {
      get { return Maincontroller.Daten.IstEinPC; }
      set { Maincontroller.Daten.IstEinPC = value; }
    }

    /// <summary>
    /// Only sets the initial colour of the hatch button in Load. The hatch visibility in the
    /// drawing changes only when BTN_Schraffur_Click runs.
    /// </summary>
    public bool SchraffurAn
    {
      get { return m_SchraffurAn; }
      set { m_SchraffurAn = value; }
    }

    /// <summary>
    /// Shared filter flag. When false, AnzeigeAufbauen leaves out layer "0" and the other fixed
    /// names it checks, both from the document and from the saved states.
    /// </summary>
    public bool OBMENOLayer
    {
      get { return Maincontroller.Daten.OBMENOLayer; }
      set { Maincontroller.Daten.OBMENOLayer = value; }
    }

    /// <summary>
    /// The setter keeps the caller's list object, so later changes to that list take effect at the
    /// next AnzeigeAufbauen.
    /// </summary>
    public List<string> LayerUnsichtbar
    {
      get { return m_LayerUnsichtbar; }
      set { m_LayerUnsichtbar = value; }
    }

    /// <summary>
    /// The getter rebuilds the saved-state list from every row in ListeLayer, document layers and
    /// saved-only entries alike. It also stores that list in m_gespeicherteLayer, which the next
    /// rebuild reads. On is written as the inverse of Frozen rather than from the layer's On flag;
    /// Locked comes from Lock. The setter stores a caller's list, and each name in it that is
    /// missing from the document becomes a saved-only row on the next rebuild.
    /// </summary>
    public CL_gV_LayerSettings gespeicherteLayer
    {
      get
      {
        m_gespeicherteLayer = new CL_gV_LayerSettings();
        foreach (var keyValueLayer in ListeLayer)
        {
          CL_gV_LayerState state = new CL_gV_LayerState();
          state.LayerName = keyValueLayer.Key;
          state.Frozen = keyValueLayer.Value.Frozen;
          state.Locked = keyValueLayer.Value.Lock;
          state.On = !keyValueLayer.Value.Frozen;
          m_gespeicherteLayer.Add(state);
        }
        return m_gespeicherteLayer;
      }
      set { m_gespeicherteLayer = value; }
    }

    /// <summary>
    /// When true, the colour and line labels of document layers get click handlers that open the
    /// line/colour editor. It has to be set before the rows are built.
    /// </summary>
    public bool AusCAD
    {
      get { return m_ausCAD; }
      set { m_ausCAD = value; }
    }

    #endregion Propertys ...

    /// <summary>
    /// Rows by layer name. It holds the document layers that passed the filters, plus vdLayer
    /// objects made only to carry the state of saved names that are missing from the document.
    /// AnzeigeAufbauen rebuilds it. After a rename, a key keeps the old name until the next
    /// rebuild.
    /// </summary>
    private Dictionary<string, vdLayer> ListeLayer = new Dictionary<string, vdLayer>();
    /// <summary>
    /// Per-row column buttons keyed by row name. A row is in a dictionary only if its column was
    /// built: saved-only rows have no active button, group headers have no lock button, and
    /// collapsed group members have no buttons at all.
    /// </summary>
    private Dictionary<string, TelsaNex.CustomButton> ButtonsAktiv = new Dictionary<string, CustomButton>();
    private Dictionary<string, TelsaNex.CustomButton> ButtonsOnOff = new Dictionary<string, CustomButton>();
    private Dictionary<string, TelsaNex.CustomButton> ButtonsFreeze = new Dictionary<string, CustomButton>();
    private Dictionary<string, TelsaNex.CustomButton> ButtonsGesperrt = new Dictionary<string, CustomButton>();
    /// <summary>
    /// Multi-selection: row panels marked by Ctrl, Shift or the multi button, keyed by row name.
    /// When it holds the clicked row, the on/off, freeze, lock, colour and delete handlers act on
    /// every entry; otherwise they act on the clicked row alone.
    /// </summary>
    private Dictionary<string, Panel> PanelsMarked = new Dictionary<string, Panel>();

    /// <summary>
    /// Set while Ctrl or Shift has rewired the row click handlers. Key auto-repeat therefore does
    /// not rewire them again, and KeyUp restores them only once.
    /// </summary>
    private bool pressed = false;

    // Bewegen des Fensters
    private bool FensterBewegen = false;

    // Prüfung ob ein neuer Layer angelegt werden soll
    private bool AnlegenLayer = false;

    // Prüfung ob das Fenster schon aufgebaut wurde
    private bool Loaded = false;

    /// <summary>
    /// Names of the group header rows built in the current pass. The on/off and freeze handlers use
    /// it to tell a group header from a layer row.
    /// </summary>
    private List<string> LayerLabel = new List<string>();
    /// <summary>
    /// True only while PanelAufbauen builds a group header row; it changes which controls that row
    /// gets.
    /// </summary>
    private bool IstGruppe = false;
    private string LayerNameWork = "";
    /// <summary>
    /// Name of the one expanded group, or empty. Only members of this group get rows of their own;
    /// the other groups show just their header.
    /// </summary>
    private string GruppePlus = "";
    /// <summary>
    /// Y position of the next row. It is reset to 0 before each rebuild and advanced by 60 px per
    /// row.
    /// </summary>
    private int PanelZeile = 0;
    /// <summary>
    /// Name of the selected row. It is also the anchor for Shift range marking and the layer the
    /// rename button acts on. It starts empty and takes the first sorted name on the first rebuild.
    /// </summary>
    private string LayerAuswahl = "";

    #region Spaltenbereiche ...

    /// <summary>
    /// X of the name column in the last row built. BTN_neuer_Layer_Click places the creation panel
    /// there.
    /// </summary>
    private int SpalteName = 0;

    // maximale Breite ohne die Spalte Name
    private int AnfangsMaxBreite = 0;

    // aktuelle maximale Breite - verändert sich mit der Breite der Spalte Name
    private int MaxBreite = 0;

    // Zum aktiven Ändern des Namen
    private TextBox TextboxEingabe = null;

    /// <summary>
    /// Starting width of the name column. AnzeigeAufbauen adds any spare frame width to it.
    /// </summary>
    private const int SpalteNameAnfangsBreite = 370;
    private int SpalteNameBreite = SpalteNameAnfangsBreite;
    private const int SpaltenBreitenAbstand = 10;
    private const int AbstandLinieFarbe = 10;
    /// <summary>
    /// Width of the line preview label in the colour/line column.
    /// </summary>
    private const int BreiteLinieButtons = 230;

    #endregion Spaltenbereiche ...

    // Höhe aller Zeilen
    private int StandardHoehe = 50;

    // Größe vom Fenster ist vollbildschirm oder nicht
    private bool FullSize = false;

    // aktuelle Größe vom Fenster
    private Size AktuelleGroesse = new Size(0, 0);

    // alle vom letzten mal gespeicherten Layer => es dürfen keine neuen angelegt werden
    // Favoriten DXF-Plan mit Layern
    private Dictionary<string, LayerSicher> DictGespeicherteLayer = new Dictionary<string, LayerSicher>();

    // Grundeinstellungen für die Anzeigen
    private bool m_SchraffurAn = true;

    /// <summary>
    /// Column defaults are all on. FRM_Layer_Load turns several off when Maincontroller.Daten.Navi
    /// is set, overriding any values a caller gave.
    /// </summary>
    private bool m_SpalteAktiv = true;
    private bool m_SpalteOnOff = true;
    private bool m_SpalteSichtbar = true;
    private bool m_SpalteGesperrt = true;
    private bool m_SpalteLinieFarbe = true;
    private bool m_SpalteLoeschen = true;
    private bool m_ButtonLayerAnlegenAnzeigen = true;
    private bool m_ButtonLayerUmbenennenAnzeigen = true;
    private bool m_ButtonGruppenAnzeigen = true;
    private bool m_ButtonSchraffurAnzeigen = true;
    private bool m_LinieFarbeAendern = true;

    /// <summary>
    /// Line/colour editor. A new instance is created for every edit and disposed afterwards, so
    /// this initial instance is only replaced.
    /// </summary>
    private LinieFarbe1 LinienFarbenFenster = new LinieFarbe1();
    /// <summary>
    /// Names listed here are not shown, whatever OBMENOLayer is.
    /// </summary>
    private List<string> m_LayerUnsichtbar = new List<string>();
    /// <summary>
    /// Saved layer states from the caller or from the gespeicherteLayer getter. Null means there
    /// are no saved states, and new layers then go straight into the document.
    /// </summary>
    private CL_gV_LayerSettings m_gespeicherteLayer = null;
    private bool m_ausCAD = false;

    /// <summary>
    /// Win32 HideCaret, used so the read-only name boxes show no blinking text cursor when they
    /// take focus.
    /// </summary>
    [DllImport( "user32.dll" )]
    private static extern bool HideCaret( IntPtr hWnd );

    /// <summary>
    /// Uses whatever document Maincontroller.Daten already holds. That document must be set
    /// beforehand, because CommandAction.Undo is called on it at the end.
    /// </summary>
    public Layer()
    {
      InitializeComponent();

      // The wheel scrolls PNL_Controls itself; the handler copies the resulting position into the
      // external scrollbar.
      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      // MinimumSize is still the designer default here. FRM_Layer_Load replaces AktuelleGroesse
      // once the real width is known.
      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      // Pairs with BTN_Abbruch_Click, which calls CommandAction.Undo with an empty string and
      // redraws when the dialog is cancelled. BTN_OK_Click makes no undo call.
      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// Ignores both arguments, which lets ScrollbarMoveToMarkedLayer call it with nulls to
    /// resynchronise the scrollbar.
    /// </summary>
    private void PNL_Controls_MouseWheel( object sender,
                                          MouseEventArgs e )
    {
      SCB_Layer.Value = PNL_Controls.VerticalScroll.Value;
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    public Layer( vdDocument Dokument )
    {
      // The document is stored before InitializeComponent and before the undo call that needs it.
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    public Layer( vdDocument Dokument,
                  string LaenderCode )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // The language code is stored before SpracheUmschalten, so the labels and tooltips are
      // translated into it.
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    public Layer( vdDocument Dokument,
                  string LaenderCode,
                  string temp,
                  bool cad )
    {
      // cad only sets AusCAD on this instance, which decides whether the colour and line labels of
      // document layers can be clicked.
      AusCAD = cad;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    public Layer( vdDocument Dokument,
                  bool Navi )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // Navi goes into the shared data. FRM_Layer_Load then drops the active, colour/line and
      // delete columns and the create and rename buttons.
      Maincontroller.Daten.Navi = Navi;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument.
    /// keyboard function works with navi or pc only.
    /// </summary>
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the keyboard functions with no pc as default</param>
    /// <param name="LaenderCode">Language 2-letter id-code</param>
    public Layer( vdDocument Dokument,
                  bool Navi,
                  string LaenderCode )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // Navi and the language code are both shared, so later dialogs keep them until they are set
      // again.
      Maincontroller.Daten.Navi = Navi;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// keyboard function works with pc or not necessary
    /// </summary>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="Dokument">Current.Document</param>
    public Layer( bool IstEinPC,
                  vdDocument Dokument )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // IstEinPC is shared, so it also affects later dialogs until it is set again.
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// keyboard function works with pc or not necessary
    /// </summary>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="Dokument">Current.Document</param>
    public Layer( bool IstEinPC,
                  vdDocument Dokument,
                  string LaenderCode )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // Same as the previous overload, with the language stored before the texts are translated.
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;

      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// keyboard function works with pc or not necessary
    /// </summary>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="Dokument">Current.Document</param>
    public Layer( bool IstEinPC,
                  vdDocument Dokument,
                  string LaenderCode,
                  bool cad )
    {
      AusCAD = cad;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;

      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// keyboard function works with pc or navi or both
    /// </summary>
    /// <param name="Navi">Set the Keyboard working with only navi</param>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="Dokument">Current.Document</param>
    public Layer( vdDocument Dokument,
                  bool Navi,
                  bool IstEinPC )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      // Navi narrows the columns in Load, and IstEinPC chooses between in-place renaming and the
      // on-screen keyboard.
      Maincontroller.Daten.Navi = Navi;
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument.
    /// </summary>
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the Keyboard working with only navi</param>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="LaenderCode">Language 2-letter id-code</param>
    public Layer( vdDocument Dokument,
                  bool Navi,
                  bool IstEinPC,
                  string LaenderCode )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      Maincontroller.Daten.Navi = Navi;
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument.
    /// </summary>
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the Keyboard working with only navi</param>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="LaenderCode">Language 2-letter id-code</param>
    public Layer( vdDocument Dokument,
                  bool Navi,
                  bool IstEinPC,
                  string LaenderCode,
                  bool cad )
    {
      // AusCAD is set first, so the rows built in Load already know whether colour and line can be
      // edited.
      AusCAD = cad;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      Maincontroller.Daten.Navi = Navi;
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    /// <param name="VerzeichnissPlan">PlanVerzeichnis.KD.KDNR.PlanNamePlus</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    public Layer( vdDocument Dokument,
                  string VerzeichnissPlan,
                  bool Navi )
    {
      // This instance only prepares shared state. It stores the plan directory, then builds a
      // second Layer with (Dokument, Navi) and shows it modally before this constructor returns.
      // The second dialog reads the group file from that directory during its Load.
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    /// <param name="VerzeichnissPlan">PlanVerzeichnis.KD.KDNR.PlanNamePlus</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    public Layer( vdDocument Dokument,
                  string VerzeichnissPlan,
                  bool Navi,
                  string LaenderCode )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      Layer LayerFenster = new Layer( Dokument, Navi );
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    /// <param name="VerzeichnissPlan">PlanVerzeichnis.KD.KDNR.PlanNamePlus</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    /// <param name="IstEinPC">Set the Layer menu without pc-keyboard is possible</param>
    public Layer( vdDocument Dokument,
                  string VerzeichnissPlan,
                  bool Navi,
                  bool IstEinPC )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
      // IstEinPC is stored before the second instance is created and shown, so its Load and its
      // rename path use it.
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// you must use the layers in this vdocument
    /// </summary>
    ///
    /// <param name="Dokument">Current.Document</param>
    /// <param name="VerzeichnissPlan">PlanVerzeichnis.KD.KDNR.PlanNamePlus</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    /// <param name="IstEinPC">Set the Layer menu without pc-keyboard is possible</param>
    public Layer( vdDocument Dokument,
                  string VerzeichnissPlan,
                  bool Navi,
                  bool IstEinPC,
                  string LaenderCode,
                  bool ausCAD )
    {
      Maincontroller.Daten.aktuellesDokument = Dokument;
      InitializeComponent();

      PNL_Controls.MouseWheel += new MouseEventHandler(PNL_Controls_MouseWheel);

      AktuelleGroesse = MinimumSize;

      #region Sprache auf Deutsch setzen

      SpracheUmschalten();

      #endregion Sprache auf Deutsch setzen

      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "BEGIN" );
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      // ausCAD is also copied to the second instance, which is the dialog the user works in.
      AusCAD = ausCAD;
      m_ausCAD = ausCAD;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.AusCAD = ausCAD;
      Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// You must use the layers in this vdocument
    /// </summary>
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    public static void Anzeigen( vdDocument Dokument,
                                 bool Navi )
    {
      Layer LayerFenster = new Layer( Dokument, Navi );
      // OBMENOLayer is written to Maincontroller.Daten, so "0", "OBMENO-Maschine" and the
      // pilot layers stay hidden in later dialogs too, until it is set again.
      if ( Navi )
        LayerFenster.OBMENOLayer = false;
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// You must use the layers in this vdocument
    /// </summary>
    /// <param name="Dokument">Current.Document</param>
    /// <param name="Navi">Set the Navi-Buttons working</param>
    public static void Anzeigen( vdDocument Dokument,
                                 bool Navi,
                                 bool IstEinPC )
    {
      // IstEinPC is stored before construction, so the new dialog's rows and buttons follow it.
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.ShowDialog();
    }

    public static void Anzeigen( vdDocument Dokument,
                                 string VerzeichnissPlan,
                                 bool Navi )
    {
      // The plan directory has to be stored before ShowDialog, because the dialog's Load reads the
      // group file from it.
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.ShowDialog();
    }

    /// <param name="Dokument">Current.Document</param>
    /// <param name="IstEinPC">Set the Keyboard not active for computernavi</param>
    /// <param name="VerzeichnissPlan">PlanVerzeichnis.KD.KDNR.PlanNamePlus</param>
    public static void Anzeigen( vdDocument Dokument,
                                 string VerzeichnissPlan,
                                 bool Navi,
                                 bool IstEinPC )
    {
      Maincontroller.Daten.IstEinPC = IstEinPC;
      Maincontroller.Daten.PlanVerzeichniss = VerzeichnissPlan;
      Layer LayerFenster = new Layer( Dokument, Navi );
      LayerFenster.ShowDialog();
    }

    /// <summary>
    /// Runs once before the first display. It reads the groups, applies the Navi defaults, fixes
    /// the width from the enabled columns, builds the rows and sets the all-layer buttons. Column
    /// flags changed after this point do not resize the window.
    /// </summary>
    private void FRM_Layer_Load( object sender,
                                 EventArgs e )
    {
      // The size picture shows the opposite of the current state: the reduce image while the form
      // is full size.
      PIC_Size.Image = FullSize ? Resources.Reduced_Size : Resources.Full_Size;

      // Reads the group file, if present, before the first rebuild.
      LayerGruppenLesen();

      #region Grundeinstellungen

      if ( Maincontroller.Daten.Navi ) // navigation die nicht gebraucht werden abwählen
      {
        m_SpalteAktiv = false;
        m_SpalteOnOff = true;
        m_SpalteSichtbar = true;
        m_SpalteGesperrt = true;
        m_SpalteLinieFarbe = false;
        m_SpalteLoeschen = false;
        m_ButtonLayerAnlegenAnzeigen = false;
        m_ButtonLayerUmbenennenAnzeigen = false;
        m_LinieFarbeAendern = false;
      }

      #endregion Grundeinstellungen

      // The starting column width is kept apart, so AnzeigeAufbauen can hand any spare frame width
      // to the name column.
      AnfangsMaxBreite = FensterbreiteBerechnen();

      // Form width = frame X (4) + column width + scrollbar width (45) + 10. A column width of 990
      // gives a form 1049 wide.
      Width = PNL_Controls_Vorne.Location.X + AnfangsMaxBreite + SCB_Layer.Width + 10;

      // Narrow layouts are raised to 525 px. AnfangsMaxBreite then takes the frame's resulting
      // width, so the rows fill the frame.
      if ( Size.Width < 525 )
      {
        Size = new Size( 525, Size.Height );
        AnfangsMaxBreite = PNL_Controls_Vorne.Width;
      }

      // Minimum and maximum share the current height, so the user can only widen the form, up to
      // ten times its starting width.
      MinimumSize = Size;
      AktuelleGroesse = MinimumSize;
      MaximumSize = new Size( Size.Width * 10, Size.Height );
      BringToFront();
      Focus();
      // KeyPreview lets the form see Ctrl, Shift and Escape before the focused row control does.
      KeyPreview = true;

      // Rows are built after the size is fixed, because AnzeigeAufbauen derives the name column
      // width from the frame width.
      AnzeigeAufbauen();

      // The button flags are applied to the buttons only here, so changing them later needs a new
      // dialog.
      BTN_neuer_Layer.Visible = m_ButtonLayerAnlegenAnzeigen;
      BTN_Layer_umbenennen.Visible = m_ButtonLayerUmbenennenAnzeigen;
      BTN_Layer_Gruppieren.Visible = m_ButtonGruppenAnzeigen;

      BTN_Schraffur.Visible = m_ButtonSchraffurAnzeigen;
      BTN_Schraffur.BackColor = m_SchraffurAn ? Color.FromArgb( 255, 204, 0 ) : Color.WhiteSmoke;

      PNL_StartHinweis.Visible = false;
      PNL_Controls_Vorne.Visible = true;
      ScrollbarMoveToMarkedLayer();

      #region Alle Layer On-Off-Button

      // The on/off-all button starts as OFF from the designer and switches to ON as soon as one
      // listed layer is on.
      foreach ( vdLayer vdLayer in ListeLayer.Values )
      {
        if ( vdLayer.On )
        {
          BTN_OnOff_Alle.BackgroundImage = Resources.ON;
          BTN_OnOff_Alle.Active = true;
          break;
        }
      }

      #endregion Alle Layer On-Off-Button

      #region Alle Layer Gesperrt-Button

      // The lock-all button starts at 10 from the designer. Any unlocked listed layer sets it to
      // 9, which BTN_Gesperrt_Alle_Click reads as lock all on the next click.
      foreach ( vdLayer vdLayer in ListeLayer.Values )
      {
        if ( !vdLayer.Lock )
        {
          BTN_Gesperrt_Alle.ImageIndex = 9;
          break;
        }
      }

      #endregion Alle Layer Gesperrt-Button
    }

    /// <summary>
    /// Adds a 5 px margin on each side, the name column plus 10, and a 60 px slot (50 px button +
    /// 10 px spacing) for each enabled button column. The colour/line column also adds the 230 px
    /// preview and its 10 px gap. Example with every column on: 5 + 60 + 380 + 60 + 60 + 60 + 300 +
    /// 60 + 5 = 990. In Navi mode: 5 + 380 + 3 × 60 + 5 = 570. The result is also left in
    /// MaxBreite.
    /// </summary>
    private int FensterbreiteBerechnen()
    {
      MaxBreite = 5;
      MaxBreite += ( m_SpalteAktiv ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand );
      // Spalte Name
      MaxBreite += SpalteNameBreite + SpaltenBreitenAbstand;
      MaxBreite += ( m_SpalteOnOff ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand );
      MaxBreite += ( m_SpalteSichtbar ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand );
      MaxBreite += ( m_SpalteGesperrt ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand );
      MaxBreite += ( m_SpalteLinieFarbe ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand + BreiteLinieButtons + AbstandLinieFarbe );
      MaxBreite += ( m_SpalteLoeschen ? 1 : 0 ) * ( StandardHoehe + SpaltenBreitenAbstand );
      MaxBreite += 5;
      return MaxBreite;
    }

    /// <summary>
    /// Loaded gates Layer_Resize. Resize events raised during InitializeComponent and Load, before
    /// the form is shown, are ignored.
    /// </summary>
    private void Layer_Shown( object sender,
                              EventArgs e )
    {
      Loaded = true;
    }

    /// <summary>
    /// Throws every row away and rebuilds the list from scratch. It runs after each change that
    /// alters rows: delete, create, rename, group edit or expanding a group. LayerAuswahl,
    /// GruppePlus and m_gespeicherteLayer carry over between rebuilds. The panel is hidden while
    /// rows are added.
    /// </summary>
    private void AnzeigeAufbauen()
    {
      // Spare frame width goes to the name column. Example: a 1200 px frame and a column total of
      // 990 give a 580 px name column and 1200 px rows.
      if ( PNL_Controls_Vorne.Width > AnfangsMaxBreite )
      {
        SpalteNameBreite = SpalteNameAnfangsBreite + PNL_Controls_Vorne.Width - AnfangsMaxBreite;
        MaxBreite = PNL_Controls_Vorne.Width;
      }
      else
      {
        SpalteNameBreite = SpalteNameAnfangsBreite;
        MaxBreite = AnfangsMaxBreite;
      }

      AnlegenLayer = false;
      PanelZeile = 0;

      PNL_Controls.Controls.Clear();
      PNL_Controls.Visible = false;

      // These dictionaries point at controls of the old rows, so they are cleared together with
      // the panel.
      PanelsMarked.Clear();
      ListeLayer.Clear();
      ButtonsAktiv.Clear();
      ButtonsOnOff.Clear();
      ButtonsGesperrt.Clear();
      ButtonsFreeze.Clear();

      LayerLabel.Clear();

      // Removed layers stay in the collection with Deleted set and are skipped here. This is how
      // RemoveLayer makes a layer disappear from the list after the rebuild.
      foreach ( vdLayer tempLayer in Maincontroller.Daten.aktuellesDokument.Layers )
      {
        if ( tempLayer.Deleted )
          continue;

        // Without OBMENOLayer, layer "0", "OBMENO-Maschine" and every "OBMENO_Pilot..."
        // layer are hidden, except those starting with "OBMENO_Pilot_DGM".
        if ( !Maincontroller.Daten.OBMENOLayer && tempLayer.Name.Equals( "0" ) )
          continue;

        if ( !Maincontroller.Daten.OBMENOLayer && tempLayer.Name.Equals( "OBMENO-Maschine" ) )
          continue;

        if ( !Maincontroller.Daten.OBMENOLayer && tempLayer.Name.StartsWith( "OBMENO_Pilot" ) && !tempLayer.Name.StartsWith( "OBMENO_Pilot_DGM" ) )
          continue;

        if ( m_LayerUnsichtbar.Contains( tempLayer.Name ) )
          continue;

        // Names are dictionary keys, so two document layers with the same name that both pass the
        // filters would make Add throw.
        ListeLayer.Add( tempLayer.Name,
                        tempLayer );
        if ( DictGespeicherteLayer.ContainsKey( tempLayer.Name ) )
          DictGespeicherteLayer[tempLayer.Name].InDXF = true;
      }

      #region gespeicherte Layers aus der XML-Datei hinzufügen

      DictGespeicherteLayer = new Dictionary<string, LayerSicher>();
      if ( m_gespeicherteLayer != null )
      {
        // Saved states are merged only for names not already listed from the document. For every
        // other name, the document's own state wins.
        foreach ( CL_gV_LayerState state in m_gespeicherteLayer )
        {
          if ( !Maincontroller.Daten.OBMENOLayer && state.LayerName.Equals( "0" ) )
            continue;

          if ( !Maincontroller.Daten.OBMENOLayer && state.LayerName.StartsWith( "OBMENO_Pilot" ) && !state.LayerName.StartsWith( "OBMENO_Pilot_DGM" ) )
            continue;

          if ( m_LayerUnsichtbar.Contains( state.LayerName ) )
            continue;

          // Layer In DXF-Datei?
          if ( !ListeLayer.ContainsKey( state.LayerName ) )
            DictGespeicherteLayer.Add( state.LayerName,
                                       new LayerSicher( state ) );
        }
      }

      // Each saved-only name gets a vdLayer built against the document, carrying the saved Frozen,
      // Lock and On flags. It is not passed to Layers.AddItem here; it exists only so the rows can
      // show it.
      foreach ( KeyValuePair<string, LayerSicher> layerSicher in DictGespeicherteLayer )
      {
        vdLayer neuerLayer = new vdLayer( Maincontroller.Daten.aktuellesDokument, layerSicher.Key );
        neuerLayer.Frozen = layerSicher.Value.Frozen;
        neuerLayer.Lock = layerSicher.Value.Locked;
        neuerLayer.On = layerSicher.Value.On;
        ListeLayer.Add( layerSicher.Key, neuerLayer );
      }

      #endregion gespeicherte Layers aus der XML-Datei hinzufügen

      // With no layers, the panel stays empty and the scrollbar keeps its previous range.
      if ( ListeLayer.Count != 0 )
      {
        #region Layer aufbauen

        // Gruppen rein?
        List<string> ListeDieLayer = ListeLayer.Keys.ToList();
        // Rows follow the default string sort of the current culture.
        ListeDieLayer.Sort();
        foreach ( string key in ListeDieLayer )
        {
          if ( !OBMENOLayer )
            if ( key.StartsWith( "OBMENO_Pilot" ) && !key.StartsWith( "OBMENO_Pilot_DGM" ) )
              continue;

          IstGruppe = false;

          LayerNameWork = key;

          // When nothing is selected yet, the first sorted name becomes the selection.
          if ( string.IsNullOrEmpty( LayerAuswahl ) )
            LayerAuswahl = LayerNameWork;

          // For a group member, the first member met in sort order emits the group's header row.
          // Later members add nothing unless their group is the expanded one, in which case each
          // gets its own row. Those rows follow the sort order of their own names, so they come
          // after the header but can mix with other names that sort between them.
          if ( Maincontroller.Daten.LayerGruppe.ContainsKey( key ) )
          {
            if ( LayerLabel.IndexOf( Maincontroller.Daten.LayerGruppe[key] ) == -1 )
            {
              LayerNameWork = Maincontroller.Daten.LayerGruppe[key];
              IstGruppe = true;
              LayerLabel.Add( LayerNameWork );
              PanelAufbauen( LayerNameWork );
              IstGruppe = false;
            }
            if ( GruppePlus.Equals( Maincontroller.Daten.LayerGruppe[key] ) )
            {
              PanelAufbauen( key );
            }
          }
          else
          {
            PanelAufbauen( key );
          }
        }

        #endregion Layer aufbauen

        // The scroll range is recomputed from the new content height.
        ScrollbarResize();
      }

      PNL_Controls.Visible = true;

      // Gives every row the current MaxBreite, in case the name column grew.
      RefreshAllPanelsSize();

      // gerade aktiven Layer markieren
      if ( ListeLayer.ContainsKey( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name ) )
      {
        LabelMarkieren( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name );
      }
      else
      {
        LabelMarkieren( LayerAuswahl );
      }

      // Each rebuild returns to single selection: the marks were cleared at the start and the new
      // rows are wired to TXT_Name_Click. The single/multi button is shown only when IstEinPC is
      // false.
      BTN_Single_Multi.Visible = ( Maincontroller.Daten.IstEinPC ? 0 : 1 ) != 0;
      BTN_Single_Multi.Active = false;
      BTN_Single_Multi.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TXT_Single",
                                                                                      "Einzeln\r\nAuswahl" );
    }

    /// <summary>
    /// Sets every row to MaxBreite wide and one row height plus 10 px tall.
    /// </summary>
    private void RefreshAllPanelsSize()
    {
      foreach ( Panel panelLayer in PNL_Controls.Controls )
      {
        panelLayer.Size = new Size( MaxBreite, StandardHoehe + 10 );
      }
    }

    /// <summary>
    /// After a resize, moves each visible all-layer button under its column. It reads the X of the
    /// matching control in the first row and adds the frame offset. The all-layers label goes to
    /// the left of the first visible button. It relies on the first row having its column controls
    /// at the GetIndex positions.
    /// </summary>
    private void AllVisibilityButtonsMove()
    {
      if ( PNL_Controls.Controls.Count == 0 )
        return;

      Panel ErsterPanel = PNL_Controls.Controls[0] as Panel;

      // Alle On-Off-Button
      if ( BTN_OnOff_Alle.Visible )
      {
        Control ControlOnOff = ErsterPanel.Controls[GetIndex( 2 )];
        BTN_OnOff_Alle.Location = new Point( ControlOnOff.Location.X + PNL_Controls_Vorne.Location.X,
                                             BTN_OnOff_Alle.Location.Y );
        LBL_alle_Layer.Location = new Point( BTN_OnOff_Alle.Location.X - ( LBL_alle_Layer.Width + 10 ),
                                             LBL_alle_Layer.Location.Y );
      }

      // Alle on Freeze Button
      if ( BTN_Freeze_Alle.Visible )
      {
        Control ControlFrozen = ErsterPanel.Controls[GetIndex( 3 )];
        BTN_Freeze_Alle.Location = new Point( ControlFrozen.Location.X + PNL_Controls_Vorne.Location.X,
                                              BTN_Freeze_Alle.Location.Y );
        if ( !m_SpalteOnOff )
          LBL_alle_Layer.Location = new Point( BTN_Freeze_Alle.Location.X - ( LBL_alle_Layer.Width + 10 ),
                                               LBL_alle_Layer.Location.Y );
      }

      // Alle auf Gesperrt-Button
      if ( BTN_Gesperrt_Alle.Visible )
      {
        Control ControlGesperrt = ErsterPanel.Controls[GetIndex( 4 )];
        BTN_Gesperrt_Alle.Location = new Point( ControlGesperrt.Location.X + PNL_Controls_Vorne.Location.X,
                                                BTN_Gesperrt_Alle.Location.Y );
        if ( !m_SpalteOnOff && !m_SpalteSichtbar )
          LBL_alle_Layer.Location = new Point( BTN_Gesperrt_Alle.Location.X - ( LBL_alle_Layer.Width + 10 ),
                                               LBL_alle_Layer.Location.Y );
      }
    }

    /// <summary>
    /// Hides the caret whenever a read-only name box takes focus. The rename path removes this
    /// handler while editing and adds it back afterwards.
    /// </summary>
    private void TXT_Name_GotFocus( object sender,
                                    EventArgs args )
    {
      TextBox box = (TextBox)sender;

      HideCaret( box.Handle );
    }

    /// <summary>
    /// Appends one row panel at PanelZeile and advances it. Controls are added left to right in
    /// column order, all named after the row, with 50 px buttons on a 60 px pitch; this order is
    /// what GetIndex counts. Right-anchored columns follow the form width while the name box
    /// stretches. Which controls appear depends on the column flags, on IstGruppe and on whether
    /// the name is a saved-only entry.
    /// </summary>
    private void PanelAufbauen( string LayerName )
    {
      Panel PanelLayer = new Panel();
      PanelLayer.Click += new EventHandler( TXT_Name_Click );
      PanelLayer.MinimumSize = new Size( AnfangsMaxBreite, StandardHoehe + 10 );
      PanelLayer.Size = new Size( MaxBreite, StandardHoehe + 10 );
      PanelLayer.Name = LayerName;

      #region Alle Aktiv-Buttons

      int SpaltenPosition = 5;
      if ( m_SpalteAktiv )
      {
        // Saved-only names get an empty slot instead of an active button, since they are not in
        // the document's layer collection.
        if ( DictGespeicherteLayer.ContainsKey( LayerName ) )
        {
          // Nächste Position bestimmen
          SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;
        }
        else
        {
          // Group headers also keep the slot without a button, so their later columns stay
          // aligned.
          if ( !IstGruppe )
          {
            CustomButton CustomButtonAktiv = new CustomButton();
            CustomButtonAktiv.CornerRadius = 20;
            CustomButtonAktiv.ImageList = IMG_List_32;
            CustomButtonAktiv.Location = new Point( SpaltenPosition,
                                                    5 );
            CustomButtonAktiv.RoundCorners = Corners.All;
            CustomButtonAktiv.Size = new Size( StandardHoehe,
                                               StandardHoehe );
            CustomButtonAktiv.Name = LayerName;

            // The document's active layer shows image 1 (Ok.png) on its button.
            if ( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Equals( ListeLayer[LayerName] ) )
            {
              CustomButtonAktiv.ImageIndex = 1;
            }

            CustomButtonAktiv.Click += new EventHandler( BTN_Aktiv_Click );
            PanelLayer.Controls.Add( CustomButtonAktiv );

            // jedem Layer den acitv-Button zuweisen
            ButtonsAktiv.Add( LayerName,
                              CustomButtonAktiv );
          }

          // Nächste Position bestimmen
          SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;
        }
      }

      #endregion Alle Aktiv-Buttons

      // Group headers get a plus/minus label instead: image 4 while collapsed, 5 when this group
      // is the expanded one. A click on it runs LBL_Gruppe_Click.
      if ( IstGruppe ) // für die Gruppen
      {
        Label ForGrouping = new Label();
        ForGrouping.Font = new Font( "Microsoft Sans Serif",
                                     14.25F,
                                     FontStyle.Regular,
                                     GraphicsUnit.Point,
                                     ( (byte)( 0 ) ) );
        ForGrouping.Location = new Point( SpaltenPosition,
                                          5 );
        ForGrouping.Size = new Size( StandardHoehe,
                                     StandardHoehe );
        ForGrouping.ImageIndex = 4;
        if ( GruppePlus.Equals( LayerName ) )
          ForGrouping.ImageIndex = 5;
        ForGrouping.ImageList = IMG_List_32;
        ForGrouping.Name = LayerName;
        ForGrouping.Click += new EventHandler( LBL_Gruppe_Click );
        ForGrouping.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        PanelLayer.Controls.Add( ForGrouping );

        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;
      }

      #region Layer-Name in TextBox

      SpalteName = SpaltenPosition;

      int NameBreite = SpalteNameBreite;
      // Group headers and member rows both give up 60 px of name width, and members are also moved
      // right by 60 px. After the name box every row therefore reaches the same X. With the active
      // column on: a normal row gives 65 + 370 + 10 = 445; a header 125 + 310 + 10 = 445; a member
      // 125 + 310 + 10 = 445.
      if ( IstGruppe || ( Maincontroller.Daten.LayerGruppe.ContainsKey( LayerName ) & !IstGruppe ) )
        NameBreite -= StandardHoehe + SpaltenBreitenAbstand;

      if ( Maincontroller.Daten.LayerGruppe.ContainsKey( LayerName ) & !IstGruppe )
        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand; // + Abstand für Gruppenbutton

      TextBox Input = new TextBox();
      Input.Cursor = Cursors.Arrow;
      Input.BackColor = Konstante.FarbeListInaktiv;
      Input.Font = new Font( "Microsoft Sans Serif",
                             14.25F,
                             FontStyle.Regular,
                             GraphicsUnit.Point,
                             ( (byte)( 0 ) ) );
      Input.Location = new Point( SpaltenPosition,
                                  17 );
      Input.Size = new Size( NameBreite,
                             23 );
      Input.MinimumSize = new Size( 0,
                                    Input.Size.Height );
      Input.BorderStyle = BorderStyle.None;
      // Names stay read-only until the rename button opens one box for editing. The arrow cursor
      // and the hidden caret make the box look like a label.
      Input.ReadOnly = true;
      Input.GotFocus += new EventHandler( TXT_Name_GotFocus );
      Input.Text = LayerName;
      Input.Name = LayerName;
      // The row panel and its name box both use TXT_Name_Click, so clicking either selects the
      // row.
      Input.Click += new EventHandler( TXT_Name_Click );
      Input.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      PanelLayer.Controls.Add( Input );
      // Nächste Position bestimmen
      SpaltenPosition += NameBreite + SpaltenBreitenAbstand;

      #endregion Layer-Name in TextBox

      #region Alle OnOff-Buttons

      if ( m_SpalteOnOff )
      {
        CustomButton CustomButtonOnOff = new CustomButton();
        CustomButtonOnOff.CornerRadius = 20;
        CustomButtonOnOff.ImageIndex = 0;
        CustomButtonOnOff.Location = new Point( SpaltenPosition,
                                                5 );
        CustomButtonOnOff.RoundCorners = Corners.All;
        CustomButtonOnOff.Size = new Size( StandardHoehe,
                                           StandardHoehe );
        CustomButtonOnOff.Name = LayerName;

        CustomButtonOnOff.ActiveBackColor = Color.WhiteSmoke;
        CustomButtonOnOff.IsToggle = true;
        // A group header counts as on only when all members are on. Every member name must be a
        // key of ListeLayer, or the lookup throws.
        CustomButtonOnOff.Active = IstGruppe ? Maincontroller.Daten.GruppeLayer[LayerName].LayerListe.All( l => ListeLayer[l].On ) : ListeLayer[LayerName].On;
        if ( IstGruppe )
          ButtonGruppeOnOffUmschalten( CustomButtonOnOff );
        else
          CustomButtonOnOff.BackgroundImage = CustomButtonOnOff.Active ? Resources.ON : Resources.OFF;
        CustomButtonOnOff.Click += new EventHandler( BTN_OnOff_Click );
        CustomButtonOnOff.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        PanelLayer.Controls.Add( CustomButtonOnOff );

        // Each row repeats this placement. Rows share the column X, so the all-layer button ends
        // under the column either way.
        BTN_OnOff_Alle.Visible = true;
        BTN_OnOff_Alle.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition,
                                             BTN_OnOff_Alle.Location.Y );
        LBL_alle_Layer.Visible = true;
        LBL_alle_Layer.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition - ( LBL_alle_Layer.Width + 10 ),
                                             LBL_alle_Layer.Location.Y );

        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;

        // jedem Layer den OnOff-Button zuweisen
        ButtonsOnOff.Add( LayerName,
                          CustomButtonOnOff );
      }

      #endregion Alle OnOff-Buttons

      #region Alle Frozen-Buttons

      if ( m_SpalteSichtbar )
      {
        CustomButton CustomButtonFrozen = new CustomButton();
        CustomButtonFrozen.CornerRadius = 20;
        CustomButtonFrozen.ImageIndex = 0;
        CustomButtonFrozen.Location = new Point( SpaltenPosition,
                                                 5 );
        CustomButtonFrozen.RoundCorners = Corners.All;
        CustomButtonFrozen.Size = new Size( StandardHoehe,
                                            StandardHoehe );
        CustomButtonFrozen.Name = LayerName;

        CustomButtonFrozen.ActiveBackColor = Color.WhiteSmoke;
        CustomButtonFrozen.IsToggle = true;
        // A group header counts as frozen only when all of its members are frozen.
        CustomButtonFrozen.Active = IstGruppe ? Maincontroller.Daten.GruppeLayer[LayerName].LayerListe.All( l => ListeLayer[l].Frozen ) : ListeLayer[LayerName].Frozen;
        if ( IstGruppe )
          ButtonGruppeFreezeUmschalten( CustomButtonFrozen );
        else
          CustomButtonFrozen.BackgroundImage = CustomButtonFrozen.Active ? Resources.FreezeOn : Resources.FreezeOFF;

        CustomButtonFrozen.Click += new EventHandler( BTN_Freeze_Click );
        CustomButtonFrozen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        PanelLayer.Controls.Add( CustomButtonFrozen );

        BTN_Freeze_Alle.Visible = true;
        // The Y is taken from the on/off-all button, which keeps both all-layer buttons on one
        // line.
        BTN_Freeze_Alle.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition,
                                              BTN_OnOff_Alle.Location.Y );
        if ( !m_SpalteOnOff )
        {
          LBL_alle_Layer.Visible = true;
          LBL_alle_Layer.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition - ( LBL_alle_Layer.Width + 10 ),
                                               LBL_alle_Layer.Location.Y );
        }
        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;

        // jedem Layer den Frozen-Button zuweisen
        ButtonsFreeze.Add( LayerName,
                           CustomButtonFrozen );
      }

      #endregion Alle Frozen-Buttons

      #region Alle Gesperrt-Buttons

      // Lock buttons are not built for group headers. Image 10 marks a locked layer and 9 an open
      // one.
      if ( m_SpalteGesperrt & !IstGruppe )
      {
        CustomButton CustomButtonGesperrt = new CustomButton();
        CustomButtonGesperrt.CornerRadius = 20;
        CustomButtonGesperrt.ImageIndex = 0;
        CustomButtonGesperrt.ImageList = IMG_List_32;
        CustomButtonGesperrt.Location = new Point( SpaltenPosition,
                                                   5 );
        CustomButtonGesperrt.RoundCorners = Corners.All;
        CustomButtonGesperrt.Size = new Size( StandardHoehe,
                                              StandardHoehe );
        CustomButtonGesperrt.Name = LayerName;
        if ( !IstGruppe )
        {
          CustomButtonGesperrt.ImageIndex = ListeLayer[LayerName].Lock ? 10 : 9;
        }
        CustomButtonGesperrt.Click += new EventHandler( BTN_Gesperrt_Click );
        LBL_Ueber_Gesperrt.Location = new Point( SpaltenPosition,
                                                 34 );

        // jedem Layer den Gesperrt-Buttons
        BTN_Gesperrt_Alle.Visible = true;
        BTN_Gesperrt_Alle.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition,
                                                BTN_Gesperrt_Alle.Location.Y );
        if ( !m_SpalteOnOff && !m_SpalteSichtbar )
        {
          LBL_alle_Layer.Visible = true;
          LBL_alle_Layer.Location = new Point( PNL_Controls_Vorne.Location.X + SpaltenPosition - ( LBL_alle_Layer.Width + 10 ),
                                               LBL_alle_Layer.Location.Y );
        }
        CustomButtonGesperrt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        PanelLayer.Controls.Add( CustomButtonGesperrt );
        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;

        ButtonsGesperrt.Add( LayerName,
                             CustomButtonGesperrt );
      }
      #endregion Alle Gesperrt-Buttons
      #region Alle Linie-Farbe-Buttons

      // Colour/line column, not built for group headers. TabIndex tells the two labels apart for
      // Linie_Farbe_Click and ApplyLayerChanges: 1 for the colour swatch, 0 for the line preview.
      if ( m_SpalteLinieFarbe & !IstGruppe )
      {
        Label LBL_Linie = new Label();
        LBL_Linie.Size = new Size( BreiteLinieButtons,
                                   StandardHoehe );
        // LinieControl_Paint draws from ListeLayer by the label's Name, not from this Tag.
        LBL_Linie.Tag = ListeLayer[LayerName].LineType;

        #region Änderung

        LBL_Linie.Paint += new PaintEventHandler( LinieControl_Paint );

        #endregion Änderung

        // Saved-only names leave the 300 px of this column empty.
        if ( DictGespeicherteLayer.ContainsKey( LayerName ) )
        {
          // alle Leer
          SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;
          SpaltenPosition += LBL_Linie.Width + AbstandLinieFarbe;
        }
        else
        {
          Label LBL_RGB = new Label();
          LBL_RGB.BorderStyle = BorderStyle.FixedSingle;
          LBL_RGB.Location = new Point( SpaltenPosition,
                                        5 );
          LBL_RGB.Size = new Size( StandardHoehe,
                                   StandardHoehe );
          LBL_RGB.TabIndex = 1;
          // The layer's colour index is turned into a screen colour through the document's
          // palette.
          Color colorLinieFarbe = CL_aldenorVDRAW.ColorIndexToSysColor( Maincontroller.Daten.aktuellesDokument,
                                                                    ListeLayer[LayerName].PenColor.ColorIndex );
          LBL_RGB.BackColor = colorLinieFarbe;
          LBL_RGB.Name = LayerName;
          // Editing is wired only when AusCAD is set and the row is a document layer.
          if ( !DictGespeicherteLayer.ContainsKey( LayerName ) && m_ausCAD )
            LBL_RGB.Click += new EventHandler( Linie_Farbe_Click );
          LBL_RGB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          PanelLayer.Controls.Add( LBL_RGB );

          // Nächste Position bestimmen
          SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;

          LBL_Linie.Location = new Point( SpaltenPosition,
                                          5 );
          LBL_Linie.Name = LayerName;
          LBL_Linie.TabIndex = 0;
          if ( !DictGespeicherteLayer.ContainsKey( LayerName ) && m_ausCAD )
            LBL_Linie.Click += new EventHandler( Linie_Farbe_Click );
          LBL_Linie.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          PanelLayer.Controls.Add( LBL_Linie );

          // Nächste Position bestimmen
          SpaltenPosition += LBL_Linie.Width + AbstandLinieFarbe;
        }
      }

      #endregion Alle Linie-Farbe-Buttons

      // The delete button is built for every layer row, saved-only rows included, except layer "0"
      // and group headers.
      if ( m_SpalteLoeschen && !IstGruppe && !LayerName.Equals( "0" ) )
      {
        CustomButton BTN_Loeschen = new CustomButton();
        BTN_Loeschen.CornerRadius = 20;
        BTN_Loeschen.Font = new Font( "Microsoft Sans Serif",
                                      24F,
                                      FontStyle.Regular,
                                      GraphicsUnit.Point,
                                      ( (byte)( 0 ) ) );
        BTN_Loeschen.ForeColor = Color.Red;
        BTN_Loeschen.ImageIndex = 2;
        BTN_Loeschen.ImageList = IMG_List_32;
        BTN_Loeschen.Location = new Point( SpaltenPosition,
                                           5 );
        BTN_Loeschen.Name = "BTN_Loeschen";
        BTN_Loeschen.RoundCorners = Corners.All;
        BTN_Loeschen.Size = new Size( StandardHoehe,
                                      StandardHoehe );
        BTN_Loeschen.Name = LayerName;
        BTN_Loeschen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        BTN_Loeschen.Click += new EventHandler( BTN_Loeschen_Click );
        PanelLayer.Controls.Add( BTN_Loeschen );
        SpaltenPosition += StandardHoehe + SpaltenBreitenAbstand;
      }

      PanelLayer.Location = new Point( 0,
                                       PanelZeile );

      // makieraufruf!!!
      if ( PanelLayer.Name.Equals( LayerAuswahl ) )
      {
        // Pre-colours the selected row during the build; LabelMarkieren sets the final marking
        // after all rows exist.
        PanelLayer.BackColor = Konstante.FarbeListAktiv;
        Input.BackColor = Konstante.FarbeListAktiv;
      }

      // Runs for every row, but only the selection matters here: renaming is disabled while layer
      // "0" is selected.
      BTN_Layer_umbenennen.Enabled = !LayerAuswahl.Equals( "0" );

      PanelLayer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

      PNL_Controls.Controls.Add( PanelLayer );

      // 60 px per row: a 50 px button plus 5 px of margin above and below.
      PanelZeile += StandardHoehe + 10;
    }

    /// <summary>
    /// Adjusts the preview scale of the document's default line types by their names. A name
    /// containing "X2" doubles the scale, any other name containing "2" halves it, and the rest
    /// stay as they are. Example: 0.8 becomes 1.6 for a name with "X2" and 0.4 for a name with "2"
    /// alone. DPI-scaled types and types that are not default line types are returned unchanged.
    /// </summary>
    private double FixScale( vdLineType lin,
                              double length )
    {
      double oldlength = length;
      string name = lin.Name.ToUpper( CultureInfo.InvariantCulture );
      if ( ( lin.IsDPIScale ) )
        return oldlength;
      if ( !Maincontroller.Daten.aktuellesDokument.LineTypes.isDefaultLinetype( name ) )
        return oldlength;

      if ( name.Contains( "X2" ) )
      {
        oldlength = oldlength * 2;
        return oldlength;
      }
      else if ( name.Contains( "2" ) )
      {
        oldlength = oldlength / 2;
        return oldlength;
      }
      else
        return oldlength;
    }

    /// <summary>
    /// Picks a line type scale so that the pattern repeats five times across half the preview
    /// width: scale = (width / 2 × pixelsize) / (pattern length × 5). Example: width 230 px,
    /// pixelsize 1 and pattern length 23 give 115 / 115 = 1. A zero-length pattern or a DPI-scaled
    /// type returns 1.
    /// </summary>
    private double CalculateScale( vdLineType lin,
                                    double pixelsize,
                                    double width )
    {
      double l = lin.Segments.OverAllLength;
      if ( l.Equals( 0 ) )
        return 1;
      if ( lin.IsDPIScale )
        return 1;
      double mScale = ( width / 2 * pixelsize ) / ( l * 5 );
      mScale = FixScale( lin, mScale );
      return mScale;
    }

    /// <summary>
    /// Paints the line preview of a row from the layer found through the label's Name, after
    /// blanking the clip area to white.
    /// </summary>
    private void LinieControl_Paint( object sender,
                                     PaintEventArgs e )
    {
      e.Graphics.FillRectangle( Brushes.White,
                                new Rectangle( (int)e.Graphics.ClipBounds.Location.X, (int)e.Graphics.ClipBounds.Location.Y, (int)e.Graphics.ClipBounds.Width, (int)e.Graphics.ClipBounds.Height ) );
      string LayerName = ( (Label)sender ).Name;

      #region Änderung ...

      // Clip areas lower than half a row (25 px) are only blanked and not drawn into.
      if ( (int)e.Graphics.ClipBounds.Height < ( StandardHoehe / 2 ) )
        // -10 => Bug wenn nur RGB wechsel dann DrawLine falsche Größe, durch das nachladen von Layern !?!?!?
        return;

      vdLineType lineType = ListeLayer[LayerName].LineType;
      double lineWeight = (int)ListeLayer[LayerName].LineWeight;

      #endregion Änderung ...

      DrawLine( lineType,
                 lineWeight,
                 e.Graphics );
    }

    /// <summary>
    /// Preview for the creation panel. It is taken from neuerLayer, which Linie_Farbe_Click
    /// updates.
    /// </summary>
    private void LBL_Linie_neu_Paint( object sender,
                                       PaintEventArgs e )
    {
      e.Graphics.FillRectangle( Brushes.White,
                                new Rectangle( (int)e.Graphics.ClipBounds.Location.X, (int)e.Graphics.ClipBounds.Location.Y, (int)e.Graphics.ClipBounds.Width, (int)e.Graphics.ClipBounds.Height ) );

      #region Änderung ...

      vdLineType lineType = neuerLayer.LineType;
      double lineWeight = (int)neuerLayer.LineWeight;

      #endregion Änderung ...

      DrawLine( lineType,
                 lineWeight,
                 e.Graphics );
    }

    /// <summary>
    /// Draws one horizontal line across the clip area with a temporary GDI+ VectorDraw render. The
    /// view is centred on the clip area, ViewSize is the clip height, and the pen gets the line
    /// type, the computed scale, the weight and black. A null line type leaves only the caller's
    /// white fill.
    /// </summary>
    private void DrawLine( vdLineType lineType,
                            double lineWeight,
                            Graphics graphics )
    {
      #region Änderung ...

      vdGdiPenStyle penstyle = new vdGdiPenStyle();
      if ( lineType != null )
        penstyle.LineType = lineType.GetgrLineType();
      else
        return;

      vdRender render = new GDIPlusRender( null );
      render.graphics = graphics;
      render.UpperLeft = new Point( (int)graphics.ClipBounds.Location.X,
                                    (int)graphics.ClipBounds.Location.Y );
      render.Width = (int)graphics.ClipBounds.Width;
      render.Height = (int)graphics.ClipBounds.Height;
      render.ViewCenter = new gPoint( render.Width / 2.0,
                                      render.Height / 2.0 );
      render.ViewSize = graphics.ClipBounds.Height;

      render.Init();
      // Drawing happens only when StartDraw reports that the render started.
      render.StartDraw( false );

      if ( render.Started )
      {
        penstyle.LineTypeScale = CalculateScale( lineType, render.PixelSize, render.Width );
        penstyle.SetLwWidth( lineWeight,
                              null );
        penstyle.color = Color.Black;
        render.PushPenstyle( penstyle );
        lineType.GetgrLineType().DrawLine( null,
                                            render,
                                            new gPoint( render.ClipBounds.Xmin, render.Height / 2.0 ),
                                            new gPoint( render.ClipBounds.Xmax, render.Height / 2.0 ),
                                            0,
                                            true,
                                            false );
        render.EndDraw();
      }
      // The Graphics belongs to the paint event, so the render drops its reference before the
      // method returns.
      render.graphics = null;

      #endregion Änderung ...
    }

    /// <summary>
    /// Sets a group header's freeze image from its members: 8 when no member is frozen, 6 when all
    /// are frozen, 7 when mixed. An empty group counts 0 unfrozen and ends at 6. Every member must
    /// be in ListeLayer.
    /// </summary>
    private void ButtonGruppeFreezeUmschalten( CustomButton ButtonGruppeSichtbar )
    {
      string LayerGruppe = ButtonGruppeSichtbar.Name;
      int i = 0;

      foreach ( string LayerName in Maincontroller.Daten.GruppeLayer[LayerGruppe].LayerListe )
      {
        if ( !ListeLayer[LayerName].Frozen )
        {
          i++;
        }
      }

      ButtonGruppeSichtbar.ImageIndex = i == Maincontroller.Daten.GruppeLayer[LayerGruppe].LayerListe.Count ? 8 : 7;
      if ( i == 0 )
      {
        ButtonGruppeSichtbar.ImageIndex = 6;
      }
    }

    /// <summary>
    /// Same counting for on/off, over the members that are off: 13 when all are off, 12 when none
    /// are off, 14 when mixed. An empty group ends at 12.
    /// </summary>
    private void ButtonGruppeOnOffUmschalten( CustomButton ButtonGruppeSichtbar )
    {
      string LayerGruppe = ButtonGruppeSichtbar.Name;
      int i = 0;

      foreach ( string LayerName in Maincontroller.Daten.GruppeLayer[LayerGruppe].LayerListe )
      {
        if ( !ListeLayer[LayerName].On )
        {
          i++;
        }
      }

      ButtonGruppeSichtbar.ImageIndex = i == Maincontroller.Daten.GruppeLayer[LayerGruppe].LayerListe.Count ? 13 : 14;
      if ( i == 0 )
      {
        ButtonGruppeSichtbar.ImageIndex = 12;
      }
    }

    /// <summary>
    /// Moves the row panel to the scrollbar value. AutoScrollPosition takes positive coordinates
    /// when it is set.
    /// </summary>
    private void SCB_Layer_Scroll( object sender,
                                   ScrollEventArgs e )
    {
      PNL_Controls.AutoScrollPosition = new Point( 0,
                                                   SCB_Layer.Value );
      PNL_Controls.Refresh();
    }

    /// <summary>
    /// Aktiv-Button
    /// ausgewählter Layer wird nur aktiv geschaltet. kein Name-Änderungsaufruf.
    /// stellt den ausgewählten Layer als aktiv da
    /// </summary>
    private void BTN_Aktiv_Click( object sender,
                                  EventArgs e )
    {
      CustomButton BTN_highlight = (CustomButton)sender;
      // Clicking the button of the layer that is already active does nothing.
      if ( !Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name.Equals( BTN_highlight.Name ) )
      {
        foreach ( KeyValuePair<string, CustomButton> key in ButtonsAktiv )
        {
          // Every active image is cleared first, then only the clicked one is set.
          key.Value.ImageIndex = -1;
        }

        // A frozen layer is thawed and switched on before it becomes active, and its freeze and
        // on/off buttons are updated. Those buttons are read from ButtonsFreeze and ButtonsOnOff,
        // so both columns must be enabled whenever the active column is.
        if ( ListeLayer[BTN_highlight.Name].Frozen )
        {
          ListeLayer[BTN_highlight.Name].Frozen = false;
          ListeLayer[BTN_highlight.Name].On = true;
          ButtonsFreeze[BTN_highlight.Name].BackgroundImage = Resources.FreezeOFF;
          ButtonsFreeze[BTN_highlight.Name].Active = !ButtonsFreeze[BTN_highlight.Name].Active;
          ButtonsOnOff[BTN_highlight.Name].BackgroundImage = Resources.ON;
        }

        BTN_highlight.ImageIndex = 1;
        ButtonsAktiv[BTN_highlight.Name].ImageIndex = 1;
        Maincontroller.Daten.aktuellesDokument.ActiveLayer = ListeLayer[BTN_highlight.Name];
        // Making a layer active ends any multi-selection.
        PanelsMarked.Clear();
        LabelMarkieren( BTN_highlight.Name );
        Maincontroller.Daten.aktuellesDokument.Redraw( true );
      }
    }

    /// <summary>
    /// Toggles which group is expanded. Clicking the expanded group collapses it, and clicking
    /// another group expands that one instead. The image set here is replaced by the rebuild, which
    /// gives the expanded header 5 and the others 4.
    /// </summary>
    private void LBL_Gruppe_Click( object sender,
                                   EventArgs e )
    {
      Label LBL = (Label)sender;
      if ( string.IsNullOrEmpty( GruppePlus ) )
      {
        LBL.ImageIndex = 4;
        GruppePlus = LBL.Name;
      }
      else
      {
        if ( GruppePlus.Equals( LBL.Name ) )
        {
          LBL.ImageIndex = 5;
          GruppePlus = "";
        }
        else
        {
          LBL.ImageIndex = 4;
          GruppePlus = LBL.Name;
        }
      }
      AnzeigeAufbauen();
    }

    /// <summary>
    /// The button's Active value at click time is taken as the new on state. When the clicked row
    /// is marked, every marked row, group headers included, gets that same state; otherwise only
    /// the clicked row does.
    /// </summary>
    private void BTN_OnOff_Click( object sender,
                                  EventArgs e )
    {
      CustomButton BTN_OnOff = (CustomButton)sender;
      bool activeStatus = BTN_OnOff.Active;
      string layerName = BTN_OnOff.Name;

      if ( PanelsMarked.ContainsKey( BTN_OnOff.Name ) )
      {
        foreach ( Panel PanelMarked in PanelsMarked.Values )
        {
          // Each marked row must have an on/off button, which holds while the on/off column is
          // enabled.
          BTN_OnOff = ButtonsOnOff[PanelMarked.Name];
          layerName = BTN_OnOff.Name;
          BTN_OnOff.Active = activeStatus;
          ActivateButton( layerName,
                          BTN_OnOff,
                          activeStatus );
        }
      }
      else
      {
        ActivateButton( layerName,
                        BTN_OnOff,
                        activeStatus );
      }

      Maincontroller.Daten.aktuellesDokument.Redraw( true );
    }

    /// <summary>
    /// For a group header, writes the state to every member through LayerStatusWechsel and then
    /// recomputes the header image. For a single layer, writes the button's Active into On and
    /// switches between the ON and OFF images.
    /// </summary>
    private void ActivateButton( string layerName,
                                  CustomButton buttonGedrueckt,
                                  bool neuerStatus )
    {
      if ( LayerLabel.Contains( layerName ) )
      {
        einEintrag Gruppe = Maincontroller.Daten.GruppeLayer[layerName];
        foreach ( string LayerName in Gruppe.LayerListe )
        {
          LayerStatusWechsel( LayerStatus.OnOff,
                              LayerName,
                              false,
                              neuerStatus );
        }
        ButtonGruppeOnOffUmschalten( buttonGedrueckt );
      }
      else // Einzeln
      {
        ListeLayer[layerName].On = buttonGedrueckt.Active;
        buttonGedrueckt.BackgroundImage = buttonGedrueckt.Active ? Resources.ON : Resources.OFF;
      }
    }

    /// <summary>
    /// Applies the toggle's state to every listed layer, including collapsed group members and
    /// saved-only entries, and updates the row buttons that exist.
    /// </summary>
    private void BTN_OnOff_Alle_Click( object sender,
                                       EventArgs e )
    {
      CustomButton BTN_OnOff_Ändern = (CustomButton)sender;
      bool Status = BTN_OnOff_Ändern.Active;
      BTN_OnOff_Ändern.BackgroundImage = BTN_OnOff_Ändern.Active ? Resources.ON : Resources.OFF;

      foreach ( KeyValuePair<string, vdLayer> pair in ListeLayer )
      {
        LayerStatusWechsel( LayerStatus.OnOff,
                            pair.Key,
                            false,
                            Status );
      }
      Maincontroller.Daten.aktuellesDokument.Redraw( true );
    }

    /// <summary>
    /// The active layer may not be frozen. Clicking its button only flips Active back, and in a
    /// multi-selection it is skipped.
    /// </summary>
    private void BTN_Freeze_Click( object sender,
                                   EventArgs e )
    {
      CustomButton BTN_Freeze = (CustomButton)sender;

      if ( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name == BTN_Freeze.Name )
      {
        BTN_Freeze.Active = !BTN_Freeze.Active;
      }
      else
      {
        bool activeStatus = BTN_Freeze.Active;
        string layerName = BTN_Freeze.Name;

        if ( PanelsMarked.ContainsKey( BTN_Freeze.Name ) )
        {
          foreach ( Panel PanelMarked in PanelsMarked.Values )
          {
            BTN_Freeze = ButtonsFreeze[PanelMarked.Name];
            if ( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name == BTN_Freeze.Name )
              continue;
            layerName = BTN_Freeze.Name;
            BTN_Freeze.Active = activeStatus;
            FreezeButton( layerName,
                          BTN_Freeze,
                          activeStatus );
          }
        }
        else
        {
          FreezeButton( layerName,
                        BTN_Freeze,
                        activeStatus );
        }

        Maincontroller.Daten.aktuellesDokument.Redraw( true );
      }
    }

    /// <summary>
    /// Freeze counterpart of ActivateButton: a group header passes the state to its members, and a
    /// single layer takes its Frozen flag from the button.
    /// </summary>
    private void FreezeButton( string layerName,
                                CustomButton buttonGedrueckt,
                                bool neuerStatus )
    {
      if ( LayerLabel.Contains( layerName ) )
      {
        einEintrag Gruppe = Maincontroller.Daten.GruppeLayer[layerName];
        foreach ( string LayerName in Gruppe.LayerListe )
        {
          LayerStatusWechsel( LayerStatus.Freeze,
                              LayerName,
                              false,
                              neuerStatus );
        }
        ButtonGruppeFreezeUmschalten( buttonGedrueckt );
      }
      else // Einzeln
      {
        ListeLayer[layerName].Frozen = buttonGedrueckt.Active;
        buttonGedrueckt.BackgroundImage = buttonGedrueckt.Active ? Resources.FreezeOn : Resources.FreezeOFF;
      }
    }

    /// <summary>
    /// Freezes or thaws every listed layer except the document's active one.
    /// </summary>
    private void BTN_Freeze_Alle_Click( object sender,
                                        EventArgs e )
    {
      CustomButton BTN_Freeze_Ändern = (CustomButton)sender;
      bool Status = BTN_Freeze_Ändern.Active;
      BTN_Freeze_Ändern.BackgroundImage = BTN_Freeze_Ändern.Active ? Resources.FreezeOn : Resources.FreezeOFF;

      foreach ( KeyValuePair<string, vdLayer> pair in ListeLayer )
      {
        if ( pair.Value.Equals( Maincontroller.Daten.aktuellesDokument.ActiveLayer ) )
          continue;
        LayerStatusWechsel( LayerStatus.Freeze,
                            pair.Key,
                            false,
                            Status );
      }
      Maincontroller.Daten.aktuellesDokument.Redraw( true );
    }

    /// <summary>
    /// With Toggle the current value is flipped; otherwise neuerStatus is written. The button image
    /// follows the layer's resulting state where the row was built; collapsed members have none.
    /// </summary>
    private void LayerStatusWechsel( LayerStatus welcherStatus,
                                     string LayerName,
                                     bool Toggle,
                                     bool neuerStatus )
    {
      // Every call to this method passes Toggle false, so the button's Active equals neuerStatus,
      // which was written to the layer.
      switch ( welcherStatus )
      {
        case LayerStatus.Freeze:
          // Freeze-Status ändern
          if ( Toggle )
            ListeLayer[LayerName].Frozen = !( ListeLayer[LayerName].Frozen );
          else
            ListeLayer[LayerName].Frozen = neuerStatus;
          if ( ButtonsFreeze.ContainsKey( LayerName ) )
          {
            ButtonsFreeze[LayerName].BackgroundImage = ( ListeLayer[LayerName].Frozen ) ? Resources.FreezeOn : Resources.FreezeOFF;
            ButtonsFreeze[LayerName].Active = neuerStatus;
          }
          break;

        case LayerStatus.OnOff:
          // On-Off-Status ändern
          if ( Toggle )
            ListeLayer[LayerName].On = !( ListeLayer[LayerName].On );
          else
            ListeLayer[LayerName].On = neuerStatus;
          if ( ButtonsOnOff.ContainsKey( LayerName ) )
          {
            ButtonsOnOff[LayerName].BackgroundImage = ( ListeLayer[LayerName].On ) ? Resources.ON : Resources.OFF;
            ButtonsOnOff[LayerName].Active = neuerStatus;
          }
          break;
      }
    }

    /// <summary>
    /// Selects which flag LayerStatusWechsel writes.
    /// </summary>
    private enum LayerStatus
    {
      OnOff,
      Freeze
    }

    private void BTN_Gesperrt_Click( object sender,
                                     EventArgs e )
    {
      CustomButton BTN_Gesperrt = (CustomButton)sender;

      // The new lock state is the inverse of the clicked layer's state and goes to every marked
      // layer row, so a mixed selection ends up uniform. Example: clicked layer locked → all marked
      // layers unlocked, image 9. Marked group headers have no lock column and are passed over.
      int BildNummer = ( ListeLayer[BTN_Gesperrt.Name].Lock ) ? 9 : 10;
      bool lockStatus = BildNummer == 10;

      if ( PanelsMarked.ContainsKey( BTN_Gesperrt.Name ) )
      {
        foreach ( Panel PanelMarked in PanelsMarked.Values )
        {
          if ( LayerLabel.Contains( PanelMarked.Name ) )
            continue;
          // The lock button is found by its column position within the marked row.
          CustomButton BTN_multi = PanelMarked.Controls[GetIndex( 4 )] as CustomButton;
          ListeLayer[BTN_multi.Name].Lock = lockStatus;
          ButtonsGesperrt[BTN_multi.Name].ImageIndex = BildNummer;
        }
      }
      else
      {
        ListeLayer[BTN_Gesperrt.Name].Lock = lockStatus;
        ButtonsGesperrt[BTN_Gesperrt.Name].ImageIndex = BildNummer;
      }
    }

    /// <summary>
    /// ImageIndex 9 on the lock-all button means some layer was unlocked, so the click locks
    /// everything; otherwise everything is unlocked. It covers every listed layer, including rows
    /// that have no lock button.
    /// </summary>
    private void BTN_Gesperrt_Alle_Click( object sender,
                                          EventArgs e )
    {
      bool status = BTN_Gesperrt_Alle.ImageIndex == 9 ? true : false;

      foreach ( KeyValuePair<string, vdLayer> pair in ListeLayer )
      {
        pair.Value.Lock = status;
        if ( ButtonsGesperrt.ContainsKey( pair.Key ) )
        {
          ButtonsGesperrt[pair.Key].ImageIndex = status ? 10 : 9; // 9 => open gelb; 10 => closed rot
        }
      }
      BTN_Gesperrt_Alle.ImageIndex = status ? 10 : 9; // 9 => open gelb; 10 => closed rot
    }

    /// <summary>
    /// After the guards there are three paths. A multi-selection that holds the clicked row deletes
    /// all marked layers after a preview. A single layer with objects is previewed first. An empty
    /// layer is only confirmed. In the preview paths the form hides, the drawing shows just the
    /// affected layers zoomed to extents, and afterwards the view, visibility and active layer are
    /// restored whatever the answer.
    /// </summary>
    private void BTN_Loeschen_Click( object sender,
                                     EventArgs e )
    {
      CustomButton BTN_Loeschen = (CustomButton)sender;

      // Only catches "0" inside a multi-selection that holds the clicked row; row "0" itself has
      // no delete button.
      if ( PanelsMarked.ContainsKey( BTN_Loeschen.Name ) && PanelsMarked.ContainsKey( "0" ) )
      {
        using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                         ButLayout.OK,
                                                         Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                             "Layer_TXT2",
                                                             "Layer '0' kann nicht gelöscht werden" ),
                                                         new Point( 0,
                                                                    0 ),
                                                         new Size( 720,
                                                                   560 ) ) )
        {
          Liste.ShowDialog();
          Liste.Dispose();
        }
        return;
      }

      // Saved-only rows resolve here too, because ListeLayer holds them as well.
      vdLayer SelectedLayer = ListeLayer[BTN_Loeschen.Name];

      // Layer nicht aktiv
      if ( ( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Equals( SelectedLayer ) )
           || ( PanelsMarked.ContainsKey( BTN_Loeschen.Name ) && PanelsMarked.ContainsKey( Maincontroller.Daten.aktuellesDokument.ActiveLayer.Name ) ) )
      {
        // aktiver Layer sollte nicht gelöscht werden
        using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                         ButLayout.OK,
                                                         Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                             "Layer_TXT3",
                                                             "Der aktive Layer kann nicht gelöscht werden" ),
                                                         new Point( 0,
                                                                    0 ),
                                                         new Size( 720,
                                                                   560 ) ) )
        {
          Liste.ShowDialog();
          Liste.Dispose();
        }
        return;
      }

      #region Multi-Remove ...

      // The preview freezes every unmarked listed layer, and the active layer is not marked
      // (checked above). So the first marked layer is thawed and made active while the preview is
      // shown. Marked group headers are not layers and are passed over.
      if ( PanelsMarked.Count > 1 && PanelsMarked.ContainsKey( BTN_Loeschen.Name ) )
      {
        // Remembered so the active layer can be put back after the preview, which activates a
        // marked layer for the time being.
        m_AktiverLayer = Maincontroller.Daten.aktuellesDokument.ActiveLayer;
        // First marked key that is a layer; marked group headers are passed over.
        vdLayer NewActive = ListeLayer[PanelsMarked.Keys.First( ListeLayer.ContainsKey )];
        bool FrozenValue = NewActive.Frozen;
        NewActive.Frozen = false;
        Maincontroller.Daten.aktuellesDokument.ActiveLayer = NewActive;
        // Stores (On, Frozen) for every listed layer, then shows only the marked ones.
        Dictionary<string, Tuple<bool, bool>> visibilityOptions = CopyVisibilityOptionsAndFreezeUnmarkedLayers();
        Hide();
        Maincontroller.Daten.aktuellesDokument.CommandAction.Zoom( "E",
                                                                   0,
                                                                   0 );

        Maincontroller.Daten.aktuellesDokument.Redraw( true );
        string message = Maincontroller.Daten.Laendereinstellung.UebersetzeText( "Layer_TXT9",
                                                                                 "Sollen die Layers mit den jetzt angezeigten Objekten\r\nwirklich gelöscht werden ?" );
        using ( ObmenoMessageBox frame = new ObmenoMessageBox( MsgTitle.Confirmation, ButLayout.OK_CANCEL, message, new Point( 0, 0 ), new Size( 720, 560 ) ) )
        {
          if ( frame.ShowDialog() == DialogResult.OK )
          {
            // Every model entity on a marked layer is flagged Deleted. Group header names resolve
            // to null and match no entity.
            foreach ( vdFigure fig in Maincontroller.Daten.aktuellesDokument.Model.Entities )
            {
              foreach ( KeyValuePair<string, Panel> Entry in PanelsMarked )
              {
                vdLayer InSelectedLayers = ListeLayer.ContainsKey( Entry.Key ) ? ListeLayer[Entry.Key] : null;
                if ( fig.Layer.Equals( InSelectedLayers ) )
                {
                  fig.Deleted = true;
                }
              }
            }
            // RemoveLayer only sets Deleted, so ListeLayer is not changed while it is iterated.
            // Unmarked layers get their stored visibility back.
            foreach ( KeyValuePair<string, vdLayer> pair in ListeLayer )
            {
              if ( PanelsMarked.ContainsKey( pair.Key ) )
              {
                vdLayer LayerDelete = ListeLayer[pair.Key];
                RemoveLayer( LayerDelete,
                             visibilityOptions );
              }
              else
              {
                pair.Value.On = visibilityOptions[pair.Key].Item1;
                pair.Value.Frozen = visibilityOptions[pair.Key].Item2;
                if ( pair.Key == "0" )
                  Maincontroller.Daten.aktuellesDokument.ActiveLayer = pair.Value;
              }
            }
            // The active layer from before the preview is put back. The guard above kept it out of
            // the marked set, so it still exists.
            Maincontroller.Daten.aktuellesDokument.ActiveLayer = m_AktiverLayer;

            AnzeigeAufbauen();
          }
          else
          {
            // Cancel restores every listed layer. NewActive was thawed before the copy was taken,
            // so its stored Frozen is false, and its original value is written back separately
            // afterwards.
            foreach ( KeyValuePair<string, vdLayer> pair in ListeLayer )
            {
              pair.Value.On = visibilityOptions[pair.Key].Item1;
              pair.Value.Frozen = visibilityOptions[pair.Key].Item2;
            }
            NewActive.Frozen = FrozenValue;
          }

          frame.Dispose();
          Maincontroller.Daten.aktuellesDokument.ActiveLayer = m_AktiverLayer;
        }

        // ZoomPrevious reverses the zoom to extents before the form is shown again.
        Maincontroller.Daten.aktuellesDokument.ZoomPrevious();
        Maincontroller.Daten.aktuellesDokument.Redraw( true );
        Show();
        ScrollbarMoveToMarkedLayer();
        return;
      }

      #endregion Multi-Remove ...

      // Kept for cancel and for RemoveLayer, which writes them back if the removal fails.
      bool oldLayerFrozenStatus = SelectedLayer.Frozen;
      bool oldLayerOnStatus = SelectedLayer.On;

      // gerade aktuell angezeigte Zeichnungsteile in dem aktuellen Layer?
      if ( LayerIsNotEmpty( SelectedLayer ) )
      {
        m_AktiverLayer = Maincontroller.Daten.aktuellesDokument.ActiveLayer;

        SelectedLayer.Frozen = false;
        SelectedLayer.On = true;
        Maincontroller.Daten.aktuellesDokument.ActiveLayer = SelectedLayer;
        // Records Frozen for every document layer, hidden ones included, and freezes all of them
        // except the selected layer.
        Dictionary<string, bool> visibilityOptions = CopyFreezeOptionsAndFreezeUnmarkedLayers( SelectedLayer );

        Hide();
        Maincontroller.Daten.aktuellesDokument.CommandAction.Zoom( "E",
                                                                   0,
                                                                   0 );

        Maincontroller.Daten.aktuellesDokument.Redraw( true );
        string message = Maincontroller.Daten.Laendereinstellung.UebersetzeText(
            "",
            "Layer_TXT4",
            "",
            "",
            "Soll der Layer mit den jetzt angezeigten Objekten\r\nwirklich gelöscht werden ?",
            SelectedLayer.Name );
        using ( ObmenoMessageBox frame = new ObmenoMessageBox( MsgTitle.Confirmation, ButLayout.OK_CANCEL, message, new Point( 0, 0 ), new Size( 720, 560 ) ) )
        {
          if ( frame.ShowDialog() == DialogResult.OK )
          {
            // alle den in angezeigten Layern liegenden Zeichnungsteile löschen
            foreach ( vdFigure fig in Maincontroller.Daten.aktuellesDokument.Model.Entities )
            {
              if ( fig.Layer.Equals( SelectedLayer ) )
              {
                fig.Deleted = true;
              }
            }

            // Other document layers get their Frozen flag back; the selected layer is left to
            // RemoveLayer.
            foreach ( vdLayer layer in Maincontroller.Daten.aktuellesDokument.Layers )
            {
              if ( !layer.Equals( SelectedLayer ) )
                layer.Frozen = visibilityOptions[layer.Name];
            }

            // The earlier active layer is set again before the removal, so the layer being removed
            // is no longer the active one.
            Maincontroller.Daten.aktuellesDokument.ActiveLayer = m_AktiverLayer;
            // layer aus der DXF entfernen
            RemoveLayer( SelectedLayer,
                         oldLayerFrozenStatus,
                         oldLayerOnStatus );
            AnzeigeAufbauen();
          }
          else
          {
            // Cancel: every document layer, the selected one included, gets its Frozen flag back.
            // The selected layer's On and Frozen are then reset to the values taken before the
            // preview.
            foreach ( vdLayer layer in Maincontroller.Daten.aktuellesDokument.Layers )
            {
              layer.Frozen = visibilityOptions[layer.Name];
            }
            Maincontroller.Daten.aktuellesDokument.ActiveLayer = m_AktiverLayer;
            SelectedLayer.On = oldLayerOnStatus;
            SelectedLayer.Frozen = oldLayerFrozenStatus;
          }
          frame.Dispose();
          Maincontroller.Daten.aktuellesDokument.ActiveLayer = m_AktiverLayer;
        }

        Maincontroller.Daten.aktuellesDokument.ZoomPrevious();
        Maincontroller.Daten.aktuellesDokument.Redraw( true );
        Show();
      }
      // einfach den aktuellen Layer löschen, da er sowieso leer ist.
      else
      {
        // A layer with no model entities is removed without a preview.
        string message = Maincontroller.Daten.Laendereinstellung.UebersetzeText(
            "",
            "Layer_TXT5",
            "",
            "",
            "Soll der Layer wirklich gelöscht werden ?\r\n\r\n(Layer hat keine Objekte)",
            SelectedLayer.Name );
        using ( ObmenoMessageBox frame = new ObmenoMessageBox( MsgTitle.Confirmation, ButLayout.OK_CANCEL, message, new Point( 0, 0 ), new Size( 720, 560 ) ) )
        {
          if ( frame.ShowDialog() == DialogResult.OK )
          {
            // layer aus der DXF entfernen
            RemoveLayer( SelectedLayer,
                         oldLayerFrozenStatus,
                         oldLayerOnStatus );
            Maincontroller.Daten.aktuellesDokument.Redraw( true );
            AnzeigeAufbauen();
          }
          frame.Dispose();
        }
      }
      // falls beim löschen sich die Seitenbreite verändert hat
      ScrollbarMoveToMarkedLayer();
    }

    /// <summary>
    /// Returns each document layer's Frozen flag by name, taken before any change. Names must be
    /// unique across the collection, or Add throws.
    /// </summary>
    private Dictionary<string, bool> CopyFreezeOptionsAndFreezeUnmarkedLayers( vdLayer tempLayer )
    {
      Dictionary<string, bool> visibilityOptions = new Dictionary<string, bool>();

      foreach ( vdLayer layer in Maincontroller.Daten.aktuellesDokument.Layers )
      {
        visibilityOptions.Add( layer.Name, layer.Frozen );
        if ( !layer.Equals( tempLayer ) )
          layer.Frozen = true;
      }
      return visibilityOptions;
    }

    /// <summary>
    /// Unlike the other copy, this covers only listed layers and also stores On. Marked layers are
    /// shown and unmarked ones hidden.
    /// </summary>
    private Dictionary<string, Tuple<bool, bool>> CopyVisibilityOptionsAndFreezeUnmarkedLayers()
    {
      Dictionary<string, Tuple<bool, bool>> visibilityOptions = new Dictionary<string, Tuple<bool, bool>>();

      foreach ( KeyValuePair<string, vdLayer> layerPair in ListeLayer )
      {
        visibilityOptions.Add( layerPair.Key, new Tuple<bool, bool>( layerPair.Value.On, layerPair.Value.Frozen ) );

        if ( !PanelsMarked.ContainsKey( layerPair.Key ) )
        {
          layerPair.Value.On = false;
          layerPair.Value.Frozen = true;
        }
        else
        {
          layerPair.Value.On = true;
          layerPair.Value.Frozen = false;
        }
      }
      return visibilityOptions;
    }

    /// <summary>
    /// Removal means setting the Deleted flag on the layer. If that throws, the objects that
    /// reference the layer are flagged Deleted first and the flag is set again. If that also
    /// throws, a message is shown and the given On and Frozen values are put back on the layer.
    /// </summary>
    private void RemoveLayer( vdLayer layer,
                              bool frozen,
                              bool onOff )
    {
      try
      {
        try
        {
          layer.Deleted = true;
        }
        catch
        {
          foreach ( vdPrimary style in layer.GetReferenceObjects() )
          {
            style.Deleted = true;
          }
          layer.Deleted = true;
        }
      }
      catch
      {
        string message = Maincontroller.Daten.Laendereinstellung.UebersetzeText( "", "Layer_TXT8", "", "", "Der Layer kann nicht gelöscht werden.", layer.Name );
        using ( ObmenoMessageBox frame = new ObmenoMessageBox( MsgTitle.Information, ButLayout.OK, message, new Point( 0, 0 ), new Size( 720, 560 ) ) )
        {
          frame.ShowDialog();
          frame.Dispose();
          layer.Frozen = frozen;
          layer.On = onOff;
        }
      }
    }

    /// <summary>
    /// Same removal, with the values to restore looked up by name in visibilityOptions.
    /// </summary>
    private void RemoveLayer( vdLayer layer,
                              Dictionary<string, Tuple<bool, bool>> visibilityOptions )
    {
      try
      {
        try
        {
          layer.Deleted = true;
        }
        catch
        {
          foreach ( vdPrimary style in layer.GetReferenceObjects() )
          {
            style.Deleted = true;
          }
          layer.Deleted = true;
        }
      }
      catch
      {
        string message = Maincontroller.Daten.Laendereinstellung.UebersetzeText( "", "Layer_TXT8", "", "", "Der Layer kann nicht gelöscht werden.", layer.Name );
        using ( ObmenoMessageBox frame = new ObmenoMessageBox( MsgTitle.Information, ButLayout.OK, message, new Point( 0, 0 ), new Size( 720, 560 ) ) )
        {
          frame.ShowDialog();
          frame.Dispose();
          layer.On = visibilityOptions[layer.Name].Item1;
          layer.Frozen = visibilityOptions[layer.Name].Item2;
        }
      }
    }

    /// <summary>
    /// Scans every entity of the model space and returns true when any entity's Layer equals the
    /// given layer.
    /// </summary>
    private bool LayerIsNotEmpty( vdLayer tempLayer )
    {
      bool isNotEmpty = false;
      foreach ( vdFigure fig in Maincontroller.Daten.aktuellesDokument.Model.Entities )
      {
        if ( fig.Layer.Equals( tempLayer ) )
        {
          isNotEmpty = true;
        }
      }
      return isNotEmpty;
    }

    /// <summary>
    /// Layer aktiv schalten bzw. umbennennen
    /// bei allen andere Buttons wird der Layer nur markiert
    /// bzw. ist der Name nicht in der nachfolgenden if-Abfrage,
    /// wird nur der Layername markiert
    /// </summary>
    private void TXT_Name_Click( object sender,
                                 EventArgs e )
    {
      Control TXT_Name = (Control)sender;

      if ( Maincontroller.Daten.GruppeLayer.ContainsKey( TXT_Name.Name ) )
        return;

      if ( !LayerAuswahl.Equals( TXT_Name.Name ) || PanelsMarked.Count != 0 )
      {
        PanelsMarked.Clear();
        LabelMarkieren( TXT_Name.Name );
      }
      TXT_Name.BackColor = Konstante.FarbeListAktiv;
      BTN_Layer_umbenennen.Enabled = !TXT_Name.Name.Equals( "0" );

      if ( DictGespeicherteLayer.Count > 0 && !DictGespeicherteLayer.ContainsKey( TXT_Name.Name ) )
        BTN_Layer_umbenennen.Enabled = false;
    }

    /// <summary>
    /// Colours every row inactive, then colours the named row and its name box active and makes
    /// that row the selection and m_ausgewaehlterLayer. A row with this name must also be a key of
    /// ListeLayer; a name no row carries leaves every row inactive.
    /// </summary>
    private void LabelMarkieren( string LayerName )
    {
      foreach ( Panel panelLabel in PNL_Controls.Controls )
      {
        panelLabel.BackColor = Konstante.FarbeListInaktiv;
        Control[] cs = panelLabel.Controls.Find( panelLabel.Name, false );
        foreach ( Control c in cs )
        {
          if ( c is TextBox )
            c.BackColor = c.Name == LayerName ? Konstante.FarbeListAktiv : Konstante.FarbeListInaktiv;
        }

        if ( panelLabel.Name.Equals( LayerName ) )
        {
          panelLabel.Select();
          m_ausgewaehlterLayer = ListeLayer[LayerName];
          panelLabel.BackColor = Konstante.FarbeListAktiv;
          LayerAuswahl = LayerName;
        }
      }
    }

    /// <summary>
    /// Mirrors the in-row edit into TXT_Name, which TextboxEingabe_LostFocus compares with the
    /// layer name.
    /// </summary>
    private void TextboxEingabe_TextChanged( object sender,
                                             EventArgs e )
    {
      TXT_Name.Text = TextboxEingabe.Text;
    }

    /// <summary>
    /// Ends in-row editing. It commits the text if it differs from the layer name; if the name
    /// setter throws, it shows the name-exists message and restores the old text. It then makes the
    /// box read-only again and swaps the edit handlers back for the caret hider.
    /// </summary>
    private void TextboxEingabe_LostFocus( object sender,
                                           EventArgs e )
    {
      if ( TXT_Name.Text != ListeLayer[LayerAuswahl].Name )
      {
        try
        {
          ListeLayer[LayerAuswahl].Name = TXT_Name.Text;
        }
        catch
        {
          using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                           ButLayout.OK,
                                                           Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                               "Layer_TXT7",
                                                               "Dieser Name existiert schon.\r\nAnderen Namen eingeben." ),
                                                           new Point( 0,
                                                                      0 ),
                                                           new Size( 720,
                                                                     560 ) ) )
          {
            Liste.ShowDialog();
            Liste.Dispose();
            TextboxEingabe.Text = ListeLayer[LayerAuswahl].Name;
          }
        }
      }

      TextboxEingabe.ReadOnly = true;
      TextboxEingabe.TextChanged -= new EventHandler( TextboxEingabe_TextChanged );
      TextboxEingabe.PreviewKeyDown -= new PreviewKeyDownEventHandler( TextboxEingabe_KeyDown );
      TextboxEingabe.LostFocus -= new EventHandler( TextboxEingabe_LostFocus );
      TextboxEingabe.GotFocus += new EventHandler( TXT_Name_GotFocus );
    }

    /// <summary>
    /// Return commits the text at once and marks the row again. Escape only puts the layer name
    /// back into the box.
    /// </summary>
    private void TextboxEingabe_KeyDown( object sender,
                                         PreviewKeyDownEventArgs e )
    {
      if ( e.KeyCode == Keys.Return )
      {
        try
        {
          ListeLayer[LayerAuswahl].Name = TextboxEingabe.Text;
        }
        catch
        {
          using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                           ButLayout.OK,
                                                           Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                               "Layer_TXT7",
                                                               "Dieser Name existiert schon.\r\nAnderen Namen eingeben." ),
                                                           new Point( 0,
                                                                      0 ),
                                                           new Size( 720,
                                                                     560 ) ) )
          {
            Liste.ShowDialog();
            Liste.Dispose();
            TextboxEingabe.Text = ListeLayer[LayerAuswahl].Name;
          }
        }

        LabelMarkieren( LayerAuswahl );
      }
      else if ( e.KeyCode == Keys.Escape )
      {
        TextboxEingabe.Text = ListeLayer[LayerAuswahl].Name;
      }
    }

    /// <summary>
    /// Returns the name box of the selected row, the last TextBox among that row's children named
    /// after it. The selected row must exist in PNL_Controls.
    /// </summary>
    private TextBox TextboxFinden()
    {
      TextBox txt = null;
      Control c = PNL_Controls.Controls[LayerAuswahl];
      Control[] cs = c.Controls.Find( c.Name, false );
      foreach ( Control cContr in cs )
      {
        if ( cContr is TextBox )
          txt = (TextBox)cContr;
      }
      return txt;
    }

    private void ButtonWechsel( CustomButton GewuneschterButton,
                                 int AlterWert )
    {
      int NeuWert = AlterWert == 1 ? 0 : 1;
      GewuneschterButton.Tag = NeuWert.ToString();
      GewuneschterButton.ImageIndex = NeuWert;
    }

    /// <summary>
    /// Opens the creation panel over the name column and disables the list, the buttons and the
    /// scrollbar until OK or cancel. The new layer is tied to the document through
    /// SetUnRegisterDocument and given document defaults; it is added to the document only in
    /// BTN_neuer_Name_OK_Click.
    /// </summary>
    private void BTN_neuer_Layer_Click( object sender,
                                        EventArgs e )
    {
      PNL_neuer_Layer.BringToFront();
      PNL_neuer_Layer.Location = new Point( SpalteName,
                                            63 );
      PNL_neuer_Layer.Visible = true;

      PNL_Buttons.Enabled = false;
      PNL_Controls.Enabled = false;
      SCB_Layer.Enabled = false;
      AnlegenLayer = true;
      PNL_LayDatei.Visible = DictGespeicherteLayer.Count > 0 ? false : true;

      #region Eigenschaft für einen neuen Layer

      neuerLayer = new vdLayer();
      neuerLayer.SetUnRegisterDocument( Maincontroller.Daten.aktuellesDokument );
      neuerLayer.setDocumentDefaults();
      LBL_Farbe_Neu.BackColor = neuerLayer.PenColor.SystemColor;
      LBL_Staerke2.Text = "0,00 mm";
      TXT_neuer_Name.Text = "";
      ActiveControl = TXT_neuer_Name;
      LBL_Linie_neu.Tag = neuerLayer.LineType;

      #endregion Eigenschaft für einen neuen Layer
    }

    /// <summary>
    /// Without a PC keyboard, an on-screen keyboard fills the name box in the configured language.
    /// </summary>
    private void TXT_neuer_Name_Click( object sender,
                                       EventArgs e )
    {
      if ( !Maincontroller.Daten.IstEinPC )
        TastaturAlpha.Eingabe( TXT_neuer_Name,
                               Maincontroller.Daten.Laendereinstellung.Code );
    }

    /// <summary>
    /// Opens the line/colour editor for the new layer or for the clicked row. For a row, neuerLayer
    /// is pointed at that listed layer so the editor changes it directly, and a clone keeps the old
    /// values for ApplyLayerChanges. neuerLayer keeps referring to that layer until
    /// BTN_neuer_Layer_Click creates a fresh one. A TabIndex above 0, meaning the colour swatch, is
    /// passed to the editor.
    /// </summary>
    private void Linie_Farbe_Click( object sender,
                                    EventArgs e )
    {
      Label Farbzeug = (Label)sender;

      vdLayer oldLayer = new vdLayer();

      if ( !AnlegenLayer )
      {
        LayerNameWork = Farbzeug.Name;
        neuerLayer = ListeLayer[LayerNameWork];
        oldLayer = (vdLayer)ListeLayer[LayerNameWork].Clone( null );
      }

      LinienFarbenFenster = new LinieFarbe1( Maincontroller.Daten.aktuellesDokument, Farbzeug.TabIndex > 0 );

      LinienFarbenFenster.AktuellerLinienTyp = neuerLayer.LineType;
      LinienFarbenFenster.AktuelleLinienStaerke = neuerLayer.LineWeight;
      LinienFarbenFenster.AktuelleFarbe = neuerLayer.PenColor;
      LinienFarbenFenster.wenÄndern = LinieFarbe1.Welches.Layer;
      LinienFarbenFenster.welcherLayer = neuerLayer;
      if ( LinienFarbenFenster.ShowDialog() == DialogResult.OK )
      {
        LBL_Farbe_Neu.BackColor = neuerLayer.PenColor.SystemColor;
        LBL_Farbe_Neu.Invalidate();
        LBL_Linie_neu.Tag = neuerLayer.LineType;
        LBL_Linie_neu.Invalidate();
        // LineWeight is read as hundredths of a millimetre: 35 gives 0.35, shown with the current
        // culture's separator, for example "0,35 mm". Zero and negative weights show "0,00 mm".
        double LinieStaerkeBuffer = Math.Round( (int)neuerLayer.LineWeight / 100.0,
                                                2 );
        LBL_Staerke2.Text = LinieStaerkeBuffer > 0 ? LinieStaerkeBuffer.ToString( "0.00" ) + " mm" : "0,00 mm";

        #region Layeräderungsfenster geöffnet

        if ( PanelsMarked.ContainsKey( Farbzeug.Name ) )
        {
          // In a multi-selection, the same column label is taken from every marked row, and
          // ApplyLayerChanges copies the changed values to that row's layer.
          int index = Farbzeug.TabIndex == 1 ? GetIndex( 5 ) : GetIndex( 6 );
          foreach ( Panel panelMarken in PanelsMarked.Values )
          {

            Label label = panelMarken.Controls[index] as Label;
            ApplyLayerChanges( oldLayer,
                               label );
          }
        }
        else if ( !AnlegenLayer )
        {
          // Single row: the swatch repaints in its new colour. After a line edit the preview
          // repaints, and the row's swatch also takes the layer colour.
          if ( Farbzeug.TabIndex == 1 ) // Farbe-Label
          {
            Farbzeug.BackColor = neuerLayer.PenColor.SystemColor;
            Farbzeug.Parent.Refresh();
          }
          else
          {
            Farbzeug.Tag = neuerLayer.LineType;
            Farbzeug.Invalidate();
            ( (Panel)PNL_Controls.Controls[Farbzeug.Name] ).Controls[GetIndex( 5 )].BackColor = neuerLayer.PenColor.SystemColor;
          }
        }

        #endregion Layeräderungsfenster geöffnet

        ScrollbarMoveToMarkedLayer();
      }

      LinienFarbenFenster.Dispose();
    }

    /// <summary>
    /// Copies whatever the editor changed, compared with the clone, to the layer of the given row
    /// label: the colour to the swatch, the line type and weight to the preview. Which control is
    /// repainted depends on whether the label is the swatch (TabIndex 1) or the preview.
    /// </summary>
    private void ApplyLayerChanges( vdLayer oldLayer,
                                     Label label )
    {
      if ( oldLayer.PenColor != neuerLayer.PenColor )
      {
        ListeLayer[label.Name].PenColor = neuerLayer.PenColor;
        if ( label.TabIndex == 1 ) //    Farbe-Label
        {
          label.BackColor = neuerLayer.PenColor.SystemColor;
        }
        else
        {
          label.Parent.Controls[GetIndex( 5 )].BackColor = neuerLayer.PenColor.SystemColor;
        }
      }

      if ( ( oldLayer.LineType != neuerLayer.LineType )
           || ( oldLayer.LineWeight != neuerLayer.LineWeight ) )
      {
        ListeLayer[label.Name].LineType = neuerLayer.LineType;
        ListeLayer[label.Name].LineWeight = neuerLayer.LineWeight;

        if ( label.TabIndex == 1 ) // Farbe-Label
        {
          label.Parent.Refresh();
        }
        else
        {
          label.Tag = neuerLayer.LineType;
          label.Invalidate();
        }
      }
    }

    /// <summary>
    /// An empty name keeps the panel open without a message, and a name already listed shows a
    /// message. Without saved states, the layer is added to the document and made active. With
    /// saved states, only an entry in m_gespeicherteLayer is added; that list is non-null whenever
    /// saved-only names exist, and the rebuild shows the entry as a saved-only row.
    /// </summary>
    private void BTN_neuer_Name_OK_Click( object sender,
                                          EventArgs e )
    {
      if ( !string.IsNullOrEmpty( TXT_neuer_Name.Text ) )
      {
        if ( ListeLayer.ContainsKey( TXT_neuer_Name.Text ) )
        {
          using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                           ButLayout.OK,
                                                           Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                               "Layer_TXT7",
                                                               "Dieser Name existiert schon.\r\nAnderen Namen eingeben." ),
                                                           new Point( 0,
                                                                      0 ),
                                                           new Size( 720,
                                                                     560 ) ) )
          {
            Liste.ShowDialog();
            Liste.Dispose();
          }
          return;
        }

        neuerLayer.Name = TXT_neuer_Name.Text;
        if ( DictGespeicherteLayer.Count == 0 )
        {
          Maincontroller.Daten.aktuellesDokument.Layers.AddItem( neuerLayer );
          Maincontroller.Daten.aktuellesDokument.ActiveLayer = neuerLayer;
        }
        else
        {
          m_gespeicherteLayer.Add( new CL_gV_LayerState( neuerLayer.Name,
                                                         false,
                                                         false ) );
        }

        PNL_neuer_Layer.Visible = false;

        PNL_Buttons.Enabled = true;
        PNL_Controls.Enabled = true;
        SCB_Layer.Enabled = true;

        AnzeigeAufbauen();
        ScrollbarMoveToMarkedLayer();
      }
    }

    /// <summary>
    /// neuer Layer abbrechen
    /// </summary>
    private void BTN_Name_Abbruch_Click( object sender,
                                         EventArgs e )
    {
      // Closes the creation panel. The new vdLayer was never added, so it is simply dropped.
      AnlegenLayer = false;
      PNL_neuer_Layer.Visible = false;

      PNL_Buttons.Enabled = true;
      PNL_Controls.Enabled = true;
      SCB_Layer.Enabled = true;
      SCB_Layer.Invalidate();
    }

    private void BTN_OK_Click( object sender,
                               EventArgs e )
    {
      // Closing with OK keeps every change made to the document.
      DialogResult = DialogResult.OK;
    }

    private void BTN_Layer_Hide_Click( bool FensterHide )
    {
      if ( FensterHide )
        this.Hide();
      else
        this.Show();
    }

    private void BTN_Layer_umbenennen_Click( object sender,
                                             EventArgs e )
    {
      // With a PC keyboard, the selected row's name box becomes editable in place, with handlers
      // that end the edit on Return or on focus loss. Without one, an on-screen keyboard edits
      // TXT_Name. On OK the layer is renamed and the list is rebuilt under the new key; if the
      // name setter throws, a message appears instead.
      TXT_Name.Text = LayerAuswahl;

      if ( Maincontroller.Daten.IstEinPC )
      {
        TextboxEingabe = TextboxFinden();

        TextboxEingabe.GotFocus -= new EventHandler( TXT_Name_GotFocus );

        TextboxEingabe.ReadOnly = false;
        TextboxEingabe.BackColor = Color.White;
        TextboxEingabe.TextChanged += new EventHandler( TextboxEingabe_TextChanged );
        TextboxEingabe.PreviewKeyDown += new PreviewKeyDownEventHandler( TextboxEingabe_KeyDown );
        TextboxEingabe.LostFocus += new EventHandler( TextboxEingabe_LostFocus );
        TextboxEingabe.Select();
        TextboxEingabe.Select( TextboxEingabe.TextLength,
                               0 );
        ScrollbarMoveToMarkedLayer();
      }
      else
      {
        neueTastatur Tastatur = new neueTastatur();
        Tastatur.WelcheTextbox = TXT_Name;
        Tastatur.Laendercode = Maincontroller.Daten.Laendereinstellung.Code;
        Tastatur.MitTextAnzeige = true;

        if ( Tastatur.ShowDialog() == DialogResult.OK )
        {
          try
          {
            ListeLayer[LayerAuswahl].Name = TXT_Name.Text;
            // Reached only when the rename succeeded, so the selection points at an existing key
            // after the rebuild.
            LayerAuswahl = TXT_Name.Text;
          }
          catch
          {
            using ( ObmenoMessageBox Liste = new ObmenoMessageBox( MsgTitle.Information,
                                                             ButLayout.OK,
                                                             Maincontroller.Daten.Laendereinstellung.UebersetzeText(
                                                                 "Layer_TXT7",
                                                                 "Dieser Name existiert schon.\r\nAnderen Namen eingeben." ),
                                                             new Point( 0,
                                                                        0 ),
                                                             new Size( 720,
                                                                       560 ) ) )
            {
              Liste.ShowDialog();
              Liste.Dispose();
            }
          }

          AnzeigeAufbauen();
        }
      }
    }

    private void BTN_Meldung_OK_Click( object sender,
                                       EventArgs e )
    {
      PNL_Buttons.Enabled = true;
    }

    private void LBL_Kopf_MouseDown( object sender,
                                     MouseEventArgs e )
    {
      // Drag start: remembers where the cursor sits inside the header.
      FensterBewegen = true;
      MausPosition = new Point( e.X,
                                e.Y );
    }

    private void LBL_Kopf_MouseMove( object sender,
                                     MouseEventArgs e )
    {
      if ( FensterBewegen )
      {
        // Moves the form so the remembered offset stays under the screen cursor
        // (Control.MousePosition).
        Location = new Point( MousePosition.X - MausPosition.X,
                              MousePosition.Y - MausPosition.Y );
      }
    }

    private void LBL_Kopf_MouseUp( object sender,
                                   MouseEventArgs e )
    {
      FensterBewegen = false;
    }

    private void BTN_Abbruch_Click( object sender,
                                    EventArgs e )
    {
      // Cancel, also wired to the close picture in the header. It calls Undo with an empty string
      // on the document, redraws and closes with Cancel.
      Maincontroller.Daten.aktuellesDokument.CommandAction.Undo( "" );
      Maincontroller.Daten.aktuellesDokument.Redraw( true );
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// set the form selected
    /// </summary>
    /// <param name="IstAusgewaehlt"></param>
    private void IstAusgewaehlt( bool IstAusgewaehlt )
    {
      if ( IstAusgewaehlt )
      {
        BackColor = Color.Gainsboro;
      }
      else
      {
        BackColor = Color.White;
      }
    }

    private void BTN_Layer_Gruppieren_Click( object sender,
                                             EventArgs e )
    {
      // The grouping dialog gets the current ListeLayer through the shared data. A Retry result
      // means the groups changed, so the file is read again and the rows are rebuilt.
      Maincontroller.Daten.ListeLayer = ListeLayer;
      FRM_LayerGruppen Gruppe = new FRM_LayerGruppen();

      if ( Gruppe.ShowDialog() == DialogResult.Retry )
      {
        LayerGruppenLesen();
        AnzeigeAufbauen();
      }
    }

    private void Layer_Resize( object sender,
                               EventArgs e )
    {
      // Keeps the scrollbar and the all-layer buttons aligned once the form has been shown.
      if ( Loaded )
      {
        ScrollbarMoveToMarkedLayer();
        AllVisibilityButtonsMove();
      }
    }

    private void ScrollbarResize()
    {
      SCB_Layer.Minimum = 0;
      // The scroll range is the full content height; a small step is one row (60 px) and a large
      // step one visible page.
      SCB_Layer.Maximum = PNL_Controls.DisplayRectangle.Height;
      PNL_Controls.VerticalScroll.Maximum = SCB_Layer.Maximum;
      SCB_Layer.SmallChange = 60;
      SCB_Layer.LargeChange = PNL_Controls.Height;
      SCB_Layer.Value = PNL_Controls.VerticalScroll.Value;

      SCB_Layer.Invalidate();
    }

    private void ScrollbarMoveToMarkedLayer()
    {
      // Copies the panel's current scroll position into the external scrollbar.
      PNL_Controls_MouseWheel( null,
                               null );
    }

    private void SpracheUmschalten()
    {
      // Translates the labels with the "Layer_" key prefix and sets the tooltips, using the
      // language held in Maincontroller.Daten.Laendereinstellung at the time of the call.
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_Kopf );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_alle_Layer );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_Linie );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_neuer_Name );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_neuerLayerUber );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_neu_Farbe );

      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                BTN_neuer_Name_OK );
      Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt( "Layer_",
                                                                LBL_Staerke );

      BTN_Single_Multi.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TXT_Single" );

      toolTip.SetToolTip( BTN_OnOff_Alle,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_OnOff_Alle" ) );
      toolTip.SetToolTip( BTN_Freeze_Alle,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Freeze_Alle" ) );

      toolTip.SetToolTip( BTN_Gesperrt_Alle,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Gesperrt_Alle" ) );
      toolTip.SetToolTip( BTN_Abbruch,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Abbruch" ) );
      toolTip.SetToolTip( BTN_Name_Abbruch,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Abbruch" ) );
      toolTip.SetToolTip( BTN_Layer_umbenennen,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Layer_UMB" ) );
      toolTip.SetToolTip( BTN_neuer_Layer,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_neuer_Layer" ) );
      toolTip.SetToolTip( BTN_Schraffur,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Schraffur" ) );
      toolTip.SetToolTip( BTN_Single_Multi,
                          Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TTIP_BTN_Single_Multi" ) );
    }

    private void BTN_Schraffur_Click( object sender,
                                      EventArgs e )
    {
      // Toggles hatch visibility for the whole document, not per layer, and shows the state in the
      // button colour: yellow while hatches are on.
      m_SchraffurAn = !m_SchraffurAn;
      BTN_Schraffur.BackColor = m_SchraffurAn ? Color.FromArgb( 255, 204, 0 ) : Color.WhiteSmoke;
      CL_obmenoVDRAW.SetVisibilityOfAllHatches( Maincontroller.Daten.aktuellesDokument,
                                             m_SchraffurAn );
      Maincontroller.Daten.aktuellesDokument.Redraw( true );
    }

    private void LayerGruppenLesen()
    {
      // Loads the layer combination list from the group file in the plan directory when both
      // exist; otherwise the shared list is left as it was.
      if ( !string.IsNullOrEmpty( Maincontroller.Daten.PlanVerzeichniss ) & Directory.Exists( Maincontroller.Daten.PlanVerzeichniss ) &
           File.Exists( Path.Combine( Maincontroller.Daten.PlanVerzeichniss,
                                      Maincontroller.Daten.GruppenDatei ) ) )
      {
        Maincontroller.Daten.LayerCombiListe = Cl_XmlSerDeser<LayerCombi>.DeserializeXMLFile( Path.Combine( Maincontroller.Daten.PlanVerzeichniss,
                                                                                                             Maincontroller.Daten.GruppenDatei ) );
      }
    }

    private void PIC_Size_Click( object sender,
                                 EventArgs e )
    {
      // Switches between maximised and the size fixed in Load. The size limits are lifted while
      // the form is maximised.
      FullSize = !( FullSize );
      PIC_Size.Image = FullSize ? Resources.Reduced_Size : Resources.Full_Size;
      MinimumSize = FullSize ? new Size( 0,
                                         0 ) : AktuelleGroesse;
      MaximumSize = FullSize ? new Size( 0,
                                         0 ) : new Size( AktuelleGroesse.Width * 10,
                                                         AktuelleGroesse.Height );
      Size = AktuelleGroesse;
      WindowState = FullSize ? FormWindowState.Maximized : FormWindowState.Normal;
      ScrollbarResize();
    }

    private void PNL_Controls_Scroll( object sender,
                                      ScrollEventArgs e )
    {
      // Keeps the external scrollbar in step when the panel scrolls itself.
      SCB_Layer.Value = PNL_Controls.VerticalScroll.Value;
      SCB_Layer.Invalidate();
    }

    private void Layer_KeyDown( object sender,
                                KeyEventArgs e )
    {
      // Ctrl switches row clicks to toggle-marking and seeds the marks with the current selection.
      // Shift switches them to range-marking from the current selection. Both need at least two
      // layers and take effect once per press. Escape drops all marks and keeps the single
      // selection.
      switch ( e.KeyCode )
      {
        case Keys.ControlKey:
          if ( ( !pressed ) && ( ListeLayer.Count > 1 ) )
          {
            #region Funktions-Änderung ...

            foreach ( Control StandartBTN in PNL_Controls.Controls )
            {
              // Both the row panel and its name box are rewired, since either one can be clicked.
              StandartBTN.Click -= new EventHandler( TXT_Name_Click );
              StandartBTN.Click += new EventHandler( Control_Mark );
              StandartBTN.Controls.OfType<TextBox>().First().Click -= new EventHandler( TXT_Name_Click );
              StandartBTN.Controls.OfType<TextBox>().First().Click += new EventHandler( Control_Mark );
            }

            if ( !PanelsMarked.ContainsKey( LayerAuswahl ) )
            {
              PanelsMarked.Add( LayerAuswahl,
                                PNL_Controls.Controls[LayerAuswahl] as Panel );
            }
            #endregion Funktions-Änderung ...

            pressed = true;
          }
          break;

        case Keys.ShiftKey:
          if ( ( !pressed ) && ( ListeLayer.Count > 1 ) )
          {
            #region Funktions-Änderung ...

            foreach ( Control StandartBTN in PNL_Controls.Controls )
            {
              StandartBTN.Click -= new EventHandler( TXT_Name_Click );
              StandartBTN.Click += new EventHandler( Shift_Mark );
              StandartBTN.Controls.OfType<TextBox>().First().Click -= new EventHandler( TXT_Name_Click );
              StandartBTN.Controls.OfType<TextBox>().First().Click += new EventHandler( Shift_Mark );
            }
            #endregion Funktions-Änderung ...

            pressed = true;
          }
          break;

        case Keys.Escape:
          PanelsMarked.Clear();
          LabelMarkieren( LayerAuswahl );
          break;
      }
    }

    private void Layer_KeyUp( object sender,
                              KeyEventArgs e )
    {
      // Restores single-selection clicks. The marks stay until the next plain click, Escape or
      // rebuild.
      switch ( e.KeyCode )
      {
        case Keys.ControlKey:
          if ( pressed )
          {
            #region Funktions-Änderung ...

            foreach ( Control TXT_Control in PNL_Controls.Controls )
            {
              TXT_Control.Click -= new EventHandler( Control_Mark );
              TXT_Control.Click += new EventHandler( TXT_Name_Click );
              TXT_Control.Controls.OfType<TextBox>().First().Click -= new EventHandler( Control_Mark );
              TXT_Control.Controls.OfType<TextBox>().First().Click += new EventHandler( TXT_Name_Click );
            }
            #endregion Funktions-Änderung ...

            pressed = false;
          }
          break;

        case Keys.ShiftKey:
          if ( pressed )
          {
            #region Funktions-Änderung ...

            foreach ( Control TXT_Control in PNL_Controls.Controls )
            {
              TXT_Control.Click -= new EventHandler( Shift_Mark );
              TXT_Control.Click += new EventHandler( TXT_Name_Click );
              TXT_Control.Controls.OfType<TextBox>().First().Click -= new EventHandler( Shift_Mark );
              TXT_Control.Controls.OfType<TextBox>().First().Click += new EventHandler( TXT_Name_Click );
            }
            #endregion Funktions-Änderung ...

            pressed = false;
          }
          break;
      }
    }

    private void Control_Mark( object sender,
                               EventArgs e )
    {
      // Toggles the clicked row in PanelsMarked; the sender may be the panel or its name box,
      // since both are named after the layer. A newly marked row becomes LayerAuswahl. Unmarking
      // passes the selection to the last remaining mark, or leaves it unchanged when no mark is
      // left.
      Control TXT_Controller = (Control)sender;
      Panel PanelLayer = PNL_Controls.Controls[TXT_Controller.Name] as Panel;
      TextBox TXT_Control = PanelLayer.Controls.OfType<TextBox>().First();

      if ( PanelsMarked.ContainsKey( PanelLayer.Name ) )
      {
        PanelLayer.BackColor = Konstante.FarbeListInaktiv;
        TXT_Control.BackColor = Konstante.FarbeListInaktiv;
        PanelsMarked.Remove( PanelLayer.Name );
        if ( PanelsMarked.Count > 0 )
          LayerAuswahl = PanelsMarked.Last().Key;
      }
      else
      {
        PanelLayer.BackColor = Konstante.FarbeListAktiv;
        TXT_Control.BackColor = Konstante.FarbeListAktiv;
        PanelsMarked.Add( PanelLayer.Name, PanelLayer );
        LayerAuswahl = PanelLayer.Name;
      }
     }

    private void Shift_Mark( object sender,
                             EventArgs e )
    {
      // Marks every row between the clicked one and LayerAuswahl by their index in PNL_Controls,
      // which is display order. Example: with the selection at row 2, a click on row 5 marks rows
      // 2 to 5. LayerAuswahl stays the anchor, and clicking the anchor itself changes nothing.
      Control TXT_Controller = (Control)sender;
      int Position = Math.Min( PNL_Controls.Controls.IndexOfKey( TXT_Controller.Name ),
                               PNL_Controls.Controls.IndexOfKey( LayerAuswahl ) );
      int ZweitePosition = Math.Max( PNL_Controls.Controls.IndexOfKey( TXT_Controller.Name ),
                                     PNL_Controls.Controls.IndexOfKey( LayerAuswahl ) );

      if ( !( Position == ZweitePosition ) )
      {
        PanelsMarked.Clear();
        LabelMarkieren( LayerAuswahl );
        for ( int i = Position; i <= ZweitePosition; i++ )
        {
          Panel PanelLayer = PNL_Controls.Controls[i] as Panel;
          TextBox TXT_Control = PanelLayer.Controls.OfType<TextBox>().First();
          PanelLayer.BackColor = Konstante.FarbeListAktiv;
          TXT_Control.BackColor = Konstante.FarbeListAktiv;
          PanelsMarked.Add( PanelLayer.Name, PanelLayer );
        }
      }
    }

    private void BTN_Single_Multi_Click( object sender,
                                         EventArgs e )
    {
      // Touch version of holding Ctrl. Each press switches between toggle-marking and single
      // selection and relabels the button; on entering multi mode it marks the current selection.
      BTN_Single_Multi.Active = !BTN_Single_Multi.Active;
      BTN_Single_Multi.Text = BTN_Single_Multi.Active ? Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TXT_Multi",
                                                                                                                "Multi\r\nAuswahl" ) : Maincontroller.Daten.Laendereinstellung.UebersetzeText( "TXT_Single",
                                                                                                                                                                                               "Einzeln\r\nAuswahl" );

      if ( BTN_Single_Multi.Active )
      {
        #region Funktions-Änderung ...

        foreach ( Control StandartBTN in PNL_Controls.Controls )
        {
          StandartBTN.Click -= new EventHandler( TXT_Name_Click );
          StandartBTN.Click += new EventHandler( Control_Mark );
          StandartBTN.Controls.OfType<TextBox>().First().Click -= new EventHandler( TXT_Name_Click );
          StandartBTN.Controls.OfType<TextBox>().First().Click += new EventHandler( Control_Mark );
        }

        if ( !PanelsMarked.ContainsKey( LayerAuswahl ) )
        {
          PanelsMarked.Add( LayerAuswahl,
                            PNL_Controls.Controls[LayerAuswahl] as Panel );
        }

        #endregion Funktions-Änderung ...
      }
      else if ( !BTN_Single_Multi.Active )
      {
        #region Funktions-Änderung ...

        foreach ( Control TXT_Control in PNL_Controls.Controls )
        {
          TXT_Control.Click -= new EventHandler( Control_Mark );
          TXT_Control.Click += new EventHandler( TXT_Name_Click );
          TXT_Control.Controls.OfType<TextBox>().First().Click -= new EventHandler( Control_Mark );
          TXT_Control.Controls.OfType<TextBox>().First().Click += new EventHandler( TXT_Name_Click );
        }
        #endregion Funktions-Änderung ...
      }
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Designer layout. The image indices used in code come from IMG_List_32: 1 active tick, 2
    /// delete, 4 plus and 5 minus for groups, 6 to 8 group freeze states, 9 open lock and 10 red
    /// lock, 12 to 14 group on/off states. The form has no control box and stays on top; it closes
    /// through BTN_OK, BTN_Abbruch or the close picture in the header.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager( typeof( Layer ) );
      PNL_neuer_Layer = new Panel();
      PNL_nurName = new Panel();
      CHK_nurName = new CheckBox();
      LBL_neuerLayerUber = new Label();
      BTN_Name_Abbruch = new CustomButton();
      IMG_List_32 = new ImageList( components );
      BTN_neuer_Name_OK = new CustomButton();
      TXT_neuer_Name = new TextBox();
      LBL_neuer_Name = new Label();
      PNL_LayDatei = new Panel();
      LBL_Staerke = new Label();
      LBL_Linie_neu = new Label();
      LBL_Linie = new Label();
      LBL_Farbe_Neu = new Label();
      LBL_neu_Farbe = new Label();
      LBL_Staerke2 = new Label();
      SCB_Layer = new VScrollBar();
      PNL_Controls_Vorne = new Panel();
      PNL_Controls = new PanelHD();
      LBL_Ueber_aktiv = new Label();
      PNL_Buttons = new Panel();
      BTN_Single_Multi = new CustomButton();
      BTN_Schraffur = new CustomButton();
      IMG_List_50 = new ImageList( components );
      BTN_Layer_Gruppieren = new CustomButton();
      BTN_Abbruch = new CustomButton();
      BTN_OK = new CustomButton();
      BTN_Layer_umbenennen = new CustomButton();
      BTN_neuer_Layer = new CustomButton();
      LBL_alle_Layer = new Label();
      LBL_Kopf = new Label();
      TXT_Name = new TextBox();
      PNL_StartHinweis = new Panel();
      LBL_StartHinweis = new Label();
      BTN_Freeze_Alle = new CustomButton();
      PIC_Size = new PictureBox();
      PIC_OBMENO_Logo = new PictureBox();
      BTN_OnOff_Alle = new CustomButton();
      BTN_Gesperrt_Alle = new CustomButton();
      LBL_Ueber_Sichtbar = new Label();
      LBL_Ueber_Gesperrt = new Label();
      toolTip = new ToolTip( components );
      PNL_neuer_Layer.SuspendLayout();
      PNL_nurName.SuspendLayout();
      PNL_LayDatei.SuspendLayout();
      PNL_Controls_Vorne.SuspendLayout();
      PNL_Buttons.SuspendLayout();
      PNL_StartHinweis.SuspendLayout();
      ( (ISupportInitialize)( PIC_Size ) ).BeginInit();
      ( (ISupportInitialize)( PIC_OBMENO_Logo ) ).BeginInit();
      SuspendLayout();
      //
      // PNL_neuer_Layer
      //
      PNL_neuer_Layer.BackColor = Color.Silver;
      PNL_neuer_Layer.Controls.Add( PNL_nurName );
      PNL_neuer_Layer.Controls.Add( LBL_neuerLayerUber );
      PNL_neuer_Layer.Controls.Add( BTN_Name_Abbruch );
      PNL_neuer_Layer.Controls.Add( BTN_neuer_Name_OK );
      PNL_neuer_Layer.Controls.Add( TXT_neuer_Name );
      PNL_neuer_Layer.Controls.Add( LBL_neuer_Name );
      PNL_neuer_Layer.Controls.Add( PNL_LayDatei );
      PNL_neuer_Layer.Location = new Point( 229, 59 );
      PNL_neuer_Layer.Name = "PNL_neuer_Layer";
      PNL_neuer_Layer.Size = new Size( 370, 370 );
      PNL_neuer_Layer.TabIndex = 0;
      PNL_neuer_Layer.Visible = false;
      //
      // PNL_nurName
      //
      PNL_nurName.Controls.Add( CHK_nurName );
      PNL_nurName.Location = new Point( 4, 250 );
      PNL_nurName.Name = "PNL_nurName";
      PNL_nurName.Size = new Size( 356, 45 );
      PNL_nurName.TabIndex = 170;
      PNL_nurName.Visible = false;
      //
      // CHK_nurName
      //
      CHK_nurName.AutoSize = true;
      CHK_nurName.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      CHK_nurName.Location = new Point( 82, 3 );
      CHK_nurName.Name = "CHK_nurName";
      CHK_nurName.Size = new Size( 198, 28 );
      CHK_nurName.TabIndex = 0;
      CHK_nurName.Text = "nur Namen anlegen";
      CHK_nurName.UseVisualStyleBackColor = true;
      //
      // LBL_neuerLayerUber
      //
      LBL_neuerLayerUber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      LBL_neuerLayerUber.Font = new Font( "Microsoft Sans Serif", 16F, FontStyle.Bold );
      LBL_neuerLayerUber.Location = new Point( 5, 10 );
      LBL_neuerLayerUber.Name = "LBL_neuerLayerUber";
      LBL_neuerLayerUber.Size = new Size( 360, 30 );
      LBL_neuerLayerUber.TabIndex = 167;
      LBL_neuerLayerUber.Text = "neuen Layer anlegen";
      LBL_neuerLayerUber.TextAlign = ContentAlignment.TopCenter;
      //
      // BTN_Name_Abbruch
      //
      BTN_Name_Abbruch.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Name_Abbruch.ActiveBackgroundImage = null;
      BTN_Name_Abbruch.ActiveImageIndex = -1;
      BTN_Name_Abbruch.ActiveText = "";
      BTN_Name_Abbruch.BackColor = Color.WhiteSmoke;
      BTN_Name_Abbruch.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Name_Abbruch.BorderColor = Color.Black;
      BTN_Name_Abbruch.CornerRadius = 20;
      BTN_Name_Abbruch.DisabledBackColor = Color.LightGray;
      BTN_Name_Abbruch.DisabledTextColor = Color.White;
      BTN_Name_Abbruch.DisableImage = true;
      BTN_Name_Abbruch.FlatStyle = FlatStyle.Flat;
      BTN_Name_Abbruch.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_Name_Abbruch.ImageIndex = 11;
      BTN_Name_Abbruch.ImageList = IMG_List_32;
      BTN_Name_Abbruch.Location = new Point( 8, 310 );
      BTN_Name_Abbruch.MarkerColor = Color.Red;
      BTN_Name_Abbruch.Name = "BTN_Name_Abbruch";
      BTN_Name_Abbruch.RoundCorners = Corners.All;
      BTN_Name_Abbruch.Size = new Size( 50, 50 );
      BTN_Name_Abbruch.TabIndex = 161;
      BTN_Name_Abbruch.Tag = "0";
      BTN_Name_Abbruch.Translate = false;
      BTN_Name_Abbruch.UseVisualStyleBackColor = false;
      BTN_Name_Abbruch.Click += new EventHandler( BTN_Name_Abbruch_Click );
      //
      // IMG_List_32
      //
      IMG_List_32.ImageStream = ( (ImageListStreamer)( resources.GetObject( "IMG_List_32.ImageStream" ) ) );
      IMG_List_32.TransparentColor = Color.Transparent;
      IMG_List_32.Images.SetKeyName( 0, "cross.png" );
      IMG_List_32.Images.SetKeyName( 1, "Ok.png" );
      IMG_List_32.Images.SetKeyName( 2, "TrashBlau.png" );
      IMG_List_32.Images.SetKeyName( 3, "Layer_Group.png" );
      IMG_List_32.Images.SetKeyName( 4, "plus.png" );
      IMG_List_32.Images.SetKeyName( 5, "minus.png" );
      IMG_List_32.Images.SetKeyName( 6, "lamp_inactive.png" );
      IMG_List_32.Images.SetKeyName( 7, "LampOnOff.png" );
      IMG_List_32.Images.SetKeyName( 8, "lamp_active.png" );
      IMG_List_32.Images.SetKeyName( 9, "lock_open.png" );
      IMG_List_32.Images.SetKeyName( 10, "lock_red.png" );
      IMG_List_32.Images.SetKeyName( 11, "rueckpfeil.png" );
      IMG_List_32.Images.SetKeyName( 12, "LayerOff.png" );
      IMG_List_32.Images.SetKeyName( 13, "LayerOn.png" );
      IMG_List_32.Images.SetKeyName( 14, "LayerOnOff.png" );
      //
      // BTN_neuer_Name_OK
      //
      BTN_neuer_Name_OK.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_neuer_Name_OK.ActiveBackgroundImage = null;
      BTN_neuer_Name_OK.ActiveImageIndex = -1;
      BTN_neuer_Name_OK.ActiveText = "";
      BTN_neuer_Name_OK.BackColor = Color.WhiteSmoke;
      BTN_neuer_Name_OK.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_neuer_Name_OK.BorderColor = Color.Black;
      BTN_neuer_Name_OK.CornerRadius = 20;
      BTN_neuer_Name_OK.DisabledBackColor = Color.LightGray;
      BTN_neuer_Name_OK.DisabledTextColor = Color.White;
      BTN_neuer_Name_OK.DisableImage = true;
      BTN_neuer_Name_OK.FlatStyle = FlatStyle.Flat;
      BTN_neuer_Name_OK.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_neuer_Name_OK.Location = new Point( 311, 310 );
      BTN_neuer_Name_OK.MarkerColor = Color.Red;
      BTN_neuer_Name_OK.Name = "BTN_neuer_Name_OK";
      BTN_neuer_Name_OK.RoundCorners = Corners.All;
      BTN_neuer_Name_OK.Size = new Size( 50, 50 );
      BTN_neuer_Name_OK.TabIndex = 160;
      BTN_neuer_Name_OK.Tag = "0";
      BTN_neuer_Name_OK.Text = "OK";
      BTN_neuer_Name_OK.Translate = false;
      BTN_neuer_Name_OK.UseVisualStyleBackColor = false;
      BTN_neuer_Name_OK.Click += new EventHandler( BTN_neuer_Name_OK_Click );
      //
      // TXT_neuer_Name
      //
      TXT_neuer_Name.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      TXT_neuer_Name.Location = new Point( 86, 55 );
      TXT_neuer_Name.Name = "TXT_neuer_Name";
      TXT_neuer_Name.Size = new Size( 230, 29 );
      TXT_neuer_Name.TabIndex = 0;
      TXT_neuer_Name.Click += new EventHandler( TXT_neuer_Name_Click );
      //
      // LBL_neuer_Name
      //
      LBL_neuer_Name.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_neuer_Name.Location = new Point( 3, 55 );
      LBL_neuer_Name.Name = "LBL_neuer_Name";
      LBL_neuer_Name.Size = new Size( 76, 24 );
      LBL_neuer_Name.TabIndex = 0;
      LBL_neuer_Name.Text = "Name";
      LBL_neuer_Name.TextAlign = ContentAlignment.TopRight;
      //
      // PNL_LayDatei
      //
      PNL_LayDatei.Controls.Add( LBL_Staerke );
      PNL_LayDatei.Controls.Add( LBL_Linie_neu );
      PNL_LayDatei.Controls.Add( LBL_Linie );
      PNL_LayDatei.Controls.Add( LBL_Farbe_Neu );
      PNL_LayDatei.Controls.Add( LBL_neu_Farbe );
      PNL_LayDatei.Controls.Add( LBL_Staerke2 );
      PNL_LayDatei.Location = new Point( 4, 90 );
      PNL_LayDatei.Name = "PNL_LayDatei";
      PNL_LayDatei.Size = new Size( 356, 150 );
      PNL_LayDatei.TabIndex = 169;
      //
      // LBL_Staerke
      //
      LBL_Staerke.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Staerke.Location = new Point( 150, 90 );
      LBL_Staerke.Name = "LBL_Staerke";
      LBL_Staerke.Size = new Size( 75, 24 );
      LBL_Staerke.TabIndex = 166;
      LBL_Staerke.Text = "Stärke";
      LBL_Staerke.TextAlign = ContentAlignment.TopRight;
      //
      // LBL_Linie_neu
      //
      LBL_Linie_neu.BorderStyle = BorderStyle.FixedSingle;
      LBL_Linie_neu.Location = new Point( 82, 12 );
      LBL_Linie_neu.Name = "LBL_Linie_neu";
      LBL_Linie_neu.Size = new Size( 230, 50 );
      LBL_Linie_neu.TabIndex = 0;
      LBL_Linie_neu.Click += new EventHandler( Linie_Farbe_Click );
      LBL_Linie_neu.Paint += new PaintEventHandler( LBL_Linie_neu_Paint );
      //
      // LBL_Linie
      //
      LBL_Linie.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Linie.Location = new Point( 0, 25 );
      LBL_Linie.Name = "LBL_Linie";
      LBL_Linie.Size = new Size( 75, 24 );
      LBL_Linie.TabIndex = 162;
      LBL_Linie.Text = "Linie";
      LBL_Linie.TextAlign = ContentAlignment.TopRight;
      //
      // LBL_Farbe_Neu
      //
      LBL_Farbe_Neu.BackColor = Color.White;
      LBL_Farbe_Neu.BorderStyle = BorderStyle.Fixed3D;
      LBL_Farbe_Neu.Location = new Point( 82, 80 );
      LBL_Farbe_Neu.Name = "LBL_Farbe_Neu";
      LBL_Farbe_Neu.Size = new Size( 50, 50 );
      LBL_Farbe_Neu.TabIndex = 1;
      LBL_Farbe_Neu.Click += new EventHandler( Linie_Farbe_Click );
      //
      // LBL_neu_Farbe
      //
      LBL_neu_Farbe.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_neu_Farbe.Location = new Point( 0, 90 );
      LBL_neu_Farbe.Name = "LBL_neu_Farbe";
      LBL_neu_Farbe.Size = new Size( 75, 24 );
      LBL_neu_Farbe.TabIndex = 165;
      LBL_neu_Farbe.Text = "Farbe";
      LBL_neu_Farbe.TextAlign = ContentAlignment.TopRight;
      //
      // LBL_Staerke2
      //
      LBL_Staerke2.AutoSize = true;
      LBL_Staerke2.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Staerke2.Location = new Point( 231, 90 );
      LBL_Staerke2.Name = "LBL_Staerke2";
      LBL_Staerke2.Size = new Size( 82, 24 );
      LBL_Staerke2.TabIndex = 163;
      LBL_Staerke2.Text = "0,00 mm";
      //
      // SCB_Layer
      //
      SCB_Layer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
      SCB_Layer.Location = new Point( 1043, 54 );
      SCB_Layer.MinimumSize = new Size( 45, 430 );
      SCB_Layer.Name = "SCB_Layer";
      SCB_Layer.Size = new Size( 45, 430 );
      SCB_Layer.TabIndex = 149;
      SCB_Layer.Scroll += new ScrollEventHandler( SCB_Layer_Scroll );
      //
      // PNL_Controls_Vorne
      //
      PNL_Controls_Vorne.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      PNL_Controls_Vorne.BorderStyle = BorderStyle.FixedSingle;
      PNL_Controls_Vorne.Controls.Add( PNL_Controls );
      PNL_Controls_Vorne.Location = new Point( 4, 54 );
      PNL_Controls_Vorne.Name = "PNL_Controls_Vorne";
      PNL_Controls_Vorne.Size = new Size( 1039, 430 );
      PNL_Controls_Vorne.TabIndex = 150;
      PNL_Controls_Vorne.Visible = false;
      //
      // PNL_Controls
      //
      PNL_Controls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      PNL_Controls.AutoScroll = true;
      PNL_Controls.Location = new Point( 0, 0 );
      PNL_Controls.Margin = new Padding( 0 );
      PNL_Controls.Name = "PNL_Controls";
      PNL_Controls.Size = new Size( 1059, 430 );
      PNL_Controls.TabIndex = 148;
      PNL_Controls.Scroll += new ScrollEventHandler( PNL_Controls_Scroll );
      //
      // LBL_Ueber_aktiv
      //
      LBL_Ueber_aktiv.AutoSize = true;
      LBL_Ueber_aktiv.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Ueber_aktiv.Location = new Point( 0, 59 );
      LBL_Ueber_aktiv.Name = "LBL_Ueber_aktiv";
      LBL_Ueber_aktiv.Size = new Size( 46, 24 );
      LBL_Ueber_aktiv.TabIndex = 153;
      LBL_Ueber_aktiv.Text = "aktiv";
      LBL_Ueber_aktiv.Visible = false;
      //
      // PNL_Buttons
      //
      PNL_Buttons.Controls.Add( BTN_Single_Multi );
      PNL_Buttons.Controls.Add( BTN_Schraffur );
      PNL_Buttons.Controls.Add( BTN_Layer_Gruppieren );
      PNL_Buttons.Controls.Add( BTN_Abbruch );
      PNL_Buttons.Controls.Add( BTN_OK );
      PNL_Buttons.Controls.Add( BTN_Layer_umbenennen );
      PNL_Buttons.Controls.Add( BTN_neuer_Layer );
      PNL_Buttons.Dock = DockStyle.Bottom;
      PNL_Buttons.Location = new Point( 0, 544 );
      PNL_Buttons.Name = "PNL_Buttons";
      PNL_Buttons.Size = new Size( 1088, 55 );
      PNL_Buttons.TabIndex = 160;
      //
      // BTN_Single_Multi
      //
      BTN_Single_Multi.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Single_Multi.ActiveBackgroundImage = null;
      BTN_Single_Multi.ActiveImageIndex = -1;
      BTN_Single_Multi.ActiveText = "";
      BTN_Single_Multi.BackColor = Color.WhiteSmoke;
      BTN_Single_Multi.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Single_Multi.BorderColor = Color.Black;
      BTN_Single_Multi.CornerRadius = 15;
      BTN_Single_Multi.DisabledBackColor = Color.LightGray;
      BTN_Single_Multi.DisabledTextColor = Color.White;
      BTN_Single_Multi.DisableImage = true;
      BTN_Single_Multi.FlatStyle = FlatStyle.Flat;
      BTN_Single_Multi.Font = new Font( "Microsoft Sans Serif", 12F );
      BTN_Single_Multi.Location = new Point( 314, 0 );
      BTN_Single_Multi.MarkerColor = Color.Red;
      BTN_Single_Multi.Name = "BTN_Single_Multi";
      BTN_Single_Multi.RoundCorners = Corners.All;
      BTN_Single_Multi.Size = new Size( 100, 50 );
      BTN_Single_Multi.TabIndex = 166;
      BTN_Single_Multi.Text = "Einzeln\r\nAuswahl";
      BTN_Single_Multi.Translate = false;
      BTN_Single_Multi.UseVisualStyleBackColor = false;
      BTN_Single_Multi.Click += new EventHandler( BTN_Single_Multi_Click );
      //
      // BTN_Schraffur
      //
      BTN_Schraffur.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Schraffur.ActiveBackgroundImage = null;
      BTN_Schraffur.ActiveImageIndex = -1;
      BTN_Schraffur.ActiveText = "";
      BTN_Schraffur.BackColor = Color.WhiteSmoke;
      BTN_Schraffur.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Schraffur.BorderColor = Color.Black;
      BTN_Schraffur.CornerRadius = 15;
      BTN_Schraffur.DisabledBackColor = Color.LightGray;
      BTN_Schraffur.DisabledTextColor = Color.White;
      BTN_Schraffur.DisableImage = true;
      BTN_Schraffur.FlatStyle = FlatStyle.Flat;
      BTN_Schraffur.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_Schraffur.ImageIndex = 4;
      BTN_Schraffur.ImageList = IMG_List_50;
      BTN_Schraffur.Location = new Point( 258, 0 );
      BTN_Schraffur.MarkerColor = Color.Red;
      BTN_Schraffur.Name = "BTN_Schraffur";
      BTN_Schraffur.RoundCorners = Corners.All;
      BTN_Schraffur.Size = new Size( 50, 50 );
      BTN_Schraffur.TabIndex = 165;
      BTN_Schraffur.Tag = "0";
      BTN_Schraffur.Translate = false;
      BTN_Schraffur.UseVisualStyleBackColor = false;
      BTN_Schraffur.Click += new EventHandler( BTN_Schraffur_Click );
      //
      // IMG_List_50
      //
      IMG_List_50.ImageStream = ( (ImageListStreamer)( resources.GetObject( "IMG_List_50.ImageStream" ) ) );
      IMG_List_50.TransparentColor = Color.Transparent;
      IMG_List_50.Images.SetKeyName( 0, "Edit.png" );
      IMG_List_50.Images.SetKeyName( 1, "Neu.png" );
      IMG_List_50.Images.SetKeyName( 2, "Cancel.png" );
      IMG_List_50.Images.SetKeyName( 3, "eye_eye_cross_50.png" );
      IMG_List_50.Images.SetKeyName( 4, "Schraffur.png" );
      IMG_List_50.Images.SetKeyName( 5, "collapse.png" );
      IMG_List_50.Images.SetKeyName( 6, "Expand1.png" );
      //
      // BTN_Layer_Gruppieren
      //
      BTN_Layer_Gruppieren.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Layer_Gruppieren.ActiveBackgroundImage = null;
      BTN_Layer_Gruppieren.ActiveImageIndex = -1;
      BTN_Layer_Gruppieren.ActiveText = "";
      BTN_Layer_Gruppieren.BackColor = Color.WhiteSmoke;
      BTN_Layer_Gruppieren.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Layer_Gruppieren.BorderColor = Color.Black;
      BTN_Layer_Gruppieren.CornerRadius = 15;
      BTN_Layer_Gruppieren.DisabledBackColor = Color.LightGray;
      BTN_Layer_Gruppieren.DisabledTextColor = Color.White;
      BTN_Layer_Gruppieren.DisableImage = true;
      BTN_Layer_Gruppieren.FlatStyle = FlatStyle.Flat;
      BTN_Layer_Gruppieren.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_Layer_Gruppieren.ImageIndex = 3;
      BTN_Layer_Gruppieren.ImageList = IMG_List_32;
      BTN_Layer_Gruppieren.Location = new Point( 202, 0 );
      BTN_Layer_Gruppieren.MarkerColor = Color.Red;
      BTN_Layer_Gruppieren.Name = "BTN_Layer_Gruppieren";
      BTN_Layer_Gruppieren.RoundCorners = Corners.All;
      BTN_Layer_Gruppieren.Size = new Size( 50, 50 );
      BTN_Layer_Gruppieren.TabIndex = 164;
      BTN_Layer_Gruppieren.Tag = "0";
      BTN_Layer_Gruppieren.Translate = false;
      BTN_Layer_Gruppieren.UseVisualStyleBackColor = false;
      BTN_Layer_Gruppieren.Visible = false;
      BTN_Layer_Gruppieren.Click += new EventHandler( BTN_Layer_Gruppieren_Click );
      //
      // BTN_Abbruch
      //
      BTN_Abbruch.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Abbruch.ActiveBackgroundImage = null;
      BTN_Abbruch.ActiveImageIndex = -1;
      BTN_Abbruch.ActiveText = "";
      BTN_Abbruch.BackColor = Color.WhiteSmoke;
      BTN_Abbruch.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Abbruch.BorderColor = Color.Black;
      BTN_Abbruch.CornerRadius = 15;
      BTN_Abbruch.DisabledBackColor = Color.LightGray;
      BTN_Abbruch.DisabledTextColor = Color.White;
      BTN_Abbruch.DisableImage = true;
      BTN_Abbruch.FlatStyle = FlatStyle.Flat;
      BTN_Abbruch.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_Abbruch.ImageIndex = 11;
      BTN_Abbruch.ImageList = IMG_List_32;
      BTN_Abbruch.Location = new Point( 12, 0 );
      BTN_Abbruch.MarkerColor = Color.Red;
      BTN_Abbruch.Name = "BTN_Abbruch";
      BTN_Abbruch.RoundCorners = Corners.All;
      BTN_Abbruch.Size = new Size( 50, 50 );
      BTN_Abbruch.TabIndex = 163;
      BTN_Abbruch.Tag = "0";
      BTN_Abbruch.Translate = false;
      BTN_Abbruch.UseVisualStyleBackColor = false;
      BTN_Abbruch.Click += new EventHandler( BTN_Abbruch_Click );
      //
      // BTN_OK
      //
      BTN_OK.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_OK.ActiveBackgroundImage = null;
      BTN_OK.ActiveImageIndex = -1;
      BTN_OK.ActiveText = "";
      BTN_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      BTN_OK.BackColor = Color.WhiteSmoke;
      BTN_OK.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_OK.BorderColor = Color.Black;
      BTN_OK.CornerRadius = 15;
      BTN_OK.DisabledBackColor = Color.LightGray;
      BTN_OK.DisabledTextColor = Color.White;
      BTN_OK.DisableImage = true;
      BTN_OK.FlatStyle = FlatStyle.Flat;
      BTN_OK.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_OK.Location = new Point( 1026, 0 );
      BTN_OK.MarkerColor = Color.Red;
      BTN_OK.Name = "BTN_OK";
      BTN_OK.RoundCorners = Corners.All;
      BTN_OK.Size = new Size( 50, 50 );
      BTN_OK.TabIndex = 159;
      BTN_OK.Tag = "0";
      BTN_OK.Text = "OK";
      BTN_OK.Translate = false;
      BTN_OK.UseVisualStyleBackColor = false;
      BTN_OK.Click += new EventHandler( BTN_OK_Click );
      //
      // BTN_Layer_umbenennen
      //
      BTN_Layer_umbenennen.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Layer_umbenennen.ActiveBackgroundImage = null;
      BTN_Layer_umbenennen.ActiveImageIndex = -1;
      BTN_Layer_umbenennen.ActiveText = "";
      BTN_Layer_umbenennen.BackColor = Color.WhiteSmoke;
      BTN_Layer_umbenennen.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Layer_umbenennen.BorderColor = Color.Black;
      BTN_Layer_umbenennen.CornerRadius = 15;
      BTN_Layer_umbenennen.DisabledBackColor = Color.LightGray;
      BTN_Layer_umbenennen.DisabledTextColor = Color.White;
      BTN_Layer_umbenennen.DisableImage = true;
      BTN_Layer_umbenennen.FlatStyle = FlatStyle.Flat;
      BTN_Layer_umbenennen.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_Layer_umbenennen.ImageIndex = 0;
      BTN_Layer_umbenennen.ImageList = IMG_List_50;
      BTN_Layer_umbenennen.Location = new Point( 90, 0 );
      BTN_Layer_umbenennen.MarkerColor = Color.Red;
      BTN_Layer_umbenennen.Name = "BTN_Layer_umbenennen";
      BTN_Layer_umbenennen.RoundCorners = Corners.All;
      BTN_Layer_umbenennen.Size = new Size( 50, 50 );
      BTN_Layer_umbenennen.TabIndex = 158;
      BTN_Layer_umbenennen.Tag = "0";
      BTN_Layer_umbenennen.Translate = false;
      BTN_Layer_umbenennen.UseVisualStyleBackColor = false;
      BTN_Layer_umbenennen.Click += new EventHandler( BTN_Layer_umbenennen_Click );
      //
      // BTN_neuer_Layer
      //
      BTN_neuer_Layer.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_neuer_Layer.ActiveBackgroundImage = null;
      BTN_neuer_Layer.ActiveImageIndex = -1;
      BTN_neuer_Layer.ActiveText = "";
      BTN_neuer_Layer.BackColor = Color.WhiteSmoke;
      BTN_neuer_Layer.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_neuer_Layer.BorderColor = Color.Black;
      BTN_neuer_Layer.CornerRadius = 15;
      BTN_neuer_Layer.DisabledBackColor = Color.LightGray;
      BTN_neuer_Layer.DisabledTextColor = Color.White;
      BTN_neuer_Layer.DisableImage = true;
      BTN_neuer_Layer.FlatStyle = FlatStyle.Flat;
      BTN_neuer_Layer.Font = new Font( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      BTN_neuer_Layer.ImageIndex = 1;
      BTN_neuer_Layer.ImageList = IMG_List_50;
      BTN_neuer_Layer.Location = new Point( 146, 0 );
      BTN_neuer_Layer.MarkerColor = Color.Red;
      BTN_neuer_Layer.Name = "BTN_neuer_Layer";
      BTN_neuer_Layer.RoundCorners = Corners.All;
      BTN_neuer_Layer.Size = new Size( 50, 50 );
      BTN_neuer_Layer.TabIndex = 156;
      BTN_neuer_Layer.Tag = "0";
      BTN_neuer_Layer.Translate = false;
      BTN_neuer_Layer.UseVisualStyleBackColor = false;
      BTN_neuer_Layer.Click += new EventHandler( BTN_neuer_Layer_Click );
      //
      // LBL_alle_Layer
      //
      LBL_alle_Layer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      LBL_alle_Layer.AutoSize = true;
      LBL_alle_Layer.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_alle_Layer.Location = new Point( 342, 498 );
      LBL_alle_Layer.Name = "LBL_alle_Layer";
      LBL_alle_Layer.Size = new Size( 93, 24 );
      LBL_alle_Layer.TabIndex = 164;
      LBL_alle_Layer.Text = "Alle Layer";
      LBL_alle_Layer.Visible = false;
      //
      // LBL_Kopf
      //
      LBL_Kopf.BackColor = Color.Black;
      LBL_Kopf.Dock = DockStyle.Top;
      LBL_Kopf.Font = new Font( "Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Kopf.ForeColor = Color.White;
      LBL_Kopf.Location = new Point( 0, 0 );
      LBL_Kopf.Name = "LBL_Kopf";
      LBL_Kopf.Size = new Size( 1088, 50 );
      LBL_Kopf.TabIndex = 165;
      LBL_Kopf.Text = "Layer Verwaltung";
      LBL_Kopf.TextAlign = ContentAlignment.MiddleLeft;
      LBL_Kopf.MouseDown += new MouseEventHandler( LBL_Kopf_MouseDown );
      LBL_Kopf.MouseMove += new MouseEventHandler( LBL_Kopf_MouseMove );
      LBL_Kopf.MouseUp += new MouseEventHandler( LBL_Kopf_MouseUp );
      //
      // TXT_Name
      //
      TXT_Name.Location = new Point( 12, 505 );
      TXT_Name.Name = "TXT_Name";
      TXT_Name.Size = new Size( 100, 20 );
      TXT_Name.TabIndex = 170;
      TXT_Name.Visible = false;
      //
      // PNL_StartHinweis
      //
      PNL_StartHinweis.BackColor = Color.Silver;
      PNL_StartHinweis.Controls.Add( LBL_StartHinweis );
      PNL_StartHinweis.Location = new Point( 100, 125 );
      PNL_StartHinweis.Name = "PNL_StartHinweis";
      PNL_StartHinweis.Size = new Size( 247, 142 );
      PNL_StartHinweis.TabIndex = 171;
      //
      // LBL_StartHinweis
      //
      LBL_StartHinweis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      LBL_StartHinweis.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_StartHinweis.Location = new Point( 4, 46 );
      LBL_StartHinweis.Name = "LBL_StartHinweis";
      LBL_StartHinweis.Size = new Size( 240, 44 );
      LBL_StartHinweis.TabIndex = 165;
      LBL_StartHinweis.Text = "lade Layer ...";
      LBL_StartHinweis.TextAlign = ContentAlignment.MiddleCenter;
      //
      // BTN_Freeze_Alle
      //
      BTN_Freeze_Alle.ActiveBackColor = Color.WhiteSmoke;
      BTN_Freeze_Alle.ActiveBackgroundImage = null;
      BTN_Freeze_Alle.ActiveImageIndex = 0;
      BTN_Freeze_Alle.ActiveText = "";
      BTN_Freeze_Alle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      BTN_Freeze_Alle.BackColor = SystemColors.Control;
      BTN_Freeze_Alle.BackgroundImage = Resources.FreezeOFF;
      BTN_Freeze_Alle.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Freeze_Alle.BorderColor = Color.Black;
      BTN_Freeze_Alle.CornerRadius = 20;
      BTN_Freeze_Alle.DisabledBackColor = Color.LightGray;
      BTN_Freeze_Alle.DisabledTextColor = Color.White;
      BTN_Freeze_Alle.DisableImage = true;
      BTN_Freeze_Alle.FlatStyle = FlatStyle.Flat;
      BTN_Freeze_Alle.IsToggle = true;
      BTN_Freeze_Alle.Location = new Point( 554, 489 );
      BTN_Freeze_Alle.MarkerColor = Color.Red;
      BTN_Freeze_Alle.Name = "BTN_Freeze_Alle";
      BTN_Freeze_Alle.RoundCorners = Corners.All;
      BTN_Freeze_Alle.Size = new Size( 50, 50 );
      BTN_Freeze_Alle.TabIndex = 173;
      BTN_Freeze_Alle.Tag = "Freeze";
      BTN_Freeze_Alle.Translate = false;
      BTN_Freeze_Alle.UseVisualStyleBackColor = false;
      BTN_Freeze_Alle.Visible = false;
      BTN_Freeze_Alle.Click += new EventHandler( BTN_Freeze_Alle_Click );
      //
      // PIC_Size
      //
      PIC_Size.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      PIC_Size.BackColor = Color.Black;
      PIC_Size.Image = Resources.Full_Size;
      PIC_Size.Location = new Point( 970, 0 );
      PIC_Size.Name = "PIC_Size";
      PIC_Size.Size = new Size( 50, 50 );
      PIC_Size.SizeMode = PictureBoxSizeMode.Zoom;
      PIC_Size.TabIndex = 172;
      PIC_Size.TabStop = false;
      PIC_Size.Click += new EventHandler( PIC_Size_Click );
      //
      // PIC_OBMENO_Logo
      //
      PIC_OBMENO_Logo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      PIC_OBMENO_Logo.BackColor = Color.Black;
      PIC_OBMENO_Logo.Image = Resources.Close_Box_Red_1_;
      PIC_OBMENO_Logo.Location = new Point( 1026, 0 );
      PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
      PIC_OBMENO_Logo.Size = new Size( 50, 50 );
      PIC_OBMENO_Logo.SizeMode = PictureBoxSizeMode.Zoom;
      PIC_OBMENO_Logo.TabIndex = 166;
      PIC_OBMENO_Logo.TabStop = false;
      PIC_OBMENO_Logo.Click += new EventHandler( BTN_Abbruch_Click );
      //
      // BTN_OnOff_Alle
      //
      BTN_OnOff_Alle.ActiveBackColor = Color.WhiteSmoke;
      BTN_OnOff_Alle.ActiveBackgroundImage = null;
      BTN_OnOff_Alle.ActiveImageIndex = 0;
      BTN_OnOff_Alle.ActiveText = "";
      BTN_OnOff_Alle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      BTN_OnOff_Alle.BackColor = SystemColors.Control;
      BTN_OnOff_Alle.BackgroundImage = Resources.OFF;
      BTN_OnOff_Alle.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_OnOff_Alle.BorderColor = Color.Black;
      BTN_OnOff_Alle.CornerRadius = 20;
      BTN_OnOff_Alle.DisabledBackColor = Color.LightGray;
      BTN_OnOff_Alle.DisabledTextColor = Color.White;
      BTN_OnOff_Alle.DisableImage = true;
      BTN_OnOff_Alle.FlatStyle = FlatStyle.Flat;
      BTN_OnOff_Alle.IsToggle = true;
      BTN_OnOff_Alle.Location = new Point( 462, 489 );
      BTN_OnOff_Alle.MarkerColor = Color.Red;
      BTN_OnOff_Alle.Name = "BTN_OnOff_Alle";
      BTN_OnOff_Alle.RoundCorners = Corners.All;
      BTN_OnOff_Alle.Size = new Size( 50, 50 );
      BTN_OnOff_Alle.TabIndex = 163;
      BTN_OnOff_Alle.Tag = "OnOff";
      BTN_OnOff_Alle.Translate = false;
      BTN_OnOff_Alle.UseVisualStyleBackColor = false;
      BTN_OnOff_Alle.Visible = false;
      BTN_OnOff_Alle.Click += new EventHandler( BTN_OnOff_Alle_Click );
      //
      // BTN_Gesperrt_Alle
      //
      BTN_Gesperrt_Alle.ActiveBackColor = Color.FromArgb( 255, 204, 0 );
      BTN_Gesperrt_Alle.ActiveBackgroundImage = null;
      BTN_Gesperrt_Alle.ActiveImageIndex = -1;
      BTN_Gesperrt_Alle.ActiveText = "";
      BTN_Gesperrt_Alle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      BTN_Gesperrt_Alle.BlinkColor = Color.FromArgb( 255, 204, 0 );
      BTN_Gesperrt_Alle.BorderColor = Color.Black;
      BTN_Gesperrt_Alle.CornerRadius = 20;
      BTN_Gesperrt_Alle.DisabledBackColor = Color.LightGray;
      BTN_Gesperrt_Alle.DisabledTextColor = Color.White;
      BTN_Gesperrt_Alle.DisableImage = true;
      BTN_Gesperrt_Alle.FlatStyle = FlatStyle.Flat;
      BTN_Gesperrt_Alle.ImageIndex = 10;
      BTN_Gesperrt_Alle.ImageList = IMG_List_32;
      BTN_Gesperrt_Alle.Location = new Point( 646, 489 );
      BTN_Gesperrt_Alle.MarkerColor = Color.Red;
      BTN_Gesperrt_Alle.Name = "BTN_Gesperrt_Alle";
      BTN_Gesperrt_Alle.RoundCorners = Corners.All;
      BTN_Gesperrt_Alle.Size = new Size( 50, 50 );
      BTN_Gesperrt_Alle.TabIndex = 162;
      BTN_Gesperrt_Alle.Tag = "0";
      BTN_Gesperrt_Alle.Translate = false;
      BTN_Gesperrt_Alle.Visible = false;
      BTN_Gesperrt_Alle.Click += new EventHandler( BTN_Gesperrt_Alle_Click );
      //
      // LBL_Ueber_Sichtbar
      //
      LBL_Ueber_Sichtbar.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Ueber_Sichtbar.Image = ( (Image)( resources.GetObject( "LBL_Ueber_Sichtbar.Image" ) ) );
      LBL_Ueber_Sichtbar.Location = new Point( 443, 59 );
      LBL_Ueber_Sichtbar.Name = "LBL_Ueber_Sichtbar";
      LBL_Ueber_Sichtbar.Size = new Size( 40, 30 );
      LBL_Ueber_Sichtbar.TabIndex = 147;
      LBL_Ueber_Sichtbar.TextAlign = ContentAlignment.TopCenter;
      LBL_Ueber_Sichtbar.Visible = false;
      //
      // LBL_Ueber_Gesperrt
      //
      LBL_Ueber_Gesperrt.Font = new Font( "Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      LBL_Ueber_Gesperrt.Image = ( (Image)( resources.GetObject( "LBL_Ueber_Gesperrt.Image" ) ) );
      LBL_Ueber_Gesperrt.Location = new Point( 531, 59 );
      LBL_Ueber_Gesperrt.Name = "LBL_Ueber_Gesperrt";
      LBL_Ueber_Gesperrt.Size = new Size( 40, 30 );
      LBL_Ueber_Gesperrt.TabIndex = 146;
      LBL_Ueber_Gesperrt.TextAlign = ContentAlignment.TopCenter;
      LBL_Ueber_Gesperrt.Visible = false;
      //
      // Layer
      //
      AcceptButton = BTN_neuer_Name_OK;
      AutoScaleMode = AutoScaleMode.None;
      BackColor = Color.FromArgb( 235, 235, 236 );
      ClientSize = new Size( 1088, 599 );
      ControlBox = false;
      Controls.Add( BTN_Freeze_Alle );
      Controls.Add( PIC_Size );
      Controls.Add( PNL_neuer_Layer );
      Controls.Add( PNL_StartHinweis );
      Controls.Add( SCB_Layer );
      Controls.Add( TXT_Name );
      Controls.Add( PIC_OBMENO_Logo );
      Controls.Add( LBL_Kopf );
      Controls.Add( LBL_alle_Layer );
      Controls.Add( BTN_OnOff_Alle );
      Controls.Add( BTN_Gesperrt_Alle );
      Controls.Add( PNL_Buttons );
      Controls.Add( PNL_Controls_Vorne );
      Controls.Add( LBL_Ueber_Sichtbar );
      Controls.Add( LBL_Ueber_Gesperrt );
      Controls.Add( LBL_Ueber_aktiv );
      Name = "Layer";
      TopMost = true;
      Load += new EventHandler( FRM_Layer_Load );
      Shown += new EventHandler( Layer_Shown );
      KeyDown += new KeyEventHandler( Layer_KeyDown );
      KeyUp += new KeyEventHandler( Layer_KeyUp );
      Resize += new EventHandler( Layer_Resize );
      PNL_neuer_Layer.ResumeLayout( false );
      PNL_neuer_Layer.PerformLayout();
      PNL_nurName.ResumeLayout( false );
      PNL_nurName.PerformLayout();
      PNL_LayDatei.ResumeLayout( false );
      PNL_LayDatei.PerformLayout();
      PNL_Controls_Vorne.ResumeLayout( false );
      PNL_Buttons.ResumeLayout( false );
      PNL_StartHinweis.ResumeLayout( false );
      ( (ISupportInitialize)( PIC_Size ) ).EndInit();
      ( (ISupportInitialize)( PIC_OBMENO_Logo ) ).EndInit();
      ResumeLayout( false );
      PerformLayout();
    }
  }
}
