/*
 * Keeps a raw TCP connection alive in the background. Start runs RunAsync on the thread pool,
 * which connects, raises Connected, then reads chunks until the peer closes or an error occurs,
 * raising MessageReceived for each chunk. Any failure other than cancellation leads to Cleanup,
 * Disconnected and a growing pause before the next attempt. Stop cancels the loop, waits for it
 * and cleans up. SendAsync writes to the current stream one write at a time.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace obmeno.ConnectionVS.TCP_New
{
    public class AutoReconnectTcpClient : IDisposable
    {
        private readonly string _host;
        private readonly int _port;

        private TcpClient _tcpClient;
        private NetworkStream _stream;

        private CancellationTokenSource _cts;
        private Task _workerTask;
        private volatile bool _isRunning;

        public bool IsConnected => _tcpClient != null && _tcpClient.Connected;

        public event Action Connected;
        public event Action Disconnected;
        public event Action<byte[]> MessageReceived;

        #region Config

        private readonly TimeSpan _initialReconnectDelay = TimeSpan.FromSeconds(1);
        private readonly TimeSpan _maxReconnectDelay = TimeSpan.FromSeconds(30);

        #endregion

        public AutoReconnectTcpClient(string host, int port)
        {
            _host = host;
            _port = port;
        }

        #region Start / Stop

        public void Start()
        {
            if (_isRunning)
                return;

            _isRunning = true;
            _cts = new CancellationTokenSource();

            // The worker task is kept so Stop can wait for it to end.
            _workerTask = Task.Run(() => RunAsync(_cts.Token));
        }

        public void Stop()
        {
            if (!_isRunning)
                return;

            _isRunning = false;

            try
            {
                _cts.Cancel();
                _workerTask?.Wait();
            }
            catch { }

            Cleanup();
        }

        #endregion

        #region Main Loop

        private async Task RunAsync(CancellationToken token)
        {
            var delay = _initialReconnectDelay;

            while (!token.IsCancellationRequested)
            {
                try
                {
                    await ConnectAsync(token);

                    Connected?.Invoke();
                    delay = _initialReconnectDelay; // Reset Backoff

                    await ReceiveLoopAsync(token);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation leaves the loop without Cleanup or Disconnected; Stop calls
                    // Cleanup afterwards.
                    break;
                }
                catch
                {
                    // Fehler -> Reconnect
                }

                // This also runs after a failed connect, so Disconnected can fire without a
                // Connected before it.
                Cleanup();
                Disconnected?.Invoke();

                try
                {
                    // A cancelled wait is swallowed and the loop condition then ends the loop.
                    // Otherwise the pause doubles, capped at 30 s: 1, 2, 4, 8, 16, 30, 30 s, and a
                    // successful connect resets it to 1 s.
                    await Task.Delay(delay, token);
                }
                catch { }

                // Exponential Backoff (max begrenzt)
                delay = TimeSpan.FromMilliseconds(
                    Math.Min(delay.TotalMilliseconds * 2, _maxReconnectDelay.TotalMilliseconds));
            }
        }
        #endregion

        #region Connect

        private async Task ConnectAsync(CancellationToken token)
        {
            // A new client is made for each attempt, with Nagle disabled so small writes go out at
            // once. The connect takes no token, so Stop waits for a pending connect to finish or
            // fail.
            _tcpClient = new TcpClient();
            _tcpClient.NoDelay = true;

            await _tcpClient.ConnectAsync(_host, _port);

            _stream = _tcpClient.GetStream();
        }
        #endregion

        #region Receive

        private async Task ReceiveLoopAsync(CancellationToken token)
        {
            byte[] buffer = new byte[4096];

            while (!token.IsCancellationRequested)
            {
                int read = await _stream.ReadAsync(buffer, 0, buffer.Length, token);

                // A zero-byte read means the peer closed; throwing sends this into the reconnect
                // path.
                if (read == 0)
                    throw new Exception("Server hat Verbindung geschlossen.");

                // Each chunk is copied because buffer is reused. Chunks follow TCP read
                // boundaries, not message boundaries.
                byte[] data = new byte[read];
                Buffer.BlockCopy(buffer, 0, data, 0, read);

                MessageReceived?.Invoke(data);
            }
        }

        #endregion

        #region Send
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        public async Task SendAsync(byte[] message)
        {
            // Returns without sending while disconnected, and write errors are swallowed, so a
            // send can be lost without notice.
            if (!IsConnected)
                return;

            await _sendLock.WaitAsync();
            try
            {
                await _stream.WriteAsync(message, 0, message.Length);
            }
            catch
            {
            }
            finally
            {
                _sendLock.Release();
            }
        }

        #endregion

        #region Cleanup

        private void Cleanup()
        {
            // Each close has its own guard, so a failing one does not skip the other.
            try { _stream?.Close(); } catch { }
            try { _tcpClient?.Close(); } catch { }

            _stream = null;
            _tcpClient = null;
        }

        #endregion

        public void Dispose()
        {
            Stop();
            _cts?.Dispose();
            _sendLock.Dispose();
        }
    }
}
