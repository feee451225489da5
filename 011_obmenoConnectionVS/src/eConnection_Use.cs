namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Sensor is zero, so an unset field of this type reads as Sensor.
    /// </summary>
    public enum eConnection_Use
    {
        Sensor,
        GNSS,
        /// <summary>
        /// Only these two (device, development) let OpenConnection open a TCP link.
        /// </summary>
        USE_device,
        USE_entwicklung
    }
}
