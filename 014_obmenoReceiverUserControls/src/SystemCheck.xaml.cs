/*
 * Drives a WPF status page for a connected GNSS receiver, showing connection state, solution type,
 * correction age, satellite count, precision, bubble level and calibration date, a skyplot and
 * radio modem settings. Construction stores the caller's connection, receiver, data and optional
 * correction service, then loads styles and the language. Handlers are attached when the control
 * becomes visible and detached when it is hidden. Raw data flows from the connection into the
 * receiver and GNSS parser objects, whose events reach the handlers here. Each handler marshals to
 * the UI thread and maps its values onto OK, Warning or Fail images through SetImage. While a
 * correction service is in use, GGA sentences are forwarded to it and the corrections it returns
 * are passed back to the connection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Threading;
using aldenor.Language;
using System.Text.RegularExpressions;
using System.Media;
using obmeno.Receiver.Konfig;
using obmeno.Receiver.GNSS;
using obmeno.Receiver.GNSS.RegEx;
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.ConnectionVS;
using obmeno.Korrekturdatendienst;
using GNSS_Events = obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using Konfig_Receiver_EventArgs = obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using UserControl = System.Windows.Controls.UserControl;
using Application = System.Windows.Application;
using Threading = System.Windows.Threading;
using Globalization = System.Globalization;

namespace obmeno.Receiver.UserControls
{
    public partial class SystemCheck : UserControl
    {

        #region Event => Aktionsanforderung

        /// <summary>
        /// Raised with StartSplashScreen or StopSplashScreen requests. Every raise checks for null
        /// first, so with no subscriber the requests are simply dropped.
        /// </summary>
        public event EventHandler<Aktion> DoAktion;

        #endregion // Event => Aktionsanforderung


        #region public member

        /// <summary>
        /// Der Übersetzter
        /// </summary>
        public static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new CL_aldenorLanguageSettings();

        /// <summary>
        /// Static, so it is shared by every instance. It is written by SetLanguage and passed to
        /// the Skyplot when the plot is created.
        /// </summary>
        public static eAldenorLanguage m_eAldenorLanguage = eAldenorLanguage.EN;

        /// <summary>
        /// Wird von MainWindow ausgelesen ob CL_Receivereinstellungen aufgerufen werden kann
        /// </summary>
        public bool CanNavigate
        {
            get { return m_bCanNavigate; }
        }

        #endregion // public member


        #region private member

        /// <summary>
        /// Default only; the constructor always overwrites it with the caller's mode.
        /// </summary>
        ePositionMode m_ePositionMode = ePositionMode.GNSSAntenna;
        /// <summary>
        /// Upper limit in metres for both GST standard deviations in OnChangeGST. The constructor
        /// always overwrites it, and its optional parameter defaults to 0.03, so 0.3 never survives
        /// construction. With 0.03, H 0.020 and V 0.025 gives OK, while H 0.020 and V 0.040 gives
        /// Warning.
        /// </summary>
        double m_dPrecision = 0.3;

        /// <summary>
        /// Supplied by the caller and used without null checks when the control becomes visible, so
        /// it must be set before the control is shown.
        /// </summary>
        internal ConnectionVS.Connection m_clConnection = null;
        /// <summary>
        /// Parses receiver replies and sends commands through its OnTransmitting event, which is
        /// wired to the connection's Send while the control is visible.
        /// </summary>
        internal CL_Receiver m_clReceiver = null;

        /// <summary>
        /// Replaced by the constructor argument and again on every OnReceiverDatenChange, so it
        /// always holds the latest data read from the receiver.
        /// </summary>
        internal Receiver.Konfig.CL_Receiver_Data.Receiver_Data m_clReceiver_Data = new Receiver.Konfig.CL_Receiver_Data.Receiver_Data();
        /// <summary>
        /// May be null. OnChangeGGAForCorrData creates one on demand when the correction service
        /// path is active.
        /// </summary>
        internal clKDD m_clKorrekturdaten=null;
        /// <summary>
        /// Receives raw connection data and raises the GGA, GST and GSV events handled here.
        /// </summary>
        internal GNSS.RegEx.CL_GNSS m_clGNSS = new GNSS.RegEx.CL_GNSS();

        /// <summary>
        /// Gates the whole correction service path: GGA forwarding, the correction status image,
        /// and hiding the radio modem row.
        /// </summary>
        internal bool m_bKorrekturdaten = false;
        /// <summary>
        /// True only when no service object was passed in. Korrekturdaten_SetAndConnection(false)
        /// ends the service only in that case, so a service handed in by the caller is left running
        /// for its owner.
        /// </summary>
        internal bool m_bDisconnektKDD = false;
        
        /// <summary>
        /// Built once in frame_Skyplot_Loaded. The GSV handlers do nothing with it while it is
        /// still null.
        /// </summary>
        Skyplot m_Skyplot =null;
        /// <summary>
        /// Created on the first EBM event that reports HasEBM; later events only move the bubble.
        /// </summary>
        WPF_Dosenlibelle m_clBubble =null;

        /// <summary>
        /// All numbers and dates are formatted with the invariant culture, so 12.3 stays "12.3" and
        /// never becomes "12,3", whatever the system locale.
        /// </summary>
        internal Globalization.CultureInfo cultInfo = Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Wenn die Verbindung zum Receiver hergestellt wurde, liegen die notwendigen Informationen vor, um auf die
        /// MainWindow zugreifen zu können
        /// </summary>
        private bool m_bCanNavigate = true;

        /// <summary>
        /// Bilder OK, Warnung, Fail, als Pack-URI aus den Ressourcen dieser Assembly
        /// </summary>
        ImageSource ImgSource_OK = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/OK.png") as ImageSource;
        ImageSource ImgSource_Warnung = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Warning.png") as ImageSource;
        ImageSource ImgSource_Fail = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Fail.png") as ImageSource;

        /// <summary>
        /// Null while no monitor window is open. The Closed handler resets it, so the next button
        /// click builds a new window.
        /// </summary>
        private DataMonitor m_clDataMonitor = null;

        #endregion // private member


        #region constructor / destructor

        /// <summary>
        /// CONSTRUCTOR
        /// Initialisiert die Strings, Layouts, Skyplot für den RTCM-Empfänger
        /// </summary>
        /// <param name="clConnection"> Die aktive Verbindung zum RTCM-Empfänger</param>
        /// <param name="clReceiver"> Das aktive Receiver-Objekt </param>
        public SystemCheck(Connection clConnection, CL_Receiver clReceiver, Receiver.Konfig.CL_Receiver_Data.Receiver_Data clReceiver_Data, Boolean bKorrekturdaten, eAldenorLanguage Language ,ePositionMode ePosMode)
            :this(clConnection, clReceiver, clReceiver_Data, bKorrekturdaten, Language,ePosMode,null)
        {}
        /// <summary>
        /// CONSTRUCTOR
        /// Initialisiert die Strings, Layouts, Skyplot für den RTCM-Empfänger
        /// </summary>
        /// <param name="clConnection"> Die aktive Verbindung zum RTCM-Empfänger</param>
        /// <param name="clReceiver"> Das aktive Receiver-Objekt </param>
        public SystemCheck(Connection clConnection, CL_Receiver clReceiver, Receiver.Konfig.CL_Receiver_Data.Receiver_Data clReceiver_Data, Boolean bKorrekturdaten, eAldenorLanguage Language, ePositionMode ePosMode, clKDD _clKDD, double Precision=0.03)
        {
            // Must run first, because SetImage, Translate and the other later steps use named XAML
            // elements that exist only after this call.
            InitializeComponent();

            m_clConnection = clConnection;
            m_bKorrekturdaten = bKorrekturdaten;
            m_clReceiver = clReceiver;
            m_clReceiver_Data = clReceiver_Data;
            m_ePositionMode = ePosMode;

            // A missing service object means this control owns whatever it creates later, and so
            // it may end it.
            if (_clKDD == null) m_bDisconnektKDD = true;
            m_clKorrekturdaten = _clKDD;
            // The optional parameter defaults to 0.03 when the six-argument constructor chains
            // here.
            m_dPrecision = Precision;

            // Daten werden ausgelesen
            AuslesenAktiv(true);

            // Wenn Korrekturdaten True oder Empfang_Korrekturdaten == Korrekturdatendienst dann Stream starten
            if (m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.Korrekturdatendienst || m_bKorrekturdaten) Korrekturdaten_SetAndConnection(true);
            // Styles müssen für das Tooltips mit aufgerufen werden
            Style();
            // Logisch, Sprache wird initial gesetzt
            SetLanguage(Language);
            // Übersetzung
            this.Translate();

            // Korrekturdatenbild wird gesetzt
            SetImage(img_Korrekturdaten, eImageState.Fail);

        }

        /// <summary>
        /// Write-only. Hidden keeps the frame's layout space, so the grid does not shift when the
        /// plot is toggled.
        /// </summary>
        public Boolean ShowSkyplot
        {
            set
            {
                if (value) frame_Skyplot.Visibility = Visibility.Visible;
                else frame_Skyplot.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Returns whatever OnReceiverDatenChange stored last, or the constructor argument if no
        /// receiver data has arrived yet.
        /// </summary>
        public Receiver.Konfig.CL_Receiver_Data.Receiver_Data GetReceiverData
        {
            get { return m_clReceiver_Data; }
        }

        /// <summary>
        /// Subscriptions are tied to visibility, so the parser and receiver callbacks update this
        /// page only while it is shown. Each += in the show branch has a matching -= in the hide
        /// branch; a missing removal would run a handler twice after the next show.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the boxed new IsVisible value.
            if ((bool)e.NewValue)
            {
                // Empfang der Receiver-Daten
                m_clConnection.OnReceiving += m_clReceiver.Connection_OnReceiving_Data;
                // Empfang der GNSS Daten
                m_clConnection.OnReceiving += m_clGNSS.Connection_OnReceiving_NEMA;
                m_clConnection.OnException += new EventHandler<ConnectionEventArgs>(m_clConnection_OnException);
                // Statuswechsel der Verbindung
                m_clConnection.OnStatusChange += new EventHandler<StatusEventArgs>(Connection_OnStatusChange);

                // Daten Senden an den OEM-Board
                m_clReceiver.OnTransmitting += m_clConnection.Send;

                // The parser raises these events on the connection's receive path, which is why
                // every handler goes through the Dispatcher before it touches controls.
                m_clGNSS.OnChangeGGA += OnChangeGGA;
                m_clGNSS.OnChangeGGAForCorrData += OnChangeGGAForCorrData;
                m_clGNSS.OnChangeGST += OnChangeGST;
                m_clGNSS.OnChangeGSV += OnChangeGSV;
                m_clGNSS.OnException += OnException;

                m_clReceiver.OnReceiverDatenChange += OnReceiverDatenChange;
                m_clReceiver.OnEBMChange += OnEBMChange;

                // Called only after all subscriptions are in place, so any responses it triggers
                // reach handlers that are already attached.
                m_clReceiver.Receiver_Typ_Auslesen();

                // The splash screen stays up until SetData sees that neither configuration nor
                // readout is in progress.
                if (DoAktion != null) DoAktion(this, new Aktion(Aktion.eAktion.StartSplashScreen));

                // Only a positive check sets OK here. Otherwise the image keeps its current source
                // until Connection_OnStatusChange reports a status.
                if (m_clConnection.CheckConnection()) SetImage(img_Verbindung, eImageState.OK);
            }
            else
            {
                // An open data monitor window is closed together with the page.
                if(m_clDataMonitor != null) m_clDataMonitor.Close();

                // Empfang der Receiver-Daten
                m_clConnection.OnReceiving -= m_clReceiver.Connection_OnReceiving_Data;
                // Empfang der GNSS Daten
                m_clConnection.OnReceiving -= m_clGNSS.Connection_OnReceiving_NEMA;
                // Statuswechsel der Verbindung
                m_clConnection.OnStatusChange -= new EventHandler<StatusEventArgs>(Connection_OnStatusChange);

                // Daten Senden an den OEM-Board
                m_clReceiver.OnTransmitting -= m_clConnection.Send;

                m_clGNSS.OnChangeGGA -= OnChangeGGA;
                m_clGNSS.OnChangeGGAForCorrData -= OnChangeGGAForCorrData;
                m_clGNSS.OnChangeGST -= OnChangeGST;
                m_clGNSS.OnChangeGSV -= OnChangeGSV;
                m_clGNSS.OnException -= OnException;

                m_clReceiver.OnReceiverDatenChange -= OnReceiverDatenChange;
                m_clReceiver.OnEBMChange -= OnEBMChange;

                // Hiding the page also ends a correction service that this control owns.
                Korrekturdaten_SetAndConnection(false);
            }

        }

        private void m_clConnection_OnException(object sender, ConnectionEventArgs e)
        {

        }

        #endregion // constructor


        /// <summary>
        /// Styles müssen für das Tooltips mit aufgerufen werden
        /// </summary>
        void Style()
        {
            // The template dictionary is added to the application's merged dictionaries on every
            // construction.
            Uri sMyUri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = sMyUri });
        }
        /// <summary>
        /// Skyplotdaten werden gesetzt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frame_Skyplot_Loaded(object sender, RoutedEventArgs e)
        {
            // Built only on the first Loaded event, so reloading the frame keeps the existing plot
            // and its satellite list.
            if (m_Skyplot == null)
            {
                // Uses the smaller side so the square plot fits: a 300 by 400 frame gives a size
                // of 300.
                if (frame_Skyplot.ActualHeight < frame_Skyplot.ActualWidth) m_Skyplot = new Skyplot(frame_Skyplot.ActualHeight, m_eAldenorLanguage);
                else m_Skyplot = new Skyplot(frame_Skyplot.ActualWidth, m_eAldenorLanguage);
                m_Skyplot.WithLegend = true;
            }
        }
        /// <summary>
        /// Beendet die Verbindung zum Korrekturdatendienst
        /// </summary>
        public void WantToClose()
        {
            // Lets the host stop an owned correction service before shutdown without waiting for
            // the control to be hidden.
            Korrekturdaten_SetAndConnection(false);
        }
        #region private methodes

        /// <summary>
        /// Statuswechsel der Verbindung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Connection_OnStatusChange(object sender, StatusEventArgs e)
        {
            try
            {
                // Invoke blocks the calling connection thread until the UI update is done. The
                // empty catch keeps any exception from reaching the connection's status event.
                this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                    delegate
                    {
                        // A true message means the connection is up.
                        if (e.Message) SetImage(img_Verbindung, eImageState.OK);
                        else SetImage(img_Verbindung, eImageState.Fail);
                    }));
            }
            catch { }
        }

        /// <summary>
        /// GGA-Daten wurden empfangen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArg</param>
        private void OnChangeGGA(object sender, GNSS_Events.GGA_Data e)
        {
            
            // Every GGA update refreshes solution, age, satellite count and correction status
            // together on the UI thread.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                    delegate
                    {

                        // The label shows the enum member name as it is.
                        lbl_Lösung_Wert.Content = e.Response.PositionType.ToString();

                        // Only RTK_FIXED_INTERFEROMETRIC gives OK and RTK gives Warning; every
                        // other listed type gives Fail. A value not listed leaves the previous
                        // image in place.
                        switch (e.Response.PositionType)
                        {
                            case e_POSITION_TYPE.Undef: SetImage(img_Lösung, eImageState.Fail); break;
                            case e_POSITION_TYPE.SPP: SetImage(img_Lösung, eImageState.Fail); break;
                            case e_POSITION_TYPE.DGPS: SetImage(img_Lösung, eImageState.Fail); break;
                            case e_POSITION_TYPE.PPS : SetImage(img_Lösung, eImageState.Fail); break;
                            case e_POSITION_TYPE.RTK : SetImage(img_Lösung, eImageState.Warning); break;
                            case e_POSITION_TYPE.RTK_FIXED_INTERFEROMETRIC : SetImage(img_Lösung, eImageState.OK); break;
                            case e_POSITION_TYPE.PPP : SetImage(img_Lösung, eImageState.Fail); break;
                            case e_POSITION_TYPE.FIXED : SetImage(img_Lösung, eImageState.Fail); break;
                        }

                        // NaN means the sentence carried no correction age.
                        if (Double.IsNaN(e.Response.correctionAge))
                        {
                            SetImage(img_AGE, eImageState.Fail);
                            lbl_Age_Wert.Content = Translate("ID_nDef", "n.Def");
                        }
                        else
                        {
                            // An age of 7.25 is shown as "7.3".
                            lbl_Age_Wert.Content = String.Format(cultInfo, "{0:F1}", e.Response.correctionAge);
                            // Limits in seconds: 8.0 gives OK and exactly 10.0 is still OK; 12.5
                            // gives Warning and exactly 30.0 is still Warning; 31.0 gives Fail.
                            if (e.Response.correctionAge > 30.0) SetImage(img_AGE, eImageState.Fail);
                            else if (e.Response.correctionAge > 10.0) SetImage(img_AGE, eImageState.Warning);
                            else SetImage(img_AGE, eImageState.OK);
                        }

                        // Missing count: the label shows the translated n.Def text and the image
                        // turns Fail.
                        if (Double.IsNaN(e.Response.SatelliteCount))
                        {
                            SetImage(img_Satellliten, eImageState.Fail);
                            lbl_Satelliten_Wert.Content = Translate("ID_nDef", "n.Def");
                        }
                        else
                        {
                            lbl_Satelliten_Wert.Content = String.Format(cultInfo, "{0}", e.Response.SatelliteCount);
                            // 0 satellites gives Fail, 1 to 5 give Warning, and 6 or more give OK.
                            if (e.Response.SatelliteCount==0) SetImage(img_Satellliten, eImageState.Fail);
                            else if (e.Response.SatelliteCount <= 5) SetImage(img_Satellliten, eImageState.Warning);
                            else SetImage(img_Satellliten, eImageState.OK);
                        }

                        // Only when the service path is active and a service object exists.
                        // Otherwise the image keeps the Fail set in the constructor.
                        if (m_bKorrekturdaten && m_clKorrekturdaten != null)
                        {
                            // Service status codes: 2 gives OK, 1 gives Warning, and any other
                            // value gives Fail.
                            if (m_clKorrekturdaten.Status == 2)
                            {
                                SetImage(img_Korrekturdaten, eImageState.OK);
                            }
                            else if (m_clKorrekturdaten.Status == 1)
                            {
                                SetImage(img_Korrekturdaten, eImageState.Warning);
                            }
                            else
                            {
                                SetImage(img_Korrekturdaten, eImageState.Fail);
                            }
                        }
                    }

            ));
        }

        private void OnChangeGSA(object sender, GNSS_Events.GSA_Data e)
        {
        }

        /// <summary>
        /// GST-Data wurden empfangen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArg</param>
        private void OnChangeGST(object sender, GNSS_Events.GST_Data e)
        {

            // Label and image are derived together from one GST sentence on the UI thread.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                delegate
                {
                    // A missing deviation is shown as 99.999, for example "H: 0.012 V: 99.999".
                    lbl_Genauigkeit_Wert.Content =
                        String.Format(cultInfo, "H: {0:F3} V: {1:F3}",
                        Double.IsNaN(e.Response.sdev_horizontal) ? 99.999 : e.Response.sdev_horizontal,
                        Double.IsNaN(e.Response.sdev_vertical) ? 99.999 : e.Response.sdev_vertical);

                    //Kompletter Fehler
                    if (Double.IsNaN(e.Response.sdev_horizontal) && Double.IsNaN(e.Response.sdev_vertical)) SetImage(img_Genauigkeit, eImageState.Fail);
                    else
                    {
                        //1. Fehlerabfrage: Wird der Wert 99,999 erkannt, wird auch das Rote Kreuz angezeigt. 
                        if (Double.IsNaN(e.Response.sdev_horizontal) || Double.IsNaN(e.Response.sdev_vertical) || e.Response.sdev_horizontal > 5.0 || e.Response.sdev_vertical > 5.0) SetImage(img_Genauigkeit, eImageState.Fail);
                        //2.Fehlerabfrage
                        else if (e.Response.sdev_horizontal <= 5.0 && e.Response.sdev_vertical <= 5.0)
                        {
                            //Erfüllt die Bedingung weniger oder gleich dem im CL definierten Wert wird der Kreis angezeigt. Mehr wird auch hier das rote Kreuz angezeigt.
                            if (e.Response.sdev_horizontal <= m_dPrecision && e.Response.sdev_vertical <= m_dPrecision) SetImage(img_Genauigkeit, eImageState.OK);
                            else SetImage(img_Genauigkeit, eImageState.Warning);
                        }
                    }
                }

            ));
        }

        /// <summary>
        /// GSV-Data wurden empfangen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArg</param>
        private void OnChangeGSV(object sender, GNSS_Events.GSV_Data e)
        {
            // The satellite list is rebuilt on the event's own thread. Only the drawing is
            // marshalled to the UI thread below.
            if (m_Skyplot != null)
            {

                
                if(e.Response.SatList != null)
                {
                    // Cleared before refilling, so the plot shows only the latest GSV set and
                    // never stale satellites.
                    m_Skyplot.ClearSatellite_List();

                    foreach (SatInfo Satx in e.Response.SatList)
                    {
                        eSatelliteTyp SatelliteType = Satx.SatelliteType;

                        // Keeps only entries with PRN 0 or higher, a known type, and elevation,
                        // azimuth and signal all above 0. A satellite at exactly azimuth 0 or
                        // elevation 0 is therefore left out.
                        if (Satx.SvPrnNumber > -1 && Satx.Elevation > 0 && Satx.Azimuth > 0 && Satx.Db > 0 && SatelliteType != eSatelliteTyp.Undef)
                            m_Skyplot.SetToSatellite_List(Satx.SvPrnNumber, SatelliteType, Satx.Elevation, Satx.Azimuth, Satx.Db);


                    }
                }
                else
                {
                    // A sentence with no list empties the plot.
                    m_Skyplot.ClearSatellite_List();
                }
                
            }

            // Redraws even when the list was just emptied, so removed satellites also vanish from
            // the display.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                delegate
                {

                    // The return leaves only this delegate, not the handler.
                    if (m_Skyplot == null) return;
                    // Cleared before the plot is added back, so the frame never holds the same
                    // element twice.
                    frame_Skyplot.Children.Clear();

                    // Redraws at the frame's current size, so a resized frame is followed on the
                    // next GSV update.
                    m_Skyplot.GetSkyplot(frame_Skyplot.ActualHeight, frame_Skyplot.ActualWidth);
                    frame_Skyplot.Children.Add(m_Skyplot);


                }
                ));
        }
        /// <summary>
        /// Die Bildschirmdarstellung wird zurück gesetzt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnException(object sender, GNSS_Events.GNSS_Ex e)
        {
            // Each parser error resets only the fields fed by that sentence type to n.Def. The
            // status images are left as they were.
            switch (e.Message)
            {
                case eGNSS_EX.GGA_ResponseException:
                    this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(
                        delegate
                        {
                            lbl_Lösung_Wert.Content = Translate("ID_nDef", "n.Def");
                            lbl_Age_Wert.Content = Translate("ID_nDef", "n.Def");
                            lbl_Satelliten_Wert.Content = Translate("ID_nDef", "n.Def");
                        }
                    ));
                    break;
                case eGNSS_EX.GST_ResponseException:
                    this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(
                        delegate
                        {
                            lbl_Genauigkeit_Wert.Content = Translate("ID_nDef", "n.Def");
                        }
                    ));
                    break;
                case eGNSS_EX.GSV_ResponseException:
                    this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(
                        delegate
                        {
                            if (m_Skyplot == null) return;
                            frame_Skyplot.Children.Clear();
                            // For GSV errors the plot is redrawn with whatever list it currently
                            // holds.
                            m_Skyplot.GetSkyplot(frame_Skyplot.ActualHeight, frame_Skyplot.ActualWidth);
                            frame_Skyplot.Children.Add(m_Skyplot);
                        }
                    ));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Receiver-Daten wurden empfangen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReceiverDatenChange(object sender, Konfig_Receiver_EventArgs.Receiver_Daten e)
        {

            // The data is replaced on the UI thread before SetData reads it, so SetData never sees
            // a half-swapped object.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                delegate
                {
                    m_clReceiver_Data = e.Response;
                    SetData();
                }

            ));
        }

        /// <summary>
        /// EBM-Daten wurden empfangen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEBMChange(object sender, Konfig_Receiver_EventArgs.EBM_Daten e)
        {

            // Reports whether a bubble level is present, its X and Y values, and its calibration
            // date.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                delegate
                {
                    if (e.Response.HasEBM)
                    {
                        // The calibration date row is 45 units tall only for TPS1230GG and
                        // collapsed to 0 for every other type.
                        if(m_clReceiver_Data.Receivertyp == eReceiverType.TPS1230GG)  Row_EBM_Kalib_Date.Height = new GridLength(45);
                        else Row_EBM_Kalib_Date.Height = new GridLength(0);

                        // An unset date (DateTime default) counts as no calibration date.
                        if (e.Response.EBM_KalibDate == new DateTime())
                        {
                            lbl_EBM_Kalib_Date_Wert.Content = Translate("ID_nDef", "n.Def");
                            SetImage(img_EBM_Kalib_Date, eImageState.Fail);
                        }
                        else
                        {
                            // Shown as day.month.year, for example 05.10.2018.
                            lbl_EBM_Kalib_Date_Wert.Content = String.Format(cultInfo, "{0:dd.MM.yyyy}", e.Response.EBM_KalibDate);

                            //Gibt einen TimeSpan zurück. bsp: 05.10.2018 - 30.09.2018 =  5Tage
                            DateTime Now = DateTime.UtcNow;
                            // The difference is taken against UtcNow. Days truncates, so 25 days
                            // and 23 hours counts as 25.
                            TimeSpan Difference = Now.Subtract(e.Response.EBM_KalibDate);
                            int TagNachKalib = Difference.Days;

                            // 25 days or less gives OK, 26 to 30 days give Warning, and 31 or more
                            // give Fail.
                            if (TagNachKalib > 30) SetImage(img_EBM_Kalib_Date, eImageState.Fail);
                            else if (TagNachKalib > 25) SetImage(img_EBM_Kalib_Date, eImageState.Warning);
                            else SetImage(img_EBM_Kalib_Date, eImageState.OK);
                        }
                        grid_Bubble.Visibility = Visibility.Visible;
                        // The first event only creates and adds the bubble without placing it. Its
                        // position is set from the next event on.
                        if (m_clBubble == null)
                        {
                            // These three receiver types get the dark background; all others get
                            // the light one. Both sides use the grid height, so the bubble is
                            // square.
                            if(m_clReceiver_Data.Receivertyp == eReceiverType.MDL100 || m_clReceiver_Data.Receivertyp == eReceiverType.MDL400RTK
                                || m_clReceiver_Data.Receivertyp == eReceiverType.TPS1230GG) m_clBubble = new WPF_Dosenlibelle(grid_Bubble.ActualHeight, grid_Bubble.ActualHeight, eBackground.Dunkel);
                            else m_clBubble = new WPF_Dosenlibelle(grid_Bubble.ActualHeight, grid_Bubble.ActualHeight, eBackground.Hell);
                            grid_Bubble.Children.Add(m_clBubble);
                        }
                        else
                        {
                            // Layout is updated right after moving the bubble so the new position
                            // appears at once.
                            m_clBubble.SetBubble(e.Response.X, e.Response.Y);
                            m_clBubble.UpdateLayout();
                            grid_Bubble.UpdateLayout();
                        }

                    }
                    else
                    {
                        // Hidden keeps the grid's space reserved.
                        grid_Bubble.Visibility = Visibility.Hidden;
                    }
                    
                }

            ));

            // Runs after every EBM event, so the slope and azimuth rows always stay collapsed.
            this.Dispatcher.Invoke(Threading.DispatcherPriority.Normal, new MethodInvoker(

                delegate
                {
                    Row_Slope.Height = new GridLength(0);
                    Row_Azimuth.Height = new GridLength(0);
                }

            ));

        }

        private void OnReceiverException(object sender, ConnectionEventArgs e)
        {
        }

        /// <summary>
        /// Wird ausgeführt sobald Daten an den OEM-Baord gesendet werden
        /// Daten = gefilterte GGA-String an die Korrekturdaten gesendet werden. über .NET WEB. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeGGAForCorrData(object sender, GNSS_Events.GGA_String e)
        {
            // GGA is forwarded only when the connection is open, corrections have been read out,
            // the service path is active, and the receiver uses the correction service.
            if(m_clConnection.IsOpen)
            {
                if (m_clReceiver_Data.Empfang_Korrekturdaten != eKorrekturdaten.NichtAbgerufen)
                {
                    if (m_bKorrekturdaten)
                    {
                        if (m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.Korrekturdatendienst)
                        {
                            if (m_clKorrekturdaten == null)
                            {
                                // On this first event the service is only created; the GGA is not
                                // sent to it until the next event.
                                m_clKorrekturdaten = new clKDD();
                                
                            }
                            else
                            {
                                m_clKorrekturdaten.GGA_Send(e.Response);

                                // Attached once, so the service sends its correction data back
                                // through the connection.
                                if(m_clKorrekturdaten.OnReceiving_Delegate == null)m_clKorrekturdaten.OnReceiving_Delegate = m_clConnection.Send_CorrData;
                                
                            }

                            // Status 0 starts the service. The flag tells it whether the receiver
                            // is from u-blox, and on success its output is routed to the
                            // connection.
                            if(m_clKorrekturdaten.Status == 0)
                            {
                                if(m_clKorrekturdaten.Starten_GEO(m_clReceiver_Data.Hersteller == eReceiverHersteller.u_blox))
                                {
                                    m_clKorrekturdaten.OnReceiving_Delegate = m_clConnection.Send_CorrData;
                                }
                            }

                        }
                    }

                }
            }
        }



        /// <summary>
        /// Setzt (An- oder Aus-) Bildschirmdarstellung
        /// </summary>
        /// <param name="Pic">Image-Org, welches Bild aus dem Solution</param>
        /// <param name="State">Der Status weiß gibt das Bild vor</param>
        private void SetImage(Image Pic, eImageState State)
        {
            // A state not listed leaves the image's current source unchanged.
            switch (State)
            {
                case eImageState.Fail: Pic.Source = ImgSource_Fail; break;
                case eImageState.Warning: Pic.Source = ImgSource_Warnung; break;
                case eImageState.OK: Pic.Source = ImgSource_OK; break;
            }
        }

        /// <summary>
        /// Setzt Serialnummer und Typ in die Label-Mschirmdarstellung
        /// Setzt Übersetzung für die Label-Bildschirmdarstellung
        /// </summary>
        private void SetData()
        {
            // The splash screen follows the data's progress flags: up while configuring or reading
            // out, down otherwise.
            if (m_clReceiver_Data.ConfigInProzess || m_clReceiver_Data.ReadoutInProzess)
            {
                if (DoAktion != null) DoAktion(this, new Aktion(Aktion.eAktion.StartSplashScreen));
            }
            else
            {
                if (DoAktion != null) DoAktion(this, new Aktion(Aktion.eAktion.StopSplashScreen));
            }


            // In Eingabe mode every GNSS status row, its image and the skyplot are hidden; any
            // other mode shows them again.
            if (m_clReceiver_Data.Position_Mode == ePositionMode.Eingabe)
            {
                lbl_Korrekturdaten.Visibility = Visibility.Hidden;
                lbl_Lösung.Visibility = Visibility.Hidden;
                lbl_Age.Visibility = Visibility.Hidden;
                lbl_Genauigkeit.Visibility = Visibility.Hidden;
                lbl_EBM_Kalib_Date.Visibility = Visibility.Hidden;
                lbl_Funkmodem.Visibility = Visibility.Hidden;
                lbl_Satelliten.Visibility = Visibility.Hidden;
                lbl_Korrekturdaten_Wert.Visibility = Visibility.Hidden;
                lbl_Lösung_Wert.Visibility = Visibility.Hidden;
                lbl_Age_Wert.Visibility = Visibility.Hidden;
                lbl_Genauigkeit_Wert.Visibility = Visibility.Hidden;
                lbl_EBM_Kalib_Date_Wert.Visibility = Visibility.Hidden;
                lbl_Satelliten_Wert.Visibility = Visibility.Hidden;
                lbl_Funkmodem_Kanal.Visibility = Visibility.Hidden;
                lbl_Funkmodem_Protocol.Visibility = Visibility.Hidden;
                lbl_Funkmodem_RX.Visibility = Visibility.Hidden;
                lbl_Funkmodem_TX.Visibility = Visibility.Hidden;
                img_Korrekturdaten.Visibility = Visibility.Hidden;
                img_Lösung.Visibility = Visibility.Hidden;
                img_AGE.Visibility = Visibility.Hidden;
                img_Genauigkeit.Visibility = Visibility.Hidden;
                img_EBM_Kalib_Date.Visibility = Visibility.Hidden;
                img_Satellliten.Visibility = Visibility.Hidden;
                frame_Skyplot.Visibility = Visibility.Hidden;
            }
            else
            {
                lbl_Korrekturdaten.Visibility = Visibility.Visible;
                lbl_Lösung.Visibility = Visibility.Visible;
                lbl_Age.Visibility = Visibility.Visible;
                lbl_Genauigkeit.Visibility = Visibility.Visible;
                lbl_Funkmodem.Visibility = Visibility.Visible;
                lbl_Satelliten.Visibility = Visibility.Visible;
                lbl_Korrekturdaten_Wert.Visibility = Visibility.Visible;
                lbl_Lösung_Wert.Visibility = Visibility.Visible;
                lbl_Age_Wert.Visibility = Visibility.Visible;
                lbl_Genauigkeit_Wert.Visibility = Visibility.Visible;
                lbl_Satelliten_Wert.Visibility = Visibility.Visible;
                lbl_Funkmodem_Kanal.Visibility = Visibility.Visible;
                lbl_Funkmodem_Protocol.Visibility = Visibility.Visible;
                lbl_Funkmodem_RX.Visibility = Visibility.Visible;
                lbl_Funkmodem_TX.Visibility = Visibility.Visible;
                img_Korrekturdaten.Visibility = Visibility.Visible;
                img_Lösung.Visibility = Visibility.Visible;
                img_AGE.Visibility = Visibility.Visible;
                img_Genauigkeit.Visibility = Visibility.Visible;
                img_Satellliten.Visibility = Visibility.Visible;
                frame_Skyplot.Visibility = Visibility.Visible;
            }

            // The receiver type enum is shown by its name.
            lbl_Rover.Content = m_clReceiver_Data.Receivertyp;
            lbl_FW_Wert.Content = m_clReceiver_Data.FW_Version;

            // Each correction source has its own translated label text; an unlisted value leaves
            // the previous text.
            switch (m_clReceiver_Data.Empfang_Korrekturdaten)
            {
                case eKorrekturdaten.Funkmodem: lbl_Korrekturdaten_Wert.Content = Translate("ID_Funkmodem", "Funkmodem"); break;
                case eKorrekturdaten.NichtAbgerufen: lbl_Korrekturdaten_Wert.Content = Translate("ID_NichtAbgerufen", "NichtAbgerufen"); break;
                case eKorrekturdaten.SIM: lbl_Korrekturdaten_Wert.Content = Translate("ID_SIM", "SIM"); break;
                case eKorrekturdaten.Unknown: lbl_Korrekturdaten_Wert.Content = Translate("ID_Unknown", "Unknown"); break;
                case eKorrekturdaten.Korrekturdatendienst: lbl_Korrekturdaten_Wert.Content = Translate("ID_Verbindung", "Verbindung"); break;
            }

            // With the correction service in use the radio modem row is collapsed, so no channel
            // is shown.
            if (m_bKorrekturdaten)
            {

                Row_Funkmodem.Height = new GridLength(0);
                img_Korrekturdaten.Visibility = Visibility.Visible;
                AuslesenAktiv(false);
                if (DoAktion != null) DoAktion(this, new Aktion(Aktion.eAktion.StopSplashScreen));
            }
            else
            {
                // Without the service the radio modem row gets 140 units and the correction status
                // image is hidden.
                Row_Funkmodem.Height = new GridLength(140);
                img_Korrekturdaten.Visibility = Visibility.Hidden;
                if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste != null)
                {

                    foreach (CL_Receiver_Data.Receiver_Funkmodemkanal Kanalx in m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste)
                    {
                        // Only the first channel that matches the active channel is displayed.
                        if (Kanalx.Kanal == m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal)
                        {
                            lbl_Funkmodem_Kanal.Content = String.Format(cultInfo, "{0} {1}", Translate("ID_Kanal", "Kanal"), Kanalx.Kanal); ;
                            lbl_Funkmodem_RX.Content = String.Format(cultInfo, "Rx: {0:F4}MHz", Kanalx.RX);
                            lbl_Funkmodem_TX.Content = String.Format(cultInfo, "Tx: {0:F4}MHz", Kanalx.TX);
                            
                            // Drops everything up to the first underscore that follows a letter or
                            // digit: "Proto_ABC" is shown as "ABC". A name without such an
                            // underscore is shown in full.
                            Regex rg = new Regex(@"[a-zA-Z0-9]_(?<Text>[^§]+)");
                            Match m = rg.Match(m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll.ToString());
                            if (m.Success) lbl_Funkmodem_Protocol.Content = String.Format(cultInfo, "{0}", m.Result("${Text}"));
                            else lbl_Funkmodem_Protocol.Content = String.Format(cultInfo, "{0}", m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll.ToString());
                            break;
                        }
                    }
                    AuslesenAktiv(false);
                    if (DoAktion != null) DoAktion(this, new Aktion(Aktion.eAktion.StopSplashScreen));
                }

            }

            // The calibration row is collapsed whenever the data reports no bubble level, even if
            // OnEBMChange opened it earlier.
            if (!m_clReceiver_Data.Libelle.HasEBM)
            {
                Row_EBM_Kalib_Date.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Wenn das System beendet oder die AdminWelt geöffnet wird, werden die Korrekturdaten geschlossen.
        /// </summary>
        /// <param name="Verbinden"></param>
        private void Korrekturdaten_SetAndConnection(Boolean Verbinden)
        {
            // Only active when the correction service path is on.
            if (m_bKorrekturdaten)
            {
                if (Verbinden)
                {
                }
                else
                {
                    if (m_bDisconnektKDD)
                    {
                        // GGA forwarding is detached first, so no new sentence can create or
                        // restart the service while it is ending.
                        m_clGNSS.OnChangeGGAForCorrData -= OnChangeGGAForCorrData;
                        if (m_clKorrekturdaten != null)  m_clKorrekturdaten.Beenden_GEO();
                        // Blocks the calling thread for one second. When hiding the page, that is
                        // the UI thread.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }

        private void AuslesenAktiv(Boolean Status)
        {

        }

        /// <summary>
        /// Fills only the fixed caption labels. Value labels get their text from the data handlers.
        /// </summary>
        private void Translate()
        {
            lbl_Daten.Content = Translate("ID_Verbindung", "Verbindung");
            lbl_FW.Content = Translate("ID_Firmware", "Firmware");
            lbl_Korrekturdaten.Content = Translate("ID_EmpfangKorrekturdaten", "Empfang der Korrekturdaten");
            lbl_Lösung.Content = Translate("ID_Lösung", "Lösung");
            lbl_Age.Content = Translate("ID_Korrekturdatenalter", "Korrekturdatenalter (sec)");
            lbl_Satelliten.Content = Translate("ID_Satellitenverfügbarkeit", "Satellitenverfügbarkeit");
            lbl_Genauigkeit.Content = Translate("ID_Genauigkeit", "Aktuelle Genauigkeit (m)");
            lbl_Funkmodem.Content = Translate("Funkmodemfrequent", "Funkmodemfrequenz");

            lbl_EBM_Kalib_Date.Content = Translate("ID_SystemCheck_EBM_Date", "ID_SystemCheck_EBM_Date");
        }

        /// <summary>
        /// Looks up Key in the shared settings; Value is the fallback text passed along with it.
        /// </summary>
        public static String Translate(string Key, string Value)
        {
            return m_cl_aldenorLanguageSettings.Translate(Key, Value);
        }

        /// <summary>
        /// Static, so a new language applies to every instance. The Skyplot only takes it when the
        /// plot is created.
        /// </summary>
        internal static void SetLanguage(eAldenorLanguage eLanguage)
        {
            m_cl_aldenorLanguageSettings = Util.Translation.Instance.Init("Receiver_UserControls", Properties.Resources.aldenorOBMENO_Resources_Receiver_UserControls, eLanguage);
            m_eAldenorLanguage = eLanguage;
        }

        



        #endregion // private method
        #region Event

        /// <summary>
        /// Reuses an already open monitor window instead of opening a second one.
        /// </summary>
        private void BTN_Monitor_Click(object sender, RoutedEventArgs e)
        {
            if(m_clDataMonitor == null)
            {
                m_clDataMonitor = new DataMonitor(m_clConnection, true);
                m_clDataMonitor.Closed += M_clDataMonitor_Closed;
            }

            m_clDataMonitor.Show();

        }

        private void M_clDataMonitor_Closed(object sender, EventArgs e)
        {
            // Detaches and clears the field so the closed window can be released and the next
            // click creates a new one.
            m_clDataMonitor.Closed -= M_clDataMonitor_Closed;
            m_clDataMonitor = null;
        }

        #endregion // event
    }
}
