/*
 * Borderless form without taskbar entry that wraps a single text box and closes with a dialog
 * result: Enter gives OK, Esc gives Cancel, and PerformReturn lets other code confirm as if Enter
 * had been pressed. The form is sized two pixels larger than the text box, which sits at (1,1),
 * leaving a one-pixel margin on each side.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace aldenor.VDRAW
{
    /// <summary>
    /// Erzeugt ein Label für die MouseTxtBox
    /// </summary>
    public class FRM_MouseLabel : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.TextBox m_TxtBX;

        public FRM_MouseLabel()
        {
            InitializeComponent();
            
            // With FormBorderStyle None the outer size equals the client area, so the 140x20 text
            // box gives a 142x22 form.
            Size = new Size(m_TxtBX.Width + 2, m_TxtBX.Height + 2);
            m_TxtBX.Location = new Point(1, 1);
            DialogResult = DialogResult.None;
        }

        /// <summary>	Bugfix TextBox wird nicht gezeigt	</summary>
        private void FRM_MouseLabel_Shown(object sender, EventArgs e)
        {
            // Repeats the constructor's sizing once the form is visible, using the text box size
            // at that moment.
            Size = new Size(m_TxtBX.Width + 2, m_TxtBX.Height + 2);
        }

        private void m_TxtBX_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the KeyChar that Enter produces in a KeyPress event.
            if (e.KeyChar == '\r')
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }

            if (e.KeyChar == (char) 27)       // Esc
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }

        internal void PerformReturn()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            this.m_TxtBX = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_TxtBX
            // 
            this.m_TxtBX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_TxtBX.Location = new System.Drawing.Point(1, 1);
            this.m_TxtBX.Name = "m_TxtBX";
            this.m_TxtBX.Size = new System.Drawing.Size(140, 20);
            this.m_TxtBX.TabIndex = 0;
            this.m_TxtBX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_TxtBX_KeyPress);
            // 
            // FRM_MouseLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(142, 23);
            this.ControlBox = false;
            this.Controls.Add(this.m_TxtBX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_MouseLabel";
            this.ShowInTaskbar = false;
            this.Text = "FRM_MouseLabel";
            this.Shown += new System.EventHandler(this.FRM_MouseLabel_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
