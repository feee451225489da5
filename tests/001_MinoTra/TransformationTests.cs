using System;
using System.IO;
using MinoTra;
using Xunit;

namespace Tests.MinoTra
{
    // The transformation state is shared (static), so these classes don't run in parallel.
    [Collection("MinoTra")]
    public class TransformationTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "minotra_" + Guid.NewGuid().ToString("N"));

        public TransformationTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>Distance in metres between two WGS84 points (small differences).</summary>
        private static double Metres(sWGS84 a, sWGS84 b)
        {
            double dN = (a.Latitude - b.Latitude) * 111132.0;
            double dE = (a.Longitude - b.Longitude) * 111320.0 * Math.Cos(a.Latitude * Math.PI / 180);
            return Math.Sqrt(dN * dN + dE * dE);
        }

        [Fact]
        public void UtmLoc_WGS84ToLocalAndBack_WithinMillimetres_NorwayZone()
        {
            // Fix in Bergen: 5.3°E lies in zone 31 by longitude, the Norway rule puts it in 32.
            string path = Path.Combine(m_dir, "Bergen");
            Transformation t = new Transformation();
            sWGS84 fix = new sWGS84 { Latitude = 60.3913, Longitude = 5.3221, Altitude = 120.0 };
            Assert.True(t.Initialize(eLocType.utmWithZone, -1, 0.5, 0.01, fix, ref path, eAngleFormat.decimalDegree, eHeightMode.Local));
            Assert.Equal(Path.Combine(m_dir, "Bergen.utm"), path);
            Assert.True(t.Initialize(path));
            Assert.Equal(eLocType.utmWithZone, t.GetLocType());

            foreach (double[] ll in new[] { new[] { 60.40, 5.33 }, new[] { 59.80, 4.90 }, new[] { 60.40, 7.50 } })
            {
                sWGS84 p = new sWGS84 { Latitude = ll[0], Longitude = ll[1], Altitude = 100.0 };
                sLocal l = t.WGS84ToLocal(p, eAngleFormat.decimalDegree);
                Assert.Equal(32, (int)(l.X / 1000000));
                Assert.Equal(99.5, l.Z, 9);
                sWGS84 back = t.LocalToWGS84(l);
                // The inverse series of clReverseTransformation keeps 1-3 mm at 100-230 km off the
                // central meridian.
                Assert.True(Metres(p, back) < 0.005);
                Assert.Equal(100.0, back.Altitude, 9);
            }
            // Svalbard: zones 32/34/36 are not used in band X.
            Assert.Equal(31, t.GetZone(new sWGS84 { Latitude = 78.2, Longitude = 8.0 }));
            Assert.Equal(33, t.GetZone(new sWGS84 { Latitude = 78.2, Longitude = 10.0 }));
            Assert.Equal(37, t.GetZone(new sWGS84 { Latitude = 79.0, Longitude = 34.0 }));
        }

        [Fact]
        public void CreatedLocs_LoadBackWithTheirType()
        {
            sWGS84 fix = new sWGS84 { Latitude = 48.137, Longitude = 11.575, Altitude = 560.0 };
            sWGS84 p = new sWGS84 { Latitude = 48.140, Longitude = 11.580, Altitude = 561.0 };

            // local: the projection scale of the fix is kept, coordinates are divided by it.
            string local = Path.Combine(m_dir, "Baustelle");
            Transformation t = new Transformation();
            Assert.True(t.Initialize(eLocType.local, 32, 0.0, 0.0, fix, ref local, eAngleFormat.decimalDegree));
            Assert.True(t.Initialize(local));
            Assert.Equal(eLocType.local, t.GetLocType());
            sLocal l = t.WGS84ToLocal(p, eAngleFormat.decimalDegree);
            double scale = 1, conv = 0;
            PointDouble en = new clUtm().lbh2utm2(32, p.Longitude, p.Latitude, ref scale, false, ref conv);
            Assert.NotEqual(en.X, l.X, 3);
            Assert.True(Metres(p, t.LocalToWGS84(l)) < 0.005);
            // Degree-minutes input (DDMM.mmm) gives the same point.
            sLocal lDm = t.WGS84ToLocal(new sWGS84 { Latitude = 4808.4, Longitude = 1134.8, Altitude = 561.0 }, eAngleFormat.degreeMinutes);
            Assert.Equal(l.X, lDm.X, 6);
            Assert.Equal(l.Y, lDm.Y, 6);
            // So does a fix given in degree-minutes with an explicit zone.
            string localDm = Path.Combine(m_dir, "BaustelleDm");
            Assert.True(t.Initialize(eLocType.local, 32, 0.0, 0.0, new sWGS84 { Latitude = 4808.22, Longitude = 1134.5, Altitude = 560.0 }, ref localDm, eAngleFormat.degreeMinutes));
            Assert.True(t.Initialize(localDm));
            lDm = t.WGS84ToLocal(p, eAngleFormat.decimalDegree);
            Assert.Equal(l.X, lDm.X, 6);
            Assert.Equal(l.Y, lDm.Y, 6);

            // UTM without zone: plain easting, scale 1.
            string utm = Path.Combine(m_dir, "ohneZone.utm");
            Assert.True(t.Initialize(eLocType.utmWithoutZone, 32, 0.0, 0.0, fix, ref utm, eAngleFormat.decimalDegree));
            Assert.True(t.Initialize(utm));
            Assert.Equal(eLocType.utmWithoutZone, t.GetLocType());
            l = t.WGS84ToLocal(p, eAngleFormat.decimalDegree);
            Assert.Equal(en.X, l.X, 6);
            Assert.Equal(en.Y, l.Y, 6);

            // Transfer service: X/Y come from the GMP point; a height offset given with GNSS
            // mode switches the file to Local mode, so the GGA height is reduced by it.
            string td = Path.Combine(m_dir, "Transdienst");
            Assert.True(t.Initialize(eLocType.transGK, 0, 1.25, 0.02, fix, ref td, eAngleFormat.decimalDegree, eHeightMode.GNSS));
            Assert.EndsWith(".loc_trans", td);
            Assert.True(t.Initialize(td));
            Assert.Equal(eLocType.transGK, t.GetLocType());
            l = t.WGS84ToLocal_TD(p, new sWGS84 { Latitude = 4468123.45, Longitude = 5333456.78, Altitude = 512.0 }, eAngleFormat.decimalDegree);
            Assert.Equal(4468123.45, l.X, 6);
            Assert.Equal(5333456.78, l.Y, 6);
            Assert.Equal(561.0 - 1.25, l.Z, 6);
            Assert.Equal(561.0, t.LocalToWGS84(l).Altitude, 6);
        }

        [Fact]
        public void FittedHelmertLoc_IsHelmert4_AndReturnsToWGS84()
        {
            double r = 0.3 * Math.PI / 180, m = 1.00002;
            OBMENO_xml table = new OBMENO_xml
            {
                Zone = 32, SemiMajorAxis = 6378137.0, SquFirstNumericExcentrity = 0.0066943800229, ScaleMiddleMeridian = 0.9996,
                MassstabProjektion = 1.0, Helmert_A = m * Math.Cos(r), Helmert_O = m * Math.Sin(r), Helmert_X0 = -650000.0, Helmert_Y0 = -5300000.0,
                Vtranslation = 47.5, HeightMode = eHeightMode.Local
            };
            string path = Path.Combine(m_dir, "Passpunkte.loc");
            LocSerialize.SerializeToXML(table, path);

            Transformation t = new Transformation();
            Assert.True(t.Initialize(path));
            Assert.Equal(eLocType.helmert4, t.GetLocType());
            sWGS84 p = new sWGS84 { Latitude = 47.95, Longitude = 11.40, Altitude = 600.0 };
            sLocal l = t.WGS84ToLocal(p, eAngleFormat.decimalDegree);
            double scale = 1, conv = 0;
            PointDouble en = new clUtm().lbh2utm2(32, p.Longitude, p.Latitude, ref scale, false, ref conv);
            Assert.Equal(table.Helmert_X0 + table.Helmert_A * en.X - table.Helmert_O * en.Y, l.X, 6);
            Assert.Equal(table.Helmert_Y0 + table.Helmert_A * en.Y + table.Helmert_O * en.X, l.Y, 6);
            Assert.Equal(600.0 - 47.5, l.Z, 6);
            sWGS84 back = t.LocalToWGS84(l);
            Assert.True(Metres(p, back) < 0.005);
            Assert.Equal(600.0, back.Altitude, 6);
        }

        [Fact]
        public void Initialize_MissingFolderOrFile_AndForeignXml()
        {
            Transformation t = new Transformation();
            string noFolder = Path.Combine(m_dir, "fehlt", "Baustelle");
            Assert.False(t.Initialize(eLocType.utmWithZone, 32, 0.0, 0.0, new sWGS84 { Latitude = 48, Longitude = 11 }, ref noFolder, eAngleFormat.decimalDegree));
            Assert.False(File.Exists(noFolder + ".utm"));
            Assert.Throws<FileNotFoundException>(() => t.Initialize(Path.Combine(m_dir, "fehlt.utm")));

            string other = Path.Combine(m_dir, "anderes.loc");
            File.WriteAllText(other, "<?xml version=\"1.0\"?><Projekt Name=\"x\" />");
            Assert.False(t.Initialize(other));
            Assert.Equal(eLocType.none, t.GetLocType());
        }
    }
}
