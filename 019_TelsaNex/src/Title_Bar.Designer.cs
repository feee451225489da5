namespace TelsaNex
{
    partial class Title_Bar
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
            this.PNL_Oben = new System.Windows.Forms.Panel();
            this.PIC_Win = new System.Windows.Forms.PictureBox();
            this.PIC_State = new System.Windows.Forms.PictureBox();
            this.PIC_Min = new System.Windows.Forms.PictureBox();
            this.PIC_Close = new System.Windows.Forms.PictureBox();
            this.LBL_Hilfe = new System.Windows.Forms.Label();
            this.LBL_Info = new System.Windows.Forms.Label();
            this.PNL_Oben.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Win)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // PNL_Oben
            // 
            this.PNL_Oben.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.PNL_Oben.Controls.Add(this.LBL_Info);
            this.PNL_Oben.Controls.Add(this.LBL_Hilfe);
            this.PNL_Oben.Controls.Add(this.PIC_Win);
            this.PNL_Oben.Controls.Add(this.PIC_State);
            this.PNL_Oben.Controls.Add(this.PIC_Min);
            this.PNL_Oben.Controls.Add(this.PIC_Close);
            this.PNL_Oben.Dock = System.Windows.Forms.DockStyle.Top;
            this.PNL_Oben.Location = new System.Drawing.Point(0, 0);
            this.PNL_Oben.Name = "PNL_Oben";
            this.PNL_Oben.Size = new System.Drawing.Size(284, 31);
            this.PNL_Oben.TabIndex = 0;
            this.PNL_Oben.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            this.PNL_Oben.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            this.PNL_Oben.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Title_MouseUp);
            // 
            // PIC_Win
            // 
            this.PIC_Win.BackgroundImage = global::TelsaNex.Properties.Resources.win;
            this.PIC_Win.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_Win.Location = new System.Drawing.Point(5, 7);
            this.PIC_Win.Name = "PIC_Win";
            this.PIC_Win.Size = new System.Drawing.Size(14, 14);
            this.PIC_Win.TabIndex = 3;
            this.PIC_Win.TabStop = false;
            // 
            // PIC_State
            // 
            this.PIC_State.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_State.BackgroundImage = global::TelsaNex.Properties.Resources.MaxWindow;
            this.PIC_State.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_State.Location = new System.Drawing.Point(239, 7);
            this.PIC_State.Name = "PIC_State";
            this.PIC_State.Size = new System.Drawing.Size(14, 14);
            this.PIC_State.TabIndex = 2;
            this.PIC_State.TabStop = false;
            this.PIC_State.Click += new System.EventHandler(this.PIC_State_Click);
            // 
            // PIC_Min
            // 
            this.PIC_Min.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Min.BackgroundImage = global::TelsaNex.Properties.Resources.MinTask;
            this.PIC_Min.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_Min.Location = new System.Drawing.Point(219, 7);
            this.PIC_Min.Name = "PIC_Min";
            this.PIC_Min.Size = new System.Drawing.Size(14, 14);
            this.PIC_Min.TabIndex = 1;
            this.PIC_Min.TabStop = false;
            this.PIC_Min.Click += new System.EventHandler(this.PIC_Min_Click);
            // 
            // PIC_Close
            // 
            this.PIC_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Close.BackgroundImage = global::TelsaNex.Properties.Resources.Close;
            this.PIC_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_Close.Location = new System.Drawing.Point(259, 7);
            this.PIC_Close.Name = "PIC_Close";
            this.PIC_Close.Size = new System.Drawing.Size(14, 14);
            this.PIC_Close.TabIndex = 0;
            this.PIC_Close.TabStop = false;
            this.PIC_Close.Click += new System.EventHandler(this.PIC_Close_Click);
            // 
            // LBL_Hilfe
            // 
            this.LBL_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Hilfe.AutoSize = true;
            this.LBL_Hilfe.Location = new System.Drawing.Point(200, 7);
            this.LBL_Hilfe.Name = "LBL_Hilfe";
            this.LBL_Hilfe.Size = new System.Drawing.Size(13, 13);
            this.LBL_Hilfe.TabIndex = 4;
            this.LBL_Hilfe.Text = "?";
            // 
            // LBL_Info
            // 
            this.LBL_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Info.AutoSize = true;
            this.LBL_Info.Location = new System.Drawing.Point(181, 7);
            this.LBL_Info.Name = "LBL_Info";
            this.LBL_Info.Size = new System.Drawing.Size(9, 13);
            this.LBL_Info.TabIndex = 5;
            this.LBL_Info.Text = "i";
            // 
            // Title_Bar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.PNL_Oben);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Title_Bar";
            this.Text = "Title_Bar";
            this.PNL_Oben.ResumeLayout(false);
            this.PNL_Oben.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Win)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PNL_Oben;
        private System.Windows.Forms.PictureBox PIC_State;
        private System.Windows.Forms.PictureBox PIC_Min;
        private System.Windows.Forms.PictureBox PIC_Close;
        private System.Windows.Forms.PictureBox PIC_Win;
        private System.Windows.Forms.Label LBL_Info;
        private System.Windows.Forms.Label LBL_Hilfe;
    }
}
