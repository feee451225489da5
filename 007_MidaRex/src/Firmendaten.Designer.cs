namespace MidaRex
{
    partial class Firmendaten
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Firmendaten));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.LBL_Firma = new System.Windows.Forms.Label();
            this.LBL_Strasse = new System.Windows.Forms.Label();
            this.LBL_Telefon = new System.Windows.Forms.Label();
            this.LBL_PLZ_Ort = new System.Windows.Forms.Label();
            this.TXT_Firma = new System.Windows.Forms.TextBox();
            this.TXT_Ort = new System.Windows.Forms.TextBox();
            this.TXT_PLZ = new System.Windows.Forms.TextBox();
            this.TXT_Strasse = new System.Windows.Forms.TextBox();
            this.TXT_Telefon = new System.Windows.Forms.TextBox();
            this.PIC_Logo = new System.Windows.Forms.PictureBox();
            this.LBL_Logo = new System.Windows.Forms.Label();
            this.TXT_Telefon_Auftraggeber = new System.Windows.Forms.TextBox();
            this.TXT_Strasse_Auftraggeber = new System.Windows.Forms.TextBox();
            this.TXT_PLZ_Auftraggeber = new System.Windows.Forms.TextBox();
            this.TXT_Ort_Auftraggeber = new System.Windows.Forms.TextBox();
            this.TXT_Firma_Auftraggeber = new System.Windows.Forms.TextBox();
            this.LBL_PLZ_Ort_Auftraggeber = new System.Windows.Forms.Label();
            this.LBL_Telefon_Auftraggeber = new System.Windows.Forms.Label();
            this.LBL_Strasse_Auftraggeber = new System.Windows.Forms.Label();
            this.LBL_Firma_Auftraggeber = new System.Windows.Forms.Label();
            this.TAB_Daten = new System.Windows.Forms.TabControl();
            this.TAB_eigene_Firma = new System.Windows.Forms.TabPage();
            this.TAB_Auftraggeber = new System.Windows.Forms.TabPage();
            this.TAB_Mitarbeiter = new System.Windows.Forms.TabPage();
            this.PNL_Mitarbeiter_Name = new System.Windows.Forms.Panel();
            this.IMG_32 = new System.Windows.Forms.ImageList(this.components);
            this.TXT_Mitarbeiter = new System.Windows.Forms.TextBox();
            this.LST_Mitarbeiter = new System.Windows.Forms.ListBox();
            this.IMG_List_50 = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Mitarbeiter_Buttons = new System.Windows.Forms.Panel();
            this.BTN_Mitarbeiter_Edit = new TelsaNex.CustomButton();
            this.BTN_Mitarbeiter_Plus = new TelsaNex.CustomButton();
            this.BTN_Mitarbeiter_Loeschen = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.BTN_Cancel = new TelsaNex.CustomButton();
            this.BTN_MitarbeiterName_Cancel = new TelsaNex.CustomButton();
            this.BTN_MitarbeiterName_OK = new TelsaNex.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Logo)).BeginInit();
            this.TAB_Daten.SuspendLayout();
            this.TAB_eigene_Firma.SuspendLayout();
            this.TAB_Auftraggeber.SuspendLayout();
            this.TAB_Mitarbeiter.SuspendLayout();
            this.PNL_Mitarbeiter_Name.SuspendLayout();
            this.PNL_Mitarbeiter_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(657, 50);
            this.LBL_Kopf.TabIndex = 12;
            this.LBL_Kopf.Text = "Firmendaten";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = ((System.Drawing.Image)(resources.GetObject("PIC_OBMENO_Logo.Image")));
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(595, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 13;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // LBL_Firma
            // 
            this.LBL_Firma.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Firma.Location = new System.Drawing.Point(8, 26);
            this.LBL_Firma.Name = "LBL_Firma";
            this.LBL_Firma.Size = new System.Drawing.Size(90, 20);
            this.LBL_Firma.TabIndex = 14;
            this.LBL_Firma.Text = "Firma";
            // 
            // LBL_Strasse
            // 
            this.LBL_Strasse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Strasse.Location = new System.Drawing.Point(8, 58);
            this.LBL_Strasse.Name = "LBL_Strasse";
            this.LBL_Strasse.Size = new System.Drawing.Size(90, 20);
            this.LBL_Strasse.TabIndex = 15;
            this.LBL_Strasse.Text = "Strasse";
            // 
            // LBL_Telefon
            // 
            this.LBL_Telefon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Telefon.Location = new System.Drawing.Point(8, 90);
            this.LBL_Telefon.Name = "LBL_Telefon";
            this.LBL_Telefon.Size = new System.Drawing.Size(90, 20);
            this.LBL_Telefon.TabIndex = 16;
            this.LBL_Telefon.Text = "Telefon";
            // 
            // LBL_PLZ_Ort
            // 
            this.LBL_PLZ_Ort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_PLZ_Ort.Location = new System.Drawing.Point(8, 122);
            this.LBL_PLZ_Ort.Name = "LBL_PLZ_Ort";
            this.LBL_PLZ_Ort.Size = new System.Drawing.Size(90, 20);
            this.LBL_PLZ_Ort.TabIndex = 17;
            this.LBL_PLZ_Ort.Text = "PLZ / Ort";
            // 
            // TXT_Firma
            // 
            this.TXT_Firma.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Firma.Location = new System.Drawing.Point(104, 23);
            this.TXT_Firma.Name = "TXT_Firma";
            this.TXT_Firma.Size = new System.Drawing.Size(356, 26);
            this.TXT_Firma.TabIndex = 1;
            this.TXT_Firma.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Ort
            // 
            this.TXT_Ort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Ort.Location = new System.Drawing.Point(207, 119);
            this.TXT_Ort.Name = "TXT_Ort";
            this.TXT_Ort.Size = new System.Drawing.Size(253, 26);
            this.TXT_Ort.TabIndex = 5;
            this.TXT_Ort.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_PLZ
            // 
            this.TXT_PLZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_PLZ.Location = new System.Drawing.Point(104, 119);
            this.TXT_PLZ.Name = "TXT_PLZ";
            this.TXT_PLZ.Size = new System.Drawing.Size(97, 26);
            this.TXT_PLZ.TabIndex = 4;
            this.TXT_PLZ.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Strasse
            // 
            this.TXT_Strasse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Strasse.Location = new System.Drawing.Point(104, 55);
            this.TXT_Strasse.Name = "TXT_Strasse";
            this.TXT_Strasse.Size = new System.Drawing.Size(356, 26);
            this.TXT_Strasse.TabIndex = 2;
            this.TXT_Strasse.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Telefon
            // 
            this.TXT_Telefon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Telefon.Location = new System.Drawing.Point(104, 87);
            this.TXT_Telefon.Name = "TXT_Telefon";
            this.TXT_Telefon.Size = new System.Drawing.Size(356, 26);
            this.TXT_Telefon.TabIndex = 3;
            this.TXT_Telefon.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // PIC_Logo
            // 
            this.PIC_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Logo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PIC_Logo.Location = new System.Drawing.Point(506, 22);
            this.PIC_Logo.Name = "PIC_Logo";
            this.PIC_Logo.Size = new System.Drawing.Size(120, 120);
            this.PIC_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Logo.TabIndex = 23;
            this.PIC_Logo.TabStop = false;
            this.PIC_Logo.Click += new System.EventHandler(this.PIC_Logo_Click);
            // 
            // LBL_Logo
            // 
            this.LBL_Logo.AutoSize = true;
            this.LBL_Logo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Logo.Location = new System.Drawing.Point(650, 71);
            this.LBL_Logo.Name = "LBL_Logo";
            this.LBL_Logo.Size = new System.Drawing.Size(49, 20);
            this.LBL_Logo.TabIndex = 24;
            this.LBL_Logo.Text = "Logo";
            this.LBL_Logo.Click += new System.EventHandler(this.PIC_Logo_Click);
            // 
            // TXT_Telefon_Auftraggeber
            // 
            this.TXT_Telefon_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Telefon_Auftraggeber.Location = new System.Drawing.Point(104, 87);
            this.TXT_Telefon_Auftraggeber.Name = "TXT_Telefon_Auftraggeber";
            this.TXT_Telefon_Auftraggeber.Size = new System.Drawing.Size(478, 26);
            this.TXT_Telefon_Auftraggeber.TabIndex = 13;
            this.TXT_Telefon_Auftraggeber.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Strasse_Auftraggeber
            // 
            this.TXT_Strasse_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Strasse_Auftraggeber.Location = new System.Drawing.Point(104, 55);
            this.TXT_Strasse_Auftraggeber.Name = "TXT_Strasse_Auftraggeber";
            this.TXT_Strasse_Auftraggeber.Size = new System.Drawing.Size(478, 26);
            this.TXT_Strasse_Auftraggeber.TabIndex = 12;
            this.TXT_Strasse_Auftraggeber.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            this.TXT_Strasse_Auftraggeber.Validating += new System.ComponentModel.CancelEventHandler(this.TXT_Strasse_Auftraggeber_Validating);
            // 
            // TXT_PLZ_Auftraggeber
            // 
            this.TXT_PLZ_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_PLZ_Auftraggeber.Location = new System.Drawing.Point(104, 119);
            this.TXT_PLZ_Auftraggeber.Name = "TXT_PLZ_Auftraggeber";
            this.TXT_PLZ_Auftraggeber.Size = new System.Drawing.Size(97, 26);
            this.TXT_PLZ_Auftraggeber.TabIndex = 14;
            this.TXT_PLZ_Auftraggeber.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Ort_Auftraggeber
            // 
            this.TXT_Ort_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Ort_Auftraggeber.Location = new System.Drawing.Point(207, 119);
            this.TXT_Ort_Auftraggeber.Name = "TXT_Ort_Auftraggeber";
            this.TXT_Ort_Auftraggeber.Size = new System.Drawing.Size(375, 26);
            this.TXT_Ort_Auftraggeber.TabIndex = 15;
            this.TXT_Ort_Auftraggeber.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // TXT_Firma_Auftraggeber
            // 
            this.TXT_Firma_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Firma_Auftraggeber.Location = new System.Drawing.Point(104, 23);
            this.TXT_Firma_Auftraggeber.Name = "TXT_Firma_Auftraggeber";
            this.TXT_Firma_Auftraggeber.Size = new System.Drawing.Size(478, 26);
            this.TXT_Firma_Auftraggeber.TabIndex = 11;
            this.TXT_Firma_Auftraggeber.Click += new System.EventHandler(this.TXT_AlleTextboxen_Click);
            // 
            // LBL_PLZ_Ort_Auftraggeber
            // 
            this.LBL_PLZ_Ort_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_PLZ_Ort_Auftraggeber.Location = new System.Drawing.Point(8, 122);
            this.LBL_PLZ_Ort_Auftraggeber.Name = "LBL_PLZ_Ort_Auftraggeber";
            this.LBL_PLZ_Ort_Auftraggeber.Size = new System.Drawing.Size(90, 20);
            this.LBL_PLZ_Ort_Auftraggeber.TabIndex = 29;
            this.LBL_PLZ_Ort_Auftraggeber.Text = "PLZ / Ort";
            // 
            // LBL_Telefon_Auftraggeber
            // 
            this.LBL_Telefon_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Telefon_Auftraggeber.Location = new System.Drawing.Point(8, 90);
            this.LBL_Telefon_Auftraggeber.Name = "LBL_Telefon_Auftraggeber";
            this.LBL_Telefon_Auftraggeber.Size = new System.Drawing.Size(90, 20);
            this.LBL_Telefon_Auftraggeber.TabIndex = 28;
            this.LBL_Telefon_Auftraggeber.Text = "Telefon";
            // 
            // LBL_Strasse_Auftraggeber
            // 
            this.LBL_Strasse_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Strasse_Auftraggeber.Location = new System.Drawing.Point(8, 58);
            this.LBL_Strasse_Auftraggeber.Name = "LBL_Strasse_Auftraggeber";
            this.LBL_Strasse_Auftraggeber.Size = new System.Drawing.Size(90, 20);
            this.LBL_Strasse_Auftraggeber.TabIndex = 27;
            this.LBL_Strasse_Auftraggeber.Text = "Strasse";
            // 
            // LBL_Firma_Auftraggeber
            // 
            this.LBL_Firma_Auftraggeber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Firma_Auftraggeber.Location = new System.Drawing.Point(8, 26);
            this.LBL_Firma_Auftraggeber.Name = "LBL_Firma_Auftraggeber";
            this.LBL_Firma_Auftraggeber.Size = new System.Drawing.Size(90, 20);
            this.LBL_Firma_Auftraggeber.TabIndex = 26;
            this.LBL_Firma_Auftraggeber.Text = "Firma";
            // 
            // TAB_Daten
            // 
            this.TAB_Daten.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.TAB_Daten.Controls.Add(this.TAB_eigene_Firma);
            this.TAB_Daten.Controls.Add(this.TAB_Auftraggeber);
            this.TAB_Daten.Controls.Add(this.TAB_Mitarbeiter);
            this.TAB_Daten.Dock = System.Windows.Forms.DockStyle.Top;
            this.TAB_Daten.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TAB_Daten.Location = new System.Drawing.Point(0, 50);
            this.TAB_Daten.Name = "TAB_Daten";
            this.TAB_Daten.SelectedIndex = 0;
            this.TAB_Daten.Size = new System.Drawing.Size(657, 221);
            this.TAB_Daten.TabIndex = 35;
            this.TAB_Daten.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TAB_Daten_DrawItem);
            this.TAB_Daten.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TAB_Daten_Selecting);
            // 
            // TAB_eigene_Firma
            // 
            this.TAB_eigene_Firma.Controls.Add(this.TXT_Firma);
            this.TAB_eigene_Firma.Controls.Add(this.LBL_Firma);
            this.TAB_eigene_Firma.Controls.Add(this.LBL_Strasse);
            this.TAB_eigene_Firma.Controls.Add(this.LBL_Telefon);
            this.TAB_eigene_Firma.Controls.Add(this.LBL_PLZ_Ort);
            this.TAB_eigene_Firma.Controls.Add(this.TXT_Ort);
            this.TAB_eigene_Firma.Controls.Add(this.TXT_PLZ);
            this.TAB_eigene_Firma.Controls.Add(this.TXT_Strasse);
            this.TAB_eigene_Firma.Controls.Add(this.TXT_Telefon);
            this.TAB_eigene_Firma.Controls.Add(this.LBL_Logo);
            this.TAB_eigene_Firma.Controls.Add(this.PIC_Logo);
            this.TAB_eigene_Firma.Location = new System.Drawing.Point(4, 54);
            this.TAB_eigene_Firma.Name = "TAB_eigene_Firma";
            this.TAB_eigene_Firma.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_eigene_Firma.Size = new System.Drawing.Size(649, 163);
            this.TAB_eigene_Firma.TabIndex = 0;
            this.TAB_eigene_Firma.Text = "eigene Firma";
            this.TAB_eigene_Firma.UseVisualStyleBackColor = true;
            // 
            // TAB_Auftraggeber
            // 
            this.TAB_Auftraggeber.Controls.Add(this.TXT_Firma_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.TXT_Telefon_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.LBL_Firma_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.TXT_Strasse_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.LBL_Strasse_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.TXT_PLZ_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.LBL_Telefon_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.TXT_Ort_Auftraggeber);
            this.TAB_Auftraggeber.Controls.Add(this.LBL_PLZ_Ort_Auftraggeber);
            this.TAB_Auftraggeber.Location = new System.Drawing.Point(4, 54);
            this.TAB_Auftraggeber.Name = "TAB_Auftraggeber";
            this.TAB_Auftraggeber.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_Auftraggeber.Size = new System.Drawing.Size(649, 163);
            this.TAB_Auftraggeber.TabIndex = 1;
            this.TAB_Auftraggeber.Text = "Auftraggeber";
            this.TAB_Auftraggeber.UseVisualStyleBackColor = true;
            // 
            // TAB_Mitarbeiter
            // 
            this.TAB_Mitarbeiter.Controls.Add(this.PNL_Mitarbeiter_Name);
            this.TAB_Mitarbeiter.Controls.Add(this.LST_Mitarbeiter);
            this.TAB_Mitarbeiter.Location = new System.Drawing.Point(4, 54);
            this.TAB_Mitarbeiter.Name = "TAB_Mitarbeiter";
            this.TAB_Mitarbeiter.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_Mitarbeiter.Size = new System.Drawing.Size(649, 163);
            this.TAB_Mitarbeiter.TabIndex = 2;
            this.TAB_Mitarbeiter.Text = "Mitarbeiter";
            this.TAB_Mitarbeiter.UseVisualStyleBackColor = true;
            this.TAB_Mitarbeiter.Enter += new System.EventHandler(this.TAB_Mitarbeiter_Enter);
            // 
            // PNL_Mitarbeiter_Name
            // 
            this.PNL_Mitarbeiter_Name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PNL_Mitarbeiter_Name.Controls.Add(this.BTN_MitarbeiterName_Cancel);
            this.PNL_Mitarbeiter_Name.Controls.Add(this.BTN_MitarbeiterName_OK);
            this.PNL_Mitarbeiter_Name.Controls.Add(this.TXT_Mitarbeiter);
            this.PNL_Mitarbeiter_Name.Location = new System.Drawing.Point(80, 8);
            this.PNL_Mitarbeiter_Name.Name = "PNL_Mitarbeiter_Name";
            this.PNL_Mitarbeiter_Name.Size = new System.Drawing.Size(502, 135);
            this.PNL_Mitarbeiter_Name.TabIndex = 42;
            this.PNL_Mitarbeiter_Name.Visible = false;
            // 
            // IMG_32
            // 
            this.IMG_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_32.ImageStream")));
            this.IMG_32.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_32.Images.SetKeyName(0, "Plus.png");
            this.IMG_32.Images.SetKeyName(1, "rueckpfeil.png");
            // 
            // TXT_Mitarbeiter
            // 
            this.TXT_Mitarbeiter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_Mitarbeiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Mitarbeiter.Location = new System.Drawing.Point(29, 18);
            this.TXT_Mitarbeiter.Name = "TXT_Mitarbeiter";
            this.TXT_Mitarbeiter.Size = new System.Drawing.Size(447, 38);
            this.TXT_Mitarbeiter.TabIndex = 0;
            // 
            // LST_Mitarbeiter
            // 
            this.LST_Mitarbeiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LST_Mitarbeiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_Mitarbeiter.FormattingEnabled = true;
            this.LST_Mitarbeiter.ItemHeight = 31;
            this.LST_Mitarbeiter.Location = new System.Drawing.Point(3, 3);
            this.LST_Mitarbeiter.Name = "LST_Mitarbeiter";
            this.LST_Mitarbeiter.Size = new System.Drawing.Size(643, 157);
            this.LST_Mitarbeiter.TabIndex = 0;
            this.LST_Mitarbeiter.SelectedIndexChanged += new System.EventHandler(this.LST_Mitarbeiter_SelectedIndexChanged);
            // 
            // IMG_List_50
            // 
            this.IMG_List_50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_50.ImageStream")));
            this.IMG_List_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_50.Images.SetKeyName(0, "Trash.png");
            this.IMG_List_50.Images.SetKeyName(1, "Edit.png");
            // 
            // PNL_Mitarbeiter_Buttons
            // 
            this.PNL_Mitarbeiter_Buttons.Controls.Add(this.BTN_Mitarbeiter_Edit);
            this.PNL_Mitarbeiter_Buttons.Controls.Add(this.BTN_Mitarbeiter_Plus);
            this.PNL_Mitarbeiter_Buttons.Controls.Add(this.BTN_Mitarbeiter_Loeschen);
            this.PNL_Mitarbeiter_Buttons.Location = new System.Drawing.Point(250, 279);
            this.PNL_Mitarbeiter_Buttons.Name = "PNL_Mitarbeiter_Buttons";
            this.PNL_Mitarbeiter_Buttons.Size = new System.Drawing.Size(229, 71);
            this.PNL_Mitarbeiter_Buttons.TabIndex = 41;
            this.PNL_Mitarbeiter_Buttons.Visible = false;
            // 
            // BTN_Mitarbeiter_Edit
            // 
            this.BTN_Mitarbeiter_Edit.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Mitarbeiter_Edit.ActiveBackgroundImage = null;
            this.BTN_Mitarbeiter_Edit.ActiveImageIndex = -1;
            this.BTN_Mitarbeiter_Edit.ActiveText = "";
            this.BTN_Mitarbeiter_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Mitarbeiter_Edit.BorderColor = System.Drawing.Color.Black;
            this.BTN_Mitarbeiter_Edit.CornerRadius = 15;
            this.BTN_Mitarbeiter_Edit.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Mitarbeiter_Edit.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Mitarbeiter_Edit.Enabled = false;
            this.BTN_Mitarbeiter_Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Mitarbeiter_Edit.ImageIndex = 1;
            this.BTN_Mitarbeiter_Edit.ImageList = this.IMG_List_50;
            this.BTN_Mitarbeiter_Edit.Location = new System.Drawing.Point(77, 2);
            this.BTN_Mitarbeiter_Edit.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Mitarbeiter_Edit.Name = "BTN_Mitarbeiter_Edit";
            this.BTN_Mitarbeiter_Edit.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_Mitarbeiter_Edit.Size = new System.Drawing.Size(60, 60);
            this.BTN_Mitarbeiter_Edit.TabIndex = 40;
            this.BTN_Mitarbeiter_Edit.Translate = false;
            this.BTN_Mitarbeiter_Edit.Click += new System.EventHandler(this.BTN_Mitarbeiter_Edit_Click);
            // 
            // BTN_Mitarbeiter_Plus
            // 
            this.BTN_Mitarbeiter_Plus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Mitarbeiter_Plus.ActiveBackgroundImage = null;
            this.BTN_Mitarbeiter_Plus.ActiveImageIndex = -1;
            this.BTN_Mitarbeiter_Plus.ActiveText = "";
            this.BTN_Mitarbeiter_Plus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Mitarbeiter_Plus.BorderColor = System.Drawing.Color.Black;
            this.BTN_Mitarbeiter_Plus.CornerRadius = 15;
            this.BTN_Mitarbeiter_Plus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Mitarbeiter_Plus.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Mitarbeiter_Plus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Mitarbeiter_Plus.ImageIndex = 0;
            this.BTN_Mitarbeiter_Plus.ImageList = this.IMG_32;
            this.BTN_Mitarbeiter_Plus.Location = new System.Drawing.Point(3, 2);
            this.BTN_Mitarbeiter_Plus.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Mitarbeiter_Plus.Name = "BTN_Mitarbeiter_Plus";
            this.BTN_Mitarbeiter_Plus.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_Mitarbeiter_Plus.Size = new System.Drawing.Size(60, 60);
            this.BTN_Mitarbeiter_Plus.TabIndex = 38;
            this.BTN_Mitarbeiter_Plus.Translate = false;
            this.BTN_Mitarbeiter_Plus.Click += new System.EventHandler(this.BTN_Mitarbeiter_Plus_Click);
            // 
            // BTN_Mitarbeiter_Loeschen
            // 
            this.BTN_Mitarbeiter_Loeschen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Mitarbeiter_Loeschen.ActiveBackgroundImage = null;
            this.BTN_Mitarbeiter_Loeschen.ActiveImageIndex = -1;
            this.BTN_Mitarbeiter_Loeschen.ActiveText = "";
            this.BTN_Mitarbeiter_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Mitarbeiter_Loeschen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Mitarbeiter_Loeschen.CornerRadius = 15;
            this.BTN_Mitarbeiter_Loeschen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Mitarbeiter_Loeschen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Mitarbeiter_Loeschen.Enabled = false;
            this.BTN_Mitarbeiter_Loeschen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Mitarbeiter_Loeschen.ImageIndex = 0;
            this.BTN_Mitarbeiter_Loeschen.ImageList = this.IMG_List_50;
            this.BTN_Mitarbeiter_Loeschen.Location = new System.Drawing.Point(153, 2);
            this.BTN_Mitarbeiter_Loeschen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Mitarbeiter_Loeschen.Name = "BTN_Mitarbeiter_Loeschen";
            this.BTN_Mitarbeiter_Loeschen.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_Mitarbeiter_Loeschen.Size = new System.Drawing.Size(60, 60);
            this.BTN_Mitarbeiter_Loeschen.TabIndex = 39;
            this.BTN_Mitarbeiter_Loeschen.Translate = false;
            this.BTN_Mitarbeiter_Loeschen.Click += new System.EventHandler(this.BTN_Mitarbeiter_Loeschen_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 15;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(585, 281);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_OK.Size = new System.Drawing.Size(60, 60);
            this.BTN_OK.TabIndex = 37;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Cancel.ActiveBackgroundImage = null;
            this.BTN_Cancel.ActiveImageIndex = -1;
            this.BTN_Cancel.ActiveText = "";
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Cancel.CornerRadius = 15;
            this.BTN_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Cancel.ImageIndex = 1;
            this.BTN_Cancel.ImageList = this.IMG_32;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 281);
            this.BTN_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_Cancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_Cancel.TabIndex = 36;
            this.BTN_Cancel.Translate = false;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_MitarbeiterName_Cancel
            // 
            this.BTN_MitarbeiterName_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_MitarbeiterName_Cancel.ActiveBackgroundImage = null;
            this.BTN_MitarbeiterName_Cancel.ActiveImageIndex = -1;
            this.BTN_MitarbeiterName_Cancel.ActiveText = "";
            this.BTN_MitarbeiterName_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_MitarbeiterName_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_MitarbeiterName_Cancel.CornerRadius = 15;
            this.BTN_MitarbeiterName_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_MitarbeiterName_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_MitarbeiterName_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_MitarbeiterName_Cancel.ImageIndex = 1;
            this.BTN_MitarbeiterName_Cancel.ImageList = this.IMG_32;
            this.BTN_MitarbeiterName_Cancel.Location = new System.Drawing.Point(29, 60);
            this.BTN_MitarbeiterName_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_MitarbeiterName_Cancel.Name = "BTN_MitarbeiterName_Cancel";
            this.BTN_MitarbeiterName_Cancel.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_MitarbeiterName_Cancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_MitarbeiterName_Cancel.TabIndex = 39;
            this.BTN_MitarbeiterName_Cancel.Translate = false;
            this.BTN_MitarbeiterName_Cancel.Click += new System.EventHandler(this.BTN_MitarbeiterName_Cancel_Click);
            // 
            // BTN_MitarbeiterName_OK
            // 
            this.BTN_MitarbeiterName_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_MitarbeiterName_OK.ActiveBackgroundImage = null;
            this.BTN_MitarbeiterName_OK.ActiveImageIndex = -1;
            this.BTN_MitarbeiterName_OK.ActiveText = "";
            this.BTN_MitarbeiterName_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_MitarbeiterName_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_MitarbeiterName_OK.CornerRadius = 15;
            this.BTN_MitarbeiterName_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_MitarbeiterName_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_MitarbeiterName_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_MitarbeiterName_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_MitarbeiterName_OK.Location = new System.Drawing.Point(414, 60);
            this.BTN_MitarbeiterName_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_MitarbeiterName_OK.Name = "BTN_MitarbeiterName_OK";
            this.BTN_MitarbeiterName_OK.RoundCorners = ((TelsaNex.Corners)(TelsaNex.Corners.All));
            this.BTN_MitarbeiterName_OK.Size = new System.Drawing.Size(60, 60);
            this.BTN_MitarbeiterName_OK.TabIndex = 38;
            this.BTN_MitarbeiterName_OK.Text = "OK";
            this.BTN_MitarbeiterName_OK.Translate = false;
            this.BTN_MitarbeiterName_OK.Click += new System.EventHandler(this.BTN_MitarbeiterName_OK_Click);
            // 
            // Firmendaten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(657, 350);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Mitarbeiter_Buttons);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.TAB_Daten);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "Firmendaten";
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Logo)).EndInit();
            this.TAB_Daten.ResumeLayout(false);
            this.TAB_eigene_Firma.ResumeLayout(false);
            this.TAB_eigene_Firma.PerformLayout();
            this.TAB_Auftraggeber.ResumeLayout(false);
            this.TAB_Auftraggeber.PerformLayout();
            this.TAB_Mitarbeiter.ResumeLayout(false);
            this.PNL_Mitarbeiter_Name.ResumeLayout(false);
            this.PNL_Mitarbeiter_Name.PerformLayout();
            this.PNL_Mitarbeiter_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage TAB_Mitarbeiter;
        private System.Windows.Forms.Panel PNL_Mitarbeiter_Name;
        private System.Windows.Forms.TextBox TXT_Mitarbeiter;
        private System.Windows.Forms.ListBox LST_Mitarbeiter;
        private System.Windows.Forms.Panel PNL_Mitarbeiter_Buttons;
        private TelsaNex.CustomButton BTN_Mitarbeiter_Plus;
        private TelsaNex.CustomButton BTN_Mitarbeiter_Loeschen;
        private TelsaNex.CustomButton BTN_Mitarbeiter_Edit;
        private System.Windows.Forms.ImageList IMG_32;
        private TelsaNex.CustomButton BTN_OK;
        private TelsaNex.CustomButton BTN_Cancel;
        private TelsaNex.CustomButton BTN_MitarbeiterName_Cancel;
        private TelsaNex.CustomButton BTN_MitarbeiterName_OK;
        private System.Windows.Forms.ImageList IMG_List_50;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.Label LBL_Firma;
        private System.Windows.Forms.Label LBL_Strasse;
        private System.Windows.Forms.Label LBL_Telefon;
        private System.Windows.Forms.Label LBL_PLZ_Ort;
        private System.Windows.Forms.TextBox TXT_Firma;
        private System.Windows.Forms.TextBox TXT_Ort;
        private System.Windows.Forms.TextBox TXT_PLZ;
        private System.Windows.Forms.TextBox TXT_Strasse;
        private System.Windows.Forms.TextBox TXT_Telefon;
        private System.Windows.Forms.PictureBox PIC_Logo;
        private System.Windows.Forms.Label LBL_Logo;
        private System.Windows.Forms.TextBox TXT_Telefon_Auftraggeber;
        private System.Windows.Forms.TextBox TXT_Strasse_Auftraggeber;
        private System.Windows.Forms.TextBox TXT_PLZ_Auftraggeber;
        private System.Windows.Forms.TextBox TXT_Ort_Auftraggeber;
        private System.Windows.Forms.TextBox TXT_Firma_Auftraggeber;
        private System.Windows.Forms.Label LBL_PLZ_Ort_Auftraggeber;
        private System.Windows.Forms.Label LBL_Telefon_Auftraggeber;
        private System.Windows.Forms.Label LBL_Strasse_Auftraggeber;
        private System.Windows.Forms.Label LBL_Firma_Auftraggeber;
        private System.Windows.Forms.TabControl TAB_Daten;
        private System.Windows.Forms.TabPage TAB_eigene_Firma;
        private System.Windows.Forms.TabPage TAB_Auftraggeber;
    }
}
