/*
 * Builds ordered lists of ToSendBefehl entries (command line with CR LF plus a WaitTime) for a
 * receiver whose correction-data source is handled through BLN sentences. Reads use $PASHQ,BLN,
 * and sets use $PASHS,1,BLN,ON with C or D. Each method returns a new list that the caller sends
 * in order, and composite reads concatenate the smaller lists. The radio setters append an RDP,PAR
 * query after the set. CL_Receiver_Parser_SP80_V3 reads the reply fields belonging to these
 * queries (PWR, RDP PAR and CHT, CPD, 1 BLN) back into the receiver data.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    static class CL_ReceiverBefehle_SP80_V3
    {
        /// <summary>
        /// After the two identification queries, a third entry sets only WaitTime 500; its Befehl
        /// keeps the default value of the type.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Typ(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$getReceiverInterface\r\n",
                WaitTime = 0,
            });

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RID\r\n",
                WaitTime = 0,
            });

            ToSend.Add(new ToSendBefehl()
            {
                WaitTime = 500,
            });

            return ToSend;
        }
        /// <summary>
        /// Concatenates correction-source, radio and mode reads, giving four entries: BLN with
        /// WaitTime 500, RDP,PAR, RDP,CHT and CPD,MOD.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            foreach (var _ToSend in Receiver_Korrekturdatenquelle_Auslesen(clReceiverData))
            {
                ToSend.Add(_ToSend);
            }

            foreach (var _ToSend in Funkmodem_Auslesen(clReceiverData))
            {
                ToSend.Add(_ToSend);
            }

            foreach (var _ToSend in Receiver_Modus_Auslesen(clReceiverData))
            {
                ToSend.Add(_ToSend);
            }

            return ToSend;
        }
        /// <summary>
        /// Example: Kanal 5 and a protocol with enum value 2 give "$PASHS,RDP,PAR,D,XDL,5,AUT,2"
        /// followed by CR LF. Parser_Funkmodem later casts the number in the reply back to
        /// eRadioProtocol.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protocol)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RDP,PAR,D,XDL," + Kanal + ",AUT," + (int)(Protocol) + "\r\n",
                WaitTime = 50,
            });
            // The query after the set lets Parser_Funkmodem refresh AktiverKanal and Protokoll
            // from the receiver's answer.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });
            return ToSend;
        }
        /// <summary>
        /// Two queries: the radio parameters, then the channel table via
        /// Funkmodem_Kanalliste_Auslesen.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });

            foreach (var _ToSend in Funkmodem_Kanalliste_Auslesen(clReceiverData))
            {
                ToSend.Add(_ToSend);
            }

            return ToSend;
        }
        /// <summary>
        /// Changes only the channel. The protocol is filled from clReceiverData, which
        /// Parser_Funkmodem sets from the last RDP,PAR reply, so a radio read should precede this
        /// call when that value has to be current.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();


            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RDP,PAR,D,XDL," + Kanal + ",AUT," + (int)(clReceiverData.Einstellungen_Funkmodem.Protokoll) + "\r\n",
                WaitTime = 50,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }
        /// <summary>
        /// Changes only the protocol. The channel comes from Einstellungen_Funkmodem.AktiverKanal,
        /// which Parser_Funkmodem fills from field 6 of the RDP,PAR reply.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protocol)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RDP,PAR,D,XDL," + clReceiverData.Einstellungen_Funkmodem.AktiverKanal + ",AUT," + (int)(Protocol) + "\r\n",
                WaitTime = 50,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }
        /// <summary>
        /// Same query as Funkmodem_Funkkanal_Auslesen, since one PAR reply carries both channel and
        /// protocol.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }
        /// <summary>
        /// Channel-table query; Parser_Funkmodem_Funkkanal reads a count and then three fields per
        /// channel from the reply.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,CHT,D\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }
        /// <summary>
        /// Mode query; Parser_Modus compares the first three characters of field 3 of the CPD
        /// reply.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,CPD,MOD\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }

        /// <summary>
        /// Base mode with WaitTime 0 and no read-back.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,CPD,MOD,BAS\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }

        /// <summary>
        /// Rover mode with WaitTime 50; no query follows, so confirming the mode needs
        /// Receiver_Modus_Auslesen.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,CPD,MOD,ROV\r\n",
                WaitTime = 50,
            });

            return ToSend;
        }




        /// <summary>
        /// Reads the correction-data source with a single BLN query and WaitTime 500; no Antwort is
        /// set. Parser_Korrekturdaten handles a reply whose field 1 is "1" and field 2 is "BLN".
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,BLN\r\n",
                WaitTime = 500,
            });

            return ToSend;
        }

        /// <summary>
        /// Turns BLN slot 1 on with C for Verbindung or D for Funkmodem, each with WaitTime 1000.
        /// Any other value, including SIM and Unknown, returns an empty list. Parser_Korrekturdaten
        /// maps the same letters back: D1 to Funkmodem, C1 to Verbindung.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Verbindung:
                    ToSend.Add(new ToSendBefehl()
                    {
                        Befehl = "$PASHS,1,BLN,ON,C\r\n",
                        WaitTime = 1000,
                    });
                    break;
                case eKorrekturdaten.Funkmodem:
                    ToSend.Add(new ToSendBefehl()
                    {
                        Befehl = "$PASHS,1,BLN,ON,D\r\n",
                        WaitTime = 1000,
                    });
                    break;
            }
            return ToSend;
        }
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> _ToSend = new List<ToSendBefehl>();

            //Beim empfänger wegen durchschleifen des com-ports leeren Befehl senden um in den Empfang zu kommen wenn vorher die com per RTK nur COM-Verbindung war
            _ToSend.Add(new ToSendBefehl()
            {
                Befehl = "" + "\r\n",
                WaitTime = 0,
            });

            return _ToSend;
        }

        /// <summary>
        /// One entry whose command is only CR LF, as in Basis_Position_Ermitteln.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> _ToSend = new List<ToSendBefehl>();

            _ToSend.Add(new ToSendBefehl()
            {
                Befehl = "" + "\r\n",
                WaitTime = 0,
            });
            return _ToSend;
        }

        /// <summary>
        /// Single bare CR LF entry with WaitTime 0.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

          
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "" + "\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }

        /// <summary>
        /// Fixed rover setup of 20 entries, all with WaitTime 10 and no RST first. It sends beep
        /// off, then GGA, GSA, GST, GMP and GSV on for C and again for A, followed by PWR on for C,
        /// ANR,ARP and rover mode. It ends with EBB off, RDP on, the three correction-source slots
        /// and RTK.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,BEEP,OFF\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GGA,C,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GSA,C,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GST,C,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GMP,C,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GSV,C,ON," + "5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GGA,A,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GSA,A,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GST,A,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GMP,A,ON," + "0.5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,GSV,A,ON," + "5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,NME,PWR,C,ON," + "5" + "\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,ANR,ARP\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,CPD,MOD,ROV\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,EBB,OFF\r\n",
                WaitTime = 10,
            });
         
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RDP,ON\r\n",
                WaitTime = 10,
            });
            // Slot 1 takes corrections from D, the letter Receiver_Korrekturdatenquelle_Einstellen
            // uses for Funkmodem. Slots 2 and 3 are then switched off, leaving slot 1 as the only
            // one turned on by this list.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,1,BLN,ON,D\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,2,BLN,OFF\r\n",
                WaitTime = 10,
            });
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,3,BLN,OFF\r\n",
                WaitTime = 10,
            });
            // RTK is switched on last, after the slots have been configured.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RTK,ON,1\r\n",
                WaitTime = 10,
            });
            return ToSend;
        }

        /// <summary>
        /// One entry whose command is only CR LF, with WaitTime 0.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();


            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "" + "\r\n",
                WaitTime = 0,
            });

            return ToSend;
        }

        /// <summary>
        /// DDMM.mm to decimal degrees: the integer part of x/100 is the degrees and the remaining
        /// fraction times 5/3 is minutes/60. Example: 1234.56 gives 12 + 0.3456 * 5/3 = 12.576.
        /// </summary>
        private static double DMm_in_DEG(double Min_Sec)
        {
            double Grad = Math.Floor(Min_Sec / 100d);
            double MinSec = (((Min_Sec) / 100d) - (Grad)) * 5d / 3d;
            return Grad + MinSec;
        }
    }
}
