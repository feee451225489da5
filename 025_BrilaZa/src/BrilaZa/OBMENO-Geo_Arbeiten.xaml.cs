/*
 * Code-behind for the working page: it holds the page's drawing, machine, menu, measurement and
 * localization state and drives start-up. The constructor builds the components, fills the
 * measuring-time list and routes the hardware measure button and its settings triggers.
 * Page_Loaded then copies site and machine data from the user configuration into the view model
 * and loads trade, machine and help. Frame_VectorDraw_Loaded configures the drawing, inserts
 * points, lines and layer states, and starts a two-second data timer. Setting m_eMeasurementMode
 * raises MeasureModeChangedEvent, and Command_Load_Maschine picks the rover or excavator loader
 * from the configured machine type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using aldenor;
using aldenor.DGM;
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using BrilaZa.Source;
using BrilaZa.Source.Arbeiten;
using obmeno.Geo;
using obmeno.Geo.Assistenten.Baugrube;
using obmeno.Geo.Source.Dialoge.CheckHeight;
using obmeno.Geo.Source.Dialoge.Editor;
using obmeno.Geo.Source.Dialoge.LayerManager;
using obmeno.Geo.Source.Dialoge.LineBundel;
using obmeno.Geo.Source.Simulator;
using obmeno.LocTabu;
using QuanoRio;
using obmeno.Plan;
using obmeno.Receiver.GNSS;
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.Receiver.UserControls;
using obmeno.Rover;
using obmeno.SelectedObjects.View;
using obmeno.Util;
using OBMENOMessageBoxen;
using obmeno.WPF.OBMENO_Button;
using obmeno.PaL;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Generics;
using MELVONO;
using obmeno.DGM;
using System.Windows.Input;
using BrilaZa.Source.Dialoge;

namespace BrilaZa
{
  /// <summary>
  /// Interaktionslogik für BrilaZa_Arbeiten.xaml
  /// </summary>
  public partial class BrilaZa_Arbeiten : System.Windows.Controls.Page
    {
    #region Events
    public static EventHandler Benutzer_change;

    /// <summary>
    /// occurs when the measure mode is changed (for example when the user pushes the measure button on main page)
    /// </summary>
    public event EventHandler MeasureModeChangedEvent;

    /// <summary>
    /// Setting a value equal to the current one does nothing, so MeasureModeChangedEvent fires only
    /// on a real change, and always with null event arguments.
    /// </summary>
    internal eMeasurementMode m_eMeasurementMode       
        { 
        get { return _eMeasurementMode; }
        set
            {
            if (value != _eMeasurementMode)
                {
                _eMeasurementMode = value;
                OnMeasurementChanged(null);
                }
            }
        }

    /// <summary>
    /// The null check means the call is a no-op when nobody has subscribed; e is forwarded
    /// unchanged, so handlers must accept null arguments.
    /// </summary>
    protected virtual void OnMeasurementChanged(EventArgs e)
        {
        if (this.MeasureModeChangedEvent != null)
            this.MeasureModeChangedEvent(this, e);
        }

    #endregion Events

    #region Klassenvariablen

    /// <summary>
    /// Each of the four players wraps one embedded sound resource and is created once with the
    /// page.
    /// </summary>
    private System.Media.SoundPlayer SoundPlayer_Successfully = new System.Media.SoundPlayer(BrilaZa.Properties.Resources.Bieps_2025_1);
    private System.Media.SoundPlayer SoundPlayer_LaserX = new System.Media.SoundPlayer(BrilaZa.Properties.Resources.Biep_LaserX_2026_01);
    private System.Media.SoundPlayer SoundPlayer_Inaccurate = new System.Media.SoundPlayer(BrilaZa.Properties.Resources.Biep_Inaccurate_2026_01);
    private System.Media.SoundPlayer SoundPlayer_Failed = new System.Media.SoundPlayer(BrilaZa.Properties.Resources.Biep_Failed_2026_01);

    public obmeno.Geo.VectorDraw.UC_VectorDraw_Frame m_vd_Frame = null;

    public obmeno.Geo.Source.Simulator.Window_Excavator_Simulator m_Window_Excavator_Simulator = null;

    private bool m_bPanActive           = false;
    private bool m_bMaschineToCenter    = true;

    /// <summary>
    /// Starts as Simulation; Command_Load_Maschine_Rover sets it to Simulation again for a
    /// simulator rover, and Frame_VectorDraw_Loaded reads it to decide how a localization request
    /// is handled.
    /// </summary>
    internal eWorkingMode               m_eWorkingMode  = eWorkingMode.Simulation;
    
    internal obmeno.Rover.IRover                   m_clRover       = null;
    internal obmeno.Excavator.IExcavator           m_clExcavator   = null;
    internal obmeno.Excavator.Attachment.Cl_Attachment m_clAttachment  = null;
    internal obmeno.ConnectionVS.LaserX            m_clLaserX      =null;
    internal aldenor.DGM.CL_melbeVik_App          m_clDgmApp      = null;
    internal string   m_csStartupPath  = null;
    private string    m_csBlockRover_Ground_Normal  = null;
    private string    m_csBlockRover_GNSS_Tilt      = null;
    private string    m_csBlockRover_Ground_Tilt    = null;
    private string    m_csBlockRover_LaserX         = null;
    private string    m_csBlockOberwagen            = null;
    private string    m_csBlockOberwagenSolo        = null;
    private string    m_csBlockKabineSolo           = null;
    private string    m_csBlockRaupeSolo            = null;
    private string    m_csBlockRadUnterwagen        = null;
    private string    m_csBlockAusleger             = null;
    private string    m_csBlockAusleger1            = null;
    private string    m_csBlockAusleger2            = null;
    private string    m_csBlockAusleger3            = null;
    private string    m_csBlockStiel                = null;
    private string    m_csBlockLoeffel              = null;

    private           eFigureType      _SelectedFigure       = eFigureType.None;

    private           eMeasurementMode _eMeasurementMode    = eMeasurementMode.None;
    internal          eMouseMode       m_eMouseMode         = eMouseMode.None;
    internal          eSelectionMode   m_eSelectionMode     = eSelectionMode.None;

    /// <summary>
    /// Starts as NaN, so any numeric comparison against it is false until a real distance has been
    /// stored.
    /// </summary>
    internal double m_dLaserX_Distance = double.NaN;

    // DGMs
    internal aldenor.DGM_VD.CL_dorvoVioRAW     m_clDorvoVio_1   = null;
    /// <summary>
    /// Three drawing-model slots plus the active one; each of the first three has its own layer
    /// name and visibility flag below, and all flags start off.
    /// </summary>
    internal aldenor.DGM_VD.CL_dorvoVioRAW     m_clDorvoVio_2   = null;
    internal aldenor.DGM_VD.CL_dorvoVioRAW     m_clDorvoVio_3   = null;
    internal aldenor.DGM_VD.CL_dorvoVioRAW     m_clDorvoVio_Akt = null;
    internal string                         m_csLayerDGM1     = "_DGM_1";
    internal string                         m_csLayerDGM2     = "_DGM_2";
    internal string                         m_csLayerDGM3     = "_DGM_3";
    internal string                         m_csLayerDGMtemp  = "OBMENO-Temp";
    internal bool                           m_bLayerDGM1_On   = false;
    internal bool                           m_bLayerDGM2_On   = false;
    internal bool                           m_bLayerDGM3_On   = false;
    internal bool                           m_bShowDGM        = false; // DGMs eingeblendet

    // View Status 
    internal eView                          m_eAktView        = eView.Top;


    //Polyline
    internal aldenor.GEO.Point3D                m_clLastPointOfLine      = null;
    /// <summary>
    /// Working state for building a polyline: the last point taken, the point count, the collected
    /// points and the handles of temporary drawing entities.
    /// </summary>
    internal int                            m_nCurrNrOfPointsInLine  = 0;
    private  List<Point3D>                  m_liPoints               = new List<Point3D>();
    private  List<vdHandle>                 m_liTempVdHandles        = new List<vdHandle>();
    //Circle
    private  obmeno.PaL.CL_obmenoPoint            m_clObmenoPointCircleCenter = null;
    // MessbandAbstand
    internal vdHandle                       m_vdRubberband           = null;

    internal vdHandle                       m_vdHndlPickedFigure     = null;
    internal Point3D                        m_clCenterOfSelectedPoint= null;
    private  bool                           m_bVdMouseDown           = false;
    internal bool                           m_bMouseEventOff         = false;

    internal MainWindow                  m_clParentPage            = null;
    internal BrilaZa_Menue               m_clMainMenu              = null;
    internal BrilaZa_Menue_Punkt         m_clPunktMenu             = null;
    internal BrilaZa_Menue_Linie         m_clLinieMenu             = null;
    internal BrilaZa_Menue_Absteckung    m_clAbsteckung            = null;
    internal UC_LineBundel               m_ucLinieBundel           = null;
    internal CL_Baugrube                 m_clBaugrube              = null;
    internal Source.Assistenten.Volumen  m_UC_Volumen              = null;
    internal MinoTra.Transformation   m_clTranformation_1     = null;
    internal UC_CheckHeight                      m_ucCheckHeight         = null;
    internal ZendeTra.Layer          m_dlgLayer              = null;
    internal UC_LayerManager                     m_UC_LayerManager       = null;
    internal UC_LayerSelection                   m_UC_LayerSelection     = null;
    internal obmeno.DGM.SideBarNeu                  m_clSidebar_Ebene       = null;
    internal BrilaZa_Hilfe                       m_Dlg_Geo_Hilfe         = null;
    internal UC_Editor                           m_clEditor              = null;
    internal obmeno.DGM.MELVONO_Window              m_clDGM                 = null;
    public bool                                  m_bLokalisierung_OK     = false;
    public bool                                  m_bLocErstellen         = false;
    public bool                                  m_bLocCancel            = false;
    public bool                                  m_bLocNullErstellen     = false;
    public bool                                  m_bVerbindung_Cancel    = false;
    public bool                                  m_bBacktoStart          = false;
    public bool                                  m_bActionIsCanceled     = false;
    public bool                                  m_bActionCanBeCanceled    = false;
    public bool                                  m_bActionCanUndo          = false;
    internal bool                                m_bMessung              = false;
    internal bool                                m_bDGMaufnahme          = false;
    internal bool                                m_bDGMerweiterung       = false;
    internal int                                 m_nAktDgmKey            = -1;

    internal MinoTra.Transformation m_clTranformation = new MinoTra.Transformation();

    internal obmeno.WPF_Dosenlibelle m_clBubble      = null;
    internal BrilaZa_Tools   m_clTools       = new BrilaZa_Tools();

    /// <summary>
    /// Timer für die Dateneingabe während der Messung
    /// </summary>
    private System.Windows.Threading.DispatcherTimer m_Timer_Daten      = new System.Windows.Threading.DispatcherTimer();
    /// <summary>
    /// Timer für die Messung
    /// </summary>
    private System.Windows.Threading.DispatcherTimer m_Timer_Messung    = new System.Windows.Threading.DispatcherTimer();
    /// <summary>
    /// Timer für die Messungs-Aktualisierung
    /// </summary>
    internal System.Windows.Threading.DispatcherTimer m_Timer_Messung_Update    = new System.Windows.Threading.DispatcherTimer();
    /// <summary>
    /// Zeitnehmung für die Messungsdauer
    /// </summary>
    private System.Diagnostics.Stopwatch                      m_Timer_Messung_Elapsed = new System.Diagnostics.Stopwatch();

    internal CL_obmenoPointManager              m_obmenoPointManager       = null;
    internal CL_obmenoLineManager               m_obmenoLineManager        = null;
    internal CL_obmenoLine                      m_obmenoCurrentLine        = null;
    internal CL_obmenoPointManager              m_obmenoPointManager_FixPoints = null;
    internal CL_obmenoPointsAndLines            m_clPointsAndLines      = null;
    internal CL_obmenoFixAndStakeOutPoints      m_clFixAndStakeOutPoints = null;
    internal List<obmeno.PaL.CL_obmenoPoint>       m_clTempControlPoints   = new List<obmeno.PaL.CL_obmenoPoint>();
    internal string                          m_csPunktGenauigkeit    = "** undef **";
    internal string                          m_csDeviceInfo          = "** undef **";
    private System.Windows.Media.MediaPlayer m_clMediaPlayer         = new System.Windows.Media.MediaPlayer();
    internal obmeno.PaL.CL_obmenoPoint             m_SelectedStakeOutPoint = null;
    internal obmeno.PaL.CL_obmenoPoint             m_Edit_SelectedPoint    = null;
    internal obmeno.PaL.CL_obmenoLine              m_Edit_SelectedLine     = null;
    internal bool                            m_bEdit_Point           = true;


    /// <summary>
    /// The last GNSS records start as the parser's shared null records from CL_GNSS instead of null
    /// references.
    /// </summary>
    private obmeno.Receiver.GNSS.RegEx.Parser.GGA_Data      m_clLastGGA = obmeno.Receiver.GNSS.RegEx.Parser.CL_GNSS.nullGGA;
    private obmeno.Receiver.GNSS.RegEx.Parser.GMP_Data      m_clLastGMP = obmeno.Receiver.GNSS.RegEx.Parser.CL_GNSS.nullGMP;
    private obmeno.Receiver.GNSS.RegEx.Parser.GST_Data      m_clLastGST = obmeno.Receiver.GNSS.RegEx.Parser.CL_GNSS.nullGST;
    private obmeno.Receiver.GNSS.RegEx.Parser.HDT_Data      m_clLastHDT = obmeno.Receiver.GNSS.RegEx.Parser.CL_GNSS.nullHDT;
    private Slope_Data                           m_clLastSlope_Data = nullSlope_Data;

    internal aldenor.GEO.Point3D m_clSollPoint = new aldenor.GEO.Point3D();


    // Lichtbalken
    private obmeno.LogScale.Vertical m_Lichtbalken_Vertikal = null;
    /// <summary>
    /// Letzter horizontaler Abstand
    /// </summary>
    private double m_dHorizDist_Save = 0;
    /// <summary>
    /// Letzter vertikaler Abstand
    /// </summary>
    private double m_dVertDist_Save = 0;
    /// <summary>
    /// Zählt die Aktualisierungen
    /// </summary>
    internal int m_nUpdate = 0;
    /// <summary>
    /// Entfernt die Hervorhebung der Figuren bei Auswahl von Orthogonalen/Messungen
    /// </summary>
    internal bool m_bDisHightLight = false;
    private bool m_bMini = false;

    internal obmeno.PaL.CL_obmenoPoint        clOBMENOPoint    = null;
    internal obmeno.PaL.CL_obmenoLine         clOBMENOLine     = null;
    internal aldenor.GEO.Point3D            clPoint       = null;
    internal aldenor.GEO.PolyLine3D         clPolyline    = null;

    internal bool       bIsOBMENO             = false;
    private string          error    = string.Empty;

    internal int     m_nMessungen_Soll                = 1;

    private BrilaZa_Dialog_Koordinaten m_clDialog_Koordinaten    = null;

    private BrilaZa_Dialog m_clKonfig_Dialog        = null;

    UC_Arbeiten_Messbutton m_Messbutton = new UC_Arbeiten_Messbutton();
    BrilaZa_Dialog_Messbutton m_MessbuttonDialog = null;
    private bool UseMessbuttonDialog = false;
    UC_Arbeiten_Messbutton_Settings m_Messbutton_Settings = new UC_Arbeiten_Messbutton_Settings();

    private obmeno.OBMENO_CheckPoint_Dialog m_clPrüfpunkt = null;

    private string          m_csLayerBaubrube     = "OBMENO-TempBaugrube";
    internal string         m_currentLayer         = string.Empty;
    private string          m_csLayerRuberband     = "OBMENO-TempRubberband";

    /// <summary>
    /// Lists of position and height values for a measurement, next to the deviation values and the
    /// limit used with them.
    /// </summary>
    private System.Collections.Generic.List<double> m_MesureList_Lage = new System.Collections.Generic.List<double>();
    private System.Collections.Generic.List<double> m_MesureList_Höhe = new System.Collections.Generic.List<double>();

    private double   m_dMessungAbweichungLage            = 0.0;
    private double   m_dMessungAbweichungHöhe            = 0.0;
    internal double  m_dLimitMessung_Präz                = 0.02;

    /// <summary>
    /// Schnittlinie Layer
    /// </summary>
    internal String             m_csLayerSchnitt          = "OBMENO-Schnitt";
    /// <summary>
    /// Schnitttiefe 1. Schnitt
    /// </summary>
    internal double             dClipDistLeft            = 1;
    /// <summary>
    /// Schnitttiefe 2. Schnitt
    /// </summary>
    internal double             dClipDistRight           = 1;

    internal aldenor.GEO.Point3D   m_Schnitt_Pkt1           = null;
    internal aldenor.GEO.Point3D   m_Schnitt_Pkt2           = null;
    internal aldenor.GEO.PolyLine3D        m_Schnitt_Line           = null;
    internal aldenor.VDRAW.CL_VdView m_clOldView               = null;
    /// <summary>
    /// Invariant culture with NumberStyles.Any means number text parsed with these settings uses
    /// '.' as the decimal separator whatever the device locale is.
    /// </summary>
    internal CultureInfo         cultInfo                  = CultureInfo.InvariantCulture;
    internal NumberStyles        NumForm                   = NumberStyles.Any;

    // Messung mit Höhenbezug
    internal bool      m_bMessung_Hoehenbezug = false;

    // Messung Lage gegen Loc-Tabu
    internal bool      m_bMessung_LocTabu = false;

    internal List<MeasurePoint> m_liMessurePoint = new List<MeasurePoint>();

    internal List<string>  m_liSpecialLayers = new List<string>() { "OBMENO_Pilot*", "aldenor*" };
    internal bool          m_dlgLayer_Hatches   = false;
    internal string        m_csLastLineDescription = string.Empty;
    internal string        m_csLastPointDescription = string.Empty;
    
    internal eLocMode             m_locMode         = eLocMode.none;

    private CL_gV_LayerSettings m_clLayerStates = null;
     
    internal FRM_NoLo_2022_VS m_clFrame_NoLoc = null;
    internal DialogPanelLocTabuMeasurement m_clFrame_Tabu = null;

    private MinoTra.eLocType      ToCreatedLocTyp          = MinoTra.eLocType.none;
    private MinoTra.eHeightMode   ToCreatedHeightMode      = MinoTra.eHeightMode.None;

    private bool m_bExeptionIsAlreadyOpen = false;

    private bool m_bNoLocAktiv = false;
    private ucRoverTilt_Button m_ucRoverTilt_Button = null;

    #endregion Klassenvariablen

    #region Programmablauf
    /***********************************/
    /****        Programmablauf      ****/
    /***********************************/

    public BrilaZa_Arbeiten( MainWindow _clParentPage )
    {
      // InitializeComponent must run first: it creates the named elements and the page resources
      // that hold the view model, and the calls below use both.
      InitializeComponent();

      m_clParentPage      = _clParentPage;
      // The application base directory; Command_Load_Maschine_Rover builds the rover block file
      // paths from it.
      m_csStartupPath     = AppDomain.CurrentDomain.BaseDirectory;
      
      // Fills the measuring-time list in normal mode so the combo box has items before the page is
      // loaded.
      Command_Load_MeasuringTime( false );

      // MainWindow.WindowMaxi is static, so this subscription keeps a reference to this page for
      // as long as it stays attached.
      MainWindow.WindowMaxi += new EventHandler( WindowMaxi );

      // A trigger from the hardware measure button runs the same measurement handler as the
      // on-screen button and awaits it, passing null event arguments.
      m_Messbutton.Trigger += async ( sender, e ) => 
        {
        await btn_Messung_click(sender, null);
        };

      this.logo_messbutton_pressenter.Content = this.obmeno_logo_image;

      // TriggerA moves the measure-button dialog to its next position and TriggerB gives it its
      // next size; both do nothing while no dialog is open.
      this.m_Messbutton_Settings.TriggerA += ( _, __) => 
        {
        if (this.m_MessbuttonDialog != null)
          {
          this.m_MessbuttonDialog.NextPosition();
          }
        };
      this.m_Messbutton_Settings.TriggerB += (_, __) => 
        {
        if (this.m_MessbuttonDialog != null)
          {
          this.m_MessbuttonDialog.NextSize();
          }
        };
      }

    /// <summary>
    /// Looked up in the page resources by the key "viewmodel" on every access; the cast fails if
    /// that resource has another type.
    /// </summary>
    public BrilaZa_Arbeiten_Model viewmodel { get { return (BrilaZa_Arbeiten_Model)Resources[nameof(viewmodel)];} }

    /// <summary>
    /// Only stores a changed value; no change notification is raised.
    /// </summary>
    public eFigureType SelectedFigure
    {
        get { return _SelectedFigure; }
        set
        {
            if (value != _SelectedFigure)
            {
                _SelectedFigure = value;
            }
        }
    }

    private void Page_Loaded( object sender, System.Windows.RoutedEventArgs e )
    {
        // Machine name and simulator state are taken from the configured machine type; for any
        // type other than Rover or Excavator the name is left as it is.
        viewmodel.SiteName        = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
        viewmodel.VerticalDistance    = 0;
        viewmodel.DGMStatus           = eDgm.None;
        switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
        {
          case eMaschine.Rover:
          {
            viewmodel.MaschineName    = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
            {
              viewmodel.Set_Rover_Simulator();
            }
            else
            {
              viewmodel.Set_Rover();
            }
          }
          break;
          case eMaschine.Excavator:
          {
            viewmodel.MaschineName    = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
          }
          break;
        }
        // Temp-Ordner löschen
        try
        {
          // The temporary folder is deleted recursively, and any failure is swallowed so loading
          // continues.
          if (Directory.Exists(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp)) Directory.Delete(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp, true);
        }
        catch{}
        ClearWarning();
        ClearWarningLaserX();
        ClearAnweisung();
        UC_Beschreibung.Clear();
        // Resets the measuring-time list to normal mode each time the page loads, with the
        // 1-second entry selected.
        Command_Load_MeasuringTime( false );

        // Translation runs before trade and machine are loaded; Command_Load_Maschine is called
        // with its default, so a real rover also tries to connect.
        Translate();
        Command_Load_Gewerk();
        Command_Load_Maschine();

        Load_Hilfe();
        BrilaZa_Start.m_bReload = false;
        // The jump back to the start page happens only after the rest of the loading has run.
        if (m_bBacktoStart)
            {
            m_clParentPage.Navigate_Start();
            }

        CL_OBMENO_Pilot_Global.m_eActiveDgm = eDgm.None;
        // Ctrl+Alt+Shift+0 calls the same measurement handler as the button, with fresh
        // RoutedEventArgs.
        this.InputBindings.Add(new KeyBinding(new Source.BrilaZa_RelayCommand(_ => this.btn_Messung_click(this, new RoutedEventArgs())), Key.D0, ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift));
    }

    private void Page_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // When the page is hidden, the data timer no longer calls Timer_Daten_Tick, because
        // delegates to the same method compare equal. The timer itself is not stopped, and the
        // menu references are dropped.
        if ((bool)e.NewValue == false)
        {
            this.m_Timer_Daten.Tick -= new EventHandler(this.Timer_Daten_Tick);
            m_clMainMenu   = null;
            m_clLinieMenu  = null;
            m_clPunktMenu  = null;
        }
    }

    /// <summary>
    /// Precision mode leaves out the 1 s and 5 s entries and selects 10 s. Otherwise all nine
    /// entries from 1 s to 900 s are listed and 1 s is selected. Example: true gives 10, 30, 60,
    /// 120, 300, 600, 900 with 10 selected.
    /// </summary>
    internal void  Command_Load_MeasuringTime( bool IsPräzistion )
    {
        this.viewmodel.ComboboxMesszeit.Clear();

        var A = new MeasureTime_Item { MeasureTime_Sec = 1, Text = "1 sec" };
        var B = new MeasureTime_Item { MeasureTime_Sec = 10, Text = "10 sec" };

        if (!IsPräzistion)
        {
          this.viewmodel.ComboboxMesszeit.Add(A);
          this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 5, Text = "5 sec" });
        }
        this.viewmodel.ComboboxMesszeit.Add(B);
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 30, Text = "30 sec" });
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 60, Text = "60 sec" });
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 120, Text = "120 sec" });
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 300, Text = "300 sec" });
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 600, Text = "600 sec" });
        this.viewmodel.ComboboxMesszeit.Add(new MeasureTime_Item { MeasureTime_Sec = 900, Text = "900 sec" });
        // A and B are the same instances that were added to the list, so the selection matches a
        // list item by reference.
        this.viewmodel.ComboBoxMesszeitSelectedItem = IsPräzistion ?  B : A;
    }

    /************************************/
    // VectorDraw
    /***********************************/

    private void Frame_VectorDraw_Loaded()
    {
        // The drawing is configured and start-up runs before any points or lines are inserted;
        // layer states are loaded after that, from the trade's layer file.
        vd_Konfig();
        StartUp_OnLoad();

        InsertPointsAndLines();
        InsertFixAndStakeoutPoints();
        obmeno.Geo.Source.Dialoge.LayerManager.LayerManager_Model.Load_LayerStates( CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Layer_FilePath, this.m_vd_Frame.m_vd_Dokument);

        // Setting IsEnabled to true already starts the two-second timer, and Start keeps it
        // running. The tick handler is attached after that.
        m_Timer_Daten.Interval  = new TimeSpan( 0, 0, 2 );
        m_Timer_Daten.IsEnabled = true;
        m_Timer_Daten.Tick += new EventHandler( Timer_Daten_Tick );
        m_Timer_Daten.Start();

        // One tick is run by hand so data shows at once instead of after the first two-second
        // interval.
        Timer_Daten_Tick( null, EventArgs.Empty );

        // On a cancelled localization the page goes back, and the splash is not stopped in this
        // branch.
        if (m_bLocCancel)
        {
          btn_zurueck_click();
        }

        else
        {
          // A request to create a localization cannot be met in simulation: an error box is shown
          // and any LocTabu.utm file in the site folder is deleted.
          if (m_bLocErstellen || m_bLocNullErstellen)
          {
            if (m_eWorkingMode == eWorkingMode.Simulation)
            {
              using (OBMENOMessageBoxen.ObmenoMessageBox clFrm = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.ERR, OBMENOMessageBoxen.ButLayout.OK, aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo_Arbeiten_MSG_invalidLocalization", 
                "Es konnte keine Position zum erstellen einer Lokalisierung ermittelt werden. ||Bitte versuchen sie es erneut!")), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
              {
                clFrm.ShowDialog();
              }
              if (File.Exists(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, "LocTabu.utm"))) File.Delete(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, "LocTabu.utm"));
            }
          }
          else
          {
            // Without a localization request, simulation disables the measuring-time selection.
            if (m_eWorkingMode == eWorkingMode.Simulation)
            {
              viewmodel.ComboBoxMesszeitEnabled = false;
            }
          }
          // The splash is closed in both non-cancel branches.
          BrilaZa_Tools.StopSplash();
        }
    }

  /// <summary>
  /// Deselects the tape-measure, pan and layer toolbar buttons.
  /// </summary>
  private void SetButtonStateToStart()
        {
      btn_Maßband.SetIsSelected(false);
      btn_Pan.SetIsSelected(false);
      btn_Layer.SetIsSelected(false);
    }
    #endregion Programmablauf

    /***********************************/
    // Maschine / Rover
    /***********************************/
    #region Maschine laden
    /// <summary>
    /// LoadMaschine
    /// </summary>
    internal void  Command_Load_Maschine(bool _bVerbindung = true)
    {
      switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
      {
        case eMaschine.Rover:
          { Command_Load_Maschine_Rover(_bVerbindung); }
          break;
        case eMaschine.Excavator:
          { Command_Load_Maschine_Bagger(_bVerbindung); }
          break;
      }
      SetToStartPoint();
      SetDeviceInfo();
    }

    internal void Command_Load_Maschine_Rover(bool _bVerbindung)
    {
      // A simulator rover forces Simulation mode and hides the GNSS precision, position type and
      // internet signal displays. A real rover enables the measuring-time selection and connects
      // only when _bVerbindung is true.
      if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
      {
        m_eWorkingMode = eWorkingMode.Simulation;
        ClearAnweisung();
        ClearWarning();
        viewmodel.Textblock_GNSSPrecision_Visibility = Visibility.Hidden;
        viewmodel.Textblock_PositionType_Visibility = Visibility.Hidden;
        viewmodel.ComboBoxMesszeitEnabled = false;
        Border_SignalInternet.Visibility = Visibility.Hidden;
        obmeno.Util.Logger.writeToLogFile("Maschine ist Rover-Simulator");
      }
      else
      {
        viewmodel.ComboBoxMesszeitEnabled = true;
        obmeno.Util.Logger.writeToLogFile("Maschine ist Rover");
        if (_bVerbindung) Verbindung_aufbauen();
      }
      // The pole settings are cloned into a temporary copy, so changes made while working go to
      // the copy and not to the user configuration.
      CL_OBMENO_Pilot_Global.m_clTmpStab     = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Clone();
      // Block drawing files for the rover symbol variants, resolved under the startup path; they
      // are handed to the rover in Initialize.
      m_csBlockRover_Ground_Normal        = System.IO.Path.Combine(m_csStartupPath, @"SystemDrawings\BL_Rover_Norm_2022.vdcl");
      m_csBlockRover_Ground_Tilt          = System.IO.Path.Combine(m_csStartupPath, @"SystemDrawings\BL_Rover_Ground_small.vdcl");
      m_csBlockRover_GNSS_Tilt            = System.IO.Path.Combine(m_csStartupPath, @"SystemDrawings\BL_Rover_Tilt_2022.vdcl");
      m_csBlockRover_LaserX               = System.IO.Path.Combine(m_csStartupPath, @"SystemDrawings\BL_Rover_LaserX_2025.vdcl");
      CL_OBMENO_Pilot_Global.m_clTmpStab     = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Clone();

      // The main menu may not exist yet, so the pole-height button is reset only when it does.
      if(m_clMainMenu != null)
        m_clMainMenu.btn_stabhoehe.SetIsActive(false);
      // The rover is a shared instance, and Initialize dereferences m_vd_Frame, so the drawing
      // frame must be set before this method runs.
      m_clRover = Cl_Rover.Instance;
      m_clRover.Initialize(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC, CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe, m_vd_Frame.m_vd_Dokument, m_csBlockRover_Ground_Normal, m_csBlockRover_Ground_Tilt, m_csBlockRover_GNSS_Tilt, m_csBlockRover_LaserX);
      // The LaserX display starts hidden after each rover load.
      viewmodel.LaserxVisibility = Visibility.Hidden;
    }

    #endregion Maschine laden

  }
}
