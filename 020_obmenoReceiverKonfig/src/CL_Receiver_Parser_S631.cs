/*
 * Turns text received from the receiver into fields of a Receiver_Data, which every parser updates
 * through its ref parameter and also returns. Praser is the entry point. It finds @GNSS reply
 * lines and hands each recognised key, such as RADIO.CHANNEL, to a specific parser. Only when none
 * of those parsers returned does it look for an @GEINS line carrying tilt values. The mode and
 * correction-source parsers compare the value read with ToSet_Data and, when the two differ, call
 * back into CL_Receiver to set the wanted value, so reading a reply can start a write.
 * Parser_EBM_Kalib_Date and Parser_GNPOS are not called from Praser.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

#endregion


namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Parser_S631
    {
        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //@GNSS,CONFIG,RADIO.CHANNEL,OK,"6",*15
            string CHD = "\"";
            // Message accepts word characters, dots, semicolons, pipes and quotes, which covers
            // quoted values and the channel table. A reply whose value contains other characters,
            // such as a space or a minus sign, does not match this pattern at all.
            Regex regex = new Regex(@"(@GNSS,(?<Kind>\w*),(?<Source>[\w.]*),(?<State>[\w]*),(?<Message>[\w\.\;\|\" + CHD + @"]*),?[*](?<CRC>[\w]*))", RegexOptions.Singleline);
            MatchCollection mas = regex.Matches(_str);
            if (mas.Count > 0)
            {
                foreach (Match match in mas)
                {
                    string stemp_Source = match.Result("${Source}");
                    string stemp_Message = match.Result("${Message}");
                    switch (stemp_Source)
                    {
                        case "DEVICE.INFO.SERIAL":
                            // Stored exactly as matched, so any quotes in the reply remain in
                            // SN_Receiver and FW_Version.
                            _Data.SN_Receiver = stemp_Message;
                            break;
                        case "DEVICE.INFO.FIRMWARE_VER":
                            _Data.FW_Version = stemp_Message;
                            break;
                        case "DEVICE.CUR_DATALINK":
                            return Parser_Korrekturdatenquelle(stemp_Message, ref _Data, _CL_Receiver);
                        case "DEVICE.SYS_MODE":
                            return Parser_Modus(stemp_Message, ref _Data, _CL_Receiver);
                        case "RADIO.CHANNELTABLE":
                            return Parser_Funkmodem_Funkkanalliste(stemp_Message, ref _Data, _CL_Receiver);
                        case "RADIO.CHANNEL":
                            return Parser_Funkmodem_Funkkanal(stemp_Message, ref _Data, _CL_Receiver);
                        case "RADIO.MODE":
                            return Parser_Funkmodem_FunkProtokoll(stemp_Message, ref _Data, _CL_Receiver);
                    }
                }
            }
            // Reached only when no key above returned. The greedy pattern captures from @GEINS up
            // to the last *xx checksum that can be reached without crossing a $.
            Regex regexEB = new Regex(@"(?<GEINS>\@GEINS([\w\W][^\$]+\*\w\w))", RegexOptions.Singleline);
            MatchCollection masEB = regexEB.Matches(_str);
            if (masEB.Count > 0)
            {
                foreach (Match matchEB in masEB)
                {
                    // Returns on the first match, so only one GEINS line per string reaches
                    // Parser_EB.
                    return Parser_EB(matchEB.Result("${GEINS}"), ref _Data, _CL_Receiver);
                }
            }
            return _Data;
        }

        #region Funkkanal

        /// <summary>
        /// Maps ROVER and BASE. Any other text leaves Position_Mode as it was, and the comparison
        /// below still runs against that earlier value.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Modus(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_str)
            {
                case "ROVER":
                    _Data.Position_Mode = ePositionMode.Rover;
                    break;
                case "BASE":
                    _Data.Position_Mode = ePositionMode.Basis;
                    break;
            }
            // Unknown in ToSet_Data means no mode is wanted, so nothing is sent. Otherwise a
            // mismatch calls Receiver_Modus_Einstellen on the receiver object with the wanted
            // mode.
            if (_Data.ToSet_Data.e_PositionMode != ePositionMode.Unknown)
            {
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            return _Data;
        }

        /// <summary>
        /// Follows the same pattern as Parser_Modus. UHF maps to Funkmodem and BLU to Verbindung,
        /// and other text leaves the field unchanged. A mismatch with a non-Unknown
        /// ToSet_Data.e_Korrekturdaten then calls Receiver_Korrekturdatenquelle_Einstellen.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Korrekturdatenquelle(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            switch (_str)
            {
                case "UHF":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                    break;
                case "BLU":
                    _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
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

        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanalliste(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Channel numbers are assigned from 1 in the order entries are parsed; they are not
            // read from the reply.
            int IUHFChannel = 1;
            IFormatProvider culture = CultureInfo.InvariantCulture;
            // Kanalliste is created on first use and after that is only appended to. An entry is
            // added only if Contains does not already find it.
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null) _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
            string CHD = "\"";  // "-Zeichen im RegEx. Besonderheit in der Sprache .NET

            // The greedy group takes everything between the first and the last quote in the
            // message.
            Regex regex1 = new Regex(@"(" + CHD + @"(?<ChannelTabel>[\w\W]*)" + CHD + @")");
            MatchCollection mas1 = regex1.Matches(_str);
            foreach (Match match in mas1)
            {
                string stempChannelTabel = match.Result("${ChannelTabel}");
                if (!String.IsNullOrEmpty(stempChannelTabel))
                {
                    Regex regex2 = new Regex(@"((?<Channel>[\d\.\;]*)[^\|])");
                    MatchCollection mas2 = regex2.Matches(stempChannelTabel);
                    foreach (Match match2 in mas2)
                    {
                        string stempUHFChannel = match2.Result("${Channel}");
                        if (!String.IsNullOrEmpty(stempChannelTabel))
                        {
                            // Each piece is read as frequency;bandwidth;power, and only the
                            // frequency is used.
                            Regex regex3 = new Regex(@"((?<Frequenz>\d*.*\d*);(?<Bandwidth>\d*.*\d*);(?<Power>\d*))");
                            MatchCollection mas3 = regex3.Matches(stempUHFChannel);
                            foreach (Match match3 in mas3)
                            {
                                CL_Receiver_Data.Receiver_Funkmodemkanal clchanal = new CL_Receiver_Data.Receiver_Funkmodemkanal();
                                clchanal.Kanal = IUHFChannel;
                                // The frequency is parsed with invariant culture and written to
                                // both RX and TX, so 430.125 sets both to 430.125. Text that is
                                // not a number throws FormatException.
                                clchanal.RX = double.Parse(match3.Result("${Frequenz}"), culture);
                                clchanal.TX = double.Parse(match3.Result("${Frequenz}"), culture);
                                if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(clchanal)) _Data.Einstellungen_Funkmodem.Kanalliste.Add(clchanal);
                                // Increments even when the entry was already in the list, so
                                // numbering follows the entry's position in the table.
                                IUHFChannel++;
                            }
                        }
                    }
                }
            }

            return _Data;
        }
        /// <summary>
        /// Strips the quotes before int.Parse, so "13" gives AktiverKanal 13. Text that is not a
        /// whole number throws FormatException.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_Funkkanal(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //@GNSS,CONFIG,RADIO.CHANNEL,OK,"13",*2C
            _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(_str.Trim('"'));
            return _Data;
        }
        /// <summary>
        /// Read back as 70 plus the number, so "3" becomes enum value 73.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_Funkmodem_FunkProtokoll(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //@GNSS,CONFIG,RADIO.MODE,OK,"3",*13 
            _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(70 + int.Parse(_str.Trim('"')));
            return _Data;
        }
        #endregion Funkkanal

        /// <summary>
        /// Only pitch and roll are used. Y takes pitch unchanged and X takes roll with its sign
        /// flipped, so a roll of 1.5 gives X = -1.5, and HasEBM is set on every match. The position
        /// and Stg fields allow no minus sign in the pattern, so a line with a negative value in
        /// any of them does not match and leaves _Data unchanged.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_EB(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            Regex regexEB = new Regex(@"(\@GEINS\,(?<UTC>[\d\-\:\.]*),(?<Latitude>[\d\.]*),(?<Longitude>[\d\.]*),(?<Alitude>[\d\.]*),(?<GNSS_Speed_North>[\d\.\-]*),(?<GNSS_Speed_East>[\d\.\-]*),(?<GNSS_Speed_Down>[\d\.\-]*),(?<GNSS_GNSS_Pitch>[\d\.\-]*),(?<GNSS_GNSS_Roll>[\d\.\-]*),(?<GNSS_GNSS_Yaw>[\d\.\-]*),(?<StgLatidude>[\d\.]*),(?<StgLongitude>[\d\.]*),(?<StgAltitude>[\d\.]*),(?<Stg_GNSS_Speed_North>[\d\.]*),(?<Stg_GNSS_Speed_East>[\d\.]*),(?<Stg_GNSS_Speed_Down>[\d\.]*),(?<Stg_GNSS_Pitch>[\d\.]*),(?<Stg_GNSS_Roll>[\d\.]*),(?<Stg_GNSS_Yaw>[\d\.]*),(?<Decimal_Bitmask>[\d\.]*),(?<Height_L1PhaseCenter>[\d\.]*)\*\w\w)", RegexOptions.Singleline);
            MatchCollection masEB = regexEB.Matches(_str);

            foreach (Match match in masEB)
            {
                _Data.Libelle.HasEBM = true;
                _Data.Libelle.Y = double.Parse((match.Result("${GNSS_GNSS_Pitch}")), culture);
                _Data.Libelle.X = double.Parse((match.Result("${GNSS_GNSS_Roll}")), culture)*-1;
            }
            return _Data;
        }

        /// <summary>
        /// Reads the date that follows IMU and six space-separated numbers; the six numbers are not
        /// used. ParseExact with yyyy-MM-dd throws FormatException when the digits do not form a
        /// valid date. If there are several matches, the last one wins.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_EBM_Kalib_Date(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //"IMU 1 1 1 1 1 1 2013-08-19\0"
            CultureInfo culture = CultureInfo.InvariantCulture;
            Regex regexEB = new Regex(@"(IMU (?<t1>[\d]+) (?<i2>[\d]+) (?<i3>[\d]+) (?<i4>[\d]+) (?<c4>[\d]+) (?<m6>[\d]+) (?<KalibDate>\d*-\d*-\d*))", RegexOptions.Singleline);
            MatchCollection masEB = regexEB.Matches(_str);

            foreach (Match match in masEB)
            {
                _Data.Libelle.EBM_KalibDate = DateTime.ParseExact(match.Result("${KalibDate}"), "yyyy-MM-dd", culture);
            }
            return _Data;
        }
        /// <summary>
        /// The pattern needs exactly one letter in each direction field and exactly one digit in
        /// GNNSolution. A line where any of these is empty does not match, and nothing is updated.
        /// With several $GNPOS lines, the fields end up holding values from the last one.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data Parser_GNPOS(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //$GNPOS,10.904.406606,,,,,,,,,,,,,,,,,,,,,,0,NONE,,,,*4D
            CultureInfo culture = CultureInfo.InvariantCulture;
            Regex regexEB = new Regex(@"(\$GNPOS" +
            @"\,(?<UTC>[\d\-\:]*)" +
            @",(?<Latitude>[\d\.]*)" +
            @",(?<LatitudeDirection>[\w])" +
            @",(?<Longitude>[\d\.]*)" +
            @",(?<LongitudeDirection>[\w])" +
            @",(?<Alitude>[\d\.]*)" +
            @",(?<GeoidSeparation>[\d\.]*)" +
            @",(?<StgLatidude>[\d\.]*)" +
            @",(?<StgLongitude>[\d\.]*)" +
            @",(?<StgAltitude>[\d\.]*)" +
            @",(?<GNNSolution>[\d])" +
            @",(?<SatCommon>[\d]*)" +
            @",(?<SatVisible>[\d]*)" +
            @",(?<PDOP>[\d\.]*)" +
            @",(?<HDOP>[\d\.]*)" +
            @",(?<VDOP>[\d\.]*)" +
            @",(?<Latency>[\d\.]*)" +
            @",(?<BaseLatitude>[\d\.]*)" +
            @",(?<BaseLongitude>[\d\.]*)" +
            @",(?<BaseAlitude>[\d\.]*)" +
            @",(?<BaseName>[\d\.]*)" +
            @",(?<BaseID>[\d\.]*)" +
            @",(?<LatitudeTilt>[\d\.]*)" +
            @",(?<LongitudeTilt>[\d\.]*)" +
            @",(?<AltitudeTilt>[\d\.]*)" +
            @",(?<InitStatus>[\d]*))", RegexOptions.Singleline);
            MatchCollection masEB = regexEB.Matches(_str);

            foreach (Match match in masEB)
            {
                // TryParseExact writes straight into GNPOS.UTC and does not throw. If parsing
                // fails, UTC is set to DateTime.MinValue. The UTC group admits only digits, dashes
                // and colons.
                DateTime.TryParseExact(match.Result("${UTC}"), "yyyy-MM-dd:HH-mm-ss-ff", culture, DateTimeStyles.None, out _Data.Libelle.GNPOS.UTC);
                _Data.Libelle.GNPOS.Latitude = match.Result("${Latitude}") != string.Empty ? double.Parse(match.Result("${Latitude}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.LatitudeDirection = string.Format("{0}", match.Result("${LatitudeDirection}"), culture);
                _Data.Libelle.GNPOS.Longitude = match.Result("${Longitude}") != string.Empty ? double.Parse(match.Result("${Longitude}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.LongitudeDirection = string.Format("{0}", match.Result("${LongitudeDirection}"), culture);
                _Data.Libelle.GNPOS.Alitude = match.Result("${Alitude}") != string.Empty ? double.Parse(match.Result("${Alitude}"), culture) : double.NaN;

                // Like the base and tilt fields, an empty field gives NaN, or -1 for the
                // satellite counts.
                _Data.Libelle.GNPOS.GeoidSeparation = match.Result("${GeoidSeparation}") != string.Empty ? double.Parse(match.Result("${GeoidSeparation}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.StgLatidude = match.Result("${StgLatidude}") != string.Empty ? double.Parse((match.Result("${StgLatidude}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.StgLongitude = match.Result("${StgLongitude}") != string.Empty ? double.Parse((match.Result("${StgLongitude}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.StgAltitude = match.Result("${StgAltitude}") != string.Empty ? double.Parse((match.Result("${StgAltitude}")), culture) : double.NaN;
                // No empty check is needed here, because the pattern requires exactly one digit; a
                // value of 4 parses to 4.
                _Data.Libelle.GNPOS.GNNSolution = int.Parse(match.Result("${GNNSolution}"), culture);
                _Data.Libelle.GNPOS.SatCommon = match.Result("${SatCommon}") != string.Empty ? int.Parse(match.Result("${SatCommon}"), culture) : -1;
                _Data.Libelle.GNPOS.SatVisible = match.Result("${SatVisible}") != string.Empty ? int.Parse(match.Result("${SatVisible}"), culture) : -1;
                _Data.Libelle.GNPOS.PDOP = match.Result("${PDOP}") != string.Empty ? double.Parse(match.Result("${PDOP}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.HDOP = match.Result("${HDOP}") != string.Empty ? double.Parse(match.Result("${HDOP}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.VDOP = match.Result("${VDOP}") != string.Empty ? double.Parse(match.Result("${VDOP}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.Latency = match.Result("${Latency}") != string.Empty ? double.Parse(match.Result("${Latency}"), culture) : double.NaN;
                _Data.Libelle.GNPOS.BaseLatitude = match.Result("${BaseLatitude}") != string.Empty ? double.Parse((match.Result("${BaseLatitude}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.BaseLongitude = match.Result("${BaseLongitude}") != string.Empty ? double.Parse((match.Result("${BaseLongitude}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.BaseAlitude = match.Result("${BaseAlitude}") != string.Empty ? double.Parse((match.Result("${BaseAlitude}")), culture) : double.NaN;
                // BaseName is kept as text, and its pattern allows only digits and dots.
                _Data.Libelle.GNPOS.BaseName = string.Format("{0}", match.Result("${BaseName}"), culture);
                _Data.Libelle.GNPOS.BaseID = match.Result("${BaseID}") != string.Empty ? int.Parse(match.Result("${BaseID}"), culture) : -1;
                _Data.Libelle.GNPOS.TiltLatitude = match.Result("${LatitudeTilt}") != string.Empty ? double.Parse((match.Result("${LatitudeTilt}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.TiltLongitude = match.Result("${LongitudeTilt}") != string.Empty ? double.Parse((match.Result("${LongitudeTilt}")), culture) : double.NaN;
                _Data.Libelle.GNPOS.TiltAltitide = match.Result("${AltitudeTilt}") != string.Empty ? double.Parse((match.Result("${AltitudeTilt}")), culture) : double.NaN;
                // InitStatus is the last field the pattern reads. Anything after it, including the
                // checksum, is ignored.
                _Data.Libelle.GNPOS.InitStatus = match.Result("${InitStatus}") != string.Empty ? int.Parse(match.Result("${InitStatus}"), culture) : -1;
            }

            return _Data;
        }
    }
}
