using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using obmeno.ConnectionVS;
using obmeno.Receiver.GNSS;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using Xunit;
using P = obmeno.Receiver.GNSS.RegEx.Parser;

namespace Tests.ReceiverGNSS
{
    public class NmeaTests
    {
        /// <summary>Start sign + body + '*' + checksum, as a receiver sends it.</summary>
        internal static string S(string start, string body)
        {
            int sum = 0;
            foreach (char c in body) sum ^= c;
            return start + body + "*" + sum.ToString("X2") + "\r\n";
        }

        [Fact]
        public void Stream_chunks_raise_typed_events_with_values()
        {
            string stream =
                S("@", "GEINS,170532.80,2423.3522605,12014.9786186,177.7286,0.0001,-0.0214,0.0005,12.00,-3.05,151.70,2423.3520784,12014.9786407,190.6865,0.0652,-0.0481,-0.0280,12.61,-3.61,147.47,2") +
                S("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001") +
                S("$", "GPGST,123519.00,0.006,0.023,0.020,273.6,0.03,0.04,0.05") +
                S("$", "GPGSV,2,1,05,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45") +
                S("$", "GPGSV,2,2,05,31,55,120,44") +
                S("$", "GPGSA,A,3,01,02,12,14,31,,,,,,,,1.8,1.0,1.5") +
                S("$", "GPHDT,274.07,T") +
                S("$", "GNPOS,2024-05-17:12-35-19-00,48.1173000,N,11.5166667,E,545.4,46.9,0.010,0.012,0.020,4,18,22,1.5,0.8,1.2,1.0,48.2,11.6,500.0,0001,1,48.1172900,11.5166500,543.4,1") +
                S("$", "INS.NAVI,123519.20,48.1173000,11.5166667,545.40,0.01,0.02,-0.01,0.0100,-0.0200,274.10,0.0,0.01,0.02,9.81,0.001,0.002,0.003,0.0,4") +
                S("$", "GPGGA,123520.20,3351.5000,S,15112.6000,W,5,08,1.1,10.0,M,20.0,M,,");

            var gnss = new obmeno.Receiver.GNSS.RegEx.CL_GNSS();
            var gga = new List<P.GGA_Data>();
            var corr = new List<string>();
            GST_Data gst = null; GSV_Data gsv = null; GSA_Data gsa = null; HDT_Data hdt = null;
            GNPOS_Data gnpos = null; GEINS_Data geins = null; INSNAVI_Data insnavi = null;
            gnss.OnChangeGGA += (s, e) => gga.Add(e.Response);
            gnss.OnChangeGGAForCorrData += (s, e) => corr.Add(e.Response);
            gnss.OnChangeGST += (s, e) => gst = e;
            gnss.OnChangeGSV += (s, e) => gsv = e;
            gnss.OnChangeGSA += (s, e) => gsa = e;
            gnss.OnChangeHDT += (s, e) => hdt = e;
            gnss.OnChangeGNPOS += (s, e) => gnpos = e;
            gnss.OnChangeGEINS += (s, e) => geins = e;
            gnss.OnChangeINSNAVI += (s, e) => insnavi = e;

            // chunks as a link hands them on: cut inside the first GGA and inside the last one
            byte[] bytes = Encoding.ASCII.GetBytes(stream);
            int cut1 = stream.IndexOf("4807.03"), cut2 = stream.LastIndexOf("15112");
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(bytes.Take(cut1).ToArray()));
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(bytes.Skip(cut1).Take(cut2 - cut1).ToArray()));
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(bytes.Skip(cut2).ToArray()));

            Assert.Equal(2, gga.Count);
            Assert.Equal(48.1173, gga[0].Latitude_Decimal, 6);
            Assert.Equal(11.516667, gga[0].Longitude_Decimal, 6);
            Assert.Equal(P.e_POSITION_TYPE.RTK_Fixed, gga[0].PositionType);
            Assert.Equal(12, gga[0].SatelliteCount);
            Assert.Equal(1.2, gga[0].correctionAge);
            Assert.Equal(new TimeSpan(12, 35, 19), gga[0].Dt.TimeOfDay);
            Assert.Equal(-33.858333, gga[1].Latitude_Decimal, 6);
            Assert.Equal(-151.21, gga[1].Longitude_Decimal, 6);
            Assert.Equal(P.e_POSITION_TYPE.RTK_Float, gga[1].PositionType);
            Assert.True(double.IsNaN(gga[1].correctionAge));
            // only the whole-second GGA goes on to the correction-data service
            Assert.Equal(new[] { stream.Substring(stream.IndexOf("$GPGGA"), stream.IndexOf("\r\n$GPGST") - stream.IndexOf("$GPGGA")) }, corr);

            Assert.Equal(0.05, gst.Response.sdev_horizontal, 9);
            Assert.Equal(0.05, gst.Response.sdev_vertical, 9);
            Assert.Equal(2, gsv.Response.TotalNrInCycle);
            Assert.Equal(new[] { 1, 2, 12, 14, 31 }, gsv.Response.SatList.Where(x => x.SatelliteType == eSatelliteTyp.GPS).Select(x => x.SvPrnNumber).ToArray());
            P.SatInfo sat31 = gsv.Response.SatList.Single(x => x.SatelliteType == eSatelliteTyp.GPS && x.SvPrnNumber == 31);
            Assert.Equal(new[] { 55.0, 120.0 }, new[] { sat31.Elevation, sat31.Azimuth });
            Assert.Equal(44, sat31.Db);
            Assert.Equal(3, gsa.Response.PositionIndicator);
            Assert.Equal(new[] { 1, 2, 12, 14, 31 }, gsa.Response.Satellites);
            Assert.Equal(1.8, gsa.Response.PDOP);
            Assert.Equal(274.07, hdt.Response.Heading);
            Assert.Equal(48.1173, gnpos.Response.Latitude);
            Assert.Equal(4, gnpos.Response.GNNSolution);
            Assert.Equal(22, gnpos.Response.SatVisible);
            Assert.Equal(new DateTime(2024, 5, 17, 12, 35, 19), gnpos.Response.UTC);
            Assert.Equal(24.389204, geins.Response.Latitude, 6);
            Assert.Equal(120.249644, geins.Response.Longitude, 6);
            Assert.True(geins.Response.InitSate.Ready);
            Assert.False(geins.Response.InitSate.FInit);
            Assert.Equal(11.5166667, insnavi.Response.Longitude);
            Assert.Equal(4, insnavi.Response.Status);

            // a broken sentence: no event, the null value, no exception
            gnss.Connection_OnReceiving_NEMA(null, new DataStreamEventArgs(Encoding.ASCII.GetBytes(
                S("$", "GPGGA,123521.00,48x7.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001"))));
            Assert.Equal(2, gga.Count);
            Assert.Equal(P.CL_GNSS.nullGGA, gnss.GGA);
        }

        [Fact]
        public void Parser_restarts_timer_on_success_and_gives_null_on_bad_sentences()
        {
            string good = S("$", "GPHDT,12.5,T").TrimEnd();
            using (var timer = new System.Timers.Timer(60000) { AutoReset = false })
            {
                Assert.Equal(12.5, P.CL_GNSS.ParseHDT(good, timer).Heading);
                Assert.True(timer.Enabled);
                timer.Stop();

                string wrongSum = good.Substring(0, good.Length - 2) + (good.EndsWith("00") ? "01" : "00");
                foreach (string bad in new[] { wrongSum, "$GPGGA,1*75", S("$", "GPGST,25h519.00,0.006,0.023,0.020,273.6,0.03,0.04,0.05").TrimEnd(), "" })
                {
                    Assert.Equal(P.CL_GNSS.nullGGA, P.CL_GNSS.ParseGGA(bad.Replace("GPHDT", "GPGGA"), timer));
                    Assert.Equal(P.CL_GNSS.nullGST, P.CL_GNSS.ParseGST(bad, timer));
                }
                Assert.Equal(P.CL_GNSS.nullHDT, P.CL_GNSS.ParseHDT(wrongSum, timer));
                Assert.False(timer.Enabled);
            }
        }
    }
}
