/*
 * Lays out a grid of on-screen letter keys and passes their presses on to subscribers. Both
 * constructors build the designer controls, then ButtonsUmformatieren moves and resizes each key
 * from its grid entry in ButtonListe and sizes the control to fit the grid. Letter-key clicks are
 * re-raised through ButtonClick, while Shift toggles every tagged key between the two characters
 * stored in its Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvraRio
{
    public partial class UC_Alpha : UserControl
    {
        #region " Variablen"
        /// <summary>
        /// Keyed by control Name: every control in PNL_Buchstaben needs an entry here, or
        /// ButtonsUmformatieren throws KeyNotFoundException.
        /// </summary>
        internal Dictionary<string, Buttondefinition> ButtonListe = new Dictionary<string, Buttondefinition>
        {
            { "BTN_Q", new Buttondefinition(1, 1) },
            { "BTN_Shift", new Buttondefinition(1, 3, 2, 1) },
            { "BTN_W", new Buttondefinition(2, 1) },
            { "BTN_A", new Buttondefinition(2, 2) },
            { "BTN_E", new Buttondefinition(3, 1) },
            { "BTN_S", new Buttondefinition(3, 2) },
            { "BTN_Y", new Buttondefinition(3, 3) },
            { "BTN_R", new Buttondefinition(4, 1) },
            { "BTN_D", new Buttondefinition(4, 2) },
            { "BTN_X", new Buttondefinition(4, 3) },
            { "BTN_T", new Buttondefinition(5, 1) },
            { "BTN_F", new Buttondefinition(5, 2) },
            { "BTN_C", new Buttondefinition(5, 3) },
            { "BTN_Z", new Buttondefinition(6, 1) },
            { "BTN_G", new Buttondefinition(6, 2) },
            { "BTN_V", new Buttondefinition(6, 3) },
            { "BTN_U", new Buttondefinition(7, 1) },
            { "BTN_H", new Buttondefinition(7, 2) },
            { "BTN_B", new Buttondefinition(7, 3) },
            { "BTN_I", new Buttondefinition(8, 1) },
            { "BTN_J", new Buttondefinition(8, 2) },
            { "BTN_N", new Buttondefinition(8, 3) },
            { "BTN_O", new Buttondefinition(9, 1) },
            { "BTN_K", new Buttondefinition(9, 2) },
            { "BTN_M", new Buttondefinition(9, 3) },
            { "BTN_P", new Buttondefinition(10, 1) },
            { "BTN_L", new Buttondefinition(10, 2) },
            { "BTN__", new Buttondefinition(10, 3) },
        };
        #endregion

        #region " New"
        public UC_Alpha() { InitializeComponent(); ButtonsUmformatieren(); }

        public UC_Alpha(string Laendercode)
        {
            InitializeComponent();
            Util.Land = Laendercode;

            Util.SpracheUmsetzen(this.PNL_Buchstaben, 1);

            ButtonsUmformatieren();
        }
        #endregion

        #region " Methoden"
        /// <summary>
        /// Runs after InitializeComponent and after translation, so it overrides the designer's
        /// positions and sizes.
        /// </summary>
        private void ButtonsUmformatieren()
        {
            var MaxSpalten = 0;
            var MaxZeilen = 0;

            foreach (Control ctrl in this.PNL_Buchstaben.Controls)
            {
                var Button = this.ButtonListe[ctrl.Name];

                // With Breite 100 and Leerraum 6, a one-cell key in column 3, row 2 lands at x =
                // 2*100 + 2*6 = 212, y = 1*100 + 1*6 = 106.
                ctrl.Location = new System.Drawing.Point(((Button.Spalte - 1) * (Konstante.Breite * Button.Spalten)) + ((Button.Spalte - 1) * Konstante.Leerraum), ((Button.Zeile - 1) * (Konstante.Breite * Button.Zeilen)) + ((Button.Zeile - 1) * Konstante.Leerraum));
                // A key spanning two cells covers the gap between them: 2*100 + 1*6 = 206 wide.
                ctrl.Size = new System.Drawing.Size(Button.Spalten * Konstante.Breite + (Button.Spalten - 1) * Konstante.Leerraum, Button.Zeilen * Konstante.Breite + (Button.Zeilen - 1) * Konstante.Leerraum);

                // Tracks the last column and row occupied by any key, including spans.
                MaxSpalten = Math.Max(MaxSpalten, Button.Spalte + Button.Spalten - 1);
                MaxZeilen = Math.Max(MaxZeilen, Button.Zeile + Button.Zeilen - 1);
            }

            this.Width = MaxSpalten * Konstante.Breite + (MaxSpalten - 1) * Konstante.Leerraum;
            this.Height = MaxZeilen * Konstante.Breite + (MaxZeilen - 1) * Konstante.Leerraum;
        }
        #endregion

        #region " Events"
        /// <summary>
        /// Shift has its own handler, so only keys wired here reach ButtonClick; the clicked button
        /// is passed on as sender.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            this.ButtonClick?.Invoke(sender, e);
        }

        public void BTN_Shift_Click(object sender, EventArgs e)
        {
            // ImageIndex starts at 1 and doubles as the Tag position: 0 picks the first character
            // ("q" from "qQ"), 1 the second.
            this.BTN_Shift.ImageIndex = this.BTN_Shift.ImageIndex == 1 ? 0 : 1;

            foreach (Control ctrl in this.PNL_Buchstaben.Controls)
            {
                // Keys without a Tag, such as "_" and Shift, keep their text.
                if (ctrl.Tag != null)
                    ctrl.Text = ctrl.Tag.ToString().Substring(this.BTN_Shift.ImageIndex, 1);
            }
        }
        #endregion

        public event EventHandler ButtonClick;
    }
}
