using static obmeno.Receiver.Konfig.CL_Receiver_Data;
using obmeno.Receiver.Konfig;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_MiraQLX_2
    {
        /// <summary>
        /// General entry point for any reply; the name is spelled this way and callers use that
        /// spelling.
        /// </summary>
        internal static Receiver_Data Praser(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Praser(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Praser(_arr, _Data, _CL_Receiver);
            }
        }
        /// <summary>
        /// The remaining methods let a caller that already knows the reply type skip the general
        /// entry point, while still choosing the version in the same way.
        /// </summary>
        internal static Receiver_Data Parser_Modus(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Parser_Modus(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Parser_Modus(_arr, _Data, _CL_Receiver);
            }
        }
        internal static Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
            }
        }
        internal static Receiver_Data Parser_Funkmodem_Protokoll(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Parser_Funkmodem_Protokoll(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Parser_Funkmodem_Protokoll(_arr, _Data, _CL_Receiver);
            }
        }
        internal static Receiver_Data Parser_Funkmodem_Funkkanalliste(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Parser_Funkmodem_Funkkanalliste(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Parser_Funkmodem_Funkkanalliste(_arr, _Data, _CL_Receiver);
            }
        }
        /// <summary>
        /// Forwards correction-source replies; the chosen parser may also act on the receiver
        /// through _CL_Receiver.
        /// </summary>
        internal static Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Parser_MiraQLX_2_V1.Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);
                default: return CL_Receiver_Parser_MiraQLX_2_V2.Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);
            }
        }
}
}
