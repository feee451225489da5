namespace obmeno.Geo.Machines.Excavator
{
    /// <summary>
    /// Die Anbautypen
    /// </summary>
    public enum eAnbauTyp
    {
        /// <summary>
        /// Hochlöffel
        /// Abstände immer sowohl von Bagger als auch vom Anbau zwischen den Löffelzähnequadraten (Rote Quadrate) und Bagger
        /// </summary>
        Hochlöffel,
        /// <summary>
        /// Tieflöffel
        /// Abstände immer zwischen den Löffelzähnequadraten (Rote Quadrate) und Bagger
        /// </summary>
        Tieflöffel,
        /// <summary>
        /// TiltRotator has its own entry besides the two bucket types.
        /// </summary>
        TiltRotator,
        /// <summary>
        /// None is last here, so the default (0) is Hochlöffel.
        /// </summary>
        None
    }



    /// <summary>
    /// TiltRotate is its own member, not a flag combination of Tilt and Rotate; the values are not
    /// bit flags.
    /// </summary>
    public enum eAttachmentFeature
    {
        None,
        Tilt,
        Rotate,
        TiltRotate
    }
}
