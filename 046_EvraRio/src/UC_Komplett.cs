/*
 * On-screen keyboard control. The designer creates its key buttons, and the code then moves and
 * resizes them on a grid taken from two name-keyed tables of Buttondefinition entries, then sizes
 * the two panels and the control to fit. Presses on ordinary keys go out through ButtonClick.
 * Shift swaps each single-character key between the two characters stored in its Tag. The ALT
 * toggle shows or hides the symbol panel. Each constructor must run InitializeComponent before
 * ButtonsUmformatieren, because the layout walks the controls the designer created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex;

namespace EvraRio
{
    public partial class UC_Komplett : UserControl
    {
        /// <summary>
        /// Raised for every ordinary key press with the pressed button as sender, so subscribers
        /// can read that key's text.
        /// </summary>
        public event EventHandler ButtonClick;

        /// <summary>
        /// Grid placement for each button in PNL_Buchstaben, looked up by control name. Every child
        /// of that panel needs an entry here, or the lookup in NeuePositionFormat throws
        /// KeyNotFoundException. BTN_GrossSZ sits directly on the control, not in the panel, so the
        /// layout never reads its entry.
        /// </summary>
        internal Dictionary<string, Buttondefinition> ButtonListeBuchstaben = new Dictionary<string, Buttondefinition>
        {
            // Besondere Buttons
            {"BTN_ALT", new Buttondefinition(1,3,2,1) },
            {"BTN_Shift", new Buttondefinition(1,4,2,1) },
            // Grundfläche Buttons
            {"BTN_01", new Buttondefinition(1,1)},
            {"BTN_02", new Buttondefinition(2,1)},
            {"BTN_03", new Buttondefinition(3,1)},
            {"BTN_04", new Buttondefinition(4,1)},
            {"BTN_05", new Buttondefinition(5,1)},
            {"BTN_06", new Buttondefinition(6,1)},
            {"BTN_07", new Buttondefinition(7,1)},
            {"BTN_08", new Buttondefinition(8,1)},
            {"BTN_09", new Buttondefinition(9,1)},
            {"BTN_10", new Buttondefinition(10,1)},
            {"BTN_11", new Buttondefinition(11,1)},
            {"BTN_12", new Buttondefinition(12,1)},
            {"BTN_13", new Buttondefinition(13,1)},
            {"BTN_14", new Buttondefinition(1,2)},
            {"BTN_15", new Buttondefinition(2,2)},
            {"BTN_16", new Buttondefinition(3,2)},
            {"BTN_17", new Buttondefinition(4,2)},
            {"BTN_18", new Buttondefinition(5,2)},
            {"BTN_19", new Buttondefinition(6,2)},
            {"BTN_20", new Buttondefinition(7,2)},
            {"BTN_21", new Buttondefinition(8,2)},
            {"BTN_22", new Buttondefinition(9,2)},
            {"BTN_23", new Buttondefinition(10,2)},
            {"BTN_24", new Buttondefinition(11,2)},
            {"BTN_25", new Buttondefinition(12,2)},
            {"BTN_26", new Buttondefinition(13,2)},
            {"BTN_27", new Buttondefinition(3,3)},
            {"BTN_28", new Buttondefinition(4,3)},
            {"BTN_29", new Buttondefinition(5,3)},
            {"BTN_30", new Buttondefinition(6,3)},
            {"BTN_31", new Buttondefinition(7,3)},
            {"BTN_32", new Buttondefinition(8,3)},
            {"BTN_33", new Buttondefinition(9,3)},
            {"BTN_34", new Buttondefinition(10,3)},
            {"BTN_35", new Buttondefinition(11,3)},
            {"BTN_36", new Buttondefinition(12,3)},
            {"BTN_37", new Buttondefinition(13,3)},
            {"BTN_38", new Buttondefinition(3,4)},
            {"BTN_39", new Buttondefinition(4,4)},
            {"BTN_40", new Buttondefinition(5,4)},
            {"BTN_41", new Buttondefinition(6,4)},
            {"BTN_42", new Buttondefinition(7,4)},
            {"BTN_43", new Buttondefinition(8,4)},
            {"BTN_44", new Buttondefinition(9,4)},
            {"BTN_45", new Buttondefinition(10,4)},
            {"BTN_46", new Buttondefinition(11,4)},
            {"BTN_47", new Buttondefinition(12,4)},
            {"BTN_48", new Buttondefinition(13,4)},
            {"BTN_GrossSZ", new Buttondefinition(12,0) },
        };

        /// <summary>
        /// Placement table for the nine buttons of PNL_ALT. The same rule applies: each child of
        /// that panel needs a matching name here.
        /// </summary>
        internal Dictionary<string, Buttondefinition> ButtonListeALT = new Dictionary<string, Buttondefinition>
        {
            {"BTN_A1", new Buttondefinition(1,1)},
            {"BTN_A2", new Buttondefinition(2,1)},
            {"BTN_A3", new Buttondefinition(3,1)},
            {"BTN_A4", new Buttondefinition(4,1)},
            {"BTN_A5", new Buttondefinition(5,1)},
            {"BTN_A6", new Buttondefinition(6,1)},
            {"BTN_A7", new Buttondefinition(7,1)},
            {"BTN_A8", new Buttondefinition(8,1)},
            {"BTN_A9", new Buttondefinition(9,1)}
        };

        public UC_Komplett()
        {
            InitializeComponent();

            ButtonsUmformatieren();
        }

        public UC_Komplett(string Laendercode)
        {
            InitializeComponent();

            // The country code is stored before SpracheUmsetzen runs on the letter panel, so it is
            // already in place during that call.
            Util.Land= Laendercode;
            Util.SpracheUmsetzen(PNL_Buchstaben, 0);

            ButtonsUmformatieren();
        }

        /// <summary>
        /// Berechnet und verändert die Größe der Buttons
        /// </summary>
        private void ButtonsUmformatieren()
        {
            // Both panels are sized here first, because the control's Width and Height below are
            // computed from those sizes.
            NeuePositionFormat(PNL_ALT);
            NeuePositionFormat(PNL_Buchstaben);
            SonderButtons();

            // Größe und Position der POs
            Width = PNL_Buchstaben.Width;

            // Total height is both panels plus one gap between them.
            Height = PNL_Buchstaben.Height + PNL_ALT.Height + Konstante.Leerraum;
            // These fixed positions replace the designer locations of (172,0) and (0,106).
            PNL_ALT.Location = new Point(192,0);
            PNL_Buchstaben.Location = new Point(0,96);
        }

        /// <summary>
        /// Passt die Größe und Position der Buttons im Panel an
        /// </summary>
        /// <param name="welchesPanel">Panel, auf welchem die Buttons formatiert werden sollen</param>
        private void NeuePositionFormat(Panel welchesPanel)
        {
            Dictionary<string, Buttondefinition> welcheListe = new Dictionary<string, Buttondefinition>();

            // The table is chosen by the panel's Name string, so a renamed PNL_ALT would be looked
            // up in the letter table.
            if (welchesPanel.Name == "PNL_ALT")
            {
                welcheListe = ButtonListeALT;
            }
            else
            {
                welcheListe = ButtonListeBuchstaben;
            }

            int MaxSpalte = 0;
            int MaxZeile = 0;

            // Every child is cast to CustomButton, so adding any other control type to a panel
            // throws InvalidCastException.
            foreach (CustomButton ctlButton in welchesPanel.Controls)
            {
                Buttondefinition btnDefinition = welcheListe[ctlButton.Name];
                // The left edge is (Spalte-1) times the cell width times the span, plus (Spalte-1)
                // gaps. With Breite 100 and Leerraum 6, a button with Spalte 3 and Spalten 1 lands
                // at x = 2*100 + 2*6 = 212.
                ctlButton.Location = new Point((btnDefinition.Spalte - 1) * (Konstante.Breite * btnDefinition.Spalten) + (btnDefinition.Spalte - 1) * Konstante.Leerraum,
                    (btnDefinition.Zeile - 1) * (Konstante.Breite * btnDefinition.Zeilen) + (btnDefinition.Zeile - 1) * Konstante.Leerraum);

                // A span includes the gaps it covers. With Spalten 2 (and Breite 100, Leerraum 6)
                // the width is 2*100 + 1*6 = 206.
                ctlButton.Size = new Size(btnDefinition.Spalten * Konstante.Breite + (btnDefinition.Spalten - 1) * Konstante.Leerraum,
                    btnDefinition.Zeilen * Konstante.Breite + (btnDefinition.Zeilen - 1) * Konstante.Leerraum);

                // These track the last occupied column and row, which decide the panel size below.
                MaxSpalte = Math.Max(MaxSpalte, btnDefinition.Spalte + btnDefinition.Spalten - 1);
                MaxZeile = Math.Max(MaxZeile, btnDefinition.Zeile + btnDefinition.Zeilen - 1);
            }

            // Panelgröße anpassen
            welchesPanel.Width = (MaxSpalte * Konstante.Breite + (MaxSpalte - 1) * Konstante.Leerraum);
            // With four rows the height is 4*Breite + 3*Leerraum.
            welchesPanel.Height = (MaxZeile * Konstante.Breite + (MaxZeile - 1) * Konstante.Leerraum);
        }

        private void SonderButtons()
        {
        }

        /// <summary>
        /// generisches Buttonklick-Event, was dann das ButtonClick-Event im Hauptprogramm wachruft
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // Without subscribers, a click does nothing.
            if (ButtonClick != null) ButtonClick(sender, e);
        }

        private void BTN_Shift_Click(object sender, EventArgs e)
        {
            foreach (Control ctlButton in PNL_Buchstaben.Controls)
            {
                // WinForms shows "&&" as a single "&", so the text is reduced to one character
                // here so that the length test below matches; it is doubled again after the swap.
                if (ctlButton.Text == "&&") ctlButton.Text = "&";
                if (ctlButton.Text.Length == 1)
                {
                    // The Shift image index also serves as the index into the Tag. At index 1, a
                    // key with Tag "aA" becomes "A"; at index 0 it becomes "a". Texts longer than
                    // one character, such as "ALT", and empty texts, such as Shift's own, are
                    // skipped. Any single-character key in this panel needs a Tag of at least two
                    // characters.
                    ctlButton.Text = ctlButton.Tag.ToString().Substring(BTN_Shift.ImageIndex, 1);
                    if (ctlButton.Text == "&") ctlButton.Text = "&&";
                }
            }

            // The index flips only after the swap, so the next press picks the other character.
            BTN_Shift.ImageIndex = BTN_Shift.ImageIndex == 1 ? 0 : 1;
            SonderButtons();
        }

        private void BTN_ALT_Click(object sender, EventArgs e)
        {
            // BTN_ALT is a toggle button, so the symbol panel's visibility follows its Active
            // state.
            PNL_ALT.Visible = BTN_ALT.Active;
        }
    }
}
