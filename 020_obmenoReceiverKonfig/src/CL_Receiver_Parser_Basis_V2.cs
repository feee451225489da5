/*
 * Interprets reply fields for the Basis_V2 receiver. Praser routes on the first field and handles
 * only the $gpm mode reply, which Parser_Modus turns into Position_Mode. Any other first field
 * returns _Data unchanged.
 */
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Parser_Basis_V2
    {
        internal static Receiver_Data Praser(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[0])
            {
                case "$R: gpm\r\n  PVTMode":
                    return Parser_Modus(_arr, _Data, _CL_Receiver);

                default:
                    return _Data;
            }
        }

        internal static Receiver_Data Parser_Modus(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {
                // Fields keep their leading space, as text after a comma in "PVTMode, Static, ..."
                // would. Values other than Static and Rover leave Position_Mode as it was.
                case " Static":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;

                case " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
            }

            return _Data;
        }
    }
}
