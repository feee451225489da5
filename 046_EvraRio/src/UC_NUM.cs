/*
 * Shows twelve keypad buttons in a grid and passes each press on to ButtonClick subscribers, with
 * the pressed button as sender. After the designer creates the buttons, ButtonsUmformatieren looks
 * up each button's text in ButtonListe to place and size it, then sizes the control to fit the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvraRio
{
	/// <summary>
	/// NumericKeyboard
	/// </summary>
	public partial class UC_NUM : UserControl
	{
		/// <summary>
		/// NumericKeyboard click event
		/// </summary>
		public event EventHandler ButtonClick;

		/// <summary>
		/// Keyed by button Text; every button's text must appear here, or the layout lookup throws
		/// KeyNotFoundException.
		/// </summary>
		internal Dictionary<string, Buttondefinition> ButtonListe = new Dictionary<string, Buttondefinition>()
																  {
																      {"7", new Buttondefinition(1, 1)},
																      {"8", new Buttondefinition(2, 1)},
																      {"9", new Buttondefinition(3, 1)},
																      {"4", new Buttondefinition(1, 2)},
																      {"5", new Buttondefinition(2, 2)},
																      {"6", new Buttondefinition(3, 2)},
																      {"1", new Buttondefinition(1, 3)},
																      {"2", new Buttondefinition(2, 3)},
																      {"3", new Buttondefinition(3, 3)},
																      {"-", new Buttondefinition(1, 4)},
																      {"0", new Buttondefinition(2, 4)},
																      {".", new Buttondefinition(3, 4)},
																  };


        /// <summary>
        /// NumericKeyboard constructor
        /// </summary>
        public UC_NUM()
		{
			InitializeComponent();
		    // Must follow InitializeComponent, because the layout walks the Controls it creates.
		    ButtonsUmformatieren();
		}
        /// <summary>
        /// NumericKeyboard constructor. User can enable/disable the Minus and Decimal Point buttons.
        /// </summary>
        /// <param name="Minus">Left bottom button enabled if true.</param>
        /// <param name="Punkt">Right bottom button enabled if true.</param>
        public UC_NUM(bool Minus, bool Punkt)
        {
            InitializeComponent();
            // Hiding a button does not remove it from the layout, so its cell still counts toward
            // the control's size.
            BTN_Minus.Visible = Minus;
            BTN_Punkt.Visible = Punkt;
            ButtonsUmformatieren();
        }

        private void ButtonsUmformatieren()
        {
            int colcount = 0;
            int rowcount = 0;
            // The cast assumes every child is a CustomButton; any other control added here throws
            // InvalidCastException.
            foreach (TelsaNex.CustomButton ctrl in Controls)
            {
                Buttondefinition def = ButtonListe[ctrl.Text];
                // Each button is offset by whole cells plus one Leerraum gap per earlier cell, so
                // the third column starts two cells and two gaps in.
                ctrl.Location = new System.Drawing.Point((def.Spalte-1)*(Konstante.Breite*def.Spalten)+((def.Spalte - 1))*Konstante.Leerraum, (def.Zeile-1) * (Konstante.Breite * def.Zeilen) +((def.Zeile - 1)) * Konstante.Leerraum);
                ctrl.Size = new System.Drawing.Size(Konstante.Breite, Konstante.Breite);
                colcount = Math.Max(colcount, (def.Spalte + def.Spalten - 1));
                rowcount = Math.Max(rowcount, (def.Zeile + def.Zeilen - 1));
            }
            // n cells need n-1 gaps between them; the far edge takes no extra gap.
            this.Width=colcount*Konstante.Breite+(colcount-1)*Konstante.Leerraum;
            this.Height=rowcount*Konstante.Breite+(rowcount-1)*Konstante.Leerraum;

        }


		private void Button_Click(object sender, EventArgs e)
		{
			// Without subscribers the event is null, so the press is ignored.
			if (ButtonClick != null)
			{
				ButtonClick(sender, e);
			}
		}
	}
}
