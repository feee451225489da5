/*
 * Builds ordered lists of ToSendBefehl entries for the receiver and the radio modem reached
 * through it; nothing is sent here. Each entry carries command text, a WaitTime and sometimes an
 * expected Antwort, and entries with no text only add a wait. Composite methods concatenate
 * smaller lists in a fixed order. Every modem sequence is framed by FunkmodemDaisyChain_Aufbau,
 * which reroutes COM2 and COM3 onto the modem link, and FunkmodemDaisyChain_Abbau, which restores
 * them. Both read Empfang_Korrekturdaten and ToSet_Data when the list is built, not when the
 * commands run, and the sequences that change modem settings end with SaveKonfig.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_ReceiverBefehle_GARMENIX3L
    {
        /// <summary>
        /// Reads the correction source first, then the modem, then the mode. The modem sequence
        /// rebuilds the correction source when it ends; as the list is built before the read is
        /// answered, it uses the wanted source (ToSet_Data) while Empfang_Korrekturdaten is unread.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // If the source is still Unknown or 0, the build-up inside Funkmodem_Auslesen queues
            // the same '$gdio, COM2' query again, so it appears twice in the result.
            foreach (ToSendBefehl _Befehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }
            
            foreach (ToSendBefehl _Befehl in Funkmodem_Auslesen(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            // The mode is read last; Praser recognises its reply by the '$R: gpm' header and
            // PVTMode line.
            foreach (ToSendBefehl _Befehl in Receiver_Modus_Auslesen(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        #region "SaveKonfig"

        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            Befehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 }); // Konfig Speichern

            return Befehle;
        }

        #endregion

        #region "Funkmodem"

        #region "Funkmodem_Funkkanal_Funkprotokoll_Einstellen"

        /// <summary>
        /// Einstellen des Funkkanal und Funkprotokoll des Funkmodems
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <param name="Kanal">Funkkanal 0, 1..220</param>
        /// <param name="Protokoll">Funkprotokoll</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            // Channel and protocol share one framed session. Calling the two single setters
            // instead would build and tear down the link twice and save twice.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(clReceiverData, Kanal))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(clReceiverData, Protokoll))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            // The save comes after the tear-down, so the configuration stored is the one with COM2
            // and COM3 restored, not the modem link.
            foreach (ToSendBefehl _Befehl in SaveKonfig(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Auslesen des aktuellen Funkmodem Funkkanal und Funkprotokoll - Befehle
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            // The channel-list queries come before the active-channel query because
            // Parser_Funkmodem_Funkkanal only resolves AktiverKanal against channels already in
            // Kanalliste. This text-less entry adds a wait of 1000 between them.
            Befehle.Add(new ToSendBefehl() { WaitTime = 1000 });

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            // No SaveKonfig follows, unlike the sequences that set values.
            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        #endregion

        #region "Funkmodem_Funkkanal_Einstellen"

        /// <summary>
        /// Einstellen des Funkkanal des Funkmodems
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <param name="Kanal">Funkkanal 0, 1..220</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            // Uses the same frame as Funkmodem_Einstellen with only the channel step, so the
            // protocol is not touched.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(clReceiverData, Kanal))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in SaveKonfig(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Auslesen des aktuellen Funkmodem Funkkanal
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // No save is queued, because only a query runs between build-up and tear-down.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Einstellen des Funkkanal ohne DaisyChain
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <param name="Kanal">Funkkanal 0, 1..220</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Kanal goes in as decimal text, so 12 gives 'SL$F=12'. The 0..220 range in the
            // summary is not checked here. 'SL**>' follows this set command, as it does in the
            // protocol setter.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL$F=" + Kanal + "\r\n", WaitTime = 200 });
            Befehle.Add(new ToSendBefehl() { Befehl = "SL**>\r\n", WaitTime = 200 });

            return Befehle;
        }

        /// <summary>
        /// Auslesen des aktuellen Funkmodem Funkkanal ohne DaisyChain
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // This is a single query with WaitTime 100, half the wait of the set commands.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL&F?\r\n", WaitTime = 100 });

            return Befehle;
        }

        #endregion

        #region "Funkmodem_Funkprotokoll_Einstellen"

        /// <summary>
        /// Einstellen des Funkprotokoll des Funkmodems
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <param name="Protokoll">Funkprotokoll</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            // Uses the same frame as the channel setter, with only the protocol step before
            // tear-down and save.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(clReceiverData, Protokoll))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in SaveKonfig(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Auslesen des aktuellen Funkmodem Funkprotokoll
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Query only, so it is framed but not saved.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Einstellen des Funkprotokoll ohne DaisyChain
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <param name="Protokoll">Funkprotokoll</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // The enum value is shifted down by 10, the reverse of the +10 in
            // Parser_Funkmodem_Protokoll. A protocol with value 12 is sent as 'SL@S=2'.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL@S=" + ((int)Protokoll - 10) + "\r\n", WaitTime = 200 });
            Befehle.Add(new ToSendBefehl() { Befehl = "SL**>\r\n", WaitTime = 200 });

            return Befehle;
        }

        /// <summary>
        /// Auslesen des aktuellen Funkmodem Funkprotokoll ohne DaisyChain
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Its answer is read back by the digit that PraserModem finds before 'COM3>'.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL@S?\r\n", WaitTime = 100 });

            return Befehle;
        }

        #endregion

        #region "Funkmodem_Funkkanallisten_Einstellen"
        /// <summary>
        /// Auslesen aller gespeicherten Funkkanäle des Funkmodems
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Reads only the stored list, without the active channel or protocol and without a
            // save.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            
            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            foreach (ToSendBefehl _Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                Befehle.Add(_Befehl);
            }

            return Befehle;
        }

        /// <summary>
        /// Auslesen aller gespeicherten Funkkanäle des Funkmodems
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Queries slots 1 to 29, one command each, which makes 29 entries with WaitTime 100
            // apiece. Slot numbers are appended without padding, for example 'SL$L?7'.
            for (int i = 1; i < 30; i++)
            {
                Befehle.Add(new ToSendBefehl() { Befehl = "SL$L?" + i + "\r\n", WaitTime = 100 });
            }

            return Befehle;
        }
        #endregion

        #region "Funkmodem DaisyChain"

        /// <summary>
        /// Aufbau der Funkmodem-Verbindung über den Receiver
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> FunkmodemDaisyChain_Aufbau(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // The source is queried before COM2 is rerouted below, so the answer names the normal
            // input. A query after rerouting would report DC1, which Parser_Korrekturdatenquelle
            // ignores. A known value skips the query.
            if (clReceiverData.Empfang_Korrekturdaten == eKorrekturdaten.Unknown
                || clReceiverData.Empfang_Korrekturdaten == 0)
            {
                foreach (ToSendBefehl _Befehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
                {
                    Befehle.Add(_Befehl);
                }
            }

            // The three general-purpose pins are set to fixed levels, GP1 high and GP2 and GP3
            // low, before any port routing changes.
            Befehle.Add(new ToSendBefehl() { EBefehl = eBefehl.None, Befehl = "sgpf, GP1, Output, none, LevelHigh\r\n", WaitTime = 200 });
            Befehle.Add(new ToSendBefehl() { EBefehl = eBefehl.None, Befehl = "sgpf, GP2, Output, none, LevelLow\r\n", WaitTime = 200 });
            Befehle.Add(new ToSendBefehl() { EBefehl = eBefehl.None, Befehl = "sgpf, GP3, Output, none, LevelLow\r\n", WaitTime = 200 });

            // COM2 takes input from DC1 and outputs to DC2, while COM3 does the reverse. This
            // crosses the two ports so modem traffic passes through the receiver.
            Befehle.Add(new ToSendBefehl() { EBefehl = eBefehl.None, Befehl = "sdio,COM2,DC1,DC2\r\n", WaitTime = 200 });
            Befehle.Add(new ToSendBefehl() { EBefehl = eBefehl.None, Befehl = "sdio,COM3,DC2,DC1\r\n", WaitTime = 200 });

            // A pause, three single '+' entries with no line ending and WaitTime 95 each, then a
            // longer pause of 1000. The pauses around the characters are part of the sequence.
            Befehle.Add(new ToSendBefehl() { WaitTime = 100 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "+", WaitTime = 95 });
            Befehle.Add(new ToSendBefehl() { Befehl = "+", WaitTime = 95 });
            Befehle.Add(new ToSendBefehl() { Befehl = "+", WaitTime = 95 });
            Befehle.Add(new ToSendBefehl() { WaitTime = 1000 }); //Wait

            return Befehle;
        }

        /// <summary>
        /// Abbau der Funkmodem-Verbindung über den Receiver
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        private static List<ToSendBefehl> FunkmodemDaisyChain_Abbau(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // A wait of 500, then one entry that sends 'SL@X=9' and the 'S' line together with a
            // wait of 1000. Reset_Receiver_Basis and Reset_Receiver_Rover send the same two lines
            // as separate entries.
            Befehle.Add(new ToSendBefehl() { WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "SL@X=9\r\nSSSSSSSSSS\r\n", WaitTime = 1000 });

            // Puts COM2 back to the correction source stored in the data object. The list is built
            // before anything is sent, so a source still unread here (the read in the build-up
            // answers only later) is replaced by the wanted source in ToSet_Data; if that is
            // Unknown too, Receiver_Korrekturdatenquelle_Einstellen sets the modem.
            foreach (ToSendBefehl _Befehl in Receiver_Korrekturdatenquelle_Einstellen(clReceiverData,
                clReceiverData.Empfang_Korrekturdaten == eKorrekturdaten.Unknown || clReceiverData.Empfang_Korrekturdaten == 0 ? clReceiverData.ToSet_Data.e_Korrekturdaten : clReceiverData.Empfang_Korrekturdaten))
            {
                Befehle.Add(_Befehl);
            }

            // COM3 returns to auto input and NMEA output last, after COM2, ending the crossing set
            // up in the build-up.
            Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM3, auto, NMEA\r\n", WaitTime = 100 });

            return Befehle;
        }

        #endregion

        #endregion

        #region "Receiver_Modus"

        /// <summary>
        /// Auslesen des Receiver Modus(Basis oder Rover)
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            Befehle.Add(new ToSendBefehl() { Befehl = "$gpm\r\n", WaitTime = 250 });

            return Befehle;
        }

        /// <summary>
        /// Einstellen des Rover-Modus
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Ports are configured first, then data routing, PVT mode, antenna, marker, geoid and
            // NMEA streams, then the save and a closing pause of 2000. The COM2 line uses the same
            // 'auto, none' text that Receiver_Korrekturdatenquelle_Einstellen sends for Funkmodem.
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM1, baud2400, BITS8, NO, BIT1, NONE\r\n", WaitTime = 100 });             // Ausgabeanschluss
            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM2, baud115200 ,BITS8 ,NO ,BIT1 ,RTS | CTS\r\n", WaitTime = 100 });      // Korrekturdatenanschluss
            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM3, baud115200 ,BITS8 ,NO ,BIT1 , RTS | CTS\r\n", WaitTime = 100 });      // Interner Eingabeanschluss

            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM4, none, none\r\n", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM3, auto, SBF + NMEA\r\n", WaitTime = 100 });                                // Ausgang COM3 NMEA + SBF

            Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 100 });                                      // Eingang der Korrekturdatzen vom Funkmodem

            Befehle.Add(new ToSendBefehl() { Befehl = "setPVTMode, Rover, StandAlone + DGPS + RTKFloat + RTKFixed\r\n", WaitTime = 100 });             // Rovermodus

            Befehle.Add(new ToSendBefehl() { Befehl = "setAntennaOffset, Main, 0.0000, 0.0000, 0.0000, \"APSAPS-3L NONE\", \"GARMENIX3G\", 0\r\n", WaitTime = 100 });  // Antennenoffset

            Befehle.Add(new ToSendBefehl() { Befehl = "setMarkerParameters, GARMENIX_, ,\r\n", WaitTime = 100 }); // Punktliste

            Befehle.Add(new ToSendBefehl() { Befehl = "setGeoidUndulation, manual, 0.0\r\n", WaitTime = 100 }); // kein Geoid

            Befehle.Add(new ToSendBefehl() { Befehl = "$sno, Stream1, COM3, GGA+GSA+GST+GMP, msec500\r\n", WaitTime = 100 });    // Ausgabe der NMEA-Protokolle für den Rover           
            Befehle.Add(new ToSendBefehl() { Befehl = "$sno, Stream2, COM3, GSV, sec5\r\n", WaitTime = 100 });                   // Wie oft GSV (GPS Satellites in view)

            Befehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 }); // Konfig Speichern

            Befehle.Add(new ToSendBefehl() { WaitTime = 2000 }); //Wait

            return Befehle;
        }

        /// <summary>
        /// Einstellen des Basis-Modus
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Unlike the rover sequence, these entries carry an Antwort: the reply text with the
            // echoed command and the resulting PVTMode line. 'Static' is the word Parser_Modus
            // maps to Basis.
            Befehle.Add(new ToSendBefehl() { Befehl = "$sno, Stream1, COM3, GGA+GSA, sec1\r\n", Antwort = "$R: sno, Stream1, COM3, GGA+GSA, sec1\r\n  NMEAOutput, Stream1, COM3, GGA+GSA, sec1", WaitTime = 500 });
            Befehle.Add(new ToSendBefehl() { Befehl = "$spm, Static, all, Auto\r\n", Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, auto, off", WaitTime = 1000 });

            Befehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 }); // Konfig Speichern

            return Befehle;
        }

        #endregion

        #region "Korrekturdatenquelle"

        /// <summary>
        /// Auslesen der empfangnen Korrekturdatenquelle (Funkmodem oder TCP/IP)
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // Praser routes the reply, with its '$R: gdio' header, to Parser_Korrekturdatenquelle.
            Befehle.Add(new ToSendBefehl() { Befehl = "$gdio, COM2\r\n", WaitTime = 250 });

            return Befehle;
        }

        /// <summary>
        /// Setzen der Korrekturdatenquelle (Funkmodem oder TCP/IP)
        /// </summary>
        /// <param name="clReceiverData">Receiver_Data</param>
        /// <returns>Befehle</returns>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        { 
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();


            // Parser_Korrekturdatenquelle maps ' auto' back to Funkmodem and ' none' to
            // Verbindung, so these texts round-trip. Any enum value not listed returns an empty
            // list.
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Unknown:
                case eKorrekturdaten.Funkmodem:
                    Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 250 });
                    break;
                case eKorrekturdaten.Verbindung:
                    Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM2, none, none\r\n", WaitTime = 250 });
                    break;
            }

            return Befehle;
        }
        #endregion

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Puts the receiver into static mode with an automatically found position, using the
            // same command as Receiver_Modus_Basis_Einstellen but without a save.
            Befehle.Add(new ToSendBefehl() { Befehl = "$spm, Static, all, Auto\r\n", Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, auto", WaitTime = 1000 });

            return Befehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Latitude and longitude are rounded to 9 decimals and altitude to 4, then turned to
            // text in the current culture; Replace swaps a decimal comma for a point. For example,
            // 48.1234567891 under a comma culture gives '48,123456789', which is sent as
            // '48.123456789'. The Antwort stops before the coordinates.
            Befehle.Add(new ToSendBefehl() { Befehl = "sspg, Geodetic1, " + System.Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", " + System.Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", " + System.Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", WGS84\r\n", Antwort = "$R: sspg, Geodetic1,", WaitTime = 100 });
            // Static mode then uses the stored Geodetic1 point instead of Auto, and the
            // configuration is saved afterwards.
            Befehle.Add(new ToSendBefehl() { Befehl = "spm, Static, all, Geodetic1\r\n", Antwort = "$R: spm, Static, all, Geodetic1\r\n  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, Geodetic1", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 }); // Konfig Speichern

            return Befehle;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Sends the same two lines as the tear-down, then sets COM2 to input none with RTCMv3
            // output and COM3 back to NMEA. Nothing is saved.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL@X=9\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "$sdio, COM2, none, RTCMv3\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "$sdio, COM3, auto, NMEA\r\n", WaitTime = 500 }); //Wait

            return Befehle;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();

            // Starts like the base reset but with COM2 input auto and no output. It then reapplies
            // a rover configuration close to Receiver_Modus_Rover_Einstellen, with DSK1 logging,
            // and ends with a save.
            Befehle.Add(new ToSendBefehl() { Befehl = "SL@X=9\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "$sdio, COM2, auto, none\r\n", WaitTime = 500 }); //Wait
            Befehle.Add(new ToSendBefehl() { Befehl = "$sdio, COM3, auto, NMEA\r\n", WaitTime = 500 }); //Wait

            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM1, baud2400, BITS8, NO, BIT1, NONE\r\n", WaitTime = 100 }); // Ausgabeanschluss
            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM2, baud115200 ,BITS8 ,NO ,BIT1 , NONE\r\n", WaitTime = 100 }); // Korrekturdatenanschluss
            Befehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM3, baud115200 ,BITS8 ,NO ,BIT1 , RTS|CTS\r\n", WaitTime = 100 }); // Interner Eingabeanschluss

            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM3, CMD, SBF+NMEA\r\n", WaitTime = 100 }); // Ausgang COM3 NMEA + SBF
            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM2, auto, SBF+NMEA\r\n", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM1, CMD, none\r\n", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, DSK1, CMD, SBF+NMEA\r\n", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 100 }); // Eingang der Korrekturdatzen vom Funkmodem

            Befehle.Add(new ToSendBefehl() { Befehl = "setPVTMode, Rover, StandAlone+DGPS+RTKFloat+RTKFixed\r\n", WaitTime = 100 }); // Rovermodus
            Befehle.Add(new ToSendBefehl() { Befehl = "sdio, COM3, auto\r\n", WaitTime = 100 });

            Befehle.Add(new ToSendBefehl() { Befehl = "setMarkerParameters, GARMENIX_, ,\r\n", WaitTime = 100 });                 // Punktliste

            Befehle.Add(new ToSendBefehl() { Befehl = "setGeoidUndulation, manual, 0.0\r\n", WaitTime = 100 });              // kein Geoid


            // DSK1 was set to CMD input above and is set again here to no input, so this later
            // line is the one that holds.
            Befehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, DSK1, none, SBF+NMEA\r\n", WaitTime = 100 });

            Befehle.Add(new ToSendBefehl() { Befehl = "setFileNaming, DSK1, Incremental, ALTUS\r\n", WaitTime = 100 });
            Befehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream1, COM3, GGA+GSA+GST, msec500\r\n", WaitTime = 100 });    // Ausgabe der NMEA-Protokolle für den Rover           
            Befehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream2, COM3, GSV, sec10\r\n", WaitTime = 100 });                  // Wie oft GSV (GPS Satellites in view)

            Befehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 }); // Konfig Speichern

            return Befehle;
        }

        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> Befehle = new List<ToSendBefehl>();
            // The expected answer is the start of a GSV NMEA sentence, not an echo of the command.
            Befehle.Add(new ToSendBefehl() { Befehl = "exeResetReceiver, Hard, none\r\n", WaitTime = 100, Antwort = "$GPGSV" });

            return Befehle;
        }
    }
}
