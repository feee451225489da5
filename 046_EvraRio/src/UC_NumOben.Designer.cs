using TelsaNex;
namespace EvraRio
{
    public class UC_NumOben : System.Windows.Forms.UserControl
    {
        public event System.EventHandler ButtonClick;
        internal System.Collections.Generic.Dictionary<string, Buttondefinition> ButtonListe = new System.Collections.Generic.Dictionary<string, Buttondefinition>() {
    {
      "/",
      new Buttondefinition(1, 1)
    },
    {
      "*",
      new Buttondefinition(2, 1)
    },
    {
      "-",
      new Buttondefinition(3, 1)
    },
    {
      "+",
      new Buttondefinition(4, 1)
    }
  };
        private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer)null;
        private CustomButton customButton72;
        private CustomButton customButton71;
        private CustomButton customButton70;
        private CustomButton customButton38;

        public UC_NumOben()
        {
            this.InitializeComponent();
            this.ButtonsUmformatieren();
        }

        private void ButtonsUmformatieren()
        {
            int maxSpalte = 0;
            int maxZeile = 0;
            foreach (System.Windows.Forms.Control control in (System.Windows.Forms.Control.ControlCollection)this.Controls)
            {
                Buttondefinition buttondefinition = this.ButtonListe[control.Text];
                control.Location = new System.Drawing.Point((buttondefinition.Spalte - 1) * (90 * buttondefinition.Spalten) + (buttondefinition.Spalte - 1) * 6, (buttondefinition.Zeile - 1) * (90 * buttondefinition.Zeilen) + (buttondefinition.Zeile - 1) * 6);
                control.Size = new System.Drawing.Size(90, 90);
                maxSpalte = System.Math.Max(maxSpalte, buttondefinition.Spalte + buttondefinition.Spalten - 1);
                maxZeile = System.Math.Max(maxZeile, buttondefinition.Zeile + buttondefinition.Zeilen - 1);
            }
            this.Width = maxSpalte * 90 + (maxSpalte - 1) * 6;
            this.Height = maxZeile * 90 + (maxZeile - 1) * 6;
        }

        private void Button_Click(object sender, System.EventArgs e)
        {
            if (this.ButtonClick == null)
                return;
            this.ButtonClick(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.customButton72 = new CustomButton();
            this.customButton71 = new CustomButton();
            this.customButton70 = new CustomButton();
            this.customButton38 = new CustomButton();
            this.SuspendLayout();
            this.customButton72.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.customButton72.ActiveBackgroundImage = (System.Drawing.Image)null;
            this.customButton72.ActiveImageIndex = -1;
            this.customButton72.ActiveText = "";
            this.customButton72.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton72.BorderColor = System.Drawing.Color.Black;
            this.customButton72.CornerRadius = 25;
            this.customButton72.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton72.DisabledTextColor = System.Drawing.Color.White;
            this.customButton72.DisableImage = true;
            this.customButton72.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton72.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.customButton72.Location = new System.Drawing.Point(318, 0);
            this.customButton72.MarkerColor = System.Drawing.Color.Red;
            this.customButton72.Name = "customButton72";
            this.customButton72.RoundCorners = Corners.All;
            this.customButton72.Size = new System.Drawing.Size(100, 100);
            this.customButton72.TabIndex = 167;
            this.customButton72.Text = "+";
            this.customButton72.Translate = false;
            this.customButton72.UseVisualStyleBackColor = false;
            this.customButton72.Click += new System.EventHandler(this.Button_Click);
            this.customButton71.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.customButton71.ActiveBackgroundImage = (System.Drawing.Image)null;
            this.customButton71.ActiveImageIndex = -1;
            this.customButton71.ActiveText = "";
            this.customButton71.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton71.BorderColor = System.Drawing.Color.Black;
            this.customButton71.CornerRadius = 25;
            this.customButton71.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton71.DisabledTextColor = System.Drawing.Color.White;
            this.customButton71.DisableImage = true;
            this.customButton71.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton71.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.customButton71.Location = new System.Drawing.Point(212, 0);
            this.customButton71.MarkerColor = System.Drawing.Color.Red;
            this.customButton71.Name = "customButton71";
            this.customButton71.RoundCorners = Corners.All;
            this.customButton71.Size = new System.Drawing.Size(100, 100);
            this.customButton71.TabIndex = 166;
            this.customButton71.Text = "-";
            this.customButton71.Translate = false;
            this.customButton71.UseVisualStyleBackColor = false;
            this.customButton71.Click += new System.EventHandler(this.Button_Click);
            this.customButton70.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.customButton70.ActiveBackgroundImage = (System.Drawing.Image)null;
            this.customButton70.ActiveImageIndex = -1;
            this.customButton70.ActiveText = "";
            this.customButton70.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton70.BorderColor = System.Drawing.Color.Black;
            this.customButton70.CornerRadius = 25;
            this.customButton70.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton70.DisabledTextColor = System.Drawing.Color.White;
            this.customButton70.DisableImage = true;
            this.customButton70.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton70.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.customButton70.Location = new System.Drawing.Point(0, 0);
            this.customButton70.MarkerColor = System.Drawing.Color.Red;
            this.customButton70.Name = "customButton70";
            this.customButton70.RoundCorners = Corners.All;
            this.customButton70.Size = new System.Drawing.Size(100, 100);
            this.customButton70.TabIndex = 165;
            this.customButton70.Text = "/";
            this.customButton70.Translate = false;
            this.customButton70.UseVisualStyleBackColor = false;
            this.customButton70.Click += new System.EventHandler(this.Button_Click);
            this.customButton38.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.customButton38.ActiveBackgroundImage = (System.Drawing.Image)null;
            this.customButton38.ActiveImageIndex = -1;
            this.customButton38.ActiveText = "";
            this.customButton38.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton38.BorderColor = System.Drawing.Color.Black;
            this.customButton38.CornerRadius = 25;
            this.customButton38.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton38.DisabledTextColor = System.Drawing.Color.White;
            this.customButton38.DisableImage = true;
            this.customButton38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton38.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.customButton38.Location = new System.Drawing.Point(106, 0);
            this.customButton38.MarkerColor = System.Drawing.Color.Red;
            this.customButton38.Name = "customButton38";
            this.customButton38.RoundCorners = Corners.All;
            this.customButton38.Size = new System.Drawing.Size(100, 100);
            this.customButton38.TabIndex = 164;
            this.customButton38.Text = "*";
            this.customButton38.Translate = false;
            this.customButton38.UseVisualStyleBackColor = false;
            this.customButton38.Click += new System.EventHandler(this.Button_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add((System.Windows.Forms.Control)this.customButton72);
            this.Controls.Add((System.Windows.Forms.Control)this.customButton71);
            this.Controls.Add((System.Windows.Forms.Control)this.customButton70);
            this.Controls.Add((System.Windows.Forms.Control)this.customButton38);
            this.Name = "UC_NumOben";
            this.Size = new System.Drawing.Size(418, 100);
            this.ResumeLayout(false);
        }
    }
}
