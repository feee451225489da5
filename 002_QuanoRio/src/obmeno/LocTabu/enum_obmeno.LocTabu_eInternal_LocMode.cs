namespace obmeno.LocTabu
{
    /// <summary>
    /// Die einzelnen Anzeigemodi für Koordinate, die von LocTabu unterstützt werden
    /// </summary>
    internal enum eInternal_LocMode
    {
        /// <summary>
        /// There is one utm value where eLocMode has two, so the numbers don't match.
        /// </summary>
        utm = 0,
        local = 1,
        transGK = 2,
        localization = 3,
        none = 4
    }
}
