/*
 * A modal dialog for choosing how a terrain model is displayed and which of its existing layers
 * are deleted. The constructor copies the current settings from the application object of the
 * given loader into the controls and records which of the four layers exist. Each change to a
 * wired checkbox or delete radio button reruns SetDlgModes, which recomputes which controls are
 * enabled. OK checks the symbol file and the scale, writes the settings back into that shared
 * application object and closes with DialogResult.OK. Cancel writes nothing back, but the
 * constructor may already have forced the polyface flag.
 */
namespace aldenor.DGM_VD
{
    using aldenor.DGM;
    using aldenor.DGM_VD.Properties;
    using aldenor.VDRAW;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using VectorDraw.Professional.Dialogs;
    using VectorDraw.Professional.vdObjects;

    public class Frm_melbeVik_Show : Form
    {
        /// <summary>
        /// The application object that holds the display and delete settings; it is read in the
        /// constructor and written in But_Ok_Click.
        /// </summary>
        private CL_melbeVik_App m_clApp;
        private VectorDrawDgmLoader m_clDGM;
        /// <summary>
        /// Layer existence flags taken once from the loader; SetDlgModes uses them so that a delete
        /// checkbox is never enabled for a layer that is not there.
        /// </summary>
        private bool m_bLayerDgm_Exist;
        private bool m_bLayerBrk_Exist;
        private bool m_bLayerRnd_Exist;
        private bool m_bLayerPkt_Exist;
        private bool m_bLayer_Exist;
        /// <summary>
        /// When true, SetDlgModes keeps the net checkbox unchecked and disabled.
        /// </summary>
        private bool m_bOnlyOrgData;
        private Label label1;
        private Label Lbl_DgmName;
        private GroupBox groupBox1;
        private CheckBox Chkb_ShowPkt;
        private CheckBox Chkb_ShowRnd;
        private CheckBox Chkb_ShowBrk;
        private Button But_DefColors;
        private CheckBox Chkb_ShowNetColored;
        private CheckBox Chkb_ShowNet;
        private Button But_SelSymbol;
        private TextBox EDT_Scale;
        private Label label4;
        private TextBox Edt_Symbol;
        private Label label3;
        private GroupBox groupBox2;
        private RadioButton Rb_DelNothing;
        private RadioButton Rb_DelAll;
        private RadioButton Rb_DelOnlyDgm;
        private Label label5;
        private CheckBox Chkb_Pkt;
        private CheckBox Chkb_Rnd;
        private CheckBox Chkb_Brk;
        private CheckBox Chkb_DGM;
        private Label label6;
        private Button But_Ok;
        private Button But_Cancel;
        private Button But_Help;
        private RadioButton RB_3DFace;
        private RadioButton RB_PolyFace;
        private NumericUpDown NUD_Alpha;
        private Label LBL_Alpha;
        private Button But_Color;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// bEnable_RB_3DFace decides whether the user may choose between polyface and 3D-face
        /// output; when false, the choice is fixed to polyface.
        /// </summary>
        public Frm_melbeVik_Show(VectorDrawDgmLoader clDGM, bool bOnlyOrgData, bool bEnable_RB_3DFace = false)
        {
            this.InitializeComponent();
            this.m_clDGM = clDGM;
            this.m_clApp = clDGM.Application;
            this.m_bOnlyOrgData = bOnlyOrgData;
            this.Lbl_DgmName.Text = clDGM.BaseName;
            // The colour is stored as a palette index, so the document palette converts it to a
            // system colour here and back in But_Ok_Click.
            But_Color.BackColor = CL_aldenorVDRAW.ColorIndexToSysColor(m_clDGM.m_clVdDocument, m_clApp.m_nDgmColorIndex);
            NUD_Alpha.Value = (decimal)m_clApp.m_sDgmAlphaBlending;
            this.Edt_Symbol.Text = this.m_clApp.m_csPktSymbol;
            // Written with the invariant culture, so a scale of 2.5 shows as "2.5" whatever the
            // user's locale is.
            this.EDT_Scale.Text = this.m_clApp.m_dPktMasstab.ToString((IFormatProvider)CultureInfo.InvariantCulture);
            this.Chkb_ShowNet.Checked = this.m_clApp.m_bShowNetz;
            this.Chkb_ShowNetColored.Checked = this.m_clApp.m_bShowMitFarbe;
            this.Chkb_ShowBrk.Checked = this.m_clApp.m_bShowMitBrk;
            this.Chkb_ShowRnd.Checked = this.m_clApp.m_bShowMitRnd;
            this.Chkb_ShowPkt.Checked = this.m_clApp.m_bShowMitPunkten;
            if (bEnable_RB_3DFace)
            {
                RB_PolyFace.Checked = this.m_clApp.m_bShowAsPolyFace;
                RB_3DFace.Checked = !this.m_clApp.m_bShowAsPolyFace;
            }
            else
            {
                // This writes to the shared application object during construction, so the flag
                // stays true even if the dialog is later cancelled.
                this.m_clApp.m_bShowAsPolyFace = true;
                RB_PolyFace.Checked = this.m_clApp.m_bShowAsPolyFace;
                RB_PolyFace.Visible = false;
                RB_3DFace.Visible = false;
            }
            this.m_bLayerDgm_Exist = clDGM.LayerDgm_Exists;
            this.m_bLayerBrk_Exist = clDGM.LayerBrk_Exists;
            this.m_bLayerRnd_Exist = clDGM.LayerRnd_Exists;
            this.m_bLayerPkt_Exist = clDGM.LayerPkt_Exists;
            // True if at least one layer exists; otherwise all three delete radio buttons are
            // disabled.
            this.m_bLayer_Exist = m_bLayerDgm_Exist || m_bLayerBrk_Exist || m_bLayerRnd_Exist || m_bLayerPkt_Exist;
            this.Rb_DelOnlyDgm.Enabled = this.m_bLayer_Exist;
            this.Rb_DelAll.Enabled = this.m_bLayer_Exist;
            this.Rb_DelNothing.Enabled = this.m_bLayer_Exist;
            this.Chkb_DGM.Checked = this.m_bLayerDgm_Exist;
            this.Chkb_Brk.Checked = this.m_bLayerBrk_Exist;
            this.Chkb_Rnd.Checked = this.m_bLayerRnd_Exist;
            this.Chkb_Pkt.Checked = this.m_bLayerPkt_Exist;
            // A value outside the three cases leaves no delete radio button checked.
            switch (this.m_clApp.m_eDelLayerItems)
            {
                case eDgmDelLayerItems.DelNothing:
                    this.Rb_DelNothing.Checked = true;
                    break;
                case eDgmDelLayerItems.DelOnlyDGM:
                    this.Rb_DelOnlyDgm.Checked = true;
                    break;
                case eDgmDelLayerItems.DelAll:
                    this.Rb_DelAll.Checked = true;
                    break;
            }
            // This must run after every checkbox and radio button is set, because each enabled
            // state is derived from those values.
            this.SetDlgModes();
        }

        /// <summary>
        /// Recomputes enabled states from the current checks. For example, with "alles löschen"
        /// selected and only the Brk layer present, only Chkb_Brk is enabled.
        /// </summary>
        private void SetDlgModes()
        {
            if (this.m_bOnlyOrgData)
            {
                this.Chkb_ShowNet.Enabled = false;
                // If the box was checked, this raises CheckedChanged and reenters SetDlgModes
                // once; the nested call changes nothing more.
                this.Chkb_ShowNet.Checked = false;
            }
            this.Chkb_ShowNetColored.Enabled = this.Chkb_ShowNet.Checked;
            this.RB_PolyFace.Enabled = this.Chkb_ShowNet.Checked;
            this.RB_3DFace.Enabled = this.Chkb_ShowNet.Checked;
            this.But_DefColors.Enabled = this.Chkb_ShowNet.Checked;
            this.Edt_Symbol.Enabled = this.Chkb_ShowPkt.Checked;
            this.EDT_Scale.Enabled = this.Chkb_ShowPkt.Checked;
            this.But_SelSymbol.Enabled = this.Chkb_ShowPkt.Checked;
            this.Chkb_DGM.Enabled = (this.Rb_DelOnlyDgm.Checked || this.Rb_DelAll.Checked) && this.m_bLayerDgm_Exist;
            this.Chkb_Brk.Enabled = (this.Rb_DelOnlyDgm.Checked || this.Rb_DelAll.Checked) && this.m_bLayerBrk_Exist;
            this.Chkb_Rnd.Enabled = (this.Rb_DelOnlyDgm.Checked || this.Rb_DelAll.Checked) && this.m_bLayerRnd_Exist;
            this.Chkb_Pkt.Enabled = (this.Rb_DelOnlyDgm.Checked || this.Rb_DelAll.Checked) && this.m_bLayerPkt_Exist;
        }

        private void Chkb_Show_CheckedChanged(object sender, EventArgs e)
        {
            this.SetDlgModes();
        }

        private void Rb_Del_CheckedChanged(object sender, EventArgs e)
        {
            this.SetDlgModes();
        }

        /// <summary>
        /// The display flags, colour and alpha are stored, and the colour is applied to the loader,
        /// before the symbol and scale checks; an early return keeps those values and leaves the
        /// dialog open.
        /// </summary>
        private void But_Ok_Click(object sender, EventArgs e)
        {
            this.m_clApp.m_bShowNetz = this.Chkb_ShowNet.Checked;
            this.m_clApp.m_bShowAsPolyFace = RB_PolyFace.Checked;
            this.m_clApp.m_bShowMitBrk = this.Chkb_ShowBrk.Checked;
            this.m_clApp.m_bShowMitRnd = this.Chkb_ShowRnd.Checked;
            this.m_clApp.m_bShowMitPunkten = this.Chkb_ShowPkt.Checked;
            this.m_clApp.m_nDgmColorIndex = CL_aldenorVDRAW.SysColorToColorIndex(this.m_clDGM.m_clVdDocument, But_Color.BackColor);
            this.m_clApp.m_sDgmAlphaBlending = (byte)NUD_Alpha.Value;
            this.m_clDGM.SetCurrentColor(But_Color.BackColor, m_clApp.m_sDgmAlphaBlending);
            // The colour-grading flag is kept at its previous value when the net is not shown.
            if (this.m_clApp.m_bShowNetz)
                this.m_clApp.m_bShowMitFarbe = this.Chkb_ShowNetColored.Checked;
            if (this.m_clApp.m_bShowMitPunkten)
            {
                this.m_clApp.m_csPktSymbol = this.Edt_Symbol.Text.Trim();
                string csSymbolFile;
                // Returns false for a symbol that has no matching file; the dialog stays open with
                // focus on the symbol field.
                if (!VectorDrawDgmLoader.CheckFilePunktsymbol(this.m_clApp, this.m_clApp.m_csPktSymbol, out csSymbolFile))
                {
                    MessageBox.Show(dorvoVioRes.ERR_UnknownSymbol, dorvoVioRes.MSG_Titel_Error);
                    this.Edt_Symbol.Focus();
                    return;
                }
                double result;
                // The scale is written with the invariant culture and must be parsed the same way.
                // A decimal comma is read as the decimal point, so "2,5" is 2.5, not 25.
                if (!double.TryParse(this.EDT_Scale.Text.Replace(',', '.'), NumberStyles.Number, (IFormatProvider)CultureInfo.InvariantCulture, out result))
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalMasstab, dorvoVioRes.MSG_Titel_Warning);
                    this.EDT_Scale.Focus();
                    return;
                }
                this.m_clApp.m_dPktMasstab = result;
            }
            // With "nichts löschen" only the mode is stored; the four per-layer delete flags keep
            // their earlier values.
            if (this.Rb_DelNothing.Checked)
                this.m_clApp.m_eDelLayerItems = eDgmDelLayerItems.DelNothing;
            else
            {
                // Any choice other than "nur DGM-Objekte löschen" maps to DelAll here, including
                // the case where no delete radio button is checked.
                this.m_clApp.m_eDelLayerItems = !this.Rb_DelOnlyDgm.Checked ? eDgmDelLayerItems.DelAll : eDgmDelLayerItems.DelOnlyDGM;
                this.m_clApp.m_bDelLayerNetz = this.Chkb_DGM.Checked;
                this.m_clApp.m_bDelLayerBrk = this.Chkb_Brk.Checked;
                this.m_clApp.m_bDelLayerRnd = this.Chkb_Rnd.Checked;
                this.m_clApp.m_bDelLayerPkt = this.Chkb_Pkt.Checked;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void But_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void But_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp((Control)this, CL_melbeVik_App.HelpFile, HelpNavigator.TableOfContents);
        }

        private void But_SelSymbol_Click(object sender, EventArgs e)
        {
            // The out parameter replaces the stored symbol name with the resolved file path; if
            // that fails, the file dialog opens with no initial directory or file.
            string csSymbol = this.m_clApp.m_csPktSymbol;
            if (!VectorDrawDgmLoader.CheckFilePunktsymbol(this.m_clApp, csSymbol, out csSymbol))
                csSymbol = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = dorvoVioRes.IDS_DGM_30909;
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = dorvoVioRes.IDS_EXT_31004;
            openFileDialog.InitialDirectory = string.IsNullOrEmpty(csSymbol) ? string.Empty : Path.GetDirectoryName(csSymbol);
            openFileDialog.FileName = csSymbol;
            if (openFileDialog.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            // The chosen path is reduced by the loader's helper before it is shown in the field.
            this.Edt_Symbol.Text = VectorDrawDgmLoader.TrimPunktsymbol_Filename(this.m_clApp, openFileDialog.FileName);
        }

        private void But_DefColors_Click(object sender, EventArgs e)
        {
            // Opens the colour-scale dialog for the same loader; its result is not checked here.
            Frm_melbeVik_Isolinien frmMelbeVikIsolinien = new Frm_melbeVik_Isolinien(this.m_clDGM, E_melbeVik_DlgColor.onlyColorScale);
            frmMelbeVikIsolinien.ShowDialog((IWin32Window)this);
        }

        private void But_Color_Click(object sender, EventArgs e)
        {
            // The picker starts from the button's colour within the document palette; only OK
            // copies the choice back to the button, whose BackColor holds the colour until
            // But_Ok_Click stores it.
            vdColor vdColor = new vdColor();vdColor.Palette = m_clDGM.m_clVdDocument.Palette;vdColor.SystemColor = But_Color.BackColor;frmColor frmColor = new frmColor(vdColor);frmColor.ShowDialog(this);if (frmColor.DialogResult == DialogResult.OK)But_Color.BackColor = vdColor.SystemColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the net and point checkboxes and the three delete radio buttons are wired to the
        /// handlers that call SetDlgModes; NUD_Alpha is limited to 0 through 255, so the byte cast
        /// in But_Ok_Click cannot overflow.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.Lbl_DgmName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.But_Color = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.NUD_Alpha = new System.Windows.Forms.NumericUpDown();
            this.LBL_Alpha = new System.Windows.Forms.Label();
            this.RB_3DFace = new System.Windows.Forms.RadioButton();
            this.RB_PolyFace = new System.Windows.Forms.RadioButton();
            this.But_SelSymbol = new System.Windows.Forms.Button();
            this.EDT_Scale = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Edt_Symbol = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Chkb_ShowPkt = new System.Windows.Forms.CheckBox();
            this.Chkb_ShowRnd = new System.Windows.Forms.CheckBox();
            this.Chkb_ShowBrk = new System.Windows.Forms.CheckBox();
            this.But_DefColors = new System.Windows.Forms.Button();
            this.Chkb_ShowNetColored = new System.Windows.Forms.CheckBox();
            this.Chkb_ShowNet = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Chkb_Pkt = new System.Windows.Forms.CheckBox();
            this.Chkb_Rnd = new System.Windows.Forms.CheckBox();
            this.Chkb_Brk = new System.Windows.Forms.CheckBox();
            this.Chkb_DGM = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Rb_DelNothing = new System.Windows.Forms.RadioButton();
            this.Rb_DelAll = new System.Windows.Forms.RadioButton();
            this.Rb_DelOnlyDgm = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.But_Ok = new System.Windows.Forms.Button();
            this.But_Cancel = new System.Windows.Forms.Button();
            this.But_Help = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Alpha)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name des DGM:";
            // 
            // Lbl_DgmName
            // 
            this.Lbl_DgmName.AutoSize = true;
            this.Lbl_DgmName.Location = new System.Drawing.Point(118, 9);
            this.Lbl_DgmName.Name = "Lbl_DgmName";
            this.Lbl_DgmName.Size = new System.Drawing.Size(35, 13);
            this.Lbl_DgmName.TabIndex = 1;
            this.Lbl_DgmName.Text = "label2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.But_Color);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.NUD_Alpha);
            this.groupBox1.Controls.Add(this.LBL_Alpha);
            this.groupBox1.Controls.Add(this.RB_3DFace);
            this.groupBox1.Controls.Add(this.RB_PolyFace);
            this.groupBox1.Controls.Add(this.But_SelSymbol);
            this.groupBox1.Controls.Add(this.EDT_Scale);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.Edt_Symbol);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.Chkb_ShowPkt);
            this.groupBox1.Controls.Add(this.Chkb_ShowRnd);
            this.groupBox1.Controls.Add(this.Chkb_ShowBrk);
            this.groupBox1.Controls.Add(this.But_DefColors);
            this.groupBox1.Controls.Add(this.Chkb_ShowNetColored);
            this.groupBox1.Controls.Add(this.Chkb_ShowNet);
            this.groupBox1.Location = new System.Drawing.Point(12, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 273);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // But_Color
            // 
            this.But_Color.Location = new System.Drawing.Point(166, 34);
            this.But_Color.Name = "But_Color";
            this.But_Color.Size = new System.Drawing.Size(145, 23);
            this.But_Color.TabIndex = 16;
            this.But_Color.Text = "Farbe wählen";
            this.But_Color.UseVisualStyleBackColor = true;
            this.But_Color.Click += new System.EventHandler(this.But_Color_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Farbe:";
            // 
            // NUD_Alpha
            // 
            this.NUD_Alpha.Location = new System.Drawing.Point(126, 86);
            this.NUD_Alpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NUD_Alpha.Name = "NUD_Alpha";
            this.NUD_Alpha.Size = new System.Drawing.Size(51, 20);
            this.NUD_Alpha.TabIndex = 14;
            this.NUD_Alpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // LBL_Alpha
            // 
            this.LBL_Alpha.AutoSize = true;
            this.LBL_Alpha.Location = new System.Drawing.Point(31, 88);
            this.LBL_Alpha.Name = "LBL_Alpha";
            this.LBL_Alpha.Size = new System.Drawing.Size(89, 13);
            this.LBL_Alpha.TabIndex = 13;
            this.LBL_Alpha.Text = "Transparenzwert:";
            // 
            // RB_3DFace
            // 
            this.RB_3DFace.AutoSize = true;
            this.RB_3DFace.Location = new System.Drawing.Point(126, 112);
            this.RB_3DFace.Name = "RB_3DFace";
            this.RB_3DFace.Size = new System.Drawing.Size(82, 17);
            this.RB_3DFace.TabIndex = 12;
            this.RB_3DFace.TabStop = true;
            this.RB_3DFace.Text = "als 3D-Face";
            this.RB_3DFace.UseVisualStyleBackColor = true;
            // 
            // RB_PolyFace
            // 
            this.RB_PolyFace.AutoSize = true;
            this.RB_PolyFace.Location = new System.Drawing.Point(34, 112);
            this.RB_PolyFace.Name = "RB_PolyFace";
            this.RB_PolyFace.Size = new System.Drawing.Size(82, 17);
            this.RB_PolyFace.TabIndex = 11;
            this.RB_PolyFace.TabStop = true;
            this.RB_PolyFace.Text = "als Polyface";
            this.RB_PolyFace.UseVisualStyleBackColor = true;
            // 
            // But_SelSymbol
            // 
            this.But_SelSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_SelSymbol.Location = new System.Drawing.Point(274, 215);
            this.But_SelSymbol.Name = "But_SelSymbol";
            this.But_SelSymbol.Size = new System.Drawing.Size(37, 23);
            this.But_SelSymbol.TabIndex = 10;
            this.But_SelSymbol.Text = "...";
            this.But_SelSymbol.UseVisualStyleBackColor = true;
            this.But_SelSymbol.Click += new System.EventHandler(this.But_SelSymbol_Click);
            // 
            // EDT_Scale
            // 
            this.EDT_Scale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EDT_Scale.Location = new System.Drawing.Point(115, 244);
            this.EDT_Scale.Name = "EDT_Scale";
            this.EDT_Scale.Size = new System.Drawing.Size(64, 20);
            this.EDT_Scale.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 247);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Maßstab:";
            // 
            // Edt_Symbol
            // 
            this.Edt_Symbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Edt_Symbol.Location = new System.Drawing.Point(115, 218);
            this.Edt_Symbol.Name = "Edt_Symbol";
            this.Edt_Symbol.Size = new System.Drawing.Size(153, 20);
            this.Edt_Symbol.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Punktsymbol:";
            // 
            // Chkb_ShowPkt
            // 
            this.Chkb_ShowPkt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chkb_ShowPkt.AutoSize = true;
            this.Chkb_ShowPkt.Location = new System.Drawing.Point(14, 196);
            this.Chkb_ShowPkt.Name = "Chkb_ShowPkt";
            this.Chkb_ShowPkt.Size = new System.Drawing.Size(165, 17);
            this.Chkb_ShowPkt.TabIndex = 5;
            this.Chkb_ShowPkt.Text = "Punkte als Symbole anzeigen";
            this.Chkb_ShowPkt.UseVisualStyleBackColor = true;
            this.Chkb_ShowPkt.CheckedChanged += new System.EventHandler(this.Chkb_Show_CheckedChanged);
            // 
            // Chkb_ShowRnd
            // 
            this.Chkb_ShowRnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chkb_ShowRnd.AutoSize = true;
            this.Chkb_ShowRnd.Location = new System.Drawing.Point(14, 173);
            this.Chkb_ShowRnd.Name = "Chkb_ShowRnd";
            this.Chkb_ShowRnd.Size = new System.Drawing.Size(131, 17);
            this.Chkb_ShowRnd.TabIndex = 4;
            this.Chkb_ShowRnd.Text = "Randkanten anzeigen";
            this.Chkb_ShowRnd.UseVisualStyleBackColor = true;
            // 
            // Chkb_ShowBrk
            // 
            this.Chkb_ShowBrk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chkb_ShowBrk.AutoSize = true;
            this.Chkb_ShowBrk.Location = new System.Drawing.Point(14, 150);
            this.Chkb_ShowBrk.Name = "Chkb_ShowBrk";
            this.Chkb_ShowBrk.Size = new System.Drawing.Size(133, 17);
            this.Chkb_ShowBrk.TabIndex = 3;
            this.Chkb_ShowBrk.Text = "Bruchkanten anzeigen";
            this.Chkb_ShowBrk.UseVisualStyleBackColor = true;
            // 
            // But_DefColors
            // 
            this.But_DefColors.Location = new System.Drawing.Point(166, 59);
            this.But_DefColors.Name = "But_DefColors";
            this.But_DefColors.Size = new System.Drawing.Size(145, 23);
            this.But_DefColors.TabIndex = 2;
            this.But_DefColors.Text = "Farbabstufung bestimmen";
            this.But_DefColors.UseVisualStyleBackColor = true;
            this.But_DefColors.Click += new System.EventHandler(this.But_DefColors_Click);
            // 
            // Chkb_ShowNetColored
            // 
            this.Chkb_ShowNetColored.AutoSize = true;
            this.Chkb_ShowNetColored.Location = new System.Drawing.Point(34, 63);
            this.Chkb_ShowNetColored.Name = "Chkb_ShowNetColored";
            this.Chkb_ShowNetColored.Size = new System.Drawing.Size(107, 17);
            this.Chkb_ShowNetColored.TabIndex = 1;
            this.Chkb_ShowNetColored.Text = "farblich abgestuft";
            this.Chkb_ShowNetColored.UseVisualStyleBackColor = true;
            // 
            // Chkb_ShowNet
            // 
            this.Chkb_ShowNet.AutoSize = true;
            this.Chkb_ShowNet.Location = new System.Drawing.Point(14, 19);
            this.Chkb_ShowNet.Name = "Chkb_ShowNet";
            this.Chkb_ShowNet.Size = new System.Drawing.Size(137, 17);
            this.Chkb_ShowNet.TabIndex = 0;
            this.Chkb_ShowNet.Text = "Vermaschung anzeigen";
            this.Chkb_ShowNet.UseVisualStyleBackColor = true;
            this.Chkb_ShowNet.CheckedChanged += new System.EventHandler(this.Chkb_Show_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Chkb_Pkt);
            this.groupBox2.Controls.Add(this.Chkb_Rnd);
            this.groupBox2.Controls.Add(this.Chkb_Brk);
            this.groupBox2.Controls.Add(this.Chkb_DGM);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.Rb_DelNothing);
            this.groupBox2.Controls.Add(this.Rb_DelAll);
            this.groupBox2.Controls.Add(this.Rb_DelOnlyDgm);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(359, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(229, 245);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "bestehende Layer löschen";
            // 
            // Chkb_Pkt
            // 
            this.Chkb_Pkt.AutoSize = true;
            this.Chkb_Pkt.Location = new System.Drawing.Point(44, 205);
            this.Chkb_Pkt.Name = "Chkb_Pkt";
            this.Chkb_Pkt.Size = new System.Drawing.Size(138, 17);
            this.Chkb_Pkt.TabIndex = 8;
            this.Chkb_Pkt.Text = "Layer GTCDGMPKT_...";
            this.Chkb_Pkt.UseVisualStyleBackColor = true;
            // 
            // Chkb_Rnd
            // 
            this.Chkb_Rnd.AutoSize = true;
            this.Chkb_Rnd.Location = new System.Drawing.Point(44, 183);
            this.Chkb_Rnd.Name = "Chkb_Rnd";
            this.Chkb_Rnd.Size = new System.Drawing.Size(141, 17);
            this.Chkb_Rnd.TabIndex = 7;
            this.Chkb_Rnd.Text = "Layer GTCDGMRND_...";
            this.Chkb_Rnd.UseVisualStyleBackColor = true;
            // 
            // Chkb_Brk
            // 
            this.Chkb_Brk.AutoSize = true;
            this.Chkb_Brk.Location = new System.Drawing.Point(44, 160);
            this.Chkb_Brk.Name = "Chkb_Brk";
            this.Chkb_Brk.Size = new System.Drawing.Size(139, 17);
            this.Chkb_Brk.TabIndex = 6;
            this.Chkb_Brk.Text = "Layer GTCDGMBRK_...";
            this.Chkb_Brk.UseVisualStyleBackColor = true;
            // 
            // Chkb_DGM
            // 
            this.Chkb_DGM.AutoSize = true;
            this.Chkb_DGM.Location = new System.Drawing.Point(44, 140);
            this.Chkb_DGM.Name = "Chkb_DGM";
            this.Chkb_DGM.Size = new System.Drawing.Size(117, 17);
            this.Chkb_DGM.TabIndex = 5;
            this.Chkb_DGM.Text = "Layer MELBEVIK_...";
            this.Chkb_DGM.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Welche Layer sollen gelöscht werden?";
            // 
            // Rb_DelNothing
            // 
            this.Rb_DelNothing.AutoSize = true;
            this.Rb_DelNothing.Location = new System.Drawing.Point(44, 86);
            this.Rb_DelNothing.Name = "Rb_DelNothing";
            this.Rb_DelNothing.Size = new System.Drawing.Size(93, 17);
            this.Rb_DelNothing.TabIndex = 3;
            this.Rb_DelNothing.TabStop = true;
            this.Rb_DelNothing.Text = "nichts löschen";
            this.Rb_DelNothing.UseVisualStyleBackColor = true;
            this.Rb_DelNothing.CheckedChanged += new System.EventHandler(this.Rb_Del_CheckedChanged);
            // 
            // Rb_DelAll
            // 
            this.Rb_DelAll.AutoSize = true;
            this.Rb_DelAll.Location = new System.Drawing.Point(44, 63);
            this.Rb_DelAll.Name = "Rb_DelAll";
            this.Rb_DelAll.Size = new System.Drawing.Size(86, 17);
            this.Rb_DelAll.TabIndex = 2;
            this.Rb_DelAll.TabStop = true;
            this.Rb_DelAll.Text = "alles löschen";
            this.Rb_DelAll.UseVisualStyleBackColor = true;
            this.Rb_DelAll.CheckedChanged += new System.EventHandler(this.Rb_Del_CheckedChanged);
            // 
            // Rb_DelOnlyDgm
            // 
            this.Rb_DelOnlyDgm.AutoSize = true;
            this.Rb_DelOnlyDgm.Location = new System.Drawing.Point(44, 40);
            this.Rb_DelOnlyDgm.Name = "Rb_DelOnlyDgm";
            this.Rb_DelOnlyDgm.Size = new System.Drawing.Size(148, 17);
            this.Rb_DelOnlyDgm.TabIndex = 1;
            this.Rb_DelOnlyDgm.TabStop = true;
            this.Rb_DelOnlyDgm.Text = "nur DGM-Objekte löschen";
            this.Rb_DelOnlyDgm.UseVisualStyleBackColor = true;
            this.Rb_DelOnlyDgm.CheckedChanged += new System.EventHandler(this.Rb_Del_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Was soll gelöscht werden?";
            // 
            // But_Ok
            // 
            this.But_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Ok.Location = new System.Drawing.Point(344, 327);
            this.But_Ok.Name = "But_Ok";
            this.But_Ok.Size = new System.Drawing.Size(75, 23);
            this.But_Ok.TabIndex = 4;
            this.But_Ok.Text = "OK";
            this.But_Ok.UseVisualStyleBackColor = true;
            this.But_Ok.Click += new System.EventHandler(this.But_Ok_Click);
            // 
            // But_Cancel
            // 
            this.But_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Cancel.Location = new System.Drawing.Point(430, 327);
            this.But_Cancel.Name = "But_Cancel";
            this.But_Cancel.Size = new System.Drawing.Size(75, 23);
            this.But_Cancel.TabIndex = 5;
            this.But_Cancel.Text = "Abbrechen";
            this.But_Cancel.UseVisualStyleBackColor = true;
            this.But_Cancel.Click += new System.EventHandler(this.But_Cancel_Click);
            // 
            // But_Help
            // 
            this.But_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Help.Location = new System.Drawing.Point(513, 327);
            this.But_Help.Name = "But_Help";
            this.But_Help.Size = new System.Drawing.Size(75, 23);
            this.But_Help.TabIndex = 6;
            this.But_Help.Text = "Hilfe";
            this.But_Help.UseVisualStyleBackColor = true;
            this.But_Help.Click += new System.EventHandler(this.But_Help_Click);
            // 
            // Frm_melbeVik_Show
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 362);
            this.Controls.Add(this.But_Help);
            this.Controls.Add(this.But_Cancel);
            this.Controls.Add(this.But_Ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Lbl_DgmName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_melbeVik_Show";
            this.Text = "melbeVik - digitales Geländemodell anzeigen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Alpha)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
