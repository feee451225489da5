using System.Collections.Generic;
using System.Globalization;

namespace obmeno.SLA
{
    /// <summary>
    /// Anbauverdichter (attachment compactor) with its standard plate. A compactor with WA set
    /// takes exchangeable plates (WA_Platten): the standard plates of the compactor list in the
    /// other widths.
    /// </summary>
    public class CL_OBMENO_Verdichter
    {
        public enum eAV_Typ
        {
            None,
            OBMENO_V3_mini,
            OBMENO_V3,
            OBMENO_V4,
            OBMENO_V6,
            OBMENO_V6_WA,
            OBMENO_V7,
            OBMENO_V7_X2,
            OBMENO_V7_city,
            OBMENO_V7_city_X2,
            OBMENO_V8,
            OBMENO_V8_X2,
            OBMENO_V8_WA,
            OBMENO_V10,
            OBMENO_V10_WA,
            OBMENO_US_8_2
        }

        /// <summary>
        /// Standard plates of the compactor list (width, length, layer thickness).
        /// </summary>
        private static readonly double[,] m_adPlatten =
        {
            { 0.25, 0.29, 0.3 }, { 0.29, 0.29, 0.25 }, { 0.36, 0.29, 0.3 }, { 0.44, 0.29, 0.4 }, { 0.74, 0.29, 0.7 },
            { 0.64, 1.106, 0.6 }, { 0.8, 1.287, 0.8 }, { 1, 1.287, 1 }
        };

        public eAV_Typ eTyp { get; set; }
        public bool WA { get; set; }
        public CL_OBMENO_VerdichterPlatte StandardPlatte { get; set; }
        public CL_OBMENO_VerdichterPlatte AktuellePlatte { get; set; }
        /// <summary>
        /// Plate and fill layer thickness in use.
        /// </summary>
        public CL_OBMENO_VerdichterPlatte Aktuelle_Einstellungen { get; set; }
        /// <summary>
        /// Plates to choose from, the standard plate first.
        /// </summary>
        public List<CL_OBMENO_VerdichterPlatte> WA_Platten { get; set; }

        public CL_OBMENO_Verdichter(eAV_Typ Typ, double Breite, double Länge, double Schüttlage, bool WA)
        {
            eTyp = Typ;
            this.WA = WA;
            StandardPlatte = new CL_OBMENO_VerdichterPlatte(CL_OBMENO_VerdichterPlatte.ePlatten_Typ.Standard, Breite, Länge, Schüttlage);
            AktuellePlatte = StandardPlatte;
            Aktuelle_Einstellungen = StandardPlatte.Clone();
            WA_Platten = new List<CL_OBMENO_VerdichterPlatte>() { StandardPlatte };
            if (WA)
            {
                for (int i = 0; i < m_adPlatten.GetLength(0); i++)
                {
                    if (m_adPlatten[i, 0] != Breite)
                        WA_Platten.Add(new CL_OBMENO_VerdichterPlatte(CL_OBMENO_VerdichterPlatte.ePlatten_Typ.Wechselplatte, m_adPlatten[i, 0], m_adPlatten[i, 1], m_adPlatten[i, 2]));
                }
            }
        }

        public CL_OBMENO_Verdichter Clone()
        {
            CL_OBMENO_Verdichter clVerdichter = (CL_OBMENO_Verdichter)MemberwiseClone();
            clVerdichter.StandardPlatte = StandardPlatte.Clone();
            clVerdichter.AktuellePlatte = AktuellePlatte.Clone();
            clVerdichter.Aktuelle_Einstellungen = Aktuelle_Einstellungen.Clone();
            clVerdichter.WA_Platten = WA_Platten.ConvertAll(x => x.Clone());
            return clVerdichter;
        }
    }

    /// <summary>
    /// Compactor plate: width and length in metres and the fill layer thickness it compacts.
    /// </summary>
    public class CL_OBMENO_VerdichterPlatte
    {
        public enum ePlatten_Typ
        {
            Standard,
            Wechselplatte
        }

        public ePlatten_Typ eTyp { get; set; }
        public double Breite { get; set; }
        public double Länge { get; set; }
        public double Schüttlage { get; set; }

        /// <summary>
        /// Kind and width, e.g. "Standard_0.64".
        /// </summary>
        public string Typ
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}_{1:F2}", eTyp, Breite); }
        }

        public CL_OBMENO_VerdichterPlatte(ePlatten_Typ Typ, double Breite, double Länge, double Schüttlage)
        {
            eTyp = Typ;
            this.Breite = Breite;
            this.Länge = Länge;
            this.Schüttlage = Schüttlage;
        }

        public CL_OBMENO_VerdichterPlatte Clone()
        {
            return (CL_OBMENO_VerdichterPlatte)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            CL_OBMENO_VerdichterPlatte clPlatte = obj as CL_OBMENO_VerdichterPlatte;
            return clPlatte != null && clPlatte.eTyp == eTyp && clPlatte.Breite == Breite && clPlatte.Länge == Länge && clPlatte.Schüttlage == Schüttlage;
        }

        public override int GetHashCode()
        {
            return eTyp.GetHashCode() ^ Breite.GetHashCode() ^ Länge.GetHashCode() ^ Schüttlage.GetHashCode();
        }
    }
}
