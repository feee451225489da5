/*
 * Routes each receiver operation to the command builder class for the model in
 * clReceiverData.Receivertyp. Every method is a switch that returns the model class's list as it
 * comes. The local empty list is returned only when no case matches. eReceiverType.Unknown has no
 * case in any method, so an unidentified receiver gets empty lists from all of them. Coverage
 * differs by method: settings, mode read, base mode, base position, base reset and restart handle
 * all seven models. Funkmodem_Einstellen, rover mode and the correction source methods handle only
 * ReceiverBox_V2, U3, GARMENIX_3L and MiraQLX_3G. The remaining radio-modem methods and the rover
 * reset also handle ReceiverBox_V1.
 */
using System;
using System.Collections.Generic;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    internal  static class CL_Receiver_Befehle_Septentrio
    {
        #region Empfängereinstellungen

        /// <summary>
        /// Covers all seven models. Each branch hands back the model class's list directly, so the
        /// caller holds that object. For OBMENO_Basis_V1 the result is one $gpm query with a
        /// WaitTime of 250.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data clReceiverData)
        {
            // Returned only when Receivertyp matches no case, for example Unknown. A new empty
            // list is made on each call, so a caller can add to it freely.
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Basis_V1.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Basis_V2.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Receiver_Einstellungen_Auslesen(clReceiverData);
            }
            // Reached only for types without a case, Unknown among them.
            return ListBefehle;
        }

        #endregion

        #region Funkmodem Konfiguration
        /// <summary>
        /// Channel and protocol are set in one step only for ReceiverBox_V2, U3, MiraQLX_3G and
        /// GARMENIX_3L. Basis_V1, Basis_V2 and ReceiverBox_V1 get an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(Receiver_Data clReceiverData,int Kanal, eRadioProtocol Protokoll)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
            }
            // ReceiverBox_V1 is absent here but has cases in Funkmodem_Funkkanal_Einstellen and
            // Funkmodem_Funkprotokoll_Einstellen. A caller that needs both settings on that model
            // can use those two methods one after the other.
            return ListBefehle;
        }

        /// <summary>
        /// Reads the modem settings for five models: the four of Funkmodem_Einstellen plus
        /// ReceiverBox_V1. Basis_V1 and Basis_V2 have no case in any method of this radio-modem
        /// group, so they always get an empty list here.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Auslesen(clReceiverData);
            }
            // Empty result for Basis_V1, Basis_V2 and Unknown.
            return ListBefehle;
        }

        /// <summary>
        /// Kanal reaches the model class unchanged, and this method does not check its range. It
        /// covers the same five models as Funkmodem_Auslesen, so ReceiverBox_V1 can change its
        /// channel here although Funkmodem_Einstellen skips it.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(Receiver_Data clReceiverData,int Kanal)
        {

            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:

                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Funkkanal_Einstellen(clReceiverData,Kanal);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Funkkanal_Einstellen(clReceiverData,Kanal);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Funkkanal_Einstellen(clReceiverData,Kanal);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
            }
            return ListBefehle;

        }

        /// <summary>
        /// Reads back the channel only. It covers exactly the models that
        /// Funkmodem_Funkkanal_Einstellen covers, so setting and then reading the channel is
        /// possible for each of them.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(Receiver_Data clReceiverData)
        {

            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Funkkanal_Auslesen(clReceiverData);
            }
            return ListBefehle;

        }

        /// <summary>
        /// Protokoll is an eRadioProtocol value passed on unchanged to the model class. Coverage
        /// matches the channel methods: five models, with ReceiverBox_V1 included and both Basis
        /// models excluded.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(Receiver_Data clReceiverData,eRadioProtocol Protokoll)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Funkprotokoll_Einstellen(clReceiverData,Protokoll);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
            }
            return ListBefehle;

        }

        /// <summary>
        /// Reads back the protocol for the same five models as Funkmodem_Funkprotokoll_Einstellen;
        /// every other type gets the empty list below.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
            }
            return ListBefehle;

        }

        /// <summary>
        /// Every branch calls the model's Funkmodem_Funkkanalliste_Auslesen. This is the one method
        /// here whose own name differs from the model-class method it calls. It covers five models
        /// and leaves out both Basis models.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V1.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
            }
            return ListBefehle;
        }

        #endregion

        #region Receiver Betriebsmodus
        /// <summary>
        /// Covers all seven models. For Basis_V1 this yields the same single $gpm item that makes
        /// up that model's settings read.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Receiver_Modus_Auslesen(clReceiverData);
            }
            // Example: Receivertyp OBMENO_U3 returns the list from CL_ReceiverBefehle_U3; Unknown
            // drops out of the switch and returns this empty list.
            return ListBefehle;
        }

        /// <summary>
        /// Covers all seven models, so any identified model, rover-capable ones included, can get a
        /// base-mode sequence. For Basis_V1 that sequence is NMEA output, static PVT mode, then
        /// eccf, Current, Boot.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Receiver_Modus_Basis_Einstellen(clReceiverData);
            }
            return ListBefehle;
        }

        /// <summary>
        /// Rover mode covers only ReceiverBox_V2, U3, GARMENIX_3L and MiraQLX_3G. The Basis models and
        /// ReceiverBox_V1 get an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Receiver_Modus_Rover_Einstellen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Receiver_Modus_Rover_Einstellen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Receiver_Modus_Rover_Einstellen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Receiver_Modus_Rover_Einstellen(clReceiverData);
            }
            // Besides the types named in the summary, Unknown also gets this empty list.
            return ListBefehle;

        }

        /// <summary>
        /// Reads the correction data source for the four models that have a rover mode.
        /// ReceiverBox_V1 has no case here, although Reset_Receiver_Rover handles it.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
            }
            return ListBefehle;
        }

        /// <summary>
        /// _eKorrekturdaten is forwarded unchanged. The covered models are the same four as in
        /// Receiver_Korrekturdatenquelle_Auslesen, so both methods give an empty list for exactly
        /// the same types.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(Receiver_Data clReceiverData,
                                                                                    eKorrekturdaten _eKorrekturdaten)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_Receiverbox_V2.Receiver_Korrekturdatenquelle_Einstellen
                        (clReceiverData,_eKorrekturdaten);
                case eReceiverType.OBMENO_U3:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_U3.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
                case eReceiverType.GARMENIX_3L:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_GARMENIX3L.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
                case eReceiverType.MiraQLX_3G:
                    return obmeno.Receiver.Konfig.CL_ReceiverBefehle_MiraQLX3G.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
            }
            return ListBefehle;
        }

        #endregion

        #region Basispositionsbestimmung
        /// <summary>
        /// Covers all seven models. For Basis_V1 this is the single static PVT mode command with
        /// Auto, not a fixed point as in Basis_Position_Setzen.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Basis_Position_Ermitteln(clReceiverData);
            }
            return ListBefehle;
        }

        /// <summary>
        /// Latitude is declared Double, the same type as double. All three coordinates pass through
        /// unchanged, and rounding and formatting belong to the model class. Basis_V1, for example,
        /// rounds to 9 and 4 places and writes a WGS84 command.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data clReceiverData, Double Latitude, 
                                                double Longitude, double Altitude)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
            }
            return ListBefehle;
        }

        #endregion

        #region Receiver Reset/ Neustart

        /// <summary>
        /// Covers all seven models with the same branch layout as Restart_Receiver; the content of
        /// each list is up to the model class.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Reset_Receiver_Basis(clReceiverData);
            }
            return ListBefehle;
        }

        /// <summary>
        /// Rover reset covers five models: ReceiverBox_V1 and the four rover-capable ones. Basis_V1
        /// and Basis_V2 get an empty list, as does Unknown.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Reset_Receiver_Rover(clReceiverData);
            }
            return ListBefehle;
        }

        /// <summary>
        /// Covers all seven models. For Basis_V1 the list is one hard reset command with a WaitTime
        /// of 100.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data clReceiverData)
        {
            var ListBefehle = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.OBMENO_Basis_V1:
                    return CL_ReceiverBefehle_Basis_V1.Restart_Receiver(clReceiverData);
                case eReceiverType.OBMENO_Basis_V2:
                    return CL_ReceiverBefehle_Basis_V2.Restart_Receiver(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V1:
                    return CL_ReceiverBefehle_Receiverbox_V1.Restart_Receiver(clReceiverData);
                case eReceiverType.OBMENO_ReceiverBox_V2:
                    return CL_ReceiverBefehle_Receiverbox_V2.Restart_Receiver(clReceiverData);
                case eReceiverType.OBMENO_U3:
                    return CL_ReceiverBefehle_U3.Restart_Receiver(clReceiverData);
                case eReceiverType.GARMENIX_3L:
                    return CL_ReceiverBefehle_GARMENIX3L.Restart_Receiver(clReceiverData);
                case eReceiverType.MiraQLX_3G:
                    return CL_ReceiverBefehle_MiraQLX3G.Restart_Receiver(clReceiverData);
            }
            // Only Unknown or a type outside the seven cases reaches this empty list.
            return ListBefehle;
        }

        #endregion
    }
}
