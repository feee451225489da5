/*
 * Ten alignment codes numbered 1 to 10; VolumenAssistent passes ZENTRIERT, OLINKS and ULINKS to
 * VdTools.CreateMText.
 */
namespace MideZo.Data
{
    public enum ETextAusrichtung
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
