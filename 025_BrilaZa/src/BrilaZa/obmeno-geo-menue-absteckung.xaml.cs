/*
 * A WPF user control that serves as the stake-out submenu of a parent working page and lets the
 * user choose a stake-out point in one of three ways: from a point list dialog, as the crossing
 * point of two picked drawing figures, or as the centre of an ellipse fitted to a picked polygon.
 * Each successful path ends in SetPoint, which stores the point in the parent's fields, points the
 * machine's figure selection at it, highlights it and refreshes the parent's values.
 * ButtonsSetActiveOff is the common reset for button states and selection. The flags
 * m_bIsSelecting, m_bCancel and m_bExitMenu coordinate the polygon pick loop with the back button,
 * which cancels the running drawing command. For the crossing point, the two figure property
 * setters drive the steps: assigning the second figure computes the intersection.
 */
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using obmeno.Geo.Machines;
using obmeno.PaL;
using obmeno.PaL.VDTools;
using obmeno.Receiver;
using obmeno.WPF;
using obmeno.WPF.OBMENO_Button;
using OBMENOMessageBoxen;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Menue_Absteckung.xaml
    /// </summary>
    public partial class BrilaZa_Menue_Absteckung : UserControl
    {
        #region Membervariablen

        public EventHandler On_Layer_Click;
        public EventHandler On_auswaehlen_Click;

        public EventHandler Arbeiten_Menue_Punkt;

        public EventHandler Arbeiten_Menue_Linie;

        public EventHandler On_DGM_Aufnehmen_Click;
        public EventHandler On_Abstaende_Click;
        /// <summary>
        /// Parent working page that owns the drawing frame, the selection state and the commands;
        /// it is set once in the constructor and read without a null check by most handlers.
        /// </summary>
        private BrilaZa_Arbeiten m_clParentPage = null;
        /// <summary>
        /// Cached from the parent's frame in the constructor; some methods reach the document
        /// through m_clParentPage.m_vd_Frame.m_vd_Dokument instead, which is the same object as
        /// long as the frame keeps that document.
        /// </summary>
        private vdDocument m_clVdDocument = null;
        /// <summary>
        /// True only while the polygon pick loop in btn_Mittelpunkt_Click runs; the back button and
        /// a second click use it to choose between cancelling the running pick and resetting or
        /// leaving.
        /// </summary>
        private bool m_bIsSelecting = false;
        /// <summary>
        /// Ends the polygon pick loop when set; ButtonsSetActiveOff and ErweiterteAbsteckungBeenden
        /// clear it again so the next pick starts uncancelled.
        /// </summary>
        private bool m_bCancel = false;
        /// <summary>
        /// While true, ButtonsSetActiveOff keeps the highlighted point and the machine's figure
        /// selection; after a cancelled polygon pick it also makes the handler leave the menu
        /// instead of only resetting.
        /// </summary>
        private bool m_bExitMenu = false;
        /// <summary>
        /// Layer that receives the temporary crossing-point symbol; ClearSelection empties and
        /// deletes it.
        /// </summary>
        internal string csTempLayer = "OBMENO-TempLayer";
        /// <summary>
        /// Backing fields for the two figures of the crossing-point selection; their setters act
        /// only when the value changes.
        /// </summary>
        private vdFigure _CrossPoint_Figure_1 = null;
        private vdFigure _CrossPoint_Figure_2 = null;
        /// <summary>
        /// Reference point passed to SchnittpunktEX when the crossing point is computed.
        /// </summary>
        public Point3D _CrossPoint_PickPoint = null;
        #endregion

        #region Eigenschaften

        #region CrossPoint_Linie_1

        /// <summary>
        /// Gets or sets the Linie_1.
        /// </summary>
        public vdFigure CrossPoint_Figure_1
        {
            get { return _CrossPoint_Figure_1; }
            set
            {
                // A non-null first figure is highlighted and the prompt moves on to step 2;
                // assigning null only clears the field and leaves any highlight in place.
                if (value != _CrossPoint_Figure_1)
                {
                    _CrossPoint_Figure_1 = value;
                    if (_CrossPoint_Figure_1 != null)
                    {
                        CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, _CrossPoint_Figure_1.Handle, true);
                        m_clParentPage.SetAnweisung("2. " + App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
                    }
                }
            }
        }

        #endregion CrossPoint_Linie_1

        #region Linie_2

        /// <summary>
        /// Gets or sets the Linie_2.
        /// </summary>
        public vdFigure CrossPoint_Figure_2
        {
            get { return _CrossPoint_Figure_2; }
            set
            {
                // A non-null second figure completes the selection: it is highlighted, the
                // crossing point is computed and the parent's selection is stopped.
                // CrossPoint_Figure_1 must already be set, because GetAndSet_CrossPoint reads its
                // Handle.
                if (value != _CrossPoint_Figure_2)
                {
                    _CrossPoint_Figure_2 = value;
                    if (_CrossPoint_Figure_2 != null)
                    {
                        CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, _CrossPoint_Figure_2.Handle, true);

                        GetAndSet_CrossPoint();

                        // The selection is stopped after the computation, so it also ends when no
                        // crossing point was found.
                        m_clParentPage.Selection_Stop();
                    }
                }
            }
        }

        #endregion Linie_2

        #region CrossPoint_PickPoint

        /// <summary>
        /// Gets or sets the CrossPoint_PickPoint.
        /// </summary>
        public Point3D CrossPoint_PickPoint
        {
            get { return _CrossPoint_PickPoint; }
            set { if (value != _CrossPoint_PickPoint) _CrossPoint_PickPoint = value; }
        }

        #endregion CrossPoint_PickPoint

        /// <summary>
        /// The selected figure of the machine that is loaded, rover or excavator.
        /// </summary>
        private obmeno.SelectedObjects.CL_SelectedFigure SelectedFigure_Maschine => m_clParentPage.SelectedFigure_Maschine;

        #endregion Eigenschaften

        #region Funktionen
        #region Konstruktor

        /// <summary>
        /// Aufgabe
        /// Konstruktor der Klasse
        /// Quellen
        /// kein
        /// Datum
        /// 09.06.2014
        /// </summary>
        public BrilaZa_Menue_Absteckung(BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            m_clVdDocument = clParentPage.m_vd_Frame.m_vd_Dokument;
            // Translate must come after m_clParentPage is assigned, because it reads the parent's
            // cultInfo and the machine figure's offsets.
            Translate();
        }

        #endregion Konstruktor

        #region Prozedur UserControl_IsVisibleChanged

        /// <summary>
        /// Aufgabe
        /// kein
        /// Quellen
        /// kein
        /// Datum
        /// 26.08.2014
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When the temporary rod height differs from the configured one, the label shows the
            // temporary height and the button is marked active; otherwise it shows the configured
            // height and the button is inactive.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe != CL_OBMENO_Pilot_Global.m_clTmpStab?.Hoehe)
            {
                // F2 gives two decimals, so a height of 1.8 appears as 1.80 followed by " m", with
                // the decimal separator taken from the parent's cultInfo.
                txt_btn_Stabhoehe.Text = string.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:F2} m", CL_OBMENO_Pilot_Global.m_clTmpStab?.Hoehe);
                btn_stabhoehe.SetIsActive(true);
            }
            else
            {
                txt_btn_Stabhoehe.Text = string.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:F2} m", CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe);
                btn_stabhoehe.SetIsActive(false);
            }
            // The distance label is copied from the main menu so both menus show the same offset
            // text.
            if (m_clParentPage.m_clMainMenu != null) txt_btn_Distance.Text = m_clParentPage.m_clMainMenu.txt_btn_Distance.Text;
            // The distance button is active when either offset is non-zero: horizontal 0.0 and
            // vertical 0.25 gives active, both 0.0 gives inactive.
            if ((SelectedFigure_Maschine.OffsetParameter.m_dHorizDist != 0.0) ||
                (SelectedFigure_Maschine.OffsetParameter.m_dVertDist != 0.0))
                btn_Distance.SetIsActive(true);
            else
                btn_Distance.SetIsActive(false);

            if (m_clParentPage.m_clMainMenu != null) btn_Seite.IsEnabled = m_clParentPage.m_clMainMenu.btn_Seite.IsEnabled;
        }
        #endregion

        #region Prozedur UserControl_TargetUpdated

        /// <summary>
        /// Aufgabe
        /// kein
        /// Quellen
        /// kein
        /// Datum
        /// 26.08.2014
        /// </summary>
        private void UserControl_TargetUpdated(object sender, DataTransferEventArgs e)
        {
        }
        #endregion

        #region Prozedur ButtonsSetActiveOff

        /// <summary>
        /// Setzen der Buttons auf inaktiv
        /// </summary>
        private void ButtonsSetActiveOff()
        {
            // When a stake-out point is selected and the menu is not being left, its highlight is
            // removed, the machine's figure is cleared and the view is redrawn.
            if (m_clParentPage.m_SelectedStakeOutPoint != null)
            {
                // Selektierten Punkt deselektieren
                if (!m_bExitMenu)
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, m_clParentPage.m_SelectedStakeOutPoint.Attributes.VdrawHandle, false);
                    SelectedFigure_Maschine.Clear_SelectedFigure();
                    m_clParentPage.SelectedFigure = BrilaZa_Arbeiten.eFigureType.None;
                    m_clVdDocument.Redraw(false);
                }
            }

            m_bCancel = false;

            // SetIsSelect marks a pick in progress and SetIsSelected a finished choice; both are
            // cleared on all three pick buttons.
            btn_PunktausListe.SetIsSelect(false);
            btn_Schnittpunkt.SetIsSelect(false);
            btn_Mittelpunkt.SetIsSelect(false);

            // Selektiernstatus zurücksetzen
            btn_PunktausListe.SetIsSelected(false);
            btn_Schnittpunkt.SetIsSelected(false);
            btn_Mittelpunkt.SetIsSelected(false);

            m_clParentPage.m_eMeasurementMode = eMeasurementMode.None;

            // When leaving the menu, the parent's figure selection is kept so the chosen point
            // survives the return to the main menu.
            if (!m_bExitMenu)
            {
                m_clParentPage.Command_DeSelectFigure();
                m_clParentPage.SelectedFigure = BrilaZa_Arbeiten.eFigureType.None;
            }
        }
        #endregion

        #region Prozedur ButtonSetSelect

        /// <summary>
        /// Aufgabe
        /// kein
        /// Quellen
        /// kein
        /// Datum
        /// 30.05.2014
        /// </summary>
        private void ButtonSetSelect(object sender)
        {
            // All buttons are reset first, so only the clicked one shows the selecting state;
            // sender must be a Button because of the cast.
            ButtonsSetActiveOff();
            Button clButton = (Button)sender;
            clButton.SetIsSelect(true);
        }
        #endregion

        #region Prozedur btn_stabhoehe_Click

        /// <summary>
        /// Stabhoehe einstellen
        /// </summary>
        private void btn_stabhoehe_Click(object sender, RoutedEventArgs e)
        {
            // Command_Stabhöhe returns the new label text for the rod height button.
            txt_btn_Stabhoehe.Text = m_clParentPage.Command_Stabhöhe((Button)sender);
        }
        #endregion

        #region Prozedur btn_Seite_Click

        /// <summary>
        /// Bezugsseite wechseln
        /// </summary>
        private void btn_Seite_Click(object sender, RoutedEventArgs e)
        {
            if (m_clParentPage == null)
                return;
            m_clParentPage.Command_ChangeSideAtSelectFigure();
        }
        #endregion

        #region Prozedur btn_Distance_Click

        /// <summary>
        /// Abstand zur Linie wechseln
        /// </summary>
        private void btn_Distance_Click(object sender, RoutedEventArgs e)
        {
            // The offset is changed first, then the label is copied from the main menu and the
            // active state is recomputed by the same rule as in UserControl_IsVisibleChanged.
            m_clParentPage.Command_Abstand();
            txt_btn_Distance.Text = m_clParentPage.m_clMainMenu.txt_btn_Distance.Text;
            if ((SelectedFigure_Maschine.OffsetParameter.m_dHorizDist != 0.0) ||
                (SelectedFigure_Maschine.OffsetParameter.m_dVertDist != 0.0))
                btn_Distance.SetIsActive(true);
            else
                btn_Distance.SetIsActive(false);
        }
        #endregion

        #region Prozedur SetPoint

        /// <summary>
        /// Punkt auswählen
        /// </summary>
        private void SetPoint(CL_obmenoPoint clObmenoPoint, bool IsOBMENO, vdHandle _vdHandle)
        {
            // Both point references are nulled first so that only the one matching IsOBMENO is
            // set afterwards. Point data from a previous selection never lingers in the other
            // field.
            m_clParentPage.clOBMENOPoint = null;
            m_clParentPage.clPoint = null;
            m_clParentPage.SelectedFigure = BrilaZa_Arbeiten.eFigureType.Point;
            // The picked-figure handle is always the point's own handle, even when _vdHandle
            // overrides the machine's selection.
            m_clParentPage.m_vdHndlPickedFigure = clObmenoPoint.Attributes.VdrawHandle;
            // A given handle overrides the point's own handle for the machine's selection. The
            // crossing point uses this for its temporary block.
            if (_vdHandle == null)
                m_clParentPage.Set_Selected_Figure(clObmenoPoint.Attributes.VdrawHandle);
            else
                m_clParentPage.Set_Selected_Figure(_vdHandle);
            m_clParentPage.m_clCenterOfSelectedPoint = clObmenoPoint.obmenoPoint;
            m_clParentPage.bIsOBMENO = IsOBMENO;
            if (IsOBMENO)
                m_clParentPage.clOBMENOPoint = clObmenoPoint;
            else
                m_clParentPage.clPoint = clObmenoPoint.obmenoPoint;

            // The parent's select button is marked selecting so it reflects that a point is now
            // chosen.
            m_clParentPage.btn_auswaehlen.SetIsSelect(true);

            CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clObmenoPoint.Attributes.VdrawHandle, true);
            // UpdateValues runs last, after every point field of the parent has been written.
            m_clParentPage.UpdateValues();
        }
        #endregion

        #region Befehle

        #region Prozedur ErweiterteAbsteckungBeenden

        /// <summary>
        /// Aufgabe
        /// mit OK/Cancel Erweiterte Absteckung-Menü verlassen
        /// Quellen
        /// kein
        /// Datum
        /// 30.05.2014
        /// </summary>
        private void ErweiterteAbsteckungBeenden()
        {
            // m_bExitMenu is true only while ButtonsSetActiveOff runs, so the button states are
            // cleared but the point highlight and the machine selection survive; both flags are
            // cleared before the parent's Menue handler is called with this control as sender.
            m_bExitMenu = true;
            ButtonsSetActiveOff();
            m_bCancel = false;
            m_bExitMenu = false;
            m_clParentPage.Menue(this, new EventArgs());
        }
        #endregion

        #region Befehl btn_ZurueckNavi_Click

        /// <summary>
        /// Aufgabe
        /// Ruft das Parent-Menue "Navigation" auf.
        /// Quellen
        /// keine
        /// Datum
        /// 09.06.2014
        /// </summary>
        private void btn_Absteckung_Click(object sender, RoutedEventArgs e)
        {
            // During a running polygon pick only the flags are set and the command is cancelled;
            // the pick handler then finds m_bCancel with m_bExitMenu set and calls
            // ErweiterteAbsteckungBeenden itself.
            if (m_bIsSelecting)
            {
                m_bCancel = true; // Vorgang abbrechen
                m_bExitMenu = true; // Rückkehr zum Hauptmenü soll erzwungen werden
                m_clVdDocument.CommandAction.Cancel1();
            }
            else
                ErweiterteAbsteckungBeenden();
        }
        #endregion

        #region Prozedur btn_PunktausListe_Click

        /// <summary>
        /// Punktauswahl für BezugsElement
        /// </summary>
        private void btn_PunktausListe_Click(object sender, RoutedEventArgs e)
        {
            // Only a click on a button that is neither selecting nor selected opens the dialog;
            // any other click resets.
            if (!btn_PunktausListe.GetIsSelect() && !btn_PunktausListe.GetIsSelected())
            {
                ButtonSetSelect(btn_PunktausListe);
                BrilaZa_Dialog_Punktliste dlg = new BrilaZa_Dialog_Punktliste(m_clParentPage.m_clPointsAndLines, m_clParentPage.m_clFixAndStakeOutPoints, m_clParentPage);
                // A point is taken only when the dialog returns true and has a selected point;
                // otherwise everything is reset.
                if (dlg.ShowDialog().Value && dlg.m_clSelectedPoint != null)
                {
                    // Points coded "Reference" or "StakeOut" are passed as not OBMENO and stored
                    // as plain points. Every other code is passed as a OBMENO point.
                    SetPoint(dlg.m_clSelectedPoint,
                        dlg.m_clSelectedPoint.Attributes.Code == "Reference" ? false :
                        dlg.m_clSelectedPoint.Attributes.Code == "StakeOut" ? false :
                        true
                        , null);
                    btn_PunktausListe.SetIsSelect(false);
                    btn_PunktausListe.SetIsSelected(true);
                    m_clParentPage.btn_auswaehlen.SetIsSelect(true);
                }
                else
                {
                    // The dialog was cancelled or closed without a point, so the buttons and the
                    // parent's select button are reset.
                    ButtonsSetActiveOff();
                    btn_PunktausListe.SetIsSelect(false);
                    btn_PunktausListe.SetIsSelected(false);
                    m_clParentPage.btn_auswaehlen.SetIsSelect(false);
                }
            }
            else
            {
                // A second click on a selecting or selected button resets this button and the
                // parent's select button.
                ButtonsSetActiveOff();
                btn_PunktausListe.SetIsSelect(false);
                btn_PunktausListe.SetIsSelected(false);
                m_clParentPage.btn_auswaehlen.SetIsSelect(false);
            }
        }
        #endregion

        #region Prozedur btn_Schnittpunkt_Click

        /// <summary>
        /// Schnittpunkt 2er Linien
        /// </summary>
        private void btn_Schnittpunkt_Click(object sender, RoutedEventArgs e)
        {
            // On the first click the prompt shows step 1 and the parent's selection starts in
            // CrossPoint mode. Both figures are then nulled, because the setters react only to a
            // change, so picking the same figures again still triggers the highlight and the
            // intersection.
            if (!btn_Schnittpunkt.GetIsSelect() && !btn_Schnittpunkt.GetIsSelected())
            {
                ButtonSetSelect(btn_Schnittpunkt);
                m_clParentPage.SetAnweisung("1. " + App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
                m_clParentPage.Selection_Start(eSelectionMode.CrossPoint);
                CrossPoint_Figure_1 = null;
                CrossPoint_Figure_2 = null;
            }
            else
            {
                // A second click deselects the figure and removes the temporary crossing-point
                // symbol.
                m_clParentPage.Command_DeSelectFigure();
                ClearSelection();
            }
        }
        public void GetAndSet_CrossPoint()
        {
            // Both figures are read as 3D polylines and intersected by SchnittpunktEX together
            // with CrossPoint_PickPoint. On success a point is built and selected; in every case
            // both figures are unhighlighted afterwards.
            PolyLine3D clPoly1 = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, CrossPoint_Figure_1.Handle, true);
            PolyLine3D clPoly2 = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, CrossPoint_Figure_2.Handle, true);
            Point3D pntCross = new Point3D();
            Point3D pickpoint = new Point3D(m_clParentPage.m_vd_Frame.m_vd_Dokument.ViewCenter.x, m_clParentPage.m_vd_Frame.m_vd_Dokument.ViewCenter.y, 0);
            if (CL_obmenoVDRAW.SchnittpunktEX(clPoly1, clPoly2, CrossPoint_PickPoint, 5000, out pntCross))
            {
                CL_obmenoPoint clCrossPoint = new CL_obmenoPoint(pntCross);

                // Z is forced to 0 before the symbol is inserted and the point is stored, so the
                // crossing point carries height 0.
                clCrossPoint.obmenoPoint.Z = 0;
                // A "Temp" symbol block is inserted on csTempLayer at the crossing point, and its
                // handle is passed to SetPoint so the machine selects that symbol rather than the
                // point's own handle.
                SetPoint(clCrossPoint, false, CL_aldenorVDRAW.BlockInsert_HDL(m_clParentPage.m_vd_Frame.m_vd_Dokument,
                    CL_OBMENO_Pilot_Global.m_clPointSymbols.Items["Temp"].FullFilename, clCrossPoint.obmenoPoint, 0.5, 0.0, csTempLayer, new CL_aldenorXData()));
                btn_Schnittpunkt.SetIsSelect(false);
                btn_Schnittpunkt.SetIsSelected(true);
                m_clParentPage.btn_auswaehlen.SetIsSelect(true);
                m_clParentPage.UpdateValues();
                m_clParentPage.ClearAnweisung();
            }
            // The highlights are removed whether or not a crossing point was found.
            CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, CrossPoint_Figure_1.Handle, false);
            CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, CrossPoint_Figure_2.Handle, false);
        }
        public void ClearSelection()
        {
            // The entities on the temporary layer are deleted before the layer itself, then the
            // crossing-point button is reset; the two figure fields are left as they are.
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csTempLayer, m_clParentPage.m_vd_Frame.m_vd_Dokument);
            CL_aldenorVDRAW.DeleteLayer(csTempLayer, m_clParentPage.m_vd_Frame.m_vd_Dokument);
            btn_Schnittpunkt.SetIsSelect(false);
            btn_Schnittpunkt.SetIsSelected(false);
        }
        #endregion

        #region Prozedur btn_Mittelpunkt_Click

        /// <summary>
        /// Aufgabe
        /// Mittelpunkt eines ausgewählten Kreises als Absteckpunkt setzen
        /// Quellen
        /// kein
        /// Datum
        /// 09.06.2014
        /// </summary>
        private void btn_Mittelpunkt_Click(object sender, RoutedEventArgs e)
        {
            // Only the selecting state is checked: after a successful pick the button stays
            // selecting, so the next click goes to the reset branch.
            if (!btn_Mittelpunkt.GetIsSelect())
            {
                ButtonSetSelect(btn_Mittelpunkt);
                // m_bMouseEventOff is true for the whole pick loop and is cleared right after it.
                m_clParentPage.m_bMouseEventOff = true;
                vdHandle clCircleHandle = null;
                m_bIsSelecting = true;
                // GetPolygon is repeated until it returns a handle, or until m_bCancel or the
                // parent's m_bBacktoStart is set. The back button and a second click set m_bCancel
                // and call CommandAction.Cancel1, which ends the current pick so the condition is
                // checked again.
                while (!m_bCancel && !m_clParentPage.m_bBacktoStart && clCircleHandle == null)
                {
                    clCircleHandle = CL_aldenorVDRAW.GetPolygon(m_clVdDocument, "");
                }
                m_clParentPage.m_bMouseEventOff = false;
                m_bIsSelecting = false;
                // A handle counts only when neither a cancel nor a return to start was requested.
                if (clCircleHandle != null && !m_bCancel && !m_clParentPage.m_bBacktoStart)
                {
                    PolyLine3D clPolyVEK = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, clCircleHandle, true);
                    aldenorEllipse clEllipse = new aldenorEllipse();
                    // Ausgleichung fits an ellipse to the polygon's vertices, and 0 is taken as
                    // success; its centre m_dX, m_dY gives the point's position.
                    if (clEllipse.Ausgleichung(clPolyVEK, false) == 0)
                    {
                        Ebene clEbene = new Ebene(clPolyVEK);
                        Point3D clPoint = new Point3D(clEllipse.m_dX, clEllipse.m_dY, 0);
                        // The height comes from a plane built through the polygon's vertices,
                        // evaluated at the fitted centre.
                        clPoint.Z = clEbene.Height(clEllipse.m_dX, clEllipse.m_dY);
                        CL_obmenoPoint clObmenoPoint = new CL_obmenoPoint(clPoint);
                        // The point is drawn as a stake-out point before SetPoint runs, which
                        // reads clObmenoPoint.Attributes.VdrawHandle.
                        m_clParentPage.m_clFixAndStakeOutPoints.Draw(m_clVdDocument, clObmenoPoint, eOBMENO_XDataID.StakeOutPoint, CL_OBMENO_Pilot_Global.m_csApplicationName);
                        SetPoint(clObmenoPoint, false, null);
                    }
                    else
                    {
                        // The fit failed: the user is asked to choose another object, then the
                        // button, the selection and the parent's select button are reset.
                        using (ObmenoMessageBox obmenoMessageBox = new ObmenoMessageBox(MsgTitle.Hinweis, ButLayout.OK, App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            obmenoMessageBox.ShowDialog();
                        }
                        btn_Mittelpunkt.SetIsActive(false);
                        ButtonsSetActiveOff();
                        m_clParentPage.btn_auswaehlen.SetIsSelect(false);
                    }

                }
                else
                {
                    // The pick ended without a usable handle; a forced exit or the parent's return
                    // to start leaves the menu, otherwise only the buttons are reset.
                    if (m_bExitMenu || m_clParentPage.m_bBacktoStart)
                        ErweiterteAbsteckungBeenden();
                    else
                        ButtonsSetActiveOff();
                }
            }
            else
            {
                // A click during a running pick cancels it; the pick loop then does the reset.
                // Outside a pick it resets directly.
                if (m_bIsSelecting)
                {
                    m_bCancel = true;
                    m_clVdDocument.CommandAction.Cancel1();
                }
                else
                    ButtonsSetActiveOff();
            }
        }
        #endregion

        #endregion Befehle

        #region Prozedur Translate

        /// <summary>
        /// Aufgabe
        /// Beschriftungen der Buttons und Labels werden übersetzt
        /// Quellen
        /// kein
        /// Datum
        /// 27.05.2014
        /// </summary>
        private void Translate()
        {
            // Each label is looked up by key with its current text as fallback, then passed
            // through DefLines.
            txt_btn_Absteckung.Content = CL_aldenorString.DefLines(App.Translate("Glossar_Absteckung", txt_btn_Absteckung.Content.ToString()));
            txt_btn_PunktausListe.Text =  CL_aldenorString.DefLines(App.Translate("BrilaZa_Absteckung_PunktAusListe",txt_btn_PunktausListe.Text));
            txt_btn_Schnittpunkt.Text =  CL_aldenorString.DefLines(App.Translate("BrilaZa_Absteckung_Schnittpunkt", txt_btn_Schnittpunkt.Text));
            // The translated distance text is used as a format string and filled with the
            // horizontal and vertical offsets in the parent's culture, then passed through
            // DefLinesCrLf.
            txt_btn_Distance.Text = CL_aldenorString.DefLinesCrLf(string.Format(m_clParentPage.cultInfo,CL_aldenorString.DefLines(App.Translate("LBL_Distance",txt_btn_Distance.Text)),
                SelectedFigure_Maschine.OffsetParameter.m_dHorizDist, SelectedFigure_Maschine.OffsetParameter.m_dVertDist));
            txt_btn_Seite.Text = CL_aldenorString.DefLines(App.Translate("FRM_Navi_BUT_ChangeSide", txt_btn_Seite.Text));
            // The rod height label starts with the temporary rod height;
            // UserControl_IsVisibleChanged later chooses between temporary and configured height.
            txt_btn_Stabhoehe.Text = string.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:F2} m", CL_OBMENO_Pilot_Global.m_clTmpStab?.Hoehe);
        }
        #endregion Prozedur Translate
        #endregion Funktionen
    }
}
