namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Art des Rovers, an den die Korrekturdaten gehen. HiTarget und Hemisphere bekommen die Daten
    /// umgepackt (HiTargetMessage, HemisphereMessage), alle anderen unverändert.
    /// </summary>
    public enum eRoverType
    {
        Unknown = 0,
        Spectra,
        Septentrio,
        proNIVO,
        HiTarget,
        Hemisphere
    }
}
