/*
 * Routes each SP80 operation to the command builder for the receiver's firmware generation. Every
 * operation method converts _Data.FW_Version into an eFW_Version through GetVersion. It returns
 * the list from CL_ReceiverBefehle_SP80_V1 for _1 and from CL_ReceiverBefehle_SP80_V3 for _3;
 * otherwise it returns the empty list it created first, so an unlisted firmware string produces no
 * commands. Arguments such as Kanal, Protocol and _eKorrekturdaten are forwarded as given.
 * Receiver_Typ takes no Receiver_Data and returns fixed queries. CL_Receiver_Parser_SP80 calls the
 * same GetVersion, so one firmware table decides both the commands built and the parser chosen for
 * replies.
 */
using System;
using System.Collections.Generic;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    static class CL_ReceiverBefehle_SP80
    {
        /// <summary>
        /// GetVersion produces None, _1 or _3; with None, every dispatcher in this class returns an
        /// empty list.
        /// </summary>
        internal enum eFW_Version { None = 0 , _1 = 1 , _2 = 2 , _3 = 3 };

        /// <summary>
        /// Returns a one-element list whose command is only a line ending with WaitTime 0, which is
        /// the list shape every builder here returns.
        /// </summary>
        private static List<ToSendBefehl> Muster()
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "\r\n" , WaitTime = 0 });
            return toSendBefehle;
        }

        /// <summary>
        /// Public, and independent of FW_Version: it always returns the same two queries, one with
        /// a $ prefix and one in $PASHQ form, both with WaitTime 0. Because it takes no
        /// Receiver_Data, it can be built before the firmware version is known.
        /// </summary>
        public static List<ToSendBefehl> Receiver_Typ()
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$getReceiverInterface\r\n" , WaitTime = 0 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$PASHQ,RID\r\n" , WaitTime = 0 });
            
            return toSendBefehle;
        }

        /// <summary>
        /// Every dispatcher below follows this shape: the list created here is returned only when
        /// the switch matches no case.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            // For example, FW_Version "3.38" gives _3, so the V3 list is returned; "3.40" gives
            // None, the switch falls through, and the empty list is returned.
            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Einstellungen_Auslesen( _Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Einstellungen_Auslesen( _Data);
            }

            return toSendBefehle;
        }

        
        /// <summary>
        /// Kanal and Protocol reach the V1 or V3 builder unchanged; no range check is applied to
        /// Kanal here.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(Receiver_Data _Data, Int32 Kanal, eRadioProtocol Protocol)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Einstellen(_Data, Kanal, Protocol);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Einstellen(_Data, Kanal, Protocol);
            }

            return toSendBefehle;
        }

        /// <summary>
        /// Read operations take only _Data; the replies they trigger are handled by
        /// CL_Receiver_Parser_SP80, which selects V1 or V3 through the same GetVersion.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(Receiver_Data _Data, Int32 Kanal)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Funkkanal_Einstellen(_Data, Kanal);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Funkkanal_Einstellen(_Data, Kanal);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Funkkanal_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Funkkanal_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(Receiver_Data _Data, eRadioProtocol Protocol)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Funkprotokoll_Einstellen(_Data, Protocol);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Funkprotokoll_Einstellen(_Data, Protocol);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Funkprotokoll_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Funkprotokoll_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Funkmodem_Kanalliste_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Funkmodem_Kanalliste_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Modus_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Modus_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Modus_Basis_Einstellen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Modus_Basis_Einstellen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Modus_Rover_Einstellen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Modus_Rover_Einstellen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Korrekturdatenquelle_Auslesen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Korrekturdatenquelle_Auslesen(_Data);
            }

            return toSendBefehle;
        }

        /// <summary>
        /// _eKorrekturdaten is forwarded unchanged to the V1 or V3 builder.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(Receiver_Data _Data, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Receiver_Korrekturdatenquelle_Einstellen(_Data, _eKorrekturdaten);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Receiver_Korrekturdatenquelle_Einstellen(_Data, _eKorrekturdaten);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Basis_Position_Ermitteln(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Basis_Position_Ermitteln(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data _Data, Double Latitude, Double Longitude, Double Altitude)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Basis_Position_Setzen(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Basis_Position_Setzen(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Reset_Receiver_Basis(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Reset_Receiver_Basis(_Data);
            }

            return toSendBefehle;
        }

        /// <summary>
        /// Rover reset has its own dispatcher, parallel to Reset_Receiver_Basis and following the
        /// same version switch.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Reset_Receiver_Rover(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Reset_Receiver_Rover(_Data);
            }

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data _Data)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            switch (GetVersion(_Data.FW_Version))
            {
                case eFW_Version._1:
                    return CL_ReceiverBefehle_SP80_V1.Restart_Receiver(_Data);

                case eFW_Version._3:
                    return CL_ReceiverBefehle_SP80_V3.Restart_Receiver(_Data);
            }

            return toSendBefehle;
        }


        /// <summary>
        /// Converts a value in degrees and decimal minutes (5212.6384 stands for 52 degrees 12.6384
        /// minutes) into decimal degrees. The factor 5/3 equals 100/60: the fractional part of
        /// x/100 is minutes/100, and multiplying by 100/60 gives minutes/60. Math.Floor rounds
        /// toward negative infinity, so -5212.6384 gives -53 + 1.456027 = -51.543973.
        /// </summary>
        private static Double DMm_in_DEG(Double Min_Sec)
        {
            // --> 5212.6384 / 100 = 52,126384 -> ganze Grad: 52
            Double d_a = Math.Floor(Min_Sec / 100.0);

            // Die Nachkommastellen aus x/100: x/100 - d_a = 0,126384
            // Minuten in Grad umrechnen (/60):
            // 0,126384 * 5/3  = 0,21064;
            Double d_b = (Min_Sec / 100.0 - d_a) * 5.0 / 3.0;

            Double Grad = d_a + d_b; // 52,21064

            return Grad;
        }

        /// <summary>
        /// Matches exact strings only. "1.5" gives _1; "3.37", "3.38", "3.39" and "3.45" give _3;
        /// any other text, such as "1.50" or "3.40", and null give None. A new firmware string must
        /// be added here before the dispatchers in this class or CL_Receiver_Parser_SP80 will
        /// produce anything for it.
        /// </summary>
        internal static eFW_Version GetVersion(string csFW_Version)
        {
            switch (csFW_Version)
            {
                case "1.5":
                    return eFW_Version._1;

                case "3.37":
                case "3.38":
                case "3.39":
                case "3.45":
                    return eFW_Version._3;

                default:
                    return eFW_Version.None;
            }
        }
    }
}
