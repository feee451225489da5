/*
 * Decodes sensor readings from a text message. A regex takes a two-character sensor ID and a
 * four-character angle field at fixed offsets. The angle is read as byte-swapped hex, in
 * hundredths. Each match updates the parser's sensor list, with a location chosen by ID.
 */
using System.Text.RegularExpressions;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace obmeno.Sensors
{
    class CL_Parser_OBMENO_TR
    {
        /// <summary>
        /// Skips seven word characters, takes two for the ID, skips one, then takes four for the
        /// angle. Without the Multiline option, ^ allows only a match at the start of the string.
        /// </summary>
        private static string m_csRegEx_OBMENO_TR = @"(^[\w]{7}(?<SensorID>[\w]{2})[\w]{1}(?<Angle>[\w]{4}))";

        public static void Parser(CL_Sensor_Parser _cl_Parser, string _cs_Data)
        {
            Regex cl_Regex = new Regex(m_csRegEx_OBMENO_TR);

            MatchCollection matches = cl_Regex.Matches(_cs_Data);
            foreach (Match m in matches)
            {
                int n_SensorID = _cl_Parser.GetAdressFromHex(m.Result("${SensorID}"));
                double d_Angle = CL_Parser_OBMENO_TR.GetAngleFromHex_OBMENO_TR(m.Result("${Angle}"));

                _cl_Parser.UpdateOrAddSensor(GetLocation(n_SensorID), n_SensorID, d_Angle, 50);
            }
        }

        private static double GetAngleFromHex_OBMENO_TR(string _cs_Angle)
        {
            // Stays NaN when the hex parse fails.
            double d_Angle = double.NaN;

            Regex cl_RegEx = new Regex(@"(?<Byte_1>[\w]{2})(?<Byte_2>[\w]{2})");
            MatchCollection cl_Matches = cl_RegEx.Matches(_cs_Angle);
            foreach (Match m in cl_Matches)
            {
                // The bytes are swapped before parsing. For example, "3412" becomes "1234", which
                // is 0x1234 = 4660, giving an angle of 46.6.
                string cs_HEX_Value = m.Result("${Byte_2}") + m.Result("${Byte_1}");
                uint n_Value = 0;
                bool b = uint.TryParse(cs_HEX_Value, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out n_Value);
                if (b)
                    d_Angle = (double)n_Value / 100.0;
            }

            return d_Angle;
        }

        private static eSensorLocation GetLocation(int _n_SensorID)
        {
            switch (_n_SensorID)
            {
                case 1:
                    return eSensorLocation.TR_Tilt;
                case 2:
                    return eSensorLocation.TR_Rotate;
            }
            // IDs other than 1 and 2 map to None but are still passed to UpdateOrAddSensor.
            return eSensorLocation.None;
        }
    }
}
