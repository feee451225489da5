namespace ZendeTra
{
    partial class DateiInfo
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateiInfo));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.IMG_List_32 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_Datei = new System.Windows.Forms.Label();
            this.LBL_Verzeichnis = new System.Windows.Forms.Label();
            this.LBL_Massstab = new System.Windows.Forms.Label();
            this.CBO_Massstab = new System.Windows.Forms.ComboBox();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.LBL_Version = new System.Windows.Forms.Label();
            this.LBL_Datei_Wert = new System.Windows.Forms.Label();
            this.LBL_Version_Wert = new System.Windows.Forms.Label();
            this.TXT_Verzeichniss_Wert = new System.Windows.Forms.TextBox();
            this.BTN_Abbruch = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.LBL_LinienStaerke = new System.Windows.Forms.Label();
            this.CHK_LinienStearke = new System.Windows.Forms.CheckBox();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(619, 50);
            this.LBL_Kopf.TabIndex = 11;
            this.LBL_Kopf.Text = "Datei Info";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // IMG_List_32
            // 
            this.IMG_List_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_32.ImageStream")));
            this.IMG_List_32.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_32.Images.SetKeyName(0, "rueckpfeil.png");
            // 
            // LBL_Datei
            // 
            this.LBL_Datei.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Datei.Location = new System.Drawing.Point(26, 57);
            this.LBL_Datei.Name = "LBL_Datei";
            this.LBL_Datei.Size = new System.Drawing.Size(104, 16);
            this.LBL_Datei.TabIndex = 166;
            this.LBL_Datei.Text = "Datei";
            // 
            // LBL_Verzeichnis
            // 
            this.LBL_Verzeichnis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Verzeichnis.Location = new System.Drawing.Point(23, 92);
            this.LBL_Verzeichnis.Name = "LBL_Verzeichnis";
            this.LBL_Verzeichnis.Size = new System.Drawing.Size(107, 16);
            this.LBL_Verzeichnis.TabIndex = 168;
            this.LBL_Verzeichnis.Text = "Verzeichnis";
            // 
            // LBL_Massstab
            // 
            this.LBL_Massstab.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Massstab.Location = new System.Drawing.Point(16, 162);
            this.LBL_Massstab.Name = "LBL_Massstab";
            this.LBL_Massstab.Size = new System.Drawing.Size(114, 20);
            this.LBL_Massstab.TabIndex = 170;
            this.LBL_Massstab.Text = "Maßstab";
            // 
            // CBO_Massstab
            // 
            this.CBO_Massstab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBO_Massstab.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBO_Massstab.FormattingEnabled = true;
            this.CBO_Massstab.Location = new System.Drawing.Point(136, 159);
            this.CBO_Massstab.Name = "CBO_Massstab";
            this.CBO_Massstab.Size = new System.Drawing.Size(233, 28);
            this.CBO_Massstab.TabIndex = 171;
            this.CBO_Massstab.SelectedIndexChanged += new System.EventHandler(this.CBO_Massstab_SelectedIndexChanged);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZendeTra.Properties.Resources.Close_Box_Red_1_;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(557, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 12;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // LBL_Version
            // 
            this.LBL_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Version.Location = new System.Drawing.Point(20, 128);
            this.LBL_Version.Name = "LBL_Version";
            this.LBL_Version.Size = new System.Drawing.Size(110, 16);
            this.LBL_Version.TabIndex = 172;
            this.LBL_Version.Text = "Version";
            // 
            // LBL_Datei_Wert
            // 
            this.LBL_Datei_Wert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Datei_Wert.Location = new System.Drawing.Point(133, 54);
            this.LBL_Datei_Wert.Name = "LBL_Datei_Wert";
            this.LBL_Datei_Wert.Size = new System.Drawing.Size(474, 23);
            this.LBL_Datei_Wert.TabIndex = 174;
            this.LBL_Datei_Wert.Text = "Datei";
            this.LBL_Datei_Wert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Version_Wert
            // 
            this.LBL_Version_Wert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Version_Wert.Location = new System.Drawing.Point(133, 125);
            this.LBL_Version_Wert.Name = "LBL_Version_Wert";
            this.LBL_Version_Wert.Size = new System.Drawing.Size(236, 23);
            this.LBL_Version_Wert.TabIndex = 176;
            this.LBL_Version_Wert.Text = "Version";
            this.LBL_Version_Wert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TXT_Verzeichniss_Wert
            // 
            this.TXT_Verzeichniss_Wert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT_Verzeichniss_Wert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Verzeichniss_Wert.Location = new System.Drawing.Point(136, 80);
            this.TXT_Verzeichniss_Wert.Multiline = true;
            this.TXT_Verzeichniss_Wert.Name = "TXT_Verzeichniss_Wert";
            this.TXT_Verzeichniss_Wert.ReadOnly = true;
            this.TXT_Verzeichniss_Wert.Size = new System.Drawing.Size(471, 42);
            this.TXT_Verzeichniss_Wert.TabIndex = 177;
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
            this.BTN_Abbruch.DisableImage = true;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Abbruch.ImageIndex = 0;
            this.BTN_Abbruch.ImageList = this.IMG_List_32;
            this.BTN_Abbruch.Location = new System.Drawing.Point(12, 252);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Abbruch.Size = new System.Drawing.Size(67, 67);
            this.BTN_Abbruch.TabIndex = 165;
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
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(540, 252);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_OK.Size = new System.Drawing.Size(67, 67);
            this.BTN_OK.TabIndex = 164;
            this.BTN_OK.Tag = "0";
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // LBL_LinienStaerke
            // 
            this.LBL_LinienStaerke.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_LinienStaerke.Location = new System.Drawing.Point(12, 211);
            this.LBL_LinienStaerke.Name = "LBL_LinienStaerke";
            this.LBL_LinienStaerke.Size = new System.Drawing.Size(118, 20);
            this.LBL_LinienStaerke.TabIndex = 178;
            this.LBL_LinienStaerke.Text = "Linienstärke";
            // 
            // CHK_LinienStearke
            // 
            this.CHK_LinienStearke.AutoSize = true;
            this.CHK_LinienStearke.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CHK_LinienStearke.Location = new System.Drawing.Point(136, 213);
            this.CHK_LinienStearke.Name = "CHK_LinienStearke";
            this.CHK_LinienStearke.Size = new System.Drawing.Size(82, 20);
            this.CHK_LinienStearke.TabIndex = 179;
            this.CHK_LinienStearke.Text = "sichtbar";
            this.CHK_LinienStearke.UseVisualStyleBackColor = true;
            this.CHK_LinienStearke.CheckedChanged += new System.EventHandler(this.CHK_LinienStearke_CheckedChanged);
            // 
            // DateiInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 331);
            this.ControlBox = false;
            this.Controls.Add(this.CHK_LinienStearke);
            this.Controls.Add(this.LBL_LinienStaerke);
            this.Controls.Add(this.TXT_Verzeichniss_Wert);
            this.Controls.Add(this.LBL_Version_Wert);
            this.Controls.Add(this.LBL_Datei_Wert);
            this.Controls.Add(this.LBL_Version);
            this.Controls.Add(this.CBO_Massstab);
            this.Controls.Add(this.LBL_Massstab);
            this.Controls.Add(this.LBL_Verzeichnis);
            this.Controls.Add(this.LBL_Datei);
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DateiInfo";
            this.Load += new System.EventHandler(this.DateiInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.ImageList IMG_List_32;
        private System.Windows.Forms.Label LBL_Datei;
        private System.Windows.Forms.Label LBL_Verzeichnis;
        private System.Windows.Forms.Label LBL_Massstab;
        private System.Windows.Forms.ComboBox CBO_Massstab;
        private System.Windows.Forms.Label LBL_Version;
        private System.Windows.Forms.Label LBL_Datei_Wert;
        private System.Windows.Forms.Label LBL_Version_Wert;
        private System.Windows.Forms.TextBox TXT_Verzeichniss_Wert;
        private System.Windows.Forms.Label LBL_Kopf;
        private TelsaNex.CustomButton BTN_Abbruch;
        private TelsaNex.CustomButton BTN_OK;
        private System.Windows.Forms.Label LBL_LinienStaerke;
        private System.Windows.Forms.CheckBox CHK_LinienStearke;
    }
}
