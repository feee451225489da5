/*
 * Routes the page's menu frame to point, line, stake-out, line-bundle, excavation and volume
 * screens, keeps the measure button's look in step with the measuring state, and turns a press of
 * that button into a stored measurement. A click passes through btn_Messung_click, which only acts
 * in the Green state. It then either starts a timed measurement with three timers or calls
 * Command_Messung directly. Command_Messung branches on m_eMeasurementMode, which the navigation
 * methods and menus set beforehand. Multi-point modes build up m_liPoints, m_liTempVdHandles and
 * m_nCurrNrOfPointsInLine across calls until the needed count is reached, and m_bMessung marks a
 * measurement in progress.
 */
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using OBMENO_Baugrube;
using obmeno.Geo.Assistenten.Baugrube;
using obmeno.Geo.Source.Dialoge.LineBundel;
using obmeno.LizenzServer.Model;
using obmeno.PaL;
using obmeno.Receiver.Konfig;
using obmeno.WPF.OBMENO_Button;
using OBMENOMessageBoxen;
using EvraRio;
using SplashScreenClientLib;
using System;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Windows.Threading;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using obmeno.Receiver.GNSS.RegEx.Parser;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
        #region Menü Behandlung

        internal void Navigate_Menu_Punkt()
        {
            // A fresh point menu is built on every call, so values entered in an earlier visit to
            // the menu are not carried over.
            m_clPunktMenu = null;
            m_clPunktMenu = new BrilaZa_Menue_Punkt(this);
            frame_menue.Navigate(m_clPunktMenu);

            // The mode is set before NavigateToAufnahme so that the next Green press is handled as
            // a plain point measurement.
            m_eMeasurementMode = eMeasurementMode.Punkt;
            NavigateToAufnahme();
            // The button for a new terrain model is offered only during DGM capture. Hidden keeps
            // its layout space in WPF, so the menu does not shift when it toggles.
            if (m_bDGMaufnahme)
                m_clPunktMenu.btn_DgmNeu_neu.Visibility = System.Windows.Visibility.Visible;
            else
                m_clPunktMenu.btn_DgmNeu_neu.Visibility = System.Windows.Visibility.Hidden;
        }

        internal void Navigate_Menu_Linie()
        {
            // Like the point menu, a new line menu replaces any earlier one; later calls reach its
            // Viewmodel through m_clLinieMenu.
            m_clLinieMenu = null;
            m_clLinieMenu = new BrilaZa_Menue_Linie(this);
            frame_menue.Navigate(m_clLinieMenu);

            m_eMeasurementMode = eMeasurementMode.Linie;
            NavigateToAufnahme();
            if (m_bDGMaufnahme)
                m_clLinieMenu.Viewmodel.DgmNeuVisible = System.Windows.Visibility.Visible;
            else
                m_clLinieMenu.Viewmodel.DgmNeuVisible = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// The bundle control is created once and reused. Init runs on every call with the current
        /// document, the given polyline and the line menu's drawing symbol, so the line menu must
        /// already exist.
        /// </summary>
        internal void Navigate_Linienbündel(aldenor.GEO.PolyLine3D Line)
        {
            if (m_ucLinieBundel == null)
            {
                m_ucLinieBundel = new obmeno.Geo.Source.Dialoge.LineBundel.UC_LineBundel(this);
            }

            m_ucLinieBundel.Init(m_vd_Frame.m_vd_Dokument, Line, m_clLinieMenu.Viewmodel.m_clToDrawSymbol);
            frame_menue.Navigate(m_ucLinieBundel);
        }

        internal void Navigate_Menu_Absteckung()
        {
            // A selected figure is released before the stake-out menu opens, so no selection
            // carries over into stake-out.
            if (SelectedFigure != 0)
                Command_DeSelectFigure();
            m_clAbsteckung = new BrilaZa_Menue_Absteckung(this);
            frame_menue.Navigate(m_clAbsteckung);
        }

        internal void Navigate_Assistent_Baugrube()
        {
            // lizenzcheck
            var lc = obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.OBMENO_Baugrubenassistent, new Version(1, 0, 0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, eParentAssembly.WPF);
            // -> false
            if (!lc)
            {
                // When the license check returns false, the method returns before the excavation
                // assistant is created or shown.
                return; // wir verlassen nicht die GEO Maske
            }

            if (m_clBaugrube == null)
            {
                // The assistant is created only on first use and kept, so its state survives
                // leaving and reopening the screen.
                m_clBaugrube = new obmeno.Geo.Assistenten.Baugrube.CL_Baugrube(this);
            }
            frame_menue.Navigate(m_clBaugrube.m_UC_Baugrube);
        }

        internal void Navigate_Assistent_Volumen()
        {
            if (m_UC_Volumen == null)
                m_UC_Volumen = new BrilaZa.Source.Assistenten.Volumen(m_vd_Frame.m_vd_Dokument, this);
            // The terrain-model list is reloaded from the user configuration on every visit, so
            // models added since the last visit appear.
            m_UC_Volumen.DGMs = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGMs();
            frame_menue.Navigate(m_UC_Volumen);
        }

        /// <summary>
        /// Entering capture puts the measure button in the Red state, which btn_Messung_click
        /// ignores, and disables the tape-measure button.
        /// </summary>
        internal void NavigateToAufnahme()
        {
            SetMessureBTNState(eMessButtonState.Red);
            btn_Maßband.IsEnabled = false;
        }
        #endregion

        #region Messbutton

        /// <summary>
        /// A new Image is built on every read, because a WPF element can have only one parent at a
        /// time. FindResource throws if the resource key is missing.
        /// </summary>
        private System.Windows.Controls.Image obmeno_logo_image => new System.Windows.Controls.Image() { Width = 82d, Height = 82d, Source = (ImageSource)System.Windows.Application.Current.FindResource("Bildmarke_RGB") };

        /// <summary>
        /// The presenter shows one of three things. NotVisible shows the logo and closes the
        /// dialog. With UseMessbuttonDialog set, it shows the settings control and opens the
        /// dialog. Otherwise it shows the measure button at 90 by 90.
        /// </summary>
        internal void SetMessureBTNState(eMessButtonState state)
        {
            m_Messbutton.State = state;
            // The measuring-time panel is hidden only in the NotVisible state; every other state
            // shows it.
            sp_Messzeit.Visibility = state == eMessButtonState.NotVisible ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;

            if (state == eMessButtonState.NotVisible)
            {
                logo_messbutton_pressenter.Content = obmeno_logo_image;
                ToggleMessbuttonDialog(false);

            } else if (UseMessbuttonDialog)
            {
                logo_messbutton_pressenter.Content = m_Messbutton_Settings;
                ToggleMessbuttonDialog(true);

            } else
            {
                ToggleMessbuttonDialog(false);
                logo_messbutton_pressenter.Content = m_Messbutton;
                m_Messbutton.Width = 90;
                m_Messbutton.Height = 90;
            }

        }

        internal eMessButtonState GetMessureBTNState()
        {
            return m_Messbutton.State;
        }

        #endregion

        /// <summary>
        /// While a line is being measured, its description, code, layer, new-terrain-model and mode
        /// controls are locked so the running line keeps its settings; passing false unlocks them
        /// again.
        /// </summary>
        internal void Line_Messung_aktiv(bool aktiv)
        {
            m_clLinieMenu.Viewmodel.Messung(aktiv);
            m_clLinieMenu.Viewmodel.BeschreibungEnabled = !aktiv;
            m_clLinieMenu.Viewmodel.CodeEnabled = !aktiv;
            m_clLinieMenu.Viewmodel.LayerEnabled = !aktiv;
            m_clLinieMenu.Viewmodel.DGMNeuEnabled = !aktiv;
            m_clLinieMenu.Viewmodel.ComboboxMessmodeEnabled = !aktiv;
        }

        private async Task btn_Messung_click(object sender, RoutedEventArgs e)
        {
            // The position of the machine that is loaded: the rover's measuring point or the
            // excavator's bucket reference point (with a rover, a check point takes its ground point).
            bool bBagger = CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator;
            // The position is read once at click time; later branches use this snapshot, except
            // the check point, which reads the rover's ground point instead.
            aldenor.GEO.Point3D clMessurePos = bBagger ? m_clExcavator.Pos_ExcavatorReference : m_clRover.Messure_Pos;
            switch (GetMessureBTNState())
            {
                // Red and Orange presses are ignored. Orange is set when a timed measurement
                // starts, so a second press during that measurement has no effect. States other
                // than Green also fall through without action.
                case eMessButtonState.Red:
                case eMessButtonState.Orange:
                    return;

                case eMessButtonState.Green:
                    switch (m_eMeasurementMode)
                    {
                        case eMeasurementMode.CheckPoint:
                            // A check point is taken only with an RTK fixed solution; any other
                            // position type drops the press silently.
                            if (m_clLastGGA.PositionType != e_POSITION_TYPE.RTKFestFergabe) return;

                            CL_obmenoPoint Point = new CL_obmenoPoint(bBagger ? m_clExcavator.Pos_ExcavatorReference : m_clRover.Ground_Pos);
                            Point.Attributes.DeviceInfo = m_csDeviceInfo;
                            // The horizontal and vertical standard deviations of the last GST
                            // record are written with three decimals, for example 0.0123 and
                            // 0.0207 become "H: 0.012 V: 0.021".
                            m_csPunktGenauigkeit = string.Format(cultInfo.NumberFormat, "H: {0:F3} V: {1:F3}", m_clLastGST.sdev_horizontal, m_clLastGST.sdev_vertical);
                            Point.Attributes.Precision = m_csPunktGenauigkeit;
                            m_clPrüfpunkt.SetMeassureData(Point, DateTime.Now, m_clLastGGA.Dt);
                            // The closing check runs only if the check-point object was not
                            // cancelled while taking the data.
                            if (!m_clPrüfpunkt.m_bCancel)
                                Check_CheckPointClosing(this, EventArgs.Empty);
                            break;

                        case eMeasurementMode.Maßband:
                            // The tape measure skips the precision check and WGS84 conversion. It
                            // passes an empty WGS84 point and NaN deviations.
                            Command_Messung(false, new aldenor.GEO.Point3D(clMessurePos.X, clMessurePos.Y, clMessurePos.Z), new WGS84Point(), double.NaN, double.NaN);
                            break;

                        case eMeasurementMode.Punkt_Präzisionsmessung:
                            // A precision measurement starts only when the chosen measuring time
                            // is at least 10 seconds; shorter choices leave the press without
                            // effect.
                            if (viewmodel.ComboBoxMesszeitSelectedItem.MeasureTime_Sec >= 10)
                            {

                                viewmodel.ComboBoxMesszeitEnabled = false;

                                BrilaZa_Tools.StartSplash();

                                // Each start adds the tick handlers again, and every stop path
                                // removes them with -=. Without the removal, a second start would
                                // run each handler twice per tick.
                                m_Timer_Messung.Tick += Timer_Messung_Tick;
                                m_Timer_Messung.IsEnabled = true;
                                m_Timer_Messung.Start();

                                m_Timer_Messung_Elapsed.Reset();
                                m_Timer_Messung_Elapsed.Start();

                                // The progress update timer fires every 250 ms, four times per
                                // second.
                                m_Timer_Messung_Update.Interval = new TimeSpan(0, 0, 0, 0, 250);
                                m_Timer_Messung_Update.Tick += Timer_Messung_Update_Tick;
                                m_Timer_Messung_Update.Start();

                                m_bMessung = true;
                                SetAnweisung(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("NaviInfo_RoverNichtBewegen","Fehler")), System.Windows.Media.Brushes.Orange);
                                grid_ProgressBar.Visibility = System.Windows.Visibility.Visible;
                                SetMessureBTNState(eMessButtonState.Orange);
                            }
                            break;

                        case eMeasurementMode.LocTabu_Höhenbezug:
                            // While a height-reference measurement is already running, further
                            // presses are ignored.
                            if (m_clFrame_Tabu.MeasurementRunning)
                                return;

                            m_clFrame_Tabu.MeasurementStart((int)frame_menue.ActualHeight);
                            SetAnweisung(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("NaviInfo_RoverNichtBewegen", "Fehler")), System.Windows.Media.Brushes.Orange);

                            break;

                        default:
                            // Outside console mode, a measuring time above 1 second starts the
                            // same timed sequence as the precision case. One second or less
                            // measures at once and checks the current GST deviations.
                            if (m_eWorkingMode != eWorkingMode.Console)
                            {
                                if (viewmodel.ComboBoxMesszeitSelectedItem.MeasureTime_Sec > 1)
                                {
                                    viewmodel.ComboBoxMesszeitEnabled = false;

                                    BrilaZa_Tools.StartSplash();

                                    m_Timer_Messung.Tick += Timer_Messung_Tick;
                                    m_Timer_Messung.IsEnabled = true;
                                    m_Timer_Messung.Start();

                                    m_Timer_Messung_Elapsed.Reset();
                                    m_Timer_Messung_Elapsed.Start();

                                    m_Timer_Messung_Update.Interval = new TimeSpan(0, 0, 0, 0, 250);
                                    m_Timer_Messung_Update.Tick += Timer_Messung_Update_Tick;
                                    m_Timer_Messung_Update.Start();

                                    m_bMessung = true;
                                    SetAnweisung(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("NaviInfo_RoverNichtBewegen", "Fehler")), System.Windows.Media.Brushes.Orange);
                                    grid_ProgressBar.Visibility = System.Windows.Visibility.Visible;
                                    SetMessureBTNState(eMessButtonState.Orange);
                                }
                                else
                                {
                                    Command_Messung(true, new aldenor.GEO.Point3D(clMessurePos), GroundToWGS84(clMessurePos), m_clLastGST.sdev_horizontal, m_clLastGST.sdev_vertical);
                                }
                            }
                            else
                            {
                                // In console mode the deviations are NaN, and Command_Messung
                                // skips the whole precision block for console mode anyway.
                                Command_Messung(true, new aldenor.GEO.Point3D(clMessurePos), GroundToWGS84(clMessurePos), double.NaN, double.NaN);
                            }
                            break;
                    }
                    break;
            }
        }
        private void btn_auswaehlen_Click(object sender, RoutedEventArgs e)
        {
            // The same button both starts and ends figure selection, depending on whether it is
            // currently shown as selected.
            if (btn_auswaehlen.GetIsSelect())
                Command_DeSelectFigure();
            else
                Command_SelectFigure_Start();
        }
        private void btn_Layer_Click(object sender, RoutedEventArgs e)
        {
            Command_Layer();
        }

        /// <summary>
        /// Transforms local X/Y/Z into WGS84. Longitude maps to L, latitude to B and altitude to H
        /// of the returned point.
        /// </summary>
        private WGS84Point GroundToWGS84(aldenor.GEO.Point3D _Point)
        {
            MinoTra.sWGS84 WGS84Coord = m_clTranformation.LocalToWGS84
                               (new MinoTra.sLocal()
                               {
                                   X = _Point.X,
                                   Y = _Point.Y,
                                   Z = _Point.Z
                               });

            return new WGS84Point { L = WGS84Coord.Longitude, B = WGS84Coord.Latitude, H = WGS84Coord.Altitude };
        }

        /// <summary>
        /// CheckGenauigkeit enables the accuracy prompt. dLage and dHöhe are the horizontal and
        /// vertical deviations compared against the limits and stored with the point.
        /// </summary>
        private void Command_Messung(bool CheckGenauigkeit, aldenor.GEO.Point3D MessurePoint, WGS84Point _WGS84Point, double dLage, double dHöhe)
        {
            SetDeviceInfo();

            bool Redraw = true; //true wird fast jedesmal ausgeführt
            aldenor.GEO.Point3D AktMessurePoint = null;
            aldenor.GEO.Point3D NewPoint = null;
            vdHandle TempCircleHandle = null;

            // Saving an area is disabled on every measurement. Only the Linie_Erweitern branch
            // enables it again, once the line has more than two points.
            if (m_clLinieMenu != null)
                m_clLinieMenu.Viewmodel.FlaecheSpeichernEnabled = false;

            try
            {
                // In console mode this whole block is skipped, so m_csPunktGenauigkeit and both
                // deviation fields keep their values from the previous measurement.
                if (m_eWorkingMode != eWorkingMode.Console)
                {
                    if (CheckGenauigkeit)
                    {
                        bool IsInacurate = false;
                        // The precision measurement uses its own limit m_dLimitMessung_Präz, and
                        // other modes use the configured precision. With a limit of 0.030, dLage
                        // 0.025 and dHöhe 0.041 count as inaccurate because the height exceeds it.
                        // NaN values never count, since comparisons with NaN are false.
                        if (m_eMeasurementMode == eMeasurementMode.Punkt_Präzisionsmessung)
                            IsInacurate = dHöhe > m_dLimitMessung_Präz || dLage > m_dLimitMessung_Präz;
                        else
                            IsInacurate = dHöhe > CL_OBMENO_Pilot_Global.m_clUserConfig.Precision || dLage > CL_OBMENO_Pilot_Global.m_clUserConfig.Precision;

                        if (IsInacurate)
                        {
                            SoundPlayer_Inaccurate.Play();
                            string LocMsg = string.Format(cultInfo, aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("MSG_GenauigkeitUngenügend", "Genauigkeit ungenügend") + "| |" + App.Translate("Glossar_Lage", "Lage") + ": {0:F3} |" + App.Translate("Glossar_Höhe", "Höhe") + ": {1:F3} | |" + App.Translate("MSG_MessungAuslösen", "Soll die Messung dennoch ausgeführt werden?")), dLage, dHöhe);

                            using (OBMENOMessageBoxen.ObmenoMessageBox frm = new ObmenoMessageBox(MsgTitle.Warnung, ButLayout.RedGreen, LocMsg, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                frm.ShowDialog();
                                // Cancel drops the measurement before anything is drawn. Before
                                // returning, the splash is stopped and the measurement flag is cleared.
                                if (frm.DialogResult == DialogResult.Cancel)
                                {
                                    m_Timer_Messung_Update.Stop();
                                    m_Timer_Messung_Update.Tick -= Timer_Messung_Update_Tick;
                                    pb_Messung.Value = 0;
                                    grid_ProgressBar.Visibility = System.Windows.Visibility.Hidden;
                                    if (m_eWorkingMode == eWorkingMode.Rover)
                                        viewmodel.ComboBoxMesszeitEnabled = true;
                                    m_bMessung = false;
                                    BrilaZa_Tools.StopSplash();
                                    return;
                                }
                            }
                        }
                    }
                    // When the measurement proceeds, the deviations are kept as text for the point
                    // attributes and as numbers in the two fields.
                    m_csPunktGenauigkeit = string.Format(cultInfo, "H: {0:F3} V: {1:F3}", dLage, dHöhe);
                    m_dMessungAbweichungLage = dLage;
                    m_dMessungAbweichungHöhe = dHöhe;
                }

                switch (m_eMeasurementMode)
                {
                    case eMeasurementMode.Punkt:
                    case eMeasurementMode.Punkt_Versatz:
                    case eMeasurementMode.Punkt_Präzisionsmessung:
                        // Without a point menu or drawing symbol, nothing is inserted; the
                        // instruction is still cleared.
                        if (m_clPunktMenu != null && m_clPunktMenu.Viewmodel.m_clToDrawSymbol != null)
                        {
                            // The temporary control points are cleared, so the inserted point
                            // carries only this one measurement.
                            m_clTempControlPoints.Clear();
                            AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                            // Offset mode shifts only the height: a measured Z of 100.00 with an
                            // offset of -1.50 gives 98.50.
                            if (m_eMeasurementMode == eMeasurementMode.Punkt_Versatz)
                                AktMessurePoint.Z = MessurePoint.Z + m_clPunktMenu.UC_Abstand.Value;

                            m_clTempControlPoints.Add(m_obmenoPointManager.GetNew_ControlPoint(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point));

                            // An offset point is stored as calculated and a precision point as a
                            // fix point. Every other point is stored as measured, with its WGS84
                            // coordinates.
                            if (m_eMeasurementMode == eMeasurementMode.Punkt_Versatz)
                                InsertCalculatedPoint(AktMessurePoint, eOBMENO_XDataID.PointCalculated, null);
                            else
                            if (m_eMeasurementMode == eMeasurementMode.Punkt_Präzisionsmessung)
                                Insert_FixPoint(AktMessurePoint, eOBMENO_XDataID.PointMeasured, _WGS84Point);
                            else
                                InsertPoint(AktMessurePoint, eOBMENO_XDataID.PointMeasured, _WGS84Point);
                        }

                        ClearAnweisung();
                        break;

                    case eMeasurementMode.Punkt_Meterstab:
                        m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(false);

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        // Each interim point in the multi-point modes gets a temporary circle of
                        // radius 0.25 on layer BRILAZA_Temp. Its handle is kept in
                        // m_liTempVdHandles next to the point in m_liPoints.
                        TempCircleHandle = CL_aldenorVDRAW.CreateCircle(m_vd_Frame.m_vd_Dokument, AktMessurePoint, 0.25, "BRILAZA_Temp", 0, null);
                        m_liPoints.Add(AktMessurePoint);
                        m_liTempVdHandles.Add(TempCircleHandle);
                        m_clTempControlPoints.Add(m_obmenoPointManager.GetNew_ControlPoint(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point));

                        // On the second point, the line from point 1 to point 2 is extended past
                        // point 2 by the ruler length. For points (0,0,0) and (2,0,0) and a ruler
                        // length of 1, the factor is 1/2 = 0.5 and the new point is (3,0,0).
                        if (m_liPoints.Count == 2)
                        {
                            double ExtraFactor = m_clPunktMenu.UC_Meterstab.Meterstab_1 / m_liPoints[1].Distance3D(m_liPoints[0]);
                            NewPoint = new aldenor.GEO.Point3D(m_liPoints[1].X + ExtraFactor * (m_liPoints[1].X - m_liPoints[0].X), m_liPoints[1].Y + ExtraFactor * (m_liPoints[1].Y - m_liPoints[0].Y), m_liPoints[1].Z + ExtraFactor * (m_liPoints[1].Z - m_liPoints[0].Z));
                            InsertCalculatedPoint(NewPoint, eOBMENO_XDataID.PointCalculated, null);
                            Redraw = true;
                            StopFunctions_Point(false);
                        }
                        break;

                    case eMeasurementMode.Punkt_Einfluchten:
                        m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(false);

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        TempCircleHandle = CL_aldenorVDRAW.CreateCircle(m_vd_Frame.m_vd_Dokument, AktMessurePoint, 0.25, "BRILAZA_Temp", 0, null);
                        m_liPoints.Add(AktMessurePoint);
                        m_liTempVdHandles.Add(TempCircleHandle);
                        m_clTempControlPoints.Add(m_obmenoPointManager.GetNew_ControlPoint(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point));

                        // Four points define two lines, 1-2 and 4-3. Their 2D intersection is
                        // inserted as a calculated point only when the call reports one. The
                        // collection is stopped either way.
                        if (m_liPoints.Count == 4)
                        {
                            aldenor.GEO.Point3D SchnittPunkt = new aldenor.GEO.Point3D();
                            if (aldenor.TG.CLgtcTG.Intersect2D(m_liPoints[0], m_liPoints[1], m_liPoints[3], m_liPoints[2], false, SchnittPunkt))
                            {
                                if (m_clPunktMenu != null && m_clPunktMenu.Viewmodel.m_clToDrawSymbol != null)
                                {
                                    InsertCalculatedPoint(SchnittPunkt, eOBMENO_XDataID.PointCalculated, null);
                                    Redraw = true;
                                }
                            }
                            StopFunctions_Point(false);
                        }
                        break;

                    case eMeasurementMode.Punkt_HoeheLage:
                        m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(false);

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        TempCircleHandle = CL_aldenorVDRAW.CreateCircle(m_vd_Frame.m_vd_Dokument, AktMessurePoint, 0.25, "BRILAZA_Temp", 0, null);

                        // The first press fixes the position and the second the height, as the
                        // instructions "1. Lage messen" and "2. Höhe messen" tell the user.
                        m_liPoints.Add(AktMessurePoint);
                        m_liTempVdHandles.Add(TempCircleHandle);
                        m_clTempControlPoints.Add(m_obmenoPointManager.GetNew_ControlPoint(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point));

                        SetAnweisung("2. Höhe messen");

                        if (m_liPoints.Count == 2 && m_clPunktMenu != null)
                        {
                            if (m_clPunktMenu.Viewmodel.m_clToDrawSymbol != null)
                            {
                                // Lage (X/Y) comes from the first measurement and the height from
                                // the machine's current position (rover's ground point, excavator's
                                // reference point), not from the second measured point, and no WGS84
                                // coordinates are stored.
                                NewPoint = new aldenor.GEO.Point3D(m_liPoints[0].X, m_liPoints[0].Y, (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator ? m_clExcavator.Pos_ExcavatorReference : m_clRover.Ground_Pos).Z);
                                InsertPoint(NewPoint, eOBMENO_XDataID.PointMeasured, new WGS84Point());
                                SetAnweisung("1. Lage messen");
                                StopFunctions_Point(false);
                            }
                        }
                        break;

                    case eMeasurementMode.Punkt_RadienMittelpunkt:
                        m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(false);
                        // The measuring-mode combo box stays enabled in this mode, unlike the
                        // other multi-point point modes.
                        m_clPunktMenu.Viewmodel.ComboboxMessmodeEnabled = true;

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        TempCircleHandle = CL_aldenorVDRAW.CreateCircle(m_vd_Frame.m_vd_Dokument, AktMessurePoint, 0.25, "BRILAZA_Temp", 0, null);
                        m_liPoints.Add(AktMessurePoint);
                        m_liTempVdHandles.Add(TempCircleHandle);
                        m_clTempControlPoints.Add(m_obmenoPointManager.GetNew_ControlPoint(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point));

                        // From the third point on, a fit is run over all collected points, and
                        // only a return value of 0 produces a centre. The centre's height comes
                        // from a plane through the points at the fitted X/Y, and the fitted m_dA
                        // is written as the radius text.
                        if (m_liPoints.Count >= 3)
                        {
                            aldenor.GEO.aldenorEllipse RadienPunkt = new aldenor.GEO.aldenorEllipse();
                            if (RadienPunkt.Ausgleichung(m_liPoints, false) == 0)
                            {
                                aldenor.GEO.Ebene Plane = new aldenor.GEO.Ebene(m_liPoints);
                                aldenor.GEO.Point3D RadienMittelpunkt = new aldenor.GEO.Point3D(RadienPunkt.m_dX, RadienPunkt.m_dY, AktMessurePoint.Z);
                                RadienMittelpunkt.Z = Plane.Height(RadienPunkt.m_dX, RadienPunkt.m_dY);
                                string Bemerkung = string.Format(cultInfo, "Radius={0:F2}", RadienPunkt.m_dA);
                                // The first successful fit inserts and highlights the centre
                                // point. A fourth point instead adds its control point to that
                                // centre and updates its position and radius text.
                                if (m_clObmenoPointCircleCenter != null)
                                {
                                    m_clObmenoPointCircleCenter.ControlPoints.Add(m_clTempControlPoints[m_clTempControlPoints.Count - 1]);
                                    m_clObmenoPointCircleCenter.Update(RadienMittelpunkt, m_vd_Frame.m_vd_Dokument);
                                    m_clObmenoPointCircleCenter.Attributes.UpdateDescription(Bemerkung);
                                }
                                else if (m_clPunktMenu != null && m_clPunktMenu.Viewmodel.m_clToDrawSymbol != null)
                                {
                                    m_clObmenoPointCircleCenter = InsertCalculatedPoint(RadienMittelpunkt, eOBMENO_XDataID.PointCalculated, Bemerkung);
                                    m_clObmenoPointCircleCenter.Attributes.HighLight(m_vd_Frame.m_vd_Dokument, true);
                                    SetAnweisung("4. Punkt messen für höhere Genauigkeit");
                                }
                            }
                        }
                        // Four points end the collection, even when no fit succeeded.
                        if (m_liPoints.Count == 4)
                        {
                            SetAnweisung("3 Punkte messen");
                            StopFunctions_Point(false);
                        }
                        break;

                    case eMeasurementMode.Linie:
                    case eMeasurementMode.Linie_Versatz:
                        m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(false);

                        // The first point of a line starts a new line, tags it with the current
                        // terrain-model key during DGM capture and locks the line settings. Later
                        // points make undo available instead.
                        if (m_nCurrNrOfPointsInLine == 0)
                        {
                            m_bActionIsCanceled = false;
                            m_obmenoCurrentLine = m_obmenoLineManager.StartLine(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.m_clToDrawSymbol);
                            if (m_bDGMaufnahme)
                                m_obmenoCurrentLine.KeysOfDedicatedDgms.Add(m_nAktDgmKey);
                            Line_Messung_aktiv(true);
                        }
                        else
                        {
                            Set_Undo_On();
                        }

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        if (m_eMeasurementMode == eMeasurementMode.Linie_Versatz)
                            AktMessurePoint.Z = MessurePoint.Z + m_clLinieMenu.UC_Abstand.Value;

                        m_clLastPointOfLine = m_obmenoLineManager.AddPointToLine(AktMessurePoint, true, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", _WGS84Point);

                        CL_obmenoLine NewLine = m_obmenoLineManager.GetCurrentLine();
                        NewLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                        // A new line is added to the collection and saved; later points only save
                        // the existing collection.
                        if (m_nCurrNrOfPointsInLine == 0)
                            m_clPointsAndLines.AddAndSave(NewLine);
                        else
                            m_clPointsAndLines.Save();

                        // The counter rises after the point is stored, so SetLineButtons sees the
                        // new count, for example 1 after the first point.
                        m_nCurrNrOfPointsInLine++;
                        SetLineButtons(m_nCurrNrOfPointsInLine);
                        break;

                    case eMeasurementMode.Linie_Bogen:
                        Line_Messung_aktiv(true);

                        m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(false);

                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);
                        TempCircleHandle = CL_aldenorVDRAW.CreateCircle(m_vd_Frame.m_vd_Dokument, AktMessurePoint, 0.25, "BRILAZA_Temp", 0, null);

                        m_liPoints.Add(AktMessurePoint);
                        m_liTempVdHandles.Add(TempCircleHandle);
                        m_obmenoLineManager.AddPointToArc(AktMessurePoint, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, _WGS84Point);

                        // An arc can be finished from three points on, and the eighth point ends
                        // the collection automatically.
                        if (m_liPoints.Count >= 3)
                            m_clLinieMenu.Viewmodel.LinienzugEndeEnabled = true;

                        if (m_liPoints.Count == 8)
                            StopFunctions_Line(false);
                        break;

                    case eMeasurementMode.Linie_Erweitern:
                        Set_Undo_On();
                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);

                        m_clLastPointOfLine = m_obmenoLineManager.AddPointToLine(AktMessurePoint, true, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", _WGS84Point);
                        m_nCurrNrOfPointsInLine++;
                        m_obmenoCurrentLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                        m_clPointsAndLines.Save();

                        // With 2 points the line can be ended. With 3 or more it can also be
                        // closed and saved as an area, and Esc is disabled while extending.
                        m_clLinieMenu.Viewmodel.LinienzugEndeEnabled = m_nCurrNrOfPointsInLine > 1;
                        m_clLinieMenu.Viewmodel.LinienzugSchliessenEnabled = m_nCurrNrOfPointsInLine > 2;
                        m_clLinieMenu.Viewmodel.FlaecheSpeichernEnabled = m_nCurrNrOfPointsInLine > 2;
                        m_clLinieMenu.Viewmodel.EscIsEnable = false;
                        break;

                    case eMeasurementMode.Linie_Bündel:
                        // The point is handed to the bundle view model. The button goes back to
                        // Red, so another press is ignored until the button becomes Green again.
                        m_ucLinieBundel.viewmodel_LineBundel.Set_MeasurePoint(MessurePoint);
                        SetMessureBTNState(eMessButtonState.Red);
                        ClearAnweisung();
                        break;

                    case eMeasurementMode.Maßband:
                        if (m_nCurrNrOfPointsInLine == 0)
                        {
                            // The first tape point starts a red solid line of width 0.05 on the
                            // rubber-band layer, built from a new symbol. Later points enable
                            // undo.
                            m_obmenoCurrentLine = m_obmenoLineManager.StartLine(m_vd_Frame.m_vd_Dokument,
                                new CL_obmenoLineSymbol("Rubberband", 0.05, "SOLID", m_csLayerRuberband, "Red", new CL_obmenoLineSymbolCollection()));
                        }
                        else
                        {
                            Set_Undo_On();
                        }
                        AktMessurePoint = new aldenor.GEO.Point3D(MessurePoint);

                        m_clLastPointOfLine = m_obmenoLineManager.AddPointToLine(AktMessurePoint, true, CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

                        m_nCurrNrOfPointsInLine++;
                        // The tape-measure display is refreshed from the rubber-band line found by
                        // handle m_vdRubberband, together with the current line.
                        UC_Massband.Update((vdLine)m_vd_Frame.m_vd_Dokument.FindFromHandle(m_vdRubberband, typeof(vdLine)), m_obmenoCurrentLine, true);

                        break;

                    case eMeasurementMode.Baugrube_Höhenbezug:
                        // The measured height and the reference height from the height check are
                        // both handed to the excavation assistant.
                        m_clBaugrube.m_UC_Baugrube.Ref_Height_Measurement = MessurePoint.Z;
                        m_clBaugrube.m_UC_Baugrube.Ref_Height = m_ucCheckHeight.ReferenceHeight;
                        ClearAnweisung();

                        // zurück zur Baugrube Geo Maske!
                        frame_menue.NavigationService.GoBack();
                        // After returning to the excavation screen, the button is hidden and the
                        // mode reset to None, so later presses do nothing until a new mode is set.
                        SetMessureBTNState(eMessButtonState.NotVisible);
                        m_eMeasurementMode = eMeasurementMode.None;
                        break;

                    case eMeasurementMode.Baugrube_PolyLine:
                        m_clBaugrube.Baugrube_Polyline_Point_Add(MessurePoint);
                        break;

                    case eMeasurementMode.Baugrube_Circle_1:
                    case eMeasurementMode.Baugrube_Circle_2:
                    case eMeasurementMode.Baugrube_Circle_3:
                        m_clBaugrube.Baugrube_Circle_Point_Add(MessurePoint);
                        break;

                    case eMeasurementMode.SLA:
                        m_clMainMenu.SLA_SetPoint(MessurePoint);
                        break;

                    case eMeasurementMode.HobA:
                        m_clMainMenu.HobA_SetPoint(MessurePoint, _WGS84Point);
                        break;

                    case eMeasurementMode.Ebene_Punkt:
                    case eMeasurementMode.Ebene_Linie:
                        // The plane sidebar receives the point only if it exists, but the button
                        // is hidden in either case.
                        if (m_clSidebar_Ebene != null)
                            m_clSidebar_Ebene.SetPoint(MessurePoint);
                        SetMessureBTNState(eMessButtonState.NotVisible);

                        break;
                }

                // A rover with its laser active plays the laser sound; every other successful
                // measurement plays the success sound.
                if (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Rover && m_clRover.LaserAktiv)
                    SoundPlayer_LaserX.Play();
                else
                    SoundPlayer_Successfully.Play();

                // The progress display is reset after every measurement that was not cancelled;
                // the Cancel path above does the same before returning.
                m_Timer_Messung_Update.Stop();
                m_Timer_Messung_Update.Tick -= Timer_Messung_Update_Tick;
                pb_Messung.Value = 0;
                grid_ProgressBar.Visibility = System.Windows.Visibility.Hidden;
                System.Threading.Thread.Sleep(50);

                if (m_clPunktMenu != null)
                {
                    // The next point number is previewed only when automatic numbering is off and
                    // the point menu is the frame's current content. Precision measurements read
                    // it from the fix-point manager.
                    if (m_eMeasurementMode == eMeasurementMode.Punkt_Präzisionsmessung)
                    {
                        if (!m_obmenoPointManager_FixPoints.PunktNo_Auto)
                        {
                            if (frame_menue.Content == m_clPunktMenu)
                                m_clPunktMenu.Viewmodel.lbl_Punktnummer = m_obmenoPointManager_FixPoints.PreviewOfNextPointNo;
                        }
                    }
                    else
                    {
                        if (!m_obmenoPointManager.PunktNo_Auto)
                        {
                            if (frame_menue.Content == m_clPunktMenu)
                                m_clPunktMenu.Viewmodel.lbl_Punktnummer = m_obmenoPointManager.PreviewOfNextPointNo;
                        }
                    }
                }
                if (Redraw)
                    m_vd_Frame.m_vd_Dokument.Redraw(false);
            }
            catch { }

            // This reset lies after the try/catch, so an exception inside the try still ends with
            // the measurement flag cleared and the splash stopped.
            if (m_eWorkingMode == eWorkingMode.Rover)
                viewmodel.ComboBoxMesszeitEnabled = true;
            m_bMessung = false;

            System.Threading.Thread.Sleep(500);
            BrilaZa_Tools.StopSplash();
        }

        /// <summary>
        /// Cancelling undoes everything a timed start set up: the three timers stop, both tick
        /// handlers are removed and the progress bar is hidden. The button returns to Green so the
        /// next press starts a new measurement.
        /// </summary>
        private void btn_Messung_Abbrechen_Click(object sender, RoutedEventArgs e)
        {
            m_Timer_Messung.Stop();
            m_Timer_Messung.Tick -= Timer_Messung_Tick;
            m_Timer_Messung.IsEnabled = false;

            m_Timer_Messung_Elapsed.Stop();
            m_Timer_Messung_Elapsed.Reset();

            m_Timer_Messung_Update.Stop();
            m_Timer_Messung_Update.Tick -= Timer_Messung_Update_Tick;

            grid_ProgressBar.Visibility = System.Windows.Visibility.Hidden;
            m_bMessung = false;

            if (m_eWorkingMode == eWorkingMode.Rover)
                viewmodel.ComboBoxMesszeitEnabled = true;
            SetMessureBTNState(eMessButtonState.Green);

            // The collected m_liMessurePoint entries are cleared so that a new measurement starts
            // from an empty list.
            m_liMessurePoint.Clear();
            pb_Messung.Value = 0;
            ClearAnweisung();
            BrilaZa_Tools.StopSplash();
        }
    }

}
