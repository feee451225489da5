/*
 * Turns split receiver replies and raw radio-modem text into fields of a Receiver_Data. Where a
 * wanted value in ToSet_Data differs from the value just read, it asks the CL_Receiver to change
 * it. Praser routes each reply by its exact first element to the mode or correction-source parser.
 * PraserModem scans modem text with regular expressions and fills Kanalliste before it resolves
 * the active channel against that list.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_GARMENIX3L_Parser
    {
        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The first element must match the whole header, including the line break and
            // two-space indent of the mode reply. Any other header returns the data unchanged.
            switch (_arr[0])
            {
                case "$R: gpm\r\n  PVTMode":
                    return Parser_Modus(_arr, _Data, _CL_Receiver);
                case "$R: gdio":
                    return Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);
                default:
                    return _Data;
            }
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The values keep their leading space. Anything other than ' Static' or ' Rover'
            // leaves Position_Mode as it was.
            switch (_arr[1])
            {
                case " Static":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
                case " Rover":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
            }

            // Zero means no mode is wanted. Otherwise a mismatch with the mode just read requests
            // a change, and an unrecognised reply is compared using the previous Position_Mode.
            if (_Data.ToSet_Data.e_PositionMode != 0)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }

            return _Data;
        }

        internal static bool PraserModem(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            Regex reg;
            Match match;
            // Each list entry runs from 'CH' through three more comma-separated fields to 'mW'.
            // All entries are parsed in order, before the active channel below.
            reg = new Regex(@"(?<Data>CH[^,]+(,[^,]+){3}mW)");
            MatchCollection myMatches = reg.Matches(_str);

            foreach (Match myMatch in myMatches)
            {
                string _arr = myMatch.Result("${Data}");
                Parser_Funkmodem_Funkkanalliste(_arr, ref _Data, _CL_Receiver);
            }

            // This runs after the list loop, so the RX found here can match channels added from
            // the same text.
            reg = new Regex(@"(?<Data>TX \d*.\d* MHz, RX \d*.\d* MHz[^\,])");
            match = reg.Match(_str);
            if (match.Success)
            {
                string data = match.Result("${Data}");
                Parser_Funkmodem_Funkkanal(data, ref _Data, _CL_Receiver);
            }

            reg = new Regex(@"(?<Data>\d)COM3\>");
            match = reg.Match(_str);

            if (match.Success)
            {
                string data = match.Result("${Data}");
                Parser_Funkmodem_Protokoll(data, ref _Data, _CL_Receiver);
            }

            // Returns true whether or not any pattern matched.
            return true;
        }

        internal static bool Parser_Funkmodem_Funkkanal(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo culInfo = CultureInfo.InvariantCulture;

            try
            {
                // Any failure while matching or parsing lands in the catch and returns false,
                // leaving AktiverKanal unchanged.
                Regex reg = new Regex(@"(TX (?<tx>(\d)+.(\d+)) MHz, RX (?<rx>(\d+).(\d+)) MHz)", RegexOptions.None);
                Match match = reg.Match(_str);

                string str_rx = match.Result("${rx}");
                double rx = double.Parse(str_rx, culInfo);

                // Channels are matched by exact equality of RX. With no equal entry or no list,
                // AktiverKanal keeps its value. With several equal entries the last one wins:
                // channels 3 and 7 both at RX 433.65 give 7.
                if (_Data.Einstellungen_Funkmodem.Kanalliste != null)
                {
                    foreach (CL_Receiver_Data.Receiver_Funkmodemkanal _Funkkanal in _Data.Einstellungen_Funkmodem.Kanalliste)
                    {
                        if (_Funkkanal.RX == rx) _Data.Einstellungen_Funkmodem.AktiverKanal = _Funkkanal.Kanal;
                    }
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
                Regex reg = new Regex(@"(?<Protokoll>[0-9]*$)", RegexOptions.None);
                Match match = reg.Match(_str);
                // The +10 offset undoes the -10 used when setting the protocol. A reported digit 2
                // is stored as enum value 12, which
                // Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain sends back as 2.
                _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(int.Parse(match.Result("${Protokoll}")) + 10);
                return true;
            }
            catch
            {
                return false;
            }

        }

        internal static bool Parser_Funkmodem_Funkkanalliste(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo culInfo = CultureInfo.InvariantCulture;

            // Nothing is caught in this method, so an unreadable entry throws out of PraserModem.
            Regex reg = new Regex(@"CH (?<Kanalnummer>\d*)");
            Match match = reg.Match(_str);
            string Kanal = match.Result("${Kanalnummer}");

            reg = new Regex(@"(?<TX>(?<TxFrequenz>\d*.\d*) MHz)");
            match = reg.Match(_str);
            string str_tx = match.Result("${TxFrequenz}");
            double tx = double.Parse(str_tx, culInfo);
            // A first frequency of 448 or more is stored as TX 0; for example, 450.5 gives 0. RX
            // below keeps its own value.
            if (tx >= 448)
                tx = 0;

            // RX is parsed from the second frequency of the entry, or from the TX string if the
            // entry holds only one, without the 448 cut.
            Match rxMatch = match.NextMatch();
            string str_rx = rxMatch.Success ? rxMatch.Result("${TxFrequenz}") : str_tx;
            double rx = double.Parse(str_rx, culInfo);

            // Channel 0 is parsed but never stored, so a bad frequency in it still throws.
            if (Kanal == "0")
                return true;

            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();

            //Prüfen ob Kanal in Kanalliste bereits vorhanden, falls ja aussteigen
            foreach (CL_Receiver_Data.Receiver_Funkmodemkanal _Funkkanal in _Data.Einstellungen_Funkmodem.Kanalliste)
            {
                // Channel numbers are compared as text, so the first entry read for a number is
                // kept and later ones are ignored.
                if (_Funkkanal.Kanal.ToString() == Kanal)
                {
                    return true;
                }
            }

            CL_Receiver_Data.Receiver_Funkmodemkanal Funkmodemkanal = new CL_Receiver_Data.Receiver_Funkmodemkanal()
            {
                Kanal = int.Parse(Kanal),
                TX = tx,
                RX = rx
            };
            _Data.Einstellungen_Funkmodem.Kanalliste.Add(Funkmodemkanal);
            return true;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The fourth element names the COM2 input: the protocol names and ' auto' map to
            // Funkmodem, and ' none' maps to Verbindung. ' DC1', ' DC2' and any other word keep
            // the stored value, so a read taken while COM2 is routed to the modem link changes
            // nothing.
            switch (_arr[3])
            {
                case " auto":
                case " RTCMv2":
                case " RTCMv3":
                case " CMRv2":
                case " RTCMV":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    break;
                case " none":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                    break;
                case " DC1":
                    break;
                case " DC2":
                    break;
            }

            // Unknown means no source is wanted. Otherwise a mismatch requests a change; for
            // example, reading ' none' while Funkmodem is wanted calls
            // Receiver_Korrekturdatenquelle_Einstellen(Funkmodem).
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
