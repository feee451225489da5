/*
 * Builds the command sequences for one receiver model as lists of ToSendBefehl entries. Each entry
 * holds a command string ending in CR LF and a WaitTime; some entries hold only a WaitTime and no
 * command. Every method takes the receiver data and returns a new list, and the read-out methods
 * are built by joining smaller lists, so Receiver_Einstellungen_Auslesen queues the
 * correction-source query, then the radio-modem queries, then the mode query. The HSET DLK UHF
 * command always carries both channel and protocol, so a setter that changes only one of them
 * takes the other from Einstellungen_Funkmodem. Protocols are sent as the enum value minus 29, so
 * enum value 30 is sent as 1 and 32 as 3.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Stellt Befehle für den Empfängertyp bereit um die Hauptbefehle bereit
    /// </summary>
    static class CL_Receiver_Befehle_MiraQLX_2_V1
    {
        /// <summary>
        /// The result has 34 entries in this order: one HLOG DLK, 29 HLOG CFG FRQ queries, one
        /// entry with only a wait, two HLOG DLK UHF queries and one HLOG MODE.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            //Korrekturdatenquelle
            foreach (ToSendBefehl befehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
                list.Add(befehl);

            // Funkmodem 
            foreach (ToSendBefehl befehl in Funkmodem_Auslesen(clReceiverData))
                list.Add(befehl);

            //Modus
            foreach (ToSendBefehl befehl in Receiver_Modus_Auslesen(clReceiverData))
                list.Add(befehl);

            return list;
        }

        #region Konfig

        /// <summary>
        /// Of the methods shown, only Funkmodem_Einstellen appends this. The single-value setters
        /// and Receiver_Korrekturdatenquelle_Einstellen send no saveconfig. The receiver data
        /// parameter is not read.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            list.Add(new ToSendBefehl() { Befehl = "saveconfig\r\n", WaitTime = 100});

            return list;
        }

        #endregion

        #region Funkmodem

        /// <summary>
        /// Sets channel and protocol in one HSET and then appends the saveconfig entry from
        /// SaveKonfig. Kanal is not range-checked.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, Int32 Kanal, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            // Example: Kanal 10 with a protocol of enum value 32 gives "HSET DLK UHF 10 3 AUTO"
            // (32 - 30 + 1 = 3).
            befehl.Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + (((Int32)Protokoll) - 30 + 1).ToString() + " AUTO\r\n";
            befehl.WaitTime = 100;

            list.Add(befehl);

            foreach (ToSendBefehl b in SaveKonfig(clReceiverData))
                list.Add(b);

            return list;
        }

        /// <summary>
        /// The channel read and the protocol read both send HLOG DLK UHF, so this list holds that
        /// query twice, after the 29 frequency queries.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            //Funkkanalliste
            foreach (ToSendBefehl befehl in Funkmodem_Funkkanalliste_Auslesen(clReceiverData))
                list.Add(befehl);

            //Kanal
            foreach (ToSendBefehl befehl in Funkmodem_Funkkanal_Auslesen(clReceiverData))
                list.Add(befehl);

            //Protokoll
            foreach (ToSendBefehl befehl in Funkmodem_Funkprotokoll_Auslesen(clReceiverData))
                list.Add(befehl);

            return list;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, Int32 Kanal)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            // The protocol comes from the stored Einstellungen_Funkmodem.Protokoll, so it must
            // have been read or set before this call. Unlike
            // Receiver_Korrekturdatenquelle_Einstellen, this method puts in no default for None.
            befehl.Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + (((Int32)clReceiverData.Einstellungen_Funkmodem.Protokoll) - 30 + 1).ToString() + " AUTO\r\n";
            befehl.WaitTime = 100;

            list.Add(befehl);

            return list;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            // This first entry has no command string, only a 500 ms WaitTime, and it comes before
            // the actual query.
            befehl.WaitTime = 500;
            list.Add(befehl);

            befehl = new ToSendBefehl();
            befehl.Befehl = "HLOG DLK UHF\r\n";
            befehl.WaitTime = 100;
            list.Add(befehl);

            return list;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            // This mirrors the channel setter: it keeps the stored AktiverKanal and changes only
            // the protocol number. The -1 that Receiver_Korrekturdatenquelle_Einstellen replaces
            // with 10 is not replaced here, so AktiverKanal must already hold a real channel.
            befehl.Befehl = "HSET DLK UHF " + clReceiverData.Einstellungen_Funkmodem.AktiverKanal.ToString() + " " + (((Int32)Protokoll) - 30 + 1).ToString() + " AUTO\r\n";
            befehl.WaitTime = 10;

            list.Add(befehl);

            return list;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            // This is the same query as in Funkmodem_Funkkanal_Auslesen, but without the leading
            // pause entry.
            befehl.Befehl = "HLOG DLK UHF\r\n";
            befehl.WaitTime = 100;
            list.Add(befehl);
            return list;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl;

            // Queries slots 1 to 29 inclusive, one entry per slot with 10 ms wait each. Changing
            // the upper bound changes how many channel entries can come back.
            for(Int32 i = 1; i <= 29; i++)
            {
                befehl = new ToSendBefehl();
                befehl.Befehl = "HLOG CFG FRQ " + i.ToString() + "\r\n";
                befehl.WaitTime = 10;
                list.Add(befehl);
            }
            return list;
        }

        #endregion

        #region Receiver Modus

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl;

            //Modus Abfrage
            befehl = new ToSendBefehl();
            // A single query with a 250 ms wait; nothing in this list changes the mode.
            befehl.Befehl = "HLOG MODE\r\n";
            befehl.WaitTime = 250;
            list.Add(befehl);

            return list;
        }

        /// <summary>
        /// Returns an empty list, so a request for rover mode on this model sends no command.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        /// <summary>
        /// Also empty, so a request for base mode on this model sends nothing either.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        #endregion

        #region Korrekturdaten

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl;

            befehl = new ToSendBefehl();
            // This is HLOG DLK without a sub-argument. The UHF variant used for the modem reads is
            // a separate query.
            befehl.Befehl = "HLOG DLK\r\n";
            befehl.WaitTime = 250;
            list.Add(befehl);

            return list;
        }

        /// <summary>
        /// Returns at most one entry. Funkmodem builds an HSET DLK UHF, Verbindung builds HSET DLK
        /// HPC, and every other enum value, SIM included, gives an empty list. No saveconfig is
        /// appended.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    Int32 Kanal = clReceiverData.Einstellungen_Funkmodem.AktiverKanal;
                    // Here -1 counts as "no channel known", and channel 10 is used instead.
                    if (Kanal == -1)
                        Kanal = 10;

                    eRadioProtocol eProtokoll = clReceiverData.Einstellungen_Funkmodem.Protokoll;
                    // A protocol of None is replaced by HiTargetSatel_TRIMTALK450S before it is
                    // encoded with the minus-29 rule.
                    if (eProtokoll == eRadioProtocol.None)
                        eProtokoll = eRadioProtocol.HiTargetSatel_TRIMTALK450S;

                    list.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + (((Int32)eProtokoll) - 30 + 1).ToString() + " AUTO\r\n", WaitTime = 100 });

                    return list;

                case eKorrekturdaten.Verbindung:
                    list.Add(new ToSendBefehl() { Befehl = "HSET DLK HPC\r\n", WaitTime = 100 });
                    return list;
            }
          
            return list;
        }

        #endregion

        #region Basis

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            //Funktion absichtlich leer
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        /// <summary>
        /// Latitude, Longitude and Altitude are not read; the list stays empty.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, Double Latitude, Double Longitude, Double Altitude)
        {
            //Funktion absichtlich leer
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        #endregion

        #region Reset

        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            //Funktion absichtlich leer
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        /// <summary>
        /// Replaces a factory reset with a fixed sequence: COM1 output off, rover mode, a pause,
        /// radio channel and protocol, volume, a pause, five message types on COM1, a pause,
        /// tracking on, and a final pause. The WaitTimes add up to 21000 ms: 500 + 500 + 1000 + 500
        /// + 500 + 5000 + 5 × 500 + 5000 + 500 + 5000.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            //MiraQX-2/V1 hat keine werksreset Funktion - anstelle davon wird ausgewählten Parameter auf Grundeinstellung gesezt

            List<ToSendBefehl> list = new List<ToSendBefehl>();
            ToSendBefehl befehl = new ToSendBefehl();

            //Ausgabe für die meisten Parameter ausschalten
            befehl.Befehl = "HLOG COM" + "1 OFF" + "\r\n";
            befehl.WaitTime = 500;
            list.Add(befehl);

            //Modus auf Rovermodus setzen
            befehl = new ToSendBefehl();
            befehl.Befehl = "HSET MODE ROVER" + "\r\n";
            befehl.WaitTime = 500;
            list.Add(befehl);

            //Funkkanal
            befehl = new ToSendBefehl();
            befehl.WaitTime = 1000;
            list.Add(befehl);
            befehl = new ToSendBefehl();
            // Fixed channel 10 and protocol number 3, which under the encoding of the set methods
            // matches enum value 32. Einstellungen_Funkmodem in the receiver data is not updated.
            befehl.Befehl = "HSET DLK UHF " + (10).ToString() + " " + (3).ToString() + " AUTO" + "\r\n";
            befehl.WaitTime = 500;
            list.Add(befehl);

            //Volumen/Lautstärke
            befehl = new ToSendBefehl();
            // The int 1 is concatenated as text, which gives "HSET CFG VOL 1".
            befehl.Befehl = "HSET CFG VOL " + 1 + "\r\n";
            befehl.WaitTime = 500;
            list.Add(befehl);

            befehl = new ToSendBefehl(); befehl.WaitTime = 5000; list.Add(befehl);

            //GGA einschalten, Rate 0.5
            befehl = new ToSendBefehl(); befehl.Befehl = "HLOG COM" + "1" + " GGA " + "0.5" + "\r\n"; befehl.WaitTime = 500; list.Add(befehl);

            //GSA einschalten
            befehl = new ToSendBefehl(); befehl.Befehl = "HLOG COM" + "1" + " GSA " + "0.5" + "\r\n"; befehl.WaitTime = 500; list.Add(befehl);

            //GST einschalten
            befehl = new ToSendBefehl(); befehl.Befehl = "HLOG COM" + "1" + " GST " + "0.5" + "\r\n"; befehl.WaitTime = 500; list.Add(befehl);

            //GMP einschalten
            befehl = new ToSendBefehl(); befehl.Befehl = "HLOG COM" + "1" + " GMP " + "0.5" + "\r\n"; befehl.WaitTime = 500; list.Add(befehl);

            //GSV einschalten
            befehl = new ToSendBefehl(); befehl.Befehl = "HLOG COM" + "1" + " GSV " + "5" + "\r\n"; befehl.WaitTime = 500; list.Add(befehl);

            //Warten, bis alle Befehle abgearbeitet wurden
            befehl = new ToSendBefehl(); befehl.WaitTime = 5000; list.Add(befehl);

            // Tracker einschalten
            befehl = new ToSendBefehl();
            befehl.Befehl = "HSET TRACK ALL ON" + "\r\n";
            befehl.WaitTime = 500;
            list.Add(befehl);

            //Zum Schluss warten, bis alle Befehle abgearbeitet wurden
            befehl = new ToSendBefehl(); befehl.WaitTime = 5000; list.Add(befehl);

            return list;
        }

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            //Funktion absichtlich leer, es gibt keine Resetfunktion für den Empfänger
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            return list;
        }

        #endregion
    }
}
