/*
 * Describes a button's place in a grid: its column and row, and how many columns and rows it
 * spans. The keypad layout treats column 1, row 1 as the top-left cell.
 */
namespace EvraRio
{
    public class Buttondefinition
    {
        public int Spalte { get { return m_Spalte; } set { m_Spalte = value; } }
        public int Zeile { get { return m_Zeile; } set { m_Zeile = value; } }
        public int Spalten { get { return m_Spalten; } set { m_Spalten = value; } }
        public int Zeilen { get { return m_Zeilen; } set { m_Zeilen = value; } }
        private int m_Spalte = 0;
        private int m_Zeile = 0;
        private int m_Spalten = 1;
        private int m_Zeilen = 1;

        public Buttondefinition(int Spalte, int Zeile, int Spalten, int Zeilen)
        {
            m_Spalte = Spalte;
            m_Zeile = Zeile;
            m_Spalten = Spalten;
            m_Zeilen = Zeilen;
        }

        /// <summary>
        /// The span stays at the field defaults of one column and one row.
        /// </summary>
        public Buttondefinition(int Spalte, int Zeile)
        {
            m_Spalte = Spalte;
            m_Zeile = Zeile;
        }
    }
}
