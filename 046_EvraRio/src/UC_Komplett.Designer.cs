namespace EvraRio
{
    partial class UC_Komplett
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Komplett));
            this.PNL_Buchstaben = new System.Windows.Forms.Panel();
            this.BTN_ALT = new TelsaNex.CustomButton();
            this.BTN_47 = new TelsaNex.CustomButton();
            this.BTN_48 = new TelsaNex.CustomButton();
            this.BTN_38 = new TelsaNex.CustomButton();
            this.BTN_36 = new TelsaNex.CustomButton();
            this.BTN_37 = new TelsaNex.CustomButton();
            this.BTN_25 = new TelsaNex.CustomButton();
            this.BTN_24 = new TelsaNex.CustomButton();
            this.BTN_26 = new TelsaNex.CustomButton();
            this.BTN_03 = new TelsaNex.CustomButton();
            this.BTN_04 = new TelsaNex.CustomButton();
            this.BTN_05 = new TelsaNex.CustomButton();
            this.BTN_06 = new TelsaNex.CustomButton();
            this.BTN_07 = new TelsaNex.CustomButton();
            this.BTN_08 = new TelsaNex.CustomButton();
            this.BTN_09 = new TelsaNex.CustomButton();
            this.BTN_10 = new TelsaNex.CustomButton();
            this.BTN_11 = new TelsaNex.CustomButton();
            this.BTN_12 = new TelsaNex.CustomButton();
            this.BTN_13 = new TelsaNex.CustomButton();
            this.BTN_01 = new TelsaNex.CustomButton();
            this.BTN_02 = new TelsaNex.CustomButton();
            this.BTN_46 = new TelsaNex.CustomButton();
            this.BTN_Shift = new TelsaNex.CustomButton();
            this.IMG_Shift = new System.Windows.Forms.ImageList(this.components);
            this.BTN_35 = new TelsaNex.CustomButton();
            this.BTN_34 = new TelsaNex.CustomButton();
            this.BTN_23 = new TelsaNex.CustomButton();
            this.BTN_22 = new TelsaNex.CustomButton();
            this.BTN_45 = new TelsaNex.CustomButton();
            this.BTN_33 = new TelsaNex.CustomButton();
            this.BTN_32 = new TelsaNex.CustomButton();
            this.BTN_21 = new TelsaNex.CustomButton();
            this.BTN_20 = new TelsaNex.CustomButton();
            this.BTN_44 = new TelsaNex.CustomButton();
            this.BTN_43 = new TelsaNex.CustomButton();
            this.BTN_31 = new TelsaNex.CustomButton();
            this.BTN_30 = new TelsaNex.CustomButton();
            this.BTN_19 = new TelsaNex.CustomButton();
            this.BTN_18 = new TelsaNex.CustomButton();
            this.BTN_42 = new TelsaNex.CustomButton();
            this.BTN_41 = new TelsaNex.CustomButton();
            this.BTN_29 = new TelsaNex.CustomButton();
            this.BTN_28 = new TelsaNex.CustomButton();
            this.BTN_17 = new TelsaNex.CustomButton();
            this.BTN_16 = new TelsaNex.CustomButton();
            this.BTN_40 = new TelsaNex.CustomButton();
            this.BTN_39 = new TelsaNex.CustomButton();
            this.BTN_27 = new TelsaNex.CustomButton();
            this.BTN_15 = new TelsaNex.CustomButton();
            this.BTN_14 = new TelsaNex.CustomButton();
            this.PNL_ALT = new System.Windows.Forms.Panel();
            this.BTN_A2 = new TelsaNex.CustomButton();
            this.BTN_A1 = new TelsaNex.CustomButton();
            this.BTN_A6 = new TelsaNex.CustomButton();
            this.BTN_A7 = new TelsaNex.CustomButton();
            this.BTN_A5 = new TelsaNex.CustomButton();
            this.BTN_A8 = new TelsaNex.CustomButton();
            this.BTN_A4 = new TelsaNex.CustomButton();
            this.BTN_A9 = new TelsaNex.CustomButton();
            this.BTN_A3 = new TelsaNex.CustomButton();
            this.BTN_GrossSZ = new TelsaNex.CustomButton();
            this.PNL_Buchstaben.SuspendLayout();
            this.PNL_ALT.SuspendLayout();
            this.SuspendLayout();
            // 
            // PNL_Buchstaben
            // 
            this.PNL_Buchstaben.Controls.Add(this.BTN_ALT);
            this.PNL_Buchstaben.Controls.Add(this.BTN_47);
            this.PNL_Buchstaben.Controls.Add(this.BTN_48);
            this.PNL_Buchstaben.Controls.Add(this.BTN_38);
            this.PNL_Buchstaben.Controls.Add(this.BTN_36);
            this.PNL_Buchstaben.Controls.Add(this.BTN_37);
            this.PNL_Buchstaben.Controls.Add(this.BTN_25);
            this.PNL_Buchstaben.Controls.Add(this.BTN_24);
            this.PNL_Buchstaben.Controls.Add(this.BTN_26);
            this.PNL_Buchstaben.Controls.Add(this.BTN_03);
            this.PNL_Buchstaben.Controls.Add(this.BTN_04);
            this.PNL_Buchstaben.Controls.Add(this.BTN_05);
            this.PNL_Buchstaben.Controls.Add(this.BTN_06);
            this.PNL_Buchstaben.Controls.Add(this.BTN_07);
            this.PNL_Buchstaben.Controls.Add(this.BTN_08);
            this.PNL_Buchstaben.Controls.Add(this.BTN_09);
            this.PNL_Buchstaben.Controls.Add(this.BTN_10);
            this.PNL_Buchstaben.Controls.Add(this.BTN_11);
            this.PNL_Buchstaben.Controls.Add(this.BTN_12);
            this.PNL_Buchstaben.Controls.Add(this.BTN_13);
            this.PNL_Buchstaben.Controls.Add(this.BTN_01);
            this.PNL_Buchstaben.Controls.Add(this.BTN_02);
            this.PNL_Buchstaben.Controls.Add(this.BTN_46);
            this.PNL_Buchstaben.Controls.Add(this.BTN_Shift);
            this.PNL_Buchstaben.Controls.Add(this.BTN_35);
            this.PNL_Buchstaben.Controls.Add(this.BTN_34);
            this.PNL_Buchstaben.Controls.Add(this.BTN_23);
            this.PNL_Buchstaben.Controls.Add(this.BTN_22);
            this.PNL_Buchstaben.Controls.Add(this.BTN_45);
            this.PNL_Buchstaben.Controls.Add(this.BTN_33);
            this.PNL_Buchstaben.Controls.Add(this.BTN_32);
            this.PNL_Buchstaben.Controls.Add(this.BTN_21);
            this.PNL_Buchstaben.Controls.Add(this.BTN_20);
            this.PNL_Buchstaben.Controls.Add(this.BTN_44);
            this.PNL_Buchstaben.Controls.Add(this.BTN_43);
            this.PNL_Buchstaben.Controls.Add(this.BTN_31);
            this.PNL_Buchstaben.Controls.Add(this.BTN_30);
            this.PNL_Buchstaben.Controls.Add(this.BTN_19);
            this.PNL_Buchstaben.Controls.Add(this.BTN_18);
            this.PNL_Buchstaben.Controls.Add(this.BTN_42);
            this.PNL_Buchstaben.Controls.Add(this.BTN_41);
            this.PNL_Buchstaben.Controls.Add(this.BTN_29);
            this.PNL_Buchstaben.Controls.Add(this.BTN_28);
            this.PNL_Buchstaben.Controls.Add(this.BTN_17);
            this.PNL_Buchstaben.Controls.Add(this.BTN_16);
            this.PNL_Buchstaben.Controls.Add(this.BTN_40);
            this.PNL_Buchstaben.Controls.Add(this.BTN_39);
            this.PNL_Buchstaben.Controls.Add(this.BTN_27);
            this.PNL_Buchstaben.Controls.Add(this.BTN_15);
            this.PNL_Buchstaben.Controls.Add(this.BTN_14);
            this.PNL_Buchstaben.Location = new System.Drawing.Point(0, 106);
            this.PNL_Buchstaben.Name = "PNL_Buchstaben";
            this.PNL_Buchstaben.Size = new System.Drawing.Size(1372, 418);
            this.PNL_Buchstaben.TabIndex = 157;
            // 
            // BTN_ALT
            // 
            this.BTN_ALT.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_ALT.ActiveBackgroundImage = null;
            this.BTN_ALT.ActiveImageIndex = -1;
            this.BTN_ALT.ActiveText = "";
            this.BTN_ALT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_ALT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_ALT.BorderColor = System.Drawing.Color.Black;
            this.BTN_ALT.CornerRadius = 25;
            this.BTN_ALT.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_ALT.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_ALT.DisableImage = true;
            this.BTN_ALT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_ALT.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_ALT.IsToggle = true;
            this.BTN_ALT.Location = new System.Drawing.Point(0, 212);
            this.BTN_ALT.MarkerColor = System.Drawing.Color.Red;
            this.BTN_ALT.Name = "BTN_ALT";
            this.BTN_ALT.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_ALT.Size = new System.Drawing.Size(206, 100);
            this.BTN_ALT.TabIndex = 148;
            this.BTN_ALT.Text = "ALT";
            this.BTN_ALT.Translate = false;
            this.BTN_ALT.UseVisualStyleBackColor = false;
            this.BTN_ALT.Visible = false;
            this.BTN_ALT.Click += new System.EventHandler(this.BTN_ALT_Click);
            // 
            // BTN_47
            // 
            this.BTN_47.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_47.ActiveBackgroundImage = null;
            this.BTN_47.ActiveImageIndex = -1;
            this.BTN_47.ActiveText = "";
            this.BTN_47.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_47.BorderColor = System.Drawing.Color.Black;
            this.BTN_47.CornerRadius = 25;
            this.BTN_47.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_47.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_47.DisableImage = true;
            this.BTN_47.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_47.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_47.Location = new System.Drawing.Point(1166, 318);
            this.BTN_47.MarkerColor = System.Drawing.Color.Red;
            this.BTN_47.Name = "BTN_47";
            this.BTN_47.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_47.Size = new System.Drawing.Size(100, 100);
            this.BTN_47.TabIndex = 140;
            this.BTN_47.Tag = ".:";
            this.BTN_47.Text = ".";
            this.BTN_47.Translate = false;
            this.BTN_47.UseVisualStyleBackColor = false;
            this.BTN_47.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_48
            // 
            this.BTN_48.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_48.ActiveBackgroundImage = null;
            this.BTN_48.ActiveImageIndex = -1;
            this.BTN_48.ActiveText = "";
            this.BTN_48.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_48.BorderColor = System.Drawing.Color.Black;
            this.BTN_48.CornerRadius = 25;
            this.BTN_48.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_48.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_48.DisableImage = true;
            this.BTN_48.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_48.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_48.Location = new System.Drawing.Point(1272, 318);
            this.BTN_48.MarkerColor = System.Drawing.Color.Red;
            this.BTN_48.Name = "BTN_48";
            this.BTN_48.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_48.Size = new System.Drawing.Size(100, 100);
            this.BTN_48.TabIndex = 139;
            this.BTN_48.Tag = "-_";
            this.BTN_48.Text = "-";
            this.BTN_48.Translate = false;
            this.BTN_48.UseVisualStyleBackColor = false;
            this.BTN_48.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_38
            // 
            this.BTN_38.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_38.ActiveBackgroundImage = null;
            this.BTN_38.ActiveImageIndex = -1;
            this.BTN_38.ActiveText = "";
            this.BTN_38.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_38.BorderColor = System.Drawing.Color.Black;
            this.BTN_38.CornerRadius = 25;
            this.BTN_38.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_38.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_38.DisableImage = true;
            this.BTN_38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_38.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_38.Location = new System.Drawing.Point(212, 318);
            this.BTN_38.MarkerColor = System.Drawing.Color.Red;
            this.BTN_38.Name = "BTN_38";
            this.BTN_38.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_38.Size = new System.Drawing.Size(100, 100);
            this.BTN_38.TabIndex = 138;
            this.BTN_38.Tag = "<>";
            this.BTN_38.Text = "<";
            this.BTN_38.Translate = false;
            this.BTN_38.UseVisualStyleBackColor = false;
            this.BTN_38.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_36
            // 
            this.BTN_36.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_36.ActiveBackgroundImage = null;
            this.BTN_36.ActiveImageIndex = -1;
            this.BTN_36.ActiveText = "";
            this.BTN_36.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_36.BorderColor = System.Drawing.Color.Black;
            this.BTN_36.CornerRadius = 25;
            this.BTN_36.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_36.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_36.DisableImage = true;
            this.BTN_36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_36.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_36.Location = new System.Drawing.Point(1166, 212);
            this.BTN_36.MarkerColor = System.Drawing.Color.Red;
            this.BTN_36.Name = "BTN_36";
            this.BTN_36.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_36.Size = new System.Drawing.Size(100, 100);
            this.BTN_36.TabIndex = 137;
            this.BTN_36.Tag = "öÖ";
            this.BTN_36.Text = "ö";
            this.BTN_36.Translate = false;
            this.BTN_36.UseVisualStyleBackColor = false;
            this.BTN_36.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_37
            // 
            this.BTN_37.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_37.ActiveBackgroundImage = null;
            this.BTN_37.ActiveImageIndex = -1;
            this.BTN_37.ActiveText = "";
            this.BTN_37.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_37.BorderColor = System.Drawing.Color.Black;
            this.BTN_37.CornerRadius = 25;
            this.BTN_37.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_37.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_37.DisableImage = true;
            this.BTN_37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_37.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_37.Location = new System.Drawing.Point(1272, 212);
            this.BTN_37.MarkerColor = System.Drawing.Color.Red;
            this.BTN_37.Name = "BTN_37";
            this.BTN_37.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_37.Size = new System.Drawing.Size(100, 100);
            this.BTN_37.TabIndex = 136;
            this.BTN_37.Tag = "äÄ";
            this.BTN_37.Text = "ä";
            this.BTN_37.Translate = false;
            this.BTN_37.UseVisualStyleBackColor = false;
            this.BTN_37.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_25
            // 
            this.BTN_25.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_25.ActiveBackgroundImage = null;
            this.BTN_25.ActiveImageIndex = -1;
            this.BTN_25.ActiveText = "";
            this.BTN_25.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_25.BorderColor = System.Drawing.Color.Black;
            this.BTN_25.CornerRadius = 25;
            this.BTN_25.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_25.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_25.DisableImage = true;
            this.BTN_25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_25.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_25.Location = new System.Drawing.Point(1166, 106);
            this.BTN_25.MarkerColor = System.Drawing.Color.Red;
            this.BTN_25.Name = "BTN_25";
            this.BTN_25.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_25.Size = new System.Drawing.Size(100, 100);
            this.BTN_25.TabIndex = 135;
            this.BTN_25.Tag = "+*";
            this.BTN_25.Text = "#";
            this.BTN_25.Translate = false;
            this.BTN_25.UseVisualStyleBackColor = false;
            this.BTN_25.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_24
            // 
            this.BTN_24.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_24.ActiveBackgroundImage = null;
            this.BTN_24.ActiveImageIndex = -1;
            this.BTN_24.ActiveText = "";
            this.BTN_24.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_24.BorderColor = System.Drawing.Color.Black;
            this.BTN_24.CornerRadius = 25;
            this.BTN_24.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_24.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_24.DisableImage = true;
            this.BTN_24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_24.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_24.Location = new System.Drawing.Point(1060, 106);
            this.BTN_24.MarkerColor = System.Drawing.Color.Red;
            this.BTN_24.Name = "BTN_24";
            this.BTN_24.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_24.Size = new System.Drawing.Size(100, 100);
            this.BTN_24.TabIndex = 134;
            this.BTN_24.Tag = "üÜ";
            this.BTN_24.Text = "ü";
            this.BTN_24.Translate = false;
            this.BTN_24.UseVisualStyleBackColor = false;
            this.BTN_24.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_26
            // 
            this.BTN_26.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_26.ActiveBackgroundImage = null;
            this.BTN_26.ActiveImageIndex = -1;
            this.BTN_26.ActiveText = "";
            this.BTN_26.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_26.BorderColor = System.Drawing.Color.Black;
            this.BTN_26.CornerRadius = 25;
            this.BTN_26.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_26.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_26.DisableImage = true;
            this.BTN_26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_26.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_26.Location = new System.Drawing.Point(1272, 106);
            this.BTN_26.MarkerColor = System.Drawing.Color.Red;
            this.BTN_26.Name = "BTN_26";
            this.BTN_26.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_26.Size = new System.Drawing.Size(100, 100);
            this.BTN_26.TabIndex = 133;
            this.BTN_26.Tag = "#\'";
            this.BTN_26.Text = "+";
            this.BTN_26.Translate = false;
            this.BTN_26.UseVisualStyleBackColor = false;
            this.BTN_26.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_03
            // 
            this.BTN_03.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_03.ActiveBackgroundImage = null;
            this.BTN_03.ActiveImageIndex = -1;
            this.BTN_03.ActiveText = "";
            this.BTN_03.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_03.BorderColor = System.Drawing.Color.Black;
            this.BTN_03.CornerRadius = 25;
            this.BTN_03.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_03.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_03.DisableImage = true;
            this.BTN_03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_03.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_03.Location = new System.Drawing.Point(212, 0);
            this.BTN_03.MarkerColor = System.Drawing.Color.Red;
            this.BTN_03.Name = "BTN_03";
            this.BTN_03.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_03.Size = new System.Drawing.Size(100, 100);
            this.BTN_03.TabIndex = 3;
            this.BTN_03.Tag = "2\"";
            this.BTN_03.Text = "2";
            this.BTN_03.Translate = false;
            this.BTN_03.UseVisualStyleBackColor = false;
            this.BTN_03.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_04
            // 
            this.BTN_04.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_04.ActiveBackgroundImage = null;
            this.BTN_04.ActiveImageIndex = -1;
            this.BTN_04.ActiveText = "";
            this.BTN_04.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_04.BorderColor = System.Drawing.Color.Black;
            this.BTN_04.CornerRadius = 25;
            this.BTN_04.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_04.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_04.DisableImage = true;
            this.BTN_04.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_04.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_04.Location = new System.Drawing.Point(318, 0);
            this.BTN_04.MarkerColor = System.Drawing.Color.Red;
            this.BTN_04.Name = "BTN_04";
            this.BTN_04.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_04.Size = new System.Drawing.Size(100, 100);
            this.BTN_04.TabIndex = 4;
            this.BTN_04.Tag = "3§";
            this.BTN_04.Text = "3";
            this.BTN_04.Translate = false;
            this.BTN_04.UseVisualStyleBackColor = false;
            this.BTN_04.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_05
            // 
            this.BTN_05.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_05.ActiveBackgroundImage = null;
            this.BTN_05.ActiveImageIndex = -1;
            this.BTN_05.ActiveText = "";
            this.BTN_05.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_05.BorderColor = System.Drawing.Color.Black;
            this.BTN_05.CornerRadius = 25;
            this.BTN_05.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_05.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_05.DisableImage = true;
            this.BTN_05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_05.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_05.Location = new System.Drawing.Point(424, 0);
            this.BTN_05.MarkerColor = System.Drawing.Color.Red;
            this.BTN_05.Name = "BTN_05";
            this.BTN_05.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_05.Size = new System.Drawing.Size(100, 100);
            this.BTN_05.TabIndex = 5;
            this.BTN_05.Tag = "4$";
            this.BTN_05.Text = "4";
            this.BTN_05.Translate = false;
            this.BTN_05.UseVisualStyleBackColor = false;
            this.BTN_05.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_06
            // 
            this.BTN_06.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_06.ActiveBackgroundImage = null;
            this.BTN_06.ActiveImageIndex = -1;
            this.BTN_06.ActiveText = "";
            this.BTN_06.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_06.BorderColor = System.Drawing.Color.Black;
            this.BTN_06.CornerRadius = 25;
            this.BTN_06.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_06.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_06.DisableImage = true;
            this.BTN_06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_06.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_06.Location = new System.Drawing.Point(530, 0);
            this.BTN_06.MarkerColor = System.Drawing.Color.Red;
            this.BTN_06.Name = "BTN_06";
            this.BTN_06.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_06.Size = new System.Drawing.Size(100, 100);
            this.BTN_06.TabIndex = 6;
            this.BTN_06.Tag = "5%";
            this.BTN_06.Text = "5";
            this.BTN_06.Translate = false;
            this.BTN_06.UseVisualStyleBackColor = false;
            this.BTN_06.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_07
            // 
            this.BTN_07.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_07.ActiveBackgroundImage = null;
            this.BTN_07.ActiveImageIndex = -1;
            this.BTN_07.ActiveText = "";
            this.BTN_07.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_07.BorderColor = System.Drawing.Color.Black;
            this.BTN_07.CornerRadius = 25;
            this.BTN_07.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_07.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_07.DisableImage = true;
            this.BTN_07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_07.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_07.Location = new System.Drawing.Point(636, 0);
            this.BTN_07.MarkerColor = System.Drawing.Color.Red;
            this.BTN_07.Name = "BTN_07";
            this.BTN_07.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_07.Size = new System.Drawing.Size(100, 100);
            this.BTN_07.TabIndex = 7;
            this.BTN_07.Tag = "6&";
            this.BTN_07.Text = "6";
            this.BTN_07.Translate = false;
            this.BTN_07.UseVisualStyleBackColor = false;
            this.BTN_07.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_08
            // 
            this.BTN_08.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_08.ActiveBackgroundImage = null;
            this.BTN_08.ActiveImageIndex = -1;
            this.BTN_08.ActiveText = "";
            this.BTN_08.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_08.BorderColor = System.Drawing.Color.Black;
            this.BTN_08.CornerRadius = 25;
            this.BTN_08.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_08.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_08.DisableImage = true;
            this.BTN_08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_08.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_08.Location = new System.Drawing.Point(742, 0);
            this.BTN_08.MarkerColor = System.Drawing.Color.Red;
            this.BTN_08.Name = "BTN_08";
            this.BTN_08.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_08.Size = new System.Drawing.Size(100, 100);
            this.BTN_08.TabIndex = 7;
            this.BTN_08.Tag = "7/";
            this.BTN_08.Text = "7";
            this.BTN_08.Translate = false;
            this.BTN_08.UseVisualStyleBackColor = false;
            this.BTN_08.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_09
            // 
            this.BTN_09.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_09.ActiveBackgroundImage = null;
            this.BTN_09.ActiveImageIndex = -1;
            this.BTN_09.ActiveText = "";
            this.BTN_09.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_09.BorderColor = System.Drawing.Color.Black;
            this.BTN_09.CornerRadius = 25;
            this.BTN_09.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_09.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_09.DisableImage = true;
            this.BTN_09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_09.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_09.Location = new System.Drawing.Point(848, 0);
            this.BTN_09.MarkerColor = System.Drawing.Color.Red;
            this.BTN_09.Name = "BTN_09";
            this.BTN_09.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_09.Size = new System.Drawing.Size(100, 100);
            this.BTN_09.TabIndex = 8;
            this.BTN_09.Tag = "8(";
            this.BTN_09.Text = "8";
            this.BTN_09.Translate = false;
            this.BTN_09.UseVisualStyleBackColor = false;
            this.BTN_09.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_10
            // 
            this.BTN_10.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_10.ActiveBackgroundImage = null;
            this.BTN_10.ActiveImageIndex = -1;
            this.BTN_10.ActiveText = "";
            this.BTN_10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_10.BorderColor = System.Drawing.Color.Black;
            this.BTN_10.CornerRadius = 25;
            this.BTN_10.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_10.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_10.DisableImage = true;
            this.BTN_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_10.Location = new System.Drawing.Point(954, 0);
            this.BTN_10.MarkerColor = System.Drawing.Color.Red;
            this.BTN_10.Name = "BTN_10";
            this.BTN_10.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_10.Size = new System.Drawing.Size(100, 100);
            this.BTN_10.TabIndex = 9;
            this.BTN_10.Tag = "9)";
            this.BTN_10.Text = "9";
            this.BTN_10.Translate = false;
            this.BTN_10.UseVisualStyleBackColor = false;
            this.BTN_10.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_11
            // 
            this.BTN_11.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_11.ActiveBackgroundImage = null;
            this.BTN_11.ActiveImageIndex = -1;
            this.BTN_11.ActiveText = "";
            this.BTN_11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_11.BorderColor = System.Drawing.Color.Black;
            this.BTN_11.CornerRadius = 25;
            this.BTN_11.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_11.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_11.DisableImage = true;
            this.BTN_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_11.Location = new System.Drawing.Point(1060, 0);
            this.BTN_11.MarkerColor = System.Drawing.Color.Red;
            this.BTN_11.Name = "BTN_11";
            this.BTN_11.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_11.Size = new System.Drawing.Size(100, 100);
            this.BTN_11.TabIndex = 10;
            this.BTN_11.Tag = "0=";
            this.BTN_11.Text = "0";
            this.BTN_11.Translate = false;
            this.BTN_11.UseVisualStyleBackColor = false;
            this.BTN_11.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_12
            // 
            this.BTN_12.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_12.ActiveBackgroundImage = null;
            this.BTN_12.ActiveImageIndex = -1;
            this.BTN_12.ActiveText = "";
            this.BTN_12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_12.BorderColor = System.Drawing.Color.Black;
            this.BTN_12.CornerRadius = 25;
            this.BTN_12.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_12.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_12.DisableImage = true;
            this.BTN_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_12.Location = new System.Drawing.Point(1166, 0);
            this.BTN_12.MarkerColor = System.Drawing.Color.Red;
            this.BTN_12.Name = "BTN_12";
            this.BTN_12.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_12.Size = new System.Drawing.Size(100, 100);
            this.BTN_12.TabIndex = 123;
            this.BTN_12.Tag = "ß?";
            this.BTN_12.Text = "ß";
            this.BTN_12.Translate = false;
            this.BTN_12.UseVisualStyleBackColor = false;
            this.BTN_12.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_13
            // 
            this.BTN_13.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_13.ActiveBackgroundImage = null;
            this.BTN_13.ActiveImageIndex = -1;
            this.BTN_13.ActiveText = "";
            this.BTN_13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_13.BorderColor = System.Drawing.Color.Black;
            this.BTN_13.CornerRadius = 25;
            this.BTN_13.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_13.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_13.DisableImage = true;
            this.BTN_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_13.Location = new System.Drawing.Point(1272, 0);
            this.BTN_13.MarkerColor = System.Drawing.Color.Red;
            this.BTN_13.Name = "BTN_13";
            this.BTN_13.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_13.Size = new System.Drawing.Size(100, 100);
            this.BTN_13.TabIndex = 122;
            this.BTN_13.Tag = "´`";
            this.BTN_13.Text = "´";
            this.BTN_13.Translate = false;
            this.BTN_13.UseVisualStyleBackColor = false;
            this.BTN_13.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_01
            // 
            this.BTN_01.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_01.ActiveBackgroundImage = null;
            this.BTN_01.ActiveImageIndex = -1;
            this.BTN_01.ActiveText = "";
            this.BTN_01.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_01.BorderColor = System.Drawing.Color.Black;
            this.BTN_01.CornerRadius = 25;
            this.BTN_01.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_01.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_01.DisableImage = true;
            this.BTN_01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_01.Location = new System.Drawing.Point(0, 0);
            this.BTN_01.MarkerColor = System.Drawing.Color.Red;
            this.BTN_01.Name = "BTN_01";
            this.BTN_01.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_01.Size = new System.Drawing.Size(100, 100);
            this.BTN_01.TabIndex = 1;
            this.BTN_01.Tag = "^°";
            this.BTN_01.Text = "^";
            this.BTN_01.Translate = false;
            this.BTN_01.UseVisualStyleBackColor = false;
            this.BTN_01.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_02
            // 
            this.BTN_02.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_02.ActiveBackgroundImage = null;
            this.BTN_02.ActiveImageIndex = -1;
            this.BTN_02.ActiveText = "";
            this.BTN_02.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_02.BorderColor = System.Drawing.Color.Black;
            this.BTN_02.CornerRadius = 25;
            this.BTN_02.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_02.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_02.DisableImage = true;
            this.BTN_02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_02.Location = new System.Drawing.Point(106, 0);
            this.BTN_02.MarkerColor = System.Drawing.Color.Red;
            this.BTN_02.Name = "BTN_02";
            this.BTN_02.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_02.Size = new System.Drawing.Size(100, 100);
            this.BTN_02.TabIndex = 2;
            this.BTN_02.Tag = "1!";
            this.BTN_02.Text = "1";
            this.BTN_02.Translate = false;
            this.BTN_02.UseVisualStyleBackColor = false;
            this.BTN_02.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_46
            // 
            this.BTN_46.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_46.ActiveBackgroundImage = null;
            this.BTN_46.ActiveImageIndex = -1;
            this.BTN_46.ActiveText = "";
            this.BTN_46.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_46.BorderColor = System.Drawing.Color.Black;
            this.BTN_46.CornerRadius = 25;
            this.BTN_46.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_46.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_46.DisableImage = true;
            this.BTN_46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_46.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_46.Location = new System.Drawing.Point(1060, 318);
            this.BTN_46.MarkerColor = System.Drawing.Color.Red;
            this.BTN_46.Name = "BTN_46";
            this.BTN_46.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_46.Size = new System.Drawing.Size(100, 100);
            this.BTN_46.TabIndex = 119;
            this.BTN_46.Tag = ",;";
            this.BTN_46.Text = ",";
            this.BTN_46.Translate = false;
            this.BTN_46.UseVisualStyleBackColor = false;
            this.BTN_46.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Shift
            // 
            this.BTN_Shift.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Shift.ActiveBackgroundImage = null;
            this.BTN_Shift.ActiveImageIndex = -1;
            this.BTN_Shift.ActiveText = "";
            this.BTN_Shift.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Shift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Shift.BorderColor = System.Drawing.Color.Black;
            this.BTN_Shift.CornerRadius = 25;
            this.BTN_Shift.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Shift.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Shift.DisableImage = true;
            this.BTN_Shift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Shift.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Shift.ImageIndex = 1;
            this.BTN_Shift.ImageList = this.IMG_Shift;
            this.BTN_Shift.Location = new System.Drawing.Point(0, 318);
            this.BTN_Shift.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Shift.Name = "BTN_Shift";
            this.BTN_Shift.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Shift.Size = new System.Drawing.Size(206, 100);
            this.BTN_Shift.TabIndex = 118;
            this.BTN_Shift.Translate = false;
            this.BTN_Shift.UseVisualStyleBackColor = false;
            this.BTN_Shift.Click += new System.EventHandler(this.BTN_Shift_Click);
            // 
            // IMG_Shift
            // 
            this.IMG_Shift.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_Shift.ImageStream")));
            this.IMG_Shift.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_Shift.Images.SetKeyName(0, "PfeilUnten.png");
            this.IMG_Shift.Images.SetKeyName(1, "PfeilOben.png");
            // 
            // BTN_35
            // 
            this.BTN_35.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_35.ActiveBackgroundImage = null;
            this.BTN_35.ActiveImageIndex = -1;
            this.BTN_35.ActiveText = "";
            this.BTN_35.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_35.BorderColor = System.Drawing.Color.Black;
            this.BTN_35.CornerRadius = 25;
            this.BTN_35.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_35.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_35.DisableImage = true;
            this.BTN_35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_35.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_35.Location = new System.Drawing.Point(1060, 212);
            this.BTN_35.MarkerColor = System.Drawing.Color.Red;
            this.BTN_35.Name = "BTN_35";
            this.BTN_35.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_35.Size = new System.Drawing.Size(100, 100);
            this.BTN_35.TabIndex = 117;
            this.BTN_35.Tag = "lL";
            this.BTN_35.Text = "l";
            this.BTN_35.Translate = false;
            this.BTN_35.UseVisualStyleBackColor = false;
            this.BTN_35.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_34
            // 
            this.BTN_34.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_34.ActiveBackgroundImage = null;
            this.BTN_34.ActiveImageIndex = -1;
            this.BTN_34.ActiveText = "";
            this.BTN_34.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_34.BorderColor = System.Drawing.Color.Black;
            this.BTN_34.CornerRadius = 25;
            this.BTN_34.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_34.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_34.DisableImage = true;
            this.BTN_34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_34.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_34.Location = new System.Drawing.Point(954, 212);
            this.BTN_34.MarkerColor = System.Drawing.Color.Red;
            this.BTN_34.Name = "BTN_34";
            this.BTN_34.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_34.Size = new System.Drawing.Size(100, 100);
            this.BTN_34.TabIndex = 116;
            this.BTN_34.Tag = "kK";
            this.BTN_34.Text = "k";
            this.BTN_34.Translate = false;
            this.BTN_34.UseVisualStyleBackColor = false;
            this.BTN_34.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_23
            // 
            this.BTN_23.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_23.ActiveBackgroundImage = null;
            this.BTN_23.ActiveImageIndex = -1;
            this.BTN_23.ActiveText = "";
            this.BTN_23.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_23.BorderColor = System.Drawing.Color.Black;
            this.BTN_23.CornerRadius = 25;
            this.BTN_23.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_23.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_23.DisableImage = true;
            this.BTN_23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_23.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_23.Location = new System.Drawing.Point(954, 106);
            this.BTN_23.MarkerColor = System.Drawing.Color.Red;
            this.BTN_23.Name = "BTN_23";
            this.BTN_23.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_23.Size = new System.Drawing.Size(100, 100);
            this.BTN_23.TabIndex = 115;
            this.BTN_23.Tag = "pP";
            this.BTN_23.Text = "p";
            this.BTN_23.Translate = false;
            this.BTN_23.UseVisualStyleBackColor = false;
            this.BTN_23.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_22
            // 
            this.BTN_22.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_22.ActiveBackgroundImage = null;
            this.BTN_22.ActiveImageIndex = -1;
            this.BTN_22.ActiveText = "";
            this.BTN_22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_22.BorderColor = System.Drawing.Color.Black;
            this.BTN_22.CornerRadius = 25;
            this.BTN_22.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_22.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_22.DisableImage = true;
            this.BTN_22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_22.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_22.Location = new System.Drawing.Point(848, 106);
            this.BTN_22.MarkerColor = System.Drawing.Color.Red;
            this.BTN_22.Name = "BTN_22";
            this.BTN_22.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_22.Size = new System.Drawing.Size(100, 100);
            this.BTN_22.TabIndex = 114;
            this.BTN_22.Tag = "oO";
            this.BTN_22.Text = "o";
            this.BTN_22.Translate = false;
            this.BTN_22.UseVisualStyleBackColor = false;
            this.BTN_22.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_45
            // 
            this.BTN_45.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_45.ActiveBackgroundImage = null;
            this.BTN_45.ActiveImageIndex = -1;
            this.BTN_45.ActiveText = "";
            this.BTN_45.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_45.BorderColor = System.Drawing.Color.Black;
            this.BTN_45.CornerRadius = 25;
            this.BTN_45.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_45.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_45.DisableImage = true;
            this.BTN_45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_45.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_45.Location = new System.Drawing.Point(954, 318);
            this.BTN_45.MarkerColor = System.Drawing.Color.Red;
            this.BTN_45.Name = "BTN_45";
            this.BTN_45.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_45.Size = new System.Drawing.Size(100, 100);
            this.BTN_45.TabIndex = 112;
            this.BTN_45.Tag = "mM";
            this.BTN_45.Text = "m";
            this.BTN_45.Translate = false;
            this.BTN_45.UseVisualStyleBackColor = false;
            this.BTN_45.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_33
            // 
            this.BTN_33.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_33.ActiveBackgroundImage = null;
            this.BTN_33.ActiveImageIndex = -1;
            this.BTN_33.ActiveText = "";
            this.BTN_33.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_33.BorderColor = System.Drawing.Color.Black;
            this.BTN_33.CornerRadius = 25;
            this.BTN_33.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_33.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_33.DisableImage = true;
            this.BTN_33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_33.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_33.Location = new System.Drawing.Point(848, 212);
            this.BTN_33.MarkerColor = System.Drawing.Color.Red;
            this.BTN_33.Name = "BTN_33";
            this.BTN_33.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_33.Size = new System.Drawing.Size(100, 100);
            this.BTN_33.TabIndex = 111;
            this.BTN_33.Tag = "jJ";
            this.BTN_33.Text = "j";
            this.BTN_33.Translate = false;
            this.BTN_33.UseVisualStyleBackColor = false;
            this.BTN_33.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_32
            // 
            this.BTN_32.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_32.ActiveBackgroundImage = null;
            this.BTN_32.ActiveImageIndex = -1;
            this.BTN_32.ActiveText = "";
            this.BTN_32.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_32.BorderColor = System.Drawing.Color.Black;
            this.BTN_32.CornerRadius = 25;
            this.BTN_32.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_32.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_32.DisableImage = true;
            this.BTN_32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_32.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_32.Location = new System.Drawing.Point(742, 212);
            this.BTN_32.MarkerColor = System.Drawing.Color.Red;
            this.BTN_32.Name = "BTN_32";
            this.BTN_32.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_32.Size = new System.Drawing.Size(100, 100);
            this.BTN_32.TabIndex = 110;
            this.BTN_32.Tag = "hH";
            this.BTN_32.Text = "h";
            this.BTN_32.Translate = false;
            this.BTN_32.UseVisualStyleBackColor = false;
            this.BTN_32.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_21
            // 
            this.BTN_21.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_21.ActiveBackgroundImage = null;
            this.BTN_21.ActiveImageIndex = -1;
            this.BTN_21.ActiveText = "";
            this.BTN_21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_21.BorderColor = System.Drawing.Color.Black;
            this.BTN_21.CornerRadius = 25;
            this.BTN_21.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_21.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_21.DisableImage = true;
            this.BTN_21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_21.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_21.Location = new System.Drawing.Point(742, 106);
            this.BTN_21.MarkerColor = System.Drawing.Color.Red;
            this.BTN_21.Name = "BTN_21";
            this.BTN_21.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_21.Size = new System.Drawing.Size(100, 100);
            this.BTN_21.TabIndex = 109;
            this.BTN_21.Tag = "iI";
            this.BTN_21.Text = "i";
            this.BTN_21.Translate = false;
            this.BTN_21.UseVisualStyleBackColor = false;
            this.BTN_21.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_20
            // 
            this.BTN_20.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_20.ActiveBackgroundImage = null;
            this.BTN_20.ActiveImageIndex = -1;
            this.BTN_20.ActiveText = "";
            this.BTN_20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_20.BorderColor = System.Drawing.Color.Black;
            this.BTN_20.CornerRadius = 25;
            this.BTN_20.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_20.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_20.DisableImage = true;
            this.BTN_20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_20.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_20.Location = new System.Drawing.Point(636, 106);
            this.BTN_20.MarkerColor = System.Drawing.Color.Red;
            this.BTN_20.Name = "BTN_20";
            this.BTN_20.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_20.Size = new System.Drawing.Size(100, 100);
            this.BTN_20.TabIndex = 108;
            this.BTN_20.Tag = "uU";
            this.BTN_20.Text = "u";
            this.BTN_20.Translate = false;
            this.BTN_20.UseVisualStyleBackColor = false;
            this.BTN_20.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_44
            // 
            this.BTN_44.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_44.ActiveBackgroundImage = null;
            this.BTN_44.ActiveImageIndex = -1;
            this.BTN_44.ActiveText = "";
            this.BTN_44.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_44.BorderColor = System.Drawing.Color.Black;
            this.BTN_44.CornerRadius = 25;
            this.BTN_44.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_44.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_44.DisableImage = true;
            this.BTN_44.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_44.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_44.Location = new System.Drawing.Point(848, 318);
            this.BTN_44.MarkerColor = System.Drawing.Color.Red;
            this.BTN_44.Name = "BTN_44";
            this.BTN_44.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_44.Size = new System.Drawing.Size(100, 100);
            this.BTN_44.TabIndex = 107;
            this.BTN_44.Tag = "nN";
            this.BTN_44.Text = "n";
            this.BTN_44.Translate = false;
            this.BTN_44.UseVisualStyleBackColor = false;
            this.BTN_44.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_43
            // 
            this.BTN_43.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_43.ActiveBackgroundImage = null;
            this.BTN_43.ActiveImageIndex = -1;
            this.BTN_43.ActiveText = "";
            this.BTN_43.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_43.BorderColor = System.Drawing.Color.Black;
            this.BTN_43.CornerRadius = 25;
            this.BTN_43.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_43.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_43.DisableImage = true;
            this.BTN_43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_43.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_43.Location = new System.Drawing.Point(742, 318);
            this.BTN_43.MarkerColor = System.Drawing.Color.Red;
            this.BTN_43.Name = "BTN_43";
            this.BTN_43.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_43.Size = new System.Drawing.Size(100, 100);
            this.BTN_43.TabIndex = 106;
            this.BTN_43.Tag = "bB";
            this.BTN_43.Text = "b";
            this.BTN_43.Translate = false;
            this.BTN_43.UseVisualStyleBackColor = false;
            this.BTN_43.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_31
            // 
            this.BTN_31.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_31.ActiveBackgroundImage = null;
            this.BTN_31.ActiveImageIndex = -1;
            this.BTN_31.ActiveText = "";
            this.BTN_31.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_31.BorderColor = System.Drawing.Color.Black;
            this.BTN_31.CornerRadius = 25;
            this.BTN_31.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_31.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_31.DisableImage = true;
            this.BTN_31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_31.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_31.Location = new System.Drawing.Point(636, 212);
            this.BTN_31.MarkerColor = System.Drawing.Color.Red;
            this.BTN_31.Name = "BTN_31";
            this.BTN_31.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_31.Size = new System.Drawing.Size(100, 100);
            this.BTN_31.TabIndex = 105;
            this.BTN_31.Tag = "gG";
            this.BTN_31.Text = "g";
            this.BTN_31.Translate = false;
            this.BTN_31.UseVisualStyleBackColor = false;
            this.BTN_31.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_30
            // 
            this.BTN_30.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_30.ActiveBackgroundImage = null;
            this.BTN_30.ActiveImageIndex = -1;
            this.BTN_30.ActiveText = "";
            this.BTN_30.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_30.BorderColor = System.Drawing.Color.Black;
            this.BTN_30.CornerRadius = 25;
            this.BTN_30.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_30.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_30.DisableImage = true;
            this.BTN_30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_30.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_30.Location = new System.Drawing.Point(530, 212);
            this.BTN_30.MarkerColor = System.Drawing.Color.Red;
            this.BTN_30.Name = "BTN_30";
            this.BTN_30.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_30.Size = new System.Drawing.Size(100, 100);
            this.BTN_30.TabIndex = 104;
            this.BTN_30.Tag = "fF";
            this.BTN_30.Text = "f";
            this.BTN_30.Translate = false;
            this.BTN_30.UseVisualStyleBackColor = false;
            this.BTN_30.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_19
            // 
            this.BTN_19.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_19.ActiveBackgroundImage = null;
            this.BTN_19.ActiveImageIndex = -1;
            this.BTN_19.ActiveText = "";
            this.BTN_19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_19.BorderColor = System.Drawing.Color.Black;
            this.BTN_19.CornerRadius = 25;
            this.BTN_19.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_19.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_19.DisableImage = true;
            this.BTN_19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_19.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_19.Location = new System.Drawing.Point(530, 106);
            this.BTN_19.MarkerColor = System.Drawing.Color.Red;
            this.BTN_19.Name = "BTN_19";
            this.BTN_19.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_19.Size = new System.Drawing.Size(100, 100);
            this.BTN_19.TabIndex = 103;
            this.BTN_19.Tag = "zZ";
            this.BTN_19.Text = "z";
            this.BTN_19.Translate = false;
            this.BTN_19.UseVisualStyleBackColor = false;
            this.BTN_19.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_18
            // 
            this.BTN_18.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_18.ActiveBackgroundImage = null;
            this.BTN_18.ActiveImageIndex = -1;
            this.BTN_18.ActiveText = "";
            this.BTN_18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_18.BorderColor = System.Drawing.Color.Black;
            this.BTN_18.CornerRadius = 25;
            this.BTN_18.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_18.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_18.DisableImage = true;
            this.BTN_18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_18.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_18.Location = new System.Drawing.Point(424, 106);
            this.BTN_18.MarkerColor = System.Drawing.Color.Red;
            this.BTN_18.Name = "BTN_18";
            this.BTN_18.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_18.Size = new System.Drawing.Size(100, 100);
            this.BTN_18.TabIndex = 102;
            this.BTN_18.Tag = "tT";
            this.BTN_18.Text = "t";
            this.BTN_18.Translate = false;
            this.BTN_18.UseVisualStyleBackColor = false;
            this.BTN_18.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_42
            // 
            this.BTN_42.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_42.ActiveBackgroundImage = null;
            this.BTN_42.ActiveImageIndex = -1;
            this.BTN_42.ActiveText = "";
            this.BTN_42.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_42.BorderColor = System.Drawing.Color.Black;
            this.BTN_42.CornerRadius = 25;
            this.BTN_42.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_42.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_42.DisableImage = true;
            this.BTN_42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_42.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_42.Location = new System.Drawing.Point(636, 318);
            this.BTN_42.MarkerColor = System.Drawing.Color.Red;
            this.BTN_42.Name = "BTN_42";
            this.BTN_42.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_42.Size = new System.Drawing.Size(100, 100);
            this.BTN_42.TabIndex = 101;
            this.BTN_42.Tag = "vV";
            this.BTN_42.Text = "v";
            this.BTN_42.Translate = false;
            this.BTN_42.UseVisualStyleBackColor = false;
            this.BTN_42.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_41
            // 
            this.BTN_41.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_41.ActiveBackgroundImage = null;
            this.BTN_41.ActiveImageIndex = -1;
            this.BTN_41.ActiveText = "";
            this.BTN_41.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_41.BorderColor = System.Drawing.Color.Black;
            this.BTN_41.CornerRadius = 25;
            this.BTN_41.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_41.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_41.DisableImage = true;
            this.BTN_41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_41.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_41.Location = new System.Drawing.Point(530, 318);
            this.BTN_41.MarkerColor = System.Drawing.Color.Red;
            this.BTN_41.Name = "BTN_41";
            this.BTN_41.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_41.Size = new System.Drawing.Size(100, 100);
            this.BTN_41.TabIndex = 100;
            this.BTN_41.Tag = "cC";
            this.BTN_41.Text = "c";
            this.BTN_41.Translate = false;
            this.BTN_41.UseVisualStyleBackColor = false;
            this.BTN_41.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_29
            // 
            this.BTN_29.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_29.ActiveBackgroundImage = null;
            this.BTN_29.ActiveImageIndex = -1;
            this.BTN_29.ActiveText = "";
            this.BTN_29.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_29.BorderColor = System.Drawing.Color.Black;
            this.BTN_29.CornerRadius = 25;
            this.BTN_29.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_29.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_29.DisableImage = true;
            this.BTN_29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_29.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_29.Location = new System.Drawing.Point(424, 212);
            this.BTN_29.MarkerColor = System.Drawing.Color.Red;
            this.BTN_29.Name = "BTN_29";
            this.BTN_29.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_29.Size = new System.Drawing.Size(100, 100);
            this.BTN_29.TabIndex = 99;
            this.BTN_29.Tag = "dD";
            this.BTN_29.Text = "d";
            this.BTN_29.Translate = false;
            this.BTN_29.UseVisualStyleBackColor = false;
            this.BTN_29.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_28
            // 
            this.BTN_28.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_28.ActiveBackgroundImage = null;
            this.BTN_28.ActiveImageIndex = -1;
            this.BTN_28.ActiveText = "";
            this.BTN_28.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_28.BorderColor = System.Drawing.Color.Black;
            this.BTN_28.CornerRadius = 25;
            this.BTN_28.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_28.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_28.DisableImage = true;
            this.BTN_28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_28.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_28.Location = new System.Drawing.Point(318, 212);
            this.BTN_28.MarkerColor = System.Drawing.Color.Red;
            this.BTN_28.Name = "BTN_28";
            this.BTN_28.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_28.Size = new System.Drawing.Size(100, 100);
            this.BTN_28.TabIndex = 98;
            this.BTN_28.Tag = "sS";
            this.BTN_28.Text = "s";
            this.BTN_28.Translate = false;
            this.BTN_28.UseVisualStyleBackColor = false;
            this.BTN_28.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_17
            // 
            this.BTN_17.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_17.ActiveBackgroundImage = null;
            this.BTN_17.ActiveImageIndex = -1;
            this.BTN_17.ActiveText = "";
            this.BTN_17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_17.BorderColor = System.Drawing.Color.Black;
            this.BTN_17.CornerRadius = 25;
            this.BTN_17.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_17.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_17.DisableImage = true;
            this.BTN_17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_17.Location = new System.Drawing.Point(318, 106);
            this.BTN_17.MarkerColor = System.Drawing.Color.Red;
            this.BTN_17.Name = "BTN_17";
            this.BTN_17.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_17.Size = new System.Drawing.Size(100, 100);
            this.BTN_17.TabIndex = 97;
            this.BTN_17.Tag = "rR";
            this.BTN_17.Text = "r";
            this.BTN_17.Translate = false;
            this.BTN_17.UseVisualStyleBackColor = false;
            this.BTN_17.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_16
            // 
            this.BTN_16.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_16.ActiveBackgroundImage = null;
            this.BTN_16.ActiveImageIndex = -1;
            this.BTN_16.ActiveText = "";
            this.BTN_16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_16.BorderColor = System.Drawing.Color.Black;
            this.BTN_16.CornerRadius = 25;
            this.BTN_16.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_16.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_16.DisableImage = true;
            this.BTN_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_16.Location = new System.Drawing.Point(212, 106);
            this.BTN_16.MarkerColor = System.Drawing.Color.Red;
            this.BTN_16.Name = "BTN_16";
            this.BTN_16.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_16.Size = new System.Drawing.Size(100, 100);
            this.BTN_16.TabIndex = 96;
            this.BTN_16.Tag = "eE";
            this.BTN_16.Text = "e";
            this.BTN_16.Translate = false;
            this.BTN_16.UseVisualStyleBackColor = false;
            this.BTN_16.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_40
            // 
            this.BTN_40.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_40.ActiveBackgroundImage = null;
            this.BTN_40.ActiveImageIndex = -1;
            this.BTN_40.ActiveText = "";
            this.BTN_40.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_40.BorderColor = System.Drawing.Color.Black;
            this.BTN_40.CornerRadius = 25;
            this.BTN_40.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_40.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_40.DisableImage = true;
            this.BTN_40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_40.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_40.Location = new System.Drawing.Point(424, 318);
            this.BTN_40.MarkerColor = System.Drawing.Color.Red;
            this.BTN_40.Name = "BTN_40";
            this.BTN_40.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_40.Size = new System.Drawing.Size(100, 100);
            this.BTN_40.TabIndex = 95;
            this.BTN_40.Tag = "xX";
            this.BTN_40.Text = "x";
            this.BTN_40.Translate = false;
            this.BTN_40.UseVisualStyleBackColor = false;
            this.BTN_40.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_39
            // 
            this.BTN_39.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_39.ActiveBackgroundImage = null;
            this.BTN_39.ActiveImageIndex = -1;
            this.BTN_39.ActiveText = "";
            this.BTN_39.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_39.BorderColor = System.Drawing.Color.Black;
            this.BTN_39.CornerRadius = 25;
            this.BTN_39.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_39.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_39.DisableImage = true;
            this.BTN_39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_39.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_39.Location = new System.Drawing.Point(318, 318);
            this.BTN_39.MarkerColor = System.Drawing.Color.Red;
            this.BTN_39.Name = "BTN_39";
            this.BTN_39.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_39.Size = new System.Drawing.Size(100, 100);
            this.BTN_39.TabIndex = 94;
            this.BTN_39.Tag = "yY";
            this.BTN_39.Text = "y";
            this.BTN_39.Translate = false;
            this.BTN_39.UseVisualStyleBackColor = false;
            this.BTN_39.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_27
            // 
            this.BTN_27.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_27.ActiveBackgroundImage = null;
            this.BTN_27.ActiveImageIndex = -1;
            this.BTN_27.ActiveText = "";
            this.BTN_27.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_27.BorderColor = System.Drawing.Color.Black;
            this.BTN_27.CornerRadius = 25;
            this.BTN_27.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_27.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_27.DisableImage = true;
            this.BTN_27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_27.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_27.Location = new System.Drawing.Point(212, 212);
            this.BTN_27.MarkerColor = System.Drawing.Color.Red;
            this.BTN_27.Name = "BTN_27";
            this.BTN_27.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_27.Size = new System.Drawing.Size(100, 100);
            this.BTN_27.TabIndex = 93;
            this.BTN_27.Tag = "aA";
            this.BTN_27.Text = "a";
            this.BTN_27.Translate = false;
            this.BTN_27.UseVisualStyleBackColor = false;
            this.BTN_27.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_15
            // 
            this.BTN_15.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_15.ActiveBackgroundImage = null;
            this.BTN_15.ActiveImageIndex = -1;
            this.BTN_15.ActiveText = "";
            this.BTN_15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_15.BorderColor = System.Drawing.Color.Black;
            this.BTN_15.CornerRadius = 25;
            this.BTN_15.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_15.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_15.DisableImage = true;
            this.BTN_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_15.Location = new System.Drawing.Point(106, 106);
            this.BTN_15.MarkerColor = System.Drawing.Color.Red;
            this.BTN_15.Name = "BTN_15";
            this.BTN_15.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_15.Size = new System.Drawing.Size(100, 100);
            this.BTN_15.TabIndex = 91;
            this.BTN_15.Tag = "wW";
            this.BTN_15.Text = "w";
            this.BTN_15.Translate = false;
            this.BTN_15.UseVisualStyleBackColor = false;
            this.BTN_15.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_14
            // 
            this.BTN_14.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_14.ActiveBackgroundImage = null;
            this.BTN_14.ActiveImageIndex = -1;
            this.BTN_14.ActiveText = "";
            this.BTN_14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_14.BorderColor = System.Drawing.Color.Black;
            this.BTN_14.CornerRadius = 25;
            this.BTN_14.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_14.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_14.DisableImage = true;
            this.BTN_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_14.Location = new System.Drawing.Point(0, 106);
            this.BTN_14.MarkerColor = System.Drawing.Color.Red;
            this.BTN_14.Name = "BTN_14";
            this.BTN_14.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_14.Size = new System.Drawing.Size(100, 100);
            this.BTN_14.TabIndex = 90;
            this.BTN_14.Tag = "qQ";
            this.BTN_14.Text = "q";
            this.BTN_14.Translate = false;
            this.BTN_14.UseVisualStyleBackColor = false;
            this.BTN_14.Click += new System.EventHandler(this.Button_Click);
            // 
            // PNL_ALT
            // 
            this.PNL_ALT.Controls.Add(this.BTN_A2);
            this.PNL_ALT.Controls.Add(this.BTN_A1);
            this.PNL_ALT.Controls.Add(this.BTN_A6);
            this.PNL_ALT.Controls.Add(this.BTN_A7);
            this.PNL_ALT.Controls.Add(this.BTN_A5);
            this.PNL_ALT.Controls.Add(this.BTN_A8);
            this.PNL_ALT.Controls.Add(this.BTN_A4);
            this.PNL_ALT.Controls.Add(this.BTN_A9);
            this.PNL_ALT.Controls.Add(this.BTN_A3);
            this.PNL_ALT.Location = new System.Drawing.Point(172, 0);
            this.PNL_ALT.Name = "PNL_ALT";
            this.PNL_ALT.Size = new System.Drawing.Size(948, 100);
            this.PNL_ALT.TabIndex = 158;
            // 
            // BTN_A2
            // 
            this.BTN_A2.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A2.ActiveBackgroundImage = null;
            this.BTN_A2.ActiveImageIndex = -1;
            this.BTN_A2.ActiveText = "";
            this.BTN_A2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A2.BorderColor = System.Drawing.Color.Black;
            this.BTN_A2.CornerRadius = 25;
            this.BTN_A2.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A2.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A2.DisableImage = true;
            this.BTN_A2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A2.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A2.Location = new System.Drawing.Point(106, 0);
            this.BTN_A2.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A2.Name = "BTN_A2";
            this.BTN_A2.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A2.Size = new System.Drawing.Size(100, 100);
            this.BTN_A2.TabIndex = 149;
            this.BTN_A2.Tag = "€";
            this.BTN_A2.Text = "€";
            this.BTN_A2.Translate = false;
            this.BTN_A2.UseVisualStyleBackColor = false;
            this.BTN_A2.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A1
            // 
            this.BTN_A1.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A1.ActiveBackgroundImage = null;
            this.BTN_A1.ActiveImageIndex = -1;
            this.BTN_A1.ActiveText = "";
            this.BTN_A1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A1.BorderColor = System.Drawing.Color.Black;
            this.BTN_A1.CornerRadius = 25;
            this.BTN_A1.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A1.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A1.DisableImage = true;
            this.BTN_A1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A1.Location = new System.Drawing.Point(0, 0);
            this.BTN_A1.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A1.Name = "BTN_A1";
            this.BTN_A1.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A1.Size = new System.Drawing.Size(100, 100);
            this.BTN_A1.TabIndex = 148;
            this.BTN_A1.Tag = "@";
            this.BTN_A1.Text = "@";
            this.BTN_A1.Translate = false;
            this.BTN_A1.UseVisualStyleBackColor = false;
            this.BTN_A1.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A6
            // 
            this.BTN_A6.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A6.ActiveBackgroundImage = null;
            this.BTN_A6.ActiveImageIndex = -1;
            this.BTN_A6.ActiveText = "";
            this.BTN_A6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A6.BorderColor = System.Drawing.Color.Black;
            this.BTN_A6.CornerRadius = 25;
            this.BTN_A6.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A6.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A6.DisableImage = true;
            this.BTN_A6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A6.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A6.Location = new System.Drawing.Point(530, 0);
            this.BTN_A6.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A6.Name = "BTN_A6";
            this.BTN_A6.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A6.Size = new System.Drawing.Size(100, 100);
            this.BTN_A6.TabIndex = 147;
            this.BTN_A6.Tag = "]";
            this.BTN_A6.Text = "]";
            this.BTN_A6.Translate = false;
            this.BTN_A6.UseVisualStyleBackColor = false;
            this.BTN_A6.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A7
            // 
            this.BTN_A7.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A7.ActiveBackgroundImage = null;
            this.BTN_A7.ActiveImageIndex = -1;
            this.BTN_A7.ActiveText = "";
            this.BTN_A7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A7.BorderColor = System.Drawing.Color.Black;
            this.BTN_A7.CornerRadius = 25;
            this.BTN_A7.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A7.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A7.DisableImage = true;
            this.BTN_A7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A7.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A7.Location = new System.Drawing.Point(636, 0);
            this.BTN_A7.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A7.Name = "BTN_A7";
            this.BTN_A7.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A7.Size = new System.Drawing.Size(100, 100);
            this.BTN_A7.TabIndex = 146;
            this.BTN_A7.Tag = "\\";
            this.BTN_A7.Text = "\\";
            this.BTN_A7.Translate = false;
            this.BTN_A7.UseVisualStyleBackColor = false;
            this.BTN_A7.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A5
            // 
            this.BTN_A5.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A5.ActiveBackgroundImage = null;
            this.BTN_A5.ActiveImageIndex = -1;
            this.BTN_A5.ActiveText = "";
            this.BTN_A5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A5.BorderColor = System.Drawing.Color.Black;
            this.BTN_A5.CornerRadius = 25;
            this.BTN_A5.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A5.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A5.DisableImage = true;
            this.BTN_A5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A5.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A5.Location = new System.Drawing.Point(424, 0);
            this.BTN_A5.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A5.Name = "BTN_A5";
            this.BTN_A5.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A5.Size = new System.Drawing.Size(100, 100);
            this.BTN_A5.TabIndex = 145;
            this.BTN_A5.Tag = "[";
            this.BTN_A5.Text = "[";
            this.BTN_A5.Translate = false;
            this.BTN_A5.UseVisualStyleBackColor = false;
            this.BTN_A5.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A8
            // 
            this.BTN_A8.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A8.ActiveBackgroundImage = null;
            this.BTN_A8.ActiveImageIndex = -1;
            this.BTN_A8.ActiveText = "";
            this.BTN_A8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A8.BorderColor = System.Drawing.Color.Black;
            this.BTN_A8.CornerRadius = 25;
            this.BTN_A8.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A8.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A8.DisableImage = true;
            this.BTN_A8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A8.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A8.Location = new System.Drawing.Point(742, 0);
            this.BTN_A8.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A8.Name = "BTN_A8";
            this.BTN_A8.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A8.Size = new System.Drawing.Size(100, 100);
            this.BTN_A8.TabIndex = 144;
            this.BTN_A8.Tag = "|";
            this.BTN_A8.Text = "|";
            this.BTN_A8.Translate = false;
            this.BTN_A8.UseVisualStyleBackColor = false;
            this.BTN_A8.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A4
            // 
            this.BTN_A4.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A4.ActiveBackgroundImage = null;
            this.BTN_A4.ActiveImageIndex = -1;
            this.BTN_A4.ActiveText = "";
            this.BTN_A4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A4.BorderColor = System.Drawing.Color.Black;
            this.BTN_A4.CornerRadius = 25;
            this.BTN_A4.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A4.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A4.DisableImage = true;
            this.BTN_A4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A4.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A4.Location = new System.Drawing.Point(318, 0);
            this.BTN_A4.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A4.Name = "BTN_A4";
            this.BTN_A4.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A4.Size = new System.Drawing.Size(100, 100);
            this.BTN_A4.TabIndex = 143;
            this.BTN_A4.Tag = "}";
            this.BTN_A4.Text = "}";
            this.BTN_A4.Translate = false;
            this.BTN_A4.UseVisualStyleBackColor = false;
            this.BTN_A4.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A9
            // 
            this.BTN_A9.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A9.ActiveBackgroundImage = null;
            this.BTN_A9.ActiveImageIndex = -1;
            this.BTN_A9.ActiveText = "";
            this.BTN_A9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A9.BorderColor = System.Drawing.Color.Black;
            this.BTN_A9.CornerRadius = 25;
            this.BTN_A9.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A9.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A9.DisableImage = true;
            this.BTN_A9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A9.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A9.Location = new System.Drawing.Point(848, 0);
            this.BTN_A9.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A9.Name = "BTN_A9";
            this.BTN_A9.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A9.Size = new System.Drawing.Size(100, 100);
            this.BTN_A9.TabIndex = 142;
            this.BTN_A9.Tag = "~";
            this.BTN_A9.Text = "~";
            this.BTN_A9.Translate = false;
            this.BTN_A9.UseVisualStyleBackColor = false;
            this.BTN_A9.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A3
            // 
            this.BTN_A3.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_A3.ActiveBackgroundImage = null;
            this.BTN_A3.ActiveImageIndex = -1;
            this.BTN_A3.ActiveText = "";
            this.BTN_A3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A3.BorderColor = System.Drawing.Color.Black;
            this.BTN_A3.CornerRadius = 25;
            this.BTN_A3.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A3.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A3.DisableImage = true;
            this.BTN_A3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A3.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_A3.Location = new System.Drawing.Point(212, 0);
            this.BTN_A3.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A3.Name = "BTN_A3";
            this.BTN_A3.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_A3.Size = new System.Drawing.Size(100, 100);
            this.BTN_A3.TabIndex = 141;
            this.BTN_A3.Text = "{";
            this.BTN_A3.Translate = false;
            this.BTN_A3.UseVisualStyleBackColor = false;
            this.BTN_A3.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_GrossSZ
            // 
            this.BTN_GrossSZ.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_GrossSZ.ActiveBackgroundImage = null;
            this.BTN_GrossSZ.ActiveImageIndex = -1;
            this.BTN_GrossSZ.ActiveText = "";
            this.BTN_GrossSZ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_GrossSZ.BorderColor = System.Drawing.Color.Black;
            this.BTN_GrossSZ.CornerRadius = 25;
            this.BTN_GrossSZ.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_GrossSZ.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_GrossSZ.DisableImage = true;
            this.BTN_GrossSZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_GrossSZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_GrossSZ.Location = new System.Drawing.Point(1126, 0);
            this.BTN_GrossSZ.MarkerColor = System.Drawing.Color.Red;
            this.BTN_GrossSZ.Name = "BTN_GrossSZ";
            this.BTN_GrossSZ.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_GrossSZ.Size = new System.Drawing.Size(100, 100);
            this.BTN_GrossSZ.TabIndex = 149;
            this.BTN_GrossSZ.Tag = "";
            this.BTN_GrossSZ.Text = "ẞ";
            this.BTN_GrossSZ.Translate = false;
            this.BTN_GrossSZ.UseVisualStyleBackColor = false;
            this.BTN_GrossSZ.Visible = false;
            // 
            // UC_Komplett
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.BTN_GrossSZ);
            this.Controls.Add(this.PNL_ALT);
            this.Controls.Add(this.PNL_Buchstaben);
            this.Name = "UC_Komplett";
            this.Size = new System.Drawing.Size(1372, 524);
            this.PNL_Buchstaben.ResumeLayout(false);
            this.PNL_ALT.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PNL_Buchstaben;
        private TelsaNex.CustomButton BTN_ALT;
        private TelsaNex.CustomButton BTN_47;
        private TelsaNex.CustomButton BTN_48;
        private TelsaNex.CustomButton BTN_38;
        private TelsaNex.CustomButton BTN_36;
        private TelsaNex.CustomButton BTN_37;
        private TelsaNex.CustomButton BTN_25;
        private TelsaNex.CustomButton BTN_24;
        private TelsaNex.CustomButton BTN_26;
        private TelsaNex.CustomButton BTN_03;
        private TelsaNex.CustomButton BTN_04;
        private TelsaNex.CustomButton BTN_05;
        private TelsaNex.CustomButton BTN_06;
        private TelsaNex.CustomButton BTN_07;
        private TelsaNex.CustomButton BTN_08;
        private TelsaNex.CustomButton BTN_09;
        private TelsaNex.CustomButton BTN_10;
        private TelsaNex.CustomButton BTN_11;
        private TelsaNex.CustomButton BTN_12;
        private TelsaNex.CustomButton BTN_13;
        private TelsaNex.CustomButton BTN_01;
        private TelsaNex.CustomButton BTN_02;
        private TelsaNex.CustomButton BTN_46;
        private TelsaNex.CustomButton BTN_Shift;
        private TelsaNex.CustomButton BTN_35;
        private TelsaNex.CustomButton BTN_34;
        private TelsaNex.CustomButton BTN_23;
        private TelsaNex.CustomButton BTN_22;
        private TelsaNex.CustomButton BTN_45;
        private TelsaNex.CustomButton BTN_33;
        private TelsaNex.CustomButton BTN_32;
        private TelsaNex.CustomButton BTN_21;
        private TelsaNex.CustomButton BTN_20;
        private TelsaNex.CustomButton BTN_44;
        private TelsaNex.CustomButton BTN_43;
        private TelsaNex.CustomButton BTN_31;
        private TelsaNex.CustomButton BTN_30;
        private TelsaNex.CustomButton BTN_19;
        private TelsaNex.CustomButton BTN_18;
        private TelsaNex.CustomButton BTN_42;
        private TelsaNex.CustomButton BTN_41;
        private TelsaNex.CustomButton BTN_29;
        private TelsaNex.CustomButton BTN_28;
        private TelsaNex.CustomButton BTN_17;
        private TelsaNex.CustomButton BTN_16;
        private TelsaNex.CustomButton BTN_40;
        private TelsaNex.CustomButton BTN_39;
        private TelsaNex.CustomButton BTN_27;
        private TelsaNex.CustomButton BTN_15;
        private TelsaNex.CustomButton BTN_14;
        private System.Windows.Forms.Panel PNL_ALT;
        private TelsaNex.CustomButton BTN_A2;
        private TelsaNex.CustomButton BTN_A1;
        private TelsaNex.CustomButton BTN_A6;
        private TelsaNex.CustomButton BTN_A7;
        private TelsaNex.CustomButton BTN_A5;
        private TelsaNex.CustomButton BTN_A8;
        private TelsaNex.CustomButton BTN_A4;
        private TelsaNex.CustomButton BTN_A9;
        private TelsaNex.CustomButton BTN_A3;
        private System.Windows.Forms.ImageList IMG_Shift;
        private TelsaNex.CustomButton BTN_GrossSZ;
    }
}
