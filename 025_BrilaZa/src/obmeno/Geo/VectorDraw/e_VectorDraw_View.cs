/*
 * Lists the view directions available for the drawing.
 */
namespace obmeno.Geo.VectorDraw
{
    /// <summary>
    /// Die verschiedenen Ansichten
    /// </summary>
    public enum e_VectorDraw_View
    {
        /// <summary>
        /// Set to -1 so that Start_3D takes 0 and becomes the default value.
        /// </summary>
        Unkown = -1,
        Start_3D,
        Top,
        Top_Forward,
        Lengthwise,
        Crosswise,
        LengthwiseBack,
        CrosswiseRight
    }
}
