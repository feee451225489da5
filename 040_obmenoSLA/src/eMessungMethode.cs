namespace obmeno.SLA
{
    /// <summary>
    /// Which surface the measured points are recorded for; None means no recording is running
    /// and SetPoint ignores the point.
    /// </summary>
    public enum eMessungMethode
    {
        None,
        Rohrscheitel,
        Schüttlage
    }
}
