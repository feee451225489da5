/*
 * Builds ordered lists of ToSendBefehl entries for one receiver model, where each entry holds one
 * command line ending in CR LF and a WaitTime value. Nothing is sent here; the caller works
 * through each returned list in order. Setting methods use $PASHS sentences and read methods use
 * $PASHQ. The three radio setters also append the RDP,PAR query, so a reply with the current
 * values follows the change. Larger reads such as Receiver_Einstellungen_Auslesen are built by
 * concatenating the lists of the smaller read methods. clReceiverData is read only by the two
 * radio setters that change a single field and take the other field from it.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    static class CL_ReceiverBefehle_SP80_V1
    {
        /// <summary>
        /// Two queries in a fixed order, both with WaitTime 0: first a line that is not a $PASH
        /// sentence, then RID.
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

            return ToSend;
        }
        /// <summary>
        /// Concatenates three read lists in this order: correction-data source, radio settings with
        /// channel table, then position mode. That gives four queries in total: DIF,PRT, RDP,PAR,
        /// RDP,CHT and CPD,MOD.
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
        /// Channel and protocol travel together in one RDP,PAR sentence, e.g. Kanal 3 and a
        /// protocol whose enum value is 1 give "$PASHS,RDP,PAR,D,XDL,3,AUT,1". The protocol goes
        /// out as its integer enum value, the same number Parser_Funkmodem casts back to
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
            // The query right after the set brings a reply with the values the receiver now holds;
            // it waits 0 while the set itself carries WaitTime 50.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,RDP,PAR,D\r\n",
                WaitTime = 0,
            });
            return ToSend;
        }
        /// <summary>
        /// Two entries: the radio parameter query, then the channel-table query taken from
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
        /// Changes only the channel. The set sentence must carry both values, so the protocol is
        /// taken from clReceiverData.Einstellungen_Funkmodem.Protokoll, i.e. whatever is stored
        /// there at call time.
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
        /// <summary>
        /// Same single RDP,PAR query as Funkmodem_Funkprotokoll_Auslesen, because one PAR reply
        /// holds both the channel and the protocol.
        /// </summary>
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
        /// Counterpart of Funkmodem_Funkkanal_Einstellen: the new protocol is combined with the
        /// channel stored in Einstellungen_Funkmodem.AktiverKanal, so that value must already be
        /// set.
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
        /// Queries the channel table; in a CHT reply each channel spans three fields after a count.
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
        /// Queries the position mode; the CPD reply is what the parser compares with the requested
        /// mode.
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
        /// Base mode with WaitTime 0 and no read-back, whereas the rover setter uses WaitTime 50
        /// for the same kind of sentence.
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
        /// The only entry in this file that sets Antwort, filled with the reply header ($PASHR in
        /// place of $PASHQ) that belongs to this query.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHQ,DIF,PRT\r\n",
                WaitTime = 50,
                Antwort = "$PASHR,DIF,PRT"
            });

            return ToSend;
        }

        /// <summary>
        /// Maps the requested source to one letter in DIF,PRT: Verbindung to C, Funkmodem to D, SIM
        /// to P. Any other value, such as Unknown, leaves the list empty, so the caller gets
        /// nothing to send.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Verbindung:
                    ToSend.Add(new ToSendBefehl()
                    {
                        Befehl = "$PASHS,DIF,PRT,C\r\n",
                        WaitTime = 50,
                    });
                    break;
                case eKorrekturdaten.Funkmodem:
                    ToSend.Add(new ToSendBefehl()
                    {
                        Befehl = "$PASHS,DIF,PRT,D\r\n",
                        WaitTime = 50,
                    });
                    break;
                case eKorrekturdaten.SIM:
                    ToSend.Add(new ToSendBefehl()
                    {
                        Befehl = "$PASHS,DIF,PRT,P\r\n",
                        WaitTime = 50,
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
        /// Like Basis_Position_Ermitteln, this returns one entry whose command is only CR LF.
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
        /// Returns a single bare CR LF entry with WaitTime 0, in contrast to Reset_Receiver_Rover,
        /// which builds a full rover setup.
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
        /// Fixed sequence of 16 entries, all with WaitTime 10: RST first, beep off, then GGA, GSA,
        /// GST, GMP and GSV switched on for C and again for A. It ends with PWR on for C, ANR,ARP,
        /// DIF,PRT,D,ALL and rover mode. Because the caller sends in list order, everything after
        /// RST reaches the receiver after it.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> ToSend = new List<ToSendBefehl>();

            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,RST\r\n",
                WaitTime = 10,
            });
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
            // Sets the DIF,PRT source to D with ALL; D is the same letter
            // Receiver_Korrekturdatenquelle_Einstellen uses for Funkmodem.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,DIF,PRT,D,ALL\r\n",
                WaitTime = 10,
            });
            // The same rover-mode sentence that Receiver_Modus_Rover_Einstellen sends, here with
            // WaitTime 10.
            ToSend.Add(new ToSendBefehl()
            {
                Befehl = "$PASHS,CPD,MOD,ROV\r\n",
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
        /// Converts a value in DDMM.mm form (degrees times 100 plus minutes) into decimal degrees.
        /// floor(x/100) gives the degrees, and the fractional part of x/100 times 5/3 equals
        /// minutes/60. Example: 4730.5 gives Grad 47, then 0.305 * 5/3 = 0.50833, so the result is
        /// 47.50833.
        /// </summary>
        private static double DMm_in_DEG(double Min_Sec)
        {
            double Grad = Math.Floor(Min_Sec / 100d);
            double MinSec = (((Min_Sec) / 100d) - (Grad)) * 5d / 3d;
            return Grad + MinSec;
        }
    }
}
