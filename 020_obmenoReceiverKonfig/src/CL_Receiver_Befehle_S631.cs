/*
 * Builds the command sequences sent to the receiver: each method returns a new list of
 * ToSendBefehl entries, each pairing a CRLF-terminated GET or SET line with a WaitTime, and
 * sending is left to the caller. Reading methods emit GET commands whose replies
 * CL_Receiver_Parser_S631.Praser picks out by the key after GET, such as RADIO.CHANNEL or
 * DEVICE.SYS_MODE. Setting methods emit SET commands and then append whatever SaveKonfig returns.
 * The combined reader concatenates the smaller readers in a fixed order. No method here reads or
 * changes the Receiver_Data argument it receives.
 */
#region using

using System.Collections.Generic;
using System.Globalization;
using obmeno.Receiver.Konfig;

#endregion

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Befehle_S631
    {
        /// <summary>
        /// Concatenates the readers in this order: correction-data source, then radio (channel
        /// table, active channel, protocol), then serial, firmware and system mode. The commands go
        /// out in that order, and each reply is matched by its key rather than by its position.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();

            foreach (ToSendBefehl sendata in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            foreach (ToSendBefehl sendata in Funkmodem_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            foreach (ToSendBefehl sendata in Receiver_Modus_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }

        static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        #region Funkmodem
        /// <summary>
        /// Sets the channel before the protocol, each as its own SET line. For Kanal 5 the first
        /// line is SET,RADIO.CHANNEL,5 followed by CRLF. Kanal is passed through without any range
        /// check.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.CHANNEL," + Kanal.ToString() + "\r\n", WaitTime = 100 });
            // The protocol is written as its enum value minus 70; the parser reads it back as 70
            // plus the number.
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.MODE," + ((int)Protokoll - 70).ToString() + "\r\n", WaitTime = 100 });
            foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }
        /// <summary>
        /// Reads the channel table first, then the active channel, then the protocol. The table
        /// request has a WaitTime of 10, while the other two use 100.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            foreach (ToSendBefehl sendata in Funkmodem_Funkkanalliste_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            foreach (ToSendBefehl sendata in Funkmodem_Funkkanal_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            foreach (ToSendBefehl sendata in Funkmodem_Funkprotokoll_Auslesen(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }
        /// <summary>
        /// Sends the same channel line as Funkmodem_Einstellen and leaves the protocol untouched.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.CHANNEL," + Kanal.ToString() + "\r\n", WaitTime = 100 });
            foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "GET,RADIO.CHANNEL\r\n", WaitTime = 100 });
            return tosend;
        }
        /// <summary>
        /// Sends only the protocol line. An enum value of 73, for example, goes out as
        /// SET,RADIO.MODE,3.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.MODE," + ((int)Protokoll - 70).ToString() + "\r\n", WaitTime = 100 });
            foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "GET,RADIO.MODE\r\n", WaitTime = 100 });
            return tosend;
        }
        /// <summary>
        /// The reply goes to Parser_Funkmodem_Funkkanalliste, which adds entries to Kanalliste from
        /// the quoted table.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "GET,RADIO.CHANNELTABLE\r\n", WaitTime = 10 });
            return tosend;
        }
        #endregion

        #region Modus
        /// <summary>
        /// Serial and firmware replies are stored as received. The system mode reply, given the
        /// longest wait here (250), can make the parser request a mode change when ToSet_Data asks
        /// for a different mode.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "GET,DEVICE.INFO.SERIAL\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "GET,DEVICE.INFO.FIRMWARE_VER\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "GET,DEVICE.SYS_MODE\r\n", WaitTime = 250 });
            return tosend;
        }
        /// <summary>
        /// Writes the literal ROVER, which Parser_Modus maps back to ePositionMode.Rover.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.SYS_MODE,ROVER\r\n", WaitTime = 100 });
            foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData)) tosend.Add(sendata);
            return tosend;
        }
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        #endregion

        #region Korrekturdatenquelle
        /// <summary>
        /// Parser_Korrekturdatenquelle maps a UHF reply to eKorrekturdaten.Funkmodem and a BLU
        /// reply to Verbindung.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "GET,DEVICE.CUR_DATALINK\r\n", WaitTime = 250 });
            return tosend;
        }
        /// <summary>
        /// Only Funkmodem and Verbindung produce commands. Any other value, Unknown included,
        /// returns an empty list, so nothing is sent.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.CUR_DATALINK,UHF\r\n", WaitTime = 100 });
                    foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData)) tosend.Add(sendata);
                    break;
                case eKorrekturdaten.Verbindung:
                    tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.CUR_DATALINK,BLU\r\n", WaitTime = 100 });
                    foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData)) tosend.Add(sendata);
                    break;
            }
            return tosend;
        }
        #endregion

        #region Basis
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        #endregion

        #region Tilt
        /// <summary>
        /// Returns an empty list when _TiltON is false. Otherwise it sets ANT_MEASURE to 4 before
        /// the height. The rod length is multiplied by 1000 and written with no decimals using
        /// invariant culture, so 1.8 becomes 1800 and 1.2345 becomes 1235.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            if (_TiltON)
            {
                tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.ANT_MEASURE,4\r\n", WaitTime = 100 });
                tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.ANT_HEIGHT," + string.Format(CultureInfo.InvariantCulture, "{0:F0}", _RodLenght * 1000) + "\r\n", WaitTime = 100 });
            }
            return tosend;
        }
        #endregion

        #region EBM Kalibrierung
        /// <summary>
        /// Uses the fixed height 2000, the same value Receiver_Tilt_OnOff writes for a rod length
        /// of 2.0, and sets ANT_MEASURE to 4 before starting pole calibration.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.ANT_MEASURE,4\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.ANT_HEIGHT,2000\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,SENSOR.CALIBRATE.POLE\r\n", WaitTime = 100 });
            // This entry has no Befehl. It carries only the expected reply text and the longest
            // WaitTime in this class.
            tosend.Add(new ToSendBefehl() { WaitTime = 35000, Antwort = "SET,SENSOR.CALIBRATE.FINISH" }); //Max Zeit 35sec
            return tosend;
        }
        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        #endregion

        #region Neustart
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        /// <summary>
        /// Brings the receiver to a fixed rover setup. It starts with UNLOGALL and a rover mode
        /// switch, both with a longer wait of 500, and then sets the radio and antenna values.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            tosend.Add(new ToSendBefehl() { Befehl = "UNLOGALL" + "\r\n", WaitTime = 500 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.SYS_MODE,ROVER" + "\r\n", WaitTime = 500 });
            // Fixed link settings: UHF as source, channel 10, scrambler and FEC off, and mode 3.
            // Parser_Funkmodem_FunkProtokoll reads mode 3 back as enum value 73.
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.CUR_DATALINK,UHF\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.CHANNEL,10\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.SCRAMBLER,OFF\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.FEC,OFF\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,RADIO.MODE,3\r\n", WaitTime = 100 });
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.ANT_MEASURE,4\r\n", WaitTime = 100 });
            // The log list is a sequence of NAME:number pairs joined by |. GSV gets 5000, while
            // GGA, GST and GMP each get 500.
            tosend.Add(new ToSendBefehl() { Befehl = "SET,DEVICE.LOGLIST,GGA:500|GST:500|GMP:500|GSV:5000\r\n", WaitTime = 500 });
            // An entry with no command and a WaitTime of 5000, placed after the log list and
            // before the entries from SaveKonfig.
            tosend.Add(new ToSendBefehl() { WaitTime = 5000 });
            foreach (ToSendBefehl sendata in SaveKonfig(clReceiverData))
            {
                tosend.Add(sendata);
            }
            return tosend;
        }
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tosend = new List<ToSendBefehl>();
            return tosend;
        }
        #endregion
    }
}
