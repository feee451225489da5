namespace TelsaNex
{
    /// <summary>
    /// Paint state of a CustomButton, set by its mouse, focus and enabled handlers.
    /// </summary>
    public enum CustomButtonState
    {
        Normal,
        Hot,
        Pressed,
        Focused,
        Disabled
    }
}
