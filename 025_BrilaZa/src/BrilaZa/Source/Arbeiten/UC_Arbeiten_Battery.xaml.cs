/*
 * Shows a battery percentage with a background colour chosen by level. Setting BatteryLevel
 * updates both, but only when the value changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrilaZa.Source.Arbeiten
{
    public partial class UC_Arbeiten_Battery : System.Windows.Controls.UserControl
    {
        public UC_Arbeiten_Battery()
        {
            this.InitializeComponent();
        }

        #region Setter/Getter
        /// <summary>
        /// -1 is shown as "--- %". Since it is also the start value, setting -1 first changes
        /// nothing on screen.
        /// </summary>
        int _BatteryLevel = -1;
        public int BatteryLevel
        {
            get { return _BatteryLevel; }
            set
            {
                if (value == _BatteryLevel) return;

                _BatteryLevel = value;

                if (BatteryLevel == -1)
                    this.txt_Battery.Text = "--- %";
                else
                    this.txt_Battery.Text = String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0} %", BatteryLevel);

                // Above 20 the background is green, from 1 to 20 it is red, and at 0 or below
                // (including -1) it is dark grey.
                if (BatteryLevel > 20)
                    this.BG_Battery.Background = Brushes.Green;
                else if (BatteryLevel > 0 && !(BatteryLevel > 20))
                    this.BG_Battery.Background = Brushes.Red;
                else
                    this.BG_Battery.Background = Brushes.DarkGray;
            }
        }
        #endregion Setter/Getter
    }
}
