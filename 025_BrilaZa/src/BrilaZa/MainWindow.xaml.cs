/*
 * Hosts the application's page navigation. When LaunchMe.CanRun allows it, the constructor logs
 * the version, sizes the window to the screen, merges the shared style dictionary, wires the start
 * page's event to the work page, hooks global exception handlers and sets title and icon per
 * configured program; otherwise it closes at once. The main page BrilaZa_Main and work page
 * BrilaZa_Arbeiten are each created once and reused on later navigations. MyClose ends the process
 * and the exception handlers shut the application down, while a minimize request from the main
 * page sets a flag so a later maximize can be reported through WindowMaxi.
 */
using System;
using System.Windows;
using System.IO;
using OBMENOMessageBoxen;
using BrilaZa.Configuration;
using System.Threading;
using System.Windows.Media.Imaging;
using obmeno.Util;
using obmeno.Geo;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Resources;
using System.Reflection;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : NavigationWindow
    {
        #region Event
        public EventHandler Save;
        /// <summary>
        /// Fesnter maximieren
        /// </summary>
        public static EventHandler WindowMaxi;
        #endregion

        #region Globale Daten
        internal BrilaZa_Main m_clBrilaZaMain = null;
        internal BrilaZa_Arbeiten m_clBrilaZaArbeiten = null;
        /// <summary>
        /// Set once the window is minimized through WindowMini; NavigationWindow_StateChanged only
        /// raises WindowMaxi while it is true.
        /// </summary>
        private bool m_bMini = false;
        #endregion

        public obmeno.Geo.ConnectionManagment m_clConnectionManagment = new obmeno.Geo.ConnectionManagment();

        /// <summary>
        /// Ctoir
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // When the launch check fails, none of the setup below runs and MyClose exits the
            // process.
            if (LaunchMe.CanRun())
            {

                Version version = Assembly.GetEntryAssembly().GetName().Version;
                Logger.writeToLogFile("BrilaZa Version " + version.ToString());


                Size();
                _Style();
                BrilaZa_Start.start_btn_ok_click_arbeiten += new EventHandler(Navigate_Arbeiten);
                BrilaZa_Main.WindowMini += new EventHandler(WindowMini);
                // Both handlers log, show a message box and shut the WPF application down;
                // ThreadException covers Windows Forms threads, UnhandledException the rest of the
                // app domain.
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                // Kept on top while loading; NavigationWindow_Loaded clears Topmost again after
                // navigating to the main page.
                this.Topmost = true;

              


                // Any program type other than OBMENO_NAVI gets the OBMENO-GEO title and the
                // BRILAZA icon, loaded from a pack URI in the resource assembly.
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
                {
                    case eProgrammTyp.OBMENO_NAVI:
                        this.Title = "OBMENO-NAVI";
                        var iconUri = new Uri(@"pack://application:,,,/OBMENO-GEO_NAVI;component/Resources/" + "OBMENO_NAVI_" + "2025" + ".ico", UriKind.RelativeOrAbsolute);
                        BitmapImage icon = new BitmapImage();
                        icon.BeginInit();
                        icon.UriSource = iconUri;
                        icon.EndInit();
                        this.Icon = icon;

                        break;
                    case eProgrammTyp.BRILAZA:
                    default:
                        this.Title = "OBMENO-GEO";
                        var iconUri2 = new Uri(@"pack://application:,,,/OBMENO-GEO_NAVI;component/Resources/" + "BRILAZA_" + "2025" + ".ico", UriKind.RelativeOrAbsolute);
                        BitmapImage icon2 = new BitmapImage();
                        icon2.BeginInit();
                        icon2.UriSource = iconUri2;
                        icon2.EndInit();
                        this.Icon = icon2;

                        break;
                }
            }
            else
            {
                this.MyClose();

                BrilaZa_Tools.StopSplash();
            }
        }


        /// <summary>
        /// Größe festlegen
        /// </summary>
        private void Size()
        {
            // Minimum size is one pixel under the primary screen size in each direction, so the
            // window cannot be shrunk below almost full screen.
            this.MinWidth = SystemParameters.PrimaryScreenWidth - 1.0;
            this.MinHeight = SystemParameters.PrimaryScreenHeight - 1.0;
        }

        #region Styles
        /// <summary>
        /// Style auswählen
        /// </summary>
        public void _Style()
        {


            Uri file = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/" + "Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);

            // Added to the application-wide resources, so the template's styles apply to every
            // window and page, not only this one.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = file });



        }
        #endregion

        #region Load and Close
        /// <summary>
        /// load
        /// </summary>
        private void NavigationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Navigate_Start();
            Logger.writeToLogFile("NavigateWindow loaded");
            this.BringIntoView();
            this.Topmost = false;


        }

        private void Navigate_Arbeiten(object sender, EventArgs e)
        {
            // The work page is built once with this window as its parent and then reused;
            // m_bBacktoStart is reset on every entry.
            if (m_clBrilaZaArbeiten == null)
                m_clBrilaZaArbeiten = new BrilaZa_Arbeiten(this);
            m_clBrilaZaArbeiten.m_bBacktoStart = false;
            this.Navigate(m_clBrilaZaArbeiten);
            Logger.writeToLogFile("Navigate Arbeiten");
        }
        /// <summary>
        /// Navigate to Start 
        /// </summary>
        internal void Navigate_Start()
        {
            // Same reuse rule as the work page: the first call builds BrilaZa_Main, whose
            // constructor navigates its own frame to the start page.
            if (m_clBrilaZaMain == null)
                m_clBrilaZaMain = new BrilaZa_Main(this);
            this.Navigate(m_clBrilaZaMain);
            Logger.writeToLogFile("Navigate Start");
        }
        /// <summary>
        /// Beenden
        /// </summary>
        internal void MyClose()
        {
            // Connections muss die AG verfügung stelen

            m_clConnectionManagment.Close(0);


            BrilaZa_Tools.StopSplash();

            Logger.writeToLogFile("NavigateWindow close");
            // Environment.Exit below ends the process with code 0 right after the window closes,
            // so nothing after a MyClose call runs.
            this.Close();
            System.Environment.Exit(0);
        }
        internal void WindowMini(object sender, EventArgs e)
        {
            
            Logger.writeToLogFile("Geo Mini");
            // Remembered so that a later return to maximized state raises WindowMaxi.
            m_bMini = true;
            this.WindowState = WindowState.Minimized;
            
        }
        #endregion
        #region Error
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {


            obmeno.Util.Logger.writeToLogFile("Schwerer Fehler" + e.Exception?.ToString());

            LogExceptionDetails(e.Exception);
            BrilaZa_Tools.StopSplash();
            Application.Current.Shutdown();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogExceptionDetails(e.ExceptionObject as Exception);
            BrilaZa_Tools.StopSplash();
            Application.Current.Shutdown();
        }

        private static void LogExceptionDetails(Exception ex)
        {

            // Falls back to an empty line when there is no inner exception or its message is
            // empty.
            string strInnerException = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : "";
            // The log entry adds the current call stack from Environment.StackTrace; the message
            // box shows the same text without it.
            Logger.writeToLogFile("Exception caught: " + ex.Message + "\n" + strInnerException + "\n" + ex.TargetSite.ToString() + Environment.StackTrace);
            BrilaZa_Tools.StopSplash();
            System.Windows.MessageBox.Show("Exception caught: " + ex.Message + "\n" + strInnerException + "\n" + ex.TargetSite.ToString());
        }

        private void NavigationWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            BrilaZa_Tools.StopSplash();
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Reads the executing assembly's product name and file version and appends one line to a
        /// file named Versions in the parent of the assembly's folder; with {0,-20} {1,20} a
        /// product name of 8 characters is padded to 20 on the right and the version is
        /// right-aligned in the next 20.
        /// </summary>
        private static void LogVersion()
        {
            string strProductName = "";
            string strProductVersion = "";
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(true);
            foreach (object attribute in attributes)
            {
                if (attribute is AssemblyProductAttribute)
                    strProductName = (attribute as AssemblyProductAttribute).Product;
                if (attribute is AssemblyFileVersionAttribute)
                    strProductVersion = (attribute as AssemblyFileVersionAttribute).Version;
            }

            string strProductTempPath = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName;
            strProductTempPath = Path.Combine(strProductTempPath, "Versions");

            using (StreamWriter writer = new FileInfo(strProductTempPath).AppendText())
            {
                writer.WriteLine(string.Format("{0,-20} {1,20}", strProductName, strProductVersion));
            }
        }

        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            // Refresh requests are cancelled so the current page object is kept instead of being
            // reloaded.
            if (e.NavigationMode == System.Windows.Navigation.NavigationMode.Refresh)
                e.Cancel = true;
        }
        #endregion

        private void NavigationWindow_StateChanged(object sender, EventArgs e)
        {
            // Only a maximize after a WindowMini call is reported, and WindowMaxi is raised only
            // when it has a handler.
            if(m_bMini == true && this.WindowState == WindowState.Maximized)
            {
                if (WindowMaxi != null)
                    WindowMaxi(this, EventArgs.Empty);
            }
        }
    }
}
