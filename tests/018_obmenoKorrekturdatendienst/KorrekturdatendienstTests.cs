using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvraRio;
using obmeno.ConnectionVS;
using obmeno.Korrekturdatendienst;
using OBMENOMessageBoxen;
using Tests.MidaRex;
using Xunit;
using static Tests.EvraRio.Bedienung;
using static Tests.Korrekturdatendienst.Bedienen;

namespace Tests.Korrekturdatendienst
{
    /// <summary>
    /// The profiles live at C:\obmeno-pilot-data\OBMENO-Korrekturdaten and the log of the
    /// connection goes below C:\obmeno-pilot-data\(program): each test runs in a child process in
    /// a temp folder (MonoPfade), which is removed afterwards.
    /// </summary>
    [Collection("WinForms")]
    public class KorrekturdatendienstTests
    {
        private const string Datei = @"C:\obmeno-pilot-data\OBMENO-Korrekturdaten\KorrekturdatenParameter.xml";
        private const string Gga = "$GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001*5A\r\n";

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        private static bool ImKind(string Methode)
        {
            if (MonoPfade.ImKind)
            {
                MonoPfade.Ordner("C:\\obmeno-pilot-data");
                // Mono takes the profile file (and its .tmp) under its literal name (one name with
                // backslashes) in File.Exists/Move/Replace and under the mapped path in streams:
                // the mapped names link to the literal ones.
                Directory.CreateDirectory("C:/obmeno-pilot-data/OBMENO-Korrekturdaten");
                foreach (string Endung in new[] { "", ".tmp" })
                    Assert.Equal(0, symlink(Environment.CurrentDirectory + "/" + Datei + Endung, "C:/obmeno-pilot-data/OBMENO-Korrekturdaten/KorrekturdatenParameter.xml" + Endung));
                return true;
            }
            MonoPfade.ImKindAusfuehren(typeof(KorrekturdatendienstTests).FullName + "." + Methode, Ordner => { });
            return false;
        }

        /// <summary>
        /// Writes one profile as the program stores it (password encoded by the program's coder).
        /// </summary>
        private static void Profil(int Port, string Passwort)
        {
            MethodInfo Kodieren = typeof(clKDD).Assembly.GetType("obmeno.Korrekturdatendienst.Util").GetMethod("pwdKodieren", BindingFlags.Static | BindingFlags.NonPublic);
            Connector.Daten.ParameterListe = new DatenListe();
            Connector.Daten.ParameterListe.Liste.Add("Test", new Daten { Adresse = "127.0.0.1", Port = Port, Mountpoint = "MP_NORD", User = "u", Passwort = (string)Kodieren.Invoke(null, new object[] { Passwort }) });
            Connector.Daten.ParameterListe.LetzteAuswahl = "Test";
            DatenListe.Schreiben();
        }

        /// <summary>
        /// The receiver behind the program's receiver link (011 Connection) on 127.0.0.1.
        /// </summary>
        private sealed class Empfaenger : IDisposable
        {
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<byte> m_Bytes = new List<byte>();
            internal readonly Connection Verbindung = new Connection();

            internal Empfaenger()
            {
                m_Listener.Start();
                var Annahme = m_Listener.AcceptTcpClientAsync();
                Assert.True(Verbindung.OpenConnection(true, "127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port, 5000, 1000, eConnection_Use.USE_device));
                TcpClient Client = Annahme.Result;
                new Thread(() =>
                {
                    byte[] Puffer = new byte[4096];
                    int n;
                    try { while ((n = Client.GetStream().Read(Puffer, 0, Puffer.Length)) > 0) lock (m_Bytes) m_Bytes.AddRange(Puffer.Take(n)); }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// The bytes received so far, once at least Anzahl have come (or after 10 s).
            /// </summary>
            internal byte[] Bytes(int Anzahl)
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (m_Bytes) if (m_Bytes.Count >= Anzahl) break;
                    Thread.Sleep(100);
                }
                Thread.Sleep(200);
                lock (m_Bytes) { byte[] b = m_Bytes.ToArray(); m_Bytes.Clear(); return b; }
            }

            public void Dispose()
            {
                Verbindung.CloseConnection();
                m_Listener.Stop();
            }
        }

        [Fact]
        public void Profile_AnlegenAuswaehlenAktivierenLoeschen_GespeichertMitKodiertemPasswort()
        {
            if (!ImKind(nameof(Profile_AnlegenAuswaehlenAktivierenLoeschen_GespeichertMitKodiertemPasswort))) return;

            Action<NTRIP, string, string, string> Ausfuellen = (f, Mountpoint, Passwort, Taste) =>
            {
                Feld<TextBox>(f, "TXT_Adresse").Text = "127.0.0.1";
                Feld<TextBox>(f, "TXT_Port").Text = "2101";
                Feld<TextBox>(f, "TXT_Mountpoint").Text = Mountpoint;
                Feld<TextBox>(f, "TXT_User").Text = "nutzer";
                Feld<TextBox>(f, "TXT_Passwort").Text = Passwort;
                Feld<Button>(f, Taste).PerformClick();
            };
            Action Zeigen = () => NTRIP.Parameter("", new Point(0, 0), "de-DE");

            // new profile NORD (name typed on the on-screen keyboard), OK saves it
            Ablauf(Zeigen,
                Schritt<NTRIP>(f => Spaeter(f, () => Feld<Button>(f, "BTN_New").PerformClick())),
                Schritt<neueTastatur>(t => { Tippe(t, "N", "O", "R", "D"); Feld<Button>(t, "BTN_OK").PerformClick(); }),
                Schritt<NTRIP>(f => Ausfuellen(f, "MP_NORD", "Geheim-1", "BTN_Ende")));
            // NORD is shown again; new profile SUED, service switched off, OK
            Ablauf(Zeigen,
                Schritt<NTRIP>(f =>
                {
                    Assert.Equal("NORD", Feld<ComboBox>(f, "CBO_Namen").SelectedItem);
                    Assert.Equal("Geheim-1", Feld<TextBox>(f, "TXT_Passwort").Text);
                    Spaeter(f, () => Feld<Button>(f, "BTN_New").PerformClick());
                }),
                Schritt<neueTastatur>(t => { Tippe(t, "S", "U", "E", "D"); Feld<Button>(t, "BTN_OK").PerformClick(); }),
                Schritt<NTRIP>(f =>
                {
                    Feld<CheckBox>(f, "CHK_Aktiv").Checked = false;
                    Assert.False(Feld<Panel>(f, "PNL_Daten").Enabled);
                    Ausfuellen(f, "MP_SUED", "Geheim-2", "BTN_Ende");
                }));

            string Xml = File.ReadAllText(Datei);
            Assert.DoesNotContain("Geheim-", Xml);
            DatenListe.Lesen();
            Assert.Equal(new[] { "NORD", "SUED" }, Connector.Daten.ListeNamen);
            Assert.Equal("SUED", Connector.Daten.ParameterListe.LetzteAuswahl);
            Assert.Equal("MP_SUED", Connector.Daten.Parameter.Mountpoint);
            Assert.False(Connector.Daten.Parameter.Aktiv);
            Assert.Equal("MP_NORD", Connector.Daten.ParameterListe.Liste["NORD"].Mountpoint);
            // switching the service off on the new SUED leaves NORD as it was
            Assert.True(Connector.Daten.ParameterListe.Liste["NORD"].Aktiv);

            // rename NORD to WEST, as stored
            DatenListe.Umbenennen("NORD", "WEST");
            DatenListe.Schreiben();

            // SUED is shown; switching the service on asks first; WEST is chosen and deleted,
            // SUED is left and OK keeps it
            Ablauf(Zeigen,
                Schritt<NTRIP>(f =>
                {
                    Assert.Equal("SUED", Feld<ComboBox>(f, "CBO_Namen").SelectedItem);
                    Assert.False(Feld<CheckBox>(f, "CHK_Aktiv").Checked);
                    Spaeter(f, () => Feld<CheckBox>(f, "CHK_Aktiv").Checked = true);
                }),
                Schritt<ObmenoMessageBox>(b => Tippe(b, "OK")),
                Schritt<NTRIP>(f =>
                {
                    Assert.True(Feld<Panel>(f, "PNL_Daten").Enabled);
                    Feld<ComboBox>(f, "CBO_Namen").SelectedItem = "WEST";
                    Assert.Equal("MP_NORD", Feld<TextBox>(f, "TXT_Mountpoint").Text);
                    Assert.Equal("Geheim-1", Feld<TextBox>(f, "TXT_Passwort").Text);
                    Feld<Button>(f, "BTN_Delete").PerformClick();
                    Assert.Equal("SUED", Feld<ComboBox>(f, "CBO_Namen").SelectedItem);
                    Assert.Equal("Geheim-2", Feld<TextBox>(f, "TXT_Passwort").Text);
                    Feld<Button>(f, "BTN_Ende").PerformClick();
                }));

            DatenListe.Lesen();
            Assert.Equal(new[] { "SUED" }, Connector.Daten.ListeNamen);
            Assert.True(Connector.Daten.Parameter.Aktiv);
            Assert.Equal("nutzer", Connector.Daten.Parameter.User);
            Assert.Equal(2101, Connector.Daten.Parameter.Port);

            // a cleared port field is saved as no port (0), as a new profile has it
            Ablauf(Zeigen, Schritt<NTRIP>(f => { Feld<TextBox>(f, "TXT_Port").Text = ""; Feld<Button>(f, "BTN_Ende").PerformClick(); }));
            DatenListe.Lesen();
            Assert.Equal(0, Connector.Daten.Parameter.Port);
        }

        [Fact]
        public void Mountpointsuche_ZeigtStreamsDerQuelltabelle_UebernimmtGewaehlten()
        {
            if (!ImKind(nameof(Mountpointsuche_ZeigtStreamsDerQuelltabelle_UebernimmtGewaehlten))) return;

            using (TestCaster Caster = new TestCaster("u", "pw"))
            {
                Ablauf(() => NTRIP.Parameter("", new Point(0, 0), "de-DE"),
                    Schritt<NTRIP>(f =>
                    {
                        Feld<TextBox>(f, "TXT_Adresse").Text = "127.0.0.1";
                        Feld<TextBox>(f, "TXT_Port").Text = Caster.Port.ToString();
                        Feld<TextBox>(f, "TXT_Mountpoint").Text = "MP_SUED";
                        Spaeter(f, () => Feld<Button>(f, "BTN_Mountpoint_Suchen").PerformClick());
                    }),
                    Schritt<FRM_Mountpoint>(m =>
                    {
                        DataGridView Liste = Feld<DataGridView>(m, "GRID_Mountpoint");
                        Assert.Equal(new[] { "MP_NORD|Nord|RTCM 3.2", "MP_SUED|Sued|RTCM 3.2" },
                            Liste.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
                        // the stream typed before (MP_SUED) is the current row
                        Assert.Equal(1, Liste.CurrentCell.RowIndex);
                        Liste.CurrentCell = Liste.Rows[0].Cells[0];
                        Feld<Button>(m, "BTN_Mointpoint_Uebernehmen").PerformClick();
                    }),
                    Schritt<NTRIP>(f =>
                    {
                        Assert.Equal("MP_NORD", Feld<TextBox>(f, "TXT_Mountpoint").Text);
                        Feld<Button>(f, "BTN_Abbruch").PerformClick();
                    }));
                Assert.StartsWith("GET / HTTP/1.1\r\n", Caster.Anfragen.Single());
            }
        }

        [Fact]
        public void StartenGeo_MeldetAn_GibtKorrekturdatenAnEmpfaenger_SendetGGA_FalschesPasswortBleibtUnangemeldet()
        {
            if (!ImKind(nameof(StartenGeo_MeldetAn_GibtKorrekturdatenAnEmpfaenger_SendetGGA_FalschesPasswortBleibtUnangemeldet))) return;

            using (TestCaster Caster = new TestCaster("u", "pw"))
            using (Empfaenger Rover = new Empfaenger())
            {
                Profil(Caster.Port, "pw");
                // an RTCM 3 message whose last CRC byte is zero
                byte[] Korrektur = { 0xD3, 0x00, 0x02, 0x3E, 0xD0, 0x11, 0x22, 0x00 };
                Caster.Bloecke.Enqueue(new[] { Korrektur });

                // as 025 (ConnectionManagment.KDD_Open) joins it
                clKDD KDD = new clKDD();
                Assert.True(KDD.Starten_GEO(false));
                KDD.OnReceiving_Delegate = Rover.Verbindung.Send_CorrData;
                Assert.Equal(2, KDD.Status);
                string Anfrage = Caster.Anfragen.Single();
                Assert.StartsWith("GET /MP_NORD HTTP/1.1\r\n", Anfrage);
                Assert.Contains("Ntrip-Version: Ntrip/2.0\r\n", Anfrage);

                KDD.GGA_Send(Gga);
                Assert.Equal(Korrektur, Rover.Bytes(Korrektur.Length));
                Assert.Equal(new[] { Gga }, Caster.GGA);

                KDD.Beenden_GEO();
                Assert.Equal(0, KDD.Status);
                Assert.True(Caster.Geschlossen.Wait(5000));
                // the version that logged in is kept for the next start
                DatenListe.Lesen();
                Assert.Equal(2, Connector.Daten.Parameter.AnmeldeVersion);

                // wrong password: the caster refuses (401), the service stays connected but not
                // logged in
                Profil(Caster.Port, "falsch");
                Assert.False(KDD.Starten_GEO(false));
                Assert.Equal(1, KDD.Status);
                Assert.Contains("GET /MP_NORD HTTP/1.1\r\n", Caster.Anfragen.Last());
                KDD.Beenden_GEO();
                Assert.Equal(0, KDD.Status);
            }
        }

        [Fact]
        public void KommunikationGeo_SendetJedeGGAEinmal_GibtKorrekturdatenWeiter()
        {
            if (!ImKind(nameof(KommunikationGeo_SendetJedeGGAEinmal_GibtKorrekturdatenWeiter))) return;

            using (TestCaster Caster = new TestCaster("u", "pw"))
            {
                Profil(Caster.Port, "pw");
                // the stream goes on after the GGA: the second part comes 300 ms later
                byte[] Korrektur = { 0xD3, 0x00, 0x02, 0x3E, 0xD0, 0x11, 0x22, 0x33 };
                Caster.Bloecke.Enqueue(new[] { Korrektur.Take(4).ToArray(), Korrektur.Skip(4).ToArray() });
                List<byte> Empfangen = new List<byte>();
                Kommunikation Komm = new Kommunikation();
                Komm.ReceivedCorrData = (d, n) => { lock (Empfangen) Empfangen.AddRange(d.Take(n)); };
                Assert.True(Komm.StartenGeo(false));
                Komm.GGA = Gga;
                Thread.Sleep(1500);
                // a multi-GNSS receiver's GGA, the next second
                string GnGga = "$GNGGA,123520.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001*5E\r\n";
                Komm.GGA = GnGga;
                Thread.Sleep(1500);
                Kommunikation.UebertragungBeenden();
                Assert.Equal(new[] { Gga, GnGga }, Caster.GGA);
                Assert.Equal(Korrektur, Empfangen);
            }
        }

        [Fact]
        public void Verbindung_ZuMehrerenAdressenOhneGegenstelle_SchlaegtFehlOhneAbsturz()
        {
            if (!ImKind(nameof(Verbindung_ZuMehrerenAdressenOhneGegenstelle_SchlaegtFehlOhneAbsturz))) return;

            // a port on which nothing listens, reached under two addresses (as a host name with
            // several addresses resolves)
            TcpListener Frei = new TcpListener(IPAddress.Loopback, 0);
            Frei.Start();
            int Port = ((IPEndPoint)Frei.LocalEndpoint).Port;
            Frei.Stop();
            Type Client = typeof(clKDD).Assembly.GetType("obmeno.Korrekturdatendienst.AsyncTCPClientExtend");
            object TCP = Activator.CreateInstance(Client, new IPAddress[] { IPAddress.Loopback, IPAddress.Loopback }, Port);
            Client.GetMethod("Connect").Invoke(TCP, null);
            Assert.False((bool)Client.GetMethod("CheckConnection").Invoke(TCP, null));
            // again, after the first check has closed the wait handle
            Assert.False((bool)Client.GetMethod("CheckConnection").Invoke(TCP, null));
            // the connect callback runs on a pool thread after the attempt has ended
            Thread.Sleep(1000);
            Assert.False((bool)Client.GetProperty("Connected").GetValue(TCP));
        }

        [Fact]
        public void HiTargetUndHemisphere_BekommenKorrekturdatenUmgepackt()
        {
            if (!ImKind(nameof(HiTargetUndHemisphere_BekommenKorrekturdatenUmgepackt))) return;

            using (TestCaster Caster = new TestCaster("u", "pw"))
            using (Empfaenger Rover = new Empfaenger())
            {
                Profil(Caster.Port, "pw");
                clKDD KDD = new clKDD();
                KDD.OnReceiving_Delegate = Rover.Verbindung.Send_CorrData;

                // HiTarget: GGI lines with the GPS quality of the rover's GGA (4) and the data in hex
                Caster.Bloecke.Enqueue(new[] { new byte[] { 0xD3, 0x00, 0x01, 0xAB, 0x01, 0x02, 0x03 } });
                Assert.True(KDD.Starten_GEO(true));
                KDD.GGA_Send(Gga);
                const string Ggi = "$GPGGI,4,7,D30001AB010203*04\r\n";
                Assert.Equal(Ggi, Encoding.ASCII.GetString(Rover.Bytes(Ggi.Length)));
                KDD.Beenden_GEO();
                Rover.Bytes(12);

                // a plain rover after HiTarget gets the raw stream again
                byte[] Roh = { 0xD3, 0x00, 0x01, 0xAB, 0x04, 0x05, 0x06 };
                Caster.Bloecke.Enqueue(new[] { Roh });
                Assert.True(KDD.Starten_GEO(false));
                KDD.GGA_Send(Gga);
                Assert.Equal(Roh, Rover.Bytes(Roh.Length));
                KDD.Beenden_GEO();
                Rover.Bytes(12);

                // Hemisphere: whole RTCM 3 messages only; bytes before the preamble are dropped and
                // a message split over two blocks goes out once complete
                byte[] Nachricht = { 0xD3, 0x00, 0x03, 0x3E, 0xD0, 0x01, 0xAA, 0xBB, 0xCC };
                Caster.Bloecke.Enqueue(new[] { new byte[] { 0x55, 0x66 }.Concat(Nachricht.Take(5)).ToArray(), Nachricht.Skip(5).ToArray() });
                Assert.True(KDD.Starten_GEO(eRoverType.Hemisphere));
                KDD.GGA_Send(Gga);
                Assert.Equal(Nachricht, Rover.Bytes(Nachricht.Length));
                KDD.Beenden_GEO();
            }
        }
    }
}
