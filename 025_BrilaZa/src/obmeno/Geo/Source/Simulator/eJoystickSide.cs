/*
 * Tells the left joystick from the right; Left is the default.
 */
namespace obmeno.Geo.Source.Simulator
{
    public enum eJoystickSide
    {
        Left,

        Right
    }
}
