/*
 * Enumerations naming where a sensor sits on the machine, which bus and maker it uses, and which
 * way its reading turns.
 */
namespace obmeno.Sensors
{
    public enum eSensorLocation
    {
        /// <summary>
        /// Parsers file readings from sensor IDs they don't map under None, so all such sensors
        /// share this one dictionary key.
        /// </summary>
        None,
        UpperCarriage_Crosswise,
        UpperCarriage_Lengthwise,
        SwivelArm,
        Boom_1,
        Boom_2,
        Boom_3,
        Stick,
        Bucket,
        TiltBucket,
        TR_Tilt,
        TR_Rotate,
        AV_Rotate,
        Mast,

        // the program's names for the first eight locations, by their number
        felis1 = UpperCarriage_Crosswise,
        /// <summary>
        /// Each alias shares the value of its named location, so both names select the same sensor.
        /// </summary>
        felis2 = UpperCarriage_Lengthwise,
        felis3 = SwivelArm,
        felis4 = Boom_1,
        felis5 = Boom_2,
        felis6 = Boom_3,
        felis7 = Stick,
        felis8 = Bucket
    }

    public enum eBusType
    {
        None,
        CANBus,
        ModBus
    }

    public enum eManufacturer
    {
        None,
        Vemcon,
        Contelec,
        OBMENO,
        TwoE
    }

    public enum eOrientation
    {
        /// <summary>
        /// Clockwise is the enum's default value and the one a new CL_Sensor starts with.
        /// </summary>
        Clockwise,
        Counterclockwise
    }
}
