/*
 * Builds ordered lists of ToSendBefehl entries for the MiraQLX_2 V2 receiver. Each entry holds
 * either a command ending in \r\n with a WaitTime, or only a WaitTime and no command. Each small
 * builder returns a fresh list. Composite methods such as Receiver_Einstellungen_Auslesen and
 * Funkmodem_Auslesen append those lists in a fixed order, so the list order is the send order. No
 * state is shared: values come only from the passed Receiver_Data or from parameters. Radio
 * protocols are written as the digit (int)Protokoll - 30 + 1, which is the inverse of 30 + (digit
 * - 1) in CL_Receiver_Parser_MiraQLX_2_V2.Parser_Funkmodem_Funkkanal.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_Receiver_Befehle_MiraQLX_2_V2
    {
        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um alle Einstellungen des Receivers auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // The reads go in three groups: the correction source (HLOG DLK), then the radio modem
            // (29 channel queries, a 500 wait entry and two HLOG DLK UHF queries), then the mode
            // (HLOG MODE). That makes 34 entries in total.
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();

            foreach (ToSendBefehl toSend in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData)) lToSend.Add(toSend);
            foreach (ToSendBefehl toSend in Funkmodem_Auslesen(clReceiverData)) lToSend.Add(toSend);
            foreach (ToSendBefehl toSend in Receiver_Modus_Auslesen(clReceiverData)) lToSend.Add(toSend);

            return lToSend;
        }

        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um die Konfiguration zu speichern
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // In this class, only Funkmodem_Einstellen appends this list. The other setters build
            // no command that stores the configuration.
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();

            // Like every other command, this one ends with "\r\n".
            lToSend.Add(new ToSendBefehl() { Befehl = "saveconfig" + "\r\n", WaitTime = 100 });



            return lToSend;
        }

        #region Funkmodem

        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um das Funkmodem einzustellen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData,
                                                                                                  int Kanal,
                                                                                                  eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // Example: Kanal 10 and a protocol with enum value 32 give "HSET DLK UHF 10 3 AUTO OFF
            // AUTO\r\n". Enum value 30 maps to digit 1. The saveconfig entries follow this command
            // in the same list.
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + ((int)Protokoll - 30 + 1).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 100 });
            // Speichern
            foreach (ToSendBefehl toSend in SaveKonfig(clReceiverData)) lToSend.Add(toSend);

            return lToSend;
        }


        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um das Funkmodem auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();

            // The channel list goes first, so its 29 queries are sent before the current channel
            // and protocol are queried.
            foreach (ToSendBefehl toSend in Funkmodem_Funkkanalliste_Auslesen(clReceiverData)) lToSend.Add(toSend);
            foreach (ToSendBefehl toSend in Funkmodem_Funkkanal_Auslesen(clReceiverData)) lToSend.Add(toSend);
            foreach (ToSendBefehl toSend in Funkmodem_Funkprotokoll_Auslesen(clReceiverData)) lToSend.Add(toSend);

            return lToSend;
        }

        /// <summary>
        /// Stellt den Frequenzkanal im Funkmodem ein
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <param name="Kanal"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // Combines the new channel with the protocol already stored in
            // Einstellungen_Funkmodem. Unlike Funkmodem_Einstellen, no saveconfig entry follows.
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + ((int)clReceiverData.Einstellungen_Funkmodem.Protokoll - 30 + 1).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 100 });
            return lToSend;
        }

        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um den Frequenzkanal im Funkmodem auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // This entry has WaitTime 500 and no Befehl, and it is placed before the query.
            lToSend.Add(new ToSendBefehl() { WaitTime = 500 });
            // This is the same text as the protocol query. One DLK UHF answer carries both values:
            // CL_Receiver_Parser_MiraQLX_2_V2.Parser_Funkmodem_Funkkanal reads the channel from
            // _arr[2] and the protocol digit from _arr[3].
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG DLK UHF" + "\r\n", WaitTime = 100 });
            return lToSend;
        }

        /// <summary>
        /// Stellt das Funkprotokoll im Funkmodem ein
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <param name="Protokoll"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // Uses the stored AktiverKanal as it is, without the -1 to 10 replacement done in
            // Receiver_Korrekturdatenquelle_Einstellen, and uses the shorter WaitTime of 10.
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + clReceiverData.Einstellungen_Funkmodem.AktiverKanal.ToString() + " " + ((int)Protokoll - 30 + 1).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 10 });
            return lToSend;
        }

        /// <summary>
        /// Erzeugt einen Befehl um das Funkmodemprotokoll im Funkmodem auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG DLK UHF" + "\r\n", WaitTime = 100 });
            return lToSend;
        }

        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um das Funkmodemkanalliste auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // i runs from 1 to 29, which gives 29 queries, HLOG CFG FRQ 1 through HLOG CFG FRQ 29.
            // Parser_Funkmodem_Funkkanalliste turns each answer into one Kanalliste entry.
            for (int i = 1; i < 30; i++)
            {
                lToSend.Add(new ToSendBefehl() { Befehl = "HLOG CFG FRQ " + i.ToString() + "\r\n", WaitTime = 10 });
            }
            return lToSend;
        }

        #endregion

        #region Receivermodus

        /// <summary>
        /// Erzeugt eine Liste mit allen notwendigen Befehlen um den Receivermodus auszulesen
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // The answer's first token is MODE, which CL_Receiver_Parser_MiraQLX_2_V2.Praser
            // routes to its mode case.
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG MODE" + "\r\n", WaitTime = 250 });
            return lToSend;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            return lToSend;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            return lToSend;
        }


        #endregion

        #region Korrekturdaten

        /// <summary>
        /// Liest die Korrekturdatenquelle aus
        /// </summary>
        /// <param name="clReceiverData"></param>
        /// <returns></returns>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            // The answer's first token DLK routes to the correction-source parser. For UHF, the
            // same answer also carries the channel and the protocol.
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG DLK" + "\r\n", WaitTime = 250 });

            return lToSend;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();

            // Only Funkmodem and Verbindung produce a command. Any other value, such as SIM or
            // Unknown, falls through and returns the empty list.
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    int Kanal = clReceiverData.Einstellungen_Funkmodem.AktiverKanal;
                    // A channel of -1 is replaced by 10, and protocol None by
                    // HiTargetSatel_TRIMTALK450S, so the command never carries -1 or the None
                    // value. Example: -1 and None give channel 10 with that protocol's digit.
                    if (Kanal == -1) Kanal = 10;
                    eRadioProtocol Protokoll = clReceiverData.Einstellungen_Funkmodem.Protokoll;
                    if (Protokoll == eRadioProtocol.None) Protokoll = eRadioProtocol.HiTargetSatel_TRIMTALK450S;
                    lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF " + Kanal.ToString() + " " + ((int)Protokoll - 30 + 1).ToString() + " AUTO OFF AUTO" + "\r\n", WaitTime = 100 });
                    return lToSend;
                case eKorrekturdaten.Verbindung:
                    // The HPC source takes no channel or protocol arguments.
                    lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK HPC" + "\r\n", WaitTime = 100 });
                    return lToSend;
            }
            return lToSend;
        }

        #endregion



        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            return lToSend;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            return lToSend;
        }


        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();

            return lToSend;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            //Defaulteinstellungen
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 OFF" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET MODE ROVER" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { WaitTime = 1000 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET DLK UHF 10 3 AUTO OFF AUTO" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET CFG VOL 1" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { WaitTime = 5000 });

            // GGA, GSA, GST and GMP are requested on COM1 with the argument 0.5, and GSV with 5. A
            // 5000 wait entry follows the block.
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GGA " + "0.5" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GSA " + "0.5" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GST " + "0.5" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GMP " + "0.5" + "\r\n", WaitTime = 500 });
            lToSend.Add(new ToSendBefehl() { Befehl = "HLOG COM1 GSV 5\r\n", WaitTime = 500 });


            lToSend.Add(new ToSendBefehl() { WaitTime = 5000 });

       
            // Track Settings
            lToSend.Add(new ToSendBefehl() { Befehl = "HSET TRACK ALL ON" + "\r\n", WaitTime = 500 });
            // The final entry is a 5000 wait, so the list ends with a wait rather than a command.
            lToSend.Add(new ToSendBefehl() { WaitTime = 5000 });
            return lToSend;
        }

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lToSend = new List<ToSendBefehl>();
            return lToSend;
        }
    }
}
