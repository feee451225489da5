/*
 * Fits a plane to 3D points by least squares and returns four corner points on that plane, and
 * also supplies static 2D/3D geometry helpers for points and polylines. PlaneAdjusted builds its
 * design matrix and height vector once in the constructor. Each Get4 call then solves the normal
 * equations, stores the standard deviation that GetStdDeviation returns, and evaluates the plane
 * at four corners. The corners surround either the point mean or the points' bounding box grown by
 * a margin. In Formulas, Lambda drives the foot-point, segment-picking and angle methods, and
 * Rodrigues tilts a bearing direction for RotationResultPoint.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Linq;

namespace AdjustedPlane
{
    using System;

    public class PlaneAdjusted
    {
        /// <summary>
        /// Holds the observed Z heights, the right-hand side of the least-squares system; it is set
        /// once in the constructor and never changed.
        /// </summary>
        private Vector<double> SolutionVector;
        /// <summary>
        /// Dim × 3 matrix with rows [1, Y − mean Y, X − mean X]; this column order fixes the
        /// meaning of coefficients 1 and 2 in both Get4 methods.
        /// </summary>
        private Matrix<double> DesignMatrix;
        /// <summary>
        /// Raw X, Y, Z per point, kept so that Get4 in Addition mode can find the bounding box.
        /// </summary>
        private Matrix<double> InputMatrix;
        private int Dim = 0;
        /// <summary>
        /// Holds the mean of the Y values (column 1), while barycenterY holds the mean of the X
        /// values (column 0); the corner formulas rely on this pairing.
        /// </summary>
        private double barycenterX = 0.0;
        private double barycenterY = 0.0;
        /// <summary>
        /// Stays 0.0 until a Get4 call sets it, so GetStdDeviation is only meaningful after Get4.
        /// </summary>
        private double stdDeviation = 0.0;
        /// <summary>
        /// Half the side of the square around the mean point that Get4() returns.
        /// </summary>
        private double Distance = 0.0;
        /// <summary>
        /// Margin added to every side of the bounding box; it keeps 2.0 until a Get4 call in
        /// Addition mode replaces it.
        /// </summary>
        private double Addition = 2.0;
        private eAdditionMode AdditionMode = eAdditionMode.Distance;

        public PlaneAdjusted(double distance, params aldenor.GEO.Point3D[] list)
        {
            Dim = list.Length;
            this.Distance = distance;
            Matrix<double> inputMatrix = Matrix<double>.Build.Dense(Dim, 3);
            Matrix<double> designMatrix = Matrix<double>.Build.Dense(Dim, 3);
            Vector<double> heights = Vector<double>.Build.Dense(Dim);
            for (int i = 0; i < Dim; i++)
            {
                inputMatrix[i, 0] = list[i].X;
                inputMatrix[i, 1] = list[i].Y;
                inputMatrix[i, 2] = list[i].Z;
                heights[i] = list[i].Z;
            }

            InputMatrix = inputMatrix;
            // The means must exist before the design matrix is filled, because its slope columns
            // are centred on them.
            barycenterX = InputMatrix.Column(1).Sum() / (double)Dim;
            barycenterY = InputMatrix.Column(0).Sum() / (double)Dim;
            // Centring makes the model z = c0 + c1·(Y − mean Y) + c2·(X − mean X), so c0 is the
            // fitted height at the mean point.
            for (int j = 0; j < Dim; j++)
            {
                designMatrix[j, 0] = 1.0;
                designMatrix[j, 1] = inputMatrix[j, 1] - barycenterX;
                designMatrix[j, 2] = inputMatrix[j, 0] - barycenterY;
            }

            this.SolutionVector = heights;
            this.DesignMatrix = designMatrix;
        }

        public aldenor.GEO.Point3D[] Get4()
        {
            aldenor.GEO.Point3D[] a = new aldenor.GEO.Point3D[4];
            Vector<double> coefficients = Vector<double>.Build.Dense(3);
            Vector<double> residuals = Vector<double>.Build.Dense(Dim);
            Matrix<double> matrix = DesignMatrix.Transpose().Multiply(DesignMatrix);
            double determinant = DesignMatrix.Transpose().Multiply(DesignMatrix).Determinant();
            // Only a determinant of exactly zero is rejected, with the reason as the inner
            // exception; fewer than three points, or points all on one line in plan, make A'A
            // singular.
            if (determinant == 0.0)
            {
                Exception innerException = new Exception("Determinante von A'A der Designmatrix A ist 0!");
                throw new Exception("Ebenenausgleichung nicht möglich", innerException);
            }

            // Normal-equation solution c = (A'A)⁻¹ A' z: c[0] is the height at the mean point,
            // c[1] the slope per unit Y and c[2] the slope per unit X.
            coefficients = DesignMatrix.Transpose().Multiply(DesignMatrix).Inverse().Multiply(DesignMatrix.Transpose())
                .Multiply(SolutionVector);
            // Residuals v = z − A·c, the observed minus the fitted heights.
            residuals = (DesignMatrix.Multiply(coefficients) * -1.0) + SolutionVector;
            // Dim − 3 is the redundancy, since three parameters are estimated; the result is kept
            // for GetStdDeviation.
            stdDeviation = Math.Sqrt(residuals.DotProduct(residuals) / (double)(Dim - 3));
            // The corner order is 0 = (-X,+Y), 1 = (+X,+Y), 2 = (-X,-Y), 3 = (+X,-Y). Each height
            // is the fitted plane at ±Distance from the mean point, with the Y offset applied to
            // coefficients[1] and the X offset to coefficients[2].
            a[0] = new aldenor.GEO.Point3D(barycenterY - Distance, barycenterX + Distance,
                coefficients[0] + (Distance * coefficients[1]) + (-Distance * coefficients[2]));
            a[1] = new aldenor.GEO.Point3D(barycenterY + Distance, barycenterX + Distance,
                coefficients[0] + (Distance * coefficients[1]) + (Distance * coefficients[2]));
            a[2] = new aldenor.GEO.Point3D(barycenterY - Distance, barycenterX - Distance,
                coefficients[0] + (-Distance * coefficients[1]) + (-Distance * coefficients[2]));
            a[3] = new aldenor.GEO.Point3D(barycenterY + Distance, barycenterX - Distance,
                coefficients[0] + (-Distance * coefficients[1]) + (Distance * coefficients[2]));
            return a;
        }

        public aldenor.GEO.Point3D[] Get4(eAdditionMode additionMode, double addition)
        {
            // In Distance mode the addition argument is ignored and the stored Addition stays as
            // it was.
            if (additionMode == eAdditionMode.Distance)
                return Get4();
            this.Addition = addition;
            aldenor.GEO.Point3D[] a = new aldenor.GEO.Point3D[4];
            Vector<double> coefficients = Vector<double>.Build.Dense(3);
            Vector<double> residuals = Vector<double>.Build.Dense(Dim);
            Matrix<double> matrix = DesignMatrix.Transpose().Multiply(DesignMatrix);
            double determinant = DesignMatrix.Transpose().Multiply(DesignMatrix).Determinant();
            if (determinant == 0.0)
            {
                Exception innerException = new Exception("Determinante von A'A der Designmatrix A ist 0!");
                throw new Exception("Ebenenausgleichung nicht möglich", innerException);
            }

            coefficients = DesignMatrix.Transpose().Multiply(DesignMatrix).Inverse().Multiply(DesignMatrix.Transpose())
                .Multiply(SolutionVector);
            residuals = (DesignMatrix.Multiply(coefficients) * -1.0) + SolutionVector;
            stdDeviation = Math.Sqrt(residuals.DotProduct(residuals) / (double)(Dim - 3));
            // The bounding box uses the raw X (column 0) and Y (column 1) of the input points.
            double minX = InputMatrix.Column(0).Min();
            double minY = InputMatrix.Column(1).Min();
            double maxX = InputMatrix.Column(0).Max();
            double maxY = InputMatrix.Column(1).Max();
            double halfWidthX = (maxX - minX) / 2.0;
            double halfWidthY = (maxY - minY) / 2.0;
            // centerX equals (minX + maxX) / 2. For example, X from 0 to 10 gives halfWidthX 5 and
            // centerX 5, and with Addition 2 the corners lie at X −2 and 12.
            double centerX = maxX - halfWidthX;
            double centerY = maxY - halfWidthY;
            // Heights take each corner's offset from the point mean along each axis. The corner
            // order is the same as in Get4().
            a[0] = new aldenor.GEO.Point3D(centerX - halfWidthX - Addition, centerY + halfWidthY + Addition,
                coefficients[0] + ((centerY - barycenterX + halfWidthY + Addition) * coefficients[1]) + ((centerX - barycenterY - halfWidthX - Addition) * coefficients[2]));
            a[1] = new aldenor.GEO.Point3D(centerX + halfWidthX + Addition, centerY + halfWidthY + Addition,
                coefficients[0] + ((centerY - barycenterX + halfWidthY + Addition) * coefficients[1]) + ((centerX - barycenterY + halfWidthX + Addition) * coefficients[2]));
            a[2] = new aldenor.GEO.Point3D(centerX - halfWidthX - Addition, centerY - halfWidthY - Addition,
                coefficients[0] + ((centerY - barycenterX - halfWidthY - Addition) * coefficients[1]) + ((centerX - barycenterY - halfWidthX - Addition) * coefficients[2]));
            a[3] = new aldenor.GEO.Point3D(centerX + halfWidthX + Addition, centerY - halfWidthY - Addition,
                coefficients[0] + ((centerY - barycenterX - halfWidthY - Addition) * coefficients[1]) + ((centerX - barycenterY + halfWidthX + Addition) * coefficients[2]));
            return a;
        }

        /// <summary>
        /// Returns the value from the latest Get4 call of either overload, or 0.0 before any.
        /// </summary>
        public double GetStdDeviation()
        {
            return stdDeviation;
        }
    }

    public class Formulas
    {
        /// <summary>
        /// Returns false, with Punkt_C at its default, when Laenge is 0 or when A and B coincide in
        /// all three coordinates.
        /// </summary>
        public static bool Verlaengern2D(VectorDraw.Geometry.gPoint Punkt_A, VectorDraw.Geometry.gPoint Punkt_B,
            double Laenge, out VectorDraw.Geometry.gPoint Punkt_C)
        {
            bool result = false;
            Punkt_C = new VectorDraw.Geometry.gPoint();
            if (Laenge == 0.0)
                return false;
            if (Punkt_A.x == Punkt_B.x && Punkt_A.y == Punkt_B.y && Punkt_A.z == Punkt_B.z)
                return false;
            try
            {
                // factor scales AB so that C lies Laenge from A along the plan direction of AB; Z is
                // left at its default. For example, A(0,0), B(3,4) and Laenge 10 give factor 2 and C
                // (6,8). A negative Laenge points away from B.
                double factor = Laenge / Math.Sqrt(Math.Pow(Punkt_B.x - Punkt_A.x, 2.0) + Math.Pow(Punkt_B.y - Punkt_A.y, 2.0));
                Punkt_C.x = Punkt_A.x + (factor * (Punkt_B.x - Punkt_A.x));
                Punkt_C.y = Punkt_A.y + (factor * (Punkt_B.y - Punkt_A.y));
                result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Projects the mouse point in plan onto the line through B at right angles to AB; Z of
        /// Punkt_C stays at its default. For example, A(0,0), B(10,0) and mouse (7,3) give normal
        /// (0,1), distance 3 and C(10,3).
        /// </summary>
        public static bool RechtwinkligZurMaus2D(VectorDraw.Geometry.gPoint Punkt_A, VectorDraw.Geometry.gPoint Punkt_B,
            VectorDraw.Geometry.gPoint MausPunkt, out VectorDraw.Geometry.gPoint Punkt_C)
        {
            bool result = false;
            Punkt_C = new VectorDraw.Geometry.gPoint();
            // Coincident A and B give no direction, so the method returns false before any
            // division.
            if (Punkt_A.x == Punkt_B.x && Punkt_A.y == Punkt_B.y && Punkt_A.z == Punkt_B.z)
                return false;
            try
            {
                // (normalX, normalY) is the unit normal of AB in plan, AB turned a quarter to the left.
                double inverseLength = 1.0 / Math.Sqrt(Math.Pow(Punkt_B.y - Punkt_A.y, 2.0) + Math.Pow(Punkt_B.x - Punkt_A.x, 2.0));
                double normalX = inverseLength * (Punkt_A.y - Punkt_B.y);
                double normalY = inverseLength * (Punkt_B.x - Punkt_A.x);
                // distance is the signed plan distance of the mouse point from the line through B,
                // measured along that normal.
                double distance = (normalX * (MausPunkt.x - Punkt_B.x)) + (normalY * (MausPunkt.y - Punkt_B.y));
                Punkt_C.x = Punkt_B.x + (distance * normalX);
                Punkt_C.y = Punkt_B.y + (distance * normalY);
                result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Returns, in radians, the elevation of the perpendicular from line AB to C: the height
        /// above the foot point over the 3D distance to it. For example, A(0,0,0), B(10,0,0) and
        /// C(4,3,3) give foot (4,0,0) and asin(3/√18) = π/4.
        /// </summary>
        public static double Winkel3Punkte(VectorDraw.Geometry.gPoint Punkt_A, VectorDraw.Geometry.gPoint Punkt_B,
            VectorDraw.Geometry.gPoint Punkt_C)
        {
            double result = 0.0;
            VectorDraw.Geometry.gPoint footPoint = FusspunktErmitteln(Punkt_A, Punkt_B, Punkt_C);
            result = Math.Asin((Punkt_C.z - footPoint.z) / Punkt_C.Distance3D(footPoint));
            return result;
        }

        /// <summary>
        /// Converts each polyline vertex in order and delegates to the gPoints overload.
        /// </summary>
        public static bool WinkelPunktLinie(aldenor.GEO.PolyLine3D Linie, VectorDraw.Geometry.gPoint Punkt, out double Winkel)
        {
            VectorDraw.Geometry.gPoints gPoints = new VectorDraw.Geometry.gPoints();
            for (int i = 0; i < Linie.Count; i++)
            {
                gPoints.Add(aldenor.VDRAW.CL_aldenorVDRAW.New_gPoint(Linie[i]));
            }

            return WinkelPunktLinie(gPoints, Punkt, out Winkel);
        }

        /// <summary>
        /// LinieZuPunkt chooses the segment, and the angle is measured from that segment's line;
        /// when no segment qualifies, the method returns false with Winkel 0.
        /// </summary>
        public static bool WinkelPunktLinie(VectorDraw.Geometry.gPoints LinienPunkte, VectorDraw.Geometry.gPoint Punkt,
            out double Winkel)
        {
            bool result = false;
            Winkel = 0.0;
            VectorDraw.Geometry.gPoints gPoints = new VectorDraw.Geometry.gPoints();
            if (LinieZuPunkt(LinienPunkte, Punkt, out gPoints))
            {
                Winkel = Winkel3Punkte(gPoints[0], gPoints[1], Punkt);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Foot point of C on the infinite line through A and B, not clamped to the segment; Lambda
        /// is evaluated once per coordinate and gives the same value each time.
        /// </summary>
        public static VectorDraw.Geometry.gPoint FusspunktErmitteln(VectorDraw.Geometry.gPoint Punkt_A,
            VectorDraw.Geometry.gPoint Punkt_B, VectorDraw.Geometry.gPoint Punkt_C)
        {
            VectorDraw.Geometry.gPoint result = new VectorDraw.Geometry.gPoint();
            result.x = Punkt_A.x + (Lambda(Punkt_A, Punkt_B, Punkt_C) * (Punkt_B.x - Punkt_A.x));
            result.y = Punkt_A.y + (Lambda(Punkt_A, Punkt_B, Punkt_C) * (Punkt_B.y - Punkt_A.y));
            result.z = Punkt_A.z + (Lambda(Punkt_A, Punkt_B, Punkt_C) * (Punkt_B.z - Punkt_A.z));
            return result;
        }

        /// <summary>
        /// Same foot point, additionally reporting whether lambda lies in [0, 1], that is between A
        /// and B inclusive.
        /// </summary>
        public static VectorDraw.Geometry.gPoint FusspunktErmitteln(VectorDraw.Geometry.gPoint Punkt_A,
            VectorDraw.Geometry.gPoint Punkt_B, VectorDraw.Geometry.gPoint Punkt_C, out bool liesOnSegment)
        {
            VectorDraw.Geometry.gPoint result = new VectorDraw.Geometry.gPoint();
            double lambda = Lambda(Punkt_A, Punkt_B, Punkt_C);
            liesOnSegment = false;
            result.x = Punkt_A.x + (lambda * (Punkt_B.x - Punkt_A.x));
            result.y = Punkt_A.y + (lambda * (Punkt_B.y - Punkt_A.y));
            result.z = Punkt_A.z + (lambda * (Punkt_B.z - Punkt_A.z));
            if (lambda >= 0.0 && lambda <= 1.0)
                liesOnSegment = true;

            return result;
        }

        /// <summary>
        /// Parameter of C's projection on A→B, computed as (C−A)·(B−A) / |B−A|². For example,
        /// A(0,0,0), B(10,0,0) and C(4,3,0) give 40/100 = 0.4 and foot (4,0,0); values below 0 or
        /// above 1 lie beyond A or B.
        /// </summary>
        private static double Lambda(VectorDraw.Geometry.gPoint Punkt_A, VectorDraw.Geometry.gPoint Punkt_B,
            VectorDraw.Geometry.gPoint Punkt_C)
        {
            double result = ((Punkt_C.x - Punkt_A.x) * (Punkt_B.x - Punkt_A.x)) +
                            ((Punkt_C.y - Punkt_A.y) * (Punkt_B.y - Punkt_A.y)) +
                            ((Punkt_C.z - Punkt_A.z) * (Punkt_B.z - Punkt_A.z));
            double lengthSquared = Math.Pow(Punkt_B.x - Punkt_A.x, 2.0) + Math.Pow(Punkt_B.y - Punkt_A.y, 2.0) +
                         Math.Pow(Punkt_B.z - Punkt_A.z, 2.0);
            return result / lengthSquared;
        }

        /// <summary>
        /// Needs at least three points. Among the segments onto which Punkt projects within [0, 1],
        /// it picks the one whose start vertex is nearest in 3D and returns that segment's two
        /// ends.
        /// </summary>
        public static bool LinieZuPunkt(VectorDraw.Geometry.gPoints LinienPunkte, VectorDraw.Geometry.gPoint Punkt,
            out VectorDraw.Geometry.gPoints LinieAmPunkt)
        {
            bool result = false;
            LinieAmPunkt = new VectorDraw.Geometry.gPoints();
            int nearestIndex = -1;
            // Start vertices 99999 or more away are never chosen; on equal distances the earlier
            // segment wins because the test is strict.
            double nearestDistance = 99999.0;
            if (LinienPunkte.Count < 3)
            {
                return false;
            }

            for (int i = 0; i < LinienPunkte.Count - 1; i++)
            {
                double lambda = Lambda(LinienPunkte[i], LinienPunkte[i + 1], Punkt);
                if (lambda < 0.0 || lambda > 1.0)
                {
                    continue;
                }

                if (Punkt.Distance3D(LinienPunkte[i]) < nearestDistance)
                {
                    nearestDistance = Punkt.Distance3D(LinienPunkte[i]);
                    nearestIndex = i;
                }
            }

            if (nearestIndex > -1)
            {
                LinieAmPunkt.Add(LinienPunkte[nearestIndex]);
                LinieAmPunkt.Add(LinienPunkte[nearestIndex + 1]);
                result = true;
            }

            return result;
        }

        public static double DotProduct(aldenor.GEO.Point3D Punkt1, aldenor.GEO.Point3D Punkt2)
        {
            double result = (Punkt1.X * Punkt2.X) + (Punkt1.Y * Punkt2.Y) + (Punkt1.Z * Punkt2.Z);
            return result;
        }

        /// <summary>
        /// Right-handed cross product Punkt1 × Punkt2; swapping the arguments flips the sign.
        /// </summary>
        public static aldenor.GEO.Point3D Crossproduct(aldenor.GEO.Point3D Punkt1, aldenor.GEO.Point3D Punkt2)
        {
            aldenor.GEO.Point3D result = new aldenor.GEO.Point3D();
            result.X = (Punkt1.Y * Punkt2.Z) - (Punkt1.Z * Punkt2.Y);
            result.Y = (Punkt1.Z * Punkt2.X) - (Punkt1.X * Punkt2.Z);
            result.Z = (Punkt1.X * Punkt2.Y) - (Punkt1.Y * Punkt2.X);
            return result;
        }

        /// <summary>
        /// Each component is divided by the vector's length, which is computed anew for every
        /// component.
        /// </summary>
        public static aldenor.GEO.Point3D UnitVector(aldenor.GEO.Point3D Punkt)
        {
            aldenor.GEO.Point3D result = new aldenor.GEO.Point3D();
            result.X = Punkt.X / Length(Punkt);
            result.Y = Punkt.Y / Length(Punkt);
            result.Z = Punkt.Z / Length(Punkt);
            return result;
        }

        /// <summary>
        /// Vector from Punkt1 to Punkt2, that is Punkt2 − Punkt1, so the argument order sets the
        /// direction.
        /// </summary>
        public static aldenor.GEO.Point3D DiffVector(aldenor.GEO.Point3D Punkt1, aldenor.GEO.Point3D Punkt2)
        {
            aldenor.GEO.Point3D result = new aldenor.GEO.Point3D();
            result.X = Punkt2.X - Punkt1.X;
            result.Y = Punkt2.Y - Punkt1.Y;
            result.Z = Punkt2.Z - Punkt1.Z;
            return result;
        }

        public static double Distance(aldenor.GEO.Point3D Punkt1, aldenor.GEO.Point3D Punkt2)
        {
            return Math.Abs(Punkt1.Distance3D(Punkt2));
        }

        /// <summary>
        /// Length is taken as the distance from the origin.
        /// </summary>
        public static double Length(aldenor.GEO.Point3D Punkt)
        {
            return Distance(Punkt, new aldenor.GEO.Point3D(0.0, 0.0, 0.0));
        }

        /// <summary>
        /// Builds the opposite edge P4–P3 of a strip beside P1–P2, on HilfsPunkt's side. Both ends
        /// get the same offset, whose horizontal part is Breite long and whose height grows with
        /// the slope from the line to HilfsPunkt. The method always returns true.
        /// </summary>
        public static bool BaugrubenHoehenextrapoliertePunkte(VectorDraw.Geometry.gPoint P1,
            VectorDraw.Geometry.gPoint P2, VectorDraw.Geometry.gPoint HilfsPunkt, double Breite,
            out VectorDraw.Geometry.gPoint P3, out VectorDraw.Geometry.gPoint P4)
        {
            // F is the foot point of HilfsPunkt on P1-P2, and levelPoint is HilfsPunkt lowered or
            // raised to F's height. Their difference is therefore the horizontal offset.
            VectorDraw.Geometry.gPoint footPoint = FusspunktErmitteln(P1, P2, HilfsPunkt);
            VectorDraw.Geometry.gPoint levelPoint = new VectorDraw.Geometry.gPoint(HilfsPunkt);
            levelPoint.z = footPoint.z;
            // scale stretches the horizontal offset so that widthPoint lies exactly Breite from F,
            // which makes width equal to Breite.
            double scale = Breite / Length(DiffVector(new aldenor.GEO.Point3D(footPoint.x, footPoint.y, footPoint.z),
                new aldenor.GEO.Point3D(levelPoint.x, levelPoint.y, levelPoint.z)));
            VectorDraw.Geometry.gPoint widthPoint = new VectorDraw.Geometry.gPoint(footPoint.x + (scale * (levelPoint.x - footPoint.x)),
                footPoint.y + (scale * (levelPoint.y - footPoint.y)), footPoint.z + (scale * (levelPoint.z - footPoint.z)));
            double slopeDistance = Length(new aldenor.GEO.Point3D(HilfsPunkt.x - footPoint.x, HilfsPunkt.y - footPoint.y,
                HilfsPunkt.z - footPoint.z));
            double levelDistance = Length(new aldenor.GEO.Point3D(levelPoint.x - footPoint.x, levelPoint.y - footPoint.y, levelPoint.z - footPoint.z));
            double width = Length(new aldenor.GEO.Point3D(widthPoint.x - footPoint.x, widthPoint.y - footPoint.y, widthPoint.z - footPoint.z));
            // width is a length, so the sign of Breite does not change the side. For example,
            // P1(0,0,0), P2(10,0,0), HilfsPunkt(3,2,1) and Breite 4 give F(3,0,0), levelDistance
            // 2, width 4, offset (0,4,2), P3(10,4,2) and P4(0,4,2).
            VectorDraw.Geometry.gPoint offset = new VectorDraw.Geometry.gPoint((HilfsPunkt.x - footPoint.x) * width / levelDistance,
                (HilfsPunkt.y - footPoint.y) * width / levelDistance, (HilfsPunkt.z - footPoint.z) * width / levelDistance);
            P3 = new VectorDraw.Geometry.gPoint(P2.x + offset.x, P2.y + offset.y, P2.z + offset.z);
            P4 = new VectorDraw.Geometry.gPoint(P1.x + offset.x, P1.y + offset.y, P1.z + offset.z);
            return true;
        }

        /// <summary>
        /// Returns the point at distance l from p along bearing angleHorizontal (degrees, from +Y
        /// toward +X), tilted by angleVertical degrees. For example, p at the origin, l 10, bearing
        /// 0 and tilt 30 give about (0, 8.66, 5).
        /// </summary>
        public static aldenor.GEO.Point3D RotationResultPoint(aldenor.GEO.Point3D p, double l, double angleHorizontal,
            double angleVertical)
        {
            aldenor.GEO.Point3D v = new aldenor.GEO.Point3D(0.0, l, 0.0);
            aldenor.GEO.Point3D direction = new aldenor.GEO.Point3D(Math.Sin((angleHorizontal * Math.PI) / 180.0),
                Math.Cos((angleHorizontal * Math.PI) / 180.0), 0.0);
            aldenor.GEO.Point3D target = new aldenor.GEO.Point3D(p.X + ((direction.X * l) / Length(direction)),
                p.Y + ((direction.Y * l) / Length(direction)), p.Z);
            // axis is the horizontal unit vector at right angles to direction, on its right; for
            // bearing 0 it is +X.
            aldenor.GEO.Point3D axis = new aldenor.GEO.Point3D(direction.Y, -direction.X, 0.0);
            // A positive angleVertical rotates the direction
            // upward about this axis.
            aldenor.GEO.Point3D tilted = Rodrigues(direction, axis, (angleVertical * Math.PI) / 180.0);
            return new aldenor.GEO.Point3D(p.X + ((tilted.X * l) / Length(tilted)),
                p.Y + ((tilted.Y * l) / Length(tilted)), p.Z + ((tilted.Z * l) / Length(tilted)));
        }

        /// <summary>
        /// Rotates v about unit axis t by phi radians: v·cosφ + (t × v)·sinφ + t·(t·v)(1 − cosφ).
        /// As called from RotationResultPoint, t is perpendicular to v, so the last term is zero.
        /// </summary>
        private static aldenor.GEO.Point3D Rodrigues(aldenor.GEO.Point3D v, aldenor.GEO.Point3D t, double phi)
        {
            double dot = DotProduct(v, t);
            aldenor.GEO.Point3D cross = Crossproduct(t, v);
            return new aldenor.GEO.Point3D(
                ((1.0 - Math.Cos(phi)) * dot * t.X) + (Math.Cos(phi) * v.X) + (Math.Sin(phi) * cross.X),
                ((1.0 - Math.Cos(phi)) * dot * t.Y) + (Math.Cos(phi) * v.Y) + (Math.Sin(phi) * cross.Y),
                ((1.0 - Math.Cos(phi)) * dot * t.Z) + (Math.Cos(phi) * v.Z) + (Math.Sin(phi) * cross.Z));
        }
    }

    /// <summary>
    /// Chooses the corners Get4 builds: Distance gives a square around the point mean, and Addition
    /// gives the bounding box grown by the margin.
    /// </summary>
    public enum eAdditionMode
    {
        Distance,
        Addition
    }
}
