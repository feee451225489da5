/*
 * Scope choices All, Visible and Selected, with implicit values 0 to 2.
 */
namespace MideZo.Data
{
    public enum EExpSelection
    {
        All,
        Visible,
        Selected
    }
}
