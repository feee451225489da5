/*
 * Modal dialog that sets up a profile diagram, either by configuring new axes or by picking an
 * existing value axis in the VectorDraw drawing. The constructor loads the track's point numbers
 * into the combo box. SetDlgItems then copies the parameter set into the controls, and
 * SetItemModes enables controls to match the create-axes checkbox. On OK, GetDlgItems parses the
 * controls back into the parameter set, the values are checked, and the dialog closes with
 * DialogResult.OK so the caller can read DefinedParameter. The pick button hides the dialog, reads
 * the chosen axis's settings into the parameters and its diagram, and refreshes the controls from
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using aldenor.GEO;
using aldenor.Achse;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Dialogs;
using aldenor.DGM_VD.Properties;

using aldenor.DGM;

namespace aldenor.DGM_VD
{
    public class Frm_melbeVik_Profil : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Parameter set edited by this dialog: a clone of the constructor argument, handed back
        /// through DefinedParameter.
        /// </summary>
        private CL_melbeVik_Parameter_Profil m_clParameter;
        /// <summary>
        /// Diagram object held by the cloned parameter set; picking an axis loads its data and base
        /// point, so those changes end up in the returned parameters.
        /// </summary>
        private aldenorDiagramm m_clDiagramm;
        /// <summary>
        /// Track whose point numbers fill CB_PunktNr and whose total length sets the length axis
        /// range after an axis pick.
        /// </summary>
        private CL_aldenorProfilePoly m_clSpur;
        private vdDocument m_clVdDocument;
        private GroupBox groupBox1;
        private CheckBox ChkB_Create;
        private NumericUpDown NUD_Horizonte;
        private Label label1;
        private Button BUT_PickAchse;
        private GroupBox GrpB_Y_Achse;
        private NumericUpDown NUD_Y_nPnts;
        private Label label10;
        private TextBox EDT_Y_Scale;
        private Label LBL_Y_Scale;
        private TextBox EDT_Y_Step;
        private Label LBL_Y_Step;
        private TextBox EDT_Y_Min;
        private Label label7;
        private TextBox EDT_Y_Max;
        private Label label6;
        private GroupBox GrpB_X_Achse;
        private Label label8;
        private TextBox EDT_X_Step;
        private Label label9;
        private NumericUpDown NUD_Dezimal;
        private Label label3;
        private TextBox EDT_TextHeight;
        private Label label2;
        private TextBox EDT_StationsWert;
        private Label label5;
        private ComboBox CB_PunktNr;
        private Label label4;
        private CheckBox ChkB_PktNrOben;
        private CheckBox ChkB_ShowPktNr;
        private RadioButton RB_Style_M;
        private RadioButton RB_Style_KM;
        private Label label11;
        private TextBox EDT_Layer;
        private Label label12;
        private TextBox EDT_LineWidth;
        private NumericUpDown NUD_Color;
        private Button BUT_Color;
        private Button BUT_Help;
        private Button BUT_Cancel;
        private Button BUT_Ok;
        private Label LBL_MinValue;
        private Label LBL_MaxValue;

        public Frm_melbeVik_Profil(CL_melbeVik_Parameter_Profil clParameter, CL_aldenorProfilePoly clSpur, vdDocument clVdDocument)
        {
            InitializeComponent();

            // All edits go to this clone, so the caller's object is not written by the dialog
            // itself.
            m_clParameter = clParameter.Clone();
            m_clDiagramm = m_clParameter.m_clDiagramm;
            m_clSpur = clSpur;
            // Cleared so that, unless axes are created, OK requires an axis to be picked in this
            // dialog session.
            m_clParameter.m_bAchseGepickt = false;

            m_clVdDocument = clVdDocument;

            // CB_PunktNr is a drop-down list, so setting Text selects the matching item: the saved
            // base point when the track has it, else the first point. With an empty track nothing
            // is selected and the base point number stays empty.
            for (int i = 0; i < m_clSpur.Count; i++) CB_PunktNr.Items.Add(m_clSpur[i].m_csPunktnr);
            if (m_clSpur.Count > 0) CB_PunktNr.Text = CB_PunktNr.Items.Contains(m_clParameter.m_csBasisPktNr) ? m_clParameter.m_csBasisPktNr : m_clSpur[0].m_csPunktnr;

            // These labels show the data range with two decimals in the current culture and are
            // set only here, while the edit boxes use invariant culture.
            LBL_MaxValue.Text = m_clParameter.m_dMaxDataValue_Y.ToString("F2");
            LBL_MinValue.Text = m_clParameter.m_dMinDataValue_Y.ToString("F2");

            SetDlgItems();
            SetItemModes();
        }

        /// <summary>
        /// Returns the edited clone; its values have passed the OK checks only when the dialog
        /// closed with DialogResult.OK.
        /// </summary>
        public CL_melbeVik_Parameter_Profil DefinedParameter
        {
            get { return m_clParameter; }
        }

        /// <summary>
        /// Every axis-creation control follows ChkB_Create; the point-number step and the "oben"
        /// checkbox also need ChkB_ShowPktNr checked. Layer, line width, colour and decimal places
        /// stay enabled in both modes.
        /// </summary>
        private void SetItemModes()
        {
            bool bEnable = ChkB_Create.Checked;

            NUD_Horizonte.Enabled = bEnable;
            EDT_Y_Max.Enabled = bEnable;
            EDT_Y_Min.Enabled = bEnable;
            EDT_Y_Scale.Enabled = bEnable;
            EDT_Y_Step.Enabled = bEnable;
            EDT_TextHeight.Enabled = bEnable;

            ChkB_ShowPktNr.Enabled = bEnable;
            NUD_Y_nPnts.Enabled = bEnable && ChkB_ShowPktNr.Checked;
            ChkB_PktNrOben.Enabled = bEnable && ChkB_ShowPktNr.Checked;

            EDT_X_Step.Enabled = bEnable;
            CB_PunktNr.Enabled = bEnable;
            EDT_StationsWert.Enabled = bEnable;
            RB_Style_KM.Enabled = bEnable;
            RB_Style_M.Enabled = bEnable;
        }
        
        /// <summary>
        /// Numbers are written with invariant culture so GetDlgItems can parse them back with the
        /// same culture. Assigning a NumericUpDown value outside its range throws (Horizonte allows
        /// up to 20, Color up to 256, Dezimal and Y_nPnts start at 1). Setting NUD_Color also fires
        /// its ValueChanged handler, which recolours BUT_Color.
        /// </summary>
        private void SetDlgItems()
        {
            ChkB_Create.Checked = m_clParameter.m_bCreateAxes;
            NUD_Horizonte.Value = m_clParameter.m_nAnzHorizonte;
            ChkB_ShowPktNr.Checked = m_clParameter.m_bMitPunktnr;
            ChkB_PktNrOben.Checked = m_clParameter.m_bPunktnrOben;

            EDT_Layer.Text = m_clParameter.m_csLayer;
            NUD_Color.Value = m_clParameter.m_nLineColor;
            EDT_LineWidth.Text = m_clParameter.m_dLineWidth.ToString(CultureInfo.InvariantCulture);

            EDT_Y_Max.Text = m_clParameter.m_dMaxValue_Y.ToString(CultureInfo.InvariantCulture);
            EDT_Y_Min.Text = m_clParameter.m_dMinValue_Y.ToString(CultureInfo.InvariantCulture);
            EDT_Y_Step.Text = m_clParameter.m_dTicks_Y.ToString(CultureInfo.InvariantCulture);
            EDT_Y_Scale.Text = m_clParameter.m_dScale_Y.ToString(CultureInfo.InvariantCulture);
            NUD_Y_nPnts.Value = m_clParameter.m_nStepPunktnr;
            EDT_X_Step.Text = m_clParameter.m_dTicks_X.ToString(CultureInfo.InvariantCulture);
            // Style 1 checks km and style 2 checks m; any other stored value leaves both radio
            // buttons unchecked, and GetDlgItems will then store 2.
            RB_Style_KM.Checked = m_clParameter.m_nStil == 1;
            RB_Style_M.Checked = m_clParameter.m_nStil == 2;
            EDT_StationsWert.Text = m_clParameter.m_csBasisWert;
            EDT_TextHeight.Text = m_clParameter.m_dTxtHeight.ToString(CultureInfo.InvariantCulture);
            NUD_Dezimal.Value = m_clParameter.m_nDezimal;
            EDT_Layer.Text = m_clParameter.m_csLayer;
        }

        /// <summary>
        /// Reverse of SetDlgItems. The axis fields are read only when axes are to be created, so
        /// values loaded from a picked axis are not overwritten by disabled controls. A text that
        /// double.Parse rejects throws FormatException, and the fields assigned before it keep
        /// their new values.
        /// </summary>
        private void GetDlgItems()
        {
            m_clParameter.m_bCreateAxes = ChkB_Create.Checked;
            m_clParameter.m_nAnzHorizonte = (int)NUD_Horizonte.Value;

            if (m_clParameter.m_bCreateAxes)
            {
                m_clParameter.m_bMitPunktnr = ChkB_ShowPktNr.Checked;
                m_clParameter.m_bPunktnrOben = ChkB_PktNrOben.Checked;
                m_clParameter.m_nStepPunktnr = (int)NUD_Y_nPnts.Value;
                m_clParameter.m_dMaxValue_Y = double.Parse(EDT_Y_Max.Text.Trim(), CultureInfo.InvariantCulture);
                m_clParameter.m_dMinValue_Y = double.Parse(EDT_Y_Min.Text.Trim(), CultureInfo.InvariantCulture);
                m_clParameter.m_dTicks_Y = double.Parse(EDT_Y_Step.Text.Trim(), CultureInfo.InvariantCulture);
                m_clParameter.m_dScale_Y = double.Parse(EDT_Y_Scale.Text.Trim(), CultureInfo.InvariantCulture);
                m_clParameter.m_dTicks_X = double.Parse(EDT_X_Step.Text.Trim(), CultureInfo.InvariantCulture);
                m_clParameter.m_nStil = RB_Style_KM.Checked ? 1 : 2;
                m_clParameter.m_csBasisWert = EDT_StationsWert.Text;
                m_clParameter.m_csBasisPktNr = CB_PunktNr.Text;
                m_clParameter.m_dTxtHeight = double.Parse(EDT_TextHeight.Text.Trim(), CultureInfo.InvariantCulture);
            }

            // These four settings apply to both modes and are read on every call.
            m_clParameter.m_nDezimal = (int)NUD_Dezimal.Value;
            m_clParameter.m_nLineColor = (int)NUD_Color.Value;
            m_clParameter.m_csLayer = EDT_Layer.Text.Trim();
            m_clParameter.m_dLineWidth = double.Parse(EDT_LineWidth.Text.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a message, focuses the
        /// offending field where there is one, and keeps the dialog open. Only FormatException from
        /// parsing is caught here.
        /// </summary>
        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                GetDlgItems();
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message, dorvoVioRes.MSG_Titel_Error);
                return;
            }
            // Without creating axes, a successful axis pick (BUT_PickAchse_Click) is the only way
            // to pass this check.
            if (!m_clParameter.m_bCreateAxes && !m_clParameter.m_bAchseGepickt)
            {
                MessageBox.Show(dorvoVioRes.ERR_NoAxisPicked, dorvoVioRes.MSG_Titel_Error);
                return;
            }
            // CheckLayerName returning null means the name was rejected.
            if (CL_aldenorVDRAW.CheckLayerName(m_clParameter.m_csLayer) == null)
            {
                MessageBox.Show(dorvoVioRes.ERR_IllegalLayerName, dorvoVioRes.MSG_Titel_Error);
                EDT_Layer.Focus();
                return;
            }
            if (m_clParameter.m_bCreateAxes)
            {
                if (m_clParameter.m_dScale_Y <= 0)
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalMasstab, dorvoVioRes.MSG_Titel_Error);
                    EDT_Y_Scale.Focus();
                    return;
                }
                if (m_clParameter.m_dTicks_X <= 0)
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalStep, dorvoVioRes.MSG_Titel_Error);
                    EDT_X_Step.Focus();
                    return;
                }
                // The entered range is widened to cover the data range before the tick check, e.g.
                // min 100 with data minimum 95.3 becomes 95.3; a range already wider is kept.
                if( m_clParameter.m_dMinValue_Y > m_clParameter.m_dMinDataValue_Y ) m_clParameter.m_dMinValue_Y = m_clParameter.m_dMinDataValue_Y;
                if( m_clParameter.m_dMaxValue_Y < m_clParameter.m_dMaxDataValue_Y ) m_clParameter.m_dMaxValue_Y = m_clParameter.m_dMaxDataValue_Y;
                if (m_clParameter.m_dTicks_Y <= 0)
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalStep, dorvoVioRes.MSG_Titel_Error);
                    EDT_Y_Step.Focus();
                    return;
                }
                if (m_clParameter.m_dTxtHeight <= 0)
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalTextHeight, dorvoVioRes.MSG_Titel_Error);
                    EDT_TextHeight.Focus();
                    return;
                }
            }
            // Setting DialogResult marks the outcome that the caller reads after ShowDialog
            // returns.
            DialogResult = DialogResult.OK;
            Close(); 
        }

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close(); 
        }

        private void BUT_Help_Click(object sender, EventArgs e)
        {
            //----- used to explicitly call the topic with ID=33518
            Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, dorvoVioRes.IDH_HLP_33518);
        }

        /// <summary>
        /// The dialog is hidden so the user can select in the drawing. The entity must be a 3D
        /// line, carry value-axis extended data, and load into m_clDiagramm; a base point is then
        /// picked. The finally block shows the dialog again after every path, including the early
        /// returns, but those returns skip the control refresh at the end.
        /// </summary>
        private void BUT_PickAchse_Click(object sender, EventArgs e)
        {
            Hide();
            gPoint clPoint = new gPoint();
            vdFigure clEntity = null;
            StatusCode ret = StatusCode.Cancel;
            try
            {
                m_clVdDocument.Prompt(dorvoVioRes.PROMPT_Achse);
                // Any status other than Success, such as a cancelled selection, skips the rest of
                // the try block and goes straight to the finally block and the refresh.
                ret = m_clVdDocument.ActionUtility.getUserEntity(out clEntity, out clPoint);
                m_clVdDocument.Prompt(null);
                if (ret == StatusCode.Success)
                {
                    if (!CL_aldenorVDRAW.Is3DLineObject(clEntity))
                    {
                        MessageBox.Show(dorvoVioRes.IDS_MSG_10113);
                        Show();
                        return;
                    }

                    if (m_clDiagramm.GetExtDataTyp(clEntity) != eAchsTyp.Value)
                    {
                        MessageBox.Show(dorvoVioRes.ERR_NoValueAxis);
                        Show();
                        return;
                    }

                    // With loading failed, the error goes to the command prompt rather than a
                    // message box, and the dialog is re-shown only by finally.
                    if (!m_clDiagramm.GetExtData(m_clVdDocument, clEntity, true))
                    {
                        m_clVdDocument.Prompt("\r\n" + dorvoVioRes.ERR_PickedAxis);
                        m_clVdDocument.Prompt(null);
                        return;
                    }

                    // During the base-point pick, snapping is limited to end and insertion points;
                    // the previous snap mode is restored right after the pick.
                    OsnapMode iMode = m_clVdDocument.osnapMode;
                    m_clVdDocument.osnapMode = OsnapMode.END | OsnapMode.INS;

                    // This starting value is replaced by getUserPoint's out parameter.
                    gPoint clBase = new gPoint(m_clDiagramm.BasePoint.X, m_clDiagramm.BasePoint.Y, m_clDiagramm.BasePoint.Z);

                    m_clVdDocument.Prompt(dorvoVioRes.PROMPT_BasePointAchse);
                    ret = m_clVdDocument.ActionUtility.getUserPoint(out clBase);
                    m_clVdDocument.Prompt(null);

                    m_clVdDocument.osnapMode = iMode;

                    if (ret != StatusCode.Success)
                    {
                        m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_MSG_10005);
                        m_clVdDocument.Prompt(null);
                        return;
                    }

                    Point3D clTmp = new Point3D(clBase.x, clBase.y, clBase.z);
                    m_clDiagramm.SetBasePoint(clTmp);

                    // A picked axis switches the dialog out of create mode; the flag is what lets
                    // OK pass without creating axes.
                    m_clParameter.m_bCreateAxes = false;
                    m_clParameter.m_bAchseGepickt = true;

                    // Orientation decides which axis holds the values: for a horizontal diagram
                    // AxisYH carries values and AxisXR lengths, otherwise the roles are swapped.
                    // For identifier 9970 or 9972 on AxisXR, the length axis is reset to span 0
                    // and the track's total length (350 gives 0..350, -20 gives -20..0), and the
                    // diagram is prepared again.
                    if (m_clDiagramm.Ausrichtung == eAchsAusrichtung.Horizontal)
                    {
                        m_clParameter.m_dMinValue_Y = m_clDiagramm.AxisYH.MinValue;
                        m_clParameter.m_dMaxValue_Y = m_clDiagramm.AxisYH.MaxValue;
                        m_clParameter.m_dTicks_Y = m_clDiagramm.AxisYH.StepTextValue;
                        m_clParameter.m_dScale_Y = m_clDiagramm.AxisYH.Massstab;
                        m_clParameter.m_dTicks_X = m_clDiagramm.AxisXR.StepTextValue;
                        if (m_clDiagramm.AxisXR.AppXEDKennung == 9970 || m_clDiagramm.AxisXR.AppXEDKennung == 9972)
                        {
                            m_clDiagramm.AxisXR.MinValue = Math.Min(0.0, m_clSpur.GesamtLaenge() );
                            m_clDiagramm.AxisXR.MaxValue = Math.Max(0.0, m_clSpur.GesamtLaenge() );
                            m_clDiagramm.Prepare();
                        }
                    }
                    else
                    {
                        m_clParameter.m_dMinValue_Y = m_clDiagramm.AxisXR.MinValue;
                        m_clParameter.m_dMaxValue_Y = m_clDiagramm.AxisXR.MaxValue;
                        m_clParameter.m_dTicks_Y = m_clDiagramm.AxisXR.StepTextValue;
                        m_clParameter.m_dScale_Y = m_clDiagramm.AxisXR.Massstab;
                        m_clParameter.m_dTicks_X = m_clDiagramm.AxisYH.StepTextValue;
                        if (m_clDiagramm.AxisXR.AppXEDKennung == 9970 || m_clDiagramm.AxisXR.AppXEDKennung == 9972)
                        {
                            m_clDiagramm.AxisYH.MinValue = Math.Min(0.0, m_clSpur.GesamtLaenge() );
                            m_clDiagramm.AxisYH.MaxValue = Math.Max(0.0, m_clSpur.GesamtLaenge() );
                            m_clDiagramm.Prepare();
                        }
                    }

                    // The data range is set to the picked axis range, so the widening in
                    // BUT_Ok_Click leaves it unchanged and the double-click rounding starts from
                    // these values.
                    m_clParameter.m_dMinDataValue_Y = m_clParameter.m_dMinValue_Y;
                    m_clParameter.m_dMaxDataValue_Y = m_clParameter.m_dMaxValue_Y;
                    m_clParameter.m_dTxtHeight = m_clDiagramm.AxisXR.TextHeight;
                }
            }
            catch (Exception e1)
            {
                // Any exception during picking is only reported here; finally still shows the
                // dialog, and the controls are refreshed afterwards.
                MessageBox.Show("Fehler bei der Wahl einer Polylinie: " + e1.Message);
            }
            finally
            {
                Show();
            }
            // Reloads the controls from the parameters; after a successful pick ChkB_Create is
            // unchecked, so SetItemModes disables the axis fields.
            SetDlgItems();
            SetItemModes();
        }

        /// <summary>
        /// The colour dialog starts from the button's current colour, and the button takes the new
        /// colour only on OK. NUD_Color is set from the colour index even after a cancel, which
        /// fires NUD_Color_ValueChanged and recolours the button from the palette.
        /// </summary>
        private void BUT_Color_Click(object sender, EventArgs e)
        {
            vdColor clColor = new vdColor();
            clColor.Palette = m_clVdDocument.Palette;
            clColor.SystemColor = BUT_Color.BackColor;
            frmColor clDialog = new frmColor(clColor);
            clDialog.ShowDialog(this);
            if (clDialog.DialogResult == DialogResult.OK) BUT_Color.BackColor = clColor.SystemColor;
            NUD_Color.Value = clColor.ColorIndex;
        }

        /// <summary>
        /// Turns the palette index into a display colour for the button using the document's
        /// palette.
        /// </summary>
        private void NUD_Color_ValueChanged(object sender, EventArgs e)
        {
            short iVal = (short)NUD_Color.Value;

            vdColor clColor = new vdColor();
            clColor.Palette = m_clVdDocument.Palette;
            clColor.ColorIndex = iVal;

            BUT_Color.BackColor = clColor.SystemColor;
        }        

        /// <summary>
        /// Wired to the checkbox's Click event. It keeps the parameter flag in step with the
        /// checkbox so SetItemModes and later reads agree; GetDlgItems sets the flag again on OK.
        /// </summary>
        private void ChkB_Create_CheckedChanged(object sender, EventArgs e)
        {
            m_clParameter.m_bCreateAxes = ChkB_Create.Checked;
            SetItemModes();
        }

        /// <summary>
        /// Shared by the max and min boxes. Current entries are read first, then the data range is
        /// rounded to whole ticks: data 95.3..142.7 with tick 10 gives max (14+1)*10 = 150 and min
        /// 9*10 = 90. The int cast truncates toward zero, so data min -12.5 gives -10, which OK
        /// then lowers to -12.5.
        /// </summary>
        private void EDT_Y_MinMax_DoubleClick(object sender, EventArgs e)
        {
            GetDlgItems();
            m_clParameter.m_dMaxValue_Y = ((int)(m_clParameter.m_dMaxDataValue_Y / m_clParameter.m_dTicks_Y) + 1) * m_clParameter.m_dTicks_Y;
            m_clParameter.m_dMinValue_Y = ((int)(m_clParameter.m_dMinDataValue_Y / m_clParameter.m_dTicks_Y) ) * m_clParameter.m_dTicks_Y;
            EDT_Y_Max.Text = m_clParameter.m_dMaxValue_Y.ToString(CultureInfo.InvariantCulture);
            EDT_Y_Min.Text = m_clParameter.m_dMinValue_Y.ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // class disposes the controls.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NUD_Horizonte = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.BUT_PickAchse = new System.Windows.Forms.Button();
            this.ChkB_Create = new System.Windows.Forms.CheckBox();
            this.GrpB_Y_Achse = new System.Windows.Forms.GroupBox();
            this.LBL_MinValue = new System.Windows.Forms.Label();
            this.LBL_MaxValue = new System.Windows.Forms.Label();
            this.NUD_Dezimal = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.EDT_TextHeight = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EDT_Y_Scale = new System.Windows.Forms.TextBox();
            this.LBL_Y_Scale = new System.Windows.Forms.Label();
            this.EDT_Y_Step = new System.Windows.Forms.TextBox();
            this.LBL_Y_Step = new System.Windows.Forms.Label();
            this.EDT_Y_Min = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.EDT_Y_Max = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.NUD_Y_nPnts = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.GrpB_X_Achse = new System.Windows.Forms.GroupBox();
            this.RB_Style_M = new System.Windows.Forms.RadioButton();
            this.RB_Style_KM = new System.Windows.Forms.RadioButton();
            this.EDT_StationsWert = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CB_PunktNr = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ChkB_PktNrOben = new System.Windows.Forms.CheckBox();
            this.ChkB_ShowPktNr = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.EDT_X_Step = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.EDT_Layer = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.EDT_LineWidth = new System.Windows.Forms.TextBox();
            this.NUD_Color = new System.Windows.Forms.NumericUpDown();
            this.BUT_Color = new System.Windows.Forms.Button();
            this.BUT_Help = new System.Windows.Forms.Button();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Horizonte)).BeginInit();
            this.GrpB_Y_Achse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Dezimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Y_nPnts)).BeginInit();
            this.GrpB_X_Achse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.NUD_Horizonte);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.BUT_PickAchse);
            this.groupBox1.Controls.Add(this.ChkB_Create);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(545, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Achse generieren";
            // 
            // NUD_Horizonte
            // 
            this.NUD_Horizonte.Location = new System.Drawing.Point(407, 28);
            this.NUD_Horizonte.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NUD_Horizonte.Name = "NUD_Horizonte";
            this.NUD_Horizonte.Size = new System.Drawing.Size(75, 20);
            this.NUD_Horizonte.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(284, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Anzahl der Horizonte:";
            // 
            // BUT_PickAchse
            // 
            this.BUT_PickAchse.Location = new System.Drawing.Point(128, 25);
            this.BUT_PickAchse.Name = "BUT_PickAchse";
            this.BUT_PickAchse.Size = new System.Drawing.Size(124, 23);
            this.BUT_PickAchse.TabIndex = 3;
            this.BUT_PickAchse.Text = "Achse picken <<";
            this.BUT_PickAchse.UseVisualStyleBackColor = true;
            this.BUT_PickAchse.Click += new System.EventHandler(this.BUT_PickAchse_Click);
            // 
            // ChkB_Create
            // 
            this.ChkB_Create.AutoSize = true;
            this.ChkB_Create.Location = new System.Drawing.Point(18, 29);
            this.ChkB_Create.Name = "ChkB_Create";
            this.ChkB_Create.Size = new System.Drawing.Size(104, 17);
            this.ChkB_Create.TabIndex = 1;
            this.ChkB_Create.Text = "Achsen erstellen";
            this.ChkB_Create.UseVisualStyleBackColor = true;
            this.ChkB_Create.Click += new System.EventHandler(this.ChkB_Create_CheckedChanged);
            // 
            // GrpB_Y_Achse
            // 
            this.GrpB_Y_Achse.Controls.Add(this.LBL_MinValue);
            this.GrpB_Y_Achse.Controls.Add(this.LBL_MaxValue);
            this.GrpB_Y_Achse.Controls.Add(this.NUD_Dezimal);
            this.GrpB_Y_Achse.Controls.Add(this.label3);
            this.GrpB_Y_Achse.Controls.Add(this.EDT_TextHeight);
            this.GrpB_Y_Achse.Controls.Add(this.label2);
            this.GrpB_Y_Achse.Controls.Add(this.EDT_Y_Scale);
            this.GrpB_Y_Achse.Controls.Add(this.LBL_Y_Scale);
            this.GrpB_Y_Achse.Controls.Add(this.EDT_Y_Step);
            this.GrpB_Y_Achse.Controls.Add(this.LBL_Y_Step);
            this.GrpB_Y_Achse.Controls.Add(this.EDT_Y_Min);
            this.GrpB_Y_Achse.Controls.Add(this.label7);
            this.GrpB_Y_Achse.Controls.Add(this.EDT_Y_Max);
            this.GrpB_Y_Achse.Controls.Add(this.label6);
            this.GrpB_Y_Achse.Location = new System.Drawing.Point(12, 84);
            this.GrpB_Y_Achse.Name = "GrpB_Y_Achse";
            this.GrpB_Y_Achse.Size = new System.Drawing.Size(237, 195);
            this.GrpB_Y_Achse.TabIndex = 7;
            this.GrpB_Y_Achse.TabStop = false;
            this.GrpB_Y_Achse.Text = "Werteachse";
            // 
            // LBL_MinValue
            // 
            this.LBL_MinValue.Location = new System.Drawing.Point(81, 55);
            this.LBL_MinValue.Name = "LBL_MinValue";
            this.LBL_MinValue.Size = new System.Drawing.Size(60, 13);
            this.LBL_MinValue.TabIndex = 13;
            this.LBL_MinValue.Text = "0.0";
            this.LBL_MinValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_MaxValue
            // 
            this.LBL_MaxValue.Location = new System.Drawing.Point(81, 27);
            this.LBL_MaxValue.Name = "LBL_MaxValue";
            this.LBL_MaxValue.Size = new System.Drawing.Size(60, 13);
            this.LBL_MaxValue.TabIndex = 12;
            this.LBL_MaxValue.Text = "0.0";
            this.LBL_MaxValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // NUD_Dezimal
            // 
            this.NUD_Dezimal.Location = new System.Drawing.Point(147, 156);
            this.NUD_Dezimal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUD_Dezimal.Name = "NUD_Dezimal";
            this.NUD_Dezimal.Size = new System.Drawing.Size(61, 20);
            this.NUD_Dezimal.TabIndex = 11;
            this.NUD_Dezimal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Dezimalstellen:";
            // 
            // EDT_TextHeight
            // 
            this.EDT_TextHeight.Location = new System.Drawing.Point(147, 130);
            this.EDT_TextHeight.Name = "EDT_TextHeight";
            this.EDT_TextHeight.Size = new System.Drawing.Size(73, 20);
            this.EDT_TextHeight.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Schriftgröße:";
            // 
            // EDT_Y_Scale
            // 
            this.EDT_Y_Scale.Location = new System.Drawing.Point(147, 104);
            this.EDT_Y_Scale.Name = "EDT_Y_Scale";
            this.EDT_Y_Scale.Size = new System.Drawing.Size(73, 20);
            this.EDT_Y_Scale.TabIndex = 7;
            // 
            // LBL_Y_Scale
            // 
            this.LBL_Y_Scale.AutoSize = true;
            this.LBL_Y_Scale.Location = new System.Drawing.Point(17, 107);
            this.LBL_Y_Scale.Name = "LBL_Y_Scale";
            this.LBL_Y_Scale.Size = new System.Drawing.Size(51, 13);
            this.LBL_Y_Scale.TabIndex = 6;
            this.LBL_Y_Scale.Text = "Maßstab:";
            // 
            // EDT_Y_Step
            // 
            this.EDT_Y_Step.Location = new System.Drawing.Point(147, 78);
            this.EDT_Y_Step.Name = "EDT_Y_Step";
            this.EDT_Y_Step.Size = new System.Drawing.Size(73, 20);
            this.EDT_Y_Step.TabIndex = 5;
            // 
            // LBL_Y_Step
            // 
            this.LBL_Y_Step.AutoSize = true;
            this.LBL_Y_Step.Location = new System.Drawing.Point(17, 81);
            this.LBL_Y_Step.Name = "LBL_Y_Step";
            this.LBL_Y_Step.Size = new System.Drawing.Size(65, 13);
            this.LBL_Y_Step.TabIndex = 4;
            this.LBL_Y_Step.Text = "Schrittweite:";
            // 
            // EDT_Y_Min
            // 
            this.EDT_Y_Min.Location = new System.Drawing.Point(147, 52);
            this.EDT_Y_Min.Name = "EDT_Y_Min";
            this.EDT_Y_Min.Size = new System.Drawing.Size(73, 20);
            this.EDT_Y_Min.TabIndex = 3;
            this.EDT_Y_Min.DoubleClick += new System.EventHandler(this.EDT_Y_MinMax_DoubleClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "min. Wert:";
            // 
            // EDT_Y_Max
            // 
            this.EDT_Y_Max.Location = new System.Drawing.Point(147, 24);
            this.EDT_Y_Max.Name = "EDT_Y_Max";
            this.EDT_Y_Max.Size = new System.Drawing.Size(73, 20);
            this.EDT_Y_Max.TabIndex = 1;
            this.EDT_Y_Max.DoubleClick += new System.EventHandler(this.EDT_Y_MinMax_DoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "max. Wert:";
            // 
            // NUD_Y_nPnts
            // 
            this.NUD_Y_nPnts.Location = new System.Drawing.Point(155, 51);
            this.NUD_Y_nPnts.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUD_Y_nPnts.Name = "NUD_Y_nPnts";
            this.NUD_Y_nPnts.Size = new System.Drawing.Size(65, 20);
            this.NUD_Y_nPnts.TabIndex = 9;
            this.NUD_Y_nPnts.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 55);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(123, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Label jeden n-ten Punkt:";
            // 
            // GrpB_X_Achse
            // 
            this.GrpB_X_Achse.Controls.Add(this.RB_Style_M);
            this.GrpB_X_Achse.Controls.Add(this.RB_Style_KM);
            this.GrpB_X_Achse.Controls.Add(this.EDT_StationsWert);
            this.GrpB_X_Achse.Controls.Add(this.label5);
            this.GrpB_X_Achse.Controls.Add(this.CB_PunktNr);
            this.GrpB_X_Achse.Controls.Add(this.label4);
            this.GrpB_X_Achse.Controls.Add(this.NUD_Y_nPnts);
            this.GrpB_X_Achse.Controls.Add(this.label10);
            this.GrpB_X_Achse.Controls.Add(this.ChkB_PktNrOben);
            this.GrpB_X_Achse.Controls.Add(this.ChkB_ShowPktNr);
            this.GrpB_X_Achse.Controls.Add(this.label8);
            this.GrpB_X_Achse.Controls.Add(this.EDT_X_Step);
            this.GrpB_X_Achse.Controls.Add(this.label9);
            this.GrpB_X_Achse.Location = new System.Drawing.Point(264, 84);
            this.GrpB_X_Achse.Name = "GrpB_X_Achse";
            this.GrpB_X_Achse.Size = new System.Drawing.Size(293, 195);
            this.GrpB_X_Achse.TabIndex = 8;
            this.GrpB_X_Achse.TabStop = false;
            this.GrpB_X_Achse.Text = "Längenachse";
            // 
            // RB_Style_M
            // 
            this.RB_Style_M.AutoSize = true;
            this.RB_Style_M.Location = new System.Drawing.Point(205, 157);
            this.RB_Style_M.Name = "RB_Style_M";
            this.RB_Style_M.Size = new System.Drawing.Size(33, 17);
            this.RB_Style_M.TabIndex = 15;
            this.RB_Style_M.TabStop = true;
            this.RB_Style_M.Text = "m";
            this.RB_Style_M.UseVisualStyleBackColor = true;
            // 
            // RB_Style_KM
            // 
            this.RB_Style_KM.AutoSize = true;
            this.RB_Style_KM.Location = new System.Drawing.Point(155, 157);
            this.RB_Style_KM.Name = "RB_Style_KM";
            this.RB_Style_KM.Size = new System.Drawing.Size(39, 17);
            this.RB_Style_KM.TabIndex = 14;
            this.RB_Style_KM.TabStop = true;
            this.RB_Style_KM.Text = "km";
            this.RB_Style_KM.UseVisualStyleBackColor = true;
            // 
            // EDT_StationsWert
            // 
            this.EDT_StationsWert.Location = new System.Drawing.Point(155, 130);
            this.EDT_StationsWert.Name = "EDT_StationsWert";
            this.EDT_StationsWert.Size = new System.Drawing.Size(121, 20);
            this.EDT_StationsWert.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Stationswert:";
            // 
            // CB_PunktNr
            // 
            this.CB_PunktNr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PunktNr.FormattingEnabled = true;
            this.CB_PunktNr.Location = new System.Drawing.Point(155, 103);
            this.CB_PunktNr.Name = "CB_PunktNr";
            this.CB_PunktNr.Size = new System.Drawing.Size(121, 21);
            this.CB_PunktNr.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Basisstation:";
            // 
            // ChkB_PktNrOben
            // 
            this.ChkB_PktNrOben.AutoSize = true;
            this.ChkB_PktNrOben.Location = new System.Drawing.Point(180, 26);
            this.ChkB_PktNrOben.Name = "ChkB_PktNrOben";
            this.ChkB_PktNrOben.Size = new System.Drawing.Size(50, 17);
            this.ChkB_PktNrOben.TabIndex = 5;
            this.ChkB_PktNrOben.Text = "oben";
            this.ChkB_PktNrOben.UseVisualStyleBackColor = true;
            // 
            // ChkB_ShowPktNr
            // 
            this.ChkB_ShowPktNr.AutoSize = true;
            this.ChkB_ShowPktNr.Location = new System.Drawing.Point(18, 26);
            this.ChkB_ShowPktNr.Name = "ChkB_ShowPktNr";
            this.ChkB_ShowPktNr.Size = new System.Drawing.Size(145, 17);
            this.ChkB_ShowPktNr.TabIndex = 4;
            this.ChkB_ShowPktNr.Text = "Punktnummern darstellen";
            this.ChkB_ShowPktNr.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Stil";
            // 
            // EDT_X_Step
            // 
            this.EDT_X_Step.Location = new System.Drawing.Point(155, 77);
            this.EDT_X_Step.Name = "EDT_X_Step";
            this.EDT_X_Step.Size = new System.Drawing.Size(65, 20);
            this.EDT_X_Step.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Schrittweite:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 292);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Layer (ALDENOR_DGMPRF_):";
            // 
            // EDT_Layer
            // 
            this.EDT_Layer.Location = new System.Drawing.Point(159, 289);
            this.EDT_Layer.Name = "EDT_Layer";
            this.EDT_Layer.Size = new System.Drawing.Size(283, 20);
            this.EDT_Layer.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 319);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Linienbreite:";
            // 
            // EDT_LineWidth
            // 
            this.EDT_LineWidth.Location = new System.Drawing.Point(159, 316);
            this.EDT_LineWidth.Name = "EDT_LineWidth";
            this.EDT_LineWidth.Size = new System.Drawing.Size(95, 20);
            this.EDT_LineWidth.TabIndex = 12;
            // 
            // NUD_Color
            // 
            this.NUD_Color.Location = new System.Drawing.Point(390, 317);
            this.NUD_Color.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.NUD_Color.Name = "NUD_Color";
            this.NUD_Color.Size = new System.Drawing.Size(52, 20);
            this.NUD_Color.TabIndex = 14;
            this.NUD_Color.ValueChanged += new System.EventHandler(this.NUD_Color_ValueChanged);
            // 
            // BUT_Color
            // 
            this.BUT_Color.Location = new System.Drawing.Point(314, 314);
            this.BUT_Color.Name = "BUT_Color";
            this.BUT_Color.Size = new System.Drawing.Size(70, 23);
            this.BUT_Color.TabIndex = 13;
            this.BUT_Color.Text = "Linienfarbe";
            this.BUT_Color.UseVisualStyleBackColor = true;
            this.BUT_Color.Click += new System.EventHandler(this.BUT_Color_Click);
            // 
            // BUT_Help
            // 
            this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Help.Location = new System.Drawing.Point(482, 357);
            this.BUT_Help.Name = "BUT_Help";
            this.BUT_Help.Size = new System.Drawing.Size(75, 23);
            this.BUT_Help.TabIndex = 31;
            this.BUT_Help.Text = "Hilfe";
            this.BUT_Help.UseVisualStyleBackColor = true;
            this.BUT_Help.Click += new System.EventHandler(this.BUT_Help_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.Location = new System.Drawing.Point(401, 357);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BUT_Cancel.TabIndex = 30;
            this.BUT_Cancel.Text = "Abbrechen";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Ok.Location = new System.Drawing.Point(320, 357);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 29;
            this.BUT_Ok.Text = "Ok";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // Frm_melbeVik_Profil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 392);
            this.Controls.Add(this.BUT_Help);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.NUD_Color);
            this.Controls.Add(this.BUT_Color);
            this.Controls.Add(this.EDT_LineWidth);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.EDT_Layer);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.GrpB_X_Achse);
            this.Controls.Add(this.GrpB_Y_Achse);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_melbeVik_Profil";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "melbeVik - Profil erstellen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Horizonte)).EndInit();
            this.GrpB_Y_Achse.ResumeLayout(false);
            this.GrpB_Y_Achse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Dezimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Y_nPnts)).EndInit();
            this.GrpB_X_Achse.ResumeLayout(false);
            this.GrpB_X_Achse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
