/*
 * Reads a split receiver reply into Position_Mode. Praser dispatches on the first field, and only
 * the gpm/PVTMode reply reaches Parser_Modus, which maps the second field to Basis or Rover.
 */
using System;
using System.IO.Ports;

using static obmeno.Receiver.Konfig.CL_Receiver_Data;


namespace obmeno.Receiver.Konfig
            {
    static class CL_Receiver_Parser_Basis_V1
        {
        internal static Receiver_Data Praser(String[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
            {
            switch (_arr[0])
           {
            case
                "$R: gpm\r\n" + "  PVTMode":

             return Parser_Modus(_arr, _Data, _CL_Receiver);
       
            default:		
                break;

            }

            return _Data;

            }




        internal static Receiver_Data Parser_Modus(String[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
            {

            // The cases include a leading space, so the field must arrive untrimmed. Any other
            // value leaves Position_Mode unchanged.
            switch (_arr[1])
                {


                case
                    " Static":
                 _Data.Position_Mode = ePositionMode.Basis;
                    break;


                case
                    " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                   break;
            }


            return _Data;
            }



        }
    }
