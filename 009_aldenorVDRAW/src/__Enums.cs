/*
 * Named colour indices 0 to 8 and text placement codes 1 to 10; because the placement codes start
 * at 1, the default value 0 of aldenorVDraw_MTEXT_POS matches no member.
 */
namespace aldenor.VDRAW
{
    public enum aldenorVDColor
    {
        Red         = 0,
        Yellow      = 1,
        Green       = 2,
        Cyan        = 3,
        Blue        = 4,
        Mangenta    = 5,
        BlackWhite  = 6,
        DarkGrey    = 7,
        LightGrey   = 8
    }

    /// <summary> Positionierung von Textausgaben </summary>
    public enum aldenorVDraw_MTEXT_POS
    {
        LINKS = 1,
        RECHTS = 2,
        ZENTRIERT = 3,
        ULINKS = 4,
        URECHTS = 5,
        UZENTRIERT = 6,
        OLINKS = 7,
        ORECHTS = 8,
        OZENTRIERT = 9,
        MITTIG = 10
    }
}
