/*
 * Builds the side panel for one Baustellenname: the constructor creates the config file and work
 * folders, loads the HBA files and, when the Grenzflaechen folder exists, the layers. It then
 * picks the upper and lower HBA view from the saved config entry with that name or, when the
 * config has no entries, from the first loaded HBAs. The two views live as children of gdhbaOben
 * and gdhbaUnten and in Global.HbaOben and Global.HbaUnten. The handlers that swap them, minimize,
 * start Punktaufnahme or close the panel work through the static Global and Maincontroller
 * classes, often ending with SetCurrentLayer followed by LayerChanged.
 */
using Microsoft.Win32;
using EvdaVex.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EvdaVex
{
    /// <summary>
    /// Interaktionslogik für Sidebar.xaml
    /// </summary>
    public partial class Sidebar : UserControl
    {
        public OBMENO_LanguageManager.ObmenoLanguageManager LanguageManager { get; set; }

        /// <summary>
        /// Starts at 0 in the constructor and is raised by one on each Btnok click.
        /// </summary>
        public int IndexColor { get; set; }

        /// <summary>
        /// Konstruktor der Klasse Sidebar
        /// </summary>
        public Sidebar(string Baustellenname)
        {
            InitializeComponent();

            LanguageManager = OBMENO_LanguageManager.ObmenoLanguageManager.Initialize(this);

            // Global.Tool names the config folder in SetupConfigFile, so it has to be set before
            // SetupWorkingEnvironment runs.
            Global.Tool = Assembly.GetExecutingAssembly().GetName().Name;

            this.IndexColor = 0;

            // A new list replaces any recently used views left from an earlier Sidebar; Gewerkname
            // is read by SetupWorkingDirectory and Method.LoadXMLs below.
            Global.HbaZuletztVerwendet = new List<Homogenbereich_ansicht>();
            Global.Gewerkname = Baustellenname;

            // Both handlers hang on static events; the Punktaufnahme end handler is detached again
            // in Btnabort_Click.
            Maincontroller.PunktaufnahmeEndEvent += PunktaufnahmeBeendenEvent;
            Maincontroller.ShowAllLayersToggledEvent += OnShowAllLayersToggled;

            Style();
            this.gdhbaOben.Children.Clear();
            this.gdhbaUnten.Children.Clear();
            // Lade aktuelle Homogenbereiche/Grenzflächen
            Global.HbaOben = new Homogenbereich_ansicht();
            // Fresh views give the fallback branches below an object to call ToDefault on when no
            // saved entry is used.
            Global.HbaUnten = new Homogenbereich_ansicht();
            // Folders and config file are created before LoadXMLs and Deserializ read from them.
            SetupWorkingEnvironment();
            Method.LoadXMLs(Global.Gewerkname);
            // SetupWorkingDirectory has just created this folder if it was missing, so the check
            // normally passes; otherwise controlLayers is left as it was and
            // BtnPunktaufnahmeStarten_Click creates it later.
            if (Directory.Exists(Global.GetGrenzflaechenPath(Global.Gewerkname)))
            {
                Maincontroller.controlLayers = new ControlLayers();
                Maincontroller.controlLayers.LoadLayersFromXmlFiles();
            }

            // The saved entry is matched by Gewerkname and the loop stops at the first match, so a
            // later entry with the same name is ignored.
            XMLConfig aaftd = Method.Deserializ();
            //Fall XML vorhanden
            if (aaftd != null && aaftd.Baustellen.Count > 0)
            {
                bool found = false;
                foreach (var bst in aaftd.Baustellen)
                {
                    if (bst.Gewerkname == Baustellenname)
                    {
                        Global.HbaOben = Method.LoadXML(bst.HBAoben);
                        Global.HbaUnten = Method.LoadXML(bst.HBAunten);
                        //... HBAs from List save before
                        foreach (var hbaname in bst.HBAzuletztVerwendet)
                        {
                            // Null names in the recently used list are skipped; every other name
                            // is loaded as a view in saved order.
                            if (hbaname != null)
                            {
                                Homogenbereich_ansicht zulVer = Method.LoadXML(hbaname);
                                Global.HbaZuletztVerwendet.Add(zulVer);
                            }
                        }

                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // With entries saved only for other names, both fresh views are reset to
                    // defaults.
                    Global.HbaOben.ToDefault();
                    Global.HbaUnten.ToDefault();
                }
            }
            //wenn keine XML vorhanden
            else
            {
                // keine geladenen HBA
                if (Global.hba.Count < 1)
                {
                    // This branch runs when Deserializ returns null or a config without entries,
                    // and the count of Global.hba picks the case: none leaves both defaults, one
                    // fills only the upper view, and two or more take entries 0 and 1, so a third
                    // HBA is not shown.
                    Global.HbaOben.ToDefault();
                    Global.HbaUnten.ToDefault();
                }
                // genau ein HBA vorhanden 
                else if (Global.hba.Count == 1)
                {
                    Global.HbaOben = Global.hba[0];
                    Global.HbaUnten.ToDefault();
                }
                //zwei geladene HBA
                else
                {
                    Global.HbaOben = Global.hba[0];
                    Global.HbaUnten = Global.hba[1];
                }
            }
            this.gdhbaOben.Children.Add(Global.HbaOben);
            this.gdhbaUnten.Children.Add(Global.HbaUnten);

            // enable Punktaufnahme only if both hba have a path
            if (Global.HbaOben.Path == null || Global.HbaUnten.Path == null)
            {
                this.btnPunktaufnahmeStarten.IsEnabled = false;
            }
            else
            {
                this.btnPunktaufnahmeStarten.IsEnabled = true;
            }

            // Layer state is recomputed only after both globals hold their final views.
            Maincontroller.SetCurrentLayer();
            Maincontroller.LayerChanged(new EventArgs());

            Maincontroller.ShowAllLayers = false;
            // The flag starts false and the button is marked selected as its negation;
            // BtnShowAllLayers_Click sets the mark from the flag before toggling it.
            obmeno.WPF.OBMENO_Button.obmenoButtonExtension.SetIsSelected(BtnShowAllLayers, !Maincontroller.ShowAllLayers);
        }

        /// <summary>
        /// lädt das Stylesheet
        /// </summary>
        public void Style()
        {
            try
            {
                // Pack URI into the OBMENO-WPF assembly. If loading fails, a message is shown
                // and the control keeps its own styles.
                Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
                // The merged dictionary joins this control's own Resources, so its styles reach
                // only this control and its children.
                this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
            }
            catch (Exception asd)
            {
                MessageBox.Show(String.Format("geht nicht\n{0}", asd));
            }
        }



        /// <summary>
        /// Arbeitsenvironment herstellen
        /// </summary>
        private void SetupWorkingEnvironment()
        {
            SetupConfigFile();
            SetupWorkingDirectory();
        }

        /// <summary>
        /// ConfigFile aufsetzen
        /// </summary>
        private void SetupConfigFile()
        {
            // Config-Datei Pfade / Dateinamen
            string configDir = "C:/obmeno-pilot-data/" + Global.Tool;
            // An existing config file is left untouched; only a missing one is written, from a new
            // XMLConfig built by the parameterless constructor.
            string configPath = "C:/obmeno-pilot-data/" + Global.Tool + "/HBAAnsichtConfig.xml";

            // im Falle, dass der Standardordner nciht existiert
            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            // im Falle, dass keine Config-Datei vorhanden ist
            if (!File.Exists(configPath))
            {
                XMLConfig aaftd = new XMLConfig();
                obmeno.Util.Cl_XmlSerDeser<XMLConfig>.SerializeXmlFile(configPath, aaftd);
            }
        }
        /// <summary>
        /// Arbeitsenvironment vorbereiten
        /// </summary>
        private void SetupWorkingDirectory()
        {
            // Directory.CreateDirectory also creates missing parent folders, so each nested path
            // is built in one call; all three folders depend on Global.Gewerkname being set first.
            string workingDir = "C:/obmeno-pilot-data/current/Baustelle/" + Global.Gewerkname + "/Homogenbereichsassistent";
            string HBAPath = Global.GetHomogenbereichePath(Global.Gewerkname);
            string GrenzflaechenPath = Global.GetGrenzflaechenPath(Global.Gewerkname);

            if (!Directory.Exists(workingDir))
            {
                Directory.CreateDirectory(workingDir);
            }
            if (!Directory.Exists(HBAPath))
            {
                Directory.CreateDirectory(HBAPath);
            }
            if (!Directory.Exists(GrenzflaechenPath))
            {
                Directory.CreateDirectory(GrenzflaechenPath);
            }
        }

        /// <summary>
        /// öffnet den Assitenten zum Wechsel der HBAs
        /// </summary>
        private void BtnswitchUpDown_Click(object sender, RoutedEventArgs e)
        {
            // Both grids are cleared before the swap because a view must leave its panel before it
            // can be added to the other; with A above and B below, the result is B above and A
            // below.
            this.gdhbaOben.Children.Clear();
            this.gdhbaUnten.Children.Clear();
            //Umwandlung der Angezeigten HBAs
            Homogenbereich_ansicht Help = Global.HbaOben;
            Global.HbaOben = Global.HbaUnten;
            Global.HbaUnten = Help;
            this.gdhbaOben.Children.Add(Global.HbaOben);
            this.gdhbaUnten.Children.Add(Global.HbaUnten);

            Maincontroller.SetCurrentLayer();
            Maincontroller.LayerChanged(new EventArgs());
        }

        /// <summary>
        /// öffnet die OBMENO-HBA zum Anlegen neuere HBA
        /// </summary>
        private void Btnnew_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Check if the process is running
                if (Process.GetProcessesByName("OBMENO-HBA").Length == 0)
                {
                    // The process is not running
                    // Start the process
                    using (Process process = new Process())
                    {
                        process.StartInfo.FileName = Global.HBAPath;
                        process.Start();
                    }
                }
                else
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox a = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.FehlerB, OBMENOMessageBoxen.ButLayout.OK_only, "HBA kann nicht gestartet werden", new System.Drawing.Point(0, 0), new System.Drawing.Size(560, 320)))
                        a.ShowDialog();
                }
            }
            catch (Exception sis)
            {
                // Failures, such as a missing file at Global.HBAPath, only reach the debug output.
                Debug.Print(String.Format("{0}", sis));
            }
        }

        /// <summary>
        /// speichert die aktuellen HBA und beendet den Assistenten
        /// </summary>
        private void Btnabort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Homogenbereich_ansicht HbaUp = null;
                Homogenbereich_ansicht HbaDown = null;

                // Each loop keeps the last child of its grid, or null if the grid is empty or its
                // last child is not a Homogenbereich_ansicht; these, not the globals, are what
                // gets saved.
                foreach (var aaa in this.gdhbaOben.Children)
                {
                    HbaUp = aaa as Homogenbereich_ansicht;
                }

                foreach (var bbb in this.gdhbaUnten.Children)
                {
                    HbaDown = bbb as Homogenbereich_ansicht;
                }

                //Schließen des Assistenten/der Miniansicht
                XMLConfig aaftd = Method.Deserializ();
                // Method.Serializ receives the current config with both views and the recently
                // used list before the window that UserControl_Loaded stored is closed.
                Method.Serializ(aaftd, ref HbaUp, ref HbaDown, Global.HbaZuletztVerwendet);
                if (Maincontroller.mainWindow != null)
                    Maincontroller.mainWindow.Close();

                Maincontroller.HomogenbereichsassistentEnd(new EventArgs());
                // currentLayer is cleared before LayerChanged is raised, so the event fires with
                // no current layer set.
                Maincontroller.currentLayer = null;
                Maincontroller.LayerChanged(new EventArgs());

                Maincontroller.PunktaufnahmeEndEvent -= PunktaufnahmeBeendenEvent;
            }
            catch (Exception sis)
            {
                Debug.Print(String.Format("{0}", sis));
            }
        }
        /// <summary>
        /// schließt den aktuellen MainControl des Assistenten und platziert ihn in die Miniansicht
        /// </summary>
        private void BtnshowUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // App darf nicht minimized werden wenn miniansicht offen ist
                if (!Global.MiniansichtOpen)
                {
                    // The cast expects the container's first child to be a Sidebar; that view is
                    // kept in Maincontroller.currentSidebar while HbaMinimized, built from both
                    // Benennung values, takes its place, and a failed cast ends in the catch
                    // below.
                    Maincontroller.currentSidebar = ((Sidebar)Maincontroller.mainControl.gdMainContainer.Children[0]);
                    Maincontroller.mainControl.gdMainContainer.Children.Clear();
                    Maincontroller.mainControl.gdMainContainer.Children.Add(new HbaMinimized(Global.HbaOben.Benennung, Global.HbaUnten.Benennung));
                    Maincontroller.mainControl.Background = Brushes.Transparent;
                    Maincontroller.HomogenbereichsassistentMinimize(new EventArgs());
                }
                else
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox a = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.InfoB, OBMENOMessageBoxen.ButLayout.OK_only, "Die Miniansicht ist schon geöffnet", new System.Drawing.Point(0, 0), new System.Drawing.Size(560, 320)))
                        a.ShowDialog();
                }
            }
            catch (Exception asd)
            {
                Debug.Print(String.Format("{0}", asd));
            }
        }

        /// <summary>
        /// Testet das Ändern der Hintergrundfarbe der Sidebar
        /// </summary>
        private void Btnok_Click(object sender, RoutedEventArgs e)
        {
            // The initializer overwrites the constructor's zeros, and index 0 is always read, so
            // every click paints txtBackground grey 175,175,175 regardless of IndexColor.
            EvdaVex.Konstrukte.Farbe[] myArray = new EvdaVex.Konstrukte.Farbe[]
            {
                new EvdaVex.Konstrukte.Farbe(0, 0, 0) { R = 175, G = 175, B = 175 },

            };
            Konstrukte.Farbe Color = myArray[0];
            txtBackground.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)Color.R, (byte)Color.G, (byte)Color.B));
            IndexColor += 1;
        }
        /// <summary>
        /// öffnet den Anleitungsassistenten
        /// </summary>
        private void Btninfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string file = "fokus-2016--Thema-Boden-Spezial.pdf";

                // hole das executing assembly
                Assembly assembly = Assembly.GetAssembly(typeof(Sidebar));

                // The manifest name is the assembly name, a dot and the file name, e.g.
                // EvdaVex.fokus-2016--Thema-Boden-Spezial.pdf for an assembly named EvdaVex; the
                // copy beside the assembly gets that name and is overwritten on each click by
                // FileMode.Create.
                string resource = assembly.GetName().Name + "." + file;
                // Zielpfad neben dem Assembly
                string pdfPath = Path.Combine(Directory.GetParent(assembly.Location).FullName, resource);
                // nun den stream holen
                using (FileStream fs = new FileStream(pdfPath, FileMode.Create))
                {
                    // GetManifestResourceStream returns null for an unknown name, which ends in
                    // the catch with only a debug print.
                    assembly.GetManifestResourceStream(resource).CopyTo(fs);
                    fs.Close();
                }
                // dann wird die Datei mit dem standardprogramm geöffnet
                FileInfo MyFile = new FileInfo(pdfPath);

                if (MyFile.Exists)
                {
                    using (Process process = new Process())
                    {
                        process.StartInfo.FileName = pdfPath;
                        process.Start();
                    }
                }
                else
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox a = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.FehlerB, OBMENOMessageBoxen.ButLayout.OK_only, "PDF kann nicht geöffnet werden", new System.Drawing.Point(0, 0), new System.Drawing.Size(560, 320)))
                        a.ShowDialog();
                }
            }
            catch (Exception sis)
            {
                Debug.Print(String.Format("{0}", sis));
            }
        }

        /// <summary>
        /// PunktaufnahmeStart
        /// </summary>
        private void BtnPunktaufnahmeStarten_Click(object sender, RoutedEventArgs e)
        {
            // The constructor creates controlLayers only when the Grenzflaechen folder exists, so
            // it is created here on demand.
            if (Maincontroller.controlLayers == null)
            {
                Maincontroller.controlLayers = new ControlLayers();
            }
            Maincontroller.punktaufnahmeModus = PunktaufnahmeModus.Neu;
            Maincontroller.StartPunktaufnahme(e);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Saved here because the hosting window is only known once the control is loaded;
            // Btnabort_Click closes it.
            Maincontroller.mainWindow = Window.GetWindow(this);
        }

        private void BtnPunktaufnahmeNeu_Click(object sender, RoutedEventArgs e)
        {
            Maincontroller.punktaufnahmeModus = PunktaufnahmeModus.Neu;
            Maincontroller.StartPunktaufnahme(e);
        }

        private void BtnPunktaufnahmeFortsetzen_Click(object sender, RoutedEventArgs e)
        {
            Maincontroller.punktaufnahmeModus = PunktaufnahmeModus.Fortsetzen;
            Maincontroller.StartPunktaufnahme(e);
        }

        /// <summary>
        /// Has an empty body, so the end event triggers nothing in this panel.
        /// </summary>
        private void PunktaufnahmeBeendenEvent(object sender, EventArgs e)
        {
        }

        private void BtnShowAllLayers_Click(object sender, RoutedEventArgs e)
        {
            obmeno.WPF.OBMENO_Button.obmenoButtonExtension.SetIsSelected(BtnShowAllLayers, Maincontroller.ShowAllLayers);
            Maincontroller.ToggleShowAllLayers(e);
        }
        private void OnShowAllLayersToggled(object sender, EventArgs e)
        {
            // A true flag shows the crossed-eye image, a false one the open eye.
            if (Maincontroller.ShowAllLayers)
            {
                ImgShowAllLayers.Source = new BitmapImage(new Uri("pack://application:,,,/EvdaVex;component/Images/eye_cross50.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                ImgShowAllLayers.Source = new BitmapImage(new Uri("pack://application:,,,/EvdaVex;component/Images/eye_50.png", UriKind.RelativeOrAbsolute));
            }
        }
        /// <summary>
        /// disable buttons.
        /// </summary>
        /// <param name="state">is the button disabled or not</param>
        internal void DisablePunktaufnahme(bool state)
        {
            // enable the button only if both hba have a path
            if (state == false)
            {
                // With state false and a path missing, the method returns and leaves IsEnabled
                // unchanged; state true always disables, e.g. DisablePunktaufnahme(true) sets
                // IsEnabled to false.
                if (Global.HbaOben.Path == null || Global.HbaUnten.Path == null)
                {
                    return;
                }
            }

            this.btnPunktaufnahmeStarten.IsEnabled = !state;

        }
    }
}
