/*
 * Command handlers of the BrilaZa_Arbeiten work page for a rover-based survey drawing. They build,
 * join and extend lines in the VectorDraw document, export points and lines to CSV, set up the
 * coordinate and height system when no localization exists, and open, record and save DGM
 * surfaces. The line commands share the flags m_bActionIsCanceled and m_bMouseEventOff, clear
 * m_liPoints and temporary figures first, and store results through m_clPointsAndLines with
 * AddAndSave. Coordinate setup runs Command_NoLoc, which stores ToCreatedLocTyp and
 * ToCreatedHeightMode; for a local height it then runs Command_Höhenbezug, whose DialogFinished
 * callback passes both values to m_clTranformation.Initialize. DGM recording is started by
 * Command_DGM_aufnehmen and ended by Command_DGM_Save, both keyed by m_nAktDgmKey.
 */
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using obmeno.Util;
using Microsoft.Win32;
using obmeno.DGM;
using obmeno.Geo.Source;
using obmeno.Geo.Source.Dialoge;
using obmeno.Geo.Source.Dialoge.Editor;
using obmeno.LocTabu;
using obmeno.PaL;
using obmeno.PaL.VDTools;
using obmeno.Receiver.GNSS;
using QuanoRio;
using MinoTra;
using obmeno.WPF.OBMENO_Button;
using OBMENOMessageBoxen;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.Serialization;
using VectorDraw.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;

using Control = System.Windows.Controls.Control;
using MessageBox = System.Windows.MessageBox;
using OBMENOMessageBox = OBMENOMessageBoxen.ObmenoMessageBox;
using Point = System.Windows.Point;
using Point3D = global::aldenor.GEO.Point3D;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace BrilaZa
{
    public partial class BrilaZa_Arbeiten
    {
        /// <summary>
        /// Creates a new line at a horizontal and vertical offset from a picked polygon. Returns
        /// false only when the polygon pick is canceled; a canceled distance dialog sets
        /// m_bActionIsCanceled and still returns true.
        /// </summary>
        internal bool Command_Linie_Bündel()
        {
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(false);

            m_liPoints.Clear();
            DropTempVdFigures();


            Point3D clPickedPoint = null;

            PolyLine3D clPolyVek = null;
            m_bMouseEventOff = true;
            vdHandle hdl = null;

            // Repeats the pick until an entity yields a polyline with at least two vertices or the
            // action is canceled. An entity with fewer vertices is unhighlighted and its handle
            // reset to null, so the loop asks again.
            while (hdl == null && !m_bActionIsCanceled)
            {
                hdl = CL_aldenorVDRAW.GetPolygon_LineArc(m_vd_Frame.m_vd_Dokument, "für welches Polygon: ");


                if (hdl != null)
                {
                    clPolyVek = CL_aldenorVDRAW.GetPolyVekFromEntity(m_vd_Frame.m_vd_Dokument, hdl, false);

                    if (clPolyVek == null || clPolyVek.Count < 2)
                    {
                        CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl, false);
                        hdl = null;
                    }
                }
            }
            if (m_bActionIsCanceled)
                return false;

            CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl, true);

            bool bDoLinksVomPolygon = true;
            CL_aldenorPolyOffsetParameter clOffsetParameter = new CL_aldenorPolyOffsetParameter();
            // The dialog starts with zero offsets and gets the polygon, so that a point picked in
            // it can be related to that polygon.
            BrilaZa_Dialog_Abstände frmAbstände = new BrilaZa_Dialog_Abstände(this, 0d, 0d, true, clPolyVek);
            
            frmAbstände.ShowDialog();
            bool bOk = frmAbstände.m_bMyResult;

            if (bOk == false)
            {
                m_bActionIsCanceled = true;
                CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl, false);
                return true;
            }

            // From here on the action can no longer be canceled, since the offset line is about to
            // be written into the document.
            m_bActionCanBeCanceled = false;

            double dHor = frmAbstände.Lage;
            double dVert = frmAbstände.Höhe;
            // A picked point decides the side by its position relative to the polygon, and Lage is
            // then used as given.
            if (frmAbstände.PointPicked != null)
            {
                clPickedPoint = new Point3D(frmAbstände.PointPicked);
                CL_obmenoVDRAW.GetSideOfPoly(clPickedPoint, clPolyVek, out bDoLinksVomPolygon);
            }
            else
            {
                // Without a picked point the sign of Lage chooses the side. For example, Lage -2.5
                // flips the default left side to right and uses 2.5 as the distance.
                if (dHor < 0)
                {
                    bDoLinksVomPolygon = !bDoLinksVomPolygon;
                    dHor = Math.Abs(dHor);
                }
            }
            clOffsetParameter.m_bDoLinksVomPolygon = bDoLinksVomPolygon;
            clOffsetParameter.m_dHorizDist = dHor;
            clOffsetParameter.m_dVertDist = dVert;
            clOffsetParameter.m_clPoly = clPolyVek;
            // The pen width, colour index, line type and scale below are the same fixed values for
            // every offset line made by this command.
            clOffsetParameter.m_dPenWidth = .1;
            clOffsetParameter.m_nColorIndex = 159;
            clOffsetParameter.m_csLineStyle = "DOT2";
            clOffsetParameter.m_dLineScale = 1.5;
            clOffsetParameter.m_bAutoHighlight = false;

            CL_obmenoLine obmenoLine = m_obmenoLineManager.CreatePoly3DOffset(m_vd_Frame.m_vd_Dokument,
                                                                    m_clLinieMenu.Viewmodel.m_clToDrawSymbol,
                                                                    clOffsetParameter,
                                                                    CL_OBMENO_Pilot_Global.m_csApplicationName,
                                                                    "PointsAndLines");

            // The picked point is attached to the new line as a measured start or end point, with
            // PickedAtStart choosing which end, together with the current accuracy and device
            // info.
            if (frmAbstände.PointPicked != null)
            {
                m_obmenoLineManager.AddMeasuredStartOrEndPointToLine(m_vd_Frame.m_vd_Dokument,
                                                                    obmenoLine,
                                                                    frmAbstände.PointPicked,
                                                                    frmAbstände.PickedAtStart,
                                                                    CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol,
                                                                    m_csPunktGenauigkeit,
                                                                    m_csDeviceInfo,
                                                                    CL_OBMENO_Pilot_Global.m_csApplicationName,
                                                                    "PointsAndLines");
            }

            if (obmenoLine != null)
            {
                // While a DGM is being recorded, the new line gets the active DGM key in
                // KeysOfDedicatedDgms.
                if (m_bDGMaufnahme)
                    obmenoLine.KeysOfDedicatedDgms.Add(m_nAktDgmKey);
                obmenoLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                m_clPointsAndLines.AddAndSave(obmenoLine);
                // After saving, the last entity in the document is unhighlighted; it is found by
                // its position in the document, not through the line object.
                vdHandle hdl2 = CL_aldenorVDRAW.HandleOfLastEntity(m_vd_Frame.m_vd_Dokument);
                if (hdl2 != null)
                    CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl2, false);
            }

            if (hdl != null)
                CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl, false);

            StopFunctions_Line(true);

            m_bMouseEventOff = false;
            return true;
        }

        /// <summary>
        /// Joins two distinct stored lines into one. Each pick is retried after a warning when
        /// Select_Line throws; false is returned on cancel or when the same line is picked twice.
        /// </summary>
        internal bool Command_LinienVerbinden()
        {
            m_liPoints.Clear();
            DropTempVdFigures();

            vdHandle hdl1 = null;
            vdHandle hdl2 = null;
            CL_obmenoLine obmenoLine1 = null;
            CL_obmenoLine obmenoLine2 = null;

            m_bMouseEventOff = true;
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(false);
            Line_Messung_aktiv(true);

            // An exception from Select_Line leaves hdl1 null, so the loop shows the warning and
            // asks again rather than ending the command.
            while (hdl1 == null && !m_bActionIsCanceled)
            {
                try
                {
                    hdl1 = m_clPointsAndLines.Select_Line(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.lbl_Symbol, out obmenoLine1);
                }
                catch
                {
                    using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Warnung, ButLayout.OK, App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        messageBox.ShowDialog();
                    }
                }
            }
            if (m_bActionIsCanceled == true)
            {
                m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(true);
                Line_Messung_aktiv(false);
                return false;
            }

            CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl1, true);

            // The prompt is replaced with the translated request for the second line, filled with
            // "2"; the current label is the fallback text.
            m_clLinieMenu.Viewmodel.lbl_Symbol = CL_aldenorString.DefLines(String.Format(App.Translate("REQ_LinieIterativWählen", m_clLinieMenu.Viewmodel.lbl_Symbol), "2"));

            while (hdl2 == null && !m_bActionIsCanceled)
            {
                try
                {
                    hdl2 = m_clPointsAndLines.Select_Line(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.lbl_Symbol, out obmenoLine2);
                }
                catch
                {
                    using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Warnung, ButLayout.OK, App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        messageBox.ShowDialog();
                    }
                }
            }
            // On cancel during the second pick, each handle that exists is unhighlighted before
            // returning.
            if (m_bActionIsCanceled == true)
            {
                if (hdl1 != null)
                    CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl1, false);
                if (hdl2 != null)
                    CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl2, false);
                return false;
            }

            // Picking the same line twice is rejected with a warning; the branch below then
            // unhighlights the first line and returns false.
            if (obmenoLine1 == obmenoLine2)
            {
                using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Warnung, ButLayout.OK, App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    messageBox.ShowDialog();
                }
            }
             
            if ((m_bActionIsCanceled == true) || (obmenoLine1 == obmenoLine2))
            {
                CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl1, false);
                return false;
            }

            // Undo and cancel are switched off before the join changes the document.
            Set_Undo_Off();
            Set_Cancel_Off();

            CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl2, true);
            CL_obmenoLine JoinedLine = m_obmenoLineManager.JoinPolylines(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.m_clToDrawSymbol, obmenoLine1, obmenoLine2, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

            // On success both source lines are removed from the store and the document, only the
            // joined line is saved, and its measured points are then drawn.
            if (JoinedLine != null)
            {
                m_clPointsAndLines.Lines.Remove(obmenoLine1, m_vd_Frame.m_vd_Dokument);
                m_clPointsAndLines.Lines.Remove(obmenoLine2, m_vd_Frame.m_vd_Dokument);
                JoinedLine.UpdateLineDescription(m_vd_Frame.m_vd_Dokument);
                m_clPointsAndLines.AddAndSave(JoinedLine);

                JoinedLine.DrawAllMeasuredPoints(m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
            }
            else
            {
                // If the join returns null, nothing is removed and both picked lines are only
                // unhighlighted.
                if (hdl1 != null)
                    CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl1, false);
                if (hdl2 != null)
                    CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl2, false);
            }
            
            StopFunctions_Line(true);

            m_bMouseEventOff = false;
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(true);
            Line_Messung_aktiv(false);

            return true;
        }

        /// <summary>
        /// Prepares to append measured points to an existing line. It sets Linie_Erweitern mode,
        /// picks the line, orients it toward the rover and turns the measure button green.
        /// </summary>
        internal bool Command_LinienErweitern()
        {
            m_liPoints.Clear();
            DropTempVdFigures();

            m_bActionIsCanceled = false;

            m_eMeasurementMode = eMeasurementMode.Linie_Erweitern;

            vdHandle hdl = null;
            CL_obmenoLine obmenoLine = null;
            Point3D ptPicked = null;

            m_bMouseEventOff = true;
            m_clLinieMenu.Viewmodel.ErweiterteButtons_Enable(false);
            Line_Messung_aktiv(true);

            // Unlike the join command, an exception during this pick shows a warning and cancels
            // the whole action.
            while (hdl == null && !m_bActionIsCanceled)
            {
                try
                {
                    hdl = m_clPointsAndLines.Select_Line(m_vd_Frame.m_vd_Dokument, m_clLinieMenu.Viewmodel.lbl_Symbol, out obmenoLine, out ptPicked);
                }
                catch(Exception)
                {
                    using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Warnung, ButLayout.OK, App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        messageBox.ShowDialog();
                        m_bActionIsCanceled = true;
                    }
                }
            }
            if (m_bActionIsCanceled == true)
                return false;

            // The distances from the rover's ground position to the first and last vertex decide
            // the orientation. With the start 3 m away and the end 10 m away, the line is
            // reversed, so the endpoint nearer the rover becomes the last vertex.
            double d_Start = obmenoLine.Polyline[0].Distance3D(m_clRover.Ground_Pos);
            double d_End = obmenoLine.Polyline[obmenoLine.Polyline.Count - 1].Distance3D(m_clRover.Ground_Pos);
            if (d_End > d_Start)
                obmenoLine.Reverse(m_vd_Frame.m_vd_Dokument);

            CL_obmenoLineSymbol clLineSymbol = CL_OBMENO_Pilot_Global.m_clLineSymbols.GetItem(obmenoLine.Attributes.Code);
            // The symbol is looked up from the line's attribute code, and the point returned by
            // StartAppendToLine is kept in m_clLastPointOfLine.
            m_clLastPointOfLine = m_obmenoLineManager.StartAppendToLine(m_vd_Frame.m_vd_Dokument, obmenoLine, clLineSymbol, ptPicked);
            // The rubberband is drawn once while the point count is 1. The count is then set to
            // the line's real vertex count, and the rubberband is drawn again after the line is
            // highlighted. m_obmenoCurrentLine keeps the line being extended.
            m_nCurrNrOfPointsInLine = 1;
            DrawRubberband(m_clRover.Ground_Pos);
            m_nCurrNrOfPointsInLine = obmenoLine.Polyline.Count;
            m_obmenoCurrentLine = obmenoLine;

            CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hdl, true);
            DrawRubberband(m_clRover.Ground_Pos);

            m_bMouseEventOff = false;

            SetAnweisung(App.Translate("FRM_Navi_BUT_Measurement",""));
            SetMessureBTNState(eMessButtonState.Green);

            return true;
        }

        /// <summary>
        /// Exports every point and line to a CSV file in the Gewerk folder, named PointsAndLines_
        /// plus a timestamp to the second, and reports success or failure in a message box.
        /// </summary>
        internal void Command_CSV()
        {
            string csFile;
            string csError;

            csFile = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GewerkPath, "PointsAndLines_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".csv");
            if (m_clPointsAndLines.WriteToCsvWithAllItems(csFile))
                csError = CL_aldenorString.DefLinesCrLf(String.Format(App.Translate("OBMENO-Geo_Arbeiten_PointsFileSaveasSuccess", "Die Punktdatei wurde unter \n \n{0}\n \n erfolgreich gespeichert"), csFile));
            else
                csError = CL_aldenorString.DefLinesCrLf(String.Format(App.Translate("OBMENO-Geo_Arbeiten_PointsFileSaveasError", "Fehler beim Speichern der Punktdatei unter \n \n{0}"), csFile));

            using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Hinweis,
                                                                ButLayout.OK,
                                                                csError,
                                                                new System.Drawing.Point(0, 0),
                                                                new System.Drawing.Size(720, 560),
                                                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                messageBox.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the coordinate-system dialog only when none has been created yet. After a
        /// confirmed choice m_clFrame_NoLoc is closed but kept, so later calls do nothing;
        /// canceling clears it and goes back through btn_zurueck_click.
        /// </summary>
        internal void Command_NoLoc(double Latitude, double Longitude)
        {            
            if (m_clFrame_NoLoc == null)
            {

                // The tilt button is hidden while no coordinate system exists. It is shown again
                // once a height system other than local is chosen, or when the height reference
                // dialog finishes successfully.
                if (m_ucRoverTilt_Button != null)
                    m_ucRoverTilt_Button.Visibility = Visibility.Hidden;

                ClearAnweisung();

                m_bNoLocAktiv = true;
                viewmodel.ComboBoxMesszeitEnabled = false;
                m_clFrame_NoLoc = new FRM_NoLo_2022_VS(CL_OBMENO_Pilot_Global.m_csApplicationName, CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage);
                
                //Setzen der UTMZone für richtige Norm-/Zentralmeridiandarstellung im Dialog
                m_clFrame_NoLoc.SetZone = MinoTra.KarneyVeness.GetZoneKV(Latitude, Longitude);

                if (m_clFrame_NoLoc.ShowDialog() == true)
                {
                    switch (m_clFrame_NoLoc.LocMode)
                    {
                        // localization starts the program at LokalisierungsFilePath, passing site,
                        // control-point file, DXF, pole height, port and rover name as arguments,
                        // and then closes the parent page.
                        case eKoordinatsystem.localization:

                            ProcessStartInfo startInfo = new ProcessStartInfo(CL_OBMENO_Pilot_Global.m_clUserConfig.LokalisierungsFilePath);

                            // Double quotes are removed from the site and rover names because
                            // these values are placed inside quoted arguments.
                            string csBaustelle = (CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name ?? "").Replace("\"", string.Empty);

                            string csFestpunkt = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.BaustellenPath,
                                                                 CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Festpunkte) ?? "";

                            string csDXF = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DXF_Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dxf) ?? "";

                            // The port argument is the COM port for a serial connection, ip:port
                            // for TCP, and empty for any other mode.
                            string csPort = string.Empty;
                            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnSerial)
                                csPort = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.comPort ?? "";
                            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp)
                                csPort = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.ipAddress + ":" + CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.ipPort.ToString();

                            // Pole height is formatted with two decimal places in the culture
                            // cultInfo.
                            string csStabHohe = String.Format(cultInfo, "{0:F2}", CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe) ?? "";

                            string csRover = (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name ?? "").Replace("\"", string.Empty);

                            startInfo.Arguments = "-v:\\\"" + csBaustelle +
                                "\\\" -k:\\\"" + csFestpunkt +
                                "\\\" -d:\\\"" + csDXF +
                                "\\\" -s:\"" + csStabHohe +
                                "\" -p:\"" + csPort +
                                "\" -r:\"" + csRover + "\"";

                            // The arguments are logged and the log file is closed before the
                            // process starts and the page closes.
                            Logger.writeToLogFile("arguments: \r\n" + startInfo.Arguments);
                            Logger.logClose();

                            Process process = new Process();
                            process.StartInfo = startInfo;
                            process.Start();

                            m_clParentPage.Close();

                            break;

                        case eKoordinatsystem.local:
                            ToCreatedLocTyp = eLocType.local;
                            break;

                        // UTM becomes utmWithZone or utmWithoutZone, depending on whether the
                        // dialog shows the zone.
                        case eKoordinatsystem.utm:
                            if (m_clFrame_NoLoc.ShowZone)
                                ToCreatedLocTyp = eLocType.utmWithZone;
                            else
                                ToCreatedLocTyp = eLocType.utmWithoutZone;
                            break;
                    }

                    // A height system is chosen only for the modes that build a transformation
                    // here. localization has already handed off to the external program.
                    if (m_clFrame_NoLoc.LocMode == eKoordinatsystem.utm
                        || m_clFrame_NoLoc.LocMode == eKoordinatsystem.local)
                    {
                        switch (m_clFrame_NoLoc.HeightMode)
                        {
                            case eHöhensystem.local:
                                m_eMeasurementMode = eMeasurementMode.LocTabu_Höhenbezug;
                                Command_Höhenbezug();
                                //Die nachfolgende Zuweisung wird hiermit bereits im vorhinein vorgenommen, weil der Transformationsdialog nach
                                //Command_Höhenbezug "sofort" verlassen bzw ins Messmenue gewechselt wird. Ausschlaggebend ist hierfür die Independent-Property.
                                ToCreatedHeightMode = eHeightMode.Local;
                                break;

                            // Without a separate height system, the transformation is set to the
                            // GNSS height mode.
                            case eHöhensystem.without:
                                ToCreatedHeightMode = eHeightMode.GNSS;
                                break;

                            case eHöhensystem.GCG2016:
                                ToCreatedHeightMode = eHeightMode.GCG2016;
                                break;
                        }

                        // For every height system other than local, the tilt button comes back at
                        // once; for local it waits for Höhenbezug_DialogFinished.
                        if (m_clFrame_NoLoc.HeightMode != eHöhensystem.local)
                        {
                            if (m_ucRoverTilt_Button != null)
                                m_ucRoverTilt_Button.Visibility = Visibility.Visible;
                        }
                    }

                    // m_clFrame_NoLoc stays referenced after Close because
                    // Höhenbezug_DialogFinished still reads its Zone.
                    m_clFrame_NoLoc.Close();
                    m_bNoLocAktiv = false;
                }
                else
                {
                    m_clFrame_NoLoc = null;                    
                    btn_zurueck_click();
                }
            }
        }

        /// <summary>
        /// Opens the height reference panel in the menu frame and wires its two callbacks before
        /// navigating. The measure button starts red and the measuring time panel is hidden.
        /// </summary>
        internal void Command_Höhenbezug()
        {
            m_clFrame_Tabu = new DialogPanelLocTabuMeasurement(App.m_cl_aldenorLanguageSettings.AktLanguage);
            m_clFrame_Tabu.HeightInputFinished = Höhenbezug_HeightInputFinished;
            m_clFrame_Tabu.DialogFinished = Höhenbezug_DialogFinished;
            frame_menue.Navigate(m_clFrame_Tabu);
            SetMessureBTNState(eMessButtonState.Red);
            sp_Messzeit.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Called when height input ends: the measure button turns green if the input was accepted
        /// and red otherwise.
        /// </summary>
        private void Höhenbezug_HeightInputFinished(bool okay)
        {
            ClearAnweisung();

            if (okay)
                SetMessureBTNState(eMessButtonState.Green);
            else
                SetMessureBTNState(eMessButtonState.Red);

            sp_Messzeit.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Called when the height panel closes. On success it builds the transformation from
        /// ToCreatedLocTyp, the zone from the coordinate dialog, the panel's vertical translation
        /// and standard deviation, the last GGA position as WGS84 point, and ToCreatedHeightMode,
        /// then returns to the main menu. Otherwise it goes back.
        /// </summary>
        private void Höhenbezug_DialogFinished(bool okay)
        {
            m_eMeasurementMode = eMeasurementMode.None;
            SetMessureBTNState(eMessButtonState.NotVisible);
            ClearAnweisung();

            if (okay)
            {
                // The site path is passed by reference, so Initialize may replace it.
                string csPath = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name);
                m_clTranformation.Initialize(ToCreatedLocTyp, m_clFrame_NoLoc.Zone, m_clFrame_Tabu.VTranslation, m_clFrame_Tabu.StdDev,

                    new sWGS84
                    {
                        Latitude = m_clLastGGA.Latitude_Decimal,
                        Longitude = m_clLastGGA.Longitude_Decimal,
                        Altitude = m_clLastGGA.Altitude
                    },

                    ref csPath, MinoTra.eAngleFormat.Deg, ToCreatedHeightMode);

                frame_menue.Navigate(m_clMainMenu);
                m_clFrame_Tabu.Clear();

                if (m_ucRoverTilt_Button != null)
                    m_ucRoverTilt_Button.Visibility = Visibility.Visible;
            }
            else
            {
                btn_zurueck_click();
            }
        }

        /// <summary>
        /// Runs when the editor closes. It drops the editor reference, re-enables whichever point
        /// and line menus exist, and restarts the user pan action if the pan button is still
        /// selected.
        /// </summary>
        private void BrilaZa_Dialog_Editor_Closed(object sender, EventArgs e)
        {
            m_clEditor = null;
            if(m_clPunktMenu != null)
                m_clPunktMenu.IsEnabled=true;
            if (m_clLinieMenu != null)
                m_clLinieMenu.IsEnabled = true;

            if (obmenoButtonExtension.GetIsSelected(btn_Pan))
                m_vd_Frame.m_vd_Dokument.ActionUtility.getUserPan();

        }

        /// <summary>
        /// Creates a new editor bound to this page and shows it in the menu frame.
        /// </summary>
        internal void Command_Editor()
        {
            m_clEditor = new UC_Editor(this);
            frame_menue.Navigate(m_clEditor);
        }

        /// <summary>
        /// Restores the main menu after the modeless plane dialog closes: the plane button is
        /// enabled and deselected, and the other menu buttons are enabled again.
        /// </summary>
        internal void dlgEbene_Closed(object sender, EventArgs e)
        {
            m_clMainMenu.btn_DgmEbene.IsEnabled = true;

            obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, false);
            m_clMainMenu.ButtonIsEnable(true);
        }

        /// <summary>
        /// Locks the main menu and marks the plane button while the plane dialog is open. With the
        /// simulator the dialog is modeless and dlgEbene_Closed restores the menu; otherwise the
        /// dialog is modal and the menu is restored right after it returns.
        /// </summary>
        internal void Command_EbeneDefinieren()
        {
            m_clMainMenu.ButtonIsEnable(false);
            m_clMainMenu.btn_DgmEbene.IsEnabled = false;
            obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, true);

            BrilaZa_Dialog_EbeneDefinieren dlgEbene = new BrilaZa_Dialog_EbeneDefinieren(this, 500, true);

			if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator)
			{
				dlgEbene.Closed += new EventHandler(dlgEbene_Closed);
				dlgEbene.Show();
			}
			else
			{
				dlgEbene.ShowDialog();

				obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, false);
				m_clMainMenu.btn_DgmEbene.IsEnabled = false;
				m_clMainMenu.ButtonIsEnable(true);
			}
        }

        /// <summary>
        /// Shows the DGM manager and acts on its result. Extend records more data into the selected
        /// DGM, New opens the sidebar for a new plane, and OK loads and displays the chosen DGM as
        /// the active plane; None and Cancel change nothing.
        /// </summary>
        internal void Command_DGM_Dialog(bool ShowOK)
        {
            m_clDGM = new MELVONO_Window(CL_OBMENO_Pilot_Global.m_csApplicationName,
                                            CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path,
                                            m_clPointsAndLines.DGMs.DgmEntries, ShowOK, App.m_eAldenorLanguage);
            m_clDGM.ShowDialog();
            switch (m_clDGM.DialogResult)
            {
                case MELVONO_Window.eDialogResult.None:
                    break;

                case MELVONO_Window.eDialogResult.Extend:
                    // The selected index becomes the active DGM key before recording starts, so
                    // lines created afterwards carry that key.
                    m_nAktDgmKey = m_clDGM.Selected_DGM_Index;
                    Command_DGM_aufnehmen(false);
                    break;

                case MELVONO_Window.eDialogResult.New:
                    m_clSidebar_Ebene = new SideBarNeu(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path, m_clPointsAndLines.DGMs.DgmEntries, true, m_clDgmApp, m_vd_Frame.m_vd_Dokument, App.m_eAldenorLanguage);
                    // Actions from the sidebar are handled in Event_Sidebar_Ebene.
                    m_clSidebar_Ebene.Event_DoAktion += new EventHandler<DoAktion>(Event_Sidebar_Ebene);
                    frame_menue.Navigate(m_clSidebar_Ebene);
                    break;

                case MELVONO_Window.eDialogResult.Cancel:
                    break;

                case MELVONO_Window.eDialogResult.OK:
                    #region DGM-Ebene wählen
                    m_clDorvoVio_3 = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vd_Frame.m_vd_Dokument);

                    // The DGM is drawn as a net in layer m_csLayerDGM3 with the configured colour,
                    // and that layer is then frozen.
                    m_clDorvoVio_3.LoadKomplett(m_clDGM.SelectedPath, false);
                    m_clDorvoVio_3.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_3.GetColor, 125, m_csLayerDGM3);
                    CL_aldenorVDRAW.LayerFreeze(m_csLayerDGM3, true, m_vd_Frame.m_vd_Dokument);
                    // Plane becomes the active DGM, the DGM menu is enabled, and the button text
                    // shows the file name without its extension.
                    SetAktDGM(eDgm.Plane);
                    m_clMainMenu.enable_menue_dgm(null);
                    obmenoButtonExtension.SetIsActive(m_clMainMenu.btn_DgmEbene, true);
                    m_clMainMenu.txt_btn_DgmNeu.Text = Path.GetFileNameWithoutExtension(m_clDGM.SelectedPath);
                    #endregion
                    break;
            }

            // The window reference is released whatever the result.
            m_clDGM = null;
        }

        /// <summary>
        /// Starts DGM recording only when none is running and the plane button is not selected; a
        /// second call during recording does nothing. bCreateNew false marks the recording as an
        /// extension of the DGM at m_nAktDgmKey, which lets Command_DGM_Save skip the name dialog.
        /// </summary>
        internal void Command_DGM_aufnehmen(bool bCreateNew)
        {
            if (m_bDGMaufnahme == false && obmenoButtonExtension.GetIsSelected(m_clMainMenu.btn_DgmEbene) == false)
            {
                obmenoButtonExtension.SetIsSelect(m_clMainMenu.btn_DgmEbene, false);
                obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, true);
                m_bDGMerweiterung = !bCreateNew;
                m_bDGMaufnahme = true;
                m_clMainMenu.ButtonIsEnable(false);
            }
        }

        /// <summary>
        /// Ends DGM recording. With at least one point for the active key it saves the DGM under a
        /// name; otherwise it removes the empty DGM. In every case it redraws and resets the key to
        /// -1 and both recording flags to false.
        /// </summary>
        internal void Command_DGM_Save()
        {
            obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, false);

            DropTempVdFigures();

            if (m_clPointsAndLines.CountDgmPoints(m_nAktDgmKey) > 0)
            {
                bool? b = null;
                string csName = string.Empty;
                // An extension reuses the stored DGM description as its name; if no DGM exists for
                // the key, the save is refused.
                if (m_bDGMerweiterung == true)
                {
                    b = true;
                    obmeno.PaL.CL_melvoNo clThisDgm = m_clPointsAndLines.DGMs.GetValue(m_nAktDgmKey);
                    if (clThisDgm != null)
                        csName = clThisDgm.Attributes.Description;
                    else
                        b = false;
                }
                else
                {
                    BrilaZa_Dialog_DGMspeichern dlgDGMspeichern = new BrilaZa_Dialog_DGMspeichern(this);
                    b = dlgDGMspeichern.ShowDialog();
                    csName = dlgDGMspeichern.DGM_Name;

                    // A new DGM needs a confirmed dialog and a non-empty name; otherwise b becomes
                    // false and the warning below is shown.
                    if (b != true || string.IsNullOrEmpty(csName))
                        b = false;
                }

                if (b == true)
                {
                    // The DGM folder is created if it is missing. The points are then drawn,
                    // closed and saved, and the DGM is built in that folder.
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path))
                        Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path);
                    m_clPointsAndLines.DrawCloseAndSaveDGM(m_nAktDgmKey,
                                                            csName,
                                                            m_vd_Frame.m_vd_Dokument,
                                                            CL_OBMENO_Pilot_Global.m_clPointSymbols,
                                                            CL_OBMENO_Pilot_Global.m_csApplicationName,
                                                            "PointsAndLines");
                    m_clPointsAndLines.CreateDgm(m_vd_Frame.m_vd_Dokument, m_clDgmApp, m_nAktDgmKey, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path);
                }
                else                
                    using (OBMENOMessageBox messageBox = new OBMENOMessageBox(MsgTitle.Warnung, ButLayout.OK, App.Translate("WARN_DgmNichtGespeichert", "Das DGM wurde nicht gespeichert."),
                                                                        new System.Drawing.Point(0, 0),
                                                                        new System.Drawing.Size(720, 560),
                                                                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        messageBox.ShowDialog();
                    }
            }
            else
            {
                // With no points for the key, the DGM entry is removed and the change saved,
                // without asking for a name.
                m_clPointsAndLines.RemoveAndSaveDGM(m_nAktDgmKey, m_vd_Frame.m_vd_Dokument);
            }

            m_clMainMenu.ButtonIsEnable(true);
            obmenoButtonExtension.SetIsSelected(m_clMainMenu.btn_DgmEbene, false);

            m_vd_Frame.m_vd_Dokument.Redraw(false);
            m_nAktDgmKey = -1;
            m_bDGMaufnahme = false;
            m_bDGMerweiterung = false;
        }
    }
}
