/*
 * Gives callers one open, send, receive and close interface over either a serial port or a TCP
 * link. The link type is chosen once in OpenConnection by IsTCP and kept in m_IsTCP, which the
 * status, send and close members read to pick the live transport. Incoming bytes from either
 * transport are raised again as OnReceiving, and every Send overload ends in Send_internal. After
 * a successful open, a System.Timers.Timer calls Timer_Tick every CheckTime milliseconds; it runs
 * CheckConnection under a named mutex and stores the result in m_bVerbindung. CloseConnection
 * stops the timer, releases the transport and reports false through OnStatusChange.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using obmeno.ConnectionVS.Bluetooth;
using obmeno.ConnectionVS.TCP;

namespace obmeno.ConnectionVS
{
    /// <summary>
    /// Connection.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Event wird bei TCP Empfang ausgelößt
        /// </summary>
        public event EventHandler<DataStreamEventArgs> OnReceiving;
        /// <summary>
        /// Event wird bei Fehler ausgelößt
        /// </summary>
        public event EventHandler<ConnectionEventArgs> OnException;
        /// <summary>
        /// Event wird bei Status ändern ausgelößt
        /// </summary>
        public event EventHandler<StatusEventArgs> OnStatusChange;

        /// <summary>
        /// Settings from the last OpenConnection. COM reads the port name, baud rate and read
        /// timeout from these fields, not from its own parameters.
        /// </summary>
        private string m_COM_IP = string.Empty;
        private int m_Baudrate_Port = -1;
        private int m_ReadTimeOut = 10000;

        /// <summary>
        /// Gets the Verbindung.
        /// </summary>
        /// <value>Boolean true=Verbindung steht.</value>
        public bool Verbindung
        {
            // Returns the cached result of the last timer check without recomputing it. It stays
            // false right after OpenConnection until Timer_Tick has run once, and is false again
            // after CloseConnection.
            get { return m_bVerbindung; }
        }
        /// <summary>
        /// Status der Verbindung
        /// </summary>
        /// <value> True wenn Verbindung geöffnet ist</value>
        public bool IsOpen
        {
            get
            {
                // Unlike Verbindung, this asks the transport selected by m_IsTCP directly. The
                // async client is asked first if it exists, otherwise the realtime client.
                if (m_IsTCP == true)
                {
                    if (m_clAsyncTCP != null)
                        return m_clAsyncTCP.IsConnected;
                    else if (m_clTCP != null)
                        return m_clTCP.IsConnected;
                    else
                        return false;
                }
                else if (m_clserialStream != null)
                    return m_clserialStream.IsOpen;
                else
                    return false;
            }
        }

        /// <summary>
        /// Elapsed fires on thread-pool threads, so a check can run at the same time as caller
        /// code; m_CheckMutex serialises the checks.
        /// </summary>
        private System.Timers.Timer m_Timer = new System.Timers.Timer();
        /// <summary>
        /// These are named mutexes, so on Windows every process or instance that opens the same
        /// name gets the same mutex. They are created anew on each OpenConnection while Verbindung
        /// is false.
        /// </summary>
        private System.Threading.Mutex m_CheckMutex;
        private System.Threading.Mutex m_SendMutex;
        private bool m_bVerbindung;
        /// <summary>
        /// Used by Send(string); characters outside 0–127 are sent as '?' bytes.
        /// </summary>
        private System.Text.ASCIIEncoding m_clEncoding = new ASCIIEncoding();
        #region Private

        /// <summary>
        /// Überprüft Status von Verbindung
        /// </summary>
        /// <returns>Verbindungsstatus</returns>
        public bool CheckConnection()
        {
            bool boConnect = false;
            if (m_IsTCP == true)
            {
                if (m_clAsyncTCP != null)
                    boConnect = m_clAsyncTCP.IsConnected;
                // When both TCP clients exist, the realtime client's state overwrites the async
                // one's.
                if (m_clTCP != null)
                    boConnect = m_clTCP.IsConnected;
            }
            else if (m_clserialStream != null)
                boConnect = m_clserialStream.CheckConnection();

            // The comparison is against m_bVerbindung, which only Timer_Tick and CloseConnection
            // update. A direct call with a differing result therefore raises the event again on
            // each call until the next tick stores the new state.
            if (m_bVerbindung != boConnect)
                if (OnStatusChange != null)
                    OnStatusChange(this, new StatusEventArgs(boConnect));

            // Raised with NoData_TimeOut on every failed check, not only on the change, so a dead
            // link reports once per timer interval.
            if (boConnect == false)
                if (OnException != null)
                    OnException(this, new ConnectionEventArgs(eConnectionError.NoData_TimeOut));

            return boConnect;
        }
        #endregion

        /// <summary>
        /// Verbindung öffnen
        /// </summary>
        /// <param name="IsTCP">TCP / COM</param>
        /// <param name="COM_IP">IP</param>
        /// <param name="Baudrate_Port">Port/Baudrate</param>
        /// <param name="ReadTimeOut">Timeout bei COM</param>
        /// <param name="CheckTime">Timer Check </param>
        /// <param name="Use">Use or Simulation</param>
        /// <returns>Status der neuen Verbindung</returns>
        public bool OpenConnection(bool IsTCP, string COM_IP, int Baudrate_Port,
                                   int ReadTimeOut, int CheckTime, eConnection_Use Use)
        {
            // A call while Verbindung is true does nothing and returns false.
            if (!Verbindung)
            {
                m_CheckMutex = new System.Threading.Mutex(false, "CheckMutex_COM");
                m_SendMutex = new System.Threading.Mutex(false, "SendMutex");

                m_IsTCP = IsTCP;
                m_COM_IP = COM_IP;
                m_Baudrate_Port = Baudrate_Port;
                m_ReadTimeOut = ReadTimeOut;

                bool boOpen = false;
                if (IsTCP == true)
                {
                    boOpen = this.TCP(m_COM_IP, m_Baudrate_Port, Use);
                }
                else
                    boOpen = this.COM(m_COM_IP, m_Baudrate_Port);

                if (boOpen == true)
                {
                    // CheckTime is the interval in milliseconds. The handler is added on each
                    // successful open and removed once in CloseConnection.
                    m_Timer.Interval = CheckTime;
                    m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Tick);
                    m_Timer.Start();
                }
                else
                    if (OnException != null)
                    OnException(this, new ConnectionEventArgs(eConnectionError.OpenConnection_Fail));

                return boOpen;
            }
            return false;
        }
        /// COM-Port öffnen und initialisieren
        /// <param name="COM">COM-Port</param>
        /// <param name="Baudrate">Baudrate</param>
        /// <returns>Status der neuen Verbindung</returns>
        private bool COM(string COM, int Baudrate)
        {
            // An earlier serial stream is unhooked and closed only if it still reports a
            // connection; otherwise the reference is just dropped before the new stream is built.
            if (m_clserialStream != null)
            {
                if (m_clserialStream.CheckConnection())
                {
                    m_clserialStream.DataReceived -= OnReceivingHandlerSerialPortStream;
                    m_clserialStream.Close();
                }
                m_clserialStream = null;
            }

            m_clserialStream = new SerialPortStream();
            m_clserialStream.PortName = m_COM_IP;
            m_clserialStream.BaudRate = m_Baudrate_Port;
            m_clserialStream.ReadTimeout = m_ReadTimeOut;
            // DataReceived is hooked only after a 500 ms pause following a successful Open. A
            // failed Open returns false and leaves the unopened stream in m_clserialStream.
            if (m_clserialStream.Open())
            {
                System.Threading.Thread.Sleep(500);
                m_clserialStream.DataReceived += OnReceivingHandlerSerialPortStream;
                return (true);
            }
            else
                return (false);
        }
        /// Event Eingang Com
        void OnReceivingHandlerSerialPortStream(object sender, SerialDataReceivedEventArgs e)
        {
            // ReadExisting returns a string, which is turned back into bytes with ASCII, so
            // characters above 127 arrive as '?'.
            if (OnReceiving != null)
                OnReceiving(this, new DataStreamEventArgs(Encoding.ASCII.GetBytes(m_clserialStream.ReadExisting())));
        }

        /// TCP öffnen und initialisieren
        /// <param name="_IP">IP</param>
        /// <param name="_Port">Port</param>
        /// <param name="_Use">Use/Simulation</param>
        /// <returns>Status der Verbindung </returns>
        private bool TCP(string _IP, int _Port, eConnection_Use _Use)
        {
            // Only the device and development modes open a socket. Any other eConnection_Use
            // returns false, which OpenConnection reports as OpenConnection_Fail.
            if (_Use == eConnection_Use.USE_device || _Use == eConnection_Use.USE_entwicklung)
            {
                m_clTCP = new TCP_New.RealtimeTcpClient(_IP, _Port);

                m_clTCP.DataReceived += (msg) => {
                    OnReceiving?.Invoke(this, new DataStreamEventArgs(msg));
                };

                m_clTCP.Start();

                // Start only launches the background connect loop, so this one-second sleep is the
                // whole wait. If the socket is not up by then, the open counts as failed, while
                // the client keeps retrying in the background.
                System.Threading.Thread.Sleep(1000);

                if (m_clTCP.IsConnected == true)
                    return (true);
                else
                    return (false);

            }
            return (false);
        }

        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="data">datan</param>
        /// <param name="length">länge</param>
        public void Send_CorrData(byte[] data, int length)
        {
            // Every Send_CorrData overload ends in Send_internal with a null sender, so it sends
            // exactly like Send(byte[]).
            this.Send_CorrData(null, data);
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">data</param>
        public void Send_CorrData(object sender, DataStreamEventArgs e)
        {
            this.Send_CorrData(null, e.Response);
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="e">Data</param>
        /// <param name="sender">Sender</param>
        public void Send_CorrData(object sender, byte[] e)
        {
            this.Send_internal(null, e);
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="data">Data</param>
        public void Send(byte[] data)
        {
            this.Send_internal(null, data);
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="cs">CS</param>
        public void Send(string cs)
        {
            this.Send_internal(null, m_clEncoding.GetBytes(cs));
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">data</param>
        public void Send(object sender, DataStreamEventArgs e)
        {
            this.Send(sender, e.Response);
        }
        /// <summary>
        /// Sendet Daten an den Device
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">data</param>
        public void Send(object sender, byte[] e)
        {
            this.Send_internal(sender, e);
        }
        // interner write
        private void Send_internal(object sender, byte[] e)
        {
            // Failures are swallowed, so callers get no signal. With TCP the data goes to each TCP
            // client that exists, and nothing is sent when the selected transport is null.
            try
            {
                if (m_IsTCP == true)
                {
                    if (m_clAsyncTCP != null)
                        m_clAsyncTCP.Send(new ArraySegment<byte>(e));

                    if (m_clTCP != null)
                        m_clTCP.Send(e);
                }
                else
                {
                    if (m_clserialStream != null)
                        m_clserialStream.Write(e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Schließt die Verbindung
        /// </summary>
        public void CloseConnection()
        {
            // Removal uses a new delegate for the same method and target, which delegate equality
            // matches with the one added in OpenConnection.
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.Timer_Tick);
            }

            // Only the transport named by m_IsTCP is closed. Its field is set to null, so
            // afterwards IsOpen returns false and Send does nothing.
            if (m_IsTCP == true)
            {
                if (m_clAsyncTCP != null)
                {
                    m_clAsyncTCP.Disconnect();
                    m_clAsyncTCP.Dispose();
                    m_clAsyncTCP = null;
                }

                if (m_clTCP != null)
                {
                    m_clTCP.Stop();
                    m_clTCP.Dispose();
                    m_clTCP = null;
                }
            }
            else
            {
                if (m_clserialStream != null)
                {
                    m_clserialStream.DataReceived -= OnReceivingHandlerSerialPortStream;
                    m_clserialStream.Close();
                    m_clserialStream.Dispose();
                    m_clserialStream = null;
                }
            }

            // The cache is cleared and OnStatusChange(false) is raised unconditionally, even if
            // nothing was open.
            m_bVerbindung = false;

            if (OnStatusChange != null)
                OnStatusChange(this, new StatusEventArgs(false));
        }
        private bool lockTaken = false;
        
        private SerialPortStream m_clserialStream;

        private bool m_IsTCP;
        private AsyncTcpClient m_clAsyncTCP;
        private Task m_ConnectionTask;

        private TCP_New.RealtimeTcpClient m_clTCP;

        /// <summary>
        /// lockTaken skips a tick while an earlier one is still inside. WaitOne blocks until the
        /// named mutex is free, and the checked state then becomes the new Verbindung.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            //Do Not Re-Enter
            if (lockTaken == false)
            {
                try
                {
                    lockTaken = m_CheckMutex.WaitOne();

                    m_bVerbindung = CheckConnection();
                }
                finally
                {
                    // The mutex is released only if it was acquired, and the flag is reset in
                    // every case so the next tick can run.
                    if (lockTaken == true)
                        m_CheckMutex.ReleaseMutex();

                    lockTaken = false;
                }
            }
        }
    }
}
