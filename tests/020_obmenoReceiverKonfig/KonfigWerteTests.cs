using System.Collections.Generic;
using System.Text;
using obmeno.ConnectionVS;
using obmeno.Receiver.Konfig;
using Xunit;

namespace Tests.ReceiverKonfig
{
    /// <summary>
    /// 014's Konfig (WPF, does not load under Mono) lists the protocols of the
    /// detected maker's eRadioProtocol_Offset block, sends the chosen one on Save and shows the
    /// level calibration for Libelle.HasEBM: these are the 020 values it reads.
    /// </summary>
    public class KonfigWerteTests
    {
        private static void Empfangen(CL_Receiver Receiver, string start, string body)
        {
            int sum = 0;
            foreach (char c in body) sum ^= c;
            Receiver.Connection_OnReceiving_Data(null, new DataStreamEventArgs(Encoding.ASCII.GetBytes(start + body + "*" + sum.ToString("X2") + "\r\n")));
        }

        [Fact]
        public void SP80_und_S631_Protokoll_im_Block_ihres_Herstellers_S631_mit_Libelle()
        {
            CL_Receiver Receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            List<string> Gesendet = new List<string>();
            CL_Receiver_Data.Receiver_Data Daten = default(CL_Receiver_Data.Receiver_Data);
            Receiver.OnTransmitting += (s, e) => Gesendet.Add(Encoding.ASCII.GetString(e.Response));
            Receiver.OnReceiverDatenChange += (s, e) => Daten = e.Response;
            Empfangen(Receiver, "$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001");
            Empfangen(Receiver, "$", "PASHR,RID,SP80,1.5,,,,,SN0815");
            Empfangen(Receiver, "$", "PASHR,RDP,PAR,D,XDL,ON,5,AUT,3,0");
            Assert.Equal(eReceiverHersteller.Spectra, Daten.Hersteller);
            Assert.False(Daten.Libelle.HasEBM);
            Assert.Equal(eRadioProtocol.Spectra_SATEL, Daten.Einstellungen_Funkmodem.Protokoll);
            Receiver.Funkmodem_Einstellen(7, eRadioProtocol.Spectra_TrimTalk_450S);
            Assert.Contains("$PASHS,RDP,PAR,D,XDL,7,AUT,1\r\n", Gesendet);

            Receiver = new CL_Receiver(ePositionMode.Unkown, eKorrekturdaten.Unknown);
            Receiver.OnReceiverDatenChange += (s, e) => Daten = e.Response;
            Empfangen(Receiver, "$", "GPGGA,123519.00,4807.0380,N,01131.0000,E,4,12,0.8,545.4,M,46.9,M,1.2,0001");
            Empfangen(Receiver, "@", "GNSS,GET,DEVICE.INFO.MODEL,OK,S631");
            Assert.Equal(eReceiverHersteller.Hemisphere, Daten.Hersteller);
            Assert.True(Daten.Libelle.HasEBM);
            // read back in the Hemisphere block (70-89) that Konfig lists and S631 writes from
            Empfangen(Receiver, "@", "GNSS,CONFIG,RADIO.MODE,OK,\"3\"");
            Assert.Equal(eRadioProtocol.Hemisphere_TrimTalk2, Daten.Einstellungen_Funkmodem.Protokoll);
        }
    }
}
