/*
 * Three states; None is the zero value and so the default.
 */
namespace BrilaZa
{
    public enum eDgmStatus
    {
        None,
        Active,
        Inactive,
    }
}
