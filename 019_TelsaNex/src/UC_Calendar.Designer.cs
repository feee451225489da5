namespace TelsaNex
{
    partial class UC_Calendar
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Calendar));
            this.LBL_Mo = new System.Windows.Forms.Label();
            this.LBL_Di = new System.Windows.Forms.Label();
            this.LBL_Mi = new System.Windows.Forms.Label();
            this.LBL_Do = new System.Windows.Forms.Label();
            this.LBL_Fr = new System.Windows.Forms.Label();
            this.LBL_Sa = new System.Windows.Forms.Label();
            this.LBL_So = new System.Windows.Forms.Label();
            this.LBL_Monat = new System.Windows.Forms.Label();
            this.PIC_LST = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Tage = new System.Windows.Forms.Panel();
            this.PNL_Calendar = new System.Windows.Forms.Panel();
            this.BTN_Uhr = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.BTN_Cancel = new TelsaNex.CustomButton();
            this.BTN_MonatMinus = new TelsaNex.CustomButton();
            this.BTNMonatPlus = new TelsaNex.CustomButton();
            this.BTN_JahrMinus = new TelsaNex.CustomButton();
            this.BTN_JahrPlus = new TelsaNex.CustomButton();
            this.PNL_Clock = new System.Windows.Forms.Panel();
            this.BTN_MinuteRunter = new TelsaNex.CustomButton();
            this.BTN_MinuteRauf = new TelsaNex.CustomButton();
            this.BTN_StundeRunter = new TelsaNex.CustomButton();
            this.BTN_StundeRauf = new TelsaNex.CustomButton();
            this.LBL_Zeit = new System.Windows.Forms.Label();
            this.BTN_DayNight = new TelsaNex.CustomButton();
            this.customButton2 = new TelsaNex.CustomButton();
            this.BTN_UhrCancel = new TelsaNex.CustomButton();
            this.uC_ImageMap1 = new TelsaNex.UC_ImageMap();
            this.PNL_Calendar.SuspendLayout();
            this.PNL_Clock.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_Mo
            // 
            this.LBL_Mo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Mo.Location = new System.Drawing.Point(3, 63);
            this.LBL_Mo.Name = "LBL_Mo";
            this.LBL_Mo.Size = new System.Drawing.Size(60, 24);
            this.LBL_Mo.TabIndex = 152;
            this.LBL_Mo.Text = "Mo";
            this.LBL_Mo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Di
            // 
            this.LBL_Di.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Di.Location = new System.Drawing.Point(66, 63);
            this.LBL_Di.Name = "LBL_Di";
            this.LBL_Di.Size = new System.Drawing.Size(60, 24);
            this.LBL_Di.TabIndex = 153;
            this.LBL_Di.Text = "Di";
            this.LBL_Di.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Mi
            // 
            this.LBL_Mi.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Mi.Location = new System.Drawing.Point(129, 63);
            this.LBL_Mi.Name = "LBL_Mi";
            this.LBL_Mi.Size = new System.Drawing.Size(60, 24);
            this.LBL_Mi.TabIndex = 154;
            this.LBL_Mi.Text = "Mi";
            this.LBL_Mi.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Do
            // 
            this.LBL_Do.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Do.Location = new System.Drawing.Point(192, 63);
            this.LBL_Do.Name = "LBL_Do";
            this.LBL_Do.Size = new System.Drawing.Size(60, 24);
            this.LBL_Do.TabIndex = 155;
            this.LBL_Do.Text = "Do";
            this.LBL_Do.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Fr
            // 
            this.LBL_Fr.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Fr.Location = new System.Drawing.Point(258, 63);
            this.LBL_Fr.Name = "LBL_Fr";
            this.LBL_Fr.Size = new System.Drawing.Size(57, 24);
            this.LBL_Fr.TabIndex = 156;
            this.LBL_Fr.Text = "Fr";
            this.LBL_Fr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Sa
            // 
            this.LBL_Sa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Sa.Location = new System.Drawing.Point(318, 63);
            this.LBL_Sa.Name = "LBL_Sa";
            this.LBL_Sa.Size = new System.Drawing.Size(60, 24);
            this.LBL_Sa.TabIndex = 157;
            this.LBL_Sa.Text = "Sa";
            this.LBL_Sa.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_So
            // 
            this.LBL_So.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_So.Location = new System.Drawing.Point(381, 63);
            this.LBL_So.Name = "LBL_So";
            this.LBL_So.Size = new System.Drawing.Size(60, 24);
            this.LBL_So.TabIndex = 158;
            this.LBL_So.Text = "So";
            this.LBL_So.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Monat
            // 
            this.LBL_Monat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Monat.Location = new System.Drawing.Point(132, 18);
            this.LBL_Monat.Name = "LBL_Monat";
            this.LBL_Monat.Size = new System.Drawing.Size(180, 24);
            this.LBL_Monat.TabIndex = 159;
            this.LBL_Monat.Text = "Monat";
            this.LBL_Monat.Click += new System.EventHandler(this.LBL_Monat_Click);
            // 
            // PIC_LST
            // 
            this.PIC_LST.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PIC_LST.ImageStream")));
            this.PIC_LST.TransparentColor = System.Drawing.Color.Transparent;
            this.PIC_LST.Images.SetKeyName(0, "Fast-Backward.png");
            this.PIC_LST.Images.SetKeyName(1, "Fast-Forward.png");
            this.PIC_LST.Images.SetKeyName(2, "Triangle-Left.png");
            this.PIC_LST.Images.SetKeyName(3, "Triangle-Right.png");
            this.PIC_LST.Images.SetKeyName(4, "day.png");
            this.PIC_LST.Images.SetKeyName(5, "night.png");
            // 
            // PNL_Tage
            // 
            this.PNL_Tage.Location = new System.Drawing.Point(0, 90);
            this.PNL_Tage.Name = "PNL_Tage";
            this.PNL_Tage.Size = new System.Drawing.Size(444, 315);
            this.PNL_Tage.TabIndex = 166;
            // 
            // PNL_Calendar
            // 
            this.PNL_Calendar.Controls.Add(this.BTN_Uhr);
            this.PNL_Calendar.Controls.Add(this.PNL_Tage);
            this.PNL_Calendar.Controls.Add(this.BTN_OK);
            this.PNL_Calendar.Controls.Add(this.BTN_Cancel);
            this.PNL_Calendar.Controls.Add(this.BTN_MonatMinus);
            this.PNL_Calendar.Controls.Add(this.BTNMonatPlus);
            this.PNL_Calendar.Controls.Add(this.BTN_JahrMinus);
            this.PNL_Calendar.Controls.Add(this.BTN_JahrPlus);
            this.PNL_Calendar.Controls.Add(this.LBL_Monat);
            this.PNL_Calendar.Controls.Add(this.LBL_So);
            this.PNL_Calendar.Controls.Add(this.LBL_Sa);
            this.PNL_Calendar.Controls.Add(this.LBL_Fr);
            this.PNL_Calendar.Controls.Add(this.LBL_Do);
            this.PNL_Calendar.Controls.Add(this.LBL_Mi);
            this.PNL_Calendar.Controls.Add(this.LBL_Di);
            this.PNL_Calendar.Controls.Add(this.LBL_Mo);
            this.PNL_Calendar.Location = new System.Drawing.Point(0, 0);
            this.PNL_Calendar.Name = "PNL_Calendar";
            this.PNL_Calendar.Size = new System.Drawing.Size(448, 472);
            this.PNL_Calendar.TabIndex = 167;
            // 
            // BTN_Uhr
            // 
            this.BTN_Uhr.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Uhr.ActiveBackgroundImage = null;
            this.BTN_Uhr.ActiveImageIndex = -1;
            this.BTN_Uhr.ActiveText = "";
            this.BTN_Uhr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Uhr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Uhr.BackgroundImage")));
            this.BTN_Uhr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Uhr.BorderColor = System.Drawing.Color.Black;
            this.BTN_Uhr.CornerRadius = 30;
            this.BTN_Uhr.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Uhr.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Uhr.DisableImage = true;
            this.BTN_Uhr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Uhr.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Uhr.Location = new System.Drawing.Point(195, 408);
            this.BTN_Uhr.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Uhr.Name = "BTN_Uhr";
            this.BTN_Uhr.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Uhr.Size = new System.Drawing.Size(60, 60);
            this.BTN_Uhr.TabIndex = 167;
            this.BTN_Uhr.TabStop = false;
            this.BTN_Uhr.Translate = false;
            this.BTN_Uhr.UseVisualStyleBackColor = false;
            this.BTN_Uhr.Click += new System.EventHandler(this.BTN_Uhr_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 30;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(381, 408);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(60, 60);
            this.BTN_OK.TabIndex = 165;
            this.BTN_OK.TabStop = false;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Cancel.ActiveBackgroundImage = null;
            this.BTN_Cancel.ActiveImageIndex = -1;
            this.BTN_Cancel.ActiveText = "";
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_Cancel.BackgroundImage")));
            this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Cancel.CornerRadius = 30;
            this.BTN_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Cancel.DisableImage = true;
            this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.Location = new System.Drawing.Point(3, 408);
            this.BTN_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_Cancel.TabIndex = 164;
            this.BTN_Cancel.TabStop = false;
            this.BTN_Cancel.Translate = false;
            this.BTN_Cancel.UseVisualStyleBackColor = false;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_MonatMinus
            // 
            this.BTN_MonatMinus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_MonatMinus.ActiveBackgroundImage = null;
            this.BTN_MonatMinus.ActiveImageIndex = -1;
            this.BTN_MonatMinus.ActiveText = "";
            this.BTN_MonatMinus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_MonatMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_MonatMinus.BackgroundImage")));
            this.BTN_MonatMinus.BorderColor = System.Drawing.Color.Black;
            this.BTN_MonatMinus.CornerRadius = 30;
            this.BTN_MonatMinus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_MonatMinus.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_MonatMinus.DisableImage = true;
            this.BTN_MonatMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_MonatMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_MonatMinus.ImageIndex = 2;
            this.BTN_MonatMinus.ImageList = this.PIC_LST;
            this.BTN_MonatMinus.Location = new System.Drawing.Point(66, 0);
            this.BTN_MonatMinus.MarkerColor = System.Drawing.Color.Red;
            this.BTN_MonatMinus.Name = "BTN_MonatMinus";
            this.BTN_MonatMinus.RoundCorners = TelsaNex.Corners.All;
            this.BTN_MonatMinus.Size = new System.Drawing.Size(60, 60);
            this.BTN_MonatMinus.TabIndex = 163;
            this.BTN_MonatMinus.TabStop = false;
            this.BTN_MonatMinus.Translate = false;
            this.BTN_MonatMinus.UseVisualStyleBackColor = false;
            this.BTN_MonatMinus.Click += new System.EventHandler(this.BTN_MonatMinus_Click);
            // 
            // BTNMonatPlus
            // 
            this.BTNMonatPlus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTNMonatPlus.ActiveBackgroundImage = null;
            this.BTNMonatPlus.ActiveImageIndex = -1;
            this.BTNMonatPlus.ActiveText = "";
            this.BTNMonatPlus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTNMonatPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTNMonatPlus.BackgroundImage")));
            this.BTNMonatPlus.BorderColor = System.Drawing.Color.Black;
            this.BTNMonatPlus.CornerRadius = 30;
            this.BTNMonatPlus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTNMonatPlus.DisabledTextColor = System.Drawing.Color.White;
            this.BTNMonatPlus.DisableImage = true;
            this.BTNMonatPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTNMonatPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTNMonatPlus.ImageIndex = 3;
            this.BTNMonatPlus.ImageList = this.PIC_LST;
            this.BTNMonatPlus.Location = new System.Drawing.Point(318, 0);
            this.BTNMonatPlus.MarkerColor = System.Drawing.Color.Red;
            this.BTNMonatPlus.Name = "BTNMonatPlus";
            this.BTNMonatPlus.RoundCorners = TelsaNex.Corners.All;
            this.BTNMonatPlus.Size = new System.Drawing.Size(60, 60);
            this.BTNMonatPlus.TabIndex = 162;
            this.BTNMonatPlus.TabStop = false;
            this.BTNMonatPlus.Translate = false;
            this.BTNMonatPlus.UseVisualStyleBackColor = false;
            this.BTNMonatPlus.Click += new System.EventHandler(this.BTNMonatPlus_Click);
            // 
            // BTN_JahrMinus
            // 
            this.BTN_JahrMinus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_JahrMinus.ActiveBackgroundImage = null;
            this.BTN_JahrMinus.ActiveImageIndex = -1;
            this.BTN_JahrMinus.ActiveText = "";
            this.BTN_JahrMinus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_JahrMinus.BorderColor = System.Drawing.Color.Black;
            this.BTN_JahrMinus.CornerRadius = 30;
            this.BTN_JahrMinus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_JahrMinus.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_JahrMinus.DisableImage = true;
            this.BTN_JahrMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_JahrMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_JahrMinus.ImageIndex = 1;
            this.BTN_JahrMinus.ImageList = this.PIC_LST;
            this.BTN_JahrMinus.Location = new System.Drawing.Point(3, 0);
            this.BTN_JahrMinus.MarkerColor = System.Drawing.Color.Red;
            this.BTN_JahrMinus.Name = "BTN_JahrMinus";
            this.BTN_JahrMinus.RoundCorners = TelsaNex.Corners.All;
            this.BTN_JahrMinus.Size = new System.Drawing.Size(60, 60);
            this.BTN_JahrMinus.TabIndex = 161;
            this.BTN_JahrMinus.TabStop = false;
            this.BTN_JahrMinus.Translate = false;
            this.BTN_JahrMinus.UseVisualStyleBackColor = false;
            this.BTN_JahrMinus.Click += new System.EventHandler(this.BTN_JahrMinus_Click);
            // 
            // BTN_JahrPlus
            // 
            this.BTN_JahrPlus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_JahrPlus.ActiveBackgroundImage = null;
            this.BTN_JahrPlus.ActiveImageIndex = -1;
            this.BTN_JahrPlus.ActiveText = "";
            this.BTN_JahrPlus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_JahrPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_JahrPlus.BackgroundImage")));
            this.BTN_JahrPlus.BorderColor = System.Drawing.Color.Black;
            this.BTN_JahrPlus.CornerRadius = 30;
            this.BTN_JahrPlus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_JahrPlus.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_JahrPlus.DisableImage = true;
            this.BTN_JahrPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_JahrPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_JahrPlus.ImageIndex = 0;
            this.BTN_JahrPlus.ImageList = this.PIC_LST;
            this.BTN_JahrPlus.Location = new System.Drawing.Point(381, 0);
            this.BTN_JahrPlus.MarkerColor = System.Drawing.Color.Red;
            this.BTN_JahrPlus.Name = "BTN_JahrPlus";
            this.BTN_JahrPlus.RoundCorners = TelsaNex.Corners.All;
            this.BTN_JahrPlus.Size = new System.Drawing.Size(60, 60);
            this.BTN_JahrPlus.TabIndex = 160;
            this.BTN_JahrPlus.TabStop = false;
            this.BTN_JahrPlus.Translate = false;
            this.BTN_JahrPlus.UseVisualStyleBackColor = false;
            this.BTN_JahrPlus.Click += new System.EventHandler(this.BTN_JahrPlus_Click);
            // 
            // PNL_Clock
            // 
            this.PNL_Clock.BackColor = System.Drawing.Color.White;
            this.PNL_Clock.Controls.Add(this.BTN_MinuteRunter);
            this.PNL_Clock.Controls.Add(this.BTN_MinuteRauf);
            this.PNL_Clock.Controls.Add(this.BTN_StundeRunter);
            this.PNL_Clock.Controls.Add(this.BTN_StundeRauf);
            this.PNL_Clock.Controls.Add(this.LBL_Zeit);
            this.PNL_Clock.Controls.Add(this.BTN_DayNight);
            this.PNL_Clock.Controls.Add(this.customButton2);
            this.PNL_Clock.Controls.Add(this.BTN_UhrCancel);
            this.PNL_Clock.Controls.Add(this.uC_ImageMap1);
            this.PNL_Clock.Location = new System.Drawing.Point(0, 0);
            this.PNL_Clock.Name = "PNL_Clock";
            this.PNL_Clock.Size = new System.Drawing.Size(448, 472);
            this.PNL_Clock.TabIndex = 168;
            // 
            // BTN_MinuteRunter
            // 
            this.BTN_MinuteRunter.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_MinuteRunter.ActiveBackgroundImage = null;
            this.BTN_MinuteRunter.ActiveImageIndex = -1;
            this.BTN_MinuteRunter.ActiveText = "";
            this.BTN_MinuteRunter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_MinuteRunter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_MinuteRunter.BackgroundImage")));
            this.BTN_MinuteRunter.BorderColor = System.Drawing.Color.Black;
            this.BTN_MinuteRunter.CornerRadius = 30;
            this.BTN_MinuteRunter.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_MinuteRunter.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_MinuteRunter.DisableImage = true;
            this.BTN_MinuteRunter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_MinuteRunter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_MinuteRunter.ImageIndex = 2;
            this.BTN_MinuteRunter.ImageList = this.PIC_LST;
            this.BTN_MinuteRunter.Location = new System.Drawing.Point(69, 0);
            this.BTN_MinuteRunter.MarkerColor = System.Drawing.Color.Red;
            this.BTN_MinuteRunter.Name = "BTN_MinuteRunter";
            this.BTN_MinuteRunter.RoundCorners = TelsaNex.Corners.All;
            this.BTN_MinuteRunter.Size = new System.Drawing.Size(60, 60);
            this.BTN_MinuteRunter.TabIndex = 175;
            this.BTN_MinuteRunter.TabStop = false;
            this.BTN_MinuteRunter.Translate = false;
            this.BTN_MinuteRunter.UseVisualStyleBackColor = false;
            this.BTN_MinuteRunter.Click += new System.EventHandler(this.BTN_MinuteRunter_Click);
            // 
            // BTN_MinuteRauf
            // 
            this.BTN_MinuteRauf.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_MinuteRauf.ActiveBackgroundImage = null;
            this.BTN_MinuteRauf.ActiveImageIndex = -1;
            this.BTN_MinuteRauf.ActiveText = "";
            this.BTN_MinuteRauf.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_MinuteRauf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_MinuteRauf.BackgroundImage")));
            this.BTN_MinuteRauf.BorderColor = System.Drawing.Color.Black;
            this.BTN_MinuteRauf.CornerRadius = 30;
            this.BTN_MinuteRauf.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_MinuteRauf.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_MinuteRauf.DisableImage = true;
            this.BTN_MinuteRauf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_MinuteRauf.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_MinuteRauf.ImageIndex = 3;
            this.BTN_MinuteRauf.ImageList = this.PIC_LST;
            this.BTN_MinuteRauf.Location = new System.Drawing.Point(321, 0);
            this.BTN_MinuteRauf.MarkerColor = System.Drawing.Color.Red;
            this.BTN_MinuteRauf.Name = "BTN_MinuteRauf";
            this.BTN_MinuteRauf.RoundCorners = TelsaNex.Corners.All;
            this.BTN_MinuteRauf.Size = new System.Drawing.Size(60, 60);
            this.BTN_MinuteRauf.TabIndex = 174;
            this.BTN_MinuteRauf.TabStop = false;
            this.BTN_MinuteRauf.Translate = false;
            this.BTN_MinuteRauf.UseVisualStyleBackColor = false;
            this.BTN_MinuteRauf.Click += new System.EventHandler(this.BTN_MinuteRauf_Click);
            // 
            // BTN_StundeRunter
            // 
            this.BTN_StundeRunter.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_StundeRunter.ActiveBackgroundImage = null;
            this.BTN_StundeRunter.ActiveImageIndex = -1;
            this.BTN_StundeRunter.ActiveText = "";
            this.BTN_StundeRunter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_StundeRunter.BorderColor = System.Drawing.Color.Black;
            this.BTN_StundeRunter.CornerRadius = 30;
            this.BTN_StundeRunter.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_StundeRunter.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_StundeRunter.DisableImage = true;
            this.BTN_StundeRunter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_StundeRunter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_StundeRunter.ImageIndex = 1;
            this.BTN_StundeRunter.ImageList = this.PIC_LST;
            this.BTN_StundeRunter.Location = new System.Drawing.Point(6, 0);
            this.BTN_StundeRunter.MarkerColor = System.Drawing.Color.Red;
            this.BTN_StundeRunter.Name = "BTN_StundeRunter";
            this.BTN_StundeRunter.RoundCorners = TelsaNex.Corners.All;
            this.BTN_StundeRunter.Size = new System.Drawing.Size(60, 60);
            this.BTN_StundeRunter.TabIndex = 173;
            this.BTN_StundeRunter.TabStop = false;
            this.BTN_StundeRunter.Translate = false;
            this.BTN_StundeRunter.UseVisualStyleBackColor = false;
            this.BTN_StundeRunter.Click += new System.EventHandler(this.BTN_StundeRunter_Click);
            // 
            // BTN_StundeRauf
            // 
            this.BTN_StundeRauf.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_StundeRauf.ActiveBackgroundImage = null;
            this.BTN_StundeRauf.ActiveImageIndex = -1;
            this.BTN_StundeRauf.ActiveText = "";
            this.BTN_StundeRauf.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_StundeRauf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_StundeRauf.BackgroundImage")));
            this.BTN_StundeRauf.BorderColor = System.Drawing.Color.Black;
            this.BTN_StundeRauf.CornerRadius = 30;
            this.BTN_StundeRauf.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_StundeRauf.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_StundeRauf.DisableImage = true;
            this.BTN_StundeRauf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_StundeRauf.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_StundeRauf.ImageIndex = 0;
            this.BTN_StundeRauf.ImageList = this.PIC_LST;
            this.BTN_StundeRauf.Location = new System.Drawing.Point(384, 0);
            this.BTN_StundeRauf.MarkerColor = System.Drawing.Color.Red;
            this.BTN_StundeRauf.Name = "BTN_StundeRauf";
            this.BTN_StundeRauf.RoundCorners = TelsaNex.Corners.All;
            this.BTN_StundeRauf.Size = new System.Drawing.Size(60, 60);
            this.BTN_StundeRauf.TabIndex = 172;
            this.BTN_StundeRauf.TabStop = false;
            this.BTN_StundeRauf.Translate = false;
            this.BTN_StundeRauf.UseVisualStyleBackColor = false;
            this.BTN_StundeRauf.Click += new System.EventHandler(this.BTN_StundeRauf_Click);
            // 
            // LBL_Zeit
            // 
            this.LBL_Zeit.AutoSize = true;
            this.LBL_Zeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Zeit.Location = new System.Drawing.Point(185, 18);
            this.LBL_Zeit.Name = "LBL_Zeit";
            this.LBL_Zeit.Size = new System.Drawing.Size(55, 24);
            this.LBL_Zeit.TabIndex = 171;
            this.LBL_Zeit.Text = "12:00";
            this.LBL_Zeit.Click += new System.EventHandler(this.LBL_Zeit_Click);
            // 
            // BTN_DayNight
            // 
            this.BTN_DayNight.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DayNight.ActiveBackgroundImage = null;
            this.BTN_DayNight.ActiveImageIndex = -1;
            this.BTN_DayNight.ActiveText = "";
            this.BTN_DayNight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DayNight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_DayNight.BorderColor = System.Drawing.Color.Black;
            this.BTN_DayNight.CornerRadius = 30;
            this.BTN_DayNight.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DayNight.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DayNight.DisableImage = true;
            this.BTN_DayNight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DayNight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DayNight.ImageIndex = 4;
            this.BTN_DayNight.ImageList = this.PIC_LST;
            this.BTN_DayNight.Location = new System.Drawing.Point(184, 410);
            this.BTN_DayNight.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DayNight.Name = "BTN_DayNight";
            this.BTN_DayNight.RoundCorners = TelsaNex.Corners.All;
            this.BTN_DayNight.Size = new System.Drawing.Size(60, 60);
            this.BTN_DayNight.TabIndex = 170;
            this.BTN_DayNight.TabStop = false;
            this.BTN_DayNight.Translate = false;
            this.BTN_DayNight.UseVisualStyleBackColor = false;
            this.BTN_DayNight.Click += new System.EventHandler(this.BTN_DayNight_Click);
            // 
            // customButton2
            // 
            this.customButton2.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton2.ActiveBackgroundImage = null;
            this.customButton2.ActiveImageIndex = -1;
            this.customButton2.ActiveText = "";
            this.customButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton2.BorderColor = System.Drawing.Color.Black;
            this.customButton2.CornerRadius = 30;
            this.customButton2.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton2.DisabledTextColor = System.Drawing.Color.White;
            this.customButton2.DisableImage = true;
            this.customButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton2.Location = new System.Drawing.Point(381, 408);
            this.customButton2.MarkerColor = System.Drawing.Color.Red;
            this.customButton2.Name = "customButton2";
            this.customButton2.RoundCorners = TelsaNex.Corners.All;
            this.customButton2.Size = new System.Drawing.Size(60, 60);
            this.customButton2.TabIndex = 169;
            this.customButton2.TabStop = false;
            this.customButton2.Text = "OK";
            this.customButton2.Translate = false;
            this.customButton2.UseVisualStyleBackColor = false;
            // 
            // BTN_UhrCancel
            // 
            this.BTN_UhrCancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_UhrCancel.ActiveBackgroundImage = null;
            this.BTN_UhrCancel.ActiveImageIndex = -1;
            this.BTN_UhrCancel.ActiveText = "";
            this.BTN_UhrCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_UhrCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_UhrCancel.BackgroundImage")));
            this.BTN_UhrCancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_UhrCancel.CornerRadius = 30;
            this.BTN_UhrCancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_UhrCancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_UhrCancel.DisableImage = true;
            this.BTN_UhrCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_UhrCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_UhrCancel.Location = new System.Drawing.Point(3, 408);
            this.BTN_UhrCancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_UhrCancel.Name = "BTN_UhrCancel";
            this.BTN_UhrCancel.RoundCorners = TelsaNex.Corners.All;
            this.BTN_UhrCancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_UhrCancel.TabIndex = 168;
            this.BTN_UhrCancel.TabStop = false;
            this.BTN_UhrCancel.Translate = false;
            this.BTN_UhrCancel.UseVisualStyleBackColor = false;
            this.BTN_UhrCancel.Click += new System.EventHandler(this.BTN_UhrCancel_Click);
            // 
            // uC_ImageMap1
            // 
            this.uC_ImageMap1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.uC_ImageMap1.Image = ((System.Drawing.Image)(resources.GetObject("uC_ImageMap1.Image")));
            this.uC_ImageMap1.Location = new System.Drawing.Point(48, 64);
            this.uC_ImageMap1.Name = "uC_ImageMap1";
            this.uC_ImageMap1.Size = new System.Drawing.Size(330, 330);
            this.uC_ImageMap1.TabIndex = 0;
            this.uC_ImageMap1.RegionClick += new TelsaNex.UC_ImageMap.RegionClickDelegate(this.uC_ImageMap1_RegionClick);
            // 
            // UC_Calendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.PNL_Calendar);
            this.Controls.Add(this.PNL_Clock);
            this.Name = "UC_Calendar";
            this.Size = new System.Drawing.Size(449, 473);
            this.Load += new System.EventHandler(this.UC_Calendar_Load);
            this.PNL_Calendar.ResumeLayout(false);
            this.PNL_Clock.ResumeLayout(false);
            this.PNL_Clock.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label LBL_Mo;
        private System.Windows.Forms.Label LBL_Di;
        private System.Windows.Forms.Label LBL_Mi;
        private System.Windows.Forms.Label LBL_Do;
        private System.Windows.Forms.Label LBL_Fr;
        private System.Windows.Forms.Label LBL_Sa;
        private System.Windows.Forms.Label LBL_So;
        private System.Windows.Forms.Label LBL_Monat;
        protected internal CustomButton BTN_JahrPlus;
        protected internal CustomButton BTN_JahrMinus;
        private System.Windows.Forms.ImageList PIC_LST;
        protected internal CustomButton BTNMonatPlus;
        protected internal CustomButton BTN_MonatMinus;
        protected internal CustomButton BTN_Cancel;
        protected internal CustomButton BTN_OK;
        private System.Windows.Forms.Panel PNL_Tage;
        private System.Windows.Forms.Panel PNL_Calendar;
        private System.Windows.Forms.Panel PNL_Clock;
        private UC_ImageMap uC_ImageMap1;
        protected internal CustomButton BTN_Uhr;
        protected internal CustomButton BTN_DayNight;
        protected internal CustomButton customButton2;
        protected internal CustomButton BTN_UhrCancel;
        protected internal CustomButton BTN_MinuteRunter;
        protected internal CustomButton BTN_MinuteRauf;
        protected internal CustomButton BTN_StundeRunter;
        protected internal CustomButton BTN_StundeRauf;
        private System.Windows.Forms.Label LBL_Zeit;
    }
}
