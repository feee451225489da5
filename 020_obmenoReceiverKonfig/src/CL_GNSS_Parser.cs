/*
 * Holds three string constants with the prefixes of NMEA GGA position sentences.
 */
namespace obmeno.Receiver.Konfig
{
    class CL_GNSS_Parser
    {
        #region GPS-Bezeichner

        public const string GPS_GGA_Identifier = "$GPGGA";
        public const string GLONASS_GGA_Identifier = "$GLGGA";
        public const string SBAS_GGA_Identifier = "$GNGGA";

        #endregion

    }
}
