using System.IO;
using System.Reflection;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using obmeno.Util;
using Tests.MidaRex;
using Xunit;

namespace Tests.BrilaZa.Start
{
    /// <summary>
    /// Export, import and delete of an excavator and of an attachment as the start page
    /// (btn_auswahl_Export_Click, _Import_Click, _Loeschen_Click, a WPF page) makes them: the
    /// editors' files under C:\obmeno-pilot-data\current\Maschine\Bagger, so each test runs in a
    /// child process (MonoPfade).
    /// </summary>
    public class MachineTransferTests
    {
        private const string Bagger = "C:\\obmeno-pilot-data\\current\\Maschine\\Bagger";

        private static bool ImKind(string csTest)
        {
            if (!MonoPfade.ImKind)
                MonoPfade.ImKindAusfuehren(typeof(MachineTransferTests).FullName + "." + csTest, Ordner => { });
            else
                MonoPfade.Ordner(Bagger);
            return MonoPfade.ImKind;
        }

        /// <summary>
        /// Export: the item's file into Temp\name, zipped from there; import: the zip unpacked into
        /// Temp, its one file returned to be written under the new name.
        /// </summary>
        private static string ZipUndZurueck<T>(T Objekt, string csName, string csDatei) where T : new()
        {
            string csTemp = Path.GetFullPath("Temp");
            Cl_XmlSerDeser<T>.SerializeXmlFile(Path.Combine(csTemp, csName, csDatei), Objekt);
            CL_ZipUtils.ZipFiles(Path.Combine(csTemp, csName), Path.GetFullPath(csName + ".zip"), string.Empty);
            Directory.Delete(csTemp, true);
            CL_ZipUtils.UnZipFiles(Path.GetFullPath(csName + ".zip"), csTemp, string.Empty, false);
            return Assert.Single(Directory.GetFiles(Assert.Single(Directory.GetDirectories(csTemp)), "*.xml"));
        }

        [Fact]
        public void Excavator_ExportedAndImportedAsOtherName_LoadsWithItsValues()
        {
            if (!ImKind(nameof(Excavator_ExportedAndImportedAsOtherName_LoadsWithItsValues)))
                return;
            // BrilaZa_Config_Bagger.Write_Bagger_XML
            CL_Excavator E1 = new CL_Excavator("E1");
            E1.Dimensions.UpperCarriage.Width = 2.55;
            Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(E1.GetXML_FilePath(), E1);

            // Export of the selected E1, import of the zip as E2.
            CL_Excavator Export = Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(E1.GetXML_FilePath());
            CL_Excavator E2 = Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(ZipUndZurueck(Export, "E1", "Bagger.xml"));
            E2.Name = "E2";
            Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(E2.GetXML_FilePath(), E2);

            Assert.Equal(2.55, new CL_Excavator("E2").Load_Excavator().Dimensions.UpperCarriage.Width);
        }

        [Fact]
        public void Attachment_ExportedImportedAsOtherNameAndDeleted()
        {
            if (!ImKind(nameof(Attachment_ExportedImportedAsOtherNameAndDeleted)))
                return;
            CL_Excavator E1 = new CL_Excavator("E1");
            string csAnbau = (string)typeof(CL_Excavator).GetProperty("AttachmentPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(E1);
            // BrilaZa_Config_AnbauModel.Write_Excavator_Attachment_XML; the list gives its folder.
            CL_Excavator_Attachment L1 = new CL_Excavator_Attachment(E1) { Name = "L1", Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket() { Width = 1.2 } }.Load_Attachment(E1);
            string csL1 = Path.Combine(csAnbau, "L1");

            // Export of the selected L1, import of the zip as L2 into the attachment folder, delete of L1.
            CL_Excavator_Attachment Export = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(L1.GetXML_FilePath());
            CL_Excavator_Attachment L2 = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(ZipUndZurueck(Export, "L1", "L1.xml"));
            L2.Name = "L2";
            Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(Path.Combine(csAnbau, "L2", "L2.xml"), L2);
            Assert.Equal(1.2, ((CL_Excavator_Attachment_Dimensions_Bucket)new CL_Excavator_Attachment() { Name = "L2" }.Load_Attachment(E1).Dimensions).Width);

            Directory.CreateDirectory(csAnbau.Replace("current", "deleted"));
            Directory.Move(csL1, csL1.Replace("current", "deleted"));
            Assert.True(File.Exists(Path.Combine(csL1.Replace("current", "deleted"), "L1.xml")));
            Assert.False(Directory.Exists(csL1));
        }
    }
}
