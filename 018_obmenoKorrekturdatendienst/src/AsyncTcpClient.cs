using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// TCP-Verbindung zum Rover für Kommunikation: verbindet und liest asynchron und gibt jeden
    /// gelesenen Block mit seiner Länge an ResultProcessDelegate.
    /// </summary>
    internal class AsyncTcpClient
    {
        private readonly IPAddress address;
        private readonly int port;
        private readonly TcpClient tcpClient = new TcpClient();
        private const int BufferSize = 1024;

        public ResultProcess_delegate ResultProcessDelegate { get; set; }

        public Encoding Encoding { get; set; } = Encoding.Default;

        public AsyncTcpClient(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        public bool Connected
        {
            get { return tcpClient.Connected; }
        }

        public void Connect()
        {
            tcpClient.BeginConnect(address, port, ConnectCallback, null);
        }

        public void Close()
        {
            tcpClient.Close();
        }

        public void Write(string data)
        {
            Write(Encoding.GetBytes(data));
        }

        public void Write(byte[] bytes)
        {
            tcpClient.GetStream().Write(bytes, 0, bytes.Length);
        }

        private void ConnectCallback(IAsyncResult result)
        {
            try
            {
                tcpClient.EndConnect(result);
                byte[] buffer = new byte[BufferSize];
                tcpClient.GetStream().BeginRead(buffer, 0, buffer.Length, ReadCallback, buffer);
            }
            catch (Exception)
            {
            }
        }

        private void ReadCallback(IAsyncResult result)
        {
            try
            {
                NetworkStream ns = tcpClient.GetStream();
                int bytesRead = ns.EndRead(result);
                // 0 Bytes: die Gegenseite hat geschlossen
                if (bytesRead == 0)
                    return;

                ResultProcess_delegate verarbeiten = ResultProcessDelegate;
                if (verarbeiten != null && !verarbeiten((byte[])result.AsyncState, bytesRead))
                    return;

                byte[] buffer = new byte[BufferSize];
                ns.BeginRead(buffer, 0, buffer.Length, ReadCallback, buffer);
            }
            catch (Exception)
            {
            }
        }
    }
}
