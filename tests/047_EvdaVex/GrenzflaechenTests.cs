using System;
using System.IO;
using System.Linq;
using aldenor.GEO;
using EvdaVex;
using EvdaVex.Konstrukte.Punktaufnahme;
using EvdaVex.Xml.Xml_Layer;
using Xunit;

namespace Tests.EvdaVex047
{
    /// <summary>
    /// Boundary-surface point recording of the soil-zone assistant. Maincontroller and Global hold
    /// WPF types and don't load under Mono; the test takes the data steps that
    /// Maincontroller.DoPunktaufnahme / PunktaufnahmeDeleteLastPoint take on the layer and the layer
    /// list (ControlLayers), in the Grenzflaechen folder of a temp site.
    /// </summary>
    public class GrenzflaechenTests : IDisposable
    {
        private readonly string m_csOrdner = Path.Combine(Path.GetTempPath(), "hoba_" + Guid.NewGuid().ToString("N"), "Grenzflaechen");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(m_csOrdner), true);
        }

        /// <summary>A layer as ControlLayers.CreateLayer builds it, for the site folder of the test.</summary>
        private XML_Layer_HobA Layer(ControlLayers cl, string csOben, string csUnten, string csId)
        {
            XML_Layer_HobA layer = new XML_Layer_HobA
            {
                Bezeichnung = cl.CreateLayerBezeichnung(csOben, csUnten),
                Identifikator = csId,
                Farbe = cl.GetNextFarbe(),
                Dateiname = cl.CreateDateiName(csOben, csUnten, csId),
                Dateipfad = m_csOrdner,
                VersionHobA = "1.0"
            };
            cl.AddLayer(layer);
            return layer;
        }

        private static void Aufnahme(ControlLayers cl, XML_Layer_HobA layer, double x, double y, double z)
        {
            if (layer.GetLastPunktgruppe() == null)
                layer.AddPunktgruppe(new Punktgruppe());
            layer.GetLastPunktgruppe().Punktliste.Add(new CL_obmenoPoint_Hoba(new Point3D(x, y, z)));
            Assert.True(layer.SaveOrCreateXmlFile());
            Assert.True(cl.UpdateLayer(layer) >= 0);
        }

        private XML_Layer_HobA Gelesen(XML_Layer_HobA layer)
        {
            XML_Layer_HobA gelesen = new XML_Layer_HobA { Dateiname = layer.Dateiname, Dateipfad = m_csOrdner };
            Assert.True(gelesen.LoadXmlFile());
            return gelesen;
        }

        [Fact]
        public void Punktaufnahme_SchreibtJedeLayerDatei_LoeschenDesLetztenPunkts()
        {
            ControlLayers cl = new ControlLayers();
            XML_Layer_HobA ab = Layer(cl, "A", "B", "123456");
            XML_Layer_HobA bc = Layer(cl, "B", "C", "654321");
            Assert.Equal("HobA__A__B", ab.Bezeichnung);
            Assert.Equal("Layer__A__B__123456.xml", ab.Dateiname);
            Assert.False(ab.Farbe.IsEqual(bc.Farbe));

            // The folder is made with the first point; each point writes the layer's file.
            Aufnahme(cl, ab, 10.0, 20.0, 1.5);
            Aufnahme(cl, ab, 11.0, 21.0, 1.25);
            Aufnahme(cl, ab, 12.0, 22.5, 1.0);
            Aufnahme(cl, bc, 30.0, 40.0, -2.0);
            Assert.Equal(new[] { ab.Dateiname, bc.Dateiname }.OrderBy(s => s), Directory.GetFiles(m_csOrdner).Select(Path.GetFileName).OrderBy(s => s));

            XML_Layer_HobA abGelesen = Gelesen(ab);
            Assert.True(abGelesen.IsEqual(ab));
            Assert.Equal(3, abGelesen.GetLastPunktgruppe().Punktliste.Count);
            Assert.Equal(22.5, abGelesen.GetLastPunktgruppe().Punktliste[2].obmenoPoint.Y, 9);
            Assert.True(Gelesen(bc).IsEqual(bc));
            Assert.Same(ab, cl.GetLayer("HobA__A__B"));

            // Deleting the last point rewrites the file without it; the other layer stays.
            ab.GetLastPunktgruppe().DeleteLastPoint();
            ab.CreateXml();
            ab.SaveOrCreateXmlFile();
            abGelesen = Gelesen(ab);
            Assert.Equal(2, abGelesen.GetLastPunktgruppe().Punktliste.Count);
            Assert.Equal(11.0, abGelesen.GetLastPunktgruppe().Punktliste[1].obmenoPoint.X, 9);
            Assert.Single(Gelesen(bc).GetLastPunktgruppe().Punktliste);

            // An emptied group stays (with no points); deleting from it does nothing.
            ab.GetLastPunktgruppe().DeleteLastPoint();
            ab.GetLastPunktgruppe().DeleteLastPoint();
            ab.GetLastPunktgruppe().DeleteLastPoint();
            ab.SaveOrCreateXmlFile();
            abGelesen = Gelesen(ab);
            Assert.Single(abGelesen.Punktgruppenliste);
            Assert.Empty(abGelesen.GetLastPunktgruppe().Punktliste);
        }
    }
}
