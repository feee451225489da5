namespace ZendeTra
{
    partial class TextStyle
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
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextStyle));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.LST_Style = new System.Windows.Forms.ListBox();
            this.LST_Font = new System.Windows.Forms.ListBox();
            this.GRP_Style = new System.Windows.Forms.GroupBox();
            this.GRP_Font = new System.Windows.Forms.GroupBox();
            this.PNL_Oben = new System.Windows.Forms.Panel();
            this.PNL_Unten = new System.Windows.Forms.Panel();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.BTN_Cancel = new TelsaNex.CustomButton();
            this.PNL_Mitte = new System.Windows.Forms.Panel();
            this.BTN_Stil_anlegen = new TelsaNex.CustomButton();
            this.TXT_Unbekannt = new System.Windows.Forms.TextBox();
            this.GRP_Vorschau = new System.Windows.Forms.GroupBox();
            this.vdBaseControl1 = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.GRP_FontStyle = new System.Windows.Forms.GroupBox();
            this.CHK_Ueberstrich = new System.Windows.Forms.CheckBox();
            this.CHK_Durchgestrichen = new System.Windows.Forms.CheckBox();
            this.CHK_Unterstrichen = new System.Windows.Forms.CheckBox();
            this.CHK_Kursiv = new System.Windows.Forms.CheckBox();
            this.CHK_Fett = new System.Windows.Forms.CheckBox();
            this.GRP_Groesse = new System.Windows.Forms.GroupBox();
            this.LBL_HoeheHinweis = new System.Windows.Forms.Label();
            this.BTN_Groesse_Down = new TelsaNex.CustomButton();
            this.BTN_Groesse_Up = new TelsaNex.CustomButton();
            this.TXT_Groesse = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            this.GRP_Style.SuspendLayout();
            this.GRP_Font.SuspendLayout();
            this.PNL_Oben.SuspendLayout();
            this.PNL_Unten.SuspendLayout();
            this.PNL_Mitte.SuspendLayout();
            this.GRP_Vorschau.SuspendLayout();
            this.GRP_FontStyle.SuspendLayout();
            this.GRP_Groesse.SuspendLayout();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(864, 50);
            this.LBL_Kopf.TabIndex = 168;
            this.LBL_Kopf.Text = "Text Stil";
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
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(802, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 169;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // LST_Style
            // 
            this.LST_Style.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LST_Style.FormattingEnabled = true;
            this.LST_Style.ItemHeight = 24;
            this.LST_Style.Location = new System.Drawing.Point(3, 25);
            this.LST_Style.Name = "LST_Style";
            this.LST_Style.Size = new System.Drawing.Size(385, 308);
            this.LST_Style.TabIndex = 170;
            this.LST_Style.SelectedIndexChanged += new System.EventHandler(this.LST_Style_SelectedIndexChanged);
            // 
            // LST_Font
            // 
            this.LST_Font.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LST_Font.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LST_Font.FormattingEnabled = true;
            this.LST_Font.ItemHeight = 24;
            this.LST_Font.Location = new System.Drawing.Point(3, 25);
            this.LST_Font.Name = "LST_Font";
            this.LST_Font.Size = new System.Drawing.Size(437, 258);
            this.LST_Font.TabIndex = 171;
            this.LST_Font.SelectedIndexChanged += new System.EventHandler(this.LST_Font_SelectedIndexChanged);
            this.LST_Font.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LST_Font_DrawItem);
            // 
            // GRP_Style
            // 
            this.GRP_Style.Controls.Add(this.LST_Style);
            this.GRP_Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Style.Location = new System.Drawing.Point(12, 6);
            this.GRP_Style.Name = "GRP_Style";
            this.GRP_Style.Size = new System.Drawing.Size(391, 336);
            this.GRP_Style.TabIndex = 172;
            this.GRP_Style.TabStop = false;
            this.GRP_Style.Text = "Stil";
            // 
            // GRP_Font
            // 
            this.GRP_Font.Controls.Add(this.LST_Font);
            this.GRP_Font.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Font.Location = new System.Drawing.Point(409, 56);
            this.GRP_Font.Name = "GRP_Font";
            this.GRP_Font.Size = new System.Drawing.Size(443, 286);
            this.GRP_Font.TabIndex = 173;
            this.GRP_Font.TabStop = false;
            this.GRP_Font.Text = "Font";
            // 
            // PNL_Oben
            // 
            this.PNL_Oben.Controls.Add(this.PIC_OBMENO_Logo);
            this.PNL_Oben.Controls.Add(this.LBL_Kopf);
            this.PNL_Oben.Dock = System.Windows.Forms.DockStyle.Top;
            this.PNL_Oben.Location = new System.Drawing.Point(0, 0);
            this.PNL_Oben.Name = "PNL_Oben";
            this.PNL_Oben.Size = new System.Drawing.Size(864, 50);
            this.PNL_Oben.TabIndex = 174;
            // 
            // PNL_Unten
            // 
            this.PNL_Unten.Controls.Add(this.BTN_OK);
            this.PNL_Unten.Controls.Add(this.BTN_Cancel);
            this.PNL_Unten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_Unten.Location = new System.Drawing.Point(0, 701);
            this.PNL_Unten.Name = "PNL_Unten";
            this.PNL_Unten.Size = new System.Drawing.Size(864, 80);
            this.PNL_Unten.TabIndex = 175;
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Location = new System.Drawing.Point(792, 10);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_OK.Size = new System.Drawing.Size(60, 60);
            this.BTN_OK.TabIndex = 1;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Cancel.ActiveBackgroundImage = null;
            this.BTN_Cancel.ActiveImageIndex = -1;
            this.BTN_Cancel.ActiveText = "";
            this.BTN_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Cancel.BackgroundImage")));
            this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Cancel.CornerRadius = 20;
            this.BTN_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Cancel.DisableImage = true;
            this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 10);
            this.BTN_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Cancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_Cancel.TabIndex = 0;
            this.BTN_Cancel.Translate = false;
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // PNL_Mitte
            // 
            this.PNL_Mitte.Controls.Add(this.TXT_Unbekannt);
            this.PNL_Mitte.Controls.Add(this.GRP_Vorschau);
            this.PNL_Mitte.Controls.Add(this.GRP_FontStyle);
            this.PNL_Mitte.Controls.Add(this.GRP_Font);
            this.PNL_Mitte.Controls.Add(this.GRP_Style);
            this.PNL_Mitte.Controls.Add(this.GRP_Groesse);
            this.PNL_Mitte.Controls.Add(this.BTN_Stil_anlegen);
            this.PNL_Mitte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_Mitte.Location = new System.Drawing.Point(0, 50);
            this.PNL_Mitte.Name = "PNL_Mitte";
            this.PNL_Mitte.Size = new System.Drawing.Size(864, 651);
            this.PNL_Mitte.TabIndex = 176;
            // 
            // BTN_Stil_anlegen
            // 
            this.BTN_Stil_anlegen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Stil_anlegen.ActiveBackgroundImage = null;
            this.BTN_Stil_anlegen.ActiveImageIndex = -1;
            this.BTN_Stil_anlegen.ActiveText = "";
            this.BTN_Stil_anlegen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Stil_anlegen.CornerRadius = 20;
            this.BTN_Stil_anlegen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Stil_anlegen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Stil_anlegen.DisableImage = true;
            this.BTN_Stil_anlegen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Stil_anlegen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Stil_anlegen.Location = new System.Drawing.Point(86, 348);
            this.BTN_Stil_anlegen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Stil_anlegen.Name = "BTN_Stil_anlegen";
            this.BTN_Stil_anlegen.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Stil_anlegen.Size = new System.Drawing.Size(231, 60);
            this.BTN_Stil_anlegen.TabIndex = 4;
            this.BTN_Stil_anlegen.Text = "Stil anlegen";
            this.BTN_Stil_anlegen.Translate = false;
            this.BTN_Stil_anlegen.UseVisualStyleBackColor = true;
            this.BTN_Stil_anlegen.Visible = false;
            // 
            // TXT_Unbekannt
            // 
            this.TXT_Unbekannt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Unbekannt.Location = new System.Drawing.Point(434, 13);
            this.TXT_Unbekannt.Name = "TXT_Unbekannt";
            this.TXT_Unbekannt.Size = new System.Drawing.Size(296, 29);
            this.TXT_Unbekannt.TabIndex = 177;
            // 
            // GRP_Vorschau
            // 
            this.GRP_Vorschau.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.GRP_Vorschau.Controls.Add(this.vdBaseControl1);
            this.GRP_Vorschau.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Vorschau.Location = new System.Drawing.Point(12, 523);
            this.GRP_Vorschau.Name = "GRP_Vorschau";
            this.GRP_Vorschau.Size = new System.Drawing.Size(840, 112);
            this.GRP_Vorschau.TabIndex = 176;
            this.GRP_Vorschau.TabStop = false;
            this.GRP_Vorschau.Text = "Vorschau";
            // 
            // vdBaseControl1
            // 
            this.vdBaseControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Pane;
            this.vdBaseControl1.AllowDrop = true;
            this.vdBaseControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdBaseControl1.DisableVdrawDxf = false;
            this.vdBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdBaseControl1.EnableAutoGripOn = true;
            this.vdBaseControl1.Enabled = false;
            this.vdBaseControl1.Location = new System.Drawing.Point(3, 25);
            this.vdBaseControl1.Name = "vdBaseControl1";
            this.vdBaseControl1.Size = new System.Drawing.Size(834, 84);
            this.vdBaseControl1.TabIndex = 4;
            // 
            // GRP_FontStyle
            // 
            this.GRP_FontStyle.Controls.Add(this.CHK_Ueberstrich);
            this.GRP_FontStyle.Controls.Add(this.CHK_Durchgestrichen);
            this.GRP_FontStyle.Controls.Add(this.CHK_Unterstrichen);
            this.GRP_FontStyle.Controls.Add(this.CHK_Kursiv);
            this.GRP_FontStyle.Controls.Add(this.CHK_Fett);
            this.GRP_FontStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_FontStyle.Location = new System.Drawing.Point(409, 348);
            this.GRP_FontStyle.Name = "GRP_FontStyle";
            this.GRP_FontStyle.Size = new System.Drawing.Size(443, 163);
            this.GRP_FontStyle.TabIndex = 174;
            this.GRP_FontStyle.TabStop = false;
            this.GRP_FontStyle.Text = "Font Stil";
            // 
            // CHK_Ueberstrich
            // 
            this.CHK_Ueberstrich.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CHK_Ueberstrich.AutoSize = true;
            this.CHK_Ueberstrich.Location = new System.Drawing.Point(61, 130);
            this.CHK_Ueberstrich.Name = "CHK_Ueberstrich";
            this.CHK_Ueberstrich.Size = new System.Drawing.Size(114, 28);
            this.CHK_Ueberstrich.TabIndex = 4;
            this.CHK_Ueberstrich.Text = "Überstrich";
            this.CHK_Ueberstrich.UseVisualStyleBackColor = true;
            this.CHK_Ueberstrich.CheckedChanged += new System.EventHandler(this.CHK_FontStile_CheckedChanged);
            // 
            // CHK_Durchgestrichen
            // 
            this.CHK_Durchgestrichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CHK_Durchgestrichen.AutoSize = true;
            this.CHK_Durchgestrichen.Location = new System.Drawing.Point(263, 80);
            this.CHK_Durchgestrichen.Name = "CHK_Durchgestrichen";
            this.CHK_Durchgestrichen.Size = new System.Drawing.Size(168, 28);
            this.CHK_Durchgestrichen.TabIndex = 3;
            this.CHK_Durchgestrichen.Text = "Durchgestrichen";
            this.CHK_Durchgestrichen.UseVisualStyleBackColor = true;
            this.CHK_Durchgestrichen.CheckedChanged += new System.EventHandler(this.CHK_FontStile_CheckedChanged);
            // 
            // CHK_Unterstrichen
            // 
            this.CHK_Unterstrichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CHK_Unterstrichen.AutoSize = true;
            this.CHK_Unterstrichen.Location = new System.Drawing.Point(61, 80);
            this.CHK_Unterstrichen.Name = "CHK_Unterstrichen";
            this.CHK_Unterstrichen.Size = new System.Drawing.Size(140, 28);
            this.CHK_Unterstrichen.TabIndex = 2;
            this.CHK_Unterstrichen.Text = "Unterstrichen";
            this.CHK_Unterstrichen.UseVisualStyleBackColor = true;
            this.CHK_Unterstrichen.CheckedChanged += new System.EventHandler(this.CHK_FontStile_CheckedChanged);
            // 
            // CHK_Kursiv
            // 
            this.CHK_Kursiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CHK_Kursiv.AutoSize = true;
            this.CHK_Kursiv.Location = new System.Drawing.Point(263, 30);
            this.CHK_Kursiv.Name = "CHK_Kursiv";
            this.CHK_Kursiv.Size = new System.Drawing.Size(80, 28);
            this.CHK_Kursiv.TabIndex = 1;
            this.CHK_Kursiv.Text = "Kursiv";
            this.CHK_Kursiv.UseVisualStyleBackColor = true;
            this.CHK_Kursiv.CheckedChanged += new System.EventHandler(this.CHK_FontStile_CheckedChanged);
            // 
            // CHK_Fett
            // 
            this.CHK_Fett.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CHK_Fett.AutoSize = true;
            this.CHK_Fett.Location = new System.Drawing.Point(61, 30);
            this.CHK_Fett.Name = "CHK_Fett";
            this.CHK_Fett.Size = new System.Drawing.Size(60, 28);
            this.CHK_Fett.TabIndex = 0;
            this.CHK_Fett.Text = "Fett";
            this.CHK_Fett.UseVisualStyleBackColor = true;
            this.CHK_Fett.CheckedChanged += new System.EventHandler(this.CHK_FontStile_CheckedChanged);
            // 
            // GRP_Groesse
            // 
            this.GRP_Groesse.Controls.Add(this.LBL_HoeheHinweis);
            this.GRP_Groesse.Controls.Add(this.BTN_Groesse_Down);
            this.GRP_Groesse.Controls.Add(this.BTN_Groesse_Up);
            this.GRP_Groesse.Controls.Add(this.TXT_Groesse);
            this.GRP_Groesse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Groesse.Location = new System.Drawing.Point(12, 348);
            this.GRP_Groesse.Name = "GRP_Groesse";
            this.GRP_Groesse.Size = new System.Drawing.Size(388, 163);
            this.GRP_Groesse.TabIndex = 175;
            this.GRP_Groesse.TabStop = false;
            this.GRP_Groesse.Text = "Grösse";
            // 
            // LBL_HoeheHinweis
            // 
            this.LBL_HoeheHinweis.Location = new System.Drawing.Point(50, 33);
            this.LBL_HoeheHinweis.Name = "LBL_HoeheHinweis";
            this.LBL_HoeheHinweis.Size = new System.Drawing.Size(272, 27);
            this.LBL_HoeheHinweis.TabIndex = 4;
            this.LBL_HoeheHinweis.Text = "gilt nur für neue Texte";
            // 
            // BTN_Groesse_Down
            // 
            this.BTN_Groesse_Down.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Groesse_Down.ActiveBackgroundImage = null;
            this.BTN_Groesse_Down.ActiveImageIndex = -1;
            this.BTN_Groesse_Down.ActiveText = "";
            this.BTN_Groesse_Down.BorderColor = System.Drawing.Color.Black;
            this.BTN_Groesse_Down.CornerRadius = 20;
            this.BTN_Groesse_Down.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Groesse_Down.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Groesse_Down.DisableImage = true;
            this.BTN_Groesse_Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Groesse_Down.Location = new System.Drawing.Point(50, 75);
            this.BTN_Groesse_Down.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Groesse_Down.Name = "BTN_Groesse_Down";
            this.BTN_Groesse_Down.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Groesse_Down.Size = new System.Drawing.Size(60, 60);
            this.BTN_Groesse_Down.TabIndex = 3;
            this.BTN_Groesse_Down.Text = "-";
            this.BTN_Groesse_Down.Translate = false;
            this.BTN_Groesse_Down.UseVisualStyleBackColor = true;
            this.BTN_Groesse_Down.Click += new System.EventHandler(this.BTN_Groesse_Down_Click);
            // 
            // BTN_Groesse_Up
            // 
            this.BTN_Groesse_Up.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Groesse_Up.ActiveBackgroundImage = null;
            this.BTN_Groesse_Up.ActiveImageIndex = -1;
            this.BTN_Groesse_Up.ActiveText = "";
            this.BTN_Groesse_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Groesse_Up.BorderColor = System.Drawing.Color.Black;
            this.BTN_Groesse_Up.CornerRadius = 20;
            this.BTN_Groesse_Up.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Groesse_Up.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Groesse_Up.DisableImage = true;
            this.BTN_Groesse_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Groesse_Up.Location = new System.Drawing.Point(262, 75);
            this.BTN_Groesse_Up.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Groesse_Up.Name = "BTN_Groesse_Up";
            this.BTN_Groesse_Up.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Groesse_Up.Size = new System.Drawing.Size(60, 60);
            this.BTN_Groesse_Up.TabIndex = 2;
            this.BTN_Groesse_Up.Text = "+";
            this.BTN_Groesse_Up.Translate = false;
            this.BTN_Groesse_Up.UseVisualStyleBackColor = true;
            this.BTN_Groesse_Up.Click += new System.EventHandler(this.BTN_Groesse_Up_Click);
            // 
            // TXT_Groesse
            // 
            this.TXT_Groesse.Location = new System.Drawing.Point(134, 90);
            this.TXT_Groesse.Name = "TXT_Groesse";
            this.TXT_Groesse.Size = new System.Drawing.Size(100, 29);
            this.TXT_Groesse.TabIndex = 0;
            this.TXT_Groesse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 781);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Mitte);
            this.Controls.Add(this.PNL_Unten);
            this.Controls.Add(this.PNL_Oben);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "TextStyle";
            this.Load += new System.EventHandler(this.TextStyle_Load);
            this.Shown += new System.EventHandler(this.TextStyle_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.GRP_Style.ResumeLayout(false);
            this.GRP_Font.ResumeLayout(false);
            this.PNL_Oben.ResumeLayout(false);
            this.PNL_Unten.ResumeLayout(false);
            this.PNL_Mitte.ResumeLayout(false);
            this.PNL_Mitte.PerformLayout();
            this.GRP_Vorschau.ResumeLayout(false);
            this.GRP_FontStyle.ResumeLayout(false);
            this.GRP_FontStyle.PerformLayout();
            this.GRP_Groesse.ResumeLayout(false);
            this.GRP_Groesse.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.ListBox LST_Style;
        private System.Windows.Forms.ListBox LST_Font;
        private System.Windows.Forms.GroupBox GRP_Style;
        private System.Windows.Forms.GroupBox GRP_Font;
        private System.Windows.Forms.Panel PNL_Oben;
        private System.Windows.Forms.Panel PNL_Unten;
        private TelsaNex.CustomButton BTN_OK;
        private TelsaNex.CustomButton BTN_Cancel;
        private System.Windows.Forms.Panel PNL_Mitte;
        private System.Windows.Forms.GroupBox GRP_Vorschau;
        private System.Windows.Forms.GroupBox GRP_Groesse;
        private System.Windows.Forms.GroupBox GRP_FontStyle;
        private System.Windows.Forms.CheckBox CHK_Ueberstrich;
        private System.Windows.Forms.CheckBox CHK_Durchgestrichen;
        private System.Windows.Forms.CheckBox CHK_Unterstrichen;
        private System.Windows.Forms.CheckBox CHK_Kursiv;
        private System.Windows.Forms.CheckBox CHK_Fett;
        private TelsaNex.CustomButton BTN_Groesse_Down;
        private TelsaNex.CustomButton BTN_Groesse_Up;
        private System.Windows.Forms.TextBox TXT_Groesse;
        private System.Windows.Forms.TextBox TXT_Unbekannt;
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl1;
        private TelsaNex.CustomButton BTN_Stil_anlegen;
        private System.Windows.Forms.Label LBL_HoeheHinweis;
    }
}
