/*
 * Axis type, direction, orientation, version and tick interval enums; eAchsAusrichtung has no 0
 * member, so its default value is unnamed, and eTicksEvery takes implicit values 0, 1, 2.
 */
namespace aldenor.Achse
{
    #region Enums
    public enum eAchsTyp
    {
        Unknown = 0,
        Date    = 1,
        Value   = 2
    }

    public enum eAchsRichtung
    {
        Unknown     = 0,
        Vertikal    = 1,
        Horizontal  = 2
    }

    public enum eAchsAusrichtung
    {
        Vertikal    = 1,
        Horizontal  = 2
    }

    public enum eAchsVersion
    {
        VERSION_0   = 0,
        VERSION_1   = 1
    }

    public enum eTicksEvery
    {
        Day, 
        Month,
        Year
    }
    #endregion
}
