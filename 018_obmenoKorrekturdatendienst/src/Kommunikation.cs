/*
 * Relays NTRIP correction data between a network caster and a GNSS rover that is reached over a
 * serial port or TCP. Starten runs four threads that share state through Connector.Daten and stop
 * when their flags are set. The rover thread parses incoming NMEA text into the latest GGA
 * sentence and writes each correction block to the rover. The correction thread logs in to the
 * caster, sends the GGA when needed, polls the socket and hands each block over under
 * KorrekturLock. A loopback server echoes all rover output to a local client, and a watcher
 * restarts the correction thread after repeated login failures; StartenGeo and StartenNAVI run
 * only the correction thread and deliver blocks through the ReceivedCorrData callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Concurrent;
using OBMENOMessageBoxen;



using obmeno.Util;

namespace obmeno.Korrekturdatendienst
{
    public class Kommunikation
    {

        /// <summary>
        /// Backing field for ReceivedCorrData; KorrekturUebertragen calls it with each correction
        /// block in Geo mode, and in Navi mode only while the processing state is ReceivedGGA.
        /// </summary>
        Kommunikation.ReceivedCorrData_delegate receivedCorrDataDelegate;
        #region Autodetect
        TimerCallback m_timerDelegate;
        System.Threading.Timer tmr_ReadMaxWait;
        #endregion
        #region NTRIP

        /// <summary>
        /// Shared text buffer of rover output that Datenverarbeitung has not yet cut into
        /// sentences; an incomplete last sentence stays here until the next chunk arrives.
        /// </summary>
        public static string strEmpfang = "";
        /// <summary>
        /// The single caster connection shared by the correction loop and GgaSend;
        /// KorrekturVerbindungAufbau replaces it and KorrekturVerbindungAbbau sets it to null.
        /// </summary>
        public static Socket KorrekturSocket = null;
        public static string lastGGAvonRover = string.Empty;
        /// <summary>
        /// The last GGA actually sent to the caster in Geo mode, so that the same sentence is not
        /// sent twice.
        /// </summary>
        private static string lastGGAanDienst = string.Empty;
        /// <summary>
        /// Guards the hand-off of Connector.Daten.Korrektur between the correction thread, which
        /// writes a block, and the rover thread, which takes it and clears it.
        /// </summary>
        private static readonly object KorrekturLock = new object();
        /// <summary>
        /// Chooses how the GGA reaches the caster: Geo sends it from the correction loop, Navi
        /// through ggaTimer and GgaSend. Only StartenGeo and StartenNAVI change it.
        /// </summary>
        private static eCaller caller = eCaller.None;

        #endregion
        #region Rover

        /// <summary>
        /// Only one of RoverTCPClient and RoverSerialClient is used per run, as chosen by the
        /// connection type passed to RoverUebertragen.
        /// </summary>
        private AsyncTCPClientExtend RoverTCPClient;
        private static string RoverSettingDaten = string.Empty;
        private Socket GGASocket;
        private TcpListener myList;
        private SerialClient RoverSerialClient;
        /// <summary>
        /// Set by RoverUebertragen for the life of the rover link and set back to None when it
        /// ends; TransmitToMaschine uses it to pick the channel.
        /// </summary>
        private static Verbindungsart m_Verbindungart = Verbindungsart.None;
        /// <summary>
        /// Named mutexes created by RoverUebertragen, so each must exist before its receive handler
        /// fires; they make sure incoming chunks are parsed one at a time.
        /// </summary>
        private static Mutex ComMutex;
        private static Mutex TCPMutex;

        /// <summary>
        /// Receive buffer size for StateObject and the asynchronous read chain.
        /// </summary>
        public const int _bufferSize = 1024;

        #endregion
        #region Rover
        /// <summary>
        /// 1 while RoverUebertragen is still connecting, 2 once the link is up, 0 after it has
        /// failed or ended.
        /// </summary>
        public int RoverStatus
        {
            get { return Connector.Daten.RoverStatus; }
        }
        #endregion
        #region Ntrip

        /// <summary>
        /// Status möglich:
        /// 0:Offline
        /// 1:Verbinde
        /// 2:Online
        /// </summary>
        public int NTRIPStatus
        {
            get { return Connector.Daten.NTRIPStatus; }
        }
        /// <summary>
        /// Code set by KorrekturVerbindungAufbau: 0 connected, 1 no internet, 2 connect failed, 3
        /// caster answered with its source table, 4 login refused, 5 any other reply. It indexes
        /// m_NTRIPFehlermeldung, so a value outside 0 to 5 throws.
        /// </summary>
        public int NTRIPFehler { get; set; }
        /// <summary>
        /// Default German texts, ordered to match the NTRIPFehler codes; the second constructor
        /// replaces them with translations through SpracheUmstellen.
        /// </summary>
        private string[] m_NTRIPFehlermeldung = new string[]
        {
            "kein Fehler",
            "keine Internet-Verbindung",
            "falsche Adresse",
            "falscher Mountpoint",
            "falsches Login/Passwort",
            "Unbekannt"
        };
        public string NTRIPFehlermeldung { get { return m_NTRIPFehlermeldung[NTRIPFehler]; } }
        #endregion
        #region GGA
        /// <summary>
        /// Status möglich:
        /// 0:Offline
        /// 1:Verbinde
        /// 2:Online
        /// </summary>
        public int GGAStatus
        {
            get { return Connector.Daten.GGAStatus; }
        }
        #endregion

        #region Parameter

        public bool Flatrate
        {
            get { return Connector.Daten.Parameter.Flatrate; }
            // Each change is written to storage at once. When Flatrate is false,
            // KorrekturUebertragen asks the user to confirm before it connects, unless this is a
            // restart.
            set
            {
                Connector.Daten.Parameter.Flatrate = value;
                DatenListe.Schreiben();
            }
        }
        #endregion

        public string GGA
        {
            get { return Connector.Daten.GGAvonRover; }
            // Stores the sentence in the shared GGA. In Navi or Lokalisierung mode it also marks
            // the shared processing state as ReceivedGGA, which KorrekturUebertragen requires
            // before it passes a block to ReceivedCorrData in Navi mode.
            set
            {
                Connector.Daten.GGAvonRover = value;
                if (caller == eCaller.Navi || caller == Kommunikation.eCaller.Lokalisierung)
                {
                    if (Connector.Daten.ParameterListe.Loggen)
                    {
                        Util.LoggerNTRIP("setting ProcessingState = eProcessingState.ReceivedGGA");
                    }
                    Util.ProcessingState = Kommunikation.eProcessingState.ReceivedGGA;
                }
            }
        }
        public string RoverConfig { get; set; }

        /// <summary>
        /// Reading takes the pending correction block and clears it, so each block is returned only
        /// once; a second read before new data arrives returns null.
        /// </summary>
        public byte[] KorrekturDaten
        {
            get
            {
                byte[] data = Connector.Daten.Korrektur;
                if (Connector.Daten.ParameterListe.Loggen && data != null && data.Length != 0)
                {
                    Util.LoggerNTRIP("KorrData: " + BitConverter.ToString(data));
                }
                Connector.Daten.Korrektur = null;
                return data;
            }
            set { Connector.Daten.Korrektur = value; }
        }

        public ReceivedCorrData_delegate ReceivedCorrData
        {
            get
            {
                return receivedCorrDataDelegate;
            }
            set
            {
                receivedCorrDataDelegate = value;
            }
        }

        public List<string> ListeDienste { get { return Connector.Daten.ListeNamen; } }

        /// <summary>
        /// Forwards to the static Util.ProcessingState, so every instance and the correction thread
        /// see the same value.
        /// </summary>
        public eProcessingState NaviProcessingState
        {
            get
            {
                return Util.ProcessingState;
            }
            set
            {
                Util.ProcessingState = value;
            }
        }

        /// <summary>
        /// Runs Daten.DatenPruefen at construction; Starten later reads its outcome through
        /// Daten.Ok and repeats the check if it has not been done.
        /// </summary>
        public Kommunikation()
        {
            Daten.DatenPruefen();
            // Programm startet
        }

        /// <summary>
        /// The country code, DLL name and resource stream are set first because SpracheUmstellen
        /// needs them to translate the error texts.
        /// </summary>
        public Kommunikation(string LaenderCode)
        {
            Connector.Daten.Laendereinstellung.DLLName = "Korrekturdaten";
            Connector.Daten.Laendereinstellung.Code = LaenderCode;
            Connector.Daten.Laendereinstellung.ResourceStream = new MemoryStream(obmeno.Korrekturdatendienst.Properties.Resources.aldenorOBMENO_Resources_Korrekturdaten);

            SpracheUmstellen();

            Daten.DatenPruefen();
            // Programm startet
        }

        /// <summary>
        /// Blocking shutdown for every thread started by Starten. The flags make each loop end at
        /// its next pass. IsThis is set only while a serial rover link is open, so this waits in
        /// 500 ms steps until RoverUebertragen has released the port, then pauses a further 2 s.
        /// </summary>
        public static void UebertragungBeenden()
        {
            Util.LoggerNTRIP("UebertragungBeenden");
            Connector.Daten.KorrekturStop = true;
            Connector.Daten.RoverStop = true;
            Connector.Daten.ServerStop = true;
            Connector.Daten.RestartStop = true;
            while (Connector.Daten.IsThis) { Thread.Sleep(500); }
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Looks up the named service settings, makes them the active parameters and stores the
        /// choice as the last selection before starting. Returns false, without starting anything,
        /// if the name is unknown.
        /// </summary>
        public bool Starten(string COMPort_IPAdresse, int BaudRate_IPPort, Verbindungsart Verbindungstyp, string WelcherDienst)
        {
            if (!Connector.Daten.ParameterListe.Liste.ContainsKey(WelcherDienst))
            {
                return false;
            }
            Connector.Daten.Parameter = Connector.Daten.ParameterListe.Liste[WelcherDienst];
            Connector.Daten.ParameterListe.LetzteAuswahl = WelcherDienst;
            DatenListe.Schreiben();
            return Starten(COMPort_IPAdresse, BaudRate_IPPort, Verbindungstyp);
        }



        public bool Starten(string COMPort_IPAdresse, int BaudRate_IPPort, Verbindungsart Verbindungstyp)
        {
            return Starten(COMPort_IPAdresse, BaudRate_IPPort, Verbindungstyp, eRoverType.Unknown);

        }

        /// <summary>
        /// Clears all stop flags first, since the threads end at once if a flag is still set from
        /// an earlier run. The result is true as soon as the threads are started, not once a
        /// connection exists.
        /// </summary>
        public bool Starten(string COMPort_IPAdresse, int BaudRate_IPPort, Verbindungsart Verbindungstyp, eRoverType RoverType)
        {
            Connector.Daten.KorrekturStop = false;
            Connector.Daten.RoverStop = false;
            Connector.Daten.ServerStop = false;
            Connector.Daten.RestartStop = false;
            Connector.Daten.RoverType = RoverType;


            bool ok = false;
            // Repeats the settings check if it has not been run yet; the threads start only if the
            // check passed.
            if (!Daten.DatenGeprueft) { Daten.DatenPruefen(); }
            if (Daten.Ok)
            {
                Thread roverThread = new Thread(() => RoverUebertragen(COMPort_IPAdresse, BaudRate_IPPort, Verbindungstyp));
                roverThread.Start();
                Thread ntripThread = new Thread(() => KorrekturUebertragen());
                ntripThread.Start();
                Thread serverThread = new Thread(() => GGAServer());
                serverThread.Start();
                // The restart watcher gets the correction thread so that it can abort it and start
                // a new one.
                Thread restartThread = new Thread(() => KorrekturRestart(ntripThread));
                restartThread.Start();
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// Opens the rover link, then loops every 5 ms and writes each correction block and any
        /// pending RoverConfig text to the rover until RoverStop is set. Incoming rover data
        /// arrives through RoverCOMHandler or TcpReadCallback_Maschine, both of which feed
        /// Datenverarbeitung.
        /// </summary>
        public void RoverUebertragen(string COMPort_IPAdresse, int BaudRate_IPPort, Verbindungsart Verbindungstyp)
        {
            Connector.Daten.RoverStop = false;
            Connector.Daten.RoverStatus = 1;
            int VCount = 0;
            DatenListe.Lesen();
            if (Verbindungstyp == Verbindungsart.Seriell)
            {
                m_Verbindungart = Verbindungsart.Seriell;
                // Mutex(false, name) opens the system-wide mutex if it already exists and creates
                // it otherwise, without taking ownership.
                ComMutex = new Mutex(false, "COM-Connection");
                RoverSerialClient = new SerialClient(COMPort_IPAdresse, BaudRate_IPPort);
                // Up to 21 open attempts 500 ms apart. If the first attempt works, VCount stays 0;
                // after 21 failures VCount is 21 and the check below stops every thread and sets
                // RoverFehler.
                while (!RoverSerialClient.OpenConn() && !Connector.Daten.RoverStop && VCount < 21)
                {
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("warte auf com"); }
                    Thread.Sleep(500);
                    VCount++;
                }
                if (VCount > 20 | Connector.Daten.RoverStop)
                {
                    Util.LoggerNTRIP("VerbindungsVersuche: " + VCount.ToString());
                    Connector.Daten.RoverStop = true;
                    Connector.Daten.RestartStop = true;
                    Connector.Daten.KorrekturStop = true;
                    Connector.Daten.ServerStop = true;
                    Connector.Daten.RoverFehler = true;
                }
                else
                {
                    // The handler is attached only after the port is open, so no data reaches
                    // Datenverarbeitung before the link counts as up.
                    RoverSerialClient.OnReceiving += RoverCOMHandler;
                    // IsThis marks an open serial link and holds UebertragungBeenden until this
                    // method has closed the port.
                    if (!Connector.Daten.RoverStop && RoverSerialClient != null)
                    {
                        Connector.Daten.IsThis = true;
                        Connector.Daten.RoverStatus = 2;
                    }
                }

            }
            else
            {
                m_Verbindungart = Verbindungsart.TcpIp;
                // The TCP path checks every 2 s, for as long as needed, whether the rover can be
                // reached, and stops only when RoverStop is set.
                TCPMutex = new Mutex(false, "TCP-Connection");
                //Starte Verbindung. Wenn Verbindung da, starte Rover (wird nie als beendet erkannt)
                while (!TestConnection.TestTcpConnection(COMPort_IPAdresse, BaudRate_IPPort, 2000) & !Connector.Daten.RoverStop)
                {
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("warte auf tcp"); }
                    Thread.Sleep(2000);
                }
                if (!Connector.Daten.RoverStop)
                {
                    //Wenn Verbindung da, starte Rover (wird nie als beendet erkannt)
                    RoverTCPClient = new AsyncTCPClientExtend(IPAddress.Parse(COMPort_IPAdresse), BaudRate_IPPort);
                    // The status is set to 2 before Connect; the else and catch branches set it
                    // back to 0 if the connection does not stand after 1 s.
                    Connector.Daten.RoverStatus = 2;
                    try
                    {
                        RoverTCPClient.Connect();
                        Thread.Sleep(1000);
                        if (RoverTCPClient.Connected)
                        {
                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("tcp verbunden"); }
                            // From here each TCP chunk from the rover goes to
                            // TcpReadCallback_Maschine.
                            RoverTCPClient.ResultProcessDelegate += new ResultProcess_delegate(TcpReadCallback_Maschine);
                        }
                        else
                        {
                            try { RoverTCPClient.Close(); } catch { }
                            Thread.Sleep(2000);
                            Connector.Daten.RoverStatus = 0;
                        }
                    }
                    catch (Exception Exp)
                    {
                        Connector.Daten.RoverStatus = 0;
                    }
                }

            }
            // Takes each correction block as it arrives and sets Korrektur to null under a lock,
            // then sends it to the receiver, so a block the correction thread writes is not lost
            // to the reset.
            while (!Connector.Daten.RoverStop)
            {
                Thread.Sleep(5);
                if (Connector.Daten.Korrektur != null)
                {
                    if (Verbindungstyp == Verbindungsart.Seriell)
                    {
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("com senden"); }

                        byte[] block;
                        lock (KorrekturLock) { block = Connector.Daten.Korrektur; Connector.Daten.Korrektur = null; }
                        if (block != null)
                        {
                            RoverSerialClient.Transmit(block);
                        }
                        Connector.Daten.KorrekturText = "Senden";
                        // RoverConfig is sent once, after a correction block, and then cleared;
                        // with no incoming correction data it is not sent at all.
                        if (!string.IsNullOrEmpty(RoverConfig))
                        {
                            RoverSerialClient.Transmit(Encoding.ASCII.GetBytes(RoverConfig));
                            RoverConfig = String.Empty;
                        }
                    }
                    else// Verbindungstyp == Verbindungsart.TCP
                    {
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("TCP senden"); }
                        byte[] block;
                        lock (KorrekturLock) { block = Connector.Daten.Korrektur; Connector.Daten.Korrektur = null; }
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("TCP senden an Rover: " + BitConverter.ToString(block)); }
                        RoverTCPClient.Write(block);

                        Connector.Daten.KorrekturText = "Senden";
                        if (!string.IsNullOrEmpty(RoverConfig))
                        {
                            RoverTCPClient.Write(RoverConfig);

                            RoverConfig = String.Empty;
                        }
                    }
                }
            }

            // Shutdown order: detach the receive handler before closing, so no callback works on a
            // closed or disposed client. GGAvonRover is set to "Stop" to mark that the rover link
            // has ended.
            if (Verbindungstyp == Verbindungsart.Seriell)
            {
                // Clearing IsThis releases the wait in UebertragungBeenden.
                Connector.Daten.IsThis = false;
                if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("com trennen"); }
                Thread.Sleep(500);
                Connector.Daten.GGAvonRover = "Stop";
                RoverSerialClient.OnReceiving -= RoverCOMHandler;
                RoverSerialClient.CloseConn();
                RoverSerialClient.Dispose();
                RoverSerialClient = null;
                Thread.Sleep(500);
            }
            else //Verbindungstyp == Verbindungsart.TCP
            {
                if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("tcp trennen"); }
                try { RoverTCPClient.ResultProcessDelegate -= new ResultProcess_delegate(TcpReadCallback_Maschine); } catch { }
                if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("Setting GGA"); }
                Connector.Daten.GGAvonRover = "Stop";
                if (RoverTCPClient != null) { RoverTCPClient.Close(); RoverTCPClient = null; }
                Thread.Sleep(500);
            }
            // Reset last, so TransmitToMaschine stops forwarding local client data to a closed
            // rover.
            Connector.Daten.RoverStatus = 0;
            m_Verbindungart = Verbindungsart.None;
        }

        /// <summary>
        /// Receive callback for the TCP rover link. It copies only the first nrBytesRead bytes,
        /// since the buffer can be longer, and parses them under TCPMutex. Returns false only for a
        /// zero-length read and true otherwise, even when parsing throws.
        /// </summary>
        public bool TcpReadCallback_Maschine(byte[] data, int nrBytesRead)
        {
            bool locked = false;
            try
            {
                locked = TCPMutex.WaitOne();
                if (nrBytesRead == 0) { return false; }
                byte[] readData = new byte[nrBytesRead];
                Array.Copy(data, readData, nrBytesRead);

                Datenverarbeitung(readData);
            }
            catch { }
            finally
            {
                // The mutex is released only if WaitOne succeeded, and the early return for zero
                // bytes still passes through here.
                if (locked)
                {
                    TCPMutex.ReleaseMutex();
                    Thread.Sleep(5);
                }
            }
            return true;
        }
        /// <summary>
        /// Serial receive handler; ComMutex ensures that overlapping events are parsed one after
        /// the other, since Datenverarbeitung changes shared static text.
        /// </summary>
        public static void RoverCOMHandler(object sender, byte[] Daten)
        {
            bool locked = false;
            try
            {
                locked = ComMutex.WaitOne();
                if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerRover("com Empfang"); }
                if (Daten.Length == 0) { return; }
                Thread.Sleep(5);
                Datenverarbeitung(Daten);
            }
            catch { }
            finally
            {
                if (locked)
                {
                    ComMutex.ReleaseMutex();
                    Thread.Sleep(5);
                }
            }
            return;
        }

        /// <summary>
        /// Zeilenweise bekommen wir den GPS.
        /// Einlesen und Zeile mit GGA sichern
        /// </summary>
        /// <param name="data"></param>
        private static void Datenverarbeitung(byte[] data)
        {
            // The text is appended twice: to strEmpfang for sentence parsing and to AllesVonRover,
            // which GGAServer forwards and clears.
            strEmpfang += Encoding.ASCII.GetString(data);
            Connector.Daten.AllesVonRover = Connector.Daten.AllesVonRover + Encoding.ASCII.GetString(data);

            string strReceived;

            int scanGPGGA = strEmpfang.IndexOf("$GPGGA");
            int scanGNGGA = strEmpfang.IndexOf("$GNGGA");

            // The loop runs only while a GGA marker is present and at least two '$' are in the
            // buffer, so a sentence is cut out only once the next one has started. Example:
            // "$GPGSA,..\r\n$GPGGA,123519.00,..*47\r\n$GPRMC" is trimmed to start at "$GPGGA", the
            // sentence up to one character before "$GPRMC" is taken, and "$GPRMC" stays in the
            // buffer for the next call.
            while ((scanGPGGA != -1 || scanGNGGA != -1) && strEmpfang.IndexOf("$", strEmpfang.IndexOf("$") + 1) != -1)
            {
                if (scanGPGGA != -1)
                {
                    strEmpfang = strEmpfang.Substring(strEmpfang.IndexOf("$GPGGA")); //Dadurch steht GPGGA immer am Anfang
                }
                else
                {
                    strEmpfang = strEmpfang.Substring(strEmpfang.IndexOf("$GNGGA")); //Dadurch steht GPGGA immer am Anfang
                }
                // Drops the character just before the next '$', such as the '\n' of "\r\n".
                strReceived = strEmpfang.Substring(0, strEmpfang.IndexOf("$", 1) - 1);
                strEmpfang = (strEmpfang.Substring(strEmpfang.IndexOf("$", 1)));

                if (strReceived.StartsWith("$GPGGA") || strReceived.StartsWith("$GNGGA"))
                {
                    string[] datavalid = strReceived.Split(',');
                    // A complete GGA sentence split on commas has 15 parts, from the header
                    // through to the station ID and checksum.
                    if (datavalid.Length == 15)
                    {
                        double NewTimePoint = 0;
                        // Only sentences stamped on a whole second are kept. "123519.00" parses to
                        // 123519 and is accepted, while "123519.50" is ignored. The invariant
                        // culture makes '.' the decimal separator.
                        if (double.TryParse(datavalid[1], NumberStyles.Any, cultInfo, out NewTimePoint) && NewTimePoint == Math.Floor(NewTimePoint))
                        {
                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("Setting GGA (Zeit)"); }
                            Connector.Daten.GGAvonRover = strReceived;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Connects to the caster, then loops until KorrekturStop: in Geo mode it sends a new GGA,
        /// reads whatever bytes have arrived, stores them as the current correction block and
        /// passes them to the callback. When it ends, it closes the socket and turns a pending
        /// restart request into the flag that KorrekturRestart watches.
        /// </summary>
        public void KorrekturUebertragen()
        {
            /*KorrekturSocket kann von anderem Thread geschlossen sein und damit neue Geo-Anfrage
             verzögert sich, wenn noch erst Empfangsschleife beendet werden muss*/
            Connector.Daten.NTRIPStatus = 1;

            Connector.Daten.KorrekturStop = false;
            // Turns logging on for the whole process from this point, whatever the stored setting
            // was.
            Connector.Daten.ParameterListe.Loggen = true;
            int count = 0;
            // The confirmation dialog appears only for non-flatrate services and not after an
            // automatic restart. On Cancel the stop flags are set; KorrekturVerbindungAufbau then
            // skips its connect loop and the method goes straight to cleanup.
            if (!Connector.Daten.Parameter.Flatrate & !Connector.Daten.KorrekturNeustart)
            {
                using (ObmenoMessageBox mb = new OBMENOMessageBoxen.ObmenoMessageBox(MsgTitle.Frage, ButLayout.OkCancel, Connector.Daten.Laendereinstellung.UebersetzeText("MLD_DienstAktivieren"), 0, 0, Connector.Daten.Laendereinstellung.Code))
                {
                    if (mb.ShowDialog() != DialogResult.OK)
                    {
                        Connector.Daten.KorrekturStop = true;
                        Connector.Daten.RoverStop = true;
                        Connector.Daten.ServerStop = true;
                        Kommunikation.KorrekturSocket = null;
                        Connector.Daten.NTRIPStatus = 0;
                    }
                }
            }

            KorrekturVerbindungAufbau();


            if (!Connector.Daten.KorrekturStop)
            {
                Connector.Daten.NTRIPStatus = 2;
                do
                {
                    // The loop idles in 5 ms steps while the current GGA equals lastGGAvonRover;
                    // otherwise it takes a full pass.
                    if (lastGGAvonRover.Equals(Connector.Daten.GGAvonRover))
                    {
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("ProcessingState: " + Util.ProcessingState.ToString()); }
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP nicht senden wegen gleicher Uhrzeit: " + Connector.Daten.GGAvonRover); }
                        Thread.Sleep(5);
                    }
                    else
                    {
                        if (Connector.Daten.RoverType == eRoverType.HiTarget) { Util.HITarget_GPS_Quali(); }


                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP GGA\r\n" + Connector.Daten.GGAvonRover); }

                        if (caller == Kommunikation.eCaller.Geo)
                        {
                            // The '.' in the pattern is unescaped and matches any character.
                            // "$GPGGA" and "$GNGGA" sentences match, as in Datenverarbeitung.
                            Regex RxGGA = new Regex("\\$G[PN]GGA,(?<Time>\\d*.\\d*)\\,");

                            Match matchGGA = RxGGA.Match(Connector.Daten.GGAvonRover);
                            if (matchGGA.Success)
                            {
                                string strTime = matchGGA.Result("${Time}");
                                double Time = 0;
                                // If the time does not parse, Time stays 0, which counts as a
                                // whole second.
                                double.TryParse(strTime, NumForm, cultInfo, out Time);
                                // Sends the position to the service only on whole seconds, as in
                                // Datenverarbeitung, and each GGA once: lastGGAvonRover is left as
                                // it is, so the loop goes on reading between two GGAs.
                                if (Time % 1 == 0 && !lastGGAanDienst.Equals(Connector.Daten.GGAvonRover))
                                {

                                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP GGA senden\r\n" + Connector.Daten.GGAvonRover); }
                                    byte[] send = Encoding.ASCII.GetBytes(Connector.Daten.GGAvonRover);

                                    // lastGGAanDienst is updated only after a successful send. A
                                    // failed send rebuilds the whole caster connection, including
                                    // login, before the loop goes on.
                                    try { KorrekturSocket.Send(send); lastGGAanDienst = Connector.Daten.GGAvonRover; }
                                    catch (Exception ex2)
                                    {
                                        string exString = ex2.Message;
                                        KorrekturVerbindungAufbau();//kommt wenn Dienst nachts abgebr
                                        Util.LoggerNTRIP("NTRIP exception " + exString);
                                    }
                                }
                            }
                        }

                        if (!Connector.Daten.KorrekturStop)
                        {
                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP in loop" + Connector.Daten.KorrekturStop.ToString()); }

                            //Lesen
                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP empfangen2"); }
                            // Reads only what has already arrived, without blocking; with 0 bytes
                            // nothing is passed on and the loop waits for the next poll.
                            int numBytes = KorrekturSocket.Available;
                            // Uses the count from Available as the buffer size, so one Receive
                            // takes exactly what is already queued.
                            byte[] korrekturDaten = new byte[numBytes];
                            if (numBytes == 0)
                            {
                                if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP 0 Byte"); }
                                Thread.Sleep(50);
                                continue;
                            }
                            else
                            {
                                try
                                {
                                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP in loop ReceiveWarten"); }
                                    KorrekturSocket.Receive(korrekturDaten, numBytes, SocketFlags.None);

                                }
                                catch (Exception ex)
                                {
                                    string exString = ex.Message;
                                    Util.LoggerNTRIP("Exception Received: " + exString);
                                    // On a receive error the connection is rebuilt; the loop goes
                                    // on with the new socket.
                                    KorrekturVerbindungAufbau();
                                }
                            }
                            // HiTarget rovers get the data converted by
                            // HiTargetMessage.GenGgiMessages; all others get the raw caster bytes.
                            lock (KorrekturLock)
                            {
                                if (Connector.Daten.RoverType == eRoverType.HiTarget)
                                {
                                    Connector.Daten.Korrektur = HiTargetMessage.GenGgiMessages(korrekturDaten);
                                }
                                else
                                {
                                    Connector.Daten.Korrektur = korrekturDaten;
                                }
                            }

                            // Navi mode delivers a block only after a GGA has arrived (state
                            // ReceivedGGA); Geo mode delivers every block.
                            if (caller == Kommunikation.eCaller.Navi && Util.ProcessingState == Kommunikation.eProcessingState.ReceivedGGA && ReceivedCorrData != null)
                                ReceivedCorrData(Connector.Daten.Korrektur, Connector.Daten.Korrektur.Length);

                            if (caller == Kommunikation.eCaller.Geo && ReceivedCorrData != null)
                                ReceivedCorrData(Connector.Daten.Korrektur, Connector.Daten.Korrektur.Length);

                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("Empfang " + numBytes.ToString()); }
                            Connector.Daten.KorrekturText = count.ToString() + ":Empfangen";
                        }
                        Thread.Sleep(50);
                    }
                } while (!Connector.Daten.KorrekturStop);
                // The socket is closed only after the loop has ended.
                Thread.Sleep(500);
                KorrekturVerbindungAbbau();
            }
            else
            {
                KorrekturVerbindungAbbau();
            }
            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP beenden"); }
            Connector.Daten.KorrekturText = "Stop";
            // Cleared so that a later start or an automatic restart is not stopped at once by the
            // old flag.
            Connector.Daten.KorrekturStop = false;
            Connector.Daten.NTRIPStatus = 0;
            // KorrekturVerbindungAufbau sets RestartAnforderung after six failed attempts; here it
            // becomes KorrekturRestart, which the watcher thread checks every 5 s.
            if (Connector.Daten.RestartAnforderung)
            {
                Connector.Daten.RestartAnforderung = false;
                Connector.Daten.KorrekturRestart = true;
            }
        }

        /// <summary>
        /// Closes the caster socket in both directions and sets the status to offline. In Navi mode
        /// it also detaches GgaSend and removes the timer, so the next connection setup does not
        /// attach a second handler.
        /// </summary>
        private void KorrekturVerbindungAbbau()
        {
            Util.LoggerNTRIP("KorrekturVerbindungAbbau");
            if (KorrekturSocket != null)
            {
                KorrekturSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                KorrekturSocket.Close();
                KorrekturSocket = null;
                Connector.Daten.NTRIPStatus = 0;
            }

            if (caller == eCaller.Navi && ggaTimer != null)
            {
                ggaTimer.Gga_SendDelegate -= GgaSend;
                ggaTimer.RemoveTimer();
                ggaTimer = null;
            }
        }

        /// <summary>
        /// Closes any old connection first, then retries until the caster answers "ICY 200 OK" or
        /// KorrekturStop is set. Each pass opens a new socket, sends the NTRIP request and
        /// classifies the reply into NTRIPFehler; after six failed passes it stops the correction
        /// thread and asks for a restart.
        /// </summary>
        public void KorrekturVerbindungAufbau()
        {
            KorrekturVerbindungAbbau();
            Util.LoggerNTRIP("KorrekturVerbindungAufbau");


            // In Navi mode the GGA goes to the caster through GgaSend, which is attached to
            // ggaTimer's Gga_SendDelegate, not from the correction loop.
            if (caller == eCaller.Navi)
            {
                if (ggaTimer == null) { ggaTimer = new GGA_Timer_1(1000); }
                ggaTimer.Gga_SendDelegate += GgaSend;
                ggaTimer.AddTimer();
                Util.LoggerNTRIP("ggaTimer initialized");
            }



            string returnTxt = "";
            bool ok = false;
            int VCount = 0;
            Connector.Daten.NTRIPStatus = 1;
            while (!Connector.Daten.KorrekturStop & !ok)
            {
                // A fresh socket on each attempt, because a socket whose connect or login failed
                // is not reused.
                KorrekturSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                try
                {
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP verbinden"); }
                    KorrekturSocket.Connect(Connector.Daten.Parameter.Adresse, Connector.Daten.Parameter.Port);
                }
                catch
                {
                    // A failed connect counts as code 2, and becomes code 1 if the internet check
                    // also fails. Each failure adds one attempt and waits 1 s.
                    VCount++;
                    NTRIPFehler = 2;
                    Util.LoggerTest("FEHLER :  Keine Verbindung zu " + Connector.Daten.Parameter.Adresse + " Port : " + Connector.Daten.Parameter.Port.ToString() + "Versuch " + VCount.ToString());
                    KorrekturSocket = null;
                    if (!obmeno.Util.CheckInternetConnection.GetStatus(75))
                    {
                        NTRIPFehler = 1;
                        Util.LoggerTest("FEHLER : Keine InternetVerbindung");
                    }
                    Thread.Sleep(1000);
                }


                if (KorrekturSocket != null)
                {
                    // NTRIP request in HTTP/1.0 form: GET for the mountpoint, a User-Agent, and a
                    // blank line after the headers to end the request.
                    string request_string = "GET /" + Connector.Daten.Parameter.Mountpoint + " HTTP/1.0\r\n";
                    request_string += "User-Agent: OBMENO_Korrekturdaten/1.0\r\n";

                    request_string += "Accept: */*\r\nConnection: close\r\n";


                    // Basic authentication: Base64 of "user:password" in UTF-8, with the stored
                    // password decoded by Util.pwdDekodieren first.
                    byte[] toBeEncoded = Encoding.UTF8.GetBytes(Connector.Daten.Parameter.User + ":" + Util.pwdDekodieren(Connector.Daten.Parameter.Passwort));
                    string UserPW = Util.pwdDekodieren(Connector.Daten.Parameter.Passwort);

                    string base64 = System.Convert.ToBase64String(toBeEncoded);
                    request_string = request_string + "Authorization: Basic " + base64 + "\r\n";

                    request_string += "\r\n";


                    byte[] send = Encoding.ASCII.GetBytes(request_string);
                    KorrekturSocket.Send(send);
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP senden"); }
                    #region Receiving

                    try
                    {
                        // Waits up to 300 × 100 ms = 30 s and keeps only the first chunk of the
                        // reply, which holds the status line.
                        for (int i = 0; i < 300; i++)
                        {
                            System.Threading.Thread.Sleep(100);
                            int numBytes = KorrekturSocket.Available;
                            if (numBytes > 0)
                            {
                                byte[] data = new byte[numBytes];
                                KorrekturSocket.Receive(data, numBytes, SocketFlags.None);
                                returnTxt = Encoding.ASCII.GetString(data, 0, data.Length);

                            }
                            if (returnTxt.Length > 0) { break; }
                        }
                    }
                    catch { }
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP empfangen1"); }
                    #endregion

                    // "ICY 200 OK" is the NTRIP caster's success line. A "SOURCETABLE 200 OK"
                    // reply means the caster sent its list of mountpoints instead of a stream, so
                    // the mountpoint is reported as wrong.
                    if (!returnTxt.Contains("ICY 200 OK"))
                    {
                        NTRIPFehler = 5;
                        if (returnTxt.Contains("401 Unauthorized")) { NTRIPFehler = 4; }
                        else if (returnTxt.Contains("SOURCETABLE 200 OK")) { NTRIPFehler = 3; }

                        if (Connector.Daten.VerbindungsTest) { Util.LoggerTest("FEHLER : " + returnTxt); }
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP empfangen " + returnTxt); }
                        KorrekturVerbindungAbbau();
                        System.Threading.Thread.Sleep(1000);
                        VCount++;
                    }
                    else { ok = true; NTRIPFehler = 0; }
                }
                // VCount grows by one per failed pass, so the sixth failure ends the attempts:
                // KorrekturStop stops the loop and RestartAnforderung leads to a restart through
                // KorrekturUebertragen and KorrekturRestart.
                if (VCount == 6 & !ok)
                {
                    Util.LoggerNTRIP("VerbindungsVersuche: " + VCount.ToString());
                    Connector.Daten.KorrekturStop = true;
                    Connector.Daten.RestartAnforderung = true;
                }
            }
        }

        /// <summary>
        /// Connects to the configured caster without sending a request, and returns the first text
        /// received within 30 s, or the exception text if the connection fails. Both branches below
        /// return the same string.
        /// </summary>
        public static string KorrekturMountpoint()
        {
            Socket KorrekturSocket = null;
            string returnTxt = "";
            KorrekturSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            try

            {
                KorrekturSocket.Connect(Connector.Daten.Parameter.Adresse + "", Connector.Daten.Parameter.Port);
            }
            catch (Exception ex)
            {
                KorrekturSocket = null;
                return ex.ToString();
            }

            try
            {
                for (int i = 0; i < 300; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    int numBytes = KorrekturSocket.Available;
                    if (numBytes > 0)
                    {
                        byte[] data = new byte[numBytes];
                        KorrekturSocket.Receive(data, numBytes, SocketFlags.None);
                        returnTxt = Encoding.ASCII.GetString(data, 0, data.Length);
                    }
                    if (returnTxt.Length > 0) { break; }
                }
            }
            catch { };

            if (returnTxt.Contains("SOURCETABLE 200 OK"))
            {
                return returnTxt;
            }
            return returnTxt;
        }



        /// <summary>
        /// Local server on the loopback address, port 2707, for one client at a time. Data from the
        /// client is passed on to the rover, and all text the rover sent since the last pass is
        /// written to the client with "\n" added. Runs until ServerStop, which it clears again on
        /// exit.
        /// </summary>
        private void GGAServer()
        {
            Connector.Daten.GGAStatus = 1;
            string strSendToRover = "";

            IPAddress ipAd = IPAddress.Parse("127.0.0.1");
            myList = new TcpListener(ipAd, 2707);
            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("listener"); }
            myList.Server.ReceiveTimeout = 1000;
            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("list start"); }
            myList.Start();
            byte[] b = new byte[256];
            string RSData = String.Empty;
            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("list start ok" + "  " + Connector.Daten.ServerStop.ToString()); }
            while (!Connector.Daten.ServerStop)
            {
                try
                {
                    // Polls every 500 ms instead of blocking in Accept, so that ServerStop is
                    // noticed while no client is waiting.
                    while (!myList.Pending() & !Connector.Daten.ServerStop)
                    {
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("GGA warten"); }
                        System.Threading.Thread.Sleep(500);
                    }
                    Connector.Daten.GGAStatus = 2;

                    if (myList.Pending())
                    {
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("GGA senden"); }
                        GGASocket = myList.AcceptSocket();
                        RSData = null;
                        // The 1 s timeouts keep a stalled client from blocking the loop for long.
                        NetworkStream ns = new NetworkStream(GGASocket);
                        ns.ReadTimeout = 1000;
                        ns.WriteTimeout = 1000;

                        while (!Connector.Daten.ServerStop)
                        {
                            if (GGASocket.Connected)
                            {
                                try
                                {
                                    int k;
                                    // Reads everything already queued, up to 256 bytes per chunk,
                                    // and sends each chunk to the rover through
                                    // TransmitToMaschine.
                                    while (ns.DataAvailable && (k = ns.Read(b, 0, b.Length)) != 0)
                                    {
                                        RSData = Encoding.ASCII.GetString(b, 0, k);
                                        if (!string.IsNullOrEmpty(RSData)) { TransmitToMaschine(RSData); } //NTRIP - Antwort muss anders ankommen
                                        RSData = string.Empty;
                                    }
                                }
                                catch
                                { }
                            }


                            // Takes and clears the text Datenverarbeitung has collected; NUL
                            // characters are removed before sending.
                            strSendToRover = strSendToRover + Connector.Daten.AllesVonRover;
                            Connector.Daten.AllesVonRover = "";

                            strSendToRover = strSendToRover.Replace("\0", string.Empty);
                            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("l: " + strSendToRover.Length.ToString() + " str: " + strSendToRover); }


                            if (!string.IsNullOrEmpty(strSendToRover))
                            {
                                ASCIIEncoding asen = new ASCIIEncoding();
                                byte[] sendbytes = asen.GetBytes(strSendToRover + "\n");
                                ns.Write(sendbytes, 0, sendbytes.Length);
                                strSendToRover = string.Empty;

                            }
                            Thread.Sleep(50);
                            strSendToRover = string.Empty;
                        }
                    }
                    // Reached when ServerStop ends the client loop; the listener is stopped here
                    // as well.
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("GGA trennen"); }
                    if (GGASocket != null)
                    {
                        GGASocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                        if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("GGA shutdown"); }
                        GGASocket.Close();
                        GGASocket = null;
                    }
                    myList.Stop();
                    myList = null;
                }//try
                catch (Exception TCPExp)
                {
                    // On an error only the client socket is closed; the outer loop then waits for
                    // the next client.
                    if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerGGA("Fehler"); }
                    if (GGASocket != null)
                    {
                        GGASocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                        GGASocket.Close();
                        GGASocket = null;
                    }
                }
            }//while
            if (GGASocket != null)
            {
                GGASocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                GGASocket.Close();
            }
            if (myList != null) { myList.Stop(); myList = null; }
            // Cleared on exit so that a later start is not stopped at once by the old flag.
            Connector.Daten.ServerStop = false;
            Connector.Daten.GGAStatus = 0;
        }





        /// <summary>
        /// Sends the text as ASCII bytes over whichever rover link RoverUebertragen has open. With
        /// m_Verbindungart None the data is dropped.
        /// </summary>
        private void TransmitToMaschine(string Data)
        {
            ASCIIEncoding asen = new ASCIIEncoding();
            byte[] sendbytes = asen.GetBytes(Data);
            switch (m_Verbindungart)
            {
                case Verbindungsart.Seriell:
                    if (RoverSerialClient != null)
                    {
                        RoverSerialClient.Transmit(sendbytes);
                    }
                    break;
                case Verbindungsart.TcpIp:
                    if (RoverTCPClient != null)
                    {
                        RoverTCPClient.Write(sendbytes);
                    }
                    break;
                default:
                    break;

            }
        }





        /// <summary>
        /// Poll with 1000 µs (1 ms): if the socket reads as readable but has no data queued, the
        /// peer has closed the connection. A socket that reports not connected is also treated as
        /// closed.
        /// </summary>
        private static bool IsSocketConnected(Socket s)
        {
            return !((s.Poll(1000, SelectMode.SelectRead) && (s.Available == 0)) || !s.Connected);
        }

        public enum RoverSpecialTyp { None, HiTarget, Hemisphere }
        /// <summary>
        /// None = 0 is the value m_Verbindungart holds while no rover link is open.
        /// </summary>
        public enum Verbindungsart { None = 0, Seriell, TcpIp }

        // State object for reading client data asynchronously 
        private class StateObject
        {
            // Client  socket. 
            public Socket workSocket = null;
            // Receive buffer. 
            public byte[] buffer = new byte[_bufferSize];
            // Received data string. 
            public StringBuilder sb = new StringBuilder();
        }

        /// <summary>
        /// Set by acceptCallback after EndAccept, as the signal that an accepted client is being
        /// handled.
        /// </summary>
        public static ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// Invariant culture, so GGA times with '.' as decimal point parse the same on every system
        /// locale.
        /// </summary>
        private static CultureInfo cultInfo = CultureInfo.InvariantCulture;
        private static NumberStyles NumForm = NumberStyles.Any;
        /// <summary>
        /// Created by KorrekturVerbindungAufbau in Navi mode and removed by
        /// KorrekturVerbindungAbbau.
        /// </summary>
        private static GGA_Timer_1 ggaTimer = null;


        // Called when a client has connected to the server and needs to be accepted
        private static void acceptCallback(IAsyncResult ar)
        {
            // Get the socket that handles the client request.
            Socket listener = (Socket)ar.AsyncState;
            if (listener != null)
            {
                // The accepted client gets its own StateObject, and the receive chain goes on in
                // readCallback.
                Socket handler = listener.EndAccept(ar);

                // Signal the main thread to continue.
                allDone.Set();

                // Create the state object.
                StateObject state = new StateObject();
                state.workSocket = handler;
                handler.BeginReceive(state.buffer, 0, _bufferSize, 0,
                    new AsyncCallback(readCallback), state);
            }
        }

        /// <summary>
        /// Collects UTF-8 text from one client across receives until the "&lt;!--ENDSOCKET--&gt;"
        /// marker appears, then sends a reply framed by RESPONSE markers; otherwise it asks for
        /// more data. A closed socket or a zero-byte read closes the handler.
        /// </summary>
        private static void readCallback(IAsyncResult ar)
        {
            // Retrieve the state object and the client socket 
            // from the asynchronous state object.
            StateObject state = (StateObject)ar.AsyncState;
            Socket handler = state.workSocket;

            //Determine if connected
            if (!IsSocketConnected(handler))
            {
                handler.Close();
                return;
            }

            // Read data from the client socket. 
            int bytesRead = handler.EndReceive(ar);

            if (bytesRead > 0)
            {
                // There  might be more data, so store the data received so far.
                state.sb.Append(Encoding.UTF8.GetString(state.buffer, 0, bytesRead));

                // Check for end-of-file tag. If it is not there, read 
                // more data.
                if (state.sb.ToString().IndexOf("<!--ENDSOCKET-->") > -1)
                {
                    String msg = String.Empty;

                    switch (msg)
                    {
                        case "Hi!":
                            msg = "How are you?";
                            break;
                        case "Milky Way?":
                            msg = "No I am not.";
                            break;
                        default:
                            msg = String.Empty;
                            break;
                    }

                    // The reply is framed between "<!--RESPONSE-->" and "<!--ENDRESPONSE-->".
                    msg = "<!--RESPONSE-->" + msg + "<!--ENDRESPONSE-->";
                    byte[] byteData = Encoding.UTF8.GetBytes(msg);

                    handler.BeginSend(byteData, 0, byteData.Length, 0,
                        new AsyncCallback(sendCallback), state);
                }
                else
                {
                    // Not all data received. Get more.
                    handler.BeginReceive(state.buffer, 0, _bufferSize, 0,
                    new AsyncCallback(readCallback), state);
                }
            }
            else
            {
                handler.Close();
            }
        }

        /// <summary>
        /// After the reply is sent, a fresh StateObject starts the next receive, so the next
        /// message is collected from an empty buffer.
        /// </summary>
        private static void sendCallback(IAsyncResult ar)
        {
            // Retrieve the socket from the state object.
            Socket handler = ((StateObject)ar.AsyncState).workSocket;

            // Finish sending the data.
            int bytesSent = handler.EndSend(ar);

            // Create a new state object.
            StateObject state = new StateObject();
            state.workSocket = handler;

            // Listen for more connections again
            handler.BeginReceive(state.buffer, 0, state.buffer.Length, 0, new AsyncCallback(readCallback), state);
        }


        /// <summary>
        /// Opens a TCP connection and returns its stream, or null if either the connection or
        /// GetStream fails.
        /// </summary>
        public static NetworkStream IPVerbindungAufbauen(string Server, int Port)
        {
            TcpClient client = null;
            NetworkStream stream = null;
            try
            {
                client = new TcpClient(Server, Port);
            }
            catch { }
            if (client != null)
            {
                try
                {
                    // Get a client stream for reading and writing.
                    stream = client.GetStream();
                }
                catch { }
            }

            return stream;
        }


        /// <summary>
        /// sometimes the Receiving of GNNTRIP-Data needs an restart after a few hours.
        /// Then the Parameters are set to restart this without more user-interaction
        /// </summary>
        public void KorrekturRestart(Thread NtripThread)
        {
            // Checks the restart flag every 5 s until RestartStop is set.
            while (!Connector.Daten.RestartStop)
            {
                Thread.Sleep(5000);
                if (Connector.Daten.KorrekturRestart)
                {
                    // Cleared first, since the new KorrekturUebertragen would otherwise stop at
                    // once.
                    Connector.Daten.KorrekturStop = false;
                    // The old correction thread is aborted before the new one starts, so that only
                    // one of them works on the shared socket and data fields. The local variable
                    // then holds the new thread, so a later restart aborts that one.
                    NtripThread.Abort();
                    Thread.Sleep(50);
                    NtripThread = new Thread(() => KorrekturUebertragen()); NtripThread.Start();
                    Connector.Daten.KorrekturRestart = false;
                    Connector.Daten.KorrekturNeustart = true;//messBox soll nicht noch einmal auftauchen
                }
            }
        }


        /// <summary>
        /// Starts only the correction thread, with no rover link or local server; the caller gets
        /// blocks through ReceivedCorrData and provides the GGA through the GGA property. Unlike
        /// Starten, it does not run the settings check itself and returns false unless that check
        /// has already passed.
        /// </summary>
        public bool StartenGeo(bool IsHiTarget)
        {
            bool ok = false;
            if (Daten.DatenGeprueft && Daten.Ok)
            {
                if (IsHiTarget)
                    Connector.Daten.RoverType = eRoverType.HiTarget;
                Thread ntripThread = new Thread(() => KorrekturUebertragen());
                ntripThread.Start();
                ok = true;
                // Geo mode: the correction loop sends each whole-second GGA to the caster itself.
                caller = eCaller.Geo;
                Util.ProcessingState = Kommunikation.eProcessingState.WaitingForGGA;
            }
            return ok;
           
        }
        /// <summary>
        /// Forwards to StartenNAVI, so the mode set is Navi.
        /// </summary>
        public bool StartenLokalisierung(bool IsHiTarget)
        {
            return StartenNAVI(IsHiTarget);
        }
        /// <summary>
        /// Like StartenGeo, but in Navi mode: the GGA goes to the caster through ggaTimer, and
        /// blocks are passed on only after a GGA has been received.
        /// </summary>
        public bool StartenNAVI(bool IsHiTarget)
        {
            bool ok = false;
            if (Daten.DatenGeprueft && Daten.Ok)
            {
                if (IsHiTarget)
                    Connector.Daten.RoverType = eRoverType.HiTarget;
                Thread ntripThread = new Thread(() => KorrekturUebertragen());
                ntripThread.Start();
                ok = true;
                caller = eCaller.Navi;
                Util.ProcessingState = Kommunikation.eProcessingState.WaitingForGGA;
            }
            return ok;
        }
        public enum eCaller { Navi, Geo, Lokalisierung, None };
        /// <summary>
        /// WaitingForGGA is set when a Geo or Navi run starts, and the GGA setter moves Navi runs
        /// to ReceivedGGA.
        /// </summary>
        public enum eProcessingState { None, WaitingForGGA, WaitingForCorrData, ReceivedGGA, ReceivedCorrData };

        /// <summary>
        /// Callback with a correction block and its length in bytes.
        /// </summary>
        public delegate void ReceivedCorrData_delegate(byte[] data, int dataLen);

        //************************************************Übersetzungen****************************************************************

        private void SpracheUmstellen()
        {
            // The order must match the NTRIPFehler codes, because NTRIPFehlermeldung uses the code
            // as the index.
            m_NTRIPFehlermeldung[0] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_keiner");
            m_NTRIPFehlermeldung[1] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_keinInternet");
            m_NTRIPFehlermeldung[2] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_Adresse");
            m_NTRIPFehlermeldung[3] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_Mountpoint");
            m_NTRIPFehlermeldung[4] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_Login");
            m_NTRIPFehlermeldung[5] = Connector.Daten.Laendereinstellung.UebersetzeText("ERR_Unbekannt");
        }
        /// <summary>
        /// Sends the current GGA text to the caster as ASCII, as it stands. A failed send rebuilds
        /// the caster connection, including login.
        /// </summary>
        public void GgaSend()
        {
            if (Connector.Daten.ParameterListe.Loggen) { Util.LoggerNTRIP("NTRIP GGA senden\r\n" + Connector.Daten.GGAvonRover); }
            byte[] send = Encoding.ASCII.GetBytes(Connector.Daten.GGAvonRover);

            try { KorrekturSocket.Send(send); }
            catch (Exception ex2)
            {
                string exString = ex2.Message;
                KorrekturVerbindungAufbau();//kommt wenn Dienst nachts abgebr
                Util.LoggerNTRIP("NTRIP exception " + exString);
            }
        }
    }
}
