using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex;
using ZendeTra.Properties;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace ZendeTra
{
    /// <summary>
    /// Auswahl von Farbe, Linientyp und Linienstärke. Die Startwerte kommen über AktuelleFarbe,
    /// AktuellerLinienTyp und AktuelleLinienStaerke; bei OK werden die gewählten Werte auf
    /// welcherLayer geschrieben, wenn wenÄndern = Welches.Layer ist. Mit Farbe = true zeigt das
    /// Fenster zuerst die Farben, sonst Linientyp und Stärke; beide Seiten sind umschaltbar.
    /// </summary>
    public class LinieFarbe1 : Form
    {
        /// <summary>
        /// Was mit den gewählten Werten geändert wird
        /// </summary>
        public enum Welches
        {
            Layer
        }

        private vdDocument m_Dokument;
        private bool m_FarbeAnzeigen = false;
        private bool FensterBewegen = false;
        private Point MausPosition;

        public vdLineType AktuellerLinienTyp { get; set; }
        public VdConstLineWeight AktuelleLinienStaerke { get; set; }
        public vdColor AktuelleFarbe { get; set; }
        public Welches wenÄndern { get; set; }
        public vdLayer welcherLayer { get; set; }

        private Label LBL_Kopf;
        private PictureBox PIC_Schliessen;
        private CustomButton BTN_Farbe;
        private CustomButton BTN_Linie;
        private Panel PNL_Farbe;
        private Panel PNL_Linie;
        private ListBox LST_Linientyp;
        private ListBox LST_Staerke;
        private Label LBL_Linientyp;
        private Label LBL_Staerke;
        private Panel PNL_Unten;
        private UC_Linie UC_Vorschau;
        private Label LBL_Farbe_Aktuell;
        private CustomButton BTN_Abbruch;
        private CustomButton BTN_OK;

        public LinieFarbe1()
        {
            InitializeComponent();
            SpracheUmschalten();
        }

        /// <param name="Dokument">Zeichnung, deren Palette und Linientypen angeboten werden</param>
        /// <param name="Farbe">true: zuerst die Farbauswahl zeigen</param>
        public LinieFarbe1(vdDocument Dokument, bool Farbe)
            : this()
        {
            m_Dokument = Dokument;
            m_FarbeAnzeigen = Farbe;
        }

        private void LinieFarbe1_Load(object sender, EventArgs e)
        {
            // Farben 1 bis 255 der Palette, 17 je Zeile
            for (int Index = 1; Index < 256; Index++)
            {
                Label LBL_Farbe = new Label();
                LBL_Farbe.BorderStyle = BorderStyle.FixedSingle;
                LBL_Farbe.BackColor = m_Dokument.Palette[Index].SystemColor;
                LBL_Farbe.Location = new Point(((Index - 1) % 17) * 28, ((Index - 1) / 17) * 28);
                LBL_Farbe.Size = new Size(26, 26);
                LBL_Farbe.Name = "LBL_Farbe_" + Index;
                LBL_Farbe.Tag = Index;
                LBL_Farbe.Click += new EventHandler(LBL_Farbe_Click);
                PNL_Farbe.Controls.Add(LBL_Farbe);
            }

            foreach (vdLineType Linientyp in m_Dokument.LineTypes)
            {
                // ein Layer kann seinen Linientyp nicht vom Layer oder Block nehmen
                if (Linientyp.Deleted || (wenÄndern == Welches.Layer && (Linientyp.Name.Equals("ByLayer", StringComparison.OrdinalIgnoreCase) || Linientyp.Name.Equals("ByBlock", StringComparison.OrdinalIgnoreCase))))
                    continue;
                LST_Linientyp.Items.Add(Linientyp);
                if (Linientyp == AktuellerLinienTyp)
                    LST_Linientyp.SelectedItem = Linientyp;
            }

            foreach (VdConstLineWeight Staerke in Konstante.StaerkenListe)
            {
                Staerken Eintrag = new Staerken((int)Staerke / 100.0, Staerke);
                LST_Staerke.Items.Add(Eintrag);
                if (Staerke == AktuelleLinienStaerke)
                    LST_Staerke.SelectedItem = Eintrag;
            }

            LBL_Farbe_Aktuell.BackColor = AktuelleFarbe != null ? AktuelleFarbe.SystemColor : Color.White;
            LST_Linientyp.SelectedIndexChanged += new EventHandler(LST_Linientyp_SelectedIndexChanged);
            LST_Staerke.SelectedIndexChanged += new EventHandler(LST_Staerke_SelectedIndexChanged);

            SeiteAnzeigen(m_FarbeAnzeigen);
        }

        private void LinieFarbe1_Shown(object sender, EventArgs e)
        {
            Vorschau();
        }

        /// <summary>
        /// Zeigt die Farbseite (true) oder die Linienseite (false)
        /// </summary>
        private void SeiteAnzeigen(bool Farbe)
        {
            PNL_Farbe.Visible = Farbe;
            PNL_Linie.Visible = !Farbe;
            BTN_Farbe.BackColor = Farbe ? Konstante.FarbeButtonAktiv : Konstante.FarbeButtonInaktiv;
            BTN_Linie.BackColor = Farbe ? Konstante.FarbeButtonInaktiv : Konstante.FarbeButtonAktiv;
        }

        private void Vorschau()
        {
            UC_Vorschau.Aktualisieren(AktuellerLinienTyp, AktuelleLinienStaerke, AktuelleFarbe);
        }

        private void BTN_Farbe_Click(object sender, EventArgs e)
        {
            SeiteAnzeigen(true);
        }

        private void BTN_Linie_Click(object sender, EventArgs e)
        {
            SeiteAnzeigen(false);
        }

        private void LBL_Farbe_Click(object sender, EventArgs e)
        {
            vdColor neueFarbe = new vdColor();
            neueFarbe.Palette = m_Dokument.Palette;
            neueFarbe.ColorIndex = (int)((Label)sender).Tag;
            AktuelleFarbe = neueFarbe;
            LBL_Farbe_Aktuell.BackColor = AktuelleFarbe.SystemColor;
            Vorschau();
        }

        private void LST_Linientyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktuellerLinienTyp = (vdLineType)LST_Linientyp.SelectedItem;
            Vorschau();
        }

        private void LST_Staerke_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktuelleLinienStaerke = ((Staerken)LST_Staerke.SelectedItem).Bezeichnung;
            Vorschau();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            if (wenÄndern == Welches.Layer && welcherLayer != null)
            {
                welcherLayer.PenColor = AktuelleFarbe;
                welcherLayer.LineType = AktuellerLinienTyp;
                welcherLayer.LineWeight = AktuelleLinienStaerke;
            }
            DialogResult = DialogResult.OK;
        }

        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            // die Close-Box im Kopf ruft das auch auf
            DialogResult = DialogResult.Cancel;
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void SpracheUmschalten()
        {
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LinieFarbe_", LBL_Kopf);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LinieFarbe_", BTN_Farbe);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LinieFarbe_", BTN_Linie);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LinieFarbe_", LBL_Linientyp);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LinieFarbe_", LBL_Staerke);
        }

        private void InitializeComponent()
        {
            LBL_Kopf = new Label();
            PIC_Schliessen = new PictureBox();
            BTN_Farbe = new CustomButton();
            BTN_Linie = new CustomButton();
            PNL_Farbe = new Panel();
            PNL_Linie = new Panel();
            LBL_Linientyp = new Label();
            LST_Linientyp = new ListBox();
            LBL_Staerke = new Label();
            LST_Staerke = new ListBox();
            PNL_Unten = new Panel();
            UC_Vorschau = new UC_Linie();
            LBL_Farbe_Aktuell = new Label();
            BTN_Abbruch = new CustomButton();
            BTN_OK = new CustomButton();
            ((System.ComponentModel.ISupportInitialize)(PIC_Schliessen)).BeginInit();
            PNL_Linie.SuspendLayout();
            PNL_Unten.SuspendLayout();
            SuspendLayout();
            //
            // LBL_Kopf
            //
            LBL_Kopf.BackColor = Color.Black;
            LBL_Kopf.Dock = DockStyle.Top;
            LBL_Kopf.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            LBL_Kopf.ForeColor = Color.White;
            LBL_Kopf.Name = "LBL_Kopf";
            LBL_Kopf.Size = new Size(500, 50);
            LBL_Kopf.Text = "Linie und Farbe";
            LBL_Kopf.TextAlign = ContentAlignment.MiddleLeft;
            LBL_Kopf.MouseDown += new MouseEventHandler(LBL_Kopf_MouseDown);
            LBL_Kopf.MouseMove += new MouseEventHandler(LBL_Kopf_MouseMove);
            LBL_Kopf.MouseUp += new MouseEventHandler(LBL_Kopf_MouseUp);
            //
            // PIC_Schliessen
            //
            PIC_Schliessen.BackColor = Color.Black;
            PIC_Schliessen.Image = Resources.Close_Box_Red_1_;
            PIC_Schliessen.Location = new Point(450, 0);
            PIC_Schliessen.Name = "PIC_Schliessen";
            PIC_Schliessen.Size = new Size(50, 50);
            PIC_Schliessen.SizeMode = PictureBoxSizeMode.Zoom;
            PIC_Schliessen.TabStop = false;
            PIC_Schliessen.Click += new EventHandler(BTN_Abbruch_Click);
            //
            // BTN_Farbe
            //
            BTN_Farbe.BackColor = Color.WhiteSmoke;
            BTN_Farbe.BorderColor = Color.Black;
            BTN_Farbe.CornerRadius = 15;
            BTN_Farbe.FlatStyle = FlatStyle.Flat;
            BTN_Farbe.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            BTN_Farbe.Location = new Point(12, 56);
            BTN_Farbe.Name = "BTN_Farbe";
            BTN_Farbe.RoundCorners = Corners.All;
            BTN_Farbe.Size = new Size(150, 50);
            BTN_Farbe.Text = "Farbe";
            BTN_Farbe.UseVisualStyleBackColor = false;
            BTN_Farbe.Click += new EventHandler(BTN_Farbe_Click);
            //
            // BTN_Linie
            //
            BTN_Linie.BackColor = Color.WhiteSmoke;
            BTN_Linie.BorderColor = Color.Black;
            BTN_Linie.CornerRadius = 15;
            BTN_Linie.FlatStyle = FlatStyle.Flat;
            BTN_Linie.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            BTN_Linie.Location = new Point(168, 56);
            BTN_Linie.Name = "BTN_Linie";
            BTN_Linie.RoundCorners = Corners.All;
            BTN_Linie.Size = new Size(150, 50);
            BTN_Linie.Text = "Linie";
            BTN_Linie.UseVisualStyleBackColor = false;
            BTN_Linie.Click += new EventHandler(BTN_Linie_Click);
            //
            // PNL_Farbe
            //
            PNL_Farbe.Location = new Point(12, 112);
            PNL_Farbe.Name = "PNL_Farbe";
            PNL_Farbe.Size = new Size(476, 420);
            //
            // PNL_Linie
            //
            PNL_Linie.Controls.Add(LBL_Linientyp);
            PNL_Linie.Controls.Add(LST_Linientyp);
            PNL_Linie.Controls.Add(LBL_Staerke);
            PNL_Linie.Controls.Add(LST_Staerke);
            PNL_Linie.Location = new Point(12, 112);
            PNL_Linie.Name = "PNL_Linie";
            PNL_Linie.Size = new Size(476, 420);
            //
            // LBL_Linientyp
            //
            LBL_Linientyp.Font = new Font("Microsoft Sans Serif", 14.25F);
            LBL_Linientyp.Location = new Point(0, 0);
            LBL_Linientyp.Name = "LBL_Linientyp";
            LBL_Linientyp.Size = new Size(290, 26);
            LBL_Linientyp.Text = "Linientyp";
            //
            // LST_Linientyp
            //
            LST_Linientyp.Font = new Font("Microsoft Sans Serif", 14.25F);
            LST_Linientyp.IntegralHeight = false;
            LST_Linientyp.Location = new Point(0, 30);
            LST_Linientyp.Name = "LST_Linientyp";
            LST_Linientyp.Size = new Size(290, 390);
            //
            // LBL_Staerke
            //
            LBL_Staerke.Font = new Font("Microsoft Sans Serif", 14.25F);
            LBL_Staerke.Location = new Point(300, 0);
            LBL_Staerke.Name = "LBL_Staerke";
            LBL_Staerke.Size = new Size(176, 26);
            LBL_Staerke.Text = "Stärke";
            //
            // LST_Staerke
            //
            LST_Staerke.DisplayMember = "Breite";
            LST_Staerke.Font = new Font("Microsoft Sans Serif", 14.25F);
            LST_Staerke.FormatString = "0.00 mm";
            LST_Staerke.FormattingEnabled = true;
            LST_Staerke.IntegralHeight = false;
            LST_Staerke.Location = new Point(300, 30);
            LST_Staerke.Name = "LST_Staerke";
            LST_Staerke.Size = new Size(176, 390);
            //
            // PNL_Unten
            //
            PNL_Unten.Controls.Add(UC_Vorschau);
            PNL_Unten.Controls.Add(LBL_Farbe_Aktuell);
            PNL_Unten.Controls.Add(BTN_Abbruch);
            PNL_Unten.Controls.Add(BTN_OK);
            PNL_Unten.Dock = DockStyle.Bottom;
            PNL_Unten.Name = "PNL_Unten";
            PNL_Unten.Size = new Size(500, 62);
            //
            // UC_Vorschau
            //
            UC_Vorschau.Location = new Point(12, 6);
            UC_Vorschau.Name = "UC_Vorschau";
            UC_Vorschau.Size = new Size(230, 50);
            //
            // LBL_Farbe_Aktuell
            //
            LBL_Farbe_Aktuell.BorderStyle = BorderStyle.Fixed3D;
            LBL_Farbe_Aktuell.Location = new Point(252, 6);
            LBL_Farbe_Aktuell.Name = "LBL_Farbe_Aktuell";
            LBL_Farbe_Aktuell.Size = new Size(50, 50);
            //
            // BTN_Abbruch
            //
            BTN_Abbruch.BackColor = Color.WhiteSmoke;
            BTN_Abbruch.BackgroundImage = Resources.Cancel;
            BTN_Abbruch.BackgroundImageLayout = ImageLayout.Zoom;
            BTN_Abbruch.BorderColor = Color.Black;
            BTN_Abbruch.CornerRadius = 15;
            BTN_Abbruch.FlatStyle = FlatStyle.Flat;
            BTN_Abbruch.Location = new Point(382, 6);
            BTN_Abbruch.Name = "BTN_Abbruch";
            BTN_Abbruch.RoundCorners = Corners.All;
            BTN_Abbruch.Size = new Size(50, 50);
            BTN_Abbruch.UseVisualStyleBackColor = false;
            BTN_Abbruch.Click += new EventHandler(BTN_Abbruch_Click);
            //
            // BTN_OK
            //
            BTN_OK.BackColor = Color.WhiteSmoke;
            BTN_OK.BorderColor = Color.Black;
            BTN_OK.CornerRadius = 15;
            BTN_OK.FlatStyle = FlatStyle.Flat;
            BTN_OK.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            BTN_OK.Location = new Point(438, 6);
            BTN_OK.Name = "BTN_OK";
            BTN_OK.RoundCorners = Corners.All;
            BTN_OK.Size = new Size(50, 50);
            BTN_OK.Text = "OK";
            BTN_OK.UseVisualStyleBackColor = false;
            BTN_OK.Click += new EventHandler(BTN_OK_Click);
            //
            // LinieFarbe1
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(235, 235, 236);
            ClientSize = new Size(500, 600);
            ControlBox = false;
            Controls.Add(PIC_Schliessen);
            Controls.Add(LBL_Kopf);
            Controls.Add(BTN_Farbe);
            Controls.Add(BTN_Linie);
            Controls.Add(PNL_Farbe);
            Controls.Add(PNL_Linie);
            Controls.Add(PNL_Unten);
            FormBorderStyle = FormBorderStyle.None;
            Name = "LinieFarbe1";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Load += new EventHandler(LinieFarbe1_Load);
            Shown += new EventHandler(LinieFarbe1_Shown);
            ((System.ComponentModel.ISupportInitialize)(PIC_Schliessen)).EndInit();
            PNL_Linie.ResumeLayout(false);
            PNL_Unten.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
