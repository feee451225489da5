/*
 * Decodes the fourteen-character OBMENO_TR frames passed by the dispatcher into a sensor ID and an
 * angle in hundredths of a degree, and reports each reading to the parser with a 50 ms send cycle.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading.Tasks;
using obmeno.Util;

namespace obmeno.Sensors
{
    internal class CL_Sensor_Parser_OBMENO_TR
    {
        /// <summary>
        /// Skips the seven-character "e000009" prefix, takes a two-character hex ID, skips one
        /// character, then takes four angle characters.
        /// </summary>
        private string m_csRegEx_OBMENO_TR = @"(^[\w]{7}(?<SensorID>[\w]{2})[\w]{1}(?<Angle>[\w]{4}))";

        public async Task Parser(CL_Sensor_Parser _cl_Parser, string _cs_Data)
        {
            Regex RegEx = new Regex(m_csRegEx_OBMENO_TR);
            MatchCollection Matches = RegEx.Matches(_cs_Data);
            foreach (Match Match in Matches)
            {
                int SensorID = _cl_Parser.GetAdressFromHex(Match.Result("${SensorID}"));
                double Angle = GetAngleFromHex_OBMENO_TR(Match.Result("${Angle}"));

                _cl_Parser.UpdateOrAddSensor(GetLocation(SensorID), SensorID, Angle, 50);
            }
        }
        private double GetAngleFromHex_OBMENO_TR(string _cs_Angle)
        {
            double d_Value = double.NaN;
            Regex ByteSplit = new Regex(@"(?<Byte_1>[\w]{2})(?<Byte_2>[\w]{2})");
            MatchCollection Matches = ByteSplit.Matches(_cs_Angle);
            foreach (Match Match in Matches)
            {
                // The bytes are swapped before parsing, so "3412" becomes 0x1234 = 4660, or 46.60
                // degrees. "A08C" gives 36000, or 360.00, which the RealAngle setter stores as
                // NaN.
                string cs_Bytes = Match.Result("${Byte_2}") + Match.Result("${Byte_1}");
                UInt32 u32_Wert = 0;
                if (UInt32.TryParse(cs_Bytes, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out u32_Wert))
                    d_Value = (u32_Wert / 100.0);
            }

            return d_Value;
        }
        private eSensorLocation GetLocation(int _n_SensorID)
        {
            // IDs 1 and 2 name the rotate and tilt axes; any other ID goes to None.
            switch (_n_SensorID)
            {
                case 0x01: return eSensorLocation.TR_Rotate;
                case 0x02: return eSensorLocation.TR_Tilt;
                default: return eSensorLocation.None;
            }
        }
    }
}
