using System.Runtime.InteropServices;



namespace obmeno.Geo.Source.Simulator.Joystick
{
    /// <summary>
    /// Alle Buttons des Joysticks
    /// </summary>
    [ComVisible(false)]
    public enum Button : uint
    {
        /// <summary>
        /// Button 0 of the Joystick.
        /// </summary>
        Button0 = 0x90001,
        /// <summary>
        /// Button 1 of the Joystick.
        /// </summary>
        Button1 = 0x90002,
        /// <summary>
        /// Each value is 0x90000 plus the button number plus one, e.g. Button2 = 0x90000 + 3 =
        /// 0x90003.
        /// </summary>
        Button2 = 0x90003,
        Button3 = 0x90004,
        Button4 = 0x90005,
        Button5 = 0x90006,
        Button6 = 0x90007,
        Button7 = 0x90008,
        Button8 = 0x90009,
        Button9 = 0x9000A,
        Button10 = 0x9000B,
        Button11 = 0x9000C,
        Button12 = 0x9000D,
        Button13 = 0x9000E,
        Button14 = 0x9000F,
        /// <summary>
        /// The numbering ends at 0x90010 for Button15; more buttons would continue this pattern.
        /// </summary>
        Button15 = 0x90010,
    }
}
