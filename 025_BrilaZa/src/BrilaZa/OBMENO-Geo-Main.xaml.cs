/*
 * Runs the main page inside MainWindow. It shows program name, user level, version and language
 * flag, hosts the start and configuration pages in its frame, and broadcasts user, language and
 * window events through static handlers. A hidden login needs a tap on the logo followed within
 * five seconds by a tap on the program label; an accepted login dialog refreshes the user level
 * display. CheckLizenz verifies the license for the configured program and ends the process on
 * failure, and it also runs before the close button closes the window. Choosing a flag saves the
 * new language and retranslates this page and, through TranslateEvent, its listeners.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OBMENOMessageBoxen;
using obmeno.Util;
using System.IO.Ports;
using obmeno.LizenzServer.Model;
using obmeno.Geo;
using BrilaZa.Configuration;
using System.Windows.Threading;
using obmeno.WPF;
using System.Reflection;



namespace BrilaZa
{
    public partial class BrilaZa_Main : Page
    {
        #region Event
        /// <summary>
        /// Static, so any page can subscribe; Status_Benutzer raises it on every display refresh
        /// for levels 0 to 2.
        /// </summary>
        public static EventHandler Benutzerwechsel;
        public static EventHandler WindowMini;
        public static EventHandler Close_Geo;
        public static EventHandler TranslateEvent;
        #endregion
        #region MyRegion
        /// <summary>
        /// User level read by Status_Benutzer: 0 plain user, 1 expert, 2 administrator; other
        /// values leave the text unchanged and raise no event.
        /// </summary>
        public static int Benutzer = 0;
        /// <summary>
        /// Static and shared across instances; while enabled it marks the five-second span in which
        /// a label tap opens the login dialog.
        /// </summary>
        public static DispatcherTimer Timer_Login = new DispatcherTimer();
        private DispatcherTimer Timer_Lizenz = new DispatcherTimer();
        private System.IO.Ports.SerialPort com = new System.IO.Ports.SerialPort();
        private OBMENO_Sprache.FRM_Sprache m_Sprache = new OBMENO_Sprache.FRM_Sprache();
        #endregion
        #region Globale Daten
        internal MainWindow m_clParentPage = null;
        private BrilaZa_Start m_clStart = null;
        private BrilaZa_Start_Konfig m_clKonfig = null;
        #endregion
        /// <summary>
        /// Konstuktor
        /// </summary>
        public BrilaZa_Main(MainWindow clParentPage)
        {
            InitializeComponent();

            m_clParentPage = clParentPage;

            // Texts are translated before Navigate_Start, which then sets the title to the start
            // caption; Status_Benutzer runs last and raises Benutzerwechsel, so a handler must
            // already be attached to it when this page is built.
            Translate();
            // Das erste was geladen wird
            Navigate_Start();
            BrilaZa_Config_Benutzer.Login += new EventHandler(Login);
            Timer_Login.Tick += new EventHandler(Timer_Login_Tick);
            Timer_Login.IsEnabled = false;
            Status_Benutzer();

            // Selbstauskunft
            String Selbstauskunft = Assembly.GetEntryAssembly().GetName().Version.ToString();
            txt_Version_Status.Text = Selbstauskunft;

            // Fenster bringen
            this.BringIntoView();
        }
        /// <summary>
        /// Fenster raus
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The page is sized one pixel under the primary screen each time it loads.
            this.Width = SystemParameters.PrimaryScreenWidth - 1.0;
            this.Height = SystemParameters.PrimaryScreenHeight - 1.0;
            this.BringIntoView();
        }


        /// <summary>
        /// Fenster schießen
        /// </summary>
        private void OBMENO_Pilot_Click(object sender, RoutedEventArgs e)
        {
            // Lizenz
            CheckLizenz(sender, e);
            // CheckLizenz above may already have ended the process if the license check failed.
            Logger.writeToLogFile("OBMENO-Geo close");
            // Splash
            BrilaZa_Tools.StopSplash();
            // Fenster schießen
            m_clParentPage.MyClose();
        }

        #region Navigation
        /// <summary>
        /// Navigate zu Konfig
        /// </summary>
        internal void Navigate_Konfig()
        {
            HideFlag();
            txt_Titel.Text = App.Translate("FRM_Konfig_LBL_Caption", txt_Titel.Text);
            // Because the field is cleared first, each call builds a new configuration page, while
            // the start page is built once and reused.
            m_clKonfig = null;

            if (m_clKonfig == null)
                m_clKonfig = new BrilaZa_Start_Konfig(this);
            frame_Haupt.Navigate(m_clKonfig);
        }

        /// <summary>
        /// Navigate to Start 
        /// </summary>
        internal void Navigate_Start()
        {
            ShowFlag();
            txt_Titel.Text = App.Translate("FRM_First_LBL_Caption", txt_Titel.Text);
            if (m_clStart == null)
                m_clStart = new BrilaZa_Start(this);
            frame_Haupt.Navigate(m_clStart);
        }
        #endregion
        #region Benutzer anmelden
        private void pic_OBMENO_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Timer
            Timer_Login.IsEnabled = true;
            // Five seconds; the first Tick disables the timer again, ending the span for the label
            // tap.
            Timer_Login.Interval = new TimeSpan(0, 0, 0, 5);
            Timer_Login.Start();
        }

        private void lbl_BrilaZa_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Login
            if (Timer_Login.IsEnabled == true)
            {
                Login(this, EventArgs.Empty);
            }
        }
        private void Timer_Login_Tick(object sender, EventArgs e)
        {
            Timer_Login.IsEnabled = false;
        }
        private void Login(object sender, EventArgs e)
        {
            BrilaZa_Dialog_Login frm_Login = new BrilaZa_Dialog_Login();
            frm_Login.ShowDialog();

            // Only an accepted dialog refreshes the user level; cancelling keeps the current
            // display.
            if (frm_Login.DialogResult == true)
            {
                Status_Benutzer();
            }
        }
        #endregion
        #region Status_Benutzer

        private void Status_Benutzer()
        {
            switch (BrilaZa_Main.Benutzer)
            {
                case 0:
                    txt_Benutzer.Text = App.Translate("Glossar_Benutzer", txt_Benutzer.Text);
                    Benutzerwechsel(this, EventArgs.Empty);
                    break;

                case 1:
                    txt_Benutzer.Text = App.Translate("Glossar_Experte", txt_Benutzer.Text);
                    Benutzerwechsel(this, EventArgs.Empty);
                    break;
                case 2:
                    txt_Benutzer.Text = App.Translate("Glossar_Administrator", txt_Benutzer.Text);
                    Benutzerwechsel(this, EventArgs.Empty);
                    break;
            }
        }
        #endregion
        #region Fenster
        /// <summary>
        /// Mini Window
        /// </summary>
        private void btn_Minimaized_Click(object sender, RoutedEventArgs e)
        {
            WindowMini(this, EventArgs.Empty);
        }
        #endregion
        #region Lizenz
        /// <summary>
        /// Lizenz prüfen
        /// </summary>
        public static void CheckLizenz(object sender, EventArgs e)
        {
            // Alles prüft. Nochmal nachsehen ist egal
            BrilaZa_Start.m_TimerLizenz.Tick -= new EventHandler(CheckLizenz);
            // Together with the handler removal above, this marks the check as done so the start
            // page's license timer no longer calls it.
            BrilaZa_Start.m_LizenzChecked = true;

            BrilaZa_Tools.StopSplash();

            String strAssemblyVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

            // Each program type checks its own license with the entry assembly version, configured
            // language and WPF as parent; a failed check or any other program type exits the
            // process with code 0.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
            {
                case eProgrammTyp.BRILAZA:
                    if (LizenzServer_Model.Instance.Check_Lizenz(eProgram.BRILAZA, Assembly.GetEntryAssembly().GetName().Version, CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, eParentAssembly.WPF) == false)
                        System.Environment.Exit(0);
                    break;
                case eProgrammTyp.OBMENO_NAVI:
                    if (LizenzServer_Model.Instance.Check_Lizenz(eProgram.OBMENO_NAVI, Assembly.GetEntryAssembly().GetName().Version, CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage, eParentAssembly.WPF) == false)
                        System.Environment.Exit(0);

                    break;
                default:
                    System.Environment.Exit(0);
                    break;
            }
        }

        #endregion
        #region Flagge
        #region Übersetzung
        /// <summary>
        /// Sprache
        /// </summary>
        private void img_Flagge_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Flaggen Auswahl wird aufgerufen
            OBMENO_Sprache.FRM_Flaggen frm_Sprach = new OBMENO_Sprache.FRM_Flaggen(m_Sprache, true, new System.Drawing.Point((int)img_Flagge.Margin.Left, (int)img_Flagge.Margin.Top), OBMENO_Sprache.FRM_Flaggen.Bildformate.Bild_64);
            frm_Sprach.ShowDialog();
            // The chosen country becomes current; its code and language are stored in the user
            // config and saved, then the app language is switched before all texts are
            // retranslated.
            m_Sprache.Code = frm_Sprach.neueLaendereinstellung.Code;

            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode = m_Sprache.aktuellesLand.Code;
            CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage = m_Sprache.aktuellesLand.Wieland;

            CL_OBMENO_Pilot_Global.m_clUserConfig.Save();

            App.SetLanguage(m_Sprache.aktuellesLand.Wieland);

            frm_Sprach.Dispose();
            TranslateAllOpen();

        }
        /// <summary>
        /// Flagge verstecken
        /// </summary>
        internal void HideFlag()
        {
            img_Flagge.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Flagge anzeigen
        /// </summary>
        internal void ShowFlag()
        {
            img_Flagge.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Alle Texte der offenen Fenster übersetzen
        /// </summary>
        private void TranslateAllOpen()
        {
            // Alle offenen Form übersetzen
            Translate();
            // Raised with a null sender after this page is retranslated, so handlers cannot rely
            // on the sender.
            TranslateEvent(null, EventArgs.Empty);
        }
        /// <summary>
        /// Texte übersetzen
        /// </summary>
        private void Translate()
        {
            // Program types other than the two shown keep the label's current text.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
            {
                case eProgrammTyp.BRILAZA:
                    lbl_Programm.Text = "OBMENO-GEO";
                    break;
                case eProgrammTyp.OBMENO_NAVI:
                    lbl_Programm.Text = "OBMENO-NAVI";
                    break;
            }
            
            // Hauptdialog
            txt_Benutzer.Text = App.Translate("Glossar_Benutzer", txt_Benutzer.Text);
            // Each App.Translate call passes the key and the control's current text; the user text
            // just above is reset to the plain-user label, which the constructor's later
            // Status_Benutzer call overwrites with the actual level.
            txt_Benutzer_Status.Text = App.Translate("Glossar_Benutzerstatus", txt_Benutzer_Status.Text) + ":";
            txt_Version.Text = App.Translate("FRM_Konfig_BUT_Version", txt_Version.Text) + ":";
            txt_Titel.Text = App.Translate("FRM_First_LBL_Caption", txt_Titel.Text);

            // Setting Code selects aktuellesLand, whose Bild_64 drawing image is converted to a
            // WPF image source for the flag.
            m_Sprache.Code = CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode;
            img_Flagge.Source = obmeno.WPF.Util.Convert_DrawingImage_To_ImageSource(m_Sprache.aktuellesLand.Bild_64);

        }
        #endregion
        #endregion

    }
}
