/*
 * Builds the text command sequences that query and configure the receiver, each step being a
 * ToSendBefehl that holds a CRLF-terminated command and a WaitTime. Nothing is sent here: every
 * method returns a new list, and larger operations append the lists of smaller ones in a fixed
 * order. Radio commands take the active channel and protocol from Einstellungen_Funkmodem and the
 * frequency from the table that CL_Global_MiraQLX_S1 fills, so that table must exist before they
 * are built. Most write sequences end with the single entry from SaveKonfig.
 */
namespace obmeno.Receiver.Konfig
{
    using System.Collections.Generic;
    using System.Globalization;

    internal static class CL_Receiver_Befehle_MiraQLX_S1
    {
        /// <summary>
        /// The full read-out runs in this order: one HLOG IMD 0.2 with a 500 wait, then the
        /// correction source query, then the radio queries, then the mode query. clReceiverData is
        /// only passed through.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HLOG IMD 0.2\r\n", WaitTime = 500 });
            foreach (var _ToSendBefehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            foreach (var _ToSendBefehl in Funkmodem_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            foreach (var _ToSendBefehl in Receiver_Modus_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            return _ret;
        }
        /// <summary>
        /// Returns one HSET MODE ROVER entry with a 100 wait, which the write sequences below
        /// append as their last step.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HSET MODE ROVER\r\n", WaitTime = 100 });
            return _ret;
        }

        /// <summary>
        /// Builds the full UHF setup for a channel and protocol: a DLK UHF command, a CFG FRQ
        /// command, then SaveKonfig, with 3000 waits on the first two.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            // The offset only shifts the channel number written into CFG FRQ, while DLK UHF uses
            // the plain channel. Protocols not listed in the switch, such as None, keep 0.
            var _Offset = 0;
            switch (Protokoll)
            {
                case eRadioProtocol.HiTargetHiTarget_HiTarget19200:
                case eRadioProtocol.HiTargetHiTarget_HiTarget9600:
                case eRadioProtocol.HiTargetHiTarget_TRANSEOT:
                case eRadioProtocol.HiTargetHiTarget_SATEL_3AS_25k:
                case eRadioProtocol.HiTargetHiTarget_SATEL_3AS_12_5k:
                    _Offset = 0;
                    break;
                case eRadioProtocol.HiTargetHiTarget_TRIMTALK450S:
                case eRadioProtocol.HiTargetHiTarget_TRIMTALK_3:
                case eRadioProtocol.HiTargetHiTarget_SOUTH19200:
                case eRadioProtocol.HiTargetHiTarget_SOUTH9600:
                case eRadioProtocol.HiTargetHiTarget_CHC19200:
                case eRadioProtocol.HiTargetHiTarget_CHC9600:
                    _Offset = 99;
                    break;
            }
            var _ret = new List<ToSendBefehl>();
            // The protocol is sent as its enum value minus 40, so a protocol whose value is 43 is
            // written as 3.
            _ret.Add(new ToSendBefehl { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + ((int)Protokoll - 40).ToString() + " AUTO OFF AUTO\r\n", WaitTime = 3000 });
            // The shifted channel is zero-padded to three digits and the frequency uses an
            // invariant 000.000 format. With the default table, channel 10 with a 99-offset
            // protocol gives HSET CFG FRQ 109 433.500 0, and channel 5 with offset 0 gives 005
            // 448.600. A channel missing from the table makes GetFrequenz return NaN, which is
            // written as NaN.
            _ret.Add(new ToSendBefehl { Befehl = "HSET CFG FRQ " + (Kanal + _Offset).ToString("000") + " " + string.Format(CultureInfo.InvariantCulture, "{0:000.000}", CL_Global_MiraQLX_S1.GetFrequenz(Kanal, clReceiverData)) + " 0\r\n", WaitTime = 3000 });
            foreach (var _ToSendBefehl in SaveKonfig(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }

            return _ret;
        }

        /// <summary>
        /// Concatenates the channel-list, channel and protocol read steps in that order.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            foreach (var _ToSendBefehl in Funkmodem_Funkkanalliste_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            foreach (var _ToSendBefehl in Funkmodem_Funkkanal_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            foreach (var _ToSendBefehl in Funkmodem_Funkprotokoll_Auslesen(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            return _ret;
        }

        /// <summary>
        /// Changing only the channel resends the full UHF setup with the protocol currently stored
        /// in Einstellungen_Funkmodem.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            return Funkmodem_Einstellen(clReceiverData, Kanal, clReceiverData.Einstellungen_Funkmodem.Protokoll);
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            // This entry sets only WaitTime and carries no command text, and it comes before the
            // query.
            _ret.Add(new ToSendBefehl { WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HLOG DLK UHF\r\n", WaitTime = 100 });

            return _ret;
        }

        /// <summary>
        /// Changing only the protocol resends the full UHF setup on AktiverKanal as stored, with
        /// none of the -1 fallback that the correction-source setter applies.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            return Funkmodem_Einstellen(clReceiverData, clReceiverData.Einstellungen_Funkmodem.AktiverKanal, Protokoll);
        }

        /// <summary>
        /// Issues the same HLOG DLK UHF query as the channel read, without the preceding pause
        /// entry.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HLOG DLK UHF\r\n", WaitTime = 100 });
            return _ret;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            return _ret;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HLOG MODE\r\n", WaitTime = 250 });
            return _ret;
        }
        /// <summary>
        /// Sends HSET MODE ROVER and then appends the entry from SaveKonfig, which holds the same
        /// command.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HSET MODE ROVER\r\n", WaitTime = 100 });
            foreach (var _ToSendBefehl in SaveKonfig(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            return _ret;
        }
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            return _ret;
        }

        /// <summary>
        /// Queries the data link setting with a single HLOG DLK and a 250 wait.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HLOG DLK\r\n", WaitTime = 250 });
            return _ret;
        }

        /// <summary>
        /// Selects the correction data source. Any eKorrekturdaten value other than Funkmodem or
        /// Verbindung falls through and returns an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            var _ret = new List<ToSendBefehl>();
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    // An AktiverKanal of -1 falls back to ToSet_Data.UHF_Channel, and if that is
                    // -1 as well, to channel 10.
                    int _Kanal = clReceiverData.Einstellungen_Funkmodem.AktiverKanal;
                    if (_Kanal == -1)
                    {
                        if (clReceiverData.ToSet_Data.UHF_Channel != -1)
                            _Kanal = clReceiverData.ToSet_Data.UHF_Channel;
                        else
                            _Kanal = 10;
                    }
                    // A protocol of None falls back to ToSet_Data.UHF_Protokol cast to
                    // eRadioProtocol, and if that is -1, to HiTargetHiTarget_TRIMTALK450S.
                    eRadioProtocol _eRadioProtocol = clReceiverData.Einstellungen_Funkmodem.Protokoll;
                    if (_eRadioProtocol == eRadioProtocol.None)
                    {
                        if (clReceiverData.ToSet_Data.UHF_Protokol != -1)
                            _eRadioProtocol = (eRadioProtocol)clReceiverData.ToSet_Data.UHF_Protokol;
                        else
                            _eRadioProtocol = eRadioProtocol.HiTargetHiTarget_TRIMTALK450S;
                    }
                    // Unlike Funkmodem_Einstellen, this sends only the DLK UHF command. It uses
                    // the same minus-40 protocol encoding but no CFG FRQ and a 100 wait.
                    _ret.Add(new ToSendBefehl { Befehl = "HSET DLK UHF " + _Kanal.ToString() + " " + ((int)_eRadioProtocol - 40).ToString() + " AUTO OFF AUTO\r\n", WaitTime = 100 });
                    foreach (var _ToSendBefehl in SaveKonfig(clReceiverData))
                    {
                        _ret.Add(_ToSendBefehl);
                    }
                    return _ret;
                case eKorrekturdaten.Verbindung:
                    // Switches the data link to HPC with no further parameters before SaveKonfig.
                    _ret.Add(new ToSendBefehl { Befehl = "HSET DLK HPC" + "\r\n", WaitTime = 100 });
                    foreach (var _ToSendBefehl in SaveKonfig(clReceiverData))
                    {
                        _ret.Add(_ToSendBefehl);
                    }
                    return _ret;
            }
            return _ret;
        }
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            return _ret;
        }
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            var _ret = new List<ToSendBefehl>();

            return _ret;
        }

        /// <summary>
        /// Enabling turns on the COM1 GNPOS log at 0.5, switches tilt on, sets the pole height and
        /// requests the IMD log at 0.2. Disabling turns the GNPOS log and tilt off.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            var _ret = new List<ToSendBefehl>();
            if (_TiltON)
            {
                _ret.Add(new ToSendBefehl { Befehl = "HLOG COM1 GNPOS 0.5" + "\r\n", WaitTime = 100 });
                _ret.Add(new ToSendBefehl { Befehl = "HSET CFG TILT ON" + "\r\n", WaitTime = 100 });
                // The rod length goes out with three decimals in invariant culture, so 2 becomes
                // 2.000 whatever the system's decimal separator is.
                _ret.Add(new ToSendBefehl { Befehl = "HSET PARAMETER POLEHEIGHT " + string.Format(CultureInfo.InvariantCulture, "{0:F3}", _RodLenght) + "\r\n", WaitTime = 100 });
                _ret.Add(new ToSendBefehl { Befehl = "HLOG IMD 0.2\r\n", WaitTime = 500 });
            }
            else
            {
                _ret.Add(new ToSendBefehl { Befehl = "HLOG COM1 GNPOS OFF" + "\r\n", WaitTime = 100 });
                _ret.Add(new ToSendBefehl { Befehl = "HSET CFG TILT OFF" + "\r\n", WaitTime = 100 });
            }
            return _ret;
        }

        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            var _ret = new List<ToSendBefehl>();
            // Returns a single HSET IMU ADJ 1 command with a 100 wait.
            _ret.Add(new ToSendBefehl { Befehl = "HSET IMU ADJ 1\r\n", WaitTime = 100 });
            return _ret;
        }

        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            var _ret = new List<ToSendBefehl>();
            // Requests the IMD log at 0.2 again, then the HLOG IMU query.
            _ret.Add(new ToSendBefehl { Befehl = "HLOG IMD 0.2\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HLOG IMU\r\n", WaitTime = 100 });
            return _ret;
        }
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            return _ret;
        }
        /// <summary>
        /// Restores the receiver to a fixed rover setup in this order: COM1 and COM2 logs off,
        /// rover mode, the HPC link, the UHF settings, volume and tilt. After that come the COM1
        /// GGA, GST, GMP and GSV logs and the IMD log, then HSET TRACK ALL ON and SaveKonfig.
        /// Entries with only a WaitTime insert pauses of 1000 and 5000 between these groups.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            _ret.Add(new ToSendBefehl { Befehl = "HLOG COM1 OFF" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HLOG COM2 OFF" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HSET MODE ROVER" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HSET DLK HPC VRS 203.0.113.10 2101 0020008001 USERNAME PASSWORD" + "\r\n", WaitTime = 100 });
            _ret.Add(new ToSendBefehl { WaitTime = 1000 });
            _ret.Add(new ToSendBefehl { Befehl = "HSET DLK UHF 99 3 AUTO OFF AUTO" + "\r\n", WaitTime = 500 });
            // FRQ entry 109 equals channel 10 plus the offset 99, and 433.500 is channel 10 in the
            // default table. This matches what Funkmodem_Einstellen builds for that channel with a
            // 99-offset protocol.
            _ret.Add(new ToSendBefehl { Befehl = "HSET CFG FRQ 109 433.500 0" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HSET DLK UHF 10 3 AUTO OFF AUTO" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = "HSET CFG VOL 3\r\n", WaitTime = 500 });						// Volumen
            _ret.Add(new ToSendBefehl { Befehl = "HSET CFG TILT OFF\r\n", WaitTime = 100 });
            _ret.Add(new ToSendBefehl { WaitTime = 5000 });

            // The rates written into the commands are 0.5 for GGA, GST and GMP, 5 for GSV and 0.2
            // for IMD.
            _ret.Add(new ToSendBefehl { Befehl = @"HLOG COM1 GGA " + "0.5" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = @"HLOG COM1 GST " + "0.5" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = @"HLOG COM1 GMP " + "0.5" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = @"HLOG COM1 GSV " + "5" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { Befehl = @"HLOG IMD " + "0.2" + "\r\n", WaitTime = 500 });
            _ret.Add(new ToSendBefehl { WaitTime = 5000 });
            _ret.Add(new ToSendBefehl { Befehl = @"HSET TRACK ALL ON" + "\r\n", WaitTime = 500 });
            foreach (var _ToSendBefehl in SaveKonfig(clReceiverData))
            {
                _ret.Add(_ToSendBefehl);
            }
            return _ret;
        }

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            var _ret = new List<ToSendBefehl>();
            return _ret;
        }
    }
}
