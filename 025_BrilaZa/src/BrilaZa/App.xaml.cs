/*
 * Sets up the WPF application. The private constructor loads the user configuration into
 * CL_OBMENO_Pilot_Global.m_clUserConfig, falling back to a default object when loading throws, and
 * then picks the UI language from that configuration's country code. Application_Startup reads the
 * command-line arguments. It either writes a version line and exits, or chooses the program
 * variant, and it stops the process when no variant results. It then places a splash screen
 * according to the computer model reported by WMI. Translate reads the settings that SetLanguage
 * stores, so SetLanguage must have run before the first Translate call.
 */
using aldenor.Language;
using BrilaZa.Properties;
using OBMENO_Sprache;
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows;
using obmeno.Util;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Replaced on every SetLanguage call. Translate dereferences it, so it must not be read
        /// before the constructor's SetLanguage call has run.
        /// </summary>
        public static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings;
        public static System.Windows.Media.ImageSource m_IMG_Flagge;
        public static aldenor.Language.eAldenorLanguage m_eAldenorLanguage;
        public static String m_cs_Arbeiten_Label_Norden { get; private set; }
        public static String m_cs_Arbeiten_Label_Süden { get; private set; }
        public static String m_cs_Arbeiten_Label_Osten { get; private set; }
        public static String m_cs_Arbeiten_Label_Westen { get; private set; }
        public static String m_cs_Arbeiten_Label_Auftrag { get; private set; }
        public static String m_cs_Arbeiten_Label_Abtrag { get; private set; }
        public static String m_cs_Arbeiten_Label_Abstand { get; private set; }




        /// <summary>
        /// The configuration has to be loaded before SetLanguage runs, because the language is
        /// derived from the configuration's LänderCode.
        /// </summary>
        private App()
        {
            String errorMessage = String.Empty;
            try
            {
                // DeserializeXML returns a default configuration when the file is missing.
                // errorMessage is filled only when an existing file fails to load, and in that
                // case a default object is still returned.
                CL_OBMENO_Pilot_Global.m_clUserConfig = CL_UserConfig.DeserializeXML(CL_OBMENO_Pilot_Global.Geo_FilePath_UserConfig, ref errorMessage);
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    Logger.writeToLogFile("UserConig Load Errer: " + errorMessage);
                    // On this path m_clUserConfig is the default object returned after the failed
                    // load, so the dialog uses that object's country code. The dialog is shown
                    // modally at 720 by 560 and disposed after it closes.
                    using (OBMENOMessageBoxen.ObmenoMessageBox oMsgBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error, OBMENOMessageBoxen.ButLayout.Ok_Button, errorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        oMsgBox.ShowDialog();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("UserConfig Load Exeption: " + e.ToString());
                // Ensures that m_clUserConfig is never left null, because the language lookup
                // below and later startup code read it without checking.
                CL_OBMENO_Pilot_Global.m_clUserConfig = new CL_UserConfig();
            }
            // The form receives the configured country code, and the language enum taken from its
            // aktuellesLand.Wieland is passed to SetLanguage.
            FRM_Sprache oSprache = new FRM_Sprache();
            oSprache.Code = CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode;
            SetLanguage(oSprache.aktuellesLand.Wieland);
        }
        /// <summary>
        /// Initialises the "Geo" resource translations for the given language and stores both the
        /// resulting settings and the chosen language in the static fields.
        /// </summary>
        internal static void SetLanguage(aldenor.Language.eAldenorLanguage eLanguage)
        {
            ITranslation iTr = Translation.Instance;
            m_cl_aldenorLanguageSettings = iTr.Init("Geo", BrilaZa.Properties.Resources.aldenorOBMENO_Resources_Geo, eLanguage);
            m_eAldenorLanguage = eLanguage;
        }
        /// <summary>
        /// The lookup uses "Fehler" as a sentinel default, so a stored translation whose text is
        /// exactly "Fehler" is handled like a missing key. For example, with a missing key,
        /// Translate("K", "North") returns "North", or "ERROR K" when Entwicklung is true.
        /// </summary>
        public static String Translate(String Key, String Value)
        {
            String tmpResult = m_cl_aldenorLanguageSettings.Translate(Key, "Fehler");
            if (tmpResult == "Fehler")
            {
                if (CL_OBMENO_Pilot_Global.m_clUserConfig.Entwicklung)
                    return "ERROR " + Key;
                else
                    return Value;
            }
            else
            {
                return tmpResult;
            }
        }
        /// <summary>
        /// Arguments are handled in order, so a later program argument overrides an earlier one.
        /// For example, "OBMENO-NAVI OBMENO-GEO" ends with BRILAZA. Setting Programm also updates
        /// the global application name.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length != 0)
            {
                foreach (String arg in e.Args)
                {
                    if (arg.Equals("-v"))
                    {
                        // Because the process exits straight after LogVersion, any arguments after
                        // "-v" are never looked at.
                        LogVersion();
                        Environment.Exit(-1);
                    }
                    else if (arg.Equals("OBMENO-NAVI"))
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Programm = eProgrammTyp.OBMENO_NAVI;
                    else if (arg.Equals("OBMENO-GEO"))
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Programm = eProgrammTyp.BRILAZA;
                }
            }
            // Programm is excluded from XML and the constructor sets it to Unknow, so a loaded
            // configuration always starts as Unknow. A program argument is therefore required to
            // get past this check.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm == eProgrammTyp.Unknow)
            {
                Logger.writeToLogFile("Kein Programm gesetzt! Das Programm wird geschlossen.");
                MessageBox.Show("Kein Programm gesetzt! Bitte Programm-Argument setzen. Das Programm wird geschlossen.");
                Environment.Exit(-1);
            }

            var computerModel = String.Empty;
            // Queries the WMI Win32_ComputerSystem class. If several entries are returned, the
            // model of the last one is kept.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
            foreach (ManagementObject searchObject in searcher.Get())
            {
                // If several computer-system entries exist, the model of the last one wins; computerModel
                // stays empty if none is found.
                computerModel = searchObject["Model"].ToString();
            }

            // Subtracts fixed offsets from half the primary screen size. For a 1920 by 1080 screen
            // this gives 960 - 61 = 899 and 540 - 55 = 485.
            int centerX = (int)(SystemParameters.PrimaryScreenWidth / 2d - 61d);
            int centerY = (int)(SystemParameters.PrimaryScreenHeight / 2d - 55d);
            if (computerModel.StartsWith("FZ"))
            {
                // For models whose name starts with "FZ", InitSplash is called twice. The first
                // call is at x = 50 and 60 units above the bottom edge; the second call uses the
                // centred position.
                BrilaZa_Tools.InitSplash(50, (int)SystemParameters.PrimaryScreenHeight - 60);
                BrilaZa_Tools.InitSplash(centerX, centerY);
            }
            else
            {
                BrilaZa_Tools.InitSplash(centerX, centerY);
            }
            // StartSplash runs only after the InitSplash call or calls above.
            BrilaZa_Tools.StartSplash();
        }
        /// <summary>
        /// Schreibt Produktname und Dateiversion in die Datei "Versions" im übergeordneten Verzeichnis
        /// </summary>
        private static void LogVersion()
        {
            String product = "";
            String version = "";
            foreach (object attribute in Assembly.GetExecutingAssembly().GetCustomAttributes(true))
            {
                if (attribute is AssemblyProductAttribute)
                    product = (attribute as AssemblyProductAttribute).Product;
                if (attribute is AssemblyFileVersionAttribute)
                    version = (attribute as AssemblyFileVersionAttribute).Version;
            }
            // Takes the parent of the folder that holds the executable. For example, an executable
            // at C:\A\B\app.exe leads to C:\A\Versions.
            String versionFile = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName;
            versionFile = Path.Combine(versionFile, "Versions");
            // AppendText creates the file if it does not exist and otherwise appends, so each "-v"
            // run adds one line.
            using (StreamWriter writer = new FileInfo(versionFile).AppendText())
            {
                // The product name is left-aligned and padded to 20 characters, and the version is
                // right-aligned in 20 characters. A missing attribute leaves its column as blanks.
                writer.WriteLine(String.Format("{0,-20} {1,20}", product, version));
            }
        }
    }
}
