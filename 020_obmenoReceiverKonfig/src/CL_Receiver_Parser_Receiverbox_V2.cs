/*
 * A second reply parser: Praser dispatches a split reply on its first piece to handlers that write
 * into Receiver_Data and return it. The mode and correction-data handlers also compare the parsed
 * value with ToSet_Data and, when a target is set and differs, call back into CL_Receiver to
 * change the receiver. The channel-table handler joins the pieces again before matching, and most
 * steps are written to the log through Logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_Receiverbox_V2
    {
        #region Receiver

        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            obmeno.Util.Logger.writeToLogFile("RB_V2_Parser: " + _arr[0]);
            // Exact match on the first piece; any other reply returns _Data unchanged after
            // logging.
            switch (_arr[0])
            {
                case "$R: gpm\r\n  PVTMode":
                    return Parser_Modus(_arr, _Data, _CL_Receiver);
                case "$R: getUHFRxChannel":
                    return Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                case "$R: getUHFProtocol":
                    return Parser_Funkmodem_Protokoll(_arr, _Data, _CL_Receiver);
                case "$R: getUHFChannelTable":
                    obmeno.Util.Logger.writeToLogFile("RB_V2_Channel");
                    return Parser_Funkmodem_Funkkanalliste(_arr, _Data, _CL_Receiver);
                case "$R: guhm\r\n  UHFMode":
                    return Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);
                default:
                    return _Data;
            }
        }
        #region Korrekturdaten

        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The third piece decides the source: " on" maps to Funkmodem, " off" to Verbindung
            // and anything else to Unknown.
            if (_arr[2] == " on")
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
            else if (_arr[2] == " off")
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
            else
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Unknown;

            // A target of Unknown means nothing is to be set; otherwise a reply of " off" with
            // target Funkmodem, for example, calls
            // Receiver_Korrekturdatenquelle_Einstellen(Funkmodem).
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown) //eingestellt werden soll
            {
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten) //Korrekturdatenquelle nicht stimmt
                {
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            }
            return _Data;
        }
        #endregion
        #region PositionsMode

        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {
                case " Static":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
                case " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
            }
            // An unrecognised mode value keeps the previous Position_Mode, and that old value is
            // what is compared with the target.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown) //eingestellt werden soll
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode) //Positionsmode nicht stimmt
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            
            return _Data;
        }
        #endregion

        #endregion

        #region Funkmodem

        #region Funkkanalliste
        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanalliste(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            obmeno.Util.Logger.writeToLogFile("Parser_Funkmodem_Funkkanalliste");
            
            CultureInfo MyCultureInfo_n = CultureInfo.InvariantCulture;
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
            
            string _antwort = string.Empty;
            // Joins the pieces with commas again, so a table entry cut across pieces is matched as
            // one text.
            foreach (string s in _arr)
            {
                if (string.IsNullOrEmpty(_antwort))
                    _antwort = s;
                else
                    _antwort += "," + s;
            }
            obmeno.Util.Logger.writeToLogFile(_antwort);
            // Matches entries such as "Ch03, Hz12500, 445.5000, 445.6000", which give channel 3,
            // RX 445.5 and TX 445.6; exactly two digits are needed after "Ch".
            Regex regSplit = new Regex(@"Ch(?<Kanalnummer>\d\d)\,\sHz(?<BandWidth>\d*)\,\s(?<RxFrequenz>\d*.\d*)\,\s(?<TxFrequenz>\d*.\d*)"); 
            MatchCollection matches = regSplit.Matches(_antwort);
            foreach (Match Data in matches)
            {
                string neu = Data.Result("${Kanalnummer}");
                int _kanalNeu = int.Parse(neu,MyCultureInfo_n);
                string rx = Data.Result("${RxFrequenz}");
                double _rx = double.Parse(rx, MyCultureInfo_n); ;
                string tx = Data.Result("${TxFrequenz}");
                double _tx = double.Parse(tx, MyCultureInfo_n); ;


                // Only TX is checked against 448; a TX of 450.1 is stored as 0 while RX stays as
                // read.
                if (_tx >= 448)
                    _tx = 0;

                CL_Receiver_Data.Receiver_Funkmodemkanal kanal = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                kanal.Kanal = _kanalNeu;
                kanal.RX = _rx;
                kanal.TX = _tx;
                obmeno.Util.Logger.writeToLogFile("Kanal: " + neu + " " + rx + " " + tx);
                // Adds the channel unless Contains reports an equal element already in the list.
                if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(kanal))
                    _Data.Einstellungen_Funkmodem.Kanalliste.Add(kanal);
            }
            
            return _Data;
        }
        #endregion
        #region Funkkanal


        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo MyCultureInfo_n = CultureInfo.InvariantCulture;
            obmeno.Util.Logger.writeToLogFile(_arr[3]);
            Regex regSplit = new Regex(@"Ch(?<Kanalnummer>\d\d)"); //Regulärer Ausdruck

            // _arr[3] must hold "Ch" and two digits; there is no catch here, so if no channel is
            // found, the exception from the parse goes to the caller.
            Match MatchChannel = regSplit.Match(_arr[3]);
            string Kanalnummer = MatchChannel.Result("${Kanalnummer}");
            obmeno.Util.Logger.writeToLogFile(Kanalnummer);
            _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(Kanalnummer);

            return _Data;
        }

        #endregion

        #region Funkprotokoll
        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Protokoll(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Compared with the leading space; an unknown protocol name keeps the previous
            // Protokoll value.
            switch (_arr[3])
            {
                case " PCC4FSK":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_PacCrest_4FSK;
                    break;
                case " PCCFST":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_PacCrest_FST;
                    break;
                case " PCCGMSK":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_PacCrest_GMSK;
                    break;
                case " SATEL":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_SATEL;
                    break;
                case " TRIMTALK450S_P":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_TRIMTALK450S_P;
                    break;
                case " TRIMTALK450S_T":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.Septentio_TRIMTALK450S_T;
                    break;
            }

            return _Data;
        }
        #endregion
        #endregion
    }
}
