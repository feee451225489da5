using System;
using System.Collections.Generic;
using aldenor.GEO;
using Xunit;

namespace Tests.AldenorGeo
{
    public class GeometryTests
    {
        private static PolyLine3D Linie(params double[] xyz)
        {
            PolyLine3D clPoly = new PolyLine3D();
            for (int i = 0; i < xyz.Length; i += 3)
                clPoly.Append(new Point3D(xyz[i], xyz[i + 1], xyz[i + 2]));
            return clPoly;
        }

        [Fact]
        public void PolylineLength3D_AddsClosingSegmentOnlyWhenClosed()
        {
            PolyLine3D clPoly = Linie(0, 0, 0, 3, 4, 0, 3, 4, 12);

            Assert.Equal(17.0, clPoly.Length3D(), 9);
            clPoly.Closed = true;
            Assert.Equal(30.0, clPoly.Length3D(), 9);
        }

        [Fact]
        public void PolylineFootPoint_SignedByRightOrLeft_AndVertexInDeadAngle()
        {
            // East, then north: right of the line is positive.
            PolyLine3D clPoly = Linie(0, 0, 0, 10, 0, 0, 10, 10, 0);
            Point3D clLot = new Point3D();
            int nSegment;
            bool bAufLinie;

            double dRechts = clPoly.Distance2D_EX(new Point3D(5, -3, 0), ref clLot, out nSegment, out bAufLinie);
            Assert.Equal(3.0, dRechts, 9);
            Assert.Equal(5.0, clLot.X, 9);
            Assert.Equal(0.0, clLot.Y, 9);
            Assert.Equal(0, nSegment);

            double dLinks = clPoly.Distance2D_EX(new Point3D(8, 6, 0), ref clLot, out nSegment, out bAufLinie);
            Assert.Equal(-2.0, dLinks, 9);
            Assert.Equal(10.0, clLot.X, 9);
            Assert.Equal(6.0, clLot.Y, 9);
            Assert.Equal(1, nSegment);

            // Outside the bend no foot lies on a segment: the corner is taken.
            double dEcke = clPoly.Distance2D_EX(new Point3D(12, -2, 0), ref clLot, out nSegment, out bAufLinie);
            Assert.Equal(Math.Sqrt(8.0), dEcke, 9);
            Assert.Equal(10.0, clLot.X, 9);
            Assert.Equal(0.0, clLot.Y, 9);

            // East, then south: the corner lies on the left.
            PolyLine3D clRechtsKurve = Linie(0, 0, 0, 10, 0, 0, 10, -10, 0);
            Assert.Equal(-Math.Sqrt(8.0), clRechtsKurve.Distance2D_EX(new Point3D(12, 2, 0), ref clLot, out nSegment, out bAufLinie), 9);
        }

        [Fact]
        public void PlaneThroughThreePoints_GivesHeightAtXY()
        {
            // z = 0.1 x + 0.2 y + 5
            List<Point3D> liPunkte = new List<Point3D>()
            {
                new Point3D(0, 0, 5), new Point3D(10, 0, 6), new Point3D(0, 10, 7)
            };
            Ebene clEbene = new Ebene(liPunkte);

            Assert.Equal(6.8, clEbene.Height(4, 7), 9);
            Assert.Equal(6.8, clEbene.Height(new Point3D(4, 7, 99)), 9);

            // Level points take the horizontal branch.
            Ebene clEben = new Ebene(new Point3D(0, 0, 2), new Point3D(5, 0, 2), new Point3D(0, 5, 2));
            Assert.Equal(2.0, clEben.Height(40, -3), 9);

            // A fitted plane, sloped or level, is pierced by a vertical line at its height.
            liPunkte.Add(new Point3D(10, 10, 8));
            foreach (List<Point3D> liFit in new[] { liPunkte, new List<Point3D> { new Point3D(0, 0, 2), new Point3D(5, 0, 2), new Point3D(0, 5, 2) } })
            {
                Ebene clFit = new Ebene();
                Assert.True(clFit.EbeneAusgleichen(liFit));
                Point3D clCut = new Point3D();
                Assert.True(clFit.CutLine(new Point3D(4, 7, -10), new Point3D(4, 7, 20), clCut));
                Assert.Equal(clFit.Height(4, 7), clCut.Z, 9);
            }
        }

        [Fact]
        public void PlaneThroughThreePoints_StrikeAndDipInGon_AsTheFittedPlane()
        {
            // z = y rises 45° to the north: it dips to the south (200 gon) and strikes at 300 gon.
            List<Point3D> liPunkte = new List<Point3D>()
            {
                new Point3D(0, 0, 0), new Point3D(10, 0, 0), new Point3D(0, 10, 10), new Point3D(10, 10, 10)
            };
            Ebene clOrg = new Ebene(), clAusgleich = new Ebene();
            clOrg.Calculate_3Points_Org(liPunkte);
            Assert.True(clAusgleich.EbeneAusgleichen(liPunkte));
            foreach (Ebene clEbene in new[] { new Ebene(liPunkte), clOrg, clAusgleich })
            {
                Assert.Equal(45.0, clEbene.Einfallen(eAldenorUnitAngle.Degree), 6);
                Assert.Equal(200.0, clEbene.RichtungEinfallen(eAldenorUnitAngle.Grad), 6);
                Assert.Equal(300.0, clEbene.Streichen(eAldenorUnitAngle.Grad), 6);
            }
            // Level points keep the strike of a cleared plane.
            Assert.Equal(100.0, new Ebene(new Point3D(0, 0, 2), new Point3D(5, 0, 2), new Point3D(0, 5, 2)).Streichen(eAldenorUnitAngle.Grad), 6);
        }

        [Fact]
        public void GridHeight_InterpolatesInCell_NaNOutside()
        {
            aldenorGridNetExtended clRaster = new aldenorGridNetExtended();
            clRaster.Set_PointUL(0, 0, 0);
            clRaster.Set_PointOR(30, 30, 0);
            clRaster.Step_RX = 10;
            clRaster.Step_HY = 10;
            clRaster.ElementeErmitteln();
            Assert.True(clRaster.InitData());
            // node heights z = x + 2 y
            for (int i = 0; i < clRaster.Count_RX; i++)
                for (int j = 0; j < clRaster.Count_HY; j++)
                    clRaster.Data[i][j].Value = 10 * i + 20 * j;

            Assert.Equal(15.0 + 2 * 5.0, clRaster.Interpoliere_Data(new Point3D(15, 5, 0)), 9);
            Assert.Equal(3.0 + 2 * 7.0, clRaster.Interpoliere_Data(new Point3D(3, 7, 0)), 9);
            Assert.True(double.IsNaN(clRaster.Interpoliere_Data(new Point3D(45, 5, 0))));
            Assert.Equal(-1.0, clRaster.Interpoliere_Data(new Point3D(45, 5, 0), -1.0));
        }

        [Fact]
        public void GridClone_AveragingOrClearingTheCloneLeavesTheSourceData()
        {
            aldenorGridNet3D clRaum = new aldenorGridNet3D();
            Assert.True(clRaum.InitData());
            clRaum.Data[1, 2, 0].Value = 12.0;
            clRaum.Data[1, 2, 0].CountValues = 3;
            aldenorGridNet3D clRaumKopie = clRaum.Clone();
            clRaumKopie.DataToMidVal();
            Assert.Equal(4.0, clRaumKopie.Data[1, 2, 0].Value, 9);
            Assert.Equal(12.0, clRaum.Data[1, 2, 0].Value, 9);
            clRaumKopie.ClearData();
            Assert.Equal(3, clRaum.Data[1, 2, 0].CountValues);

            aldenorGridNetExtended clRaster = new aldenorGridNetExtended();
            clRaster.Set_PointOR(30, 30, 0);
            clRaster.Step_RX = 10;
            clRaster.Step_HY = 10;
            clRaster.ElementeErmitteln();
            Assert.True(clRaster.InitData());
            clRaster.Data[1][2].Value = 7.0;
            clRaster.Clone().ClearData();
            Assert.Equal(7.0, clRaster.Data[1][2].Value, 9);
        }

        [Fact]
        public void TypeTable_SerializeThenDeserialize_KeepsItems()
        {
            aldenor.Tools.CL_aldenorTypeTable clTabelle = new aldenor.Tools.CL_aldenorTypeTable();
            clTabelle.AddToList(3, 7, "Kies");
            clTabelle.AddToList(5, -1, "K05", "Sand");
            clTabelle.MarkSelection(5);
            string csDatei = System.IO.Path.GetTempFileName();
            try
            {
                clTabelle.Serialize(csDatei);
                aldenor.Tools.CL_aldenorTypeTable clGelesen = aldenor.Tools.CL_aldenorTypeTable.Deserialize(csDatei);
                Assert.Equal(2, clGelesen.Count);
                Assert.Equal("Kies", clGelesen.GetName(3));
                Assert.Equal(0, clGelesen.GetIndexId2(7));
                Assert.Equal("Sand", clGelesen.GetName_csId("K05"));
                Assert.Equal("5", clGelesen.GetSelectSet());
            }
            finally { System.IO.File.Delete(csDatei); }
        }

        [Fact]
        public void CartesianToPolar_ConvergesWhereIterationAlternates()
        {
            CL_aldenorEarth clErde = new CL_aldenorEarth();
            clErde.SetEllipsoid(eEARTH_ELLIPSOIDS.WGS_84, 0);
            CL_aldenorPolarPoint clPolar = new CL_aldenorPolarPoint();
            clErde.ConvertCartesian2Polar(new Point3D(3952608, 912531, 4905498), clPolar);

            Assert.Equal(50.6, clPolar.m_dUpDownAngleInDegrees, 4);
            Assert.Equal(13.0, clPolar.m_dLeftRightAngleInDegrees, 4);
            Assert.Equal(100.0, clPolar.m_dDistanceFromSurfaceInMeters, 0);
        }

        [Fact]
        public void RotationAboutLine_KeepsAxisFixed_AndFitsEllipseInInclinedPlane()
        {
            Point3D clP1 = new Point3D(1, 2, 3), clP2 = new Point3D(4, 6, 5);
            foreach (aldenor.Matrix.CL_aldenorMatrix clDreh in new[] {
                aldenor.Matrix.CL_aldenorMatrix.RotationLine_3D(clP1, clP2, 0.7),
                aldenor.Matrix.CL_aldenorMatrix.RotationLine_3D_2(clP1, clP2, 0.7) })
            {
                foreach (Point3D clAchse in new[] { new Point3D(clP1), new Point3D(7, 10, 7) })
                {
                    Point3D clNeu = new Point3D(clAchse);
                    clDreh.Transform(clNeu);
                    Assert.Equal(0.0, clNeu.Distance3D(clAchse), 9);
                }
            }

            // A circle of radius 5 in the plane z = 3 + 0.75 (x - 10): its plan view is a 5 x 4 ellipse.
            List<Point3D> liKreis = new List<Point3D>();
            for (int i = 0; i < 8; i++)
            {
                double u = 5 * Math.Cos(i * Math.PI / 4), v = 5 * Math.Sin(i * Math.PI / 4);
                liKreis.Add(new Point3D(10 + 0.8 * u, 20 + v, 3 + 0.6 * u));
            }
            aldenorEllipse clEllipse = new aldenorEllipse();
            Assert.Equal(0, clEllipse.Ausgleichung_3D(liKreis, true));
            Assert.Equal(5.0, Math.Abs(clEllipse.m_dA), 6);
            Assert.Equal(5.0, Math.Abs(clEllipse.m_dB), 6);
        }

        [Fact]
        public void MatrixPivot_Inverts_AndReturnsResidualAndCondition()
        {
            aldenor.Matrix.CL_aldenorMatrix clA = new aldenor.Matrix.CL_aldenorMatrix(2, 2), clInv = new aldenor.Matrix.CL_aldenorMatrix(2, 2);
            clA[0, 0] = 4; clA[0, 1] = 7; clA[1, 0] = 2; clA[1, 1] = 6;
            double s = double.NaN, cond = double.NaN;

            Assert.Equal(0, clA.Pivot(clInv, ref s, ref cond));
            Assert.Equal(-0.7, clInv[0, 1], 9);
            Assert.Equal(-0.2, clInv[1, 0], 9);
            // Row-sum norms 11 and 1.3; A times its inverse is the unit matrix.
            Assert.Equal(14.3, cond, 9);
            Assert.Equal(0.0, s, 9);
        }

        [Fact]
        public void CubicSpline_SecondCallOnSameObject_EqualsFreshObject()
        {
            Point3D[] aErste = { new Point3D(0, 0, 0), new Point3D(10, 5, 0), new Point3D(20, 0, 0) };
            Point3D[] aZweite = { new Point3D(0, 0, 0), new Point3D(3, 4, 0), new Point3D(10, 10, 0), new Point3D(20, 0, 0) };
            Point3D[] aErgebnis, aNeu;
            int nErgebnis, nNeu;
            CL_aldenorGeo_Spline clSpline = new CL_aldenorGeo_Spline();
            Assert.True(clSpline.CubicSpline(aErste, 3, out aErgebnis, out nErgebnis, false, 1.0));
            Assert.True(clSpline.CubicSpline(aZweite, 4, out aErgebnis, out nErgebnis, false, 1.0));
            Assert.True(new CL_aldenorGeo_Spline().CubicSpline(aZweite, 4, out aNeu, out nNeu, false, 1.0));

            Assert.Equal(nNeu, nErgebnis);
            for (int i = 0; i < nNeu; i++)
                Assert.Equal(0.0, aErgebnis[i].Distance2D(aNeu[i]), 9);
        }

        [Fact]
        public void InsertPointsOfNiveau_OpenLine_FindsCrossingOnLastSegment()
        {
            PolyLine3D clPoly = Linie(0, 0, 0, 10, 0, 0, 20, 0, 10);

            Assert.True(clPoly.InsertPointsOfNiveau(5));
            Assert.Equal(4, clPoly.Count);
            Assert.Equal(0.0, clPoly[2].Distance3D(new Point3D(15, 0, 5)), 9);
        }

        [Fact]
        public void GridIntersection_LineInsideOneCell_IsFound()
        {
            aldenorGridNet clRaster = new aldenorGridNet();
            clRaster.Set_PointUL(0, 0, 0);
            clRaster.Set_PointOR(30, 30, 0);
            clRaster.Step_RX = 10;
            clRaster.Step_HY = 10;
            clRaster.ElementeErmitteln();
            Point3D clSchnitt = new Point3D();

            Assert.True(clRaster.IntLineGrid(new Point3D(25, 25, 5), new Point3D(25, 25, -5), clSchnitt, false));
            Assert.Equal(0.0, clSchnitt.Distance3D(new Point3D(25, 25, 0)), 9);
        }
    }
}
