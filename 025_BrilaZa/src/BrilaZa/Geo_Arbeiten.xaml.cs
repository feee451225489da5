/*
 * Page code-behind for the BrilaZa work screen. It covers leaving the screen or the app, the
 * LaserX distance device, turning off rover tilt, loading and unloading a Gewerk, undo/cancel
 * buttons, the main and layer menus, figure selection, DGM layer visibility, DXF export and PDF
 * printing. Most actions share the VectorDraw document in m_vd_Frame.m_vd_Dokument and the
 * connections held by m_clParentPage.m_clConnectionManagment. Exit, back and the main menu are
 * refused or reset according to m_eMeasurementMode. LaserX runs as toggle, connect, then green
 * laser and measuring sequence, with connection events driving Start and Stop again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Shapes;
using MelneRen;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using obmeno.PaL;
using obmeno.Receiver.GNSS;
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.WPF.OBMENO_Button;
using obmeno.Receiver.UserControls;
using obmeno.Util;
using aldenor.DGM;
using aldenor.Tools;
using aldenorTools = aldenor.Tools;
using System.Windows.Threading;
using VectorDraw.Actions;
using BrilaZa.Source.Dialoge;
using System.Windows.Forms;
using obmeno.Geo.Source.Dialoge.LayerManager;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdCollections;
using p = obmeno.Util.Properties;
using aldenor;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : System.Windows.Controls.Page
    {
        /// <summary>
        /// Closes the whole application. This is refused with a message while a measurement mode is
        /// active. Unlike the back button, the DGM recording flag is not checked here. Otherwise
        /// the connection is closed, the start page is shown, the user config is written to its
        /// default path, and the process ends with exit code 0, so nothing after Exit runs.
        /// </summary>
        public void OBMENO_Pilot_Click(object sender, RoutedEventArgs e)
        {
            if (m_eMeasurementMode != eMeasurementMode.None)
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox clMSG = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.Button_OK, aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo_Arbeiten_MSG_MeasurementActive", "Messmodus aktiv. ||Bitte Messmodus verlassen und Vorgang wiederholen.")), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    clMSG.ShowDialog();
                }
            }
            else
            {
                m_bBacktoStart = true;
                this.Verbindung_Close();
                this.m_clParentPage.Navigate_Start();
                CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref error);
                obmeno.Util.Logger.writeToLogFile("Geo close");
                System.Environment.Exit(0);
            }
        }
        /// <summary>
        /// Routed-event wrapper so that the back action can also be called from code without sender
        /// or event arguments.
        /// </summary>
        public void btn_zurueck_click(object sender, RoutedEventArgs e)
        {
            this.btn_zurueck_click();
        }
        /// <summary>
        /// Leaves the work screen for the start page. This is blocked while a measurement mode or
        /// DGM recording is active.
        /// </summary>
        public void btn_zurueck_click()
        {
            if ((this.m_eMeasurementMode != eMeasurementMode.None) || m_bDGMaufnahme)
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox clMSG = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.Button_OK, aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("OBMENO-Geo_Arbeiten_MSG_MeasurementActive", "Messmodus aktiv. \n \nBitte Messmodus verlassen und Vorgang wiederholen.")), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    clMSG.ShowDialog();
                }
            }
            else
            {
                // The config dialog is closed first so that it does not outlive the page it edits.
                if (m_clKonfig_Dialog != null) m_clKonfig_Dialog.Close();

                m_bBacktoStart = true;
                // Tilt is switched off while the receiver connection is still open, because
                // Rover_Tilt_Disable sends a command through m_clReceiver. Only after that is the
                // connection closed.
                this.Rover_Tilt_Disable();
                this.Verbindung_Close();              
                this.m_clParentPage.Navigate_Start();
                // The user config is saved after navigation, so any settings changed on this page
                // are written before the machine and the Gewerk are unloaded.
                CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref error);
                m_clBubble = null;
                if (m_clEditor != null) m_clEditor.Beenden();
                // Machine first, then Gewerk. Command_Unload_Gewerk saves layer states and
                // deselects through the document before that document is set to null.
                this.Command_Unload_Machine();
                this.Command_Unload_Gewerk();
                m_bMouseEventOff = false;
                m_bPanActive = false;
                // Detaching these handlers stops connection exceptions and LaserX range changes
                // from reaching this page once it is gone. Returning later and attaching again
                // then gives one subscription per event, not two.
                m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnException -= new System.EventHandler<obmeno.ConnectionVS.ConnectionEventArgs>(this.Event_Connection_OnException);
                m_clParentPage.m_clConnectionManagment.LaserxInRangeChange -= new EventHandler<bool>(Event_LaserxInRangeChange);

                // The last received GNSS and slope records are reset to their null values, so a
                // later session does not start from stale positions.
                m_clLastGGA = CL_GNSS.nullGGA;
                m_clLastGMP = CL_GNSS.nullGMP;
                m_clLastSlope_Data = nullSlope_Data;
                m_clLastGST = CL_GNSS.nullGST;

                m_clBaugrube = null;
                m_UC_Volumen = null;
            } // end if
        }
        /// <summary>
        /// Flips the selection state first and then acts on the new value: true starts the laser
        /// and false stops it. No await is used, so Start and Stop run as fire-and-forget.
        /// </summary>
        async void btn_LaserX_Click(object sender, RoutedEventArgs e)
        {
            viewmodel.LaserxIsSelected = !viewmodel.LaserxIsSelected;
            if (viewmodel.LaserxIsSelected)
            {
                LaserX_Start();
            }
            else
            {
                LaserX_Stop();
            }
        }

        /// <summary>
        /// Returns whether the LaserX connection could be opened. The result comes straight from
        /// LaserX_Verbindung_Aufbauen.
        /// </summary>
        async Task<bool> LaserX_Init()
        {
            return await this.LaserX_Verbindung_Aufbauen();
        }

        /// <summary>
        /// The button is marked selected at once, even before a connection exists. LaserX_Stop
        /// resets it only if the laser was active.
        /// </summary>
        async void LaserX_Start()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                btn_LaserX.SetIsSelected(true);
            }));

            if (await LaserX_Init())
            {
                // The sequence starts only if the device is connected, the user still wants it
                // (LaserxIsSelected), and it is not running yet. Because Start is also called from
                // the connection-status event, the LaserxActive check keeps a second call from
                // starting a second sequence.
                if (m_clParentPage.m_clConnectionManagment.clLaserX.IsConnected && viewmodel.LaserxIsSelected && !viewmodel.LaserxActive)
                {
                    if (m_clParentPage.m_clConnectionManagment.clLaserX != null)
                    {
                        await m_clParentPage.m_clConnectionManagment.clLaserX.SetGreenLaser(true);
                        // Green laser on first, then the measuring sequence. Its readings arrive
                        // through Event_LaserX_OnSequenceMeasurement. LaserxActive is set only
                        // after both awaits have completed.
                        await m_clParentPage.m_clConnectionManagment.clLaserX.StartMeasuringSequence(100);
                        viewmodel.LaserxActive = true;
                    }
                }
            }
        }

        async Task<bool> LaserX_Verbindung_Aufbauen()
        {
            // These handlers are attached on every connect attempt; each is removed first, so
            // repeated starts and reconnects keep one subscription per event. A closed laser was
            // dropped by LaserX_Connection_Close, so a new one is made first.
            m_clParentPage.m_clConnectionManagment.LaserX_Init();
            m_clParentPage.m_clConnectionManagment.clLaserX.OnConnectionStatusChanged -= Event_LaserX_OnConnectionStatusChanged;
            m_clParentPage.m_clConnectionManagment.clLaserX.OnConnectionStatusChanged += Event_LaserX_OnConnectionStatusChanged;

            m_clParentPage.m_clConnectionManagment.clLaserX.OnBatteryPercentageChanged -= Event_LaserX_OnBatteryPercentageChanged;
            m_clParentPage.m_clConnectionManagment.clLaserX.OnBatteryPercentageChanged += Event_LaserX_OnBatteryPercentageChanged;

            m_clParentPage.m_clConnectionManagment.clLaserX.OnSequenceMeasurement -= Event_LaserX_OnSequenceMeasurement;
            m_clParentPage.m_clConnectionManagment.clLaserX.OnSequenceMeasurement += Event_LaserX_OnSequenceMeasurement;

            return await m_clParentPage.m_clConnectionManagment.LaserX_Open();
        }

        /// <summary>
        /// Reacts to the device connecting or dropping. On loss, the laser is stopped, the
        /// connection is closed with 0 instead of the user's KeepConnectionOpen setting, and the
        /// selection is cleared. On connect, the sequence is started and the configured device name
        /// is shown. In both cases the name label's visibility follows the status.
        /// </summary>
        private async void Event_LaserX_OnConnectionStatusChanged(object h, bool status)
        {
            if (!status)
            {
                // Marshalled to the UI thread because the event may come from the device's thread,
                // and the view model and button are UI-bound.
                this.Dispatcher.Invoke(new Action(() =>
               {
                   LaserX_Stop();
                   m_clParentPage.m_clConnectionManagment.LaserX_Close(0);
                   viewmodel.LaserxIsSelected = false;
               }));
            }
            else
            {
                LaserX_Start();
                viewmodel.LaserxName = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.Name;
            }
            viewmodel.LaserxStatusNameVisibility = status;
        }

        /// <summary>
        /// Shows the reported battery percentage on the UI thread and makes the battery indicator
        /// visible from its first report on.
        /// </summary>
        private void Event_LaserX_OnBatteryPercentageChanged(object a, int status)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                Battery_LaserX.BatteryLevel = status;
                viewmodel.LaserxStatusBatteryVisibility = true;
            }));
        }

        /// <summary>
        /// Each distance from the running sequence is stored in m_dLaserX_Distance and the actual
        /// point is recalculated right away. This happens on the UI thread, so Set_Point_Ist always
        /// sees the newest reading.
        /// </summary>
        private void Event_LaserX_OnSequenceMeasurement(object a, double status)
        {
            this.Dispatcher.Invoke(new Action(() =>
               {
                   m_dLaserX_Distance = status;
                   this.Set_Point_Ist();
               }));
        }

        /// <summary>
        /// Acts only while a sequence is active. The flag is cleared before the awaits, so a second
        /// Stop that arrives during them does nothing.
        /// </summary>
        private async void LaserX_Stop()
        {
            if (viewmodel.LaserxActive)
            {
                viewmodel.LaserxActive = false;

                // Device commands are sent only over a live connection. Each is wrapped on its
                // own, so a failing stop command does not keep the green laser from being switched
                // off.
                if (m_clParentPage.m_clConnectionManagment.clLaserX != null && m_clParentPage.m_clConnectionManagment.clLaserX.IsConnected)
                {
                    try
                    {
                        bool stopped = await m_clParentPage.m_clConnectionManagment.clLaserX.StopMeasuringSequence();
                    }
                    catch
                    {
                    }

                    try
                    {
                        bool simulatorChanged = await m_clParentPage.m_clConnectionManagment.clLaserX.SetGreenLaser(false);
                    }
                    catch
                    {
                    }
                }

                // disconnect
                m_clParentPage.m_clConnectionManagment.LaserX_Close(CL_OBMENO_Pilot_Global.m_clUserConfig.KeepConnectionOpen);
                                
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        btn_LaserX.SetIsSelected(false);
                    }));
            }

            return;
        }

        /// <summary>
        /// Switches receiver tilt off using the current rod height and the rover APC, then detaches
        /// and closes the tilt button and removes it from btn_RoverTilt. Setting it to null makes
        /// later calls do nothing, so calling this twice is harmless.
        /// </summary>
        internal void Rover_Tilt_Disable()
        {
            if (this.m_ucRoverTilt_Button != null)
            {
                m_clParentPage.m_clConnectionManagment.m_clReceiver.Tilt_OnOff(false, CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe, CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC);
                m_ucRoverTilt_Button.RoverTiltButton.OnStateChanged -= new EventHandler<clRoverTilt_Button.eState>(this.Event_RoverTiltButton_OnStateChanged);
                m_ucRoverTilt_Button.Click -= btn_RoverTilt_Click;
                m_ucRoverTilt_Button.Close();
                m_ucRoverTilt_Button = null;
                btn_RoverTilt.Children.Clear();
            }
        }
        /// <summary>
        /// Prepares the page for a newly chosen Gewerk. The transformations are reset to a fresh
        /// one. The machine is centred on the next update. Buttons, drawing data, symbols, points
        /// and lines, and fix and stake-out points are then set up in this order before the menu
        /// and the VectorDraw frame are loaded. The main menu object is reused if it already
        /// exists.
        /// </summary>
        internal void Command_Load_Gewerk()
        {
            m_clTranformation = null;
            m_clTranformation_1 = null;
            m_clTranformation = new MinoTra.Transformation();
            m_bMaschineToCenter = true;
            this.SetButtonStateToStart();
            this.SetBribelia();
            this.SetSymbolsAndUserSymbols();
            this.SetPaL();
            this.SetFixAndStakeOutPoints();
            if (m_clMainMenu == null) m_clMainMenu = new BrilaZa_Menue(this);
            frame_menue.Navigate(m_clMainMenu);
            this.Frame_VectorDraw_Loaded();
        }

        /// <summary>
        /// Layer on/off states are written to the Gewerk's layer file first, then the selection is
        /// cleared. Both still need the document, so they must run before m_vd_Dokument is set to
        /// null at the end.
        /// </summary>
        internal void Command_Unload_Gewerk()
        {
            LayerManager_Model.Save_LayerStates(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Layer_FilePath, m_vd_Frame.m_vd_Dokument);
            this.Command_DeSelectFigure();
            m_clPointsAndLines = null;
            m_clFixAndStakeOutPoints = null;
            m_clDorvoVio_1 = null;
            m_clDorvoVio_2 = null;
            m_clDorvoVio_3 = null;
            m_clDorvoVio_Akt = null;
            m_clPrüfpunkt = null;
            m_vd_Frame.m_vd_Dokument.GarbageCollector();
            m_vd_Frame.m_vd_Dokument.GarbageCollector();
            m_vd_Frame.m_vd_Dokument = null;
            this.SelectedFigure = eFigureType.None;
            this.m_currentLayer = string.Empty;
            m_clFrame_NoLoc = null;
        }
        /// <summary>
        /// Hides the editor window along with the page, because it would otherwise stay visible
        /// over the minimised view. m_bMini records the minimised state.
        /// </summary>
        private void btn_Minimaized_Click(object sender, RoutedEventArgs e)
        {
            m_bMini = true;
            if (m_clEditor != null)
            {
                m_clEditor.Visibility = Visibility.Hidden;
            }
            this.m_clParentPage.WindowMini(this, EventArgs.Empty);
        }
        /// <summary>
        /// Toggles whether the measure button lives in a floating dialog. The current button state
        /// is then applied again so that the change takes effect at once.
        /// </summary>
        private void btn_messbutton_pin_Click(object sender, RoutedEventArgs e) {
            UseMessbuttonDialog = !UseMessbuttonDialog;
            this.SetMessureBTNState(m_Messbutton.State);
        }
        /// <summary>
        /// Does nothing if the dialog is already in the requested state; a null dialog counts as
        /// not visible. Opening closes any old dialog first, so only one holds m_Messbutton.
        /// </summary>
        private void ToggleMessbuttonDialog(bool state) {
            if(state == (m_MessbuttonDialog?.IsVisible??false)) return;
            if(state) {
                m_MessbuttonDialog?.Close();
                m_MessbuttonDialog = new BrilaZa_Dialog_Messbutton(m_Messbutton);
                m_MessbuttonDialog.Show();
                // NaN is WPF's Auto size, so the button sizes itself to the dialog instead of
                // keeping a fixed size from the page layout.
                m_Messbutton.Width = double.NaN;
                m_Messbutton.Height = double.NaN;
            }
            else {
                m_MessbuttonDialog?.Close();
                m_MessbuttonDialog = null;
            }
        }

        internal void Set_Undo_On()
        {
            this.m_bActionCanUndo = true;
            if (m_clPunktMenu != null) m_clPunktMenu.btn_Undo.Visibility = Visibility.Visible;
            if (m_clLinieMenu != null) m_clLinieMenu.Viewmodel.UndoIsEnable = true;
        }

        /// <summary>
        /// Also clears m_bActionCanBeCanceled, which Set_Undo_On does not touch, so turning undo
        /// off also ends the chance to cancel the current action.
        /// </summary>
        internal void Set_Undo_Off()
        {
            this.m_bActionCanBeCanceled = false;
            this.m_bActionCanUndo = false;
            if (m_clPunktMenu != null) m_clPunktMenu.btn_Undo.Visibility = Visibility.Collapsed;
            if (m_clLinieMenu != null) m_clLinieMenu.Viewmodel.UndoIsEnable = false;
        }

        internal void Set_Cancel_On()
        {
            if (m_clPunktMenu != null) m_clPunktMenu.btn_ESC.Visibility = Visibility.Visible;
            if (m_clLinieMenu != null) m_clLinieMenu.Viewmodel.EscIsEnable = true;
        }

        internal void Set_Cancel_Off()
        {
            // Hidden rather than Collapsed, so the ESC button keeps its space in the point menu,
            // while the Undo button collapses.
            if (m_clPunktMenu != null) m_clPunktMenu.btn_ESC.Visibility = Visibility.Hidden;
            if (m_clLinieMenu != null) m_clLinieMenu.Viewmodel.EscIsEnable = false;
        }

        /// <summary>
        /// Drops the line now being drawn. The line manager cancels it, the line is removed from
        /// the collection and from the document, the collection is saved, and the rubber band and
        /// point counter are reset. The next line therefore starts from zero points.
        /// </summary>
        internal void CancelActiveLine()
        {
            m_obmenoLineManager.CancelLine();
            m_clPointsAndLines.Lines.Remove(m_obmenoCurrentLine, m_vd_Frame.m_vd_Dokument);
            m_clPointsAndLines.Save();
            ClearRubberBand();
            m_nCurrNrOfPointsInLine = 0;
        }

        #region Transformation       
        /// <summary>
        /// Returns to the main menu and ends the current measurement mode. The measure button is
        /// hidden, undo is turned off, and the save-area button of the line menu is disabled.
        /// </summary>
        internal void Menue(object sender, System.EventArgs e)
        {
            if (m_clMainMenu == null)
            {
                m_clMainMenu = new BrilaZa_Menue(this);
            }
            if (m_clLinieMenu != null) m_clLinieMenu.Viewmodel.FlaecheSpeichernEnabled = false;
            frame_menue.Navigate(m_clMainMenu);
            this.SetMessureBTNState(eMessButtonState.NotVisible);
            this.Set_Undo_Off();
            if (m_bActionIsCanceled) m_bActionIsCanceled = false;
            // Each mode is cleaned up in its own way. Stake-out drops the selected point. Arc,
            // extend, connect and bundle lines stop their line functions and clear the rubber
            // band. Plain and offset lines need nothing more. The four point modes stop their
            // point functions. Afterwards the mode is None and the tape-measure button is enabled
            // again.
            switch (this.m_eMeasurementMode)
            {
                case eMeasurementMode.Absteckung:
                    m_SelectedStakeOutPoint = null;
                    break;
                case eMeasurementMode.Linie_Bogen:
                case eMeasurementMode.Linie_Erweitern:
                case eMeasurementMode.Linie_Verbinden:
                case eMeasurementMode.Linie_Bündel:
                    this.StopFunctions_Line(true);
                    this.ClearRubberBand();
                    m_nCurrNrOfPointsInLine = 0;
                    break;
                case eMeasurementMode.Linie:
                case eMeasurementMode.Linie_Versatz:
                    break;
                case eMeasurementMode.Punkt_Meterstab:
                case eMeasurementMode.Punkt_Einfluchten:
                case eMeasurementMode.Punkt_HoeheLage:
                case eMeasurementMode.Punkt_RadienMittelpunkt:
                    this.StopFunctions_Point(true);
                    break;
            }
            m_eMeasurementMode = eMeasurementMode.None;
            btn_Maßband.IsEnabled = true;
        }
        #endregion Transformation

        #region VectorDraw, Kommandos
        #region Layer
        /// <summary>
        /// A new layer selection control is created and bound to the current document each time, so
        /// it always shows the current layer list. The menu that was active is kept in the view
        /// model.
        /// </summary>
        internal void Command_LayerSelection(BrilaZa_Arbeiten_Model.eMenu _Menu)
        {
            viewmodel.AktivMenu = _Menu;
            m_UC_LayerSelection = new UC_LayerSelection();
            m_UC_LayerSelection.Init(m_vd_Frame.m_vd_Dokument, this);
            frame_menue.Navigate(m_UC_LayerSelection);
        }

        /// <summary>
        /// Works as a toggle on btn_Layer. If the manager is open, the layer states are saved to
        /// the Gewerk's layer file and the menu frame goes back. If it is closed, a new manager is
        /// built for the document and shown. The button state is flipped last, after it has been
        /// read.
        /// </summary>
        internal void Command_Layer()
        {
            if (btn_Layer.GetIsSelected())
            {
                LayerManager_Model.Save_LayerStates(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Layer_FilePath, m_vd_Frame.m_vd_Dokument);
                frame_menue.NavigationService.GoBack();
            }
            else
            {
                m_UC_LayerManager = new UC_LayerManager();
                m_UC_LayerManager.Init(m_vd_Frame.m_vd_Dokument);
                frame_menue.Navigate(m_UC_LayerManager);
            }
            btn_Layer.SetIsSelected(!btn_Layer.GetIsSelected());
        }
        #endregion layer
        
        #region Select_Figure        

        internal bool Check_SelectFigure_dxf(vdHandle vdHandleFigure, CL_obmenoPoint clOBMENOPoint, CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        internal bool Check_SelectFigure_OBMENO(vdHandle vdHandleFigure, CL_obmenoPoint clOBMENOPoint, CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        internal bool Check_SelectFigure_Line(vdHandle vdHandleFigure, CL_obmenoPoint clOBMENOPoint, CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        internal bool Check_SelectFigure_Point(vdHandle vdHandleFigure, CL_obmenoPoint clOBMENOPoint, CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        internal bool Check_SelectFigure_Fixpoint(VectorDraw.Professional.vdObjects.vdHandle vdHandleFigure, obmeno.PaL.CL_obmenoPoint clOBMENOPoint, obmeno.PaL.CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        internal bool Check_SelectFigure_StackOutPoint(vdHandle vdHandleFigure, CL_obmenoPoint clOBMENOPoint, CL_obmenoLine clOBMENOLine, bool bIsOBMENO, bool bIsPoint, aldenor.GEO.Point3D clPoint, aldenor.GEO.PolyLine3D clPolyline, bool picked)
        {
            return true;
        }

        /// <summary>
        /// Shows the select-an-element instruction, marks the select button, and starts picking in
        /// selection mode.
        /// </summary>
        internal void Command_SelectFigure_Start()
        {
            SetAnweisung(App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
            btn_auswaehlen.SetIsSelect(true);
            Selection_Start(eSelectionMode.Selection);
        }

        /// <summary>
        /// With nothing selected, only the picking mode is stopped. Otherwise the selection is
        /// cleared on the active machine, any pending VectorDraw command is cancelled, and the
        /// description panel, side button and stake-out selection are reset before values are
        /// updated.
        /// </summary>
        internal void Command_DeSelectFigure()
        {
            if (this.SelectedFigure == eFigureType.None)
            {
                Selection_Stop();
                btn_auswaehlen.SetIsSelect(false);
            }
            else
            {
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                {
                    case eMaschine.Rover:
                        m_clRover.Clear_Selected_Figure();
                        break;
                    case eMaschine.Excavator:
                        m_clExcavator.Clear_Selected_Figure();
                        break;
                }

                this.m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
                this.m_vdHndlPickedFigure = null;
                this.SelectedFigure = eFigureType.None;
                this.UC_Beschreibung.Clear();
                this.m_vd_Frame.m_vd_Dokument.Redraw(false);
                btn_auswaehlen.SetIsSelect(false);
                m_clMainMenu.btn_Seite.IsEnabled = false;
                if (m_clAbsteckung != null)
                {
                    m_clAbsteckung.ClearSelection();
                }
                UpdateValues();
            }
        }

        #endregion Select_Figure

        #region einfügen v1
        
        /// <summary>
        /// Swaps the side of the selected figure on the active machine, and only when a figure is
        /// selected. Every machine type other than Excavator goes to the rover.
        /// </summary>
        internal void Command_ChangeSideAtSelectFigure()
        {
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator)
            {
                if (m_clExcavator.SelectedFigure.SelectedFigure != obmeno.SelectedObjects.eSelectedFigure.None) m_clExcavator.ChangeSideOfSelectedFigure();
            }
            else if (m_clRover.SelectedFigure.SelectedFigure != obmeno.SelectedObjects.eSelectedFigure.None) m_clRover.ChangeSideOfSelectedFigure();
        }
        #endregion einfügen v1

        #region DGM
        /// <summary>
        /// Hides or shows the three DGM layers while keeping the user's own on/off choice. Status
        /// false first stores each layer's current On value and then switches it off. Status true
        /// restores the stored value instead of forcing the layer on. For example, if DGM2 was off,
        /// hiding and then showing leaves it off. The stored flags are only updated by a hide call.
        /// </summary>
        internal void Command_Visible_DGM(bool Status)
        {
            foreach (vdLayer Layer in this.m_vd_Frame.m_vd_Dokument.Layers)
            {
                if (Layer.Name == m_csLayerDGM1)
                {
                    if (Status == true)
                    {
                        Layer.On = m_bLayerDGM1_On;
                    }
                    else
                    {
                        m_bLayerDGM1_On = Layer.On;
                        Layer.On = false;
                    }
                }
                if (Layer.Name == m_csLayerDGM2)
                {
                    if (Status == true)
                    {
                        Layer.On = m_bLayerDGM2_On;
                    }
                    else
                    {
                        m_bLayerDGM2_On = Layer.On;
                        Layer.On = false;
                    }
                }
                if (Layer.Name == m_csLayerDGM3)
                {
                    if (Status == true)
                    {
                        Layer.On = m_bLayerDGM3_On;
                    }
                    else
                    {
                        m_bLayerDGM3_On = Layer.On;
                        Layer.On = false;
                    }
                }
            }
            this.m_vd_Frame.m_vd_Dokument.Redraw(false);
        }
        #endregion DGM

        #region Kommandos

        #region Datei
        /// <summary>
        /// Asks for a DXF target and saves. If saving fails, the user is asked again, this time
        /// with a choice of DXF version, until a save works or the dialog is cancelled. The success
        /// message appears only when a save went through.
        /// </summary>
        internal void Command_DXF()
        {
            string strFileName = null;
            string startingVersion = null;
            string Filter = "DXF (*.dxf)|*.dxf";
            Transfer clTransfer = new Transfer
            {
                LoadSave = DialogType.Speichern,
                Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "DXF speichern",
                AddExtension = true,
                DefaultExt = "dxf",
                InitialDirectory = BrilaZa_Start.m_WorkingDir,
                FileName = string.Empty,
                Filter = Filter,
                PreviewWindow = false
            };
            clTransfer.ShowDialog();
            if (clTransfer.DialogResult == true)
            {
                // An empty name comes back as just the extension. A name is then built from the
                // Gewerk name and a yyyy-MM-dd_HH-mm-ss timestamp in the chosen folder.
                if (clTransfer.FileName == ".dxf")
                    strFileName = System.IO.Path.Combine(clTransfer.FileDirectory, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".dxf");
                else
                    strFileName = clTransfer.FileComplete;
                BrilaZa_Start.m_WorkingDir = clTransfer.FileDirectory;
                bool cancelled = false;
                // startingVersion is null on the first pass, so the document's own version is
                // tried first. Later passes use the version the user picked.
                while (!cancelled && !this.Command_SaveToAsDxf(strFileName, startingVersion))
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox clMSG =
                        new OBMENOMessageBoxen.ObmenoMessageBox(
                            OBMENOMessageBoxen.MsgTitle.Warning,
                            OBMENOMessageBoxen.ButLayout.Button_OK,
                            String.Format(aldenor.Tools.CL_aldenorString.DefLinesCrLf("{0} wurde nicht gespeichert." + "| |" + "Bitte andere Version wählen"), App.Translate("Glossar_Datei", "Datei")),
                            new System.Drawing.Point(0, 0),
                            new System.Drawing.Size(720, 560),
                            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        clMSG.ShowDialog();
                    }

                    Filter = "DXF2010 (*.dxf)|*.dxf" + "|"
                         + "DXF2004 (*.dxf)|*.dxf" + "|"
                         + "DXF12 (*.dxf)|*.dxf" + "|"
                         + "DXF2000 (*.dxf)|*.dxf";
                    Transfer clTransferAgain = new Transfer
                    {
                        LoadSave = DialogType.Speichern,
                        Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "DXF speichern",
                        AddExtension = true,
                        DefaultExt = "dxf",
                        InitialDirectory = BrilaZa_Start.m_WorkingDir,
                        FileName = string.Empty,
                        VDVersion = Filter,
                        PreviewWindow = false,
                    };
                    clTransferAgain.ShowDialog();
                    clTransferAgain.Filter = Filter;
                    if (clTransferAgain.DialogResult == false)
                    {
                        cancelled = true;
                    }
                    else
                    {
                        strFileName = clTransferAgain.FileComplete;
                        BrilaZa_Start.m_WorkingDir = clTransferAgain.FileDirectory;
                        // The version is the chosen entry up to its last space. If VDVersion is
                        // "DXF2004 (*.dxf)", the last space is at index 7, so "DXF2004" is passed
                        // to SaveAs.
                        startingVersion = clTransferAgain.VDVersion.Substring(0, clTransferAgain.VDVersion.LastIndexOf(" "));
                    }
                }
                if (!cancelled)
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox clMSG = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.Button_OK, App.Translate("INFO_DateiGespeichert", "Datei gespeichert"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        clMSG.ShowDialog();
                    }
                }
            } // end if
        }

        /// <summary>
        /// The measured points are removed from the document and an export cleanup is run before
        /// saving in 2D wire mode. Afterwards the render mode is set back and the points are drawn
        /// again, so the view looks as before. Returns true only when SaveAs succeeds. Otherwise
        /// the file at csFileName is deleted, so a partial file does not stay on disk.
        /// </summary>
        internal bool Command_SaveToAsDxf(string csFileName,string csVersion)
        {
            bool bSave = false;
            if (csFileName != null)
            {
                this.m_clPointsAndLines.Lines.DropAllMeasuredPoints(m_vd_Frame.m_vd_Dokument);
                obmeno.PaL.VDTools.CL_obmenoVDRAW.DXF_Export_OBMENO_Bereinigung(ref m_vd_Frame.m_vd_Dokument);
                this.m_vd_Frame.m_vd_Dokument.RenderMode = VectorDraw.Render.vdRender.Mode.Wire2d;
                if (string.IsNullOrEmpty(csVersion))
                    bSave = this.m_vd_Frame.m_vd_Dokument.SaveAs(csFileName, null, this.m_vd_Frame.m_vd_Dokument.Version);
                else
                    bSave = this.m_vd_Frame.m_vd_Dokument.SaveAs(csFileName, null, csVersion);
                this.m_vd_Frame.m_vd_Dokument.RenderMode = VectorDraw.Render.vdRender.Mode.Render;
                this.m_clPointsAndLines.Lines.DrawAllMeasuredPoints(m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                if (bSave) return true;
            }
            System.IO.File.Delete(csFileName);
            return false;
        }
        #endregion Datei

        #region Optionen
        #region Masseinheit
        #endregion Masseinheit
        #endregion Optionen

        #region Hilfe
        #endregion Hilfe

        #region Drucker
        #region ptc

        /// <summary>
        /// Exports the drawing as a PDF in landscape. The print scale is set to 1:1, then to the
        /// drawing's extents and scaled to fit. Margins are set, and the export flags are portable
        /// plus geometry. The render mode and the model layout are restored afterwards, and the
        /// temporary print layout is removed, also when saving throws.
        /// </summary>
        internal void Command_AufmassDrucken()
        {
            string strFileName = string.Empty;
            string ext = string.Empty;

            obmeno.Plan.CL_PlanLayout cLPlanLayout = new obmeno.Plan.CL_PlanLayout();

            VectorDraw.Professional.vdObjects.PrinterScale printscale = new VectorDraw.Professional.vdObjects.PrinterScale(1, 1);

            VectorDraw.Professional.vdObjects.MARGINS margins = new VectorDraw.Professional.vdObjects.MARGINS(10, 15, 10, 10);

            VectorDraw.Render.vdRender.Mode renderMode = m_vd_Frame.m_vd_Dokument.RenderMode;

            Transfer _clTransfer = new Transfer
            {
                LoadSave = DialogType.Speichern,
                Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "PDF speichern",
                AddExtension = true,
                DefaultExt = "pdf",
                InitialDirectory = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path,
                FileName = string.Empty,
                Filter = "PDF (*.pdf)|*.pdf",
                PreviewWindow = false
            };
            // A cancelled dialog ends here, before the print layout is built.
            _clTransfer.ShowDialog();
            if (_clTransfer.DialogResult != true) return;
            // An empty name gives a default. The base is the Gewerk's DXF file name if there is
            // one, else the Gewerk name with .pdf. The extension is then replaced by an
            // underscore, a yyyy-MM-dd_HHmmss timestamp and .pdf. So Plan.dxf becomes Plan_ plus
            // the timestamp plus .pdf, in the Gewerk folder.
            if (_clTransfer.FileName == ".pdf")
            {
                if (string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dxf))
                    strFileName = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name + ".pdf");
                else
                    strFileName = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dxf);
                ext = System.IO.Path.GetExtension(strFileName);
                strFileName = strFileName.Replace(ext, "_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".pdf");
            }
            else
                strFileName = _clTransfer.FileComplete;

            // The render mode is switched to 2D wire before the layout is built. The original mode
            // was saved in renderMode and is restored after saving.
            this.m_vd_Frame.m_vd_Dokument.RenderMode = VectorDraw.Render.vdRender.Mode.Wire2d;
            cLPlanLayout.DefinePrintLayout(m_vd_Frame.m_vd_Dokument,
                CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name,
                CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name);
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.PrintScale = printscale;
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.LandScape = true;
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.margins = margins;
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.InitializePreviewFormProperties(true, true, false, false);
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.PrintExtents();
            m_vd_Frame.m_vd_Dokument.ActiveLayOut.Printer.PrintScaleToFit();
            m_vd_Frame.m_vd_Dokument.FileProperties.PDFExportProperties = VectorDraw.Professional.vdObjects.vdFileProperties.PDFExportPropertiesFlags.Portable | VectorDraw.Professional.vdObjects.vdFileProperties.PDFExportPropertiesFlags.ExportGeometry;
            try
            {
                // Only formats that VectorDraw accepts for this file name are written. Otherwise
                // nothing is saved and no message is shown.
                if (m_vd_Frame.m_vd_Dokument.IsvalidSaveFormat(strFileName))
                {
                    m_vd_Frame.m_vd_Dokument.SaveAs(strFileName);
                    using (OBMENOMessageBoxen.ObmenoMessageBox clMSG = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.Button_OK, String.Format(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("INFO_DateiGespeichert", "Datei gespeichert") + "||{0}||{1}"), System.IO.Path.GetDirectoryName(strFileName), System.IO.Path.GetFileName(strFileName)), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        clMSG.ShowDialog();
                    }
                }
            }
            catch (Exception clExc)
            {
                // Walks the chain of inner exceptions and shows one error box per level, outermost
                // first.
                for (Exception ex = clExc; ex != null; ex = ex.InnerException)
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox clMSG = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error, OBMENOMessageBoxen.ButLayout.Button_OK, ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        clMSG.ShowDialog();
                        clMSG.Dispose();
                    }
                }
            }
            // The model layout is made active again before the print layout is removed, so the
            // removed layout is not the active one.
            m_vd_Frame.m_vd_Dokument.ActiveLayOut = m_vd_Frame.m_vd_Dokument.Model;
            m_vd_Frame.m_vd_Dokument.RenderMode = renderMode;
            cLPlanLayout.RemovePrintLayout(m_vd_Frame.m_vd_Dokument);
            UpdateValues();
            this.m_vd_Frame.m_vd_Dokument.Redraw(false);
        }
        #endregion ptc
        #endregion Drucker
        #endregion Kommandos
        #endregion VectorDraw-OBMENO
        #region Rubberband

        #endregion Rubberband
        #region Messbutton
        #endregion
    }
}
