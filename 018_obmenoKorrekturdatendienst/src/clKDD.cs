/*
 * Runs an NTRIP client session: it opens a TCP link to the configured caster, sends a login
 * request, watches the reply for success, and then hands each received correction block to
 * subscribers, converting it first for HiTarget or Hemisphere rovers. Each Starten_* method sets
 * the calling mode and runs Starten, which rereads the settings, stores the rover type, connects
 * and logs in. The Beenden_* methods stop the GGA timer where there is one and close the link.
 * Status moves from 0 (closed) to 1 (connected) to 2 (logged in). OnReceivingHandler flags a
 * successful login from the client's read callback, while Anmelden_V1/V2 poll that flag from the
 * calling thread.
 */
using System;
using System.Text;
using System.Threading;
using obmeno.Util;
using System.Globalization;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Klasse für NTRIP
    /// </summary>
    public class clKDD
    {
        private static CultureInfo cultInfo = CultureInfo.InvariantCulture;
        
        // Parameter zur (Such)Steuerung
        private static NumberStyles NumForm = NumberStyles.Any;

        /// <summary>
        /// Signature shared by both receive delegates: the data block and its length, which
        /// Internal_OnReceiving always passes as data.Length.
        /// </summary>
        public delegate void KDDReceivedCorrData_delegate(byte[] data, int dataLen);

        /// <summary>
        /// Use the new OnReceiving_Delegate, because this will be removed in the future.
        /// sets or gets the working delegate for data receiving
        /// </summary>
        [Obsolete("Alt nicht mehr verwenden, da diese Schnittstelle in Verschiedenen Programmen genutz wird. -> OnReceiving_Delegate",false)]
        public KDDReceivedCorrData_delegate OnReceiving_forGeo
        {
            get { return m_OnReceiving_forGeo; }
            set { m_OnReceiving_forGeo = value; }
        }

        /// <summary>
        /// sets or gets the working delegate for data receiving
        /// </summary>
        public KDDReceivedCorrData_delegate OnReceiving_Delegate
        {
            get { return m_OnReceiving_Delegate; }
            set { m_OnReceiving_Delegate = value; }
        }

        /// <summary>
        /// EventHandler for return data
        /// </summary>
        public event EventHandler<byte[]> OnReceiving;

        // Parameter
        private AsyncTCPClientExtend m_clTCP;
        /// <summary>
        /// Guards VerbindungAufbauen against a second call while one is in progress. It is cleared
        /// when that call ends and by VerbindungBeenden.
        /// </summary>
        private bool m_bConnect;
        /// <summary>
        /// Set by OnReceivingHandler once the caster answers with a 200 OK that is not a source
        /// table. Anmelden_V1/V2 poll it, and it decides whether incoming blocks count as login
        /// reply or as correction data.
        /// </summary>
        private bool m_bAnmeldung;
        /// <summary>
        /// Created by Starten_Navi or Starten_Lokalisierung and dropped by the matching Beenden
        /// method. Each tick sends the stored GGA to the caster.
        /// </summary>
        private GGA_Timer m_tiGGA;
        /// <summary>
        /// 0 closed, 1 connected, 2 logged in. It is read through Status, and GGA_Timer reads it to
        /// restart Navi mode when it is 0.
        /// </summary>
        private int m_nStatus;
        private KDDReceivedCorrData_delegate m_OnReceiving_forGeo;
        private KDDReceivedCorrData_delegate m_OnReceiving_Delegate;
        /// <summary>
        /// Last login reply text. It is kept between blocks until a nonempty block replaces it.
        /// </summary>
        private string m_csAnmeldung = string.Empty;
        /// <summary>
        /// Set by each Starten mode and left as is by the Beenden methods. GGA_Send only tries to
        /// reconnect when it is not None, and GGA_Timer checks it for Navi.
        /// </summary>
        internal eCaller caller = eCaller.None;

        /// <summary>
        /// Class constructor
        /// </summary>
        public clKDD()
        {
            // Reads and checks the stored settings once at construction. Starten repeats both
            // steps before each connect.
            Daten.DatenLesen();
            Daten.DatenPruefen();
        }



        /// <summary>
        /// Navi, Geo and Lokalisierung get the values 0, 1 and 2. None is the value before any
        /// Starten call.
        /// </summary>
        public enum eCaller { Navi, Geo, Lokalisierung, None = 3};


        public bool Starten_GEO(bool IsHiTarget) 
        {
            // true maps to HiTarget and false to Unknown, so with false the blocks are forwarded
            // unchanged.
            if (IsHiTarget)
                return Starten_GEO(eRoverType.HiTarget);
            
            return Starten_GEO(eRoverType.Unknown);
        }
        /// <summary>
        /// Start the NTRIP connection in mode GEO
        /// </summary>
        /// <param name="Special_HiTarget">Set TRUE if Senke of NTRIP are HiTarget units</param>
        /// <returns>true - connected and registered and running</returns>
        public bool Starten_GEO(eRoverType roverType)
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Start_Geo");

            // Geo mode starts no GGA timer, so GGA reaches the caster only when the caller calls
            // GGA_Send.
            caller = eCaller.Geo;
            return Starten(roverType);
        }
        /// <summary>
        /// Disconnects from Server in mode Geo
        /// </summary>
        public void Beenden_GEO()
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Beenden_Geo");

            // Subscribers first get the closing marker line from VerbindungBeenden; then the
            // socket is closed and Status becomes 0.
            VerbindungBeenden();
        }

        /// <summary>
        /// Start the NTRIP connection in mode lokationsation
        /// </summary>
        /// <param name="Special_HiTarget">Set TRUE if Senke of NTRIP are HiTarget units</param>
        /// <param name="GGATimer">Timer delay for sending GGA messages in milliseconds</param>
        /// <returns>true - connected and registered and running</returns>
        [Obsolete("Use new Starten with enums", true)]
        public bool Starten_Lokalisierung(bool IsHiTarget, int GGATimer)
        {
            if (IsHiTarget)
                return Starten_Lokalisierung(eRoverType.HiTarget, GGATimer);

            // Unlike the Geo and Navi bool overloads, false here maps to Hemisphere.
            return Starten_Lokalisierung(eRoverType.Hemisphere, GGATimer);
        }

        /// <summary>
        /// Start the NTRIP connection in mode lokationsation
        /// </summary>
        /// <param name="Special_HiTarget">Set TRUE if Senke of NTRIP are HiTarget units</param>
        /// <param name="GGATimer">Timer delay for sending GGA messages in milliseconds</param>
        /// <returns>true - connected and registered and running</returns>
        public bool Starten_Lokalisierung(eRoverType roverType, int GGATimer)
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Start_Lokalisierung");

            caller = eCaller.Lokalisierung;
            // The timer starts only when connect and login both succeed, and it uses a fixed 15000
            // ms interval. On failure, Lokalisierung mode has no timer.
            if (Starten(roverType))
            {
                if (m_tiGGA == null)
                    m_tiGGA = new GGA_Timer(15000, this);

                m_tiGGA.AddTimer();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Disconnects from Server in mode lokalisierung
        /// </summary>
        public void Beenden_Lokalisierung()
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Beenden_Lokalisierung");

            // Stopping the timer first keeps it from firing again after the link is closed.
            // Clearing m_tiGGA afterwards makes the next Starten create a new one.
            if (m_tiGGA != null)
                m_tiGGA.RemoveTimer();

            VerbindungBeenden();
            m_tiGGA = null;
        }
        /// <summary>
        /// Start the NTRIP connection in mode navigation
        /// </summary>
        /// <param name="Special_HiTarget">Set TRUE if Senke of NTRIP are HiTarget units</param>
        /// <param name="GGATimer">Timer delay for sending GGA messages in milliseconds</param>
        /// <returns>true - connected and registered and running</returns>
        [Obsolete("Use new Starten_Navi with enums", true)]
        public bool Starten_Navi(bool IsHiTarget, int nGGATimer) 
        {
            if (IsHiTarget)
                return Starten_Navi(eRoverType.HiTarget, nGGATimer);

            
            return Starten_Navi(eRoverType.Unknown, nGGATimer);
        }

        /// <summary>
        /// Start the NTRIP connection in mode navigation
        /// </summary>
        /// <param name="Special_HiTarget">Set TRUE if Senke of NTRIP are HiTarget units</param>
        /// <param name="GGATimer">Timer delay for sending GGA messages in milliseconds</param>
        /// <returns>true - connected and registered and running</returns>
        public bool Starten_Navi(eRoverType _roverType, int _nGGATimer) 
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Start_Navi");

            // Unlike Lokalisierung, the timer starts before connecting and uses the caller's
            // interval, so it runs even when Starten fails. When it fires in Navi mode with Status
            // 0, GGA_Timer calls Starten_Navi again. With 5000 ms, for example, a new connect is
            // tried on each tick while the link is down.
            caller = eCaller.Navi;
            if (m_tiGGA == null)
                m_tiGGA = new GGA_Timer(_nGGATimer, this);

            m_tiGGA.AddTimer();
            return Starten(_roverType);
        }
        /// <summary>
        /// Disconnects from Server in mode Navigation
        /// </summary>
        public void Beenden_Navi()
        {
            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD_Beenden_Navi");

            
            if (m_tiGGA != null)
                m_tiGGA.RemoveTimer();

            VerbindungBeenden();
            m_tiGGA = null;
        }

        /// <summary>
        /// This overload is marked obsolete as an error, so any call to it fails to compile. The
        /// enum overload below is the one in use.
        /// </summary>
        [Obsolete("Use new Starten with enums", true)]
        bool Starten(bool IsHiTarget)
        {
            if (IsHiTarget)
                return Starten(eRoverType.HiTarget);

            
            return Starten(eRoverType.Unknown);
        }

        bool Starten(eRoverType _roverType)
        {
            // Cleared before connecting so that OnReceivingHandler treats the first blocks of the
            // new link as the login reply.
            m_bAnmeldung = false;
            Daten.DatenLesen();
            Daten.DatenPruefen();

            // Both checks must pass. Otherwise no connection is attempted, and false is returned
            // with Status unchanged.
            if (Daten.DatenGeprueft == true && Daten.Ok == true)
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("Daten geprüft und OK");

                // Every rover type is written to Connector.Daten.RoverType. OnReceivingHandler
                // switches on that stored value, not on this argument.
                switch(_roverType)
                {
                    case eRoverType.Spectra:
                    case eRoverType.Septentrio:
                    case eRoverType.proNIVO:
                    case eRoverType.Unknown:
                        {
                            if (Connector.Daten.ParameterListe.Loggen)
                                Logger.writeToLogFile("Rover ist Normal");

                            // Stored as given, so all four plain types forward blocks unchanged in
                            // OnReceivingHandler.
                            Connector.Daten.RoverType = _roverType;
                            
                            break;
                        }
                    case eRoverType.HiTarget:
                        {
                            if (Connector.Daten.ParameterListe.Loggen)
                                Logger.writeToLogFile("Rover ist Special_HiTarget");
                            
                            Connector.Daten.RoverType = eRoverType.HiTarget;
                            break;
                        }
                    case eRoverType.Hemisphere:
                        {
                            if (Connector.Daten.ParameterListe.Loggen)
                                Logger.writeToLogFile("Rover ist Special_Hemisphere");
                            
                            Connector.Daten.RoverType = eRoverType.Hemisphere;
                            break;
                        }
                }

                // A rover type that matches no case leaves the stored type as it was. Login runs
                // only after the connect check succeeded, and its result becomes the result of
                // Starten.
                if (VerbindungAufbauen())
                    return Anmelden();
                else
                    return false;
            }
            else
                return false;
        }




        /// <summary>
        /// Starts connection to Ntrip base station via IP, Port, MountPoint
        /// </summary>
        /// <returns></returns>
        bool VerbindungAufbauen()
        {
            // While another call is still inside this method, this returns false at once without
            // touching the current client.
            if (m_bConnect)
                return false;

            m_bConnect = true;

            // Closing an existing client also sends the closing marker to subscribers and sets
            // Status to 0.
            if (m_clTCP != null)
                VerbindungBeenden();

            m_clTCP = new AsyncTCPClientExtend(Connector.Daten.Parameter.Adresse, Connector.Daten.Parameter.Port);
            m_clTCP.Connect();
            Thread.Sleep(50);

            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("KDD Connect");

            // The handler is attached after Connect. The client begins reading only in its connect
            // callback.
            m_clTCP.OnReceiving += new EventHandler<byte[]>(OnReceivingHandler);

            // CheckConnection waits up to 5000 ms for the connect attempt. false covers both a
            // timeout and a failed or refused connect.
            if (m_clTCP != null && m_clTCP.CheckConnection())
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("KDD Connected");

                m_nStatus = 1;
                // Status 1 means connected but not logged in; Anmelden raises it to 2.
                Thread.Sleep(500);

                m_bConnect = false;
                return true;
            }
            else
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("KDD NotConnected");

                // On failure the client is closed, which sends the closing marker and sets Status
                // to 0 before false is returned.
                VerbindungBeenden();
                m_bConnect = false;
                return false;
            }
        }


        /// <summary>
        /// Disconnect from NTRIP connection
        /// </summary>
        void VerbindungBeenden()
        {
            // Subscribers get this fixed ASCII line through the same path as correction data each
            // time this method runs, even when no client exists.
            Internal_OnReceiving(Encoding.ASCII.GetBytes("SSSSSSSSSS\r\n"));

            if (m_clTCP != null)
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("KDD Close");

                // Removing a new delegate instance works because delegate equality compares target
                // and method. This detaches the handler added in VerbindungAufbauen.
                m_clTCP.OnReceiving -= new EventHandler<byte[]>(OnReceivingHandler);
                m_clTCP.Close();
            }
            m_clTCP = null;
            m_bAnmeldung = false;
            m_bConnect = false;

            m_nStatus = 0;
        }


        bool Anmelden()
        {
            bool IsOk = false;

            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("Anmelden");

            // AnmeldeVersion 1 or 2 fixes the request format. For 0 or any other value, V2 is
            // tried first, then V1; the version that worked is stored and DatenListe.Schreiben is
            // called, so later logins go straight to that case. If both fail, the setting stays
            // unchanged. A V2 try with no reply takes ten 1500 ms waits, about 15 s, before V1
            // starts.
            switch (Connector.Daten.Parameter.AnmeldeVersion)
            {
                case 1: { return Anmelden_V1(); }
                case 2: { return Anmelden_V2(); }
                case 0:
                default:
                    {
                        IsOk = Anmelden_V2();

                        if (IsOk == false)
                        {
                            IsOk = Anmelden_V1();
                            if (IsOk)
                            {
                                Connector.Daten.Parameter.AnmeldeVersion = 1;
                                DatenListe.Schreiben();

                                return true;
                            }
                        }
                        else
                        {
                            Connector.Daten.Parameter.AnmeldeVersion = 2;
                            DatenListe.Schreiben();

                            return true;
                        }

                        return false;
                    }
            }
        }

        bool Anmelden_V1()
        {
            // The buffer size is lowered to 100 during login and restored on both exits. The
            // client allocates each new read buffer with the current size, so reads queued in this
            // time take at most 100 bytes.
            int nBufferSize = m_clTCP.BufferSize;
            m_clTCP.BufferSize = 100;

            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("Anmelden_V1");

            // HTTP/1.0 request in the older NTRIP style. Basic authorization carries Base64 of
            // user:password in UTF-8, with the password decoded by Util.pwdDekodieren.
            string strMsg = "GET /" + Connector.Daten.Parameter.Mountpoint + " HTTP/1.0\r\n";
            strMsg += "User-Agent: OBMENO_Korrekturdaten/1.0\r\n";
            strMsg += "Accept: */*\r\nConnection: close\r\n";
            byte[] asciiUserPass = Encoding.UTF8.GetBytes(Connector.Daten.Parameter.User + ":" + Util.pwdDekodieren(Connector.Daten.Parameter.Passwort));
            string strpwd = Util.pwdDekodieren(Connector.Daten.Parameter.Passwort);
            string strAuthHeader = Convert.ToBase64String(asciiUserPass);
            strMsg += "Authorization: Basic " + strAuthHeader + "\r\n";
            strMsg += "\r\n";

            // ASCII encoding turns any non-ASCII character in the request, such as one in the
            // mountpoint, into '?'. The credentials are already Base64.
            byte[] SendBytes = Encoding.ASCII.GetBytes(strMsg);

            int c = 0;
            // Sends the request up to ten times, 1500 ms apart, until OnReceivingHandler sets
            // m_bAnmeldung or the link drops. A write error is only logged and still counts as a
            // try.
            while (m_bAnmeldung == false && c < 10 && m_clTCP.Connected == true)
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("Anmeldeversuch " + c.ToString());

                try
                {
                    m_clTCP.Write(SendBytes);
                }
                catch (Exception)

                {
                    Logger.writeToLogFile("KDD: Error Write Anmeldung");
                }
                Thread.Sleep(1500);
                c = c + 1;
            }

            // Success is judged by the count and the link, not by m_bAnmeldung itself. A reply
            // after the first write exits with c = 1 and succeeds. Ten tries without a reply give
            // c = 10 and fail, and so does a reply that arrives only during the tenth wait.
            if (c < 10 && m_clTCP.Connected == true)
            {
                Logger.writeToLogFile("Anmeldung erfolgreich " + c.ToString());

                m_nStatus = 2;
                m_clTCP.BufferSize = nBufferSize;
                return true;
            }
            else
            {
                Logger.writeToLogFile("Anmeldung NICHT erfolgreich" + c.ToString());

                // Failure leaves the link open with Status 1; Starten returns false without
                // closing it.
                m_nStatus = 1;
                m_clTCP.BufferSize = nBufferSize;
                return false;
            }
        }

        bool Anmelden_V2()
        {
            int nBufferSize = m_clTCP.BufferSize;
            m_clTCP.BufferSize = 100;

            if (Connector.Daten.ParameterListe.Loggen)
                Logger.writeToLogFile("Anmelden_V2");

            byte[] byteAuth = Encoding.UTF8.GetBytes(Connector.Daten.Parameter.User + ":" + Util.pwdDekodieren(Connector.Daten.Parameter.Passwort));
            string csAuth = Convert.ToBase64String(byteAuth);
            
            // HTTP/1.1 request with Host and Ntrip-Version: Ntrip/2.0 headers. The retry loop and
            // the success rule match Anmelden_V1.
            string csMsg = "GET /" + Connector.Daten.Parameter.Mountpoint + " HTTP/1.1\r\n";
            csMsg += "Host: " + Connector.Daten.Parameter.Adresse + ":" + Connector.Daten.Parameter.Port.ToString() + "\r\n";
            csMsg += "Ntrip-Version: Ntrip/2.0\r\n";
            csMsg += "User-Agent: OBMENO_Korrekturdaten/1.0\r\n";
            csMsg += "Authorization: Basic " + csAuth + "\r\n";
            csMsg += "\r\n";

            byte[] SendBytes = Encoding.ASCII.GetBytes(csMsg);

            int c = 0;
            while (m_bAnmeldung == false && c < 10 && m_clTCP.Connected == true)
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("Anmeldeversuch " + c.ToString());

                try
                {
                    m_clTCP.Write(SendBytes);
                }
                catch (Exception)
                {
                    Logger.writeToLogFile("KDD: Error Write Anmeldung");
                }
                Thread.Sleep(1500);
                c = c + 1;
            }

            if (c < 10 && m_clTCP.Connected == true)
            {
                Logger.writeToLogFile("Anmeldung erfolgreich " + c.ToString());

                m_nStatus = 2;
                m_clTCP.BufferSize = nBufferSize;
                return true;
            }
            else
            {
                Logger.writeToLogFile("Anmeldung NICHT erfolgreich" + c.ToString());

                m_nStatus = 1;
                m_clTCP.BufferSize = nBufferSize;
                return false;
            }
        }

        /// <summary>
        /// Eventhandler for incoming TCP data
        /// </summary>
        /// <param name="sender">calling class</param>
        /// <param name="e">EventArgs containing the received data</param>
        private void OnReceivingHandler(object sender, byte[] e)
        {
            // Until login succeeds, each block is read as reply text. None of these blocks is
            // passed to subscribers, including the one that carries the 200 OK.
            if (m_bAnmeldung == false)
            {
                for (int n = 0; n < 300; n++)
                {
                    if (e.Length != 0)
                        m_csAnmeldung = Encoding.ASCII.GetString(e);
                }

                if (m_csAnmeldung.Length > 0)
                {
                    // A plain 200 OK sets m_bAnmeldung. A SOURCETABLE 200 OK, which is a
                    // source-table reply rather than a data stream, or a 401 Unauthorized leaves
                    // it false, so Anmelden keeps resending.
                    if (m_csAnmeldung.Contains("200 OK"))
                    {
                        if (m_csAnmeldung.Contains("SOURCETABLE 200 OK"))
                            return;
                        else
                            m_bAnmeldung = true;
                    }

                    if (m_csAnmeldung.Contains("401 Unauthorized"))
                        return;

                    if (m_csAnmeldung.Contains("SOURCETABLE 200 OK"))
                        return;
                }
                else
                    return;
            }
            else
            {
                // OnReceiving hands only the bytes read, so genuine trailing zero bytes stay.
                byte[] bData = e;
                string cs = Encoding.ASCII.GetString(bData);

                // Switches on the rover type that Starten stored. Plain types are forwarded
                // unchanged, HiTarget blocks go through HiTargetMessage.GenGgiMessages and
                // Hemisphere blocks through HemisphereMessage.ProcessData. A block for a type that
                // matches no case is not forwarded.
                switch (Connector.Daten.RoverType)
                {
                    case eRoverType.Spectra:
                    case eRoverType.Septentrio:
                    case eRoverType.proNIVO:
                    case eRoverType.Unknown:
                        {
                            if (Connector.Daten.ParameterListe.Loggen)
                                Logger.writeToLogFile("KD Normal to Rover");
                            
                            Internal_OnReceiving(bData);
                            break;
                        }
                    case eRoverType.HiTarget:
                        {
                            if (Connector.Daten.ParameterListe.Loggen) 
                                Logger.writeToLogFile("KD Spezial_HiTarget to Rover");

                            Internal_OnReceiving(HiTargetMessage.GenGgiMessages(bData));
                            break;
                        }
                    case eRoverType.Hemisphere:
                        {
                            if (Connector.Daten.ParameterListe.Loggen)
                                Logger.writeToLogFile("KD Spezial_Hemisphere to Rover");
                            
                            Internal_OnReceiving(HemisphereMessage.ProcessData(bData));
                            break;
                        }
                }

                return;
            }
        }
        #region public Funktionen
        /// <summary>
        /// Set GGA string from the rover
        /// </summary>
        public string GGA
        {
            set
            {
                // Stored in the shared Connector.Daten, where GGA_Send and GGA_Timer read the
                // latest value. For HiTarget rovers, every assignment calls
                // Util.HITarget_GPS_Quali, including the clearing one in GGA_Send.
                Connector.Daten.GGAvonRover = value;

                if (Connector.Daten.RoverType == eRoverType.HiTarget)
                    Util.HITarget_GPS_Quali();
                
            }
        }

        /// <summary>
        /// Set GGA string and send directly
        /// </summary>
        /// <param name="_GGA"></param>
        public void GGA_Send(string _GGA)
        {
            // Trailing whitespace is replaced by one CRLF, so an empty or blank argument becomes
            // just CRLF, which GGA_Send skips.
            GGA = _GGA.TrimEnd() + "\r\n";
            GGA_Send();
        }

        /// <summary>
        /// Send stored GGA string, has to be set be "GGA"
        /// <see cref="GGA"/>
        /// </summary>
        public void GGA_Send()
        {
            try
            {
                if (Connector.Daten.ParameterListe.Loggen)
                    Logger.writeToLogFile("GGA to KDD : " + Connector.Daten.GGAvonRover);

                // A value of only CRLF is not sent. After a send, the stored GGA is cleared, so
                // each position goes out once.
                if (Connector.Daten.GGAvonRover != "\r\n")
                {
                    m_clTCP.Write(Encoding.ASCII.GetBytes(Connector.Daten.GGAvonRover));
                    GGA = string.Empty;
                }
            }
            catch (Exception)
            {
                // Any failure sets Status to 0, including a write on a missing or unconnected
                // client. Once a Starten mode has been chosen, this thread then reconnects and
                // logs in, which can block for the 5000 ms connect wait and the login retries;
                // errors there are swallowed.
                m_nStatus = 0;

                if (this.caller != eCaller.None)
                {
                    try
                    {
                        if (VerbindungAufbauen())
                            Anmelden();
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Status of NTRIP connecton
        /// [0] - Not connected
        /// [1] - Connected, not yet registered
        /// [2] - Connencted and registered
        /// </summary>
        public int Status
        {
            // Set to 1 by VerbindungAufbauen, to 2 or 1 by the login methods, and to 0 by
            // VerbindungBeenden and by a failing GGA_Send.
            get { return m_nStatus; }
        }
        #endregion

        #region private Funktionen
        /// <summary>
        /// Handle to call the appropriate eventhandler for datastreaming
        /// </summary>
        /// <param name="data">byte massage to send to eventhandler</param>
        void Internal_OnReceiving(byte[] data)
        {
            // Each block goes first to the event, then to the obsolete delegate, then to the new
            // delegate, each with the full array length. A null block reaches none of them.
            if (data != null)
            {
                if (OnReceiving != null) OnReceiving(this, data);
                if (OnReceiving_forGeo != null) OnReceiving_forGeo(data, data.Length);
                if (OnReceiving_Delegate != null) OnReceiving_Delegate(data, data.Length);
            }
        }
        #endregion
    }
}
