namespace aldenor.DGM_VD
{
    partial class FRM_VD_melbeVik_Select_TwoDgmName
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
            CB_DGMs_1 = new System.Windows.Forms.ComboBox();
            EDT_DGM_1 = new System.Windows.Forms.TextBox();
            BUT_Help = new System.Windows.Forms.Button();
            BUT_Cancel = new System.Windows.Forms.Button();
            BUT_Ok = new System.Windows.Forms.Button();
            BUT_DGM_1 = new System.Windows.Forms.Button();
            LBL_DGM_1 = new System.Windows.Forms.Label();
            LBL_DGM_2 = new System.Windows.Forms.Label();
            CB_DGMs_2 = new System.Windows.Forms.ComboBox();
            EDT_DGM_2 = new System.Windows.Forms.TextBox();
            BUT_DGM_2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CB_DGMs_1
            // 
            this.CB_DGMs_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DGMs_1.FormattingEnabled = true;
            this.CB_DGMs_1.Location = new System.Drawing.Point(148, 12);
            this.CB_DGMs_1.Name = "CB_DGMs_1";
            this.CB_DGMs_1.Size = new System.Drawing.Size(314, 21);
            this.CB_DGMs_1.TabIndex = 48;
            this.CB_DGMs_1.SelectedIndexChanged += new System.EventHandler(this.CB_DGMs_1_SelectedIndexChanged);
            // 
            // EDT_DGM_1
            // 
            this.EDT_DGM_1.Location = new System.Drawing.Point(148, 49);
            this.EDT_DGM_1.Name = "EDT_DGM_1";
            this.EDT_DGM_1.Size = new System.Drawing.Size(314, 20);
            this.EDT_DGM_1.TabIndex = 47;
            // 
            // BUT_Help
            // 
            this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Help.Location = new System.Drawing.Point(387, 171);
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
            this.BUT_Cancel.Location = new System.Drawing.Point(304, 171);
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
            this.BUT_Ok.Location = new System.Drawing.Point(218, 171);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 44;
            this.BUT_Ok.Text = "OK";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // BUT_DGM_1
            // 
            this.BUT_DGM_1.Location = new System.Drawing.Point(14, 47);
            this.BUT_DGM_1.Name = "BUT_DGM_1";
            this.BUT_DGM_1.Size = new System.Drawing.Size(108, 23);
            this.BUT_DGM_1.TabIndex = 43;
            this.BUT_DGM_1.Text = "DGM";
            this.BUT_DGM_1.UseVisualStyleBackColor = true;
            this.BUT_DGM_1.Click += new System.EventHandler(this.BUT_DGM_1_Click);
            // 
            // LBL_DGM_1
            // 
            this.LBL_DGM_1.AutoSize = true;
            this.LBL_DGM_1.Location = new System.Drawing.Point(12, 15);
            this.LBL_DGM_1.Name = "LBL_DGM_1";
            this.LBL_DGM_1.Size = new System.Drawing.Size(44, 13);
            this.LBL_DGM_1.TabIndex = 49;
            this.LBL_DGM_1.Text = "DGM 1:";
            // 
            // LBL_DGM_2
            // 
            this.LBL_DGM_2.AutoSize = true;
            this.LBL_DGM_2.Location = new System.Drawing.Point(12, 94);
            this.LBL_DGM_2.Name = "LBL_DGM_2";
            this.LBL_DGM_2.Size = new System.Drawing.Size(44, 13);
            this.LBL_DGM_2.TabIndex = 53;
            this.LBL_DGM_2.Text = "DGM 2:";
            // 
            // CB_DGMs_2
            // 
            this.CB_DGMs_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DGMs_2.FormattingEnabled = true;
            this.CB_DGMs_2.Location = new System.Drawing.Point(148, 91);
            this.CB_DGMs_2.Name = "CB_DGMs_2";
            this.CB_DGMs_2.Size = new System.Drawing.Size(314, 21);
            this.CB_DGMs_2.TabIndex = 52;
            // 
            // EDT_DGM_2
            // 
            this.EDT_DGM_2.Location = new System.Drawing.Point(148, 128);
            this.EDT_DGM_2.Name = "EDT_DGM_2";
            this.EDT_DGM_2.Size = new System.Drawing.Size(314, 20);
            this.EDT_DGM_2.TabIndex = 51;
            // 
            // BUT_DGM_2
            // 
            this.BUT_DGM_2.Location = new System.Drawing.Point(14, 126);
            this.BUT_DGM_2.Name = "BUT_DGM_2";
            this.BUT_DGM_2.Size = new System.Drawing.Size(108, 23);
            this.BUT_DGM_2.TabIndex = 50;
            this.BUT_DGM_2.Text = "DGM";
            this.BUT_DGM_2.UseVisualStyleBackColor = true;
            this.BUT_DGM_2.Click += new System.EventHandler(this.BUT_DGM_2_Click);
            // 
            // FRM_VD_melbeVik_Select_TwoDgmName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 206);
            this.Controls.Add(this.LBL_DGM_2);
            this.Controls.Add(this.CB_DGMs_2);
            this.Controls.Add(this.EDT_DGM_2);
            this.Controls.Add(this.BUT_DGM_2);
            this.Controls.Add(this.LBL_DGM_1);
            this.Controls.Add(this.CB_DGMs_1);
            this.Controls.Add(this.EDT_DGM_1);
            this.Controls.Add(this.BUT_Help);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_DGM_1);
            this.Name = "FRM_VD_melbeVik_Select_TwoDgmName";
            this.Text = "DGM auswählen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox CB_DGMs_1;
        private System.Windows.Forms.TextBox EDT_DGM_1;
        private System.Windows.Forms.Button BUT_Help;
        private System.Windows.Forms.Button BUT_Cancel;
        private System.Windows.Forms.Button BUT_Ok;
        private System.Windows.Forms.Button BUT_DGM_1;
        private System.Windows.Forms.Label LBL_DGM_1;
        private System.Windows.Forms.Label LBL_DGM_2;
        private System.Windows.Forms.ComboBox CB_DGMs_2;
        private System.Windows.Forms.TextBox EDT_DGM_2;
        private System.Windows.Forms.Button BUT_DGM_2;
    }
}
