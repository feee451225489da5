namespace ZendeTra
{
    partial class AuswahlNachFarben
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuswahlNachFarben));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.IMG_List_50 = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Warten = new System.Windows.Forms.Panel();
            this.LBL_TXT_2 = new System.Windows.Forms.Label();
            this.LBL_TXT_1 = new System.Windows.Forms.Label();
            this.PNL_Werte = new System.Windows.Forms.FlowLayoutPanel();
            this.IMG_List_32 = new System.Windows.Forms.ImageList(this.components);
            this.BTN_Automatik = new TelsaNex.CustomButton();
            this.BTN_Abbruch = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            this.PNL_Warten.SuspendLayout();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(394, 50);
            this.LBL_Kopf.TabIndex = 166;
            this.LBL_Kopf.Text = "Auswahl nach Farben";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZendeTra.Properties.Resources.Close_Box_Red_1_;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(332, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 167;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // IMG_List_50
            // 
            this.IMG_List_50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_50.ImageStream")));
            this.IMG_List_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_50.Images.SetKeyName(0, "Farben Copy.png");
            // 
            // PNL_Warten
            // 
            this.PNL_Warten.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Warten.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(194)))));
            this.PNL_Warten.Controls.Add(this.LBL_TXT_2);
            this.PNL_Warten.Controls.Add(this.LBL_TXT_1);
            this.PNL_Warten.Location = new System.Drawing.Point(50, 64);
            this.PNL_Warten.Name = "PNL_Warten";
            this.PNL_Warten.Size = new System.Drawing.Size(290, 186);
            this.PNL_Warten.TabIndex = 170;
            this.PNL_Warten.Visible = false;
            // 
            // LBL_TXT_2
            // 
            this.LBL_TXT_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_TXT_2.AutoSize = true;
            this.LBL_TXT_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_2.Location = new System.Drawing.Point(63, 108);
            this.LBL_TXT_2.Name = "LBL_TXT_2";
            this.LBL_TXT_2.Size = new System.Drawing.Size(170, 24);
            this.LBL_TXT_2.TabIndex = 1;
            this.LBL_TXT_2.Text = "Plan wird analysiert";
            // 
            // LBL_TXT_1
            // 
            this.LBL_TXT_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_TXT_1.AutoSize = true;
            this.LBL_TXT_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_1.Location = new System.Drawing.Point(85, 39);
            this.LBL_TXT_1.Name = "LBL_TXT_1";
            this.LBL_TXT_1.Size = new System.Drawing.Size(126, 24);
            this.LBL_TXT_1.TabIndex = 0;
            this.LBL_TXT_1.Text = "Bitte warten ...";
            // 
            // PNL_Werte
            // 
            this.PNL_Werte.AutoScroll = true;
            this.PNL_Werte.Location = new System.Drawing.Point(12, 54);
            this.PNL_Werte.Name = "PNL_Werte";
            this.PNL_Werte.Size = new System.Drawing.Size(370, 330);
            this.PNL_Werte.TabIndex = 173;
            // 
            // IMG_List_32
            // 
            this.IMG_List_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_32.ImageStream")));
            this.IMG_List_32.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_32.Images.SetKeyName(0, "eye_cross3.png");
            this.IMG_List_32.Images.SetKeyName(1, "eye.png");
            this.IMG_List_32.Images.SetKeyName(2, "rueckpfeil.png");
            // 
            // BTN_Automatik
            // 
            this.BTN_Automatik.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Automatik.ActiveBackgroundImage = null;
            this.BTN_Automatik.ActiveImageIndex = -1;
            this.BTN_Automatik.ActiveText = "";
            this.BTN_Automatik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Automatik.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Automatik.BorderColor = System.Drawing.Color.Black;
            this.BTN_Automatik.CornerRadius = 15;
            this.BTN_Automatik.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Automatik.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Automatik.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Automatik.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Automatik.ImageIndex = 0;
            this.BTN_Automatik.ImageList = this.IMG_List_50;
            this.BTN_Automatik.Location = new System.Drawing.Point(157, 389);
            this.BTN_Automatik.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Automatik.Name = "BTN_Automatik";
            this.BTN_Automatik.RoundCorners = TelsaNex.Corners.BottomLeft | TelsaNex.Corners.TopLeft | TelsaNex.Corners.BottomRight | TelsaNex.Corners.TopRight;
            this.BTN_Automatik.Size = new System.Drawing.Size(50, 50);
            this.BTN_Automatik.TabIndex = 172;
            this.BTN_Automatik.Tag = "0";
            this.BTN_Automatik.Translate = false;
            this.BTN_Automatik.UseVisualStyleBackColor = false;
            this.BTN_Automatik.Click += new System.EventHandler(this.BTN_Automatik_Click);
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
            this.BTN_Abbruch.CornerRadius = 15;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Abbruch.ImageIndex = 2;
            this.BTN_Abbruch.ImageList = this.IMG_List_32;
            this.BTN_Abbruch.Location = new System.Drawing.Point(12, 389);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = TelsaNex.Corners.BottomLeft | TelsaNex.Corners.TopLeft | TelsaNex.Corners.BottomRight | TelsaNex.Corners.TopRight;
            this.BTN_Abbruch.Size = new System.Drawing.Size(50, 50);
            this.BTN_Abbruch.TabIndex = 169;
            this.BTN_Abbruch.Tag = "0";
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 15;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(332, 389);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.BottomLeft | TelsaNex.Corners.TopLeft | TelsaNex.Corners.BottomRight | TelsaNex.Corners.TopRight;
            this.BTN_OK.Size = new System.Drawing.Size(50, 50);
            this.BTN_OK.TabIndex = 168;
            this.BTN_OK.Tag = "0";
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // AuswahlNachFarben
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 451);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Warten);
            this.Controls.Add(this.PNL_Werte);
            this.Controls.Add(this.BTN_Automatik);
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "AuswahlNachFarben";
            this.Load += new System.EventHandler(this.AuswahlNachFarben_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.PNL_Warten.ResumeLayout(false);
            this.PNL_Warten.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.ImageList IMG_List_50;
        private System.Windows.Forms.Panel PNL_Warten;
        private System.Windows.Forms.Label LBL_TXT_2;
        private System.Windows.Forms.Label LBL_TXT_1;
        private System.Windows.Forms.FlowLayoutPanel PNL_Werte;
        private System.Windows.Forms.ImageList IMG_List_32;
        private TelsaNex.CustomButton BTN_Abbruch;
        private TelsaNex.CustomButton BTN_OK;
        private System.Windows.Forms.Label LBL_Kopf;
        private TelsaNex.CustomButton BTN_Automatik;
    }
}
