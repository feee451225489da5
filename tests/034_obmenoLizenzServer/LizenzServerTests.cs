using System;
using System.IO;
using System.Text;
using obmeno.LizenzServer.Model;
using Xunit;

namespace Tests.LizenzServer
{
    /// <summary>
    /// The licence check itself (Check_Lizenz and everything that loads the licence file through
    /// Get_All_License) holds the WPF licence dialogs in its method bodies and cannot run under
    /// Mono; these tests cover the parts of it that do: the machine ID and the licence file.
    /// </summary>
    public class LizenzServerTests : IDisposable
    {
        private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "lizenz034_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_csDir))
                Directory.Delete(m_csDir, true);
        }

        [Fact]
        public void RechnerID_OhneWmi_AusLeerenTeilen()
        {
            // Mono has no WMI, so processor, board and UUID stay empty.
            Assert.Equal("R--", LizenzServer_Model.Instance.Get_Rechner_ID());
            Assert.Equal("R---", LizenzServer_Model.Instance.Get_Rechner_ID_New());
        }

        private static LicenseXML Beispiel()
        {
            LicenseXML clXml = new LicenseXML { MainID = "R-CPU1-BOARD1", MainID_2 = "R-CPU1-BOARD1-UUID1", NextLizenz = new DateTime(2031, 3, 1), LastStart = new DateTime(2031, 3, 15) };
            License clLicense = new License { LizenzID = "R-CPU1-BOARD1" };
            clLicense.Lizenzdaten.Add(new LicenseLizenz { ProduktID = (int)eProgram.OBMENO_Transdienst, Produkt = "OBMENO_Transdienst", Vertragsmodell = eLizenz.Miete, LizenzBis = new DateTime(2030, 1, 31), Version = "3" });
            clXml.License.Add(clLicense.LizenzID, clLicense);
            clXml.Demo.Add(new LicenseLizenz { ProduktID = (int)eProgram.OBMENO_AMA, Vertragsmodell = eLizenz.Demo_expired, LizenzBis = new DateTime(2029, 5, 6) });
            return clXml;
        }

        private static void PruefeBeispiel(LicenseXML clXml)
        {
            Assert.Equal("R-CPU1-BOARD1", clXml.MainID);
            Assert.Equal("R-CPU1-BOARD1-UUID1", clXml.MainID_2);
            Assert.Equal(new DateTime(2031, 3, 1), clXml.NextLizenz);
            Assert.Equal(new DateTime(2031, 3, 15), clXml.LastStart);
            LicenseLizenz clLizenz = Assert.Single(clXml.License["R-CPU1-BOARD1"].Lizenzdaten);
            Assert.Equal((int)eProgram.OBMENO_Transdienst, clLizenz.ProduktID);
            Assert.Equal(eLizenz.Miete, clLizenz.Vertragsmodell);
            Assert.Equal(new DateTime(2030, 1, 31), clLizenz.LizenzBis);
            Assert.Equal("3", clLizenz.Version);
            LicenseLizenz clDemo = Assert.Single(clXml.Demo);
            Assert.Equal((int)eProgram.OBMENO_AMA, clDemo.ProduktID);
            Assert.Equal(eLizenz.Demo_expired, clDemo.Vertragsmodell);
        }

        [Fact]
        public void Lizenzdatei_Verschluesselt_LiestZurueckWasGeschriebenWurde()
        {
            string csDatei = Path.Combine(m_csDir, "OBMENO-LizenzServer", "Lizenz.lic");
            Beispiel().Save(csDatei);

            Assert.DoesNotContain("R-CPU1-BOARD1", Encoding.UTF8.GetString(File.ReadAllBytes(csDatei)));
            PruefeBeispiel(LicenseXML.Open(csDatei));
        }

        [Fact]
        public void Lizenzdatei_NichtVomProgrammVerschluesselt_GibtKeineLizenz()
        {
            // A licence set written as plain XML (as the service page's export does) or any other
            // foreign file reads as an empty set: licences come only from the encrypted file.
            string csDatei = Path.Combine(m_csDir, "Lizenz.lic");
            Beispiel().Save_unverschlüsselt(csDatei);
            Assert.Contains("R-CPU1-BOARD1", File.ReadAllText(csDatei));
            LicenseXML clGelesen = LicenseXML.Open(csDatei);
            Assert.Equal(string.Empty, clGelesen.MainID);
            Assert.Empty(clGelesen.License);
            Assert.Empty(clGelesen.Demo);
        }
    }
}
