/*
 * Turns one receiver reply, already split into fields in _arr, into values in Receiver_Data.
 * Praser picks a handler from field 1, and also from field 2 for RDP and for slot 1 BLN. Each
 * handler writes into _Data and returns it, and replies it does not recognise leave _Data
 * unchanged. For the position mode and the correction-data source, the handler also compares the
 * read value with ToSet_Data. When a wanted value is set and differs, it calls CL_Receiver to send
 * that setting again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Parser_SP80_V3
    {
        /// <summary>
        /// Field 0 is not looked at. An RDP reply whose field 2 is neither PAR nor CHT, or a "1"
        /// reply without BLN, falls through to return _Data unchanged. An array shorter than the
        /// indices a handler reads throws IndexOutOfRangeException.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Praser(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {
                case "PWR": return Parser_Akku(_arr, _Data, _CL_Receiver);
                case "RDP":
                    switch (_arr[2])
                    {
                        case "PAR": return Parser_Funkmodem(_arr, _Data, _CL_Receiver);
                        case "CHT": return Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                    }
                    break;
                case "CPD": return Parser_Modus(_arr, _Data, _CL_Receiver);
                case "1": if (_arr[2] == "BLN"){ return Parser_Korrekturdaten(_arr, _Data, _CL_Receiver); }
                    break;
            }
            return _Data;
        }

        private static CL_Receiver_Data.Receiver_Data Parser_Akku(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {

            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;//Damit nicht bei unterschiedlichen Sprach-Nebeneinstellungen bei DOT die Umwandlung schief geht!
            // Field 2 is a zero-based index turned into a 1-based number, e.g. "0" gives 1. This
            // parse sits outside the try blocks, so a non-integer value throws to the caller.
            _Data.Akku.AkkuInVerwendung = int.Parse(_arr[2])+1;
            try
            {
                // Levels are parsed as doubles with the invariant culture and rounded by
                // Convert.ToInt32, which rounds halves to even: "87.5" gives 88, "86.5" gives 86.
                // A missing or unreadable field stores -1.
                _Data.Akku.Akku_1 = Convert.ToInt32(double.Parse(_arr[5], invariantCulture));
            }
            catch
            {
                _Data.Akku.Akku_1 = -1;
            }
            try
            {
                _Data.Akku.Akku_2 = Convert.ToInt32(double.Parse(_arr[6], invariantCulture));
            }
            catch
            {
                _Data.Akku.Akku_2 = -1;
            }

            return _Data;
        }

        private static CL_Receiver_Data.Receiver_Data Parser_Funkmodem(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Channel comes from field 6 and protocol from field 8; both parses throw on text that
            // is not an integer.
            _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(_arr[6]);
            _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)int.Parse(_arr[8]);
            return _Data;
        }

        private static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Field 4 holds the channel count, and each channel spans three fields from index 5:
            // number, RX, TX. With a count of 2, the channels sit at 5-7 and 8-10.
            for (int nKanal = 1; nKanal <= Convert.ToInt32(_arr[4]); nKanal++)
            {
                int i = 5 + (nKanal - 1) * 3;
                // The TX field may end in a "*" suffix, which is cut at the last "*", e.g.
                // "12.5*7F" becomes "12.5". This rewrites the caller's array in place.
                if (_arr[i + 2].Contains("*"))
                {
                    _arr[i + 2] = _arr[i + 2].Substring(0, _arr[i + 2].LastIndexOf("*"));
                }

                CL_Receiver_Data.Receiver_Funkmodemkanal clFunkmodemkanal = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                clFunkmodemkanal.Kanal = int.Parse(_arr[i]);
                clFunkmodemkanal.RX = double.Parse(_arr[i + 1], invariantCulture);
                clFunkmodemkanal.TX = double.Parse(_arr[i + 2], invariantCulture);

                // The list is created on first use, and an entry is added only when Contains finds
                // no equal element already in it.
                if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                    _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
                if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(clFunkmodemkanal))
                    _Data.Einstellungen_Funkmodem.Kanalliste.Add(clFunkmodemkanal);
            }
            return _Data;
        }

        private static CL_Receiver_Data.Receiver_Data Parser_Modus(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Only the first three characters of field 3 are compared, so anything after ROV or
            // BAS is ignored. Any other value leaves Position_Mode as it was, and a field shorter
            // than three characters throws.
            switch (_arr[3].Substring(0, 3))
            {
                case "ROV":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
                case "BAS":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
            }
            // Unknown means no mode was requested. Otherwise a reported mode that differs from the
            // requested one makes CL_Receiver set the requested mode again.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }

            return _Data;
        }

        private static CL_Receiver_Data.Receiver_Data Parser_Korrekturdaten(string[] _arr, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //{"$PASHS,1,BLN,ON,D1"}
            switch (_arr[4])
            {
                // Field 4 is the source letter with a trailing digit, using the same letters as
                // the BLN set commands. Text other than D1 or C1 leaves Empfang_Korrekturdaten
                // unchanged.
                case "D1":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    break;

                case "C1":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                    break;
            }
            // As in Parser_Modus, a requested source other than Unknown that differs from the read
            // one is sent again through CL_Receiver.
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
