/*
 * Four values; None comes first, so a default eDgm is None.
 */
namespace BrilaZa
{
    public enum eDgm
    {
        None,
        Dgm1,
        Dgm2,
        Plane
    }
}
