namespace obmeno.Sensors
{
    /// <summary>
    /// The parsers map addresses to these values, and None is the catch-all for unknown addresses.
    /// </summary>
    public enum eSensorLocation
    {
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
        Mast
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
        Clockwise,
        Counterclockwise
    }
}
