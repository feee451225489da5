using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using obmeno.Util;
using Tests.MidaRex;
using Xunit;
using ZenlaTo;
using static Tests.EvraRio.Bedienung;

namespace Tests.ZenlaTo
{
    [Collection("WinForms")]
    public class ChangeLogTests
    {
        [Fact]
        public void ChangeLog_ZeigtHistorieUndKomponenten_MarkiertGeaenderteVersion()
        {
            if (!MonoPfade.ImKind)
            {
                // Changelog.txt lies beside the program: UTF-8 without BOM, recognised by its umlauts.
                MonoPfade.ImKindAusfuehren(typeof(ChangeLogTests).FullName + "." + nameof(ChangeLog_ZeigtHistorieUndKomponenten_MarkiertGeaenderteVersion),
                    Ordner => File.WriteAllText(Path.Combine(Ordner, "Changelog.txt"), "Version 2.1\r\n- Höhenbezug über Punkt\r\n", new UTF8Encoding(false)));
                return;
            }

            // The program (here the test runner) was last seen with OBMENO-WPF in another version.
            MonoPfade.Ordner("C:\\obmeno-pilot-data\\OBMENO-ChangeLog");
            AssemblyName Programm = Assembly.GetEntryAssembly().GetName();
            string csWpf = AssemblyName.GetAssemblyName(Path.Combine(Application.StartupPath, "OBMENO-WPF.dll")).Version.ToString();
            string csControls = typeof(global::TelsaNex.CustomButton).Assembly.GetName().Version.ToString();
            Parameter Alt = new Parameter();
            Alt.Par.Add(Programm.Name + "|" + Programm.Version, new Daten(new SerializableDictionary<string, string> { { "OBMENO-WPF", "9.9.9.9" }, { "OBMENO-Controls", csControls } }));
            Cl_XmlSerDeser<Parameter>.SerializeXmlFile(Path.Combine("C:\\obmeno-pilot-data\\OBMENO-ChangeLog", "Parameter.xml"), Alt);

            Func<FRM_ChangeLog, string, Color> Farbe = (Fenster, Name) =>
                Feld<FlowLayoutPanel>(Fenster, "FLOW_DLL").Controls.OfType<DLL>().Single(d => Feld<Label>(d, "LBL_Name").Text == Name).BackColor;

            Ausfuehren<FRM_ChangeLog>(() =>
            {
                using (FRM_ChangeLog Fenster = new FRM_ChangeLog("de-DE"))
                    Fenster.ShowDialog();
            }, Fenster =>
            {
                Assert.Equal("Version 2.1\r\n- Höhenbezug über Punkt\r\n", Feld<RichTextBox>(Fenster, "RTB_Daten").Text.Replace("\n", "\r\n").Replace("\r\r", "\r"));
                Assert.Equal(Programm.Version.ToString(), Fenster.Controls["LBL_Version"].Text);
                DLL Wpf = Feld<FlowLayoutPanel>(Fenster, "FLOW_DLL").Controls.OfType<DLL>().Single(d => Feld<Label>(d, "LBL_Name").Text == "OBMENO-WPF");
                Assert.Equal(csWpf, Feld<Label>(Wpf, "LBL_Version").Text);
                Assert.Equal(Color.Yellow, Farbe(Fenster, "OBMENO-WPF"));
                Assert.NotEqual(Color.Yellow, Farbe(Fenster, "OBMENO-Controls"));
                Klick(Fenster, "BTN_OK");
            });

            // OK stored the versions now in use: nothing is marked any more.
            Ausfuehren<FRM_ChangeLog>(() =>
            {
                using (FRM_ChangeLog Fenster = new FRM_ChangeLog("de-DE"))
                    Fenster.ShowDialog();
            }, Fenster =>
            {
                Assert.NotEqual(Color.Yellow, Farbe(Fenster, "OBMENO-WPF"));
                Klick(Fenster, "BTN_OK");
            });
        }
    }
}
