using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBMENO_Sprache
{
    /// <summary>
    /// Flaggenauswahl: eine Schaltfläche je Land; ein Klick übernimmt das Land in
    /// neueLaendereinstellung und schließt mit OK. Wird ohne Auswahl geschlossen, bleibt dort das
    /// Land der übergebenen Sprache.
    /// </summary>
    public class FRM_Flaggen : Form
    {
        public enum Bildformate
        {
            Bild_64
        }

        private FRM_Sprache m_neueLaendereinstellung = new FRM_Sprache();

        public FRM_Sprache neueLaendereinstellung
        {
            get { return m_neueLaendereinstellung; }
        }

        /// <param name="Sprache">die aktuelle Einstellung</param>
        /// <param name="PositionSetzen">true: das Fenster öffnet an Position, sonst in der Bildschirmmitte</param>
        /// <param name="Position">linke obere Ecke</param>
        /// <param name="Bildformat">Größe der Flaggen</param>
        public FRM_Flaggen(FRM_Sprache Sprache, bool PositionSetzen, Point Position, Bildformate Bildformat)
        {
            m_neueLaendereinstellung.Code = Sprache.Code;

            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            if (PositionSetzen)
            {
                StartPosition = FormStartPosition.Manual;
                Location = Position;
            }
            else
                StartPosition = FormStartPosition.CenterScreen;

            FlowLayoutPanel PNL_Flaggen = new FlowLayoutPanel();
            PNL_Flaggen.AutoSize = true;
            PNL_Flaggen.MaximumSize = new Size(5 * 96, 0);
            foreach (Land Eintrag in Land.Laender)
            {
                Button BTN_Flagge = new Button();
                BTN_Flagge.Name = "BTN_" + Eintrag.Code;
                BTN_Flagge.Tag = Eintrag.Code;
                BTN_Flagge.Text = Eintrag.Code;
                BTN_Flagge.Image = Eintrag.Bild_64;
                BTN_Flagge.TextImageRelation = TextImageRelation.ImageAboveText;
                BTN_Flagge.Size = new Size(90, 90);
                BTN_Flagge.Click += new EventHandler(BTN_Flagge_Click);
                PNL_Flaggen.Controls.Add(BTN_Flagge);
            }
            Controls.Add(PNL_Flaggen);
        }

        private void BTN_Flagge_Click(object sender, EventArgs e)
        {
            m_neueLaendereinstellung.Code = (string)((Button)sender).Tag;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
