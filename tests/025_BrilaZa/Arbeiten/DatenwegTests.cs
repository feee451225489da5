using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using aldenor.GEO;
using BrilaZa;
using MinoTra;
using VectorDraw.Professional.vdObjects;
using obmeno.ConnectionVS;
using obmeno.Excavator;
using obmeno.Geo;
using obmeno.PaL;
using obmeno.Receiver.GNSS.RegEx;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using obmeno.Receiver.Konfig;
using obmeno.Rover;
using obmeno.Sensors;
using Tests.MidaRex;
using Tests.PaL044;
using Xunit;
using Parser = obmeno.Receiver.GNSS.RegEx.Parser;

namespace Tests.BrilaZa.Arbeiten
{
    /// <summary>
    /// The work page's data path. The page (BrilaZa_Arbeiten, a WPF Page) does not load under Mono:
    /// these tests make the calls it makes (Verbindung_aufbauen, Set_Point_Ist, Check_Loc,
    /// Höhenbezug_DialogFinished) on the parts it makes them on, ConnectionManagment included,
    /// with a receiver and a sensor box served on 127.0.0.1 through the job's own link settings.
    /// </summary>
    public class DatenwegTests : IDisposable
    {
        // 48°07.038' N, 11°31.000' E: UTM zone 32, easting 687299.575, northing 5332401.246 (Krüger series)
        private const string GGA = "$GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001*4A\r\n";
        private const string HDT = "$GPHDT,270.0,T*30\r\n";
        private const double Rechts = 32687299.575, Hoch = 5332401.246, Ellipsoidhoehe = 592.3;

        private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "datenweg025_" + Guid.NewGuid().ToString("N"));
        private readonly vdDocument m_clDoc = Hilfen.Dokument();

        public DatenwegTests() { Directory.CreateDirectory(m_csDir); }

        public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        /// <summary>
        /// ConnectionManagment's correction-data service keeps its profile at
        /// C:\obmeno-pilot-data\OBMENO-Korrekturdaten: the test runs in a child process in a temp
        /// folder (MonoPfade), with the profile file reachable under both of Mono's names.
        /// </summary>
        private static bool ImKind(string Methode)
        {
            if (MonoPfade.ImKind)
            {
                MonoPfade.Ordner("C:\\obmeno-pilot-data");
                Directory.CreateDirectory("C:/obmeno-pilot-data/OBMENO-Korrekturdaten");
                foreach (string Endung in new[] { "", ".tmp" })
                    Assert.Equal(0, symlink(Environment.CurrentDirectory + "/C:\\obmeno-pilot-data\\OBMENO-Korrekturdaten\\KorrekturdatenParameter.xml" + Endung,
                        "C:/obmeno-pilot-data/OBMENO-Korrekturdaten/KorrekturdatenParameter.xml" + Endung));
                return true;
            }
            MonoPfade.ImKindAusfuehren(typeof(DatenwegTests).FullName + "." + Methode, Ordner => { });
            return false;
        }

        private static Type Typ(string Name) { return typeof(ConnectionManagment).Assembly.GetType(Name, true); }

        private static T Feld<T>(object Objekt, string Name)
        {
            return (T)Objekt.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Objekt);
        }

        /// <summary>
        /// The job's settings as the start page leaves them in CL_OBMENO_Pilot_Global.
        /// </summary>
        private static CL_UserConfig Konfig(int PortEmpfaenger, int PortSensoren)
        {
            CL_UserConfig clKonfig = new CL_UserConfig();
            clKonfig.Machine_Type = eMaschine.Excavator;
            clKonfig.Bagger.Connections.ReceiverConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", PortEmpfaenger, false);
            clKonfig.Bagger.Connections.SensorConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", PortSensoren, false);
            Typ("BrilaZa.CL_OBMENO_Pilot_Global").GetField("m_clUserConfig", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, clKonfig);
            return clKonfig;
        }

        /// <summary>
        /// Vemcon frame: address, then the angle in 1/100 degree, low byte first.
        /// </summary>
        private static string Vemcon(int Adresse, double Winkel)
        {
            int n = (int)Math.Round(Winkel * 100);
            return string.Format("e0CFFE5{0:X2}0{1:X2}{2:X2}00000000000000\r", Adresse, n & 0xFF, n >> 8);
        }

        /// <summary>
        /// Site folder without a loc: the no-localisation branch of Set_Point_Ist creates one from
        /// the current fix (UTM with zone, GNSS heights), Check_Loc finds it on the next epoch
        /// through the site folder scan and loads it.
        /// </summary>
        private Transformation LocAusPosition(Parser.GGA_Data clGGA, double dAPC, double dStab, eLocType eTyp, double dVTranslation, eHeightMode eHoehe)
        {
            CL_Baustelle clBaustelle = new CL_Baustelle { Name = "Site1", Path = Path.Combine(m_csDir, "Site1") };
            Directory.CreateDirectory(clBaustelle.Path);
            MethodInfo Suchen = typeof(CL_Baustelle).GetMethod("GetFilenamesFromDirectory", BindingFlags.Instance | BindingFlags.NonPublic);
            Suchen.Invoke(clBaustelle, new object[] { clBaustelle.Path });
            Assert.Equal(string.Empty, clBaustelle.Lokalisierung);

            Transformation clTransformation = new Transformation();
            Assert.Equal(eLocType.none, clTransformation.GetLocType());
            string csPfad = Path.Combine(clBaustelle.Path, clBaustelle.Name);
            Assert.True(clTransformation.Initialize(eTyp, KarneyVeness.GetZoneKV(clGGA.Latitude_Decimal, clGGA.Longitude_Decimal), dVTranslation, 0.0,
                new sWGS84 { Latitude = clGGA.Latitude_Decimal, Longitude = clGGA.Longitude_Decimal, Altitude = clGGA.Altitude + clGGA.GeoidalSeparation - dAPC - dStab },
                ref csPfad, eAngleFormat.Grad_Centesimal, eHoehe));

            Suchen.Invoke(clBaustelle, new object[] { clBaustelle.Path });
            Assert.Equal("Site1.utm", clBaustelle.Lokalisierung);
            Transformation clGeladen = new Transformation();
            Assert.True(clGeladen.Initialize(Path.Combine(clBaustelle.Path, clBaustelle.Lokalisierung)));
            Assert.Equal(eTyp, clGeladen.GetLocType());
            return clGeladen;
        }

        [Fact] // NMEA and sensor data through the connections up to the rover and excavator position
        public void Nmea_und_Sensoren_ueber_die_Verbindungen_bis_zur_Rover_und_Baggerposition()
        {
            if (!ImKind(nameof(Nmea_und_Sensoren_ueber_die_Verbindungen_bis_zur_Rover_und_Baggerposition))) return;
            TcpListener clEmpfaenger = new TcpListener(IPAddress.Loopback, 0);
            TcpListener clSensorbox = new TcpListener(IPAddress.Loopback, 0);
            clEmpfaenger.Start();
            clSensorbox.Start();
            CL_UserConfig clKonfig = Konfig(((IPEndPoint)clEmpfaenger.LocalEndpoint).Port, ((IPEndPoint)clSensorbox.LocalEndpoint).Port);
            bool bEnde = false;
            ConnectionManagment clVerbindungen = new ConnectionManagment();
            Connection clVerbindungEmpfaenger = Feld<Connection>(clVerbindungen, "m_clConnection_Receiver");
            CL_GNSS clGNSS = Feld<CL_GNSS>(clVerbindungen, "m_clGNSS");
            CL_Sensor_Parser clSensoren = Feld<CL_Sensor_Parser>(clVerbindungen, "m_clSensors");
            try
            {
                var Annahme1 = clEmpfaenger.AcceptTcpClientAsync();
                var Annahme2 = clSensorbox.AcceptTcpClientAsync();
                Assert.True(clVerbindungen.Open());

                // as Verbindung_aufbauen hands the receiver link on
                clVerbindungEmpfaenger.OnReceiving += Feld<CL_Receiver>(clVerbindungen, "m_clReceiver").Connection_OnReceiving_Data;
                clVerbindungEmpfaenger.OnReceiving += clGNSS.Connection_OnReceiving_NEMA;
                Parser.GGA_Data clGGA = default(Parser.GGA_Data);
                Parser.HDT_Data clHDT = default(Parser.HDT_Data);
                ManualResetEventSlim Position = new ManualResetEventSlim();
                clGNSS.OnChangeHDT += (s, e) => clHDT = e.Response;
                clGNSS.OnChangeGGA += (s, e) => { clGGA = e.Response; Position.Set(); };

                using (TcpClient Empfaenger = Annahme1.Result)
                using (TcpClient Sensorbox = Annahme2.Result)
                {
                    // the sensor box sends every 20 ms (the parser counts a sensor lost after 150 ms)
                    Thread Senden = new Thread(() =>
                    {
                        byte[] Rahmen = Encoding.ASCII.GetBytes(Vemcon(0x86, 0) + Vemcon(0x84, 0) + Vemcon(0x88, 30) + Vemcon(0x8C, 80) + Vemcon(0x8E, 210));
                        try { while (!bEnde) { Sensorbox.GetStream().Write(Rahmen, 0, Rahmen.Length); Thread.Sleep(20); } } catch (Exception) { }
                    }) { IsBackground = true };
                    Senden.Start();
                    byte[] Nmea = Encoding.ASCII.GetBytes(HDT + GGA);
                    Empfaenger.GetStream().Write(Nmea, 0, 20);
                    Thread.Sleep(50);
                    Empfaenger.GetStream().Write(Nmea, 20, Nmea.Length - 20);
                    Assert.True(Position.Wait(5000));
                    Assert.Equal(270.0, clHDT.Heading, 6);
                    Assert.Equal(Parser.e_POSITION_TYPE.RTK_Fixed, clGGA.PositionType);

                    // Set_Point_Ist: no loc yet, one is made from this fix and loaded
                    Transformation clTransformation = LocAusPosition(clGGA, clKonfig.Rover.APC, clKonfig.Stab.Hoehe, eLocType.utmWithZone, 0.0, eHeightMode.GNSS);
                    sLocal sAntenne = clTransformation.WGS84ToLocal(new sWGS84 { Latitude = clGGA.Latitude_Decimal, Longitude = clGGA.Longitude_Decimal, Altitude = clGGA.Altitude + clGGA.GeoidalSeparation }, eAngleFormat.Grad_Centesimal);
                    Assert.Equal(Rechts, sAntenne.X, 0.005);
                    Assert.Equal(Hoch, sAntenne.Y, 0.005);
                    Assert.Equal(Ellipsoidhoehe, sAntenne.Z, 6);

                    // rover: ground point below the antenna by antenna phase centre and pole
                    IRover clRover = Cl_Rover.Instance;
                    string[] csSymbole = new[] { "Rover_Normal", "Rover_Boden", "Rover_Schraeg", "Rover_Laser" }.Select(s => Hilfen.Symbol(Path.Combine(m_csDir, s + ".vdcl"))).ToArray();
                    clRover.Initialize(0.1, 2.0, m_clDoc, csSymbole[0], csSymbole[1], csSymbole[2], csSymbole[3]);
                    clRover.SlopeAktiv = false;
                    clRover.DataChange(new Point3D(sAntenne.X, sAntenne.Y, sAntenne.Z), new WGS84Point(clGGA.Latitude_Decimal, clGGA.Longitude_Decimal, clGGA.Altitude + clGGA.GeoidalSeparation));
                    Assert.Equal(Rechts, clRover.Ground_Pos.X, 0.005);
                    Assert.Equal(Ellipsoidhoehe - 2.1, clRover.Ground_Pos.Z, 6);

                    // excavator: the sensor link's angles reach the parser; heading from HDT
                    double[] dWinkel = null;
                    for (int i = 0; i < 250 && (dWinkel == null || Array.Exists(dWinkel, double.IsNaN) || dWinkel[3] != 30); i++)
                    {
                        Thread.Sleep(20);
                        dWinkel = new[] { eSensorLocation.felis1, eSensorLocation.felis2, eSensorLocation.felis3, eSensorLocation.felis4, eSensorLocation.felis7, eSensorLocation.felis8 }
                            .Select(clSensoren.GetValueOrZero).ToArray();
                    }
                    Assert.Equal(new[] { 0.0, 0.0, 0.0, 30.0, 80.0, 210.0 }, dWinkel);
                    Cl_Excavator clBagger = Tests.Excavator035.ExcavatorTests.Bagger(m_csDir, m_clDoc);
                    clBagger.DataChange(new Point3D(sAntenne.X, sAntenne.Y, sAntenne.Z), clHDT.Heading, dWinkel[0], dWinkel[1], dWinkel[2], dWinkel[3], dWinkel[4], 0.0, 0.0, 0.0, dWinkel[5], true);
                    // the bucket tip as in 035's kinematics test: 5.351072 m ahead (heading 270 → +y), 7.154423 m below the antenna
                    Assert.Equal(Rechts, clBagger.Pos_ExcavatorReference.X, 0.005);
                    Assert.Equal(Hoch + 5.351072, clBagger.Pos_ExcavatorReference.Y, 0.005);
                    Assert.Equal(Ellipsoidhoehe - 7.154423, clBagger.Pos_ExcavatorReference.Z, 4);
                    bEnde = true;
                }
            }
            finally
            {
                bEnde = true;
                clVerbindungen.Close(0);
                Thread.Sleep(500);
                Assert.False(clVerbindungEmpfaenger.IsOpen);
                clEmpfaenger.Stop();
                clSensorbox.Stop();
            }
        }

        [Fact] // a height reference loc sets the measured height to the entered one
        public void Hoehenbezug_Loc_setzt_die_gemessene_Hoehe_auf_die_eingegebene()
        {
            Parser.GGA_Data clGGA = Parser.CL_GNSS.ParseGGA(GGA.Trim(), null);
            Assert.Equal(48.1173, clGGA.Latitude_Decimal, 9);
            // Höhenbezug_DialogFinished: the panel's mean of ground heights (antenna - APC - pole)
            // minus the height entered gives the vertical translation of the loc it creates
            double dMittel = Ellipsoidhoehe - 0.1 - 2.0, dEingabe = 500.0;
            Transformation clTransformation = LocAusPosition(clGGA, 0.1, 2.0, eLocType.utmWithoutZone, dMittel - dEingabe, eHeightMode.Local);
            sLocal sAntenne = clTransformation.WGS84ToLocal(new sWGS84 { Latitude = clGGA.Latitude_Decimal, Longitude = clGGA.Longitude_Decimal, Altitude = clGGA.Altitude + clGGA.GeoidalSeparation }, eAngleFormat.Grad_Centesimal);
            Assert.Equal(Rechts - 32000000, sAntenne.X, 0.005);
            Assert.Equal(dEingabe, sAntenne.Z - 0.1 - 2.0, 6);
        }
    }
}
