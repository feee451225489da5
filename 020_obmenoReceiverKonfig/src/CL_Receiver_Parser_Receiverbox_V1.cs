/*
 * Turns receiver and radio-modem replies into fields of Receiver_Data. Praser takes a reply
 * already split into pieces and acts only on the position-mode reply. PraserModem scans a whole
 * received text with three patterns: each channel-table entry goes to
 * Parser_Funkmodem_Funkkanalliste, a "TX … MHz, RX … MHz" line to Parser_Funkmodem_Funkkanal, and
 * a digit in front of "COM3>" to Parser_Funkmodem_Protokoll. The current channel is found by
 * looking up its RX frequency, so the table has to be filled first; within one PraserModem call
 * the table entries are handled before the current-channel line.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_Receiverbox_V1
    {
        #region Receiver

        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Exact match on the first piece; any other reply returns _Data unchanged. The mode
            // reply is passed to CL_Receiver_Parser_Basis_V2.Parser_Modus, not to this class's
            // Parser_Modus.
            switch (_arr[0])
            {
                case "$R: gpm\r\n  PVTMode":
                    return CL_Receiver_Parser_Basis_V2.Parser_Modus(_arr, _Data, _CL_Receiver);
                default:
                    return _Data;
            }
        }
        
        #region PositionsMode
        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The value is compared with its leading space, as left by splitting the reply on
            // commas; any other value leaves Position_Mode as it was.
            switch (_arr[1])
            {
                case " Static":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
                case " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
            }
            return _Data;
        }
        #endregion

        #endregion

        #region Funkmodem
        /// <summary>
        /// Returns true in every case, whatever the sub-parsers return, and changes _Data through
        /// the ref parameter.
        /// </summary>
        internal static bool PraserModem(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // CH00, 458.9000000, 0.000, 12500, 9600, 9600, 4FSK, 0, 0, 0, 2, 5, 20, 597, 597, 21, 20, HIGH,1000mW,0,0,0,0
            Regex regex = new Regex("(?<Data>CH[^,]+(,[^,]+){3}mW)");
           
            //hole mehrere Empfangenen Strings
            MatchCollection matchescollection = regex.Matches(_str);
            // Each match runs from "CH" over three more comma-separated fields and has to end
            // directly with "mW"; every match is parsed on its own.
            foreach (Match Antworten in matchescollection)
            {
                string Daten = Antworten.Result("${Data}");
                Parser_Funkmodem_Funkkanalliste(Daten, ref _Data, _CL_Receiver);
            }
            //hole den aktuellen Empfangsstring
            Regex regex2 = new Regex("(?<Data>TX \\d*.\\d* MHz, RX \\d*.\\d* MHz[^\\,])");
            Match match2 = regex2.Match(_str);
            if (match2.Success)
            {
                string Daten = match2.Result("${Data}");
                Parser_Funkmodem_Funkkanal(Daten, ref _Data, _CL_Receiver);
            }

            // holt Empfangsstring Protokoll
            regex2 = new Regex("(?<Data>\\d)COM3\\>");
            match2 = regex2.Match(_str);
            if (match2.Success)
            {
                string Daten = match2.Result("${Data}");
                Parser_Funkmodem_Protokoll(Daten, ref _Data, _CL_Receiver);
            }


            return true;
        }
        #region Funkkanalliste
        /// <summary>
        /// Takes the channel of the list whose RX frequency is the RX of the current TX/RX line as
        /// the active channel; any failure to parse returns false instead of throwing.
        /// </summary>
        internal static bool Parser_Funkmodem_Funkkanal(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            try
            {
                Regex regex = new Regex("RX (?<RX>\\d*.\\d*) MHz", RegexOptions.None); //Regulärer Ausdruck
                Match match = regex.Match(_str);

                // If no RX value is found, the parse throws and the catch returns false, leaving
                // AktiverKanal unchanged.
                double Antwort_RX = double.Parse(match.Result("${RX}"), CultureInfo.InvariantCulture);
                // Doubles are compared exactly, so a channel matches only if its RX was parsed to
                // the same value; if several channels match, the last in the list wins, and a null
                // list changes nothing but still returns true.
                if (_Data.Einstellungen_Funkmodem.Kanalliste != null)
                    foreach (CL_Receiver_Data.Receiver_Funkmodemkanal kanal in _Data.Einstellungen_Funkmodem.Kanalliste)
                        if (kanal.RX == Antwort_RX) _Data.Einstellungen_Funkmodem.AktiverKanal = kanal.Kanal;

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region Funkkanalliste
        internal static bool Parser_Funkmodem_Funkkanalliste(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo MyCultureInfo_n = CultureInfo.InvariantCulture;
            try
            {
                // An "ERROR" reply to a table query counts as handled and adds nothing.
                if (_str == "ERROR")
                    return true;

                Regex regex = new Regex("(?<Antwort>CH.*)");
                Match match = regex.Match(_str);
                if (match.Success)
                {
                    string Antwort = match.Result("${Antwort}");
                    if (!string.IsNullOrEmpty(Antwort))
                    {
                        // Needs "CH " with a space before the digits; if there are none, int.Parse
                        // at the add step throws and the method returns false.
                        Regex regex1 = new Regex("CH (?<Kanalnummer>\\d*)");
                        Match match1 = regex1.Match(Antwort);
                        string _kanal = match1.Result("${Kanalnummer}");
                        // The same pattern is applied to the same text; RX takes the first
                        // frequency and TX the next one, or the first again if there is no second.
                        Regex regex2 = new Regex("(?<FQ>, (?<Frequenz>\\d*.\\d*) MHz)");
                        Match match2 = regex2.Match(Antwort);
                        string _Frequenz = match2.Result("${Frequenz}");
                        double _Frequenz_RX = double.Parse(_Frequenz, MyCultureInfo_n);
                        // Only the first frequency is checked against 448 and set to 0; the second
                        // is taken as it is.
                        if (_Frequenz_RX >= 448)
                            _Frequenz_RX = 0;
                        regex2 = new Regex("(?<FQ>, (?<Frequenz>\\d*.\\d*) MHz)");
                        match2 = match2.NextMatch();
                        if (match2.Success) _Frequenz = match2.Result("${Frequenz}");
                        double _Frequenz_TX = double.Parse(_Frequenz, MyCultureInfo_n);
                        if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                            _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();

                        // A channel already in the list is not added again.
                        foreach (CL_Receiver_Data.Receiver_Funkmodemkanal kanal in _Data.Einstellungen_Funkmodem.Kanalliste)
                        {
                            if (kanal.Kanal.ToString() == _kanal)
                            {
                                return true;
                            }
                        }
                        CL_Receiver_Data.Receiver_Funkmodemkanal _kanal_daten = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                        _kanal_daten.Kanal = int.Parse(_kanal);
                        // The first frequency is stored in TX and the second in RX; "CH 3, 445.5
                        // MHz, 446.0 MHz" gives channel 3 with TX 445.5 and RX 446.0.
                        _kanal_daten.TX = _Frequenz_RX;
                        _kanal_daten.RX = _Frequenz_TX;
                        _Data.Einstellungen_Funkmodem.Kanalliste.Add(_kanal_daten);
                        return true;
                    }
                }
                // Text without "CH" returns false.
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region Funkprotokoll
        internal static bool Parser_Funkmodem_Protokoll(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            try
            {
                Regex regex = new Regex("(?<Protokoll>[0-9]*$)", RegexOptions.None); //Regulärer Ausdruck
                Match match = regex.Match(_str);

                string id = match.Result("${Protokoll}");
                // Adds 10 to map the modem digit back to eRadioProtocol, the reverse of the minus
                // 10 in the command builder; "2" becomes enum value 12, and text without trailing
                // digits makes int.Parse throw, so false is returned.
                _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(int.Parse(id) + 10);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #endregion
    }
}
