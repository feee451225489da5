/*
 * Builds ordered lists of ToSendBefehl entries for a GNSS receiver and its attached radio modem.
 * Each entry pairs a command string with a WaitTime, and some also carry an Antwort text. Nothing
 * here sends or parses anything: the caller runs the returned lists in order. Public methods build
 * their lists by appending private helpers. Every radio-modem operation puts its helper commands
 * between FunkmodemDaisyChain_Aufbau, which reroutes COM2/COM3 and sends the '+' characters, and
 * FunkmodemDaisyChain_Abbau, which undoes that and reapplies the correction source from
 * ToSet_Data. Most setting methods end with the eccf, Current, Boot command, and the only receiver
 * data read is Empfang_Korrekturdaten and ToSet_Data.e_Korrekturdaten.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using static obmeno.Receiver.Konfig.CL_Receiver_Data;


namespace obmeno.Receiver.Konfig
    {
    /// <summary>
    /// Every method builds a new list on each call and keeps no state, so a caller may change or
    /// reorder a returned list without affecting later calls.
    /// </summary>
    static class CL_ReceiverBefehle_MiraQLX3G
        {

        #region Konfig einstellungen auslesen
     /// <summary>
     /// Reads the full configuration as three read sequences back to back: the COM2 data-routing
     /// query, the whole radio-modem read with its own setup and teardown, and then the PVT mode
     /// query. No save step is added because nothing is written.
     /// </summary>
     internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data clReceiverData)//Konfig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Auslesen(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Receiver_Modus_Auslesen(clReceiverData))
                {
                _List.Add(Befehl);
                }



            return _List;

            }



        /// <summary>
        /// Shared last step for the radio-modem write methods: a single eccf, Current, Boot entry.
        /// The public write methods append it themselves after teardown.
        /// </summary>
        static List<ToSendBefehl> SaveKonfig(Receiver_Data clReceiverData)//Konfig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 });

            return _List;
            }

        #endregion



        #region Funkmodem Kanal

        #region Funkmodem Kanal Einstellen
        /// <summary>
        /// Sets channel and protocol in one modem session: setup once, the channel pair, the
        /// protocol pair, teardown, then save. This avoids the second setup and teardown that
        /// calling Funkmodem_Funkkanal_Einstellen and Funkmodem_Funkprotokoll_Einstellen one after
        /// the other would add.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(Receiver_Data clReceiverData, Int32 Kanal, eRadioProtocol Protokoll)//Konfig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(clReceiverData, Kanal))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(clReceiverData, Protokoll))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }


            // SaveKonfig comes after teardown, so the save command follows the COM2/COM3 routing
            // commands that teardown sends again.
            foreach (var Befehl in SaveKonfig(clReceiverData))
                {
                _List.Add(Befehl);
                }



            return _List;

            }
        #endregion

        #region Funkmodem Kanal Auslesen
        /// <summary>
        /// Reads all modem settings in one session: the 29 channel-list queries, a 1000 ms pause
        /// entry, then the current channel and protocol queries, and finally teardown. No save
        /// step, since nothing is changed.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(Receiver_Data clReceiverData)//Konig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }

            // This entry has only a WaitTime and no Befehl. It adds a 1000 ms gap after the last
            // of the 20 ms channel-list queries and before the channel query.
            _List.Add(new ToSendBefehl { WaitTime = 1000 });

            foreach (var Befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }
            foreach (var Befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            return _List;

            }
        #endregion

        #endregion


        #region Funkmodem Kanal

        #region Funkmodem Kanal Einstellen
        /// <summary>
        /// Channel-only write, bracketed like Funkmodem_Einstellen but without the protocol pair,
        /// and followed by SaveKonfig.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(Receiver_Data clReceiverData, Int32 Kanal)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(clReceiverData, Kanal))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in SaveKonfig(clReceiverData))
                {
                _List.Add(Befehl);
                }



            return _List;

            }
        #endregion

        #region Funkmodem Kanal Auslesen
        /// <summary>
        /// Channel-only read between setup and teardown, with no save step.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }


            return _List;

            }
        #endregion

        #region Funkmodem Kanal Einstellen ohne Daisychain
        /// <summary>
        /// Assumes the modem is already in the state FunkmodemDaisyChain_Aufbau leaves it in, so
        /// only the bracketed public methods should call it. Kanal is formatted with
        /// Int32.ToString, so channel 5 gives "SL$F=5" plus CRLF. No range check is made here.
        /// </summary>
        static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(Receiver_Data clReceiverData, Int32 Kanal)//Konfig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();


            _List.Add(new ToSendBefehl { Befehl = "SL$F=" + Kanal.ToString() + "\r\n", WaitTime = 200 });
            // This second command follows each modem write after 200 ms, and the protocol helper
            // uses the same line.
            _List.Add(new ToSendBefehl { Befehl = "SL**>\r\n", WaitTime = 200 });

            return _List;


            }
        #endregion
        #region Funkmodem Kanal Auslesen ohne Daisychain
        /// <summary>
        /// A single query for the active channel. The daisy chain must already be built.
        /// </summary>
        static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "SL&F?\r\n", WaitTime = 100 });

            return _List;


            }


        #endregion

        #endregion


        #region Funkmodem Protokoll

        #region Funkmodem Protokoll Einstellen
        /// <summary>
        /// Protocol-only write, bracketed by setup and teardown and followed by SaveKonfig.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(Receiver_Data clReceiverData, eRadioProtocol Protokoll)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(clReceiverData, Protokoll))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in SaveKonfig(clReceiverData))
                {
                _List.Add(Befehl);
                }

            return _List;

            }
        #endregion

        #region Funkmodem Protokoll Auslesen
        /// <summary>
        /// Protocol-only read between setup and teardown, with no save step.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }


            foreach (var Befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }


            return _List;

            }
        #endregion

        #region Funkmodem Protokoll Einstellen ohne Daisychain
        /// <summary>
        /// The value sent is the enum's integer value minus 10, so a member with value 12 is sent
        /// as SL@S=2. Values below 10 produce a negative number in the command text.
        /// </summary>
        static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(Receiver_Data clReceiverData, eRadioProtocol Protokoll)//Konfig
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "SL@S=" + ((Int32)Protokoll - 10).ToString() + "\r\n", WaitTime = 200 });
            _List.Add(new ToSendBefehl { Befehl = "SL**>\r\n", WaitTime = 200 });

            return _List;

            }
        #endregion
        #region Funkmodem Protokoll Auslesen ohne Daisychain
        /// <summary>
        /// A single query for the active protocol. The daisy chain must already be built.
        /// </summary>
        static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "SL@S?\r\n", WaitTime = 100 });

            return _List;

            }

        #endregion

        #endregion


        #region Funkmodem Funkkanalliste auslsen


        /// <summary>
        /// Standalone channel-list read with setup and teardown. Unlike Funkmodem_Auslesen, it adds
        /// no 1000 ms pause after the queries.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            foreach (var Befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            foreach (var Befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
                {
                _List.Add(Befehl);
                }



            foreach (var Befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                {
                _List.Add(Befehl);
                }

            return _List;

            }


        /// <summary>
        /// The loop runs i = 1 to 29 because the bound 30 is exclusive. It produces SL$L?1 through
        /// SL$L?29, each with a 20 ms WaitTime, so 29 entries and 580 ms of waits in total.
        /// </summary>
        static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            for (Int32 i = 1; i < 30; i++)
                {
                _List.Add(new ToSendBefehl { Befehl = "SL$L?" + i.ToString() + "\r\n", WaitTime = 20 });
                }

            return _List;

            }
        #endregion

        #region Funkmodem Allgemeine Daibelbefehle

        #region Funkmodem Daisychain Aufbau
        /// <summary>
        /// If Empfang_Korrekturdaten is still the enum default or Unknown, the COM2 routing query
        /// is queued first. After that, three output pins are set, COM2 and COM3 are cross-routed,
        /// and the timed '+' sequence is sent.
        /// </summary>
        static List<ToSendBefehl> FunkmodemDaisyChain_Aufbau(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            if (clReceiverData.Empfang_Korrekturdaten == default(eKorrekturdaten) || clReceiverData.Empfang_Korrekturdaten == eKorrekturdaten.Unknown)
             {
            foreach (var Befehl in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))//Konfig
                {
                _List.Add(Befehl);
                }
             }

            // GP1 is driven high and GP2/GP3 low before the ports are rerouted, with 200 ms after
            // each command.
            _List.Add(new ToSendBefehl {EBefehl = eBefehl.None, Befehl = "sgpf, GP1, Output, none, LevelHigh\r\n" ,WaitTime = 200 });
            _List.Add(new ToSendBefehl {EBefehl = eBefehl.None, Befehl = "sgpf, GP2, Output, none, LevelLow\r\n" ,WaitTime = 200 });
            _List.Add(new ToSendBefehl {EBefehl = eBefehl.None, Befehl = "sgpf, GP3, Output, none, LevelLow\r\n" ,WaitTime = 200 });

            // Read in the port, input, output order that the other sdio commands here use, COM2
            // takes input DC1 and outputs DC2, while COM3 does the reverse.
            _List.Add(new ToSendBefehl {EBefehl = eBefehl.None, Befehl = "sdio,COM2,DC1,DC2\r\n" ,WaitTime = 200 });
            _List.Add(new ToSendBefehl {EBefehl = eBefehl.None, Befehl = "sdio,COM3,DC2,DC1\r\n" ,WaitTime = 200 });



            // A silent 100 ms entry comes before the '+' characters. Each '+' is its own entry
            // with a 95 ms WaitTime, and a 1000 ms silent entry follows. The spacing around the
            // characters comes only from these WaitTime values, so joining them into one "+++"
            // string would remove it.
            _List.Add(new ToSendBefehl { WaitTime = 100 });

            _List.Add(new ToSendBefehl { Befehl = "+" , WaitTime = 95 });
            _List.Add(new ToSendBefehl { Befehl = "+" , WaitTime = 95 });
            _List.Add(new ToSendBefehl { Befehl = "+" , WaitTime = 95 });
            _List.Add(new ToSendBefehl { WaitTime = 1000});
            return _List;
            }
        #endregion
        #region Funkmodem Daisychain Abbau
        /// <summary>
        /// Undoes the setup. After a 500 ms pause it sends SL@X=9 and the S line, then reapplies
        /// the requested correction source, then sets COM3 back to auto input with NMEA output.
        /// </summary>
        static List<ToSendBefehl> FunkmodemDaisyChain_Abbau(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { WaitTime = 500 });
            // Both lines go in one Befehl with a single 1000 ms WaitTime. The reset methods send
            // the same two lines as separate entries with 500 ms each.
            _List.Add(new ToSendBefehl { Befehl = "SL@X=9\r\n" + "SSSSSSSSSS\r\n",  WaitTime = 1000 });

            // Which COM2 command is sent depends on ToSet_Data.e_Korrekturdaten, not on the value
            // that was read. A value the switch does not handle adds no command, so COM2 keeps the
            // DC1 routing set during setup.
            foreach (var Befehl in Receiver_Korrekturdatenquelle_Einstellen (clReceiverData, clReceiverData.ToSet_Data.e_Korrekturdaten))//Konfig
                {
                _List.Add(Befehl);
                }


            _List.Add(new ToSendBefehl { Befehl = "sdio, COM3, auto, NMEA\r\n",  WaitTime = 100 });

            return _List;
            }
        #endregion

        #endregion

        #region Receiver_Modus auslesen
        /// <summary>
        /// A single $gpm query. Its reply is what CL_Receiver_Parser_Basis_V1 matches as "$R: gpm"
        /// followed by a PVTMode line.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

         _List.Add(new ToSendBefehl { Befehl = "$gpm\r\n", WaitTime=250 });

            return _List;

            }
        #endregion

        #region Receiver_Modus_Rover Einstellen
        /// <summary>
        /// Full rover configuration in one pass: COM1–COM3 port settings, data routing, Rover PVT
        /// mode, antenna and marker parameters, geoid undulation and two NMEA streams on COM3, then
        /// save. The 2000 ms entry comes after the save command, not before it.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(Receiver_Data clReceiverData)
            {
        List<ToSendBefehl> _List = new List<ToSendBefehl>();


        _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM1, baud2400, BITS8, NO, BIT1, NONE\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM2, baud115200 ,BITS8 ,NO ,BIT1 ,RTS | CTS\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM3, baud115200 ,BITS8 ,NO ,BIT1 , RTS | CTS\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setDataInOut, COM4, none, none\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setDataInOut, COM3, auto, SBF + NMEA\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setPVTMode, Rover, StandAlone + DGPS + RTKFloat + RTKFixed\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setAntennaOffset, Main, 0.0000, 0.0000, 0.0000, \"APSAPS-3L NONE\", \"GARMENIX3G\", 0\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setMarkerParameters, GARMENIX_, ,\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "setGeoidUndulation, manual, 0.0\r\n", WaitTime = 100 });
        // Stream1 sends GGA, GSA, GST and GMP every 500 ms, and Stream2 sends GSV every 5 s, both
        // on COM3.
        _List.Add(new ToSendBefehl { Befehl = "$sno, Stream1, COM3, GGA+GSA+GST+GMP, msec500\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "$sno, Stream2, COM3, GSV, sec5\r\n", WaitTime = 100 });
        _List.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 });

        _List.Add(new ToSendBefehl { WaitTime = 2000 });

            return _List;

            }
        #endregion

        #region Receiver_Modus_Basis Einstellen
        /// <summary>
        /// Base setup: GGA+GSA every second on COM3, static PVT mode with automatic position, then
        /// save. Each Antwort holds two lines joined by CRLF: the echoed $R: command and the
        /// indented status line.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl
                {
             Befehl = "$sno, Stream1, COM3, GGA+GSA, sec1\r\n"
           , Antwort = "$R: sno, Stream1, COM3, GGA+GSA, sec1\r\n"
           + "  NMEAOutput, Stream1, COM3, GGA+GSA, sec1"
           ,WaitTime = 500
                });

            _List.Add(new ToSendBefehl
                {
                Befehl = "$spm, Static, all, Auto\r\n"
              , Antwort = "$R: spm, Static, all, Auto\r\n"
              + "  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, auto, off"
              , WaitTime = 1000
                });
            _List.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n" ,WaitTime = 100 });

            return _List;

            }
        #endregion


        #region Korrekturdatenquelle Auslesen
        /// <summary>
        /// A single $gdio query for COM2's data routing. It is used by
        /// Receiver_Einstellen_Auslesen, and by FunkmodemDaisyChain_Aufbau when the current source
        /// is still unknown.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "$gdio, COM2\r\n", WaitTime = 250 });


            return _List;

            }
        #endregion

        #region Korrekturdatenquelle Einstellen
        /// <summary>
        /// Unknown falls through to the Funkmodem case and so gets COM2 auto input. Verbindung sets
        /// COM2 input to none. Any other value returns an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();
            switch (_eKorrekturdaten)
               {
                case eKorrekturdaten.Unknown:
                case eKorrekturdaten.Funkmodem:
                _List.Add(new ToSendBefehl {Befehl = "$sdio, COM2, auto, none\r\n", WaitTime = 500 });
                   break;
               case eKorrekturdaten.Verbindung:
                _List.Add(new ToSendBefehl {Befehl = "$sdio, COM2, none, none\r\n", WaitTime = 500 });
                   break;
               }
            return _List;

            }
        #endregion




        #region Basis Position Ermitteln
        /// <summary>
        /// Starts static mode with automatic position. Unlike Receiver_Modus_Basis_Einstellen, its
        /// Antwort lacks the trailing ", off" and no save step follows.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "$spm, Static, all, Auto\r\n",
                Antwort = "$R: spm, Static, all, Auto\r\n"
            + "  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, auto"
                ,WaitTime = 1000 });

            return _List;
            }
        #endregion

        #region Basis Position setzen
        /// <summary>
        /// Sets a fixed base point, switches static mode to use it, then saves. Latitude and
        /// longitude are rounded to 9 decimals and altitude to 4. ToString uses the current
        /// culture, so Replace turns a decimal comma into the dot the command needs. For example,
        /// 48.1234567891234 under a comma culture becomes "48,123456789" and is sent as
        /// 48.123456789.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data clReceiverData, Double Latitude, Double Longitude, Double Altitude)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl
                {Befehl = "sspg, Geodetic1, " + Math.Round(Latitude,9).ToString().Replace(",",".") 
                + ", " + Math.Round(Longitude,9).ToString().Replace(",",".") 
                + ", " + Math.Round(Altitude,4).ToString().Replace(",",".") 
                + ", WGS84\r\n"
                ,Antwort = "$R: sspg, Geodetic1,"
		    	,WaitTime = 100
                    });

            // Static mode now takes its position from Geodetic1, the point defined by the previous
            // sspg command, so this entry must come after it.
            _List.Add(new ToSendBefehl
                {Befehl = "spm, Static, all, Geodetic1\r\n"
                , Antwort = "$R: spm, Static, all, Geodetic1\r\n"
			    + "  PVTMode, Static, StandAlone+SBAS+DGPS+RTKFloat+RTKFixed, Geodetic1"
                ,WaitTime = 100
                    });
            _List.Add(new ToSendBefehl
                {Befehl = "eccf, Current, Boot\r\n"
                ,
	    		WaitTime = 100
                    });

            return _List;
            }
        #endregion




        #region Reset Receiver Basis
        /// <summary>
        /// Restores base defaults. It sends the SL@X=9 and S lines as separate entries, then sets
        /// COM2 to no input and RTCMv3 output and COM3 to NMEA output. It then adds one GGA+GSA+GST
        /// stream every second and static automatic mode, and saves.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "SL@X=9\r\n", WaitTime = 500});
            _List.Add(new ToSendBefehl { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500});

            _List.Add(new ToSendBefehl { Befehl = "$sdio, COM2, none, RTCMv3\r\n" , WaitTime = 500});
            _List.Add(new ToSendBefehl { Befehl = "$sdio, COM3, auto, NMEA\r\n", WaitTime = 500});

            _List.Add(new ToSendBefehl { Befehl = "$sno, Stream1, COM3, GGA + GSA + GST, sec1\r\n", WaitTime = 50});

            _List.Add(new ToSendBefehl { Befehl = "$spm, Static, all, Auto\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 50});


            return _List;

            }
        #endregion

        #region Reset Receiver Rover
        /// <summary>
        /// Restores rover defaults. Some settings are sent several times with different values:
        /// COM2 input is set to auto three times with SBF+NMEA and none outputs, and DSK1 output is
        /// set twice. The position in the list decides which value is sent last.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl { Befehl = "SL@X=9\r\n", WaitTime = 500});
            _List.Add(new ToSendBefehl { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500});

            _List.Add(new ToSendBefehl { Befehl = "$sdio, COM2, auto, none\r\n" , WaitTime = 500});
            _List.Add(new ToSendBefehl { Befehl = "$sdio, COM3, auto, NMEA\r\n", WaitTime = 500});

            _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM1, baud2400, BITS8, NO, BIT1, NONE\r\n" , WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM2, baud115200 ,BITS8 ,NO ,BIT1 , NONE\r\n" , WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setCOMSettings, COM3, baud115200 ,BITS8 ,NO ,BIT1 , RTS|CTS\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setDataInOut, COM3, CMD, SBF+NMEA\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setDataInOut, COM2, auto, SBF+NMEA\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setDataInOut, COM1, CMD, none\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setDataInOut, DSK1, CMD, SBF+NMEA\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setPVTMode, Rover, StandAlone+DGPS+RTKFloat+RTKFixed\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "sdio, COM3, auto\r\n", WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setMarkerParameters, GARMENIX_, ,\r\n" , WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setGeoidUndulation, manual, 0.0\r\n" , WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setDataInOut, DSK1, none, SBF+NMEA\r\n" ,WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setFileNaming, DSK1, Incremental, ALTUS\r\n" , WaitTime = 50});

            // Stream2 sends GSV every 10 s here, compared with 5 s in
            // Receiver_Modus_Rover_Einstellen.
            _List.Add(new ToSendBefehl { Befehl = "setNMEAOutput, Stream1, COM3, GGA+GSA+GST+GMP, msec500\r\n" ,WaitTime = 50});
            _List.Add(new ToSendBefehl { Befehl = "setNMEAOutput, Stream2, COM3, GSV, sec10\r\n", WaitTime = 50});

            _List.Add(new ToSendBefehl { Befehl = "setNMEAPrecision, 1, Nominal, off\r\n" ,WaitTime = 50});

            _List.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n" ,WaitTime = 50 });

            return _List;

            }
        #endregion


        #region Receiver restart
        /// <summary>
        /// A single hard reset. Its Antwort is "$GPGSV", an NMEA sentence header, not an $R: echo
        /// like the other commands.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data clReceiverData)
            {
            List<ToSendBefehl> _List = new List<ToSendBefehl>();

            _List.Add(new ToSendBefehl 
                {
                Befehl = "exeResetReceiver, Hard, none\r\n" ,
                 WaitTime = 100,
                     	Antwort = "$GPGSV"
            });

            return _List;

            }
        #endregion




        }
    }
