/*
 * Selects the SP80 reply parser using the same GetVersion table as the command builders. _1 goes
 * to CL_Receiver_Parser_SP80_V1 and _3 to CL_Receiver_Parser_SP80_V3; any other firmware string
 * returns _Data unchanged.
 */
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Parser_SP80
    {
        internal static Receiver_Data Praser(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (CL_ReceiverBefehle_SP80.GetVersion(_Data.FW_Version))
            {
                case CL_ReceiverBefehle_SP80.eFW_Version._1:
                    return CL_Receiver_Parser_SP80_V1.Praser(_arr, _Data, _CL_Receiver);

                case CL_ReceiverBefehle_SP80.eFW_Version._3:
                    return CL_Receiver_Parser_SP80_V3.Praser(_arr, _Data, _CL_Receiver);
            }

            return _Data;
        }
    }
}
