namespace aldenor.DGM_VD
{
    using System.Windows.Forms;
    using aldenor.DGM;

    public class Frm_melbeVik_DelLayer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.RadioButton RB_Everything;
		private System.Windows.Forms.RadioButton RB_OnlyDgm;
		private System.Windows.Forms.RadioButton RB_Nothing;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LBL_Layer;
		private System.Windows.Forms.Button But_Cancel;
		private System.Windows.Forms.Button But_Ok;
		private eDgmDelLayerItems	m_eDelLayerItems	= eDgmDelLayerItems.LAYER_ALL;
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

		public Frm_melbeVik_DelLayer(string csLayer)
		{
			InitializeComponent();
			LBL_Layer.Text = csLayer;			
			
			//-Vorschlag-//
			RB_Everything.Checked	= (m_eDelLayerItems == eDgmDelLayerItems.LAYER_ALL);
			RB_OnlyDgm.Checked		= (m_eDelLayerItems == eDgmDelLayerItems.ONLY_DGM);
			RB_Nothing.Checked		= (m_eDelLayerItems == eDgmDelLayerItems.NOTHING);
		}

		internal eDgmDelLayerItems DelLayerItems 
		{
			get { return m_eDelLayerItems; }
		}

		private void But_Ok_Click(object sender, System.EventArgs e)
		{
			if (RB_Everything.Checked)	m_eDelLayerItems = eDgmDelLayerItems.LAYER_ALL;
			if (RB_OnlyDgm.Checked)		m_eDelLayerItems = eDgmDelLayerItems.ONLY_DGM;
			if (RB_Nothing.Checked)		m_eDelLayerItems = eDgmDelLayerItems.NOTHING;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void But_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

        #region Vom Designer generiert

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.RB_Everything = new System.Windows.Forms.RadioButton();
			this.RB_OnlyDgm = new System.Windows.Forms.RadioButton();
			this.RB_Nothing = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.LBL_Layer = new System.Windows.Forms.Label();
			this.But_Cancel = new System.Windows.Forms.Button();
			this.But_Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// RB_Everything
			// 
			this.RB_Everything.AutoSize = true;
			this.RB_Everything.Location = new System.Drawing.Point(33, 69);
			this.RB_Everything.Name = "RB_Everything";
			this.RB_Everything.Size = new System.Drawing.Size(86, 17);
			this.RB_Everything.TabIndex = 3;
			this.RB_Everything.TabStop = true;
			this.RB_Everything.Text = "alles löschen";
			this.RB_Everything.UseVisualStyleBackColor = true;
			// 
			// RB_OnlyDgm
			// 
			this.RB_OnlyDgm.AutoSize = true;
			this.RB_OnlyDgm.Location = new System.Drawing.Point(33, 46);
			this.RB_OnlyDgm.Name = "RB_OnlyDgm";
			this.RB_OnlyDgm.Size = new System.Drawing.Size(148, 17);
			this.RB_OnlyDgm.TabIndex = 2;
			this.RB_OnlyDgm.TabStop = true;
			this.RB_OnlyDgm.Text = "nur DGM-Objekte löschen";
			this.RB_OnlyDgm.UseVisualStyleBackColor = true;
			// 
			// RB_Nothing
			// 
			this.RB_Nothing.AutoSize = true;
			this.RB_Nothing.Location = new System.Drawing.Point(33, 92);
			this.RB_Nothing.Name = "RB_Nothing";
			this.RB_Nothing.Size = new System.Drawing.Size(93, 17);
			this.RB_Nothing.TabIndex = 4;
			this.RB_Nothing.TabStop = true;
			this.RB_Nothing.Text = "nichts löschen";
			this.RB_Nothing.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Layer: ";
			// 
			// LBL_Layer
			// 
			this.LBL_Layer.AutoSize = true;
			this.LBL_Layer.Location = new System.Drawing.Point(57, 19);
			this.LBL_Layer.Name = "LBL_Layer";
			this.LBL_Layer.Size = new System.Drawing.Size(0, 13);
			this.LBL_Layer.TabIndex = 6;
			// 
			// But_Cancel
			// 
			this.But_Cancel.Location = new System.Drawing.Point(141, 132);
			this.But_Cancel.Name = "But_Cancel";
			this.But_Cancel.Size = new System.Drawing.Size(75, 23);
			this.But_Cancel.TabIndex = 21;
			this.But_Cancel.Text = "Abbrechen";
			this.But_Cancel.UseVisualStyleBackColor = true;
			this.But_Cancel.Click += new System.EventHandler(this.But_Cancel_Click);
			// 
			// But_Ok
			// 
			this.But_Ok.Location = new System.Drawing.Point(55, 132);
			this.But_Ok.Name = "But_Ok";
			this.But_Ok.Size = new System.Drawing.Size(75, 23);
			this.But_Ok.TabIndex = 20;
			this.But_Ok.Text = "OK";
			this.But_Ok.UseVisualStyleBackColor = true;
			this.But_Ok.Click += new System.EventHandler(this.But_Ok_Click);
			// 
			// Frm_melbeVik_DelLayer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(271, 175);
			this.ControlBox = false;
			this.Controls.Add(this.But_Cancel);
			this.Controls.Add(this.But_Ok);
			this.Controls.Add(this.LBL_Layer);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.RB_Nothing);
			this.Controls.Add(this.RB_Everything);
			this.Controls.Add(this.RB_OnlyDgm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Frm_melbeVik_DelLayer";
			this.Text = "melbeVik - Layer existiert";
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
