/*
 * Turns each requested receiver operation into a list of ToSendBefehl entries, picking the command
 * set from the Hersteller field of the passed Receiver_Data. The class keeps no state: most
 * methods are a single switch that hands the data to the matching vendor command-builder class and
 * returns that builder's list as it is. A Hersteller value without a case yields an empty list,
 * except in the rover reset and the restart, which fall back to a fixed command sequence. The
 * identification list is built here directly and does not depend on the Hersteller value.
 */
using System.Collections.Generic;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Static and internal, so it holds no per-receiver state between calls; the Funkmodem methods
    /// are declared public, but they can only be reached inside the assembly because the class
    /// itself is internal.
    /// </summary>
    internal static class CL_Receiver_Verarbeitung
    {
        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Typ_Auslesen(Receiver_Data _Receiver_Daten)
        {
            //Befehle für die allgemeine Bestimmung
            #region Allgemeinde
            var _ToSendBefehle = new List<ToSendBefehl>
            {
                new ToSendBefehl { Befehl = "$lif,identification\r\n", WaitTime = 0},
                new ToSendBefehl { Befehl = "$PASHQ,RID\r\n", WaitTime = 0},
                new ToSendBefehl { Befehl = "HLOG DEV HTB\r\n", WaitTime = 0},
                new ToSendBefehl { Befehl = "GET,DEVICE.INFO.MODEL\r\n", WaitTime = 0},
                new ToSendBefehl { Befehl = "GET,SERIAL\r\n", WaitTime = 0},
                new ToSendBefehl { WaitTime = 1000 }
            };
            #endregion

            // The list is the same on every call: five query lines, each ending in CR LF and with
            // WaitTime 0, followed by an entry that sets no Befehl and only a WaitTime of 1000.
            // Following the WaitTime field's own description, that last entry adds one pause after
            // all five queries. The list depends on no field of the passed data, so it can be sent
            // before Hersteller is known.
            return _ToSendBefehle;
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data _Data)
        {
            // Fallback result: it stays empty and is returned only when Hersteller matches none of
            // the five cases below, because every case returns its builder's list directly.
            var _ToSendBefehle = new List<ToSendBefehl>();

            #region Intern
            // The choice rests only on Hersteller, so vendor commands come back only once
            // Hersteller holds one of the five named values; the rest of _Data goes to the chosen
            // builder as it is.
            switch (_Data.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Einstellungen_Auslesen(_Data);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Einstellungen_Auslesen(_Data);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Einstellungen_Auslesen(_Data);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Einstellungen_Auslesen(_Data);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Einstellungen_Auslesen(_Data);
            }
            #endregion

            // Reached only for an unlisted Hersteller; the result is an empty list, not null.
            return _ToSendBefehle;
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Same dispatch pattern as the settings read above: one case per manufacturer, each
            // returning the builder's list at once, so nothing after the switch runs for these
            // five values.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Modus_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Modus_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Modus_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Modus_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Modus_Auslesen(_Receiver_Daten);
            }

            // A new empty list is made on each call, so a caller that adds entries to it cannot
            // change what later calls return.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data _Receiver_Daten)
        {
            // Base-mode setup is handed to the builder with the whole Receiver_Data, so every
            // field, not only Hersteller, is available to it when it builds the commands.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Modus_Basis_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Modus_Basis_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Modus_Basis_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Modus_Basis_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Modus_Basis_Einstellen(_Receiver_Daten);
            }

            // Unlisted Hersteller values end here with an empty list.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(Receiver_Data _Receiver_Daten)
        {
            // Counterpart of the base-mode switch above, with the same five cases; both pick the
            // builder only by Hersteller, and which mode is set depends on which of the two
            // methods is called.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Modus_Rover_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Modus_Rover_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Modus_Rover_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Modus_Rover_Einstellen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Modus_Rover_Einstellen(_Receiver_Daten);
            }

            // Empty list for any Hersteller without a case.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Reading the current correction-data source follows the same five-way dispatch; the
            // builder alone decides which query lines go into the list.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Korrekturdatenquelle_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Korrekturdatenquelle_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Korrekturdatenquelle_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Korrekturdatenquelle_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Korrekturdatenquelle_Auslesen(_Receiver_Daten);
            }

            // Unlisted Hersteller values give an empty list.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <param name="_eKorrekturdaten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(Receiver_Data _Receiver_Daten, eKorrekturdaten _eKorrekturdaten)
        {
            // The requested source _eKorrekturdaten is forwarded as given; the switch keys only on
            // Hersteller and never on the requested source, so every source value goes through the
            // same vendor builder.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Receiver_Korrekturdatenquelle_Einstellen(_Receiver_Daten, _eKorrekturdaten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Receiver_Korrekturdatenquelle_Einstellen(_Receiver_Daten, _eKorrekturdaten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Korrekturdatenquelle_Einstellen(_Receiver_Daten, _eKorrekturdaten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Korrekturdatenquelle_Einstellen(_Receiver_Daten, _eKorrekturdaten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Korrekturdatenquelle_Einstellen(_Receiver_Daten, _eKorrekturdaten);
            }

            // Empty list when no vendor case matched.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <param name="Kanal"></param>
        /// <param name="Protokoll"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Einstellen(Receiver_Data _Receiver_Daten, int Kanal, eRadioProtocol Protokoll)
        {
            // Kanal and Protokoll go to the builder as given, with no range or value check here;
            // this one call covers both radio settings, while Funkmodem_Funkkanal_Einstellen and
            // Funkmodem_Funkprotokoll_Einstellen below set each one alone.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Einstellen(_Receiver_Daten, Kanal, Protokoll);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Einstellen(_Receiver_Daten, Kanal, Protokoll);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Einstellen(_Receiver_Daten, Kanal, Protokoll);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Einstellen(_Receiver_Daten, Kanal, Protokoll);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Einstellen(_Receiver_Daten, Kanal, Protokoll);
            }

            // Empty list for an unlisted Hersteller.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Reading the radio modem settings is dispatched the same way; the returned list holds
            // only the commands, and nothing here interprets the receiver's answers.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Auslesen(_Receiver_Daten);
            }

            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <param name="Kanal"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(Receiver_Data _Receiver_Daten, int Kanal)
        {
            // Sets only the radio channel; Kanal is forwarded unchanged to the chosen vendor
            // builder, so, for example, a Kanal of 3 reaches every builder as 3.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Funkkanal_Einstellen(_Receiver_Daten, Kanal);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Funkkanal_Einstellen(_Receiver_Daten, Kanal);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Funkkanal_Einstellen(_Receiver_Daten, Kanal);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Funkkanal_Einstellen(_Receiver_Daten, Kanal);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Funkkanal_Einstellen(_Receiver_Daten, Kanal);
            }

            // Empty list when Hersteller has no case.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Channel read-back, dispatched by Hersteller alone like the other read methods.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Funkkanal_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Funkkanal_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Funkkanal_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Funkkanal_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Funkkanal_Auslesen(_Receiver_Daten);
            }

            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <param name="Protokoll"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(Receiver_Data _Receiver_Daten, eRadioProtocol Protokoll)
        {
            // Sets only the radio protocol; the eRadioProtocol value is forwarded unchanged and
            // does not affect which case is taken.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Funkprotokoll_Einstellen(_Receiver_Daten, Protokoll);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Funkprotokoll_Einstellen(_Receiver_Daten, Protokoll);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Funkprotokoll_Einstellen(_Receiver_Daten, Protokoll);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Funkprotokoll_Einstellen(_Receiver_Daten, Protokoll);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Funkprotokoll_Einstellen(_Receiver_Daten, Protokoll);
            }

            // Empty list for an unlisted Hersteller.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Protocol read-back, with the same five cases and the same empty-list fallback.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Funkprotokoll_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Funkprotokoll_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Funkprotokoll_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Funkprotokoll_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Funkprotokoll_Auslesen(_Receiver_Daten);
            }

            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        public static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(Receiver_Data _Receiver_Daten)
        {
            // Reads the list of available radio channels; each vendor builder supplies its own
            // query lines.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Funkmodem_Kanalliste_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Funkmodem_Kanalliste_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Funkmodem_Kanalliste_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Funkmodem_Kanalliste_Auslesen(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Funkmodem_Kanalliste_Auslesen(_Receiver_Daten);
            }

            // Empty list when no case matched.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data _Receiver_Daten)
        {
            // Requests the commands for finding the base position; no coordinates are passed in,
            // only the receiver data that selects the builder.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Basis_Position_Ermitteln(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Basis_Position_Ermitteln(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Basis_Position_Ermitteln(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Basis_Position_Ermitteln(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Basis_Position_Ermitteln(_Receiver_Daten);
            }

            // Empty list for an unlisted Hersteller.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <param name="Latitude"></param>
        /// <param name="Longitude"></param>
        /// <param name="Altitude"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data _Receiver_Daten, double Latitude, double Longitude, double Altitude)
        {
            // Latitude, Longitude and Altitude are forwarded as plain doubles with no conversion
            // or check here, so their format must match what the chosen builder takes.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Basis_Position_Setzen(_Receiver_Daten, Latitude, Longitude, Altitude);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Basis_Position_Setzen(_Receiver_Daten, Latitude, Longitude, Altitude);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Basis_Position_Setzen(_Receiver_Daten, Latitude, Longitude, Altitude);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Basis_Position_Setzen(_Receiver_Daten, Latitude, Longitude, Altitude);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Basis_Position_Setzen(_Receiver_Daten, Latitude, Longitude, Altitude);
            }

            // Empty list when Hersteller has no case.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data _Receiver_Daten)
        {
            // Unlike the rover reset below, this switch has no default case, so an unlisted
            // Hersteller falls through to the empty list after it.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Reset_Receiver_Basis(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Reset_Receiver_Basis(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Reset_Receiver_Basis(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Reset_Receiver_Basis(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Reset_Receiver_Basis(_Receiver_Daten);
            }

            // Only unlisted Hersteller values reach this empty list.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(Receiver_Data _Receiver_Daten)
        {
            // Every path returns inside the switch, including the default, so the method needs no
            // return after it.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Reset_Receiver_Rover(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Reset_Receiver_Rover(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Reset_Receiver_Rover(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Reset_Receiver_Rover(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Reset_Receiver_Rover(_Receiver_Daten);

                // Any Hersteller outside the five named values gets the fixed three-command
                // sequence below instead of an empty list.
                default:
                    // Each entry carries its own wait, 500, 500 and 250 in order, so the pause
                    // after each command travels with the list.
                    var ToSend = new List<ToSendBefehl>
                    {
                        new ToSendBefehl { Befehl = "SL@X=9\r\n", WaitTime = 500},
                        new ToSendBefehl { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500},
                        new ToSendBefehl { Befehl = @"sdio, COM2, auto, none" + "\r\n", WaitTime = 250},
                    };

                    return ToSend;
            }
        }

        /// <summary>
        /// Alle Befehle pro Receiver-Typ zum Einstellen des Receivers
        /// </summary>
        /// <param name="_Receiver_Daten"></param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data _Receiver_Daten)
        {
            // Same five vendor cases as the other methods, again with a default so an unlisted
            // Hersteller still gets commands.
            switch (_Receiver_Daten.Hersteller)
            {
                case eReceiverHersteller.Septentrio:
                    return CL_Receiver_Befehle_Septentrio.Restart_Receiver(_Receiver_Daten);

                case eReceiverHersteller.Spectra:
                    return CL_ReceiverBefehle_Spectra.Restart_Receiver(_Receiver_Daten);

                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Restart_Receiver(_Receiver_Daten);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Restart_Receiver(_Receiver_Daten);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Restart_Receiver(_Receiver_Daten);

                // Same fallback as the rover reset: the first two fixed commands with their waits
                // of 500, but without the third line.
                default:
                    var ToSend = new List<ToSendBefehl>
                    {
                        new ToSendBefehl { Befehl = "SL@X=9\r\n", WaitTime = 500},
                        new ToSendBefehl { Befehl = "SSSSSSSSSS\r\n", WaitTime = 500}
                    };

                    return ToSend;
            }

        }

        /// <summary>
        /// Converts a packed degrees-and-minutes value (ddmm.mm) into decimal degrees: the part
        /// above 100 is whole degrees, and the remainder, taken as a fraction of 100, is multiplied
        /// by 5/3 (that is 100/60) to turn minutes into degrees.
        /// </summary>
        private static double DMm_in_DEG(double Min_Sec)
        {
            // Example: 4830.0 / 100 = 48.30, and Floor gives Grad = 48.
            var Grad = System.Math.Floor(Min_Sec / 100);
            // Continuing the example: (48.30 - 48) × 5 / 3 = 0.30 × 5 / 3 = 0.5, so 30 minutes
            // become half a degree and the result is 48.5.
            var MinSec = ((Min_Sec / 100.0) - Grad) * 5.0 / 3.0;
            return Grad + MinSec;
        }

        /// <summary>
        /// Receiverbefehle zum ONOFF von Tilt
        /// </summary>
        /// <param name="_Data">Receiverdaten</param>
        /// <param name="_TiltON">true einschalten, false ausschalten</param>
        /// <param name="_RodLenght">Stablänge in Meter</param>
        /// <param name="_APC">Antenne Phase Center (APC) in Meter</param>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            // Only HiTarget, Hemisphere and proNIVO have tilt commands here; Septentrio and
            // Spectra, like any other value, get the empty list. _TiltON, _RodLenght and _APC are
            // forwarded unchanged, in the metres given by the parameter docs.
            switch (_Data.Hersteller)
            {
                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);

                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);
            }

            // Empty list for every Hersteller without tilt support in this switch.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Sendet die nötigen Befehle für die EBM-Kalibrierung an den GNSS-Empfänger.
        /// </summary>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref Receiver_Data _Data)
        {
            // HiTarget and Hemisphere receive the caller's variable by ref, so if their builder
            // assigns to it, the caller of this method sees the new value through its own ref
            // argument.
            switch (_Data.Hersteller)
            {
                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_EBM_Kalib(ref _Data);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_EBM_Kalib(ref _Data);

                case eReceiverHersteller.proNIVO:
                    // The proNIVO builder receives _Data without ref, so any reassignment inside
                    // it stays local and does not reach the caller's variable.
                    return CL_Receiver_Befehle_proNIVO.Receiver_EBM_Kalib(_Data);
            }

            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Sendet die nötigen Befehle um das Kalibrierdatum vom GNSS-Empfänger auszulesen.
        /// Das Ergebnis wird im Receiver-Parser abgefangen und direkt in die Textbox geschrieben.
        /// </summary>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref Receiver_Data _Data)
        {
            // Same ref pattern as the calibration call above: only HiTarget and Hemisphere get the
            // caller's variable by ref. Per the summary, the reply is handled later by the
            // receiver parser, not here.
            switch (_Data.Hersteller)
            {
                case eReceiverHersteller.HiTarget:
                    return CL_Receiver_Befehle_HiTarget.Receiver_EBM_Kalib_Date_Auslesen(ref _Data);

                case eReceiverHersteller.Hemisphere:
                    return CL_Receiver_Befehle_Hemisphere.Receiver_EBM_Kalib_Date_Auslesen(ref _Data);

                case eReceiverHersteller.proNIVO:
                    // proNIVO again receives a value copy of the reference or struct, without ref.
                    return CL_Receiver_Befehle_proNIVO.Receiver_EBM_Kalib_Date_Auslesen(_Data);
            }

            // Septentrio, Spectra and unlisted values get no commands for the calibration date.
            return new List<ToSendBefehl>();
        }

        /// <summary>
        /// Sendet die nötigen Befehle um das Hersteller spezifische auto Abfrage setzen
        /// </summary>
        /// <returns>A list of befehle</returns>
        internal static List<ToSendBefehl> Receiver_AutoAbfrage(Receiver_Data _Data)
        {

            // Empty fallback, returned for every Hersteller except proNIVO.
            var _ToSendBefehle = new List<ToSendBefehl>();
            // Only proNIVO has an automatic query setup, so the switch has a single case and every
            // other vendor skips this step.
            switch (_Data.Hersteller)
            {
                case eReceiverHersteller.proNIVO:
                    return CL_Receiver_Befehle_proNIVO.Receiver_AutoAbfrage(_Data);
            }

            // Reached for all non-proNIVO receivers; the list is empty, not null.
            return _ToSendBefehle;
        }
    }
}
