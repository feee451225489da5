using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvraRio
{
    /// <summary>
    /// The visible on-screen keyboard. The callers set the properties, then ShowDialog; the keys
    /// of the chosen layout are laid out on Load. OK hands the text to WelcheTextbox (and, for a
    /// date or time, to Datum) and gives DialogResult.OK; Abbrechen restores the start text.
    /// </summary>
    public partial class neueTastatur : Form
    {
        public enum TastaturLayout
        {
            Alpha,
            Num,
            Komplett,
            /// <summary>
            /// Letters and the number pad with the sign keys above it.
            /// </summary>
            TLayoutAlpha2
        }

        #region Eigenschaften
        public TastaturLayout WelchesLayout { get; set; } = TastaturLayout.Alpha;
        public string Laendercode { get; set; }
        public bool Kleinschrift { get; set; }
        public bool NurEinPunkt { get; set; }
        public bool NurInteger { get; set; }
        public bool MitMinus { get; set; } = true;
        public bool Passwort { get; set; }
        public bool DatumEingabe { get; set; }
        public bool UhrzeitEingabe { get; set; }
        public DateTime Datum { get; set; } = DateTime.Now;

        /// <summary>
        /// Shows the edited text above the keys.
        /// </summary>
        internal bool m_MitTextAnzeige = true;
        public bool MitTextAnzeige { get { return m_MitTextAnzeige; } set { m_MitTextAnzeige = value; } }

        private TextBox m_WelcheTextbox;
        /// <summary>
        /// Its text is the start text; on OK it receives the edited text.
        /// </summary>
        public TextBox WelcheTextbox
        {
            get { return m_WelcheTextbox; }
            set
            {
                m_WelcheTextbox = value;
                if (value != null) Ausgabe = value.Text;
            }
        }

        public string Ausgabe
        {
            get { return TXT_Anzeige.Text; }
            set { TXT_Anzeige.Text = value; }
        }
        #endregion

        private string m_Starttext;

        public neueTastatur()
        {
            InitializeComponent();
        }

        public neueTastatur(string Laendercode)
            : this()
        {
            this.Laendercode = Laendercode;
        }

        private void neueTastatur_Load(object sender, EventArgs e)
        {
            // "de-DE" gives "DE", the form Util.Land compares with.
            string Land = Laendercode == null ? null : Laendercode.Substring(Laendercode.IndexOf('-') + 1);

            if (DatumEingabe || UhrzeitEingabe)
            {
                WelchesLayout = TastaturLayout.Num;
                Ausgabe = Datum.ToString(DatumEingabe ? "dd.MM.yyyy" : "HH:mm");
            }
            m_Starttext = Ausgabe;
            TXT_Anzeige.Visible = m_MitTextAnzeige;
            if (Passwort) TXT_Anzeige.PasswordChar = '*';

            switch (WelchesLayout)
            {
                case TastaturLayout.Num:
                    Hinzufuegen(new UC_NUM(MitMinus, !NurInteger), 0, 0);
                    break;
                case TastaturLayout.Komplett:
                    Hinzufuegen(new UC_Komplett(Land), 0, 0);
                    break;
                default:
                    UC_Alpha Alpha = new UC_Alpha(Land);
                    if (Kleinschrift) Alpha.BTN_Shift_Click(Alpha.BTN_Shift, EventArgs.Empty);
                    Hinzufuegen(Alpha, 0, 0);
                    int Spalte = Alpha.Width + Konstante.Leerraum;
                    int Zeile = 0;
                    if (WelchesLayout == TastaturLayout.TLayoutAlpha2)
                    {
                        UC_NumOben NumOben = new UC_NumOben();
                        Hinzufuegen(NumOben, Spalte, 0);
                        Zeile = NumOben.Height + Konstante.Leerraum;
                    }
                    Hinzufuegen(new UC_NUM(), Spalte, Zeile);
                    break;
            }

            // Keys sit on the 90-pixel grid with 6-pixel gaps; the function keys form the last row.
            PNL_Tasten.Location = new Point(Konstante.Leerraum, m_MitTextAnzeige ? TXT_Anzeige.Bottom + Konstante.Leerraum : Konstante.Leerraum);
            int x = Konstante.Leerraum;
            int y = PNL_Tasten.Bottom + Konstante.Leerraum;
            BTN_Leer.Visible = WelchesLayout != TastaturLayout.Num;
            foreach (Control Taste in WelchesLayout == TastaturLayout.Num ? new Control[] { BTN_Zurueck, BTN_Abbrechen, BTN_OK } : new Control[] { BTN_Leer, BTN_Zurueck, BTN_Abbrechen, BTN_OK })
            {
                Taste.Location = new Point(x, y);
                x += Taste.Width + Konstante.Leerraum;
            }
            this.ClientSize = new Size(Math.Max(x, PNL_Tasten.Right + Konstante.Leerraum), y + Konstante.Breite + Konstante.Leerraum);
            TXT_Anzeige.Width = this.ClientSize.Width - 2 * Konstante.Leerraum;
        }

        private void Hinzufuegen(UserControl Tasten, int x, int y)
        {
            Tasten.Location = new Point(x, y);
            PNL_Tasten.Controls.Add(Tasten);
            PNL_Tasten.Size = new Size(Math.Max(PNL_Tasten.Width, x + Tasten.Width), Math.Max(PNL_Tasten.Height, y + Tasten.Height));

            if (Tasten is UC_Alpha) ((UC_Alpha)Tasten).ButtonClick += Taste_Click;
            if (Tasten is UC_Komplett) ((UC_Komplett)Tasten).ButtonClick += Taste_Click;
            if (Tasten is UC_NUM) ((UC_NUM)Tasten).ButtonClick += Taste_Click;
            if (Tasten is UC_NumOben) ((UC_NumOben)Tasten).ButtonClick += Taste_Click;
        }

        #region Events
        /// <summary>
        /// The sender is the pressed key; its Text is the character ("&amp;&amp;" for &amp;).
        /// </summary>
        private void Taste_Click(object sender, EventArgs e)
        {
            string Zeichen = ((Control)sender).Text;
            if (Zeichen == "&&") Zeichen = "&";
            if (Zeichen == "." && (NurInteger || (NurEinPunkt && Ausgabe.Contains(".")))) return;
            Ausgabe += Zeichen;
        }

        private void BTN_Leer_Click(object sender, EventArgs e)
        {
            Ausgabe += " ";
        }

        private void BTN_Zurueck_Click(object sender, EventArgs e)
        {
            if (Ausgabe.Length > 0) Ausgabe = Ausgabe.Substring(0, Ausgabe.Length - 1);
        }

        private void BTN_Abbrechen_Click(object sender, EventArgs e)
        {
            Ausgabe = m_Starttext;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            if (DatumEingabe || UhrzeitEingabe)
            {
                // Dates are typed as 24.12.2024, times as 14.30 or 14:30; text that does not parse
                // leaves Datum unchanged.
                DateTime Eingabe;
                string[] Formate = DatumEingabe ? new string[] { "d.M.yyyy", "d.M.yy" } : new string[] { "H:m", "H.m" };
                if (DateTime.TryParseExact(Ausgabe, Formate, CultureInfo.InvariantCulture, DateTimeStyles.None, out Eingabe))
                {
                    Datum = DatumEingabe ? Eingabe.Date + Datum.TimeOfDay : Datum.Date + Eingabe.TimeOfDay;
                }
            }
            if (WelcheTextbox != null) WelcheTextbox.Text = Ausgabe;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}
