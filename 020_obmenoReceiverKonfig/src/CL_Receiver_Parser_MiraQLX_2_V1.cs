/*
 * Turns a receiver reply, already split into tokens, into updates on the Receiver_Data object and
 * returns that object. Praser picks a handler by the first token (CFG with FRQ, DLK or MODE) and
 * forwards to methods of CL_Receiver_Parser_MiraQLX_2. The handlers shown change fields on the
 * passed object in place. When ToSet_Data asks for a mode or correction source that differs from
 * the one just read, they call back into CL_Receiver at once to change it. Replies that match no
 * case leave the data unchanged.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Kapselt alle benötigten Methoden, um die einzelnen Antworten des Empfängers in ein für C# nutzbares Format zu überführen
    /// </summary>
    static class CL_Receiver_Parser_MiraQLX_2_V1
    {
        internal static CL_Receiver_Data.Receiver_Data Praser(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // _arr needs at least one token, and a second one when the first is CFG. A CFG reply
            // whose second token is not FRQ reaches the break and returns _Data unchanged.
            switch (_arr[0])
            {
                case "CFG":
                    switch (_arr[1])
                    {
                        case "FRQ":
                            return CL_Receiver_Parser_MiraQLX_2.Parser_Funkmodem_Funkkanalliste(_arr, _Data, _CL_Receiver);
                    }
                    break;


                case "DLK":
                    return CL_Receiver_Parser_MiraQLX_2.Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);


                case "MODE":
                    return CL_Receiver_Parser_MiraQLX_2.Parser_Modus(_arr, _Data, _CL_Receiver);
            }

            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Tokens other than ROVER and BASE leave Position_Mode as it was, but the ToSet check
            // below still compares against that old value.
            switch (_arr[1])
            {
                case "ROVER":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;

                case "BASE":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
            }

            //ToSet 
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);

            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Expects tokens such as {"DLK","UHF","10","3"}. The channel comes from the third
            // token, and the protocol from only the first character of the fourth, computed as 30
            // + digit - 1. So "3" becomes enum value 32, the reverse of the minus-29 encoding used
            // for sending.
            _Data.Einstellungen_Funkmodem.AktiverKanal = Int32.Parse(_arr[2]);
            _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(30 + ((Int32.Parse(_arr[3].Substring(0, 1))) - 1));
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Protokoll(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Returns the data unchanged; nothing is read from the tokens.
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanalliste(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo en = System.Globalization.CultureInfo.InvariantCulture;

            // The list is created on the first reply, so later replies add to the same list.
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();

            // Example: {"CFG","FRQ","5","450.125"} is joined into "CFG FRQ 5 450.125". The regex
            // then captures "5 450.125", which gives Kanal 5 and 450.125, parsed with the
            // invariant culture so the dot is the decimal separator.
            String arrString = string.Empty;
            foreach (String s in _arr)
            {
                if (string.IsNullOrEmpty(arrString))
                    arrString = s;
                else
                    arrString = arrString + " " + s;
            }

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"CFG FRQ (?<Antwort>.*)");

            var matches = regex.Matches(arrString);

            foreach(System.Text.RegularExpressions.Match match in matches)
            {
                String Antwort = match.Result("${Antwort}");
                if (!String.IsNullOrEmpty(Antwort))
                {
                    String[] arrAntwort = Antwort.Split(' ');

                    CL_Receiver_Data.Receiver_Funkmodemkanal kanal = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                    kanal.Kanal = Int32.Parse(arrAntwort[0], en);
                    kanal.RX = Double.Parse(arrAntwort[1], en);
                    kanal.TX = Double.Parse(arrAntwort[1], en);

                    // Contains uses the default equality of Receiver_Funkmodemkanal, so a new
                    // object counts as a duplicate only if that type defines value equality.
                    if(!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(kanal))
                    _Data.Einstellungen_Funkmodem.Kanalliste.Add(kanal);
                }
            }
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(String[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // For UHF, channel and protocol are also read from the same tokens. VRS maps to SIM,
            // and any other token leaves Empfang_Korrekturdaten unchanged before the ToSet check.
            switch (_arr[1])
            {
                case "UHF":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    _Data = CL_Receiver_Parser_MiraQLX_2.Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                    break;

                case "HPC":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                    break;

                case "VRS":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM;
                    break;
            }

            //ToSet 
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);

            return _Data;
        }
    }
}
