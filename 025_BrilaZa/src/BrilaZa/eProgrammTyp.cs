/*
 * Names the program variant; Unknow is 0, so it is the default.
 */
namespace BrilaZa
{
    public enum eProgrammTyp
    {
        Unknow,
        BRILAZA,
        OBMENO_NAVI
    }
}
