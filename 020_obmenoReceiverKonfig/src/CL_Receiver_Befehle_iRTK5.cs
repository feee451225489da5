/*
 * Builds the command sequences for an iRTK5 receiver. Each internal method returns a new list of
 * ToSendBefehl entries without sending anything: most entries pair a CRLF-terminated HLOG or HSET
 * text with a WaitTime, and some carry only a WaitTime. Reading methods queue HLOG queries whose
 * replies CL_Receiver_Parser_iRTK5 later tells apart by their DLK, MODE, +IMD or IMU heads.
 * Setting methods queue HSET commands, and several of them end with the entries of SaveKonfig.
 * Composite methods join smaller lists in a fixed order. The radio setters take the stored
 * receiver value first, then the requested ToSet_Data value, then a fixed default. The class holds
 * no state of its own.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Befehle_iRTK5
    {
        #region Allgemein

        /// <summary>
        /// Fragt den Receiver nach den aktuellen Einstellungen ab.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // The queue runs IMD, then correction source, then radio, then mode. With the lists
            // below this gives six entries: HLOG IMD, HLOG DLK, a wait-only entry, HLOG DLK UHF
            // twice, and HLOG MODE.
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG IMD 0.2" + "\r\n", WaitTime = 500 });

            foreach (ToSendBefehl _ToSendBefehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            foreach (ToSendBefehl _ToSendBefehl in Funkmodem_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            foreach (ToSendBefehl _ToSendBefehl in Receiver_Modus_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            return tmpBefehlListe;
        }

        /// <summary>
        /// Queues a single HSET MODE ROVER entry. Every caller that appends this list therefore
        /// ends its sequence with a rover-mode command, whatever it configured before.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET MODE ROVER" + "\r\n", WaitTime = 100 });

            return tmpBefehlListe;
        }

        #endregion
        #region Funkmodem

        #region Einstellen (Funkkanal und Funkprotokoll)

        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            // The offset is added to the channel number only in the FRQ command. It is 0 for the
            // first protocol group and 99 for the second. Any protocol not listed, None included,
            // keeps 0.
            int KanalOffset = 0;

            switch (Protokoll)
            {
                case eRadioProtocol.HiTargetHiTarget_HiTarget19200:
                case eRadioProtocol.HiTargetHiTarget_HiTarget9600:
                case eRadioProtocol.HiTargetHiTarget_TRANSEOT:
                case eRadioProtocol.HiTargetHiTarget_SATEL_3AS_25k:
                case eRadioProtocol.HiTargetHiTarget_SATEL_3AS_12_5k:

                    KanalOffset = 0;
                    break;

                case eRadioProtocol.HiTargetHiTarget_TRIMTALK450S:
                case eRadioProtocol.HiTargetHiTarget_TRIMTALK_3:
                case eRadioProtocol.HiTargetHiTarget_SOUTH19200:
                case eRadioProtocol.HiTargetHiTarget_SOUTH9600:
                case eRadioProtocol.HiTargetHiTarget_CHC19200:
                case eRadioProtocol.HiTargetHiTarget_CHC9600:

                    KanalOffset = 99;
                    break;
            }

            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // The protocol goes out as its enum value minus 40, so an enum value of 41 is sent as
            // 1. This is the inverse of Parser_Korrekturdatenquelle, which stores 40 plus the
            // received number. The channel here is sent without the offset.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + ((int)Protokoll - 40).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 3000 });
            // FRQ gets the channel plus offset, padded to three digits, and the frequency from
            // CL_Global_iRTK5.GetFrequenz in invariant 000.000 format. Channel 10 with offset 99
            // gives 109, and with offset 0 it gives 010. A frequency of 433.5 prints as 433.500,
            // with a decimal point on any locale.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG FRQ " + (Kanal + KanalOffset).ToString("000") + " " + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:000.000}", CL_Global_iRTK5.GetFrequenz(Kanal, clReceiverData)) + " 0" + "\r\n", WaitTime = 3000 });

            // SaveKonfig comes after both entries with WaitTime 3000, so the UHF settings are
            // followed by the rover-mode command.
            foreach (ToSendBefehl _ToSendBefehl in SaveKonfig(clReceiverData))
                tmpBefehlListe.Add(_ToSendBefehl);

            return tmpBefehlListe;
        }

        #endregion
        #region Auslesen

        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // The channel-list reader contributes no entries. The result is therefore the
            // wait-only entry and two HLOG DLK UHF queries, three entries in all.
            foreach (ToSendBefehl _ToSendBefehl in Funkmodem_Funkkanalliste_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            foreach (ToSendBefehl _ToSendBefehl in Funkmodem_Funkkanal_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            foreach (ToSendBefehl _ToSendBefehl in Funkmodem_Funkprotokoll_Auslesen(clReceiverData))
            {
                tmpBefehlListe.Add(_ToSendBefehl);
            }

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            // Keeps the stored protocol and changes only the channel; if nothing has been read
            // yet, the requested protocol or TRIMTALK450S is used instead.
            eRadioProtocol Protokoll = clReceiverData.Einstellungen_Funkmodem.Protokoll;
            // UHF_Protokol is cast straight to the enum, so it must hold an enum value and not the
            // number sent on the wire. Funkmodem_Einstellen subtracts 40 from it before sending.
            if (Protokoll == eRadioProtocol.None)
                Protokoll = clReceiverData.ToSet_Data.UHF_Protokol == -1 ? eRadioProtocol.HiTargetHiTarget_TRIMTALK450S : (eRadioProtocol)clReceiverData.ToSet_Data.UHF_Protokol;
            return Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            tmpBefehlListe.Add(new ToSendBefehl() { WaitTime = 500 }); // Sicherstellen, dass das heruntergeladene Log auch mit "DLK UHF" übereinstimmt
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG DLK UHF" + "\r\n", WaitTime = 100 });
            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            // Keeps the stored active channel and changes only the protocol. A value of -1 means
            // no channel has been read. In that case the requested ToSet_Data channel is used, or
            // channel 10 when that is -1 too.
            int Kanal = clReceiverData.Einstellungen_Funkmodem.AktiverKanal;
            if (Kanal == -1)
                Kanal = clReceiverData.ToSet_Data.UHF_Channel == -1 ? 10 : clReceiverData.ToSet_Data.UHF_Channel;
            return Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // Sends the same HLOG DLK UHF query as the channel reader, because
            // Parser_Korrekturdatenquelle reads both channel and protocol from one DLK reply.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG DLK UHF" + "\r\n", WaitTime = 100 });

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            return tmpBefehlListe;
        }

        #endregion

        #endregion
        #region Korrekturdaten

        
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // CL_Receiver_Parser_iRTK5.Praser recognises the reply by its MODE head and passes it
            // to Parser_Modus.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG MODE" + "\r\n", WaitTime = 250 });

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // Rover mode is queued here and again by SaveKonfig, so the list holds two identical
            // HSET MODE ROVER entries.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET MODE ROVER" + "\r\n", WaitTime = 100 });

            foreach (ToSendBefehl _ToSendBefehl in SaveKonfig(clReceiverData))
                tmpBefehlListe.Add(_ToSendBefehl);

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // Praser hands the DLK reply to Parser_Korrekturdatenquelle. That parser may call
            // CL_Receiver's Receiver_Korrekturdatenquelle_Einstellen when the decoded source
            // differs from the ToSet_Data target.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG DLK" + "\r\n", WaitTime = 250 });

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:

                    // Uses the same fallbacks as the two radio setters. The channel is the stored
                    // one, else the ToSet_Data channel, else 10. The protocol is the stored one,
                    // else the ToSet_Data protocol, else TRIMTALK450S.
                    int KanalGT = clReceiverData.Einstellungen_Funkmodem.AktiverKanal;
                    eRadioProtocol ProtokollGT = clReceiverData.Einstellungen_Funkmodem.Protokoll;

                    if (KanalGT == -1)
                        KanalGT = clReceiverData.ToSet_Data.UHF_Channel == -1 ? 10 : clReceiverData.ToSet_Data.UHF_Channel;

                    if (ProtokollGT == eRadioProtocol.None)
                        ProtokollGT = clReceiverData.ToSet_Data.UHF_Protokol == -1 ? eRadioProtocol.HiTargetHiTarget_TRIMTALK450S : (eRadioProtocol)clReceiverData.ToSet_Data.UHF_Protokol;

                    // Unlike Funkmodem_Einstellen, this queues only the DLK UHF line, with a
                    // WaitTime of 100, and sends no CFG FRQ command. The channel is sent without
                    // offset, and the protocol as its enum value minus 40.
                    tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + KanalGT.ToString() + " " + ((int)ProtokollGT - 40).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 100 });

                    foreach (ToSendBefehl _ToSendBefehl in SaveKonfig(clReceiverData))
                        tmpBefehlListe.Add(_ToSendBefehl);

                    return tmpBefehlListe;

                case eKorrekturdaten.Verbindung:

                    // Parser_Korrekturdatenquelle maps an HPC reply back to Verbindung, the same
                    // value that selects this case.
                    tmpBefehlListe.Add(new ToSendBefehl() {Befehl = "HSET DLK HPC" + "\r\n" , WaitTime = 100 });

                    foreach (ToSendBefehl _ToSendBefehl in SaveKonfig(clReceiverData))
                        tmpBefehlListe.Add(_ToSendBefehl);

                    return tmpBefehlListe;
                // Any other source value, SIM included, yields an empty list without the
                // SaveKonfig entry.
                default:
                    return tmpBefehlListe;
            }
        }

        #endregion

        #region Basispunkt

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();
            return tmpBefehlListe;
        }

        #endregion

        #region Neigungs-Einstellungen

        // HSET CFG TILT OFF
        // HSET PARAMETER POLEHEIGHT 80
        // HLOG IMD 0.2
        // HLOG COM1 GST 0.2
        // HLOG COM1 GGA 0.5
        // HLOG COM1 GNPOS 0.5

        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            // Turning tilt on first enables GNPOS output on COM1 with rate argument 0.5, whose
            // sentences Parser_GNPOS decodes, tilt fields included. It then enables tilt, sets the
            // pole height, and restarts the IMD log that Parser_EB reads.
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            if (_TiltON == true)
            {
                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GNPOS 0.5\r\n", WaitTime = 100 });

                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG TILT ON\r\n", WaitTime = 100 });

                // The pole height goes out with three decimals in invariant culture, so 1.8
                // becomes 1.800 on any locale.
                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET PARAMETER POLEHEIGHT " + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3}", _RodLenght) + "\r\n", WaitTime = 100 });
               
                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG IMD 0.2\r\n", WaitTime = 500 });
            }
            else
            {
                // Switching off stops only the GNPOS log and tilt. The IMD log keeps running.
                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GNPOS OFF\r\n", WaitTime = 100 });

                tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG TILT OFF\r\n", WaitTime = 100 });
            }

            return tmpBefehlListe;
        }

        #endregion

        #region EBM - Libelle
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET IMU ADJ 1" + "\r\n", WaitTime = 100 });

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();
            // The IMD log is restarted before the IMU query. Parser_EBM_Kalib_Date matches the IMU
            // reply, a line ending in a date, and Parser_EB handles the +IMD lines.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG IMD 0.2\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG IMU" + "\r\n", WaitTime = 100 });
            return tmpBefehlListe;
        }
        #endregion
        #region Aktionen

        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            // Output on COM1 and COM2 is switched off before the mode and data link change. The
            // COM1 NMEA logs are switched on again only after the entry with WaitTime 5000.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM1" + " " + "OFF" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM2" + " " + "OFF" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET MODE ROVER" + "\r\n", WaitTime = 500 });

            // Korrekturdaten Quelle VRS
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET DLK HPC VRS " + "203.0.113.10" + " " + "2101" + " " + "NTRIP_USER" + " " + "NTRIP_STATION_ID" + " " + "NTRIP_PASSWORD" + "\r\n", WaitTime = 100 });
            tmpBefehlListe.Add(new ToSendBefehl() { WaitTime = 1000 });
            // The order is DLK UHF with channel 99, then FRQ slot 109, then DLK UHF with channel
            // 10, both with protocol 3. Slot 109 equals channel 10 plus the 99 offset that
            // Funkmodem_Einstellen uses for the second protocol group. Parser_Korrekturdatenquelle
            // would store protocol 3 as enum value 43.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF" + " " + "99" + " " + "3" + " " + "AUTO" + " " + "OFF" + " " + "AUTO" + "\r\n", WaitTime = 500 });            

            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG FRQ" + " " + "109" + " " + "433.500" + " " + "0" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF" + " " + "10" + " " + "3" + " " + "AUTO" + " " + "OFF" + " " + "AUTO" + "\r\n", WaitTime = 500 });

            // Tilt is switched off here, and GNPOS output stays off since COM1 logging was
            // stopped. Both remain off until Receiver_Tilt_OnOff enables them again.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG VOL" + " " + "3" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET CFG TILT OFF" + "\r\n", WaitTime = 100 });

            tmpBefehlListe.Add(new ToSendBefehl() { WaitTime = 5000 });

            // GGA, GST and GMP are logged with rate argument 0.5 and GSV with 5. IMD uses 0.2, the
            // same IMD rate as the other readers.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM1" + " " + "GGA" + " " + "0.5" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM1" + " " + "GST" + " " + "0.5" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM1" + " " + "GMP" + " " + "0.5" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "COM1" + " " + "GSV" + " " + "5" + "\r\n", WaitTime = 500 });
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HLOG" + " " + "IMD" + " " + "0.2" + "\r\n", WaitTime = 500 });

            tmpBefehlListe.Add(new ToSendBefehl() { WaitTime = 5000 });

            // HSET TRACK ALL ON is the last command before SaveKonfig appends its entry, so HSET
            // MODE ROVER appears twice in this list.
            tmpBefehlListe.Add(new ToSendBefehl() { Befehl = "HSET TRACK ALL ON" + "\r\n", WaitTime = 500 });

            foreach (ToSendBefehl _ToSendBefehl in SaveKonfig(clReceiverData))
                tmpBefehlListe.Add(_ToSendBefehl);

            return tmpBefehlListe;
        }

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> tmpBefehlListe = new List<ToSendBefehl>();

            return tmpBefehlListe;
        }

        #endregion
    }
}
