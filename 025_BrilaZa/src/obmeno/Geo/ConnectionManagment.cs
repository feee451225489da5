/*
 * Manages the links a machine needs for positioning. A rover uses one receiver link plus a
 * Bluetooth LE scan for a LaserX device, and an excavator uses a receiver link plus a sensor link
 * whose incoming data goes to the sensor parser. Open connects at once, while Close only arms a
 * one-shot timer whose handler closes the correction-data service and then the links, so an Open
 * before it fires cancels the pending close. Receiver status updates are kept in m_clReceiverData
 * and, while the receiver link is open and correction reception is not off, they start the
 * correction-data service. That service sends its data out over the receiver link and is fed GGA
 * sentences from the GNSS parser. The LaserX connection uses the same delayed-close pattern with
 * its own timer, and scanner events drive LaserxInRange.
 */
using BrilaZa;
using static BrilaZa.Cl_Connection;
using BrilaZa.Source;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using obmeno.Korrekturdatendienst;
using obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using obmeno.Receiver.Konfig;
using obmeno.Sensors;
using obmeno.Receiver.GNSS.RegEx;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using obmeno.ConnectionVS.BLE;
using System.Collections.Generic;
using obmeno.ConnectionVS;

namespace obmeno.Geo
{
    public class ConnectionManagment : BrilaZa_ViewmodelBase
    {
        /// <summary>
        /// The correction mode comes from the global config when this field is initialised:
        /// corrDataService true gives ManuellTCP_Scheme_2, false gives Empfang_UHF. The config must
        /// therefore be loaded before an instance is created.
        /// </summary>
        internal CL_Receiver m_clReceiver = new CL_Receiver(ePositionMode.RTK_Rover, CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService ? eKorrekturdaten.ManuellTCP_Scheme_2 : eKorrekturdaten.Empfang_UHF, CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Channel, CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.UHF_Protocol);
        /// <summary>
        /// Holds a placeholder until the first Event_OnDataChange_Receiver replaces it, and
        /// KDD_Open reads the correction mode and manufacturer from it.
        /// </summary>
        internal CL_Receiver_Data.Receiver_Data m_clReceiverData = CL_Receiver_Data.nullReceiver_Daten;

        /// <summary>
        /// Used by both machine types, while the sensor link below is only opened for an excavator.
        /// </summary>
        internal Connection m_clConnection_Receiver = new Connection();
        internal Connection m_clConnection_Sensors = new Connection();
        internal clKDD m_clKDD = new clKDD();
        internal obmeno.Receiver.GNSS.RegEx.CL_GNSS m_clGNSS = new CL_GNSS();
        /// <summary>
        /// Receives the raw sensor-link payloads forwarded by Event_OnReceiving_Sensors.
        /// </summary>
        internal CL_Sensor_Parser m_clSensors = new CL_Sensor_Parser(null);


        /// <summary>
        /// One-shot timer for the delayed close: its handler detaches itself on the first tick.
        /// </summary>
        internal System.Timers.Timer TimerConnection = new System.Timers.Timer();

        /// <summary>
        /// Created lazily by LaserX_Init or LaserX_Start_Scan and reset to null after a delayed
        /// LaserX close.
        /// </summary>
        internal LaserX clLaserX = null;
        internal System.Timers.Timer TimerLaserX = new System.Timers.Timer();
        public event EventHandler<Boolean> LaserxInRangeChange;
        #region Connection Receiver und Sensors TCP
        /// <summary>
        /// Sec 0 maps to 100 ms and any other value to Sec*1000 ms, so 5 gives 5000 ms. Stopping
        /// first and re-adding the handler keeps exactly one subscription and restarts the
        /// countdown.
        /// </summary>
        private void TimerConnection_Start(int Sec)
        {
            TimerConnection_Stop();
            if (Sec == 0) TimerConnection.Interval = (100); else TimerConnection.Interval = (Sec * 1000);
            TimerConnection.Elapsed += TimerConnection_Elapsed;
            TimerConnection.Start();
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so this may be called when no
        /// close is pending.
        /// </summary>
        private void TimerConnection_Stop()
        {
            TimerConnection.Elapsed -= TimerConnection_Elapsed;
            TimerConnection.Stop();
        }

        /// <summary>
        /// Stops first so the close runs once. The correction service is ended before the links so
        /// it no longer feeds the receiver link while that link closes.
        /// </summary>
        private void TimerConnection_Elapsed(object sender, ElapsedEventArgs e)
        {
            TimerConnection_Stop();
            KDD_Close();
            Connection_Close();

        }

        /// <summary>
        /// Returns true at once when the links the machine type needs are already open: the
        /// receiver for a rover, both links for an excavator.
        /// </summary>
        private bool Connection_Open()
        {
            // Prfen, ob Verbindung bereits aufgebaut ist
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    if (m_clConnection_Receiver.IsOpen) return true;
                    break;
                case eMaschine.Excavator:
                    if (m_clConnection_Receiver.IsOpen && m_clConnection_Sensors.IsOpen) return true;
                    break;
            }

            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    // Receiver
                    m_clReceiver.OnReceiverDatenChange -= Event_OnDataChange_Receiver;
                    // Removing before adding keeps a single subscription however often Open is
                    // called.
                    m_clReceiver.OnReceiverDatenChange += Event_OnDataChange_Receiver;
                    // The LaserX scan starts before the receiver link is opened and does not
                    // depend on whether opening succeeds.
                    LaserX_Start_Scan();
                    // In TCP mode this passes true with ipAddress and ipPort; otherwise it passes
                    // false with comPort and baudrate.
                    return m_clConnection_Receiver.OpenConnection(
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnTcp ? true : false,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.ipAddress : CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.comPort,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.ipPort : CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.baudrate,
                        5000, 5000, eConnection_Use.USE_device);
                case eMaschine.Excavator:
                    m_clReceiver.OnReceiverDatenChange -= Event_OnDataChange_Receiver;
                    m_clReceiver.OnReceiverDatenChange += Event_OnDataChange_Receiver;
                    // The sensor link's data goes to the sensor parser.
                    m_clConnection_Sensors.OnReceiving -= Event_OnReceiving_Sensors;
                    // Remove-then-add, as for the receiver event, so sensor data is parsed once
                    // per packet.
                    m_clConnection_Sensors.OnReceiving += Event_OnReceiving_Sensors;

                    // Receiver
                    if (!m_clConnection_Receiver.IsOpen)
                        m_clConnection_Receiver.OpenConnection(
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? true : false,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.ipAddress : CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.comPort,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.ipPort : CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.ReceiverConnection.ConnectionData.baudrate,
                        5000, 5000, eConnection_Use.USE_device);

                    // Sensors
                    if (!m_clConnection_Sensors.IsOpen)
                        m_clConnection_Sensors.OpenConnection(
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? true : false,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.ipAddress : CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.comPort,
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.connMode == ConnectionMode.ConnTcp ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.ipPort : CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Connections.SensorConnection.ConnectionData.baudrate,
                        5000, 5000, eConnection_Use.USE_device);

                    // Success is judged by IsOpen on both links after a 1000 ms pause, which
                    // blocks the calling thread. Each link is opened only if it was closed, so a
                    // link that is already up is reused.
                    Thread.Sleep(1000);

                    if (m_clConnection_Receiver.IsOpen && m_clConnection_Sensors.IsOpen) return true;
                    return false;
            }

            // Reached for machine types other than Rover and Excavator.
            return false;
        }

        /// <summary>
        /// Mirrors Connection_Open per machine type, and the data handlers are detached before each
        /// link is closed. Closing a rover also stops the LaserX scan.
        /// </summary>
        private void Connection_Close()
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    // Receiver
                    m_clReceiver.OnReceiverDatenChange -= Event_OnDataChange_Receiver;
                    m_clConnection_Receiver.CloseConnection();
                    LaserX_Stop_Scan();
                    break;
                case eMaschine.Excavator:
                    m_clReceiver.OnReceiverDatenChange -= Event_OnDataChange_Receiver;
                    m_clConnection_Sensors.OnReceiving -= Event_OnReceiving_Sensors;
                    m_clConnection_Receiver.CloseConnection();
                    m_clConnection_Sensors.CloseConnection();
                    break;
            }

        }

        #endregion Connection Receiver und Sensors TCP



        #region Korrekturdaten (KDD)


        /// <summary>
        /// ffnet den KorrekturdatenDienst: KDD (kostenlos)
        /// </summary>
        private void KDD_Open()
        {
            // Acts only when the config enables the correction-data service and the receiver
            // reports ManuellTCP_Scheme_2, so UHF reception does nothing here.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService)
            {
                if (m_clReceiverData.Empfang_Korrekturdaten == eKorrekturdaten.ManuellTCP_Scheme_2) // TCP (Manuel) OBMENO_Scheme 2.0
                {
                    if (m_clKDD == null) m_clKDD = new clKDD();
                    // A Status of 0 starts the service, passing whether the receiver's
                    // manufacturer is HiTarget.
                    if (m_clKDD.Status == 0) m_clKDD.Starten_GEO(m_clReceiverData.Hersteller == eReceiverHersteller.HiTarget);

                    // Assigned only while unset, so correction data goes to the receiver link's
                    // Send_CorrData.
                    if (m_clKDD.OnReceiving_Delegate == null) m_clKDD.OnReceiving_Delegate = m_clConnection_Receiver.Send_CorrData;
                    m_clGNSS.OnChangeGGAForCorrData -= OnChangeGGAForCorrData;
                    // Remove-then-add, because KDD_Open runs on every receiver update while the
                    // conditions hold.
                    m_clGNSS.OnChangeGGAForCorrData += OnChangeGGAForCorrData;
                }
            }
        }

        /// <summary>
        /// Uses the same config gate as KDD_Open and detaches the GGA feed before ending the
        /// service. m_clKDD and its delegate are kept, so a later KDD_Open reuses them.
        /// </summary>
        private void KDD_Close()
        {
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService)
            {
                if (m_clKDD != null)
                {
                    m_clGNSS.OnChangeGGAForCorrData -= OnChangeGGAForCorrData;
                    m_clKDD.Beenden_GEO();
                }
            }
        }


        #endregion Korrekturdaten (KDD)



        #region Events
        /// <summary>
        /// wird ausgelst, wenn sich der Datenstatus des Receivers ndert (Siehe auch CL_Receiver Event)  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_OnDataChange_Receiver(object sender, Receiver_Daten e)
        {
            // Stored before the checks so KDD_Open reads the new correction mode and manufacturer.
            m_clReceiverData = e.Response;

            // korrektur
            if(m_clConnection_Receiver.IsOpen)
            if (m_clReceiverData.Empfang_Korrekturdaten != eKorrekturdaten.Empfang_Off)
            {
                // Called on every update that passes both checks. The Status check and
                // remove-then-add stop this from starting the service or subscribing twice.
                KDD_Open();
            }
        }

        private void Event_OnReceiving_Sensors(object sender, DataStreamEventArgs e)
        {
            // Passes only the payload of the event arguments on to the sensor parser.
            m_clSensors.Connection_OnReceiving(sender, e.Response);
        }

        /// <summary>
        /// PrfungsEvent, ob GGA Daten zum KDD vorhanden sind
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeGGAForCorrData(object sender, GGA_String e)
        {
            // Each GGA update from the GNSS parser is sent to the correction service.
            if (m_clKDD != null) m_clKDD.GGA_Send(e.Response);
        }
        #endregion Events



        #region ffentliche Methoden
        /// <summary>
        /// ffnet die Verbindungen zum Receiver und den Sensoren
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Cancels a pending delayed close, so Close followed by Open within the delay leaves
            // the links up.
            TimerConnection_Stop();
            return Connection_Open();
        }

        /// <summary>
        /// Schlieen der Verbindungen mit Receiver und Sensoren
        /// </summary>
        public void Close(int Sec)
        {
            // Nothing closes here: the links close after Sec seconds (100 ms for 0). Each call
            // restarts the countdown.
            TimerConnection_Start(Sec);
        }
        #endregion

        #region LaserX - Sensor Steuerung

        public void LaserX_Init()
        {
            // The MAC is read from config only when the instance is created. A changed address
            // takes effect after a delayed close resets clLaserX.
            if (clLaserX == null) clLaserX = new LaserX(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.MACAddress_ulong);
        }

        /// <summary>
        /// Cancels a pending delayed LaserX close before connecting.
        /// </summary>
        public async Task<Boolean> LaserX_Open()
        {
            TimerLaserX_Stop();
            return await LaserX_Connection_Open();
        }

        public void LaserX_Close(int Sec)
        {
            // Unlike Close, a running countdown is not restarted, so the first requested delay
            // stands.
            if (!TimerLaserX.Enabled) TimerLaserX_Start(Sec);
        }


        /// <summary>
        /// Returns the Connect result, or true when already connected.
        /// </summary>
        private async Task<Boolean> LaserX_Connection_Open()
        {
            if (clLaserX == null) LaserX_Init();

            if (!clLaserX.IsConnected) return await clLaserX.Connect();

            return true;
        }

        /// <summary>
        /// Drops the instance after disconnecting, so the next open builds a new one from the
        /// current config MAC.
        /// </summary>
        private async void LaserX_Connection_Close()
        {
            if (clLaserX != null && clLaserX.IsConnected) await clLaserX.Disconnect();

            clLaserX = null;
        }

        private void TimerLaserX_Start(int Sec)
        {
            TimerLaserX_Stop();
            if (Sec == 0) TimerLaserX.Interval = (100); else TimerLaserX.Interval = (Sec * 1000);
            TimerLaserX.Elapsed += TimerLaserX_Elapsed;
            TimerLaserX.Start();
        }

        private async void TimerLaserX_Stop()
        {
            TimerLaserX.Elapsed -= TimerLaserX_Elapsed;
            TimerLaserX.Stop();
        }

        /// <summary>
        /// Stops first so the close runs only once per arming.
        /// </summary>
        private async void TimerLaserX_Elapsed(object sender, ElapsedEventArgs e)
        {
            TimerLaserX_Stop();
            LaserX_Connection_Close();

        }



        /// <summary>
        /// The scanner is filtered to LaserX.PrimaryService. The early return while it is running
        /// keeps the device handlers from being subscribed twice.
        /// </summary>
        private void LaserX_Start_Scan()
        {
            if (clLaserX == null) clLaserX = new LaserX(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.MACAddress_ulong);
            if (_BleScanner == null) _BleScanner = new BleScanner(new List<Guid> { LaserX.PrimaryService });
            if (_BleScanner.IsRunning) return;

            _BleScanner.OnNewDevice += LayerX_On_Scanner_NewDevice;
            _BleScanner.OnDeviceGone += LayerX_On_Scanner_DeviceGone;

            _BleScanner.Start();
        }


        /// <summary>
        /// Handlers are detached only when the scanner exists and is running.
        /// </summary>
        private void LaserX_Stop_Scan()
        {
            if (_BleScanner == null) return;
            if (!_BleScanner.IsRunning) return;
            _BleScanner.OnNewDevice -= LayerX_On_Scanner_NewDevice;
            _BleScanner.OnDeviceGone -= LayerX_On_Scanner_DeviceGone;

            _BleScanner.Stop();
        }

        /// <summary>
        /// wird ausgeführt, wenn ein neues Gert in Reichweite ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LayerX_On_Scanner_NewDevice(object sender, BleScanResult e)
        {
            // Matches the configured MAC against the scanned device's MAC.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.MACAddress_ulong == e.Mac)
            {
                LaserxInRange = true;
            }

        }

        /// <summary>
        /// wird ausgeführt, wenn ein Gert nicht mehr in Reichweite ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LayerX_On_Scanner_DeviceGone(object sender, BleScanResult e)
        {
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.LaserX.MACAddress_ulong == e.Mac)
            {
                // A connected device that drops out of the scan still counts as in range.
                if ((clLaserX != null && !clLaserX.IsConnected) || clLaserX == null) LaserxInRange = false;
            }
        }

        #region Scanner
        private BleScanner _BleScanner = null;
        #endregion Scanner


        private Boolean _LaserxInRange = false;

        public Boolean LaserxInRange
        {
            get { return _LaserxInRange; }
            set
            {
                // Equal values are ignored, so the event and the property notification fire only
                // on actual transitions.
                if (value != _LaserxInRange)
                {
                    _LaserxInRange = value;
                    LaserxInRangeChange?.Invoke(this, _LaserxInRange);
                    NotifyPropertyChanged("LaserxInRange");
                }
            }
        }


        #endregion LaserX - Sensor Steuerung
    }
}
