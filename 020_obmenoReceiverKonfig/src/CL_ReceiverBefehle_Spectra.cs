/*
 * Turns requests for receiver commands into lists of ToSendBefehl by handing each request to
 * CL_ReceiverBefehle_SP80 when _Data.Receivertyp is SP_80. Every method has the same shape: it
 * makes an empty list first, switches on the receiver type, and returns that empty list for any
 * other type. Callers therefore always get a list back, never null, and an empty list means there
 * is nothing to send. This class keeps no state of its own, so the order of calls depends only on
 * what the SP80 builder and the receiver expect.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig {
    internal static class CL_ReceiverBefehle_Spectra {

        /// <summary>
        /// For SP_80 the SP80 builder's list is returned directly and the local list is dropped.
        /// For PM_800, SP_60 or Unknown the fresh empty list comes back.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Einstellungen_Auslesen(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Kanal and Protokoll are passed on unchanged and not checked here. Any channel range or
        /// protocol limit is up to CL_ReceiverBefehle_SP80.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data _Data,
                                                                int Kanal, eRadioProtocol Protokoll) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Einstellen(_Data, Kanal, Protokoll);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Asks for the radio modem settings. The reply is handled by the parser side, not by this
        /// method.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Auslesen(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Sets only the channel, with Kanal passed through as given. Funkmodem_Einstellen is the
        /// call that sets channel and protocol together.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data _Data, int Kanal) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Funkkanal_Einstellen(_Data, Kanal);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Funkkanal_Auslesen(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// The protocol value goes to the SP80 builder as given. A type other than SP_80 gives an
        /// empty list whatever Protokol is.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(
            CL_Receiver_Data.Receiver_Data _Data, eRadioProtocol Protokol) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Funkprotokoll_Einstellen(_Data, Protokol);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Funkprotokoll_Auslesen(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Reads the channel list. As in every method here, a type other than SP_80 yields an empty
        /// list.
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Kanalliste_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Funkmodem_Kanalliste_Auslesen(_Data);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Modus_Auslesen(_Data);

                // The explicit default only breaks out, so control reaches the same empty-list
                // return that the other methods get by having no default.
                default:
                    break;
            }
            return TxtToSend;
        }

        /// <summary>
        /// Base and rover mode are set by separate calls. Each returns only the commands the SP80
        /// builder produces for that one mode.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Modus_Basis_Einstellen(_Data);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Modus_Rover_Einstellen(_Data);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Korrekturdatenquelle_Auslesen(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// The correction data source enum is forwarded unchanged, so the SP80 builder decides
        /// which values it supports.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(
            CL_Receiver_Data.Receiver_Data _Data, eKorrekturdaten _eKorrekturdaten) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Receiver_Korrekturdatenquelle_Einstellen(_Data, _eKorrekturdaten);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Basis_Position_Ermitteln(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// Latitude, Longitude and Altitude are forwarded in that order with no unit conversion or
        /// range check in this method.
        /// </summary>
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data _Data,
                                                                 double Latitude, double Longitude,
                                                                 double Altitude) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Basis_Position_Setzen(_Data, Latitude, Longitude, Altitude);
            }
            return TxtToSend;
        }

        /// <summary>
        /// The base reset and the rover reset are separate entry points. Callers choose the one
        /// that fits the receiver's current role.
        /// </summary>
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data _Data) {

            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Reset_Receiver_Basis(_Data);
            }
            return TxtToSend;
        }

        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data _Data) {

            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Reset_Receiver_Rover(_Data);
            }
            return TxtToSend;
        }

        /// <summary>
        /// For SP_80 the restart command list comes from the SP80 builder. For any other type
        /// nothing is sent.
        /// </summary>
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data _Data) {
            List<ToSendBefehl> TxtToSend = new List<ToSendBefehl>();
            switch (_Data.Receivertyp) {
                case eReceiverType.SP_80:
                    return CL_ReceiverBefehle_SP80.Restart_Receiver(_Data);
            }
            return TxtToSend;
        }
    }
}
