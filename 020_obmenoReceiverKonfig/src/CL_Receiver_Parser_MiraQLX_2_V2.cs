/*
 * Routes one tokenized answer from the MiraQLX_2 V2 receiver into Receiver_Data. Praser switches
 * on the first token, and on the second token for CFG. It hands CFG FRQ, DLK and MODE answers to
 * the methods of the same names in CL_Receiver_Parser_MiraQLX_2, and returns any other answer's
 * _Data unchanged. The parsers here update Receiver_Data. When ToSet_Data names a target mode or
 * correction source that differs from the value just read, they call back into CL_Receiver to
 * apply it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text.RegularExpressions;
using System.Globalization;

using obmeno.Util;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_MiraQLX_2_V2
    {
        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // _arr must hold at least one token, and two for CFG, otherwise indexing throws
            // IndexOutOfRangeException. A CFG answer whose second token is not FRQ breaks out and
            // returns _Data unchanged.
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

        #region Parser

        #region Receivermodus

        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {
                case "ROVER":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
                case "BASE":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
            }
            // This check runs even when _arr[1] was neither ROVER nor BASE; it then compares the
            // previous Position_Mode. A target of Unknown turns the check off.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            return _Data;
        }
        #endregion


        #region Funkmodem

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Example: tokens DLK UHF 10 3 give AktiverKanal 10 and Protokoll 30 + (3 - 1) = 32.
            // Only the first character of _arr[3] is read, so 3X still gives 32.
            _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(_arr[2]);
            _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(30 + (int.Parse(_arr[3].Substring(0, 1)) - 1));
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Protokoll(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanalliste(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            // Kanalliste ermitteln
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null) _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();

            // Antwort aus mehreren Antworten sinnvoll zusammenbauen
            string antwort = string.Empty;
            // The tokens are rejoined with single spaces so the regex sees CFG FRQ as one phrase.
            // The first token starts the string with no leading space.
            foreach (string s in _arr) if(string.IsNullOrEmpty(antwort)) antwort = s; else antwort = antwort + " " + s;

            Regex myRegex1 = new Regex(@"CFG FRQ (?<Antwort>.*)");
            MatchCollection myMatches1 = myRegex1.Matches(antwort);
            foreach (Match m1 in myMatches1)
            {
                String _Antwort = m1.Result("${Antwort}");
                if (!string.IsNullOrEmpty(_Antwort))
                {
                    // Example: CFG FRQ 5 450.125 splits into 5 and 450.125, giving Kanal 5 and RX
                    // 450.125. The same second field also fills TX.
                    string[] _Ergebnis = _Antwort.Split(' ');
                    CL_Receiver_Data.Receiver_Funkmodemkanal _Funkmodemkanal = default(CL_Receiver_Data.Receiver_Funkmodemkanal);
                    _Funkmodemkanal.Kanal = int.Parse(_Ergebnis[0], ci);
                    _Funkmodemkanal.RX = double.Parse(_Ergebnis[1], ci);
                    _Funkmodemkanal.TX = double.Parse(_Ergebnis[1], ci);

                    // Contains skips an entry equal to one already collected, so reading the same
                    // channel again does not grow the list.
                    if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(_Funkmodemkanal))
                        _Data.Einstellungen_Funkmodem.Kanalliste.Add(_Funkmodemkanal);
                }
            }
            return _Data;
        }


        #endregion


        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // UHF also reads the channel and protocol from the same tokens through
            // CL_Receiver_Parser_MiraQLX_2.Parser_Funkmodem_Funkkanal. A source not listed here
            // leaves Empfang_Korrekturdaten as it was.
            switch (_arr[1])
            {
                case "UHF":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    // Funkmodem-Einstellungen
                    _Data = CL_Receiver_Parser_MiraQLX_2.Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);

                    break;
                case "HPC":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                    break;
                case "VRS":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM;
                    break;
            }
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
            {
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                {
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            }
            return _Data;
        }

        #endregion
    }
}
