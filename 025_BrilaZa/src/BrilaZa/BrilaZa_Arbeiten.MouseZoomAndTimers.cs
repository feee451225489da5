/*
 * Positions the simulated machine, loads and draws point, line, fix-point and stake-out data into
 * the VectorDraw document, routes clicks on the drawing by machine type and selection mode, and
 * handles centering, pan, zoom and timer ticks for the working page. Mouse handling shares state
 * across calls: m_bVdMouseDown is set on a simulation click and cleared on mouse-up, and the
 * section mode collects two clicks in m_Schnitt_Line. The first section click subscribes the
 * mouse-move handler that draws the rubber band, and the second unsubscribes it and builds the
 * vertical view. Zoom, pan and timer paths all end in UpdateForZoom, which redraws the document
 * and the editor's current point.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using aldenor.VDRAW;
using obmeno.Geo.Source.Dialoge.Editor;
using obmeno.SelectedObjects.View;
using BrilaZa.Source.Arbeiten;
using VectorDraw.Serialize;
using aldenor.GEO;
using obmeno.PaL;
using obmeno.Util;
using obmeno.WPF.OBMENO_Button;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using obmeno.CheckPoint;
using BrilaZa;
using aldenor.DGM_VD;
using System.Windows.Controls.Primitives;
using OBMENOMessageBoxen;
using System.Drawing;
using obmeno.DGM;

using obmeno.Rover;
using obmeno.Excavator;
using System.Security.Policy;
using obmeno.PaL.VDTools;
using obmeno.Massband.VectorDraw;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
        #region Laufzeitvariablen

        /// <summary>
        /// Arbeitsmodus des Programms
        /// </summary>
        public enum eWorkingMode
        {
            /// <summary>
            /// Simulation lets clicks move the rover and makes SetToStartPoint compute a new
            /// position; Rover makes the data timer run the check-point check.
            /// </summary>
            Same, Rover, Simulation, Reply, Console
        }

        #endregion Laufzeitvariablen

        #region set start point

        /// <summary>
        /// In Simulation, takes the start position from the first source that exists, in this
        /// order: DGM 1, DGM 2, first PaL point, first PaL line vertex, first stake-out point,
        /// first fix point, else the centre of all visible entities. For a Rover it feeds that
        /// point to the rover and zooms around it; in other modes it only re-zooms around the
        /// current rover position. Both paths end in UpdateValues.
        /// </summary>
        private void SetToStartPoint()
        {
            if (m_eWorkingMode == eWorkingMode.Simulation)
            {
                // Passed by ref to InterpolPktHoehe and dgmMidPoint; its value is not read in this
                // method.
                int nDummy = -1;
                // Fallback coordinates; each source branch below overwrites X and Y unless it
                // throws first.
                Point3D StartPoint = new Point3D(25, 25, 0);

                if (m_clDorvoVio_1 != null)
                {
                    try
                    {
                        // Centre of the DGM's extent, e.g. R_min 100 and R_max 200 give X 150. Z
                        // is reset to 0 so the check after the interpolation can tell whether a
                        // height was set; a height of exactly 0 is handled the same as none.
                        StartPoint.X = (m_clDorvoVio_1.R_min + m_clDorvoVio_1.R_max) * 0.5;
                        StartPoint.Y = (m_clDorvoVio_1.H_min + m_clDorvoVio_1.H_max) * 0.5;
                        StartPoint.Z = 0;

                        m_clDorvoVio_1.InterpolPktHoehe(StartPoint, ref nDummy);

                        if (StartPoint.Z == 0)
                        {
                            // When the centre gave no height, dgmMidPoint supplies another
                            // position through ref StartPoint and the height is interpolated again
                            // there.
                            dgmMidPoint(m_clDorvoVio_1, ref nDummy, ref StartPoint);
                            m_clDorvoVio_1.InterpolPktHoehe(StartPoint, ref nDummy);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is only logged; StartPoint keeps whatever was set before
                        // the throw and the method continues to the machine switch.
                        Logger.writeToLogFile("Fehler beim Interpolieren für Roverposition bei DGM1" + e.Message);
                    }
                }
                else if (m_clDorvoVio_2 != null)
                {
                    try
                    {
                        // Same steps as for the first DGM; reached only when the first DGM is
                        // null.
                        StartPoint.X = (m_clDorvoVio_2.R_min + m_clDorvoVio_2.R_max) * 0.5;
                        StartPoint.Y = (m_clDorvoVio_2.H_min + m_clDorvoVio_2.H_max) * 0.5;
                        StartPoint.Z = 0;

                        m_clDorvoVio_2.InterpolPktHoehe(StartPoint, ref nDummy);
                        if (StartPoint.Z == 0)
                        {
                            dgmMidPoint(m_clDorvoVio_2, ref nDummy, ref StartPoint);
                            m_clDorvoVio_2.InterpolPktHoehe(StartPoint, ref nDummy);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.writeToLogFile("Fehler beim Interpolieren für Roverposition bei DGM2" + e.Message);
                    }
                }
                else if (m_clPointsAndLines != null && m_clPointsAndLines.Points.PointEntries.Count > 0)
                {
                    // The loop breaks after one entry, so only the first point in the collection's
                    // enumeration order is used. X and Y are offset by 1 and Z is copied, e.g.
                    // point (10, 20, 5) gives (11, 21, 5).
                    foreach (CL_obmenoPoint point in m_clPointsAndLines.Points.PointEntries.Values)
                    {
                        StartPoint.X = point.obmenoPoint.X + 1;
                        StartPoint.Y = point.obmenoPoint.Y + 1;
                        StartPoint.Z = point.obmenoPoint.Z;
                        break;
                    }

                }
                else if (m_clPointsAndLines != null && m_clPointsAndLines.Lines.LineEntries.Count > 0)
                {
                    // Uses the first vertex of the first line, so that line needs at least one
                    // vertex; the same +1 offset applies.
                    foreach (CL_obmenoLine obmenoLine in m_clPointsAndLines.Lines.LineEntries.Values)
                    {
                        StartPoint.X = obmenoLine.Polyline[0].X + 1;
                        StartPoint.Y = obmenoLine.Polyline[0].Y + 1;
                        StartPoint.Z = obmenoLine.Polyline[0].Z;
                        break;
                    }
                }
                else if (m_clFixAndStakeOutPoints != null && m_clFixAndStakeOutPoints.StakeOutPoints.PointEntries.Count > 0)
                {
                    // Stake-out points take precedence over fix points when both are present.
                    foreach (CL_obmenoPoint point in m_clFixAndStakeOutPoints.StakeOutPoints.PointEntries.Values)
                    {
                        StartPoint.X = point.obmenoPoint.X + 1;
                        StartPoint.Y = point.obmenoPoint.Y + 1;
                        StartPoint.Z = point.obmenoPoint.Z;
                        break;
                    }
                }
                else if (m_clFixAndStakeOutPoints != null && m_clFixAndStakeOutPoints.FixPoints.PointEntries.Count > 0)
                {
                    foreach (CL_obmenoPoint point in m_clFixAndStakeOutPoints.FixPoints.PointEntries.Values)
                    {
                        StartPoint.X = point.obmenoPoint.X + 1;
                        StartPoint.Y = point.obmenoPoint.Y + 1;
                        StartPoint.Z = point.obmenoPoint.Z;
                        break;
                    }
                }
                else
                {
                    // A temporary selection of all visible entities yields the bounding box; it is
                    // removed again so it does not stay in the document's Selections collection.
                    vdSelection clSelect = m_vd_Frame.m_vd_Dokument.Selections.Add("All");
                    clSelect.Select(RenderSelect.SelectingMode.visible, null);
                    Box clBox = clSelect.GetBoundingBox();
                    StartPoint.X = clBox.MidPoint.x;
                    StartPoint.Y = clBox.MidPoint.y;
                    m_vd_Frame.m_vd_Dokument.Selections.RemoveItem(clSelect);
                    StartPoint.Z = 0;

                }

                // Only the Rover case moves the machine; the Excavator case does nothing. The zoom
                // window is 20 wide and 15 deep around Ground_Pos, e.g. ground (150, 80, 3) gives
                // corners (140, 72.5, -4.5) and (160, 87.5, 10.5).
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                {
                    case eMaschine.Rover:
                        m_clRover.DataChange(new Point3D(StartPoint.X, StartPoint.Y, StartPoint.Z), new WGS84Point(0, 0, 0));
                        m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("W",new gPoint(m_clRover.Ground_Pos.X + -10, m_clRover.Ground_Pos.Y + -7.5, m_clRover.Ground_Pos.Z + -7.5),new gPoint(m_clRover.Ground_Pos.X + 10, m_clRover.Ground_Pos.Y + 7.5, m_clRover.Ground_Pos.Z + 7.5) );
                        break;
                    case eMaschine.Excavator:
                        break;
                }
                UpdateValues();
            }
            else
            {
                // Outside Simulation no new position is computed; the view is only re-zoomed on
                // the current ground position.
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                {
                    case eMaschine.Rover:
                        m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("W", new gPoint(m_clRover.Ground_Pos.X + -10, m_clRover.Ground_Pos.Y + -7.5, m_clRover.Ground_Pos.Z + -7.5), new gPoint(m_clRover.Ground_Pos.X + 10, m_clRover.Ground_Pos.Y + 7.5, m_clRover.Ground_Pos.Z + 7.5));
                        break;
                    case eMaschine.Excavator:
                        break;
                }
                UpdateValues();
            }
        }

        #endregion
        #region Zeichnungen
        /// <summary>
        /// Loads the points-and-lines XML of the current trade and draws its points, lines and DGMs
        /// into the document.
        /// </summary>
        public void InsertPointsAndLines()
        {
            string csPointsAndLinesPath = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.PointAndLines);

            // The field is set to an empty object for the path before the existence check, so
            // after a missing file or a failed load callers still find an object and not null.
            m_clPointsAndLines = null;
            m_clPointsAndLines = new CL_obmenoPointsAndLines(csPointsAndLinesPath);

            if (!File.Exists(csPointsAndLinesPath)) return;

            try
            {
                // Deserialization replaces the empty object; FullFileName is assigned afterwards
                // so the object carries the path it was loaded from.
                m_clPointsAndLines = Cl_XmlSerDeser<CL_obmenoPointsAndLines>.DeserializeXMLFile(csPointsAndLinesPath);
                m_clPointsAndLines.FullFileName = csPointsAndLinesPath;

                try
                {
                    // Points, lines and DGMs are drawn in separate try blocks, so a failure in one
                    // is logged and the others are still drawn; all go under the "PointsAndLines"
                    // name.
                    m_clPointsAndLines.Points.Draw(m_vd_Frame.m_vd_Dokument, m_obmenoPointManager, CL_OBMENO_Pilot_Global.m_clPointSymbols, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("Beim Zeichnen von PaL Points " + ex);
                }

                try
                {
                    m_clPointsAndLines.Lines.Draw(m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("Beim Zeichnen von PaL Lines " + ex);
                }

                try
                {
                    m_clPointsAndLines.DGMs.Draw(m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_clPointSymbols, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", m_clPointsAndLines);
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("Beim Zeichnen von PaL DGMs " + ex);
                }
            }
            catch (Exception ex)
            {
                // Reached when reading or deserializing fails; m_clPointsAndLines then keeps the
                // empty object created above.
                Logger.writeToLogFile("Fehler beim Laden von PaL " + ex);
            }
        }

        /// <summary>
        /// Reads fix points from the construction-site folder and stake-out points from the trade's
        /// file into one shared container, and draws each kind.
        /// </summary>
        public void InsertFixAndStakeoutPoints()
        {
            // The container is only created when null, so repeated calls read into and draw from
            // the same object.
            if(this.m_clFixAndStakeOutPoints == null)
                this.m_clFixAndStakeOutPoints = new CL_obmenoFixAndStakeOutPoints(this.m_csStartupPath);

            try
            {
                // Draw is called even when the CSV does not exist, so points already in the
                // container are drawn again. The two kinds use separate try blocks, so a failure
                // with fix points does not stop the stake-out points.
                string festpunkte = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Festpunkte);
                if (File.Exists(festpunkte))
                    this.m_clFixAndStakeOutPoints.ReadCsv(festpunkte, eDateMode.New, eOBMENO_XDataID.ReferencePoint);

                // Fix points are drawn through their own point manager; the stake-out overload
                // below takes none.
                this.m_clFixAndStakeOutPoints.Draw(m_vd_Frame.m_vd_Dokument, this.m_obmenoPointManager_FixPoints, eOBMENO_XDataID.ReferencePoint, CL_OBMENO_Pilot_Global.m_csApplicationName);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Fehler beim Laden der Festpunktet " + ex);
            }


            try
            {
                string absteckpunkte = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFullFileName(CL_Gewerk.eFile.Absteckpunkte);
                if (File.Exists(absteckpunkte))
                    this.m_clFixAndStakeOutPoints.ReadCsv(absteckpunkte, eDateMode.New, eOBMENO_XDataID.StakeOutPoint);

                this.m_clFixAndStakeOutPoints.Draw(m_vd_Frame.m_vd_Dokument, eOBMENO_XDataID.StakeOutPoint,
                    CL_OBMENO_Pilot_Global.m_csApplicationName);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Fehler beim Laden der Absteckpunkte " + ex);
            }
        }

        #endregion Zeichnungen

        #region Events
        /// <summary>
        /// Dispatches the click by machine type; cancel is never set, so the document still
        /// processes the click.
        /// </summary>
        private void On_VdDoc_vdMouseDown(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    On_VdDoc_vdMouseDown_Rover(e);
                    break;
                case eMaschine.Excavator:
                    On_VdDoc_vdMouseDown_Excavator(e);
                    break;
            }
        }

        /// <summary>
        /// Handles a click according to m_eSelectionMode; only the None mode looks at m_eMouseMode.
        /// </summary>
        private void On_VdDoc_vdMouseDown_Rover(System.Windows.Forms.MouseEventArgs e)
        {
            switch (m_eSelectionMode)
            {
                // Looks for a picked point in the PaL points first, then in the fix and stake-out
                // points. Exceptions from either lookup are swallowed and leave clPoint null.
                case eSelectionMode.SchiefeEbene_Point:
                    CL_obmenoPoint clPoint;
                    StatusCode csError;

                    clPoint = null;
                    vdHandle hHandle = null;
                    try
                    {
                        hHandle = m_clPointsAndLines.Select_Point(m_vd_Frame.m_vd_Dokument, "", out clPoint, out csError, CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument));
                    }
                    catch { }
                    if (clPoint == null)
                    {
                        try
                        {
                            hHandle = m_clFixAndStakeOutPoints.Select_Point(m_vd_Frame.m_vd_Dokument, "", out clPoint, CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument));
                        }
                        catch { }
                    }

                    // On success the point is highlighted, handed to the inclined-plane sidebar,
                    // and the mode returns to None; if nothing was hit the mode stays, so the user
                    // can click again.
                    if (clPoint != null && m_clSidebar_Ebene != null)
                    {
                        CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, hHandle, false);
                        m_clSidebar_Ebene.SetPoint(clPoint.obmenoPoint);
                        m_eSelectionMode = eSelectionMode.None;
                    }
                    break;
                case eSelectionMode.CrossPoint:

                    // Stores the click in plan coordinates; the selection mode is not changed
                    // here.
                    m_clAbsteckung.CrossPoint_PickPoint = MousePoint_To_Point3D(e);

                    break;

                case eSelectionMode.LineExtend:

                    m_clLinieMenu.Viewmodel.LineExtend_PickPoint = MousePoint_To_Point3D(e);
                  
                    break;
                case eSelectionMode.None:
                    // m_bVdMouseDown blocks further handling until On_VdDoc_vdMouseUp clears it.
                    if (m_bVdMouseDown || m_bMouseEventOff ) return;
                    // A simulation click in the 3D start view, with pan off and no section or
                    // outline mode active, moves the machine to the clicked spot.
                    if (m_eAktView == eView.Start_3D && m_eWorkingMode == eWorkingMode.Simulation && !m_bPanActive && m_eMouseMode != eMouseMode.Schnitt && m_eMouseMode != eMouseMode.Volumen_Umring)
                    {
                        m_bVdMouseDown = true;

                        gPoint drPoint = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument);
                        Point3D pt = new Point3D(drPoint.x, drPoint.y, drPoint.z);

                        if (m_clRover.DGM != null)
                        {
                            int nDummy = -1;
                            // If nDummy is still -1 afterwards, the point is handled as outside
                            // the DGM. Otherwise pt keeps the Z the interpolation left in it.
                            m_clRover.DGM.InterpolPktHoehe(pt, ref nDummy);
                            if (nDummy == -1)
                            {
                                vdSelection clSelect = m_vd_Frame.m_vd_Dokument.Selections.Add("All");
                                clSelect.Select(RenderSelect.SelectingMode.visible, null);

                                Box clBox = clSelect.GetBoundingBox();
                                // Rod height and APC are subtracted here and added back at
                                // DataChange, so the rover ends at the drawing's top. E.g. ZMax
                                // 120, Hoehe 2, APC 0.1 gives pt.Z 117.9 and a rover Z of 120.
                                pt.Z = clBox.ZMax - CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe - CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC;

                                m_vd_Frame.m_vd_Dokument.Selections.RemoveItem(clSelect);
                            }
                        }
                        else
                        {
                            // Without a DGM the ground is 0, so the rover Z becomes rod height
                            // plus APC.
                            pt.Z = 0;
                        }

                        switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                        {
                            case eMaschine.Rover:
                                // The rover gets the ground point raised by rod height and APC,
                                // while the excavator gets the ground point unchanged.
                                m_clRover.DataChange(new Point3D(pt.X, pt.Y, pt.Z + CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe + CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC), new WGS84Point(0, 0, 0));
                                break;
                            case eMaschine.Excavator:
                                m_clExcavator.DataChange(new Point3D(pt.X, pt.Y, pt.Z));
                                break;
                        }

                        UpdateValues();
                    }
                    else if (m_eMouseMode == eMouseMode.Schnitt)
                    {
                        // Section mode: each click adds a point to m_Schnitt_Line, and the second
                        // click completes the section.
                        gPoint pt = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument);
                        Point3D clActPoint = new Point3D(pt.x, pt.y, pt.z);
                        gPoint clStart = new gPoint(pt.x, pt.y, pt.z);

                        m_clLastPointOfLine = clActPoint;

                        // wasNull is true when the line already existed: then the point is
                        // appended, and on a newly created line it is inserted at index 0.
                        bool wasNull = false;
                        if (m_Schnitt_Line == null)
                            m_Schnitt_Line = new PolyLine3D();
                        else
                            wasNull = true;

                        if (wasNull)
                            m_Schnitt_Line.Add(clActPoint);
                        else
                            m_Schnitt_Line.Insert(0, clActPoint);

                        // The section polyline is drawn on m_csLayerSchnitt, then the click is
                        // added to its vertex list at the same end as in m_Schnitt_Line.
                        vdHandle clHandle = CL_aldenorVDRAW.CreatePolyline3D(m_vd_Frame.m_vd_Dokument, m_Schnitt_Line, m_csLayerSchnitt, 10, null);

                        vdPolyline clPolyline = (vdPolyline)m_vd_Frame.m_vd_Dokument.FindFromHandle(clHandle, typeof(vdPolyline));
                        if (clPolyline != null)
                        {
                            if (wasNull)
                                clPolyline.VertexList.Add(clStart);
                            else
                                clPolyline.VertexList.InsertAt(0, new Vertex(clStart));
                        }
                        m_nCurrNrOfPointsInLine = m_Schnitt_Line.Count;
                        // With one point the start is kept and mouse moves start drawing the
                        // rubber band. With two points the handler is detached again; removing
                        // with a new delegate works because delegates compare by target and
                        // method.
                        switch (m_nCurrNrOfPointsInLine)
                        {
                            case 1:
                                m_Schnitt_Pkt1 = clActPoint;
                                m_vd_Frame.Event_vdDoc_vdMouseMove += new MouseMoveEventHandler(On_VdDoc_vdMouseMove);
                                break;
                            case 2:
                                m_Schnitt_Pkt2 = clActPoint;
                                m_vd_Frame.Event_vdDoc_vdMouseMove -= new MouseMoveEventHandler(On_VdDoc_vdMouseMove);
                                // Builds a vertical view along the two section points with the
                                // left and right clip distances; the previous view is returned in
                                // m_clOldView.
                                CL_aldenorVDRAW.CreateVerticalView(this.m_vd_Frame.m_vd_Dokument,
                                        m_Schnitt_Pkt1, m_Schnitt_Pkt2, dClipDistLeft, dClipDistRight, out m_clOldView);

                                if(m_clDorvoVio_Akt != null)
                                {
                                    m_clRover.Set_Sectional_Drawing(m_Schnitt_Pkt1, m_Schnitt_Pkt2);
                                    TempDGM();
                                }

                                // Zooms to a 20-unit cube around the rover's ground position. The
                                // point counter and mouse mode are then reset, so the next click
                                // is handled as a normal click.
                                double z = 10;
                                m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("w", 
                                    new gPoint(m_clRover.Ground_Pos.X - z, m_clRover.Ground_Pos.Y - z, m_clRover.Ground_Pos.Z - z), 
                                    new gPoint(m_clRover.Ground_Pos.X + z, m_clRover.Ground_Pos.Y + z, m_clRover.Ground_Pos.Z + z));

                                m_nCurrNrOfPointsInLine = 0;
                                m_eMouseMode = eMouseMode.None;

                                break;

                        }
                    }
                    else if (m_eMouseMode == eMouseMode.Volumen_Umring)
                    {
                        // In outline mode a right click posts an empty command string to the base
                        // control.
                        if (e.Button == System.Windows.Forms.MouseButtons.Right)
                        {
                            m_vd_Frame.m_vd_Dokument.PostCommandActionString(m_vd_Frame.m_vd_BaseControl, "");
                        }
                    }
                    break;
                case eSelectionMode.LineBundel:
                break;
            case eSelectionMode.LineJoin:
                break;
            }
        }

        /// <summary>
        /// Converts the click's pixel position to plan coordinates through MouseToPlan.
        /// </summary>
        public Point3D MousePoint_To_Point3D(System.Windows.Forms.MouseEventArgs e)
        {
            gPoint drPosition = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument);
            return new Point3D(drPosition.x, drPosition.y, drPosition.z);
        }

        /// <summary>
        /// No selection mode triggers any action for the excavator.
        /// </summary>
        private void On_VdDoc_vdMouseDown_Excavator(System.Windows.Forms.MouseEventArgs e)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.None:

                    break;
            }
        }

        /// <summary>
        /// Clears the flag set on a simulation click, so the next mouse-down is handled again.
        /// </summary>
        private void On_VdDoc_vdMouseUp(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            m_bVdMouseDown = false;
        }

        /// <summary>
        /// Attached only between the first and second section click; draws the rubber band from the
        /// last point to the cursor while the section line has points.
        /// </summary>
        private void On_VdDoc_vdMouseMove(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            gPoint drPoint = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vd_Frame.m_vd_Dokument);

            if(m_Schnitt_Line != null && m_Schnitt_Line.Count > 0)
                DrawRubberband(new Point3D(drPoint.x, drPoint.y, drPoint.z));
        }


        #endregion Events

        #region Funktionen

        /// <summary>
        /// Toggles following the machine. Pan is turned off first, and turning the follow mode on
        /// also clears the pan flag.
        /// </summary>
        private void btn_Center_click(object sender, RoutedEventArgs e)
        {
            Pan_Deaktivate();

            if (m_bMaschineToCenter)
            {
                m_bMaschineToCenter = false;
            }
            else
            {
                m_bPanActive = false;
                m_bMaschineToCenter = true;
            }

            // The view is zoomed in both toggle states, to a 20-unit cube around the rover's
            // ground position or the excavator's reference point, e.g. X 150 gives 140 to 160.
            double z = 10;
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("w", 
                        new gPoint(m_clRover.Ground_Pos.X - z, m_clRover.Ground_Pos.Y - z, m_clRover.Ground_Pos.Z - z), 
                        new gPoint(m_clRover.Ground_Pos.X + z, m_clRover.Ground_Pos.Y + z, m_clRover.Ground_Pos.Z + z));
                    break;
                case eMaschine.Excavator:
                    m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("w",
                        new gPoint(m_clExcavator.Ref_Point().X - z, m_clExcavator.Ref_Point().Y - z, m_clExcavator.Ref_Point().Z - z),
                        new gPoint(m_clExcavator.Ref_Point().X + z, m_clExcavator.Ref_Point().Y + z, m_clExcavator.Ref_Point().Z + z));
                    break;
            }

            btn_Center.SetIsSelected(m_bMaschineToCenter);

            UpdateForZoom();
        }

        /// <summary>
        /// Toggles pan; the center button is unhighlighted, and Pan_Aktivate also clears the follow
        /// flag.
        /// </summary>
        private void btn_Pan_click(object sender, EventArgs e)
        {
            btn_Center.SetIsSelected(false);

            if (m_bPanActive)
            {
                Pan_Deaktivate();
            }
            else
            {
                Pan_Aktivate();
            }

            UpdateForZoom();
        }

        internal void Pan_Aktivate()
        {
            m_bPanActive = true;
            m_bMaschineToCenter = false;
            btn_Pan.SetIsSelected(m_bPanActive);
            // Starts the document's interactive pan action.
            m_vd_Frame.m_vd_Dokument.ActionUtility.getUserPan();
        }

        internal void Pan_Deaktivate()
        {
            // During a measurement nothing happens: the action is not cancelled, and the pan flag
            // and button stay as they are.
            if (!m_bMessung)
            {
                m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
                m_bPanActive = false;
                btn_Pan.SetIsSelected(m_bPanActive);
            }
        }

        private void btn_Zoom_All_Click(object sender, RoutedEventArgs e)
        {
            m_bMaschineToCenter = false;
            // Zooms to the drawing extents and stops following the machine.
            m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("E", 0, 0);

            UpdateForZoom();
        }

        private void btn_zoomOut_click(object sender, RoutedEventArgs e)
        {
            btn_Zoom_All.SetIsSelected(false);
            // Scales the view by 0.75; the zoom-in handler uses 1.25. Both unhighlight the
            // zoom-all button.
            m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("S", 0.75, 0);

            UpdateForZoom();
        }

        private void btn_zoomIn_click(object sender, RoutedEventArgs e)
        {
            btn_Zoom_All.SetIsSelected(false);
            m_vd_Frame.m_vd_Dokument.CommandAction.Zoom("S", 1.25, 0);

            UpdateForZoom();
        }

        /// <summary>
        /// Redraws the document, then lets the editor redraw its current point of line for the new
        /// view. Called after each zoom or pan action and on every data timer tick.
        /// </summary>
        private void UpdateForZoom()
        {
            if (m_vd_Frame.m_vd_Dokument != null)
                m_vd_Frame.m_vd_Dokument.Redraw(false);
            if (m_clEditor != null) m_clEditor.DrawCurrentPointOfLine();
        }


        private void Timer_Daten_Tick(object sender, EventArgs e)
        {
            // Shows day.month.year - hours:minutes on a 24-hour clock, formatted with cultInfo.
            txt_DateTime.Text = string.Format(cultInfo, "{0:dd.MM.yyyy - HH:mm}", DateTime.Now);

            if (m_eWorkingMode == eWorkingMode.Simulation)
            {
                // In simulation the satellite count is set to -1.
                viewmodel.Satelliten = -1;
            }
            // The check-point check runs only in Rover mode.
            if(m_eWorkingMode == eWorkingMode.Rover)
                Command_Check_CkeckPoint();
            UpdateForZoom();

        }

        private void Timer_Messung_Update_Tick(object sender, EventArgs e)
        {
            // The progress bar reads elapsed milliseconds; its maximum is bound to the selected
            // measuring time in milliseconds.
            pb_Messung.Value = (int)m_Timer_Messung_Elapsed.ElapsedMilliseconds;
            // Shows how many measured points have been collected so far.
            lbl_Messung4.Content = m_liMessurePoint.Count;
        }

        /// <param name="sender"> Der Timer dessen Ende eingetreten ist.</param>
        private void Timer_Messung_Tick(object sender, EventArgs e)
        {
            // The timer is stopped, disabled and unsubscribed, so this handler runs only once per
            // measurement. The stopwatch stops too, so the progress bar stays at its last value.
            m_Timer_Messung.Stop();
            m_Timer_Messung.IsEnabled = false;
            m_Timer_Messung.Tick -= Timer_Messung_Tick;
            m_Timer_Messung_Elapsed.Stop();
            SetMessureBTNState(eMessButtonState.Green);

            // The measured point is passed both as a ground point and converted to WGS84, together
            // with its Lage and Höhe values.
            MeasurePoint mess = GetMessurePoint();

            Command_Messung(true, new Point3D(mess.MeasurePoint_3D.X, mess.MeasurePoint_3D.Y, mess.MeasurePoint_3D.Z), GroundToWGS84(new Point3D()
            { X = mess.MeasurePoint_3D.X, Y = mess.MeasurePoint_3D.Y, Z = mess.MeasurePoint_3D.Z }), mess.Lage, mess.Höhe);
        }

        /// <summary>
        /// Draws or moves the red rubber band line from m_clLastPointOfLine to clPoint. In
        /// Linie_Erweitern the passed colour is used; other modes take the line menu's symbol
        /// colour when one is set.
        /// </summary>
        internal void DrawRubberband(Point3D clPoint, System.Drawing.Color? _color = null)
        {
            bool bUpdate = false;
            System.Drawing.Color color = System.Drawing.Color.Red;
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Linie_Erweitern:
                    if (_color.HasValue) color = _color.Value;

                    break;
                default:
                    if (m_clLinieMenu != null)
                    {
                        if (m_clLinieMenu.Viewmodel.m_clToDrawSymbol != null)
                            color = m_clLinieMenu.Viewmodel.m_clToDrawSymbol.aldenorColor.SysColor;
                    }

                    break;
            }

            // The line is created only while exactly one point is placed and none exists yet, so
            // its colour is fixed at creation and later calls only move it.
            if (m_nCurrNrOfPointsInLine == 1 && m_vdRubberband == null)
            {
                m_vdRubberband = aldenor.VDRAW.CL_aldenorVDRAW.CreateLine(m_vd_Frame.m_vd_Dokument, m_clLastPointOfLine, new aldenor.GEO.Point3D(clPoint), "OBMENO-Rubberband", color, 0.02, null);
                bUpdate = true;
            }

            if (m_vdRubberband != null)
            {
                // The end points are rewritten on every call; in tape-measure mode the measuring
                // display is refreshed from the line.
                vdLine clLine = (vdLine)m_vd_Frame.m_vd_Dokument.FindFromHandle(m_vdRubberband, typeof(vdLine));
                if (clLine != null)
                {
                    clLine.StartPoint = new gPoint(m_clLastPointOfLine.X, m_clLastPointOfLine.Y, m_clLastPointOfLine.Z);
                    clLine.EndPoint = new gPoint(clPoint.X, clPoint.Y, clPoint.Z);
                    clLine.Update();
                    clLine.Invalidate();
                    bUpdate = true;

                    if (m_eMeasurementMode == eMeasurementMode.Maßband)
                    {
                        UC_Massband.Update(clLine, m_obmenoCurrentLine, false);
                    }
                }
            }

            // The document is redrawn only when the line was created or moved.
            if (bUpdate)
                m_vd_Frame.m_vd_Dokument.Redraw(false);
        }

        /// <summary>
        /// Does nothing without a rubber band. Otherwise the line is marked deleted and the handle
        /// cleared, so the next DrawRubberband with one point creates a new line.
        /// </summary>
        internal void ClearRubberBand()
        {
            if (m_vdRubberband == null) return;

            vdLine clLine = (vdLine)m_vd_Frame.m_vd_Dokument.FindFromHandle(m_vdRubberband, typeof(vdLine));
            if (clLine != null)
            {
                clLine.Deleted = true;
                clLine.Update();
                clLine.Invalidate();
            }
            m_vdRubberband = null;
        }
        #endregion Funktionen

    }
}
