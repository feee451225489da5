/*
 * Handles one comma-separated reply from a Spectra receiver. It marks the data as Spectra and
 * either detects the model or passes the reply to the SP80 parser. PM_800 and SP_60 replies are
 * returned without being parsed.
 */
using System;

namespace obmeno.Receiver.Konfig {
    internal static class CL_Receiver_Praser_Spectra {
        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, CL_Receiver_Data.Receiver_Data _Data,
                                                              CL_Receiver _CL_Receiver) {
            _Data.Hersteller = eReceiverHersteller.Spectra;
            // The fields are split once here and shared by both detection and
            // CL_Receiver_Parser_SP80, so both use the same indexes.
            string[] arr = _str.Split(',');
            switch (_Data.Receivertyp) {
                case eReceiverType.Unknown:
                    return PraserReceiverTyp(arr, _Data, _CL_Receiver);
                // PM_800 and SP_60 only get the Hersteller update. The reply content is not read.
                case eReceiverType.PM_800:
                    return _Data;
                case eReceiverType.SP_60:
                    return _Data;
                case eReceiverType.SP_80:
                    return CL_Receiver_Parser_SP80.Praser(arr, _Data, _CL_Receiver);
                default:
                    break;
            }
            return _Data;
        }

        /// <summary>
        /// Expects "RID" at index 1, the model at 2, the firmware at 3 and the serial at 8. A reply
        /// with fewer than two fields is ignored.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data PraserReceiverTyp(string[] _arr,
                                                                         CL_Receiver_Data.Receiver_Data _Data,
                                                                         CL_Receiver _CL_Receiver) {
            if (_arr.Length > 1 && _arr[1] == "RID") {
                switch (_arr[2]) {
                    case "SP80":
                        _Data.Receivertyp = eReceiverType.SP_80;
                        break;
                }
                // Firmware and serial are written for any RID reply. With a model other than
                // "SP80", those fields are filled in while Receivertyp stays Unknown.
                _Data.FW_Version = _arr[3];
                _Data.SN_Receiver = _arr[8];
            }
            return _Data;
        }
    }
}
