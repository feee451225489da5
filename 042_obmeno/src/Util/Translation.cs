using System.IO;
using aldenor.Language;

namespace obmeno.Util
{
    public interface ITranslation
    {
        CL_aldenorLanguageSettings Init(string module, byte[] table, eAldenorLanguage language);
    }

    /// <summary>
    /// Loads the text table of one module (an aldenorOBMENO_Resources_* resource, 045's XML
    /// format) for the chosen language.
    /// </summary>
    public sealed class Translation : ITranslation
    {
        private static readonly Translation m_instance = new Translation();

        private Translation()
        {
        }

        public static Translation Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// A table that does not load gives settings whose Translate calls return their default
        /// text; the module name goes to the log.
        /// </summary>
        public CL_aldenorLanguageSettings Init(string module, byte[] table, eAldenorLanguage language)
        {
            CL_aldenorLanguageSettings clSettings = new CL_aldenorLanguageSettings();
            if (!clSettings.LoadStrings(new MemoryStream(table), language))
                Logger.writeToLogFile("Translation " + module + ": text table not loaded");
            return clSettings;
        }
    }
}
