/*
 * Parses raw text answers from the MiraQLX S1 receiver into Receiver_Data using regular
 * expressions. Praser first passes the data through CL_Global_MiraQLX_S1.FillFunkkanalliste and
 * then picks one parser. It tries, in this order, a DLK or MODE keyword, a +IMD: tilt readout, a
 * $GNPOS sentence, and IMU text at the end of the string; the first hit returns. The mode and
 * correction-source parsers compare the value read with ToSet_Data and call CL_Receiver to apply a
 * target that differs. Protocol numbers map as 40 + digit, not 30 + (digit - 1) as in the V2
 * parser.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using System.Globalization;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Parser_MiraQLX_S1
    {
        #region Globale Variablen
        private static List<CL_Receiver_Data.Receiver_Funkmodemkanal> m_Funkkanalliste_S1 = null;
        #endregion


        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // This runs on every call before any matching, so _Data passes through
            // FillFunkkanalliste even when the string matches no parser.
            _Data = CL_Global_MiraQLX_S1.FillFunkkanalliste(_Data);

            // The pattern has two branches. "word space word" fills Main and Sub, while "word
            // after + followed by a colon" fills Main1. In a match from one branch, the other
            // branch's groups are empty, so +IMD: is only reached through the default case.
            Regex myRegex = new Regex(@"((?<Main>\w*) (?<Sub>\w*))|(?<Main1>\+\w*)\:", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                // Matches are checked in string order. The first one naming DLK, MODE or +IMD
                // returns, and the others are skipped.
                foreach (Match m in myMatches)
                {
                    String s_Main = m.Result("${Main}");
                    String s_Sub = m.Result("${Sub}");
                    String s_Main1 = m.Result("${Main1}");

                    switch (s_Main)
                    {
                        case "DLK":
                            return Parser_Korrekturdatenquelle(_str, _Data, _CL_Receiver);
                        case "MODE":
                            return Parser_Modus(_str, _Data, _CL_Receiver);
                        default:
                            switch (s_Main1)
                            {
                                case "+IMD":
                                    return Parser_EB(_str, _Data, _CL_Receiver);
                            }
                            break;
                    }
                }
            }

            // This is tested only when no keyword match returned. It requires $GNPOS, at least one
            // character that is not *, then a * and two more characters. Parser_GNPOS then applies
            // its own full pattern.
            Regex myRegexGNPOS = new Regex(@"(\$GNPOS[\w\W][^\*]+\*..)", RegexOptions.Singleline);
            MatchCollection myMatchesGNPOS = myRegexGNPOS.Matches(_str);
            if (myMatchesGNPOS.Count > 0)
            {
                return Parser_GNPOS(_str, _Data, _CL_Receiver);
            }

            // Matches IMU followed by word characters, whitespace or hyphens up to the end of the
            // string. The calibration-date parser then applies a stricter pattern.
            Regex myRegexIMU = new Regex(@"(IMU[\w\s-]*)$", RegexOptions.Singleline);
            MatchCollection myMatchesIMU = myRegexIMU.Matches(_str);
            if (myMatchesIMU.Count > 0)
            {
                return Parser_EBM_Kalib_Date(_str, _Data, _CL_Receiver);
            }
            return _Data;
        }


        #region Parser


        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            Regex myRegex = new Regex(@"(MODE (?<Mode>\w*))", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                // Every MODE match is applied in turn, so the last ROVER or BASE wins. Other words
                // leave Position_Mode unchanged.
                foreach (Match m in myMatches)
                {
                    String s_Mode = m.Result("${Mode}");

                    switch (s_Mode)
                    {
                        case "ROVER":
                            _Data.Position_Mode = ePositionMode.Rover;
                            break;
                        case "BASE":
                            _Data.Position_Mode = ePositionMode.Basis;
                            break;
                    }
                }
            }

            // Unlike in the correction-source parser, this check runs even when no MODE match was
            // found.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }

            return _Data;
        }


        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Each dot takes any single character, including \r or \n under Singleline. Example:
            // DLK UHF 10 3 gives Quelle UHF, Kanal 10 and Protokol 3. DLK HPC\r\n gives Quelle HPC
            // with Kanal and Protokol empty.
            Regex myRegex = new Regex(@"(DLK (?<Quelle>\w*).(?<Kanal>\d*).(?<Protokol>\d*))", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                foreach (Match m in myMatches)
                {
                    String s_Quelle = m.Result("${Quelle}");

                    switch (s_Quelle)
                    {
                        case "UHF":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                            // The channel and the protocol are each tested for empty before they
                            // are parsed.
                            if (!string.IsNullOrEmpty(m.Result("${Kanal}")))
                            {
                                // Example: Kanal 10 and Protokol 3 store AktiverKanal 10 and a
                                // Protokoll with enum value 43.
                                _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(m.Result("${Kanal}"));
                                if (!string.IsNullOrEmpty(m.Result("${Protokol}")))
                                    _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(40 + int.Parse(m.Result("${Protokol}")));
                            }
                            break;
                        case "HPC":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                            break;
                        case "VRS":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM;
                            break;
                    }
                }

                // This comparison sits inside the match block, so a string without a DLK match
                // never triggers Receiver_Korrekturdatenquelle_Einstellen.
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
        /// Get IMU Deviation Readout
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_Data"></param>
        /// <returns></returns>
        internal static CL_Receiver_Data.Receiver_Data Parser_EB(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;

            // In each numeric group .\d*.\d*, the first dot can take a sign and the second the
            // decimal point. Example: -1.25 splits as -, 1, . and 25. s9 is a single digit and s10
            // any run of digits.
            Regex myRegex = new Regex(@"(\+IMD\:(?<r1>.\d*.\d*) (?<S2>.\d*.\d*) (?<p3>.\d*.\d*) (?<s4>.\d*.\d*) (?<y4>.\d*.\d*) (?<s6>.\d*.\d*) (?<r7>.\d*.\d*) (?<s8>.\d*.\d*) (?<s9>\d) (?<s10>\d*) (?<s11>.\d*.\d*))", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                foreach (Match m in myMatches)
                {
                    _Data.Libelle.HasEBM = true;
                    // r1 is negated into X and p3 is stored as Y. Example: r1 of -1.25 gives X
                    // 1.25. double.Parse throws on a capture it cannot read, such as an empty one.
                    _Data.Libelle.X = double.Parse(m.Result("${r1}"), ci) * -1;
                    _Data.Libelle.Y = double.Parse(m.Result("${p3}"), ci);

                    _Data.Libelle.HasTilt = true;
                    _Data.Libelle.Tilt = double.Parse(m.Result("${r7}"), ci);
                    _Data.Libelle.Azimuth = double.Parse(m.Result("${s8}"), ci);

                    // The digits are cast directly to the status enums, so a number with no named
                    // member is stored as that number.
                    _Data.Libelle.InitStatus = (eEMBInitializationStatus)int.Parse(m.Result("${s9}"));
                    _Data.Libelle.DataStatus = (eEMBDataAvailableStatus)int.Parse(m.Result("${s10}"));
                }
            }

            return _Data;
        }

        /// <summary>
        /// Kalibrierungsdatum aus MIRA
        /// EB KalibDate auslesen
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_Data"></param>
        /// <returns></returns>
        internal static CL_Receiver_Data.Receiver_Data Parser_EBM_Kalib_Date(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;

            // Six digit runs come before the date. The date group accepts any number of digits,
            // but ParseExact with yyyy-MM-dd needs a four-digit year and a two-digit month and
            // day, otherwise it throws FormatException.
            Regex myRegex = new Regex(@"(IMU (?<t1>[\d]+) (?<i2>[\d]+) (?<i3>[\d]+) (?<i4>[\d]+) (?<c4>[\d]+) (?<m6>[\d]+) (?<KalibDate>\d*-\d*-\d*))", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                foreach (Match m in myMatches)
                {
                    _Data.Libelle.EBM_KalibDate = DateTime.ParseExact(m.Result("${KalibDate}"), "yyyy-MM-dd", ci);
                }
            }
            return _Data;
        }

        internal static CL_Receiver_Data.Receiver_Data Parser_GNPOS(string _str, CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;

            // The fields are comma-separated and must come in this order. Numeric groups allow
            // empty captures. LatitudeDirection, LongitudeDirection and GNNSolution each need
            // exactly one character, so a sentence with any of them empty does not match and
            // nothing is changed.
            Regex myRegex = new Regex(@"(\$GNPOS\,(?<UTC>[\d\-\:]*),(?<Latitude>[\d\.]*),(?<LatitudeDirection>[\w]),(?<Longitude>[\d\.]*),(?<LongitudeDirection>[\w]),(?<Alitude>[\d\.]*),(?<GeoidSeparation>[\d\.]*),(?<StgLatidude>[\d\.]*),(?<StgLongitude>[\d\.]*),(?<StgAltitude>[\d\.]*),(?<GNNSolution>[\d]),(?<SatCommon>[\d]*),(?<SatVisible>[\d]*),(?<PDOP>[\d\.]*),(?<HDOP>[\d\.]*),(?<VDOP>[\d\.]*),(?<Latency>[\d\.]*),(?<BaseLatitude>[\d\.]*),(?<BaseLongitude>[\d\.]*),(?<BaseAlitude>[\d\.]*),(?<BaseName>[\d\.]*),(?<BaseID>[\d\.]*),(?<LatitudeTilt>[\d\.]*),(?<LongitudeTilt>[\d\.]*),(?<AltitudeTilt>[\d\.]*),(?<InitStatus>[\d]*))", RegexOptions.Singleline);
            MatchCollection myMatches = myRegex.Matches(_str);
            if (myMatches.Count > 0)
            {
                foreach (Match m in myMatches)
                {
                    // TryParseExact is used here, so a bad time leaves UTC at its default instead
                    // of throwing. The other fields below are parsed only when not empty.
                    DateTime.TryParseExact(m.Result("${UTC}"), "yyyy-MM-dd:HH-mm-ss-ff", ci, DateTimeStyles.None, out _Data.Libelle.GNPOS.UTC);
                    // Empty decimal captures become double.NaN, and empty integer captures become
                    // -1, so a missing value can be told apart from zero.
                    _Data.Libelle.GNPOS.Latitude = m.Result("${Latitude}") != string.Empty ? double.Parse(m.Result("${Latitude}"), ci) : double.NaN;
                    // String.Format with the capture as the format and ci as the argument returns
                    // the capture text unchanged, because these groups cannot contain braces.
                    _Data.Libelle.GNPOS.LatitudeDirection = (String.Format(m.Result("${LatitudeDirection}"), ci));
                    _Data.Libelle.GNPOS.Longitude = m.Result("${Longitude}") != string.Empty ? double.Parse(m.Result("${Longitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.LongitudeDirection = (String.Format(m.Result("${LongitudeDirection}"), ci));
                    _Data.Libelle.GNPOS.Alitude = m.Result("${Alitude}") != string.Empty ? double.Parse(m.Result("${Alitude}"), ci) : double.NaN;

                    _Data.Libelle.GNPOS.GeoidSeparation = m.Result("${GeoidSeparation}") != string.Empty ? double.Parse(m.Result("${GeoidSeparation}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgLatidude = m.Result("${StgLatidude}") != string.Empty ? double.Parse(m.Result("${StgLatidude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgLongitude = m.Result("${StgLongitude}") != string.Empty ? double.Parse(m.Result("${StgLongitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgAltitude = m.Result("${StgAltitude}") != string.Empty ? double.Parse(m.Result("${StgAltitude}"), ci) : double.NaN;

                    // GNNSolution is parsed without an empty check, because the pattern guarantees
                    // exactly one digit there.
                    _Data.Libelle.GNPOS.GNNSolution = int.Parse(m.Result("${GNNSolution}"), ci);
                    _Data.Libelle.GNPOS.SatCommon = m.Result("${SatCommon}") != string.Empty ? int.Parse(m.Result("${SatCommon}"), ci) : -1;
                    _Data.Libelle.GNPOS.SatVisible = m.Result("${SatVisible}") != string.Empty ? int.Parse(m.Result("${SatVisible}"), ci) : -1;
                    _Data.Libelle.GNPOS.PDOP = m.Result("${PDOP}") != string.Empty ? double.Parse(m.Result("${PDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.HDOP = m.Result("${HDOP}") != string.Empty ? double.Parse(m.Result("${HDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.VDOP = m.Result("${VDOP}") != string.Empty ? double.Parse(m.Result("${VDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.Latency = m.Result("${Latency}") != string.Empty ? double.Parse(m.Result("${Latency}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLatitude = m.Result("${BaseLatitude}") != string.Empty ? double.Parse(m.Result("${BaseLatitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLongitude = m.Result("${BaseLongitude}") != string.Empty ? double.Parse(m.Result("${BaseLongitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseAlitude = m.Result("${BaseAlitude}") != string.Empty ? double.Parse(m.Result("${BaseAlitude}"), ci) : double.NaN;

                    _Data.Libelle.GNPOS.BaseName =(String.Format(m.Result("${BaseName}"), ci));
                    _Data.Libelle.GNPOS.BaseID = m.Result("${BaseID}") != string.Empty ? int.Parse(m.Result("${BaseID}"), ci) : -1;

                    _Data.Libelle.GNPOS.TiltLatitude = m.Result("${LatitudeTilt}") != string.Empty ? double.Parse(m.Result("${LatitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.TiltLongitude = m.Result("${LongitudeTilt}") != string.Empty ? double.Parse(m.Result("${LongitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.TiltAltitide = m.Result("${AltitudeTilt}") != string.Empty ? double.Parse(m.Result("${AltitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.InitStatus = m.Result("${InitStatus}") != string.Empty ? int.Parse(m.Result("${InitStatus}"), ci) : -1;

                }
            }
            return _Data;
        }

        #endregion
    }
}
