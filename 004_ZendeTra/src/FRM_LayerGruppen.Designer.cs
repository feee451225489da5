namespace ZendeTra
{
    partial class FRM_LayerGruppen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_LayerGruppen));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.SCB_Layer = new System.Windows.Forms.VScrollBar();
            this.SCB_Gruppen = new System.Windows.Forms.VScrollBar();
            this.PNL_Gruppen = new System.Windows.Forms.Panel();
            this.PNL_Gruppen1 = new System.Windows.Forms.Panel();
            this.LBL_Gruppen = new System.Windows.Forms.Label();
            this.TXT_Layer_Filter = new System.Windows.Forms.TextBox();
            this.TXT_Gruppe_Neu = new System.Windows.Forms.TextBox();
            this.IMG_List_32 = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Layer1 = new System.Windows.Forms.Panel();
            this.PNL_Layer = new System.Windows.Forms.Panel();
            this.PNL_Layer_Gruppe = new System.Windows.Forms.Panel();
            this.LBL_Filter = new System.Windows.Forms.Label();
            this.LBL_Layer = new System.Windows.Forms.Label();
            this.BTN_Layer_Toggle = new TelsaNex.CustomButton();
            this.BTN_Filter = new TelsaNex.CustomButton();
            this.PNL_Gruppen_Gruppe = new System.Windows.Forms.Panel();
            this.LBL_Neue_Anlegen = new System.Windows.Forms.Label();
            this.BTN_Neu = new TelsaNex.CustomButton();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.BTN_Cancel = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.PNL_Gruppen1.SuspendLayout();
            this.PNL_Layer1.SuspendLayout();
            this.PNL_Layer_Gruppe.SuspendLayout();
            this.PNL_Gruppen_Gruppe.SuspendLayout();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(1044, 50);
            this.LBL_Kopf.TabIndex = 167;
            this.LBL_Kopf.Text = "Layer Gruppen";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // SCB_Layer
            // 
            this.SCB_Layer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SCB_Layer.Location = new System.Drawing.Point(468, 31);
            this.SCB_Layer.Name = "SCB_Layer";
            this.SCB_Layer.Size = new System.Drawing.Size(45, 436);
            this.SCB_Layer.TabIndex = 171;
            this.SCB_Layer.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SCB_Layer_Scroll);
            // 
            // SCB_Gruppen
            // 
            this.SCB_Gruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SCB_Gruppen.Location = new System.Drawing.Point(473, 29);
            this.SCB_Gruppen.Name = "SCB_Gruppen";
            this.SCB_Gruppen.Size = new System.Drawing.Size(45, 430);
            this.SCB_Gruppen.TabIndex = 172;
            this.SCB_Gruppen.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SCB_Gruppen_Scroll);
            // 
            // PNL_Gruppen
            // 
            this.PNL_Gruppen.AutoScroll = true;
            this.PNL_Gruppen.Location = new System.Drawing.Point(0, 0);
            this.PNL_Gruppen.Name = "PNL_Gruppen";
            this.PNL_Gruppen.Size = new System.Drawing.Size(493, 451);
            this.PNL_Gruppen.TabIndex = 174;
            // 
            // PNL_Gruppen1
            // 
            this.PNL_Gruppen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PNL_Gruppen1.Controls.Add(this.PNL_Gruppen);
            this.PNL_Gruppen1.Location = new System.Drawing.Point(5, 32);
            this.PNL_Gruppen1.Name = "PNL_Gruppen1";
            this.PNL_Gruppen1.Size = new System.Drawing.Size(468, 428);
            this.PNL_Gruppen1.TabIndex = 1;
            // 
            // LBL_Gruppen
            // 
            this.LBL_Gruppen.AutoSize = true;
            this.LBL_Gruppen.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Gruppen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Gruppen.ForeColor = System.Drawing.Color.Black;
            this.LBL_Gruppen.Location = new System.Drawing.Point(4, 7);
            this.LBL_Gruppen.Name = "LBL_Gruppen";
            this.LBL_Gruppen.Size = new System.Drawing.Size(85, 24);
            this.LBL_Gruppen.TabIndex = 175;
            this.LBL_Gruppen.Text = "Gruppen";
            // 
            // TXT_Layer_Filter
            // 
            this.TXT_Layer_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Layer_Filter.Location = new System.Drawing.Point(0, 492);
            this.TXT_Layer_Filter.Name = "TXT_Layer_Filter";
            this.TXT_Layer_Filter.Size = new System.Drawing.Size(264, 29);
            this.TXT_Layer_Filter.TabIndex = 177;
            this.TXT_Layer_Filter.TextChanged += new System.EventHandler(this.TXT_Layer_Filter_TextChanged);
            // 
            // TXT_Gruppe_Neu
            // 
            this.TXT_Gruppe_Neu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Gruppe_Neu.Location = new System.Drawing.Point(6, 492);
            this.TXT_Gruppe_Neu.Name = "TXT_Gruppe_Neu";
            this.TXT_Gruppe_Neu.Size = new System.Drawing.Size(264, 29);
            this.TXT_Gruppe_Neu.TabIndex = 178;
            this.TXT_Gruppe_Neu.Click += new System.EventHandler(this.TXT_Gruppe_Neu_Click);
            // 
            // IMG_List_32
            // 
            this.IMG_List_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_32.ImageStream")));
            this.IMG_List_32.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_32.Images.SetKeyName(0, "filter.png");
            this.IMG_List_32.Images.SetKeyName(1, "Neu32.png");
            this.IMG_List_32.Images.SetKeyName(2, "rueckpfeil.png");
            // 
            // PNL_Layer1
            // 
            this.PNL_Layer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PNL_Layer1.Controls.Add(this.PNL_Layer);
            this.PNL_Layer1.Location = new System.Drawing.Point(0, 31);
            this.PNL_Layer1.Name = "PNL_Layer1";
            this.PNL_Layer1.Size = new System.Drawing.Size(468, 428);
            this.PNL_Layer1.TabIndex = 1;
            // 
            // PNL_Layer
            // 
            this.PNL_Layer.AutoScroll = true;
            this.PNL_Layer.Location = new System.Drawing.Point(0, 0);
            this.PNL_Layer.Name = "PNL_Layer";
            this.PNL_Layer.Size = new System.Drawing.Size(494, 451);
            this.PNL_Layer.TabIndex = 0;
            // 
            // PNL_Layer_Gruppe
            // 
            this.PNL_Layer_Gruppe.Controls.Add(this.LBL_Filter);
            this.PNL_Layer_Gruppe.Controls.Add(this.LBL_Layer);
            this.PNL_Layer_Gruppe.Controls.Add(this.BTN_Layer_Toggle);
            this.PNL_Layer_Gruppe.Controls.Add(this.PNL_Layer1);
            this.PNL_Layer_Gruppe.Controls.Add(this.SCB_Layer);
            this.PNL_Layer_Gruppe.Controls.Add(this.BTN_Filter);
            this.PNL_Layer_Gruppe.Controls.Add(this.TXT_Layer_Filter);
            this.PNL_Layer_Gruppe.Location = new System.Drawing.Point(531, 55);
            this.PNL_Layer_Gruppe.Name = "PNL_Layer_Gruppe";
            this.PNL_Layer_Gruppe.Size = new System.Drawing.Size(513, 530);
            this.PNL_Layer_Gruppe.TabIndex = 183;
            // 
            // LBL_Filter
            // 
            this.LBL_Filter.AutoSize = true;
            this.LBL_Filter.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Filter.ForeColor = System.Drawing.Color.Black;
            this.LBL_Filter.Location = new System.Drawing.Point(-3, 465);
            this.LBL_Filter.Name = "LBL_Filter";
            this.LBL_Filter.Size = new System.Drawing.Size(105, 24);
            this.LBL_Filter.TabIndex = 182;
            this.LBL_Filter.Text = "Layer filtern";
            // 
            // LBL_Layer
            // 
            this.LBL_Layer.AutoSize = true;
            this.LBL_Layer.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Layer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Layer.ForeColor = System.Drawing.Color.Black;
            this.LBL_Layer.Location = new System.Drawing.Point(3, 7);
            this.LBL_Layer.Name = "LBL_Layer";
            this.LBL_Layer.Size = new System.Drawing.Size(90, 24);
            this.LBL_Layer.TabIndex = 181;
            this.LBL_Layer.Text = "alle Layer";
            // 
            // BTN_Layer_Toggle
            // 
            this.BTN_Layer_Toggle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Layer_Toggle.BorderColor = System.Drawing.Color.Black;
            this.BTN_Layer_Toggle.CornerRadius = 15;
            this.BTN_Layer_Toggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Layer_Toggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Layer_Toggle.Location = new System.Drawing.Point(288, 0);
            this.BTN_Layer_Toggle.Name = "BTN_Layer_Toggle";
            this.BTN_Layer_Toggle.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Layer_Toggle.Size = new System.Drawing.Size(180, 30);
            this.BTN_Layer_Toggle.TabIndex = 180;
            this.BTN_Layer_Toggle.Tag = "0";
            this.BTN_Layer_Toggle.Text = "nur ausgewählte";
            this.BTN_Layer_Toggle.UseVisualStyleBackColor = false;
            this.BTN_Layer_Toggle.Click += new System.EventHandler(this.BTN_Layer_Toggle_Click);
            // 
            // BTN_Filter
            // 
            this.BTN_Filter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Filter.BorderColor = System.Drawing.Color.Black;
            this.BTN_Filter.CornerRadius = 15;
            this.BTN_Filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Filter.ImageIndex = 0;
            this.BTN_Filter.ImageList = this.IMG_List_32;
            this.BTN_Filter.Location = new System.Drawing.Point(288, 471);
            this.BTN_Filter.Name = "BTN_Filter";
            this.BTN_Filter.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Filter.Size = new System.Drawing.Size(50, 50);
            this.BTN_Filter.TabIndex = 179;
            this.BTN_Filter.Tag = "0";
            this.BTN_Filter.UseVisualStyleBackColor = false;
            this.BTN_Filter.Click += new System.EventHandler(this.BTN_Filter_Click);
            // 
            // PNL_Gruppen_Gruppe
            // 
            this.PNL_Gruppen_Gruppe.Controls.Add(this.LBL_Neue_Anlegen);
            this.PNL_Gruppen_Gruppe.Controls.Add(this.PNL_Gruppen1);
            this.PNL_Gruppen_Gruppe.Controls.Add(this.LBL_Gruppen);
            this.PNL_Gruppen_Gruppe.Controls.Add(this.SCB_Gruppen);
            this.PNL_Gruppen_Gruppe.Controls.Add(this.TXT_Gruppe_Neu);
            this.PNL_Gruppen_Gruppe.Controls.Add(this.BTN_Neu);
            this.PNL_Gruppen_Gruppe.Location = new System.Drawing.Point(0, 55);
            this.PNL_Gruppen_Gruppe.Name = "PNL_Gruppen_Gruppe";
            this.PNL_Gruppen_Gruppe.Size = new System.Drawing.Size(518, 530);
            this.PNL_Gruppen_Gruppe.TabIndex = 184;
            // 
            // LBL_Neue_Anlegen
            // 
            this.LBL_Neue_Anlegen.AutoSize = true;
            this.LBL_Neue_Anlegen.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Neue_Anlegen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Neue_Anlegen.ForeColor = System.Drawing.Color.Black;
            this.LBL_Neue_Anlegen.Location = new System.Drawing.Point(2, 465);
            this.LBL_Neue_Anlegen.Name = "LBL_Neue_Anlegen";
            this.LBL_Neue_Anlegen.Size = new System.Drawing.Size(197, 24);
            this.LBL_Neue_Anlegen.TabIndex = 181;
            this.LBL_Neue_Anlegen.Text = "neue Gruppe anlegen";
            // 
            // BTN_Neu
            // 
            this.BTN_Neu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Neu.BorderColor = System.Drawing.Color.Black;
            this.BTN_Neu.CornerRadius = 15;
            this.BTN_Neu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Neu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Neu.ImageIndex = 1;
            this.BTN_Neu.ImageList = this.IMG_List_32;
            this.BTN_Neu.Location = new System.Drawing.Point(293, 471);
            this.BTN_Neu.Name = "BTN_Neu";
            this.BTN_Neu.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Neu.Size = new System.Drawing.Size(50, 50);
            this.BTN_Neu.TabIndex = 180;
            this.BTN_Neu.Tag = "0";
            this.BTN_Neu.UseVisualStyleBackColor = false;
            this.BTN_Neu.Click += new System.EventHandler(this.BTN_Neu_Click);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZendeTra.Properties.Resources.Close_Box_Red_1_;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(982, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 168;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Cancel.CornerRadius = 15;
            this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.ImageIndex = 2;
            this.BTN_Cancel.ImageList = this.IMG_List_32;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 598);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(50, 50);
            this.BTN_Cancel.TabIndex = 182;
            this.BTN_Cancel.Tag = "0";
            this.BTN_Cancel.UseVisualStyleBackColor = false;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 15;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(982, 598);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(50, 50);
            this.BTN_OK.TabIndex = 181;
            this.BTN_OK.Tag = "0";
            this.BTN_OK.Text = "OK";
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // FRM_LayerGruppen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(236)))));
            this.ClientSize = new System.Drawing.Size(1044, 660);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Gruppen_Gruppe);
            this.Controls.Add(this.PNL_Layer_Gruppe);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_LayerGruppen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_LayerGruppen_Load);
            this.PNL_Gruppen1.ResumeLayout(false);
            this.PNL_Layer1.ResumeLayout(false);
            this.PNL_Layer_Gruppe.ResumeLayout(false);
            this.PNL_Layer_Gruppe.PerformLayout();
            this.PNL_Gruppen_Gruppe.ResumeLayout(false);
            this.PNL_Gruppen_Gruppe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        protected System.Windows.Forms.Label LBL_Kopf;
        protected internal System.Windows.Forms.VScrollBar SCB_Layer;
        protected internal System.Windows.Forms.VScrollBar SCB_Gruppen;
        private System.Windows.Forms.Panel PNL_Gruppen;
        private System.Windows.Forms.Panel PNL_Gruppen1;
        private System.Windows.Forms.Label LBL_Gruppen;
        private System.Windows.Forms.TextBox TXT_Layer_Filter;
        private System.Windows.Forms.TextBox TXT_Gruppe_Neu;
        protected internal TelsaNex.CustomButton BTN_Filter;
        protected internal TelsaNex.CustomButton BTN_Neu;
        protected internal TelsaNex.CustomButton BTN_OK;
        protected internal TelsaNex.CustomButton BTN_Cancel;
        private System.Windows.Forms.ImageList IMG_List_32;
        private System.Windows.Forms.Panel PNL_Layer1;
        private System.Windows.Forms.Panel PNL_Layer;
        private System.Windows.Forms.Panel PNL_Layer_Gruppe;
        private System.Windows.Forms.Panel PNL_Gruppen_Gruppe;
        protected internal TelsaNex.CustomButton BTN_Layer_Toggle;
        private System.Windows.Forms.Label LBL_Layer;
        private System.Windows.Forms.Label LBL_Filter;
        private System.Windows.Forms.Label LBL_Neue_Anlegen;
    }
}
