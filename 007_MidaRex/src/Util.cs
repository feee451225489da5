using System.Drawing;
using OBMENOMessageBoxen;

namespace MidaRex
{
    class Util
    {
        /// <summary>
        /// Zeigt die Meldung als Fehler mit OK-Knopf und wartet, bis sie geschlossen ist.
        /// </summary>
        public static void MeldungAnzeigen(string Meldungstext)
        {
            using (ObmenoMessageBox meldung = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.Ok, Meldungstext, new Point(0, 0), new Size(0, 0)))
            {
                meldung.ShowDialog();
            }
        }
    }
}
