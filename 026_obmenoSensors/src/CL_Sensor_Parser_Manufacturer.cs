/*
 * Splits the buffered text into frames by their leading characters and hands each frame to the
 * matching maker's decoder. The pattern has three alternatives: "e0CFFE5" plus nineteen characters
 * for Vemcon, "t18" plus ten for Contelec, and "e000009" plus seven for OBMENO_TR. Each
 * alternative is followed by a run of word characters that consumes the rest of the line up to a
 * non-word character such as \r.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using obmeno.Util;

namespace obmeno.Sensors
{
    internal class CL_Sensor_Parser_Manufacturer
    {
        private string m_csRegEx_Manufacturer = @"((?<Vemcon>(e0CFFE5[\w]{19}))[\w]*)|((?<Contelec>(t18[\w]{10}))[\w]*)|((?<OBMENO_TR>(e000009[\w]{7}))[\w]*)";

        private CL_Sensor_Parser_Contelec Sensor_Parser_Contelec = new CL_Sensor_Parser_Contelec();
        private CL_Sensor_Parser_OBMENO_TR Sensor_Parser_OBMENO_TR = new CL_Sensor_Parser_OBMENO_TR();
        private CL_Sensor_Parser_Vemcon Sensor_Parser_Vemcon = new CL_Sensor_Parser_Vemcon();

        public async Task Parser(CL_Sensor_Parser _cl_Parser, string _cs_Data)
        {
            Regex RegEx = new Regex(m_csRegEx_Manufacturer);
            MatchCollection Matches = RegEx.Matches(_cs_Data);
            foreach (Match Match_Manufacturer in Matches)
            {
                // Only the alternative that matched fills its group, so the other two results are
                // empty and are skipped. Each decoder receives only the fixed-length captured
                // frame, not the trailing run.
                string csResult_Contelec = Match_Manufacturer.Result("${Contelec}");
                if (!string.IsNullOrEmpty(csResult_Contelec))
                {
                    await Sensor_Parser_Contelec.Parser(_cl_Parser, csResult_Contelec);
                }

                string csResult_OBMENO_TR = Match_Manufacturer.Result("${OBMENO_TR}");
                if (!string.IsNullOrEmpty(csResult_OBMENO_TR))
                {
                    await Sensor_Parser_OBMENO_TR.Parser(_cl_Parser, csResult_OBMENO_TR);
                }

                string csResult_Vemcon = Match_Manufacturer.Result("${Vemcon}");
                if (!string.IsNullOrEmpty(csResult_Vemcon))
                {
                    await Sensor_Parser_Vemcon.Parser(_cl_Parser, csResult_Vemcon);
                }
            }
        }
    }
}
