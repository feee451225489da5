using System;
using System.Reflection;
using System.Windows.Forms;
using EvraRio;
using Xunit;
using static Tests.EvraRio.Bedienung;

namespace Tests.EvraRio
{
    [Collection("WinForms")]
    public class TastaturTests
    {
        [Fact]
        public void Programm_ZeigtTastatur_TastenBauenTextAuf_OKSchliesstMitText()
        {
            string Text = null;
            MethodInfo Main = Assembly.Load("046_EvraRio").GetType("EvraRio.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Ausfuehren<neueTastatur>(() => Main.Invoke(null, null), Tastatur =>
            {
                Tippe(Tastatur, "H", "A", "L", "L", "O", "7");
                Klick(Tastatur, "BTN_OK");
                Text = Tastatur.Ausgabe;
                Assert.Equal(DialogResult.OK, Tastatur.DialogResult);
            });
            Assert.Equal("HALLO7", Text);
        }

        [Fact]
        public void TastaturAlpha_EingabeTextBoxUndString_GebenBearbeitetenText()
        {
            TextBox Feld = new TextBox { Text = "AB" };
            Ausfuehren<neueTastatur>(() => TastaturAlpha.Eingabe(Feld), Tastatur =>
            {
                Tippe(Tastatur, "X");
                Klick(Tastatur, "BTN_Zurueck");
                Tippe(Tastatur, "C");
                Klick(Tastatur, "BTN_Leer");
                Tippe(Tastatur, "1");
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal("ABC 1", Feld.Text);

            // "en-US": the US swap puts y on the key the German layout has z on; Kleinschrift
            // starts in lower case.
            string Ergebnis = null;
            Ausfuehren<neueTastatur>(() => Ergebnis = TastaturAlpha.Eingabe("a", true, "en-US"), Tastatur =>
            {
                Suche(Tastatur, k => k.Name == "BTN_Z").PerformClick();
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal("ay", Ergebnis);
        }

        [Fact]
        public void Abbrechen_LaesstStarttext()
        {
            TextBox Feld = new TextBox { Text = "alt" };
            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<neueTastatur>(() => { using (TastaturAlpha Dialog = new TastaturAlpha(Feld, "de-DE")) Ergebnis = Dialog.ShowDialog(); }, Tastatur =>
            {
                Tippe(Tastatur, "Q");
                Klick(Tastatur, "BTN_Abbrechen");
            });
            Assert.Equal(DialogResult.Cancel, Ergebnis);
            Assert.Equal("alt", Feld.Text);

            string Text = null;
            Ausfuehren<neueTastatur>(() => Text = TastaturAlpha.Eingabe("alt"), Tastatur =>
            {
                Tippe(Tastatur, "Q");
                Klick(Tastatur, "BTN_Abbrechen");
            });
            Assert.Equal("alt", Text);
        }

        [Fact]
        public void TastaturNum_NurEinPunkt_NimmtKeinenZweitenPunkt()
        {
            TextBox Feld = new TextBox { Text = "" };
            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<neueTastatur>(() => { using (TastaturNum Dialog = new TastaturNum(Feld, true)) Ergebnis = Dialog.ShowDialog(); }, Tastatur =>
            {
                Tippe(Tastatur, "-", "1", ".", "5", ".", "2");
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal(DialogResult.OK, Ergebnis);
            Assert.Equal("-1.52", Feld.Text);
        }

        [Fact]
        public void TastaturNum_NurIntegerOhneMinus_ZeigtWederPunktNochMinus()
        {
            TextBox Feld = new TextBox { Text = "4" };
            Ausfuehren<neueTastatur>(() => TastaturNum.Eingabe(Feld, false, false, true), Tastatur =>
            {
                Assert.Null(Suche(Tastatur, k => k.Text == "." && k.Visible));
                Assert.Null(Suche(Tastatur, k => k.Text == "-" && k.Visible));
                Tippe(Tastatur, "2");
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal("42", Feld.Text);
        }

        [Fact]
        public void TastaturKomplett_EingabeTextBox_MitUmschaltUndAlt()
        {
            TextBox Feld = new TextBox { Text = "" };
            Ausfuehren<neueTastatur>(() => TastaturKomplett.Eingabe(Feld), Tastatur =>
            {
                Tippe(Tastatur, "a");
                Klick(Tastatur, "BTN_Shift");
                Tippe(Tastatur, "B", "!");
                Klick(Tastatur, "BTN_ALT");
                Tippe(Tastatur, "@");
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal("aB!@", Feld.Text);
        }

        [Fact]
        public void UhrzeitEingabe_SetztStundeUndMinute()
        {
            neueTastatur Uhr = null;
            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<neueTastatur>(() =>
            {
                Uhr = new neueTastatur { UhrzeitEingabe = true, Datum = new DateTime(2024, 5, 6, 8, 15, 0) };
                Ergebnis = Uhr.ShowDialog();
            }, Tastatur =>
            {
                Assert.Equal("08:15", Tastatur.Ausgabe);
                for (int i = 0; i < 5; i++) Klick(Tastatur, "BTN_Zurueck");
                Tippe(Tastatur, "1", "4", ".", "3", "0");
                Klick(Tastatur, "BTN_OK");
            });
            Assert.Equal(DialogResult.OK, Ergebnis);
            Assert.Equal(new DateTime(2024, 5, 6, 14, 30, 0), Uhr.Datum);
        }
    }
}
