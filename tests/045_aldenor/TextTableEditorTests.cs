using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using aldenor.Resources;
using Xunit;
using static Tests.EvraRio.Bedienung;

namespace Tests.AldenorLanguage
{
    [Collection("WinForms")]
    public class TextTableEditorTests
    {
        [Fact] // open a table, change a text, Save: the opened file holds the change
        public void Speichern_SchreibtDieGeoeffneteDatei()
        {
            string csDatei = Path.Combine(Path.GetTempPath(), "texte_" + Guid.NewGuid().ToString("N") + ".xml");
            CL_aldenorMLResources clTabelle = new CL_aldenorMLResources();
            clTabelle.Add("ID_Ok", eML_Language.DE, "alt");
            Assert.True(clTabelle.SerializeXML(csDatei));

            Ausfuehren<FRM_EditResources>(() => new FRM_EditResources(csDatei, false, false, null).ShowDialog(), f =>
            {
                DataGridView clGrid = Feld<DataGridView>(f, "DGV_Text");
                int nDE = clGrid.Columns.Cast<DataGridViewColumn>().First(c => eML_Language.DE.Equals(c.Tag)).Index;
                clGrid.Rows[0].Cells[nDE].Value = "neu";
                Klick(f, "BUT_Save");
            });

            clTabelle = new CL_aldenorMLResources();
            Assert.True(clTabelle.DeserializeXML(csDatei));
            Assert.Equal("neu", clTabelle.Item("ID_Ok", eML_Language.DE).Text);
            File.Delete(csDatei);
        }

        [Fact] // Replace without match-total-cell: selected cells without the find text, red ones too, stay as they are
        public void Ersetzen_LaesstZellenOhneSuchtextUnveraendert()
        {
            string csDatei = Path.Combine(Path.GetTempPath(), "ersetzen_" + Guid.NewGuid().ToString("N") + ".xml");
            CL_aldenorMLResources clTabelle = new CL_aldenorMLResources();
            clTabelle.Add("ID_Ok", eML_Language.DE, "alt");
            clTabelle.Add("ID_Ok", eML_Language.EN, "old");
            Assert.True(clTabelle.SerializeXML(csDatei));

            Ausfuehren<FRM_EditResources_ByCommand>(() => new FRM_EditResources_ByCommand(csDatei, false, false, null).ShowDialog(), f =>
            {
                DataGridView clGrid = Feld<DataGridView>(f, "DGV_Text");
                clGrid.MultiSelect = true;
                clGrid.ClearSelection();
                for (int nCol = 1; nCol < clGrid.ColumnCount; nCol++)
                    clGrid.Rows[0].Cells[nCol].Selected = true;
                f.Paste("old", "neu");
                Klick(f, "BUT_Save");
            });

            clTabelle = new CL_aldenorMLResources();
            Assert.True(clTabelle.DeserializeXML(csDatei));
            Assert.Equal("neu", clTabelle.Item("ID_Ok", eML_Language.EN).Text);
            Assert.False(clTabelle.Exist("ID_Ok", eML_Language.FR));
            File.Delete(csDatei);
        }

        [Fact] // a table without texts opens with an empty grid
        public void LeereTabelle_Oeffnet()
        {
            string csDatei = Path.Combine(Path.GetTempPath(), "leer_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(csDatei, TranslationTests.LeereTabelle);
            Ausfuehren<FRM_EditResources>(() => new FRM_EditResources(csDatei, false, false, null).ShowDialog(),
                f => Assert.Equal(0, Feld<DataGridView>(f, "DGV_Text").Rows.Count));
            File.Delete(csDatei);
        }
    }
}
