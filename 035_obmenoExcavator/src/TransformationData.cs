/*
 * Enums for 2D or 3D transformations, valued by dimension count, and result codes: 0 none, 1 OK,
 * 100s general errors, 1000 and 2000 for too few points.
 */
using aldenor.GEO;

namespace obmeno.Excavator
{
    public enum Transformation_Dimension
    {
        Trans_2D = 2,
        Trans_3D = 3
    }

    public enum Transformation_Result
    {
        NONE = 0, // Default Result
        OK = 1, // No error occured
        ERR_NoTransData = 100,
        ERR_DimensionMismatch = 101,
        ERR_2D_NotEnoughPoints = 1000,
        ERR_3D_NotEnoughPoints = 2000
    }
}
