using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Korrekturdatendienst
{
    /// <summary>
    /// A small NTRIP caster on 127.0.0.1: "GET /" gets the source table, "GET /mount" with the
    /// right login gets "ICY 200 OK" and, for each GGA line the client sends up, the next block of
    /// Bloecke; a wrong login gets 401 and the connection is closed.
    /// </summary>
    internal sealed class TestCaster : IDisposable
    {
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string m_Login;
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();

        internal readonly List<string> Anfragen = new List<string>();
        internal readonly List<string> GGA = new List<string>();
        internal readonly Queue<byte[][]> Bloecke = new Queue<byte[][]>();
        internal readonly ManualResetEventSlim Geschlossen = new ManualResetEventSlim();

        internal const string Quelltabelle = "STR;MP_NORD;Nord;RTCM 3.2;1004(1),1012(1);2;GPS+GLO;NET;DEU;53.55;9.99;1;0;Test;none;B;N;9600;\r\n"
                                           + "STR;MP_SUED;Sued;RTCM 3.2;1004(1),1012(1);2;GPS+GLO;NET;DEU;48.14;11.58;1;0;Test;none;B;N;9600;\r\n"
                                           + "CAS;127.0.0.1;0;Test;none;0;DEU;0.0;0.0;\r\n"
                                           + "ENDSOURCETABLE\r\n";

        internal int Port { get; private set; }

        internal TestCaster(string User, string Passwort)
        {
            m_Login = Convert.ToBase64String(Encoding.UTF8.GetBytes(User + ":" + Passwort));
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            new Thread(Annehmen) { IsBackground = true }.Start();
        }

        private void Annehmen()
        {
            try
            {
                while (true)
                {
                    TcpClient Client = m_Listener.AcceptTcpClient();
                    lock (m_Clients) m_Clients.Add(Client);
                    new Thread(() => Bedienen(Client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        private static void Schreiben(NetworkStream Stream, string Text)
        {
            byte[] Bytes = Encoding.ASCII.GetBytes(Text);
            Stream.Write(Bytes, 0, Bytes.Length);
        }

        private void Bedienen(TcpClient Client)
        {
            try
            {
                NetworkStream Stream = Client.GetStream();
                StringBuilder Eingang = new StringBuilder();
                byte[] Puffer = new byte[4096];
                bool Angemeldet = false;
                int n;
                while ((n = Stream.Read(Puffer, 0, Puffer.Length)) > 0)
                {
                    Eingang.Append(Encoding.ASCII.GetString(Puffer, 0, n));
                    string Text = Eingang.ToString();
                    if (!Angemeldet)
                    {
                        int Ende = Text.IndexOf("\r\n\r\n");
                        if (Ende < 0) continue;
                        string Anfrage = Text.Substring(0, Ende + 4);
                        Eingang.Remove(0, Ende + 4);
                        lock (Anfragen) Anfragen.Add(Anfrage);
                        if (Anfrage.StartsWith("GET / "))
                        {
                            Schreiben(Stream, "SOURCETABLE 200 OK\r\nServer: Test\r\nContent-Type: text/plain\r\nContent-Length: " + Quelltabelle.Length + "\r\n\r\n" + Quelltabelle);
                            break;
                        }
                        if (!Anfrage.Contains("Authorization: Basic " + m_Login + "\r\n"))
                        {
                            Schreiben(Stream, "HTTP/1.0 401 Unauthorized\r\n\r\n");
                            break;
                        }
                        Schreiben(Stream, "ICY 200 OK\r\n");
                        Angemeldet = true;
                        continue;
                    }
                    int Zeile;
                    while ((Zeile = Eingang.ToString().IndexOf("\r\n")) >= 0)
                    {
                        lock (GGA) GGA.Add(Eingang.ToString(0, Zeile + 2));
                        Eingang.Remove(0, Zeile + 2);
                        byte[][] Teile = null;
                        lock (Bloecke) if (Bloecke.Count > 0) Teile = Bloecke.Dequeue();
                        if (Teile == null) continue;
                        foreach (byte[] Teil in Teile)
                        {
                            Stream.Write(Teil, 0, Teil.Length);
                            Thread.Sleep(300);
                        }
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                Client.Close();
                Geschlossen.Set();
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
            lock (m_Clients) foreach (TcpClient Client in m_Clients) Client.Close();
        }
    }
}
