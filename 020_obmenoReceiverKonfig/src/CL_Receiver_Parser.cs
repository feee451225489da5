/*
 * Routes one received text line to a vendor parser chosen by the line's leading prefix, testing
 * the prefixes in the order shown so the first match wins; a line that matches no prefix returns
 * the passed data unchanged.
 */
using obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Class zum parsen
    /// </summary>
    internal static class CL_Receiver_Parser
    {
        internal static Receiver_Data Parser(string _str, ref Receiver_Data _Receiver_Daten, CL_Receiver _CL_Receiver)
        {
            if (_str.StartsWith("$PASHR")) return CL_Receiver_Praser_Spectra.Praser(_str, _Receiver_Daten, _CL_Receiver);

            if (_str.StartsWith("$R")) return CL_Receiver_Praser_Septentrio.Praser(_str, _Receiver_Daten, _CL_Receiver);

            if (_str.StartsWith(CL_Receiver.m_csHiTargetIndex))
            {
                // Replace removes every occurrence of the index marker, not only the leading one,
                // before the rest of the line goes to the HiTarget parser.
                _str = _str.Replace(CL_Receiver.m_csHiTargetIndex, string.Empty);
                return CL_Receiver_Praser_HiTarget.Praser(_str, _Receiver_Daten, _CL_Receiver);
            }

            if (_str.StartsWith("@GNSS") || _str.StartsWith("@GEINS"))
            {
                return CL_Receiver_Praser_Hemisphere.Praser(_str, ref _Receiver_Daten, _CL_Receiver);
            }

            if (_str.StartsWith(@"#GET") || _str.StartsWith("$INS.NAVI")) return CL_Receiver_Parser_proNIVO.Praser(_str, _Receiver_Daten, _CL_Receiver);

            return _Receiver_Daten;
        }
    }
}
