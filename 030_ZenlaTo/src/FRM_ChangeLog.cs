/*
 * Shows a window with the running program's version, build time and change history, and lets the
 * user browse the change logs and versions of loaded assemblies. The constructor starts a splash
 * screen, builds the controls, then calls DatenAufbauen. DatenAufbauen reads stored parameters
 * through ParameterLesen, checks the registry for duplicate installs, fills the assembly list and
 * loads the history text, and only then is the splash stopped. The Parameter object is loaded from
 * and saved to an XML file and maps "name|version" keys to the assembly versions recorded for that
 * program; ParameterLesen and DatenAufbauen change it in memory, and BTN_OK_Click writes it back.
 * WelchesFenster records which view is showing and decides what the OK button does.
 */
using obmeno.LizenzServer.View;
using obmeno.Util;
using aldenor.Language;

using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text;

namespace ZenlaTo
{
    public partial class FRM_ChangeLog : Form
    {
        /// <summary>
        /// Each entry is a two-byte sequence. GetEncoding searches a changelog file without a byte
        /// order mark for these sequences, and if any one is present it reads the file as UTF-8
        /// instead of the system default code page.
        /// </summary>
        static internal List<byte[]> Umlaute = new List<byte[]>()
        {
            new byte[]{0xC3, 0xA4},//ä
            new byte[]{0xC3, 0xB6},//ö
            new byte[]{0xC3, 0xBC},//ü
            new byte[]{0xC3, 0x9F},//ß
            new byte[]{0xC3, 0x84},//Ä
            new byte[]{0xC3, 0x96},//Ö
            new byte[]{0xC3, 0x9C},//Ü
        };
        /// <summary>
        /// Drag state for moving the borderless header. MouseDown sets FensterBewegen and stores
        /// the grab offset within the header label, MouseMove repositions the form while the flag
        /// is set, and MouseUp clears it.
        /// </summary>
        internal System.Drawing.Point MausPosition;
        internal bool FensterBewegen = false;

        /// <summary>
        /// Replaced by Util.AssemblyInfo() in DatenAufbauen; each key/assembly pair becomes one DLL
        /// row in FLOW_DLL.
        /// </summary>
        static internal SortedDictionary<string, System.Reflection.Assembly> alleDLL = new SortedDictionary<string, System.Reflection.Assembly>();

        /// <summary>
        /// Configured in the constructor with a resource stream and the language code;
        /// UebersetzeText looks up the texts for labels and messages through it.
        /// </summary>
        private OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();

        internal Dictionary<string, Dictionary<string, int>> DLLVersionsliste = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Inverted index built by TreeView_Programme: the text of a DLL row maps to the texts of
        /// every program row that lists it. TREE_DLL_AfterSelect uses it to regroup the tree by
        /// DLL.
        /// </summary>
        internal Dictionary<string, List<string>> TValleDLL = new Dictionary<string, List<string>>();

        internal string m_aktuelleVersion = string.Empty;
        internal string m_alteVersion = string.Empty;

        /// <summary>
        /// Replaced wholesale whenever ParameterLesen finds the XML file, so any earlier in-memory
        /// changes are lost at that point.
        /// </summary>
        internal Parameter Parameter = new Parameter();
        internal bool m_AutoAnzeige = false;
                
        /// <summary>
        /// Y position of the first DLL row whose BackColor is yellow; -1 means none has been found
        /// yet. It drives the blinking of BTN_DLL and the initial scroll position of the DLL list.
        /// </summary>
        internal int PosGelb = -1;
        /// <summary>
        /// BTN_OK_Click branches on this value: PRGChange and Install save and close, and every
        /// other view returns to the program history.
        /// </summary>
        internal Fenster WelchesFenster = Fenster.PRGChange;

        /// <summary>
        /// Accumulates the program changelog line by line, each line ending in "\r\n". LogPRG
        /// reloads it into RTB_Daten whenever the user returns to the program history.
        /// </summary>
        internal string LOG_PRG = string.Empty;
        internal bool m_LizenzButton = false;
        /// <summary>
        /// Shared by every reader in the class. GetEncoding overwrites it when a Changelog.txt file
        /// is found, and both the embedded-resource path and DLL_LOG read with whatever value it
        /// holds at that time.
        /// </summary>
        static internal Encoding Code = Encoding.Default;

        internal string m_csaktuellesProgramm = string.Empty;
        /// <summary>
        /// Cached so that BTN_OK_Click can restore the header labels after a DLL's log has replaced
        /// them.
        /// </summary>
        internal string m_csaktuellesErstellt = string.Empty;

        //Rückgabewert aktuelle Version
        /// <summary>
        /// gets the applications current version.
        /// <para>rückgabewert aktuelle version</para>
        /// </summary>
        public string aktuelleVersion 
        {
            // Every read calls ParameterLesen, which reloads the XML file and may rewrite the
            // entry for this program in memory, so the getter has side effects and touches the
            // disk.
            get 
            {
                ParameterLesen();
                return m_aktuelleVersion;
            }
        }

        /// <summary>
        /// gets the applications last saved version if there is one.
        /// <para>rückgabewert alteversion</para>
        /// </summary>
        public string alteVersion
        {
            get
            { 
                ParameterLesen();
                return m_alteVersion;
            }
        }

        /// <summary>Initialisiert eine neue Instanz der FRM_ChangeLog-Klasse.</summary>
        public FRM_ChangeLog() : this("de-DE") { }

        ///<summary>Initialisiert eine neue Instanz der FRM_ChangeLog-Klasse mit dem angegebenen Sprachcode.</summary>
        public FRM_ChangeLog(string Sprachcode)
            : this(Sprachcode, false)
        {
        }

        /// <summary>Initialisiert eine neue Instanz der FRM_ChangeLog-Klasse bei der der Lizenzbutton gesetzt werden kann.</summary>
        /// <param name="LizenzButton">LizenzButton</param>
        public FRM_ChangeLog(string Sprachcode, bool LizenzButton)
            : this(Sprachcode, LizenzButton, false)
        {


        }

        /// <summary>
        /// Initialisiert eine neue Instanz der FRM_ChangeLog-Klasse.
        /// </summary>
        /// <param name="AutoAnzeige">Anzeige desn Changelog erfolgt selbständig</param>
        public FRM_ChangeLog(string Sprachcode, bool LizenzButton, bool AutoAnzeige)
        {
            //Событие происходит перед InitializeComponent(); из-за того что иначе SplashScreenClient.Stop(); выполняется в полноэкранном режиме без формы!!
            Splash();

            // The splash is already running at this point. The designer layout, including
            // ClientSize, is applied only here.
            InitializeComponent();

            Uebersetzung.DLLName = "ChangeLog";
            Uebersetzung.ResourceStream = new MemoryStream(ZenlaTo.Properties.Resources.aldenorOBMENO_Resources_ChangeLog);
            Uebersetzung.Code = Sprachcode;
            // The Uebersetzung object must have its name, stream and code set before this call
            // uses it for the form's texts.
            SpracheToolTips.Erstellen(this, null, Uebersetzung);

            m_LizenzButton = LizenzButton;
            // BTN_OK_Click restores the button's visibility from m_LizenzButton after DLL_LOG has
            // hidden it.
            BTN_Lizenz.Visible = LizenzButton;

            
            m_AutoAnzeige = AutoAnzeige;

            // Stopped only after all data is built, so the splash covers the registry scan, the
            // assembly scan and the file reads.
            DatenAufbauen();
            SplashScreenClientLib.SplashScreenClient.Stop();

            if (m_AutoAnzeige)
            {
                // The dialog runs modally inside the constructor, so with AutoAnzeige set the
                // constructor returns only after the window has been closed.
                this.ShowDialog();
            }
        }

        /// <summary>
        /// Startet den Splashscreen auf dem man wartet wenn eine dlg geöffnet wird.
        /// </summary>
        private void Splash()
        {
            // The splash server is looked for only beside the application executable.
            string csSplashScreenServer = System.IO.Path.Combine(Application.StartupPath, "SplashScreenServer.exe");
            if (File.Exists(csSplashScreenServer))
            {
                // Process.Start's return value is disposed at once; the server keeps running on
                // its own.
                try
                {
                    using (Process.Start(csSplashScreenServer))
                    {
                    }
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("Start of SplashScreenService fehlgeschlagen: " + ex.Message);
                    // If the start fails, the client is not started. If the file is simply
                    // missing, the code logs this and still calls SplashScreenClient.Start below.
                    return;
                }
            }
            else
            {
                Logger.writeToLogFile("SplashScreenService nicht gefunden!");
            }

            // Runs before InitializeComponent, so Location, Width and Height are still the form's
            // default values, not the designer size; the offsets 61 and 55 are subtracted from
            // that centre point.
            SplashScreenClientLib.SplashScreenClient.Start(new System.Drawing.Point(this.Location.X + this.Width / 2 - 61, this.Location.Y + this.Height / 2 - 55));

        }

        /// <summary>
        /// Erstellt das Changelog Fenster für den Changelog DLLListe und den DLL Detail Changelog
        /// </summary>
        private void DatenAufbauen()
        {            
            // Besides returning the entry assembly name, this sets m_aktuelleVersion and
            // m_alteVersion and may replace the Parameter entry for this program.
            m_csaktuellesProgramm =  ParameterLesen();
            string zeile = string.Empty;
           
            LBL_Daten.Text = Uebersetzung.UebersetzeText("LBL_TXT_Historie") + " : " + m_csaktuellesProgramm;

            // When duplicate installs are found, DoppeltInstall has already filled RTB_Daten with
            // the warning. The early return skips the assembly list, the version label and the
            // changelog, and WelchesFenster is left at Install.
            if (DoppeltInstall(m_csaktuellesProgramm))
            {
                BTN_DLL.Visible = false;
                BTN_Lizenz.Visible = false;
                return;
            }

            //Assembly in genutzten Anordnung
            alleDLL = Util.AssemblyInfo();

            // Clearing first keeps DLL rows from piling up if DatenAufbauen runs again on the same
            // form.
            FLOW_DLL.Controls.Clear();

            SerializableDictionary<string,string> DLLListe = new SerializableDictionary<string, string>();

            foreach (KeyValuePair<string, System.Reflection.Assembly> val in alleDLL)
            {
                // Each DLL control gets the Parameter data and the program name, and its BackColor
                // is read just below to find the first row marked yellow.
                DLL Versionen = new DLL(this.Parameter, val.Value, m_csaktuellesProgramm);
                FLOW_DLL.Controls.Add(Versionen);

                // Clicking a row's log element raises DLL_LOG with the row as sender; the row's
                // Tag carries the Assembly.
                Versionen.DLL_LOG_Click += new EventHandler(DLL_LOG);

                if (Versionen.BackColor == System.Drawing.Color.Yellow && PosGelb<0)
                {
                    PosGelb = Versionen.Location.Y;
                }

                DLLListe.Add(val.Key, val.Value.GetName().Version.ToString());
            }

            //Parameter und Versionen des Programms nach der Sammlung aktualisieren
            if (Parameter.Par.ContainsKey(m_csaktuellesProgramm + "|" + m_aktuelleVersion))
            {
                // After ParameterLesen the key for the current version normally exists, because a
                // version change replaced the old key with an empty entry; this fills that entry's
                // DLL list.
                Parameter.Par[m_csaktuellesProgramm + "|" + m_aktuelleVersion].DLLListe = DLLListe;
            }
            else
            {
                // Reached only when no key for this version exists. A new entry is added only if
                // no key at all starts with the program name, for example on the first run when
                // Parameter.xml is absent.
                List<string> Liste = Parameter.Par.Keys.Where(key => key.StartsWith(m_csaktuellesProgramm)).ToList();
                if (Liste.Count == 0)
                {
                    Parameter.Par.Add(m_csaktuellesProgramm + "|" + m_aktuelleVersion, new Daten(DLLListe));
                }
            }

            LBL_Version.Text = m_aktuelleVersion;
            if (!m_alteVersion.Equals(m_aktuelleVersion))
            {
                LBL_Version.BackColor = Color.Yellow;

            }

            // Element 0 of the command-line arguments is used as the path of the running
            // executable whose build timestamp is shown.
            m_csaktuellesErstellt = Util.RetrieveLinkerTimestamp(Environment.GetCommandLineArgs()[0]).ToString();
            LBL_erstellt.Text = m_csaktuellesErstellt;

            //Änderungshistorie lesen
            if (!File.Exists(Path.Combine(Application.StartupPath, "Changelog.txt")))
            {
                try
                {
                    // Without a Changelog.txt file the changelog is read as a resource of the
                    // executable named after Application.ProductName, using the current shared
                    // Code.
                    Assembly ass = Assembly.LoadFile(Path.Combine(Application.StartupPath, Application.ProductName + ".exe"));
                    StreamReader ss = new StreamReader(Util.ChangeLog(ass),Code);
                    while ((zeile = ss.ReadLine()) != null)
                    {
                        LOG_PRG += zeile + "\r\n";
                    }

                    ss.Close();
                    ss.Dispose();
                }
                catch (Exception)
                {
                    // Any failure while loading the assembly or reading the resource leaves only
                    // this fallback text; lines read before the failure are replaced.
                    LOG_PRG = Uebersetzung.UebersetzeText("TXT_KeineHistorie", "Keine Historie gefunden");
                }
            }
            else
            {
                // The encoding is detected first because the file may be a code-page file or UTF-8
                // with or without a byte order mark.
                Code = GetEncoding(Path.Combine(Application.StartupPath, "Changelog.txt"));
                StreamReader ss = new StreamReader(Path.Combine(Application.StartupPath, "Changelog.txt"),Code);
                while ((zeile = ss.ReadLine()) != null)
                {
                    LOG_PRG += zeile + "\r\n";
                }
                ss.Close();
                ss.Dispose();
            }

            LogPRG();

            // A tab stop at 100 pixels lines up tab-separated columns in the changelog text.
            RTB_Daten.SelectionTabs = new int[] { 0, 100 };

            // The strict > 0 test means a yellow row sitting exactly at Y = 0 does not start the
            // blinking.
            if (PosGelb > 0)
            {
                BTN_DLL.IsBlink = true;
            }
        }

        private void LogPRG()
        {  
            RTB_Daten.Clear();
            RTB_Daten.Text = LOG_PRG;
            // Panels share one location, so the panel brought to front is the view the user sees.
            PNL_Daten.BringToFront();
            WelchesFenster = Fenster.PRGChange;
        }

        private string ParameterLesen()
        {
            // The parameter folder is created on every call so that the later save into it cannot
            // fail for a missing folder.
            if (!Directory.Exists(@"C:\obmeno-pilot-data\OBMENO-ChangeLog"))
            {
                Directory.CreateDirectory(@"C:\obmeno-pilot-data\OBMENO-ChangeLog");
            }

            if (File.Exists(Path.Combine(@"C:\obmeno-pilot-data\OBMENO-ChangeLog", "Parameter.xml")))
            {
                // When no file exists, the Parameter instance already held by the form is kept.
                Parameter = Cl_XmlSerDeser<Parameter>.DeserializeXMLFile(Path.Combine(@"C:\obmeno-pilot-data\OBMENO-ChangeLog", "Parameter.xml"));
            }

            Assembly aktuellesProgramm = Assembly.GetEntryAssembly();

            //Aktuelle Versionsnummer
            m_aktuelleVersion = aktuellesProgramm.GetName().Version.ToString();
            
            //Die Versionnummer des Programms muss mit dem Eintrag natürlich übereinstimmen
            //Prüfen ob Parameter schon zu dem Eintrag passt
            m_alteVersion = "0.0.0.0";
            // Keys have the form "Name|Version". An exact match means the running version is
            // already recorded.
            if (Parameter.Par.ContainsKey(aktuellesProgramm.GetName().Name + "|" + m_aktuelleVersion))
            {
                m_alteVersion = m_aktuelleVersion; //Ok!!
            }
            else
            {
                List<string> Liste = Parameter.Par.Keys.Where(key => key.StartsWith(aktuellesProgramm.GetName().Name)).ToList();
                if (Liste.Count > 0)
                {
                    string[] a2 = Liste[0].Split('|');
                    m_alteVersion = a2[1];
                    Parameter.Par.Remove(Liste[0]);
                    Parameter.Par.Add(aktuellesProgramm.GetName().Name + "|" + m_aktuelleVersion, new Daten(new SerializableDictionary<string, string>()));
                }
            }

            // The entry assembly's simple name is the program identity used in every Parameter
            // key.
            return aktuellesProgramm.GetName().Name;
        }

        /// <summary>
        /// Die Funktion prüft ob der Benutzer OBMENO Programme doppelt installiert hat und zeigt diese an.
        /// </summary>
        /// <returns>bool</returns>
        private bool DoppeltInstall(string aktuellesProgramm)
        {
            SerializableDictionary<string, string> alleInstallPRG = new SerializableDictionary<string, string>();

            // Only the 64-bit or native view of HKEY_LOCAL_MACHINE's uninstall list opened here is
            // scanned.
            string registryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            Queue<AssInfo> doppeltInstalliert = new Queue<AssInfo>();

            string Displayname;
            string Version;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // If the key cannot be opened, key is null and the loop runs over an empty array.
                foreach (string subkey_name in key?.GetSubKeyNames() ?? new string[0])
                {
                    using (RegistryKey subkey = key.OpenSubKey(subkey_name))
                    {
                        // An entry without DisplayName or DisplayVersion makes ToString throw; the
                        // catch skips that entry. An Add that throws, for example on a repeated
                        // display name, is skipped the same way.
                        try
                        {
                                Displayname = subkey.GetValue("DisplayName").ToString();
                                if (Displayname.StartsWith("OBMENO"))
                                {
                                    Version = subkey.GetValue("DisplayVersion").ToString();
                                    alleInstallPRG.Add(Displayname, Version);
                                    
                                }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }
            }

            // Составляем очередь из дублированного софта "второй, третий.."
            foreach (KeyValuePair<string, string> einProgramm in alleInstallPRG)
            {
                // Names are grouped by prefix, so "OBMENO X" and "OBMENO X 2" form one group.
                // Every member of a group with more than one name is queued.
                List<string> Liste = alleInstallPRG.Keys.Where(key => key.StartsWith(einProgramm.Key)).ToList();
                // Example: "P" and "P 2" installed. Iterating "P" finds both names and queues two
                // entries, while iterating "P 2" finds only itself. Two queued entries make the
                // count check below true.
                if (Liste.Count > 1)
                {
                
                    for (int i = 0; i < Liste.Count; i++)
                    {
                        string strKey = Liste[i].ToString();
                        doppeltInstalliert.Enqueue(new AssInfo(strKey, alleInstallPRG[strKey]));
                    }
                }
            }

            // A single queued entry never triggers the warning; at least two are needed.
            if (doppeltInstalliert.Count > 1)
            {
                //Spezieller Alarm
                WelchesFenster = Fenster.Install;
                RTB_Daten.Clear();
                RTB_Daten.AppendText(Uebersetzung.UebersetzeText("TXT_Install_2") + "\r\n\r\n");
                // The header and each program row use a 30-character left-aligned name column
                // followed by a 10-character version column, so the "=" rule is 40 characters
                // wide.
                RTB_Daten.AppendText(string.Format("{0,-30}{1,-10}\r\n", Uebersetzung.UebersetzeText("TXT_Programm"), Uebersetzung.UebersetzeText("TXT_Version")));
                RTB_Daten.AppendText(new string('=', 40) + "\r\n");

                while (doppeltInstalliert.Count > 0)
                {
                    AssInfo einProgramm = doppeltInstalliert.Dequeue();
                    RTB_Daten.AppendText(string.Format("{0,-30}{1,-10}\r\n", einProgramm.Name, einProgramm.Version));
                }

                LBL_Daten.BackColor = Color.Red;
                RTB_Daten.BackColor = Color.FromArgb(255, 192, 192);

                LBL_Daten.Text = Uebersetzung.UebersetzeText("TXT_Install_1");
                // Returning true makes DatenAufbauen stop right after this warning.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ermittelt Format von text-changelog-Datei 
        /// Bei ansi-codierten Format(nach Programmpfad exes-Programm) wird anders geöffnet als bei unicode-Format UTF8 (in root Verzeichnis der Programmdateien) :
        /// for UTF8 formats. 
        /// </summary>
        /// <param name="filename">changelog-Datei</param>
        public static Encoding GetEncoding(string filename)
        {
            // A file shorter than four bytes leaves the unread positions at zero, so only the
            // checks those zeros can satisfy apply.
            byte[] buf = new byte[4];

            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(buf, 0, 4);
            }
            // The leading bytes are compared against the standard byte order marks of UTF-7,
            // UTF-8, UTF-16 LE, UTF-16 BE and the big-endian UTF-32 mark in that order, and the
            // first match wins.
            if (buf[0] == 0x2b && buf[1] == 0x2f && buf[2] == 0x76)
                return Encoding.UTF7;
            if (buf[0] == 0xef && buf[1] == 0xbb && buf[2] == 0xbf)
                return Encoding.UTF8;
            if (buf[0] == 0xff && buf[1] == 0xfe)
                return Encoding.Unicode; //UTF-16LE
            if (buf[0] == 0xfe && buf[1] == 0xff)
                return Encoding.BigEndianUnicode; //UTF-16BE
            if (buf[0] == 0 && buf[1] == 0 && buf[2] == 0xfe && buf[3] == 0xff)
                return Encoding.UTF32;
            
            //ANSI
            byte[] buffer = File.ReadAllBytes(filename);
            // Besides returning the result, this also sets the shared static Code used by every
            // later read in the class.
            Code = Encoding.Default;

            bool bUmlautGefunden = false;
            foreach (byte[] umlaut in Umlaute)
            {
                // The whole file is scanned once for each listed sequence; a single hit anywhere
                // in it is enough.
                int iSource_Pos = SearchBytes(buffer, umlaut);
                if (iSource_Pos > -1)
                {
                    bUmlautGefunden = true;
                }
            }

            if (bUmlautGefunden)
            {
                // UTF8Encoding(false) is used because these files carry no byte order mark.
                Code = new System.Text.UTF8Encoding(false);
            }
                


            // Only the fallback paths update Code; when a byte order mark matches, the method
            // returns early and leaves Code unchanged.
            return Code; 
         }

        /// <summary>
        /// Searches for needle in haystack
        /// </summary>
        /// <param name="haystack"></param>
        /// <param name="needle"></param>
        /// <returns></returns>
        static int SearchBytes(byte[] haystack, byte[] needle)
        {
            int len = needle.Length;
            // When needle is longer than haystack, limit is negative, the loop never runs and -1
            // is returned.
            int limit = haystack.Length - len;
            for (int i = 0; i <= limit; i++)
            {
                int k = 0;
                for (; k < len; k++)
                {
                    if (needle[k] != haystack[i + k]) break;
                }
                // k reaches len only when every needle byte matched. Example: haystack {1,2,3} and
                // needle {2,3} give limit 1, a mismatch at i = 0 and a return of 1.
                if (k == len) return i;
            }
            return -1;
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Restores the licence button that DLL_LOG hides; the default branch below relies on
            // this as well.
            BTN_Lizenz.Visible = m_LizenzButton;

            // The header close icon is wired to this handler too, so the icon always saves and
            // closes; while the duplicate-install warning is showing, OK does the same.
            if (sender is PictureBox || WelchesFenster == Fenster.Install)
            {
                //Parameter immer dann geschrieben wenn Installationsfehler oder Full-Screen Button OK geklickt
                Cl_XmlSerDeser<Parameter>.SerializeXmlFile(Path.Combine(@"C:\obmeno-pilot-data\OBMENO-ChangeLog", "Parameter.xml"), this.Parameter);
                this.Close();
                return;
            }
            
            switch (WelchesFenster)
            {
                case Fenster.PRGChange:
                    Cl_XmlSerDeser<Parameter>.SerializeXmlFile(Path.Combine(@"C:\obmeno-pilot-data\OBMENO-ChangeLog", "Parameter.xml"), this.Parameter);
                    this.Close();
                    break;

                // Reached from the DLL views. It puts back the program history, the header texts
                // and the build-time labels that DLL_LOG changed, and clears the toggle state of
                // BTN_DLL.
                default:
                    PNL_DLL_Detail.Visible = false;
                    BTN_DLL.Visible = true;
                    PNL_Daten.Visible = true;
                    PNL_Daten.BringToFront();

                    LBL_Version.Text = m_aktuelleVersion;
                    LBL_Daten.Text = Uebersetzung.UebersetzeText("LBL_TXT_Historie") + " : " + m_csaktuellesProgramm;
                    LBL_erstellt.Text = m_csaktuellesErstellt;
                    BTN_DLL.Active = false;
                    BTN_DLL.Text = Uebersetzung.UebersetzeText("LBL_DLLInfo");
                    LBL_TXT_erstellt.Visible = true;
                    LBL_erstellt.Visible = true;
                    LogPRG();
                    break;
            }
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            // The offset is taken relative to the header label, which sits at the client origin,
            // so the form follows the cursor by that offset.
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen == true)
            {
                // Control.MousePosition is in screen coordinates, so subtracting the stored offset
                // keeps the grab point near the cursor.
                this.Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BTN_Lizenz_Click(object sender, EventArgs e)
        {
            // Characters 3 and 4 of the language code are taken as the language, for example
            // "de-DE" gives "DE". A code shorter than five characters makes Substring throw.
            LizenzOverview_View licenzInfo = new LizenzOverview_View(CL_aldenorLanguageSettings.eLanguage(Uebersetzung.Code.Substring(3, 2)));
            licenzInfo.ShowDialog();
        }

        private void BTN_DLL_Click(object sender, EventArgs e)
        {
            // A long press opens the tree of all stored programs and their DLLs instead of
            // toggling between the list and the history.
            if (BTN_DLL.IsLongPressed==true)
            {
                TreeView_Programme();

                WelchesFenster = Fenster.DLLListe;
                PNL_DLL_Detail.Visible = true;
            }
            else
            {
                WelchesFenster = Fenster.DLLListe;

                // In the active state the DLL list is shown and the button text switches to the
                // history label; otherwise the history panel is shown again.
                if (BTN_DLL.Active == true)
                {
                    PNL_DLL.Visible = true;
                    BTN_DLL.Text = Uebersetzung.UebersetzeText("LBL_TXT_Historie");
                    PNL_DLL.BringToFront();
                    PNL_Daten.Visible = false;

                    RTB_Daten.SelectionTabs = new int[] { 0, 100 };
                    SCB.Minimum = 0;
                    // With Maximum set to the list height and LargeChange to the visible height,
                    // the reachable values are 0 to Maximum - LargeChange + 1. Example: 1000 and
                    // 356 give 0 to 645.
                    SCB.Maximum = FLOW_DLL.Height;
                    SCB.SmallChange = 70;
                    SCB.LargeChange = PNL_FLOW.Height;

                    
                }
                else
                {
                    PNL_Daten.Visible = true;
                    BTN_DLL.Text = Uebersetzung.UebersetzeText("LBL_DLLInfo");
                    PNL_Daten.BringToFront();
                    PNL_DLL.Visible = false;
                }
            
                // Scrolls to the first yellow row, so the scroll bar's range must already hold
                // PosGelb; the range is set only in the active branch above.
                if (PosGelb >= 0)
                {
                    SCB.Value = PosGelb;
                }

            }   
        }

        private void DLL_LOG(object sender, EventArgs e)
        {
            WelchesFenster = Fenster.DLLChange;

            string zeile = string.Empty;
            RTB_Daten.Clear();
            // The sender is the DLL row that raised DLL_LOG_Click, and its Tag holds the row's
            // Assembly.
            Assembly ass = (Assembly)((DLL)sender).Tag;

            LBL_Daten.Text = Uebersetzung.UebersetzeText("LBL_TXT_Historie") + " DLL : " + ass.GetName().Name;

            // The DLL's changelog is read with the shared Code, which GetEncoding may have set
            // from the program's own changelog file.
            StreamReader ss = new StreamReader(Util.ChangeLog(ass),Code);
            while ((zeile = ss.ReadLine()) != null)
            {                
                RTB_Daten.AppendText(zeile + "\r\n");
            }
            ss.Close();
            ss.Dispose();

            PNL_Daten.Visible = true;
            PNL_Daten.BringToFront();

            LBL_Version.Text = ass.GetName().Version.ToString();
            LBL_TXT_erstellt.Visible = false;
            LBL_erstellt.Visible = false;
            // Both buttons are hidden while a DLL log is shown; only BTN_OK leads back, through
            // its default branch.
            BTN_DLL.Visible = false;
            BTN_Lizenz.Visible = false;
        }

        private void TreeView_Programme()
        {
            TREE_DLL.Nodes.Clear();
            // Rebuilt on every call so the index matches the tree just built.
            TValleDLL = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<string,Daten> val in Parameter.Par)
            {
                string[] a2 = val.Key.Split('|');
                // Each root row shows the program name padded to 30 characters and its version
                // padded to 13, split from the "Name|Version" key.
                TreeNode rootNode = new TreeNode(string.Format("{0}{1}", a2[0].PadRight(30), a2[1].PadRight(13)));
                TREE_DLL.Nodes.Add(rootNode);

                foreach (KeyValuePair<string, string> val1 in val.Value.DLLListe)
                {
                    TreeNode subNode = new TreeNode(string.Format("{0}{1}", val1.Key.ToString().PadRight(30), val1.Value.ToString().PadRight(13)));
                    // The "DLL" tag marks the child rows that TREE_DLL_AfterSelect reacts to.
                    subNode.Tag = "DLL";

                    rootNode.Nodes.Add(subNode);

                    List<string> Liste = new List<string>();
                    if (TValleDLL.ContainsKey(subNode.Text))
                    {
                        Liste = TValleDLL[subNode.Text];
                    }

                    Liste.Add(rootNode.Text);
                    TValleDLL[subNode.Text] = Liste;
                }
            }

            PNL_DLL_Detail.BringToFront();
        }

        private void TREE_DLL_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //e.Node отдает просто выбранный элемент независимо от того кликнули мы или перешли!!!
            TreeViewHitTestInfo mythvti = TREE_DLL.HitTest(TREE_DLL.PointToClient(Cursor.Position));
            // Stays a fresh node when no rebuilt root matches the clicked text; it is still
            // assigned and expanded below.
            TreeNode myselectedtreenode = new TreeNode();

            if (mythvti != null)
            {
                if (mythvti.Node != null)
                {
                    string selected = mythvti.Node.Text;
                    // Only a DLL child row in the program tree is handled; the rebuilt tree has
                    // "PRG" children, so clicking in it does nothing further.
                    if (mythvti.Node.Level == 1 && (string)mythvti.Node.Tag == "DLL")
                    {
                        // The tree is replaced by the inverted view: one root per DLL row text,
                        // with every program using that DLL as a child.
                        TREE_DLL.Nodes.Clear();

                        foreach (KeyValuePair<string, List<string>> val in TValleDLL)
                        {
                            TreeNode rootNode = new TreeNode(val.Key.ToString());
                            TREE_DLL.Nodes.Add(rootNode);
                            // Root texts here are the padded DLL row texts, so they can be
                            // compared directly with the clicked row's text.
                            if (rootNode.Text.Equals(selected))
                            {
                                myselectedtreenode = rootNode;
                            }
                            

                            foreach (string val1 in val.Value)
                            {
                                TreeNode subNode = new TreeNode(val1);
                                subNode.Tag = "PRG";

                                rootNode.Nodes.Add(subNode);                           
                            }
                        }

                        TREE_DLL.SelectedNode = myselectedtreenode;
                        myselectedtreenode.Expand();
                    }
                }
            }
        }

        private void SCB_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling moves the auto-sized list upward inside its panel. Example: a value of 140
            // places FLOW_DLL at Y = -140.
            FLOW_DLL.Location = new Point(0,-SCB.Value);
        }
    }
}
