/*
 * Menu control of the work page: its buttons switch which DGM is active, open dialogs and
 * assistants, and pass most commands on to the parent page in m_clParentPage, which owns the
 * drawing, the machines and the measurement mode. The constructor labels the buttons, reads the
 * pit assistant's file version and shows the volume, pit, SLA and HobA buttons according to the
 * program type. DGM buttons exclude each other through the IsActive attached property, while
 * ButtonIsEnable and Btn_IsEnable_all switch whole groups on or off. The SLA and HobA assistants
 * attach their handlers when opened, detach them when they end, and receive measured points
 * through SLA_SetPoint and HobA_SetPoint. vdMouse_Click and vdMouse_Move build a perimeter
 * polyline on its own temporary layer, with a rubber band drawn to the cursor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;

using VectorDraw.Serialize;


using System.Diagnostics;
using System.Security.Policy;

using obmeno.PaL;
using obmeno.PaL.VDTools;
using obmeno.WPF;
using obmeno.WPF.OBMENO_Button;
using aldenor.VDRAW;
using aldenor.Tools;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Menue.xaml
    /// </summary>
    public partial class BrilaZa_Menue : UserControl
    {
        /// <summary>
        /// Work page that owns the drawing frame, the machines and the commands; the constructor
        /// sets it, and the handlers call it directly, with only btn_Seite_Click checking it for
        /// null.
        /// </summary>
        public BrilaZa_Arbeiten m_clParentPage = null;

        /// <summary>
        /// Kept between clicks of btn_Assistenten_Click so the same dialog is shown again;
        /// discarded only when it returns false.
        /// </summary>
        internal BrilaZa_Dialog_Assistenten Assistenten = null;
        /// <summary>
        /// Needed by Volumen_FormClose, which detaches its four handlers, closes it and sets it to
        /// null.
        /// </summary>
        internal OBMENO_Volumen.FRM_Volumen Volumen = null;
        internal OBMENO_Baugrube.FRM_Baugrube Baugrube = null;
        /// <summary>
        /// Created lazily by btn_SLA_Click and set to null by SLA_Close, so the next click builds a
        /// fresh control.
        /// </summary>
        private obmeno.SLA.SLA_Control Sla = null;

        /// <summary>
        /// Overwritten on each left click by the handle of the polyline just created.
        /// </summary>
        private vdHandle m_UmringHandle; //Handle auf das letzte erzeugte Umringsegment
        private aldenor.GEO.PolyLine3D m_Line = null; //gultige Umringslinie falls vorhanden
        private string m_csLayerUmring = "Temp_Umring"; //Layer auf den die Umring Linien gezeichnet werden
        /// <summary>
        /// Version info of the pit assistant's library in the startup path, read once in the
        /// constructor.
        /// </summary>
        private FileVersionInfo Fvi_Baugrube = null;
        internal string m_csLayerBaugrube = "Temp_Baugrube"; //Layer auf den die Baugrubenlinien gezeichnet werden
        private string m_csLayerSLA = "Temp_SLA"; //Layer auf den das DGM der Schüttlage gezeichnet wird
        internal bool m_bEinsichSelected = false;

        #region HöhenbezugAttribute
        internal QuanoRio.DialogPanelLocTabuMeasurement m_clHöhenbezugDialog = null;
        internal QuanoRio.DialogHoehenbezugStart m_clHöhenbezugStart = null;
        internal CL_obmenoPoint m_clPunktHöhenbezug = new CL_obmenoPoint();

        /// <summary>
        /// File version string taken from Fvi_Baugrube in the constructor.
        /// </summary>
        private string csVersion_Baugrubenassisten = String.Empty;

        internal Stack<vdHandle> m_BaugrubenPunkte = new Stack<vdHandle>();

        #endregion

        #region Constructure
        /// <summary>
        /// The parent page must be stored before Translate, which formats with its cultInfo, and
        /// before the version read, which builds its path from the page's startup path.
        /// </summary>
        public BrilaZa_Menue(BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();

            m_clParentPage = clParentPage;

            Translate();
            Gewerk_Beschriften();

            // Plain assignment to a static callback, so it replaces any callback an earlier menu
            // instance set; it is then run once for the current user.
            BrilaZa_Arbeiten.Benutzer_change = Benutzer;
            Benutzer(this, EventArgs.Empty);

            // GetVersionInfo throws FileNotFoundException when the library is not in the startup
            // path, and construction then fails.
            Fvi_Baugrube = FileVersionInfo.GetVersionInfo(Path.Combine(m_clParentPage.m_csStartupPath, "012_MideZo.dll"));

            csVersion_Baugrubenassisten = Fvi_Baugrube.FileVersion;

            // Only these two program types change the four buttons; for any other type the
            // visibility set in XAML stays.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
            {
                case eProgrammTyp.BRILAZA:
                    {
                        this.btn_Volumen.Visibility = Visibility.Visible;
                        this.btn_Baugrube.Visibility = Visibility.Visible;
                        this.btn_SLA.Visibility = Visibility.Hidden;
                        this.btn_HobA.Visibility = Visibility.Hidden;
                        break;
                    }
                case eProgrammTyp.OBMENO_NAVI:
                    {
                        this.btn_Volumen.Visibility = Visibility.Visible;
                        this.btn_Baugrube.Visibility = Visibility.Visible;
                        this.btn_SLA.Visibility = Visibility.Visible;
                        this.btn_HobA.Visibility = Visibility.Visible;
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Labels of the trade and of its DGMs (the names without their ".dg1" extension) and of
        /// the plane button, which shows a chosen plane's name.
        /// </summary>
        private void Gewerk_Beschriften()
        {
            txt_btn_Gewerk.Text = App.Translate("BUT_Gewerk", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
            // Replace removes every occurrence of ".dg1", so a DGM file "Baugrund.dg1" is shown as
            // "Baugrund".
            txt_btn_DGM1.Text = App.Translate("FRM_Navi_BUT_Dgm1", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dgm1.Replace(".dg1", "");
            txt_btn_DGM2.Text = App.Translate("FRM_Navi_BUT_Dgm2", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dgm2.Replace(".dg1", "");
            // The caption's current text is passed as the default text of the translation lookup.
            this.txt_btn_DgmNeu.Text = CL_aldenorString.DefLines(App.Translate("Glossar_DgmEbene", txt_btn_DgmNeu.Text));
        }

        private void Benutzer(object sender, EventArgs e)
        {
            switch (BrilaZa_Main.Benutzer)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }
        /// <summary>
        /// Runs when a binding updates its target and puts the trade name into the button content.
        /// </summary>
        private void UserControl_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            this.btn_Gewerk.Content = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
        }

        #region EnableBITMap
        /// <summary>
        /// With a DGM button as sender: clicking the active one clears the active DGM; clicking the
        /// other makes it the only active one of the two and selects Dgm1 or Dgm2 by its name; then
        /// the plane button of the main menu is deactivated. With null, as from btn_DgmEbene_Click,
        /// only the plane button is toggled. The page recomputes its values at the end on every
        /// path.
        /// </summary>
        public void enable_menue_dgm(object sender)
        {
            if (sender != null)
            {
                // The cast throws InvalidCastException if sender is not a Button.
                Button btn = (Button)sender;

                if (obmenoButtonExtension.GetIsActive(btn))
                {
                    obmenoButtonExtension.SetIsActive(btn, false);
                    m_clParentPage.SetAktDGM(eDgm.None);
                }
                else
                {
                    obmenoButtonExtension.SetIsActive(btn_DGM1, false);
                    obmenoButtonExtension.SetIsActive(btn_DGM2, false);
                    obmenoButtonExtension.SetIsActive(btn, true);

                    // Matching is by the button's x:Name, so a button with another name becomes
                    // active without any DGM being selected.
                    switch (btn.Name)
                    {
                        case "btn_DGM1":
                            {
                                m_clParentPage.SetAktDGM(eDgm.Dgm1);
                                break;
                            }
                        case "btn_DGM2":
                            {
                                m_clParentPage.SetAktDGM(eDgm.Dgm2);
                                break;
                            }
                    }
                }

                obmenoButtonExtension.SetIsActive(m_clParentPage.m_clMainMenu.btn_DgmEbene, false);
            }
            else
            {
                // Turning the plane on does not call SetAktDGM; only turning it off resets the
                // active DGM to None.
                if (obmenoButtonExtension.GetIsActive(btn_DgmEbene))
                {
                    m_clParentPage.SetAktDGM(eDgm.None);
                    obmenoButtonExtension.SetIsActive(btn_DgmEbene, false);
                }
                else
                {
                    obmenoButtonExtension.SetIsActive(btn_DgmEbene, true);
                    obmenoButtonExtension.SetIsActive(btn_DGM1, false);
                    obmenoButtonExtension.SetIsActive(btn_DGM2, false);
                }
            }

            m_clParentPage.UpdateValues();
        }
        /// <summary>
        /// Toggles IsSelected on the given button; selecting it also deselects btn_Punkt and
        /// deactivates btn_DGM2.
        /// </summary>
        public void enable_menue(object sender)
        {
            Button btn = (Button)sender;

            if (obmenoButtonExtension.GetIsSelected(btn))
            {
                obmenoButtonExtension.SetIsSelected(btn, false);
            }
            else
            {
                obmenoButtonExtension.SetIsSelected(btn_Punkt, false);
                obmenoButtonExtension.SetIsActive(btn_DGM2, false);
                obmenoButtonExtension.SetIsSelected(btn, true);
            }
        }
        #endregion
        /// <summary>
        /// Every child of the three stack panels is switched; each must be a Button, or the typed
        /// foreach throws InvalidCastException.
        /// </summary>
        public void Btn_IsEnable_all(bool aktiv)
        {
            foreach (Button btn in StackPanel_Ebene_00.Children)
            {
                btn.IsEnabled = aktiv;
            }

            foreach (Button btn in StackPanel_Ebene_01.Children)
            {
                btn.IsEnabled = aktiv;
            }

            foreach (Button btn in StackPanel_Ebene_1.Children)
            {
                btn.IsEnabled = aktiv;
            }

            // The trade button ends up disabled whatever aktiv is.
            btn_Gewerk.IsEnabled = false;

        }

        private void btn_DGM1_Click(object sender, RoutedEventArgs e)
        {
            enable_menue_dgm(sender);
        }

        private void btn_DGM2_Click(object sender, RoutedEventArgs e)
        {
            enable_menue_dgm(sender);
        }

        private void btn_Punkt_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_Menu_Punkt();
        }

        private void btn_Linie_Click(object sender, RoutedEventArgs e)
        {

            m_clParentPage.Navigate_Menu_Linie();
        }

        private void btn_stabhoehe_Click(object sender, RoutedEventArgs e)
        {
            // Command_Stabhöhe returns the new caption, which replaces the pole height text.
            txt_btn_Stabhoehe.Text = m_clParentPage.Command_Stabhöhe((Button)sender);
        }

        private void btn_Seite_Click(object sender, RoutedEventArgs e)
        {
            if (m_clParentPage == null)
                return;

            m_clParentPage.Command_ChangeSideAtSelectFigure();
        }

        private void btn_Distance_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Command_Abstand();
        }

        private void btn_Export_Click(object sender, RoutedEventArgs e)
        {
            // Two-choice dialog: button 1 prints the survey report, button 2 exports DXF.
            Button_Fenster Bnt = new Button_Fenster();

            Bnt.Set_btn_1_Text(CL_aldenorString.DefLines(App.Translate("Glossar_Aufmass", "Fehler")));
            Bnt.Set_btn_2_Text(CL_aldenorString.DefLines("DXF " + App.Translate("Glossar_Export", "Fehler")));
            Bnt.Set_Titel(CL_OBMENO_Pilot_Global.m_csApplicationName + App.Translate("Glossar_Export", "Fehler"));

            Bnt.ShowDialog();

            // GetValueOrDefault turns a null result into false, so closing the dialog without a
            // choice does nothing.
            if (Bnt.DialogResult.GetValueOrDefault())
            {
                switch (Bnt.My_Dialog_Result)
                {
                    case Button_Fenster.MyDialogResult.btn_1:
                        {
                            m_clParentPage.Command_AufmassDrucken();
                            break;
                        }
                    case Button_Fenster.MyDialogResult.btn_2:
                        {
                            m_clParentPage.Command_DXF();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Changes the trade; nothing happens unless the dialog returns true.
        /// </summary>
        private void btn_Gewerk_Click(object sender, RoutedEventArgs e)
        {
            BrilaZa_Dialog_Gewerk mBrilaZa_Dialog_Gewerk = new BrilaZa_Dialog_Gewerk(m_clParentPage);

            mBrilaZa_Dialog_Gewerk.ShowDialog();

            if (mBrilaZa_Dialog_Gewerk.DialogResult.GetValueOrDefault())
            {
                // The splash appears before the old trade is unloaded and the new one loaded, in
                // that order.
                BrilaZa_Tools.StartSplash();
                m_clParentPage.Command_Unload_Gewerk();
                m_clParentPage.Command_Load_Gewerk();
                // The machine is handed the new drawing; the receiver link stays as it is.
                m_clParentPage.Command_Load_Maschine(false);
                // No DGM of the new trade is chosen yet, as after the page is loaded: no DGM button is
                // active and the labels name the new trade and its DGMs, as in a fresh menu.
                CL_OBMENO_Pilot_Global.m_eActiveDgm = eDgm.None;
                obmenoButtonExtension.SetIsActive(btn_DGM1, false);
                obmenoButtonExtension.SetIsActive(btn_DGM2, false);
                obmenoButtonExtension.SetIsActive(btn_DgmEbene, false);
                Gewerk_Beschriften();
            }


        }

        private void btn_Absteckung_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_Menu_Absteckung();
        }


        /// <summary>
        /// Runs on both show and hide; machine types other than rover and excavator change nothing.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    {
                        // The pole label shows the temporary height and the button is active when
                        // it differs from the configured one, e.g. configured 2.00 and temporary
                        // 1.80 gives "... 1.80 m" with the button active; equal heights show the
                        // configured value and an inactive button.
                        if (CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe != CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe)
                        {
                            txt_btn_Stabhoehe.Text = String.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:f2} m", CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);
                            obmenoButtonExtension.SetIsActive(btn_stabhoehe, true);
                        }
                        else
                        {
                            txt_btn_Stabhoehe.Text = String.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:f2} m", CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe);
                            obmenoButtonExtension.SetIsActive(btn_stabhoehe, false);
                        }

                        // The selected figure's offset must be a CL_aldenorPolyOffsetParameter.
                        // Side change is disabled when the horizontal offset is 0. This handler
                        // never enables the button again.
                        if (((CL_aldenorPolyOffsetParameter)m_clParentPage.m_clRover.SelectedFigure.OffsetParameter).m_dHorizDist == 0 &&
                            ((CL_aldenorPolyOffsetParameter)m_clParentPage.m_clRover.SelectedFigure.OffsetParameter).m_dHorizDist == 0)
                        {
                            btn_Seite.IsEnabled = false;
                        }

                        break;
                    }
                case eMaschine.Excavator:
                    {
                        // Same rule for the excavator's selected figure; the pole height caption
                        // is left as it is.
                        if (((CL_aldenorPolyOffsetParameter)m_clParentPage.m_clExcavator.SelectedFigure.OffsetParameter).m_dHorizDist == 0 &&
                            ((CL_aldenorPolyOffsetParameter)m_clParentPage.m_clExcavator.SelectedFigure.OffsetParameter).m_dHorizDist == 0)
                        {
                            btn_Seite.IsEnabled = false;
                        }

                        break;
                    }
            }
        }

        private void btn_Editor_Click(object sender, RoutedEventArgs e)
        {

            m_clParentPage.Command_Editor();
        }

        private void btn_CSV_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Command_CSV();
        }

        /// <summary>
        /// Switches the main buttons together. Enabling turns the side button on only when both the
        /// horizontal and the vertical offset of the machine's selected figure are non-zero, e.g.
        /// 0.5 and 0.0 leave it as it was; disabling always turns it off.
        /// </summary>
        internal void ButtonIsEnable(bool IsEnable)
        {
            this.btn_DGM1.IsEnabled = IsEnable;
            this.btn_DGM2.IsEnabled = IsEnable;
            this.btn_Punkt.IsEnabled = IsEnable;
            this.btn_Linie.IsEnabled = IsEnable;
            this.btn_Distance.IsEnabled = IsEnable;
            this.btn_Absteckung.IsEnabled = IsEnable;
            this.btn_Export.IsEnabled = IsEnable;
            this.btn_Editor.IsEnabled = IsEnable;
            this.btn_DgmEbene.IsEnabled = IsEnable;
            this.btn_stabhoehe.IsEnabled = IsEnable;

            if (IsEnable == true)
            {
                // SelectedFigure_Maschine must be set and its OffsetParameter must be a
                // CL_aldenorPolyOffsetParameter, or the cast throws.
                if (((CL_aldenorPolyOffsetParameter)m_clParentPage.SelectedFigure_Maschine.OffsetParameter).m_dHorizDist != 0 &&
                    ((CL_aldenorPolyOffsetParameter)m_clParentPage.SelectedFigure_Maschine.OffsetParameter).m_dVertDist != 0)
                    this.btn_Seite.IsEnabled = IsEnable;
            }
            else
            {
                this.btn_Seite.IsEnabled = IsEnable;
            }

            // While a DGM recording or extension runs, the plane, point and line buttons stay
            // enabled even when IsEnable is false, since this check comes after the group
            // assignment.
            if (m_clParentPage.m_bDGMaufnahme == true || m_clParentPage.m_bDGMerweiterung == true)
            {
                btn_DgmEbene.IsEnabled = true;
                btn_Punkt.IsEnabled = true;
                btn_Linie.IsEnabled = true;
            }

        }

        /// <summary>
        /// Three states: an active plane button turns the plane off and restores its caption; a
        /// selected one saves the DGM; otherwise the DGM dialog opens in plane mode.
        /// </summary>
        private void btn_DgmEbene_Click(object sender, RoutedEventArgs e)
        {
            if (obmenoButtonExtension.GetIsActive(btn_DgmEbene))
            {
                enable_menue_dgm(null);
                txt_btn_DgmNeu.Text = CL_aldenorString.DefLines(App.Translate("Glossar_DgmEbene", txt_btn_DgmNeu.Text));
            }
            else
            {
                if (obmenoButtonExtension.GetIsSelected(btn_DgmEbene))
                {
                    m_clParentPage.Command_DGM_Save();
                }
                else
                {
                    m_clParentPage.Command_DGM_Dialog(true);
                }
            }
        }

        /// <summary>
        /// A result other than false keeps the instance, so the next click shows the same dialog
        /// with its state.
        /// </summary>
        private void btn_Assistenten_Click(object sender, RoutedEventArgs e)
        {
            if (Assistenten == null)
                Assistenten = new BrilaZa_Dialog_Assistenten(m_clParentPage);

            Assistenten.ShowDialog();

            if (Assistenten.DialogResult == false)
                Assistenten = null;
        }

        private void btn_Volumen_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_Assistent_Volumen();
        }

        private void btn_Baugrube_Click(object sender, RoutedEventArgs e)
        {
            // A button flagged as disabled-with-click stays clickable but only shows the licence
            // message instead of opening the pit assistant.
            if (obmenoButtonExtension.GetIsDisableWithClick(btn_Baugrube) == true)
            {
                // The using block disposes the message box once ShowDialog returns.
                using (OBMENOMessageBoxen.ObmenoMessageBox Msg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.E_Error, OBMENOMessageBoxen.ButLayout.E_OK, App.Translate("MSG_invalidLicense", "Ungültige Lizenz. \n \nBitte setzen sie sich mit OBMENO in Verbindung"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    Msg.ShowDialog();
                }
            }
            else
            {
                m_clParentPage.Navigate_Assistent_Baugrube();
            }
        }

        private void Volumen_Umring_Start(object sender, EventArgs e)
        {
        }

        private void Volumen_Umring_Stop(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the drawn perimeter lines but keeps m_Line, so the next click continues the same
        /// point list.
        /// </summary>
        private void Volumen_Umring_Löschen(object sender, EventArgs e)
        {
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_csLayerUmring, m_clParentPage.m_vd_Frame.m_vd_Dokument); //Alle Umringslinien auf dem vd-dokument löschen
        }

        /// <summary>
        /// Tears down the volume form: perimeter lines and their layer go, the measurement mode is
        /// reset, and the form's four handlers are detached before it is closed and released.
        /// </summary>
        private void Volumen_FormClose(object sender, EventArgs e)
        {
            m_Line = null;
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_csLayerUmring, m_clParentPage.m_vd_Frame.m_vd_Dokument); //Alle Umringslinien auf dem vd-dokument löschen
            CL_aldenorVDRAW.DeleteLayer(m_csLayerUmring, m_clParentPage.m_vd_Frame.m_vd_Dokument); // Layer auf dem vd-dokument löschen
            m_clParentPage.m_eMeasurementMode = eMeasurementMode.None;
            Volumen.FormClosed -= Volumen_FormClose;
            Volumen.Umring_Start_Click -= Volumen_Umring_Start;
            Volumen.Umring_Stop_Click -= Volumen_Umring_Stop;
            Volumen.Umring_Loeschen_Click -= Volumen_Umring_Löschen;

            Volumen.Close();
            Volumen = null;

            // ButtonIsEnable(true) reads the loaded machine's SelectedFigure, so it must exist
            // whenever this runs.
            ButtonIsEnable(true);
            m_clParentPage.m_eMeasurementMode = eMeasurementMode.None;
        }

        /// <summary>
        /// Only left clicks add a point, at a fixed raised height so only x and y come from the
        /// mouse.
        /// </summary>
        private void vdMouse_Click(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                gPoint tmpPointMouse = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_clParentPage.m_vd_Frame.m_vd_Dokument);

                //Setze die z-Koordinate hoch. Der Benutzer soll in der Lage sein die xy Koordinaten korrekt zu bestimmen
                aldenor.GEO.Point3D PointNew = new aldenor.GEO.Point3D(tmpPointMouse.x, tmpPointMouse.y, 5000);
                gPoint tmpPoint = new gPoint(tmpPointMouse.x, tmpPointMouse.y, 5000);

                m_clParentPage.m_clLastPointOfLine = PointNew; //Merke für die Berechnung des Gummibandes

                bool bLineExists = false;

                // A null m_Line marks a new perimeter; Volumen_FormClose sets it back to null.
                if (m_Line == null)
                    m_Line = new aldenor.GEO.PolyLine3D();
                else
                    bLineExists = true;

                //objektspezifisch: neues Segment muss am Ende oder Anfang hinzugefügt werden.
                if (bLineExists)
                    m_Line.Add(PointNew);
                else
                    m_Line.Insert(0, PointNew);

                //Erzeuge Polyline in vd-dokument                
                m_UmringHandle = CL_aldenorVDRAW.CreatePolyline3D(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_Line, 0.1, m_csLayerUmring, 6, null);
                // Looks up the polyline just created by its handle; if found, the clicked point
                // goes to the same end of its vertex list as in m_Line.
                vdPolyline tmpPoly = (vdPolyline)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(m_UmringHandle, typeof(vdPolyline));
                if (tmpPoly != null)
                {
                    if (bLineExists)
                        tmpPoly.VertexList.Add(tmpPoint);
                    else
                        tmpPoly.VertexList.InsertAt(0, new Vertex(tmpPoint));
                }

                // The page's point count follows m_Line, e.g. 3 after the third click.
                m_clParentPage.m_nCurrNrOfPointsInLine = m_Line.Count;

            }

        }

        /// <summary>
        /// The rubber band is drawn only once the line has a point; the mouse z is passed on as it
        /// is, unlike the fixed height of clicked points.
        /// </summary>
        private void vdMouse_Move(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            gPoint tmpPointMouse = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_clParentPage.m_vd_Frame.m_vd_Dokument); //Mausposition bestimmen

            if (m_Line != null && m_Line.Count > 0)
                m_clParentPage.DrawRubberband(new aldenor.GEO.Point3D(tmpPointMouse.x, tmpPointMouse.y, tmpPointMouse.z)); //zeichne Gummibandsegment vom letzten Punkt der PolyLinie3D zur Mausposition
        }

        /// <summary>
        /// Each caption's XAML text is the default for its translation.
        /// </summary>
        private void Translate()
        {
            this.txt_btn_Punkt.Text = CL_aldenorString.DefLines(App.Translate("FRM_Navi_BUT_PointMeasure_1", txt_btn_Punkt.Text));
            this.txt_btn_Linie.Text = CL_aldenorString.DefLines(App.Translate("FRM_Navi_BUT_LineMeasure_1", txt_btn_Linie.Text));
            this.txt_btn_Absteckung.Text = CL_aldenorString.DefLines(App.Translate("Glossar_Absteckung", txt_btn_Absteckung.Text));
            this.txt_btn_Editor.Text = CL_aldenorString.DefLines(App.Translate("Glossar_Bearbeiten", txt_btn_Editor.Text));
            // The distance pattern is filled with two zero values, so the caption shows zero
            // distances before any measurement.
            this.txt_btn_Distance.Text = CL_aldenorString.DefLinesCrLf(string.Format(m_clParentPage.cultInfo, CL_aldenorString.DefLines(App.Translate("LBL_Distance", txt_btn_Distance.Text)), 0.0, 0.0));
            this.txt_btn_Seite.Text = CL_aldenorString.DefLines(App.Translate("FRM_Navi_BUT_ChangeSide", txt_btn_Seite.Text));
            // F2 with the page culture, e.g. a height of 2 shows as "2.00 m" or "2,00 m" depending
            // on the culture.
            this.txt_btn_Stabhoehe.Text = String.Format(m_clParentPage.cultInfo, App.Translate("Glossar_Stabhöhe", txt_btn_Stabhoehe.Text) + " {0:F2} m", CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Hoehe);
            this.txt_btn_Export.Text = CL_aldenorString.DefLines(App.Translate("BUT_AufmassPlan", txt_btn_Export.Text));
            // Volume and pit captions fall back to the button content, not to the text block.
            this.txt_btn_Volumen.Text = App.Translate("Glossar_Volumen", btn_Volumen.Content.ToString());
            this.txt_btn_Baugrube.Text = App.Translate("Glossar_Baugrube", btn_Baugrube.Content.ToString());
        }

        #region Sla
        /// <summary>
        /// Keeps the three SLA handlers from being attached twice when the button is clicked again
        /// while the control still exists.
        /// </summary>
        bool SLAEventAlreadyConnected = false;
        /// <summary>
        /// Puts the SLA control into the page's menu frame, in place of this menu.
        /// </summary>
        private void btn_SLA_Click(object sender, RoutedEventArgs e)
        {
            if (Sla == null)
                Sla = new obmeno.SLA.SLA_Control(m_clParentPage.m_clDgmApp, m_clParentPage.m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage);

            if (SLAEventAlreadyConnected == false)
            {
                Sla.Viewmodel.AssistentClose += SLA_Close;
                Sla.Viewmodel.MessungAktivieren += SLA_MessungAktivieren;
                Sla.Viewmodel.MessungDeaktivieren += SLA_MessungDeaktivieren;
                SLAEventAlreadyConnected = true;
            }
            m_clParentPage.frame_menue.Content = Sla;
        }
        /// <summary>
        /// Detaches the handlers, drops the control so the next click builds a fresh one, and asks
        /// the page to show its menu again.
        /// </summary>
        private void SLA_Close(object sender, EventArgs e)
        {
            Sla.Viewmodel.AssistentClose -= SLA_Close;
            Sla.Viewmodel.MessungAktivieren -= SLA_MessungAktivieren;
            Sla.Viewmodel.MessungDeaktivieren -= SLA_MessungDeaktivieren;
            SLAEventAlreadyConnected = false;
            Sla = null;
            m_clParentPage.Menue(this, EventArgs.Empty);
        }

        /// <summary>
        /// Pipe crown or fill layer recording started: the measure button takes the points.
        /// </summary>
        private void SLA_MessungAktivieren(object sender, EventArgs e)
        {
            m_clParentPage.m_eMeasurementMode = eMeasurementMode.SLA;
            m_clParentPage.Command_Load_MeasuringTime(false);
            m_clParentPage.NavigateToAufnahme();
            m_clParentPage.SetMessureBTNState(eMessButtonState.Green);
        }

        /// <summary>
        /// Also attached as the HobA end-of-recording handler, so both recordings end by clearing
        /// the mode and hiding the measure button.
        /// </summary>
        private void SLA_MessungDeaktivieren(object sender, EventArgs e)
        {
            m_clParentPage.m_eMeasurementMode = eMeasurementMode.None;
            m_clParentPage.SetMessureBTNState(eMessButtonState.NotVisible);
        }

        /// <summary>
        /// A measured point goes to the assistant; the surface it builds (raised by the fill layer)
        /// replaces the drawn one. Without an active recording the assistant returns null.
        /// </summary>
        internal void SLA_SetPoint(aldenor.GEO.Point3D MessurePoint)
        {
            // The assistant raises the point it gets, so it gets a copy.
            aldenor.DGM_VD.CL_dorvoVioRAW clDgm = Sla.Viewmodel.SetPoint(new aldenor.GEO.Point3D(MessurePoint));
            // Only a non-null surface is drawn, on the SLA layer in the third DGM colour.
            if (clDgm != null)
                clDgm.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_3.GetColor, 125, m_csLayerSLA);
        }
        #endregion

        #region HobA
        /// <summary>
        /// Opens the soil-zone assistant in its own window over the work page, behind its licence
        /// check as the pit assistant. Only one assistant exists at a time: the button stays disabled
        /// until the assistant ends. The handlers are attached before Init, whose sidebar already
        /// raises LayerChanged.
        /// </summary>
        private void btn_HobA_Click(object sender, RoutedEventArgs e)
        {
            // lizenzcheck
            if (!obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.OBMENO_HBA_Assistent, new Version(1, 0, 0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, obmeno.LizenzServer.Model.eParentAssembly.WPF))
                return;

            // Disabled before anything else, and only HobA_End enables it again.
            btn_HobA.IsEnabled = false;
            // Reset clears the controller's earlier state before the document and handlers are set
            // for this run.
            EvdaVex.Maincontroller.Reset();
            EvdaVex.Maincontroller.document = m_clParentPage.m_vd_Frame.m_vd_Dokument;
            EvdaVex.Maincontroller.PunktaufnahmeStartEvent += HobA_PunktaufnahmeStart;
            // The end of a recording reuses the SLA handler.
            EvdaVex.Maincontroller.PunktaufnahmeEndEvent += SLA_MessungDeaktivieren;
            EvdaVex.Maincontroller.PunktaufnahmeDeleteLastPointEvent += HobA_PunktaufnahmeDeleteLastPoint;
            EvdaVex.Maincontroller.LayerChangedEvent += HobA_LayerChanged;
            EvdaVex.Maincontroller.ShowAllLayersToggledEvent += HobA_LayerChanged;
            EvdaVex.Maincontroller.HomogenbereichsassistentEndEvent += HobA_End;
            EvdaVex.Maincontroller.InitHomogenbereichsassistent(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name);
            // Window.GetWindow gives the window hosting this menu, used as the owner of the
            // assistant's window.
            EvdaVex.Maincontroller.StartHomogenbereichsassistentInWindow(Window.GetWindow(this));
        }

        /// <summary>
        /// The assistant has closed its window: its points leave the drawing, the handlers are
        /// detached and the button opens it again.
        /// </summary>
        private void HobA_End(object sender, EventArgs e)
        {
            EvdaVex.Maincontroller.PunktaufnahmeStartEvent -= HobA_PunktaufnahmeStart;
            EvdaVex.Maincontroller.PunktaufnahmeEndEvent -= SLA_MessungDeaktivieren;
            EvdaVex.Maincontroller.PunktaufnahmeDeleteLastPointEvent -= HobA_PunktaufnahmeDeleteLastPoint;
            EvdaVex.Maincontroller.LayerChangedEvent -= HobA_LayerChanged;
            EvdaVex.Maincontroller.ShowAllLayersToggledEvent -= HobA_LayerChanged;
            EvdaVex.Maincontroller.HomogenbereichsassistentEndEvent -= HobA_End;
            // false removes the points of every layer without drawing any again.
            HobA_Zeichnen(false);
            btn_HobA.IsEnabled = true;
        }

        /// <summary>
        /// Boundary-surface recording started: the measure button takes the points, as for the
        /// fill layer; PunktaufnahmeEnd ends it as SLA_MessungDeaktivieren.
        /// </summary>
        private void HobA_PunktaufnahmeStart(object sender, EventArgs e)
        {
            // The SLA start sets the mode to SLA, so HobA must be set after it.
            SLA_MessungAktivieren(sender, e);
            m_clParentPage.m_eMeasurementMode = eMeasurementMode.HobA;
        }

        /// <summary>
        /// A measured point goes to the assistant's current layer and is drawn in its colour.
        /// </summary>
        internal void HobA_SetPoint(aldenor.GEO.Point3D MessurePoint, WGS84Point _WGS84Point)
        {
            // The point carries a copy of the measured position, the page's accuracy and device
            // strings, the WGS84 position and the current layer's name.
            EvdaVex.CL_obmenoPoint_Hoba clPoint = EvdaVex.CL_obmenoPointManager_Hoba.GetNew_Point(new aldenor.GEO.Point3D(MessurePoint), CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol,
                m_clParentPage.m_csPunktGenauigkeit, m_clParentPage.m_csDeviceInfo, _WGS84Point, EvdaVex.Maincontroller.currentLayer.Bezeichnung);
            EvdaVex.Maincontroller.DoPunktaufnahme(clPoint);
            // Drawn in the current layer's colour with the default point symbol.
            clPoint.Draw_HobA(EvdaVex.Maincontroller.document, CL_OBMENO_Pilot_Global.m_clPointSymbols.FullFilenameDefault, CL_OBMENO_Pilot_Global.m_csApplicationName, "HobA", EvdaVex.Maincontroller.currentLayer.Farbe.GetFarbeAsColor());
        }

        /// <summary>
        /// Raised before the assistant removes the point, so its drawn block is found by its handle.
        /// </summary>
        private void HobA_PunktaufnahmeDeleteLastPoint(object sender, EventArgs e)
        {
            // The sender must be a HobA layer; the last point of its last point group is the one
            // about to be removed.
            List<EvdaVex.CL_obmenoPoint_Hoba> liPunkte = ((EvdaVex.Xml.Xml_Layer.XML_Layer_HobA)sender).GetLastPunktgruppe().Punktliste;
            CL_aldenorVDRAW.DeleteEntity(EvdaVex.Maincontroller.document, liPunkte[liPunkte.Count - 1].Attributes.m_VdHandle);
            EvdaVex.Maincontroller.document.Redraw(false);
        }

        private void HobA_LayerChanged(object sender, EventArgs e)
        {
            HobA_Zeichnen(true);
        }

        /// <summary>
        /// Each layer's points are drawn on the CAD layer named after it: all are removed, and
        /// those of the current layer (of every layer while all are shown) drawn again.
        /// </summary>
        private void HobA_Zeichnen(bool bZeichnen)
        {
            // E.g. with three layers and ShowAllLayers off, all three are cleared and only the
            // current one is drawn again.
            foreach (EvdaVex.Xml.Xml_Layer.XML_Layer_HobA layer in EvdaVex.Maincontroller.controlLayers.Layers)
            {
                CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(layer.Bezeichnung, EvdaVex.Maincontroller.document);
                if (bZeichnen && (EvdaVex.Maincontroller.ShowAllLayers || layer == EvdaVex.Maincontroller.currentLayer))
                    foreach (EvdaVex.Konstrukte.Punktaufnahme.Punktgruppe gruppe in layer.Punktgruppenliste)
                        foreach (EvdaVex.CL_obmenoPoint_Hoba clPoint in gruppe.Punktliste)
                            clPoint.Draw_HobA(EvdaVex.Maincontroller.document, CL_OBMENO_Pilot_Global.m_clPointSymbols.FullFilenameDefault, CL_OBMENO_Pilot_Global.m_csApplicationName, "HobA", layer.Farbe.GetFarbeAsColor());
            }
            // One redraw after all layers are done.
            EvdaVex.Maincontroller.document.Redraw(false);
        }
        #endregion
    }
}
