using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using obmeno.ConnectionVS;
using obmeno.Receiver.Konfig;
using Xunit;

namespace Tests.ReceiverKonfig
{
    public class ReceiverTests
    {
        private static string Sum(string start, string body)
        {
            int sum = 0;
            foreach (char c in body) sum ^= c;
            return start + body + "*" + sum.ToString("X2") + "\r\n";
        }

        private static DataStreamEventArgs Bytes(string s)
        {
            return new DataStreamEventArgs(Encoding.ASCII.GetBytes(s));
        }

        [Fact]
        public void Probe_reply_of_each_maker_selects_its_model()
        {
            var cases = new List<Tuple<string, eReceiverHersteller, eReceiverType>>
            {
                Tuple.Create(Sum("$", "PASHR,RID,SP80,1.5,,,,,SN0815"), eReceiverHersteller.Spectra, eReceiverType.SP_80),
                Tuple.Create("$R; lif,identification\r\n  <?xml version=\"1.0\"?>\r\n  <rxproduct name=\"AsteRx-U3\">\r\n  <firmware version=\"4.14.4\"/>\r\n  </rxproduct>\r\n", eReceiverHersteller.Septentrio, eReceiverType.OBMENO_U3),
                Tuple.Create("<LOG OK>\r\nDEV HTB iRTK5 0 SN4711 1.2.3\r\n#\r\n", eReceiverHersteller.HiTarget, eReceiverType.iRTK5),
                Tuple.Create(Sum("@", "GNSS,GET,DEVICE.INFO.MODEL,OK,S631"), eReceiverHersteller.Hemisphere, eReceiverType.S631),
                Tuple.Create(Sum("#", "GET,SERIAL,SN42"), eReceiverHersteller.proNIVO, eReceiverType.MiraQLX_S2),
            };
            foreach (var c in cases)
            {
                CL_Receiver receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
                List<string> sent = new List<string>();
                CL_Receiver_Data.Receiver_Data? data = null;
                receiver.OnTransmitting += (s, e) => sent.Add(Encoding.ASCII.GetString(e.Response));
                receiver.OnReceiverDatenChange += (s, e) => data = e.Response;

                // position output alone: the receiver is still unknown, so the probes go out
                receiver.Connection_OnReceiving_Data(null, Bytes(Sum("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001")));
                Assert.Equal(new[] { "$lif,identification\r\n", "$PASHQ,RID\r\n", "HLOG DEV HTB\r\n", "GET,DEVICE.INFO.MODEL\r\n", "GET,SERIAL\r\n" }, sent.GetRange(0, 5));

                receiver.Connection_OnReceiving_Data(null, Bytes(c.Item1));
                Assert.True(data.HasValue, c.Item1);
                Assert.Equal(c.Item2, data.Value.Hersteller);
                Assert.Equal(c.Item3, data.Value.Receivertyp);
            }
        }

        [Fact]
        public void Query_that_waits_for_its_answer_does_not_stall_receiving()
        {
            CL_Receiver receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            List<string> sent = new List<string>();
            CL_Receiver_Data.Receiver_Data? data = null;
            receiver.OnTransmitting += (s, e) => { lock (sent) sent.Add(Encoding.ASCII.GetString(e.Response)); };
            receiver.OnReceiverDatenChange += (s, e) => data = e.Response;
            receiver.Connection_OnReceiving_Data(null, Bytes("$R; lif,identification\r\n  <rxproduct name=\"AsteRx-U3\">\r\n  </rxproduct>\r\n"));
            receiver.Connection_OnReceiving_Data(null, Bytes("$R: gpm\r\n  PVTMode, Rover, all, auto\r\nCOM1>"));

            // UHF on: the channel table query that follows waits for its answer
            Stopwatch watch = Stopwatch.StartNew();
            receiver.Connection_OnReceiving_Data(null, Bytes("$R: guhm\r\n  UHFMode, UHF1, on, Receiver\r\nCOM1>"));
            Assert.True(watch.ElapsedMilliseconds < 5000, watch.ElapsedMilliseconds.ToString());
            for (int i = 0; i < 500; i++, Thread.Sleep(10))
                lock (sent) if (sent.Contains("$getUHFChannelTable, all\r\n")) break;
            receiver.Connection_OnReceiving_Data(null, Bytes("$R: getUHFChannelTable, all\r\n  UHFChannelTable, UHF1, Ch01, Hz12500, 410.000, 420.000\r\nCOM1>"));
            Assert.Equal(410.0, data.Value.Einstellungen_Funkmodem.Kanalliste[0].RX);
        }

        [Fact]
        public void Receiverbox_V1_channel_read_finishes_its_sequence_and_finds_the_active_channel()
        {
            CL_Receiver receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            List<string> sent = new List<string>();
            CL_Receiver_Data.Receiver_Data? data = null;
            receiver.OnReceiverDatenChange += (s, e) => data = e.Response;
            receiver.Connection_OnReceiving_Data(null, Bytes("$R; lif,identification\r\n  <rxproduct name=\"AsteRx2eH_PRO\">\r\n  </rxproduct>\r\n"));
            // the modem's channel list, TX before RX
            receiver.Connection_OnReceiving_Data(null, Bytes("CH 01, 410.000 MHz, 420.000 MHz, 1000mW\r\nCH 02, 430.000 MHz, 440.000 MHz, 1000mW\r\n"));

            // the receiver and its modem answer each command at once
            Dictionary<string, string> replies = new Dictionary<string, string>
            {
                { "sdio,COM2,DC1,DC2\r\n", "$R: sdio,COM2,DC1,DC2\r\n  DataInOut, COM2, DC1, DC2, (on)\r\nCOM1>" },
                { "sdio,COM1,DC2,DC1\r\n", "$R: sdio,COM1,DC2,DC1\r\n  DataInOut, COM1, DC2, DC1, (on)\r\nCOM1>" },
                { "SL+++\r\n", "OK\r\n" },
                { "SL$\r\n", "TX 430.000 MHz, RX 440.000 MHz\r\n" },
                { "sdio, COM2, auto, none\r\n", "$R: sdio, COM2, auto, none\r\n  DataInOut, COM2, auto, none, (on)\r\nCOM1>" },
                { "sdio, COM1, auto, SBF+NMEA\r\n", "$R: sdio, COM1, auto, SBF+NMEA\r\n  DataInOut, COM1, auto, SBF+NMEA, (on)\r\nCOM1>" },
            };
            receiver.OnTransmitting += (s, e) =>
            {
                string command = Encoding.ASCII.GetString(e.Response), reply;
                sent.Add(command);
                if (replies.TryGetValue(command, out reply)) receiver.Connection_OnReceiving_Data(null, Bytes(reply));
            };

            receiver.Funkmodem_Funkkanal_Auslesen();
            Assert.Equal("sdio, COM1, auto, SBF+NMEA\r\n", sent[sent.Count - 1]);
            Assert.Equal(2, data.Value.Einstellungen_Funkmodem.AktiverKanal);
        }

        [Fact]
        public void Replies_in_the_documented_forms_of_S631_and_SP80_are_read()
        {
            CL_Receiver receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            CL_Receiver_Data.Receiver_Data? data = null;
            receiver.OnReceiverDatenChange += (s, e) => data = e.Response;
            receiver.Connection_OnReceiving_Data(null, Bytes(Sum("@", "GNSS,GET,DEVICE.INFO.MODEL,OK,S631")));
            // a comma before the checksum star, as in the S631 sample reply
            receiver.Connection_OnReceiving_Data(null, Bytes(Sum("@", "GNSS,CONFIG,RADIO.MODE,OK,\"3\",")));
            Assert.Equal(eRadioProtocol.Hemisphere_TrimTalk2, data.Value.Einstellungen_Funkmodem.Protokoll);

            receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            receiver.OnReceiverDatenChange += (s, e) => data = e.Response;
            receiver.Connection_OnReceiving_Data(null, Bytes(Sum("$", "PASHR,RID,SP80,3.45,,,,,SN0815")));
            // the five-field correction-source reply of SP80 firmware 3
            receiver.Connection_OnReceiving_Data(null, Bytes(Sum("$", "PASHR,1,BLN,ON,D1")));
            Assert.Equal(eKorrekturdaten.Funkmodem, data.Value.Empfang_Korrekturdaten);
        }

        [Fact]
        public void Clone_of_modem_settings_with_a_channel_list_equals_its_source()
        {
            CL_Receiver_Data.Receiver_Funkmodemeinstellungen modem = CL_Receiver_Data.nullReceiver_Funkmodemeinstellungen;
            modem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
            Assert.True(CL_Receiver_Data.Clone(modem).Equals(modem));
            modem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 1, TX = 410, RX = 420 });
            CL_Receiver_Data.Receiver_Funkmodemeinstellungen copy = CL_Receiver_Data.Clone(modem);
            Assert.True(copy.Equals(modem));
            modem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 2, TX = 430, RX = 440 });
            Assert.False(copy.Equals(modem));
        }

        [Fact]
        public void Modem_read_before_the_source_was_read_gives_COM2_back_to_the_wanted_source()
        {
            // as the program sets it up: corrections through the program's correction-data service (TCP/IP)
            CL_Receiver receiver = new CL_Receiver(ePositionMode.RTK_Rover, eKorrekturdaten.ManuellTCP_Scheme_2);
            List<string> sent = new List<string>();
            receiver.OnTransmitting += (s, e) => { lock (sent) sent.Add(Encoding.ASCII.GetString(e.Response)); };
            receiver.Connection_OnReceiving_Data(null, Bytes("$R; lif,identification\r\n  <rxproduct name=\"AsteRx2eL_OEM\">\r\n  </rxproduct>\r\n"));
            lock (sent) sent.Clear();

            receiver.Funkmodem_Auslesen();
            lock (sent)
            {
                int end = sent.IndexOf("SL@X=9\r\nSSSSSSSSSS\r\n");
                Assert.True(end > 0);
                Assert.Equal("sdio, COM2, none, none\r\n", sent[end + 1]);
            }
        }

        [Fact]
        public void Query_replies_update_data_and_wanted_source_is_written_to_the_link()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Connection connection = new Connection();
            // as the program sets it up: rover, corrections through the program's correction-data service
            CL_Receiver receiver = new CL_Receiver(ePositionMode.RTK_Rover, eKorrekturdaten.ManuellTCP_Scheme_2);
            List<CL_Receiver_Data.Receiver_Data> changes = new List<CL_Receiver_Data.Receiver_Data>();
            receiver.OnReceiverDatenChange += (s, e) => { lock (changes) changes.Add(e.Response); };
            connection.OnReceiving += receiver.Connection_OnReceiving_Data;
            receiver.OnTransmitting += connection.Send;
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                Assert.True(connection.OpenConnection(true, "127.0.0.1", port, 5000, 1000, eConnection_Use.USE_device));
                using (TcpClient server = accept.Result)
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 10000;
                    Func<string, string> Reply = (reply) =>
                    {
                        byte[] b = Encoding.ASCII.GetBytes(reply);
                        stream.Write(b, 0, b.Length);
                        return reply;
                    };
                    Func<string, bool> Await = (command) =>
                    {
                        StringBuilder got = new StringBuilder();
                        while (!got.ToString().Contains(command))
                        {
                            int c = stream.ReadByte();
                            if (c < 0) return false;
                            got.Append((char)c);
                        }
                        return true;
                    };
                    Func<Func<CL_Receiver_Data.Receiver_Data, bool>, bool> Changed = (what) =>
                    {
                        for (int i = 0; i < 500; i++, Thread.Sleep(10))
                            lock (changes) if (changes.Exists(x => what(x))) return true;
                        return false;
                    };

                    Reply(Sum("$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001"));
                    Assert.True(Await("GET,SERIAL\r\n"));
                    Reply(Sum("#", "GET,SERIAL,SN42"));
                    Assert.True(Changed(d => d.Receivertyp == eReceiverType.MiraQLX_S2));
                    Assert.True(Await("GET,ALL\r\n"));

                    Reply(Sum("#", "GET,MODE,ROVER"));
                    Assert.True(Changed(d => d.Position_Mode == ePositionMode.Rover));

                    // the receiver takes its corrections from the radio: the wanted source is set
                    Reply(Sum("#", "GET,DATALINK,RADIO"));
                    Assert.True(Changed(d => d.Empfang_Korrekturdaten == eKorrekturdaten.Funkmodem));
                    Assert.True(Await("SET,DATALINK,BLUETOOTH\r\n"));

                    Reply(Sum("#", "GET,RADIO,5,2,LOW,V001,V1.00,407.0000|450.02500|414.0000,0|1"));
                    Assert.True(Changed(d => d.Einstellungen_Funkmodem.AktiverKanal == 5
                                          && d.Einstellungen_Funkmodem.Protokoll == eRadioProtocol.proNIVO_PCC_EOT_GMSK
                                          && d.Einstellungen_Funkmodem.Kanalliste.Count == 3
                                          && d.Einstellungen_Funkmodem.Kanalliste[1].RX == 450.025));

                    Reply(Sum("#", "GET,DATALINK,BLUETOOTH"));
                    Assert.True(Changed(d => d.Empfang_Korrekturdaten == eKorrekturdaten.Korrekturdatendienst));
                }
            }
            finally
            {
                connection.CloseConnection();
                listener.Stop();
            }
        }
    }
}
