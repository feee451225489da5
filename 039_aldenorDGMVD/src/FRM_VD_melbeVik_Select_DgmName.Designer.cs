namespace aldenor.DGM_VD
{
    partial class FRM_VD_melbeVik_Select_DgmName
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
            this.CB_DGMs = new System.Windows.Forms.ComboBox();
            this.EDT_DGM = new System.Windows.Forms.TextBox();
            this.BUT_Help = new System.Windows.Forms.Button();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.BUT_DGM = new System.Windows.Forms.Button();
            this.LBL_DGM = new System.Windows.Forms.Label();
            this.BUT_LoadFile_Dg3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CB_DGMs
            // 
            this.CB_DGMs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DGMs.FormattingEnabled = true;
            this.CB_DGMs.Location = new System.Drawing.Point(148, 12);
            this.CB_DGMs.Name = "CB_DGMs";
            this.CB_DGMs.Size = new System.Drawing.Size(314, 21);
            this.CB_DGMs.TabIndex = 48;
            this.CB_DGMs.SelectedIndexChanged += new System.EventHandler(this.CB_DGMs_SelectedIndexChanged);
            // 
            // EDT_DGM
            // 
            this.EDT_DGM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EDT_DGM.Location = new System.Drawing.Point(148, 49);
            this.EDT_DGM.Name = "EDT_DGM";
            this.EDT_DGM.Size = new System.Drawing.Size(314, 20);
            this.EDT_DGM.TabIndex = 47;
            // 
            // BUT_Help
            // 
            this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Help.Location = new System.Drawing.Point(387, 98);
            this.BUT_Help.Name = "BUT_Help";
            this.BUT_Help.Size = new System.Drawing.Size(75, 23);
            this.BUT_Help.TabIndex = 46;
            this.BUT_Help.Text = "Hilfe";
            this.BUT_Help.UseVisualStyleBackColor = true;
            this.BUT_Help.Click += new System.EventHandler(this.BUT_Help_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BUT_Cancel.Location = new System.Drawing.Point(304, 98);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BUT_Cancel.TabIndex = 45;
            this.BUT_Cancel.Text = "Abbrechen";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Ok.Location = new System.Drawing.Point(218, 98);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 44;
            this.BUT_Ok.Text = "OK";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // BUT_DGM
            // 
            this.BUT_DGM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_DGM.Location = new System.Drawing.Point(14, 47);
            this.BUT_DGM.Name = "BUT_DGM";
            this.BUT_DGM.Size = new System.Drawing.Size(108, 23);
            this.BUT_DGM.TabIndex = 43;
            this.BUT_DGM.Text = "DGM";
            this.BUT_DGM.UseVisualStyleBackColor = true;
            this.BUT_DGM.Click += new System.EventHandler(this.BUT_DGM_Click);
            // 
            // LBL_DGM
            // 
            this.LBL_DGM.AutoSize = true;
            this.LBL_DGM.Location = new System.Drawing.Point(12, 15);
            this.LBL_DGM.Name = "LBL_DGM";
            this.LBL_DGM.Size = new System.Drawing.Size(35, 13);
            this.LBL_DGM.TabIndex = 49;
            this.LBL_DGM.Text = "DGM:";
            // 
            // BUT_LoadFile_Dg3
            // 
            this.BUT_LoadFile_Dg3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_LoadFile_Dg3.Location = new System.Drawing.Point(15, 76);
            this.BUT_LoadFile_Dg3.Name = "BUT_LoadFile_Dg3";
            this.BUT_LoadFile_Dg3.Size = new System.Drawing.Size(107, 23);
            this.BUT_LoadFile_Dg3.TabIndex = 50;
            this.BUT_LoadFile_Dg3.Text = "Laden dg3-Datei...";
            this.BUT_LoadFile_Dg3.UseVisualStyleBackColor = true;
            this.BUT_LoadFile_Dg3.Click += new System.EventHandler(this.BUT_LoadFile_Dg3_Click);
            // 
            // FRM_VD_melbeVik_Select_DgmName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 133);
            this.Controls.Add(this.BUT_LoadFile_Dg3);
            this.Controls.Add(this.LBL_DGM);
            this.Controls.Add(this.CB_DGMs);
            this.Controls.Add(this.EDT_DGM);
            this.Controls.Add(this.BUT_Help);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_DGM);
            this.Name = "FRM_VD_melbeVik_Select_DgmName";
            this.Text = "DGM auswählen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox CB_DGMs;
        private System.Windows.Forms.TextBox EDT_DGM;
        private System.Windows.Forms.Button BUT_Help;
        private System.Windows.Forms.Button BUT_Cancel;
        private System.Windows.Forms.Button BUT_Ok;
        private System.Windows.Forms.Button BUT_DGM;
        private System.Windows.Forms.Label LBL_DGM;
        private System.Windows.Forms.Button BUT_LoadFile_Dg3;
    }
}
