using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using aldenor.Language;
using BrilaZa;
using obmeno.Geo.Machines;
using obmeno.Util;
using OBMENO_Sprache;
using Xunit;

namespace Tests.BrilaZa.Start
{
    /// <summary>
    /// Start chain, language switch and job setup of the main program (025): the parts of these
    /// WPF screens that run without WPF. Tests that set the program's global config
    /// (CL_OBMENO_Pilot_Global) restore it.
    /// </summary>
    public class StartTests : IDisposable
    {
        private const BindingFlags Intern = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Assembly Programm = typeof(CL_UserConfig).Assembly;
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "brilaza_start_" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static object Aufruf(object Ziel, string Methode, params object[] Argumente)
        {
            Type Typ = Ziel as Type ?? Ziel.GetType();
            return Typ.GetMethod(Methode, Intern).Invoke(Ziel is Type ? null : Ziel, Argumente);
        }

        private static FieldInfo Global(string Feld)
        {
            return Programm.GetType("BrilaZa.CL_OBMENO_Pilot_Global").GetField(Feld, Intern);
        }

        private static void Datei(string Pfad)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Pfad));
            File.WriteAllText(Pfad, Path.GetFileName(Pfad));
        }

        /// <summary>
        /// Job setup: the choice made on the start page is kept in UserConfig.xml and read back at
        /// the next start.
        /// </summary>
        [Fact]
        public void UserConfig_SavedAndReadBack()
        {
            CL_UserConfig Konfig = new CL_UserConfig();
            Konfig.Baustelle = new CL_Baustelle("Nord");
            Konfig.Gewerk.Name = "Erdbau";
            Konfig.Rover = new CL_Rover("R10");
            Konfig.Rover.APC = 0.105;
            Konfig.Stab.Name = "Lotstab";
            Konfig.Stab.Hoehe = 2.0;
            Konfig.Bagger.Name = "E1";
            Konfig.Machine_Type = eMaschine.Excavator;
            Konfig.LänderCode = "fr-FR";
            Konfig.eLanguage = eAldenorLanguage.FR;
            Konfig.Default_Country = "AT";
            string csDatei = Path.Combine(m_dir, "OBMENO-Geo", "UserConfig.xml");

            string csFehler = string.Empty;
            Assert.True(Konfig.SerializeXML(csDatei, ref csFehler));
            CL_UserConfig Gelesen = CL_UserConfig.DeserializeXML(csDatei, ref csFehler);

            Assert.Equal(string.Empty, csFehler);
            Assert.Equal("Nord", Gelesen.Baustelle.Name);
            Assert.Equal(Konfig.Baustelle.Path, Gelesen.Baustelle.Path);
            Assert.Equal("Erdbau", Gelesen.Gewerk.Name);
            Assert.Equal("R10", Gelesen.Rover.Name);
            Assert.Equal(0.105, Gelesen.Rover.APC);
            Assert.Equal(2.0, Gelesen.Stab.Hoehe);
            Assert.Equal("E1", Gelesen.Bagger.Name);
            Assert.Equal(eMaschine.Excavator, Gelesen.Machine_Type);
            Assert.Equal("fr-FR", Gelesen.LänderCode);
            Assert.Equal(eAldenorLanguage.FR, Gelesen.eLanguage);
            Assert.Equal("AT", Gelesen.Default_Country);
        }

        /// <summary>
        /// App(): a missing file gives the defaults silently, a broken one the defaults and the
        /// message; a config that cannot be written reports why (shown after OK on the start page).
        /// </summary>
        [Fact]
        public void UserConfig_MissingBrokenOrUnwritable_DefaultsAndMessage()
        {
            string csFehler = string.Empty;
            CL_UserConfig Fehlt = CL_UserConfig.DeserializeXML(Path.Combine(m_dir, "fehlt.xml"), ref csFehler);
            Assert.Equal("de-DE", Fehlt.LänderCode);
            Assert.Equal(string.Empty, csFehler);

            string csKaputt = Path.Combine(m_dir, "kaputt.xml");
            File.WriteAllText(csKaputt, "<CL_UserConfig><Baustelle><Name>Nord");
            CL_UserConfig Kaputt = CL_UserConfig.DeserializeXML(csKaputt, ref csFehler);
            Assert.Equal(string.Empty, Kaputt.Baustelle.Name);
            Assert.Equal(eMaschine.Rover, Kaputt.Machine_Type);
            Assert.NotEqual(string.Empty, csFehler);

            csFehler = string.Empty;
            Assert.False(Kaputt.SerializeXML(Path.Combine(csKaputt, "UserConfig.xml"), ref csFehler));
            Assert.NotEqual(string.Empty, csFehler);
        }

        /// <summary>
        /// MainWindow: LaunchMe.CanRun lets no second instance run while one holds the guard.
        /// </summary>
        [Fact]
        public void LaunchMe_SecondInstanceMayNotRun()
        {
            Type LaunchMe = Programm.GetType("BrilaZa.LaunchMe");
            FieldInfo Sperre = LaunchMe.GetField("m_clMutex", Intern);
            Sperre.SetValue(null, null);
            bool bNeu;
            using (Mutex Andere = new Mutex(true, "OBMENO-GEO_NAVI", out bNeu))
            {
                Assert.True(bNeu);
                Assert.False((bool)Aufruf(LaunchMe, "CanRun"));
                Andere.ReleaseMutex();
            }
            try
            {
                Assert.True((bool)Aufruf(LaunchMe, "CanRun"));
                Assert.True((bool)Aufruf(LaunchMe, "CanRun"));
            }
            finally
            {
                ((Mutex)Sperre.GetValue(null))?.Dispose();
                Sperre.SetValue(null, null);
            }
        }

        /// <summary>
        /// Language switch: the flag chosen in FRM_Flaggen goes into the config as the start page
        /// puts it there, is saved to UserConfig.xml, and App() takes the language and its texts
        /// from it.
        /// </summary>
        [Fact]
        public void Flag_SavedToConfig_AndLanguageTakenAtStart()
        {
            FieldInfo KonfigFeld = Global("m_clUserConfig");
            FieldInfo PfadFeld = Global("Geo_FilePath_UserConfig");
            object AlteKonfig = KonfigFeld.GetValue(null);
            object AlterPfad = PfadFeld.GetValue(null);
            string csDatei = Path.Combine(m_dir, "UserConfig.xml");
            try
            {
                CL_UserConfig Konfig = new CL_UserConfig();
                KonfigFeld.SetValue(null, Konfig);
                PfadFeld.SetValue(null, csDatei);

                // BrilaZa_Main.img_Flagge_MouseLeftButtonUp
                FRM_Sprache Sprache = new FRM_Sprache();
                Sprache.Code = Konfig.LänderCode;
                using (FRM_Flaggen Flaggen = new FRM_Flaggen(Sprache, true, new System.Drawing.Point(0, 0), FRM_Flaggen.Bildformate.Bild_64))
                {
                    System.Windows.Forms.Timer Notbremse = new System.Windows.Forms.Timer { Interval = 10000 };
                    Notbremse.Tick += (s, e) => Flaggen.Close();
                    Flaggen.Shown += (s, e) => { Notbremse.Start(); ((Button)Flaggen.Controls.Find("BTN_en-GB", true)[0]).PerformClick(); };
                    Assert.Equal(DialogResult.OK, Flaggen.ShowDialog());
                    Notbremse.Dispose();
                    Sprache.Code = Flaggen.neueLaendereinstellung.Code;
                }
                Konfig.LänderCode = Sprache.aktuellesLand.Code;
                Konfig.eLanguage = Sprache.aktuellesLand.Wieland;
                Konfig.Save();

                // App()
                string csFehler = string.Empty;
                CL_UserConfig Gelesen = CL_UserConfig.DeserializeXML(csDatei, ref csFehler);
                FRM_Sprache Start = new FRM_Sprache();
                Start.Code = Gelesen.LänderCode;
                Assert.Equal("en-GB", Gelesen.LänderCode);
                Assert.Equal(eAldenorLanguage.EN, Gelesen.eLanguage);
                Assert.Equal(eAldenorLanguage.EN, Start.aktuellesLand.Wieland);

                // App.SetLanguage: the program's text table in that language
                byte[] Tabelle = (byte[])Programm.GetType("BrilaZa.Properties.Resources").GetProperty("aldenorOBMENO_Resources_Geo", Intern).GetValue(null);
                CL_aldenorLanguageSettings Texte = Translation.Instance.Init("Geo", Tabelle, Start.aktuellesLand.Wieland);
                Assert.Equal("Expert", Texte.Translate("Glossar_Experte", "Fehler"));
            }
            finally
            {
                KonfigFeld.SetValue(null, AlteKonfig);
                PfadFeld.SetValue(null, AlterPfad);
            }
        }

        /// <summary>
        /// Job setup: the files of a site (localisation, control points) and of a trade (plan, two
        /// DGMs, stake-out points) are found in their folders.
        /// </summary>
        [Fact]
        public void SiteAndTradeFiles_FoundInTheirFolders()
        {
            string csBaustelle = Path.Combine(m_dir, "Nord");
            Datei(Path.Combine(csBaustelle, "Nord.LOC"));
            Datei(Path.Combine(csBaustelle, "Festpunkte.koo"));
            Datei(Path.Combine(csBaustelle, "CheckPoints.xml"));
            string csGewerk = Path.Combine(csBaustelle, "Gewerk", "Erdbau");
            Datei(Path.Combine(csGewerk, "Plan.dxf"));
            Datei(Path.Combine(csGewerk, "Absteckung.koo"));
            Datei(Path.Combine(csGewerk, "PointsAndLines.xml"));
            Datei(Path.Combine(csGewerk, "DGM1", "Urgelaende.dg1"));
            Datei(Path.Combine(csGewerk, "DGM2", "Planum.dg1"));
            Datei(Path.Combine(csGewerk, "DGM2", "Planum.txt"));

            CL_Baustelle Baustelle = new CL_Baustelle("Alt");
            Baustelle.Lokalisierung = "alt.loc";
            Aufruf(Baustelle, "GetFilenamesFromDirectory", csBaustelle);
            Assert.Equal(csBaustelle, Baustelle.Path);
            Assert.Equal("Nord.LOC", Baustelle.Lokalisierung);
            Assert.Equal("Festpunkte.koo", Baustelle.Festpunkte);

            CL_Gewerk Gewerk = new CL_Gewerk();
            Gewerk.Dxf = "alt.dxf";
            Aufruf(Gewerk, "GetFilenamesFromDirectory", csGewerk);
            Assert.Equal(csGewerk, Gewerk.Path);
            Assert.Equal("Plan.dxf", Gewerk.Dxf);
            Assert.Equal("Absteckung.koo", Gewerk.Absteckpunkte);
            Assert.Equal("Urgelaende.dg1", Gewerk.Dgm1);
            Assert.Equal("Planum.dg1", Gewerk.Dgm2);

            // A folder that is gone leaves the last known files.
            Aufruf(Gewerk, "GetFilenamesFromDirectory", Path.Combine(m_dir, "weg"));
            Assert.Equal(csGewerk, Gewerk.Path);
            Assert.Equal("Plan.dxf", Gewerk.Dxf);
        }

        /// <summary>
        /// A trade is created and loaded under the site given, also while another site is set in
        /// the config.
        /// </summary>
        [Fact]
        public void Trade_CreatedAndLoadedUnderTheGivenSite()
        {
            FieldInfo KonfigFeld = Global("m_clUserConfig");
            object AlteKonfig = KonfigFeld.GetValue(null);
            string csBaustelle = Path.Combine(m_dir, "Nord");
            Datei(Path.Combine(csBaustelle, "Gewerk", "Erdbau", "Plan.dxf"));
            try
            {
                CL_UserConfig Konfig = new CL_UserConfig();
                Konfig.Baustelle = new CL_Baustelle("Sued");
                KonfigFeld.SetValue(null, Konfig);

                CL_Gewerk Gewerk = new CL_Gewerk().Load(csBaustelle, "Erdbau");
                Assert.Equal(Path.Combine(csBaustelle, "Gewerk", "Erdbau"), Gewerk.Path);
                Assert.Equal("Plan.dxf", Gewerk.Dxf);

                Aufruf(Gewerk, "Create", csBaustelle, "Kanal");
                Assert.True(Directory.Exists(Path.Combine(csBaustelle, "Gewerk", "Kanal", "DGM1")));
                Assert.True(Directory.Exists(Path.Combine(csBaustelle, "Gewerk", "Kanal", "Medien")));
            }
            finally
            {
                KonfigFeld.SetValue(null, AlteKonfig);
            }
        }

        /// <summary>
        /// Export and import of a site as the start page does them: the site folder is copied into
        /// the temp folder and zipped from there; the zip is unpacked into the temp folder and its
        /// one top folder copied into the site folder under the new name.
        /// </summary>
        [Fact]
        public void Site_ExportedAsZip_ImportedUnderNewName()
        {
            string csBaustelle = Path.Combine(m_dir, "current", "Baustelle", "Nord");
            Datei(Path.Combine(csBaustelle, "Nord.loc"));
            Datei(Path.Combine(csBaustelle, "Festpunkte.koo"));
            Datei(Path.Combine(csBaustelle, "Gewerk", "Erdbau", "Plan.dxf"));
            Datei(Path.Combine(csBaustelle, "Gewerk", "Erdbau", "DGM1", "Urgelaende.dg1"));

            Type Handling = Programm.GetType("BrilaZa.BrilaZa_Tools").GetNestedType("Dateihandling", Intern);
            object Dateien = Activator.CreateInstance(Handling, true);
            string csTemp = Path.Combine(m_dir, "Temp");
            Handling.GetField("m_csTemp", Intern).SetValue(Dateien, csTemp);

            // Export
            string csZip = Path.Combine(m_dir, "Export", "Baustelle", "Baustelle_Nord.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(csZip));
            Aufruf(Dateien, "DirectoryCopy", csBaustelle, Path.Combine(csTemp, "Nord"), true);
            CL_ZipUtils.ZipFiles(Path.Combine(csTemp, "Nord"), csZip, string.Empty);
            Directory.Delete(csTemp, true);

            // Import as "Sued"
            CL_ZipUtils.UnZipFiles(csZip, csTemp, string.Empty, false);
            string[] Ordner = Directory.GetDirectories(csTemp);
            Assert.Single(Ordner);
            Assert.Equal(csTemp, Directory.GetParent(Ordner[0]).ToString());
            string csZiel = Path.Combine(m_dir, "current", "Baustelle", "Sued");
            Aufruf(Dateien, "DirectoryCopy", Ordner[0], csZiel, true);
            Directory.Delete(csTemp, true);

            CL_Baustelle Baustelle = new CL_Baustelle();
            Aufruf(Baustelle, "GetFilenamesFromDirectory", csZiel);
            Assert.Equal("Nord.loc", Baustelle.Lokalisierung);
            Assert.Equal("Festpunkte.koo", Baustelle.Festpunkte);
            CL_Gewerk Gewerk = new CL_Gewerk();
            Aufruf(Gewerk, "GetFilenamesFromDirectory", Path.Combine(csZiel, "Gewerk", "Erdbau"));
            Assert.Equal("Plan.dxf", Gewerk.Dxf);
            Assert.Equal("Urgelaende.dg1", Gewerk.Dgm1);
            Assert.Equal("Urgelaende.dg1", File.ReadAllText(Path.Combine(csZiel, "Gewerk", "Erdbau", "DGM1", "Urgelaende.dg1")));
        }
    }
}
