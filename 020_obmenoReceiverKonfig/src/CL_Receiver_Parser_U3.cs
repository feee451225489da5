/*
 * Takes a receiver reply that has already been split into a string array and updates the given
 * Receiver_Data from it. Praser picks a handler by the exact first element, such as "$R:
 * getUHFProtocol"; any other reply returns the data unchanged. Each handler writes its field and
 * returns the same object. The mode and correction-source handlers also compare the value read
 * with ToSet_Data. When a wanted value is set and differs, they call CL_Receiver to change it, so
 * reading a setting can lead to new commands.
 */
namespace obmeno.Receiver.Konfig
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using obmeno.Receiver.Konfig;
    using obmeno.Util;
    using System.Globalization;

    internal static class CL_Receiver_Parser_U3
    {
        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            Logger.writeToLogFile("RB_V3_Parser: " + _arr[0]);
            // The match is on the whole first element. The mode and correction-source keys contain
            // CR LF and two spaces, because those replies start a second line before the first
            // comma.
            switch (_arr[0])
            {
                case "$R: gpm\r\n  PVTMode":
                    return Parser_Modus(_arr, _Data, _CL_Receiver);
                case "$R: getUHFRxChannel":
                    return Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                case "$R: getUHFProtocol":
                    return Parser_Funkmodem_Protokoll(_arr, _Data, _CL_Receiver);
                case "$R: getUHFChannelTable":
                    Logger.writeToLogFile("RB_V3_Channel");
                    return Parser_Funkmodem_Funkkanalliste(_arr, _Data, _CL_Receiver);
                case "$R: guhm\r\n  UHFMode":
                    return Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);
               
                default:
                    return _Data;
            }
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Elements after the first keep their leading space, so the cases are " Static" and "
            // Rover". Any other value leaves Position_Mode as it was.
            switch (_arr[1])
            {
                case " Static":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
                case " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
            }

            // Unknown in ToSet_Data means no mode is wanted. Otherwise a mismatch, for example a
            // Rover reply while Basis is wanted, makes CL_Receiver change the mode.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanalliste(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {

            Logger.writeToLogFile("Parser_Funkmodem_Funkkanalliste");

            CultureInfo usCulture = CultureInfo.InvariantCulture;

            // The list is created only when null and is never cleared here, so channels from
            // earlier replies stay in it.
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();

            string strIN = string.Empty;

            // Rejoins the elements with commas, restoring the ", " separators the regex expects
            // between fields. Leading empty elements are skipped because strIN is still empty when
            // they are reached.
            foreach (string item in _arr)
                if (string.IsNullOrEmpty(strIN))
                    strIN = item;
                else
                    strIN += "," + item;

            Logger.writeToLogFile(strIN);

            // Each match is one table row. For example, "Ch03, Hz12500, 430.125000, 440.125000"
            // gives Kanal 3, RX 430.125 and TX 440.125.
            Regex regReceiver = new Regex("Ch(?<Kanalnummer>\\d\\d)\\,\\sHz(?<BandWidth>\\d*)\\,\\s(?<RxFrequenz>\\d*.\\d*)\\,\\s(?<TxFrequenz>\\d*.\\d*)");
            MatchCollection MC_Receiver = regReceiver.Matches(strIN);
            foreach (Match m in MC_Receiver)
            {
                string sKanalnummer = m.Result("${Kanalnummer}");
                // Numbers are parsed with InvariantCulture, so a dot is read as the decimal point
                // whatever the system culture.
                int iKanalnummer = int.Parse(sKanalnummer,usCulture);
                string sRxFrequenz = m.Result("${RxFrequenz}");
                double dRxFrequenz = Double.Parse(sRxFrequenz,usCulture);
                string sTxFrequenz = m.Result("${TxFrequenz}");
                double dTxFrequenz = Double.Parse(sTxFrequenz, usCulture);
                //Wenn TX-Frequenz gr. 448 -> auf 0 setzen
                if (dTxFrequenz >= 448)
                    dTxFrequenz = 0;

                CL_Receiver_Data.Receiver_Funkmodemkanal frequenzy = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                frequenzy.Kanal = iKanalnummer;
                frequenzy.RX = dRxFrequenz;
                frequenzy.TX = dTxFrequenz;

                Logger.writeToLogFile("Kanal: " + sKanalnummer + " " + sRxFrequenz + " " + sTxFrequenz);

                // A row is added only when Contains does not report an equal entry already in
                // Kanalliste.
                if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(frequenzy))
                    _Data.Einstellungen_Funkmodem.Kanalliste.Add(frequenzy);
            }

            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo usCulture = CultureInfo.InvariantCulture;

            // The channel is taken from the fourth element only; for example, " Ch05" gives 5 for
            // AktiverKanal.
            Logger.writeToLogFile(_arr[3]);
            Regex regChannel = new Regex("Ch(?<Kanalnummer>\\d\\d)");
            Match MC_Channel = regChannel.Match(_arr[3]);
            string sKanalnummer = MC_Channel.Result("${Kanalnummer}");
            Logger.writeToLogFile(sKanalnummer);
            _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(sKanalnummer);

            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Protokoll(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Compares the fourth element, including its leading space, with the six names the U3
            // builder sends. A name not listed leaves Protokoll unchanged.
            switch (_arr[3])
            {
                case " PCCGMSK":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_PCCGMSK;
                    break;
                case " TRIMTALK450S":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_TRIMTALK450S;
                    break;
                case " PCC4FSK":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_PCC4FSK;
                    break;
                case " PCCFST":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_PCCFST;
                    break;
                case " SATEL":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_SATEL;
                    break;
                case " TRIMMARK_III":
                    _Data.Einstellungen_Funkmodem.Protokoll = eRadioProtocol.SeptentrioU3_TRIMMARK_III;
                    break;
            }
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Unlike the other handlers, an unexpected value sets Empfang_Korrekturdaten to
            // Unknown. If ToSet_Data holds a wanted value, that Unknown then differs from it and
            // triggers Receiver_Korrekturdatenquelle_Einstellen.
            if (_arr[2] == " on")
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
            else if (_arr[2] == " off")
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
            else
                _Data.Empfang_Korrekturdaten = eKorrekturdaten.Unknown;


            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
            {
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                {
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            }
            return _Data;
        }
    }
}
