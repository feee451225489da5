using System;
using System.Net.Sockets;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Prüft, ob unter Adresse und Port eine TCP-Verbindung zustande kommt
    /// </summary>
    internal static class TestConnection
    {
        /// <summary>
        /// true, wenn die Verbindung innerhalb von Timeout Millisekunden aufgebaut ist; sie wird
        /// gleich wieder geschlossen.
        /// </summary>
        internal static bool TestTcpConnection(string Adresse, int Port, int Timeout)
        {
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    IAsyncResult result = client.BeginConnect(Adresse, Port, null, null);
                    if (!result.AsyncWaitHandle.WaitOne(Timeout))
                        return false;

                    client.EndConnect(result);
                    return client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
