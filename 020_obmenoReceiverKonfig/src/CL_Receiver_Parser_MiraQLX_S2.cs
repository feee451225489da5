/*
 * Reads receiver replies and status lines out of raw text and writes the values into a
 * Receiver_Data. Praser is the entry point: it looks for "#GET,<type>" replies and "$INS.NAVI"
 * lines and hands the whole text to one sub-parser per hit. Each sub-parser runs its own regex
 * over that text and overwrites the matching fields. Every parser returns the Receiver_Data it was
 * given, and callers always assign that result back, so the return value is the one to use.
 * Parser_Modus and Parser_Korrekturdatenquelle also compare the parsed value with the requested
 * one in ToSet_Data and call CL_Receiver to change the setting. Malformed numbers or dates in a
 * capture throw, and nothing here catches them.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Keeps no state of its own and builds each regex anew on every call, so the methods can be
    /// called in any order; results live only in the Receiver_Data passed through.
    /// </summary>
    internal static class CL_Receiver_Parser_MiraQLX_S2
    {
        internal static Receiver_Data Praser(string _str, Receiver_Data _Data, CL_Receiver _clReveiver)
        {
            // The first alternative captures the word after "#GET," as Type and stops at a dot, so
            // "#GET,POWER.BATTERYLEVEL" yields Type "POWER". The second alternative is greedy up
            // to the last character that is not '$', so text after "$INS.NAVI" stays inside that
            // one match and is not dispatched by Type.
            Regex regex = new Regex(@"((#GET,(?<Type>[\w\d]*)\.*)[\w\W])|(?<INSNAVI>\$INS.NAVI([\w\W]*[^\$]))", RegexOptions.Singleline);
            MatchCollection mc = regex.Matches(_str);
            if (mc.Count > 0)
            {
                // Sub-parsers get the whole input rather than the match, so a reply type found
                // twice is parsed twice over the same text; each pass writes the same values
                // again.
                foreach (Match m in mc)
                {
                    string mform = m.Result("${Type}");
                    // Any other Type, including the empty Type of an INSNAVI match, falls through
                    // with no change.
                    switch (mform)
                    {
                        case "SERIAL":
                            _Data = Parser_Serial(_str, _Data, _clReveiver);
                            break;
                        case "VERSION":
                            _Data = Parser_Version(_str, _Data, _clReveiver);
                            break;
                        case "MODE":
                            _Data = Parser_Modus(_str, _Data, _clReveiver);
                            break;
                        case "DATALINK":
                            _Data = Parser_Korrekturdatenquelle(_str, _Data, _clReveiver);
                            break;
                        case "RADIO":
                            _Data = Parser_UHF(_str, _Data, _clReveiver);
                            break;
                        case "POWER":
                            _Data = Parser_Akku(_str, _Data, _clReveiver);
                            break;
                    }
                    // The INSNAVI group is empty for "#GET" matches, so Parser_EB runs only for
                    // the INS branch.
                    string mINSNAVI = m.Result("${INSNAVI}");
                    if (!string.IsNullOrEmpty(mINSNAVI))
                        _Data = Parser_EB(_str, _Data, _clReveiver);
                }
            }
            // Text with neither form returns the argument as it came in.
            return _Data;
        }

        /// <summary>
        /// Applies every MODE reply in order, so the last recognized one wins; values other than
        /// ROVER and BASE leave the previous Position_Mode in place.
        /// </summary>
        internal static Receiver_Data Parser_Modus(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            Regex reg = new Regex(@"(#GET,MODE,(?<Mode>\w*))", RegexOptions.Singleline);
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    string mMode = m.Result("${Mode}");
                    switch (mMode)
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
            //Wenn einzustellen
            if ((int)_Data.ToSet_Data.e_PositionMode != 0)
            {
                //Wenn abweichend
                if (_Data.Position_Mode != _Data.ToSet_Data.e_PositionMode)
                {
                    // The comparison runs even when no MODE reply matched, so a Position_Mode left
                    // from an earlier parse is used. A nonzero requested mode that differs sends
                    // the set request on every run until a reply reports that mode.
                    _CL_Receiver.Receiver_Modus_Einstellen(_Data.ToSet_Data.e_PositionMode);
                }
            }
            return _Data;
        }

        internal static Receiver_Data Parser_Korrekturdatenquelle(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            Regex reg = new Regex(@"(#GET,DATALINK,(?<Korrekturdaten>\w*))", RegexOptions.Singleline);
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    // RADIO maps to Funkmodem, BLUETOOTH to Verbindung and NETWORK to SIM; any
                    // other word keeps the previous source.
                    string mKorrdaten = m.Result("${Korrekturdaten}");
                    switch (mKorrdaten)
                    {
                        case "RADIO":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Funkmodem;
                            break;
                        case "BLUETOOTH":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.Verbindung;
                            break;
                        case "NETWORK":
                            _Data.Empfang_Korrekturdaten = eKorrekturdaten.SIM;
                            break;
                    }
                }
            }
            //Wenn abweichend
            if (_Data.ToSet_Data.e_Korrekturdaten != eKorrekturdaten.Unknown)
            {
                if (_Data.Empfang_Korrekturdaten != _Data.ToSet_Data.e_Korrekturdaten)
                {
                    // As in Parser_Modus, the set request goes out on each run while the stored
                    // source differs from a requested source other than Unknown.
                    _CL_Receiver.Receiver_Korrekturdatenquelle_Einstellen(_Data.ToSet_Data.e_Korrekturdaten);
                }
            }
            return _Data;
        }

        internal static Receiver_Data Parser_UHF(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            //Eingabebeispiel: $GET,RADIO,2,V001,EN,MODE_20W,FW:V1.00 1.00 1.00 1.00 1.00 ,407.0000|450.02500|414.0000|410.00000|418.0000,0*7C
            Regex reg = new Regex(@"(#GET,RADIO,(?<AktivChannel>[\d]*),(?<Protocol>[\d]*),(?<Power>[\w]*),(?<HWVersion>[\w]*),(?<FWVersion>V[\w\.]*),(?<ChannelList>[\d\.\|]*),(?<ProtocolList>[\d\.\|]*)\*\w\w)", RegexOptions.Singleline);
            // A match needs seven comma-separated fields after "#GET,RADIO," and two word
            // characters after '*'; the active channel, the protocol number and the channel list
            // are read from each match.
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    // Both digit groups may match empty, and int.Parse then throws
                    // FormatException.
                    _Data.Einstellungen_Funkmodem.AktiverKanal = int.Parse(m.Result("${AktivChannel}"));
                    // The protocol number is offset by 90 to get the eRadioProtocol value, so a
                    // protocol of 2 gives enum value 92.
                    _Data.Einstellungen_Funkmodem.Protokoll = (eRadioProtocol)(90 + int.Parse(m.Result("${Protocol}")));
                    // Only the ChannelList capture, a '|'-separated list of frequencies, is handed
                    // on.
                    _Data = Parser_UHF_Kanalliste(m.Result("${ChannelList}"), _Data, _CL_Receiver);
                }
            }
            return _Data;

        }

        /// <summary>
        /// Creates one channel per decimal number, numbered from 1 in order of appearance, with RX
        /// and TX both set to that frequency. For "407.0000|450.02500" this gives channel 1 at
        /// 407.0 and channel 2 at 450.025. A value without a dot is not matched, gets no channel
        /// and shifts the numbers of later channels down by one.
        /// </summary>
        internal static Receiver_Data Parser_UHF_Kanalliste(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the system locale is.
            CultureInfo ci = CultureInfo.InvariantCulture;
            int icounter = 1;
            Regex regex = new Regex(@"((?<Frequenz>\d*\.\d*))", RegexOptions.Singleline);
            MatchCollection mc = regex.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    string frequanzs = m.Result("${Frequenz}");
                    Receiver_Funkmodemkanal kanal = new Receiver_Funkmodemkanal();
                    kanal.Kanal = icounter;
                    kanal.RX = double.Parse(frequanzs, ci);
                    kanal.TX = double.Parse(frequanzs, ci);
                    // The list is created on first use.
                    if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
                        _Data.Einstellungen_Funkmodem.Kanalliste = new List<Receiver_Funkmodemkanal>();
                    // Contains relies on Receiver_Funkmodemkanal's equality, so whether repeated
                    // parses add duplicate channels depends on how that type defines it.
                    if (!_Data.Einstellungen_Funkmodem.Kanalliste.Contains(kanal))
                        _Data.Einstellungen_Funkmodem.Kanalliste.Add(kanal);
                    icounter++;
                }
            }
            return _Data;
        }
        internal static Receiver_Data Parser_Serial(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The trailing [\w\W]* consumes the rest of the input, so at most one match exists and
            // the first SERIAL reply wins; the serial number ends at the first character that is
            // not a letter, digit or underscore.
            Regex reg = new Regex(@"(#GET,SERIAL,(?<SN>[\w\d]*)\.*)[\w\W]*", RegexOptions.Singleline);
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    _Data.SN_Receiver = m.Result("${SN}");
                }
            }
            return _Data;
        }
        internal static Receiver_Data Parser_Version(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Both version fields must start with 'V'. The firmware part takes letters, digits,
            // underscores and hyphens with dots only before the comma, so firmware text such as
            // "V1.2" fails the match and FW_Version keeps its previous value. With several matches
            // the last wins.
            Regex reg = new Regex(@"(#GET,VERSION,V(?<HW_Version>[\w\d\.]*),V(?<FW_Version>[\w\d\-]*)\.*),(?<BT_Version>[\w]*)[\w\W]", RegexOptions.Singleline);
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    _Data.FW_Version = m.Result("${FW_Version}");
                }
            }
            return _Data;
        }
        //$GET,POWER.BATTERYLEVEL,40%*1F
        internal static Receiver_Data Parser_Akku(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The unescaped '.' in POWER.BATTERYLEVEL matches any character. A level of 40% sets
            // Akku_1 to 40, AkkuInVerwendung to 1 and Akku_2 to -1. An empty digit group makes
            // int.Parse throw.
            Regex reg = new Regex(@"(#GET,POWER.BATTERYLEVEL,(?<Akkustand>[\d]*)%\*\w\w)", RegexOptions.Singleline);
            MatchCollection mc = reg.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    //akkustand
                    _Data.Akku.AkkuInVerwendung = 1;
                    _Data.Akku.Akku_1 = int.Parse(m.Result("${Akkustand}"));
                    _Data.Akku.Akku_2 = -1;
                }
            }
            return _Data;
        }

        /// <summary>
        /// Reads tilt angles and the status word from the last "$INS.NAVI" line in the text;
        /// earlier lines are ignored.
        /// </summary>
        internal static Receiver_Data Parser_EB(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;

            string rgex_ins =
                @"(\$INS.NAVI,(?<UTC>[\d\-\:\.]*),(?<Latitude>[\d\.]*),(?<Longitude>[\d\.]*),(?<Alitude>[\d\.]*),(?<GNSS_Speed_North>[\d\.\-]*),(?<GNSS_Speed_East>[\d\.\-]*),(?<GNSS_Speed_Down>[\d\.\-]*),(?<Roll_Angle>[\d\.\-]*),(?<Pitch_Angle>[\d\.\-]*),(?<Course_Angle>[\d\.\-]*),(?<Steering_Angle>[\d\.\-]*),(?<Accelerometer_X_axis>[\d\.\-]*),(?<Accelerometer_Y_axis>[\d\.\-]*),(?<Accelerometer_Z_axis>[\d\.\-]*),(?<Gyroscope_X_axis>[\d\.\-]*),(?<Gyroscope_Y_axis>[\d\.\-]*),(?<Gyroscope_Z_axis>[\d\.\-]*),(?<Steering_Angle_Z_axis>[\d\.\-]*),(?<Status>[\d]*))";
            Regex regex_ins = new Regex(rgex_ins, RegexOptions.Singleline);
            MatchCollection mc_ins = regex_ins.Matches(_str);
            if (mc_ins.Count > 0)
            {
                Match m_last = mc_ins[mc_ins.Count - 1];

                // HasEBM is set before any number is parsed, so it stays true even if a later
                // parse throws.
                _Data.Libelle.HasEBM = true;
                // Roll and pitch are converted from radians to degrees, and roll is also negated,
                // so a roll of 0.0174533 gives X of about -1.0.
                _Data.Libelle.X = double.Parse(m_last.Result("${Roll_Angle}"), ci) * 180 / Math.PI * -1; //grad
                _Data.Libelle.Y = double.Parse(m_last.Result("${Pitch_Angle}"), ci) * 180 / Math.PI; //grad

                //status
                List<int> bits = new List<int>();
                // Twenty-one single-bit masks from bit 20 down to bit 0; list index b holds bit 20
                // - b, so index 0 is 0x100000 and index 20 is 0x1.
                bits.Add(Convert.ToInt32("0x100000", 16));
                bits.Add(Convert.ToInt32("0x80000", 16));
                bits.Add(Convert.ToInt32("0x40000", 16));
                bits.Add(Convert.ToInt32("0x20000", 16));
                bits.Add(Convert.ToInt32("0x10000", 16));
                bits.Add(Convert.ToInt32("0x08000", 16));
                bits.Add(Convert.ToInt32("0x04000", 16));
                bits.Add(Convert.ToInt32("0x02000", 16));
                bits.Add(Convert.ToInt32("0x01000", 16));
                bits.Add(Convert.ToInt32("0x00800", 16));
                bits.Add(Convert.ToInt32("0x00400", 16));
                bits.Add(Convert.ToInt32("0x00200", 16));
                bits.Add(Convert.ToInt32("0x00100", 16));
                bits.Add(Convert.ToInt32("0x00080", 16));
                bits.Add(Convert.ToInt32("0x00040", 16));
                bits.Add(Convert.ToInt32("0x00020", 16));
                bits.Add(Convert.ToInt32("0x00010", 16));
                bits.Add(Convert.ToInt32("0x00008", 16));
                bits.Add(Convert.ToInt32("0x00004", 16));
                bits.Add(Convert.ToInt32("0x00002", 16));
                bits.Add(Convert.ToInt32("0x00001", 16));
                int iSt = int.Parse(m_last.Result("${Status}"), ci);
                // Walking from the highest mask down and subtracting each mask no larger than the
                // remainder splits the status into its set bits. Lower bits come later and
                // overwrite what a higher bit set. For status 3, index 19 (bit 1) first sets
                // HeadingAngleInitializationCompleted and Available, then index 20 (bit 0) leaves
                // AttitudeInitializationCompleted and Unavailable. If no bit named in the switch
                // is set, InitStatus and DataStatus keep their earlier values.
                for (int b = 0; b < bits.Count; b++)
                {
                    int iWertBits = bits[b];
                    if (iWertBits <= iSt)
                    {
                        iSt = iSt - iWertBits;
                        // Indices 4, 6, 7 and 10 to 17 are bits 16, 14, 13 and 10 down to 3, and
                        // each of them marks attitude initialization as not completed.
                        switch (b)
                        {
                            case 20:
                                _Data.Libelle.InitStatus = eEMBInitializationStatus.AttitudeInitializationCompleted;
                                _Data.Libelle.DataStatus = eEMBDataAvailableStatus.Unavailable;
                                break;
                            case 19:
                                _Data.Libelle.InitStatus = eEMBInitializationStatus.HeadingAngleInitializationCompleted;
                                _Data.Libelle.DataStatus = eEMBDataAvailableStatus.Available;
                                break;
                            case 18:
                                _Data.Libelle.InitStatus = eEMBInitializationStatus.AttitudeInitializationCompleted;
                                _Data.Libelle.DataStatus = eEMBDataAvailableStatus.Unavailable;
                                break;
                            case 4:
                            case 6:
                            case 7:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                                _Data.Libelle.InitStatus = eEMBInitializationStatus.AttitudeInitializationNotCompleted;
                                _Data.Libelle.DataStatus = eEMBDataAvailableStatus.Unavailable;
                                break;
                        }
                    }
                }
                // HasTilt is reached only when an INS line matched and all its parsed fields were
                // valid.
                _Data.Libelle.HasTilt = true;
            }
            return _Data;
        }
        /// <summary>
        /// Reads the date that ends an "IMU" line of six space-separated integers; each match
        /// overwrites EBM_KalibDate, so the last line wins. A date that is not four, two and two
        /// digits in year-month-day order makes ParseExact throw. Praser never calls this method.
        /// </summary>
        internal static Receiver_Data Parser_EBM_Kalib_Date(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            //srv > " IMU 0 0 1 1 1 0 2019-04-09"
            Regex rgEBMKalib = new Regex(@"(IMU (?<t1>[\d]+) (?<i2>[\d]+) (?<i3>[\d]+) (?<i4>[\d]+) (?<c4>[\d]+) (?<m6>[\d]+) (?<KalibDate>\d*-\d*-\d*))", RegexOptions.Singleline);
            MatchCollection mc = rgEBMKalib.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    _Data.Libelle.EBM_KalibDate = DateTime.ParseExact(
                        m.Result("${KalibDate}"), "yyyy-MM-dd", ci);
                }
            }
            return _Data;
        }
        /// <summary>
        /// Fills Libelle.GNPOS from "$GNPOS" lines; each match overwrites every field, so the last
        /// line wins. Praser never calls this method.
        /// </summary>
        internal static Receiver_Data Parser_GNPOS(string _str, Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            Regex rgGNPOS = new Regex(@"(\$GNPOS\,(?<UTC>[\d\-\:]*),(?<Latitude>[\d\.]*),(?<LatitudeDirection>[\w]),(?<Longitude>[\d\.]*),(?<LongitudeDirection>[\w]),(?<Alitude>[\d\.]*),(?<GeoidSeparation>[\d\.]*),(?<StgLatidude>[\d\.]*),(?<StgLongitude>[\d\.]*),(?<StgAltitude>[\d\.]*),(?<GNNSolution>[\d]),(?<SatCommon>[\d]*),(?<SatVisible>[\d]*),(?<PDOP>[\d\.]*),(?<HDOP>[\d\.]*),(?<VDOP>[\d\.]*),(?<Latency>[\d\.]*),(?<BaseLatitude>[\d\.]*),(?<BaseLongitude>[\d\.]*),(?<BaseAlitude>[\d\.]*),(?<BaseName>[\d\.]*),(?<BaseID>[\d\.]*),(?<LatitudeTilt>[\d\.]*),(?<LongitudeTilt>[\d\.]*),(?<AltitudeTilt>[\d\.]*),(?<InitStatus>[\d]*))", RegexOptions.Singleline);

            MatchCollection mc = rgGNPOS.Matches(_str);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    // The UTC text must be year-month-day, a colon, then hour, minute, second and
                    // hundredths joined by hyphens; the return value is ignored, and on failure
                    // TryParseExact writes DateTime.MinValue.
                    DateTime.TryParseExact(m.Result("${UTC}"), "yyyy-MM-dd:HH-mm-ss-ff", ci, DateTimeStyles.None, out _Data.Libelle.GNPOS.UTC);
                    // These fields are parsed only when not empty; an empty one gives NaN, or
                    // -1 for the satellite counts.
                    _Data.Libelle.GNPOS.Latitude = (m.Result("${Latitude}") != string.Empty) ? double.Parse(m.Result("${Latitude}"), ci) : double.NaN;
                    // string.Format with the culture as its only argument returns the text itself,
                    // because a single word character holds no placeholder.
                    _Data.Libelle.GNPOS.LatitudeDirection = string.Format(m.Result("${LatitudeDirection}"), ci);
                    _Data.Libelle.GNPOS.Longitude = (m.Result("${Longitude}") != string.Empty) ? double.Parse(m.Result("${Longitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.LongitudeDirection = string.Format(m.Result("${LongitudeDirection}"), ci);
                    _Data.Libelle.GNPOS.Alitude = (m.Result("${Alitude}") != string.Empty) ? double.Parse(m.Result("${Alitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.GeoidSeparation = (m.Result("${GeoidSeparation}") != string.Empty) ? double.Parse(m.Result("${GeoidSeparation}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgLatidude = (m.Result("${StgLatidude}") != string.Empty) ? double.Parse(m.Result("${StgLatidude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgLongitude = (m.Result("${StgLongitude}") != string.Empty) ? double.Parse(m.Result("${StgLongitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.StgAltitude = (m.Result("${StgAltitude}") != string.Empty) ? double.Parse(m.Result("${StgAltitude}"), ci) : double.NaN;
                    // No empty check is needed here, because the pattern requires exactly one
                    // digit for GNNSolution.
                    _Data.Libelle.GNPOS.GNNSolution = int.Parse(m.Result("${GNNSolution}"), ci);
                    _Data.Libelle.GNPOS.SatCommon = (m.Result("${SatCommon}") != string.Empty) ? int.Parse(m.Result("${SatCommon}"), ci) : -1;
                    _Data.Libelle.GNPOS.SatVisible = (m.Result("${SatVisible}") != string.Empty) ? int.Parse(m.Result("${SatVisible}"), ci) : -1;
                    _Data.Libelle.GNPOS.PDOP = (m.Result("${PDOP}") != string.Empty) ? double.Parse(m.Result("${PDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.HDOP = (m.Result("${HDOP}") != string.Empty) ? double.Parse(m.Result("${HDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.VDOP = (m.Result("${VDOP}") != string.Empty) ? double.Parse(m.Result("${VDOP}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.Latency = (m.Result("${Latency}") != string.Empty) ? double.Parse(m.Result("${Latency}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLatitude = (m.Result("${BaseLatitude}") != string.Empty) ? double.Parse(m.Result("${BaseLatitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseLongitude = (m.Result("${BaseLongitude}") != string.Empty) ? double.Parse(m.Result("${BaseLongitude}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.BaseAlitude = (m.Result("${BaseAlitude}") != string.Empty) ? double.Parse(m.Result("${BaseAlitude}"), ci) : double.NaN;
                    // BaseName is matched as digits and dots only, so string.Format returns it
                    // unchanged.
                    _Data.Libelle.GNPOS.BaseName = string.Format(m.Result("${BaseName}"), ci);
                    _Data.Libelle.GNPOS.BaseID = (m.Result("${BaseID}") != string.Empty) ? int.Parse(m.Result("${BaseID}"), ci) : -1;
                    _Data.Libelle.GNPOS.TiltLatitude = (m.Result("${LatitudeTilt}") != string.Empty) ? double.Parse(m.Result("${LatitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.TiltLongitude = (m.Result("${LongitudeTilt}") != string.Empty) ? double.Parse(m.Result("${LongitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.TiltAltitide = (m.Result("${AltitudeTilt}") != string.Empty) ? double.Parse(m.Result("${AltitudeTilt}"), ci) : double.NaN;
                    _Data.Libelle.GNPOS.InitStatus = (m.Result("${InitStatus}") != string.Empty) ? int.Parse(m.Result("${InitStatus}"), ci) : -1; ;
                }
            }

            // Without a "$GNPOS" line the data comes back untouched.
            return _Data;
        }
    }
}
