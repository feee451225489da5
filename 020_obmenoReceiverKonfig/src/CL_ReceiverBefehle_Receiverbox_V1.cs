/*
 * Builds ordered lists of ToSendBefehl entries for a receiver and the radio modem behind it; each
 * entry holds the command text, a wait time in milliseconds and, for some, an expected reply
 * (Antwort) and an eBefehl tag, and nothing here sends them. Every radio-modem operation is
 * wrapped the same way: FunkmodemDaisyChain_Aufbau links COM1 and COM2 and sends "SL+++", a
 * *_ohne_DaisyChain helper adds the modem commands, and FunkmodemDaisyChain_Abbau sends "SL++0"
 * and puts both ports back to their normal sdio settings. Methods that change a setting then
 * append SaveKonfig's "eccf, Current, Boot". List order is the order of the steps, so callers must
 * keep it.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_ReceiverBefehle_Receiverbox_V1
    {
         /// <summary>
         /// Full read-out: the whole modem block (3 set-up, 2 channel, 30 channel-table, 1 protocol
         /// and 4 tear-down entries, 40 in all) comes first, so the ports are restored before
         /// "$gpm" is appended as entry 41.
         /// </summary>
         internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {

            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
            
            foreach (ToSendBefehl befehl in Funkmodem_Auslesen(clReceiverData))
            {
                befehldesToSendBefehls.Add(befehl);
            }
            foreach (ToSendBefehl befehl in Receiver_Modus_Auslesen(clReceiverData))
            {
                befehldesToSendBefehls.Add(befehl);
            }
            
            return befehldesToSendBefehls;
        }
          /// <summary>
          /// One "eccf, Current, Boot" entry with 100 ms wait and no expected reply; the setters
          /// append it after the tear-down, so it is sent with the ports already restored.
          /// </summary>
          private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
         {
              List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
              befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 });
              
            return befehldesToSendBefehls;
        }
        #region Funkmodem
        /// <summary>
        /// Uses one set-up and one tear-down around all three read blocks, instead of one pair per
        /// block as the single read methods do.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
             List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
             
             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             foreach (ToSendBefehl befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain())
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             foreach (ToSendBefehl befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             foreach (ToSendBefehl befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             return befehlesToSendBefehls;
        }
         /// <summary>
         /// The two sdio commands connect COM1 and COM2 through DC1 and DC2 in opposite directions;
         /// each expects the receiver's echo of the command ending at the "COM1&gt;" prompt.
         /// </summary>
         private static List<ToSendBefehl> FunkmodemDaisyChain_Aufbau(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();

            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "sdio,COM2,DC1,DC2\r\n", WaitTime = 100, Antwort = "$R: sdio,COM2,DC1,DC2\r\n  DataInOut, COM2, DC1, DC2, (on)\r\nCOM1>", EBefehl = eBefehl.None });
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "sdio,COM1,DC2,DC1\r\n", WaitTime = 100, Antwort = "$R: sdio,COM1,DC2,DC1\r\n  DataInOut, COM1, DC2, DC1, (on)\r\nCOM1>", EBefehl = eBefehl.None });
            // "SL+++" expects only "OK", unlike the sdio entries, which expect the full echo.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL+++\r\n", Antwort="OK", WaitTime = 100, EBefehl = eBefehl.None });
            return befehldesToSendBefehls;
        }

         /// <summary>
         /// Reverses the set-up: "SL++0" with no expected reply, then ten S characters with a 1000
         /// ms wait, the longest wait in this class, then COM2 goes back to auto input with no
         /// output and COM1 to auto input with SBF+NMEA output.
         /// </summary>
         private static List<ToSendBefehl> FunkmodemDaisyChain_Abbau(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();

            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL++0\r\n", WaitTime = 100, EBefehl = eBefehl.None });
            
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "SSSSSSSSSS\r\n", WaitTime = 1000 });
                        
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "sdio, COM2, auto, none\r\n", WaitTime = 100, Antwort = "$R: sdio, COM2, auto, none\r\n  DataInOut, COM2, auto, none, (on)\r\nCOM1>" });
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "sdio, COM1, auto, SBF+NMEA\r\n", WaitTime = 100, Antwort = "$R: sdio, COM1, auto, SBF+NMEA\r\n  DataInOut, COM1, auto, SBF+NMEA, (on)\r\nCOM1>" });
            return befehldesToSendBefehls;
        }


        #region Funkkanal
        /// <summary>
        /// Setter sequence of 3 set-up, 1 set, 4 tear-down and 1 save entry, 9 in all; for Kanal 5
        /// the set entry is "SL$F=5", expecting "OK" after 200 ms.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            
             List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
             
             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                befehlesToSendBefehls.Add(befehl);
            }
             foreach (ToSendBefehl befehl in Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(clReceiverData, Kanal))
             {
                 befehlesToSendBefehls.Add(befehl);
             }           
            foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             //Save
             foreach (ToSendBefehl befehl in SaveKonfig(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }             
              return befehlesToSendBefehls;
        }
        /// <summary>
        /// Same wrapping as Funkmodem_Funkkanal_Einstellen but with the two read entries in the
        /// middle and no save at the end.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {            
            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
             
             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             foreach (ToSendBefehl befehl in Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain())
            {
                befehlesToSendBefehls.Add(befehl);
            }
              foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
              {
                  befehlesToSendBefehls.Add(befehl);
              }
              return befehlesToSendBefehls;
        }
        private static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {

            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();            
            befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL$F=" + Kanal.ToString(), Antwort = "OK", WaitTime = 200 });
            return befehlesToSendBefehls;
        }
        /// <summary>
        /// Two entries: "SL$F?" is untagged, and only the reply to the following "SL$" carries the
        /// Funkkanal tag for the channel parser.
        /// </summary>
        private static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen_ohne_DaisyChain()
        {


            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();

            befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL$F?\r\n", WaitTime = 100 });
            befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL$\r\n", WaitTime = 100, EBefehl = eBefehl.Funkkanal });

            return befehlesToSendBefehls;
        }
        #endregion Funkkanal
        #region Funkprotokoll
        /// <summary>
        /// The modem number is the eRadioProtocol value minus 10, so an enum value of 12 gives
        /// "SL@S=2"; the V1 parser adds the 10 back when it reads the reply.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();

             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                befehlesToSendBefehls.Add(befehl);
            }
             befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL@S=" + ((int)Protokoll-10).ToString(), Antwort = "OK", WaitTime = 200 });
             foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }
             //Save
             foreach (ToSendBefehl befehl in SaveKonfig(clReceiverData))
             {
                 befehlesToSendBefehls.Add(befehl);
             }             
              return befehlesToSendBefehls;
        }
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {

            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();

            foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
            {
                befehlesToSendBefehls.Add(befehl);
            }
            foreach (ToSendBefehl befehl in Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(clReceiverData))
            {
                befehlesToSendBefehls.Add(befehl);
            }
            foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
            {
                befehlesToSendBefehls.Add(befehl);
            }
            return befehlesToSendBefehls;
        }
        /// <summary>
        /// Builds the same "SL@S=" entry as Funkmodem_Funkprotokoll_Einstellen, with no set-up,
        /// tear-down or save around it.
        /// </summary>
        private static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {

            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
            befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL@S=" + ((int)Protokoll - 10).ToString(), Antwort = "OK", WaitTime = 200 });

            return befehlesToSendBefehls;
        }
        private static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData)
        {


            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
            // Tagged Protokoll; in the V1 parser the answer is the single digit read directly
            // before "COM3>".
            befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL@S?\r\n", WaitTime = 100, EBefehl = eBefehl.Protokoll });

            return befehlesToSendBefehls;
        }
        #endregion
        #region Funkkanalliste
        /// <summary>
        /// Set-up, the 30 table queries and tear-down; no save is appended because nothing is
        /// changed.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
                      List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
                      foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Aufbau(clReceiverData))
                      {
                          befehlesToSendBefehls.Add(befehl);
                      }
                      foreach (ToSendBefehl befehl in Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(clReceiverData))
                      {
                          befehlesToSendBefehls.Add(befehl);
                      }
                      foreach (ToSendBefehl befehl in FunkmodemDaisyChain_Abbau(clReceiverData))
                      {
                          befehlesToSendBefehls.Add(befehl);
                      }
       
             return befehlesToSendBefehls;
        }
        private static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen_ohne_DaisyChain(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehlesToSendBefehls = new List<ToSendBefehl>();
      
            // Queries table slots 0 to 29 as "SL$L?0" to "SL$L?29"; at 50 ms each the waits add up
            // to 1.5 s, and every entry is tagged Funkkanalliste.
            for (int i = 0; i < 30; i++)
            {
                befehlesToSendBefehls.Add(new ToSendBefehl { Befehl = "SL$L?" + i.ToString() + "\r\n", WaitTime = 50, EBefehl = eBefehl.Funkkanalliste });
            }

            
            return befehlesToSendBefehls;
        }
        #endregion
        #endregion Funkmodem

        #region Korrekturdatenquelle

        #endregion


        #region Modus
         internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
                // The reply to "$gpm" starts with "$R: gpm\r\n  PVTMode", the key both parsers'
                // Praser switch on.
                befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "$gpm\r\n", WaitTime = 250});
            return befehldesToSendBefehls;
        }
        /// <summary>
        /// Sends GGA sentences on Stream1 to COM3 once per second, turns Stream2 off and saves; the
        /// positioning mode itself is not changed here.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            

            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "setNMEAOutput, Stream1, COM3, GGA, sec1\r\n", WaitTime = 500 });
            // These two commands end with a line ending, like the first.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "setNMEAOutput, Stream2, none, none, off\r\n", WaitTime = 100 });
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 });

            return befehldesToSendBefehls;
        }

       

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {            
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
            // Static mode with an Auto reference position, so the receiver finds its own base
            // position; the wait is 1000 ms and, unlike Basis_Position_Setzen, no save entry
            // follows.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "spm, Static, StandAlone+DGPS, Auto\r\n", Antwort= "$R: spm, Static, StandAlone+DGPS, Auto\r\n  PVTMode, Static, StandAlone+DGPS, auto, off", WaitTime = 1000 });
            
            return befehldesToSendBefehls;
        }
        #region Basis_Position
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();

            // Each value is rounded (latitude and longitude to 9 places, altitude to 4) and
            // printed in the current culture, and Replace turns a decimal comma into a point; for
            // example latitude 48.1234567891 becomes "48.123456789" and altitude 512.34567 becomes
            // "512.3457". Only the prefix "$R: sspg, Geodetic1," is given as expected reply,
            // because the echoed numbers vary.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "sspg, Geodetic1, " + Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", WGS84\r\n", Antwort="$R: sspg, Geodetic1,", WaitTime = 100 });
            // This must follow sspg, since it switches the static mode to the Geodetic1 position
            // just stored; the save entry then keeps both settings.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "spm, Static, StandAlone+DGPS, Geodetic1\r\n", Antwort="$R: spm, Static, StandAlone+DGPS, Geodetic1\r\n  PVTMode, Static, StandAlone+DGPS, Geodetic1, off", WaitTime = 100 });
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "eccf, Current, Boot\r\n", WaitTime = 100 });
            return befehldesToSendBefehls;
        }
        #endregion

        #endregion

        #region Reset
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
    
            return befehldesToSendBefehls;
        }
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
           
            return befehldesToSendBefehls;
        }
        #endregion

        #region Receiver_Restart
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> befehldesToSendBefehls = new List<ToSendBefehl>();
            // Hard reset with 100 ms wait and no expected reply; no save is appended.
            befehldesToSendBefehls.Add(new ToSendBefehl { Befehl = "exeResetReceiver, Hard, none\r\n", WaitTime = 100 });
           return befehldesToSendBefehls;
        }
        #endregion
    }
}
