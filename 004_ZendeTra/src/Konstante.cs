/*
 * Holds fixed values shared across the program: where the program data lives and the name of its
 * parameter file, colours for active and inactive buttons and list entries, and an ordered table
 * of VectorDraw line weights.
 */
using VectorDraw.Professional.Constants;

using System.Drawing;

namespace ZendeTra
{
    /// <summary>
    /// Konstanten
    /// </summary>
    public static class Konstante
    {
        /// <summary>
        /// das verzeichniss in dem die Programmdateien stehen
        /// </summary>
        public const string VerzeichnissVDUser = @"C:\obmeno-pilot-data\OBMENO-VDUserInterface";
        public const string ParameterDatei = "OBMENO-VD-Parameter.xml";
        /// <summary>
        /// Same values that Maincontroller returns from its FarbeButtonAktiv and FarbeButtonInaktiv
        /// properties.
        /// </summary>
        public static readonly Color FarbeButtonAktiv = Color.FromArgb(255, 204, 0);
        public static readonly Color FarbeButtonInaktiv = Color.WhiteSmoke;
        public static readonly Color FarbeListAktiv = Color.FromArgb(214, 214, 214);
        public static readonly Color FarbeListInaktiv = Color.FromArgb(235, 235, 236);
        /// <summary>
        /// The first entry is the literal 0, which C# converts implicitly to the enum's zero value;
        /// the remaining entries rise in the order of their numeric suffix, from cl005 to cl211.
        /// </summary>
        public static readonly VdConstLineWeight[] StaerkenListe = new VdConstLineWeight[]
    {0, VdConstLineWeight.cl005, VdConstLineWeight.cl009, VdConstLineWeight.cl013, VdConstLineWeight.cl015,
    VdConstLineWeight.cl018, VdConstLineWeight.cl020, VdConstLineWeight.cl025, VdConstLineWeight.cl030, VdConstLineWeight.cl035,
    VdConstLineWeight.cl040, VdConstLineWeight.cl050, VdConstLineWeight.cl053, VdConstLineWeight.cl060, VdConstLineWeight.cl070,
    VdConstLineWeight.cl080, VdConstLineWeight.cl090, VdConstLineWeight.cl100, VdConstLineWeight.cl106, VdConstLineWeight.cl120,
    VdConstLineWeight.cl140, VdConstLineWeight.cl158, VdConstLineWeight.cl200, VdConstLineWeight.cl211};
    }
}
