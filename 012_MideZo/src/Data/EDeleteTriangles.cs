/*
 * ByPointOrLine is 3, the bitwise OR of ByPoint 1 and ByLine 2.
 */
namespace MideZo.Data
{
    public enum EDeleteTriangles
    {
        ByPoint = 1,
        ByLine = 2,
        ByPointOrLine = 3
    }
}
