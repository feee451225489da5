using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace obmeno.ConnectionVS.TCP
{
    /// <summary>
    /// TCP client that Connection can hold beside the realtime client: its state, sending and
    /// closing.
    /// </summary>
    public class AsyncTcpClient : IDisposable
    {
        private TcpClient m_clClient = new TcpClient();

        public bool IsConnected { get { return m_clClient != null && m_clClient.Connected; } }

        public Task Send(ArraySegment<byte> data)
        {
            return m_clClient.GetStream().WriteAsync(data.Array, data.Offset, data.Count);
        }

        public void Disconnect()
        {
            m_clClient?.Close();
        }

        public void Dispose()
        {
            Disconnect();
            m_clClient = null;
        }
    }
}
