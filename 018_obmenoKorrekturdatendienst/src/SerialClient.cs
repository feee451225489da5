using System;
using System.IO.Ports;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Serielle Verbindung zum Rover für Kommunikation: empfangene Bytes kommen über OnReceiving.
    /// </summary>
    internal class SerialClient : IDisposable
    {
        private readonly SerialPort m_Port;

        public event EventHandler<byte[]> OnReceiving;

        public SerialClient(string Port, int BaudRate)
        {
            m_Port = new SerialPort(Port, BaudRate);
            m_Port.DataReceived += Port_DataReceived;
        }

        /// <summary>
        /// Öffnet den Port; false, wenn er nicht geöffnet werden kann
        /// </summary>
        public bool OpenConn()
        {
            try
            {
                if (!m_Port.IsOpen)
                    m_Port.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void CloseConn()
        {
            if (m_Port.IsOpen)
                m_Port.Close();
        }

        public void Transmit(byte[] Daten)
        {
            m_Port.Write(Daten, 0, Daten.Length);
        }

        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] Daten = new byte[m_Port.BytesToRead];
            int Anzahl = m_Port.Read(Daten, 0, Daten.Length);
            if (Anzahl != Daten.Length)
                Array.Resize(ref Daten, Anzahl);

            OnReceiving?.Invoke(this, Daten);
        }

        public void Dispose()
        {
            m_Port.DataReceived -= Port_DataReceived;
            m_Port.Dispose();
        }
    }
}
