/*
 * Keeps an IPv4 TCP socket connected with low latency. Start launches ConnectionLoop, which
 * connects synchronously, raises Connected and runs a blocking ReceiveLoop on its own task,
 * raising DataReceived for each received chunk. When receiving fails or the peer closes, the
 * socket is cleaned up, Disconnected is raised and a reconnect follows after a short delay. Send
 * writes synchronously under a lock.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace obmeno.ConnectionVS.TCP_New
{
    public class RealtimeTcpClient : IDisposable
    {
        private readonly string _host;
        private readonly int _port;

        private Socket _socket;
        private CancellationTokenSource _cts;
        private Task _receiveTask;

        private readonly object _sendLock = new object();

        private volatile bool _running;

        public event Action Connected;
        public event Action Disconnected;
        public event Action<byte[]> DataReceived;

        public bool IsConnected => _socket != null && _socket.Connected;

        public RealtimeTcpClient(string host, int port)
        {
            _host = host;
            _port = port;
        }

        public void Start()
        {
            if (_running) return;

            _running = true;
            _cts = new CancellationTokenSource();

            // The loop task is not kept; Stop ends it only through the token and by closing the
            // socket.
            Task.Run(() => ConnectionLoop(_cts.Token));
        }

        public void Stop()
        {
            _running = false;

            try { _cts.Cancel(); } catch { }

            // Closing the socket makes a blocking Receive throw, which ends ReceiveLoop; the token
            // is checked only between receives.
            Cleanup();
        }

        private async Task ConnectionLoop(CancellationToken token)
        {
            int delay = 100;

            while (!token.IsCancellationRequested)
            {
                try
                {
                    ConnectSocket();
                    Connected?.Invoke();
                    delay = 100;

                    // Start receiver
                    _receiveTask = Task.Run(() => ReceiveLoop(token));

                    await _receiveTask; // wartet bis Fehler
                }
                catch
                {
                    // Fehler → reconnect
                }

                Cleanup();
                Disconnected?.Invoke();

                // The delay starts at 100 ms and doubles up to 2000 ms: 100, 200, 400, 800, 1600,
                // 2000. After Stop, the cancelled token makes Task.Delay throw, which ends the
                // loop.
                await Task.Delay(delay, token);
                delay = Math.Min(delay * 2, 2000);
            }
        }

        private void ConnectSocket()
        {
            _socket = new Socket(AddressFamily.InterNetwork,
                                 SocketType.Stream,
                                 ProtocolType.Tcp);

            // Nagle is off and both socket buffers are 4096 bytes.
            _socket.NoDelay = true;
            _socket.SendBufferSize = 4096;
            _socket.ReceiveBufferSize = 4096;

            _socket.Connect(_host, _port);
        }

        #region Receive

        private void ReceiveLoop(CancellationToken token)
        {
            byte[] buffer = new byte[4096];

            while (!token.IsCancellationRequested)
            {
                int read = _socket.Receive(buffer);

                if (read == 0)
                    throw new Exception("Disconnected");

                byte[] data = new byte[read];
                Buffer.BlockCopy(buffer, 0, data, 0, read);

                DataReceived?.Invoke(data);
            }
        }
        #endregion

        #region Send

        public void Send(byte[] data)
        {
            // Returns without sending when not connected. The lock keeps concurrent sends from
            // interleaving, and socket exceptions reach the caller.
            if (!IsConnected)
                return;

            lock (_sendLock)
            {
                _socket.Send(data, SocketFlags.None);
            }
        }
        #endregion

        private void Cleanup()
        {
            try { _socket?.Shutdown(SocketShutdown.Both); } catch { }
            try { _socket?.Close(); } catch { }

            _socket = null;
        }

        public void Dispose()
        {
            Stop();
            _cts?.Dispose();
        }
    }
}
