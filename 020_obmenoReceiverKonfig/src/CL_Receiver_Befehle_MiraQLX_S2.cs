/*
 * Builds ordered lists of ToSendBefehl entries for one receiver family, each pairing a
 * CRLF-terminated text command with a wait time. Nothing here transmits anything, so callers
 * receive the list and the order of entries matters. Every read-back method delegates to
 * Receiver_Einstellungen_Auslesen and produces the same single GET,ALL query. Radio channel and
 * protocol travel together in one SET,RADIO command, so changing either one fills in the other
 * from the modem settings stored in the passed Receiver_Data.
 */
using System.Collections.Generic;
using System.Globalization;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Alle wichtig Receiverbefehle für Konfigurationen bei S2
    /// </summary>
    internal static class CL_Receiver_Befehle_MiraQLX_S2
    {
        /// <summary>
        /// Returns one GET,ALL entry with wait time 0 and never reads the Receiver_Data argument.
        /// It is the only query that the read-back methods below produce.
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Einstellungen_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            lstCommandList.Add(new ToSendBefehl() { Befehl = "GET,ALL\r\n", WaitTime = 0 });
            return lstCommandList;
        }
        /// <summary>
        /// Yields a single GET,MODE query with wait time 100 and ignores its argument. The radio,
        /// rover-mode, correction-source and rover-reset setters copy these entries onto the end of
        /// their own lists, so the mode query follows their commands.
        /// </summary>
        private static List<ToSendBefehl> SaveKonfig(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            lstCommandList.Add(new ToSendBefehl() { Befehl = "GET,MODE\r\n", WaitTime = 100});
            return lstCommandList;
        }
        /// <summary>
        /// Funkinitialisierung
        /// </summary>
        /// <param name="Kanal">Anzuwendender Kanal</param>
        /// <param name="Protokoll">Anzuwendendes Protokoll</param>
        internal static List<ToSendBefehl> Funkmodem_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal, eRadioProtocol Protokoll)
        {
            // The protocol is shifted down by 90 and cast to eRadioProtocol_Offset, and that
            // member's name is written into the command. For example, a protocol with underlying
            // value 92 becomes offset value 2 and that member's name. If no member has the shifted
            // value, ToString yields the bare number. The channel is written unchanged, and the
            // command ends with the fixed LOW field and a 3000 wait.
            List<ToSendBefehl> lstCommandList = new();
            //siehe S2-Doku RadioProtocol
            //Kanäle von 0, also 0 (21) bis 19 (40). Für den Benutzer 1 bis 20.
            lstCommandList.Add(new ToSendBefehl() { Befehl = "SET,RADIO," + Kanal.ToString() + "," + ((eRadioProtocol_Offset)((int)Protokoll - 90)).ToString() + ",LOW\r\n", WaitTime = 3000 });
            // The SaveKonfig mode query is placed after the radio command in the list.
            foreach (var item in SaveKonfig(clReceiverData))
            {
                lstCommandList.Add(item);
            }
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Funkmodem_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Radio settings have no query of their own, so the full GET,ALL read is reused.
            return Receiver_Einstellungen_Auslesen(clReceiverData);
        }
        /// <summary>
        /// Setzen des Inititalisierungskanals vom Funkmodem
        /// Kanalnummer 0 => 20 (der wählbaren) bzw 21
        /// </summary>
        /// <param name="Kanal">Anzuwendender Kanal</param>      
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, int Kanal)
        {
            // Takes the protocol from clReceiverData.Einstellungen_Funkmodem, so the combined
            // SET,RADIO command resends the stored protocol while only the channel changes.
            return Funkmodem_Einstellen(clReceiverData, Kanal, clReceiverData.Einstellungen_Funkmodem.Protokoll);
        }
        /// <summary>
        /// Auslesen des Initialisierungskanals des Receivers
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanal_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            return Funkmodem_Auslesen(clReceiverData);
        }
        /// <summary>
        /// Einstellung des Protokoll
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eRadioProtocol Protokoll)
        {
            // Mirrors the channel setter: the stored AktiverKanal is resent together with the new
            // protocol.
            return Funkmodem_Einstellen(clReceiverData, clReceiverData.Einstellungen_Funkmodem.AktiverKanal, Protokoll);
        }
        /// <summary>
        /// Abfrage des Protokolls vom Funkmodem
        /// </summary>     
        internal static List<ToSendBefehl> Funkmodem_Funkprotokoll_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            return Funkmodem_Auslesen(clReceiverData);
        }
        /// <summary>
        /// Funktion fragt alle Kanäle Freq ab die das Funkmodem hat
        /// </summary>
        internal static List<ToSendBefehl> Funkmodem_Funkkanalliste_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // Like the other radio reads, this returns only the GET,ALL query and no separate
            // per-channel request.
            return Funkmodem_Auslesen(clReceiverData);
        }
        //------------------Receiveraktionen---------------------------
        internal static List<ToSendBefehl> Receiver_Modus_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            return Receiver_Einstellungen_Auslesen(clReceiverData);
        }
        /// <summary>
        /// Setzen des Modus ROVER
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Rover_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            // Uses HSET with space-separated fields, unlike the comma-separated SET commands
            // elsewhere in this class. It waits 100 before the appended mode query.
            lstCommandList.Add(new ToSendBefehl() { Befehl = "HSET MODE ROVER\r\n", WaitTime = 100 });
            foreach (var item in SaveKonfig(clReceiverData))
            {
                lstCommandList.Add(item);
            }
            return lstCommandList;
        }
        /// <summary>
        /// Setzen des Modus BASE
        /// </summary>
        internal static List<ToSendBefehl> Receiver_Modus_Basis_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            return lstCommandList;
        }
        //Korrekturdatenempfang
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Auslesen(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            // The correction-data source is read through the same GET,ALL query.
            return Receiver_Einstellungen_Auslesen(clReceiverData);
        }
        ///<summary>
        ///Welche Quelle verwendet der Receiver für Korrekturdaten?
        ///</summary>
        ///<param name="_eKorrekturdaten">Welchen Kanal verwendet der Receiver für Korrekturdatenempfang</param>
        internal static List<ToSendBefehl> Receiver_Korrekturdatenquelle_Einstellen(CL_Receiver_Data.Receiver_Data clReceiverData, eKorrekturdaten _eKorrekturdaten)
        {
            List<ToSendBefehl> lstCommandList = new();
            
            // Only Funkmodem and Verbindung produce commands: Funkmodem selects RADIO and
            // Verbindung selects BLUETOOTH as the data link, each followed by the SaveKonfig
            // entries.
            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.Funkmodem:
                    lstCommandList.Add(new ToSendBefehl() { Befehl = "SET,DATALINK,RADIO" + "\r\n", WaitTime = 100 });
                    foreach (var item in SaveKonfig(clReceiverData))
                    {
                        lstCommandList.Add(item);
                    }
                    break;
                case eKorrekturdaten.Verbindung:
                    lstCommandList.Add(new ToSendBefehl() { Befehl = "SET,DATALINK,BLUETOOTH" + "\r\n", WaitTime = 100 });
                    foreach (var item in SaveKonfig(clReceiverData))
                    {
                        lstCommandList.Add(item);
                    }
                    break;
                // Any other correction-data source lands here, and the returned list is empty.
                default:
                    break;
            }
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Basis_Position_Ermitteln(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            return lstCommandList;
        }
        ///<summary>
        ///Setzen der festen Position des Receivers für DGNSS-BASE
        ///</summary>
        ///<param name="Latitude">Breitengrad</param>
        ///<param name="Longitude">Längengrad</param>
        ///<param name="Altitude">Höhe</param> 
        internal static List<ToSendBefehl> Basis_Position_Setzen(CL_Receiver_Data.Receiver_Data clReceiverData, double Latitude, double Longitude, double Altitude)
        {
            List<ToSendBefehl> lstCommandList = new();            
            return lstCommandList;
        }
        ///<summary>
        ///Tilt-Funktion ein oder ausschalten  und Parameter setzen
        ///</summary>
        ///<param name="_TiltON">Tilt-Funktion ein = true oder aus = false</param>
        ///<param name="_RodLenght">Stablänge für Ermittlung der Höhe (Antennenhöhe)</param>
        ///<param name="_APC">zusätzliche Dimension für Antennenhöhe</param>
        internal static List<ToSendBefehl> Receiver_Tilt_OnOff(CL_Receiver_Data.Receiver_Data _Data, bool _TiltON, double _RodLenght, double _APC)
        {
            List<ToSendBefehl> lstCommandList = new();            

            // When _TiltON is false, no entry is added and the method returns an empty list.
            if (_TiltON)
            {
                // Antenna height is rod length plus APC. It is written with three decimals and the
                // invariant culture so the separator is a dot; for example, 1.8 plus 0.065 gives
                // "1.865".
                double AntHeight = _RodLenght + _APC;
                lstCommandList.Add(new ToSendBefehl()
                {
                    Befehl = "SET,INS.ANTHEIGHT," + string.Format(CultureInfo.InvariantCulture, "{0:F3}", AntHeight) + "\r\n",
                    WaitTime = 100
                });

                // The INS.NAVI log at interval 0.2 is requested only when Libelle reports no EBM.
                if (_Data.Libelle.HasEBM == false)
                {
                    lstCommandList.Add(new ToSendBefehl()
                    {
                        Befehl = "LOG,INS.NAVI,ONTIME,0.2" + "\r\n",
                        WaitTime = 100
                    });
                }
            }
            return lstCommandList;
        }
        ///<summary>
        ///Starten der Kalibrierung für EBM
        ///</summary>        
        internal static List<ToSendBefehl> Receiver_EBM_Kalib(CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> lstCommandList = new();
            
            return lstCommandList;
        }

        internal static List<ToSendBefehl> Receiver_EBM_Kalib_Date_Auslesen(CL_Receiver_Data.Receiver_Data _Data)
        {
            List<ToSendBefehl> lstCommandList = new();           
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Reset_Receiver_Basis(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Reset_Receiver_Rover(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();           
            // UNLOG,ALL comes first, with a 500 wait, ahead of the LOG requests that follow.
            lstCommandList.Add(new ToSendBefehl() { Befehl = "UNLOG,ALL" + "\r\n", WaitTime = 500 });
            // This entry sets no Befehl and carries only a 5000 wait time, placed between the
            // unlog and the first LOG command.
            lstCommandList.Add(new ToSendBefehl() { WaitTime = 5000 });
            // GGA, GST and GMP are requested at interval 0.2 and GSV at interval 5. INS.NAVI is
            // added unconditionally here, unlike in Receiver_Tilt_OnOff, where it depends on
            // HasEBM.
            lstCommandList.Add(new ToSendBefehl() { Befehl = "LOG,GGA,ONTIME,0.2" + "\r\n", WaitTime = 500});
            lstCommandList.Add(new ToSendBefehl() { Befehl = "LOG,GST,ONTIME,0.2" + "\r\n", WaitTime = 500 });
            lstCommandList.Add(new ToSendBefehl() { Befehl = "LOG,GMP,ONTIME,0.2" + "\r\n", WaitTime = 500 });
            lstCommandList.Add(new ToSendBefehl() { Befehl = "LOG,GSV,ONTIME,5" + "\r\n", WaitTime = 500 });
            lstCommandList.Add(new ToSendBefehl() { Befehl = "LOG,INS.NAVI,ONTIME,0.2" + "\r\n", WaitTime = 100});

            // The SaveKonfig mode query closes the reset sequence.
            foreach (var item in SaveKonfig(clReceiverData))
            {
                lstCommandList.Add(item);
            }
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Restart_Receiver(CL_Receiver_Data.Receiver_Data clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();
            
            return lstCommandList;
        }
        internal static List<ToSendBefehl> Receiver_AutoAbfrage(CL_Receiver_Data.Receiver_Data  clReceiverData)
        {
            List<ToSendBefehl> lstCommandList = new();

            // A single battery-level query with a 500 wait; no SaveKonfig entry is appended.
            lstCommandList.Add(new ToSendBefehl() { Befehl = "GET,POWER.BATTERYLEVEL" + "\r\n", WaitTime = 500 });
            return lstCommandList;
        }
    }
}
