namespace BrilaZa
{
    /// <summary>
    /// standart ist der mode None
    /// wird der eine Taste gedrückt wird der Mode auf Selection gesetzt
    /// </summary>
    enum eMouseMode
    {
        /// <summary>
        /// None is the default (0); any member added before it changes which mode an unassigned
        /// field starts in.
        /// </summary>
        None,
        Selection,
        /// <summary>
        /// Dieser Modus wird benutzt um zweidimensionale Objekte im 3D-Raum zu schneiden
        /// </summary>
        Schnitt,
        /// <summary>
        /// Der Modus wird in der Feature-Property visibility benutzt
        /// </summary>
        Volumen_Umring
    }
}
