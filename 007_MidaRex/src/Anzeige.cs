namespace MidaRex
{
    /// <summary>
    /// Reiter, mit dem Firmendaten öffnet; der Wert ist der Index des Reiters.
    /// </summary>
    public enum Anzeige
    {
        EigeneFirma = 0,
        Auftraggeber = 1,
        Mitarbeiter = 2
    }
}
