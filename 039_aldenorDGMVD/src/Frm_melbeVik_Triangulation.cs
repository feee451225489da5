/*
 * Shows a fixed-size dialog that collects triangulation options for a VectorDrawDgmLoader. The
 * constructor presets the check boxes from the loader's file flags and fills the radius box from
 * the application's snap radius. OK copies the four check states onto the loader. It then writes
 * the radius back only if the text parses as a positive number; otherwise it shows a message and
 * keeps the dialog open. OK and Cancel set DialogResult and close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using aldenor.DGM;
using aldenor.DGM_VD;

namespace aldenor.DGM_VD
{
    public class Frm_melbeVik_Triangulation : Form
    {
        private CL_melbeVik_App m_clApp;
        private VectorDrawDgmLoader m_clDGM;

        private Button But_Help;
        private Button But_Cancel;
        private Button But_Ok;
        private CheckBox ChkB_Brk;
        private CheckBox ChkB_Rnd;
        private CheckBox ChkB_Attr;
        private CheckBox ChkB_CheckInput;
        private Label label1;
        private TextBox Edt_Radius;
        private IContainer components = null;

        internal Frm_melbeVik_Triangulation(VectorDrawDgmLoader clDGM)
        {
            InitializeComponent();

            m_clDGM = clDGM;
            m_clApp = clDGM.Application;

            // The edge options start checked only when the loader reports that the matching file
            // exists. Attributes always start off and the input check always starts on.
            ChkB_Brk.Checked = clDGM.BrkFileExist;
            ChkB_Rnd.Checked = clDGM.RndFileExist;
            ChkB_Attr.Checked = false;
            ChkB_CheckInput.Checked = true;

            // Both ToString here and TryParse in the OK handler use the current culture, so the
            // prefilled value parses back the same way.
            Edt_Radius.Text = m_clApp.m_dPktFangRadius.ToString();
        }

        #region EventHandler

        // ***********************************************
        private void But_Ok_Click(object sender, EventArgs e)
        {
            // These are written before the radius is validated, so they stay applied even when a
            // bad radius keeps the dialog open.
            m_clDGM.MitBruchkanten = ChkB_Brk.Checked;
            m_clDGM.MitAussenrand = ChkB_Rnd.Checked;
            m_clDGM.MitAttributen = ChkB_Attr.Checked;
            m_clDGM.MitDatencheck = ChkB_CheckInput.Checked;

            double dRadius;
            // Rejects empty text, non-numbers, zero and negatives. For example, "0" or "-2" shows
            // the message and leaves the stored radius unchanged.
            if (!double.TryParse(Edt_Radius.Text.Trim(), out dRadius) || dRadius <= 0.0)
            {
                MessageBox.Show(Properties.dorvoVioRes.IDS_DGM_30216,
                                Properties.dorvoVioRes.IDS_DGM_30100);
                Edt_Radius.Focus();
                return;
            }

            m_clApp.m_dPktFangRadius = dRadius;

            DialogResult = DialogResult.OK;
            Close();
        }
        // ***********************************************
        private void But_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        // ***********************************************
        private void But_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.TableOfContents);
        }

        #endregion EventHandler

        protected override void Dispose(bool disposing)
        {
            // Nothing assigns components, so it stays null and only the base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.But_Help = new Button();
            this.But_Cancel = new Button();
            this.But_Ok = new Button();
            this.ChkB_Brk = new CheckBox();
            this.ChkB_Rnd = new CheckBox();
            this.ChkB_Attr = new CheckBox();
            this.ChkB_CheckInput = new CheckBox();
            this.label1 = new Label();
            this.Edt_Radius = new TextBox();
            this.SuspendLayout();
            // 
            // But_Help
            // 
            this.But_Help.Location = new Point(224, 105);
            this.But_Help.Name = "But_Help";
            this.But_Help.Size = new Size(75, 23);
            this.But_Help.TabIndex = 9;
            this.But_Help.Text = "Hilfe";
            this.But_Help.UseVisualStyleBackColor = true;
            this.But_Help.Click += new EventHandler(this.But_Help_Click);
            // 
            // But_Cancel
            // 
            this.But_Cancel.Location = new Point(141, 105);
            this.But_Cancel.Name = "But_Cancel";
            this.But_Cancel.Size = new Size(75, 23);
            this.But_Cancel.TabIndex = 8;
            this.But_Cancel.Text = "Abbrechen";
            this.But_Cancel.UseVisualStyleBackColor = true;
            this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
            // 
            // But_Ok
            // 
            this.But_Ok.Location = new Point(55, 105);
            this.But_Ok.Name = "But_Ok";
            this.But_Ok.Size = new Size(75, 23);
            this.But_Ok.TabIndex = 7;
            this.But_Ok.Text = "OK";
            this.But_Ok.UseVisualStyleBackColor = true;
            this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
            // 
            // ChkB_Brk
            // 
            this.ChkB_Brk.AutoSize = true;
            this.ChkB_Brk.Location = new Point(21, 23);
            this.ChkB_Brk.Name = "ChkB_Brk";
            this.ChkB_Brk.Size = new Size(103, 17);
            this.ChkB_Brk.TabIndex = 10;
            this.ChkB_Brk.Text = "mit Bruchkanten";
            this.ChkB_Brk.UseVisualStyleBackColor = true;
            // 
            // ChkB_Rnd
            // 
            this.ChkB_Rnd.AutoSize = true;
            this.ChkB_Rnd.Location = new Point(21, 46);
            this.ChkB_Rnd.Name = "ChkB_Rnd";
            this.ChkB_Rnd.Size = new Size(101, 17);
            this.ChkB_Rnd.TabIndex = 11;
            this.ChkB_Rnd.Text = "mit Randkanten";
            this.ChkB_Rnd.UseVisualStyleBackColor = true;
            // 
            // ChkB_Attr
            // 
            this.ChkB_Attr.AutoSize = true;
            this.ChkB_Attr.Location = new Point(21, 69);
            this.ChkB_Attr.Name = "ChkB_Attr";
            this.ChkB_Attr.Size = new Size(81, 17);
            this.ChkB_Attr.TabIndex = 12;
            this.ChkB_Attr.Text = "mit Attribute";
            this.ChkB_Attr.UseVisualStyleBackColor = true;
            // 
            // ChkB_CheckInput
            // 
            this.ChkB_CheckInput.AutoSize = true;
            this.ChkB_CheckInput.Location = new Point(161, 23);
            this.ChkB_CheckInput.Name = "ChkB_CheckInput";
            this.ChkB_CheckInput.Size = new Size(129, 17);
            this.ChkB_CheckInput.TabIndex = 13;
            this.ChkB_CheckInput.Text = "mit Konsistenzprüfung";
            this.ChkB_CheckInput.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(158, 70);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Fangradius: ";
            // 
            // Edt_Radius
            // 
            this.Edt_Radius.Location = new Point(229, 67);
            this.Edt_Radius.Name = "Edt_Radius";
            this.Edt_Radius.Size = new Size(70, 20);
            this.Edt_Radius.TabIndex = 15;
            // 
            // Frm_melbeVik_Triangulation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(321, 141);
            this.ControlBox = false;
            this.Controls.Add(this.Edt_Radius);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ChkB_CheckInput);
            this.Controls.Add(this.ChkB_Attr);
            this.Controls.Add(this.ChkB_Rnd);
            this.Controls.Add(this.ChkB_Brk);
            this.Controls.Add(this.But_Help);
            this.Controls.Add(this.But_Cancel);
            this.Controls.Add(this.But_Ok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Frm_melbeVik_Triangulation";
            this.Text = "melbeVik - Vermaschung";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
