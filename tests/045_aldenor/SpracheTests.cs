using System;
using System.Collections.Generic;
using System.Windows.Forms;
using aldenor.Language;
using OBMENO_Sprache;
using Xunit;

namespace Tests.AldenorLanguage
{
    public class SpracheTests
    {
        [Fact]
        public void FrmSprache_TranslatesControlText_KeepsItForMissingKey()
        {
            FRM_Sprache clSprache = new FRM_Sprache();
            // FRM_ChangeLog sets the table before the code: the language counts at lookup time.
            clSprache.ResourceStream = TranslationTests.AlsStream(TranslationTests.Tabelle);
            clSprache.Code = "en-GB";

            Label BTN_OK = new Label() { Name = "BTN_OK", Text = "Designer" };
            Label LBL_Neu = new Label() { Name = "LBL_Neu", Text = "Designer" };
            clSprache.UebersetzeObjekt(BTN_OK);
            clSprache.UebersetzeObjekt(LBL_Neu);

            Assert.Equal("Apply", BTN_OK.Text);
            Assert.Equal("Designer", LBL_Neu.Text);
            Assert.Equal("Ebene", clSprache.UebersetzeText("LBL_Kopf"));
            Assert.Equal("Layer 7 fehlt", clSprache.UebersetzeText("", "Layer_TXT8", "", "", "Layer {0} fehlt", "7"));
        }

        [Fact]
        public void UebersetzteAlles_FindsNestedControls_PrefixesFormNameWithoutPC_AndSetsToolTips()
        {
            const string Tabelle =
                "<CL_aldenorMLResources><XML_ContainerListe><Items>" +
                "<CL_aldenorML_TextGroup_XML><ID>1</ID><Name>FRM_Orbit_LBL_Kopf</Name><Items>" +
                "<CL_aldenorML_TextItem><Language>DE</Language><Text>Orbit</Text></CL_aldenorML_TextItem></Items></CL_aldenorML_TextGroup_XML>" +
                "<CL_aldenorML_TextGroup_XML><ID>2</ID><Name>FRM_Orbit_TTIP_BTN_Up</Name><Items>" +
                "<CL_aldenorML_TextItem><Language>DE</Language><Text>Nach oben</Text></CL_aldenorML_TextItem></Items></CL_aldenorML_TextGroup_XML>" +
                "</Items></XML_ContainerListe></CL_aldenorMLResources>";
            FRM_Sprache clSprache = new FRM_Sprache();
            clSprache.ResourceStream = TranslationTests.AlsStream(Tabelle);

            using (Form FRM_OrbitPC = new Form() { Name = "FRM_OrbitPC" })
            using (ToolTip toolTip = new ToolTip())
            {
                Panel PNL = new Panel();
                Label LBL_Kopf = new Label() { Name = "LBL_Kopf", Text = "Kopf" };
                Button BTN_Up = new Button() { Name = "BTN_Up", Text = "^" };
                PNL.Controls.Add(LBL_Kopf);
                PNL.Controls.Add(BTN_Up);
                FRM_OrbitPC.Controls.Add(PNL);
                Dictionary<string, ListenEintrag> Liste = new Dictionary<string, ListenEintrag>()
                {
                    { "LBL_Kopf", new ListenEintrag(true, false) },
                    { "BTN_Up", new ListenEintrag(false, true) },
                };

                clSprache.UebersetzteAlles(FRM_OrbitPC, true, Liste, toolTip, true, true);

                Assert.Equal("Orbit", LBL_Kopf.Text);
                Assert.Equal("^", BTN_Up.Text);
                Assert.Equal("Nach oben", toolTip.GetToolTip(BTN_Up));
            }
        }

        [Fact]
        public void Land_CodeAndLanguageFollowEachOther()
        {
            FRM_Sprache clSprache = new FRM_Sprache();
            Assert.Equal("de-DE", clSprache.Code);

            clSprache.Code = "en-US";
            Assert.Equal(eAldenorLanguage.EN, clSprache.aktuellesLand.Wieland);

            // QuanoRio sets the language and reads the code back.
            clSprache.aktuellesLand.Wieland = eAldenorLanguage.FR;
            Assert.Equal("fr-FR", clSprache.Code);

            clSprache.Code = "xx-XX";
            Assert.Equal("de-DE", clSprache.Code);
            Assert.Equal(eAldenorLanguage.DE, clSprache.aktuellesLand.Wieland);
        }

        [Fact]
        public void FrmFlaggen_ClickOnFlag_GivesNewCountry()
        {
            FRM_Sprache clSprache = new FRM_Sprache();
            using (FRM_Flaggen frm = new FRM_Flaggen(clSprache, true, new System.Drawing.Point(10, 10), FRM_Flaggen.Bildformate.Bild_64))
            using (Timer Notbremse = new Timer() { Interval = 10000 })
            {
                Notbremse.Tick += (s, e) => frm.Close();
                frm.Shown += (s, e) =>
                {
                    Notbremse.Start();
                    ((Button)frm.Controls.Find("BTN_pl-PL", true)[0]).PerformClick();
                };

                Assert.Equal(DialogResult.OK, frm.ShowDialog());
                Assert.Equal("pl-PL", frm.neueLaendereinstellung.Code);
                Assert.Equal(eAldenorLanguage.PL, frm.neueLaendereinstellung.aktuellesLand.Wieland);
                Assert.NotNull(frm.neueLaendereinstellung.aktuellesLand.Bild_64);
            }
        }
    }
}
