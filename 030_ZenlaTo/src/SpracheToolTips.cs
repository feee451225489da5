/*
 * Sets up tool tips for a control by handing a fixed table of twelve text keys, the control and a
 * ToolTip to the language form's UebersetzteAlles.
 */
namespace ZenlaTo
{
    using OBMENO_Sprache;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal class SpracheToolTips
    {
        /// <summary>
        /// Keys such as "LBL_Kopf" and "BTN_DLL", each built with the same ListenEintrag(true,
        /// false) arguments; the table is static, so every call passes the same dictionary.
        /// </summary>
        private static Dictionary<string, ListenEintrag> UebersetzungsListe = new Dictionary<string, ListenEintrag>
        {
            { "LBL_TXT_Version", new ListenEintrag(true, false) },
            { "LBL_TXT_erstellt", new ListenEintrag(true, false) },
            { "LBL_TXT_Historie", new ListenEintrag(true, false) },
            { "LBL_Kopf", new ListenEintrag(true, false) },
            { "BTN_Lizenz", new ListenEintrag(true, false) },
            { "BTN_DLL", new ListenEintrag(true, false) },
            { "LBL_TREE", new ListenEintrag(true, false) },
            { "LBL_DLLInfo", new ListenEintrag(true, false) },
            { "LBL_Info1", new ListenEintrag(true, false) },
            { "LBL_Info2", new ListenEintrag(true, false) },
            { "LBL_Info3", new ListenEintrag(true, false) },
            { "BTN_VersionsListe", new ListenEintrag(true, false) }
        };

        /// <summary>
        /// The language form must be non-null because the call is made on it directly; the given
        /// control and ToolTip are passed along as they are.
        /// </summary>
        public static void Erstellen (Control welchesControl, ToolTip welcherToolTip, FRM_Sprache Uebersetzung)
        {
            Uebersetzung.UebersetzteAlles(welchesControl, false, UebersetzungsListe, welcherToolTip, false, false);
        }
    }
}
