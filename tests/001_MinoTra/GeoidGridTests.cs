using System;
using System.Collections.Generic;
using System.IO;
using MinoTra;
using Xunit;

namespace Tests.MinoTra
{
    // The transformation state is shared (static), so these classes don't run in parallel.
    [Collection("MinoTra")]
    public class GeoidGridTests : IDisposable
    {
        private readonly string m_path = Path.Combine(Path.GetTempPath(), "minotra7h_" + Guid.NewGuid().ToString("N") + ".loc");

        public void Dispose()
        {
            File.Delete(m_path);
        }

        private static double Undulation(double lat, double lon)
        {
            return 40.0 + 30.0 * (lat - 47.0) * (lat - 47.0) + 20.0 * (lat - 47.0) * (lon - 11.0) + 7.0 * (lon - 11.0) * (lon - 11.0);
        }

        [Fact]
        public void Helmert7WithGeoidGrid_InterpolatesInsideAndGivesNoValueOutside()
        {
            // 5 x 5 grid, 0.1° spacing, quadratic undulation: the bicubic interpolation of an inner
            // cell (slopes from the neighbours) reproduces it, an edge cell is bilinear.
            OBMENO_7H_xml table = new OBMENO_7H_xml(0, 0, 0, 0, 0, 0, 0)
            {
                SemiMajorAxis80 = 6378137.0, SemiMinorAxis80 = 6356752.314140,
                SemiMajorAxisGK = 6378137.0, SemiMinorAxisGK = 6356752.314140,
                DistXmean = 0.1, DistYmean = 0.1
            };
            for (int i = 4; i >= 0; i--)
                for (int j = 0; j <= 4; j++)
                {
                    double lat = 47.0 + i / 10.0, lon = 11.0 + j / 10.0;
                    table.GridPoints.Add(new Point3DUndul { x = lat, y = lon, u = Undulation(lat, lon) });
                }
            LocSerialize7H.SerializeToXML(table, m_path);

            Transformation t = new Transformation();
            Assert.True(t.Initialize(m_path));
            Assert.Equal(eLocType.helmert7, t.GetLocType());

            double bilinear = 0.5 * 0.5 * (Undulation(47.0, 11.3) + Undulation(47.1, 11.3) + Undulation(47.1, 11.4) + Undulation(47.0, 11.4));
            foreach (double[] ll in new[] { new[] { 47.23, 11.17, Undulation(47.23, 11.17) }, new[] { 47.24, 11.18, Undulation(47.24, 11.18) }, new[] { 47.05, 11.35, bilinear } })
            {
                sLocal l = t.WGS84ToLocal(new sWGS84 { Latitude = ll[0], Longitude = ll[1], Altitude = 700.0 }, eAngleFormat.decimalDegree);
                Assert.Equal(700.0 - ll[2], l.Z, 6);
                // Neutral 7 parameters: the plane coordinates are the conformal projection about 9°E.
                double scale = 1, conv = 0;
                PointDouble en = new clUtm().lbh2utm2(32, ll[1], ll[0], ref scale, true, ref conv);
                Assert.Equal(en.X, l.X, 3);
                Assert.Equal(en.Y, l.Y, 3);
            }

            sLocal outside = t.WGS84ToLocal(new sWGS84 { Latitude = 46.5, Longitude = 11.2, Altitude = 700.0 }, eAngleFormat.decimalDegree);
            Assert.Equal(700.0 - 999999.0, outside.Z, 6);
        }
    }
}
