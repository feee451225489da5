using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using obmeno.ConnectionVS;
using obmeno.ConnectionVS.TCP_New;
using Xunit;

namespace Tests.ConnectionVS
{
    public class ConnectionTests
    {
        private static TcpListener StartServer(out int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return listener;
        }

        private static string ReadLine(NetworkStream stream)
        {
            stream.ReadTimeout = 5000;
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n') sb.Append((char)b);
            return sb.ToString();
        }

        [Fact]
        public void Tcp_open_receive_send_close_and_open_again()
        {
            int port;
            TcpListener listener = StartServer(out port);
            Connection conn = new Connection();
            StringBuilder received = new StringBuilder();
            ManualResetEventSlim gotData = new ManualResetEventSlim();
            ManualResetEventSlim statusUp = new ManualResetEventSlim();
            conn.OnReceiving += (s, e) => { lock (received) { received.Append(Encoding.ASCII.GetString(e.Response)); if (received.ToString().Contains("*5C\r\n")) gotData.Set(); } };
            conn.OnStatusChange += (s, e) => { if (e.Message) statusUp.Set(); };
            try
            {
                for (int round = 0; round < 2; round++)
                {
                    gotData.Reset(); statusUp.Reset();
                    lock (received) received.Clear();
                    var accept = listener.AcceptTcpClientAsync();
                    Assert.True(conn.OpenConnection(true, "127.0.0.1", port, 5000, 100, eConnection_Use.USE_device));
                    Assert.True(accept.Wait(5000));
                    using (TcpClient server = accept.Result)
                    {
                        NetworkStream stream = server.GetStream();
                        byte[] nmea = Encoding.ASCII.GetBytes("$GPHDT,123.4,T*3B\r\n$GPHDT,0.5,T*5C\r\n");
                        stream.Write(nmea, 0, 10);
                        Thread.Sleep(50);
                        stream.Write(nmea, 10, nmea.Length - 10);
                        Assert.True(gotData.Wait(5000));
                        lock (received) Assert.Equal(Encoding.ASCII.GetString(nmea), received.ToString());
                        Assert.True(statusUp.Wait(5000));
                        Assert.True(conn.IsOpen);

                        conn.Send("$PASHQ,RID\r\n");
                        Assert.Equal("$PASHQ,RID\r", ReadLine(stream));

                        conn.CloseConnection();
                        Assert.False(conn.IsOpen);
                        Assert.Equal(0, stream.Read(new byte[16], 0, 16));
                    }
                }
            }
            finally
            {
                conn.CloseConnection();
                listener.Stop();
            }
        }

        [Fact]
        public void Line_client_sends_without_BOM_and_Stop_ends_while_connected()
        {
            int port;
            TcpListener listener = StartServer(out port);
            AutoReconnectTcpLineClient client = new AutoReconnectTcpLineClient("127.0.0.1", port);
            ManualResetEventSlim connected = new ManualResetEventSlim();
            client.Connected += () => connected.Set();
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                client.Start();
                Assert.True(accept.Wait(5000));
                using (TcpClient server = accept.Result)
                {
                    Assert.True(connected.Wait(5000));
                    Assert.True(client.SendLineAsync(Encoding.ASCII.GetBytes("$PASHQ,RID")).Wait(5000));
                    Assert.Equal("$PASHQ,RID", ReadLine(server.GetStream()).TrimEnd('\r'));
                    // The server sends nothing more; Stop still ends the receive loop.
                    Assert.True(Task.Run(() => client.Stop()).Wait(5000));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Refused_port_raises_OpenConnection_Fail()
        {
            int port;
            TcpListener listener = StartServer(out port);
            listener.Stop();
            Connection conn = new Connection();
            List<eConnectionError> errors = new List<eConnectionError>();
            conn.OnException += (s, e) => errors.Add(e.Message);
            try
            {
                Assert.False(conn.OpenConnection(true, "127.0.0.1", port, 5000, 100, eConnection_Use.USE_device));
                Assert.Equal(1, errors.Count);
                Assert.Equal(eConnectionError.OpenConnection_Fail, errors[0]);
                Assert.False(conn.IsOpen);
            }
            finally
            {
                conn.CloseConnection();
            }
        }
    }
}
