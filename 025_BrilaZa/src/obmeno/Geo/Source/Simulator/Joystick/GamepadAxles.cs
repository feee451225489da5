namespace obmeno.Geo.Source.Simulator.Joystick
{
    /// <summary>
    /// These members carry no explicit values, so they are 0 to 6 in declaration order and do not
    /// equal the GenericDesktop codes.
    /// </summary>
    public enum GamepadAxles
    {
        /// <summary>
        /// Axis X of the Joystick.
        /// </summary>
        AxleX,
        /// <summary>
        /// Axis Y of the Joystick.
        /// </summary>
        AxleY,
        /// <summary>
        /// Axis Z of the Joystick.
        /// </summary>
        AxleZ,
        /// <summary>
        /// Rotate X of the Joystick.
        /// </summary>
        RotateX,
        /// <summary>
        /// Rotate Y of the Joystick.
        /// </summary>
        RotateY,
        /// <summary>
        /// Rotate Z of the Joystick.
        /// </summary>
        RotateZ,
        /// <summary>
        /// Slider of the Joystick.
        /// </summary>
        Slider
    }
}
