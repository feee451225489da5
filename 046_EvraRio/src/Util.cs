/*
 * Relabels a panel's keys for the country in Land by mapping each key's two-letter Tag (lower then
 * upper case) to a replacement pair and showing one letter of it. If Land is unset or not in
 * Laender, the panel is left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvraRio
{
    public enum Orientierung
    {
        Hochformat,
        Querformat
    }

    class Util
    {
        internal static string Land { get; set; }
        internal static string[] Laender = new string[] { "DK", "GB", "FR", "BE", "US" };

        internal static void SpracheUmsetzen(Panel WelchesPanel, int Gross)
        {
            if (Laender.Contains(Land))
            {
                Dictionary<string, string> Kombinationen = new Dictionary<string, string>();
                // This mapping applies to every listed country, so no case may add "zZ" again,
                // since Dictionary.Add throws on a duplicate key.
                Kombinationen.Add("zZ", "yY");
                switch (Land)
                {
                    case "DK":
                        Kombinationen.Add("üÜ", "å" + "Å");
                        Kombinationen.Add("öÖ", "æ" + "Æ");
                        Kombinationen.Add("äÄ", "ø" + "Ø");
                        Kombinationen.Add("yY", "zZ");
                        break;
                    case "US":
                    case "GB":
                        Kombinationen.Add("yY", "zZ");
                        break;
                    case "FR":
                    case "BE":
                        Kombinationen.Add("qQ", "aA"); //q durch a ersetzen
                        Kombinationen.Add("wW", "zZ"); //w durch z ersetzen
                        Kombinationen.Add("aA", "qQ"); //a durch q ersetzen
                        Kombinationen.Add("yY", "wW");
                        break;
                }
                // Each control is matched once by its original Tag, so swapped pairs don't flip
                // back within one call, but calling again with the same Land swaps them back.
                foreach (Control cmd in WelchesPanel.Controls)
                {
                    if (cmd.Tag != null)
                    {
                        if (!string.IsNullOrEmpty(cmd.Tag.ToString()))
                        {
                            var strKey = cmd.Tag.ToString();
                            if (Kombinationen.ContainsKey(strKey))
                            {
                                cmd.Tag = Kombinationen[strKey];
                                // Gross picks the letter: 0 gives lower case and 1 upper case, so
                                // Tag "zZ" with Gross 1 shows "Y".
                                cmd.Text = Kombinationen[strKey].Substring(Gross, 1);
                            }
                        }
                    }
                }
            }
        }
    }
}
