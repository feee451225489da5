namespace BrilaZa
{
    /// <summary>
    /// die Farben der Mess-Buttons, den Link sieht man in models.MeasButtonColorToBrush
    /// </summary>
    public enum eMessButtonState
    {
        /// <summary>
        /// NotVisible is the default (0), so a button state left unset stays hidden.
        /// </summary>
        NotVisible,
        Red,
        Orange,
        Green
    }
}
