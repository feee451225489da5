namespace obmeno.PaLSelection
{
    /// <summary>
    /// Calling program of the symbol pickers. Geo, Navi and Cad each keep their own LastSymbols.xml;
    /// None and BrilaZa keep the history in memory only.
    /// </summary>
    public enum eProgramm
    {
        None,
        Geo,
        Navi,
        Cad,
        BrilaZa
    }
}
