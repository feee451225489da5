namespace QuanoRio
{
    /// <summary>
    /// Die einzelnen Anzeigemodi für Koordinate, die von LocTabu unterstützt werden
    /// </summary>
    public enum eLocMode
    {
        /// <summary>
        /// These numbers differ from eInternal_LocMode, so convert by name, not cast.
        /// </summary>
        utmWithZone = 0,
        utmWithoutZone = 1,
        local = 2,
        transGK = 3,
        localization = 4,
        none = 5
    }
}
