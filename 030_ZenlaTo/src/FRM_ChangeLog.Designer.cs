namespace ZenlaTo
{
    partial class FRM_ChangeLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_ChangeLog));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.LBL_TXT_Version = new System.Windows.Forms.Label();
            this.LBL_TXT_erstellt = new System.Windows.Forms.Label();
            this.LBL_erstellt = new System.Windows.Forms.Label();
            this.LBL_Version = new System.Windows.Forms.Label();
            this.LBL_Daten = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Daten = new System.Windows.Forms.Panel();
            this.RTB_Daten = new System.Windows.Forms.RichTextBox();
            this.PNL_DLL = new System.Windows.Forms.Panel();
            this.PNL_FLOW = new System.Windows.Forms.Panel();
            this.FLOW_DLL = new System.Windows.Forms.FlowLayoutPanel();
            this.SCB = new System.Windows.Forms.VScrollBar();
            this.LBL_DLLInfo = new System.Windows.Forms.Label();
            this.BTN_DLL = new TelsaNex.CustomButton();
            this.BTN_Lizenz = new TelsaNex.CustomButton();
            this.PNL_DLL_Detail = new System.Windows.Forms.Panel();
            this.TREE_DLL = new System.Windows.Forms.TreeView();
            this.LBL_DLL_Detail = new System.Windows.Forms.Label();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.PNL_Daten.SuspendLayout();
            this.PNL_DLL.SuspendLayout();
            this.PNL_FLOW.SuspendLayout();
            this.PNL_DLL_Detail.SuspendLayout();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(932, 50);
            this.LBL_Kopf.TabIndex = 22;
            this.LBL_Kopf.Text = "Version und Änderungshistorie";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // LBL_TXT_Version
            // 
            this.LBL_TXT_Version.AutoSize = true;
            this.LBL_TXT_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_Version.Location = new System.Drawing.Point(12, 59);
            this.LBL_TXT_Version.Name = "LBL_TXT_Version";
            this.LBL_TXT_Version.Size = new System.Drawing.Size(80, 24);
            this.LBL_TXT_Version.TabIndex = 25;
            this.LBL_TXT_Version.Text = "Version:";
            // 
            // LBL_TXT_erstellt
            // 
            this.LBL_TXT_erstellt.AutoSize = true;
            this.LBL_TXT_erstellt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_erstellt.Location = new System.Drawing.Point(660, 63);
            this.LBL_TXT_erstellt.Name = "LBL_TXT_erstellt";
            this.LBL_TXT_erstellt.Size = new System.Drawing.Size(68, 24);
            this.LBL_TXT_erstellt.TabIndex = 26;
            this.LBL_TXT_erstellt.Text = "erstellt:";
            // 
            // LBL_erstellt
            // 
            this.LBL_erstellt.AutoSize = true;
            this.LBL_erstellt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_erstellt.Location = new System.Drawing.Point(743, 63);
            this.LBL_erstellt.Name = "LBL_erstellt";
            this.LBL_erstellt.Size = new System.Drawing.Size(175, 24);
            this.LBL_erstellt.TabIndex = 27;
            this.LBL_erstellt.Text = "01.01.2015 12:00:00";
            // 
            // LBL_Version
            // 
            this.LBL_Version.AutoSize = true;
            this.LBL_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Version.Location = new System.Drawing.Point(98, 59);
            this.LBL_Version.Name = "LBL_Version";
            this.LBL_Version.Size = new System.Drawing.Size(65, 24);
            this.LBL_Version.TabIndex = 28;
            this.LBL_Version.Text = "1.0.0.0";
            // 
            // LBL_Daten
            // 
            this.LBL_Daten.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Daten.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Daten.Location = new System.Drawing.Point(0, 0);
            this.LBL_Daten.Name = "LBL_Daten";
            this.LBL_Daten.Size = new System.Drawing.Size(910, 24);
            this.LBL_Daten.TabIndex = 29;
            this.LBL_Daten.Text = "Änderungshistorie";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Ok.png");
            this.imageList1.Images.SetKeyName(1, "exclamationRed.png");
            this.imageList1.Images.SetKeyName(2, "exclamationYellow.png");
            // 
            // PNL_Daten
            // 
            this.PNL_Daten.Controls.Add(this.RTB_Daten);
            this.PNL_Daten.Controls.Add(this.LBL_Daten);
            this.PNL_Daten.Location = new System.Drawing.Point(12, 90);
            this.PNL_Daten.Name = "PNL_Daten";
            this.PNL_Daten.Size = new System.Drawing.Size(910, 380);
            this.PNL_Daten.TabIndex = 35;
            // 
            // RTB_Daten
            // 
            this.RTB_Daten.BackColor = System.Drawing.Color.White;
            this.RTB_Daten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTB_Daten.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTB_Daten.Location = new System.Drawing.Point(0, 24);
            this.RTB_Daten.Margin = new System.Windows.Forms.Padding(20);
            this.RTB_Daten.Name = "RTB_Daten";
            this.RTB_Daten.ReadOnly = true;
            this.RTB_Daten.Size = new System.Drawing.Size(910, 356);
            this.RTB_Daten.TabIndex = 30;
            this.RTB_Daten.Tag = "nichtuebersetzen";
            this.RTB_Daten.Text = "";
            // 
            // PNL_DLL
            // 
            this.PNL_DLL.Controls.Add(this.PNL_FLOW);
            this.PNL_DLL.Controls.Add(this.SCB);
            this.PNL_DLL.Controls.Add(this.LBL_DLLInfo);
            this.PNL_DLL.Location = new System.Drawing.Point(12, 90);
            this.PNL_DLL.Name = "PNL_DLL";
            this.PNL_DLL.Size = new System.Drawing.Size(590, 380);
            this.PNL_DLL.TabIndex = 37;
            // 
            // PNL_FLOW
            // 
            this.PNL_FLOW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PNL_FLOW.Controls.Add(this.FLOW_DLL);
            this.PNL_FLOW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_FLOW.Location = new System.Drawing.Point(0, 24);
            this.PNL_FLOW.Name = "PNL_FLOW";
            this.PNL_FLOW.Size = new System.Drawing.Size(527, 356);
            this.PNL_FLOW.TabIndex = 34;
            // 
            // FLOW_DLL
            // 
            this.FLOW_DLL.AutoSize = true;
            this.FLOW_DLL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FLOW_DLL.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FLOW_DLL.Location = new System.Drawing.Point(0, 0);
            this.FLOW_DLL.Name = "FLOW_DLL";
            this.FLOW_DLL.Size = new System.Drawing.Size(0, 0);
            this.FLOW_DLL.TabIndex = 34;
            // 
            // SCB
            // 
            this.SCB.Dock = System.Windows.Forms.DockStyle.Right;
            this.SCB.Location = new System.Drawing.Point(527, 24);
            this.SCB.Name = "SCB";
            this.SCB.Size = new System.Drawing.Size(63, 356);
            this.SCB.TabIndex = 33;
            this.SCB.ValueChanged += new System.EventHandler(this.SCB_ValueChanged);
            // 
            // LBL_DLLInfo
            // 
            this.LBL_DLLInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_DLLInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DLLInfo.Location = new System.Drawing.Point(0, 0);
            this.LBL_DLLInfo.Name = "LBL_DLLInfo";
            this.LBL_DLLInfo.Size = new System.Drawing.Size(590, 24);
            this.LBL_DLLInfo.TabIndex = 31;
            this.LBL_DLLInfo.Text = "DLL Info";
            // 
            // BTN_DLL
            // 
            this.BTN_DLL.ActiveBackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DLL.ActiveBackgroundImage = null;
            this.BTN_DLL.ActiveImageIndex = -1;
            this.BTN_DLL.ActiveText = "Änderungs\nhistorie";
            this.BTN_DLL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_DLL.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DLL.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.BTN_DLL.BlinkInterval = 100;
            this.BTN_DLL.BorderColor = System.Drawing.Color.Black;
            this.BTN_DLL.CanBlink = true;
            this.BTN_DLL.CornerRadius = 32;
            this.BTN_DLL.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DLL.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DLL.DisableImage = true;
            this.BTN_DLL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DLL.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DLL.IsToggle = true;
            this.BTN_DLL.Location = new System.Drawing.Point(517, 496);
            this.BTN_DLL.LongPressedEnabled = true;
            this.BTN_DLL.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DLL.Name = "BTN_DLL";
            this.BTN_DLL.RoundCorners = TelsaNex.Corners.All;
            this.BTN_DLL.Size = new System.Drawing.Size(150, 67);
            this.BTN_DLL.TabIndex = 33;
            this.BTN_DLL.Tag = "";
            this.BTN_DLL.Text = "DLL Info";
            this.BTN_DLL.Translate = false;
            this.BTN_DLL.UseVisualStyleBackColor = false;
            this.BTN_DLL.Click += new System.EventHandler(this.BTN_DLL_Click);
            // 
            // BTN_Lizenz
            // 
            this.BTN_Lizenz.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Lizenz.ActiveBackgroundImage = null;
            this.BTN_Lizenz.ActiveImageIndex = -1;
            this.BTN_Lizenz.ActiveText = "";
            this.BTN_Lizenz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Lizenz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Lizenz.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Lizenz.BorderColor = System.Drawing.Color.Black;
            this.BTN_Lizenz.CornerRadius = 32;
            this.BTN_Lizenz.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Lizenz.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Lizenz.DisableImage = true;
            this.BTN_Lizenz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Lizenz.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Lizenz.Location = new System.Drawing.Point(768, 496);
            this.BTN_Lizenz.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Lizenz.Name = "BTN_Lizenz";
            this.BTN_Lizenz.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Lizenz.Size = new System.Drawing.Size(150, 67);
            this.BTN_Lizenz.TabIndex = 31;
            this.BTN_Lizenz.Tag = "";
            this.BTN_Lizenz.Text = "Lizenz Info";
            this.BTN_Lizenz.Translate = false;
            this.BTN_Lizenz.UseVisualStyleBackColor = false;
            this.BTN_Lizenz.Visible = false;
            this.BTN_Lizenz.Click += new System.EventHandler(this.BTN_Lizenz_Click);
            // 
            // PNL_DLL_Detail
            // 
            this.PNL_DLL_Detail.Controls.Add(this.TREE_DLL);
            this.PNL_DLL_Detail.Controls.Add(this.LBL_DLL_Detail);
            this.PNL_DLL_Detail.Location = new System.Drawing.Point(12, 90);
            this.PNL_DLL_Detail.Name = "PNL_DLL_Detail";
            this.PNL_DLL_Detail.Size = new System.Drawing.Size(570, 380);
            this.PNL_DLL_Detail.TabIndex = 39;
            // 
            // TREE_DLL
            // 
            this.TREE_DLL.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TREE_DLL.Location = new System.Drawing.Point(5, 36);
            this.TREE_DLL.Name = "TREE_DLL";
            this.TREE_DLL.Size = new System.Drawing.Size(562, 341);
            this.TREE_DLL.TabIndex = 30;
            this.TREE_DLL.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TREE_DLL_AfterSelect);
            // 
            // LBL_DLL_Detail
            // 
            this.LBL_DLL_Detail.AutoSize = true;
            this.LBL_DLL_Detail.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DLL_Detail.Location = new System.Drawing.Point(0, 0);
            this.LBL_DLL_Detail.Name = "LBL_DLL_Detail";
            this.LBL_DLL_Detail.Size = new System.Drawing.Size(103, 24);
            this.LBL_DLL_Detail.TabIndex = 29;
            this.LBL_DLL_Detail.Text = "DLL Details";
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_OK.BackgroundImage")));
            this.BTN_OK.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 32;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.ImageIndex = 0;
            this.BTN_OK.Location = new System.Drawing.Point(12, 496);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(67, 67);
            this.BTN_OK.TabIndex = 24;
            this.BTN_OK.Tag = "nichtuebersetzen";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = global::ZenlaTo.Properties.Resources.Cancel1;
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(854, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 23;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Tag = "nichtuebersetzen";
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // FRM_ChangeLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 575);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_DLL);
            this.Controls.Add(this.BTN_Lizenz);
            this.Controls.Add(this.LBL_Version);
            this.Controls.Add(this.LBL_erstellt);
            this.Controls.Add(this.LBL_TXT_erstellt);
            this.Controls.Add(this.LBL_TXT_Version);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.PNL_Daten);
            this.Controls.Add(this.PNL_DLL);
            this.Controls.Add(this.PNL_DLL_Detail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_ChangeLog";
            this.PNL_Daten.ResumeLayout(false);
            this.PNL_DLL.ResumeLayout(false);
            this.PNL_FLOW.ResumeLayout(false);
            this.PNL_FLOW.PerformLayout();
            this.PNL_DLL_Detail.ResumeLayout(false);
            this.PNL_DLL_Detail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private System.Windows.Forms.Label LBL_TXT_Version;
        private System.Windows.Forms.Label LBL_TXT_erstellt;
        private System.Windows.Forms.Label LBL_erstellt;
        private System.Windows.Forms.Label LBL_Version;
        private System.Windows.Forms.Label LBL_Daten;
        private TelsaNex.CustomButton BTN_OK;
        private System.Windows.Forms.Label LBL_Kopf;
        private TelsaNex.CustomButton BTN_Lizenz;
        private TelsaNex.CustomButton BTN_DLL;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel PNL_Daten;
        private System.Windows.Forms.Panel PNL_DLL;
        private System.Windows.Forms.Label LBL_DLLInfo;
        private System.Windows.Forms.VScrollBar SCB;
        private System.Windows.Forms.FlowLayoutPanel FLOW_DLL;
        private System.Windows.Forms.Panel PNL_DLL_Detail;
        private System.Windows.Forms.TreeView TREE_DLL;
        private System.Windows.Forms.Label LBL_DLL_Detail;
        private System.Windows.Forms.Panel PNL_FLOW;
        private System.Windows.Forms.RichTextBox RTB_Daten;
    }
}
