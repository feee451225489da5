using System.IO;
using FromObmenoNAVIOld;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Util;
using Tests.MidaRex;
using Xunit;

namespace Tests.BrilaZa.Editoren
{
    /// <summary>
    /// An old part file that cannot be read leaves the conversion undone: no combined file is
    /// written and every old file stays in the folder for another attempt.
    /// </summary>
    public class AltesFormatFehlerTests
    {
        [Fact]
        public void AltesFormat_TeilUnlesbar_KeineGesamtdateiUndAlteDateienBleiben()
        {
            if (!MonoPfade.ImKind)
            {
                MonoPfade.ImKindAusfuehren(typeof(AltesFormatFehlerTests).FullName + "." + nameof(AltesFormat_TeilUnlesbar_KeineGesamtdateiUndAlteDateienBleiben), Ordner => { });
                return;
            }
            MonoPfade.Ordner("C:\\obmeno-pilot-data\\current\\Maschine\\Bagger");
            string csBagger = "C:/obmeno-pilot-data/current/Maschine/Bagger/E1/";
            string csLoeffel = csBagger + "Löffel/L1/";
            Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(csBagger + "attributes.xml",
                new CL_MachineAttributes() { Name = "E1", Typ = CL_MachineAttributes.MaschinenTyp.BaggerSimulator });
            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(csLoeffel + "attributes.xml",
                new CL_LoeffelAttributes() { Name = "L1", Typ = FromObmenoNAVIOld.eAnbauTyp.Tieflöffel, Merkmal = eLöffelMerkmal.schwenken });
            File.WriteAllText(csBagger + "dimensions.xml", "kein XML");
            File.WriteAllText(csLoeffel + "dimensions.xml", "kein XML");

            CL_Excavator Bagger = new CL_Excavator("E1").Load_Excavator();
            new CL_Excavator_Attachment() { Name = "L1" }.Load_Attachment(Bagger);

            Assert.False(File.Exists(csBagger + "E1.xml"));
            Assert.False(File.Exists(csLoeffel + "L1.xml"));
            Assert.True(File.Exists(csBagger + "attributes.xml"));
            Assert.True(File.Exists(csLoeffel + "attributes.xml"));
        }
    }
}
