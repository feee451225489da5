/*
 * Handles one text reply from a HiTarget receiver. It marks the data as HiTarget, drops replies
 * that start with a fixed error prefix, and passes the reply to a model-specific parser based on
 * the Receivertyp already known. While the type is Unknown, the reply is instead checked for an
 * identification pattern that sets the type, serial number and firmware. The updated Receiver_Data
 * is returned, so callers should keep the return value.
 */
using System;

namespace obmeno.Receiver.Konfig {
    internal static class CL_Receiver_Praser_HiTarget {
        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, CL_Receiver_Data.Receiver_Data _Data,
                                                              CL_Receiver _CL_Receiver) {
            // Hersteller is set before any check, so even an error reply or an unrecognised line
            // marks the receiver as HiTarget.
            _Data.Hersteller = eReceiverHersteller.HiTarget;
            if (_str.StartsWith("ERROR:Message missing field"))
                return _Data;

            // Splitting is on single spaces, so two spaces in a row give an empty field and move
            // every later index up by one.
            string[] arr = _str.Split(' ');

            switch (_Data.Receivertyp) {
                case eReceiverType.Unknown:
                    return PraserReceiverTyp(arr, _Data, _CL_Receiver);
                case eReceiverType.MiraQLX_II:
                    // The MiraQLX_II parser gets the split fields, while the S1 and iRTK5 parsers
                    // receive the raw string and do their own splitting.
                    return CL_Receiver_Parser_MiraQLX_2.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Parser_MiraQLX_S1.Praser(_str, _Data, _CL_Receiver);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Parser_iRTK5.Praser(_str, _Data, _CL_Receiver);
            }
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data PraserReceiverTyp(string[] _arr,
                                                                         CL_Receiver_Data.Receiver_Data _Data,
                                                                         CL_Receiver _CL_Receiver) {
            // A reply with fewer than two fields leaves _Data unchanged, so the type stays Unknown
            // and the next reply goes through detection again.
            if (_arr.Length < 2)
                return _Data;
            // Layout read when field 1 is "HTB": the model at index 2, the serial at index 4, the
            // firmware at index 5. Index 3 is not read.
            if (_arr[1] == "HTB") {
                switch (_arr[2]) {
                    case "V90":
                        _Data.Receivertyp = eReceiverType.MiraQLX_II;
                        _Data.SN_Receiver = _arr[4];
                        _Data.FW_Version = _arr[5];
                        break;
                    case "V96":
                        _Data.Receivertyp = eReceiverType.MiraQLX_S1;
                        _Data.SN_Receiver = _arr[4];
                        _Data.FW_Version = _arr[5];
                        _Data.Libelle.HasEBM = true;
                        break;
                    // "iRTK4" is also mapped to MiraQLX_S1. A model string that matches no case
                    // leaves every field, including Receivertyp, unchanged.
                    case "iRTK4":
                        _Data.Receivertyp = eReceiverType.MiraQLX_S1;
                        _Data.SN_Receiver = _arr[4];
                        _Data.FW_Version = _arr[5];
                        _Data.Libelle.HasEBM = true;
                        break;
                    case "iRTK5":
                        _Data.Receivertyp = eReceiverType.iRTK5;
                        _Data.SN_Receiver = _arr[4];
                        _Data.FW_Version = _arr[5];
                        _Data.Libelle.HasEBM = true;
                        break;
                }
            }
            return _Data;
        }
    }
}
