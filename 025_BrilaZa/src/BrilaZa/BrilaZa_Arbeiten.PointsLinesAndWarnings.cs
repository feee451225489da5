/*
 * Puts measured, fixed and calculated points into the VectorDraw document and runs the lifecycle
 * of line measurements: starting extended functions, closing lines, stopping them and cancelling
 * them. It also drives on-screen feedback: the instruction banner, the warnings, the vertical
 * light bar, the tape-measure toggle and the coordinate and configuration dialogs. The start,
 * close and stop methods branch on the shared field m_eMeasurementMode. StartExtendedFunctions
 * sets that field, and the close and stop methods read it. The stop and start methods share the
 * working state they reset: m_liPoints, m_liTempVdHandles, m_clTempControlPoints and
 * m_clObmenoPointCircleCenter. Two DGM helpers step along X through a triangulated surface to find
 * where its data begins and ends. Two converters map receiver tilt records onto Slope_Data.
 */
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using HidSharp;
using Microsoft.Win32;
using obmeno.DGM;
using obmeno.LocTabu;
using obmeno.LogScale;
using obmeno.PaL;
using obmeno.PaLSelection;
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.Receiver.Konfig;
using obmeno.Sensors;
using obmeno.Util;
using obmeno.WPF;
using obmeno.WPF.OBMENO_Button;
using SplashScreenClientLib;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
        /// <summary>
        /// Builds a new point from the symbol chosen in the point menu, the current precision text,
        /// the device info and the WGS84 position. Any temporary control points collected so far
        /// are attached to it. While DGM recording is on, the point is linked to the current DGM
        /// key. It is then drawn, added and saved in one call.
        /// </summary>
        private void InsertPoint(Point3D clNewPoint, obmeno.PaL.eOBMENO_XDataID eOBMENO_XData, obmeno.PaL.WGS84Point WGS84Point)
        {
            string _csSymbolFN = m_clPunktMenu.Viewmodel.m_clToDrawSymbol.FullFilename;

            // Neuen Punkt zur VD-Datenbank hinzufügen:
            CL_obmenoPoint clPoint = m_obmenoPointManager.GetNew_obmenoPoint(clNewPoint, m_clPunktMenu.Viewmodel.m_clToDrawSymbol,
                m_csPunktGenauigkeit, m_csDeviceInfo, WGS84Point, eOBMENO_XData);
            if (m_clTempControlPoints.Count > 0) clPoint.AddControlPoints(m_clTempControlPoints);
            if (m_bDGMaufnahme) clPoint.KeysOfDedicatedDgms.Add(m_nAktDgmKey);
            m_clPointsAndLines.DrawAddAndSave(clPoint, m_vd_Frame.m_vd_Dokument, _csSymbolFN, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
        }

        /// <summary>
        /// Creates the point through the separate fixed-point manager and adds a clone of it to the
        /// fixed-point collection. The whole collection is written to the site's CSV file. The
        /// collection is then emptied, and the file is read back as ReferencePoint entries and
        /// redrawn, so the drawing shows exactly what the file now holds, the new point included.
        /// </summary>
        private void Insert_FixPoint(Point3D clNewPoint, obmeno.PaL.eOBMENO_XDataID eOBMENO_XData, obmeno.PaL.WGS84Point WGS84Point)
        {
            obmeno.PaL.CL_obmenoPoint clPoint = m_obmenoPointManager_FixPoints.GetNew_obmenoPoint(clNewPoint, m_clPunktMenu.Viewmodel.m_clToDrawSymbol,
                m_csPunktGenauigkeit, m_csDeviceInfo, WGS84Point, eOBMENO_XData);
            m_clFixAndStakeOutPoints.FixPoints.Add(clPoint.Clone(), 3);
            // When no fixed-point file name is configured, the default name is stored in the user
            // config itself, so later reads and writes use the same file.
            if (string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Festpunkte)) CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Festpunkte = "Festpunkte.koo";
            string _File = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Festpunkte);
            // The write must happen before RemoveAll below, otherwise the reread would find the
            // file without the current collection.
            m_clFixAndStakeOutPoints.Fixpoint_WriteToCsv(_File);

            m_clFixAndStakeOutPoints.FixPoints.RemoveAll(m_vd_Frame.m_vd_Dokument);
            m_clFixAndStakeOutPoints.ReadCsv(_File, obmeno.PaL.eDateMode.New, obmeno.PaL.eOBMENO_XDataID.ReferencePoint);
            m_clFixAndStakeOutPoints.Draw(m_vd_Frame.m_vd_Dokument, m_obmenoPointManager_FixPoints, obmeno.PaL.eOBMENO_XDataID.ReferencePoint, CL_OBMENO_Pilot_Global.m_csApplicationName);
        }

        /// <summary>
        /// Works like InsertPoint, but the precision text is fixed to "Calculated" and the WGS84
        /// position is a new, empty one. The created point is returned so the caller can keep
        /// working with it.
        /// </summary>
        private obmeno.PaL.CL_obmenoPoint InsertCalculatedPoint(Point3D clNewPoint, obmeno.PaL.eOBMENO_XDataID eOBMENO_XData, string csDescription)
        {
            string _csSymbolFN = m_clPunktMenu.Viewmodel.m_clToDrawSymbol.FullFilename;

            // Neuen Punkt zur VD-Datenbank hinzufügen:
            CL_obmenoPoint clPoint = m_obmenoPointManager.GetNew_obmenoPoint(clNewPoint, m_clPunktMenu.Viewmodel.m_clToDrawSymbol,
                "Calculated", m_csDeviceInfo, new obmeno.PaL.WGS84Point());

            // The description is appended after a space so the text set by GetNew_obmenoPoint is
            // kept. Null or blank text leaves it untouched.
            if (!String.IsNullOrWhiteSpace(csDescription))
                clPoint.Attributes.Description += " " + csDescription;

            if (m_clTempControlPoints.Count > 0) clPoint.AddControlPoints(m_clTempControlPoints);
            if (m_bDGMaufnahme) clPoint.KeysOfDedicatedDgms.Add(m_nAktDgmKey);
            m_clPointsAndLines.DrawAddAndSave(clPoint, m_vd_Frame.m_vd_Dokument, _csSymbolFN, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

            return clPoint;
        }

        /// <summary>
        /// Finishes the line being measured, chosen by m_eMeasurementMode. For plain and offset
        /// lines, the line is optionally closed or closed as an area, ended, and then updated and
        /// saved with the line symbol. For line extension, the extended line gets a new
        /// description, the data is saved and the extension is stopped. Arc mode does nothing here.
        /// The button and undo/cancel resets at the end run in every mode.
        /// </summary>
        internal void Command_LineClose(eLineEnd e_LineEnd)
        {
            obmeno.PaL.CL_obmenoLine _clObmenoLine = null;
            bool bArea = m_clLinieMenu.btn_Fläche_Speichern_neu.GetIsActive();
            string _csSymbolFN = String.Empty;
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Linie:
                case eMeasurementMode.Linie_Versatz:
                    // Closing or closing as an area has to happen before EndLine, which hands back
                    // the finished line; with any other eLineEnd the line is ended open.
                    switch (e_LineEnd)
                    {
                        case eLineEnd.Area:
                            m_obmenoLineManager.CloseLineAsArea();
                            break;

                        case eLineEnd.Close:
                            m_obmenoLineManager.CloseLine();
                            break;

                        default:
                            break;
                    }
                    _clObmenoLine = m_obmenoLineManager.EndLine(CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", obmeno.PaL.eOBMENO_XDataID.Line);
                    ClearRubberBand();
                    m_vd_Frame.m_vd_Dokument.Redraw(false);
                    // Resets the point count so the next line starts from zero.
                    m_nCurrNrOfPointsInLine = 0;
                    m_clPointsAndLines.UpdateAndSave(_clObmenoLine, m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.m_clToDrawSymbol, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                    break;

                case eMeasurementMode.Linie_Erweitern:
                    switch (e_LineEnd)
                    {
                        case eLineEnd.Area:
                            m_obmenoLineManager.CloseLineAsArea();
                            break;

                        case eLineEnd.Close:
                            m_obmenoLineManager.CloseLine();
                            break;

                        default:
                            break;
                    }
                    m_obmenoCurrentLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                    m_clPointsAndLines.Save();
                    // StopFunctions_Line clears m_obmenoCurrentLine, so it has to run after
                    // UpdateLineDescription above.
                    StopFunctions_Line(true);
                    // After an extension, the measure button turns red and Start is enabled again,
                    // so the user must start the function anew.
                    SetMessureBTNState(eMessButtonState.Red);
                    SetAnweisung(
                        "Funktion mit Start starten");
                    m_clLinieMenu.Viewmodel.StartIsEnable = true;
                    break;

                case eMeasurementMode.Linie_Bogen:
                    break;

                default:
                    break;
            }

            // These resets run for every mode, including Linie_Bogen and any mode not listed.
            Line_Messung_aktiv(false);
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(true);
            m_clLinieMenu.Viewmodel.Buttons_LineClose_etc_Off();
            Set_Undo_Off();
            Set_Cancel_Off();
        }

        /// <summary>
        /// Enables the line-end button from two points onwards, and closing or saving as an area
        /// from three. Example: No = 2 enables only the end button; No = 3 enables all three.
        /// </summary>
        internal void SetLineButtons(int No)
        {
            m_clLinieMenu.Viewmodel.LinienzugEndeEnabled = (No > 1) ? true : false;
            m_clLinieMenu.Viewmodel.LinienzugSchliessenEnabled = (No > 2) ? true : false;
            m_clLinieMenu.Viewmodel.FlaecheSpeichernEnabled = (No > 2) ? true : false;
        }

        /// <summary>
        /// Marks each temporary figure as deleted by its handle and refreshes it. Handles that no
        /// longer resolve to a figure are skipped. The handle list is cleared afterwards, so a
        /// second call finds nothing to drop.
        /// </summary>
        private void DropTempVdFigures()
        {
            foreach (vdHandle _handle in m_liTempVdHandles)
            {
                vdFigure figure = (vdFigure)m_vd_Frame.m_vd_Dokument.FindFromHandle(_handle, typeof(vdFigure));
                if (figure != null)
                {
                    figure.Deleted = true;
                    figure.Invalidate();
                    figure.Update();
                }
            }
            m_liTempVdHandles.Clear();
        }

        /// <summary>
        /// Only the second extended property, at index 1, is checked. Its name must equal the
        /// application name, and its value, read as an int, must equal the requested ID. If there
        /// are no properties, fewer than two, or the name differs, the result is false.
        /// </summary>
        internal bool Check_XData(vdFigure clVdFigure, obmeno.PaL.eOBMENO_XDataID _eXDataID)
        {
            vdXProperties XProps = clVdFigure.XProperties;
            if (XProps == null || XProps.Count < 2) return false;
            if (XProps[1].Name != CL_OBMENO_Pilot_Global.m_csApplicationName) return false;
            int Value = (int)XProps[1].PropValue;
            return Value == (int)_eXDataID;
        }

        /// <summary>
        /// Stores the requested mode, clears the cancel flag and resets the state the mode needs
        /// before the first measurement. The result is true, except for the bundle, extend and
        /// connect modes, which return what their command method returns. Modes not listed only
        /// change the mode.
        /// </summary>
        internal bool StartExtendedFunctions(eMeasurementMode _eMeasurementMode)
        {
            m_bActionIsCanceled = false;
            bool bReturn = true;
            m_eMeasurementMode = _eMeasurementMode;
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Punkt_Meterstab:
                case eMeasurementMode.Punkt_Einfluchten:
                case eMeasurementMode.Punkt_RadienMittelpunkt:
                    // The three point helpers also clear the collected control points and the
                    // circle center; the offset modes below keep the control points.
                    m_liPoints.Clear();
                    DropTempVdFigures();
                    m_clTempControlPoints.Clear();
                    m_clObmenoPointCircleCenter = null;
                    SetMessureBTNState(eMessButtonState.Green);
                    break;

                case eMeasurementMode.Punkt_Versatz:
                case eMeasurementMode.Linie_Versatz:
                    m_liPoints.Clear();
                    DropTempVdFigures();
                    m_clObmenoPointCircleCenter = null;
                    SetMessureBTNState(eMessButtonState.Green);
                    if (m_eMeasurementMode == eMeasurementMode.Linie_Versatz)
                    {
                    }
                    break;

                case eMeasurementMode.Linie_Bündel:
                    bReturn = Command_Linie_Bündel();
                    break;

                case eMeasurementMode.Linie_Bogen:
                    m_liPoints.Clear();
                    DropTempVdFigures();
                    // The arc is started in the line manager with the line symbol;
                    // StopFunctions_Line ends it with EndArc.
                    m_obmenoLineManager.StartArc(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.m_clToDrawSymbol);
                    SetMessureBTNState(eMessButtonState.Green);
                    break;

                case eMeasurementMode.Linie_Erweitern:
                    // The button is set red before the extend command runs.
                    SetMessureBTNState(eMessButtonState.Red);
                    bReturn = Command_LinienErweitern();
                    break;

                case eMeasurementMode.Linie_Verbinden:
                    bReturn = Command_LinienVerbinden();
                    break;

                default:
                    break;
            }
            return bReturn;
        }

        /// <summary>
        /// Ends a point function. In circle-center mode, the highlight on the computed center is
        /// removed only when at least three points were taken and a center exists. Every mode then
        /// gets the same reset of points, temporary figures, control points and center. The redraw
        /// is optional.
        /// </summary>
        internal void StopFunctions_Point(bool bRedraw)
        {
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Punkt_RadienMittelpunkt:
                    if (m_liPoints.Count >= 3 && m_clObmenoPointCircleCenter != null)
                    {
                        m_clObmenoPointCircleCenter.Attributes.HighLight(m_vd_Frame.m_vd_Dokument, false);
                    }
                    break;

                case eMeasurementMode.Punkt:
                    m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(true);
                    break;

                default:
                    break;
            }
            m_clPunktMenu.Viewmodel.ErweiterteButtons_Enable(true);
            m_liPoints.Clear();
            DropTempVdFigures();
            m_clTempControlPoints.Clear();
            m_clObmenoPointCircleCenter = null;
            if (bRedraw) m_vd_Frame.m_vd_Dokument.Redraw(false);
        }

        /// <summary>
        /// Ends a line function. An arc is finished with EndArc; if one was produced, it is linked
        /// to the DGM, saved and its measured points drawn. An extension is completed only if a
        /// current line exists; its description is updated, the DGMs linked to it are refreshed and
        /// the data is serialized. Bundle mode cancels the running VectorDraw action, and plain or
        /// offset lines are discarded. The common reset follows, and m_obmenoCurrentLine is cleared
        /// last.
        /// </summary>
        internal void StopFunctions_Line(bool bRedraw)
        {
            obmeno.PaL.CL_obmenoLine clObmenoLine = null;
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Linie_Bogen:
                    clObmenoLine = m_obmenoLineManager.EndArc(CL_OBMENO_Pilot_Global.m_csApplicationName,
                        "PointsAndLines");
                    if (clObmenoLine != null)
                    {
                        if (m_bDGMaufnahme) clObmenoLine.KeysOfDedicatedDgms.Add(m_nAktDgmKey);
                        m_clPointsAndLines.AddAndSave(clObmenoLine);
                        clObmenoLine.DrawAllMeasuredPoints(m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                    }
                    break;

                case eMeasurementMode.Linie_Erweitern:
                    if (m_obmenoCurrentLine != null)
                    {
                        clObmenoLine = m_obmenoLineManager.EndAppendToLine(CL_OBMENO_Pilot_Global.m_csApplicationName,
                            "PointsAndLines",
                            obmeno.PaL.eOBMENO_XDataID.Line);
                        if (clObmenoLine != null)
                        {
                            clObmenoLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                            // DGMs are recomputed only when the extended line is linked to at
                            // least one DGM key.
                            if (clObmenoLine.KeysOfDedicatedDgms.Count > 0) m_clPointsAndLines.UpdateDGMs(m_vd_Frame.m_vd_Dokument, m_clDgmApp, clObmenoLine.KeysOfDedicatedDgms,
                                CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);
                        }
                        m_clPointsAndLines.SerializeXML();
                    }
                    // Removes the highlight from the extended line only when an appended line was
                    // actually returned.
                    if (clObmenoLine != null) CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, clObmenoLine.Attributes.VdrawHandle, false);
                    m_nCurrNrOfPointsInLine = 0;
                    ClearRubberBand();
                    break;

                case eMeasurementMode.Linie_Bündel:
                    m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
                    m_bActionIsCanceled = true;
                    break;

                case eMeasurementMode.Linie:
                case eMeasurementMode.Linie_Versatz:
                    CancelActiveLine();
                    break;

                case eMeasurementMode.Linie_Verbinden:
                    break;

                default:
                    break;
            }
            m_liPoints.Clear();
            DropTempVdFigures();
            m_bActionCanBeCanceled = false;
            // Plain and offset lines leave the extended-function selection in the line menu as it
            // is; every other mode deselects it.
            if (m_eMeasurementMode != eMeasurementMode.Linie && m_eMeasurementMode != eMeasurementMode.Linie_Versatz) m_clLinieMenu.Viewmodel.erweiterte_funktionen_abwaehlen();

            if (bRedraw) m_vd_Frame.m_vd_Dokument.Redraw(false);
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(true);
            Line_Messung_aktiv(false);
            m_clLinieMenu.Viewmodel.Buttons_LineClose_etc_Off();
            Set_Undo_Off();

            m_obmenoCurrentLine = null;
        }

        /// <summary>
        /// Turns undo off, stops the line function with a redraw, re-enables mouse handling, then
        /// cancels both VectorDraw command actions and redraws once more.
        /// </summary>
        internal void CancelExtendedFunctions_Line(Visibility eMemVisibility, bool bRedraw)
        {
            Set_Undo_Off();
            StopFunctions_Line(true);
            m_bMouseEventOff = false;
            m_vd_Frame.m_vd_Dokument.CommandAction.Cancel();
            m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
            m_vd_Frame.m_vd_Dokument.Redraw(false);
        }

        /// <summary>
        /// If a tilt button exists and tilt is not Off, the user is told to switch tilt off and the
        /// measure button turns red; btn_RoverTilt_Click completes that request. Otherwise the tilt
        /// button is hidden. In both cases the measuring time is loaded.
        /// </summary>
        internal void PrecisionMeasurement_Selected()
        {
            if (m_ucRoverTilt_Button != null && m_ucRoverTilt_Button.RoverTiltButton.State != obmeno.Receiver.UserControls.clRoverTilt_Button.eState.Off)
            {
                SetAnweisung(App.Translate("", "Schrägmessung deaktivieren"));
                SetMessureBTNState(eMessButtonState.Red);
            }
            else
            {
                if (m_ucRoverTilt_Button != null) m_ucRoverTilt_Button.Visibility = Visibility.Hidden;
            }
            Command_Load_MeasuringTime(true);
        }

        #region Lichtbalken_Vertikal
        /// <summary>
        /// The bar is created on first use, with the border's height at that moment. It is taken
        /// out of the border, updated and put back. A NaN distance hides the bar column; any other
        /// value shows it.
        /// </summary>
        private void Lichtbalken_Vertikal_update(double dDistance)
        {
            if (m_Lichtbalken_Vertikal == null) m_Lichtbalken_Vertikal = new Vertical((int)Border_Lichtbalken_Vertikal.ActualHeight);
            Border_Lichtbalken_Vertikal.Child = null;
            m_Lichtbalken_Vertikal.Update(dDistance);
            Border_Lichtbalken_Vertikal.Child = m_Lichtbalken_Vertikal;

            if (double.IsNaN(dDistance))
                Lichtbalken_Vertikal_Enable(false, false);
            else
                Lichtbalken_Vertikal_Enable(true, false);
        }

        internal void Lichtbalken_Vertikal_Enable(bool IsEnable, bool Abtrag_IsVisible)
        {
            // Shows or hides the column by setting the grid width to 35 or 0.
            if (IsEnable)
            {
                Grid_Lichtbalken_Vertikal.Width = new GridLength(35);
            }
            else
            {
                Grid_Lichtbalken_Vertikal.Width = new GridLength(0);
            }
        }
        #endregion

        #region Windows

        /// <summary>
        /// Acts only while m_bMini is set: it clears the flag and shows the editor if there is one.
        /// </summary>
        private void WindowMaxi(object sender, EventArgs e)
        {
            if (m_bMini)
            {
                m_bMini = false;
                if (m_clEditor != null)
                {
                    m_clEditor.Visibility = Visibility.Visible;
                }
            }
        }
        #endregion

        /// <summary>
        /// Search for the DGM-Data which are located near of the clicked point.
        /// </summary>
        /// <param name="clDorvoVio">the actual Dgm with the Data</param>
        /// <param name="rhdir">header or left-right measurements</param>
        /// <param name="lrdir">left to right or right to left measurements</param>
        /// <param name="compareToZero">Search for Data with height=0 or != 0</param>
        private int dgmPointSearch(aldenor.DGM_VD.CL_dorvoVioRAW clDorvoVio, rhDirection rhdir, lrDirection lrdir, bool compareToZero, ref int nIndTriang, ref Point3D Pkt)
        {
            int nLoop = 0;
            // The step is one twentieth of the R range, or of the H range when the direction is
            // not rechts, and it is negated for left. Example: R_min 0 and R_max 40 give 2, or -2
            // when moving left.
            double incr = (rhdir == rhDirection.rechts) ?
                (-clDorvoVio.R_min + clDorvoVio.R_max) / 20.0 :
                (-clDorvoVio.H_min + clDorvoVio.H_max) / 20.0;
            incr = (lrdir == lrDirection.left) ? -incr : incr;
            // Steps X while the height test holds, at most 10 times, and leaves Y unchanged. Z is
            // zeroed before each interpolation, so the test only sees the height written for the
            // new X. The return value is the number of steps taken, from 0 to 10.
            while (((compareToZero && Pkt.Z == 0) || (!compareToZero && Pkt.Z != 0)) && (nLoop < 10))
            {
                Pkt.X += incr;
                Pkt.Z = 0;
                clDorvoVio.InterpolPktHoehe(Pkt, ref nIndTriang);
                nLoop++;
            }

            return nLoop;
        }

        /// <summary>
        /// Moves clPkt in X to the middle of the data run found next to it. The step is always one
        /// twentieth of the R range. If the start point already has a height, the first search
        /// takes no step, and the else branch measures from the start itself.
        /// </summary>
        private void dgmMidPoint(aldenor.DGM_VD.CL_dorvoVioRAW clDorvoVio, ref int nIndTriang, ref Point3D clPkt)
        {
            int nLoop = 0;
            Point3D PtL = new Point3D(clPkt.X, clPkt.Y, clPkt.Z);
            Point3D PtL1 = new Point3D(clPkt.X, clPkt.Y, clPkt.Z);
            Point3D PtR = new Point3D(clPkt.X, clPkt.Y, clPkt.Z);

            nLoop = dgmPointSearch(clDorvoVio, rhDirection.rechts, lrDirection.left, true, ref nIndTriang, ref clPkt);
            if (clPkt.Z == 0) // Daten links, Messfläche überschritten
            {
                //ruecksetzen (a copy, so that PtL keeps the start point for the restore below)
                clPkt = new Point3D(PtL.X, PtL.Y, PtL.Z);
                // No data within 10 steps to the left, so the search goes right from the start. If
                // there is no data there either, the start point is restored.
                nLoop = dgmPointSearch(clDorvoVio, rhDirection.rechts, lrDirection.right, true, ref nIndTriang, ref clPkt);
                if (clPkt.Z == 0) // Daten links und rechts, Messfläche überschritten
                {
                    clPkt = PtL;
                }
                else
                {
                    PtR.X = clPkt.X;
                    nLoop = dgmPointSearch(clDorvoVio, rhDirection.rechts, lrDirection.right, false, ref nIndTriang, ref clPkt);
                    // From the first point with data, the search walks right until the height is 0
                    // again and averages the two ends, minus one step. Example: step 2, data from
                    // X 10 until X 20 has none: (10 + 20 - 2) / 2 = 14, the middle of 10 and 18.
                    clPkt.X = (PtR.X + clPkt.X - (-clDorvoVio.R_min + clDorvoVio.R_max) / 20.0) * 0.5;
                }
            }
            else // Daten links, rechts kann gefahrenlos gesucht werden
            {
                PtL1.X = clPkt.X;
                nLoop = dgmPointSearch(clDorvoVio, rhDirection.rechts, lrDirection.left, false, ref nIndTriang, ref clPkt);
                // Mirror of the right-hand case. Example: step 2, data at X 30, none at X 20: (30
                // + 20 + 2) / 2 = 26, the middle of 30 and 22.
                clPkt.X = (PtL1.X + clPkt.X + (-clDorvoVio.R_min + clDorvoVio.R_max) / 20.0) * 0.5;
            }
        }

        #region Messzeit
        private void ListBox_Messzeit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no selection, the timer interval stays as it was.
            if (viewmodel.ComboBoxMesszeitSelectedItem != null) m_Timer_Messung.Interval = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(viewmodel.ComboBoxMesszeitSelectedItem.MeasureTime_mSec));
        }
        #endregion

        /// <summary>
        /// During a precision measurement, a click always switches tilt off, hides the tilt button,
        /// turns the measure button green and clears the instruction. In every other mode, the
        /// button's current enable state is sent to the receiver. Both calls pass the pole height
        /// and the antenna phase-center value.
        /// </summary>
        private void btn_RoverTilt_Click(object sender, RoutedEventArgs e)
        {
            if (m_eMeasurementMode == eMeasurementMode.Punkt_Präzisionsmessung && m_ucRoverTilt_Button != null)
            {
                m_clParentPage.m_clConnectionManagment.m_clReceiver.Tilt_OnOff(
                    false,
                    CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe,
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC);
                m_ucRoverTilt_Button.Visibility = System.Windows.Visibility.Hidden;
                SetMessureBTNState(eMessButtonState.Green);
                ClearAnweisung();
            }
            else if (m_ucRoverTilt_Button != null)
                m_clParentPage.m_clConnectionManagment.m_clReceiver.Tilt_OnOff(
                    m_ucRoverTilt_Button.RoverTiltButton.IsEnable,
                    CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe,
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC);
        }

        private void lbl_IST_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The coordinate dialog is created once and shared. IsIst is set before Show to choose
            // the actual or the target view; lbl_SOLL does the same with false.
            if (m_clDialog_Koordinaten == null) m_clDialog_Koordinaten = new BrilaZa_Dialog_Koordinaten(this);
            m_clDialog_Koordinaten.IsIst = true;
            m_clDialog_Koordinaten.Show();
        }

        private void lbl_SOLL_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (m_clDialog_Koordinaten == null) m_clDialog_Koordinaten = new BrilaZa_Dialog_Koordinaten(this);
            m_clDialog_Koordinaten.IsIst = false;
            m_clDialog_Koordinaten.Show();
        }

        #region Massband

        /// <summary>
        /// Toggles tape-measure mode. Switching it off hides the measure button, removes the rubber
        /// band and its layer, resets the point count and the mode to None, hides the control,
        /// re-enables the main menu and turns cancel and undo off. Switching it on shows the
        /// control with an update that has no points and locks the main menu while measuring.
        /// </summary>
        private void btn_Maßband_Click(object sender, RoutedEventArgs e)
        {
            if (btn_Maßband.GetIsSelected())
            {
                btn_Maßband.SetIsSelected(false);
                SetMessureBTNState(eMessButtonState.NotVisible);

                ClearRubberBand();

                CL_aldenorVDRAW.DeleteLayer(m_csLayerRuberband, m_vd_Frame.m_vd_Dokument);
                m_nCurrNrOfPointsInLine = 0;
                m_eMeasurementMode = eMeasurementMode.None;
                UC_Massband.Visibility = Visibility.Hidden;
                m_clMainMenu.Btn_IsEnable_all(true);
                Set_Cancel_Off();
                Set_Undo_Off();
                m_vd_Frame.m_vd_Dokument.Redraw(false);
            }
            else
            {
                btn_Maßband.SetIsSelected(true);
                SetMessureBTNState(eMessButtonState.Green);
                m_eMeasurementMode = eMeasurementMode.Maßband;
                UC_Massband.Visibility = Visibility.Visible;
                UC_Massband.Update(null, null, false);
                m_clMainMenu.Btn_IsEnable_all(false);
            }
        }

        #endregion

        /// <summary>
        /// Shows the instruction banner on the default green background, with the text passed
        /// through DefLinesCrLf; the overload below takes any brush.
        /// </summary>
        internal void SetAnweisung(string Text)
        {
            bo_txt_Anweisung.Visibility = System.Windows.Visibility.Visible;
            bo_txt_Anweisung.Background = new SolidColorBrush(Color.FromRgb(49, 196, 141));
            txt_Anweisung.Text = CL_aldenorString.DefLinesCrLf(Text);
        }

        internal void SetAnweisung(string Text, Brush Background)
        {
            bo_txt_Anweisung.Visibility = System.Windows.Visibility.Visible;
            bo_txt_Anweisung.Background = Background;
            txt_Anweisung.Text = CL_aldenorString.DefLinesCrLf(Text);
        }

        /// <summary>
        /// Collapses the banner, so it takes no layout space, and empties its text.
        /// </summary>
        internal void ClearAnweisung()
        {
            bo_txt_Anweisung.Visibility = System.Windows.Visibility.Collapsed;
            txt_Anweisung.Text = String.Empty;
        }

        /// <summary>
        /// The warnings only toggle visibility; Collapsed removes them from the layout.
        /// </summary>
        internal void SetWarning()
        {
            bo_txt_Warnung.Visibility = System.Windows.Visibility.Visible;
        }

        internal void ClearWarning()
        {
            bo_txt_Warnung.Visibility = System.Windows.Visibility.Collapsed;
        }

        internal void SetWarningLaserX()
        {
            bo_txt_Warnung_LaserX.Visibility = System.Windows.Visibility.Visible;
        }

        internal void ClearWarningLaserX()
        {
            bo_txt_Warnung_LaserX.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Copies X, Y and Z one to one, without any transformation.
        /// </summary>
        private Point3D sLokalToPoint3D(MinoTra.sLocal _sLocal)
        {
            return new Point3D(_sLocal.X, _sLocal.Y, _sLocal.Z);
        }

        /// <summary>
        /// If the temporary DGM layer exists, it gets line weight LW_200 and is unfrozen; if it is
        /// missing, nothing happens.
        /// </summary>
        private void TempDGM()
        {
            vdLayer _vdl = m_vd_Frame.m_vd_Dokument.Layers.FindName(m_csLayerDGMtemp);
            if (_vdl != null)
            {
                _vdl.LineWeight = VdConstLineWeight.LW_200;
                CL_aldenorVDRAW.LayerFreeze(m_csLayerDGMtemp, false, m_vd_Frame.m_vd_Dokument);
            }
        }

        /// <summary>
        /// Each App.Translate call gets a key and the current or default text. For Rover and
        /// Excavator the machine name comes from the config; other machine types leave it as it is.
        /// The distance display gets the same label on both sides.
        /// </summary>
        private void Translate()
        {
            viewmodel.HoeheLabel = App.Translate("FRM_Navi_LBL_HeightNN", viewmodel.HoeheLabel);
            viewmodel.IstLabel = App.Translate("FRM_Navi_LBL_Ist", viewmodel.IstLabel);
            viewmodel.SollLabel = App.Translate("FRM_Navi_LBL_Soll", viewmodel.SollLabel);
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    viewmodel.MaschineName = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
                    break;

                case eMaschine.Excavator:
                    viewmodel.MaschineName = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
                    break;
            }
            lbl_Messzeit.Text = App.Translate("Glossar_Messdauer", lbl_Messzeit.Text);

            UC_Anzeige_Norden.Init(
                App.Translate("FRM_Navi_LBL_Southwards", "Nach Süden (m)"),
                App.Translate("FRM_Navi_LBL_Northwards", "Nach Norden (m)")
                );
            UC_Anzeige_Osten.Init(
                App.Translate("FRM_Navi_LBL_Westwards", "Nach Westen (m)"),
                App.Translate("FRM_Navi_LBL_Eastwards", "Nach Osten (m)")
                );
            UC_Anzeige_Abstand.Init(
                App.Translate("FRM_Navi_LBL_Distance", "Abstand (m)"),
                App.Translate("FRM_Navi_LBL_Distance", "Abstand (m)")
                );
            UC_Anzeige_Auftrag.Init(
                App.Translate("FRM_Navi_LBL_Fill", "Auftrag ( m )"),
                App.Translate("FRM_Navi_LBL_Cut", "Abtrag (m)")
                );
        }

        /// <summary>
        /// The dialog is built once and reused while it is open. Its Closed handler drops it, so
        /// the next click builds a fresh SystemCheck with the current connection objects.
        /// </summary>
        private void btn_Konfig_Click(object sender, RoutedEventArgs e)
        {
            if (m_clKonfig_Dialog == null)
            {
                var _uc = new obmeno.Receiver.UserControls.SystemCheck(
                    m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver,
                    m_clParentPage.m_clConnectionManagment.m_clReceiver,
                    m_clParentPage.m_clConnectionManagment.m_clReceiverData,
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService,
                    CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage,
                    ePositionMode.AutonomeLösung,
                    m_clParentPage.m_clConnectionManagment.m_clKDD,
                    0.03);
                m_clKonfig_Dialog = new BrilaZa_Dialog(CL_OBMENO_Pilot_Global.m_csApplicationName + "Konfig", _uc);
                m_clKonfig_Dialog.Closed += M_clKonfig_Dialog_Closed;
            }
            m_clKonfig_Dialog.Show();
        }

        private void M_clKonfig_Dialog_Closed(object sender, EventArgs e)
        {
            // Unsubscribing before clearing the field keeps the old dialog from holding a handler
            // on this page.
            m_clKonfig_Dialog.Closed -= M_clKonfig_Dialog_Closed;
            m_clKonfig_Dialog = null;
        }

        /// <summary>
        /// A field-by-field copy; no value is converted.
        /// </summary>
        private Slope_Data GNPOS_Data_to_Slope_Data(GNPOS_Data GNPOS)
        {
            return new Slope_Data()
            {
                UTC = GNPOS.UTC,
                Latitude = GNPOS.Latitude,
                Longitude = GNPOS.Longitude,
                Alitude = GNPOS.Alitude,
                TiltLatitude = GNPOS.TiltLatitude,
                TiltLongitude = GNPOS.TiltLongitude,
                TiltAltitide = GNPOS.TiltAltitide,
                InitStatus = GNPOS.InitStatus
            };
        }

        /// <summary>
        /// The plain position comes from the last GGA record and the tilt-corrected position from
        /// INSNAVI, so m_clLastGGA must already hold a value; it is read without a check. INSNAVI's
        /// Status becomes InitStatus.
        /// </summary>
        private Slope_Data INSNAVI_Data_to_Slope_Data(INSNAVI_Data INSNAVI)
        {
            return new Slope_Data()
            {
                UTC = INSNAVI.UTC,
                Latitude = m_clLastGGA.Latitude_Decimal,
                Longitude = m_clLastGGA.Longitude_Decimal,
                Alitude = m_clLastGGA.Altitude,
                TiltLatitude = INSNAVI.Latitude,
                TiltLongitude = INSNAVI.Longitude,
                TiltAltitide = INSNAVI.Alitude,
                InitStatus = INSNAVI.Status
            };
        }
    }
}
