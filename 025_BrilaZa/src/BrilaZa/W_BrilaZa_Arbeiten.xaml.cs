/*
 * Drives a map page's live display from GNSS receiver, battery, tilt-sensor, connection and
 * excavator-simulator events, and sets up the VectorDraw document it draws on. Most handlers
 * arrive off the UI thread and marshal onto it through the Dispatcher before they touch controls
 * or the viewmodel. The handlers share state: receiver data on the parent page, the last
 * GGA/GST/GMP/HDT records, the rover-tilt button and the exception-dialog flag. Several of them
 * end in Set_Point_Ist, and which feed calls it depends on the location type and the tilt-button
 * state. vd_Konfig must run before StartUp_OnLoad, because StartUp_OnLoad uses the frame and
 * document that vd_Konfig creates.
 */
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.VDRAW;
using obmeno;
using obmeno.Excavator;
using obmeno.Geo.Source;
using obmeno.Geo.Source.Simulator;
using obmeno.Geo.VectorDraw;
using obmeno.PaL.VDTools;
using obmeno.Receiver.Konfig;
using Konfig_Receiver_EventArgs = obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using obmeno.Receiver.GNSS.RegEx;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using obmeno.Receiver.GNSS;
using e_POSITION_TYPE = obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE;
using obmeno.Receiver.UserControls;
using obmeno.SelectedObjects.View;
using obmeno.LizenzServer.Model;
using MinoTra;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;
using Cursors = System.Windows.Input.Cursors;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for W_BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
#region EBM
        private void Event_OnEBMChange(object sender, Konfig_Receiver_EventArgs.EBM_Daten e)
        {
            // Invoke is synchronous, so the receiver's event thread waits until the UI thread has
            // applied the new level data.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                // The first event only creates the level control and does not position it.
                // Positioning starts with the second event. If no branch matches, m_clBubble stays
                // null, the child is set to null, and creation is tried again on the next event.
                if (m_clBubble == null)
                {
                    // The three receiver types listed here get the level control with the extra
                    // background argument. Any other receiver gets the plain control, and only
                    // when its level reports HasEBM.
                    if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.S2 ||
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.R2Plus ||
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.M2Plus)
                        m_clBubble = new WPF_Dosenlibelle(90, 300, obmeno.eBackground.Ixdalin);
                    else if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.HasEBM)
                        m_clBubble = new WPF_Dosenlibelle(90, 300);
                    Frame_Bubble.Child = m_clBubble;
                }
                else
                {
                    m_clBubble.SetBubble(e.Response.X, e.Response.Y);
                    // Both dimensions come from GetSize, so the frame stays square and follows the
                    // control's current size.
                    Frame_Bubble.Height = m_clBubble.GetSize();
                    Frame_Bubble.Width = m_clBubble.GetSize();
                }
                // The level data is stored on the shared receiver data, where SetDeviceInfo_Rover
                // later reads X and Y for the tilt text.
                this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle = e.Response;
                viewmodel.Update_EBM(e.Response.X, e.Response.Y);
                // The warning is set when either axis exceeds 60 in magnitude. For example, X =
                // -70 gives |X| = 70 > 60 and sets the warning, while X = 40, Y = 55 clears it.
                if (Math.Abs(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.X) > 60 || Math.Abs(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.Y) > 60)
                    SetWarningLaserX();
                else
                    ClearWarningLaserX();
            }));
        }
#endregion
#region Akku
        private void Event_OnAkkuChange(object sender, Konfig_Receiver_EventArgs.Akku_Daten e)
        {
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                //Akku
                if (e.Response.AkkuInVerwendung == -1)
                {
                    viewmodel.Border_Akku1_Visibility = System.Windows.Visibility.Collapsed;
                    viewmodel.Border_Akku2_Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    viewmodel.Border_Akku1_Visibility = System.Windows.Visibility.Visible;
                    viewmodel.Border_Akku2_Visibility = System.Windows.Visibility.Visible;
                }

                // This runs after the visibility block above, so on R2Plus the second battery is
                // always collapsed, whatever battery is in use.
                if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.R2Plus)
                {
                    viewmodel.Border_Akku2_Visibility = System.Windows.Visibility.Collapsed;
                }

                // The battery in use gets a black border and the other one dark gray. Values other
                // than 1 or 2 leave both borders as they were.
                switch (e.Response.AkkuInVerwendung)
                {
                    case 1:
                        Battery_Right.BorderBrush = Brushes.DarkGray;
                        Battery_Left.BorderBrush = Brushes.Black;
                        break;
                    case 2:
                        Battery_Left.BorderBrush = Brushes.DarkGray;
                        Battery_Right.BorderBrush = Brushes.Black;
                        break;
                }
                // Levels are written for both batteries even while their borders are collapsed.
                Battery_Left.BatteryLevel = e.Response.Akku_1;
                Battery_Right.BatteryLevel = e.Response.Akku_2;
            }));
        }
#endregion
#region Receiver
        private void Event_OnDataChange(object sender, Konfig_Receiver_EventArgs.Receiver_Daten e)
        {
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                // The whole receiver data object is replaced. Fields stored on it earlier, such as
                // the Libelle set by the EBM handler, are replaced by what this response carries.
                this.m_clParentPage.m_clConnectionManagment.m_clReceiverData = e.Response;
                viewmodel.ReceiverType = this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp;
                // Rover TILT aktivieren
                if ((this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == eReceiverType.S2 &&
                    !string.IsNullOrEmpty(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver) &&
                            LizenzServer_Model.Instance.Check_Lizenz_Rover_S1(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver,
                            eProgram.OBMENO_Rover_Tilt, new Version(1, 0, 0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage)) |
                           (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == eReceiverType.M2Plus &&
                            !string.IsNullOrEmpty(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver) &&
                            LizenzServer_Model.Instance.Check_Lizenz_Rover_S2(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver,
                            eProgram.OBMENO_Rover_Tilt, new Version(1, 0, 0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, eParentAssembly.WindowsForms)) |
                            (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == eReceiverType.R2Plus &&
                            !string.IsNullOrEmpty(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver) &&
                            LizenzServer_Model.Instance.Check_Lizenz_Rover_S2(this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.SN_Receiver,
                            eProgram.OBMENO_Rover_Tilt, new Version(1, 0, 0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, eParentAssembly.WindowsForms))
                    )
                {
                    // Both the field and the empty panel are required, so the tilt button is built
                    // and wired only once per page.
                    if (m_ucRoverTilt_Button == null && btn_RoverTilt.Children.Count == 0)
                    {
                        m_ucRoverTilt_Button = new obmeno.Receiver.UserControls.ucRoverTilt_Button(CL_OBMENO_Pilot_Global.m_csApplicationName, CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage);
                        btn_RoverTilt.Children.Add(m_ucRoverTilt_Button);
                        m_ucRoverTilt_Button.Click += btn_RoverTilt_Click;

                        // The state-change handler, which shows or hides the LaserX view, is
                        // attached only when a LaserX name is configured.
                        if (!(String.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.Name)))
                            m_ucRoverTilt_Button.RoverTiltButton.OnStateChanged += Event_RoverTiltButton_OnStateChanged;
                    }
                }
                else
                {
                    // Without a license the existing button is only hidden. It stays in the panel
                    // with its handlers attached.
                    if (m_ucRoverTilt_Button != null)
                        m_ucRoverTilt_Button.Visibility = System.Windows.Visibility.Hidden;
                }

                UpdateRoverStatus();
            }));
        }
#endregion
#region GNSS
        private void Event_GNSS_OnChangeGGA(object sender, GGA_Data e) //alle 200ms
        {
            // The GGA record is stored on the event thread before any dispatch. The GST and
            // INSNAVI handlers read it later.
            m_clLastGGA = e.Response;

            // While tilt mode is On, GGA does not move the current point. GNPOS or INSNAVI drive
            // it instead through their slope data.
            if (m_ucRoverTilt_Button != null && m_ucRoverTilt_Button.RoverTiltButton.State == obmeno.Receiver.UserControls.clRoverTilt_Button.eState.On) { }
            else
            {
                // For the transGK location type the point is updated by the GMP handler, so GGA
                // skips it here.
                if (m_clTranformation.GetLocType() != eLocType.transGK)
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
                    {
                        Set_Point_Ist();
                    }));
            }

            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                viewmodel.Satelliten = e.Response.SatelliteCount;

                viewmodel.Update_GNSSPositionTypeAndCorrectionAge(e.Response.PositionType, e.Response.correctionAge);

                // wenn mobfunk verbindung aufgebaut ist, farbe des Icons anzeigen
                if (this.m_clParentPage.m_clConnectionManagment.m_clKDD != null && CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService)
                {
                    Border_SignalInternet.Visibility = System.Windows.Visibility.Visible;
                    // Status 0, 1 and 2 map to red, orange and green. Any other value keeps the
                    // previous background.
                    switch (this.m_clParentPage.m_clConnectionManagment.m_clKDD.Status)
                    {
                        case 0:
                            Border_SignalInternet.Background = Brushes.Red;
                            break;
                        case 1:
                            Border_SignalInternet.Background = Brushes.Orange;
                            break;
                        case 2:
                            Border_SignalInternet.Background = Brushes.Green;
                            break;
                    }
                }
                // ansonsten verstecken
                else
                {
                    Border_SignalInternet.Visibility = System.Windows.Visibility.Hidden;
                }
            }));
        }

        /// <summary>
        /// The precision values are pushed to the viewmodel on the event thread. Only the warning
        /// decision is queued to the UI thread.
        /// </summary>
        private void Event_GNSS_OnChangeGST(object sender, GST_Data e) //alle ??sec
        {
            // Daten eintragen
            viewmodel.Update_GNSSPrecision(e.Response.sdev_horizontal, e.Response.sdev_vertical);

            // schauen ob Genauigkeit überschritten
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                // The warning clears only if both deviations lie in (0, Precision] and the last
                // GGA is an RTK fix. For example, with Precision 0.03, h = 0.02 and v = 0.04 the
                // warning is set, and h = 0 also sets it because zero counts as no value.
                if ((e.Response.sdev_horizontal <= CL_OBMENO_Pilot_Global.m_clUserConfig.Precision) &&
                    (e.Response.sdev_vertical <= CL_OBMENO_Pilot_Global.m_clUserConfig.Precision) &&
                    (e.Response.sdev_horizontal != 0) &&
                    (e.Response.sdev_vertical != 0) &&
                    m_clLastGGA.PositionType == e_POSITION_TYPE.RTK_fix)
                {
                    ClearWarning();
                }
                else
                {
                    SetWarning();
                }
            }));

            // m_clLastGST is assigned after the check is queued. The queued lambda uses e
            // directly, so it does not depend on this field.
            m_clLastGST = e.Response;
        }

        private void Event_GNSS_OnChangeGMP(object sender, GMP_Data e)
        {
            //alle 200ms
            if (m_clTranformation.GetLocType() == eLocType.transGK)
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_clLastGMP = e.Response;
                    Set_Point_Ist();
                }));
        }

        private void Event_GNSS_OnChangeHDT(object sender, HDT_Data e)
        {
            // Only the heading record is stored. Nothing is redrawn here and no dispatch happens.
            m_clLastHDT = e.Response;
        }

        private void Event_GNSS_OnChangeGNPOS(object sender, GNPOS_Data e)
        {
            //alle 200ms
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                // GNPOS feeds tilt data only for M2Plus and S2. R2Plus gets its tilt data from the
                // INSNAVI handler instead.
                if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.M2Plus ||
                    this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.S2)
                {
                    // While m_bBacktoStart is set, the tilt feeds are ignored and neither the
                    // button nor the point is updated.
                    if (!m_bBacktoStart)
                    {
                        if (m_ucRoverTilt_Button != null && btn_RoverTilt.Children.Count != 0)
                        {
                            // The init display and the button get the same three values: the
                            // receiver solution, the level's init status and its data status, the
                            // last two cast to int.
                            m_ucRoverTilt_Button.RoverTiltInit.RoverTiltInit.Update_Init(e.Response.GNNSolution, (/*other*/int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.InitStatus, (/*laserX*/int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.DataStatus);
                            m_ucRoverTilt_Button.RoverTiltButton.Update_Button(e.Response.GNNSolution, (/*other*/int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.InitStatus, (/*laserX*/int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.DataStatus);

                            // The slope data is converted before Set_Point_Ist runs, so the point
                            // is placed with this response's tilt.
                            m_clLastSlope_Data = GNPOS_Data_to_Slope_Data(e.Response);

                            Set_Point_Ist();
                        }
                    }
                }
            }));
        }

        private void Event_GNSS_OnChangeINSNAVI(object sender, INSNAVI_Data e) //alle 200ms
        {
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                // wenn R2+
                if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp == obmeno.Receiver.Konfig.eReceiverType.R2Plus)
                {
                    if (!m_bBacktoStart)
                    {
                        if (m_ucRoverTilt_Button != null && btn_RoverTilt.Children.Count != 0)
                        {
                            /// es kommen keine Fehlerwerte von INSNAVI,
                            /// da die Fehlerwert über $BESTNAV kommt, diese aber nicht aktualisiert werden wird auf GGA-Status zurück gegriffen!
                            m_ucRoverTilt_Button.RoverTiltInit.RoverTiltInit.Update_Init((int)this.m_clLastGGA.PositionType,
                                                                                        /*other*/(int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.InitStatus,
                                                                                        /*laserX*/(int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.DataStatus);

                            m_ucRoverTilt_Button.RoverTiltButton.Update_Button((int)this.m_clLastGGA.PositionType,
                                                                                        /*other*/(int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.InitStatus,
                                                                                        /*laserX*/(int)this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.DataStatus);

                            m_clLastSlope_Data = INSNAVI_Data_to_Slope_Data(e.Response);

                            Set_Point_Ist();
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Exepctionstuff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_GNSS_OnException(object sender, GNSS_Ex e)
        {
            // While m_bNoLocAktiv is set, the exception is dropped before the handler
            // unsubscribes, so it keeps receiving later exceptions.
            if (m_bNoLocAktiv)
                return;
            // wenn von seriel readout, dann sofort wieder verbingung aufbauen
            // soll nur dies nach Readout und nicht beim Readout die Verbindung überprüft werden
            if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Hersteller == obmeno.Receiver.Konfig.eReceiverHersteller.Ixdalin)
                if (this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.ReadoutInProzess)
                    return;


            // The handler detaches itself before showing any dialog, so further GNSS exceptions
            // are not delivered here until something subscribes it again.
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnException -= Event_GNSS_OnException;
            
            // This flag is shared with the connection exception handler, so at most one of the two
            // opens a disconnect dialog at a time.
            if (!m_bExeptionIsAlreadyOpen)
            {
                m_bExeptionIsAlreadyOpen = true;

                switch (e.Message)
                {
                    // All five missing-data cases show the same message, with the exception name
                    // appended. Other exception values only unsubscribe and reset the flag.
                    case eGNSS_EX.error:
                    case eGNSS_EX.no_GGA:
                    case eGNSS_EX.no_GNPOS:
                    case eGNSS_EX.no_INSNAVI:
                    case eGNSS_EX.no_GST:
                        // A true result from the dialog closes the connection and rebuilds it, and
                        // false only closes it. Closing first keeps the rebuild from running on an
                        // open connection.
                        if (BrilaZa_Tools.Verbindung_unterbrochen(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo_Tools_MSG_NoPositionData", "Fehler") + e.Message.ToString())))
                        {
                            Verbindung_Close();
                            Verbindung_aufbauen();
                        }
                        else
                        {
                            Verbindung_Close();
                        }
                        break;

                }
                m_bExeptionIsAlreadyOpen = false;
            }
        }

        /// <summary>
        /// Status changes of the connection are received but have no effect on the page.
        /// </summary>
        private void Event_Connection_OnStatusChange(object sender, obmeno.ConnectionVS.StatusEventArgs e)
        {

        }

        /// <summary>
        /// Unlike the GNSS handler, this one stays subscribed after an error and has no early
        /// returns.
        /// </summary>
        private void Event_Connection_OnException(object sender, obmeno.ConnectionVS.ConnectionEventArgs e)
        {
            if (!m_bExeptionIsAlreadyOpen)
            {
                m_bExeptionIsAlreadyOpen = true;

                switch (e.Message)
                {
                    // A data exception reuses the no-position-data message without an error name.
                    // A connect exception shows the connection-problem message, and other error
                    // kinds do nothing.
                    case obmeno.ConnectionVS.eConnectionError.DataException:
                        if (BrilaZa_Tools.Verbindung_unterbrochen(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo_Tools_MSG_NoPositionData", "Fehler"))))
                        {
                            Verbindung_Close();
                            Verbindung_aufbauen();
                        }
                        else
                        {
                            Verbindung_Close();
                        }
                        break;
                    case obmeno.ConnectionVS.eConnectionError.ConnectException:
                        if (BrilaZa_Tools.Verbindung_unterbrochen(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo-Tools_MSG_ConnectionProblem", "Fehler"))))
                        {
                            Verbindung_Close();
                            Verbindung_aufbauen();
                        }
                        else
                        {
                            Verbindung_Close();
                        }
                        break;
                }
                m_bExeptionIsAlreadyOpen = false;
            }
        }
#endregion
#region RoverTilt
        // Vindicates X-View
        private void Event_LaserxInRangeChange(object sender, bool e)
        {
            // The in-range flag is passed straight to the viewmodel, and that binding drives the X
            // view.
            viewmodel.LaserxInRange = e;
        }

        private void Event_RoverTiltButton_OnStateChanged(object sender, obmeno.Receiver.UserControls.clRoverTilt_Button.eState _state) //alle 200ms
        {
            // Only the On state shows the LaserX view. Every other state hides it and stops
            // LaserX.
            switch (_state)
            {
                case obmeno.Receiver.UserControls.clRoverTilt_Button.eState.On:
                    viewmodel.LaserxVisibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    viewmodel.LaserxVisibility = System.Windows.Visibility.Hidden;
                    LaserX_Stop();
                    break;
            }
        }
#endregion


        #region Event_Sidebar
        private void Event_Sidebar_Ebene(object sender, obmeno.DGM.DoAktion e)
        {
            // Each sidebar action sets the mode that the next measure or click uses. CancelAktion
            // leaves every mode unchanged.
            switch (e.Response)
            {
                case obmeno.DGM.eDoAktion.SetAktPoint:
                    // The sidebar plane point is taken from the rover's ground position at the
                    // moment of the click.
                    m_clSidebar_Ebene.SetPoint(m_clRover.Ground_Pos);
                    break;
                case obmeno.DGM.eDoAktion.PointSelect:
                    // The selection mode decides how the next document click is read, here as a
                    // point for the inclined plane.
                    m_eSelectionMode = eSelectionMode.SchiefeEbene_Point;
                    break;
                case obmeno.DGM.eDoAktion.LineMessure:
                    m_eMeasurementMode = eMeasurementMode.Ebene_Linie;
                    SetMessureBTNState(eMessButtonState.Green);
                    break;
                case obmeno.DGM.eDoAktion.PointMessure:
                    m_eMeasurementMode = eMeasurementMode.Ebene_Punkt;
                    SetMessureBTNState(eMessButtonState.Green);
                    break;
                case obmeno.DGM.eDoAktion.CancelAktion:
                    //nix machen
                    break;
                // Closing resets both the measurement and the selection mode before returning to
                // the main menu, so no pending action survives.
                case obmeno.DGM.eDoAktion.Close:
                    m_eMeasurementMode = eMeasurementMode.None;
                    m_eSelectionMode = eSelectionMode.None;
                    frame_menue.Navigate(m_clMainMenu);
                    break;
                case obmeno.DGM.eDoAktion.DGM:
                    m_eMeasurementMode = eMeasurementMode.None;

                    // The new DGM's key is kept in m_nAktDgmKey before recording starts, so the
                    // recording goes into this DGM.
                    m_nAktDgmKey = m_clPointsAndLines.AddDGM();

                    Command_DGM_aufnehmen(true);
                    frame_menue.Navigate(m_clMainMenu);
                    break;
            }
        }
        #endregion

        #region Event_Vectordraw_Frame
        /// <summary>
        /// e_VectorDraw_View_Changed in Frame wurde geändert, den Excavator-Koeper Command anpassen (FViewTop, FViewBottom, FViewLeft, FViewRight, FViewFront, FViewRear)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="_e_VectorDraw_View"></param>
        private void Event_VectorDrawFrame_ViewChange(object sender, e_VectorDraw_View _e_VectorDraw_View)
        {
            // Only the excavator reacts to view changes. For the rover this does nothing.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    break;
                case eMaschine.Excavator:
                    // The cast maps by underlying integer value, so e_VectorDraw_View and eView
                    // must keep matching orders for the right view to appear.
                    m_clExcavator.ChangeToView((eView)_e_VectorDraw_View);
                    break;
            }
        }
        #endregion
        #region Excavator Simulator
        /// <summary>
        /// Wenn sich das Fenster öffnet/schließt wird diese Event ausgelöst, sodass das Fenster reagieren kann (einblenden/ausblenden)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_SimulatorShow(object sender, BoolEventArgs e)
        {
            //Simulator für den mobilen Bagger zeigen
            if (m_Window_Excavator_Simulator == null)
            {
                m_Window_Excavator_Simulator = new obmeno.Geo.Source.Simulator.Window_Excavator_Simulator();
                m_Window_Excavator_Simulator.Owner = this.m_clParentPage;
            }
            if (e.Data)
            {
                Simulator_Window_Show();
            }
            else
            {
                Simulator_Window_Close();
            }
        }
        /// <summary>
        /// Event schießt bei jeder Simulatorveränderung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Simulator_OnDataChange(object sender, CL_SimulationData e)
        {
            // Tilting and rotation are never set from the simulator and are always passed as 0.
            double Boom_1_tilt = 0;
            double Boom_2_tilt = 0;
            double Stick_tilt = 0;
            double Tilting_tilt = 0;
            double Rotation_tilt = 0;

            // With a one-piece boom, the simulator's stick value goes into the second boom slot
            // and Stick_tilt stays 0. With an adjustable boom all three segments are passed in
            // their own slots.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.Verstellausleger == false)  // einteiliger oder zweiteiliger Ausleger
            {
                Boom_1_tilt = e.Boom_1;
                Boom_2_tilt = e.Stick;
            }
            else
            {
                Boom_1_tilt = e.Boom_1;
                Boom_2_tilt = e.Boom_2;
                Stick_tilt = e.Stick;
            }
            // A fixed position is passed with the simulated angles, and the last argument is true.
            // UpdateValues then refreshes the displayed values from the new pose.
            m_clExcavator.DataChange(new aldenor.GEO.Point3D(3, 2, 1), 
                e.Heading, e.Torsion, e.Inclination, e.Swiffelboom, Boom_1_tilt, Boom_2_tilt, Stick_tilt, Tilting_tilt, Rotation_tilt, e.QuickHitch, true);
            UpdateValues();
        }
        /// <summary>
        /// Fenster wird geschlossen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Simulator_WindowClose(object sender, EventArgs e)
        {
            Simulator_Window_Close();
        }

        /// <summary>
        /// Simulatorfenster anzeigen und Events anmelden
        /// </summary>
        private void Simulator_Window_Show()
        {
            // The window is shown before the handlers are attached, so changes made before
            // subscribing are not received.
            m_Window_Excavator_Simulator.Show();
            m_Window_Excavator_Simulator.OnDataChange += Event_Simulator_OnDataChange;
            m_Window_Excavator_Simulator.Window_Close += Event_Simulator_WindowClose;
        }

        /// <summary>
        /// Simulatorfenster schließen und Events abmelden
        /// </summary>
        private void Simulator_Window_Close()
        {
            if (m_Window_Excavator_Simulator != null)
            {
                // The events are compared with null before detaching, and the window is closed and
                // its reference dropped. The next show therefore starts from a new instance.
                if (m_Window_Excavator_Simulator.OnDataChange != null)
                    m_Window_Excavator_Simulator.OnDataChange -= Event_Simulator_OnDataChange;
                if (m_Window_Excavator_Simulator.Window_Close != null)
                    m_Window_Excavator_Simulator.Window_Close -= Event_Simulator_WindowClose;
                m_Window_Excavator_Simulator.Close();
                m_Window_Excavator_Simulator = null;
            }
            // The simulator button is told about the close in every case, even when no window
            // existed.
            if (m_vd_Frame.m_Button_Simulator_Model != null)
                m_vd_Frame.m_Button_Simulator_Model.Simulation_Closed();
        }
        #endregion

        #region DeviceInfo
        internal void SetDeviceInfo()
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    SetDeviceInfo_Rover();
                    break;
                case eMaschine.Excavator:
                    // The excavator text uses the rover name from the configuration together with
                    // the attachment.
                    m_csDeviceInfo = string.Format(cultInfo, "@Excavatorname: {0} -- Attachment{1}",
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name, CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment);
                    break;
            }
        }

        internal void SetDeviceInfo_Rover()
        {
            // The rover text has three forms: rod only, rod plus the level tilt X/Y, and tilt plus
            // LaserX name and distance. Which one is used depends on SlopeAktiv and LaserxActive.
            if (m_clRover.SlopeAktiv)
            {
                if (viewmodel.LaserxActive)
                {
                    // F2 rounds to two decimals in cultInfo's format. For example, an APC of
                    // 0.1234 appears as 0.12, and a tilt X of -1.005 appears as -1.00 or -1.01
                    // depending on binary rounding.
                    m_csDeviceInfo = string.Format(cultInfo, "@Rovername: {0} - APC {1:F2} -- Rodname ({2}): Length {3:F2} -- Tilt {4:F2}°/{5:F2}° -- LaserXname: {6} - Distance: {7:F2}",
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC,
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Name,
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe,
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.X,
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.Y,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.Name,
                        m_dLaserX_Distance);
                }
                else
                {
                    m_csDeviceInfo = string.Format(cultInfo, "@Rovername: {0} - APC {1:F2} -- Rodname ({2}): Length {3:F2} -- Tilt {4:F2}°/{5:F2}°",
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC,
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Name,
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe,
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.X,
                        this.m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.Y);
                }
            }
            else
            {
                m_csDeviceInfo = string.Format(cultInfo, "@Rovername: {0} - APC {1:F2} --Rodname ({2}): Length {3:F2}",
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name,
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC,
                    CL_OBMENO_Pilot_Global.m_clTmpStab.Name,
                    CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);
            }
        }
        #endregion

        #region Baustelle
        public void Save_Baustelle()
        {
            // The temporary site is copied into the user configuration and given the current time.
            // The whole configuration is then written to its default path.
            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Copy(CL_OBMENO_Pilot_Global.m_clTmpBaustelle);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Created = DateTime.Now;
            string csError = string.Empty;
            CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref csError);
        }
        #endregion

        #region VectorDraw
        private void vd_Konfig()
        {
            // A new frame is created each time this runs and hosted in Frame_VectorDraw_1 before
            // Initialize. The mouse and view events are wired to this page.
            m_vd_Frame = new obmeno.Geo.VectorDraw.UC_VectorDraw_Frame();
            Frame_VectorDraw_1.Child = m_vd_Frame;
            m_vd_Frame.Initialize();
            m_vd_Frame.Event_vdDoc_vdMouseDown += On_VdDoc_vdMouseDown;
            m_vd_Frame.Event_vdDoc_vdMouseUp += On_VdDoc_vdMouseUp;
            m_vd_Frame.Event_VectorDraw_ViewChange += Event_VectorDrawFrame_ViewChange;
        }

        private void StartUp_OnLoad()
        {
            // The drawing path comes from the current Gewerk's folder and DXF name. If the file is
            // missing, an empty document is used instead.
            string csDxfFile = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dxf);

            if (m_vd_Frame.m_vd_Dokument != null)
                m_vd_Frame.m_vd_Dokument.ClearAll();

            if (System.IO.File.Exists(csDxfFile))
                m_vd_Frame.m_vd_Dokument.Open(csDxfFile);
            else
                m_vd_Frame.m_vd_Dokument.New();

            // The document is reset to the world coordinate system, a top view and the drawing
            // extents, and the view offset is set to the origin, before the DGMs are added.
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.UCS("WORLD");
            m_vd_Frame.m_vd_Dokument.CommandAction.View3D("TOP");
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.ZoomExtents();
            m_vd_Frame.m_vd_Dokument.ActionLayout.World2ViewMatrix.Offset = new gPoint();
            m_vd_Frame.m_vd_Dokument.InsUnits = default(vdDocument.InsUnitsEnum);
            // Hatches are hidden across the whole document after loading.
            CL_obmenoVDRAW.SetVisibilityOfAllHatches(m_vd_Frame.m_vd_Dokument, false);
            m_vd_Frame.m_vd_Dokument.GlobalRenderProperties.LineDrawQualityMode = vdRender.RenderingQualityMode.HighQuality;

            // DGM 1 laden
            if (System.IO.File.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.Dgm1)))
            {
                // Each DGM is loaded only if its file exists and is drawn on its own layer at 125.
                // A missing file leaves its field null, which hides the matching menu button
                // below.
                m_clDorvoVio_1 = new CL_dorvoVioRAW(m_clDgmApp, m_vd_Frame.m_vd_Dokument);
                m_clDorvoVio_1.LoadKomplett(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.Dgm1), false);
                m_clDorvoVio_1.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_1.GetColor, 125, m_csLayerDGM1);
            }
            // DGM 2 laden
            if (System.IO.File.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.Dgm2)))
            {
                m_clDorvoVio_2 = new CL_dorvoVioRAW(m_clDgmApp, m_vd_Frame.m_vd_Dokument);
                m_clDorvoVio_2.LoadKomplett(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.Dgm2), false);
                m_clDorvoVio_2.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_2.GetColor, 125, m_csLayerDGM2);
            }

            m_clMainMenu.btn_DGM1.Visibility = m_clDorvoVio_1 != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            m_clMainMenu.btn_DGM2.Visibility = m_clDorvoVio_2 != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            // Both DGM layers are frozen first, and then only the active one is thawed when DGM
            // display is on. If the active model matches neither DGM 1 nor DGM 2, for example when
            // it is null while m_clDorvoVio_1 is also null, the comparison decides which
            // layer is thawed.
            CL_aldenorVDRAW.LayerFreeze(m_csLayerDGM1, true, m_vd_Frame.m_vd_Dokument);
            CL_aldenorVDRAW.LayerFreeze(m_csLayerDGM2, true, m_vd_Frame.m_vd_Dokument);

            if (m_bShowDGM)
            {
                if (m_clDorvoVio_Akt == m_clDorvoVio_1)
                    CL_aldenorVDRAW.LayerFreeze(m_csLayerDGM1, false, m_vd_Frame.m_vd_Dokument);
                else
                    CL_aldenorVDRAW.LayerFreeze(m_csLayerDGM2, false, m_vd_Frame.m_vd_Dokument);
            }

            // The model is made active and the angles are set clockwise in gradians with two
            // decimals. These settings are applied after the DGMs are drawn.
            m_vd_Frame.m_vd_Dokument.ActiveLayOut = m_vd_Frame.m_vd_Dokument.Model;
            m_vd_Frame.m_vd_Dokument.Angdir = VdConstAngDir.VD_ANGDIR_CW;
            m_vd_Frame.m_vd_Dokument.aunits = new AUnits(AUnits.AUnitType.Gradians, 2, AUnits.AZeroSuppression.SuppressTrailing);
            m_vd_Frame.m_vd_Dokument.Palette.Background = System.Drawing.Color.White;
            m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = false;
            m_vd_Frame.m_vd_Dokument.RenderMode = vdRender.Mode.Render;
            // Zooming to extents again here includes the DGM geometry drawn above, which the first
            // zoom did not cover.
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.ZoomExtents();
            m_vd_Frame.m_vd_Dokument.CommandAction.View3D("VTOP");
            // m_eAktView is kept in step with the VTOP view just set, so later view logic starts
            // from Top.
            m_eAktView = eView.Top;
            m_vd_Frame.m_vd_Dokument.LineWeightDisplay = true;
            m_vd_Frame.m_vd_Dokument.GlobalRenderProperties.CustomRenderTypeName = "glnolist";
            m_vd_Frame.m_vd_Dokument.ViewCube.Display = vdViewCube.ViewCubeDisplayFlags.None;
            // The point snap radius of the DGM application is set here, together with selection
            // preview and grips turned off for the document.
            m_clDgmApp.m_dPktFangRadius = 0.005;
            m_vd_Frame.m_vd_Dokument.GlobalRenderProperties.SelectionPreview = vdRenderGlobalProperties.SelectionPreviewFlags.None;
        }
        #endregion
    }
}
