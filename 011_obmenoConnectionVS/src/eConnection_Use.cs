using OBMENOUtils;

namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Sensor is zero, so an unset field of this type reads as Sensor.
    /// </summary>
    public enum eConnection_Use
    {
        Sensor,
        GNSS
    }
}
