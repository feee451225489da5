using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvraRio;
using MidaRex;
using Xunit;
using static Tests.EvraRio.Bedienung;

namespace Tests.MidaRex
{
    [Collection("WinForms")]
    public class FirmendatenTests
    {
        /// <summary>
        /// Types into the text box like a user: the click opens the on-screen keyboard, the keys
        /// are pressed there and OK takes the text over.
        /// </summary>
        private static void Eintippen(Form Fenster, string Name, params string[] Tasten)
        {
            Exception Fehler = null;
            Timer Timer = new Timer { Interval = 300 };
            Timer.Tick += (s, e) =>
            {
                Timer.Stop();
                neueTastatur Tastatur = Application.OpenForms.OfType<neueTastatur>().LastOrDefault();
                try
                {
                    Assert.NotNull(Tastatur);
                    Tippe(Tastatur, Tasten);
                    Klick(Tastatur, "BTN_OK");
                }
                catch (Exception ex) { Fehler = ex; }
                finally { if (Tastatur != null && !Tastatur.IsDisposed && Tastatur.Visible) Tastatur.Close(); }
            };
            Timer.Start();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Feld<TextBox>(Fenster, Name), new object[] { EventArgs.Empty });
            Timer.Dispose();
            if (Fehler != null) throw new Exception("while typing into " + Name, Fehler);
        }

        [Fact]
        public void Firmendaten_EigeneFirmaAuftraggeberMitarbeiter_GespeichertUndBeimOeffnenWiederDa()
        {
            if (!MonoPfade.ImKind)
            {
                MonoPfade.ImKindAusfuehren(typeof(FirmendatenTests).FullName + "." + nameof(Firmendaten_EigeneFirmaAuftraggeberMitarbeiter_GespeichertUndBeimOeffnenWiederDa), Ordner => { });
                return;
            }
            MonoPfade.Ordner("C:\\obmeno-pilot-data\\current");
            MonoPfade.Ordner("C:\\obmeno-pilot-data\\current\\Baustelle");
            Directory.CreateDirectory("C:/obmeno-pilot-data/current/Baustelle/Kanal");

            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<Firmendaten>(() =>
            {
                using (Firmendaten Dialog = new Firmendaten("Kanal", "de-DE", Anzeige.EigeneFirma, true))
                    Ergebnis = Dialog.ShowDialog();
            }, Dialog =>
            {
                Eintippen(Dialog, "TXT_Firma", "b", "a", "u");
                Eintippen(Dialog, "TXT_Ort", "u", "l", "m");

                // The employee tab edits the staff of the firm whose tab was shown last.
                Feld<TabControl>(Dialog, "TAB_Daten").SelectedIndex = 2;
                Klick(Dialog, "BTN_Mitarbeiter_Plus");
                Feld<TextBox>(Dialog, "TXT_Mitarbeiter").Text = "Max Muster";
                Klick(Dialog, "BTN_MitarbeiterName_OK");

                Feld<TabControl>(Dialog, "TAB_Daten").SelectedIndex = 1;
                Eintippen(Dialog, "TXT_Firma_Auftraggeber", "s", "t", "a", "d", "t");
                Klick(Dialog, "BTN_OK");
            });
            Assert.Equal(DialogResult.OK, Ergebnis);
            Assert.Contains("Max Muster", File.ReadAllText("C:/obmeno-pilot-data/current/Firmendaten.xml"));
            Assert.Contains("stadt", File.ReadAllText("C:/obmeno-pilot-data/current/Baustelle/Kanal/Auftraggeber.xml"));

            Ausfuehren<Firmendaten>(() =>
            {
                using (Firmendaten Dialog = new Firmendaten("Kanal", "de-DE", Anzeige.Mitarbeiter, true))
                    Dialog.ShowDialog();
            }, Dialog =>
            {
                Assert.Equal("bau", Feld<TextBox>(Dialog, "TXT_Firma").Text);
                Assert.Equal("ulm", Feld<TextBox>(Dialog, "TXT_Ort").Text);
                Assert.Equal("stadt", Feld<TextBox>(Dialog, "TXT_Firma_Auftraggeber").Text);
                Assert.Equal(new[] { "Max Muster" }, Feld<ListBox>(Dialog, "LST_Mitarbeiter").Items.Cast<string>());
                Assert.Equal("Firma", Feld<Label>(Dialog, "LBL_Firma_Auftraggeber").Text);
                Klick(Dialog, "BTN_Cancel");
            });
        }
    }
}
