/*
 * Edge kinds BorderEdge, BreakingEdge and OtherEdge, implicitly numbered 0 to 2.
 */
namespace MideZo.Data
{
    public enum ESelectionType
    {
        BorderEdge,
        BreakingEdge,
        OtherEdge
    }
}
