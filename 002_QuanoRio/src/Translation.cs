/*
 * Keeps one translation table and one language shared by the whole program. SetLanguage replaces
 * the table with one built from an embedded resource for the given language, and Translate looks
 * up keys in whichever table is current at the time of the call.
 */
using aldenor.Language;
using aldenor.Tools;

internal static class Translation
{
    public static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new CL_aldenorLanguageSettings();
    public static eAldenorLanguage m_eAldenorLanguage = eAldenorLanguage.DE;

    public static string Translate(string Value)
    {
        return CL_aldenorString.DefLinesCrLf(m_cl_aldenorLanguageSettings.Translate(Value, Value));
    }

    internal static void SetLanguage(eAldenorLanguage eLanguage)
    {
        m_cl_aldenorLanguageSettings = obmeno.Util.Translation.Instance.Init("LocTabu", QuanoRio.Properties.Resources.aldenorOBMENO_Resources_LocTabu, eLanguage);
        m_eAldenorLanguage = eLanguage;
    }
}
