using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using aldenor.DGM;

namespace aldenor.DGM_VD
{
    /// <summary>
    /// Modal dialog for the contour lines (lowest and highest height, step, layer extension, text,
    /// colour) and for the colour scale of the model's application settings. Which of the two
    /// parts is shown follows E_melbeVik_DlgColor; OK writes the shown parts back.
    /// </summary>
    public class Frm_melbeVik_Isolinien : Form
    {
        private CL_melbeVik m_clDGM;
        private CL_melbeVik_App m_clApp;
        private E_melbeVik_DlgColor m_eShow;

        private GroupBox Grp_Isolinien;
        private Label Lbl_Min;
        private TextBox Edt_Min;
        private Label Lbl_Max;
        private TextBox Edt_Max;
        private Label Lbl_Step;
        private TextBox Edt_Step;
        private Label Lbl_Layer;
        private TextBox Edt_LayerExt;
        private CheckBox ChkB_Text;
        private Label Lbl_TextHoehe;
        private TextBox Edt_TextHoehe;
        private Button But_Color;
        private GroupBox Grp_Farbskala;
        private DataGridView Grid_Farbskala;
        private DataGridViewTextBoxColumn Col_Wert;
        private DataGridViewTextBoxColumn Col_Farbe;
        private Button But_Ok;
        private Button But_Cancel;
        private IContainer components = null;

        public Frm_melbeVik_Isolinien(CL_melbeVik clDGM, E_melbeVik_DlgColor eShow)
        {
            InitializeComponent();

            m_clDGM = clDGM;
            m_clApp = clDGM.Application;
            m_eShow = eShow;

            Grp_Isolinien.Enabled = (m_eShow & E_melbeVik_DlgColor.onlyContour) != 0;
            Grp_Farbskala.Enabled = (m_eShow & E_melbeVik_DlgColor.onlyColorScale) != 0;

            CL_melbeVik_Contours clContours = m_clApp.Contours;
            double dMin = clContours.MinContour;
            double dMax = clContours.MaxContour;
            // Without a range of its own the dialog proposes the model's heights, rounded to whole
            // steps outwards.
            if (dMin == 0.0 && dMax == 0.0 && m_clDGM.CountPoints > 0)
            {
                double dStep = clContours.Step > 0.0 ? clContours.Step : 1.0;
                dMin = Math.Floor(m_clDGM.Z_min / dStep) * dStep;
                dMax = Math.Ceiling(m_clDGM.Z_max / dStep) * dStep;
            }
            Edt_Min.Text = dMin.ToString(CultureInfo.CurrentCulture);
            Edt_Max.Text = dMax.ToString(CultureInfo.CurrentCulture);
            Edt_Step.Text = clContours.Step.ToString(CultureInfo.CurrentCulture);

            CL_melbeVik_ContourStyle clStyle = clContours.Count > 0 ? clContours[0] : new CL_melbeVik_ContourStyle();
            Edt_LayerExt.Text = clStyle.LayerExtension;
            ChkB_Text.Checked = clStyle.WithText;
            Edt_TextHoehe.Text = clStyle.TextHeight.ToString(CultureInfo.CurrentCulture);
            But_Color.BackColor = clStyle.Color.SysColor;

            foreach (CL_melbeVik_ColorScaleItem clItem in m_clApp.ColorScales.ColorScaleToUse)
                Grid_Farbskala.Rows.Add(clItem.Value.ToString(CultureInfo.CurrentCulture), ColorTranslator.ToHtml(clItem.Color.SysColor));
        }

        #region EventHandler

        private void But_Color_Click(object sender, EventArgs e)
        {
            using (ColorDialog clDlg = new ColorDialog())
            {
                clDlg.Color = But_Color.BackColor;
                if (clDlg.ShowDialog(this) == DialogResult.OK)
                    But_Color.BackColor = clDlg.Color;
            }
        }

        private void But_Ok_Click(object sender, EventArgs e)
        {
            double dMin = 0.0, dMax = 0.0, dStep = 0.0, dTextHoehe = 0.0;
            if (Grp_Isolinien.Enabled)
            {
                if (!double.TryParse(Edt_Min.Text.Trim(), out dMin) || !double.TryParse(Edt_Max.Text.Trim(), out dMax) || dMax < dMin)
                {
                    MessageBox.Show(Properties.dorvoVioRes.IDS_DGM_30216, Properties.dorvoVioRes.MSG_Titel_Error);
                    Edt_Min.Focus();
                    return;
                }
                if (!double.TryParse(Edt_Step.Text.Trim(), out dStep) || dStep <= 0.0)
                {
                    MessageBox.Show(Properties.dorvoVioRes.ERR_IllegalStep, Properties.dorvoVioRes.MSG_Titel_Error);
                    Edt_Step.Focus();
                    return;
                }
                if (!double.TryParse(Edt_TextHoehe.Text.Trim(), out dTextHoehe) || dTextHoehe <= 0.0)
                {
                    MessageBox.Show(Properties.dorvoVioRes.ERR_IllegalTextHeight, Properties.dorvoVioRes.MSG_Titel_Error);
                    Edt_TextHoehe.Focus();
                    return;
                }
            }

            CL_melbeVik_ColorScale clScale = new CL_melbeVik_ColorScale();
            if (Grp_Farbskala.Enabled)
            {
                foreach (DataGridViewRow clRow in Grid_Farbskala.Rows)
                {
                    if (clRow.IsNewRow)
                        continue;
                    double dWert;
                    Color clColor;
                    if (!double.TryParse(Convert.ToString(clRow.Cells[0].Value), out dWert) || !TryParseColor(Convert.ToString(clRow.Cells[1].Value), out clColor))
                    {
                        MessageBox.Show(Properties.dorvoVioRes.IDS_DGM_30216, Properties.dorvoVioRes.MSG_Titel_Error);
                        Grid_Farbskala.Focus();
                        return;
                    }
                    CL_melbeVik_ColorScaleItem clItem = new CL_melbeVik_ColorScaleItem();
                    clItem.Value = dWert;
                    clItem.Color = new CL_melbeVik_Color(clColor);
                    clScale.Add(clItem);
                }
                // The scale is searched in ascending order of its values.
                clScale.Sort((a, b) => a.Value.CompareTo(b.Value));
            }

            // Written only after every entry is valid, so a rejected entry changes nothing.
            if (Grp_Isolinien.Enabled)
            {
                CL_melbeVik_Contours clContours = m_clApp.Contours;
                clContours.ContourDefinitionType = E_ContourDefType.MinMaxStep;
                clContours.MinContour = dMin;
                clContours.MaxContour = dMax;
                clContours.Step = dStep;
                if (clContours.Count == 0)
                    clContours.Add(new CL_melbeVik_ContourStyle());
                CL_melbeVik_ContourStyle clStyle = clContours[0];
                clStyle.Step = dMin;
                clStyle.LayerExtension = Edt_LayerExt.Text.Trim();
                clStyle.WithText = ChkB_Text.Checked;
                clStyle.TextHeight = dTextHoehe;
                clStyle.Color = new CL_melbeVik_Color(But_Color.BackColor);
            }
            if (Grp_Farbskala.Enabled)
            {
                CL_melbeVik_ColorScale clToUse = m_clApp.ColorScales.ColorScaleToUse;
                clToUse.Clear();
                clToUse.AddRange(clScale);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void But_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion EventHandler

        /// <summary>
        /// Reads a colour written as HTML colour ("#FF0000") or colour name ("Red").
        /// </summary>
        private static bool TryParseColor(string csText, out Color clColor)
        {
            clColor = Color.Empty;
            if (string.IsNullOrEmpty(csText))
                return false;
            try { clColor = ColorTranslator.FromHtml(csText.Trim()); }
            catch (Exception) { return false; }
            return !clColor.IsEmpty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Grp_Isolinien = new GroupBox();
            this.Lbl_Min = new Label();
            this.Edt_Min = new TextBox();
            this.Lbl_Max = new Label();
            this.Edt_Max = new TextBox();
            this.Lbl_Step = new Label();
            this.Edt_Step = new TextBox();
            this.Lbl_Layer = new Label();
            this.Edt_LayerExt = new TextBox();
            this.ChkB_Text = new CheckBox();
            this.Lbl_TextHoehe = new Label();
            this.Edt_TextHoehe = new TextBox();
            this.But_Color = new Button();
            this.Grp_Farbskala = new GroupBox();
            this.Grid_Farbskala = new DataGridView();
            this.Col_Wert = new DataGridViewTextBoxColumn();
            this.Col_Farbe = new DataGridViewTextBoxColumn();
            this.But_Ok = new Button();
            this.But_Cancel = new Button();
            this.Grp_Isolinien.SuspendLayout();
            this.Grp_Farbskala.SuspendLayout();
            ((ISupportInitialize)(this.Grid_Farbskala)).BeginInit();
            this.SuspendLayout();
            // 
            // Grp_Isolinien
            // 
            this.Grp_Isolinien.Controls.Add(this.Lbl_Min);
            this.Grp_Isolinien.Controls.Add(this.Edt_Min);
            this.Grp_Isolinien.Controls.Add(this.Lbl_Max);
            this.Grp_Isolinien.Controls.Add(this.Edt_Max);
            this.Grp_Isolinien.Controls.Add(this.Lbl_Step);
            this.Grp_Isolinien.Controls.Add(this.Edt_Step);
            this.Grp_Isolinien.Controls.Add(this.Lbl_Layer);
            this.Grp_Isolinien.Controls.Add(this.Edt_LayerExt);
            this.Grp_Isolinien.Controls.Add(this.ChkB_Text);
            this.Grp_Isolinien.Controls.Add(this.Lbl_TextHoehe);
            this.Grp_Isolinien.Controls.Add(this.Edt_TextHoehe);
            this.Grp_Isolinien.Controls.Add(this.But_Color);
            this.Grp_Isolinien.Location = new Point(12, 12);
            this.Grp_Isolinien.Name = "Grp_Isolinien";
            this.Grp_Isolinien.Size = new Size(260, 210);
            this.Grp_Isolinien.TabIndex = 0;
            this.Grp_Isolinien.TabStop = false;
            this.Grp_Isolinien.Text = "Höhenlinien";
            // 
            // Labels and fields, one row each
            // 
            this.Lbl_Min.Location = new Point(10, 24);
            this.Lbl_Min.Size = new Size(110, 20);
            this.Lbl_Min.Text = "Von Höhe";
            this.Edt_Min.Location = new Point(130, 22);
            this.Edt_Min.Name = "Edt_Min";
            this.Edt_Min.Size = new Size(120, 20);
            this.Edt_Min.TabIndex = 1;
            this.Lbl_Max.Location = new Point(10, 50);
            this.Lbl_Max.Size = new Size(110, 20);
            this.Lbl_Max.Text = "Bis Höhe";
            this.Edt_Max.Location = new Point(130, 48);
            this.Edt_Max.Name = "Edt_Max";
            this.Edt_Max.Size = new Size(120, 20);
            this.Edt_Max.TabIndex = 2;
            this.Lbl_Step.Location = new Point(10, 76);
            this.Lbl_Step.Size = new Size(110, 20);
            this.Lbl_Step.Text = "Abstand";
            this.Edt_Step.Location = new Point(130, 74);
            this.Edt_Step.Name = "Edt_Step";
            this.Edt_Step.Size = new Size(120, 20);
            this.Edt_Step.TabIndex = 3;
            this.Lbl_Layer.Location = new Point(10, 102);
            this.Lbl_Layer.Size = new Size(110, 20);
            this.Lbl_Layer.Text = "Layerzusatz";
            this.Edt_LayerExt.Location = new Point(130, 100);
            this.Edt_LayerExt.Name = "Edt_LayerExt";
            this.Edt_LayerExt.Size = new Size(120, 20);
            this.Edt_LayerExt.TabIndex = 4;
            this.ChkB_Text.Location = new Point(10, 126);
            this.ChkB_Text.Name = "ChkB_Text";
            this.ChkB_Text.Size = new Size(240, 20);
            this.ChkB_Text.TabIndex = 5;
            this.ChkB_Text.Text = "Höhen beschriften";
            this.Lbl_TextHoehe.Location = new Point(10, 154);
            this.Lbl_TextHoehe.Size = new Size(110, 20);
            this.Lbl_TextHoehe.Text = "Texthöhe";
            this.Edt_TextHoehe.Location = new Point(130, 152);
            this.Edt_TextHoehe.Name = "Edt_TextHoehe";
            this.Edt_TextHoehe.Size = new Size(120, 20);
            this.Edt_TextHoehe.TabIndex = 6;
            this.But_Color.Location = new Point(130, 178);
            this.But_Color.Name = "But_Color";
            this.But_Color.Size = new Size(120, 23);
            this.But_Color.TabIndex = 7;
            this.But_Color.Text = "Farbe";
            this.But_Color.Click += new EventHandler(this.But_Color_Click);
            // 
            // Grp_Farbskala
            // 
            this.Grp_Farbskala.Controls.Add(this.Grid_Farbskala);
            this.Grp_Farbskala.Location = new Point(282, 12);
            this.Grp_Farbskala.Name = "Grp_Farbskala";
            this.Grp_Farbskala.Size = new Size(260, 210);
            this.Grp_Farbskala.TabIndex = 8;
            this.Grp_Farbskala.TabStop = false;
            this.Grp_Farbskala.Text = "Farbskala (ab Wert)";
            // 
            // Grid_Farbskala
            // 
            this.Grid_Farbskala.Columns.AddRange(new DataGridViewColumn[] { this.Col_Wert, this.Col_Farbe });
            this.Grid_Farbskala.Location = new Point(10, 20);
            this.Grid_Farbskala.Name = "Grid_Farbskala";
            this.Grid_Farbskala.RowHeadersVisible = false;
            this.Grid_Farbskala.Size = new Size(240, 180);
            this.Grid_Farbskala.TabIndex = 9;
            this.Col_Wert.HeaderText = "Wert";
            this.Col_Wert.Name = "Col_Wert";
            this.Col_Farbe.HeaderText = "Farbe";
            this.Col_Farbe.Name = "Col_Farbe";
            // 
            // But_Ok
            // 
            this.But_Ok.Location = new Point(386, 232);
            this.But_Ok.Name = "But_Ok";
            this.But_Ok.Size = new Size(75, 23);
            this.But_Ok.TabIndex = 10;
            this.But_Ok.Text = "OK";
            this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
            // 
            // But_Cancel
            // 
            this.But_Cancel.Location = new Point(467, 232);
            this.But_Cancel.Name = "But_Cancel";
            this.But_Cancel.Size = new Size(75, 23);
            this.But_Cancel.TabIndex = 11;
            this.But_Cancel.Text = "Abbrechen";
            this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
            // 
            // Frm_melbeVik_Isolinien
            // 
            this.AcceptButton = this.But_Ok;
            this.CancelButton = this.But_Cancel;
            this.ClientSize = new Size(554, 267);
            this.Controls.Add(this.Grp_Isolinien);
            this.Controls.Add(this.Grp_Farbskala);
            this.Controls.Add(this.But_Ok);
            this.Controls.Add(this.But_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_melbeVik_Isolinien";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Höhenlinien und Farbskala";
            this.Grp_Isolinien.ResumeLayout(false);
            this.Grp_Isolinien.PerformLayout();
            this.Grp_Farbskala.ResumeLayout(false);
            ((ISupportInitialize)(this.Grid_Farbskala)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
