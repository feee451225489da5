/*
 * Keeps process-wide helpers: translation through settings that SetLanguage creates, a numeric
 * keypad prompt, and a rule that turns maintenance dates or a version string into an int.
 */
using System;
using System.Globalization;
using System.Management;
using System.Windows;



using obmeno.LizenzServer.Model;

using aldenor.Language;
using obmeno.Util;
using System.Windows.Forms;

namespace obmeno.LizenzServer.Controller
{
    static class Global_Controller
    {
        public static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings;

        /// <summary>
        /// This must run before Translate, which throws NullReferenceException while
        /// m_cl_aldenorLanguageSettings is null.
        /// </summary>
        internal static void SetLanguage(eAldenorLanguage _eLanguage)
        {
            ITranslation aldenor_Translation = Translation.Instance;
            // Builds settings for the module name "LizenzServer" from the embedded resource, in
            // the chosen language.
            m_cl_aldenorLanguageSettings = aldenor_Translation.Init("LizenzServer", Properties.Resources.aldenorOBMENO_Resources_LizenzServer, _eLanguage);
        }

        internal static String Translate(String Item)
        {
            String Text = m_cl_aldenorLanguageSettings.Translate(Item, "Fehler");
            // "Fehler" is the not-found sentinel, so an entry whose real text is "Fehler" also
            // returns the key itself.
            if (Text == "Fehler")
                return Item;
            else
                return Text;
        }
        internal static string Eingabe_Num(string Text)
        {
            // This TextBox is never shown; it only carries the text into and out of the keypad
            // dialog.
            TextBox txtEingabe = new TextBox();
            txtEingabe.Text = Text;
            using (EvraRio.TastaturNum frmTasta = new EvraRio.TastaturNum(txtEingabe))
            {
                frmTasta.ShowDialog();
                // Any result other than OK gives back the original input.
                if (frmTasta.DialogResult == DialogResult.OK)
                {
                    return txtEingabe.Text;
                }
                return Text;
            }
        }

        internal static int ParseVersion(DateTime? PflegeVon, DateTime? PflegeBis, string Version)
        {
            // A set PflegeVon takes precedence over Version. An end date already past gives 0, and
            // anything else gives -1, including a null PflegeBis. Int32.Parse throws on
            // non-numeric Version text.
            if (PflegeVon.HasValue)
            {
                if (PflegeBis.HasValue)
                {
                    if (PflegeBis < DateTime.Now)
                        return 0;
                }
                return -1;
            }
            else if (Version != null)
                return System.Int32.Parse(Version);
            else
                return 0;
        }

        public static CultureInfo cultInfo = CultureInfo.InvariantCulture;

    }
}
