using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using obmeno.Util;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Wraps a TcpClient. Connecting and reading run asynchronously, and every completed read
    /// raises OnReceiving with the bytes it read. Writes return before the bytes are sent.
    /// </summary>
    internal class AsyncTCPClientExtend
    {
        private IPAddress[] addresses;
        private int port;
        private WaitHandle addressesSet;
        private TcpClient tcpClient;
        private IAsyncResult result;
        int m_nBufferSize = 10000;

        public event EventHandler<byte[]> OnReceiving;

        /// <summary>
        /// Gets each read block with its length after OnReceiving (Kommunikation's rover link);
        /// false ends the reading.
        /// </summary>
        public ResultProcess_delegate ResultProcessDelegate { get; set; }

        /// <summary>
        /// Applies only to buffers allocated later, at the next connect or after the next completed
        /// read. A read already pending keeps its old size.
        /// </summary>
        public int BufferSize
        {
            get { return m_nBufferSize; }

            set { m_nBufferSize = value; }
        }

        public AsyncTCPClientExtend(IPAddress address, int port)
            : this(new IPAddress[] { address }, port)
        {
        }

        public AsyncTCPClientExtend(IPAddress[] addresses, int port)
            : this(port)
        {
            this.addresses = addresses;
        }

        private AsyncTCPClientExtend(int port)
        {
            if (port < 0) throw new ArgumentException();
            this.port = port;
            this.tcpClient = new TcpClient();
            Encoding = Encoding.Default;
        }

        /// <summary>
        /// The host name is resolved in the background. Connect blocks on addressesSet until
        /// GetHostAddressesCallback has stored the addresses.
        /// </summary>
        public AsyncTCPClientExtend(string hostNameOrAddress, int port)
            : this(port)
        {
            // Set handle to do blocking read of address in Connect()
            this.addressesSet = new AutoResetEvent(false);
            
            Dns.BeginGetHostAddresses(hostNameOrAddress, GetHostAddressesCallback, null);
        }


        public Encoding Encoding { get; set; }

        public bool Connected
        {
            get { return tcpClient != null && tcpClient.Connected; }
        }

        public void Connect()
        {
            if(addressesSet != null) 
            {
                try
                {
                    // An AutoResetEvent is set once here and the wait consumes that signal. A
                    // second Connect on an instance built from a host name would block
                    // indefinitely.
                    addressesSet.WaitOne();
                }
                catch (Exception)
                {
                }
            }
            
            try
            {
                // Exceptions are swallowed. If BeginConnect throws, result stays null and
                // CheckConnection reports false.
                this.result = tcpClient.BeginConnect(addresses, port, ConnectCallback, null);
            }
            catch {}
        }

        public void Close()
        {
            try { tcpClient.Close(); }
            catch { }
            
            // With result null, CheckConnection returns false after Close.
            result = null;
        }
        
        public void Write(string data)
        {
            byte[] bytes = Encoding.GetBytes(data);
            this.Write(bytes);
        }

        public void Write(byte[] bytes)
        {
            // GetStream throws when the client is not connected. That is the error a caller's try
            // around Write can catch; errors from EndWrite (peer has closed) end in WriteCallback.
            tcpClient.GetStream().BeginWrite(bytes, 0, bytes.Length, WriteCallback, null);
        }

        private void WriteCallback(IAsyncResult result)
        {
            try { tcpClient.GetStream().EndWrite(result); }
            catch { }
        }

        private void ConnectCallback(IAsyncResult result)
        {
            // BeginConnect with all addresses calls back once, after the last address was tried.
            try { tcpClient.EndConnect(result); }
            catch
            {
                return;
            }

            // we got connected
            NetworkStream ns = tcpClient.GetStream();
            
            // A fresh buffer for each read, passed as state, so ReadCallback hands out exactly the
            // array this read filled.
            byte[] buffer = new byte[m_nBufferSize];

            if (ns != null)
            {
                try 
                {
                    ns.BeginRead(buffer, 0, m_nBufferSize, ReadCallback, buffer);
                }
                catch (Exception)
                {
                }
            }
        }

        private void ReadCallback(IAsyncResult result)
        {
            NetworkStream networkStream;
            int bytesRead;

            // get the state
            try {
                networkStream = tcpClient.GetStream();
                bytesRead = networkStream.EndRead(result);
            }
            catch { return; }
            
            // Zero bytes means the remote side closed. The read loop ends without notifying
            // anyone.
            if (bytesRead == 0) {
                return;
            }

            // call the parent
            byte[] bytes = result.AsyncState as byte[];

            // Handlers get just the bytesRead bytes, not the unused tail of the buffer.
            if (OnReceiving != null)
            {
                Array.Resize(ref bytes, bytesRead);
                OnReceiving(this, bytes);
            }

            ResultProcess_delegate verarbeiten = ResultProcessDelegate;
            if (verarbeiten != null && !verarbeiten(bytes, bytesRead))
                return;

            // queue the next read
            try
            {
                // We need to rearrange the buffer. Otherwise we lose the last part of a message
                byte[] buffer = new byte[m_nBufferSize];
                networkStream.BeginRead(buffer, 0, m_nBufferSize, ReadCallback, buffer);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("(ReadCallback) Error reading from network stream: " + ex.Message);
            }
        }

        private void GetHostAddressesCallback(IAsyncResult result)
        {
            // On failure addresses keeps its previous value. The event is still set so Connect
            // does not hang.
            try { addresses = Dns.EndGetHostAddresses(result); }
            catch { }
            
            ((AutoResetEvent) addressesSet).Set();
        }


        /// <summary>
        /// Verbindungscheck
        /// </summary>
        /// <returns>true = OK</returns>
        public bool CheckConnection() //-V3107
        {
            // Waits up to 5000 ms for the connect attempt to complete. The result says whether the
            // attempt left the client connected.
            if (result == null)
                return false;

            WaitHandle wh = result.AsyncWaitHandle;
            NetworkStream ns = null;
            try
            {
                if (!result.AsyncWaitHandle.WaitOne(5000, false))
                {
                    wh.Close();

                    if (ns != null)
                    {
                        ns.Close();
                        ns.Dispose();
                        ns = null;
                    }

                    return false;
                }
            }
            catch
            {

            }
            finally
            {
                wh.Close();

                if (ns != null)
                {
                    ns.Close();
                    ns.Dispose();
                    ns = null;
                }
            }

            return tcpClient.Connected;
        }
    }
}
