/*
 * Models an ellipse or circle in the plane and fits one to measured points by iterative least
 * squares. Koordinate returns the point where a ray from the centre, at a given direction in gon,
 * meets the curve. A non-positive m_dB switches both Koordinate and the fit into circle mode.
 * Ausgleichung takes start values for centre, axes and rotation from the points' centroid and
 * second moments. It then refines them by linearised steps whose normal equations Ngl_Chol solves
 * by Cholesky factorisation. Ausgleichung_3D first maps 3D points into a plane frame and then runs
 * the same 2D fit.
 */
using System;
using System.Collections.Generic;

namespace aldenor.GEO
{
	public class aldenorEllipse
	{
		/// <summary>
		/// m_dX and m_dY are added to every computed point as the centre. m_dA and m_dB are the
		/// semi-axes, and m_dB &lt;= 0 means a circle of radius m_dA. m_dT is the rotation in gon,
		/// with 400 per turn.
		/// </summary>
		public double m_dX;	// kurzer Bezeichnung in Achsengleichung
		public double m_dY;
		public double m_dA;
		public double m_dB;
		public double m_dT;

		#region Constructors
		public aldenorEllipse()
		{
			m_dX = 0.0;
			m_dY = 0.0;
			m_dA = 1.0;
			m_dB = 1.0;
			m_dT = 0.0;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Writes only X and Y of point. In circle mode X comes from the sine and Y from the
		/// cosine, so 0 gon points along +Y and 100 gon along +X.
		/// </summary>
		public void Koordinate(double dRiWkl, Point3D point)
		{
			double dT, dt, dTg, dTg2, dA2, dB2, dnn, d;
			double X, Y;
			double dCosT, dSinT;

			if (this.m_dB <= 0.0)
			{
				// Kreis
				dT = dRiWkl;
				while (dT < 0.0)		dT += 400.0;
				while (dT >= 400.0)	dT -= 400.0;
				dT /= aldenorGeo.Rho;

				X = this.m_dA * Math.Sin(dT);
				Y = this.m_dA * Math.Cos(dT);

				point.X = X + this.m_dX;
				point.Y = Y + this.m_dY;
				return;
			}

			// dt is the direction relative to the ellipse axis, folded into [0, 400) so the
			// half-plane test below works.
			dt = this.m_dT - dRiWkl;
			while (dt < 0.0)	dt += 400.0;
			while (dt >= 400.0)dt -= 400.0;

			dT = this.m_dT - 100.0;
			while (dT < 0.0)	dT += 400.0;

			dSinT = Math.Sin(dT / aldenorGeo.Rho);
			dCosT = Math.Cos(dT / aldenorGeo.Rho);

			if (dt == 100.0)
			{
				X = 0.0;
				Y = this.m_dB;
			}
			else
				if (dt == 300.0)
				{
					X = 0.0;
					Y = -this.m_dB;
				}
				else
				{
					dTg = Math.Tan(dt / aldenorGeo.Rho);
					dTg2 = dTg * dTg;
					dA2 = this.m_dA * this.m_dA;
					dB2 = this.m_dB * this.m_dB;
					dnn = dB2 + dA2 * dTg2;
					d = Math.Sqrt(dA2 * dTg2 + dB2);
					// Because d = sqrt(dnn), this is X = A·B/sqrt(B² + A²·tan²) and Y = X·tan, the
					// ray y = x·tan meeting x²/A² + y²/B² = 1. Example A = 2, B = 1, dt = 50: tan
					// = 1, dnn = 5, X = Y ≈ 0.894. The tangent repeats every 200 gon, so for 100 <
					// dt < 300 both signs flip.
					X = this.m_dA * this.m_dB / dnn * d;
					Y = this.m_dA * this.m_dB * dTg / dnn * d;
					if (dt > 100.0 && dt < 300.0)
					{
						X = -X;
						Y = -Y;
					}
				}

			point.X = X * dCosT + Y * dSinT;
			point.Y = -X * dSinT + Y * dCosT;

			point.X += m_dX;
			point.Y += m_dY;
		}

		#region Ausgleichung Ebene/Kreis/Ellipse

		/// <summary>
		/// Returns 0 on convergence and 4 for too few points (5 for an ellipse, 3 for a circle). It
		/// returns 7 when the start axes are not positive, 2 when Ngl_Chol fails and 6 after 50
		/// passes. The fields are overwritten once the centroid is known, so codes 7, 2 and 6 leave
		/// partial results.
		/// </summary>
		public int Ausgleichung(List<Point3D> liPoints, bool bEllipse)
		{
			int i, j, k, kk, l, n;
			double x = 0.0, W;
			double[] b = new double[5];
			double[] v = new double[5];
			double[] a = new double[5];
			double[,] q;
			double u, t1, t2, rx, ry, cx, cy, cxy;
			Point3D SP = new Point3D();

			if ((bEllipse && liPoints.Count < 5) || (bEllipse == false && liPoints.Count < 3))
			{
				// zuwenig Punkte
				return 4;
			}

			// Rechenwerte vorbesetzen
			SP.X = 0.0;
			SP.Y = 0.0;

			for (i = 0; i < liPoints.Count; i++)
			{
				SP.X += liPoints[i].X;
				SP.Y += liPoints[i].Y;
			}

			SP.X /= liPoints.Count;
			SP.Y /= liPoints.Count;

			cx = 0d;
			cy = 0d;
			cxy = 0d;

			for (i = 0; i < liPoints.Count; i++)
			{
				cx += (liPoints[i].X - SP.X) * (liPoints[i].X - SP.X);
				cy += (liPoints[i].Y - SP.Y) * (liPoints[i].Y - SP.Y);
				cxy += (liPoints[i].X - SP.X) * (liPoints[i].Y - SP.Y);
			}

			this.m_dX = SP.X;
			this.m_dY = SP.Y;

			// An ellipse request with equal X and Y spread drops to the circle start below, so a
			// circle is fitted instead.
			if (bEllipse == true && Math.Abs(cy - cx) > 1e-12)
			{
				// Principal-axis angle of the moments, in gon; the +100 and +200 corrections bring
				// m_dT into [0, 200).
				this.m_dT = 0.5 * Math.Atan(2 * cxy / (cy - cx)) * aldenorGeo.Rho;	// im 1. oder 3. Quadranten
				if (cy < cx)
				{
					this.m_dT += 100.0;
				}

				if (this.m_dT < 0.0)
				{
					this.m_dT += 200.0;
				}

				rx = Math.Sin(aldenorGeo.Gon2Rad(this.m_dT));
				ry = Math.Cos(aldenorGeo.Gon2Rad(this.m_dT));

				// u and t1 sum the squared offsets along and across that axis. For points spread
				// evenly around an ellipse, the mean squared offset along an axis is half that
				// axis squared, hence sqrt(2·sum/count).
				u = ry * ry * cy + rx * rx * cx + 2.0 * rx * ry * cxy;
				t1 = rx * rx * cy + ry * ry * cx - 2.0 * rx * ry * cxy;

				if (u > 0.0 && t1 > 0.0)
				{
					this.m_dA = Math.Sqrt(u * 2.0 / (double)liPoints.Count);
					this.m_dB = Math.Sqrt(t1 * 2.0 / (double)liPoints.Count);
				}
				else
				{
					return 7;
				}
			}
			else
			{
				// The radius is the first point's distance from the centroid; the negative m_dB
				// marks circle mode for Koordinate and for the iteration.
				this.m_dA = Math.Sqrt((liPoints[0].X - SP.X) * (liPoints[0].X - SP.X) + (liPoints[0].Y - SP.Y) * (liPoints[0].Y - SP.Y));
				this.m_dB = -this.m_dA;
				this.m_dT = 0;
			}

			// Ellipse unknowns are centre X, Y, both axes and the angle; circle unknowns are
			// centre X, Y and the radius. In circle mode a[3] and a[4] stay 0, so m_dB and m_dT
			// never change.
			if (this.m_dB > 0.0)
			{
				n = 5;
			}
			else
			{
				n = 3;
			}

			q = new double[n, n];
			if (q == null)
			{
				return 5;	// unsuccessful
			}

			// q[n,n] initialisieren und Unbekannte vorbelegen
			for (i = 0; i < n; i++) a[i] = 0.0;

			k = 0;
			// Each pass first applies the corrections solved in the previous pass (zero at first)
			// and then rebuilds the normal equations. The last solved corrections are not applied.
			// The loop ends when their squared length is at most 1e-12, on a solver error, or
			// after 50 passes.
			do
			{
				for (i = 0; i < n; i++)
				{
					b[i] = 0.0;
					for (j = 0; j < n; j++)
					{
						q[i, j] = 0.0;
					}
				}

				this.m_dX += a[0];
				this.m_dY += a[1];
				this.m_dA += a[2];
				this.m_dB += a[3];
				this.m_dT += a[4];
				while (this.m_dT >= 400.0)	this.m_dT -= 400.0;
				while (this.m_dT <= -400.0)	this.m_dT += 400.0;

				rx = Math.Sin(aldenorGeo.Gon2Rad(this.m_dT));
				ry = Math.Cos(aldenorGeo.Gon2Rad(this.m_dT));

				for (i = 0; i < liPoints.Count; i++)
				{
					if (this.m_dB > 0.0)
					{
						// t1 and t2 are offsets along and across the rotated axis. W is the
						// misclosure of t1²/A² + t2²/B² = 1 and v holds its derivatives by centre,
						// axes and angle. The angle term is divided by aldenorGeo.Rho because m_dT
						// is in gon.
						t1 = (liPoints[i].Y - this.m_dY) * ry + (liPoints[i].X - this.m_dX) * rx;
						t2 = -(liPoints[i].Y - this.m_dY) * rx + (liPoints[i].X - this.m_dX) * ry;
						v[0] = -2.0 * t1 * rx / this.m_dA / this.m_dA - 2.0 * t2 * ry / this.m_dB / this.m_dB;
						v[1] = -2.0 * t1 * ry / this.m_dA / this.m_dA + 2.0 * t2 * rx / this.m_dB / this.m_dB;
						v[2] = -2.0 * t1 * t1 / this.m_dA / this.m_dA / this.m_dA;
						v[3] = -2.0 * t2 * t2 / this.m_dB / this.m_dB / this.m_dB;
						v[4] = 2.0 * t1 * t2 / this.m_dA / this.m_dA / aldenorGeo.Rho - 2.0 * t2 * t1 / this.m_dB / this.m_dB / aldenorGeo.Rho;
						W = 1.0 - (t1 * t1 / this.m_dA / this.m_dA + t2 * t2 / this.m_dB / this.m_dB);
					}
					else
					{
						t1 = liPoints[i].X - this.m_dX;
						t2 = liPoints[i].Y - this.m_dY;
						v[0] = -2.0 * t1;
						v[1] = -2.0 * t2;
						v[2] = -2.0 * this.m_dA;
						W = this.m_dA * this.m_dA - t1 * t1 - t2 * t2;
					}

					// Only the upper triangle of q is filled; Ngl_Chol reads no other part.
					for (j = 0; j < n; j++)
					{
						b[j] += v[j] * W;
						for (l = j; l < n; l++)
						{
							q[j, l] += v[j] * v[l];
						}
					}
				}

				kk = Ngl_Chol(1, 0, 0, n, q, b, a, ref x);

				if (kk != 0)	// Ngl_chol return values
				{
					// ERROR
					String sz = String.Empty;
					switch (kk)
					{
						case 1:
							sz = "Ngl_Chol: Matrixdimension ist < 2";
							break;
						case 2:
							sz = "Ngl_Chol: Eingabeparameter formal falsch";
							break;
						case 3:
							sz = "Ngl_Chol: Diagonalglied zu klein/neg. Wurzel";
							break;
					}
					k = 100;
				}
				else
				{
					x = 0.0;
					for (i = 0; i < n; i++)
						x += a[i] * a[i];
					k++;
				}
			} while (k < 50 && x > 1e-12);

			if (k < 50)
				kk = 0;
			if (k == 100)
				kk = 2;		// Ngl_chol Error
			if (k == 50)
				kk = 6;		// Ngl_chol not converged

			return kk;
		}

		/// <summary>
		/// Solves the u×u system nmat·x = rvec in place. Only the upper triangle and diagonal are
		/// read and are replaced by the factor R with nmat = RᵀR, and rvec becomes the
		/// forward-substituted vector. nX writes the unknowns to xvec. nVV subtracts that vector's
		/// squares from vvp, so the caller presets vvp. nQxx writes the inverse into the diagonal
		/// and lower triangle.
		/// </summary>
		public static int Ngl_Chol(int nX,	/* berechnete Unbekannte bb[u] auf 'xvec' uebertragen		*/
							 int nQxx,	/* Cholesky-Matrix der Matrix nmat gemaess Def. in Hochzahl	*/
							 /* gl. Zahlen auf Eingabematrix 'nmat' uebertragen		*/
							 int nVV,	/* p(VV) nach Cholesky bereckenen und auf var xvec[u] ueber-*/
							 /* tragen												*/
							 int u,		/* im Var.-Ausgl.-Modell enth. Festpunkte;  uneingeschr.	*/
							 double[,] nmat,	/* IN:  nmat[u,u] - rechte Seite Normalgl.	 dres[u,u]	*/
							 /* OUT: NGl_Chol ermittelte u. Unbekannte			*/
							 double[] rvec,		/* IN:  brig - Vektor Normalgl. drres[u,1]					*/
							 /* OUT: beliebig											*/
							 double[] xvec,		/* IN:  x[u,1] - Vektor der berechneten Korrektionen		*/
							 /* OUT: p(VV)											*/
							 ref double vvp		/* OUT: p(VV) als M(vv)a'								*/
			)
		{
			int b, c, d;
			double x, dt;

			if (u < 2)	return 1;	// eingabe-Error: keine Normalgl. zu loesen

			if (nmat == null || rvec == null || xvec == null)
				return 2;	// Matritzen/Vektoren nicht korrekt belegt

			if (nX != 1 && nQxx != 1 && nVV != 1)
				return 2;	// keine Berechnungsoption aktiviert

			// Hauptdiagonale der Dreiecksmatrix pruefen
			for (b = 0; b < u; b++)
			{
				// Subtracts the squares of the already factored column above the diagonal, then
				// takes the root; below 1e-200 the factorisation stops with 3.
				for (c = b - 1; c >= 0; c--)
				{
					nmat[b, b] -= nmat[c, b] * nmat[c, b];
				}
				if (nmat[b, b] < 1e-200)
					return 3;	// unerlaubte Division Cholesky

				nmat[b, b] = Math.Sqrt(nmat[b, b]);

				for (x = (double)(b + 1); x < (double)u; x = x + 1)
				{
					c = (int)(x);
					for (d = b - 1; d >= 0; d--)
					{
						nmat[b, c] -= nmat[d, b] * nmat[d, c];
					}
					nmat[b, c] /= nmat[b, b];
				}
				if (nX == 1 || nVV == 1)
				{
					for (d = b - 1; d >= 0; d--)
						rvec[b] -= nmat[d, b] * rvec[d];
					rvec[b] /= nmat[b, b];
				}
			}
			if (nX == 1)
			{
				// Unbekannte
				for (x = (double)(u - 1); x >= 0; x = x - 1)
				{
					c = (int)(x);
					xvec[c] = rvec[c];
					for (d = u - 1; d > c; d--)
					{
						xvec[c] -= nmat[c, d] * xvec[d];
					}
					xvec[c] /= nmat[c, c];
				}
			}
			if (nVV == 1)
			{
				for (b = 0; b < u; b++)
				{
					vvp -= rvec[b] * rvec[b];
				}
			}

			// Builds the inverse from the last diagonal upward. Results go to the diagonal and
			// lower triangle while the upper triangle still holds R, which these loops keep
			// reading.
			if (nQxx == 1)
			{
				nmat[u - 1, u - 1] = 1.0 / (nmat[u - 1, u - 1]) / (nmat[u - 1, u - 1]);

				for (c = u - 2; c >= 0; c = c - 1)
				{
					for (b = u - 1; b > c; b--)
					{
						nmat[b, c] = 0.0;
						for (d = u - 1; d >= b; d--)
						{
							nmat[b, c] -= nmat[c, d] * nmat[d, b];
						}
						for (d = b - 1; d > c; d--)
						{
							nmat[b, c] -= nmat[c, d] * nmat[b, d];
						}
						nmat[b, c] /= nmat[c, c];
					}
					dt = 1.0 / (nmat[c, c]);
					for (d = u - 1; d > c; d--)
						dt -= nmat[c, d] * nmat[d, c];
					nmat[c, c] = dt / nmat[c, c];
				}
			}
			return 0;
		}

		#endregion

		#region Ausgleichung 3-dimensional

		/// <summary>
		/// clEb is computed from the points, and each copy takes its Z from clEb.Height. All copies
		/// are rotated by EbEin about the line pF–pG, and the 2D fit runs on the rotated X and Y,
		/// so the fitted centre and angle are in that rotated frame. lGP[0] is read before the
		/// count check in Ausgleichung.
		/// </summary>
		public int Ausgleichung_3D(List<Point3D> liPoints, bool bEllipse)
		{
			Ebene clEb = new Ebene();
			clEb.EbeneAusgleichen(liPoints);

			double EbEin = clEb.Einfallen(eAldenorUnitAngle.Radian);
			double EbSt = clEb.Streichen(eAldenorUnitAngle.Radian);
			List<Point3D> lGP = new List<Point3D>();

			for (int i = 0; i < liPoints.Count; i++)
			{
				Point3D ptAusg = new Point3D(liPoints[i]);
				ptAusg.Z = clEb.Height(ptAusg);
				lGP.Add(ptAusg);
			}

			Point3D pF = new Point3D(lGP[0]);
			Point3D pG = new Point3D(lGP[0]);
			pG.AddOffset2D_RiWklGon(clEb.Streichen(eAldenorUnitAngle.Grad), 20.0);

			aldenor.Matrix.CL_aldenorMatrix mxRot =
				aldenor.Matrix.CL_aldenorMatrix.RotationLine_3D(pF, pG, EbEin);

			for (int i = 0; i < lGP.Count; i++)
			{
				Point3D p = lGP[i];
				// The point in lGP is transformed in place.
				mxRot.Transform(p);
			}

			return Ausgleichung(lGP, bEllipse);
		}

		#endregion

		#endregion
	}
}
