namespace EvraRio
{
    partial class neueTastatur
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.TXT_Anzeige = new System.Windows.Forms.TextBox();
            this.PNL_Tasten = new System.Windows.Forms.Panel();
            this.BTN_Leer = new TelsaNex.CustomButton();
            this.BTN_Zurueck = new TelsaNex.CustomButton();
            this.BTN_Abbrechen = new TelsaNex.CustomButton();
            this.BTN_OK = new TelsaNex.CustomButton();
            this.SuspendLayout();
            // 
            // TXT_Anzeige
            // 
            this.TXT_Anzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.TXT_Anzeige.Location = new System.Drawing.Point(6, 6);
            this.TXT_Anzeige.Name = "TXT_Anzeige";
            this.TXT_Anzeige.Size = new System.Drawing.Size(1242, 62);
            this.TXT_Anzeige.TabIndex = 0;
            // 
            // PNL_Tasten
            // 
            this.PNL_Tasten.Location = new System.Drawing.Point(6, 74);
            this.PNL_Tasten.Name = "PNL_Tasten";
            this.PNL_Tasten.Size = new System.Drawing.Size(0, 0);
            this.PNL_Tasten.TabIndex = 1;
            // 
            // BTN_Leer
            // 
            this.BTN_Leer.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Leer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Leer.BorderColor = System.Drawing.Color.Black;
            this.BTN_Leer.CornerRadius = 25;
            this.BTN_Leer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Leer.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Leer.Name = "BTN_Leer";
            this.BTN_Leer.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Leer.Size = new System.Drawing.Size(282, 90);
            this.BTN_Leer.TabIndex = 2;
            this.BTN_Leer.Text = "";
            this.BTN_Leer.Translate = false;
            this.BTN_Leer.UseVisualStyleBackColor = false;
            this.BTN_Leer.Click += new System.EventHandler(this.BTN_Leer_Click);
            // 
            // BTN_Zurueck
            // 
            this.BTN_Zurueck.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Zurueck.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Zurueck.BorderColor = System.Drawing.Color.Black;
            this.BTN_Zurueck.CornerRadius = 25;
            this.BTN_Zurueck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Zurueck.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Zurueck.Name = "BTN_Zurueck";
            this.BTN_Zurueck.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Zurueck.Size = new System.Drawing.Size(90, 90);
            this.BTN_Zurueck.TabIndex = 3;
            this.BTN_Zurueck.Text = "←";
            this.BTN_Zurueck.Translate = false;
            this.BTN_Zurueck.UseVisualStyleBackColor = false;
            this.BTN_Zurueck.Click += new System.EventHandler(this.BTN_Zurueck_Click);
            // 
            // BTN_Abbrechen
            // 
            this.BTN_Abbrechen.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Abbrechen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbrechen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbrechen.CornerRadius = 25;
            this.BTN_Abbrechen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbrechen.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Abbrechen.Name = "BTN_Abbrechen";
            this.BTN_Abbrechen.RoundCorners = TelsaNex.Corners.All;
            this.BTN_Abbrechen.Size = new System.Drawing.Size(186, 90);
            this.BTN_Abbrechen.TabIndex = 4;
            this.BTN_Abbrechen.Text = "Abbrechen";
            this.BTN_Abbrechen.Translate = false;
            this.BTN_Abbrechen.UseVisualStyleBackColor = false;
            this.BTN_Abbrechen.Click += new System.EventHandler(this.BTN_Abbrechen_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 25;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = TelsaNex.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(186, 90);
            this.BTN_OK.TabIndex = 5;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // neueTastatur
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1254, 480);
            this.Controls.Add(this.BTN_Leer);
            this.Controls.Add(this.BTN_Zurueck);
            this.Controls.Add(this.BTN_Abbrechen);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PNL_Tasten);
            this.Controls.Add(this.TXT_Anzeige);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "neueTastatur";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "neueTastatur";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.neueTastatur_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TXT_Anzeige;
        private System.Windows.Forms.Panel PNL_Tasten;
        private TelsaNex.CustomButton BTN_Leer;
        private TelsaNex.CustomButton BTN_Zurueck;
        private TelsaNex.CustomButton BTN_Abbrechen;
        private TelsaNex.CustomButton BTN_OK;
    }
}
