/*
 * Same settings window as the 2022 variant, but with its own view model type, and its constructor
 * merges no extra resource dictionary. The view model becomes the DataContext before
 * InitializeComponent. The public Zone, LocMode and HeightMode properties forward to it, and OK
 * and Cancel set DialogResult to end ShowDialog.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using QuanoRio.Properties;
using obmeno;


namespace obmeno.LocTabu
  {
  /// <summary>
  /// Interaction logic for Window_NoLoc_2022_VS.xaml
  /// </summary>
  public partial class FRM_NoLo_2022_VS : Window
    {
    #region Eigenschaften

    /// <summary>
    /// Created in the constructor; the forwarding properties below assume it is set.
    /// </summary>
    public ViewModel_NoLo_2022_VS m_ViewModel_NoLo_2022_VS { get; set; }

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Konstruktor der Initialisierung
    /// </summary>
    public FRM_NoLo_2022_VS ( string _csProgramm, aldenor.Language.eAldenorLanguage _eLanguage)
      {
      Translation.SetLanguage (_eLanguage);

      // ViewModel erzeugen
      m_ViewModel_NoLo_2022_VS = new ViewModel_NoLo_2022_VS ();

      // Assigned before DataContext and InitializeComponent, so the view model already holds the
      // program value when the bindings attach.
      m_ViewModel_NoLo_2022_VS.csProgramm = _csProgramm;

      // DataBindung herstellen
      this.DataContext = m_ViewModel_NoLo_2022_VS;

      // Initialisieren
      InitializeComponent ();

      // Fensterposition festlegen
      window.Left = 20.0;
      // Fixed top-left position of 20,20, set after InitializeComponent has created the named
      // element.
      window.Top = 20.0;
      }

    #endregion

    #region Events

    private void picOBMENO_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      // Leaves DialogResult unset; only BTN_Ok_Click sets it to true.
      Close ();
      }

    private void lbl_Kopf_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      DragMove ();
      }

    private void IMG_Help_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      using (OBMENOMessageBoxen.ObmenoMessageBox m_Test = new OBMENOMessageBoxen.ObmenoMessageBox (OBMENOMessageBoxen.MsgTitle.ALDENORMessageboxError,
                                                                                       OBMENOMessageBoxen.ButLayout.ebOk,
                                                                                       "\r\nHier käme Aufruf Help-Text\r\n",
                                                                                       new System.Drawing.Point ( 0, 0)
                                                                                        , new System.Drawing.Size (720, 560)))
        {
        // Modal; the using block disposes the message box once ShowDialog returns.
        m_Test.ShowDialog ();
        }
      }

    private void BTN_Ok_Click ( object sender, RoutedEventArgs e )
      {
      DialogResult = true;
      }

    private void BTN_Cancel_Click ( object sender, RoutedEventArgs e )
      {
      // Setting DialogResult closes a modally shown window and returns false from ShowDialog.
      DialogResult = false;
      }

    #endregion


    #region Eigenschaften

    /// <summary>
    /// setzt eine Zone, die beim Starten im Starlup erkennt wurde
    /// </summary>
    public int SetZone
      {
      set
        {
        // Writes the same ZoneNumber_Int as the Zone setter.
        m_ViewModel_NoLo_2022_VS.ZoneNumber_Int = value;
        }
      }

    #endregion

    /// <summary>
    /// Öffnet die Hilfe
    /// </summary>
    private void pic_OBMENO_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      QuanoRio.DialogHilfe m_DialogHilfe = new QuanoRio.DialogHilfe ( QuanoRio.Properties.Resources.UTMundCo, "UTMundCo.pdf");
      // Blocks this window until the help dialog closes; the help dialog removes its own temp
      // files when its logo is clicked.
      m_DialogHilfe.ShowDialog ();
      }

    #region Überladungen

    public int Zone
      {
      get
        {
        // Reads the view model, so the value reflects any change made through the window's
        // bindings.
        return m_ViewModel_NoLo_2022_VS.ZoneNumber_Int;
        }

      set
        {
        m_ViewModel_NoLo_2022_VS.ZoneNumber_Int = value;
        }
      }

    public eKoordinatsystem LocMode
      {
      get
        {
        return m_ViewModel_NoLo_2022_VS.Koordinatensystem_Enum;
        }
      set
        {
        m_ViewModel_NoLo_2022_VS.Koordinatensystem_Enum = value;
        }
      }

    public eHöhensystem HeightMode
      {
      get
        {
        return m_ViewModel_NoLo_2022_VS.Höhensystem_Enum;
        }
      set
        {
        m_ViewModel_NoLo_2022_VS.Höhensystem_Enum = value;
        }
      }

    public bool ShowZone
      {
      get
        {
        // True only when the zone selection is "with zone".
        if ( m_ViewModel_NoLo_2022_VS.Zone_Enum == eZone.mitZone ) return true;
        return false;
        }
      }

    #endregion

    }
  }
