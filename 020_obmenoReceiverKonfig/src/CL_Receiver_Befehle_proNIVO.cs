/*
 * Routes each receiver action to a model-specific command builder by switching on Receivertyp in
 * the passed receiver data. Only MiraQLX_S2 has a case in any method here, and it forwards to
 * CL_Receiver_Befehle_MiraQLX_S2 with the arguments unchanged. Every other type, Unknown included,
 * gets the new empty list. An empty result can therefore mean either that the type has no case or
 * that the model builder has nothing to send, and the caller cannot tell the two apart. Supporting
 * another model means adding a case to every method.
 */
using System;
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Generierung von Receiver Konfigurationsbefehlen.
    /// </summary>
    static class CL_Receiver_Befehle_proNIVO
    {
        /// <summary>
        /// Befehle zum Auslesen der Grundeinstellungen
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // This list is created before the switch but returned only when no case matches; a
            // matching case returns the builder's own list instead.
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            // Receivertyp must be known before calling. While it is still Unknown, nothing is
            // generated. PraserReceiverTyp sets it to MiraQLX_S2 when a "#GET,SERIAL," reply
            // matches.
            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Einstellungen_Auslesen(clReceiverData);
            }
            
            return list;
        }

        /// <summary>
        /// Kanal and Protokoll pass through without any checks; range and encoding are left to the
        /// model builder.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
            }

            return list;
        }

        /// <summary>
        /// Whatever read sequence the model builder puts together is returned as is; no entries are
        /// added or removed here.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// Only the channel is passed on. Where the matching protocol comes from is up to the model
        /// builder.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
            }

            return list;
        }

        /// <summary>
        /// The result is the model builder's list itself, not a copy, so changes by the caller
        /// affect that instance.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Funkkanal_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// The new protocol is forwarded alone, without the current channel; the model builder
        /// reads the channel from the receiver data.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
            }

            return list;
        }
        
        /// <summary>
        /// This is the read counterpart of Funkmodem_Funkprotokoll_Einstellen and takes only the
        /// receiver data.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// This method's name differs from the call it makes: it forwards to
        /// Funkmodem_Funkkanalliste_Auslesen, so search for that name in the model builder.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// The model builder decides which query reports the mode.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Modus_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// Switching modes is left to the builder; if it returns an empty list for a model, no mode
        /// change is sent.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Modus_Basis_Einstellen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// This is the rover counterpart of Receiver_Modus_Basis_Einstellen.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Modus_Rover_Einstellen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// No enum argument here: the read covers whichever correction source is currently set on
        /// the receiver.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// _eKorrekturdaten is passed as is. How each source is handled, including any defaults for
        /// channel or protocol, is decided in the model builder.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
            }

            return list;
        }

        /// <summary>
        /// Takes no coordinates; only the receiver data is forwarded.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Basis_Position_Ermitteln(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// The coordinates are forwarded as Double with no conversion or validation, so their
        /// format and units are the model builder's concern.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, Double Latitude, Double Longitude, Double Altitude)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
            }

            return list;
        }

        /// <summary>
        /// Script um den Tilt beim Vrs an bzw. auszuschalten
        /// </summary>
        /// <param name="_Data">Receiver_Data des Receiver</param>
        /// <returns>Befehle als Liste</returns>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, Boolean _TiltON, Double _RodLenght, Double _APC)
        {
            // _TiltON, _RodLenght and _APC pass through unchanged, so their units are whatever the
            // model builder expects.
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);
            }

            return list;
        }

        /// <summary>
        /// Script für die EBM Kalibrierung
        /// </summary>
        /// <param name="_Data">Receiver_Data des Receiver</param>
        /// <returns>Befehle als Liste</returns>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(CL_Receiver_Data.Receiver_Data _Data)
        {
            // Takes only the receiver data; no calibration parameters are passed to the model
            // builder.
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_EBM_Kalib(_Data);
            }

            return list;
        }

        /// <summary>
        /// Script um das Kalibrierdatum auszulesen
        /// </summary>
        /// <param name="_Data">Receiver_Data des Receiver</param>
        /// <returns>Befehle als Liste</returns>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(CL_Receiver_Data.Receiver_Data _Data)
        {
            // This is a read: the builder returns the query whose reply holds the calibration
            // date.
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_EBM_Kalib_Date_Auslesen(_Data);
            }

            return list;
        }

        /// <summary>
        /// The base reset is delegated like all other actions; an empty list from the builder means
        /// no command is sent.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Reset_Receiver_Basis(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// This is the rover reset; it is separate from Reset_Receiver_Basis, so each mode can get
        /// its own sequence.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Reset_Receiver_Rover(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// A restart request sends nothing unless the builder for this receiver type returns
        /// commands.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Restart_Receiver(clReceiverData);
            }

            return list;
        }

        /// <summary>
        /// Forwards the automatic query request to the builder with only the receiver data, and has
        /// no summary like the methods above.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_AutoAbfrage(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> list = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.MiraQLX_S2:
                    return CL_Receiver_Befehle_MiraQLX_S2.Receiver_AutoAbfrage(clReceiverData);
            }

            return list;
        }
    }
}
