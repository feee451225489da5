/*
 * Routes each receiver command request to the command builder for the concrete Hemisphere model
 * recorded in the receiver data. Every method has the same shape: it prepares an empty command
 * list, switches on Receivertyp, and for S631 returns whatever list the S631 builder produces. For
 * any other type, Unknown included, the empty list comes back, so callers get nothing to send
 * rather than an error. Supporting another model therefore means adding a case to each method.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    static class CL_Receiver_Befehle_Hemisphere
    {
        #region Einstellungen

        /// <summary>
        /// Builds the commands that read the receiver's settings. The empty list declared first is
        /// the result for every type other than S631.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Einstellungen_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        #endregion

        #region Funkmodem

        /// <summary>
        /// Passes channel and radio protocol together in one request. Both values go to the S631
        /// builder unchecked, so a channel number that is missing from Kanalliste is not caught
        /// here.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// Reads the radio modem settings. The narrower readers for channel, protocol and channel
        /// list follow below.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// Passes only the channel number, unlike Funkmodem_Einstellen, which passes the protocol
        /// as well.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
            }


            return liste_Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Funkkanal_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// Protocol-only counterpart of Funkmodem_Funkkanal_Einstellen; the eRadioProtocol value is
        /// forwarded as given.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
            }


            return liste_Befehle;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// The S631 method called here is named Funkmodem_Funkkanalliste_Auslesen, which differs
        /// from this method's name. Search for that name when following the call.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        #endregion

        #region Basis / Rover Modi

        /// <summary>
        /// Reads the receiver's mode. The base and rover setters below are the matching writers.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {

                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Modus_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// Switching to base and switching to rover are separate requests with no parameters beyond
        /// the receiver data. The base position is handled separately by Basis_Position_Ermitteln
        /// and Basis_Position_Setzen.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Modus_Basis_Einstellen(clReceiverData);

            }


            return liste_Befehle;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Modus_Rover_Einstellen(clReceiverData);

            }


            return liste_Befehle;
        }


        /// <summary>
        /// Reads the correction data source. Receiver_Korrekturdatenquelle_Einstellen below writes
        /// it from an eKorrekturdaten value.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Korrekturdatenquelle_Auslesen(clReceiverData);
            }


            return liste_Befehle;
        }

        /// <summary>
        /// correction stream = 13 0 EGNOS STARFIRE 
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            // The eKorrekturdaten value is forwarded as it is. How each value becomes a receiver
            // command is decided inside the S631 builder.
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Korrekturdatenquelle_Einstellen(clReceiverData, _eKorrekturdaten);
            }

            return liste_Befehle;
        }

        /// <summary>
        /// Builds the commands that determine the base position, as opposed to
        /// Basis_Position_Setzen, which writes coordinates given by the caller.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();


            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Basis_Position_Ermitteln(clReceiverData);
            }

            return (liste_Befehle);
        }


        /// <summary>
        /// Latitude , Longitude, Height Above Ellipsoid 
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            // The three coordinates are forwarded without range checks, so values in the wrong
            // unit or order reach the S631 builder unchanged. Keep the latitude, longitude, height
            // order of the parameters.
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Basis_Position_Setzen(clReceiverData, Latitude, Longitude, Altitude);
            }
            return (liste_Befehle);
        }

        /// <summary>
        /// Switches tilt on or off. Rod length and APC are forwarded together with the flag, so
        /// they are passed along even when _TiltON is false.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);
            }

            return (liste_Befehle);
        }


        /// <summary>
        /// Takes the receiver data by ref and passes that ref on, so the S631 builder can change or
        /// replace the caller's data while building the calibration commands. Callers must
        /// therefore pass a variable.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_EBM_Kalib(ref _Data);
            }
            return (liste_Befehle);
        }


        /// <summary>
        /// Same ref hand-through as Receiver_EBM_Kalib, here for reading back the calibration date.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (_Data.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Receiver_EBM_Kalib_Date_Auslesen(ref _Data);
            }
            return (liste_Befehle);
        }


        /// <summary>
        /// Base and rover have separate reset requests, so the caller has to pick the one that
        /// matches the receiver's role.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Reset_Receiver_Basis(clReceiverData);
            }

            return (liste_Befehle);
        }


        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Reset_Receiver_Rover(clReceiverData);
            }
            return (liste_Befehle);
        }

        /// <summary>
        /// Restart request. Like every method in this class, it yields an empty list when the type
        /// is not S631.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> liste_Befehle = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp)
            {
                case eReceiverType.S631:
                    return CL_Receiver_Befehle_S631.Restart_Receiver(clReceiverData);
            }
            return (liste_Befehle);
        }


        #endregion





    }
}
