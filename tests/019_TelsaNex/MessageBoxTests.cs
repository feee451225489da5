using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OBMENOMessageBoxen;
using Xunit;
using static Tests.EvraRio.Bedienung;

namespace Tests.TelsaNex
{
    [Collection("WinForms")]
    public class MessageBoxTests
    {
        [Theory]
        [InlineData(ButLayout.OK_CANCEL, "OK Abbrechen", "Abbrechen", DialogResult.Cancel)]
        [InlineData(ButLayout.RedGreen, "Ja Nein", "Ja", DialogResult.OK)]
        [InlineData(ButLayout.RetryOkCancel, "OK Wiederholen Abbrechen", "Wiederholen", DialogResult.Retry)]
        public void MessageBox_ZeigtTextUndKnoepfe_GibtErgebnisDesGedrueckten(ButLayout Layout, string Knoepfe, string Druecken, DialogResult Erwartet)
        {
            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<ObmenoMessageBox>(() =>
            {
                using (ObmenoMessageBox Box = new ObmenoMessageBox(MsgTitle.Frage, Layout, "Wirklich löschen?", new Point(0, 0), new Size(720, 560), "de-DE"))
                    Ergebnis = Box.ShowDialog();
            }, Box =>
            {
                Assert.Contains(Box.Controls.OfType<Label>(), l => l.Text == "Wirklich löschen?");
                Assert.Contains(Box.Controls.OfType<Label>(), l => l.Text == "Frage");
                Control Leiste = Box.Controls.OfType<FlowLayoutPanel>().Single();
                Assert.Equal(Knoepfe, string.Join(" ", Leiste.Controls.Cast<Control>().Select(k => k.Text)));
                Tippe(Box, Druecken);
            });
            Assert.Equal(Erwartet, Ergebnis);
        }

        [Fact]
        public void MessageBox_Positionsform_StandardLayoutHatNurOK()
        {
            DialogResult Ergebnis = DialogResult.None;
            Ausfuehren<ObmenoMessageBox>(() =>
            {
                using (ObmenoMessageBox Box = new ObmenoMessageBox(MsgTitle.Fehler, default(ButLayout), "Passwort falsch", 0, 0, "de-DE"))
                    Ergebnis = Box.ShowDialog();
            }, Box =>
            {
                Assert.Equal("OK", Box.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>().Single().Text);
                Tippe(Box, "OK");
            });
            Assert.Equal(DialogResult.OK, Ergebnis);
        }
    }
}
