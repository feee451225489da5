/*
 * Builds the command sequences sent to a receiver handled by the Basis_V2 classes. Each method
 * returns a new List of ToSendBefehl, and each entry holds a command string ending in CR LF, a
 * WaitTime and sometimes an expected Antwort. Receiver_Modus_Basis_Einstellen,
 * Basis_Position_Setzen and Reset_Receiver_Basis change settings, and each appends the entry from
 * SaveKonfig last, so it follows every change in its list. Basis_Position_Ermitteln and
 * Restart_Receiver add no save step. Receiver_Einstellungen_Auslesen reuses
 * Receiver_Modus_Auslesen, and the $gpm reply that query produces is the one
 * CL_Receiver_Parser_Basis_V2 recognises.
 */
using System;
using System.Collections.Generic;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

using obmeno.Receiver.Konfig;

namespace obmeno.Receiver.Konfig
{
    static class CL_ReceiverBefehle_Basis_V2
    {
        /// <summary>
        /// Copies the entries of Receiver_Modus_Auslesen into a new list, so reading the settings
        /// here consists of the single $gpm query.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            foreach (ToSendBefehl toSendBefehl in Receiver_Modus_Auslesen(clReceiverData))
            {
                toSendBefehle.Add(toSendBefehl);
            }

            return toSendBefehle;
        }

        /// <summary>
        /// Returns the one entry that the settings methods append at the end of their lists: "eccf"
        /// with the arguments Current and Boot and a WaitTime of 1000, longer than the 100 used for
        /// the reset steps.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            toSendBefehle.Add(new ToSendBefehl() { Befehl = "eccf, Current, Boot\r\n" , WaitTime = 1000 });

            return toSendBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            // Unlike most commands in this class, this one keeps a $ prefix and has no Antwort;
            // its reply starts with "$R: gpm" followed by a PVTMode line, which
            // CL_Receiver_Parser_Basis_V2.Praser matches in its first field.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$gpm\r\n" , WaitTime = 250 });

            return toSendBefehle;
        }

        /// <summary>
        /// Sets up base operation in two steps, each with an Antwort that pairs the echo ("$R: "
        /// plus the command) with the resulting settings line, and then appends the save step.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();
            // NMEA von Com2 aktivieren

            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$sno, Stream1, COM2, GGA+GSA, sec1\r\n",
                                                   Antwort = "$R: sno, Stream1, COM2, GGA+GSA, sec1\r\n  NMEAOutput, Stream1, COM2, GGA+GSA, sec1", 
                                                   WaitTime = 500 });

            // Modus Static
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$spm, Static, all, Auto\r\n" , 
                                                   Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS, auto", 
                                                   WaitTime = 1000 });
            // Placed after both settings so that the save step comes after the NMEA stream and the
            // Static mode have both been sent.
            foreach (ToSendBefehl toSendBefehl in SaveKonfig(clReceiverData))
            {
                toSendBefehle.Add(toSendBefehl);
            }            

            return toSendBefehle;
        }


        /// <summary>
        /// Sends the same Static, all, Auto mode command as Receiver_Modus_Basis_Einstellen, with
        /// the same Antwort, but without the NMEA stream command and without the save step.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();
            
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "$spm, Static, all, Auto\r\n", 
                                                   Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS, auto", 
                                                   WaitTime = 1000 });

            return toSendBefehle;
        }

        /// <summary>
        /// Stores a fixed base position under the name Geodetic1 with the WGS84 datum, selects that
        /// name in Static mode, and then saves. Latitude and longitude are rounded to 9 decimals,
        /// and altitude to 4.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            // ToString() uses the current culture, so on a system with a decimal comma
            // 52.2106401234 prints as "52,2106401234". Replace turns it back into "52.2106401234",
            // so the comma-separated command keeps its field layout. Rounding example:
            // 7.123456789012 becomes 7.123456789.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "sspg, Geodetic1, " + Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", " + Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", WGS84\r\n", 
                                                   WaitTime = 1000 });

            // Refers to the Geodetic1 name that the previous command fills, so the two commands
            // must stay in this order.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "spm, Static, all, Geodetic1\r\n", WaitTime = 1000 });

            foreach (ToSendBefehl toSendBefehl in SaveKonfig(clReceiverData))
            {
                toSendBefehle.Add(toSendBefehl);
            }
            
            return toSendBefehle;
        }

        /// <summary>
        /// Sends a whole base configuration in a fixed order, each step with WaitTime 100, and ends
        /// with the save step. The order is port data modes, NMEA streams, RTCM and CMR output,
        /// NMEA precision, COM1 speed, WiFi, NTRIP, PVT mode, elevation masks, dynamics and
        /// signal/satellite selection.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            //Data in Out
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM1, , RTCMv3 + SBF + NMEA + BINEX\r\n" , WaitTime = 100 });
            // COM1 is set first to a mode that includes RTCMv3, SBF, NMEA and BINEX, and COM2 to
            // NMEA only; the later NMEA, RTCM and CMR outputs are directed to these ports.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setDataInOut, COM2, , NMEA\r\n" , WaitTime = 100 });

            // NMEA Output
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream1, COM2\r\n" , WaitTime = 100 });
            // Each stream command fills one argument position and leaves the others blank, so a
            // stream's port, message set and interval are given in separate commands.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream2, COM1\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream3, USB1\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream10, USB1\r\n" , WaitTime = 100 });

            // Second pass, message sets: for example, Stream1 ends up on COM2 with GGA + GSA + GST
            // + GSV, and Stream2 ends up on COM1 with GGA alone.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream1, , GGA + GSA + GST + GSV\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream2, , GGA\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream3, , GGA + GSA + GST + GSV\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream10, , GGA\r\n" , WaitTime = 100 });

            // Third pass, intervals: only Stream1, Stream3 and Stream10 get one here; Stream2
            // receives only a port and a message set.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream1, , , sec1\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream3, , , sec1\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAOutput, Stream10, , , msec500\r\n" , WaitTime = 100 });

            // RTCM
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setRTCMv3Formatting, 30\r\n" , WaitTime = 100 });
            // Sends RTCMv3 output to COM1, whose data mode set at the start includes RTCMv3.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setRTCMv3Output, COM1, RTCM1004 + RTCM1006 + RTCM1012 + RTCM1033\r\n" , WaitTime = 100 });

            // CMR
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setCMRv2Output, COM2, CMR0 + CMR1 + CMR2 + CMR3\r\n" , WaitTime = 100 });

            // NMEAPrecision
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNMEAPrecision, 3, Nominal, off\r\n" , WaitTime = 100 });

            // COM1 - vermutlich Radiomodem
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setCOMSettings, COM1, baud19200\r\n" ,WaitTime = 100 });

            // Wifi
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setWiFiMode, on\r\n" , WaitTime = 100 });

            // Ntripsettings
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setNtripSettings, NTR1, Server\r\n" , WaitTime = 100 }); 

            // PVTMode
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setPVTMode, Static\r\n" ,WaitTime = 100 });
            // Fills only the fourth argument position with Geodetic1, the same name under which
            // Basis_Position_Setzen stores coordinates.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setPVTMode, , , Geodetic1\r\n" ,WaitTime = 100 });

            // Empfänger Mask
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setElevationMask, Tracking, 10\r\n" , WaitTime = 100 });
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setElevationMask, PVT, 10\r\n" , WaitTime = 100 });

            // Dynamics
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setReceiverDynamics, Low\r\n" , WaitTime = 100 });
            // Like the PVT mode pair, two commands set separate positions of the same setting:
            // first Low, then Static in the second position.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setReceiverDynamics, , Static\r\n" , WaitTime = 100 });

            // SignalTracking
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setSignalTracking, GPSL1CA + GPSL1PY + GPSL2PY + GPSL2C + GPSL5 + GLOL1CA + GLOL1P + GLOL2P + GLOL2CA + GLOL3 + CMPL1 + CMPE5b + CMPB3 + IRNL5\r\n" , WaitTime = 100 });
            // Lists G01 through G32 and R01 through R30 in a single command line.
            toSendBefehle.Add(new ToSendBefehl() { Befehl = "setSatelliteUsage, G01 + G02 + G03 + G04 + G05 + G06 + G07 + G08 + G09 + G10 + G11 + G12 + G13 + G14 + G15 + G16 + G17 + G18 + G19 + G20 + G21 + G22 + G23 + G24 + G25 + G26 + G27 + G28 + G29 + G30 + G31 + G32 + R01 + R02 + R03 + R04 + R05 + R06 + R07 + R08 + R09 + R10 + R11 + R12 + R13 + R14 + R15 + R16 + R17 + R18 + R19 + R20 + R21 + R22 + R23 + R24 + R25 + R26 + R27 + R28 + R29 + R30\r\n" , WaitTime = 100 });

            // The save step comes after every configuration command above.
            foreach (ToSendBefehl toSendBefehl in SaveKonfig(clReceiverData))
            {
                toSendBefehle.Add(toSendBefehl);
            }
            
            return toSendBefehle;
        }

        /// <summary>
        /// Sends only the hard reset command and appends no SaveKonfig step.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> toSendBefehle = new List<ToSendBefehl>();

            toSendBefehle.Add(new ToSendBefehl() { Befehl = "exeResetReceiver, Hard, none\r\n" , WaitTime = 100 });

            return toSendBefehle;
        }
    }
}
