/*
 * Builds the fixed command sequences for the OBMENO_Basis_V1 model. Each method returns a new list
 * of ToSendBefehl items, and list order is send order. Each item carries a command string and a
 * WaitTime, and some also carry an Antwort text. The Septentrio dispatcher routes here when
 * Receivertyp is OBMENO_Basis_V1. No method here reads clReceiverData, so each list depends only
 * on the method called and, in Basis_Position_Setzen, on the coordinates.
 */
using System;
using System.Collections.Generic;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    internal static class CL_ReceiverBefehle_Basis_V1
    {
        /// <summary>
        /// Copies the single $gpm item from Receiver_Modus_Auslesen into a fresh list, so reading
        /// the settings sends just that query and any addition to this list leaves the mode list
        /// untouched.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            foreach (var item in Receiver_Modus_Auslesen(clReceiverData))
            {
                ListBefehle.Add(item);
            }
            return ListBefehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "$gpm\r\n",
                WaitTime = 250
            });
            return ListBefehle;
        }
        
        /// <summary>
        /// Three steps in order: NMEA output on Stream1/COM1, then static PVT mode, then eccf,
        /// Current, Boot as the last item. Only the first two carry an Antwort, which holds the
        /// echoed command and the line that follows it.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "$sno, Stream1, COM1, GGA+GSA, sec1\r\n",
                Antwort = "$R: sno, Stream1, COM1, GGA+GSA, sec1\r\n  NMEAOutput, Stream1, COM1, GGA+GSA, sec1",
                WaitTime = 500
            });
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "$spm, Static, all, Auto\r\n",
                Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS+DGPS, auto, off",
                WaitTime = 1000
            });
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 100
            });
            return ListBefehle;
        }

        /// <summary>
        /// Sends only the static PVT mode command, the same item as step two of
        /// Receiver_Modus_Basis_Einstellen. It ends in Auto, unlike the Geodetic1 setting that
        /// Basis_Position_Setzen sends.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "$spm, Static, all, Auto\r\n",
                Antwort = "$R: spm, Static, all, Auto\r\n  PVTMode, Static, StandAlone+SBAS+DGPS, auto, off",
                WaitTime = 1000
            });
            return ListBefehle;
        }

        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data clReceiverData, double Latitude,
            double Longitude, double Altitude)
        {
            var ListBefehle = new List<ToSendBefehl>();
            // Latitude and longitude are rounded to 9 places and altitude to 4. ToString() uses
            // the current culture, so a comma decimal separator is turned into a point to keep the
            // comma-separated fields apart. Example: 48.1234567891, 11.5, 520.12 gives sspg,
            // Geodetic1, 48.123456789, 11.5, 520.12, WGS84.
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "sspg, Geodetic1, "
                        + Math.Round(Latitude, 9).ToString().Replace(",", ".") + ", "
                        + Math.Round(Longitude, 9).ToString().Replace(",", ".") + ", "
                        + Math.Round(Altitude, 4).ToString().Replace(",", ".") + ", "
                        + "WGS84\r\n",
                WaitTime = 1000
            });
            // After the point is stored, static mode is switched to Geodetic1 and eccf, Current,
            // Boot follows last; each of the three items waits 1000.
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "spm, Static, all, Geodetic1\r\n",
                WaitTime = 1000
            });
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "eccf, Current, Boot\r\n",
                WaitTime = 1000
            });
            return ListBefehle;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            return ListBefehle;
        }

        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            // Single hard reset item with a WaitTime of 100 and no Antwort.
            ListBefehle.Add(new ToSendBefehl
            {
                Befehl = "exeResetReceiver, Hard, none\r\n",
                WaitTime = 100
            });
            return ListBefehle;
        }

    }
}
