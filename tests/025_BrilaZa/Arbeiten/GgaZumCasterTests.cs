using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using BrilaZa;
using obmeno.ConnectionVS;
using obmeno.Geo;
using obmeno.Korrekturdatendienst;
using obmeno.Receiver.GNSS.RegEx;
using obmeno.Receiver.Konfig;
using Tests.Korrekturdatendienst;
using Tests.MidaRex;
using Xunit;

namespace Tests.BrilaZa.Arbeiten
{
    /// <summary>
    /// Receiver and NTRIP caster on 127.0.0.1, wired as the work page wires
    /// ConnectionManagment; the correction-data service keeps its profile below
    /// C:\obmeno-pilot-data, so the test runs in a child process (MonoPfade).
    /// </summary>
    public class GgaZumCasterTests
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        private static string S(string start, string body)
        {
            int sum = 0;
            foreach (char c in body) sum ^= c;
            return start + body + "*" + sum.ToString("X2") + "\r\n";
        }

        private static T Feld<T>(object Objekt, string Name)
        {
            return (T)Objekt.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Objekt);
        }

        [Fact]
        public void Je_Epoche_geht_eine_GGA_Zeile_zum_Caster()
        {
            if (!MonoPfade.ImKind)
            {
                MonoPfade.ImKindAusfuehren(typeof(GgaZumCasterTests).FullName + "." + nameof(Je_Epoche_geht_eine_GGA_Zeile_zum_Caster), Ordner => { });
                return;
            }
            MonoPfade.Ordner("C:\\obmeno-pilot-data");
            Directory.CreateDirectory("C:/obmeno-pilot-data/OBMENO-Korrekturdaten");
            foreach (string Endung in new[] { "", ".tmp" })
                Assert.Equal(0, symlink(Environment.CurrentDirectory + "/C:\\obmeno-pilot-data\\OBMENO-Korrekturdaten\\KorrekturdatenParameter.xml" + Endung,
                    "C:/obmeno-pilot-data/OBMENO-Korrekturdaten/KorrekturdatenParameter.xml" + Endung));

            using (TestCaster Caster = new TestCaster("u", "pw"))
            {
                MethodInfo Kodieren = typeof(clKDD).Assembly.GetType("obmeno.Korrekturdatendienst.Util").GetMethod("pwdKodieren", BindingFlags.Static | BindingFlags.NonPublic);
                Connector.Daten.ParameterListe = new DatenListe();
                Connector.Daten.ParameterListe.Liste.Add("Test", new Daten { Adresse = "127.0.0.1", Port = Caster.Port, Mountpoint = "MP_NORD", User = "u", Passwort = (string)Kodieren.Invoke(null, new object[] { "pw" }) });
                Connector.Daten.ParameterListe.LetzteAuswahl = "Test";
                DatenListe.Schreiben();

                TcpListener Empfaenger = new TcpListener(IPAddress.Loopback, 0);
                Empfaenger.Start();
                CL_UserConfig clKonfig = new CL_UserConfig();
                clKonfig.Machine_Type = eMaschine.Rover;
                clKonfig.Rover.Connection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", ((IPEndPoint)Empfaenger.LocalEndpoint).Port, true);
                typeof(ConnectionManagment).Assembly.GetType("BrilaZa.CL_OBMENO_Pilot_Global").GetField("m_clUserConfig", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, clKonfig);
                ConnectionManagment clVerbindungen = new ConnectionManagment();
                Connection clVerbindung = Feld<Connection>(clVerbindungen, "m_clConnection_Receiver");
                try
                {
                    var Annahme = Empfaenger.AcceptTcpClientAsync();
                    Assert.True(clVerbindungen.Open());
                    // as BrilaZa_Arbeiten hands the receiver link on
                    clVerbindung.OnReceiving += Feld<CL_Receiver>(clVerbindungen, "m_clReceiver").Connection_OnReceiving_Data;
                    clVerbindung.OnReceiving += Feld<CL_GNSS>(clVerbindungen, "m_clGNSS").Connection_OnReceiving_NEMA;
                    Feld<CL_Receiver>(clVerbindungen, "m_clReceiver").OnTransmitting += clVerbindung.Send;
                    using (TcpClient Rover = Annahme.Result)
                    {
                        NetworkStream Strom = Rover.GetStream();
                        Action<string> Senden = t => { byte[] b = Encoding.ASCII.GetBytes(t); Strom.Write(b, 0, b.Length); Thread.Sleep(300); };
                        // a proNIVO receiver taking its corrections over the link, several data changes
                        Senden(S("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001"));
                        Senden(S("#", "GET,SERIAL,SN42"));
                        Senden(S("#", "GET,DATALINK,BLUETOOTH"));
                        Senden(S("#", "GET,MODE,ROVER"));
                        Senden(S("#", "GET,RADIO,5,2,LOW,V001,V1.00,407.0000|450.02500|414.0000,0|1"));
                        for (int i = 0; i < 50 && Feld<clKDD>(clVerbindungen, "m_clKDD").Status != 2; i++) Thread.Sleep(100);

                        string[] Epochen = { S("$", "GPGGA,123520.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001"),
                                             S("$", "GPGGA,123521.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001") };
                        foreach (string Epoche in Epochen) Senden(Epoche);
                        Thread.Sleep(500);
                        lock (Caster.GGA) Assert.Equal(Epochen, Caster.GGA);
                    }
                }
                finally
                {
                    clVerbindungen.Close(0);
                    Thread.Sleep(500);
                    Empfaenger.Stop();
                }
            }
        }
    }
}
