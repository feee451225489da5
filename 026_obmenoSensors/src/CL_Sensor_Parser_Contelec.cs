/*
 * Decodes Contelec frames, which the dispatcher passes as "t18" plus ten characters, into an ID
 * and an angle, and reports each reading to the parser with a 50 ms send cycle.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading.Tasks;
using obmeno.Util;

namespace obmeno.Sensors
{
    internal class CL_Sensor_Parser_Contelec
    {
        /// <summary>
        /// Anchored at the start, the pattern skips three characters, takes one ID character, skips
        /// one, takes four angle characters and then four more, so it matches a thirteen-character
        /// frame once.
        /// </summary>
        private string m_csRegEx_Contelec = @"(^[\w]{3}(?<SensorID>[\w]{1})[\w]{1}(?<Angle>[\w]{4})[\w]{4})";

        public async Task Parser(CL_Sensor_Parser _cl_Parser, string _cs_Data)
        {
            Regex RegEx = new Regex(m_csRegEx_Contelec);
            MatchCollection Matches = RegEx.Matches(_cs_Data);
            foreach (Match Match in Matches)
            {
                int SensorID = _cl_Parser.GetAdressFromHex(Match.Result("${SensorID}"));
                double Angle = GetAngleFromHex_Contelec(Match.Result("${Angle}"));

                // With the 50 ms cycle, the sensor times out after about 150 ms without a frame.
                _cl_Parser.UpdateOrAddSensor(GetLocation(SensorID), SensorID, Angle, 50);
            }
        }
        private double GetAngleFromHex_Contelec(string _cs_Angle)
        {
            double d_Value = double.NaN;
            Regex ByteSplit = new Regex(@"(?<Byte_1>[\w]{2})(?<Byte_2>[\w]{2})");
            MatchCollection Matches = ByteSplit.Matches(_cs_Angle);
            foreach (Match Match in Matches)
            {
                // Swaps the two bytes and scales 0 to 65535 onto 0 to 359.99 degrees, so "FF7F"
                // becomes 0x7FFF = 32767, which gives 179.99.
                string cs_Bytes = Match.Result("${Byte_2}") + Match.Result("${Byte_1}");
                UInt32 u32_Wert = 0;
                if (UInt32.TryParse(cs_Bytes, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out u32_Wert))
                    d_Value = Math.Round(((double)u32_Wert / 65535) * 359.99, 2);
            }

            return d_Value;
        }
        private eSensorLocation GetLocation (int _n_SensorID)
        {
            // Only ID 1 is mapped; every other ID is filed under None.
            switch(_n_SensorID)
            {
                case 0x01: return eSensorLocation.SwivelArm;
                default: return eSensorLocation.None;
            }
        }
    }
}
