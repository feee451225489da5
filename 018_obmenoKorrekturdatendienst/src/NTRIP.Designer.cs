using TelsaNex;

namespace obmeno.Korrekturdatendienst
{
	partial class NTRIP
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerTest;
		private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
		protected System.Windows.Forms.Label LBL_Kopf;
		private System.Windows.Forms.ImageList IMG_50;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox CBO_Namen;
		private System.Windows.Forms.Label LBL_Name;
		private CustomButton BTN_Ende;
		private System.Windows.Forms.CheckBox CHK_Aktiv;
		private CustomButton BTN_Mountpoint_Suchen;
		private CustomButton BTN_Abbruch;
		private System.Windows.Forms.Panel PNL_Daten;
		private System.Windows.Forms.CheckBox CHK_Flatrate;
		private System.Windows.Forms.TextBox TXT_Adresse;
		private System.Windows.Forms.TextBox TXT_Port;
		private System.Windows.Forms.TextBox TXT_Mountpoint;
		private System.Windows.Forms.TextBox TXT_User;
		private System.Windows.Forms.TextBox TXT_Passwort;
		private System.Windows.Forms.Label LBL_Mountpoint;
		private System.Windows.Forms.Label LBL_Port;
		private System.Windows.Forms.Label LBL_User;
		private System.Windows.Forms.Label LBL_Passwort;
		private System.Windows.Forms.Label LBL_Adresse;
		private CustomButton BTN_New;
		private CustomButton BTN_Delete;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NTRIP));
			this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
			this.timerTest = new System.Windows.Forms.Timer(this.components);
			this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
			this.LBL_Kopf = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.BTN_Delete = new CustomButton();
			this.BTN_New = new CustomButton();
			this.CBO_Namen = new System.Windows.Forms.ComboBox();
			this.LBL_Name = new System.Windows.Forms.Label();
			this.BTN_Ende = new CustomButton();
			this.CHK_Aktiv = new System.Windows.Forms.CheckBox();
			this.BTN_Abbruch = new CustomButton();
			this.PNL_Daten = new System.Windows.Forms.Panel();
			this.BTN_Mountpoint_Suchen = new CustomButton();
			this.CHK_Flatrate = new System.Windows.Forms.CheckBox();
			this.TXT_Adresse = new System.Windows.Forms.TextBox();
			this.TXT_Port = new System.Windows.Forms.TextBox();
			this.TXT_Mountpoint = new System.Windows.Forms.TextBox();
			this.TXT_User = new System.Windows.Forms.TextBox();
			this.TXT_Passwort = new System.Windows.Forms.TextBox();
			this.LBL_Mountpoint = new System.Windows.Forms.Label();
			this.LBL_Port = new System.Windows.Forms.Label();
			this.LBL_User = new System.Windows.Forms.Label();
			this.LBL_Passwort = new System.Windows.Forms.Label();
			this.LBL_Adresse = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
			this.panel2.SuspendLayout();
			this.PNL_Daten.SuspendLayout();
			this.SuspendLayout();
			// 
			// IMG_50
			// 
			this.IMG_50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_50.ImageStream")));
			this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
			this.IMG_50.Images.SetKeyName(0, "rückgängigpfeil.png");
			// 
			// PIC_OBMENO_Logo
			// 
			this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
			this.PIC_OBMENO_Logo.Image = ((System.Drawing.Image)(resources.GetObject("PIC_OBMENO_Logo.Image")));
			this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(952, 0);
			this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
			this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
			this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PIC_OBMENO_Logo.TabIndex = 95;
			this.PIC_OBMENO_Logo.TabStop = false;
			this.PIC_OBMENO_Logo.Tag = "nichtuebersetzen";
			this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
			// 
			// LBL_Kopf
			// 
			this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
			this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
			this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
			this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
			this.LBL_Kopf.Name = "LBL_Kopf";
			this.LBL_Kopf.Size = new System.Drawing.Size(1014, 50);
			this.LBL_Kopf.TabIndex = 94;
			this.LBL_Kopf.Text = "Korrekturdaten Parameter";
			this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
			this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
			this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.BTN_Delete);
			this.panel2.Controls.Add(this.BTN_New);
			this.panel2.Controls.Add(this.CBO_Namen);
			this.panel2.Controls.Add(this.LBL_Name);
			this.panel2.Controls.Add(this.BTN_Ende);
			this.panel2.Controls.Add(this.CHK_Aktiv);
			this.panel2.Controls.Add(this.BTN_Abbruch);
			this.panel2.Controls.Add(this.PNL_Daten);
			this.panel2.Location = new System.Drawing.Point(0, 52);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1012, 420);
			this.panel2.TabIndex = 93;
			// 
			// BTN_Delete
			// 
			this.BTN_Delete.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
			this.BTN_Delete.ActiveBackgroundImage = null;
			this.BTN_Delete.ActiveImageIndex = -1;
			this.BTN_Delete.ActiveText = "";
			this.BTN_Delete.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Delete.BorderColor = System.Drawing.Color.Black;
			this.BTN_Delete.CornerRadius = 20;
			this.BTN_Delete.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Delete.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Delete.Enabled = false;
			this.BTN_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Delete.Location = new System.Drawing.Point(785, 9);
			this.BTN_Delete.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Delete.Name = "BTN_Delete";
			this.BTN_Delete.RoundCorners = Corners.All;
			this.BTN_Delete.Size = new System.Drawing.Size(173, 50);
			this.BTN_Delete.TabIndex = 96;
			this.BTN_Delete.Text = "Löschen";
			this.BTN_Delete.Translate = false;
			this.BTN_Delete.UseVisualStyleBackColor = false;
			this.BTN_Delete.Click += new System.EventHandler(this.BTN_Delete_Click);
			// 
			// BTN_New
			// 
			this.BTN_New.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
			this.BTN_New.ActiveBackgroundImage = null;
			this.BTN_New.ActiveImageIndex = -1;
			this.BTN_New.ActiveText = "";
			this.BTN_New.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_New.BorderColor = System.Drawing.Color.Black;
			this.BTN_New.CornerRadius = 20;
			this.BTN_New.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_New.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_New.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_New.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_New.Location = new System.Drawing.Point(606, 10);
			this.BTN_New.MarkerColor = System.Drawing.Color.Red;
			this.BTN_New.Name = "BTN_New";
			this.BTN_New.RoundCorners = Corners.All;
			this.BTN_New.Size = new System.Drawing.Size(173, 50);
			this.BTN_New.TabIndex = 95;
			this.BTN_New.Text = "Neu";
			this.BTN_New.Translate = false;
			this.BTN_New.UseVisualStyleBackColor = false;
			this.BTN_New.Click += new System.EventHandler(this.BTN_New_Click);
			// 
			// CBO_Namen
			// 
			this.CBO_Namen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CBO_Namen.FormattingEnabled = true;
			this.CBO_Namen.Location = new System.Drawing.Point(221, 19);
			this.CBO_Namen.Name = "CBO_Namen";
			this.CBO_Namen.Size = new System.Drawing.Size(379, 32);
			this.CBO_Namen.TabIndex = 94;
			this.CBO_Namen.SelectedIndexChanged += new System.EventHandler(this.CBO_Namen_SelectedIndexChanged);
			// 
			// LBL_Name
			// 
			this.LBL_Name.BackColor = System.Drawing.Color.White;
			this.LBL_Name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Name.Location = new System.Drawing.Point(8, 10);
			this.LBL_Name.Name = "LBL_Name";
			this.LBL_Name.Size = new System.Drawing.Size(190, 45);
			this.LBL_Name.TabIndex = 93;
			this.LBL_Name.Text = "Name";
			this.LBL_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BTN_Ende
			// 
			this.BTN_Ende.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
			this.BTN_Ende.ActiveBackgroundImage = null;
			this.BTN_Ende.ActiveImageIndex = -1;
			this.BTN_Ende.ActiveText = "";
			this.BTN_Ende.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Ende.BorderColor = System.Drawing.Color.Black;
			this.BTN_Ende.CornerRadius = 20;
			this.BTN_Ende.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Ende.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Ende.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Ende.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Ende.Location = new System.Drawing.Point(799, 350);
			this.BTN_Ende.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Ende.Name = "BTN_Ende";
			this.BTN_Ende.RoundCorners = Corners.All;
			this.BTN_Ende.Size = new System.Drawing.Size(190, 64);
			this.BTN_Ende.TabIndex = 88;
			this.BTN_Ende.Text = "OK";
			this.BTN_Ende.Translate = false;
			this.BTN_Ende.UseVisualStyleBackColor = false;
			this.BTN_Ende.Click += new System.EventHandler(this.BTN_Ende_Click);
			// 
			// CHK_Aktiv
			// 
			this.CHK_Aktiv.AutoSize = true;
			this.CHK_Aktiv.BackColor = System.Drawing.Color.White;
			this.CHK_Aktiv.Checked = true;
			this.CHK_Aktiv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CHK_Aktiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CHK_Aktiv.Location = new System.Drawing.Point(221, 63);
			this.CHK_Aktiv.Name = "CHK_Aktiv";
			this.CHK_Aktiv.Size = new System.Drawing.Size(175, 28);
			this.CHK_Aktiv.TabIndex = 72;
			this.CHK_Aktiv.Text = "Übertragung aktiv";
			this.CHK_Aktiv.UseVisualStyleBackColor = false;
			this.CHK_Aktiv.CheckedChanged += new System.EventHandler(this.CHK_Aktiv_CheckedChanged);
			// 
			// BTN_Abbruch
			// 
			this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
			this.BTN_Abbruch.ActiveBackgroundImage = null;
			this.BTN_Abbruch.ActiveImageIndex = -1;
			this.BTN_Abbruch.ActiveText = "";
			this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
			this.BTN_Abbruch.CornerRadius = 20;
			this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Abbruch.Location = new System.Drawing.Point(799, 280);
			this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Abbruch.Name = "BTN_Abbruch";
			this.BTN_Abbruch.RoundCorners = Corners.All;
			this.BTN_Abbruch.Size = new System.Drawing.Size(190, 64);
			this.BTN_Abbruch.TabIndex = 89;
			this.BTN_Abbruch.Text = "Abbruch";
			this.BTN_Abbruch.Translate = false;
			this.BTN_Abbruch.UseVisualStyleBackColor = false;
			this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
			// 
			// PNL_Daten
			// 
			this.PNL_Daten.Controls.Add(this.BTN_Mountpoint_Suchen);
			this.PNL_Daten.Controls.Add(this.CHK_Flatrate);
			this.PNL_Daten.Controls.Add(this.TXT_Adresse);
			this.PNL_Daten.Controls.Add(this.TXT_Port);
			this.PNL_Daten.Controls.Add(this.TXT_Mountpoint);
			this.PNL_Daten.Controls.Add(this.TXT_User);
			this.PNL_Daten.Controls.Add(this.TXT_Passwort);
			this.PNL_Daten.Controls.Add(this.LBL_Mountpoint);
			this.PNL_Daten.Controls.Add(this.LBL_Port);
			this.PNL_Daten.Controls.Add(this.LBL_User);
			this.PNL_Daten.Controls.Add(this.LBL_Passwort);
			this.PNL_Daten.Controls.Add(this.LBL_Adresse);
			this.PNL_Daten.Location = new System.Drawing.Point(0, 97);
			this.PNL_Daten.Name = "PNL_Daten";
			this.PNL_Daten.Size = new System.Drawing.Size(779, 317);
			this.PNL_Daten.TabIndex = 71;
			// 
			// BTN_Mountpoint_Suchen
			// 
			this.BTN_Mountpoint_Suchen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
			this.BTN_Mountpoint_Suchen.ActiveBackgroundImage = null;
			this.BTN_Mountpoint_Suchen.ActiveImageIndex = -1;
			this.BTN_Mountpoint_Suchen.ActiveText = "";
			this.BTN_Mountpoint_Suchen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Mountpoint_Suchen.BorderColor = System.Drawing.Color.Black;
			this.BTN_Mountpoint_Suchen.CornerRadius = 20;
			this.BTN_Mountpoint_Suchen.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Mountpoint_Suchen.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Mountpoint_Suchen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Mountpoint_Suchen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Mountpoint_Suchen.Location = new System.Drawing.Point(578, 245);
			this.BTN_Mountpoint_Suchen.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Mountpoint_Suchen.Name = "BTN_Mountpoint_Suchen";
			this.BTN_Mountpoint_Suchen.RoundCorners = Corners.All;
			this.BTN_Mountpoint_Suchen.Size = new System.Drawing.Size(173, 50);
			this.BTN_Mountpoint_Suchen.TabIndex = 92;
			this.BTN_Mountpoint_Suchen.Text = "Suchen";
			this.BTN_Mountpoint_Suchen.Translate = false;
			this.BTN_Mountpoint_Suchen.UseVisualStyleBackColor = false;
			this.BTN_Mountpoint_Suchen.Click += new System.EventHandler(this.BTN_Mountpoint_Auswahl_Click);
			// 
			// CHK_Flatrate
			// 
			this.CHK_Flatrate.AutoSize = true;
			this.CHK_Flatrate.BackColor = System.Drawing.Color.White;
			this.CHK_Flatrate.Checked = true;
			this.CHK_Flatrate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CHK_Flatrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CHK_Flatrate.Location = new System.Drawing.Point(221, 3);
			this.CHK_Flatrate.Name = "CHK_Flatrate";
			this.CHK_Flatrate.Size = new System.Drawing.Size(218, 28);
			this.CHK_Flatrate.TabIndex = 70;
			this.CHK_Flatrate.Text = "Korrekturdaten Flatrate";
			this.CHK_Flatrate.UseVisualStyleBackColor = false;
			this.CHK_Flatrate.CheckedChanged += new System.EventHandler(this.CHK_Flatrate_CheckedChanged);
			// 
			// TXT_Adresse
			// 
			this.TXT_Adresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Adresse.Location = new System.Drawing.Point(219, 43);
			this.TXT_Adresse.Name = "TXT_Adresse";
			this.TXT_Adresse.Size = new System.Drawing.Size(531, 29);
			this.TXT_Adresse.TabIndex = 66;
			this.TXT_Adresse.Click += new System.EventHandler(this.TXT_Adresse_Click);
			// 
			// TXT_Port
			// 
			this.TXT_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Port.Location = new System.Drawing.Point(221, 96);
			this.TXT_Port.Name = "TXT_Port";
			this.TXT_Port.Size = new System.Drawing.Size(531, 29);
			this.TXT_Port.TabIndex = 67;
			this.TXT_Port.Click += new System.EventHandler(this.TXT_Port_Click);
			// 
			// TXT_Mountpoint
			// 
			this.TXT_Mountpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Mountpoint.Location = new System.Drawing.Point(219, 255);
			this.TXT_Mountpoint.Name = "TXT_Mountpoint";
			this.TXT_Mountpoint.Size = new System.Drawing.Size(353, 29);
			this.TXT_Mountpoint.TabIndex = 65;
			this.TXT_Mountpoint.Click += new System.EventHandler(this.TXT_Mountpoint_Click);
			// 
			// TXT_User
			// 
			this.TXT_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_User.Location = new System.Drawing.Point(220, 150);
			this.TXT_User.Name = "TXT_User";
			this.TXT_User.Size = new System.Drawing.Size(531, 29);
			this.TXT_User.TabIndex = 68;
			this.TXT_User.Click += new System.EventHandler(this.TXT_User_Click);
			// 
			// TXT_Passwort
			// 
			this.TXT_Passwort.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Passwort.Location = new System.Drawing.Point(219, 202);
			this.TXT_Passwort.Name = "TXT_Passwort";
			this.TXT_Passwort.Size = new System.Drawing.Size(531, 29);
			this.TXT_Passwort.TabIndex = 69;
			this.TXT_Passwort.UseSystemPasswordChar = true;
			this.TXT_Passwort.Click += new System.EventHandler(this.TXT_Passwort_Click);
			// 
			// LBL_Mountpoint
			// 
			this.LBL_Mountpoint.BackColor = System.Drawing.Color.White;
			this.LBL_Mountpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_Mountpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Mountpoint.Location = new System.Drawing.Point(8, 246);
			this.LBL_Mountpoint.Name = "LBL_Mountpoint";
			this.LBL_Mountpoint.Size = new System.Drawing.Size(190, 45);
			this.LBL_Mountpoint.TabIndex = 63;
			this.LBL_Mountpoint.Text = "Mountpoint";
			this.LBL_Mountpoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Mountpoint.Click += new System.EventHandler(this.TXT_Mountpoint_Click);
			// 
			// LBL_Port
			// 
			this.LBL_Port.BackColor = System.Drawing.Color.White;
			this.LBL_Port.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Port.Location = new System.Drawing.Point(8, 87);
			this.LBL_Port.Name = "LBL_Port";
			this.LBL_Port.Size = new System.Drawing.Size(190, 45);
			this.LBL_Port.TabIndex = 62;
			this.LBL_Port.Text = "Port";
			this.LBL_Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Port.Click += new System.EventHandler(this.TXT_Port_Click);
			// 
			// LBL_User
			// 
			this.LBL_User.BackColor = System.Drawing.Color.White;
			this.LBL_User.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_User.Location = new System.Drawing.Point(8, 141);
			this.LBL_User.Name = "LBL_User";
			this.LBL_User.Size = new System.Drawing.Size(190, 45);
			this.LBL_User.TabIndex = 61;
			this.LBL_User.Text = "User";
			this.LBL_User.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_User.Click += new System.EventHandler(this.TXT_User_Click);
			// 
			// LBL_Passwort
			// 
			this.LBL_Passwort.BackColor = System.Drawing.Color.White;
			this.LBL_Passwort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_Passwort.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Passwort.Location = new System.Drawing.Point(8, 193);
			this.LBL_Passwort.Name = "LBL_Passwort";
			this.LBL_Passwort.Size = new System.Drawing.Size(190, 45);
			this.LBL_Passwort.TabIndex = 60;
			this.LBL_Passwort.Text = "Passwort";
			this.LBL_Passwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Passwort.Click += new System.EventHandler(this.TXT_Passwort_Click);
			// 
			// LBL_Adresse
			// 
			this.LBL_Adresse.BackColor = System.Drawing.Color.White;
			this.LBL_Adresse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LBL_Adresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Adresse.Location = new System.Drawing.Point(8, 34);
			this.LBL_Adresse.Name = "LBL_Adresse";
			this.LBL_Adresse.Size = new System.Drawing.Size(190, 45);
			this.LBL_Adresse.TabIndex = 59;
			this.LBL_Adresse.Text = "Adresse";
			this.LBL_Adresse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Adresse.Click += new System.EventHandler(this.TXT_Adresse_Click);
			// 
			// NTRIP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1014, 474);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.PIC_OBMENO_Logo);
			this.Controls.Add(this.LBL_Kopf);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "NTRIP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NTRIP_FormClosing);
			this.Load += new System.EventHandler(this.NTRIP_Load);
			this.Shown += new System.EventHandler(this.NTRIP_Shown);
			((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.PNL_Daten.ResumeLayout(false);
			this.PNL_Daten.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
