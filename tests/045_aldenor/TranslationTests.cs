using System.IO;
using System.Text;
using aldenor.Language;
using Xunit;

namespace Tests.AldenorLanguage
{
    public class TranslationTests
    {
        // A text table as 045 writes it (XmlSerializer of CL_aldenorMLResources): OK in DE and EN,
        // LBL_Kopf only in DE.
        internal const string Tabelle =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<CL_aldenorMLResources><XML_ContainerListe><Items>" +
            "<CL_aldenorML_TextGroup_XML><ID>1</ID><Name>BTN_OK</Name><Items>" +
            "<CL_aldenorML_TextItem><Language>DE</Language><Text>Übernehmen</Text></CL_aldenorML_TextItem>" +
            "<CL_aldenorML_TextItem><Language>EN</Language><Text>Apply</Text></CL_aldenorML_TextItem>" +
            "</Items></CL_aldenorML_TextGroup_XML>" +
            "<CL_aldenorML_TextGroup_XML><ID>2</ID><Name>LBL_Kopf</Name><Items>" +
            "<CL_aldenorML_TextItem><Language>DE</Language><Text>Ebene</Text></CL_aldenorML_TextItem>" +
            "</Items></CL_aldenorML_TextGroup_XML>" +
            "</Items></XML_ContainerListe></CL_aldenorMLResources>";

        // The empty table every part's placeholder resource holds (tools/resxgen.py).
        internal const string LeereTabelle =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<CL_aldenorMLResources xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n" +
            "  <XML_ContainerListe>\n    <Items />\n  </XML_ContainerListe>\n</CL_aldenorMLResources>\n";

        internal static Stream AlsStream(string csXml)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(csXml));
        }

        [Fact]
        public void TableFromStream_GivesChosenLanguage_FallsBackToDe_AndToDefault()
        {
            CL_aldenorLanguageSettings clSettings = new CL_aldenorLanguageSettings();

            Assert.True(clSettings.LoadStrings(AlsStream(Tabelle), eAldenorLanguage.EN));

            Assert.Equal("Apply", clSettings.Translate("BTN_OK", "OK"));
            Assert.Equal("Ebene", clSettings.Translate("LBL_Kopf", "Kopf"));
            Assert.Equal("Standard", clSettings.Translate("TXT_Fehlt", "Standard"));
            Assert.Equal("**ERR: TXT_Fehlt", clSettings.GetTranslation("TXT_Fehlt"));
            System.Windows.Forms.Label clLabel = new System.Windows.Forms.Label { Text = "Kopf" };
            clSettings.Translate("TXT_Fehlt", clLabel);
            Assert.Equal("Kopf", clLabel.Text);
            // A grid column gets the text as its header and keeps its name.
            System.Windows.Forms.DataGridViewColumn clSpalte = new System.Windows.Forms.DataGridViewColumn { Name = "SP_Kopf" };
            clSettings.Translate("LBL_Kopf", clSpalte);
            Assert.Equal("Ebene", clSpalte.HeaderText);
            Assert.Equal("SP_Kopf", clSpalte.Name);

            clSettings.SetLanguage(eAldenorLanguage.DE);
            Assert.Equal("Übernehmen", clSettings.Translate("BTN_OK", "OK"));
        }

        [Fact]
        public void EmptyPlaceholderTable_LoadsAndGivesTheDefaults()
        {
            CL_aldenorLanguageSettings clSettings = new CL_aldenorLanguageSettings();

            Assert.True(clSettings.LoadStrings(AlsStream(LeereTabelle), eAldenorLanguage.DE));
            Assert.Equal("Standard", clSettings.Translate("BTN_OK", "Standard"));
        }

        [Fact]
        public void CountryPartOfCode_GivesLanguage()
        {
            // FRM_ChangeLog passes the country part of its code ("de-DE" -> "DE").
            Assert.Equal(eAldenorLanguage.EN, CL_aldenorLanguageSettings.eLanguage("GB"));
            Assert.Equal(eAldenorLanguage.EN, CL_aldenorLanguageSettings.eLanguage("US"));
            Assert.Equal(eAldenorLanguage.CZ, CL_aldenorLanguageSettings.eLanguage("CZ"));
            Assert.Equal(eAldenorLanguage.DEFAULT, CL_aldenorLanguageSettings.eLanguage("XX"));
        }
    }
}
