using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using aldenor.Language;

namespace OBMENO_Sprache
{
    /// <summary>
    /// Sprache einer Oberfläche: die Ländereinstellung (aktuellesLand) und die Texttabelle des
    /// Moduls (ResourceStream, im Format von CL_aldenorMLResources). Gesucht wird immer in der
    /// Sprache des aktuellen Landes, daher dürfen Code und ResourceStream in beliebiger Reihenfolge
    /// gesetzt werden.
    /// </summary>
    public class FRM_Sprache
    {
        private CL_aldenorLanguageSettings m_Texte = new CL_aldenorLanguageSettings();
        private Stream m_ResourceStream;
        private Land m_aktuellesLand = new Land();

        public Land aktuellesLand
        {
            get { return m_aktuellesLand; }
        }

        /// <summary>
        /// Ländercode "de-DE" des aktuellen Landes
        /// </summary>
        public string Code
        {
            get { return m_aktuellesLand.Code; }
            set { m_aktuellesLand.Code = value; }
        }

        /// <summary>
        /// Name des Moduls, dessen Texttabelle geladen ist
        /// </summary>
        public string DLLName { get; set; }

        /// <summary>
        /// Texttabelle; wird beim Setzen geladen
        /// </summary>
        public Stream ResourceStream
        {
            get { return m_ResourceStream; }
            set
            {
                m_ResourceStream = value;
                m_Texte.LoadStrings(value, m_aktuellesLand.Wieland);
            }
        }

        /// <summary>
        /// Text zum Schlüssel; fehlt er, "**ERR: " und der Schlüssel
        /// </summary>
        public string UebersetzeText(string Schluessel)
        {
            return m_Texte.GetTranslation(Schluessel, m_aktuellesLand.Wieland);
        }

        /// <summary>
        /// Text zum Schlüssel; fehlt er, der Standardtext
        /// </summary>
        public string UebersetzeText(string Schluessel, string Standard)
        {
            return m_Texte.GetTranslation(Schluessel, Standard, m_aktuellesLand.Wieland);
        }

        /// <summary>
        /// Text zum Schlüssel Prefix + Schluessel + Suffix (fehlt er, der Standardtext), mit den
        /// Parametern in die Platzhalter {0}, {1}, ... eingesetzt, gefolgt vom Anhang.
        /// </summary>
        public string UebersetzeText(string Prefix, string Schluessel, string Suffix, string Anhang, string Standard, params string[] Parameter)
        {
            string Text = UebersetzeText(Prefix + Schluessel + Suffix, Standard);
            if (Parameter.Length > 0)
                Text = string.Format(Text, Parameter);
            return Text + Anhang;
        }

        /// <summary>
        /// Setzt den Text des Controls auf den Text zum Schlüssel Name des Controls; fehlt er,
        /// bleibt der Text.
        /// </summary>
        public void UebersetzeObjekt(Control welchesControl)
        {
            UebersetzeObjekt("", welchesControl);
        }

        /// <summary>
        /// Wie UebersetzeObjekt(Control), Schlüssel Prefix + Name des Controls
        /// </summary>
        public void UebersetzeObjekt(string Prefix, Control welchesControl)
        {
            welchesControl.Text = UebersetzeText(Prefix + welchesControl.Name, welchesControl.Text);
        }

        /// <summary>
        /// Wie UebersetzeObjekt(Control), Schlüssel Prefix + Name des Controls + Suffix, mit den
        /// Parametern in die Platzhalter eingesetzt
        /// </summary>
        public void UebersetzeObjekt(string Prefix, Control welchesControl, string Suffix, string[] Parameter)
        {
            welchesControl.Text = UebersetzeText(Prefix, welchesControl.Name, Suffix, "", welchesControl.Text, Parameter);
        }

        /// <summary>
        /// Übersetzt die in der Liste genannten Controls unter welchesControl (auch verschachtelte):
        /// den Text unter dem Schlüssel Name, den ToolTip unter "TTIP_" + Name.
        /// MitPrefix stellt beiden den Namen von welchesControl und "_" voran (bei IstEinPC ohne
        /// "PC", so teilt sich die PC-Fassung die Texte der anderen); ToolTips nur mit MitToolTip.
        /// </summary>
        public void UebersetzteAlles(Control welchesControl, bool MitPrefix, Dictionary<string, ListenEintrag> Liste, ToolTip welcherToolTip, bool MitToolTip, bool IstEinPC)
        {
            string Prefix = "";
            if (MitPrefix)
                Prefix = (IstEinPC ? welchesControl.Name.Replace("PC", "") : welchesControl.Name) + "_";

            foreach (KeyValuePair<string, ListenEintrag> Eintrag in Liste)
            {
                foreach (Control Gefunden in welchesControl.Controls.Find(Eintrag.Key, true))
                {
                    if (Eintrag.Value.Text)
                        Gefunden.Text = UebersetzeText(Prefix + Eintrag.Key, Gefunden.Text);
                    if (Eintrag.Value.ToolTip && MitToolTip)
                        welcherToolTip.SetToolTip(Gefunden, UebersetzeText(Prefix + "TTIP_" + Eintrag.Key, welcherToolTip.GetToolTip(Gefunden)));
                }
            }
        }
    }
}
