/*
 * Three border shape choices, Convex, Concave and Polygon, numbered 0 to 2.
 */
namespace MideZo.Data
{
    public enum EBorderForm
    {
        Convex,
        Concave,
        Polygon
    }
}
