using System;
using System.IO;
using System.Resources;
using System.Text;
using aldenor.Language;
using ICSharpCode.SharpZipLib.Zip;
using obmeno.Util;
using Xunit;

namespace Tests.ObmenoUtil
{
    public class Konfig
    {
        public string Name = "neu";
        public double Stab = 2.0;
        public SerializableDictionary<string, double> Werte = new SerializableDictionary<string, double>();
    }

    public class UtilTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "obmenoutil_" + Guid.NewGuid().ToString("N"));

        public UtilTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static Konfig Beispiel()
        {
            Konfig k = new Konfig { Name = "Baustelle Süd", Stab = 1.85 };
            k.Werte.Add("APC", 0.105);
            k.Werte.Add("Genauigkeit", 0.03);
            return k;
        }

        [Fact]
        public void XmlSerDeser_PlainAndBinary_RoundTrip()
        {
            Assert.True(Cl_XmlSerDeser<Konfig>.SerializeXML(m_dir, "Config", "Konfig.xml", Beispiel()));
            Konfig k = Cl_XmlSerDeser<Konfig>.DeserializeXMLFile(Path.Combine(m_dir, "Config", "Konfig.xml"));
            Assert.Equal("Baustelle Süd", k.Name);
            Assert.Equal(1.85, k.Stab);
            Assert.Equal(0.03, k.Werte["Genauigkeit"]);
            Assert.Equal(new[] { "APC", "Genauigkeit" }, k.Werte.Keys);

            // Overwriting an existing file goes through the .tmp file and File.Replace.
            k.Stab = 2.5;
            Assert.True(Cl_XmlSerDeser<Konfig>.SerializeXmlFile(Path.Combine(m_dir, "Config", "Konfig.xml"), k));
            Assert.Equal(2.5, Cl_XmlSerDeser<Konfig>.DeserializeXMLFile(Path.Combine(m_dir, "Config", "Konfig.xml")).Stab);
            Assert.False(File.Exists(Path.Combine(m_dir, "Config", "Konfig.xml.tmp")));

            string bin = Path.Combine(m_dir, "Konfig.bin");
            Assert.True(Cl_XmlSerDeser<Konfig>.SerializeXmlFile_BIN(bin, Beispiel()));
            Assert.Matches("^[01]+$", File.ReadAllText(bin));
            Assert.Equal(0.105, Cl_XmlSerDeser<Konfig>.DeserializeXMLFile_BIN(bin).Werte["APC"]);
        }

        [Fact]
        public void XmlSerDeser_Encrypted_RoundTrip_WrongPasswordGivesFreshObject()
        {
            string lic = Path.Combine(m_dir, "Konfig.lic");
            Assert.True(Cl_XmlSerDeser<Konfig>.SerializeXmlFile_Encrpted_XML(lic, Beispiel(), "polier", "Geheim-42"));
            Assert.DoesNotContain("Baustelle", Encoding.UTF8.GetString(File.ReadAllBytes(lic)));

            Konfig k = Cl_XmlSerDeser<Konfig>.DeserializeXMLFile_Encrpted_XML(lic, "polier", "Geheim-42");
            Assert.Equal("Baustelle Süd", k.Name);
            Assert.Equal(0.105, k.Werte["APC"]);

            // A wrong password decrypts to no valid XML: the code logs it and returns a new T.
            k = Cl_XmlSerDeser<Konfig>.DeserializeXMLFile_Encrpted_XML(lic, "polier", "Geheim-43");
            Assert.Equal("neu", k.Name);
            Assert.Empty(k.Werte);

            // User name and password shorter than 6 characters together: nothing is written.
            Assert.False(Cl_XmlSerDeser<Konfig>.SerializeXmlFile_Encrpted_XML(Path.Combine(m_dir, "kurz.lic"), Beispiel(), "ab", "cd"));
            Assert.False(File.Exists(Path.Combine(m_dir, "kurz.lic")));
        }

        [Fact]
        public void ZipUtils_ZipAndUnzipWithPassword_SkipsIniFiles()
        {
            string src = Path.Combine(m_dir, "Baustelle");
            Directory.CreateDirectory(Path.Combine(src, "DXF"));
            Directory.CreateDirectory(Path.Combine(src, "leer"));
            File.WriteAllText(Path.Combine(src, "Punkte.koo"), "1 100.0 200.0 50.0");
            File.WriteAllText(Path.Combine(src, "DXF", "Plan.dxf"), "0\nEOF");
            File.WriteAllText(Path.Combine(src, "setup.ini"), "[x]");
            string zip = Path.Combine(m_dir, "Baustelle.zip");

            CL_ZipUtils.ZipFiles(src, zip, "Geheim-42");
            Assert.Equal(100.0, CL_ZipUtils.StatusInProzent);
            using (ZipFile zf = new ZipFile(zip))
            {
                Assert.True(zf.GetEntry("Baustelle/DXF/Plan.dxf").IsCrypted);
                Assert.NotNull(zf.GetEntry("Baustelle/leer/"));
            }

            string dst = Path.Combine(m_dir, "Ziel");
            CL_ZipUtils.UnZipFiles(zip, dst, "Geheim-42", true);
            Assert.Equal("0\nEOF", File.ReadAllText(Path.Combine(dst, "Baustelle", "DXF", "Plan.dxf")));
            Assert.Equal("1 100.0 200.0 50.0", File.ReadAllText(Path.Combine(dst, "Baustelle", "Punkte.koo")));
            Assert.True(Directory.Exists(Path.Combine(dst, "Baustelle", "leer")));
            Assert.False(File.Exists(Path.Combine(dst, "Baustelle", "setup.ini")));
            Assert.False(File.Exists(zip));
        }

        [Fact]
        public void TranslationInit_LoadsTableAndTranslatesChosenLanguage()
        {
            byte[] table = Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<CL_aldenorMLResources><XML_ContainerListe><Items>" +
                "<CL_aldenorML_TextGroup_XML><ID>1</ID><Name>Glossar_Messung</Name><Items>" +
                "<CL_aldenorML_TextItem><Language>DE</Language><Text>Messung</Text></CL_aldenorML_TextItem>" +
                "<CL_aldenorML_TextItem><Language>EN</Language><Text>Measurement</Text></CL_aldenorML_TextItem>" +
                "</Items></CL_aldenorML_TextGroup_XML></Items></XML_ContainerListe></CL_aldenorMLResources>");

            ITranslation tr = Translation.Instance;
            Assert.Equal("Measurement", tr.Init("Test", table, eAldenorLanguage.EN).Translate("Glossar_Messung", "Fehler"));
            Assert.Equal("Messung", tr.Init("Test", table, eAldenorLanguage.DE).Translate("Glossar_Messung", "Fehler"));

            // The part's own Global table (UC_Messdialog) is a valid table.
            byte[] global = (byte[])new ResourceManager("obmeno.Util.Properties.Resources", typeof(Translation).Assembly).GetObject("aldenorOBMENO_Resources_Global");
            Assert.False(tr.Init("Global", global, eAldenorLanguage.DE).m_bUseInternal);
        }

        [Fact]
        public void Language_CzechCultureName_MapsBothWays()
        {
            string csKultur = obmeno.Util.Language.FromBribeliaToSolmevo(eAldenorLanguage.CZ);
            Assert.Equal("cs", new System.Globalization.CultureInfo(csKultur).TwoLetterISOLanguageName);
            Assert.Equal(eAldenorLanguage.CZ, new obmeno.Util.Language().FromSolmevoToBribelia("cs-CZ"));
        }
    }
}
