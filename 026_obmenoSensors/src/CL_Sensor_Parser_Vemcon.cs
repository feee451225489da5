/*
 * Decodes Vemcon frames, "e0CFFE5" plus nineteen characters, into a sensor ID and an angle, and
 * reports each reading to the parser with a 50 ms send cycle. The two hex ID characters select the
 * machine location, so one line of traffic can carry readings for many parts of the machine.
 * Angles use the same byte order and scale as the OBMENO_TR decoder.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading.Tasks;
using obmeno.Util;

namespace obmeno.Sensors
{
    internal class CL_Sensor_Parser_Vemcon
    {
        /// <summary>
        /// Skips the seven-character prefix, takes a two-character hex ID, skips any one character,
        /// then takes four angle characters; everything after that is ignored.
        /// </summary>
        private string m_csRegEx_Vemcon = @"(^[\w]{7}(?<SensorID>[\w]{2}).(?<Angle>[\w]{4}))";

        public async Task Parser(CL_Sensor_Parser _cl_Parser, string _cs_Data)
        {
            
            Regex RegEx = new Regex(m_csRegEx_Vemcon);
            MatchCollection Matches = RegEx.Matches(_cs_Data);
            foreach (Match Match in Matches)
            {
                int SensorID = _cl_Parser.GetAdressFromHex(Match.Result("${SensorID}"));
                double Angle = GetAngleFromHex_Vemcon(Match.Result("${Angle}"));

                // With the fixed 50 ms cycle, a sensor counts as timed out after about 150 ms
                // without a frame.
                _cl_Parser.UpdateOrAddSensor(GetLocation(SensorID), SensorID, Angle, 50);
            }
        }

        /// <summary>
        /// Same little-endian, hundredths-of-a-degree decoding as the OBMENO_TR format: "3412"
        /// becomes 0x1234 = 4660, which gives 46.60 degrees.
        /// </summary>
        private double GetAngleFromHex_Vemcon(string _cs_Angle)
        {
            double d_Value = double.NaN;
            Regex ByteSplit = new Regex(@"(?<Byte_1>[\w]{2})(?<Byte_2>[\w]{2})");
            MatchCollection Matches = ByteSplit.Matches(_cs_Angle);
            foreach (Match Match in Matches)
            {
                string cs_Bytes = Match.Result("${Byte_2}") + Match.Result("${Byte_1}");
                UInt32 u32_Wert = 0;
                if (UInt32.TryParse(cs_Bytes, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out u32_Wert))
                    d_Value = (u32_Wert / 100.0);
            }
            
            return d_Value;
        }
        /// <summary>
        /// Turns each pair of hex characters into one byte, so "AB12" gives {0xAB, 0x12}. An
        /// odd-length input makes the last Substring call throw.
        /// </summary>
        private byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }


        /// <summary>
        /// IDs are the decimal values of the hex pair, so "84" is 132, the lengthwise upper
        /// carriage, and "8A" is 138, Boom_2.
        /// </summary>
        private static eSensorLocation GetLocation(int _n_SensorID)
        {
            switch (_n_SensorID)
            {
                case 132: return eSensorLocation.UpperCarriage_Lengthwise;//2
                case 134: return eSensorLocation.UpperCarriage_Crosswise;//1
                case 136: return eSensorLocation.Boom_1;
                case 138: return eSensorLocation.Boom_2;
                case 139: return eSensorLocation.Boom_3;
                case 140: return eSensorLocation.Stick;
                case 142: return eSensorLocation.Bucket;
                case 144: return eSensorLocation.TiltBucket;
                case 150: return eSensorLocation.Mast;
                // These IDs land in None just like the default case, so their readings share the
                // None entry with every unmapped ID and overwrite one another.
                case 133: return eSensorLocation.None;
                case 135: return eSensorLocation.None;
                case 137: return eSensorLocation.None;
                case 141: return eSensorLocation.None;
                case 143: return eSensorLocation.None;
                default: return eSensorLocation.None;
            }
        }
    }
}
