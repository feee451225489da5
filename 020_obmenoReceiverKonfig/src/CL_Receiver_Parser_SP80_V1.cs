/*
 * Decodes comma-split receiver replies into Receiver_Data, choosing a decoder from the tag in
 * _arr[1] and, for "RDP", the subtag in _arr[2]. Each decoder writes its fields straight into
 * _Data and returns that same object. A tag that is not handled, or an "RDP" subtag other than
 * "PAR" or "CHT", returns _Data untouched. The correction-source and mode decoders also compare
 * the value read against the target in _Data.ToSet_Data and, when a target is set and differs,
 * call back into _CL_Receiver to set it. Field positions are fixed, so a shorter array throws
 * IndexOutOfRangeException, except where a try/catch covers it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static obmeno.Receiver.Konfig.CL_Receiver_Data;
using obmeno.Receiver.Konfig;


namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_SP80_V1
    {
        /// <summary>
        /// _arr needs at least two elements, and three for "RDP", or indexing throws before any
        /// decoding.
        /// </summary>
        internal static Receiver_Data Praser(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_arr[1])
            {
                // Akkudaten
                case "PWR":
                    return Parser_Akku(_arr, _Data, _CL_Receiver);

                // Korrekturdatenquelle
                case "DIF":
                    return Parser_Korrekturdatenquelle(_arr, _Data, _CL_Receiver);

                // Funkmodem-Einstellungen
                case "RDP":

                    switch (_arr[2])
                    {
                        // Funkmodem-Modul
                        case "PAR":
                            return Parser_Funkmodem(_arr, _Data, _CL_Receiver);
                        // Funkmodem-Kanaele
                        case "CHT":
                            return Parser_Funkmodem_Funkkanal(_arr, _Data, _CL_Receiver);
                    }
                    break;
                //Receiver-Modus
                case "CPD":
                    return Parser_Modus(_arr, _Data, _CL_Receiver);
            }
            return _Data;
        }
        private static Receiver_Data Parser_Akku(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;

            // The reply counts batteries from zero, so "0" becomes 1. This parse is outside any
            // try, so a missing or non-numeric field throws.
            _Data.Akku.AkkuInVerwendung = Int32.Parse(_arr[2]) + 1;
            try
            {
                // Parsed invariantly, so "." is the decimal separator. Convert.ToInt32 rounds to
                // the nearest even value on a tie: "87.5" gives 88, "86.5" gives 86.
                _Data.Akku.Akku_1 = System.Convert.ToInt32(Double.Parse(_arr[5], invariantCulture));
            }
            catch
            {
                // Any failure, whether a missing field, bad format or overflow, marks this battery
                // as -1 instead of aborting the whole reply.
                _Data.Akku.Akku_1 = -1;
            }
            try
            {
                _Data.Akku.Akku_2 = System.Convert.ToInt32(Double.Parse(_arr[6], invariantCulture));
            }
            catch
            {
                _Data.Akku.Akku_2 = -1;
            }
            return _Data;
        }
        private static Receiver_Data Parser_Korrekturdatenquelle(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Only the first character counts; an empty _arr[3] makes Substring throw.
            string Korrekturdaten = _arr[3].Substring(0, 1);

            switch (Korrekturdaten)
            {
                case "C": _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung; break;
                case "D": _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem; break;
                case "P": _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM; break;
                // Unknown letters reset the stored source to Unknown, so an earlier value is not
                // kept.
                default: _Data.Empfang_Korrekturdaten = eKorrekturdaten.Unknown; break;
            }
            // Unknown as a target means no change was requested. Otherwise a mismatch between the
            // value read back and the target triggers the set request.
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
            {
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                {
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            }
            return _Data;
        }
        private static Receiver_Data Parser_Funkmodem(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            _Data.Einstellungen_Funkmodem.AktiverKanal = Int32.Parse(_arr[6]);
            // The cast does not validate, so a number with no defined eRadioProtocol member is
            // stored as is.
            _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(Int32.Parse(_arr[8]));
            return _Data;
        }
        private static Receiver_Data Parser_Funkmodem_Funkkanal(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;

            // _arr[4] holds the channel count, and each channel takes three fields from index 5:
            // channel, RX, TX. With count 2 the fields are 5, 6, 7 and 8, 9, 10.
            for (int i = 1; i <= Convert.ToInt32(_arr[4]); i++)
            {
                int Pos = 5 + (i - 1) * 3;
                // A TX field carrying a trailing "*suffix" is cut at the last '*' so Double.Parse
                // sees only the number. This rewrites _arr itself.
                if (_arr[Pos + 2].Contains("*"))
                {
                    _arr[Pos + 2] = _arr[Pos + 2].Substring(0, _arr[Pos + 2].LastIndexOf("*"));
                }
                Receiver_Funkmodemkanal rf = default(Receiver_Funkmodemkanal);
                rf.Kanal = Int32.Parse(_arr[Pos]);
                rf.RX = Double.Parse(_arr[Pos + 1], invariantCulture);
                rf.TX = Double.Parse(_arr[Pos + 2], invariantCulture);

                // The list is created on first use and then only appended to, so entries from
                // earlier replies stay in it.
                if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                    _Data.Einstellungen_Funkmodem.Kanalliste = new List<Receiver_Funkmodemkanal>();
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(rf);
            }
            return _Data;
        }
        private static Receiver_Data Parser_Modus(string[] _arr, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Needs at least three characters in _arr[3]. Values other than "ROV" or "BAS" leave
            // Position_Mode as it was, unlike the correction source, which falls back to Unknown.
            string Korrekturdaten = _arr[3].Substring(0, 3);
            switch (Korrekturdaten)
            {
                case "ROV": _Data.Position_Mode = ePositionMode.Rover; break;
                case "BAS": _Data.Position_Mode = ePositionMode.Basis; break;
            }
            // Same rule as for the correction source: a set target that differs from the mode read
            // back makes _CL_Receiver set that mode.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            return _Data;
        }
    }
}
