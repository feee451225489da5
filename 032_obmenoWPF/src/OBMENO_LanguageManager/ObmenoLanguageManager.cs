using System;
using System.Collections.Generic;
using System.Windows;

namespace OBMENO_LanguageManager
{
    public enum Language
    {
        GERMAN,
        ENGLISH,
        FRENCH,
        POLISH,
        CZECH,
        ITALIAN
    }

    public enum TextId
    {
        VERSION,
        STATE_TITLE_STARTING,
        STATE_TITLE_APP_ALREADY_INSTALLED,
        STATE_TITLE_NEWER_VERSION_INSTALLED,
        STATE_TITLE_APPLYING,
        STATE_TITLE_APPLYING_INSTALL,
        STATE_TITLE_APPLYING_REPAIR,
        STATE_TITLE_APPLYING_UNINSTALL,
        STATE_TITLE_APPLIED_INSTALL,
        STATE_TITLE_APPLIED_REPAIR,
        STATE_TITLE_APPLIED_UNINSTALL,
        STATE_TITLE_CANCELLED,
        STATE_TITLE_FAILED_INSTALL,
        STATE_TITLE_FAILED_REPAIR,
        STATE_TITLE_FAILED_UNINSTALL,
        STATE_MESSAGE_APPLIED_INSTALL,
        STATE_MESSAGE_APPLIED_REPAIR,
        STATE_MESSAGE_APPLIED_UNINSTALL,
        STATE_MESSAGE_FAILED_INSTALL,
        STATE_MESSAGE_FAILED_REPAIR,
        STATE_MESSAGE_FAILED_UNINSTALL,
        CANCEL_MESSAGE,
        CANCEL_CAPTION,
        YES,
        NO,
        INSTALL,
        REPAIR,
        UNINSTALL,
        LAUNCH,
        CLOSE,
        DEMO_DATA
    }

    /// <summary>
    /// Texte der Oberfläche in der eingestellten Sprache. Initialize legt die Texte zusätzlich unter
    /// dem Namen der TextId in die Ressourcen des Elements, so dass XAML sie mit DynamicResource
    /// anzeigt; ein Sprachwechsel tauscht sie dort aus. Sprachen ohne eigenen Text zeigen Englisch.
    /// </summary>
    public class ObmenoLanguageManager
    {
        private static readonly Dictionary<TextId, string[]> m_Texte = new Dictionary<TextId, string[]>
        {
            // { Deutsch, Englisch }
            { TextId.VERSION, new[] { "Version", "Version" } },
            { TextId.STATE_TITLE_STARTING, new[] { "Wird gestartet ...", "Starting ..." } },
            { TextId.STATE_TITLE_APP_ALREADY_INSTALLED, new[] { "Die Anwendung ist bereits installiert", "The application is already installed" } },
            { TextId.STATE_TITLE_NEWER_VERSION_INSTALLED, new[] { "Eine neuere Version von {0} ist bereits installiert", "A newer version of {0} is already installed" } },
            { TextId.STATE_TITLE_APPLYING, new[] { "Wird ausgeführt ...", "Processing ..." } },
            { TextId.STATE_TITLE_APPLYING_INSTALL, new[] { "Wird installiert ...", "Installing ..." } },
            { TextId.STATE_TITLE_APPLYING_REPAIR, new[] { "Wird repariert ...", "Repairing ..." } },
            { TextId.STATE_TITLE_APPLYING_UNINSTALL, new[] { "Wird deinstalliert ...", "Uninstalling ..." } },
            { TextId.STATE_TITLE_APPLIED_INSTALL, new[] { "Installation abgeschlossen", "Installation complete" } },
            { TextId.STATE_TITLE_APPLIED_REPAIR, new[] { "Reparatur abgeschlossen", "Repair complete" } },
            { TextId.STATE_TITLE_APPLIED_UNINSTALL, new[] { "Deinstallation abgeschlossen", "Uninstallation complete" } },
            { TextId.STATE_TITLE_CANCELLED, new[] { "Abgebrochen", "Cancelled" } },
            { TextId.STATE_TITLE_FAILED_INSTALL, new[] { "Installation fehlgeschlagen", "Installation failed" } },
            { TextId.STATE_TITLE_FAILED_REPAIR, new[] { "Reparatur fehlgeschlagen", "Repair failed" } },
            { TextId.STATE_TITLE_FAILED_UNINSTALL, new[] { "Deinstallation fehlgeschlagen", "Uninstallation failed" } },
            { TextId.STATE_MESSAGE_APPLIED_INSTALL, new[] { "{0} wurde erfolgreich installiert.", "{0} has been installed successfully." } },
            { TextId.STATE_MESSAGE_APPLIED_REPAIR, new[] { "{0} wurde erfolgreich repariert.", "{0} has been repaired successfully." } },
            { TextId.STATE_MESSAGE_APPLIED_UNINSTALL, new[] { "{0} wurde erfolgreich deinstalliert.", "{0} has been uninstalled successfully." } },
            { TextId.STATE_MESSAGE_FAILED_INSTALL, new[] { "{0} konnte nicht installiert werden.", "{0} could not be installed." } },
            { TextId.STATE_MESSAGE_FAILED_REPAIR, new[] { "{0} konnte nicht repariert werden.", "{0} could not be repaired." } },
            { TextId.STATE_MESSAGE_FAILED_UNINSTALL, new[] { "{0} konnte nicht deinstalliert werden.", "{0} could not be uninstalled." } },
            { TextId.CANCEL_MESSAGE, new[] { "Möchten Sie den Vorgang wirklich abbrechen?", "Do you really want to cancel?" } },
            { TextId.CANCEL_CAPTION, new[] { "Abbrechen", "Cancel" } },
            { TextId.YES, new[] { "Ja", "Yes" } },
            { TextId.NO, new[] { "Nein", "No" } },
            { TextId.INSTALL, new[] { "Installieren", "Install" } },
            { TextId.REPAIR, new[] { "Reparieren", "Repair" } },
            { TextId.UNINSTALL, new[] { "Deinstallieren", "Uninstall" } },
            { TextId.LAUNCH, new[] { "Starten", "Launch" } },
            { TextId.CLOSE, new[] { "Schließen", "Close" } },
            { TextId.DEMO_DATA, new[] { "Demodaten installieren", "Install demo data" } },
        };

        private static Language m_CurrentLanguage = Language.GERMAN;

        // Ein gemeinsames Wörterbuch für alle Elemente: ein Sprachwechsel erreicht sie alle.
        private static readonly ResourceDictionary m_Ressourcen = new ResourceDictionary();

        internal FrameworkElement Element { get; private set; }

        static ObmenoLanguageManager()
        {
            Fuellen();
        }

        public static Language CurrentLanguage
        {
            get { return m_CurrentLanguage; }
            set
            {
                m_CurrentLanguage = value;
                Fuellen();
            }
        }

        public static ObmenoLanguageManager Initialize(FrameworkElement element)
        {
            element.Resources.MergedDictionaries.Add(m_Ressourcen);
            return new ObmenoLanguageManager { Element = element };
        }

        public string GetText(TextId id)
        {
            return Text(id);
        }

        private static string Text(TextId id)
        {
            string[] texte = m_Texte[id];
            return m_CurrentLanguage == Language.GERMAN ? texte[0] : texte[1];
        }

        private static void Fuellen()
        {
            foreach (TextId id in Enum.GetValues(typeof(TextId)))
                m_Ressourcen[id.ToString()] = Text(id);
        }
    }
}
