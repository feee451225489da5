/*
 * Builds the command lists for the U3 receiver as ToSendBefehl entries: command text ending in CR
 * LF, a WaitTime and sometimes an Antwort. Nothing is sent here; callers transmit each list in
 * order. The query commands produce the replies that CL_Receiver_Parser_U3 dispatches on. The six
 * protocol names sent by Funkmodem_Funkprotokoll_Einstellen are the same six that the parser maps
 * back to the SeptentrioU3_ members of eRadioProtocol. Set methods end with the eccf Current, Boot
 * command, either inline or through SaveKonfig. Reset_Receiver_Basis chains a full output and mode
 * setup ahead of that save.
 */
namespace obmeno.Receiver.Konfig
{
    using System;
    using System.Collections.Generic;
    using obmeno.Util;
    using obmeno.Receiver.Konfig;

    internal static class CL_ReceiverBefehle_U3
    {
        #region Auslesen

        /// <summary>
        /// Returns five queries: $gpm, $guhm, then $getUHFRxChannel, $getUHFProtocol and
        /// $getUHFChannelTable through Funkmodem_Auslesen. Their replies are parsed by
        /// CL_Receiver_Parser_U3.Praser. Its Parser_Modus and Parser_Korrekturdatenquelle may in
        /// turn call CL_Receiver to change a setting that differs from the wanted one.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl item in Receiver_Modus_Auslesen(clReceiverData))
                Befehle.Add(item);

            foreach (ToSendBefehl item in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
                Befehle.Add(item);

            foreach (ToSendBefehl item in Funkmodem_Auslesen(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }
        /// <summary>
        /// Private helper that returns only the eccf Current, Boot command. Funkmodem_Einstellen,
        /// Receiver_Modus_Basis_Einstellen, Basis_Position_Setzen and Reset_Receiver_Basis append
        /// it as their final step.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            ToSendBefehl SaveConfig = new ToSendBefehl()
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 100
            };
            Befehle.Add(SaveConfig);
            return Befehle;
        }
        #endregion
        #region Wireless Modem

        //**************************** WirelessModem ***********************************************************

        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Builds the three radio queries. In CL_Receiver_Parser_U3, the channel reply fills
            // AktiverKanal, the protocol reply fills Protokoll, and the channel-table reply fills
            // Kanalliste.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl item in Funkmodem_Funkkanal_Auslesen(clReceiverData))
                Befehle.Add(item);

            foreach (ToSendBefehl item in Funkmodem_Funkprotokoll_Auslesen(clReceiverData))
                Befehle.Add(item);

            foreach (ToSendBefehl item in Funkmodem_Funkkanalliste_Auslesen(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }

        /// <summary>
        /// Channel, then protocol, then save. Both helper lists already end in eccf, so the result
        /// holds three eccf commands. Kanal 7 with SeptentrioU3_SATEL gives $setUHFRxChannel, all,
        /// Ch07; eccf; $setUHFProtocol, all, SATEL, auto, on; eccf; eccf.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl item in Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal))
                Befehle.Add(item);

            foreach (ToSendBefehl item in Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll))
                Befehle.Add(item);

            foreach (ToSendBefehl item in SaveKonfig(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // D2 pads the channel to at least two digits, so 3 becomes Ch03. The parser reads the
            // number back with Ch(\d\d), which takes exactly two digits. A channel such as 123 is
            // sent as Ch123, of which that pattern captures 12.
            ToSendBefehl SetFunkkanal = new ToSendBefehl()
            {
                Befehl = "$setUHFRxChannel, all, Ch" + Kanal.ToString("D2") + "\r\n",
                Antwort = "$R: setUHFRxChannel, all, Ch" + Kanal.ToString("D2"),
                WaitTime = 200
            };
            Befehle.Add(SetFunkkanal);

            // Each single-setting builder carries its own eccf, so calling this method alone still
            // ends with that command.
            ToSendBefehl eccf = new ToSendBefehl()
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 100
            };
            Befehle.Add(eccf);

            return Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // The reply to this query starts with "$R: getUHFRxChannel" and goes to
            // Parser_Funkmodem_Funkkanal, which takes the channel from the fourth element.
            ToSendBefehl eccf = new ToSendBefehl()
            {
                Befehl = "$getUHFRxChannel, all\r\n",
                WaitTime = 200
            };
            Befehle.Add(eccf);

            return Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Left empty when Protokoll is none of the six SeptentrioU3_ values, because there is
            // no default. The command then becomes $setUHFProtocol, all, , auto, on.
            string strMode = string.Empty;

            // Each case sends the same name that Parser_Funkmodem_Protokoll matches, with a
            // leading space, in the reply. A value read back therefore maps to the member that
            // produced it; SeptentrioU3_TRIMMARK_III, for example, sends TRIMMARK_III and is read
            // back from " TRIMMARK_III".
            switch (Protokoll)
            {
                case eRadioProtocol.SeptentrioU3_PCCGMSK:
                    strMode = "PCCGMSK";
                    break;
                case eRadioProtocol.SeptentrioU3_TRIMTALK450S:
                    strMode = "TRIMTALK450S";
                    break;
                case eRadioProtocol.SeptentrioU3_PCC4FSK:
                    strMode = "PCC4FSK";
                    break;
                case eRadioProtocol.SeptentrioU3_PCCFST:
                    strMode = "PCCFST";
                    break;
                case eRadioProtocol.SeptentrioU3_SATEL:
                    strMode = "SATEL";
                    break;
                case eRadioProtocol.SeptentrioU3_TRIMMARK_III:
                    strMode = "TRIMMARK_III";
                    break;
            }

            // Antwort here is the full echo including CR LF, whereas the channel command's Antwort
            // has no line ending.
            ToSendBefehl SetFunkprotokoll = new ToSendBefehl()
            {
                Befehl = "$setUHFProtocol, all, "+ strMode +", auto, on\r\n",
                Antwort = "$R: setUHFProtocol, all, "+strMode+", auto, on\r\n",
                WaitTime = 200
            };
            Befehle.Add(SetFunkprotokoll);

            ToSendBefehl eccf = new ToSendBefehl()
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 100
            };
            Befehle.Add(eccf);

            return Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Query only, with a 200 WaitTime and no Antwort.
            ToSendBefehl eccf = new ToSendBefehl()
            {
                Befehl = "$getUHFProtocol, all\r\n",
                WaitTime = 200
            };
            Befehle.Add(eccf);

            return Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Antwort is the fixed text CH32 rather than an echo. The reply itself begins with
            // "$R: getUHFChannelTable", and Parser_Funkmodem_Funkkanalliste turns its rows into
            // Kanalliste entries.
            ToSendBefehl BT_ecio = new ToSendBefehl()
            {
                Befehl = "$getUHFChannelTable, all\r\n",
                Antwort = "CH32",
                WaitTime = 100
            };
            Befehle.Add(BT_ecio);

            return Befehle;
        }
        #endregion        

        #region Empfängermodus

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Parser_Modus reads the reply to this query and compares its second element with "
            // Static" or " Rover".
            ToSendBefehl BT_ReceiverIdentification = new ToSendBefehl()
            {
                Befehl = "$gpm\r\n",
                WaitTime = 250
            };
            Befehle.Add(BT_ReceiverIdentification);

            return Befehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Changes the mode only: no Antwort is set, and unlike the static variant no eccf
            // follows.
            ToSendBefehl spm = new ToSendBefehl()
            {
                Befehl = "$spm, Rover, all, Auto\r\n",
                WaitTime = 250
            };
            Befehle.Add(spm);

            return Befehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // The expected reply spans two lines, and WaitTime is 1000. SaveKonfig then appends
            // eccf.
            ToSendBefehl spm = new ToSendBefehl()
            {
                Befehl = "$spm, Static, all, Auto\r\n",
                Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS, auto",
                WaitTime = 1000
            };
            Befehle.Add(spm);

            foreach (ToSendBefehl item in SaveKonfig(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }
        #endregion

        #region Korrekturdaten

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Parser_Korrekturdatenquelle reads the reply to this query and checks its third
            // element for " on" or " off". These map to the two values that
            // Receiver_Korrekturdatenquelle_Einstellen below accepts.
            ToSendBefehl BT_ReceiverIdentification = new ToSendBefehl()
            {
                Befehl = "$guhm\r\n",
                WaitTime = 250
            };
            Befehle.Add(BT_ReceiverIdentification);

            return Befehle;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Funkmodem sends on for UHF1 and Verbindung sends off, matching how the parser reads
            // on and off back. Unknown or any other value yields an empty list.
            switch(_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    ToSendBefehl suhm_on = new ToSendBefehl()
                    {
                        Befehl = "$suhm, UHF1, on, Receiver\r\n",
                        WaitTime = 250
                    };
                    Befehle.Add(suhm_on);
                    break;
                case eKorrekturdaten.Verbindung:
                    ToSendBefehl suhm_off = new ToSendBefehl()
                    {
                        Befehl = "$suhm, UHF1, off, Receiver\r\n",
                        WaitTime = 250
                    };
                    Befehle.Add(suhm_off);
                    break;
                default:
                    break;
            }
            return Befehle;
        }
        #endregion

        #region Basis-Position

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Static mode with Auto and a WaitTime of 1000. No Antwort is set and no save follows.
            ToSendBefehl spm_s = new ToSendBefehl()
            {
                Befehl = "spm, Static, StandAlone+DGPS, Auto\r\n",
                WaitTime = 1000
            };
            Befehle.Add(spm_s);

            return Befehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Rounds latitude and longitude to 9 decimals and altitude to 4, prints them with the
            // current culture, then replaces commas with dots. Cultures that write 47,5 or 47.5
            // both send 47.5. A value like 10.00000000049 rounds to 10 and is sent as 10, without
            // any decimals.
            ToSendBefehl sspg = new ToSendBefehl()
            {
                Befehl = "sspg, Geodetic1, " + Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", WGS84\r\n",
                Antwort = "$R: sspg, Geodetic1,",
                WaitTime = 100
            };
            Befehle.Add(sspg);

            // Must follow sspg, because it selects the Geodetic1 position stored there. Here the
            // second mode field is "all" and WaitTime is 1000. SaveKonfig supplies the final eccf.
            ToSendBefehl spm_s = new ToSendBefehl()
            {
                Befehl = "spm, Static, all, Geodetic1\r\n",
                WaitTime = 1000
            };
            Befehle.Add(spm_s);

            foreach (ToSendBefehl item in SaveKonfig(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }
        #endregion

        #region Reset Befehle

        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData) 
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // First step of the base setup: UHF1 output is set to RTCMv3+SBF+NMEA, with the second
            // field left blank.
            ToSendBefehl setDataInOut = new ToSendBefehl()
            {
                Befehl = "setDataInOut, UHF1, , RTCMv3+SBF+NMEA\r\n",
                WaitTime = 100
            };
            Befehle.Add(setDataInOut);

            // Stream1 is configured in three commands, each leaving the other positions blank. The
            // target BT01 comes first, then the message list GGA+GSA+GST+GMP, then the interval
            // sec1.
            ToSendBefehl setNMEAOutput_StreamBT01 = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream1, BT01\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_StreamBT01);

            ToSendBefehl setNMEAOutput_NMEA = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream1, , GGA+GSA+GST+GMP\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_NMEA);

            ToSendBefehl setNMEAOutput_AGE = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream1, , , sec1\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_AGE);

            // Stream2 repeats the same three-step pattern on the BT01 target, with GSV+RBP at sec5
            // instead of Stream1's sec1.
            ToSendBefehl setNMEAOutput_Stream2BT01 = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream2, BT01\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_Stream2BT01);

            ToSendBefehl setNMEAOutput_NMEAStream2 = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream2, , GSV+RBP\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_NMEAStream2);

            ToSendBefehl setNMEAOutput_AGE_3 = new ToSendBefehl()
            {
                Befehl = "setNMEAOutput, Stream2, , , sec5\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_AGE_3);

            // Talker ID GP and NMEA precision 3 are set once here, with no stream named, after
            // both streams are configured.
            ToSendBefehl setNMEAOutput_tt = new ToSendBefehl()
            {
                Befehl = "setNMEATalkerID, GP\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAOutput_tt);

            ToSendBefehl setNMEAPrecision_3 = new ToSendBefehl()
            {
                Befehl = "setNMEAPrecision, 3\r\n",
                WaitTime = 100
            };
            Befehle.Add(setNMEAPrecision_3);

            // The PVT mode is set in two steps: Static first, then Geodetic1 in the fourth field.
            // Geodetic1 is the position that Basis_Position_Setzen stores with sspg.
            ToSendBefehl setPVTMode_S = new ToSendBefehl()
            {
                Befehl = "setPVTMode, Static\r\n",
                WaitTime = 100
            };
            Befehle.Add(setPVTMode_S);

            ToSendBefehl setPVTMode_G = new ToSendBefehl()
            {
                Befehl = "setPVTMode, , , Geodetic1\r\n",
                WaitTime = 100
            };
            Befehle.Add(setPVTMode_G);

            // The eleven settings above are followed by a single eccf from SaveKonfig.
            foreach (ToSendBefehl item in SaveKonfig(clReceiverData))
                Befehle.Add(item);

            return Befehle;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            return Befehle;

        }
        #endregion

        #region Restart Befehle

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData) 
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Returns the single hard-reset command. No eccf is placed before it in this list.
            ToSendBefehl exeResetReceiver = new ToSendBefehl()
            {
                Befehl = "exeResetReceiver, Hard, none\r\n",
                WaitTime = 100
            };
            Befehle.Add(exeResetReceiver);
            return Befehle;
        }
        #endregion
    }
}
