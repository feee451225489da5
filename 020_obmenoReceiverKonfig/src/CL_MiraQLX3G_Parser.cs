/*
 * Reads receiver replies into a Receiver_Data value and asks CL_Receiver to change the receiver
 * when a read setting differs from the requested one. Praser takes a reply already split into
 * tokens and routes it by its first token to the mode handler or the correction-source handler.
 * These handlers return the changed copy, and the caller has to store it because Receiver_Data is
 * a struct. PraserModem instead scans a whole raw text with regular expressions and updates the
 * data through ref. It fills the channel list first, then the active channel, then the protocol,
 * because the active channel is found by looking up its RX frequency in that list.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    static class CL_MiraQLX3G_Parser
    {

        /// <summary>
        /// Any first token other than the two cases leaves _Data unchanged. The mode case label
        /// contains a line break and indentation, so _arr[0] must carry them exactly as written.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data,CL_Receiver _CL_Receiver)
        {
            switch (_arr[0])
            {

                case ("$R: gpm\r\n  PVTMode"):
                    _Data = Parser_Modus(_arr, _Data,_CL_Receiver);
                    break;
                case ("$R: gdio"):
                    _Data = Parser_Korrekturdatenquelle(_arr, _Data,_CL_Receiver);
                    break;
                default:
                    break;
            }
            return _Data;
        }

        /// <summary>
        /// _arr[1] keeps its leading space: " Static" sets Basis, " Rover" sets Rover, and anything
        /// else keeps the earlier Position_Mode. Position_Mode stays the value that was read, not
        /// the one requested.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {

                case (" Static"):
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
                case (" Rover"):
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
                default:
                    break;
            }


            // Unkown in ToSet_Data means no mode was requested. A switch is triggered only when
            // the requested mode differs from the one read: for example, reading Rover while Basis
            // is requested calls Receiver_Modus_Einstellen(Basis).
            if (_Data.ToSet_Data.e_PositionMode!= ePositionMode.Unkown)
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }


            return _Data;
        }

        #region Funkmodem

        /// <summary>
        /// Each of the three parts is optional, and the method returns true whatever it finds. An
        /// exception from a channel-list entry is not caught here and passes through to the caller.
        /// </summary>
        internal static bool PraserModem(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Text.RegularExpressions.Regex reg;
            System.Text.RegularExpressions.Match match;
            string result;



            // Captures one channel-list entry of five comma-separated fields that starts at "CH"
            // and ends in "mW", e.g. "CH 2, TX 440.100 MHz, RX 440.100 MHz, High, 500mW". Every
            // entry found is handed on in text order.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<Data>CH[^,]+(,[^,]+){4}mW)");
            System.Text.RegularExpressions.MatchCollection mc = r.Matches(_str);

            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                string Daten = m.Result("${Data}");
                Parser_Funkmodem_Funkkanalliste(Daten, ref _Data, _CL_Receiver);
            }



            // Funkkanal
            reg = new System.Text.RegularExpressions.Regex(@"(?<Data>TX \d*.\d* MHz, RX \d*.\d* MHz[^\,])");
            // The pattern requires one non-comma character after the RX "MHz". Channel-list
            // entries, where a comma follows, are therefore not taken as the active channel. The
            // dots in the pattern match any character.
            match = reg.Match(_str);
            if (match.Success)
            {
                result = match.Result("${Data}");
                Parser_Funkmodem_Funkkanal(result, ref _Data, _CL_Receiver);
            }



            // Protokoll
            reg = new System.Text.RegularExpressions.Regex(@"(?<Data>\d)COM3\>");
            // Captures the single digit written directly before "COM3>".
            match = reg.Match(_str);
            if (match.Success)
            {
                result = match.Result("${Data}");
                Parser_Funkmodem_Protokoll(result, ref _Data, _CL_Receiver);
            }

            return true;
        }

        /// <summary>
        /// Reads the RX frequency and sets AktiverKanal to the number of the list entry with
        /// exactly that RX. If several entries match, the last one wins; if none matches or the
        /// list is null, AktiverKanal keeps its value. A failed match makes Result throw, and any
        /// exception gives false.
        /// </summary>
        internal static bool Parser_Funkmodem_Funkkanal(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

            try
            {

                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(TX (?<tx>(\d)+.(\d+)) MHz, RX (?<rx>(\d+).(\d+)) MHz)", System.Text.RegularExpressions.RegexOptions.None);
                System.Text.RegularExpressions.Match match = reg.Match(_str);
                string str_RX = match.Result("${rx}");
                double rx = Double.Parse(str_RX, cultInfo);

                if(_Data.Einstellungen_Funkmodem.Kanalliste!=null)
                    foreach (CL_Receiver_Data.Receiver_Funkmodemkanal funkmodemkanal in _Data.Einstellungen_Funkmodem.Kanalliste)
                    {
                        if (funkmodemkanal.RX == rx)
                            _Data.Einstellungen_Funkmodem.AktiverKanal = funkmodemkanal.Kanal;
                    }

                return true;
            }
            catch
            {
                return false;
            }
        }

        internal static bool Parser_Funkmodem_Protokoll(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            try
            {
                // The digit is shifted by 10 onto eRadioProtocol, so "3" gives (eRadioProtocol)13.
                // An empty capture makes int.Parse throw; the method then returns false and leaves
                // Protokoll unchanged.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<Protokoll>[0-9]*$)", System.Text.RegularExpressions.RegexOptions.None);
                System.Text.RegularExpressions.Match match = reg.Match(_str);
                _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(int.Parse(match.Result("${Protokoll}")) + 10);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one Receiver_Funkmodemkanal from a list entry. There is no try block here, so a
        /// failed match or parse throws to the caller.
        /// </summary>
        internal static bool Parser_Funkmodem_Funkkanalliste(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
            string sttToParse;
            sttToParse = _str;
            //CH Channel no, TX Frequency, RX Frequency, Sensitivity, Power
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"CH (?<Kanalnummer>\d*)");
            System.Text.RegularExpressions.Match match = reg.Match(sttToParse);
            string str_Kanalnummer = match.Result("${Kanalnummer}");
            
            reg = new System.Text.RegularExpressions.Regex(@"(?<TX>TX (?<TxFrequenz>\d*.\d*) MHz)");
            match = reg.Match(sttToParse);
            string str_TxFrequenz = match.Result("${TxFrequenz}");
            double TxFrequenz = Double.Parse(str_TxFrequenz, cultInfo);
            // A TX frequency of 448 or more is stored as 0; for example, "TX 450.000 MHz" gives TX
            // 0. RX is kept as read.
            if (TxFrequenz >= 448)
                TxFrequenz = 0;

            reg = new System.Text.RegularExpressions.Regex(@"(?<RX>RX (?<RxFrequenz>\d*.\d*) MHz)");
            match = reg.Match(sttToParse);
            string str_RxFrequenz = match.Result("${RxFrequenz}");
            double RxFrequenz = Double.Parse(str_RxFrequenz, cultInfo);

            // Channel "0" is parsed but never stored, and it does not create the list either.
            if (str_Kanalnummer == "0")
                return true;


            // The list is created only when the first entry is stored, so it stays null until
            // then.
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
            // If an entry with the same number already exists, it keeps its old frequencies and
            // the newly parsed values are dropped.
            foreach (CL_Receiver_Data.Receiver_Funkmodemkanal _FunkmodemKanal in _Data.Einstellungen_Funkmodem.Kanalliste)
            {
                if (_FunkmodemKanal.Kanal.ToString() == str_Kanalnummer)
                {
                    return true;
                }
            }
            CL_Receiver_Data.Receiver_Funkmodemkanal FunkmodemKanal = new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = int.Parse(str_Kanalnummer), TX = TxFrequenz, RX = RxFrequenz };
            _Data.Einstellungen_Funkmodem.Kanalliste.Add(FunkmodemKanal);
            return true;

        }
        #endregion

        #region Korrekturdaten


        /// <summary>
        /// _arr[3], with its leading space, picks the source: " auto" and the protocol names mean
        /// Funkmodem, and " none" means Verbindung. DC1, DC2 and anything else keep the earlier
        /// Empfang_Korrekturdaten.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[3])
            {
                case (" auto"):
                case (" RTCMv2"):
                case (" RTCMv3"):
                case (" CMRv2"):
                case (" RTCMV"):
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    break;
                case (" none"):
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                    break;
                case (" DC1"):
                    break;
                case (" DC2"):
                    break;
                default:
                    break;
            }
            // Unknown means nothing was requested. Otherwise, a read value that differs makes
            // CL_Receiver set the requested source, while Empfang_Korrekturdaten keeps the value
            // that was read.
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                {
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            return _Data;
        }

        #endregion

    }
}
