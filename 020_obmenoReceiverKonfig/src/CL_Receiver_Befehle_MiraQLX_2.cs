using System;
using System.Collections.Generic;

using System.IO.Ports;

using static obmeno.Receiver.Konfig.CL_Receiver_Data;
using obmeno.Receiver.Konfig;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Version dispatcher with no state of its own; each method depends only on its arguments. To
    /// support a further firmware, add a case to every switch here and to the matching parser
    /// dispatcher, so that commands and reply parsing stay on the same version.
    /// </summary>
    internal static class CL_Receiver_Befehle_MiraQLX_2
    {
        #region Receiver Parameter

        /// <summary>
        /// Reads the receiver's general settings. A C# string switch on a null FW_Version throws
        /// nothing and falls to default, so an unknown receiver ends up on the V2 path.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Einstellungen_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Einstellungen_Auslesen(clReceiverData);
            }
        }
        #region *** Funkmodem ***
        /// <summary>
        /// Sets channel and protocol in one request. The two single-value methods below cover the
        /// cases where only one of them changes.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(Receiver_Data clReceiverData, Int32 Kanal, eRadioProtocol Protokoll)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
            }        
        }
        /// <summary>
        /// Queries the radio modem settings as a whole; the individual values have their own query
        /// methods below.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Auslesen(clReceiverData);
            }
        }
        /// <summary>
        /// Kanal is passed on unchecked; any range check is left to the version class.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(Receiver_Data clReceiverData, Int32 Kanal)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
            }
        }
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Funkkanal_Auslesen(clReceiverData);
            }
        }
        /// <summary>
        /// Protokoll is an eRadioProtocol value and reaches the version class unchanged, even if it
        /// was cast from a number outside the defined members.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
            }
        }
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
            }
        }
        /// <summary>
        /// Queries the list of available radio channels, as opposed to the single active channel
        /// queried above.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
            }
        }
        #endregion
        /// <summary>
        /// Queries whether the receiver is running as rover or base.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Modus_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Modus_Auslesen(clReceiverData);
            }
        }
        /// <summary>
        /// Rover and base each have their own method without a parameter, so the target mode is
        /// chosen by which method is called.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Modus_Rover_Einstellen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Modus_Rover_Einstellen(clReceiverData);
            }
        }
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Modus_Basis_Einstellen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Modus_Basis_Einstellen(clReceiverData);
            }
        }
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
            }
        }
        /// <summary>
        /// Sets the source the receiver takes correction data from to the given eKorrekturdaten
        /// value, passed on unchecked.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
            }
        }
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Basis_Position_Ermitteln(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Basis_Position_Ermitteln(clReceiverData);
            }
        }
        /// <summary>
        /// Latitude, Longitude and Altitude are forwarded without conversion or range check, so
        /// they must already be in the form the version class expects.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
            }
        }
        /// <summary>
        /// Base and rover each have their own reset method, so the caller must pick the one that
        /// fits the receiver's current role.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Reset_Receiver_Basis(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Reset_Receiver_Basis(clReceiverData);
            }
        }
        internal static List<ToSendBefehl> Reset_Receiver_Rover(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Reset_Receiver_Rover(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Reset_Receiver_Rover(clReceiverData);
            }
        }
        /// <summary>
        /// Restart is routed by version in the same way as every other command.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(Receiver_Data clReceiverData)
        {
            switch (clReceiverData.FW_Version)
            {
                case "V5.8.1.9": return CL_Receiver_Befehle_MiraQLX_2_V1.Restart_Receiver(clReceiverData);
                default: return CL_Receiver_Befehle_MiraQLX_2_V2.Restart_Receiver(clReceiverData);
            }
        }
        #endregion
    }
}
