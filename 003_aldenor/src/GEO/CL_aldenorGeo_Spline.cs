/*
 * Fits a smooth planar curve through a sequence of 3-D points and samples it at a fixed parameter
 * step, and every output point gets the first input point's Z. Spline picks one of three paths: a
 * Renner-tangent spline in another class, a parametric cubic spline when the weight is zero, or an
 * exponential spline otherwise. The cubic path goes through parspl, which computes a chord-length
 * parameter and fits X and Y against it with two spline calls; those calls share cached interval
 * widths and a factored band matrix through the instance fields. GetPartabAnz and partab_1 then
 * tabulate that fit, while the exponential path uses SplExp, GetPartabAnz2 and SplExp_partab on
 * 1-based arrays. Because the cache lives in fields, calls on one instance must not overlap.
 */
using System;
using aldenor.Matrix;

namespace aldenor.GEO
{
    /// <summary>
    /// Mathematische Berechnungen (Spline)
    /// </summary>
    public class CL_aldenorGeo_Spline
    {
        #region Parameters

        /// <summary>
        /// Letzte Fehlermeldung
        /// </summary>
        string m_strErrorMsg;

        /// <summary>
        /// Steueranweisung
        /// </summary>
        bool m_bErsterAufruf;
        /// <summary>
        /// Hilfs-Array
        /// </summary>
        private Double[] m_h;
        /// <summary>
        /// Bands of the tridiagonal system that spline builds for the interior second-order terms.
        /// On the first pass trdiag or tzdiag overwrite them in place with the factorization, and
        /// the second pass reuses it.
        /// </summary>
        private Double[] m_lower;
        private Double[] m_diag;
        private Double[] m_upper;
        /// <summary>
        /// Bottom row and right column of the cyclic system (spline's marg_cond 4), each spline − 2
        /// long and allocated only when there are more than two intervals. Entry 0 of each carries
        /// the corner coupling.
        /// </summary>
        private Double[] m_lowrow;
        private Double[] m_ricol;

        #endregion

        /// <summary>
        /// Starts with the first-call flag set and no cached arrays, so the first spline call
        /// allocates and factors from scratch.
        /// </summary>
        public CL_aldenorGeo_Spline()
        {
            //Parameter reseten
            m_strErrorMsg  = "";
            m_bErsterAufruf = true;
            m_h     = null;
            m_lower = null;
            m_diag  = null;
            m_upper = null;
            m_lowrow = null;
            m_ricol  = null;
        }

        /// <summary>
        /// Parameter initialisieren/reseten
        /// </summary>
        public void Clear()
        {
            //Parameter reseten
            m_strErrorMsg   = "";
            // Setting the flag is what matters. The next spline call then reallocates m_h and the
            // bands and refactors them instead of reusing values from an earlier fit.
            m_bErsterAufruf = true;
            m_h        = null;
            m_lower    = null;
            m_diag     = null;
            m_upper    = null;
            m_lowrow   = null;
            m_ricol    = null;
        }
        /// <summary>
        /// Spline-Berechnung
        /// </summary>
        /// <param name="vclInPkt">   xstütz    input-Stützpunkte</param>
        /// <param name="nAnzInPkt">  anz       Anzahl der Stützpunkte</param>
        /// <param name="vclOutPkt">  xout, yout  Spline-Stützpunkte</param>
        /// <param name="nAnzOutPkt">    lentab   Anzahl Spline-Stützpunkte</param>
        /// <param name="dStep">         delt     Abstand zwischen den Spline-Stützpunkten</param>
        public bool Spline(Point3D[] vclInPkt, int nAnzInPkt, out Point3D[] vclOutPkt, out int nAnzOutPkt, bool bGeschlossen, double dStep, double dGewicht, bool bUseRenner, int nDimension, double dRundung)
        {
            // The Renner path runs only with five or more points; with four or fewer the flag is
            // ignored and one of the paths below runs. nDimension and dRundung are used only on
            // this path.
            if (bUseRenner && nAnzInPkt > 4)
            {
                //Berechnung mit Hilfe der Renner-Tangenten
                CL_aldenorGeo_RennerSubSpline rs = new CL_aldenorGeo_RennerSubSpline();
                return rs.RennerSpline(vclInPkt, nAnzInPkt, out vclOutPkt, out nAnzOutPkt, bGeschlossen, dStep, nDimension, dRundung);
            }
            // Only an exact zero weight selects the cubic spline. Any other value, negative
            // included, goes to CubicSpline2 as the weight of every interval.
            if (dGewicht == 0d  )
            {
                //Berechnung des Cubic-Splines
                return CubicSpline(vclInPkt, nAnzInPkt, out vclOutPkt, out nAnzOutPkt, bGeschlossen, dStep);
            }
            //Berechnung des Spline-Exp
            return CubicSpline2(vclInPkt, nAnzInPkt, out vclOutPkt, out nAnzOutPkt, bGeschlossen, dStep, dGewicht);
        }

        /// <summary>
        /// Spline-Berechnung
        /// </summary>
        /// <param name="vclInPkt">   xstütz    input-Stützpunkte</param>
        /// <param name="nAnzInPkt">  anz       Anzahl der Stützpunkte</param>
        /// <param name="vclOutPkt">  xout, yout  Spline-Stützpunkte</param>
        /// <param name="nAnzOutPkt">    lentab   Anzahl Spline-Stützpunkte</param>
        /// <param name="dStep">         delt     Abstand zwischen den Spline-Stützpunkten</param>
        public bool CubicSpline(Point3D[] vclInPkt, int nAnzInPkt, out Point3D[] vclOutPkt, out int nAnzOutPkt, bool bGeschlossen, double dStep)
        {
            // n drops by one each time a duplicate point is removed below, so x and y can keep
            // unused tail entries; every later step uses n, not the array length.
            int         n          = nAnzInPkt;
            Double[]    x          = new Double[n];
            Double[]    y          = new Double[n];
            // Filled by parspl: bsempl, csempl and dsempl are the first-, second- and third-order
            // terms of X over the chord parameter, and herbust, herbst and hsnkrnd are the same
            // for Y. t receives the parameter itself.
            Double[]    herbst     = new Double[n];
            Double[]    herbust    = new Double[n];
            Double[]    hsnkrnd    = new Double[n];
            Double[]    bsempl     = new Double[n];
            Double[]    csempl     = new Double[n];
            Double[]    dsempl     = new Double[n];
            Double[]    t          = new Double[n];
            // Element 0 holds an end slope dy/dx for the open case; parspl reads only element 0
            // under condition 4.
            Double[]    eagnl0     = new Double[2];
            Double[]    eagnl1     = new Double[2];

            int         bedingungt=0;
            int         ergebnis;
            int         laenge     = 0;   //Anzahl der Spline-Stützpunkten
            int         laenge2    = 0;

            //Spline-Ergebnis löschen!
            vclOutPkt   = null;
            nAnzOutPkt  = 0;

            // Fewer than three points cannot give the two intervals the solver needs.
            if (n < 3)
            {
                return false;
            }
            for (int i = 0; i < n; i++)
            {
                x[i] = vclInPkt[i].X;
                y[i] = vclInPkt[i].Y;
            }


            // parspl returns −i when point i coincides with point i−1. That point is removed and
            // the fit repeats until no duplicates remain or fewer than three points are left.
            do
            {
                if (bGeschlossen)
                {
                    // Condition 3 is parspl's cyclic case, which requires the first and last point
                    // to be identical and otherwise fails with code 3 or 4.
                    bedingungt = 3;
                }
                else
                {
                    // Condition 4 takes the end tangents from the first and last chords as slopes
                    // dy/dx, and parspl converts them into derivatives of X and Y.
                    bedingungt = 4;
                    double divx = x[1] - x[0];
                    double divy = y[1] - y[0];
                    if (divx != 0)
                    {
                        eagnl0[0] = divy / divx;
                    }
                    else
                    {
                        // A vertical chord has no finite slope, so maxroot is stored; parspl
                        // treats any slope with magnitude at least maxroot as vertical.
                        eagnl0[0] = aldenor.Matrix.CL_aldenorMatrix.maxroot();
                    }
                    divx = x[n - 1] - x[n - 2];
                    divy = y[n - 1] - y[n - 2];
                    if (divx != 0)
                    {
                        eagnl1[0] = divy / divx;
                    }
                    else
                    {
                        eagnl1[0] = aldenor.Matrix.CL_aldenorMatrix.maxroot();
                    }
                }

                ergebnis = parspl(n, x, y, bedingungt, eagnl0, eagnl1, 0, t,
                    bsempl, csempl, dsempl, herbust, herbst, hsnkrnd);


                if (ergebnis < 0)
                {
                    // Example: points P0, P1, P1, P2 give −2. n drops to 3, the shift copies old
                    // index 3 into index 2, and P0, P1, P2 remain.
                    n--;
                    if (n < 3)
                    {
                        return false;
                    }
                    for (int i = -ergebnis; i < n; i++)
                    {
                        x[i] = x[i + 1];
                        y[i] = y[i + 1];
                    }
                }
            } while (ergebnis < 0);

            //Spline-Berechnung

            //    call parspl(n0, xstuetz, ystuetz, bedingt, eagnl0, eagnl1, t0, t, b, c, d, iperr)
            // parspl:
            // n0      : Anzahl der Stützpunkte
            // xstuetz : X-Werte der Stützpunkte
            // ystuetz : Y-Werte der Stützpunkte
            // bedingt : Steuerwort (s.u.)
            // eagnl0  : Einlaufwinkel im ersten Punkt
            // eagnl1  : Einlaufwinkel im letzten Punkt
            // t0      : Steuerwort (s.u.)
            //
            // return:
            // t       : Stützabszissen, Ordinaten der Länge spline(x-Werte)
            // b       : 1. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            // c       : 2. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            // d       : 3. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion

            //Plausibilitäts-Prüfung
            if (ergebnis != 0)
            {
                // Any positive parspl code ends the fit, and the code is kept in the message.
                m_strErrorMsg = string.Format("***Spline: parspl({0})", ergebnis);
                return false;
            }

            //Tabellierung der Parameterkurve
            laenge = GetPartabAnz(n, t, dStep);
            double[] xout = new double[laenge + 2];
            double[] yout = new double[laenge + 2];

            if ((xout == null) ||
                (yout == null))
            {
                m_strErrorMsg = string.Format("***Spline: not enough Memory ({0})", 1);
                return false;
            }
            // X's coefficients (bsempl, csempl, dsempl) and Y's (herbust, herbst, hsnkrnd) are
            // passed in the same order parspl filled them, with x and y as the constant terms.
            ergebnis = partab_1(n, dStep, laenge, t, x, bsempl, csempl, dsempl, y, herbust, herbst, hsnkrnd, xout, yout, out laenge2);
            if (ergebnis != 0)
            {
                m_strErrorMsg = string.Format("***Spline: partab({0})", ergebnis);
                return false;
            }
            // Only X and Y come from the fit; every output point takes the first input point's Z.
            double dHoe = vclInPkt[0].Z;
            vclOutPkt = new Point3D[laenge2];
            for (int i = 0; i < laenge2; i++)
            {
                vclOutPkt[i] = new Point3D(xout[i], yout[i], dHoe);
            }

            nAnzOutPkt = laenge2;

            return true;
        }

        /// <summary>
        /// Berechnung eines natürlichen kubischen Splines
        /// </summary>
        internal int spline(
            int m,
            Double[] x,
            Double[] y,
            int marg_cond,
            Double marg_0, Double marg_n,
            bool bSave,
            Double[] b,
            Double[] c,
            Double[] d)
        {
            // Fits one coordinate y against strictly increasing abscissas x over m points (spline
            // = m − 1 intervals). On interval j the value is y[j] + b·z + c·z² + d·z³, with z
            // measured from x[j]. Interior c values come from a tridiagonal system, cyclic for
            // marg_cond 4, and the boundary condition alters its end rows and fills c[0] and
            // c[spline]. Returns 0 on success, 1 for a bad condition, 2 for too few points, 4 if
            // cyclic ends differ, −(j+1) for a non-increasing step, and 5 or 6 for solver
            // failures.
            int      j;
            int      spline;

            spline = m - 1;
            if (spline < 2)
            {
                return 2;
            }
            if ((marg_cond < 0) || (marg_cond > 4))
            {
                return 1;
            }

            // Cyclic fitting needs the coordinate to close: the first and last values must be
            // equal.
            if (marg_cond == 4)
            {
                if (y[spline] != y[0])
                {
                    return 4;
                }
            }

            // Allocation and the width check run only on the first pass. The second pass (same x,
            // other coordinate) reuses the cached widths and factored bands, which is valid only
            // because parspl passes the same t to both passes.
            if (m_bErsterAufruf)
            {
                m_h     = new double[spline];
                m_lower = new double[spline];
                m_diag  = new double[spline];
                m_upper = new double[spline];
                if (marg_cond == 4)
                    if (spline > 2)
                    {
                        m_lowrow = new double[spline - 2];
                        m_ricol  = new double[spline - 2];
                    }
            }
            if (m_bErsterAufruf)
            {
                j = 0; do
                {
                    // Example: x = 0, 2, 2 gives m_h[1] = 0 and a return of −2.
                    m_h[j] = x[j + 1] - x[j];
                    if (m_h[j] <= 0)
                    {
                        return -(j + 1);
                    }
                    j++;
                } while (j < spline);
            }
            j = 0; do {
                // Right-hand side for interior knot j+1 is three times the change in chord slope.
                // The matrix row h_j, 2(h_j + h_{j+1}), h_{j+1} depends only on the widths, so it
                // is built on the first pass alone.
                c[j] = 3.0*((y[j + 2] - y[j + 1])/m_h[j + 1] - (y[j + 1] - y[j])/
                    m_h[j]);
                if (m_bErsterAufruf)
                {
                    m_diag[j]          = 2.0*(m_h[j] + m_h[j + 1]);
                    m_upper[j]         = m_lower[j + 1] = m_h[j + 1];
                }
                j++;
            } while (j < spline - 1);

            // Each condition adjusts the first and last equations so the end values c[0] and
            // c[spline] drop out. Matrix edits again happen only on the first pass, because on the
            // second pass the bands already hold the factorization.
            switch (marg_cond)
            {
                case 0:
                    // Not-a-knot. With two intervals the single equation is scaled (right side by
                    // 1/3, diagonal by 1/2), and c[0], c[1] and c[2] all end up equal below.
                    if (spline == 2)
                    {
                        c[0] /= 3.0;
                        if (m_bErsterAufruf)
                        {
                            m_diag[0] *= 0.5;
                        }
                    }
                    else
                    {
                        c[0]        *= m_h[1]          /(m_h[0] + m_h[1]);
                        c[spline - 2] *= m_h[spline - 2]/(m_h[spline - 1] + m_h[spline - 2]);
                        if (m_bErsterAufruf)
                        {
                            m_diag[0]          -= m_h[0];
                            m_diag[spline - 2] -= m_h[spline-1];
                            m_upper[0]         -= m_h[0];
                            m_lower[spline - 2] -= m_h[spline-1];
                        }
                    }
                    break;
                case 1:
                    // Prescribed end slopes marg_0 and marg_n.
                    c[0]        -= 1.5*((y[1] - y[0])/m_h[0] - marg_0);
                    c[spline - 2] -= 1.5*(marg_n - (y[spline] - y[spline - 1])/m_h[spline - 1]);
                    if (m_bErsterAufruf)
                    {
                        m_diag[0]          -= 0.5*m_h[0];
                        m_diag[spline - 2] -= 0.5*m_h[spline-1];
                    }
	                break;
                case 2:
	                // Prescribed end second derivatives. The fill below sets c[0] = marg_0/2 and
	                // c[spline] = marg_n/2, since c is half the second derivative, and the matrix
	                // is left unchanged.
	                c[0]        -= m_h[0]*0.5*marg_0;
	                c[spline - 2] -= m_h[spline - 1]*0.5*marg_n;
	                break;
                case 3:
	                // Prescribed end third derivatives. The fill below makes c[1] − c[0] =
	                // marg_0·h0/2, so d[0] = (c[1] − c[0])/(3·h0) = marg_0/6, and 6·d equals
	                // marg_0.
	                c[0]        += 0.5*marg_0*m_h[0]*m_h[0];
	                c[spline - 2] -= 0.5*marg_n*m_h[spline - 1]*m_h[spline - 1];
                    if (m_bErsterAufruf)
                    {
                        m_diag[0]          += m_h[0];
                        m_diag[spline - 2] += m_h[spline-1];
                    }
	                break;
                case 4:
	                // Periodic. There is one more unknown, the closing knot, whose equation wraps
	                // from the last interval to the first; m_lowrow[0] and m_ricol[0] get the
	                // corner coupling h0.
	                c[spline - 1] =  3.0 * ((y[1] - y[0])/m_h[0] - (y[spline] - y[spline - 1])/
		                                                                m_h[spline - 1]);
                    if (m_bErsterAufruf)
                    {
                        if (spline > 2)
                        {
                            m_diag[spline - 1]   = 2.0*(m_h[0] + m_h[spline - 1]);
                            m_ricol[0] = m_lowrow[0] = m_h[0];
                        }
                    }
                    break;
                default:
                    break;
            }


            // With two intervals there is one unknown (or, for the periodic case, a closed form),
            // so no band solver runs.
            switch (spline)
            {
                case 2:
                    /* trivial case, only three equations and two unknowns */
                    if (marg_cond == 4)
                    {
                        // Periodic with three points and y0 = y2: c[1] and c[2] come straight from
                        // the chords, with opposite signs.
                        c[1] = 3.0 * (y[0] - y[1])/(x[2] - x[1])/(x[1] - x[0]);
                        c[2] = -c[1];
                    }
                    else
                        c[1] = c[0] / m_diag[0];
                    break;
                default:
                    // The solver writes the unknowns into c from index 0. rep is true on the
                    // second pass, so the stored factorization is not redone.
                    if (marg_cond == 4)
                        j = tzdiag(spline, m_lower, m_diag, m_upper, m_lowrow, m_ricol, c, !m_bErsterAufruf);
                    else
                        j = trdiag(spline - 1, m_lower, m_diag, m_upper, c, !m_bErsterAufruf);
                    if (j != 0)
                    {
                        // Solver codes 1 and 2 become 5 and 6.
                        return j + 4;
                    }
                    // Shifts the solution to knot indices. Example with spline = 4 (trdiag, 3
                    // unknowns): c[0..2] move to c[1..3], and c[4] gets a stale copy that the
                    // boundary fill overwrites.
                    j = spline;
                    do
                    {
                        c[j] = c[j - 1];
                        --j;
                    } while (j != 0);
                    break;
            }

            // Fills the end values from the interior solution and the boundary data; for the
            // periodic case only c[0] is set, equal to the closing value.
            switch (marg_cond)
            {
                case 0:
                    if (spline == 2)
                    {
                        c[2] = c[0] = c[1];
                    }
                    else
                    {
                        // Not-a-knot extrapolates c linearly from the two nearest interior values,
                        // scaled by the interval widths.
                        c[0] = c[1] + m_h[0]*(c[1] - c[2])/m_h[1];
                        c[spline]=c[spline-1]+
                          m_h[spline-1]/m_h[spline-2] * (c[spline-1]-c[spline-2]);
                    }
                    break;
                case 1:
	                // Recovers c[0] from the first end row, using the slope marg_0, c[1] and the
	                // first chord; c[spline] is recovered the same way from the last.
	                c[0]     =  1.5*((y[1] - y[0])/m_h[0] - marg_0);
	                c[0]     = (c[0] - c[1]*m_h[0]*0.5) / m_h[0];
	                c[spline]=  -1.5*((y[spline] - y[spline-1])/m_h[spline-1] - marg_n);
	                c[spline]= (c[spline]-c[spline-1]*m_h[spline-1]*0.5) /m_h[spline-1];
	                break;
                case 2:
	                c[0]     = marg_0 * 0.5;
	                c[spline]= marg_n * 0.5;
	                break;
                case 3:
	                c[0]     = c[1] - marg_0 * 0.5 * m_h[0];
	                c[spline]= c[spline - 1] + marg_n * 0.5 * m_h[spline - 1];
	                break;
                case 4:
	                c[0]     = c[spline];
	                break;
                default:
                    break;
            }
            /*      determine the spline,    b  = 1. derivative       */
            /*                               c  = (1./2.) * 2. deriv. */
            /*                               d  = (1./6.) * 3. deriv. */
            j = 0;  do {
                // b comes from the chord slope corrected by c, and d from the change in c, so each
                // cubic meets y at both ends. Example with h = 1, y going 0→1 and both c equal to
                // 0: b = 1 and d = 0, a straight line.
                b[j]   =(y[j + 1] - y[j])/m_h[j] - m_h[j]*(c[j + 1] + 2.0*c[j])/3.0;
                d[j]   =(c[j + 1] - c[j])/(3.0*m_h[j]);
                j++;
            }while (j < spline);

            // With bSave true the flag is cleared, so the next call reuses this call's m_h and
            // factorization. With bSave false it is set back to true, so the next call rebuilds
            // and refactors everything. parspl passes true for the x pass and false for the y pass.
            if (bSave)
            {
                m_bErsterAufruf = false;
                return 0;
            }
            m_bErsterAufruf = true;
            return 0;
        }


        /// <summary>
        /// Berechnung der Spline-Koeffizienten, DgSpline151_S_01
        /// </summary>
        /// <param name="m">      x_stuetz  Anzahl der Stützpunkte</param>
        /// <param name="x">      x_stuetz  X-Werte der Stützpunkte</param>
        /// <param name="y">      y_stuetz  Y-Werte der Stützpunkte</param>
        /// <param name="marg_cond">        Steuerwort (s.u.)</param>
        /// <param name="marg_0"> x_stuetz  Einlaufwinkel im ersten Punkt</param>
        /// <param name="marg_n"> y_stuetz  Einlaufwinkel im letzten Punkt</param>
        /// <param name="cond_t"> t0        Steuerwort (s.u.)</param>
        /// <param name="t">                Stützabszissen</param>
        /// <param name="bx">               Spline-Koeffizienten, 1. Ableitung im Spline</param>
        /// <param name="cx">               Spline-Koeffizienten, 2. Ableitung im Spline</param>
        /// <param name="dx">               Spline-Koeffizienten, 3. Ableitung im Spline</param>
        /// <param name="by">     y_stuetz  Spline-Koeffizienten, 1. Ableitung im Spline</param>
        /// <param name="cy">     y_stuetz  Spline-Koeffizienten, 2. Ableitung im Spline</param>
        /// <param name="dy">     y_stuetz  Spline-Koeffizienten, 3. Ableitung im Spline</param>
        internal int parspl(
            int m,
            double[] x, double[] y, int marg_cond,
            Double[] marg_0, Double[] marg_n,
            int cond_t, double[] t,
            double[] bx, double[] cx, double[] dx,
            double[] by, double[] cy, double[] dy)
        {
	        // Fits a planar parametric spline by computing the chord-length parameter t when
	        // cond_t is 0, or using the caller's t otherwise. It maps marg_cond to spline's codes
	        // and end values, then fits x(t) and y(t). The x pass saves widths and factorization
	        // for the y pass, and the y pass resets the cache. Returns 0, −i for a zero-length
	        // chord ending at point i, 1–4 for input errors, 5 or more for x-pass failures and 20
	        // plus spline's code for y-pass failures.
	        int      i, j;
            int      cond = 0;
            int      ergebnis;
	        double    h, ssx, ssy;
            double    eagnl01 = 0.0;
            double    wgstrg0  = 0.0;
            double    eagnl1n = 0.0;
            double    wgstrgn  = 0.0;

            j = m - 1;  
            if (j < 2) 
            {
                return 1;  /* not enough data points */
            }

            if ((marg_cond < 0) || (marg_cond > 4))
            {
                return 2;   /* not allowed condition */
            }

            if (cond_t == 0)
            {
                t[0] = 0;
                // Example: (0,0), (3,4), (3,10) give t = 0, 5, 11.
                i = 1;  do  { 
                    ssx = x[i] - x[i - 1];
                    ssy = y[i] - y[i - 1]; 
                    h   = ssx*ssx + ssy*ssy; 
                    if (h <= 0)
                    {
                        return -i;
                    }
                    t[i] = t[i - 1] + Math.Sqrt(h);
                    i++;
                } while (i <= j);
            }

            switch(marg_cond)
            {
                case 0:              /* not-a-knot configuration   */
                    cond = 0;
                    break;
                case 1:              /* end slopes are prescribed  */
                case 2:              /* end second derivatives     */
                    // Element 0 is the end value for x(t) and element 1 the one for y(t).
                    cond   = marg_cond;
                    eagnl01 = marg_0[0];
                    wgstrg0  = marg_0[1];
                    eagnl1n = marg_n[0];
                    wgstrgn  = marg_n[1];
                    break;
                case 3:              /* cyclic configuration       */
                    // Closed curve: maps to spline's periodic code 4, requires identical first and
                    // last points, and leaves the end values unused.
                    cond = 4;
                    if (x[j] != x[0])
                    {
                        return 3; 
                    }
                    if (y[j] != y[0])
                    {
                        return 4;
                    }
                    eagnl01=eagnl1n=0;
                    wgstrg0=wgstrgn=0;
                    break;
                case 4:
                    // Slopes dy/dx become derivatives of x and y by t under spline's slope code 1.
                    // The magnitudes 1/√(1+m²) and m times that form a unit-length direction, and
                    // SIGN is given the first chord's x difference. Example m = 1: both magnitudes
                    // are 1/√2 ≈ 0.7071.
                    cond = 1;
                    // A slope at or above maxroot marks a vertical chord, so x' is zero and y'
                    // comes from SIGN applied to 1 and the chord's y difference.
                    if (Math.Abs(marg_0[0]) >= aldenor.Matrix.CL_aldenorMatrix.maxroot())
                    {
                        eagnl01=0;
                        wgstrg0 = aldenor.Matrix.CL_aldenorMatrix.SIGN(1, (y[1]-y[0]));
                    }
                    else
                    {
                        eagnl01 = aldenor.Matrix.CL_aldenorMatrix.SIGN(Math.Sqrt(1.0/(1.0+marg_0[0]*marg_0[0])),(x[1]-x[0]));
                        wgstrg0 = eagnl01*marg_0[0];
                    }
                    if (Math.Abs(marg_n[0]) >= aldenor.Matrix.CL_aldenorMatrix.maxroot())
                    {
                        eagnl1n=0;
                        wgstrgn = aldenor.Matrix.CL_aldenorMatrix.SIGN(1,(y[j]-y[j-1]));
                    }
                    else
                    {
                        eagnl1n = aldenor.Matrix.CL_aldenorMatrix.SIGN(Math.Sqrt(1.0/(1.0 + marg_n[0]*marg_n[0])),(x[j]-x[j-1]));
                        wgstrgn = eagnl1n*marg_n[0];
                    }
                    cond=1;
                    break;
            }

	        // x pass: abscissas t, ordinates x. A negative return means t is not strictly
	        // increasing, which the chord-length loop rules out when cond_t is 0.
	        ergebnis = spline(j + 1, t, x, cond, eagnl01, eagnl1n, true, bx, cx, dx);
            if (ergebnis < 0)  /* negative value means: abscissas are non increasing */
            {
                return 5; 
            }
            if (ergebnis > 0)
            {
                return ergebnis + 5;
            }

	        // y pass on the same t. bSave false sets the first-call flag again on success, so the
	        // next fit starts fresh.
	        ergebnis = spline(j + 1, t, y, cond, wgstrg0, wgstrgn, false, by, cy, dy);

            if (ergebnis == 0)
            {
                return 0;
            }

            return ergebnis + 20;
        }

        /// <summary>
        /// Anzahl Outpunkte berechnen (Parameterkruve)
        /// </summary>
        private int GetPartabAnz(int n, double[] t, double delt)
        {
            // Counts the samples partab_1 will write. Each interval restarts at its own knot and
            // takes t[i], t[i]+delt, … while below t[i+1], and one more is added for the end
            // point. Example t = 0, 2.5, 5 with delt = 1: 3 + 3 + 1 = 7.
            int    i;
	        int    anzahl;
	        double  tstrch;

	        if (delt <= 0)
	        {
		        return 0;
	        }
	        anzahl = 0;
	        for (i = 0; i < n - 1; i++)
	        {
		        tstrch = t[i];
		        while (tstrch < t[i + 1])
		        {
			        anzahl++;
			        tstrch += delt;
		        }
	        }
	        anzahl++;
	        return anzahl;
        }

        /// <summary>
        /// Spline-Berechnung  DgSpline151_S_01
        /// </summary>
        internal
        int
        partab_1(
        int n,
	    double delt,
	    int anzahl,
	    double[] t,
	    double[] ax, double[] bx, double[] cx, double[] dx,
	    double[] ay, double[] by, double[] cy, double[] dy,
        double[] xtab, double[] ytab,
	    out int lentab)
        {
            /*
            partab(n0, delt, anzahl, t, ax, bx, cx, dx, ay, by, cy, dy, xtab, ytab, lentab)
            Eingabe:
            n0      : Anzahl der Stützpunkte
            delt    : Schrittweite
            anzahl  : Länge von xtab und ytab
            t       : Stützabszissen, Ordinaten der Länge spline(x-Werte)
            ax      : X-Werte der Stützpunkte
            bx      : 1. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            cx      : 2. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            dx      : 3. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            ay      : Y-Werte der Stützpunkte
            by      : 1. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen
            cy      : 2. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen
            dy      : 3. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen

            Ausgabe:
            xtab    : X-Werte der Arbeitspunkte
            ytab    : Y-Werte der Arbeitspunkte.
            lentab  : Länge von xtab und ytab.
            */
	        int  ii, jj;
	        // Evaluates the x and y cubics at the parameter values GetPartabAnz counts, then
	        // appends the curve end. Returns 0, 2 for a step of zero or less, or 3 when anzahl
	        // samples are reached early, in which case lentab is anzahl and the end point is
	        // missing.
	        double  xx, zz;

            lentab = 0;
	        if (delt <= 0)
	        {
		        return 2;
	        }
	        jj = 0;
	        for (ii = 0; ii < n - 1; ii++)
	        {
		        xx = t[ii];
		        while (xx < t[ii + 1])
		        {
			        zz = xx - t[ii];

			        // Horner form of a + b·z + c·z² + d·z³, with z the offset from the interval's
			        // start knot.
			        xtab[jj] = ((dx[ii]*zz + cx[ii])*zz + bx[ii])*zz + ax[ii];
			        ytab[jj] = ((dy[ii]*zz + cy[ii])*zz + by[ii])*zz + ay[ii];
			        jj++;
			        if (jj == anzahl)
			        {
				        lentab = jj;
				        return 3;
			        }
			        xx = xx + delt;
		        }
	        }
	        // The last cubic evaluated over its full width reproduces the last knot, because each
	        // cubic passes through both of its knot values.
	        zz      = t[n - 1] - t[n - 2];
	        xtab[jj] = ((dx[n - 2]*zz + cx[n - 2])*zz + bx[n - 2])*zz + ax[n - 2];
	        ytab[jj] = ((dy[n - 2]*zz + cy[n - 2])*zz + by[n - 2])*zz + ay[n - 2];
	        jj++;
	        lentab = jj;
	        return 0;
        }


        private int intervall (int n, double xwert ,double[] x)
        {
            // Binary search over x[0..n−1] for the last index whose value does not exceed xwert,
            // with x ascending. Below x[0] it gives 0, at or past x[n−1] it gives n−1, and it
            // never reads x[n]. Example x = 0, 1, 2, 3, n = 3, xwert = 1.5: ilinks goes to 1,
            // irechts to 2, and the result is 1.
            int ilinks=0;
            int imitte= (ilinks+n)/2;
            int irechts =n;

            while(imitte != ilinks)
            {
                if(xwert<x[imitte]) irechts= imitte; else ilinks= imitte;
                imitte= (ilinks+irechts)/2;
            }
	        return ilinks;
        }


        internal void partabh(
        Double ta, Double te, Double dt, Double ti,
        Double ax, Double bx, Double cx, Double dx,
        Double ay, Double by, Double cy, Double dy,
        Double[] xt, Double[] yt,
        int anzahl, ref int lt)
        {
            // Samples one cubic from ta while below te in steps of dt, offset from ti. lt is the
            // last written index and is increased before each write, so a start of −1 fills from
            // index 0. Writing stops once lt reaches anzahl, so the arrays need anzahl + 1 slots.
            Double xx;
            Double zz;

            for (xx = ta; xx < te; xx = xx + dt)
            {
                if (lt >= anzahl)
                {
                    return;
                }
                lt++;
                zz = xx - ti;
                xt[lt] = ((dx*zz + cx)*zz + bx)*zz + ax;
                yt[lt] = ((dy*zz + cy)*zz + by)*zz + ay;
            }
        }

        internal int partab(
        int n,
        Double tanf, Double tend, Double delt, int anzahl,
        Double[] t,
        Double[] ax, Double[] bx, Double[] cx, Double[] dx,
        Double[] ay, Double[] by, Double[] cy, Double[] dy,
        Double[] xtab, Double[] ytab,
        ref int lentab)
        {
	        // Tabulates between tanf and tend on knots t[0..n] (n intervals), and may extrapolate
	        // past them. It samples the start segment, the whole middle intervals and the end
	        // segment, then a last call adds samples up to half a step past tend. Returns 1 if
	        // tanf > tend, 2 for a non-positive step, otherwise 0, and lentab ends as the last
	        // written index.
	        int i, kl, kr, il, ir;

            /* die Position des ersten Arbeitspunktes greift ueber den */
            /* Anfang oder das Ende der Stuetzpunkte hinaus           */
            if (tanf > tend)
            {
                return 1;
            }
            if (delt <= 0)
            {
                return 2;
            }
            /* Stuetzstellenintervall von tanf und tend wird ermittelt */
            lentab = -1;
            kl = il = intervall(n, tanf, t);
            kr = ir = intervall(n, tend, t);
            // Starting before t[0] lowers kl to −1, so the first segment runs up to t[0] and
            // extends interval 0's cubic backward.
            if (tanf < t[0])
            {
                kl--;
            }
            // Ending past t[n] raises kr to n; intervall never returns more than n − 1.
            if (tend > t[n])
            {
                kr++;
            }
            /* es wird nur ein Stuetzstellenintervall abgearbeitet */
            if (kl < kr)
            {
                /* erstes Teilintervall von tanf bis zur zweiten Stuetzstelle */
                partabh(tanf, t[kl+1], delt, t[il], ax[il],bx[il], cx[il], dx[il], ay[il],by[il], cy[il], dy[il],
                 xtab,ytab, anzahl, ref lentab);
                // Whole intervals strictly between the start and end segments.
                for (i = kl + 1; i < kr; i++)
                {
                    partabh(t[i], t[i+1], delt, t[i], ax[i], bx[i], cx[i], dx[i], ay[i], by[i], cy[i], dy[i],
                    xtab,ytab, anzahl, ref lentab);
                }
                // The end segment starts at knot kr and uses interval ir's cubic.
                tanf=t[kr];
                // When the range passes the last knot, that knot's values are written exactly and
                // sampling resumes one step later, extrapolating interval n − 1.
                if (kr == n)
                {
                    if (lentab < anzahl)
                    {
                        xtab[++lentab] = ax[n];
                        ytab[lentab] = ay[n];
                        tanf += delt;
                    }
                }
                partabh(tanf, tend, delt, t[ir], ax[ir], bx[ir], cx[ir], dx[ir], ay[ir], by[ir], cy[ir], dy[ir],
                                                               xtab,ytab, anzahl, ref lentab);
            }
            else
            {
                // tanf and tend lie in the same interval.
                partabh(tanf, tend, delt, t[il], ax[il], bx[il], cx[il], dx[il], ay[il], by[il], cy[il], dy[il],
                                                               xtab,ytab, anzahl, ref lentab);
            }
            /* es werden Reserve-Arbeitspunkte (halber Schritt ueber tend hinaus) erzeugt, */
            /* diese werden bei der aufrufenden Stelle nicht geprueft und ggf. entsorgt */
            partabh(tend, tend+delt/2, delt, t[ir], ax[ir], bx[ir], cx[ir], dx[ir], ay[ir], by[ir], cy[ir], dy[ir],
            xtab,ytab, anzahl, ref lentab);
            return 0;
        }


        private int trdiag(
	        int n,
            Double[] lower, Double[] diag, Double[] upper,
            Double[] b,
	        bool rep)
        {
            // Solves a tridiagonal system of n equations in place in b by elimination without
            // pivoting, where lower[m] and upper[m] are row m's off-diagonals. With rep false the
            // factorization is first written over lower and diag; with rep true those arrays must
            // already hold it. Returns 1 for n below 2 or a null array, 2 for a pivot below
            // mach_eps, and 0 with the solution in b.
            int m;

            if (n < 2)
            {
                return 1;
            }

            if ((lower == null) ||
                (diag  == null) ||
                (upper == null) ||
                (b     == null))
            {
                return 1;
            }

            if (rep == false)
            {
                for (m = 1; m < n; m++)
                {
                    if (Math.Abs(diag[m-1]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                    {
                        return 2;
                    }
                    lower[m] /= diag[m-1];
                    diag[m]  -= lower[m]*upper[m-1];
                }
            }

            if (Math.Abs(diag[n - 1]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
            {
                return 2;
            }
            // Forward substitution with the stored multipliers, then back substitution.
            for (m = 1; m < n; m++)
            {
                b[m] -= lower[m]*b[m-1];
            }
            b[n - 1] /= diag[n - 1];
            for (m = n - 2; m >= 0; m--)
            {
                b[m] =(b[m]-upper[m]*b[m+1])/diag[m];
            }
            return 0;
        }

        private int tzdiag(
	        int n,
            Double[] lower, Double[] diag, Double[] upper,
            Double[] lowrow, Double[] ricol,
            Double[] b,
	        bool rep)
        {
            // Solves a cyclic tridiagonal system of at least three rows in place in b. The corner
            // entries sit in lowrow (last row, columns 0..n−3) and ricol (column n−1, rows
            // 0..n−3), so lower[0] and upper[n−1] are cleared. rep false factors over the inputs
            // first, and rep true reuses that. Returns 1 for too few rows or a null band, 2 for a
            // pivot below mach_eps.
            int m;
            Double fact;

            if (n < 3)
            {
                return 1;
            }

            if ((lower   == null) ||
                (diag    == null) ||
                (upper   == null) ||
                (lowrow  == null) ||
                (ricol   == null))
            {
                return 1;
            }

            if (rep == false)
            {
                lower[0] = upper[n - 1] = 0;
                if (Math.Abs(diag[0]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                {
                    return 2;
                }
                fact       = 1.0/diag[0];
                upper[0] *= fact;
                ricol[0] *= fact;
                // Each row is divided by its pivot, and the right-column fill-in moves down as
                // ricol[m] = −lower[m]·ricol[m−1]/diag[m].
                for (m = 1; m < n - 2; m++)
                {
                    diag[m] -= lower[m]*upper[m-1];
                    if (Math.Abs(diag[m]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                    {
                        return 2;
                    }
                    fact       = 1.0/diag[m];
                    upper[m]  *= fact;
                    ricol[m] = -lower[m]*ricol[m-1]*fact;
                }
                diag[n - 2] -= lower[n - 2]*upper[n - 3];
                if (Math.Abs(diag[n - 2]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                {
                    return 2;
                }
                // Fill-in of the bottom row from eliminating each column against the last row.
                for (m = 1; m < n - 2; m++)
                {
                    lowrow[m] = -lowrow[m-1]*upper[m-1];
                }
                lower[n - 1] -= lowrow[n - 3]*upper[n - 3];
                upper[n - 2]  = (upper[n - 2] - lower[n - 2]*ricol[n - 3])/diag[n - 2];
                fact = 0;
                for (m = 0; m < n - 2; m++)
                {
                    fact -= lowrow[m]*ricol[m];
                }
                // Last pivot after taking off the bottom-row and right-column contributions.
                diag[n - 1] += fact-lower[n - 1]*upper[n - 2];
                if (Math.Abs(diag[n - 1]) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                {
                    return 2;
                }
            }

            // Forward sweep over rows 0..n−2, then the last row with its bottom-row terms, then
            // back substitution that includes the right-column term.
            b[0] /= diag[0];
            for (m = 1; m < n - 1; m++)
            {
                b[m] = (b[m] - b[m-1]*lower[m])/diag[m];
            }
            fact = 0;
            for (m = 0; m < n - 2; m++)
            {
                fact -= lowrow[m]*b[m];
            }
            b[n - 1] = (b[n - 1] + fact - lower[n - 1]*b[n - 2])/diag[n - 1];
            b[n - 2] -= b[n - 1]*upper[n - 2];
            for (m = n - 3; m >= 0; m--)
            {
                b[m] -= upper[m]*b[m+1] + ricol[m]*b[n - 1];
            }
            return 0;
        }

        internal
        void
        SplExp(
        int N, double[] x, double[] y, double[] p,
        double[] y1,
        double[] a, double[] b, double[] c, double[] d)
        {
            //// Spline-Berechnung

            //x        : Stützabszissen, 
            //y        : Y-Werte der Stützpunkte
            //p        : Steuerwert physical Spline im Spline wenn p=0;
            //y1       : Einlaufwinkel im ersten Punkt
            //a,b,c,d  : Spline-Koeffizienten

            int         j;
            // Fits one coordinate with an exponential spline on 1-based arrays: points 1..N,
            // intervals 1..N−1, weight p[j] for interval j. y1[1] and y1[N] must hold the end
            // derivatives. y1[2..N−1] are solved by a forward sweep (c, d as elimination factors)
            // and back substitution, then a, b, c, d are overwritten with what SplExp_partab
            // combines.
            int         j0;
            int         j1;

            int         n;
            int         jm1;

            double      ew = 0, ei = 0, eh = 0, t = 0, s = 0, v = 0, w1 = 0, s1 = 0;

	        c[1]=0; d[1]=0;             //c[1] +d[1] en nulle
	        n=N-1;
	        j0=0; 
            for(j=1;j<=n;j++)
            {
                j1=j+1;
                ew=p[j];
                // Weights a[j] and b[j] come from sinh and cosh for larger values. The small-value
                // branch uses a rational approximation that tends to 6 and 2 as ew goes to 0, the
                // same as the ew ≤ 0 branch.
                if(ew>0.1)
                {
                    s1=Math.Sinh(ew);     ei=Math.Cosh(ew);
                    eh=1/(s1-ew); a[j]=eh*ew*ew*s1; b[j]=eh*(ew*ei-s1);
                }
                else
                {
                    if(ew<=0)
                    {
                        a[j]=6; b[j]=2;
                    }
                    else
                    {
                        ei=ew*ew;
                        ew=1/(1 + ei*(0.05 + 0.0011904761904761906*ei));
                        a[j]=ew*(6 + ei*(1 + 0.05*ei));
                        b[j]=ew*(2 + ei*(0.2 + 0.007142857142857143*ei));
                    }
                }
                // a[j] is reused as 1/(b[j]² − 1). s and v are interval j's matrix weight and
                // right-hand-side share, carried to the next row as w1 and t.
                eh  = 1/(x[j1]-x[j]); s = eh*a[j]; a[j]=1/(b[j]*b[j]-1); s*=a[j];
                v   = eh*s*(1+b[j])*(y[j1]-y[j]);
                if (j> 1)
                {
                    ew = 1/(b[j-1]*w1+b[j]*s-w1*c[j0]);
                    c[j] = ew*s;
                    eh = t+v;
                    // The known end derivatives move to the right-hand side in the first and last
                    // unknown rows.
                    if (j==2)
                        eh-=w1*y1[1];
                    if (j==n)
                        eh-=s*y1[N];
                    d[j]=ew*(eh-w1*d[j0]);
                }
                j0=j;
                w1=s;
                t=v;
            }
            // Back substitution from y1[n] down to y1[2]; y1[1] and y1[N] keep their given values.
            y1[n]=d[n];
            if(n>2)
            {
                jm1=n-1;
                for(j=2;j<=jm1;j++)
                {
                 j1=N-j;
                 y1[j1]=d[j1]-c[j1]*y1[j1+1];
                }
            }
            // a and b become the end values, so a·(1−z) + b·z carries the chord, while c and d
            // weight the hyperbolic corrections.
            for(j=1;j<=n;j++)
            {
                j1  =j+1;
                eh  = a[j]*(x[j1]-x[j]);
                ew  = (y[j1]-y[j])/(b[j]-1);
                c[j]= ew - eh*(y1[j1]+b[j]*y1[j]);
                d[j]=-ew + eh*(y1[j]+b[j]*y1[j1]);
                a[j]= y[j]; 
                b[j]= y[j1];
            }
        }



        /// <summary>
        /// Anzahl Outpunkte berechnen (Parameterkruve)
        /// </summary>
        private int GetPartabAnz2(int n, double[] t, double delt)
        {
            // 1-based counterpart of GetPartabAnz for SplExp_partab: intervals on t[1..n] are
            // counted the same way, plus one for the end point.
            int    i;
	        int    anzahl;
	        double  tstrch;

	        if (delt <= 0)
	        {
		        return 0;
	        }
	        anzahl = 0;
	        for (i = 1; i < n; i++)
	        {
		        tstrch = t[i];
		        while (tstrch < t[i + 1])
		        {
			        anzahl++;
			        tstrch += delt;
		        }
	        }
	        anzahl++;
	        return anzahl;
        }
        internal
        int
        SplExp_partab(
        int n,
	    double delt, int anzahl,
	    double[] t,
        double[] p, //schmiegefaktor
	    double[] ax, double[] bx, double[] cx, double[] dx,
	    double[] ay, double[] by, double[] cy, double[] dy,
        double[] xtab, double[] ytab,
	    out int lentab)
        {

            /*
            partab(n, delt, anzahl, t, p, ax, bx, cx, dx, ay, by, cy, dy, xtab, ytab, lentab)
            Eingabe:
            n0      : Anzahl der Stützpunkte
            delt    : Schrittweite
            anzahl  : Länge von xtab und ytab
            t       : Stützabszissen, Ordinaten der Länge spline(x-Werte)
            ax      : X-Werte der Stützpunkte
            bx      : 1. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            cx      : 2. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            dx      : 3. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktion
            ay      : Y-Werte der Stützpunkte
            by      : 1. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen
            cy      : 2. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen
            dy      : 3. Spline-Koeffizienten, Ordinate der Länge spline-1 der Spline-Funktionen

            Ausgabe:
            xtab    : X-Werte der Arbeitspunkte
            ytab    : Y-Werte der Arbeitspunkte.
            lentab  : Länge von xtab und ytab.
            */
	        int  ii, jj;
	        // Samples the exponential-spline curve at the parameter values GetPartabAnz2 counts,
	        // using each interval's position z in [0,1). Returns 0, 2 for a non-positive step, or
	        // 3 when anzahl samples are reached early.
	        double  xx, zz;
            double  xHilfA=0.0;
            double  xHilfB=0.0;
            double  zHilfC=0.0;
            double  zHilfD=0.0;

            lentab = 0;
	        if (delt <= 0)
	        {
		        return 2;
	        }
	        jj = 0;
	        for (ii = 1; ii < n; ii++)
	        {
		        xx = t[ii];
		        while (xx < t[ii + 1])
		        {
			        // With φ(u) = (sinh(p·u) − u·sinh p)/(sinh p − p), each sample is a(1−z) + b·z
			        // + c·φ(1−z) + d·φ(z). φ is zero at u = 0 and u = 1, so z = 0 gives y[ii]. p
			        // must be non-zero here, because sinh p − p vanishes at p = 0.
			        zz = (xx-t[ii])/(t[ii+1]-t[ii]);


			        xHilfA = 1-zz;
			        zHilfD = (Math.Sinh(p[ii]*zz) - zz*Math.Sinh(p[ii]))/(Math.Sinh(p[ii])-p[ii]);
			        xHilfB = zz;
			        zHilfC = (Math.Sinh(p[ii]*xHilfA) - xHilfA*Math.Sinh(p[ii]))/(Math.Sinh(p[ii])-p[ii]);
			        xtab[jj] = ax[ii] *xHilfA + bx[ii] *xHilfB + cx[ii] *zHilfC + dx[ii] *zHilfD;
			        ytab[jj] = ay[ii] *xHilfA + by[ii] *xHilfB + cy[ii] *zHilfC + dy[ii] *zHilfD;
			        jj++;
			        if (jj == anzahl)
			        {
				        lentab = jj;
				        return 3;
			        }
			        xx = xx + delt;
		        }
	        }
	        // The end point is the last interval at z = 1, which gives its end value b.
	        zz      = 1;
            xHilfA = 0;
            zHilfD = (Math.Sinh(p[n-1]*zz) - zz*Math.Sinh(p[n-1]))/(Math.Sinh(p[n-1])-p[n-1]);
            xHilfB = zz;
            zHilfC = (Math.Sinh(p[n-1]*xHilfA) - xHilfA*Math.Sinh(p[n-1]))/(Math.Sinh(p[n-1])-p[n-1]);



	        xtab[jj] = ax[n-1] *xHilfA + bx[n-1] *xHilfB + cx[n-1] *zHilfC + dx[n-1] *zHilfD;
	        ytab[jj] = ay[n-1] *xHilfA + by[n-1] *xHilfB + cy[n-1] *zHilfC + dy[n-1] *zHilfD;
	        jj++;
	        lentab = jj;
	        return 0;
        }

        /// <summary>
        /// Spline-Berechnung
        /// </summary>
        /// <param name="vclInPkt">     xstuetz    input-Stützpunkte</param>
        /// <param name="nAnzInPkt">    anz        Anzahl der Stützpunkte</param>
        /// <param name="vclOutPkt">  xout, yout   Spline-Stützpunkte</param>
        /// <param name="nAnzOutPkt">    lentab   Anzahl Spline-Stützpunkte</param>
        /// <param name="dStep">         delt     Abstand zwischen den Spline-Stützpunkten</param>
        public bool CubicSpline2(
            Point3D[] vclInPkt, int  nAnzInPkt, 
            out Point3D[] vclOutPkt, out int  nAnzOutPkt, 
            bool bGeschlossen, 
            Double dStep,
            Double dGewicht)
        {
            // All arrays are 1-based with one spare slot. X and Y are fitted separately against
            // chord length t by SplExp, with the same weight on every interval and end derivatives
            // from the first and last chords.
            int         n          = nAnzInPkt;
            Double[]    x          = new Double[n+1];
            Double[]    y          = new Double[n+1];
            Double[]    a          = new Double[n+1];
            Double[]    b          = new Double[n+1];
            Double[]    c          = new Double[n+1];
            Double[]    d          = new Double[n+1];
            Double[]    e          = new Double[n+1];
            Double[]    p          = new Double[n+1];
            Double[]    f          = new Double[n+1];
            Double[]    q          = new Double[n+1];
            Double[]    r          = new Double[n+1];
            Double[]    s          = new Double[n+1];
            Double[]    t          = new Double[n+1];

            int         lentab=0;   //Anzahl der Spline-Stützpunkten
            int         lentab2 = 0;

            //Spline-Ergebnis löschen!
            vclOutPkt  = null;
            nAnzOutPkt = 0;

            if (n < 3)
            {
                return false;
            }
            for (int i = 0; i < n; i++)
            {
                if (i == 0)
                {
                    t[1] = 0;
                }
                else
                {
                    // t[i+1] is the cumulative planar distance. A repeated point leaves t
                    // unchanged and ends the fit with false, unlike CubicSpline, which drops
                    // duplicates.
                    t[i + 1] = t[i] + vclInPkt[i].Distance2D( vclInPkt[i-1]);
                    if (t[i + 1] == t[i])
                    {
                        return false;
                    }
                }
                x[i+1] = t[i + 1];
                y[i+1] = vclInPkt[i].X;
                f[i+1] = dGewicht;
                c[i+1] = 0;
            }
            // End derivatives dX/dt come from the first and last chords; t[1] is 0, so the first
            // needs no subtraction. c is SplExp's y1 and is overwritten with the solved
            // derivatives.
            c[1] = (y[2] - y[1])/t[2];
            c[n] = (y[n] - y[n - 1])/(t[n] - t[n - 1]);

            // SplExp's a, b, c, d land in a, b, d, e for X.
            SplExp(n, x, y, f, c, a, b, d, e);


            for (int i = 0; i < n; i++)
            {
                x[i + 1] = t[i + 1];
                y[i + 1] = vclInPkt[i].Y;
                f[i + 1] = dGewicht;
                r[i + 1] = 0;
            }
            c[1] = (y[2] - y[1])/t[2];
            c[n] = (y[n] - y[n - 1])/(t[n] - t[n - 1]);

            // Y pass: coefficients go to p, q, r, s. The local p is a coefficient array here,
            // while f holds the weights.
            SplExp(n, x, y, f, c, p, q, r, s);

            lentab = GetPartabAnz2(n, t, dStep);

            // Two spare slots beyond the count from GetPartabAnz2.
            double[] xout = new double[lentab + 2];
            double[] yout = new double[lentab + 2];
            if ((xout == null) ||
                (yout == null))
            {
                m_strErrorMsg = string.Format("***Spline: not enough Memory ({0})", 1);
                return false;
            }
            // ax..dx = a, b, d, e and ay..dy = p, q, r, s, matching the two SplExp calls, with f
            // giving the weight per interval.
            int ergebnis = SplExp_partab(n, dStep, lentab, t, f, a, b, d, e, p, q, r, s, xout, yout, out lentab2);

            //Ergebnis Ausgeben
            double dHoe = vclInPkt[0].Z;
            vclOutPkt = new Point3D[lentab2];
            for (int i = 0; i < lentab2; i++)
            {
                vclOutPkt[i] = new Point3D(xout[i], yout[i], dHoe);
            }

            nAnzOutPkt = lentab2;

            return true;
        }
    }
}
