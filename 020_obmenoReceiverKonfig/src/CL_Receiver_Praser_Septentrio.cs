/*
 * Interprets text received from a Septentrio receiver. While the model is Unknown, the raw text is
 * searched for model names and a firmware version. After that, each line is split on commas and
 * passed to that model's parser. PraserModem routes modem text by model separately.
 */
using System;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Praser_Septentrio
    {
        internal static Receiver_Data Praser(String _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            _Data.Hersteller = eReceiverHersteller.Septentrio;
            // Hersteller is set before this check, so it is set even for these skipped lines,
            // which are returned unchanged.
            if (_str.StartsWith("$R? PASHQ,RID:") || _str.StartsWith("$R? HLOG"))
                return _Data;
            // The split is done for every line, but the Unknown branch gets the raw string,
            // because detection searches the whole text.
            var arr = _str.Split(',');
            switch (_Data.Receivertyp)
            {
                case eReceiverType.Unknown:
                    return PraserReceiverTyp(_str, _Data, _CL_Receiver);
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_Receiver_Parser_Basis_V1.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_Receiver_Parser_Basis_V2.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_Receiver_Parser_Receiverbox_V1.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_Receiver_Parser_Receiverbox_V2.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_Receiver_Parser_U3.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.MiraQLX_3G:
                    return CL_MiraQLX3G_Parser.Praser(arr, _Data, _CL_Receiver);
                case eReceiverType.GARMENIX_3L:
                    return CL_GARMENIX3L_Parser.Praser(arr, _Data, _CL_Receiver);
            }
            return _Data;
        }

        internal static Receiver_Data PraserReceiverTyp(String cs, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            if (cs.Contains("firmware version="))
            {
                // Matches the literal text, one non-word character, digits and dots captured as
                // FW, and one more non-word character. firmware version="4.14.4" gives 4.14.4.
                // With several matches, the last one wins.
                var regex = new System.Text.RegularExpressions.Regex(
                    @"(firmware version=\W(?<FW>[\d.]*)\W)",
                    System.Text.RegularExpressions.RegexOptions.Singleline);
                var matches = regex.Matches(cs);

                if (matches.Count > 0)
                {
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        _Data.FW_Version = match.Result("${FW}");
                    }
                }
            }
            // The first hit wins. AsteRx-U3 is tested before AsteRx-U because the shorter text is
            // part of the longer one. With no hit, Receivertyp is left as it is, so the next line
            // is sent to detection again.
            if (cs.Contains("AsteRx2eL_HDC") || cs.Contains("AsteRx3_HDC"))
            {
                _Data.Receivertyp = eReceiverType.OBMENO_Basis_V1;
            }
            else if (cs.Contains("PolaRx5"))
            {
                _Data.Receivertyp = eReceiverType.OBMENO_Basis_V2;
            }
            else if (cs.Contains("AsteRx2eL_OEM"))
            {
                _Data.Receivertyp = eReceiverType.GARMENIX_3L;
            }
            else if (cs.Contains("Altus GARMENIX3G"))
            {
                _Data.Receivertyp = eReceiverType.MiraQLX_3G;
            }
            else if (cs.Contains("AsteRx2eH_PRO"))
            {
                _Data.Receivertyp = eReceiverType.OBMENO_ReceiverBox_V1;
            }
            else if (cs.Contains("AsteRx-U3"))
            {
                _Data.Receivertyp = eReceiverType.OBMENO_U3;
            }
            else if (cs.Contains("AsteRx-U"))
            {
                _Data.Receivertyp = eReceiverType.OBMENO_ReceiverBox_V2;
            }
            return _Data;
        }

        /// <summary>
        /// Only three models delegate here. The result is true in every case, so it does not show
        /// whether anything was parsed.
        /// </summary>
        internal static bool PraserModem(String _str, ref Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_Data.Receivertyp)
            {
                case eReceiverType.MiraQLX_3G:
                    CL_MiraQLX3G_Parser.PraserModem(_str, ref _Data, _CL_Receiver);
                    break;
                case eReceiverType.GARMENIX_3L:
                    CL_GARMENIX3L_Parser.PraserModem(_str, ref _Data, _CL_Receiver);
                    break;
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    CL_Receiver_Parser_Receiverbox_V1.PraserModem(_str, ref _Data, _CL_Receiver);
                    break;
            }
            return true;
        }
    }
}
