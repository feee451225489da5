/*
 * Nine values; None is last here, so a default eAnbauTyp is Hochlöffel, not None.
 */
namespace FromObmenoNAVIOld
{
    public enum eAnbauTyp
    {
        Hochlöffel,
        Tieflöffel,
        Anbauverdichter,
        Ladeschaufel,
        Felsfräse,
        Greifer,
        Schild,
        Palettengabel,
        None
    }
}
