using OBMENO_LanguageManager;

namespace Setup.UI.Utilities
{
    public static class Tools
    {
        /// <summary>
        /// The setup language for a two-letter ISO language name; a language without its own texts gets English.
        /// </summary>
        public static Language GetCurrentLanguage(string twoLetterIsoLanguageName)
        {
            switch (twoLetterIsoLanguageName)
            {
                case "de":
                    return Language.GERMAN;

                case "fr":
                    return Language.FRENCH;

                case "pl":
                    return Language.POLISH;

                case "cs":
                    return Language.CZECH;

                case "it":
                    return Language.ITALIAN;

                default:
                    return Language.ENGLISH;
            }
        }

        /// <summary>
        /// The Windows culture name of a setup language.
        /// </summary>
        public static string GetWindowsLanguage(Language language)
        {
            switch (language)
            {
                case Language.GERMAN:
                    return "de-DE";

                case Language.FRENCH:
                    return "fr-FR";

                case Language.POLISH:
                    return "pl-PL";

                case Language.CZECH:
                    return "cs-CZ";

                case Language.ITALIAN:
                    return "it-IT";

                default:
                    return "en-US";
            }
        }
    }
}
