/*
 * Fits a smooth curve of cubic pieces through a sequence of 2D or 3D points and samples it at a
 * fixed parameter step. RennerSpline copies the points into a working matrix and calls RennerSpln,
 * which may insert extra points to round sharp corners and computes, for each segment, a parameter
 * length in T plus the coefficient rows b, c and d. RennerSpline then sums the parameter lengths
 * into knot values. It walks the parameter range, calling RennerWert to evaluate the cubic of the
 * current segment through PolWert, with Intervall as a fallback search. The helpers work on single
 * rows of two-dimensional arrays, so one vector can be passed without copying it out.
 */
using System;

using System.Windows.Forms;

using aldenor.Matrix;

namespace aldenor.GEO
{
   /// <summary>
   /// The class has no fields; every method works only on the arrays passed in, so separate calls
   /// do not affect each other.
   /// </summary>
   public class CL_aldenorGeo_RennerSubSpline
   {
      /// <summary>
      /// Returns false after showing a warning box when RennerSpln reports an error code; otherwise
      /// vclOutPkt holds the sampled curve. vclOutPkt can be longer than the returned count
      /// nAnzOutPkt, and only the first nAnzOutPkt entries are filled. The input must have at least
      /// five points, and two consecutive points must not be equal.
      /// </summary>
      public bool RennerSpline(Point3D[] vclInPkt, int nAnzInPkt,
                               out Point3D[] vclOutPkt, out int nAnzOutPkt, 
                               bool bGeschlossen, double dStep, 
                               int nDimension, double dRundung)
      {
         int n = nAnzInPkt - 1;
         // Leaves room for half as many points again, because corner rounding in ecke_runden
         // inserts one point per rounded corner and fails with code 4 once this space is used up.
         int nmax = nAnzInPkt + nAnzInPkt / 2;
         double[,] P = new double[nmax, nDimension];

         double[] T = new double[nmax];
         double[] T0 = new double[nmax];
         double[,] B = new double[nmax, nDimension];
         double[,] D = new double[nmax, nDimension];
         double[,] C = new double[nmax, nDimension];
         double[] s = new double[3];
         double[,] ds = new double[4, 3];

         nAnzOutPkt = 0;
         vclOutPkt = null;

         // Only columns 0 and 1 are filled for 2D, so the Z values of the input are ignored unless
         // nDimension is 3.
         for (int i1 = 0; i1 < nAnzInPkt; i1++)
         {
            P[i1, 0] = vclInPkt[i1].X;
            P[i1, 1] = vclInPkt[i1].Y;

            if(nDimension == 3)
               P[i1, 2] = vclInPkt[i1].Z;
         }

         // RennerSpln receives n by reference and raises it once for each inserted corner point,
         // so P and n describe the enlarged polygon afterwards.
         int error = RennerSpln(ref n, nmax - 1, nDimension,
                                            ref P, dRundung, T,
                                            ref B, ref C, ref D);
         // nAnz is the point count after corner rounding, which can be larger than nAnzInPkt.
         int nAnz = n + 1;

         string csErr = string.Empty;
         switch (error)
         {
            case 0:
               break;
            case 1: csErr = "RennerSpline: weniger als 5 Stützpunkte"; break;
            case 2: csErr = "RennerSpline: Zwei aufeinanderfolgende Stützpunkte sind gleich"; break;
            case 3: csErr = "RennerSpline: Speichermangel"; break;
            case 4: csErr = "RennerSpline: zuwenig Platz fuer Eckenrundung"; break;
            case 5: csErr = "RennerSpline: falsche Raumdimension"; break;
            default: csErr = "RennerSpline: unbekannter Fehler"; break;
         }

         // The message box blocks until the user dismisses it, and no output array is created in
         // this case.
         if (error > 0)
         {
            MessageBox.Show(csErr, "aldenorGeo - internal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
         }

         // T[i] is the parameter length of segment i, so T0 holds the running sums. For example, T
         // = {2.5, 2.5} gives the knots T0 = {0, 2.5, 5}.
         T0[0] = 0.0;
         for (int i1 = 1; i1 < nAnz; i1++)
            T0[i1] = T0[i1 - 1] + T[i1 - 1];

         // One sample per step plus one extra per knot covers the samples that are added where the
         // walk snaps onto a knot. For T0 end 5, dStep 1 and three points, this allocates 5 + 3 +
         // 1 = 9 slots, of which 7 are used.
         nAnzOutPkt = (int)(T0[nAnz - 1] / dStep) + nAnz + 1;
         vclOutPkt = new Point3D[nAnzOutPkt];
         nAnzOutPkt = 0;

         // In the 2D case every output point takes the Z of the first input point.
         double zMyPkt = vclInPkt[0].Z;
         int i = 0;
         // Starting one step before zero makes the first pass evaluate exactly at parameter 0.
         double twert = -dStep;

         while (twert < T0[nAnz - 1])
         {
            twert += dStep;

            // A sample that would skip past the next knot is snapped onto that knot, so every
            // segment end is emitted. With knots {0, 2.5, 5} and step 1, the samples are 0, 1, 2,
            // 2.5, 3.5, 4.5 and 5.
            if (twert > T0[i + 1])
            {
               i++;
               twert = T0[i];
            }

            // The evaluated value lands in s, and the derivatives in ds are not used here.
            // RennerWert may reset i through Intervall.
            RennerWert(nAnz - 1, nDimension, ref i, twert, T0, P, B, C, D, s, ds);
            vclOutPkt[nAnzOutPkt++] =
                  new Point3D(s[0], s[1],
                      (nDimension == 3 ? s[2] : zMyPkt));
         }

         return true;
      }


      /// <summary>
      /// Works in three stages: it builds chord vectors, derives a unit tangent at each point from
      /// the turning of the neighbouring chords (rounding isolated corners when 0 &lt; beta &lt;
      /// 1), and then solves each segment's Hermite cubic. It returns 0 on success and 1 to 5 on
      /// error. P is extended in place when corners are rounded, so P needs spare rows up to nmax.
      /// </summary>
      int RennerSpln(ref int n, int nmax, int dim, ref double[,] P,
           double beta, double[] T, ref double[,] b, ref double[,] c, ref double[,] d)
      {
         int inf, l;
         bool arc_spitze;
         int Start = 0;
         int Stop = 0;
         int i, k;
         double[,] s = new double[4, 3];
         double[,] v;
         double[,] s0;
         double f0, f1, fl;
         double[] w = new double[3];
         /*  dimension of P must be (nmax+1),i.e. at least (anz_punkte+nmax-n)
             dimension of b, c, d must be (n+1)

              returns error code
              always: T and c,d normalized
              c,d in standard form
         */

         if (n < 4)  /* too few points in P     */
            return (1);

         if (dim < 2 || dim > 3) /* wrong space dimension */
            return (5);

         inf = n;                             /* maximum index       */
         arc_spitze = beta > 0 && beta < 1;   /* rounding of corners */
         // v row i+2 holds chord i (P[i+1] - P[i]). Rows 0, 1 and inf+2, inf+3 are two padding
         // chords at each end, so the tangent computation can always look two chords back and one
         // chord ahead.
         s0 = new double[nmax + 1, dim]; /* memory for    */
         v = new double[nmax + 4, dim]; /* partial sums  */

         if (s0 == null || v == null)     /* no memory left */
         {
            return (3);
         }

         // A chord whose largest component is below machine epsilon means two consecutive points
         // coincide, which is reported as code 2.
         for (i = 0; i < inf; i++)
         {
            k = dim;
            while (k-- != 0)
               v[i + 2, k] = P[i + 1, k] - P[i, k];  /* auxiliary points     */

            if (norm_max(v, i + 2, dim) < CL_aldenorMatrix.mach_eps())
            {
               return 2;
            }
         }

         k = dim;
         while (k-- != 0)
            w[k] = P[0, k] - P[inf, k];

         // The polygon counts as closed when its first and last points coincide. The padding then
         // wraps around: the last two chords come before the start and the first two chords follow
         // the end.
         if (norm_max(w, dim) < CL_aldenorMatrix.mach_eps())
         {
            /* closed polygon: */
            copy_vector(v, 0, v, inf, 0, dim);
            copy_vector(v, 1, v, inf + 1, 0, dim);
            copy_vector(v, inf + 2, v, 2, 0, dim);
            copy_vector(v, inf + 3, v, 3, 0, dim);
         }
         else
         {
            // For an open polygon, the padding chords are extrapolated linearly from the two
            // nearest real chords, for example v1 = 2·v2 − v3 and v0 = 3·v2 − 2·v3.
            k = dim;
            while (k-- != 0)
            {
               v[0, k] = 3.0 * v[2, k] - 2.0 * v[3, k];
               v[1, k] = 2.0 * v[2, k] - v[3, k];
               v[2 + inf, k] = 2.0 * v[(2 + inf) - 1, k] - v[(2 + inf) - 2, k];
               v[(2 + inf) + 1, k] = 3.0 * v[(2 + inf) - 1, k] - 2.0 * v[(2 + inf) - 2, k];
            }
         }

         // s rows 0 to 3 form a sliding window of unit chords. flaeche gives the absolute sine of
         // the angle between two of them, so f0 and f1 measure the turn at the two points behind
         // the current one.
         normieren(v, 0, s, 0, dim);
         normieren(v, 1, s, 1, dim);
         normieren(v, 2, s, 2, dim);
         f0 = flaeche(s, 0, s, 1, dim);
         f1 = flaeche(s, 1, s, 2, dim);

         // Corner rounding is only active for 0 < beta < 1. Start and Stop limit the point indices
         // at which a corner may be rounded.
         if (arc_spitze)
         {
            if (norm_max(w, dim) < CL_aldenorMatrix.mach_eps())
            {
               /* closed polygon: */
               normieren(v, 3, s, 3, dim);
               fl = flaeche(s, 2, s, 3, dim);
               // A corner at the seam of a closed polygon (straight neighbours, but a turn at
               // point 0) is moved away by rotating the points, chords and unit-chord window by
               // one position. P[inf] is then reset to the new P[0] so the polygon stays closed.
               if ((f0 + fl < CL_aldenorMatrix.mach_eps()) && (f1 >= CL_aldenorMatrix.mach_eps()))
               {
                  /* first segment has zero length: */
                  for (i = -2; i < (inf + 1); i++)
                  {
                     if (i >= 0 && i < inf)
                        copy_vector(P, i, P, i + 1, 0, dim);
                     copy_vector(v, 2 + i, v, 2 + i + 1, 0, dim);
                  }
                  copy_vector(P, inf, P, 0, 0, dim);
                  copy_vector(v, 2 + inf + 1, v, 3, 0, dim);
                  double tmp;

                  k = 0;
                  while (k < dim)
                  {
                     tmp = s[0, k];
                     for (l = 0; l < 3; l++)
                        s[l, k] = s[l + 1, k];
                     s[3, k] = tmp;
                     k++;
                  }

                  f0 = f1;
                  f1 = fl;
               }

               // A closed polygon may round corners at indices 1 to inf−1, an open one only at
               // indices 2 to inf−2, so every rounded corner has the neighbouring chords it needs.
               Start = 1;
               Stop = inf - 1;
            }
            else /* open polygon: */
            {
               Start = 2;
               Stop = inf - 2;
            }
         }

         /* computing the knotvector: */
         for (i = 0; i <= n; i++)
         {
            // At point i, window rows 0 to 2 hold the unit chords i−2, i−1 and i, and row 3
            // receives chord i+1. fl is the turn between chords i and i+1.
            normieren(v, 2 + i + 1, s, 3, dim);
            fl = flaeche(s, 2, s, 3, dim);
            double fsum = fl + f0;    /* area of triangle q[i-1], q[i], q[i+1] */
            // When both neighbouring turns are zero, the blend weight f0/(f0+fl) is undefined, so
            // the point is handled as a possible corner.
            if (fsum < CL_aldenorMatrix.mach_eps())
            {
               if (arc_spitze &&
                     i >= Start && i <= Stop && f1 >= CL_aldenorMatrix.mach_eps())
               {
                  /* rounding the corner: */
                  int error = ecke_runden(ref n, nmax, dim, i, P, v, beta);
                  if (error != 0)
                     return error;

                  normieren(v, 2 + i - 2, s, 0, dim);
                  normieren(v, 2 + i - 1, s, 1, dim);
                  normieren(v, 2 + i, s, 2, dim);
                  f0 = flaeche(s, 0, s, 1, dim);
                  f1 = flaeche(s, 1, s, 2, dim);
                  Stop++;
                  i--;
               }
               else
               {
                  /* copy computed values: */
                  copy_vector(s0, i, s, 1, 0, dim);
                  if (i < n)
                     copy_vector(b, i, s, 2, 0, dim);
                  double tmp;
                  k = 0;

                  // Shifts the window down by one row. Row 3 receives a stale value that the next
                  // iteration overwrites.
                  while (k < dim)
                  {
                     tmp = s[0, k];
                     for (l = 0; l < 3; l++)
                        s[l, k] = s[l + 1, k];
                     s[3, k] = tmp;
                     k++;
                  }

                  f0 = f1;
                  f1 = fl;
               }
            }
            else
            {
               // Weights the outgoing chord by the turn behind the point relative to the total
               // turn. For example, f0 = 0.1 and fl = 0.3 give 0.25, so the tangent is chord i−1
               // plus a quarter of the difference to chord i, then normalized.
               f0 = f0 / (fsum);

               k = dim;
               while (k-- != 0)
                  w[k] = v[2 + i - 1, k] + f0 * (v[2 + i, k] - v[2 + i - 1, k]);

               normieren(w, s0, i, dim);

               // b[i] is the start tangent of segment i and s0[i+1] its end tangent. The last
               // point has no outgoing segment.
               if (i < n)
                  copy_vector(b, i, s0, i, 0, dim);

               double tmp;
               k = 0;
               while (k < dim)
               {

                  tmp = s[0, k];
                  for (l = 0; l < 3; l++)
                     s[l, k] = s[l + 1, k];
                  s[3, k] = tmp;
                  k++;
               }

               f0 = f1;
               f1 = fl;
            }
         }

         /* computing polynomial coefficients: */
         for (i = 0; i < n; i++)
         {
            k = dim;
            while (k-- != 0)
               w[k] = b[i, k] + s0[i + 1, k];

            // T[i] is the positive root of f0·T² + 2·f1·T − fl = 0. Because both tangents are at
            // most unit length, f0 lies between 12 and 16, and fl is positive because chords are
            // never zero. For a straight chord of length L with both tangents along it, f0 = 12,
            // f1 = 12L and fl = 36L², which gives T = L.
            f0 = 16.0 - norm22(w, dim);
            f1 = 6.0 * skalprod(v, 2 + i, w, dim);
            fl = 36.0 * norm22(v, 2 + i, dim);
            T[i] = (-f1 + Math.Sqrt(f1 * f1 + f0 * fl)) / f0;
            fl = 1.0 / T[i];
            f0 = fl * fl;

            k = dim;
            while (k-- != 0)
            {
               // These are the Hermite coefficients for p(0) = P[i], p'(0) = b[i], p(T) = P[i+1]
               // and p'(T) = s0[i+1]. In the straight example, c and d become 0, so the segment is
               // linear.
               c[i, k] = (3 * fl * v[2 + i, k] - 2 * b[i, k] - s0[i + 1, k]) * fl;
               d[i, k] = (w[k] - 2 * fl * v[2 + i, k]) * f0;
            }
         }

         return 0;
      }

      /// <summary>
      /// Returns the squared Euclidean length of the first n components of one matrix row.
      /// </summary>
      private double norm22(double[,] v, int nLine, int n)
      {
         double s = 0.0;
         for (int k = 0; k < n; k++)
            s += v[nLine, k] * v[nLine, k];
         return s;
      }

      private double norm22(double[] v, int n)
      {
         double s = 0.0;
         for (int k = 0; k < n; k++)
            s += v[k] * v[k];
         return s;
      }


      private double skalprod(double[,] v, int nLine, double[] w, int n)
      {
         double produkt = 0.0;
         for (int k = 0; k < n; k++)
            produkt += v[nLine, k] * w[k];
         return produkt;
      }

      /// <summary>
      /// Replaces corner P[i] by two points placed eps before and after it on the adjacent edges,
      /// where eps = beta·min(l1, l2). Here s is the chord matrix v, and n grows by one. It returns
      /// 4 without changes when no spare row is left.
      /// </summary>
      int ecke_runden(ref int n, int nmax, int dim, int i, double[,] P, double[,] s, double beta)
      {
         double l1, l2, eps1, eps2, eps;
         double[] w = new double[3];

         /* P[i] is the corner to be rounded */
         if (n == nmax)
         {
            return 4;   /* no memory available */
         }

         // Shifts the points from the corner onward and all chords, including the two trailing
         // padding rows, up by one row, which duplicates the corner into P[i+1].
         copy_vector(s, 2 + n + 2, s, 2 + n + 1, 0, dim);
         for (int k = n; k >= i; k--)   /* shifting points and auxiliary points */
         {
            copy_vector(P, k + 1, P, k, 0, dim);
            copy_vector(s, 2 + k + 1, s, 2 + k, 0, dim);
         }

         int l = dim;
         while (l-- != 0)
            w[l] = P[i, l] - P[(i) - 1, l];

         l1 = Math.Sqrt(norm22(w, dim));
         l = dim;
         while (l-- != 0)
            w[l] = P[i + 2, l] - P[i + 1, l];
         l2 = Math.Sqrt(norm22(w, dim));
         // For example, beta 0.2 with edge lengths 10 and 5 gives eps = 1, so both new points lie
         // 1 unit from the old corner.
         eps = beta * Math.Min(l1, l2);
         eps1 = eps / l1;
         eps2 = eps / l2;
         l = dim;
         while (l-- != 0)
         {
            P[i, l] -= eps1 * (P[i, l] - P[i - 1, l]);
            P[i + 1, l] += eps2 * (P[i + 2, l] - P[i + 1, l]);
         }

         // Only the chords around the inserted pair change, so only chords i−1, i and i+1 are
         // recomputed from the moved points.
         for (l = i - 1; l <= i + 1; l++)
         {
            int k = dim;
            while (k-- != 0)
               s[2 + (l), k] = P[(l) + 1, k] - P[(l), k];
         }

         n++;
         return 0;

      }

      /// <summary>
      /// Copies a row and divides it by its length. A vector shorter than machine epsilon is copied
      /// without dividing, so a zero vector stays zero.
      /// </summary>
      private void normieren(double[,] s, int nLine1, double[,] s0, int nLine2, int n)
      {
         double f = 0.0;
         int l = n;
         while (l-- != 0)
         {
            s0[nLine2, l] = s[nLine1, l];
            f += s[nLine1, l] * s[nLine1, l];
         }

         f = Math.Sqrt(f);

         if (f >= CL_aldenorMatrix.mach_eps())
         {
            l = n;
            while (l-- != 0)
               s0[nLine2, l] /= f;
         }
      }

      private void normieren(double[] s, double[,] s0, int nLine2, int n)
      {
         double f = 0.0;
         int l = n;
         while (l-- != 0)
         {
            s0[nLine2, l] = s[l];
            f += s[l] * s[l];
         }

         f = Math.Sqrt(f);

         if (f >= CL_aldenorMatrix.mach_eps())
         {
            l = n;
            while (l-- != 0)
               s0[nLine2, l] /= f;
         }
      }

      /// <summary>
      /// Returns the largest absolute component, or 0 when n is 0.
      /// </summary>
      private double norm_max(double[] vektor, int n)
      {
         double maxi = 0.0, s;
         for (int i = 0; i < n; i++)
         {
            if ((s = Math.Abs(vektor[i])) > maxi)
               maxi = s;
         }
         return maxi;
      }


      private double norm_max(double[,] matrix, int nLine, int n)
      {
         double maxi = 0.0, s;
         for (int i = 0; i < n; i++)
         {
            if ((s = Math.Abs(matrix[nLine, i])) > maxi)
               maxi = s;
         }
         return maxi;

      }


      private double flaeche(double[] s, double[] t, int n)
      {
         if (n == 2)
            return Math.Abs(s[0] * t[1] - s[1] * t[0]);
         else
         {
            double v;
            v = (s[0] * t[0]) + (s[1] * t[1]) + (s[2] * t[2]);
            return Math.Sqrt(1 - v * v);
         }
      }

      /// <summary>
      /// For unit vectors this is the absolute sine of their angle. In 2D it is the cross product;
      /// in 3D it is computed from the dot product, clamped so that rounding cannot take a negative
      /// square root.
      /// </summary>
      private double flaeche(double[,] s, int nZeile1, double[,] t, int nZeile2, int n)
      {
         if (n == 2)
            return Math.Abs(s[nZeile1, 0] * t[nZeile2, 1] - s[nZeile1, 1] * t[nZeile2, 0]);

         double v = (s[nZeile1, 0] * t[nZeile2, 0])
                      + (s[nZeile1, 1] * t[nZeile2, 1])
                      + (s[nZeile1, 2] * t[nZeile2, 2]);

         return Math.Sqrt(Math.Max(0.0, 1 - v * v));
      }


      /// <summary>
      /// nCount is the exclusive end column, not a count; the callers pass nStart = 0, so the two
      /// match.
      /// </summary>
      private void copy_vector(double[,] dZiel, int nToLine, double[,] dQuelle,
                        int nFromLine, int nStart, int nCount)
      {
         for (int k = nStart; k < nCount; k++)
            dZiel[nToLine, k] = dQuelle[nFromLine, k];
      }

      /// <summary>
      /// Writes the spline value into s and into ds row 0, and the first to third derivatives into
      /// ds rows 1 to 3. The current nIndex is reused while twert stays inside its segment;
      /// otherwise Intervall searches for the segment again.
      /// </summary>
      internal void RennerWert(int n, int dim, ref int nIndex, double twert,
                        double[] t, double[,] a, double[,] b, double[,] c,
                        double[,] d, double[] s, double[,] ds)
      {
         double[] p = new double[3];

         /* value of spline function and its derivatives in 0<=t<=n;
               n=number of patches of s, 2<=dim<=3
         */

         if (twert < t[nIndex] || twert >= t[nIndex + 1])
            nIndex = Intervall(n, twert, t);

         int i = dim;
         while (i-- != 0)
         {
            s[i] = PolWert(twert - t[nIndex],
                           a[nIndex, i], b[nIndex, i],
                           c[nIndex, i], d[nIndex, i], p);

            ds[0, i] = s[i];
            for (int l = 1; l < 4; l++)
               ds[l, i] = p[l - 1];
         }
      }

      /// <summary>
      /// Evaluates the cubic and its derivatives in Horner form, with x measured from the start of
      /// the segment.
      /// </summary>
      double PolWert(double x, double a, double b, double c, double d, double[] dp)
      {
         double a1 = 3 * d, a2 = 2 * c, a3 = 2 * a1;
         /* computes polynomial value and its derivative(s):

            p(x)   = dx^3 + cx^2 + bx + a
            p'(x)  = 3dx^2 + 2cx + b
            p"(x)  = 6dx + 2c
            p'''(x) = 6d
         */

         dp[0] = (a1 * x + a2) * x + b;
         dp[1] = a3 * x + a2;
         dp[2] = a3;
         return ((d * x + c) * x + b) * x + a;
      }


      /// <summary>
      /// Returns k with x[k] ≤ xwert &lt; x[k+1], limited to 0..n−1. A value at or past x[n]
      /// returns n−1, and a value below x[0] returns 0. For x = {0, 2.5, 5}, n = 2 and xwert 5, the
      /// search tests index 1 and returns 1.
      /// </summary>
      int Intervall(int n, double xwert, double[] x)
      {
         /* search for x[k] <= xwert < x[k+1] by bisection
         */
         int Anfang = 0, ende;

         for (ende = Anfang + n >> 1; ende != Anfang; ende = (Anfang + n) >> 1)
         {
            if (xwert < x[ende])
               n = ende;
            else
               Anfang = ende;
         }
         return (Anfang);
      }
   }
}
