namespace obmeno.Geo.Source.Simulator.Joystick
{
    /// <summary>
    /// The high part 0x10000 is shared by all members, and the low part gives the axis, e.g. X is
    /// 0x30 and Slider is 0x36.
    /// </summary>
    public enum GenericDesktop : uint
    {
        /// <summary>
        /// Axis X of the Joystick.
        /// </summary>
        X = 0x10030,
        /// <summary>
        /// Axis Y of the Joystick.
        /// </summary>
        Y = 0x10031,
        /// <summary>
        /// Axis Z of the Joystick.
        /// </summary>
        Z = 0x10032,
        /// <summary>
        /// Rotate X of the Joystick.
        /// </summary>
        Rx = 0x10033, // Rotation About X
        /// <summary>
        /// Rotate Y of the Joystick.
        /// </summary>
        Ry = 0x10034, // Rotation About Y
        /// <summary>
        /// Rotate Z of the Joystick.
        /// </summary>
        Rz = 0x10035, // Rotation About Z
        /// <summary>
        /// Slider of the Joystick.
        /// </summary>
        Slider = 0x10036,
        /// <summary>
        /// Hat Switch of the Joystick.
        /// </summary>
        HatSwitch = 0x10039,
    }
}
