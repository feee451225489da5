/*
 * Translates between the aldenor language enum and culture names such as "en-GB" through the one
 * shared static Matrix table, which both conversions read. The forward conversion is static, while
 * the reverse one is an instance method and needs a Language object. Both conversions scan the
 * whole table rather than using keyed lookup.
 */
using System;
using System.Collections.Generic;
using aldenor;

namespace obmeno.Util
{
    public class Language
    {

        /// <summary>
        /// Zuordnung Sprachkode zu Kulturkennung
        /// </summary>
        ///
        public static Dictionary<aldenor.Language.eAldenorLanguage, String> Matrix =
            new Dictionary<aldenor.Language.eAldenorLanguage, String>()
                {
                    { aldenor.Language.eAldenorLanguage.DE, "de-DE" },
                    { aldenor.Language.eAldenorLanguage.EN, "en-GB" },
                    { aldenor.Language.eAldenorLanguage.IT, "it-IT" },
                    { aldenor.Language.eAldenorLanguage.FR, "fr-FR" },
                    { aldenor.Language.eAldenorLanguage.ES, "es-ES" },
                    { aldenor.Language.eAldenorLanguage.PL, "pl-PL" },
                    { aldenor.Language.eAldenorLanguage.CZ, "cs-CZ" },
                    { aldenor.Language.eAldenorLanguage.RU, "ru-RU" },
                    { aldenor.Language.eAldenorLanguage.DEFAULT, "de-DE" }
                };

        /// <param name="eLanguage"></param>
        /// <returns></returns>
        public static String FromBribeliaToSolmevo(aldenor.Language.eAldenorLanguage eLanguage)
        {
            // An enum value missing from Matrix falls through the loop and yields the empty string
            // instead of throwing.
            foreach (var item in Matrix)
            {
                if (item.Key == eLanguage)
                    return item.Value;
            }
            return "";
        }

        /// <summary>
        /// Solmevo zu Bribelia Konvertierung
        /// </summary>
        /// <param name="cs">Language-String</param>
        /// <returns></returns>
        public aldenor.Language.eAldenorLanguage FromSolmevoToBribelia(String cs)
        {
            foreach (var item in Matrix)
            {
                // Both sides are lowercased, so "EN-gb" matches "en-GB" and returns EN; a null cs
                // throws here. "de-DE" appears twice, so the first match met while enumerating
                // wins.
                if (item.Value.ToLower() == cs.ToLower())
                    return item.Key;
            }
            // An unrecognised culture name maps to DEFAULT rather than failing.
            return aldenor.Language.eAldenorLanguage.DEFAULT;
        }

    }//e.o.class
}
