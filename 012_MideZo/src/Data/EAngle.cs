/*
 * Names five angle notations: Grad, Gon, Percentage, Ratio and ReverseRatio.
 */
namespace MideZo.Data
{
    public enum EAngle
    {
        Grad,
        Gon,
        Percentage,
        Ratio,
        ReverseRatio
    }
}
