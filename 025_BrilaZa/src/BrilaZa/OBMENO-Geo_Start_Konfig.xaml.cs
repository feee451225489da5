/*
 * Hosts a start/configuration screen: four buttons select a version page, a system check, receiver
 * settings or the user configuration, and the chosen page is shown in frame_Auswahl. When the
 * control becomes visible it picks simulation or rover mode, opening the receiver connection for
 * rover mode and subscribing to receiver data and connection errors. When it is hidden it
 * unsubscribes and closes the connection again. A click first asks the current child page whether
 * it may be left; if not, the target is parked in m_eNavigate and carried out later, when the page
 * raises DoAktion with CanNavigate. The page objects are held in static fields, so every instance
 * of this control shares them.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using obmeno.WPF.OBMENO_Button;

using obmeno.Geo.Machines;
using obmeno.Receiver.UserControls;

using obmeno.Util;
using System.Threading;
using obmeno.Receiver.GNSS.GNSS_EventArgs;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using BrilaZa.Configuration;
using obmeno.ConnectionVS;
using obmeno.Receiver.Konfig;
using Konfig_Receiver_EventArgs = obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using VectorDraw.Geometry;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für OBMENO-Geo-Start-Konfig.xaml
    /// </summary>
    public partial class BrilaZa_Start_Konfig : UserControl
    {
        internal bool m_bVerbindung = false;
        internal bool m_bIsKorrekturdatendienst = false;
        /// <summary>
        /// Re-entrancy guard for Connection_OnException, so a second error arriving while the user
        /// is still answering the first dialog is dropped.
        /// </summary>
        internal bool m_bExeptionIsAlreadyOpen = false;
        /// <summary>
        /// Static page instances shared by all instances of this control; Navigate creates the
        /// chosen one and nulls the others.
        /// </summary>
        internal static Configuration.BrilaZa_Config_Version m_clVersion = null;
        internal static SystemCheck m_clSystemCheck = null;
        internal static Konfig m_clEmpfänger = null;
        internal static Configuration.BrilaZa_Config_Benutzer m_clBenutzer = null;

        internal BrilaZa_Tools m_Tools = new BrilaZa_Tools();

        /// <summary>
        /// Owning page; the connection manager is reached one level further up, through
        /// m_clParentPage.m_clParentPage.
        /// </summary>
        internal BrilaZa_Main m_clParentPage = null;

        /// <summary>
        /// Becomes Rover only after a successful connection or a confirmed reconnect; it decides
        /// whether receiver data is saved on navigation and whether hiding or Back closes the
        /// connection.
        /// </summary>
        private BrilaZa.BrilaZa_Arbeiten.eWorkingMode m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Simulation;

        public static EventHandler start_konfig_btn_zurück;
        public static EventHandler start_konfig_btn_ok;

        /// <summary>
        /// Navigation targets; None means no navigation is pending.
        /// </summary>
        private
            enum eNavigate
        {
            None = 0,
            SystenCheck = 1,
            Konfig = 2,
            Version = 3,
            Back = 4,
            UserConfig = 5,
        };
        /// <summary>
        /// Target the user asked for while the current page refused to be left; it is replayed on
        /// CanNavigate and reset to None at the end of every Navigate.
        /// </summary>
        private eNavigate m_eNavigate = eNavigate.None;

        /// <summary>
        /// Translate runs after InitializeComponent because it reads each button's current Content
        /// as its fallback text.
        /// </summary>
        public BrilaZa_Start_Konfig(BrilaZa_Main _clParentPage)
        {
            this.InitializeComponent();
            m_clParentPage = _clParentPage;
            Translate();
        }

        /// <summary>
        /// Outside the simulator, an already closed receiver connection is reported through the
        /// same handler as a runtime connection error, so the user gets the reconnect dialog.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
            {
                if (!m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.IsOpen)
                    Connection_OnException(this, new ConnectionEventArgs(eConnectionError.VerbindungsFehler));
            }
        }
        /// <summary>
        /// Visible: the simulator gets the version page with the receiver buttons disabled;
        /// otherwise the system check page is shown before the connection is attempted, so it is
        /// created while m_eWorkingMode still holds its previous value. Hidden: handlers are
        /// removed, and the connection is closed only in rover mode.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
                {
                    m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Simulation;
                    Navigate(eNavigate.Version);
                    btn_Konfig.IsEnabled = false;
                    btn_SystemCheck.IsEnabled = false;
                }
                else
                {
                    Navigate(eNavigate.SystenCheck);
                    btn_SystemCheck.IsEnabled = true;
                    if (Verbindung_aufbauen())
                    {
                        m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Rover;

                        // Subscribed on every successful show and removed on every hide, so
                        // repeated show/hide cycles do not stack handlers.
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver.OnReceiverDatenChange += Event_Receiver_OnReceiverDatenChange;

                        btn_Konfig.IsEnabled = !CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService;
                    }
                    else
                    {
                        m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Simulation;
                        btn_Konfig.IsEnabled = false;
                    }
                }
                // Ends the splash on both branches once the first page has been chosen.
                BrilaZa_Tools.StopSplash();
            }
            else
            {
                m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver.OnReceiverDatenChange -= Event_Receiver_OnReceiverDatenChange;
                if(m_eWorkingMode == BrilaZa_Arbeiten.eWorkingMode.Rover)
                    Verbindung_close();
            }
        }

        private void Event_Receiver_OnReceiverDatenChange(object sender, Konfig_Receiver_EventArgs.Receiver_Daten e)
        {
            // Only receivers with an electronic level unlock the receiver settings. With a correction
            // data service the button starts disabled and is enabled only by this event.
            if (e.Response.Libelle.HasEBM)
            {
                // Receiver events can arrive off the UI thread, so the button change is marshalled
                // onto the control's dispatcher.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
                {
                    btn_Konfig.IsEnabled = true;
                });
            }
        }
        /// <summary>
        /// Opens the connection manager and, only on success, attaches Connection_OnException to
        /// the receiver connection; it returns whether the open succeeded. Each successful call
        /// adds one handler, and Verbindung_close removes one.
        /// </summary>
        private bool Verbindung_aufbauen()
        {
            if (m_clParentPage.m_clParentPage.m_clConnectionManagment.Open() == true)
            {
                m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnException +=
                    new EventHandler<ConnectionEventArgs>(Connection_OnException);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// A new delegate for the same target and method compares equal, so this removes the
        /// handler that Verbindung_aufbauen added. The close honours the user's KeepConnectionOpen
        /// setting.
        /// </summary>
        private void Verbindung_close()
        {
            m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnException -=
                new EventHandler<ConnectionEventArgs>(Connection_OnException);

            m_clParentPage.m_clParentPage.m_clConnectionManagment.Close(CL_OBMENO_Pilot_Global.m_clUserConfig.KeepConnectionOpen);
        }

        private void GNSS_OnException(object sender, GNSS_Ex e)
        {
            switch (e.Message)
            {
                case obmeno.Receiver.GNSS.eGNSS_EX.Datenformatfehler:
                    break;
                case obmeno.Receiver.GNSS.eGNSS_EX.ComPort:
                    break;
                case obmeno.Receiver.GNSS.eGNSS_EX.TCP:
                    break;
                case obmeno.Receiver.GNSS.eGNSS_EX.Empfangen:
                    break;
            }
        }
        /// <summary>
        /// Both handled errors ask the user through Verbindung_unterbrochen. Yes keeps rover mode
        /// and reconnects by closing and reopening; no switches to simulation and closes. Any other
        /// error value does nothing except set and clear the guard.
        /// </summary>
        private void Connection_OnException(object sender, ConnectionEventArgs e)
        {
            if (!m_bExeptionIsAlreadyOpen)
            {
                m_bExeptionIsAlreadyOpen = true;

                switch (e.Message)
                {
                    case eConnectionError.DatenLesen:
                        // Missing position data: reconnects at once, with no pause between close
                        // and open.
                        if (BrilaZa_Tools.Verbindung_unterbrochen(
                            aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                            App.Translate(
                                "OBMENO-Geo_Tools_MSG_NoPositionData",
                                "Fehler")
                                )
                            )
                            == true)
                        {
                            m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Rover;

                            Verbindung_close();
                            Verbindung_aufbauen();
                        }
                        else
                        {
                            m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Simulation;
                            Verbindung_close();
                        }
                        break;

                    // Connection failure: same choice as above, but with a one second pause before
                    // reopening.
                    case eConnectionError.VerbindungsFehler:
                        if (BrilaZa_Tools.Verbindung_unterbrochen(
                            aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                            App.Translate(
                                "OBMENO-Geo-Tools_MSG_ConnectionProblem",
                                "Fehler")
                                )
                            )
                            == true)
                        {
                            m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Rover;

                            Verbindung_close();
                            // Blocks the calling thread for 1000 ms between closing and reopening
                            // the connection.
                            Thread.Sleep(1000);
                            Verbindung_aufbauen();
                        }
                        else
                        {
                            m_eWorkingMode = BrilaZa_Arbeiten.eWorkingMode.Simulation;
                            Verbindung_close();
                        }
                        break;

                }
                m_bExeptionIsAlreadyOpen = false;
            }
        }

        /// <summary>
        /// Back follows the same rule as the page buttons: leave now if allowed, otherwise remember
        /// the wish until the page signals CanNavigate.
        /// </summary>
        private void btn_zurueck_click(object sender, RoutedEventArgs e)
        {
            if (CheckCanNavigate())
                Navigate(eNavigate.Back);
            else
                m_eNavigate = eNavigate.Back;
        }
        private void btn_Version_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the tab that is already active does nothing.
            if (btn_Version.GetIsActive())
                return;

            if (CheckCanNavigate())
                Navigate(eNavigate.Version);
            else
                m_eNavigate = eNavigate.Version;
        }
        private void btn_SystemCheck_Click(object sender, RoutedEventArgs e)
        {
            if (btn_SystemCheck.GetIsActive())
                return;

            if (CheckCanNavigate())
                Navigate(eNavigate.SystenCheck);
            else
                m_eNavigate = eNavigate.SystenCheck;
        }

        /// <summary>
        /// Starts the splash before anything else and creates the shared user configuration page
        /// only once, then reuses it. Each early exit stops the splash itself; on the navigate path
        /// Navigate stops it.
        /// </summary>
        private void btn_Benutzer_Click(object sender, RoutedEventArgs e)
        {
            BrilaZa_Tools.StartSplash();

            if (m_clBenutzer == null)
                m_clBenutzer = new BrilaZa_Config_Benutzer();

            if (btn_Benutzer.GetIsActive())
            {
                BrilaZa_Tools.StopSplash();
                return;
            }

            if (CheckCanNavigate())
                Navigate(eNavigate.UserConfig);
            else
            {
                m_eNavigate = eNavigate.UserConfig;
                BrilaZa_Tools.StopSplash();
            }
        }
        private void btn_Konfig_Click(object sender, RoutedEventArgs e)
        {
            if (btn_Konfig.GetIsActive())
                return;

            if (CheckCanNavigate())
                Navigate(eNavigate.Konfig);
            else
                m_eNavigate = eNavigate.Konfig;
        }

        /// <summary>
        /// Must run before the selection flags change, because SetReceiverData reads the currently
        /// selected button to learn which page is being left. Example: going from system check to
        /// receiver settings, btn_SystemCheck is still selected, so the system check data is copied
        /// first, and only then is btn_Konfig selected.
        /// </summary>
        private void SetButtonStateAndSaveReceiverData(eNavigate _eNavigate)
        {
            // Evtl. Receiverdaten holen
            if(m_eWorkingMode == BrilaZa_Arbeiten.eWorkingMode.Rover)
                SetReceiverData();

            // Button-States setzen
            if (_eNavigate != eNavigate.None)
            {
                btn_Version.SetIsSelected(false);
                btn_SystemCheck.SetIsSelected(false);
                btn_Konfig.SetIsSelected(false);
                btn_Benutzer.SetIsSelected(false);
                switch (_eNavigate)
                {
                    case eNavigate.Konfig:
                        btn_Konfig.SetIsSelected(true);
                        break;

                    case eNavigate.SystenCheck:
                        btn_SystemCheck.SetIsSelected(true);
                        break;

                    case eNavigate.Version:
                        btn_Version.SetIsSelected(true);
                        break;

                    case eNavigate.UserConfig:
                        btn_Benutzer.SetIsSelected(true);
                        break;

                }
            }
        }

        private void SetReceiverData()
        {
            // The version and user pages hold no receiver data, so their branches are empty.
            if (btn_Version.GetIsSelected())
            {
            }
            else if (btn_SystemCheck.GetIsSelected())
            {
                if (m_clSystemCheck != null)
                {
                    // The system check is told it is closing before its receiver data is taken
                    // over into the connection manager.
                    m_clSystemCheck.WantToClose();

                    m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData = m_clSystemCheck.GetReceiverData;
                }
            }
            else if (btn_Konfig.GetIsSelected())
            {
                if (m_clEmpfänger != null)
                {
                    m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData = m_clEmpfänger.GetReceiverData;
                }
            }
            else if (btn_Benutzer.GetIsSelected())
            {
            }
        }

        /// <summary>
        /// The receiver settings page is consulted first. Navigate nulls whichever of the two pages
        /// is not being shown, so after any navigation at most one of them is non-null. With
        /// neither present, leaving is always allowed.
        /// </summary>
        private bool CheckCanNavigate()
        {
            if (m_clEmpfänger != null)
                return m_clEmpfänger.CanNavigate;
            else if (m_clSystemCheck != null)
                return m_clSystemCheck.CanNavigate;

            return true;
        }

        /// <summary>
        /// Order: save the data of the outgoing page and mark the buttons, seed the UHF settings,
        /// build and show the target page, then detach the pages not shown. A None target returns
        /// before the splash starts, so a CanNavigate with nothing pending has no effect.
        /// </summary>
        private void Navigate(eNavigate _eNavigate)
        {
            if (_eNavigate == eNavigate.None)
                return;

            BrilaZa_Tools.StartSplash();

            SetButtonStateAndSaveReceiverData(_eNavigate);

            // Copies the stored UHF channel and protocol from the rover configuration into the
            // data to be set, so each newly built page starts from the saved values.
            m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData.ToSet_Data.UHF_Channel = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Channel;
            m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData.ToSet_Data.UHF_Protokol = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Protocol;

            switch (_eNavigate)
            {
                case eNavigate.Konfig:
                    // A fresh receiver settings page is built on every visit, with the shared
                    // connection, receiver and receiver data, and DoAktion is wired to this
                    // control.
                    m_clEmpfänger = new Konfig(
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver,
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver, 
                       m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData, 
                        ePositionMode.Roving_UHF_Empfangen,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService,
                        App.m_eAldenorLanguage);

                    m_clEmpfänger.DoAktion += new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    frame_Auswahl.Navigate(m_clEmpfänger);

                    // The splash is stopped here and again at the end of Navigate.
                    BrilaZa_Tools.StopSplash();
                    break;

                case eNavigate.SystenCheck:
                    // The system check gets the same shared connection objects plus the correction
                    // data downloader from the connection manager.
                    m_clSystemCheck = new SystemCheck(
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver,
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver, 
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService,
                        App.m_eAldenorLanguage,
                        ePositionMode.Roving_UHF_Empfangen,
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clKDD,
                        0.030
                    );

                    m_clSystemCheck.DoAktion += new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    frame_Auswahl.Navigate(m_clSystemCheck);
                    break;

                case eNavigate.Version:
                    m_clVersion = new BrilaZa_Config_Version();

                    frame_Auswahl.Navigate(m_clVersion);
                    break;

                // Returns the parent to its start screen; the connection is closed only when rover
                // mode was active.
                case eNavigate.Back:
                    m_clParentPage.Navigate_Start();

                    if (m_eWorkingMode == BrilaZa_Arbeiten.eWorkingMode.Rover)
                        m_clParentPage.m_clParentPage.m_clConnectionManagment.Close(CL_OBMENO_Pilot_Global.m_clUserConfig.KeepConnectionOpen);

                    break;

                case eNavigate.UserConfig:
                    frame_Auswahl.Navigate(m_clBenutzer);
                    break;
            }
            // Detaches DoAktion from the pages that are no longer shown and nulls their static
            // references, so CheckCanNavigate consults only the page now in the frame.
            switch (_eNavigate)
            {
                case eNavigate.Konfig:
                    if(m_clSystemCheck != null)
                        m_clSystemCheck.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clSystemCheck = null;
                    m_clVersion = null;
                    break;

                case eNavigate.SystenCheck:
                    if (m_clEmpfänger!= null)
                        m_clEmpfänger.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clEmpfänger = null;
                    m_clVersion = null;
                    break;

                case eNavigate.Version:
                    if (m_clEmpfänger != null)
                        m_clEmpfänger.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clEmpfänger = null;
                    if (m_clSystemCheck != null)
                        m_clSystemCheck.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);
                    m_clSystemCheck = null;
                    break;

                case eNavigate.Back:
                    if (m_clEmpfänger != null)
                        m_clEmpfänger.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clEmpfänger = null;
                    if (m_clSystemCheck != null)
                        m_clSystemCheck.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clSystemCheck = null;

                    m_clVersion = null;
                    break;

                case eNavigate.UserConfig:
                    if (m_clEmpfänger != null)
                        m_clEmpfänger.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clEmpfänger = null;
                    if (m_clSystemCheck != null)
                        m_clSystemCheck.DoAktion -= new EventHandler<Aktion>(M_clEmpfänger_DoAktion);

                    m_clSystemCheck = null;
                    break;
            }
            // Clears any parked target now that a navigation has been carried out.
            m_eNavigate = eNavigate.None;
            BrilaZa_Tools.StopSplash();
        }

        /// <summary>
        /// Requests raised by the child pages: splash control, carrying out a parked navigation,
        /// and saving UHF settings. The correction data timeout and start requests are received but
        /// ignored here.
        /// </summary>
        void M_clEmpfänger_DoAktion(object sender, Aktion e)
        {
            switch (e.DoAktion)
            {
                case Aktion.eAktion.StartSplashScreen:
                    BrilaZa_Tools.StartSplash();
                    break;
                case Aktion.eAktion.StopSplashScreen:
                    BrilaZa_Tools.StopSplash();
                    break;
                case Aktion.eAktion.CanNavigate:
                    // Runs the target stored while the page was refusing; with nothing stored it
                    // is None and Navigate returns at once.
                    Navigate(m_eNavigate);
                    break;
                case Aktion.eAktion.KorrekturdatenTimeOut:
                    break;
                case Aktion.eAktion.KorrekturdatenStarten:
                    break;
                case Aktion.eAktion.None:
                    break;
                // Copies the channel and protocol chosen on the receiver settings page into the
                // rover configuration. It saves the user configuration and also writes the rover
                // section on its own to Rover.xml in the rover's folder.
                case Aktion.eAktion.SaveUHF:
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Channel = m_clEmpfänger.UHF_Channel;
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Protocol = m_clEmpfänger.UHF_Protocol;

                    CL_OBMENO_Pilot_Global.m_clUserConfig.Save();

                    Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(
                        System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Path, "Rover.xml"),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover);

                    break;
                default:
                    break;
            }


        }

        #region Translate

        /// <summary>
        /// Adapts Translate to the EventHandler signature so it can be attached to an event.
        /// </summary>
        private void EventTranslate(object sender, EventArgs e)
        {
            Translate();
        }
        /// <summary>
        /// Each caption is looked up by its key, with the current content as the fallback text.
        /// </summary>
        private void Translate()
        {
            btn_SystemCheck.Content = App.Translate("FRM_Konfig_BUT_Fehlersuche", btn_SystemCheck.Content.ToString());
            btn_Konfig.Content = App.Translate("FRM_Konfig_BUT_Empfaengereinstellungen", btn_Konfig.Content.ToString());
            btn_Benutzer.Content = App.Translate("FRM_Konfig_BUT_Benutzerkonfiguration", btn_Benutzer.Content.ToString());
            btn_Version.Content = App.Translate("FRM_Konfig_BUT_Version", btn_Version.Content.ToString());
        }

        #endregion
    }
}
