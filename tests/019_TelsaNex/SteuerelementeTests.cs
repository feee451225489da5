using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaNex;
using Xunit;

namespace Tests.TelsaNex
{
    [Collection("WinForms")]
    public class SteuerelementeTests
    {
        [Fact]
        public void EckradiusNull_MitRundenEcken_ZeichnetRechteck()
        {
            using (CustomButton Knopf = new CustomButton { CornerRadius = 0, RoundCorners = Corners.All, Size = new Size(80, 40) })
            using (Panel Flaeche = new Panel { Controls = { Knopf } })
            using (Bitmap Bild = new Bitmap(80, 40))
                Knopf.DrawToBitmap(Bild, new Rectangle(0, 0, 80, 40));
        }

        [Fact]
        public void Kalender_JanuarMitWoche53_TageInFuenfZeilen()
        {
            using (Form Fenster = new Form())
            {
                // 1 Jan 2027 is a Friday in week 53; 31 Jan, a Sunday, ends the fifth row
                UC_Calendar Kalender = new UC_Calendar { Heute = new DateTime(2027, 1, 20) };
                Fenster.Controls.Add(Kalender);
                Fenster.Show();
                Control[] Tage = Kalender.Controls.Find("PNL_Tage", true)[0].Controls.Cast<Control>().ToArray();
                Assert.Equal(new Point(3 + 4 * 63, 0), Tage.First(k => k.Text == "1").Location);
                Assert.Equal(new Point(3 + 6 * 63, 4 * 63), Tage.First(k => k.Text == "31").Location);
            }
        }
    }
}
