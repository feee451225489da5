namespace ZendeTra
{
    partial class FRM_PunktfangHilfe
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_PunktfangHilfe));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.LBL_Oben = new System.Windows.Forms.Label();
            this.LBL_Hilfe = new System.Windows.Forms.Label();
            this.IMG_List_50 = new System.Windows.Forms.ImageList(this.components);
            this.BTN_Abbruch = new TelsaNex.CustomButton();
            this.PIC_Hilfe = new System.Windows.Forms.PictureBox();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Hilfe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(522, 50);
            this.LBL_Kopf.TabIndex = 168;
            this.LBL_Kopf.Text = "Punktfang Hilfe";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // LBL_Oben
            // 
            this.LBL_Oben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Oben.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Oben.Location = new System.Drawing.Point(8, 53);
            this.LBL_Oben.Name = "LBL_Oben";
            this.LBL_Oben.Size = new System.Drawing.Size(502, 23);
            this.LBL_Oben.TabIndex = 170;
            this.LBL_Oben.Text = "Klicken Sie auf eine Option für eine Erklärung.";
            // 
            // LBL_Hilfe
            // 
            this.LBL_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Hilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Hilfe.Location = new System.Drawing.Point(324, 79);
            this.LBL_Hilfe.Name = "LBL_Hilfe";
            this.LBL_Hilfe.Size = new System.Drawing.Size(170, 150);
            this.LBL_Hilfe.TabIndex = 172;
            this.LBL_Hilfe.Text = "...";
            // 
            // IMG_List_50
            // 
            this.IMG_List_50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_50.ImageStream")));
            this.IMG_List_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_50.Images.SetKeyName(0, "rueckpfeil.png");
            // 
            // BTN_Abbruch
            // 
            this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.ActiveBackgroundImage = null;
            this.BTN_Abbruch.ActiveImageIndex = -1;
            this.BTN_Abbruch.ActiveText = "";
            this.BTN_Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbruch.CornerRadius = 20;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.DisableImage = true;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Abbruch.ImageIndex = 0;
            this.BTN_Abbruch.ImageList = this.IMG_List_50;
            this.BTN_Abbruch.Location = new System.Drawing.Point(12, 240);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Abbruch.Size = new System.Drawing.Size(67, 67);
            this.BTN_Abbruch.TabIndex = 173;
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // PIC_Hilfe
            // 
            this.PIC_Hilfe.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_Hilfe.Location = new System.Drawing.Point(12, 79);
            this.PIC_Hilfe.Name = "PIC_Hilfe";
            this.PIC_Hilfe.Size = new System.Drawing.Size(300, 150);
            this.PIC_Hilfe.TabIndex = 171;
            this.PIC_Hilfe.TabStop = false;
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZendeTra.Properties.Resources.Close_Box_Red_1_;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(460, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 169;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // FRM_PunktfangHilfe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 319);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.LBL_Hilfe);
            this.Controls.Add(this.PIC_Hilfe);
            this.Controls.Add(this.LBL_Oben);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_PunktfangHilfe";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Hilfe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.Label LBL_Oben;
        private System.Windows.Forms.PictureBox PIC_Hilfe;
        private System.Windows.Forms.Label LBL_Hilfe;
        private TelsaNex.CustomButton BTN_Abbruch;
        private System.Windows.Forms.ImageList IMG_List_50;

    }
}
