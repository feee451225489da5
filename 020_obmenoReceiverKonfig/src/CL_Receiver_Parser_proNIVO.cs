using System;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Kapselt alle benötigten Methoden, um die einzelnen Antworten des Empfängers in ein für C# nutzbares Format zu überführen
    /// </summary>
    static class CL_Receiver_Parser_proNIVO
    {
        /// <summary>
        /// Ermittelt anhand des Eröffnungsstring den Empfängertypen und delegiert den Antwortstring an den Parser des Empfängertypen
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Praser(String _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _clReveiver)
        {
            // The maker is set on every reply, even on error replies, so the data always names
            // this maker once a reply has come in.
            _Data.Hersteller = eReceiverHersteller.proNIVO;

            //Wenn das Feld Message fehlt, liegt ein error vor
            if (_str.StartsWith("ERROR:Message missing field"))
                return _Data;

            // The type is only detected once; after that, replies go straight to the type parser.
            if(_Data.Receivertyp == eReceiverType.Unknown)
                _Data = PraserReceiverTyp(_str, _Data, _clReveiver);

            switch (_Data.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Parser_MiraQLX_S2.Praser(_str, _Data, _clReveiver);
            }
            return _Data;
        }

        /// <summary>
        /// Ermittelt den Receivertypen, wenn dieser bisher unbekannt ist
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data PraserReceiverTyp(String _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _clReveiver)
        {
            // SN takes the word characters after the serial query echo. An empty match still
            // succeeds and sets the type with an empty serial number.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(#GET,SERIAL,(?<SN>[\w\d]*)\.*)", System.Text.RegularExpressions.RegexOptions.Singleline);

            var match = regex.Match(_str);

            if (match.Success)
            {
                // Any serial reply is taken to mean this type, since it is the only type this
                // maker has here.
                _Data.Receivertyp = eReceiverType.MiraQLX_S2;
                _Data.SN_Receiver = match.Result("${SN}");
            }

            return _Data;
        }
    }
}
