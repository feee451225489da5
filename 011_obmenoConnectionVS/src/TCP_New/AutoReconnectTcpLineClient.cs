/*
 * Keeps a line-oriented TCP connection alive in the background. It uses the same connect, read,
 * clean-up and back-off cycle as AutoReconnectTcpClient, but reads and writes whole text lines.
 * Each received line, without its terminator, is raised through LineReceived as ASCII bytes.
 * SendLineAsync turns bytes into one line and writes it through an auto-flushing writer. Stop
 * cancels the background task and waits for it before releasing the stream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace obmeno.ConnectionVS.TCP_New
{
    public class AutoReconnectTcpLineClient : IDisposable
    {
        private readonly string _host;
        private readonly int _port;

        private TcpClient _tcpClient;
        private NetworkStream _stream;
        private StreamReader _reader;
        private StreamWriter _writer;

        private CancellationTokenSource _cts;
        private Task _workerTask;
        private volatile bool _isRunning;

        public bool IsConnected => _tcpClient != null && _tcpClient.Connected;

        public event Action Connected;
        public event Action Disconnected;
        public event Action<byte[]> LineReceived;

        #region Config

        private readonly TimeSpan _initialReconnectDelay = TimeSpan.FromSeconds(1);
        private readonly TimeSpan _maxReconnectDelay = TimeSpan.FromSeconds(30);

        #endregion

        public AutoReconnectTcpLineClient(string host, int port)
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
                    await ConnectAsync();

                    Connected?.Invoke();
                    delay = _initialReconnectDelay; // Reset Backoff

                    await ReceiveLoopAsync(token);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch
                {
                    // Fehler -> Reconnect
                }

                Cleanup();
                Disconnected?.Invoke();

                try
                {
                    // The pause between attempts doubles from 1 s up to 30 s and resets to 1 s
                    // after a successful connect. A cancelled wait is swallowed and ends the loop.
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

        private async Task ConnectAsync()
        {
            _tcpClient = new TcpClient();

            await _tcpClient.ConnectAsync(_host, _port);

            _stream = _tcpClient.GetStream();

            // Lines are read as UTF-8, and the writer uses UTF-8 without a byte order mark.
            // AutoFlush makes each WriteLineAsync reach the socket at once instead of waiting in
            // the writer's buffer.
            _reader = new StreamReader(_stream, Encoding.UTF8);
            _writer = new StreamWriter(_stream, new UTF8Encoding(false))
            {
                // WICHTIG: Autoflush aktivieren
                AutoFlush = true
            };
        }
        #endregion

        #region Receive

        private async Task ReceiveLoopAsync(CancellationToken token)
        {
            // The client is captured so the registration closes the connection this loop opened,
            // even after the fields are replaced.
            var client = _tcpClient;
            // Cancellation closes the connection, which ends a pending read.
            using (token.Register(() => { try { client?.Close(); } catch { } }))
            {
                while (!token.IsCancellationRequested)
                {
                    // ReadLineAsync takes no token, so on Stop the close makes it fail. That goes
                    // to the general catch in RunAsync, which raises Disconnected; the following
                    // Task.Delay then returns at once on the cancelled token.
                    string line = await _reader.ReadLineAsync();

                    // Null means the stream ended because the server closed; throwing sends the
                    // loop into reconnect.
                    if (line == null)
                        throw new Exception("Server hat Verbindung geschlossen.");

                    // Characters outside ASCII become '?' when the line is encoded again.
                    LineReceived?.Invoke(Encoding.ASCII.GetBytes(line));
                }
            }
        }

        #endregion

        #region Send
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        public async Task SendLineAsync(byte[] data)
        {
            // The bytes are read as ASCII, so values above 127 become '?', and written with the
            // writer's NewLine appended. Nothing is sent while disconnected, and write errors are
            // swallowed.
            string line = Encoding.ASCII.GetString(data, 0, data.Length);

            if (!IsConnected)
                return;

            await _sendLock.WaitAsync();
            try
            {
                await _writer.WriteLineAsync(line);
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
            // The reader and writer are closed before the stream and client they wrap, each under
            // its own guard.
            try { _reader?.Close(); } catch { }
            try { _writer?.Close(); } catch { }
            try { _stream?.Close(); } catch { }
            try { _tcpClient?.Close(); } catch { }

            _reader = null;
            _writer = null;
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
