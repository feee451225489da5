/*
 * Decodes text received from the iRTK5 receiver into a Receiver_Data value. For mode and
 * correction source it calls back into CL_Receiver when the decoded state differs from the
 * requested ToSet_Data. Praser is the entry point: it refreshes the radio channel list through
 * CL_Global_iRTK5 and then tests the text in a fixed priority. That order is a DLK or MODE head,
 * then a +IMD head, then a $GNPOS sentence, then a trailing IMU line. The whole string goes to the
 * one parser that applies, or _Data is returned with only the refresh applied. Each parser matches
 * its own regex, writes the captured fields with invariant-culture number parsing, lets later
 * matches overwrite earlier ones, and returns _Data.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Parser_iRTK5
    {
        static List<CL_Receiver_Data.Receiver_Funkmodemkanal> m_Funkkanalliste_S2;

        #region Public Funktionen

        /// <summary>
        /// Only the first recognised message decides. The loop returns as soon as a DLK, MODE or
        /// +IMD head is found, so a GNPOS sentence or IMU line in the same text is not decoded in
        /// that call.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {

            #region Kommunikation decodieren 
            /*Decodierung und Aufteilung aller Kommunikationen*/
            _Data = CL_Global_iRTK5.FillFunkkanalliste(_Data);

            // Each match is either two words separated by one space, which fill Main and Sub, or a
            // plus-prefixed word followed by a colon, which fills Main1. Groups of the other
            // alternative read back as empty strings, so +IMD lines reach the inner switch with an
            // empty head.
            System.Text.RegularExpressions.Regex myRegex_ = new System.Text.RegularExpressions.Regex(@"((?<Main>\w*) (?<Sub>\w*))|(?<Main1>\+\w*)\:", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_ = myRegex_.Matches(_str);

            if (matches_.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_)
                {
                    /*zerlegte Kommunikation*/
                    string head = m.Result("${Main}");
                    string sub = m.Result("${Sub}");
                    string head1 = m.Result("${Main1}");

                    switch (head)
                    {
                        case "DLK":
                            return Parser_Korrekturdatenquelle(_str, _Data, _CL_Receiver);
                            
                        case "MODE":
                            return Parser_Modus(_str, _Data, _CL_Receiver);
                            
                        default:
                            // Heads such as HLOG or IMU end up in this inner switch and then
                            // break. The loop then moves on to the next match instead of
                            // returning.
                            switch (head1)
                            {
                                case "+IMD":
                                    return Parser_EB(_str, _Data, _CL_Receiver);
                            }
                            break;
                    }
                }
            }

            // GNSS-Decoding
            System.Text.RegularExpressions.Regex myRegex_GNSS = new System.Text.RegularExpressions.Regex(@"(\$GNPOS[\w\W][^\*]+\*..)", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_GNSS = myRegex_GNSS.Matches(_str);

            // This check is looser than the full pattern. It needs only $GNPOS, one character,
            // text without an asterisk, then an asterisk and two more characters. Parser_GNPOS
            // applies the full field pattern and leaves the data unchanged if that fails.
            if (matches_GNSS.Count > 0)
            {
                return Parser_GNPOS(_str, _Data, _CL_Receiver);
            }

            #region EBM - Kalibrierdatum auslesen
            // Calibrition Date "IMU 1 0 0 0 42 0 2015-11-30"
            System.Text.RegularExpressions.Regex myRegex_EBM_Date = new System.Text.RegularExpressions.Regex(@"(IMU[\w\s-]*)$", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_EBM_Date = myRegex_EBM_Date.Matches(_str);

            // The pattern is anchored at the end of the text and allows only word characters,
            // whitespace and hyphens after IMU. An IMU line followed by any other character
            // therefore does not match.
            if (matches_EBM_Date.Count > 0)
            {
                return Parser_EBM_Kalib_Date(_str, _Data, _CL_Receiver);
            }
            #endregion

            #endregion

            // Reached when no pattern applied. The data then carry only the channel-list refresh.
            return _Data;
        }

        #endregion
        #region NMEA Parser
        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Text.RegularExpressions.Regex myRegex_Modus = new Regex(@"(MODE (?<Mode>\w*))", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_Modus = myRegex_Modus.Matches(_str);

            if (matches_Modus.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_Modus)
                {
                    string _Mode = m.Result("${Mode}");

                    // Only ROVER and BASE change Position_Mode, and any other word keeps the
                    // previous value. With several MODE matches the last one wins.
                    switch (_Mode)
                    {
                        case "ROVER": _Data.Position_Mode = ePositionMode.Rover; break;
                        case "BASE":_Data.Position_Mode = ePositionMode.Basis; break;
                    }
                }
            }

            // This check runs even when no MODE word was found, comparing the target with the
            // previously stored mode. A target of NONE disables it.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.NONE)
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }

            return _Data;
        }
        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Each dot accepts any single separator. For example, DLK UHF 10 1 AUTO OFF AUTO
            // yields Quelle UHF, Kanal 10 and Protokol 1.
            System.Text.RegularExpressions.Regex myRegex_DLK = new Regex(@"(DLK (?<Quelle>\w*).(?<Kanal>\d*).(?<Protokol>\d*))", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_DLK = myRegex_DLK.Matches(_str);

            if (matches_DLK.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_DLK)
                {
                    string _Quelle = m.Result("${Quelle}");

                    switch (_Quelle)
                    {
                        // DLK UHF 10 1 AUTO OFF AUTO
                        case "UHF":

                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;

                            // Without a channel number only the source is recorded, and the stored
                            // channel and protocol keep their old values.
                            if (!string.IsNullOrEmpty(m.Result("${Kanal}")))
                            {
                                // KanalOffset stays 0 here, so AktiverKanal is the raw DLK
                                // channel. Funkmodem_Einstellen sends it unchanged in DLK UHF and
                                // adds its own offset only for FRQ.
                                int KanalOffset = 0;

                                // The stored value is 40 plus the received number, the inverse of
                                // the minus 40 in the command builders: a received 1 becomes enum
                                // value 41.
                                _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(40 + int.Parse(m.Result("${Protokol}"))); // ab 40 anfängt //#HiT: 40 - 51
                                _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(m.Result("${Kanal}")) - KanalOffset;
                            }
                            break;

                        // DLK HPC
                        case "HPC":

                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                            break;

                        case "VRS":

                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM;
                            break;
                    }
                }

                // Unlike Parser_Modus, the comparison with ToSet_Data runs only when a DLK match
                // was found. A target of Unknown disables it.
                if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
                {
                    if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                    {
                        _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                    }
                }
            }

            return _Data;
        }
        /// <summary>
        /// EBMode (iMode) <-- Elektronische Luftblase
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_EB(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo MainCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            // Eleven space-separated fields follow +IMD:. Most use the form one character, digits,
            // one character, digits, so -1.25 and 0.50 both fit. s9 must be a single digit and s10
            // digits only. Only r1, p3, r7, s8, s9 and s10 are stored; the other groups fix the
            // positions of these fields.
            System.Text.RegularExpressions.Regex myRegex_EB = new Regex(@"(\+IMD\:(?<r1>.\d*.\d*) (?<S2>.\d*.\d*) (?<p3>.\d*.\d*) (?<s4>.\d*.\d*) (?<y4>.\d*.\d*) (?<s6>.\d*.\d*) (?<r7>.\d*.\d*) (?<s8>.\d*.\d*) (?<s9>\d) (?<s10>\d*) (?<s11>.\d*.\d*))", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_EB = myRegex_EB.Matches(_str);

            if (matches_EB.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_EB)
                {
                    // Each match sets both HasEBM and HasTilt, and a later match overwrites the
                    // values of an earlier one.
                    _Data.Libelle.HasEBM = true;
                    _Data.Libelle.X = double.Parse(m.Result("${r1}"), MainCultureInfo) * -1;  //(-1): siehe MTSE-6 (r1 decodiert)
                    _Data.Libelle.Y = double.Parse(m.Result("${p3}"), MainCultureInfo);

                    _Data.Libelle.HasTilt = true;
                    _Data.Libelle.Tilt = double.Parse(m.Result("${r7}"), MainCultureInfo);
                    _Data.Libelle.Azimuth = double.Parse(m.Result("${s8}"), MainCultureInfo);

                    // The digits are cast directly to the status enums, so any number is accepted
                    // even where the enum defines no member for it.
                    _Data.Libelle.InitStatus = (eEMBInitializationStatus)int.Parse(m.Result("${s9}"));
                    _Data.Libelle.DataStatus = (eEMBDataAvailableStatus)int.Parse(m.Result("${s10}"));
                }
            }

            return _Data;
        }
        internal static CL_Receiver_Data.Receiver_Data Parser_EBM_Kalib_Date(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo MainCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            // Six numeric fields after IMU must be present but are not stored. Only the trailing
            // date is kept.
            System.Text.RegularExpressions.Regex myRegex_EBM_KalibDate = new Regex(@"(IMU (?<t1>[\d]+) (?<i2>[\d]+) (?<i3>[\d]+) (?<i4>[\d]+) (?<c4>[\d]+) (?<m6>[\d]+) (?<KalibDate>\d*-\d*-\d*))", RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection matches_EBM_KalibDate = myRegex_EBM_KalibDate.Matches(_str);

            if (matches_EBM_KalibDate.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_EBM_KalibDate)
                {
                    // ParseExact with yyyy-MM-dd needs a four-digit year and a two-digit month and
                    // day. The last match in the text wins.
                    _Data.Libelle.EBM_KalibDate = DateTime.ParseExact(m.Result("${KalibDate}"), "yyyy-MM-dd", MainCultureInfo);
                }
            }

            return _Data;
        }
        internal static CL_Receiver_Data.Receiver_Data Parser_GNPOS(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            System.Globalization.CultureInfo MainCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            // The 26 groups follow the GNPOS field order, separated by single commas. Numeric
            // fields accept only digits and dots, and UTC also hyphens and colons. Any other
            // character in a field makes the whole sentence fail to match, and the data stay as
            // they were.
            System.Text.RegularExpressions.Regex myRegex_GNPOS = new Regex(@"(\$GNPOS\,(?<UTC>[\d\-\:]*),(?<Latitude>[\d\.]*),(?<LatitudeDirection>[\w]),(?<Longitude>[\d\.]*),(?<LongitudeDirection>[\w]),(?<Alitude>[\d\.]*),(?<GeoidSeparation>[\d\.]*),(?<StgLatidude>[\d\.]*),(?<StgLongitude>[\d\.]*),(?<StgAltitude>[\d\.]*),(?<GNNSolution>[\d]),(?<SatCommon>[\d]*),(?<SatVisible>[\d]*),(?<PDOP>[\d\.]*),(?<HDOP>[\d\.]*),(?<VDOP>[\d\.]*),(?<Latency>[\d\.]*),(?<BaseLatitude>[\d\.]*),(?<BaseLongitude>[\d\.]*),(?<BaseAlitude>[\d\.]*),(?<BaseName>[\d\.]*),(?<BaseID>[\d\.]*),(?<LatitudeTilt>[\d\.]*),(?<LongitudeTilt>[\d\.]*),(?<AltitudeTilt>[\d\.]*),(?<InitStatus>[\d]*))", RegexOptions.Singleline);

            System.Text.RegularExpressions.MatchCollection matches_GNPOS = myRegex_GNPOS.Matches(_str);

            if (matches_GNPOS.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in matches_GNPOS)
                {
                    // TryParseExact writes straight into GNPOS.UTC. Text not in the
                    // yyyy-MM-dd:HH-mm-ss-ff form sets it to DateTime.MinValue instead of
                    // throwing.
                    DateTime.TryParseExact(m.Result("${UTC}"), "yyyy-MM-dd:HH-mm-ss-ff", MainCultureInfo, System.Globalization.DateTimeStyles.None, out _Data.Libelle.GNPOS.UTC);

                    // An empty field gives NaN, or -1 for the satellite counts, like the
                    // optional base and tilt fields.
                    _Data.Libelle.GNPOS.Latitude = (m.Result("${Latitude}") != string.Empty) ? double.Parse(m.Result("${Latitude}"), MainCultureInfo) : double.NaN;
                    // String.Format with the culture as its argument returns the captured text
                    // unchanged, since the pattern allows no braces in this field or in the base
                    // name.
                    _Data.Libelle.GNPOS.LatitudeDirection = String.Format(m.Result("${LatitudeDirection}"), MainCultureInfo);
                    _Data.Libelle.GNPOS.Longitude = (m.Result("${Longitude}") != string.Empty) ? double.Parse(m.Result("${Longitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.LongitudeDirection = String.Format(m.Result("${LongitudeDirection}"), MainCultureInfo);
                    _Data.Libelle.GNPOS.Alitude = (m.Result("${Alitude}") != string.Empty) ? double.Parse(m.Result("${Alitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.GeoidSeparation = (m.Result("${GeoidSeparation}") != string.Empty) ? double.Parse(m.Result("${GeoidSeparation}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.StgLatidude = (m.Result("${StgLatidude}") != string.Empty) ? double.Parse(m.Result("${StgLatidude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.StgLongitude = (m.Result("${StgLongitude}") != string.Empty) ? double.Parse(m.Result("${StgLongitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.StgAltitude = (m.Result("${StgAltitude}") != string.Empty) ? double.Parse(m.Result("${StgAltitude}"), MainCultureInfo) : double.NaN;
                    // GNNSolution needs no empty check, because the pattern requires exactly one
                    // digit there.
                    _Data.Libelle.GNPOS.GNNSolution = int.Parse(m.Result("${GNNSolution}"), MainCultureInfo);
                    _Data.Libelle.GNPOS.SatCommon = (m.Result("${SatCommon}") != string.Empty) ? int.Parse(m.Result("${SatCommon}"), MainCultureInfo) : -1;
                    _Data.Libelle.GNPOS.SatVisible = (m.Result("${SatVisible}") != string.Empty) ? int.Parse(m.Result("${SatVisible}"), MainCultureInfo) : -1;
                    _Data.Libelle.GNPOS.PDOP = (m.Result("${PDOP}") != string.Empty) ? double.Parse(m.Result("${PDOP}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.HDOP = (m.Result("${HDOP}") != string.Empty) ? double.Parse(m.Result("${HDOP}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.VDOP = (m.Result("${VDOP}") != string.Empty) ? double.Parse(m.Result("${VDOP}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.Latency = (m.Result("${Latency}") != string.Empty) ? double.Parse(m.Result("${Latency}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLatitude = (m.Result("${BaseLatitude}") != string.Empty) ? double.Parse(m.Result("${BaseLatitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLongitude = (m.Result("${BaseLongitude}") != string.Empty) ? double.Parse(m.Result("${BaseLongitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.BaseAlitude = (m.Result("${BaseAlitude}") != string.Empty) ? double.Parse(m.Result("${BaseAlitude}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.BaseName = String.Format(m.Result("${BaseName}"), MainCultureInfo);
                    _Data.Libelle.GNPOS.BaseID = (m.Result("${BaseID}") != string.Empty) ? int.Parse(m.Result("${BaseID}"), MainCultureInfo) : -1;
                    _Data.Libelle.GNPOS.TiltLatitude = (m.Result("${LatitudeTilt}") != string.Empty) ? double.Parse(m.Result("${LatitudeTilt}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.TiltLongitude = (m.Result("${LongitudeTilt}") != string.Empty) ? double.Parse(m.Result("${LongitudeTilt}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.TiltAltitide = (m.Result("${AltitudeTilt}") != string.Empty) ? double.Parse(m.Result("${AltitudeTilt}"), MainCultureInfo) : double.NaN;
                    _Data.Libelle.GNPOS.InitStatus = (m.Result("${InitStatus}") != string.Empty) ? int.Parse(m.Result("${InitStatus}"), MainCultureInfo) : -1;
                }
            }

            return _Data;
        }
        #endregion
    }
}
