/*
 * Builds the text commands for one receiver type as lists of ToSendBefehl. Each entry holds the
 * command line ending in CR LF and a WaitTime, and some also hold a reply text in Antwort. Nothing
 * is sent or parsed here: every method returns a new list, and the caller sends it in list order.
 * Read methods produce the query commands. Set methods produce the matching set command followed
 * by the eccf Current, Boot command. The composite methods only concatenate the smaller lists in a
 * fixed order.
 */
namespace obmeno.Receiver.Konfig
{
    using System;
    using System.Collections.Generic;
    using obmeno.Util;
    using obmeno.Receiver.Konfig;

    internal static class CL_ReceiverBefehle_Receiverbox_V2
    {
        #region Auslesen

        /// <summary>
        /// Concatenates the mode query, the correction-source query and the three radio queries.
        /// The caller gets five commands in this order: $gpm, $guhm, $getUHFRxChannel,
        /// $getUHFProtocol, $getUHFChannelTable. Each helper returns a new list, so adding its
        /// items to Befehle never changes what a later call to that helper returns.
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
        /// Returns a one-element list holding the eccf Current, Boot command. Set sequences append
        /// it last, so it always follows the settings it goes with.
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
            // Collects the three radio queries in the order channel, protocol, channel table.
            // Receiver_Einstellungen_Auslesen uses this list as its last three commands.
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
        /// Each of the two setter lists already ends with its own eccf, and SaveKonfig adds one
        /// more. For Kanal 5 the result is $setUHFRxChannel, all, Ch05; eccf; $setUHFProtocol, all,
        /// name, auto, on; eccf; eccf.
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

            // Kanal is formatted with D2, which pads to at least two digits: 5 gives Ch05, 12
            // gives Ch12, 123 gives Ch123 and -3 gives Ch-03. Antwort is built from the same text,
            // so the command and its paired reply name the same channel. Here Antwort carries no
            // CR LF, unlike Befehl.
            ToSendBefehl SetFunkkanal = new ToSendBefehl()
            {
                Befehl = "$setUHFRxChannel, all, Ch" + Kanal.ToString("D2") + "\r\n",
                Antwort = "$R: setUHFRxChannel, all, Ch" + Kanal.ToString("D2"),
                WaitTime = 200
            };
            Befehle.Add(SetFunkkanal);

            // Appended directly after the channel command, so a caller that sends only this list
            // still ends with the eccf step.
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

            // A single query with a 200 WaitTime and no Antwort.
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
            // Stays empty when Protokoll matches none of the six cases, because the switch has no
            // default. The command then carries an empty field: $setUHFProtocol, all, , auto, on.
            string strMode = string.Empty;

            // Only the Septentio_ members of eRadioProtocol are mapped here, each to a fixed
            // protocol name. For example, Septentio_SATEL gives SATEL, and
            // Septentio_TRIMTALK450S_P gives TRIMTALK450S_P.
            switch (Protokoll)
            {
                case eRadioProtocol.Septentio_PacCrest_4FSK:
                    strMode = "PCC4FSK";
                    break;
                case eRadioProtocol.Septentio_PacCrest_FST:
                    strMode = "PCCFST";
                    break;
                case eRadioProtocol.Septentio_PacCrest_GMSK:
                    strMode = "PCCGMSK";
                    break;
                case eRadioProtocol.Septentio_SATEL:
                    strMode = "SATEL";
                    break;
                case eRadioProtocol.Septentio_TRIMTALK450S_P:
                    strMode = "TRIMTALK450S_P";
                    break;
                case eRadioProtocol.Septentio_TRIMTALK450S_T:
                    strMode = "TRIMTALK450S_T";
                    break;
            }

            // Unlike the channel command, Antwort here repeats the whole command including CR LF,
            // with the $R: prefix in place of the leading $. For Septentio_PacCrest_GMSK both
            // strings carry "setUHFProtocol, all, PCCGMSK, auto, on".
            ToSendBefehl SetFunkprotokoll = new ToSendBefehl()
            {
                Befehl = "$setUHFProtocol, all, " + strMode + ", auto, on\r\n",
                Antwort = "$R: setUHFProtocol, all, " + strMode + ", auto, on\r\n",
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

            // Antwort is the fixed text CH32 rather than an echo of the command, and WaitTime is
            // 100, shorter than the 200 used by the other two radio queries.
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

            // A reply beginning with "$R: gpm" followed by a PVTMode line is what
            // CL_Receiver_Parser_U3.Praser routes to Parser_Modus.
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

            // Sends the mode command only. Unlike Receiver_Modus_Basis_Einstellen, it sets no
            // Antwort and appends no eccf.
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

            // Antwort spans two lines: the echo, then a line indented by two spaces. WaitTime is
            // 1000, the longest used for a mode change. SaveKonfig is appended after this command.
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

            // A reply starting with "$R: guhm" and a UHFMode line is what
            // CL_Receiver_Parser_U3.Praser hands to Parser_Korrekturdatenquelle.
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

            // Funkmodem switches UHF1 on and Verbindung switches it off. Any other value, such as
            // Unknown, falls through to default, so the returned list is empty. No eccf is added
            // in any case.
            switch (_eKorrekturdaten)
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
            // Requests static mode with Auto and a WaitTime of 1000. No save command follows.
            ToSendBefehl spm_s = new ToSendBefehl()
            {
                Befehl = "spm, Static, StandAlone+DGPS, Auto\r\n",
                Antwort = "$R: spm, Static, StandAlone+DGPS, Auto\r\n  PVTMode, Static, StandAlone+DGPS, auto, off",
                WaitTime = 1000
            };
            Befehle.Add(spm_s);

            return Befehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Latitude and longitude are rounded to 9 places and altitude to 4, then printed with
            // the current culture. Every comma is then replaced with a dot, so the command always
            // uses a decimal point. With a German culture, 48.1234567894 prints as 48,123456789
            // and is sent as 48.123456789, and altitude 512.34567 becomes 512.3457. Antwort holds
            // only the echo prefix, without the values.
            ToSendBefehl sspg = new ToSendBefehl()
            {
                Befehl = "sspg, Geodetic1, " + Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", WGS84\r\n",
                Antwort = "$R: sspg, Geodetic1,",
                WaitTime = 100
            };
            Befehle.Add(sspg);

            // Selects static mode with Geodetic1, the position just stored by the sspg command, so
            // it must come after that command. The eccf command below is the last entry of the
            // list.
            ToSendBefehl spm_s = new ToSendBefehl()
            {
                Befehl = "spm, Static, StandAlone+DGPS, Geodetic1\r\n",
                Antwort = "$R: spm, Static, StandAlone+DGPS, Geodetic1\r\n  PVTMode, Static, StandAlone+DGPS, Geodetic1, off",
                WaitTime = 100
            };
            Befehle.Add(spm_s);

            ToSendBefehl eccf_s = new ToSendBefehl()
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 100
            };
            Befehle.Add(eccf_s);

            return Befehle;
        }
        #endregion

        #region Reset Befehle

        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData) { List<ToSendBefehl> Befehle = new List<ToSendBefehl>(); return Befehle; }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData) { List<ToSendBefehl> Befehle = new List<ToSendBefehl>(); return Befehle; }
        #endregion

        #region Restart Befehle

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Returns the single hard-reset command. No eccf precedes it in this list.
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
