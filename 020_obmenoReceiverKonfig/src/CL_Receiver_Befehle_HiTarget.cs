/*
 * Turns requests for receiver commands into lists of ToSendBefehl by picking the per-model builder
 * from Receivertyp: CL_Receiver_Befehle_MiraQLX_2, CL_Receiver_Befehle_MiraQLX_S1 or
 * CL_Receiver_Befehle_iRTK5. Each method makes an empty list first and returns it when the type
 * matches none of its cases, so the caller gets an empty, non-null list rather than an exception.
 * All other arguments, such as channel, protocol, position, rod length and APC, are passed through
 * untouched. The tilt and EBM methods only have cases for MiraQLX_S1 and iRTK5, so a MiraQLX_II
 * receiver gets an empty list from them. The class holds no state.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig {
    internal static class CL_Receiver_Befehle_HiTarget {
        /// <summary>
        /// The result for the detected model comes from that model's builder. If Receivertyp is
        /// still Unknown, for example before the HiTarget parser has identified the device, the
        /// empty list is returned.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(
            CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            // Only three HiTarget types have cases. Any other enum value, including Spectra types,
            // falls to default.
            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Einstellungen_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Einstellungen_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Kanal and Protokoll are passed to the model builder as given. No range check is made
        /// here, so the per-model class has to enforce what it accepts.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData,
                                                                int Kanal, eRadioProtocol Protokoll) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Einstellen(clReceiverData, Kanal, Protokoll);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// The reading commands come from the model builder. The answer is later interpreted by the
        /// model's parser, not here.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Sets the channel alone. Funkmodem_Einstellen is the call that sets channel and protocol
        /// together.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData,
                                                                          int Kanal) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Funkkanal_Einstellen(clReceiverData, Kanal);
                default:
                    return TxtToSend;
            }
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Funkkanal_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// The protocol enum is forwarded unchanged, and each model builder maps it to its own
        /// command text.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(
            CL_Receiver_Data.Receiver_Data clReceiverData,
            eRadioProtocol Protokoll) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Funkprotokoll_Einstellen(clReceiverData, Protokoll);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Funkprotokoll_Einstellen(
                        clReceiverData, Protokoll);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Funkprotokoll_Einstellen(clReceiverData,
                                                                                         Protokoll);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Reads the active protocol. With an unmatched type the result is an empty list, not a
        /// default query.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(
            CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Funkprotokoll_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// This dispatcher is named Funkmodem_Kanalliste_Auslesen, but for each HiTarget model it
        /// calls the builder method Funkmodem_Funkkanalliste_Auslesen, so a search by name has to
        /// cover both spellings.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Funkmodem_Funkkanalliste_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Reads the receiver's operating mode through the matching model builder.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Modus_Auslesen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Modus_Auslesen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Base mode and rover mode are switched by two separate methods. Each returns only that
        /// mode's commands for the detected model.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Modus_Basis_Einstellen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Modus_Basis_Einstellen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Rover counterpart of Receiver_Modus_Basis_Einstellen, with the same three model cases
        /// and an empty list for anything else.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Modus_Rover_Einstellen(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Modus_Rover_Einstellen(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Modus_Rover_Einstellen(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Reads the correction data source. Each model has its own query, chosen by Receivertyp.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(
            CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Korrekturdatenquelle_Auslesen(
                        clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Korrekturdatenquelle_Auslesen(
                        clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Korrekturdatenquelle_Auslesen(
                        clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// The eKorrekturdaten value reaches the model builder unchanged. An unmatched type returns
        /// an empty list whatever value was passed.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(
            CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Receiver_Korrekturdatenquelle_Einstellen(
                        clReceiverData, _eKorrekturdaten);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Korrekturdatenquelle_Einstellen(
                        clReceiverData, _eKorrekturdaten);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Korrekturdatenquelle_Einstellen(
                        clReceiverData, _eKorrekturdaten);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Asks the receiver to determine its base position. Any position in the reply is handled
        /// by the parser side.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Basis_Position_Ermitteln(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Basis_Position_Ermitteln(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Latitude, Longitude and Altitude are forwarded in that order. Units and formatting are
        /// left to the model builder.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData,
                                                                 double Latitude, double Longitude, double Altitude) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Basis_Position_Setzen(clReceiverData, Latitude,
                                                                                Longitude, Altitude);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Basis_Position_Setzen(clReceiverData, Latitude,
                                                                                Longitude, Altitude);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Basis_Position_Setzen(clReceiverData, Latitude,
                                                                           Longitude, Altitude);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Only MiraQLX_S1 and iRTK5 are handled, and there is no explicit default. For MiraQLX_II,
        /// or any other type, control leaves the switch and the empty list is returned. _TiltON,
        /// _RodLenght and _APC are forwarded as given.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON,
                                                               double _RodLenght, double _APC) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_Tilt_OnOff(_Data, _TiltON, _RodLenght, _APC);
            }
            return TxtToSend;
        }

        /// <summary>
        /// _Data is passed by ref all the way into the model builder, so anything the builder
        /// assigns to the parameter reaches the caller's variable. For MiraQLX_II or an unknown
        /// type, _Data is left as it was and an empty list comes back.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(ref CL_Receiver_Data.Receiver_Data _Data) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_EBM_Kalib(ref _Data);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_EBM_Kalib(ref _Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Like Receiver_EBM_Kalib, the ref parameter lets the S1 or iRTK5 builder write to the
        /// caller's receiver data. Other types get an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(ref CL_Receiver_Data.Receiver_Data _Data) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Receiver_EBM_Kalib_Date_Auslesen(ref _Data);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Receiver_EBM_Kalib_Date_Auslesen(ref _Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Separate base and rover resets let callers send the reset that fits the receiver's role.
        /// Both use the same three-model dispatch.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Reset_Receiver_Basis(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Reset_Receiver_Basis(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Rover reset for the three HiTarget models. Any other type gives an empty list.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();

            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Reset_Receiver_Rover(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Reset_Receiver_Rover(clReceiverData);
                default:
                    return TxtToSend;
            }
        }

        /// <summary>
        /// Restart commands come from the matching model builder. An unknown model sends nothing.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData) {
            var TxtToSend = new List<ToSendBefehl>();
            switch (clReceiverData.Receivertyp) {
                case eReceiverType.MiraQLX_II:
                    return CL_Receiver_Befehle_MiraQLX_2.Restart_Receiver(clReceiverData);
                case eReceiverType.MiraQLX_S1:
                    return CL_Receiver_Befehle_MiraQLX_S1.Restart_Receiver(clReceiverData);
                case eReceiverType.iRTK5:
                    return CL_Receiver_Befehle_iRTK5.Restart_Receiver(clReceiverData);
                default:
                    return TxtToSend;
            }
        }
    }
}
