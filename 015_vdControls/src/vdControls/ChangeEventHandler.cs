/*
 * Declares a callback that gets a short code and three coordinates, and may replace the string
 * passed by reference.
 */
using VectorDraw.Geometry;

namespace vdControls
{
    public delegate void ChangeCoordEventHandler(short stype, double x, double y, double z, ref string NewString);
}
