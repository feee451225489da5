using System;
using System.Linq;
using System.Text;
using obmeno.ConnectionVS;
using Xunit;

namespace Tests.ReceiverGNSS
{
    public class GeteilteSaetzeTests
    {
        [Fact] // a serial link cuts sentences anywhere
        public void Saetze_in_Stuecken_von_1_bis_63_Bytes_kommen_alle_an()
        {
            StringBuilder Strom = new StringBuilder();
            for (int i = 0; i < 20; i++)
                Strom.Append(NmeaTests.S("$", "GPGGA,1235" + (10 + i) + ".00,3351.5000,S,15112.6000,W,4,08,1.1,-12.3,M,-20.0,M,1.0,0001"))
                     .Append(NmeaTests.S("$", "GNPOS,2024-05-17:12-35-" + (10 + i) + "-00,48.1173000,N,11.5166667,E,545.4,46.9,0.010,0.012,0.020,4,18,22,1.5,0.8,1.2,1.0,48.2,11.6,500.0,0001,1,48.1172900,11.5166500,543.4,1"))
                     .Append(NmeaTests.S("@", "GEINS,1705" + (10 + i) + ".80,2423.3522605,12014.9786186,177.7286,0.0001,-0.0214,0.0005,12.00,-3.05,151.70,2423.3520784,12014.9786407,190.6865,0.0652,-0.0481,-0.0280,12.61,-3.61,147.47,2"))
                     .Append(NmeaTests.S("$", "GPHDT,274.07,T"));
            byte[] Bytes = Encoding.ASCII.GetBytes(Strom.ToString());

            var gnss = new obmeno.Receiver.GNSS.RegEx.CL_GNSS();
            int[] n = new int[4];
            gnss.OnChangeGGA += (s, e) => { if (e.Response.Altitude == -12.3) n[0]++; };
            gnss.OnChangeGNPOS += (s, e) => n[1]++;
            gnss.OnChangeGEINS += (s, e) => n[2]++;
            gnss.OnChangeHDT += (s, e) => n[3]++;
            Random Zufall = new Random(19);
            for (int i = 0; i < Bytes.Length; )
            {
                int l = Math.Min(Zufall.Next(1, 64), Bytes.Length - i);
                gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(Bytes.Skip(i).Take(l).ToArray()));
                i += l;
            }
            Assert.Equal(new[] { 20, 20, 20, 20 }, n);
        }

        [Theory] // the combined pattern: a chunk ends after the checksum or between CR and LF
        [InlineData(3)]
        [InlineData(4)]
        public void Kombi_Satz_am_Stueckende_kommt_einmal_an(int Nach)
        {
            string Strom = NmeaTests.S("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001")
                         + NmeaTests.S("$", "GPGST,123519.00,0.006,0.023,0.020,273.6,0.03,0.04,0.05");
            int Schnitt = Strom.IndexOf("*") + Nach;
            var gnss = new obmeno.Receiver.GNSS.RegEx.CL_GNSS(true);
            int[] n = new int[2];
            gnss.OnChangeGGA += (s, e) => n[0]++;
            gnss.OnChangeGST += (s, e) => n[1]++;
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(Encoding.ASCII.GetBytes(Strom.Substring(0, Schnitt))));
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(Encoding.ASCII.GetBytes(Strom.Substring(Schnitt))));
            Assert.Equal(new[] { 1, 1 }, n);
        }

        [Theory] // an @GEINS beside another sentence in one chunk, and one cut right after its '@'
        [InlineData(false)]
        [InlineData(true)]
        public void GEINS_neben_anderen_Saetzen_kommt_einzeln_an(bool Kombi)
        {
            Func<string, string> GEINS = t => NmeaTests.S("@", "GEINS," + t + ",2423.3522605,12014.9786186,177.7286,0.0001,-0.0214,0.0005,12.00,-3.05,151.70,2423.3520784,12014.9786407,190.6865,0.0652,-0.0481,-0.0280,12.61,-3.61,147.47,2");
            string GGA = NmeaTests.S("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001");
            var gnss = new obmeno.Receiver.GNSS.RegEx.CL_GNSS(Kombi);
            var Zeiten = new System.Collections.Generic.List<TimeSpan>();
            var Korr = new System.Collections.Generic.List<string>();
            gnss.OnChangeGEINS += (s, e) => Zeiten.Add(e.Response.UTC.TimeOfDay);
            gnss.OnChangeGGAForCorrData += (s, e) => Korr.Add(e.Response);
            foreach (string Stueck in new[] { GEINS("170532.80") + GEINS("170533.00"), GGA + GEINS("170534.00") + "@", GEINS("170535.00").Substring(1) })
                gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(Encoding.ASCII.GetBytes(Stueck)));
            Assert.Equal(new[] { new TimeSpan(0, 17, 5, 33, 0), new TimeSpan(0, 17, 5, 34, 0), new TimeSpan(0, 17, 5, 35, 0) }, Zeiten);
            Assert.Equal(new[] { GGA.TrimEnd() }, Korr);
        }
    }
}
