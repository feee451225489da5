namespace ZendeTra
{
    #region

    using System.Windows.Forms;

    using TelsaNex;

    using ZendeTra.Properties;

    #endregion

    ///<summary>
    /// Form Punktfang
    /// </summary>
    public partial class Punktfang : Form
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Punktfang));
            this.CHK_EndPoint = new System.Windows.Forms.CheckBox();
            this.CHK_Nearest = new System.Windows.Forms.CheckBox();
            this.CHK_Perpendicular = new System.Windows.Forms.CheckBox();
            this.CHK_Node = new System.Windows.Forms.CheckBox();
            this.CHK_Insertion = new System.Windows.Forms.CheckBox();
            this.CHK_Apparent = new System.Windows.Forms.CheckBox();
            this.CHK_Center = new System.Windows.Forms.CheckBox();
            this.CHK_MidPoint = new System.Windows.Forms.CheckBox();
            this.CHK_Intersection = new System.Windows.Forms.CheckBox();
            this.CHK_Quadrant = new System.Windows.Forms.CheckBox();
            this.CHK_Tangent = new System.Windows.Forms.CheckBox();
            this.PNL_Optionen = new System.Windows.Forms.Panel();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.IMG_List_50 = new System.Windows.Forms.ImageList(this.components);
            this.BTN_OK = new TelsaNex.CustomButton();
            this.BTN_Reset = new TelsaNex.CustomButton();
            this.BTN_AlleAuswaehlen = new TelsaNex.CustomButton();
            this.BTN_AlleAbwaehlen = new TelsaNex.CustomButton();
            this.BTN_Hilfe = new TelsaNex.CustomButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.BTN_Abbruch = new TelsaNex.CustomButton();
            this.PNL_Optionen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // CHK_EndPoint
            // 
            this.CHK_EndPoint.AutoSize = true;
            this.CHK_EndPoint.Location = new System.Drawing.Point(10, 5);
            this.CHK_EndPoint.Name = "CHK_EndPoint";
            this.CHK_EndPoint.Size = new System.Drawing.Size(133, 33);
            this.CHK_EndPoint.TabIndex = 1;
            this.CHK_EndPoint.Tag = "END";
            this.CHK_EndPoint.Text = "Endpunkt";
            this.CHK_EndPoint.UseVisualStyleBackColor = true;
            this.CHK_EndPoint.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Nearest
            // 
            this.CHK_Nearest.AutoSize = true;
            this.CHK_Nearest.Location = new System.Drawing.Point(228, 105);
            this.CHK_Nearest.Name = "CHK_Nearest";
            this.CHK_Nearest.Size = new System.Drawing.Size(195, 33);
            this.CHK_Nearest.TabIndex = 2;
            this.CHK_Nearest.Tag = "NEA";
            this.CHK_Nearest.Text = "Nächstgelegen";
            this.CHK_Nearest.UseVisualStyleBackColor = true;
            this.CHK_Nearest.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Perpendicular
            // 
            this.CHK_Perpendicular.AutoSize = true;
            this.CHK_Perpendicular.Location = new System.Drawing.Point(228, 55);
            this.CHK_Perpendicular.Name = "CHK_Perpendicular";
            this.CHK_Perpendicular.Size = new System.Drawing.Size(154, 33);
            this.CHK_Perpendicular.TabIndex = 3;
            this.CHK_Perpendicular.Tag = "PER";
            this.CHK_Perpendicular.Text = "Senkrechte";
            this.CHK_Perpendicular.UseVisualStyleBackColor = true;
            this.CHK_Perpendicular.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Node
            // 
            this.CHK_Node.AutoSize = true;
            this.CHK_Node.Location = new System.Drawing.Point(228, 155);
            this.CHK_Node.Name = "CHK_Node";
            this.CHK_Node.Size = new System.Drawing.Size(108, 33);
            this.CHK_Node.TabIndex = 4;
            this.CHK_Node.Tag = "NODE";
            this.CHK_Node.Text = "Knoten";
            this.CHK_Node.UseVisualStyleBackColor = true;
            this.CHK_Node.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Insertion
            // 
            this.CHK_Insertion.AutoSize = true;
            this.CHK_Insertion.Location = new System.Drawing.Point(228, 5);
            this.CHK_Insertion.Name = "CHK_Insertion";
            this.CHK_Insertion.Size = new System.Drawing.Size(187, 33);
            this.CHK_Insertion.TabIndex = 5;
            this.CHK_Insertion.Tag = "INS";
            this.CHK_Insertion.Text = "Referenzpunkt";
            this.CHK_Insertion.UseVisualStyleBackColor = true;
            this.CHK_Insertion.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Apparent
            // 
            this.CHK_Apparent.AutoSize = true;
            this.CHK_Apparent.Location = new System.Drawing.Point(10, 155);
            this.CHK_Apparent.Name = "CHK_Apparent";
            this.CHK_Apparent.Size = new System.Drawing.Size(129, 33);
            this.CHK_Apparent.TabIndex = 6;
            this.CHK_Apparent.Tag = "APPARENTINT";
            this.CHK_Apparent.Text = "Apparent";
            this.CHK_Apparent.UseVisualStyleBackColor = true;
            this.CHK_Apparent.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Center
            // 
            this.CHK_Center.AutoSize = true;
            this.CHK_Center.Location = new System.Drawing.Point(10, 105);
            this.CHK_Center.Name = "CHK_Center";
            this.CHK_Center.Size = new System.Drawing.Size(120, 33);
            this.CHK_Center.TabIndex = 7;
            this.CHK_Center.Tag = "CEN";
            this.CHK_Center.Text = "Zentrum";
            this.CHK_Center.UseVisualStyleBackColor = true;
            this.CHK_Center.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_MidPoint
            // 
            this.CHK_MidPoint.AutoSize = true;
            this.CHK_MidPoint.Location = new System.Drawing.Point(10, 55);
            this.CHK_MidPoint.Name = "CHK_MidPoint";
            this.CHK_MidPoint.Size = new System.Drawing.Size(148, 33);
            this.CHK_MidPoint.TabIndex = 8;
            this.CHK_MidPoint.Tag = "MID";
            this.CHK_MidPoint.Text = "Mittelpunkt";
            this.CHK_MidPoint.UseVisualStyleBackColor = true;
            this.CHK_MidPoint.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Intersection
            // 
            this.CHK_Intersection.AutoSize = true;
            this.CHK_Intersection.Location = new System.Drawing.Point(456, 5);
            this.CHK_Intersection.Name = "CHK_Intersection";
            this.CHK_Intersection.Size = new System.Drawing.Size(162, 33);
            this.CHK_Intersection.TabIndex = 9;
            this.CHK_Intersection.Tag = "INTERS";
            this.CHK_Intersection.Text = "Schnittpunkt";
            this.CHK_Intersection.UseVisualStyleBackColor = true;
            this.CHK_Intersection.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Quadrant
            // 
            this.CHK_Quadrant.AutoSize = true;
            this.CHK_Quadrant.Location = new System.Drawing.Point(456, 55);
            this.CHK_Quadrant.Name = "CHK_Quadrant";
            this.CHK_Quadrant.Size = new System.Drawing.Size(131, 33);
            this.CHK_Quadrant.TabIndex = 10;
            this.CHK_Quadrant.Tag = "QUA";
            this.CHK_Quadrant.Text = "Quadrant";
            this.CHK_Quadrant.UseVisualStyleBackColor = true;
            this.CHK_Quadrant.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // CHK_Tangent
            // 
            this.CHK_Tangent.AutoSize = true;
            this.CHK_Tangent.Location = new System.Drawing.Point(456, 105);
            this.CHK_Tangent.Name = "CHK_Tangent";
            this.CHK_Tangent.Size = new System.Drawing.Size(135, 33);
            this.CHK_Tangent.TabIndex = 11;
            this.CHK_Tangent.Tag = "TANG";
            this.CHK_Tangent.Text = "Tangente";
            this.CHK_Tangent.UseVisualStyleBackColor = true;
            this.CHK_Tangent.CheckedChanged += new System.EventHandler(this.ModusUmschalten);
            // 
            // PNL_Optionen
            // 
            this.PNL_Optionen.Controls.Add(this.CHK_Tangent);
            this.PNL_Optionen.Controls.Add(this.CHK_Quadrant);
            this.PNL_Optionen.Controls.Add(this.CHK_Intersection);
            this.PNL_Optionen.Controls.Add(this.CHK_MidPoint);
            this.PNL_Optionen.Controls.Add(this.CHK_Center);
            this.PNL_Optionen.Controls.Add(this.CHK_Insertion);
            this.PNL_Optionen.Controls.Add(this.CHK_Node);
            this.PNL_Optionen.Controls.Add(this.CHK_Apparent);
            this.PNL_Optionen.Controls.Add(this.CHK_Perpendicular);
            this.PNL_Optionen.Controls.Add(this.CHK_Nearest);
            this.PNL_Optionen.Controls.Add(this.CHK_EndPoint);
            this.PNL_Optionen.Location = new System.Drawing.Point(12, 55);
            this.PNL_Optionen.Name = "PNL_Optionen";
            this.PNL_Optionen.Size = new System.Drawing.Size(675, 215);
            this.PNL_Optionen.TabIndex = 131;
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(698, 50);
            this.LBL_Kopf.TabIndex = 166;
            this.LBL_Kopf.Text = "Punktfang";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // IMG_List_50
            // 
            this.IMG_List_50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_50.ImageStream")));
            this.IMG_List_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_50.Images.SetKeyName(0, "rueckpfeil.png");
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.BTN_OK.Location = new System.Drawing.Point(617, 359);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(67, 67);
            this.BTN_OK.TabIndex = 129;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Reset
            // 
            this.BTN_Reset.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Reset.ActiveBackgroundImage = null;
            this.BTN_Reset.ActiveImageIndex = -1;
            this.BTN_Reset.ActiveText = "";
            this.BTN_Reset.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Reset.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Reset.BorderColor = System.Drawing.Color.Black;
            this.BTN_Reset.CornerRadius = 20;
            this.BTN_Reset.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Reset.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Reset.DisableImage = true;
            this.BTN_Reset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Reset.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.BTN_Reset.Location = new System.Drawing.Point(525, 273);
            this.BTN_Reset.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Reset.Name = "BTN_Reset";
            this.BTN_Reset.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Reset.Size = new System.Drawing.Size(162, 67);
            this.BTN_Reset.TabIndex = 128;
            this.BTN_Reset.Text = "zurücksetzen";
            this.BTN_Reset.Translate = false;
            this.BTN_Reset.UseVisualStyleBackColor = false;
            this.BTN_Reset.Click += new System.EventHandler(this.BTN_Reset_Click);
            // 
            // BTN_AlleAuswaehlen
            // 
            this.BTN_AlleAuswaehlen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_AlleAuswaehlen.ActiveBackgroundImage = null;
            this.BTN_AlleAuswaehlen.ActiveImageIndex = -1;
            this.BTN_AlleAuswaehlen.ActiveText = "";
            this.BTN_AlleAuswaehlen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_AlleAuswaehlen.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_AlleAuswaehlen.BorderColor = System.Drawing.Color.Black;
            this.BTN_AlleAuswaehlen.CornerRadius = 20;
            this.BTN_AlleAuswaehlen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_AlleAuswaehlen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_AlleAuswaehlen.DisableImage = true;
            this.BTN_AlleAuswaehlen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_AlleAuswaehlen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.BTN_AlleAuswaehlen.Location = new System.Drawing.Point(270, 273);
            this.BTN_AlleAuswaehlen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_AlleAuswaehlen.Name = "BTN_AlleAuswaehlen";
            this.BTN_AlleAuswaehlen.RoundCorners = TelsaNex.Corners.All;
            this.BTN_AlleAuswaehlen.Size = new System.Drawing.Size(165, 67);
            this.BTN_AlleAuswaehlen.TabIndex = 127;
            this.BTN_AlleAuswaehlen.Text = "alle auswählen";
            this.BTN_AlleAuswaehlen.Translate = false;
            this.BTN_AlleAuswaehlen.UseVisualStyleBackColor = false;
            this.BTN_AlleAuswaehlen.Click += new System.EventHandler(this.BTN_AlleAuswaehlen_Click);
            // 
            // BTN_AlleAbwaehlen
            // 
            this.BTN_AlleAbwaehlen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_AlleAbwaehlen.ActiveBackgroundImage = null;
            this.BTN_AlleAbwaehlen.ActiveImageIndex = -1;
            this.BTN_AlleAbwaehlen.ActiveText = "";
            this.BTN_AlleAbwaehlen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_AlleAbwaehlen.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_AlleAbwaehlen.BorderColor = System.Drawing.Color.Black;
            this.BTN_AlleAbwaehlen.CornerRadius = 20;
            this.BTN_AlleAbwaehlen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_AlleAbwaehlen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_AlleAbwaehlen.DisableImage = true;
            this.BTN_AlleAbwaehlen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_AlleAbwaehlen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.BTN_AlleAbwaehlen.Location = new System.Drawing.Point(12, 273);
            this.BTN_AlleAbwaehlen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_AlleAbwaehlen.Name = "BTN_AlleAbwaehlen";
            this.BTN_AlleAbwaehlen.RoundCorners = TelsaNex.Corners.All;
            this.BTN_AlleAbwaehlen.Size = new System.Drawing.Size(165, 67);
            this.BTN_AlleAbwaehlen.TabIndex = 126;
            this.BTN_AlleAbwaehlen.Text = "alle abwählen";
            this.BTN_AlleAbwaehlen.Translate = false;
            this.BTN_AlleAbwaehlen.UseVisualStyleBackColor = false;
            this.BTN_AlleAbwaehlen.Click += new System.EventHandler(this.BTN_AlleAbwaehlen_Click);
            // 
            // BTN_Hilfe
            // 
            this.BTN_Hilfe.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Hilfe.ActiveBackgroundImage = null;
            this.BTN_Hilfe.ActiveImageIndex = -1;
            this.BTN_Hilfe.ActiveText = "";
            this.BTN_Hilfe.BackColor = System.Drawing.Color.Gainsboro;
            this.BTN_Hilfe.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Hilfe.BorderColor = System.Drawing.Color.Black;
            this.BTN_Hilfe.CornerRadius = 15;
            this.BTN_Hilfe.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Hilfe.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Hilfe.DisableImage = true;
            this.BTN_Hilfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Hilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 39F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Hilfe.IsToggle = true;
            this.BTN_Hilfe.Location = new System.Drawing.Point(320, 359);
            this.BTN_Hilfe.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Hilfe.Name = "BTN_Hilfe";
            this.BTN_Hilfe.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Hilfe.Size = new System.Drawing.Size(67, 67);
            this.BTN_Hilfe.TabIndex = 168;
            this.BTN_Hilfe.Text = "?";
            this.BTN_Hilfe.Translate = false;
            this.BTN_Hilfe.UseVisualStyleBackColor = false;
            this.BTN_Hilfe.Click += new System.EventHandler(this.BTN_Hilfe_Click);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZendeTra.Properties.Resources.Close_Box_Red_1_;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(634, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 167;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // BTN_Abbruch
            // 
            this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.ActiveBackgroundImage = null;
            this.BTN_Abbruch.ActiveImageIndex = -1;
            this.BTN_Abbruch.ActiveText = "";
            this.BTN_Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbruch.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbruch.CornerRadius = 20;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.DisableImage = true;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.BTN_Abbruch.ImageIndex = 0;
            this.BTN_Abbruch.ImageList = this.IMG_List_50;
            this.BTN_Abbruch.Location = new System.Drawing.Point(12, 359);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Abbruch.Size = new System.Drawing.Size(67, 67);
            this.BTN_Abbruch.TabIndex = 130;
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // Punktfang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 438);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Hilfe);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.PNL_Optionen);
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.BTN_Reset);
            this.Controls.Add(this.BTN_AlleAuswaehlen);
            this.Controls.Add(this.BTN_AlleAbwaehlen);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "Punktfang";
            this.Load += new System.EventHandler(this.Punktfang_Load);
            this.PNL_Optionen.ResumeLayout(false);
            this.PNL_Optionen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.ImageList IMG_List_50;
        private CustomButton BTN_AlleAbwaehlen;
        private CustomButton BTN_AlleAuswaehlen;
        private CustomButton BTN_Reset;
        private CustomButton BTN_OK;
        private CustomButton BTN_Abbruch;
        private System.Windows.Forms.CheckBox CHK_EndPoint;
        private System.Windows.Forms.CheckBox CHK_Nearest;
        private System.Windows.Forms.CheckBox CHK_Perpendicular;
        private System.Windows.Forms.CheckBox CHK_Node;
        private System.Windows.Forms.CheckBox CHK_Insertion;
        private System.Windows.Forms.CheckBox CHK_Apparent;
        private System.Windows.Forms.CheckBox CHK_Center;
        private System.Windows.Forms.CheckBox CHK_MidPoint;
        private System.Windows.Forms.CheckBox CHK_Intersection;
        private System.Windows.Forms.CheckBox CHK_Quadrant;
        private System.Windows.Forms.CheckBox CHK_Tangent;
        private System.Windows.Forms.Panel PNL_Optionen;
        private System.Windows.Forms.Label LBL_Kopf;
        protected internal CustomButton BTN_Hilfe;
        private ToolTip toolTip;
    }
}
