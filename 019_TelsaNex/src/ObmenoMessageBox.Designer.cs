namespace OBMENOMessageBoxen
{
    partial class ObmenoMessageBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LBL_Titel = new System.Windows.Forms.Label();
            this.LBL_Text = new System.Windows.Forms.Label();
            this.PNL_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // LBL_Titel
            // 
            this.LBL_Titel.BackColor = System.Drawing.Color.Black;
            this.LBL_Titel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Titel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Titel.ForeColor = System.Drawing.Color.White;
            this.LBL_Titel.Name = "LBL_Titel";
            this.LBL_Titel.Size = new System.Drawing.Size(720, 60);
            this.LBL_Titel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Text
            // 
            this.LBL_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBL_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Text.Name = "LBL_Text";
            this.LBL_Text.Padding = new System.Windows.Forms.Padding(20);
            this.LBL_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PNL_Buttons
            // 
            this.PNL_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_Buttons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.PNL_Buttons.Name = "PNL_Buttons";
            this.PNL_Buttons.Size = new System.Drawing.Size(720, 115);
            // 
            // ObmenoMessageBox
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(720, 560);
            this.ControlBox = false;
            this.Controls.Add(this.LBL_Text);
            this.Controls.Add(this.PNL_Buttons);
            this.Controls.Add(this.LBL_Titel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ObmenoMessageBox";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LBL_Titel;
        private System.Windows.Forms.Label LBL_Text;
        private System.Windows.Forms.FlowLayoutPanel PNL_Buttons;
    }
}
