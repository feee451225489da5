/*
 * Lists the measurement modes, grouped by shared name prefixes such as Punkt, Linie, Ebene and
 * Baugrube.
 */
namespace BrilaZa
{
    enum eMeasurementMode
    {
        /// <summary>
        /// None is 0, so a field of this type that is never set holds None.
        /// </summary>
        None,
        Punkt,
        Punkt_Meterstab,
        Punkt_Einfluchten,
        Punkt_Versatz,
        Punkt_HoeheLage,
        Punkt_RadienMittelpunkt,
        /// <summary>
        /// Values are implicit and follow declaration order, so inserting a member renumbers every
        /// later one.
        /// </summary>
        Punkt_Präzisionsmessung,
        Linie,
        Linie_Versatz,
        Linie_Bogen,
        Linie_Erweitern,
        Linie_Verbinden,
        Linie_Bündel,
        LocTabu_Höhenbezug,
        Absteckung,
        Ebene_Punkt,
        Ebene_Linie,
        Baugrube,
        Baugrube_Punkte,
        Baugrube_Einstich,
        Baugrube_Höhenbezug,
        Baugrube_PolyLine,
        Baugrube_Circle_1,
        Baugrube_Circle_2,
        Baugrube_Circle_3,
        CheckPoint,
        Maßband,
        SLA,
        HobA
    }
}
