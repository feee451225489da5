/*
 * Modal dialog that shows the stream entries of a semicolon-separated text in a grid, preselects
 * the mountpoint passed in and returns the chosen one. The constructor parses the text and fills
 * the grid. OK copies the first column of the current row into m_csMountpoint and sets
 * DialogResult.OK. The cancel button and the logo set DialogResult.Abort and leave the mountpoint
 * empty.
 */
using System;
using System.Windows.Forms;
using TelsaNex;

namespace obmeno.Korrekturdatendienst
{
    public class FRM_Mountpoint : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PNL_Mountpoint;
        private CustomButton BTN_Mointpoint_Uebernehmen;
        private System.Windows.Forms.DataGridView GRID_Mountpoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Label LBL_MountpointsGefunden;
        private CustomButton BTN_Mountpoint_abbruch;
        protected System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;

	    public string m_csMountpoint = string.Empty;

        public FRM_Mountpoint(string FromMountpointFromKKD, string csAusgewählterMounntpoint)
        {
            InitializeComponent();
            SpracheUmstellen();
            this.PNL_Mountpoint.BringToFront();
            this.PNL_Mountpoint.Visible = true;
            this.GRID_Mountpoint.Rows.Clear();


            if (!String.IsNullOrEmpty(FromMountpointFromKKD))
            {
                // Lines are split on CRLF and fields on ';'; a line whose first field contains
                // "STR" needs at least four fields, as fields 1 to 3 fill the Stream, Local and
                // Format columns.
                string[] lines = System.Text.RegularExpressions.Regex.Split(FromMountpointFromKKD, "\r\n");
				int iRow = 0;
				foreach (string line in lines)
				{
					string[] teile = line.Split(new char[] { ';' });
					if ( teile[0].Contains("STR") )
					{
						this.GRID_Mountpoint.Rows.Add(new object[] { teile[1], teile[2], teile[3] });
						// RowCount right after Add is the 1-based number of the new row, so iRow 0
						// means no match and with several matches the last wins; a match in the
						// third added row gives iRow 3 and selects Rows[2].
						if ( teile[1].Equals(csAusgewählterMounntpoint) ) iRow = this.GRID_Mountpoint.RowCount;
					}
				}
	            if ( iRow != 0 )
	            {
		            // Set on Load: the grid makes its first row current when its handle is created.
		            this.Load += (s, e) => GRID_Mountpoint.CurrentCell = GRID_Mountpoint.Rows[iRow-1].Cells[0];
		            GRID_Mountpoint.Rows[iRow-1].Selected = true;
	            }

	            // OK stays disabled without rows, since its handler reads the current row.
	            if (GRID_Mountpoint.RowCount > 0)
	            {
		            this.BTN_Mointpoint_Uebernehmen.Enabled = true;
	            }
	            else
	            {
		            this.BTN_Mointpoint_Uebernehmen.Enabled = false;
	            }
            }
            else
            {
	            this.BTN_Mointpoint_Uebernehmen.Enabled = false;
            }
        }

        /// <summary>
        /// Needs the controls created by InitializeComponent, so it runs after it; the header label
        /// is not passed to the translation.
        /// </summary>
        private void SpracheUmstellen()
        {
	        Connector.Daten.Laendereinstellung.UebersetzeObjekt(this.BTN_Mointpoint_Uebernehmen);
	        Connector.Daten.Laendereinstellung.UebersetzeObjekt(this.BTN_Mountpoint_abbruch);
	        Connector.Daten.Laendereinstellung.UebersetzeObjekt(LBL_MountpointsGefunden);
        }

        private void BTN_Mountpoint_abbruch_Click(object sender, EventArgs e)
        {
	        this.DialogResult = DialogResult.Abort;
        }
        private void BTN_Mointpoint_Uebernehmen_Click(object sender, EventArgs e)
        {
	        m_csMountpoint = GRID_Mountpoint.Rows[GRID_Mountpoint.CurrentCell.RowIndex].Cells[0].Value.ToString();
	        this.DialogResult = DialogResult.OK;
        }

        public string GetMountpoint
        {
	        get
	        {
		        return this.m_csMountpoint;
	        }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel starts hidden and is shown by the constructor; the logo's Click is wired to
        /// the cancel handler.
        /// </summary>
        private void InitializeComponent()
        {
	        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
	        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Mountpoint));
	        this.PNL_Mountpoint = new System.Windows.Forms.Panel();
	        this.GRID_Mountpoint = new System.Windows.Forms.DataGridView();
	        this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.LBL_MountpointsGefunden = new System.Windows.Forms.Label();
	        this.LBL_Kopf = new System.Windows.Forms.Label();
	        this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
	        this.BTN_Mointpoint_Uebernehmen = new TelsaNex.CustomButton();
	        this.BTN_Mountpoint_abbruch = new TelsaNex.CustomButton();
	        this.PNL_Mountpoint.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize) (this.GRID_Mountpoint)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize) (this.PIC_OBMENO_Logo)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // PNL_Mountpoint
	        // 
	        this.PNL_Mountpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.PNL_Mountpoint.Controls.Add(this.BTN_Mointpoint_Uebernehmen);
	        this.PNL_Mountpoint.Controls.Add(this.GRID_Mountpoint);
	        this.PNL_Mountpoint.Controls.Add(this.LBL_MountpointsGefunden);
	        this.PNL_Mountpoint.Controls.Add(this.BTN_Mountpoint_abbruch);
	        this.PNL_Mountpoint.Location = new System.Drawing.Point(0, 50);
	        this.PNL_Mountpoint.Name = "PNL_Mountpoint";
	        this.PNL_Mountpoint.Size = new System.Drawing.Size(1012, 718);
	        this.PNL_Mountpoint.TabIndex = 92;
	        this.PNL_Mountpoint.Visible = false;
	        // 
	        // GRID_Mountpoint
	        // 
	        this.GRID_Mountpoint.AllowUserToAddRows = false;
	        this.GRID_Mountpoint.AllowUserToDeleteRows = false;
	        this.GRID_Mountpoint.BackgroundColor = System.Drawing.Color.White;
	        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
	        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
	        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
	        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
	        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
	        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
	        this.GRID_Mountpoint.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
	        this.GRID_Mountpoint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
	        this.GRID_Mountpoint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Column1,
				this.Column2,
				this.Column3});
	        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
	        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
	        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
	        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
	        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
	        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
	        this.GRID_Mountpoint.DefaultCellStyle = dataGridViewCellStyle2;
	        this.GRID_Mountpoint.Location = new System.Drawing.Point(50, 79);
	        this.GRID_Mountpoint.MultiSelect = false;
	        this.GRID_Mountpoint.Name = "GRID_Mountpoint";
	        this.GRID_Mountpoint.ReadOnly = true;
	        this.GRID_Mountpoint.RowHeadersVisible = false;
	        this.GRID_Mountpoint.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
	        this.GRID_Mountpoint.Size = new System.Drawing.Size(906, 411);
	        this.GRID_Mountpoint.TabIndex = 0;
	        // 
	        // Column1
	        // 
	        this.Column1.HeaderText = "Stream";
	        this.Column1.Name = "Column1";
	        this.Column1.ReadOnly = true;
	        this.Column1.Width = 300;
	        // 
	        // Column2
	        // 
	        this.Column2.HeaderText = "Local";
	        this.Column2.Name = "Column2";
	        this.Column2.ReadOnly = true;
	        this.Column2.Width = 300;
	        // 
	        // Column3
	        // 
	        this.Column3.HeaderText = "Format";
	        this.Column3.Name = "Column3";
	        this.Column3.ReadOnly = true;
	        this.Column3.Width = 300;
	        // 
	        // LBL_MountpointsGefunden
	        // 
	        this.LBL_MountpointsGefunden.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        this.LBL_MountpointsGefunden.Location = new System.Drawing.Point(50, 33);
	        this.LBL_MountpointsGefunden.Name = "LBL_MountpointsGefunden";
	        this.LBL_MountpointsGefunden.Size = new System.Drawing.Size(906, 31);
	        this.LBL_MountpointsGefunden.TabIndex = 91;
	        this.LBL_MountpointsGefunden.Text = "Mountpoints gefunden";
	        this.LBL_MountpointsGefunden.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	        // 
	        // LBL_Kopf
	        // 
	        this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
	        this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
	        this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
	        this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
	        this.LBL_Kopf.Name = "LBL_Kopf";
	        this.LBL_Kopf.Size = new System.Drawing.Size(1014, 50);
	        this.LBL_Kopf.TabIndex = 95;
	        this.LBL_Kopf.Text = "Korrekturdaten Parameter";
	        this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        // 
	        // PIC_OBMENO_Logo
	        // 
	        this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	        this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
	        this.PIC_OBMENO_Logo.Image = ((System.Drawing.Image) (resources.GetObject("PIC_OBMENO_Logo.Image")));
	        this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(962, 0);
	        this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
	        this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
	        this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
	        this.PIC_OBMENO_Logo.TabIndex = 96;
	        this.PIC_OBMENO_Logo.TabStop = false;
	        this.PIC_OBMENO_Logo.Tag = "nichtuebersetzen";
	        this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Mountpoint_abbruch_Click);
	        // 
	        // BTN_Mointpoint_Uebernehmen
	        // 
	        this.BTN_Mointpoint_Uebernehmen.ActiveBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (204)))), ((int) (((byte) (0)))));
	        this.BTN_Mointpoint_Uebernehmen.ActiveBackgroundImage = null;
	        this.BTN_Mointpoint_Uebernehmen.ActiveImageIndex = -1;
	        this.BTN_Mointpoint_Uebernehmen.ActiveText = "";
	        this.BTN_Mointpoint_Uebernehmen.BackColor = System.Drawing.Color.WhiteSmoke;
	        this.BTN_Mointpoint_Uebernehmen.BorderColor = System.Drawing.Color.Black;
	        this.BTN_Mointpoint_Uebernehmen.CornerRadius = 32;
	        this.BTN_Mointpoint_Uebernehmen.DisabledBackColor = System.Drawing.Color.LightGray;
	        this.BTN_Mointpoint_Uebernehmen.DisabledTextColor = System.Drawing.Color.White;
	        this.BTN_Mointpoint_Uebernehmen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.BTN_Mointpoint_Uebernehmen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        this.BTN_Mointpoint_Uebernehmen.Location = new System.Drawing.Point(806, 553);
	        this.BTN_Mointpoint_Uebernehmen.MarkerColor = System.Drawing.Color.Red;
	        this.BTN_Mointpoint_Uebernehmen.Name = "BTN_Mointpoint_Uebernehmen";
	        this.BTN_Mointpoint_Uebernehmen.RoundCorners = TelsaNex.Corners.All;
	        this.BTN_Mointpoint_Uebernehmen.Size = new System.Drawing.Size(150, 64);
	        this.BTN_Mointpoint_Uebernehmen.TabIndex = 89;
	        this.BTN_Mointpoint_Uebernehmen.Text = "OK";
	        this.BTN_Mointpoint_Uebernehmen.Translate = false;
	        this.BTN_Mointpoint_Uebernehmen.UseVisualStyleBackColor = false;
	        this.BTN_Mointpoint_Uebernehmen.Click += new System.EventHandler(this.BTN_Mointpoint_Uebernehmen_Click);
	        // 
	        // BTN_Mountpoint_abbruch
	        // 
	        this.BTN_Mountpoint_abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (204)))), ((int) (((byte) (0)))));
	        this.BTN_Mountpoint_abbruch.ActiveBackgroundImage = null;
	        this.BTN_Mountpoint_abbruch.ActiveImageIndex = -1;
	        this.BTN_Mountpoint_abbruch.ActiveText = "";
	        this.BTN_Mountpoint_abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
	        this.BTN_Mountpoint_abbruch.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("BTN_Mountpoint_abbruch.BackgroundImage")));
	        this.BTN_Mountpoint_abbruch.BorderColor = System.Drawing.Color.Black;
	        this.BTN_Mountpoint_abbruch.CornerRadius = 32;
	        this.BTN_Mountpoint_abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
	        this.BTN_Mountpoint_abbruch.DisabledTextColor = System.Drawing.Color.White;
	        this.BTN_Mountpoint_abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.BTN_Mountpoint_abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
	        this.BTN_Mountpoint_abbruch.ImageIndex = 0;
	        this.BTN_Mountpoint_abbruch.Location = new System.Drawing.Point(50, 553);
	        this.BTN_Mountpoint_abbruch.MarkerColor = System.Drawing.Color.Red;
	        this.BTN_Mountpoint_abbruch.Name = "BTN_Mountpoint_abbruch";
	        this.BTN_Mountpoint_abbruch.RoundCorners = TelsaNex.Corners.All;
	        this.BTN_Mountpoint_abbruch.Size = new System.Drawing.Size(150, 64);
	        this.BTN_Mountpoint_abbruch.TabIndex = 90;
	        this.BTN_Mountpoint_abbruch.Translate = false;
	        this.BTN_Mountpoint_abbruch.UseVisualStyleBackColor = false;
	        this.BTN_Mountpoint_abbruch.Click += new System.EventHandler(this.BTN_Mountpoint_abbruch_Click);
	        // 
	        // FRM_Mountpoint
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.ClientSize = new System.Drawing.Size(1014, 744);
	        this.ControlBox = false;
	        this.Controls.Add(this.PIC_OBMENO_Logo);
	        this.Controls.Add(this.LBL_Kopf);
	        this.Controls.Add(this.PNL_Mountpoint);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
	        this.Name = "FRM_Mountpoint";
	        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
	        this.TopMost = true;
	        this.PNL_Mountpoint.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize) (this.GRID_Mountpoint)).EndInit();
	        ((System.ComponentModel.ISupportInitialize) (this.PIC_OBMENO_Logo)).EndInit();
	        this.ResumeLayout(false);

        }
    }
}
