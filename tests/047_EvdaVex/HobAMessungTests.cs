using System;
using System.IO;
using aldenor.GEO;
using EvdaVex;
using EvdaVex.Konstrukte;
using EvdaVex.Konstrukte.Punktaufnahme;
using EvdaVex.Xml.Xml_Layer;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using obmeno.PaL;
using Tests.PaL044;
using Xunit;

namespace Tests.EvdaVex047
{
    /// <summary>
    /// The work page hands measured points to the soil-zone assistant (BrilaZa_Menue.HobA_SetPoint,
    /// behind the licence check, which refuses here). Maincontroller holds WPF types and doesn't
    /// load under Mono: the test makes the calls HobA_SetPoint makes and the data steps of
    /// Maincontroller.DoPunktaufnahme, on a layer of the assistant's Grenzflaechen folder.
    /// </summary>
    public class HobAMessungTests : IDisposable
    {
        private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "hoba_" + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(m_csDir, true); }

        [Fact]
        public void DreiGemessenePunkte_LandenInDerLayerDatei_UndInDerZeichnung()
        {
            CL_obmenoPointSymbolCollection clSymbole = new CL_obmenoPointSymbolCollection();
            clSymbole.DefineStandard(m_csDir);
            Hilfen.Symbol(Path.Combine(m_csDir, "SystemDrawings", "PS_Default.vdcl"));
            vdDocument clDoc = Hilfen.Dokument();
            ControlLayers cl = new ControlLayers();
            XML_Layer_HobA layer = new XML_Layer_HobA { Bezeichnung = cl.CreateLayerBezeichnung("A", "B"), Farbe = new Farbe(0, 128, 255),
                Dateiname = cl.CreateDateiName("A", "B", "123456"), Dateipfad = Path.Combine(m_csDir, "Grenzflaechen") };
            cl.AddLayer(layer);

            foreach (double x in new[] { 10.0, 11.0, 12.0 })
            {
                CL_obmenoPoint_Hoba clPoint = CL_obmenoPointManager_Hoba.GetNew_Point(new Point3D(x, 20, 1.5), clSymbole.DefaultSymbol, "H: 0.010 V: 0.020", "@Rovername: R1", new WGS84Point(), layer.Bezeichnung);
                if (layer.GetLastPunktgruppe() == null)
                    layer.AddPunktgruppe(new Punktgruppe());
                layer.GetLastPunktgruppe().Punktliste.Add(clPoint);
                Assert.True(layer.SaveOrCreateXmlFile());
                cl.UpdateLayer(layer);
                clPoint.Draw_HobA(clDoc, clSymbole.FullFilenameDefault, "OBMENO", "HobA", layer.Farbe.GetFarbeAsColor());
            }

            XML_Layer_HobA gelesen = new XML_Layer_HobA { Dateiname = layer.Dateiname, Dateipfad = layer.Dateipfad };
            Assert.True(gelesen.LoadXmlFile());
            Assert.Equal(3, gelesen.GetLastPunktgruppe().Punktliste.Count);
            CL_obmenoPoint_Hoba clDritter = gelesen.GetLastPunktgruppe().Punktliste[2];
            Assert.Equal(12.0, clDritter.obmenoPoint.X, 9);
            Assert.Equal("HobA__A__B", clDritter.Attributes.Layername);
            Assert.Equal("H: 0.010 V: 0.020", clDritter.Attributes.Precision);
            // each point is drawn on the CAD layer named after its layer, in the layer's colour
            Assert.Equal(3, Hilfen.Figuren(clDoc, "HobA__A__B").Count);
            vdInsert clIns = (vdInsert)clDoc.FindFromHandle(layer.GetLastPunktgruppe().Punktliste[2].Attributes.m_VdHandle, typeof(vdInsert));
            Assert.Equal(12.0, clIns.InsertionPoint.x, 9);
            Assert.Equal(layer.Farbe.GetFarbeAsColor().ToArgb(), clIns.Block.Entities[0].PenColor.SystemColor.ToArgb());
        }
    }
}
