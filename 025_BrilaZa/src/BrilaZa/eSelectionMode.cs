namespace BrilaZa
{
    /// <summary>
    /// None is the default (0); the three-dimensional selection modes below are distinct from plain
    /// Selection and Editor.
    /// </summary>
    enum eSelectionMode
    {
        None,
        Selection,
        Editor,
        Baugrube,
        /// <summary>
        /// eine Punkt-Line-Schnittpunkt wird gebildet
        /// </summary>
        CrossPoint,
        /// <summary>
        /// Linien-Bündel im 3D-Raum
        /// </summary>
        LineBundel,
        /// <summary>
        /// Linien-Verlängerung im 3D-Raum
        /// </summary>
        LineExtend,
        /// <summary>
        /// Linien-Verbinden
        /// </summary>
        LineJoin,
        /// <summary>
        /// Punkt der Schiefen Ebene
        /// </summary>
        SchiefeEbene_Point,
        /// <summary>
        /// Line counterpart to SchiefeEbene_Point.
        /// </summary>
        SchiefeEbene_Line
    }
}
