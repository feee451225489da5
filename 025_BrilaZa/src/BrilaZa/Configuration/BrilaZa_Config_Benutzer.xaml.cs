/*
 * Configuration page for user settings. Default_Country reads and writes the shared user
 * configuration object, and the Txt_ properties supply the page's translated label texts. The
 * constructor subscribes Benutzer to BrilaZa_Main.Benutzerwechsel and then calls it once, so the
 * page handles later user changes as well as the state at construction. The access-rights button
 * passes the click on to whichever code subscribed to the static Login event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Configuration
{
    /// <summary>
    /// BrilaZaConfigBenutzer.xaml - GeoConfiguration für Benutzer
    /// </summary>
    public partial class BrilaZa_Config_Benutzer : UserControl
    {
        /// <summary>
        /// This is static, so handlers attach through the class rather than an instance. The button
        /// click raises it with the raising control as sender and EventArgs.Empty.
        /// </summary>
        public static EventHandler Login;

        #region Initialisierungen

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BrilaZa_Config_Benutzer()
        {
            InitializeComponent();

            BrilaZa_Main.Benutzerwechsel += Benutzer;
            // Called directly once here, because the event only fires on later user changes.
            Benutzer(this, EventArgs.Empty);
        }

        /// <summary>
        /// Konfiguration für Benutzer freigeben/sperren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Benutzer(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Zugriffrechte_Click(object sender, RoutedEventArgs e)
        {
            Login(this, EventArgs.Empty);
        }

        /// <summary>
        /// Property für das Default-Land
        /// </summary>
        public string Default_Country
        {
            // No local copy is kept: the getter and setter go straight to the global user
            // configuration, so a value written here is what every other reader of that
            // configuration sees.
            get { return CL_OBMENO_Pilot_Global.m_clUserConfig.Default_Country; }
            set { CL_OBMENO_Pilot_Global.m_clUserConfig.Default_Country = value; }
        }

        /// <summary>
        /// Übersetzungen
        /// </summary>
        public string Txt_Einsatzort
        {
            // Each Txt_ property passes a lookup key and a German default text to App.Translate,
            // and repeats the lookup on every read.
            get { return App.Translate("Config_Benutzer_Einsatzort", "Standard Einsatzort"); }
        }

        /// <summary>
        /// Übersetzungen
        /// </summary>
        public string Txt_Deutschland
        {
            get { return App.Translate("Config_Benutzer_Deutschland", "Deutschland"); }
        }

        /// <summary>
        /// Übersetzung
        /// </summary>
        public string Txt_Frankreich
        {
            get { return App.Translate("Config_Benutzer_Frankreich", "Frankreich"); }
        }

        /// <summary>
        /// Übersetzung
        /// </summary>
        public string Txt_Italien
        {
            get { return App.Translate("Config_Benutzer_Italien", "Italien"); }
        }

        /// <summary>
        /// Übersetzung
        /// </summary>
        public string Txt_Oesterreich
        {
            get { return App.Translate("Config_Benutzer_Oesterreich", "Österreich"); }
        }

        /// <summary>
        /// Übersetzung
        /// </summary>
        public string Txt_Polen
        {
            get { return App.Translate("Config_Benutzer_Polen", "Polen"); }
        }

        /// <summary>
        /// Übersetzung
        /// </summary>
        public string Txt_Schweiz
        {
            get { return App.Translate("Config_Benutzer_Schweiz", "Schweiz"); }
        }

        #endregion
    }
}
