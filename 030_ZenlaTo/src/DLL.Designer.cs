namespace ZenlaTo
{
    partial class DLL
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DLL));
            this.BTN_DLL_LOG = new TelsaNex.CustomButton();
            this.LBL_Name = new System.Windows.Forms.Label();
            this.LBL_Version = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BTN_DLL_LOG
            // 
            this.BTN_DLL_LOG.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DLL_LOG.ActiveBackgroundImage = null;
            this.BTN_DLL_LOG.ActiveImageIndex = -1;
            this.BTN_DLL_LOG.ActiveText = "";
            this.BTN_DLL_LOG.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DLL_LOG.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_DLL_LOG.BackgroundImage")));
            this.BTN_DLL_LOG.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DLL_LOG.BorderColor = System.Drawing.Color.Black;
            this.BTN_DLL_LOG.CornerRadius = 32;
            this.BTN_DLL_LOG.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DLL_LOG.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DLL_LOG.DisableImage = true;
            this.BTN_DLL_LOG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DLL_LOG.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DLL_LOG.ImageIndex = 0;
            this.BTN_DLL_LOG.Location = new System.Drawing.Point(440, 5);
            this.BTN_DLL_LOG.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DLL_LOG.Name = "BTN_DLL_LOG";
            this.BTN_DLL_LOG.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_DLL_LOG.Size = new System.Drawing.Size(60, 60);
            this.BTN_DLL_LOG.TabIndex = 25;
            this.BTN_DLL_LOG.Tag = "nichtuebersetzen";
            this.BTN_DLL_LOG.Translate = false;
            this.BTN_DLL_LOG.UseVisualStyleBackColor = false;
            this.BTN_DLL_LOG.Visible = false;
            this.BTN_DLL_LOG.Click += new System.EventHandler(this.BTN_DLL_LOG_Click);
            // 
            // LBL_Name
            // 
            this.LBL_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Name.Location = new System.Drawing.Point(3, 18);
            this.LBL_Name.Name = "LBL_Name";
            this.LBL_Name.Size = new System.Drawing.Size(250, 36);
            this.LBL_Name.TabIndex = 26;
            this.LBL_Name.Text = "label1";
            this.LBL_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Version
            // 
            this.LBL_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Version.Location = new System.Drawing.Point(260, 18);
            this.LBL_Version.Name = "LBL_Version";
            this.LBL_Version.Size = new System.Drawing.Size(150, 36);
            this.LBL_Version.TabIndex = 27;
            this.LBL_Version.Text = "7.7011.0.20";
            this.LBL_Version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DLL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LBL_Version);
            this.Controls.Add(this.LBL_Name);
            this.Controls.Add(this.BTN_DLL_LOG);
            this.Name = "DLL";
            this.Size = new System.Drawing.Size(508, 70);
            this.ResumeLayout(false);
        }

        #endregion

        private TelsaNex.CustomButton BTN_DLL_LOG;
        private System.Windows.Forms.Label LBL_Name;
        private System.Windows.Forms.Label LBL_Version;
    }
}
