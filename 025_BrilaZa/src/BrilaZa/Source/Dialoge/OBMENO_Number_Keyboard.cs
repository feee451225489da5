using System.Globalization;

namespace BrilaZa.Source.Dialoge
{
    /// <summary>
    /// Number entry for the WPF screens through the numeric on-screen keypad (EvraRio). Cancel or an
    /// entry that is no number returns DefaultValue unchanged.
    /// </summary>
    public static class OBMENO_Number_Keyboard
    {
        /// <summary>
        /// MitMinus offers the minus key; NurEinPunkt allows one decimal point.
        /// </summary>
        public static double GetDouble(double DefaultValue, bool MitMinus, bool NurEinPunkt)
        {
            string csText = Eingabe(DefaultValue.ToString(CultureInfo.InvariantCulture), NurEinPunkt, MitMinus, false);
            double dValue;
            if (double.TryParse(csText, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                return dValue;
            return DefaultValue;
        }

        public static int GetInt(int DefaultValue, bool MitMinus)
        {
            string csText = Eingabe(DefaultValue.ToString(CultureInfo.InvariantCulture), false, MitMinus, true);
            int nValue;
            if (int.TryParse(csText, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
                return nValue;
            return DefaultValue;
        }

        private static string Eingabe(string csText, bool NurEinPunkt, bool MitMinus, bool NurInteger)
        {
            using (System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox())
            {
                textBox.Text = csText;
                EvraRio.TastaturNum.Eingabe(textBox, NurEinPunkt, MitMinus, NurInteger, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode);
                return textBox.Text;
            }
        }
    }
}
