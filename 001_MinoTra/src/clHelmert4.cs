/*
 * Fits and applies a planar four-parameter similarity transformation between two lists of matching
 * points. Global_Local_Helmert2d_Transformation reads the points as rows of two-column matrices
 * and estimates the scale-rotation terms and the shifts by least squares about the centroids. It
 * also reports per-point residuals and a standard deviation, and maps one extra point. Its outputs
 * X0, Y0, A and O are the inputs of the explicit Global_Local_Helmert2d_Transform, and Init stores
 * such a set in static fields for the one-argument overload, which ConvertToLocal uses after
 * projecting with clUtm. The point count and the stored parameters are static, so all instances
 * share them, and they must be set before the calls that read them.
 */
using MathNet.Numerics;
using System;
using System.Linq;

namespace MinoTra
{
    public class clHelmert4
    {
        /// <summary>
        /// Number of rows read from each input matrix and size of every work array. It is static,
        /// so SetNrOfPoints on any instance changes it for all, and the input matrices need at
        /// least this many rows.
        /// </summary>
        private static int NR_OF_POINTS = 100;

        private enum what
        {
            col,
            row,
            none
        }

        /// <summary>
        /// Stores the parameters in static fields shared by every instance. Passing the fit's X0,
        /// Y0, A and O outputs in the same slots makes the one-argument transform reproduce the
        /// fit's mapping.
        /// </summary>
        public void Init(double X0, double Y0, double A, double O)
        {
            m_X0 = X0;
            m_Y0 = Y0;
            m_A = A;
            m_O = O;
        }

        /// <summary>
        /// Row i of inKO and row i of inko are the same point in source and target. The fit is
        /// target0 = OO + SigO·src0 + AA·src1 and target1 = YY + SigO·src1 − AA·src0. Example: if
        /// each target row is its source row plus (10, 20), then AA = 0, SigO = 1, Y0 = 10, X0 =
        /// 20, m = 1 and rotation = 0. pN and klaffenLage must be existing arrays, because they are
        /// written by index.
        /// </summary>
        public bool Global_Local_Helmert2d_Transformation(Double[,] inKO, Double[,] inko, Double[] inpn, ref Double sx,
            ref Double rotation, ref Double m, ref Double[] klaffenLage, ref Double[] pN, ref Double X0, ref Double Y0,
            ref Double A, ref Double O, ref Double[] devX, ref Double[] devY)
        {
            Double[,] list_K, list_k; // global, lokal
            Double[] Y = new Double[NR_OF_POINTS];
            Double[] X = new Double[NR_OF_POINTS];
            Double[] y = new Double[NR_OF_POINTS];
            Double[] x = new Double[NR_OF_POINTS];

            Double Y0q, X0q, Yq, Xq;
            Double[] Yc = new Double[NR_OF_POINTS];
            Double[] Xc = new Double[NR_OF_POINTS];
            Double[] Yxx = new Double[NR_OF_POINTS];
            Double[] Xyy = new Double[NR_OF_POINTS];
            Double[] XXYY = new Double[NR_OF_POINTS];
            Double[] XYYX = new Double[NR_OF_POINTS];
            Double[] X0q0 = new Double[NR_OF_POINTS];
            Double[] Y0q0 = new Double[NR_OF_POINTS];
            Double[] Yq0 = new Double[NR_OF_POINTS];
            Double[] Xq0 = new Double[NR_OF_POINTS];
            Double[] YYXX = new Double[NR_OF_POINTS];
            Double[] XXYY0 = new Double[NR_OF_POINTS];
            Double SigO, AA, OO, YY;
            Double[] Ypq = new Double[NR_OF_POINTS];
            Double[] Xpq = new Double[NR_OF_POINTS];
            Double Xn, Yn, Yp, Xp;
            Double sxx;
            // inpn[0] takes the role of column 0 in the mapping and inpn[1] that of column 1,
            // whatever the names Xp and Yp suggest.
            Yp = inpn[1];
            Xp = inpn[0];
            list_K = inko;
            list_k = inKO;

            // Y and X take columns 0 and 1 of the source matrix, and y and x take those of the
            // target matrix.
            VecInit(ref Y, ref inKO, 0, what.col);
            VecInit(ref X, ref inKO, 1, what.col);
            VecInit(ref y, ref inko, 0, what.col);
            VecInit(ref x, ref inko, 1, what.col);

            // y0 = sum(K) / Length(K)
            Y0q = Sum(Y) / Length(Y);
            X0q = Sum(X) / Length(X);
            // x0 = sum(k) / Length(k)
            Yq = Sum(y) / Length(y);
            Xq = Sum(x) / Length(x);

            Double h;
            // Centering on the means removes the shifts, so the sums below depend only on scale
            // and rotation.
            for (int i = 0; i < Length(Y); i++)
            {
                Yc[i] = Y[i] - Y0q;
                Xc[i] = X[i] - X0q;
                
                Yxx[i] = y[i] - Yq;
                Xyy[i] = x[i] - Xq;
            }
            for (int i = 0; i < Length(X); i++)
            {
                XYYX[i] = Xc[i] * Yxx[i];
                XXYY[i] = Yc[i] * Xyy[i];
                YYXX[i] = Yc[i] * Yxx[i];
                XXYY0[i] = Xc[i] * Xyy[i];

                X0q0[i] = Math.Pow(Xc[i], 2.0);
                Y0q0[i] = Math.Pow(Yc[i], 2.0);
                Yq0[i] = Math.Pow(Yxx[i], 2.0);
                Xq0[i] = Math.Pow(Xyy[i], 2.0);
            }
            // Xyy is reused as scratch because the products above already hold its centered
            // values. Each element becomes Xc·Yxx − Yc·Xyy, and the sum of these over h, the sum
            // of squared centered source distances, gives AA. If all source points coincide, h is
            // zero and AA and SigO are not finite.
            kMinus(XYYX, XXYY, ref Xyy);
            kPlus(X0q0, Y0q0, ref Xpq);
            h = Sum(Xpq);
            AA = Sum(Xyy) / h;

            // SigO = Σ(Xc·Xyy + Yc·Yxx)/h. Together with AA it gives the scale m = √(SigO² + AA²).
            kPlus(XXYY0, YYXX, ref Xpq);
            SigO = Sum(Xpq) / h;
            // The shifts are chosen so that the target centroid is the image of the source
            // centroid.
            OO = Yq - SigO * Y0q - AA * X0q;
            YY = Xq - SigO * X0q + AA * Y0q;

            // Applies the fitted mapping to every source point. After the two subtractions, Yq0
            // and Xq0 hold the residuals (target minus fitted).
            for (int i = 0; i < Length(X); i++)
            {
                Ypq[i] = OO + SigO * Y[i] + AA * X[i];
                Xpq[i] = YY + SigO * X[i] - AA * Y[i];
            }
            kMinus(y, Ypq, ref Yq0);
            kMinus(x, Xpq, ref Xq0);
            kPlus(Xq0, Yq0, ref Xpq);

            // Squares the residuals. devX and devY become their absolute values, and klaffenLage
            // gets √(vx² + vy²) per point, written into the caller's array, which must hold at
            // least NR_OF_POINTS elements.
            kTimes(Xq0, Xq0, ref X0q0);
            kTimes(Yq0, Yq0, ref Y0q0);
            devX = X0q0.Select(Math.Sqrt).ToArray();
            devY = Y0q0.Select(Math.Sqrt).ToArray();
            kSqrt(X0q0, Y0q0, ref klaffenLage);

            // The divisor is 2n observations less 4 unknowns, so n = 3 gives 2. With two points
            // the divisor is zero and sx comes out infinite or NaN.
            sxx = Math.Sqrt((Sum(X0q0) + Sum(Y0q0)) / (2.0 * Length(Xq0) - 4));

            // Maps the extra point with the fitted formulas, so pN[0] is the column-0 result and
            // pN[1] the column-1 result.
            Xn = OO + SigO * (Xp) + AA * Yp;
            Yn = YY + SigO * Yp - AA * Xp;
            m = Math.Sqrt(Math.Pow(SigO, 2.0) + Math.Pow(AA, 2.0));

            sx = sxx;
            pN[0] = Xn; // X-Koordinate
            pN[1] = Yn; // Y-Koordinate

            // Rotation in radians, from the negated atan2 of the cross term and the in-line term.
            // For AA = 1 and SigO = 0 it is −π/2.
            rotation = -Math.Atan2(AA, SigO);
            // The shifts are returned crosswise: X0 gets the column-1 shift YY and Y0 the column-0
            // shift OO. Global_Local_Helmert2d_Transform reads them from these same slots.
            X0 = YY;
            Y0 = OO;
            A = SigO;
            O = AA;

            return true;
        }

        /// <summary>
        /// Same fit as the overload above, but without devX, devY or a scale output. Here rotation
        /// is the mean, over all points, of the unsigned angle in degrees between each centered
        /// source vector and its centered target vector.
        /// </summary>
        public bool Global_Local_Helmert2d_Transformation(Double[,] inKO, Double[,] inko, Double[] inpn, ref Double sx, 
                                ref Double rotation, ref Double[] klaffenLage, ref Double[] pN, ref Double X0, ref Double Y0,
                                ref Double A, ref Double O)
        {
            Double[,] list_K, list_k; // global, lokal
            Double[] Y = new Double[NR_OF_POINTS];
            Double[] X = new Double[NR_OF_POINTS];
            Double[] y = new Double[NR_OF_POINTS];
            Double[] x = new Double[NR_OF_POINTS];

            Double Y0q, X0q, Yq, Xq;
            Double[] Yc = new Double[NR_OF_POINTS];
            Double[] Xc = new Double[NR_OF_POINTS];
            Double[] Yxx = new Double[NR_OF_POINTS];
            Double[] Xyy = new Double[NR_OF_POINTS];
            Double[] XXYY = new Double[NR_OF_POINTS];
            Double[] XYYX = new Double[NR_OF_POINTS];
            Double[] X0q0 = new Double[NR_OF_POINTS];
            Double[] Y0q0 = new Double[NR_OF_POINTS];
            Double[] Yq0 = new Double[NR_OF_POINTS];
            Double[] Xq0 = new Double[NR_OF_POINTS];
            Double[] YYXX = new Double[NR_OF_POINTS];
            Double[] XXYY0 = new Double[NR_OF_POINTS];
            Double SigO, AA, OO, YY;
            Double[] Ypq = new Double[NR_OF_POINTS];
            Double[] Xpq = new Double[NR_OF_POINTS];
            Double Xn, Yn, Yp, Xp;
            Double sxx, m;
            Double[] VWi = new Double[NR_OF_POINTS];
            

            Yp = inpn[1];
            Xp = inpn[0];
            list_K = inko;
            list_k = inKO;

            VecInit(ref Y, ref inKO, 0, what.col);
            VecInit(ref X, ref inKO, 1, what.col);
            VecInit(ref y, ref inko, 0, what.col);
            VecInit(ref x, ref inko, 1, what.col);

            // y0 = sum(K) / Length(K)
            Y0q = Sum(Y) / Length(Y);
            X0q = Sum(X) / Length(X);
            // x0 = sum(k) / Length(k)
            Yq = Sum(y) / Length(y);
            Xq = Sum(x) / Length(x);

            Double h;
            for (int i = 0; i < Length(Y); i++)
            {
                Yc[i] = Y[i] - Y0q;
                Xc[i] = X[i] - X0q;
                
                Yxx[i] = y[i] - Yq;
                Xyy[i] = x[i] - Xq;
            }
            for (int i = 0; i < Length(X); i++)
            {
                XYYX[i] = Yxx[i] * Xc[i];
                XXYY[i] = Xyy[i] * Yc[i];
                YYXX[i] = Yc[i] * Yxx[i];
                XXYY0[i] = Xc[i] * Xyy[i];

                X0q0[i] = Math.Pow(Xc[i], 2.0);
                Y0q0[i] = Math.Pow(Yc[i], 2.0);
                Yq0[i] = Math.Pow(Yxx[i], 2.0);
                Xq0[i] = Math.Pow(Xyy[i], 2.0);
                // The cosine is the dot product over the product of the two lengths, and acos
                // turns it into 0 to 180 degrees, so turns in either direction give the same
                // positive value. A point lying exactly on either centroid gives 0/0, which makes
                // its angle and the mean rotation NaN.
                VWi[i] = Yxx[i] * Yc[i] + Xc[i] * Xyy[i];
                VWi[i] = Math.Acos(VWi[i] / (Math.Sqrt(X0q0[i] + Y0q0[i]) * Math.Sqrt(Yq0[i] + Xq0[i]))) * 360 / (2 * Math.PI);
            }
            kMinus(XYYX, XXYY, ref Xyy);
            kPlus(X0q0, Y0q0, ref Xpq);
            h = Sum(Xpq);
            AA = Sum(Xyy) / h;

            kPlus(XXYY0, YYXX, ref Xpq);
            SigO = Sum(Xpq) / h;

            OO = Yq - SigO * Y0q - AA * X0q;
            YY = Xq - SigO * X0q + AA * Y0q;

            for (int i = 0; i < Length(X); i++)
            {
                Ypq[i] = OO + SigO * Y[i] + AA * X[i];
                Xpq[i] = YY + SigO * X[i] - AA * Y[i];
            }
            kMinus(y, Ypq, ref Yq0);
            kMinus(x, Xpq, ref Xq0);
            kPlus(Xq0, Yq0, ref Xpq);
            kTimes(Xq0, Xq0, ref X0q0);
            kTimes(Yq0, Yq0, ref Y0q0);
            kSqrt(X0q0, Y0q0, ref klaffenLage);
            sxx = Math.Sqrt((Sum(X0q0) + Sum(Y0q0)) / (2.0 * Length(Xq0) - 4));

            Xn = OO + SigO * (Xp) + AA * Yp;
            Yn = YY + SigO * Yp - AA * Xp;
            m = Math.Sqrt(Math.Pow(SigO, 2.0) + Math.Pow(AA, 2.0));

            sx = sxx;
            pN[0] = Xn; // X-Koordinate
            pN[1] = Yn; // Y-Koordinate

            rotation = Sum(VWi) / Length(VWi);
            X0 = YY;
            Y0 = OO;
            A = SigO;
            O = AA;
            return true;
        }

        /// <summary>
        /// Global wgs/ETRS -> local, all in meters
        /// </summary>
        public void Global_Local_Helmert2d_Transform(Double X0, double Y0, double A, double O, Double[] inpn, 
            ref Double[] pN)
        {
            // Computes pN[0] = Y0 + A·inpn[0] + O·inpn[1] and pN[1] = X0 + A·inpn[1] − O·inpn[0],
            // which is the fit's own mapping when the fit's outputs are passed in the same named
            // slots. pN must already hold two elements.
            pN[0] = Y0 + A * inpn[0] + O * inpn[1];
            pN[1] = X0 + A * inpn[1] - O * inpn[0];
        }

        public void Global_Local_Helmert2d_Transform(Double[] inpn, ref Double[] pN)
        {
            // Uses the static parameters from Init. Before any Init they are all zero, so every
            // input maps to (0, 0).
            Global_Local_Helmert2d_Transform(m_X0, m_Y0, m_A, m_O, inpn, ref pN);
        }

        /// <summary>
        /// Copies column index of m for the first NR_OF_POINTS rows into l. A matrix with fewer
        /// rows throws IndexOutOfRangeException.
        /// </summary>
        private void VecInit(ref Double[] l, ref Double[,] m, Int32 index, what what)
        {
            for (int i = 0; i < NR_OF_POINTS; i++)
            {
                l[i] = m[i, index];
            }
        }

        public void SetNrOfPoints(int noP)
        {
            NR_OF_POINTS = noP;
        }

        /// <summary>
        /// Returns the count as a double, so the mean divisions above are floating-point.
        /// </summary>
        private Double Length(Double[] l) => l.Count();

        private Double Sum(Double[] l)
        {
            Double erg = 0.0;
            for (int i = 0; i < Length(l); i++)
            {
                erg += l[i];
            }
            return erg;
        }

        /// <summary>
        /// The element-wise helpers loop over s1's length, so s2 and result must be at least as
        /// long. result may be the same array as an input.
        /// </summary>
        private void kPlus(Double[] s1, Double[] s2, ref Double[] result)
        {
            for (int i = 0; i < Length(s1); i++)
            {
                result[i] = s1[i] + s2[i];
            }
        }

        private void kMinus(Double[] s1, Double[] s2, ref Double[] result)
        {
            for (int i = 0; i < Length(s1); i++)
            {
                result[i] = s1[i] - s2[i];
            }
        }

        private void kTimes(Double[] s1, Double[] s2, ref Double[] result)
        {
            for (int i = 0; i < Length(s1); i++)
            {
                result[i] = s1[i] * s2[i];
            }
        }

        /// <summary>
        /// Takes the root of the element-wise sum, so squared residuals give each point's planar
        /// residual length.
        /// </summary>
        private void kSqrt(Double[] s1, Double[] s2, ref Double[] result)
        {
            for (int i = 0; i < Length(s1); i++)
            {
                result[i] = Math.Sqrt((s1[i] + s2[i]));
            }
        }

        static double m_A = 0.0;
        static double m_O = 0.0;
        static double m_X0 = 0.0;
        static double m_Y0 = 0.0;

        public clGlobal Global = new clGlobal();
        private clUtm UTM = new clUtm();

        public sLocal ConvertToLocal(sWGS84 point, eAngleFormat format)
        {
            // Degree-minute input is converted to decimal degrees first. Latitude is placed in X
            // and longitude in Y.
            PointDouble lbh = (format == eAngleFormat.degreeMinutes)
            ? Global.DegMin2Decimal(new PointDouble
            {
                X = point.Latitude,
                Y = point.Longitude
            }) : new PointDouble
            {
                X = point.Latitude,
                Y = point.Longitude
            };
            PointDouble utm;
            double[] pN = new double[2], pl = new double[2];
            // The projection scale from the transformation table is the starting value of a
            // by-reference argument, which lbh2utm2 receives together with rotation.
            double modifiedScale = Global.TransformationTable.MassstabProjektion;
            double rotation = 0.0;

            utm = UTM.lbh2utm2(Global.TransformationTable.Zone, lbh.Y, lbh.X, ref modifiedScale, false, ref rotation);

            // The projected point enters the transform with its Y first and X second, and the
            // result is swapped back, so local X is pl[1].
            pN[0] = utm.Y;
            pN[1] = utm.X;

            Global_Local_Helmert2d_Transform(pN, ref pl);

            // Height is reduced by the vertical translation that Global returns for the
            // transformed position.
            sLocal plocal = new sLocal
            {
                X = pl[1],
                Y = pl[0],
                Z = point.Altitude - Global.GetVtranslation(pl[0], pl[1])
            };

            return plocal;
        }

        public bool CreateLoc(int zone, bool respectScale, double vTranslation, sWGS84 point, sPlaneParameter planeParameter, ref string locPath)
        {
            return false;
        }
    }
}
