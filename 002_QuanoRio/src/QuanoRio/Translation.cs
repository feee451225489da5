/*
 * Holds static language state shared by the dialogs: SetLanguage loads the LocTabu resources for a
 * language, and Translate looks up keys in them, so SetLanguage must run first.
 */
using System;
using aldenor.Language;
using obmeno.Util;

namespace QuanoRio
{
    class Translation
    {
        static internal CL_aldenorLanguageSettings m_cl_gltcLanguageSettings = new CL_aldenorLanguageSettings();
        static public eAldenorLanguage m_eAldenorLanguage = default(eAldenorLanguage);
        static public string m_csLanguage = "de-DE";

        static internal void SetLanguage(eAldenorLanguage eLanguage)
        {
            // The form maps the language enum to a culture code; m_csLanguage is then passed to
            // the message boxes.
            OBMENO_Sprache.FRM_Sprache frm_FRM_Sprache = new OBMENO_Sprache.FRM_Sprache();
            frm_FRM_Sprache.aktuellesLand.Wieland = eLanguage;
            m_eAldenorLanguage = frm_FRM_Sprache.aktuellesLand.Wieland;
            m_csLanguage = frm_FRM_Sprache.aktuellesLand.Code;

            //Translation
            ITranslation oTranslation = obmeno.Util.Translation.Instance;

            //Translation Init LocTabu
            m_cl_gltcLanguageSettings = oTranslation.Init("LocTabu", Properties.Resources.aldenorOBMENO_Resources_LocTabu, eLanguage);
        }

        static internal String Translate(String Key, String Value)
        {
            // The library is asked with "Fehler" as the default, and a result equal to "Fehler" is
            // replaced by the caller's Value.
            String cs = m_cl_gltcLanguageSettings.Translate(Key, "Fehler");
            return (cs == "Fehler") ? Value : cs;
        }


    }
}
