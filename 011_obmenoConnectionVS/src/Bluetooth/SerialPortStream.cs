using System;

namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Serial link that Connection opens for a COM port (a Bluetooth SPP port shows up as one);
    /// its enums (Handshake, Parity, StopBits, SerialData, ...) lie beside it in this folder.
    /// It hands on to System.IO.Ports.SerialPort. Open reports failure by its result instead of an
    /// exception.
    /// </summary>
    public class SerialPortStream : IDisposable
    {
        private readonly System.IO.Ports.SerialPort m_clPort = new System.IO.Ports.SerialPort();

        /// <summary>
        /// Raised on the port's own thread when bytes have arrived; read them with ReadExisting.
        /// </summary>
        public event EventHandler<SerialDataReceivedEventArgs> DataReceived;

        public SerialPortStream()
        {
            m_clPort.DataReceived += (s, e) => DataReceived?.Invoke(this, new SerialDataReceivedEventArgs((SerialData)e.EventType));
        }

        public string PortName { get { return m_clPort.PortName; } set { m_clPort.PortName = value; } }
        public int BaudRate { get { return m_clPort.BaudRate; } set { m_clPort.BaudRate = value; } }
        public int ReadTimeout { get { return m_clPort.ReadTimeout; } set { m_clPort.ReadTimeout = value; } }
        public bool IsOpen { get { return m_clPort.IsOpen; } }

        /// <summary>
        /// Opens the port; false when it is missing, in use or the settings are refused.
        /// </summary>
        public bool Open()
        {
            try
            {
                m_clPort.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True while the port is open.
        /// </summary>
        public bool CheckConnection()
        {
            return m_clPort.IsOpen;
        }

        public string ReadExisting()
        {
            return m_clPort.ReadExisting();
        }

        public void Write(byte[] buffer)
        {
            m_clPort.Write(buffer, 0, buffer.Length);
        }

        public void Close()
        {
            m_clPort.Close();
        }

        public void Dispose()
        {
            m_clPort.Dispose();
        }
    }

    /// <summary>
    /// Data of the SerialPortStream.DataReceived event.
    /// </summary>
    public class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs(SerialData eventType)
        {
            EventType = eventType;
        }

        public SerialData EventType { get; private set; }
    }
}
