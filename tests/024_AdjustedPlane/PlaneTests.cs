using System;
using AdjustedPlane;
using aldenor.GEO;
using Xunit;

namespace Tests.PlaneAdjust
{
    public class PlaneTests
    {
        private static double Ebene(double dX, double dY)
        {
            return 100.0 + 0.02 * dX - 0.05 * dY;
        }

        [Fact]
        public void Get4_PointsOnAPlane_GiveFourCornersOnThatPlane()
        {
            double[] dXY = { 10, 20, 40, 25, 30, 60, 12, 55, 50, 44 };
            Point3D[] clPunkte = new Point3D[dXY.Length / 2];
            for (int i = 0; i < clPunkte.Length; i++)
                clPunkte[i] = new Point3D(dXY[2 * i], dXY[2 * i + 1], Ebene(dXY[2 * i], dXY[2 * i + 1]));

            PlaneAdjusted clPlane = new PlaneAdjusted(5.0, clPunkte);
            Point3D[] clEcken = clPlane.Get4();

            // Corners 5 m around the mean point (28.4, 40.8): (-X,+Y), (+X,+Y), (-X,-Y), (+X,-Y).
            double[] dSoll = { 23.4, 45.8, 33.4, 45.8, 23.4, 35.8, 33.4, 35.8 };
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(dSoll[2 * i], clEcken[i].X, 9);
                Assert.Equal(dSoll[2 * i + 1], clEcken[i].Y, 9);
                Assert.Equal(Ebene(clEcken[i].X, clEcken[i].Y), clEcken[i].Z, 9);
            }
            Assert.Equal(0.0, clPlane.GetStdDeviation(), 9);
        }

        [Fact]
        public void Get4_WithAddition_CornersAroundTheBoxLieOnThePlane()
        {
            Point3D[] clPunkte = { new Point3D(10, 20, Ebene(10, 20)), new Point3D(40, 25, Ebene(40, 25)),
                                   new Point3D(30, 60, Ebene(30, 60)), new Point3D(12, 55, Ebene(12, 55)) };
            // Box X 10..40, Y 20..60 widened by 2; the point mean (23, 40) is not the box centre.
            Point3D[] clEcken = new PlaneAdjusted(5.0, clPunkte).Get4(eAdditionMode.Addition, 2.0);
            Assert.Equal(8.0, clEcken[0].X, 9);
            Assert.Equal(62.0, clEcken[0].Y, 9);
            foreach (Point3D clEcke in clEcken)
                Assert.Equal(Ebene(clEcke.X, clEcke.Y), clEcke.Z, 9);
        }

        [Fact]
        public void Get4_PointsOnOneLine_CannotBeAdjusted()
        {
            PlaneAdjusted clPlane = new PlaneAdjusted(5.0, new Point3D(0, 0, 1), new Point3D(10, 0, 2), new Point3D(20, 0, 3), new Point3D(30, 0, 4));
            Exception clFehler = Assert.Throws<Exception>(() => clPlane.Get4());
            Assert.Equal("Ebenenausgleichung nicht möglich", clFehler.Message);
        }
    }
}
