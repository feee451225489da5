/*
 * Handles the tool commands of the work page that act on the drawing: ending a DGM (terrain model)
 * recording, setting the offset distance, picking figures, changing the rod height and switching
 * back to the menu with help hidden. Figure picking is event driven: Selection_Start stores the
 * selection mode and subscribes to the document's grip selection, OnGripSelectionModified passes
 * each picked figure to Selection, and Selection routes it by exact type to a handler that acts
 * according to m_eSelectionMode. In plain Selection mode a handler records the figure, fills the
 * description panel and calls Selection_Stop, which unsubscribes again. The machine type in the
 * user configuration decides whether the rover or the excavator receives the picked figure and the
 * offset.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using obmeno.DGM;
using obmeno.PaL;
using obmeno.Plan;
using obmeno.Receiver.GNSS;
using obmeno.Receiver.Konfig;
using obmeno.WPF.OBMENO_Button;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;
using OBMENOMessageBoxen;


namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {


        //-------------------------------------------------
        //  DGM
        //-------------------------------------------------
        internal void Command_DGM_speichern()
        {
            // Ends a DGM recording. If the action was not canceled, or an existing DGM is being
            // extended, and points were recorded, the DGM is saved under a name and built. With no
            // points, or on a plain cancel, the DGM entry is removed. The reset steps at the end
            // run on every path.
            m_clMainMenu.btn_DgmEbene.SetIsSelected(false);
            //---
            DropTempVdFigures();
            //---
            if (!m_bActionIsCanceled || m_bDGMerweiterung)
            {
                // Zero points means no point was taken into the measurement, so the else branch
                // removes the DGM rather than saving an empty one.
                if (m_clPointsAndLines.CountDgmPoints(m_nAktDgmKey) > 0)
                {
                    // Result is nullable because ShowDialog returns bool?. Every path below leaves
                    // it non-null, which the later (bool) cast needs.
                    bool? Result;
                    string strDgmName = string.Empty;
                    //-----
                    Result = null;
                    //-----
                    if (m_bDGMerweiterung)
                    {
                        #region 1. Erweiterung keine Messung
                        //-------------------------------------------------
                        //  Erweiterung
                        //-------------------------------------------------
                        Result = true;

                        // When extending, no dialog is shown and the name is the existing DGM's
                        // description. If the key is not found, Result becomes false and the
                        // warning below is shown.
                        obmeno.PaL.CL_melvoNo Dgm = m_clPointsAndLines.DGMs.GetValue(m_nAktDgmKey);
                        if (Dgm != null)
                            strDgmName = Dgm.Attributes.Description;
                        else
                            Result = false;
                        #endregion
                    }
                    else
                    {
                        //-------------------------------------------------
                        //  Dialog DGM Speichern
                        //-------------------------------------------------
                        var dlg = new BrilaZa_Dialog_DGMspeichern(this);

                        // A null dialog result or an empty name counts as not saved, and so does a
                        // dialog that returns false.
                        Result = dlg.ShowDialog();
                        strDgmName = dlg.DGM_Name;
                        //-----
                        if (!Result.HasValue // empty string (DGM name) gave an error when saving
                            || string.IsNullOrEmpty(strDgmName))
                            Result = false;
                    }
                    //-----
                    if ((bool)Result)
                    {
                        #region 2. Save DGM
                        // The DGM folder is created first because CreateDgm below writes into this
                        // path.
                        if (!System.IO.Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path))
                            System.IO.Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path);

                        // The recorded points are closed and saved under the chosen name first.
                        // CreateDgm then builds the model for the same key into the DGM folder.
                        m_clPointsAndLines.DrawCloseAndSaveDGM(m_nAktDgmKey, strDgmName, m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_clPointSymbols, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

                        m_clPointsAndLines.CreateDgm(m_vd_Frame.m_vd_Dokument, m_clDgmApp, m_nAktDgmKey, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path);
                        #endregion
                    }
                    else
                    {
                        //-------------------------------------------------
                        //  Nachricht DGM nicht gespeichert
                        //-------------------------------------------------
                        using (OBMENOMessageBoxen.ObmenoMessageBox msg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.M_TITLE_Warning,
                                                    OBMENOMessageBoxen.ButLayout.OK,
                                                    App.Translate("WARN_DgmNichtGespeichert", "Das DGM wurde nicht gespeichert."),
                                                    new System.Drawing.Point(0, 0),
                                                    new System.Drawing.Size(720, 560),
                                                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            // Shown modally. The using block disposes the box once it is closed.
                            msg.ShowDialog();
                        }
                    }
                }
                else
                {
                    //---
                    //	Datei löschen
                    //	Es wurde kein Punkt in die Messung übernommen.
                    //---
                    m_clPointsAndLines.RemoveAndSaveDGM(m_nAktDgmKey, m_vd_Frame.m_vd_Dokument);
                }
            }
            else
            {
                // A canceled recording that is not an extension is discarded the same way as an
                // empty one.
                m_clPointsAndLines.RemoveAndSaveDGM(m_nAktDgmKey, m_vd_Frame.m_vd_Dokument);
            }
            //-----
            m_clMainMenu.ButtonIsEnable(true);
            //-----
            m_clMainMenu.btn_DgmEbene.SetIsSelected(false);
            //-----
            m_vd_Frame.m_vd_Dokument.Redraw(false);
            //-----
            m_nAktDgmKey = -1;
            // Key -1 and the two cleared flags mark that no DGM is being recorded or extended, so
            // the next recording starts fresh.
            m_bDGMaufnahme = false;
            m_bDGMerweiterung = false;
        }

        /// <summary>
        /// Grab my DGM
        /// </summary>
        internal bool Command_In_DGM_aufnehmen()
        {
            // If the DGM layer button is not selected, the DGM dialog opens and the current flag
            // is returned unchanged. Otherwise each call toggles recording on or off and returns
            // the new state.
            if (!m_clMainMenu.btn_DgmEbene.GetIsSelected())
            {
                Command_DGM_Dialog(false);
            }
            else
            {
                m_bDGMaufnahme = !m_bDGMaufnahme;
            }
            return m_bDGMaufnahme;
        }

        #region Abstand
        //--------------------------------------------------------------------------
        //  Abstand
        //--------------------------------------------------------------------------
        internal void Command_Abstand()
        {
            // Active stays false when the distance button is already active. In that case the
            // dialog is skipped and the click turns the offset off through the !Active branch
            // below.
            bool Active = false;
            // The offset goes to the machine that is loaded, as Set_Selected_Figure routes it.
            bool bBagger = CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator;
            // Fetched once. After Set_Offset, its OffsetParameter decides whether the offset
            // counts as active and supplies the label values.
            obmeno.SelectedObjects.CL_SelectedFigure clFigur = SelectedFigure_Maschine;
            //-----
            if (!m_clMainMenu.btn_Distance.GetIsActive())
            {
                // The dialog is prefilled with the last confirmed distances, so a second use
                // starts from the previous entry.
                BrilaZa_Dialog_Abstände dlg = new BrilaZa_Dialog_Abstände(this, m_dHorizDist_Save, m_dVertDist_Save, false, null);
                dlg.ShowDialog();

                // m_bMyResult is the dialog's confirm flag. Without confirmation the offset is
                // cleared below.
                Active = dlg.m_bMyResult;

                if (Active)
                {
                    // The offset goes to the loaded machine only. The other machine keeps its own
                    // offset.
                    if (bBagger) m_clExcavator.Set_Offset(dlg.Lage, dlg.Höhe); else m_clRover.Set_Offset(dlg.Lage, dlg.Höhe);
                    m_dHorizDist_Save = dlg.Lage;
                    m_dVertDist_Save = dlg.Höhe;
                    // An entry of 0 and 0 counts as no offset: the button stays off and the offset
                    // is cleared again. The values are still kept as the dialog defaults.
                    if (clFigur.OffsetParameter.m_dHorizDist == 0
                        && clFigur.OffsetParameter.m_dVertDist == 0)
                        Active = false;
                }
            }
            //-----
            m_clMainMenu.btn_Distance.SetIsActive(Active);
            // The stake-out page may not be loaded. Its mirrored distance button is only updated
            // when it exists.
            if (m_clAbsteckung != null)
                m_clAbsteckung.btn_Distance.SetIsActive(Active);
            //-----
            if (!Active)
            {
                if (bBagger) m_clExcavator.Clear_Offset(); else m_clRover.Clear_Offset();
                // Inactive label: the translated text is formatted with the figure's current
                // horizontal and vertical offsets as arguments {0} and {1}.
                m_clMainMenu.txt_btn_Distance.Text = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo, App.Translate("LBL_Distance", m_clMainMenu.txt_btn_Distance.Text), clFigur.OffsetParameter.m_dHorizDist, clFigur.OffsetParameter.m_dVertDist));
            }
            else
            {
                // Active label with two decimals in cultInfo formatting, for example 1.5 and -0.25
                // give "L: 1.50 H: -0.25".
                m_clMainMenu.txt_btn_Distance.Text = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo, "L: {0:F2} H: {1:F2}", clFigur.OffsetParameter.m_dHorizDist, clFigur.OffsetParameter.m_dVertDist));
            }
            // The side button is only usable while an offset is active, both here and on the
            // stake-out page.
            m_clMainMenu.btn_Seite.IsEnabled = Active;
            if (m_clAbsteckung != null)
                m_clAbsteckung.btn_Seite.IsEnabled = Active;

            //------
            viewmodel.VerticalDistance = clFigur.OffsetParameter.m_dVertDist;
        }
        #endregion

        #region Pick Figure
        //--------------------------------------------------------------------------
        //  eSelectionMode
        //--------------------------------------------------------------------------
        internal void Selection_Start(eSelectionMode mode)
        {
            // The mode is stored first because every selection handler reads m_eSelectionMode to
            // decide what a pick means.
            m_eSelectionMode = mode;
            //-----
            if (btn_Pan.GetIsSelected())
            {
                // An active pan command is canceled so that clicks select figures. This is skipped
                // while a measurement runs. Selection_Stop resumes pan if the pan button is still
                // selected.
                if (!m_bMessung)
                    m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
            }

            //-----
            m_eMouseMode = eMouseMode.Selection;
            // The DGM is hidden during picking. Selection_Stop does not show it again.
            Command_Visible_DGM(false);

            //-----
            m_bMouseEventOff = true;

            //-----
            m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = true;
            // The handler added here is removed in Selection_Stop, so each Selection_Start is
            // meant to be paired with one Selection_Stop.
            m_vd_Frame.m_vd_Dokument.GripSelectionModified += OnGripSelectionModified;
        }

        //---------------------------------------------------------
        internal void Selection_Stop()
        {

            // Resets both modes, so later grip events from the document no longer reach a handler
            // here.
            m_eMouseMode = eMouseMode.None;
            m_eSelectionMode = eSelectionMode.None;

            m_bMouseEventOff = false;

            m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = false;
            m_vd_Frame.m_vd_Dokument.GripSelectionModified -= OnGripSelectionModified;

            ClearAnweisung();
            if (btn_Pan.GetIsSelected())
            {
                // Pan was canceled in Selection_Start. If its button is still selected, pan mode
                // is entered again.
                m_vd_Frame.m_vd_Dokument.ActionUtility.getUserPan();
            }
        }

        /// <summary>
        /// Hands the picked figure to the machine that is loaded; a line first gives its polyline
        /// for the offset.
        /// </summary>
        /// <summary>
        /// The selected figure of the machine that is loaded, rover or excavator.
        /// </summary>
        internal obmeno.SelectedObjects.CL_SelectedFigure SelectedFigure_Maschine =>
            CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator ? m_clExcavator.SelectedFigure : m_clRover.SelectedFigure;

        /// <summary>
        /// Routes the pick by machine type. Any other type does nothing. The polyline is written
        /// into OffsetParameter before Set_Selected_Figure runs, so it is in place when the machine
        /// takes the figure. A null polyline leaves the earlier m_clPoly unchanged.
        /// </summary>
        internal void Set_Selected_Figure(vdHandle _vdHandle, PolyLine3D _clPoly = null)
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    if (_clPoly != null) m_clRover.SelectedFigure.OffsetParameter.m_clPoly = _clPoly;
                    m_clRover.Set_Selected_Figure(_vdHandle);
                    break;
                case eMaschine.Excavator:
                    if (_clPoly != null) m_clExcavator.SelectedFigure.OffsetParameter.m_clPoly = _clPoly;
                    m_clExcavator.Set_Selected_Figure(_vdHandle);
                    break;
            }
        }
        //---------------------------------------------------------
        private void OnGripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection)
        {
            // The handler is detached while ApplyFilter changes the selection, so that change does
            // not re-enter this handler. It is attached again right after.
            m_vd_Frame.m_vd_Dokument.GripSelectionModified -= OnGripSelectionModified;
            var filter = new vdFilterObject();
            // Deleted = 0 keeps only figures that are not marked deleted.
            filter.Deleted = 0;
            gripSelection.ApplyFilter(filter);
            m_vd_Frame.m_vd_Dokument.GripSelectionModified += OnGripSelectionModified;

            // The handler is attached again before the dispatch. A Selection_Stop called during
            // the dispatch therefore still detaches it.
            if (gripSelection.Count != 0)
            {
                Selection(gripSelection);
            }

            //-----
            if (gripSelection.Count > 0)
            {
                // The grips are emptied one at a time from index 0, then Invalidate redraws, so
                // picked figures do not stay gripped for the next pick.
                while (gripSelection.Count > 0)
                    gripSelection.RemoveAt(0);
                gripSelection.Invalidate();
            }

        }
        //---------------------------------------------------------
        internal void Selection(vdSelection selection)
        {
            // Any exception ends the loop silently and the remaining figures are skipped. Once a
            // handler calls Selection_Stop, the mode is None, and later figures in the same
            // selection match no case and change nothing.
            try
            {
                foreach (vdFigure figure in selection)
                {
                    Selection(figure);
                }
            }
            catch
            {
            }
        }
        //---------------------------------------------------------
        internal void Selection(vdFigure figure)
        {
            try
            {
                // Null figures and figures on the machine's own layer are ignored, so the machine
                // drawing can never be picked.
                if (figure == null)
                    return;
                if (figure.Layer.Name.Contains("OBMENO-Maschine"))
                    return;

                // Exact type comparison: derived types do not match, and any type not listed here
                // is ignored.
                var t = figure.GetType();

                if (t == typeof(vdInsert))
                {
                    Selection_vdInsert(figure);
                    return;
                }
                if (t == typeof(vdPoint))
                {
                    Selection_vdPoint(figure);
                    return;
                }
                if (t == typeof(vdPolyline))
                {
                    Selection_vdPolyLine(figure);
                    return;
                }
                if (t == typeof(VectorDraw.Professional.vdFigures.vdPolyface))
                {
                    Selection_vdPolyface(figure);
                    return;
                }
                // Lines, arcs, circles and ellipses all go through Selection_Else, which turns
                // them into a polyline.
                if (t == typeof(vdLine)
                    || t == typeof(vdArc)
                    || t == typeof(vdCircle)
                    || t == typeof(vdEllipse))
                {
                    Selection_Else(figure);
                    return;
                }
            }
            catch
            {
            }
        }

        //---------------------------------------------------------
        private void Selection_vdInsert(vdFigure figure)
        {
            // The handle is looked up in the points-and-lines points first, then the fix points,
            // then the stake-out points; the first hit wins. A missing entry yields a default pair
            // whose Value is null. If two entries share a handle, SingleOrDefault throws and the
            // catch in Selection ignores the figure.
            var itemPaL_Pts = m_clPointsAndLines.Points.PointEntries.SingleOrDefault(x => x.Value.Attributes.VdrawHandle == figure.Handle);
            if (itemPaL_Pts.Value != null)
            {
                Selection_vdInsert_PaLPoint(itemPaL_Pts.Value);
            }
            else
            {
                var itemFixNivPts = m_clFixAndStakeOutPoints.FixPoints.PointEntries.SingleOrDefault(x => x.Value.Attributes.VdrawHandle == figure.Handle);
                if (itemFixNivPts.Value != null)
                {
                    Selection_vdInsert_FixPoint(itemFixNivPts.Value);
                }
                else
                {
                    var itemStakeOutPts = m_clFixAndStakeOutPoints.StakeOutPoints.PointEntries.SingleOrDefault(x => x.Value.Attributes.VdrawHandle == figure.Handle);
                    if (itemStakeOutPts.Value != null)
                    {
                        Selection_vdInsert_StakeOutPoint(itemStakeOutPts.Value);
                    }
                    else
                        Selection_vdInsert_Else(figure);
                }
            }
        }
        /// <summary>
        /// In Selection mode the point is recorded as the picked figure with its position,
        /// described, and picking ends. In Baugrube mode it is added to the pit polyline and
        /// picking stays open for more points. Editor mode hands it to the editor. Other modes do
        /// nothing.
        /// </summary>
        private void Selection_vdInsert_PaLPoint(CL_obmenoPoint Point)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Point;
                    m_vdHndlPickedFigure = Point.Attributes.VdrawHandle;
                    Set_Selected_Figure(Point.Attributes.VdrawHandle);
                    m_clCenterOfSelectedPoint = Point.obmenoPoint;

                    UC_Beschreibung.Set(Point, m_clPointsAndLines, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    m_clBaugrube.Baugrube_Polyline_Point_Add(Point.obmenoPoint);
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Point);
                    break;
            }
        }

        /// <summary>
        /// Same as for a points-and-lines point, except that the description is set without the
        /// points-and-lines container.
        /// </summary>
        private void Selection_vdInsert_FixPoint(CL_obmenoPoint Point)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Point;
                    m_vdHndlPickedFigure = Point.Attributes.VdrawHandle;
                    Set_Selected_Figure(Point.Attributes.VdrawHandle);
                    m_clCenterOfSelectedPoint = Point.obmenoPoint;

                    UC_Beschreibung.Set(Point, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    m_clBaugrube.Baugrube_Polyline_Point_Add(Point.obmenoPoint);
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Point);
                    break;
            }
        }
        /// <summary>
        /// Same steps as for a fix point, applied to a stake-out point.
        /// </summary>
        private void Selection_vdInsert_StakeOutPoint(CL_obmenoPoint Point)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Point;
                    m_vdHndlPickedFigure = Point.Attributes.VdrawHandle;
                    Set_Selected_Figure(Point.Attributes.VdrawHandle);
                    m_clCenterOfSelectedPoint = Point.obmenoPoint;

                    UC_Beschreibung.Set(Point, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    m_clBaugrube.Baugrube_Polyline_Point_Add(Point.obmenoPoint);
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Point);
                    break;
            }
        }
        /// <summary>
        /// A block that belongs to no point list. Its position comes from the insertion point, and
        /// the description panel gets only the handle.
        /// </summary>
        private void Selection_vdInsert_Else(vdFigure figure)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Point;
                    m_vdHndlPickedFigure = figure.Handle;
                    Set_Selected_Figure(figure.Handle);
                    // The insertion point's x, y and z are copied into a new Point3D used as the
                    // centre of the picked point.
                    m_clCenterOfSelectedPoint = new Point3D(((vdInsert)figure).InsertionPoint.x, ((vdInsert)figure).InsertionPoint.y, ((vdInsert)figure).InsertionPoint.z);

                    UC_Beschreibung.Set(figure.Handle, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    m_clBaugrube.Baugrube_Polyline_Point_Add(new Point3D(((vdInsert)figure).InsertionPoint.x, ((vdInsert)figure).InsertionPoint.y, ((vdInsert)figure).InsertionPoint.z));
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(new Point3D(((vdInsert)figure).InsertionPoint.x, ((vdInsert)figure).InsertionPoint.y, ((vdInsert)figure).InsertionPoint.z), figure.Handle);
                    break;
            }
        }

        //---------------------------------------------------------
        private void Selection_vdPoint(vdFigure figure)
        {

            // A bare drawing point is treated like an unlisted block: its insertion point gives
            // the position and the handle gives the description.
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Point;
                    m_vdHndlPickedFigure = figure.Handle;
                    Set_Selected_Figure(figure.Handle);
                    m_clCenterOfSelectedPoint = new Point3D(((vdPoint)figure).InsertionPoint.x, ((vdPoint)figure).InsertionPoint.y, ((vdPoint)figure).InsertionPoint.z);

                    UC_Beschreibung.Set(figure.Handle, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    m_clBaugrube.Baugrube_Polyline_Point_Add(new Point3D(((vdPoint)figure).InsertionPoint.x, ((vdPoint)figure).InsertionPoint.y, ((vdPoint)figure).InsertionPoint.z));
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(new Point3D(((vdPoint)figure).InsertionPoint.x, ((vdPoint)figure).InsertionPoint.y, ((vdPoint)figure).InsertionPoint.z), figure.Handle);
                    break;
            }
        }

        //---------------------------------------------------------
        private void Selection_vdPolyLine(vdFigure figure)
        {
            // In CrossPoint mode the first pick fills figure 1 and the second fills figure 2.
            // Further picks are ignored while both are set. The method returns before the line
            // lookup, and picking stays open.
            switch (m_eSelectionMode)
            {
                case eSelectionMode.CrossPoint:
                    if (m_clAbsteckung.CrossPoint_Figure_1 == null)
                        m_clAbsteckung.CrossPoint_Figure_1 = figure;

                    else if (m_clAbsteckung.CrossPoint_Figure_2 == null)
                    {
                        m_clAbsteckung.CrossPoint_Figure_2 = figure;
                    }

                    return;
            }
            //-----
            var itemLine = m_clPointsAndLines.Lines.LineEntries.SingleOrDefault(x => x.Value.Attributes.VdrawHandle == figure.Handle);
            // A polyline that belongs to a points-and-lines line is handled as that line. Any
            // other polyline is handled as a plain drawing polyline.
            if (itemLine.Value != null)
            {
                Selection_vdPolyLine_PaLLine(itemLine.Value);
            }
            else
            {
                Selection_vdPolyLine_vdPolyLine(figure);
            }
        }

        /// <summary>
        /// LineBundel and LineExtend end picking after one line. LineJoin ends only when
        /// LineJoin_Line returns true, so a rejected line keeps picking open. Baugrube adds every
        /// vertex of the line in order.
        /// </summary>
        private void Selection_vdPolyLine_PaLLine(CL_obmenoLine Line)
        {
            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Line;
                    // Lines with a polyline give the machine a path for the offset, so the figure
                    // type is Line.
                    m_vdHndlPickedFigure = Line.Attributes.VdrawHandle;
                    Set_Selected_Figure(Line.Attributes.VdrawHandle, Line.Polyline);

                    UC_Beschreibung.Set(Line, m_clPointsAndLines, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.LineBundel:
                    m_clLinieMenu.Viewmodel.LinienBündel_Line(Line.Polyline);
                    Selection_Stop();
                    break;

                case eSelectionMode.LineExtend:
                    m_clLinieMenu.Viewmodel.LineExtend_Line(Line);
                    Selection_Stop();
                    break;

                case eSelectionMode.LineJoin:
                    if (m_clLinieMenu.Viewmodel.LineJoin_Line(Line))
                    {
                        Selection_Stop();
                    }
                    break;

                case eSelectionMode.Baugrube:
                    foreach (var pt in Line.Polyline)
                    {
                        m_clBaugrube.Baugrube_Polyline_Point_Add(pt);
                    }
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Line);
                    break;
            }
        }
        /// <summary>
        /// The vertex list is built before the switch because every mode uses it. There is no
        /// LineExtend or LineJoin case, so in those modes a plain polyline does nothing.
        /// </summary>
        private void Selection_vdPolyLine_vdPolyLine(vdFigure figure)
        {
            var Poly = CL_aldenorVDRAW.GetPolyVekFromEntity(figure, true);

            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Line;
                    m_vdHndlPickedFigure = figure.Handle;
                    Set_Selected_Figure(figure.Handle, Poly);

                    UC_Beschreibung.Set(m_vdHndlPickedFigure, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.LineBundel:
                    m_clLinieMenu.Viewmodel.LinienBündel_Line(Poly);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    foreach (Point3D pt in Poly)
                    {
                        m_clBaugrube.Baugrube_Polyline_Point_Add(pt);
                    }
                    break;

                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Poly, figure.Handle);
                    break;

            }
        }

        /// <summary>
        /// Finds the line whose own handle, or one of whose control point handles, equals the
        /// picked face. The loop does not stop early, so the last match wins. The match is then
        /// handled as a picked line, or nothing happens when none is found.
        /// </summary>
        private void Selection_vdPolyface(vdFigure figure)
        {
            vdHandle LineHandle = null;
            foreach (var item in m_clPointsAndLines.Lines.LineEntries)
            {
                //Linien
                if (item.Value.Attributes.m_VdHandle == figure.Handle)
                    LineHandle = item.Value.Attributes.m_VdHandle;

                //Kontrollpunkte
                foreach (var ctrlPt in item.Value.ControlPoints.PointEntries)
                {
                    if (ctrlPt.Value.Attributes.m_VdHandle == figure.Handle)
                        LineHandle = item.Value.Attributes.m_VdHandle;
                }
            }

            if (LineHandle != null)
            {
                var itemLine = m_clPointsAndLines.Lines.LineEntries.SingleOrDefault(x => x.Value.Attributes.VdrawHandle == LineHandle);
                if (itemLine.Value != null)
                {
                    Selection_vdPolyLine_PaLLine(itemLine.Value);
                }
            }
        }

        /// <summary>
        /// Handled like a plain polyline, using the converted vertex list, but CrossPoint mode is
        /// supported here as well: the first pick fills figure 1 and the second fills figure 2.
        /// </summary>
        private void Selection_Else(vdFigure figure)
        {
            var Poly = CL_aldenorVDRAW.GetPolyVekFromEntity(figure, true);

            switch (m_eSelectionMode)
            {
                case eSelectionMode.Selection:
                    SelectedFigure = eFigureType.Line;
                    m_vdHndlPickedFigure = figure.Handle;
                    Set_Selected_Figure(figure.Handle, Poly);

                    UC_Beschreibung.Set(m_vdHndlPickedFigure, m_vd_Frame.m_vd_Dokument);
                    Selection_Stop();
                    break;

                case eSelectionMode.LineBundel:
                    m_clLinieMenu.Viewmodel.LinienBündel_Line(Poly);
                    Selection_Stop();
                    break;

                case eSelectionMode.Baugrube:
                    foreach (Point3D pt in Poly)
                    {
                        m_clBaugrube.Baugrube_Polyline_Point_Add(pt);
                    }
                    break;

                // Unlike the polyline path, this case breaks instead of returning, but nothing
                // follows the switch, so the effect is the same.
                case eSelectionMode.CrossPoint:
                    if (m_clAbsteckung.CrossPoint_Figure_1 == null)
                        m_clAbsteckung.CrossPoint_Figure_1 = figure;

                    else if (m_clAbsteckung.CrossPoint_Figure_2 == null)
                    {
                        m_clAbsteckung.CrossPoint_Figure_2 = figure;
                    }
                    break;
                case eSelectionMode.Editor:
                    m_clEditor.SetItem(Poly, figure.Handle);
                    break;

            }



        }
        #endregion

        #region Ablage | Höhe | Stab

        //-------------------------------------------------
        //  Stabhoehe
        //-------------------------------------------------
        internal string Command_Stabhöhe(Button Stab_BTN)
        {
            // An active button means a temporary rod height is in use; a click restores the
            // configured height. Otherwise the number keyboard asks for a new height, starting
            // from the current one. Example: configured 2.00, entered 1.80 gives a label ending in
            // "1.80 m" and an active button; the next click returns to 2.00 and deactivates the
            // button.
            string r = string.Empty;
            //-----
            if (Stab_BTN.GetIsActive())
            {
                // Restores the configured rod height, which ends the temporary override.
                CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe;
            }
            else
            {
                // The current temporary height is passed in as the starting value, so the keyboard
                // edits the height now in use.
                CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe = Source.Dialoge.OBMENO_Number_Keyboard.GetDouble(CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe, false, true);
            }
            //-----
            m_clRover.Set_RodLenght(CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);
            //-----
            m_clRover.Set_APC(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC);
            //-----
            r = string.Format(cultInfo, App.Translate("Glossar_Stabhöhe", r) + " {0:F2} m", CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);

            //----
            Stab_BTN.SetIsActive(CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe != CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe);

            //---
            SetDeviceInfo();

            //---
            UpdateValues();

            // When tilt is active, it is switched on again with the new height and the configured
            // APC, so the tilt uses the current rod length.
            if (m_clRover.SlopeAktiv)
                m_clParentPage.m_clConnectionManagment.m_clReceiver.Tilt_OnOff(true, CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe, CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC);

            // r is the label text for the caller, built from the translation with the height
            // appended in metres to two decimals.
            return r;

        }
        #endregion
        #region Hilfe 
        //--------------------------------------------------------------------------
        //  Hilfe
        //--------------------------------------------------------------------------

        private void Load_Hilfe()
        {
            // The help window is created once, its on and off events are wired to the page's help
            // button handlers, and it starts hidden.
            m_Dlg_Geo_Hilfe = new BrilaZa_Hilfe();
            m_Dlg_Geo_Hilfe.Hilfe_on += new EventHandler(Hilfe_btn_on);
            m_Dlg_Geo_Hilfe.Hilfe_off += new EventHandler(Hilfe_btn_off);
            m_Dlg_Geo_Hilfe.Hide();
        }

        internal void Hilfe_Close()
        {
            // Closing help both disables the help button and hides the window.
            btn_Hilfe.IsEnabled = false;
            m_Dlg_Geo_Hilfe.Hide();

        }

        internal void Navigate_Menu()
        {
            // Returns to the main menu: clears the measurement mode, closes help, enables the tape
            // measure button and hides the measure button.
            m_eMeasurementMode = eMeasurementMode.None;
            frame_menue.Navigate(m_clMainMenu);
            Hilfe_Close();
            btn_Maßband.IsEnabled = true;
            SetMessureBTNState(eMessButtonState.NotVisible);
        }

        #endregion

    }
}
