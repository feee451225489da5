namespace aldenor.DGM_VD
{
    using System.Windows.Forms;
    using aldenor.DGM;

    public class Frm_melbeVik_DelLayerIso : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button But_Help;
		private System.Windows.Forms.Button But_Cancel;
		private System.Windows.Forms.Button But_Ok;
		private System.Windows.Forms.GroupBox GrB_WhichLayer;
		private System.Windows.Forms.RadioButton RB_NoLayer;
		private System.Windows.Forms.RadioButton RB_OnlyInUse;
		private System.Windows.Forms.RadioButton RB_AllLayer;
		private System.Windows.Forms.GroupBox GrB_WhichItems;
		private System.Windows.Forms.RadioButton RB_Everything;
		private System.Windows.Forms.RadioButton RB_OnlyDgm;
		private eDgmDelLayerItems	m_eDelLayerItems	= eDgmDelLayerItems.LAYER_ALL;
		private eDgmDelLayer		m_eDelLayer			= eDgmDelLayer.NONE;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		internal Frm_melbeVik_DelLayerIso()
		{
			InitializeComponent();
			RB_AllLayer.Checked		= false;			
			RB_OnlyInUse.Checked	= false;			
			RB_NoLayer.Checked		= true;
			
			//-Vorschlag-//
			RB_Everything.Checked	= (m_eDelLayerItems == eDgmDelLayerItems.LAYER_ALL);
			RB_OnlyDgm.Checked		= (m_eDelLayerItems == eDgmDelLayerItems.ONLY_DGM);
		}

		internal eDgmDelLayerItems DelLayerItems 
		{
			get { return m_eDelLayerItems; }
		}

		internal eDgmDelLayer DelLayer
		{
			get { return m_eDelLayer; }
		}

		private void But_Ok_Click(object sender, System.EventArgs e)
		{
			if (RB_AllLayer.Checked)	m_eDelLayer = eDgmDelLayer.ALL;
			if (RB_OnlyInUse.Checked)	m_eDelLayer = eDgmDelLayer.IN_USE;
			if (RB_NoLayer.Checked)		m_eDelLayer = eDgmDelLayer.NONE;
			
			if (RB_Everything.Checked)	m_eDelLayerItems = eDgmDelLayerItems.LAYER_ALL;
			if (RB_OnlyDgm.Checked)		m_eDelLayerItems = eDgmDelLayerItems.ONLY_DGM;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void But_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void But_Help_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.TableOfContents);
		}

		private void RB_NoLayer_CheckedChanged(object sender, System.EventArgs e)
		{
			RB_OnlyDgm.Enabled		= ! RB_NoLayer.Checked;
			RB_Everything.Enabled	= ! RB_NoLayer.Checked;
		}

        #region Vom Designer generiert

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.But_Help = new System.Windows.Forms.Button();
			this.But_Cancel = new System.Windows.Forms.Button();
			this.But_Ok = new System.Windows.Forms.Button();
			this.GrB_WhichLayer = new System.Windows.Forms.GroupBox();
			this.RB_NoLayer = new System.Windows.Forms.RadioButton();
			this.RB_OnlyInUse = new System.Windows.Forms.RadioButton();
			this.RB_AllLayer = new System.Windows.Forms.RadioButton();
			this.GrB_WhichItems = new System.Windows.Forms.GroupBox();
			this.RB_Everything = new System.Windows.Forms.RadioButton();
			this.RB_OnlyDgm = new System.Windows.Forms.RadioButton();
			this.GrB_WhichLayer.SuspendLayout();
			this.GrB_WhichItems.SuspendLayout();
			this.SuspendLayout();
			// 
			// But_Help
			// 
			this.But_Help.Location = new System.Drawing.Point(325, 140);
			this.But_Help.Name = "But_Help";
			this.But_Help.Size = new System.Drawing.Size(75, 23);
			this.But_Help.TabIndex = 20;
			this.But_Help.Text = "Hilfe";
			this.But_Help.UseVisualStyleBackColor = true;
			this.But_Help.Click += new System.EventHandler(this.But_Help_Click);
			// 
			// But_Cancel
			// 
			this.But_Cancel.Location = new System.Drawing.Point(242, 140);
			this.But_Cancel.Name = "But_Cancel";
			this.But_Cancel.Size = new System.Drawing.Size(75, 23);
			this.But_Cancel.TabIndex = 19;
			this.But_Cancel.Text = "Abbrechen";
			this.But_Cancel.UseVisualStyleBackColor = true;
			this.But_Cancel.Click += new System.EventHandler(this.But_Cancel_Click);
			// 
			// But_Ok
			// 
			this.But_Ok.Location = new System.Drawing.Point(156, 140);
			this.But_Ok.Name = "But_Ok";
			this.But_Ok.Size = new System.Drawing.Size(75, 23);
			this.But_Ok.TabIndex = 18;
			this.But_Ok.Text = "OK";
			this.But_Ok.UseVisualStyleBackColor = true;
			this.But_Ok.Click += new System.EventHandler(this.But_Ok_Click);
			// 
			// GrB_WhichLayer
			// 
			this.GrB_WhichLayer.Controls.Add(this.RB_NoLayer);
			this.GrB_WhichLayer.Controls.Add(this.RB_OnlyInUse);
			this.GrB_WhichLayer.Controls.Add(this.RB_AllLayer);
			this.GrB_WhichLayer.Location = new System.Drawing.Point(13, 12);
			this.GrB_WhichLayer.Name = "GrB_WhichLayer";
			this.GrB_WhichLayer.Size = new System.Drawing.Size(182, 108);
			this.GrB_WhichLayer.TabIndex = 21;
			this.GrB_WhichLayer.TabStop = false;
			this.GrB_WhichLayer.Text = "Welche Layer löschen?";
			// 
			// RB_NoLayer
			// 
			this.RB_NoLayer.AutoSize = true;
			this.RB_NoLayer.Location = new System.Drawing.Point(18, 74);
			this.RB_NoLayer.Name = "RB_NoLayer";
			this.RB_NoLayer.Size = new System.Drawing.Size(143, 17);
			this.RB_NoLayer.TabIndex = 2;
			this.RB_NoLayer.TabStop = true;
			this.RB_NoLayer.Text = "keine Layer (nachtragen)";
			this.RB_NoLayer.UseVisualStyleBackColor = true;
			this.RB_NoLayer.CheckedChanged += new System.EventHandler(this.RB_NoLayer_CheckedChanged);
			// 
			// RB_OnlyInUse
			// 
			this.RB_OnlyInUse.AutoSize = true;
			this.RB_OnlyInUse.Location = new System.Drawing.Point(18, 51);
			this.RB_OnlyInUse.Name = "RB_OnlyInUse";
			this.RB_OnlyInUse.Size = new System.Drawing.Size(120, 17);
			this.RB_OnlyInUse.TabIndex = 1;
			this.RB_OnlyInUse.TabStop = true;
			this.RB_OnlyInUse.Text = "nur betroffene Layer";
			this.RB_OnlyInUse.UseVisualStyleBackColor = true;
			// 
			// RB_AllLayer
			// 
			this.RB_AllLayer.AutoSize = true;
			this.RB_AllLayer.Location = new System.Drawing.Point(18, 28);
			this.RB_AllLayer.Name = "RB_AllLayer";
			this.RB_AllLayer.Size = new System.Drawing.Size(70, 17);
			this.RB_AllLayer.TabIndex = 0;
			this.RB_AllLayer.TabStop = true;
			this.RB_AllLayer.Text = "alle Layer";
			this.RB_AllLayer.UseVisualStyleBackColor = true;
			// 
			// GrB_WhichItems
			// 
			this.GrB_WhichItems.Controls.Add(this.RB_Everything);
			this.GrB_WhichItems.Controls.Add(this.RB_OnlyDgm);
			this.GrB_WhichItems.Location = new System.Drawing.Point(219, 12);
			this.GrB_WhichItems.Name = "GrB_WhichItems";
			this.GrB_WhichItems.Size = new System.Drawing.Size(182, 108);
			this.GrB_WhichItems.TabIndex = 22;
			this.GrB_WhichItems.TabStop = false;
			this.GrB_WhichItems.Text = "Was löschen ?";
			// 
			// RB_Everything
			// 
			this.RB_Everything.AutoSize = true;
			this.RB_Everything.Location = new System.Drawing.Point(19, 51);
			this.RB_Everything.Name = "RB_Everything";
			this.RB_Everything.Size = new System.Drawing.Size(140, 17);
			this.RB_Everything.TabIndex = 1;
			this.RB_Everything.TabStop = true;
			this.RB_Everything.Text = "gesamten Inhalt löschen";
			this.RB_Everything.UseVisualStyleBackColor = true;
			// 
			// RB_OnlyDgm
			// 
			this.RB_OnlyDgm.AutoSize = true;
			this.RB_OnlyDgm.Location = new System.Drawing.Point(19, 28);
			this.RB_OnlyDgm.Name = "RB_OnlyDgm";
			this.RB_OnlyDgm.Size = new System.Drawing.Size(108, 17);
			this.RB_OnlyDgm.TabIndex = 0;
			this.RB_OnlyDgm.TabStop = true;
			this.RB_OnlyDgm.Text = "nur DGM-Objekte";
			this.RB_OnlyDgm.UseVisualStyleBackColor = true;
			// 
			// Frm_melbeVik_DelLayerIso
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(414, 182);
			this.ControlBox = false;
			this.Controls.Add(this.GrB_WhichItems);
			this.Controls.Add(this.GrB_WhichLayer);
			this.Controls.Add(this.But_Help);
			this.Controls.Add(this.But_Cancel);
			this.Controls.Add(this.But_Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Frm_melbeVik_DelLayerIso";
			this.Text = "melbeVik - Isolinien Layer löschen";
			this.GrB_WhichLayer.ResumeLayout(false);
			this.GrB_WhichLayer.PerformLayout();
			this.GrB_WhichItems.ResumeLayout(false);
			this.GrB_WhichItems.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
    }
}
