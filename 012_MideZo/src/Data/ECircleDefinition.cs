/*
 * Circle definition choices Radius, TwoPoints and ThreePoints, numbered 0 to 2.
 */
namespace MideZo.Data
{
    public  enum ECircleDefinition
    {
        Radius,
        TwoPoints,
        ThreePoints
    }
}
