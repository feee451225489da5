/*
 * Models a plane both as the height function z = A·x + B·y + C and in parametric form: support
 * point R0, in-plane unit vectors U and V, and unit normal m_clKrProd. It also stores strike, dip
 * direction and dip in gon. Calculate_3Points fits the plane exactly through three points, and
 * EbeneAusgleichen hands least-squares sums over many points to CL_aldenorMatrix.INVQAD. Both
 * rebuild R0, U, V and the normal from A, B and C, so the two forms agree. GetPoint, Height,
 * NeigungInRichtung, LotPunktAufParallelEbene and CutLine only read these shared fields, so their
 * results depend on a set-up method having run first.
 */
using System;
using System.Collections.Generic;
using aldenor.TG;	
using System.Windows.Forms;

using aldenor.Tools;
using aldenor.Matrix;

namespace aldenor.GEO
{
    /// <summary>
    /// All fields are public and are written as a group by Clear and the set-up methods. Changing
    /// A, B or C directly leaves R0, U, V and the normal out of step, because Height reads the
    /// coefficients while GetPoint reads the vectors.
    /// </summary>
    public class Ebene
    {
        /// <summary>
        /// A and B are the slopes in x and y, and C is the height at x = y = 0; Height uses only
        /// these three.
        /// </summary>
        public double m_dA = 0.0;
        public double m_dB = 0.0;
        public double m_dC = 0.0;
        /// <summary>
        /// After set-up this is (0, 0, C), the plane point above the origin, not the first input
        /// point.
        /// </summary>
        public Point3D m_clR0 = new Point3D();    // Stuetzpunkt
        /// <summary>
        /// After set-up this is (1, 0, A)/√(1+A²), a unit vector in the plane whose horizontal part
        /// runs along +x; for example A = 0.75 gives (0.8, 0, 0.6).
        /// </summary>
        public Point3D m_clU = new Point3D();     // Ebenenvektor U
        /// <summary>
        /// After set-up this is (0, 1, B)/√(1+B²), the unit vector in the plane along +y.
        /// </summary>
        public Point3D m_clV = new Point3D();     // Ebenenvektor V
        /// <summary>
        /// After set-up this is the normalized (−A, −B, 1), so it has unit length and a positive z
        /// component.
        /// </summary>
        public Point3D m_clKrProd = new Point3D();// Kreuzprodukt (Normalenvektor)

        /// <summary>
        /// All three angles are in gon; the defaults of 0, 100 and 0 are also what the
        /// horizontal-plane branches store.
        /// </summary>
        public double m_dEinfallen = 0.0;
        public double m_dStreichen = 100.0;
        public double m_dRichtungEinfallen = 0.0;

        //                                                      ^ Y [m]
        //                                                      I
        //                                                      I
        //                                                      I
        //                                                      I
        //                                                      I
        //             A(Vij)----------*------------------------I-----------------------*B
        //             I              I                         I                       I
        //             I              I                         I                       I          [2]
        //           Z I dZ           I        V                I                  U    I*----------->
        //             I              I-------------------------->I--------------->      I
        //             I              I        |                I                       I
        //             I              I        I                I                       I
        //             I              I        I                I                       I
        //    3,Vi...1 <--------------*--------I-------------- U*-------------------------> X [m]
        //                            0        I                |
        //                            I...Vij= I.3              I
        //                            V1       I..1             U1
        //                                     I.               I
        //                                     I              0 I
        //                                     I                I
        //                                     I                I
        //                             D(Vi0)-------------------*C

        #region Constructors

        public Ebene()
        {
            Clear();
        }

        /// <summary>
        /// Goes through the exact three-point solution, so the equal-height and orientation rules
        /// of Calculate_3Points apply here.
        /// </summary>
        public Ebene(Point3D clPoint1, Point3D clPoint2, Point3D clPoint3)
        {
            Clear();
            Calculate_3Points(clPoint1, clPoint2, clPoint3);
        }

        /// <summary>
        /// Only entries 0 to 2 are used; a shorter list throws from the List indexer.
        /// </summary>
        public Ebene(System.Collections.Generic.List<Point3D> liPoints)
        {
            Clear();
            Calculate_3Points(liPoints);
        }

        #endregion

        #region Winkel

        /// <summary>
        /// The stored value is in gon. Degree and Radian convert it, Grad returns it unchanged, and
        /// any other enum value also gets the raw gon value.
        /// </summary>
        public double Einfallen(eAldenorUnitAngle eUnitAngles)
        {
            switch (eUnitAngles)
            {
                case eAldenorUnitAngle.Degree: return aldenorGeo.Gon2Grad(m_dEinfallen);
                case eAldenorUnitAngle.Grad: return m_dEinfallen;
                case eAldenorUnitAngle.Radian: return aldenorGeo.Gon2Rad(m_dEinfallen);
            }
            return m_dEinfallen;
        }

        /// <summary>
        /// Same unit handling as Einfallen, applied to the dip direction.
        /// </summary>
        public double RichtungEinfallen(eAldenorUnitAngle eUnitAngles)
        {
            switch (eUnitAngles)
            {
                case eAldenorUnitAngle.Degree: return aldenorGeo.Gon2Grad(m_dRichtungEinfallen);
                case eAldenorUnitAngle.Grad: return m_dRichtungEinfallen;
                case eAldenorUnitAngle.Radian: return aldenorGeo.Gon2Rad(m_dRichtungEinfallen);
            }
            return m_dRichtungEinfallen;
        }

        /// <summary>
        /// Same unit handling as Einfallen, applied to the strike.
        /// </summary>
        public double Streichen(eAldenorUnitAngle eUnitAngles)
        {
            switch (eUnitAngles)
            {
                case eAldenorUnitAngle.Degree: return aldenorGeo.Gon2Grad(m_dStreichen);
                case eAldenorUnitAngle.Grad: return m_dStreichen;
                case eAldenorUnitAngle.Radian: return aldenorGeo.Gon2Rad(m_dStreichen);
            }
            return m_dStreichen;
        }

        #endregion

        #region Clear

        /// <summary>
        /// Zeroes every vector, including the normal, so until a set-up method runs, GetPoint
        /// returns the origin and LotPunktAufParallelEbene returns its input point.
        /// </summary>
        public void Clear()
        {
            m_clR0.Set(0.0, 0.0, 0.0);
            m_clU.Set(0.0, 0.0, 0.0);
            m_clV.Set(0.0, 0.0, 0.0);
            m_clKrProd.Set(0.0, 0.0, 0.0);

            m_dA = 0.0;
            m_dB = 0.0;
            m_dC = 0.0;
            m_dEinfallen = 0.0;
            m_dStreichen = 100.0;
            m_dRichtungEinfallen = 0.0;
        }
        #endregion

        /// <summary>
        /// Compares heights exactly with !=, so Z values that differ only by rounding count as
        /// different. dHoehe receives the first Z. An empty list returns true with dHoehe 0, which
        /// makes callers build a horizontal plane at height 0.
        /// </summary>
        internal bool PunktHoehenIdentisch(System.Collections.Generic.List<Point3D> liPoints, out double dHoehe)
        {
            dHoehe = 0.0;
            bool bFirst = true;

            for (int i = 0; i < liPoints.Count; i++)
            {
                if (bFirst)
                {
                    bFirst = false;
                    dHoehe = liPoints[i].Z;
                }
                else
                {
                    if (dHoehe != liPoints[i].Z)
                        return false;

                }
            }

            return true;
        }

        #region Kreuzprodukt
        /// <summary>
		/// A x B = (a2 b3 - a3 b2, a3 b1 - a1 b3, a1 b2 - a2 b1)'
        /// </summary>
        /// <param name="clU">Richtungsvektor bzw. Gerade 1</param>
        /// <param name="clV">Richtungsvektor bzw. Gerade 2</param>
        /// <returns>Kreuzprodukt der Geraden</returns>
        public Point3D Kreuzprodukt(
            Point3D clU,
            Point3D clV)
        {
            // The result is scaled to unit length, unlike a plain cross product, so callers get a
            // direction only.
            Point3D clP = new Point3D(
				clU.Y * clV.Z - clU.Z * clV.Y,
                clU.Z * clV.X - clU.X * clV.Z,
                clU.X * clV.Y - clU.Y * clV.X);

            double dL = clP.Length3D();
            clP.Divide(dL);

            return (clP);
        } // end of Kreuzprodukt

        /// <summary>
        /// A x B = (a2 b3 - a3 b2, a3 b1 - a1 b3, a1 b2 - a2 b1)'
        /// </summary>
        /// <param name="clU">Richtungsvektor bzw. Gerade 1</param>
        /// <param name="clV">Richtungsvektor bzw. Gerade 2</param>
        /// <param name="clKrProd">Kreuzprodukt der Geraden</param>
        public void Kreuzprodukt(
            Point3D clU,
            Point3D clV,
		Point3D	clKrProd)
        {
            // Writes into the caller's clKrProd object instead of allocating, and normalizes it to
            // unit length like the returning overload.
            clKrProd.Set(
				clU.Y * clV.Z - clU.Z * clV.Y,
                clU.Z * clV.X - clU.X * clV.Z,
                clU.X * clV.Y - clU.Y * clV.X);

            double dL = clKrProd.Length3D();
            clKrProd.Divide(dL);
        } // end of Kreuzprodukt

        #endregion

        #region Calculate_3Points
        /// <summary>
        /// Solves the plane exactly through three points and then derives the angles. The first
        /// point need not lie at R0 afterwards, because R0, U and V are rebuilt from A, B and C.
        /// </summary>
        public void Calculate_3Points(Point3D clPoint1,
                                      Point3D clPoint2,
            Point3D clPoint3)
        {
            //.....z-Werte
            double dInit = clPoint1.Z;


            //.....prüfen (alle z-Werte identisch)
            bool bHoehenIdentisch = (clPoint2.Z == dInit && clPoint3.Z == dInit);


            // Exact equality test. The axis vectors set here are what the general formulas give
            // for A = B = 0.
            if (bHoehenIdentisch)
            {
                this.m_dA = 0.0;
                this.m_dB = 0.0;
                this.m_dC = dInit;

                this.m_dEinfallen = 0.0;
                // The strike of a horizontal plane is 100 gon, as in Clear and EbeneAusgleichen.
                this.m_dStreichen = 100.0;
                this.m_dRichtungEinfallen = 0.0;

                this.m_clR0.Set(0.0, 0.0, m_dC);
                this.m_clU.Set(1.0, 0.0, 0.0);
                this.m_clV.Set(0.0, 1.0, 0.0);
                this.m_clKrProd.Set(0.0, 0.0, 1.0);
            }
            else
            {
                //.....Stuetzvektor
                this.m_clR0.X = clPoint1.X;
                // R0, U and V from the inputs are only temporary; they serve to get the normal and
                // are overwritten further down.
                this.m_clR0.Y = clPoint1.Y;
                this.m_clR0.Z = clPoint1.Z;

                //.....Richtungsvektoren des Nivellements
                this.m_clU.X = clPoint2.X - clPoint1.X;
                this.m_clU.Y = clPoint2.Y - clPoint1.Y;
                this.m_clU.Z = clPoint2.Z - clPoint1.Z;

                this.m_clV.X = clPoint3.X - clPoint1.X;
                this.m_clV.Y = clPoint3.Y - clPoint1.Y;
                this.m_clV.Z = clPoint3.Z - clPoint1.Z;

                //.....Kreuzprodukt der Richtungsvektoren
                this.Kreuzprodukt(this.m_clU, this.m_clV, this.m_clKrProd);

                //.....Berechnung

                double d = this.m_clKrProd.X * clPoint2.X + this.m_clKrProd.Y * clPoint2.Y + this.m_clKrProd.Z * clPoint2.Z;

                // From n·p = d with d = n·P2 it follows that z = (d − nx·x − ny·y)/nz. A sign flip
                // of the normal cancels in each quotient. Example: P1 = (0,0,0), P2 = (1,0,1), P3
                // = (0,1,0) give the normal (−1,0,1)/√2 and d = 0, hence A = 1, B = 0, C = 0, i.e.
                // z = x.
                this.m_dA = -this.m_clKrProd.X / this.m_clKrProd.Z;
                this.m_dB = -this.m_clKrProd.Y / this.m_clKrProd.Z;
                this.m_dC = d / this.m_clKrProd.Z;

                //.....Sicherstellen, dass die Richtungsvektoren in der Ebene liegen
                double l1 = Math.Sqrt(1 + this.m_dA * this.m_dA);
                double l2 = Math.Sqrt(1 + this.m_dB * this.m_dB);

                // Replaces the input-based vectors with canonical ones built from A, B and C. The
                // second cross product then gives the normal of the new U and V, normalized (−A,
                // −B, 1), whose z part is positive.
                this.m_clR0.Set(0.0, 0.0, this.m_dC);
                this.m_clU.Set(1 / l1, 0.0, this.m_dA / l1);
                this.m_clV.Set(0.0, 1 / l2, this.m_dB / l2);

                //.....Kreuzprodukt der Richtungsvektoren
                this.Kreuzprodukt(this.m_clU, this.m_clV, this.m_clKrProd);

                //.....Streichen und Einfallen
                double dGon, hilf1, j, h1, h4, hj, hi, istreich;

                // Strike is an azimuth along which A·dx + B·dy = 0, so the height stays constant
                // along it. When |B| is below 1e-6 the level lines run along y and the azimuth is
                // 0. Otherwise the value lies strictly between 0 and 200 gon.
                if (Math.Abs(m_dB) < 0.000001)
                    dGon = 0.0;
                else
                    dGon = 100.0 - Math.Atan(-m_dA / m_dB) * aldenorGeo.Rho;

                // Adding 300 modulo 400 turns the strike back by 100 gon, giving a candidate dip
                // direction at right angles to it.
                istreich = CL_aldenorTools.fmod(dGon + 300.0, 400.0);
                h1 = 0.0;
                h4 = 0.0;
                // Probes the height at the origin and at a point 100 units away along istreich.
                // The x offset uses sin and the y offset uses cos, so azimuths run from +y toward
                // +x. The dip is the arctangent of the height change over 100.
                hj = m_dA * h1 + m_dB * h4 + m_dC;
                hilf1 = h1 + 100.0 * Math.Sin(istreich / aldenorGeo.Rho);
                j = h4 + 100.0 * Math.Cos(istreich / aldenorGeo.Rho);
                hi = m_dA * hilf1 + m_dB * j + m_dC;
                m_dEinfallen = Math.Atan(Math.Abs(hi - hj) / 100.0) * aldenorGeo.Rho;

                // A higher probe point means istreich points uphill, so both angles turn by 200
                // gon. Example: A = 0, B = 0.1 gives strike 100 and istreich 0; the probe at
                // (0,100) is 10 higher, so the strike becomes 300 and the dip direction 200 gon
                // (toward −y).
                if (hi > hj)
                {
                    dGon = CL_aldenorTools.fmod(dGon + 200.0, 400.0);
                    istreich = CL_aldenorTools.fmod(dGon + 300.0, 400.0);
                }

                // No height change along istreich falls back to the horizontal defaults of strike
                // 100 and dip direction 0.
                if (hi == hj)
                {
                    dGon = 100.0;
                    istreich = 0.0;
                }

                // Strike, dip direction and dip are stored in gon, as the getters read them.
                m_dStreichen = dGon;
                m_dRichtungEinfallen = istreich;
            }
        }

        /// <summary>
        /// Entries beyond index 2 are ignored.
        /// </summary>
        public void Calculate_3Points(
            List<Point3D> liPoints)
        {
            Calculate_3Points(liPoints[0], liPoints[1], liPoints[2]);
        }

        /// <summary>
        /// Same computation as the three-point overload, except that the equal-height test covers
        /// the whole list while the plane is built from entries 0 to 2 only. If the first three
        /// points are level but a later one differs, the general branch runs and still yields A = B
        /// = 0.
        /// </summary>
        public void Calculate_3Points_Org(
            List<Point3D> liPoints)
        {
            //.....z-Werte
            double dInit;

            //.....prüfen (alle z-Werte identisch)
            bool bHoehenIdentisch =
                PunktHoehenIdentisch(liPoints, out dInit);


            if (bHoehenIdentisch)
            {
                this.m_dA = 0.0;
                this.m_dB = 0.0;
                this.m_dC = dInit;

                this.m_dEinfallen = 0.0;
                this.m_dStreichen = 100.0;
                this.m_dRichtungEinfallen = 0.0;

                this.m_clR0.Set(0.0, 0.0, m_dC);
                this.m_clU.Set(1.0, 0.0, 0.0);
                this.m_clV.Set(0.0, 1.0, 0.0);
                this.m_clKrProd.Set(0.0, 0.0, 1.0);
            }
            else
            {
                //.....Stuetzvektor
                this.m_clR0.X = liPoints[0].X;
                this.m_clR0.Y = liPoints[0].Y;
                this.m_clR0.Z = liPoints[0].Z;

                //.....Richtungsvektoren des Nivellements
                this.m_clU.X = liPoints[1].X - liPoints[0].X;
                this.m_clU.Y = liPoints[1].Y - liPoints[0].Y;
                this.m_clU.Z = liPoints[1].Z - liPoints[0].Z;

                this.m_clV.X = liPoints[2].X - liPoints[0].X;
                this.m_clV.Y = liPoints[2].Y - liPoints[0].Y;
                this.m_clV.Z = liPoints[2].Z - liPoints[0].Z;

                //.....Kreuzprodukt der Richtungsvektoren
                this.Kreuzprodukt(this.m_clU, this.m_clV, this.m_clKrProd);

                //.....Berechnung

                double d = this.m_clKrProd.X * liPoints[1].X + this.m_clKrProd.Y * liPoints[1].Y + this.m_clKrProd.Z * liPoints[1].Z;

                this.m_dA = -this.m_clKrProd.X / this.m_clKrProd.Z;
                this.m_dB = -this.m_clKrProd.Y / this.m_clKrProd.Z;
                this.m_dC = d / this.m_clKrProd.Z;

                //.....Sicherstellen, dass die Richtungsvektoren in der Ebene liegen
                double l1 = Math.Sqrt(1 + this.m_dA * this.m_dA);
                double l2 = Math.Sqrt(1 + this.m_dB * this.m_dB);

                this.m_clR0.Set(0.0, 0.0, this.m_dC);
                this.m_clU.Set(1 / l1, 0.0, this.m_dA / l1);
                this.m_clV.Set(0.0, 1 / l2, this.m_dB / l2);

                //.....Kreuzprodukt der Richtungsvektoren
                this.Kreuzprodukt(this.m_clU, this.m_clV, this.m_clKrProd);

                //.....Streichen und Einfallen
                double dGon, hilf1, j, h1, h4, hj, hi, istreich;

                if (Math.Abs(m_dB) < 0.000001)
                    dGon = 0.0;
                else
                    dGon = 100.0 - Math.Atan(-m_dA / m_dB) * aldenorGeo.Rho;

                istreich = CL_aldenorTools.fmod(dGon + 300.0, 400.0);
                h1 = 0.0;
                h4 = 0.0;
                hj = m_dA * h1 + m_dB * h4 + m_dC;
                hilf1 = h1 + 100.0 * Math.Sin(istreich / aldenorGeo.Rho);
                j = h4 + 100.0 * Math.Cos(istreich / aldenorGeo.Rho);
                hi = m_dA * hilf1 + m_dB * j + m_dC;
                m_dEinfallen = Math.Atan(Math.Abs(hi - hj) / 100.0) * aldenorGeo.Rho;

                if (hi > hj)
                {
                    dGon = CL_aldenorTools.fmod(dGon + 200.0, 400.0);
                    istreich = CL_aldenorTools.fmod(dGon + 300.0, 400.0);
                }

                if (hi == hj)
                {
                    dGon = 100.0;
                    istreich = 0.0;
                }

                m_dStreichen = dGon;
                m_dRichtungEinfallen = istreich;
            }
        }
        #endregion

        /// <summary>
        /// Returns false when INVQAD returns non-zero, and the plane fields are then left as they
        /// were. An empty list counts as equal heights and returns true with a plane at height 0.
        /// </summary>
        public bool EbeneAusgleichen(List<Point3D> liPoints)
        {
            // n is passed as the number of unknowns and then reused to receive INVQAD's result.
            int n = 3;

            double[] q = new double[10];
            double[] z = new double[3];

            //...........prüfe identische Höhen
            double dInit;
            bool bHoehenIdentisch = PunktHoehenIdentisch(liPoints, out dInit);
            
            // All points at the same height: horizontal plane, and it returns early.
            if (bHoehenIdentisch)
            {
                this.m_dA = 0.0;
                this.m_dB = 0.0;
                this.m_dC = dInit;

                this.m_dEinfallen = 0.0;
                this.m_dStreichen = 100.0;
                this.m_dRichtungEinfallen = 0.0;

                this.m_clR0.Set(0.0, 0.0, m_dC);
                this.m_clU.Set(1.0, 0.0, 0.0);
                this.m_clV.Set(0.0, 1.0, 0.0);
                this.m_clKrProd.Set(0.0, 0.0, 1.0);

                return true;
            }

            for (int i = 0; i < 10; ++i)
                q[i] = 0.0;

            // Accumulates, in this fixed order, Σz², Σxz, Σx², Σyz, Σxy, Σy², Σz, Σx, Σy and the
            // point count. The slot order is what INVQAD receives.
            for (int i = 0; i < liPoints.Count; ++i)
            {
                q[0] += liPoints[i].Z * liPoints[i].Z;
                q[1] += liPoints[i].X * liPoints[i].Z;
                q[2] += liPoints[i].X * liPoints[i].X;
                q[3] += liPoints[i].Y * liPoints[i].Z;
                q[4] += liPoints[i].X * liPoints[i].Y;
                q[5] += liPoints[i].Y * liPoints[i].Y;
                q[6] += liPoints[i].Z;
                q[7] += liPoints[i].X;
                q[8] += liPoints[i].Y;
                ++q[9]; 
            }

            n = CL_aldenorMatrix.INVQAD(q, n, z);

            if (n == 0)
            {
                // After a zero return the coefficients are read from q[6], q[7] and q[8], so these
                // slots must hold A, B and C by then. The chained assignments also copy them into
                // z for the angle steps.
                m_dA = z[0] = q[6];
                m_dB = z[1] = q[7];
                m_dC = z[2] = q[8];

                //.....Sicherstellen, dass die Richtungsvektoren in der Ebene liegen
                double l1 = Math.Sqrt(1 + this.m_dA * this.m_dA);
                double l2 = Math.Sqrt(1 + this.m_dB * this.m_dB);

                this.m_clR0.Set(0.0, 0.0, this.m_dC);
                this.m_clU.Set(1 / l1, 0.0, this.m_dA / l1);
                this.m_clV.Set(0.0, 1 / l2, this.m_dB / l2);

                //.....Kreuzprodukt der Richtungsvektoren
                this.Kreuzprodukt(this.m_clU, this.m_clV, this.m_clKrProd);
               
                // Repeats the three-point angle logic with q as scratch: q[0] is the strike, q[1]
                // the dip direction, q[2] and q[3] the origin, q[4] its height, q[5] and q[6] the
                // probe point, and q[7] the probe height.
                if (Math.Abs(z[1]) < 1E-6)
                    q[0] = 0.0;
                else
                    q[0] = 100.0 - Math.Atan(-z[0] / z[1]) * aldenorGeo.Rho;

                q[1] = CL_aldenorTools.fmod(q[0] + 300.0, 400.0);
                q[2] = 0.0;
                q[3] = 0.0;
                q[4] = z[0] * q[2] + z[1] * q[3] + z[2];
                q[5] = q[2] + 100.0 * Math.Sin(q[1] / aldenorGeo.Rho);
                q[6] = q[3] + 100.0 * Math.Cos(q[1] / aldenorGeo.Rho);
                q[7] = z[0] * q[5] + z[1] * q[6] + z[2];
                m_dEinfallen = Math.Atan(Math.Abs(q[7] - q[4]) / 100.0) * aldenorGeo.Rho;
                
                if (q[7] > q[4])
                {
                    q[0] = CL_aldenorTools.fmod(q[0] + 200.0, 400.0);
                    q[1] = CL_aldenorTools.fmod(q[0] + 300.0, 400.0);
                }

                if (q[7] == q[4])
                {
                    q[0] = 100.0;
                    q[1] = 0.0;
                }

                z[0] = q[0];
                z[1] = q[1];

                // As in Calculate_3Points, strike, dip direction and dip stay in gon here.
                m_dStreichen = z[0];
                m_dRichtungEinfallen = z[1];

                //...........Rückgabe von Streichen und Einfallen
                while (m_dStreichen < 0.0) m_dStreichen += 400.0;
                while (m_dRichtungEinfallen < 0.0) m_dRichtungEinfallen += 400.0;
            }
            else
                return false;

            return true;
        } // end of EbeneAusgleichen
        
        #region GetPoint/Height & Co.
        /// <summary>
        /// Punkt auf der Ebene 
        /// </summary>
		/// <param name="dLambda"></param>
		/// <param name="dMue"></param>
		/// <returns></returns>
        public Point3D GetPoint(
            double dLambda,
            double dMue)
        {
            // U and V have unit length, so λ and μ are distances measured on the slope. Example:
            // with A = 0.75 and λ = 5, U = (0.8, 0, 0.6) gives the point (4, 0, C+3).
            Point3D clP = new Point3D(
                this.m_clR0.X + this.m_clU.X * dLambda + this.m_clV.X * dMue,
                this.m_clR0.Y + this.m_clU.Y * dLambda + this.m_clV.Y * dMue,
                this.m_clR0.Z + this.m_clU.Z * dLambda + this.m_clV.Z * dMue);
                
            return (clP);
        } // end of GetPoint

        /// <summary>
        /// Punkt im Raum auf der Ebene und Normalenvektor der Ebene
        /// </summary>
		/// <param name="dLambda"></param>
		/// <param name="dMue"></param>
		/// <param name="dZeta"></param>
		/// <returns></returns>
		public Point3D GetPoint(
            double dLambda,
            double dMue,
            double dZeta)
        {
            // ζ moves the point off the plane along the unit normal, so it is a perpendicular
            // distance, positive on the upper side after set-up.
            Point3D clP = new Point3D(
                this.m_clR0.X + this.m_clU.X * dLambda + this.m_clV.X * dMue + this.m_clKrProd.X * dZeta,
                this.m_clR0.Y + this.m_clU.Y * dLambda + this.m_clV.Y * dMue + this.m_clKrProd.Y * dZeta,
                this.m_clR0.Z + this.m_clU.Z * dLambda + this.m_clV.Z * dMue + this.m_clKrProd.Z * dZeta);

            return (clP);
        } // end of GetPoint

        /// <summary>
        /// Punkt im Raum auf der Ebene und Normalenvektor der Ebene
        /// </summary>
		/// <param name="clDistance"></param>
		/// <returns></returns>
        public Point3D GetPoint(
            Point3D clDistance)
        {
            // The X, Y and Z of clDistance act as λ, μ and ζ of the three-value overload.
            Point3D clP = new Point3D(
                this.m_clR0.X + this.m_clU.X * clDistance.X + this.m_clV.X * clDistance.Y + this.m_clKrProd.X * clDistance.Z,
                this.m_clR0.Y + this.m_clU.Y * clDistance.X + this.m_clV.Y * clDistance.Y + this.m_clKrProd.Y * clDistance.Z,
                this.m_clR0.Z + this.m_clU.Z * clDistance.X + this.m_clV.Z * clDistance.Y + this.m_clKrProd.Z * clDistance.Z);

            return (clP);
        } // end of GetPoint

        /// <summary>
        /// Höhe an einer gegebenen Stelle auf der Ebene
        /// </summary>
		/// <param name="clFromPoint"></param>
		/// <returns></returns>
        public double Height(
            Point3D clFromPoint)
        {
            // Only the coefficients are used, so this works after EbeneAusgleichen even though
            // GetPoint also relies on the vectors.
            double dH = this.m_dA * clFromPoint.X + this.m_dB * clFromPoint.Y + this.m_dC;
            return (dH);
        } // end of Height

        /// <summary>
        /// Höhe an einer gegebenen Stelle auf der Ebene
        /// </summary>
		/// <param name="dX"></param>
		/// <param name="dY"></param>
		/// <returns></returns>
        public double Height(
			double dX, double dY)
        {
            double dH = this.m_dA * dX + this.m_dB * dY + this.m_dC;
            return (dH);
        } // end of Height

        /// <summary>
        /// Returns the slope angle in the requested unit, positive when the plane rises along
        /// dRichtung.
        /// </summary>
        public double NeigungInRichtung(
            Point3D clPkt, 
            double dRichtung, 
            eAldenorUnitAngle eUnitAngles)
        {
            double dNeigung = Double.NaN;
            Point3D clTmp = new Point3D(clPkt);
            clTmp.AddOffset2D_RiWklGon(aldenorGeo.Angle2Grad(dRichtung, eUnitAngles), 10);

            double dHoehe1 = Height(clPkt);
            double dHoehe2 = Height(clTmp);

            // The run of 10 must match the offset passed to AddOffset2D_RiWklGon above; changing
            // one without the other distorts the angle.
            dNeigung = aldenorGeo.Rad2Angle(Math.Atan2(dHoehe2 - dHoehe1, 10), eUnitAngles);

            return dNeigung;
        }

        /// <summary>
        /// Lotpunkt auf einer parallelen Ebene
        /// </summary>
		/// <param name="clFromPoint"></param>
		/// <param name="dZeta"></param>
		/// <returns></returns>
        public Point3D LotPunktAufParallelEbene(
            Point3D clFromPoint,
            double dZeta)
        {
            // With the normal of unit length, the result lies |dZeta| from the input point, above
            // it for positive dZeta once a set-up method has run.
            Point3D clP = new Point3D(
                clFromPoint.X + dZeta * this.m_clKrProd.X,
                clFromPoint.Y + dZeta * this.m_clKrProd.Y,
                clFromPoint.Z + dZeta * this.m_clKrProd.Z);

            return (clP);
        } // end of LotPunktAufParallelEbene

        #endregion

        /// <summary>
        /// Berechnet den Durchstosspunkt einer Linie durch die Ebene
        /// abhängig vom Rückgabeparameter point3
        /// </summary>
        /// <param name="point1">1. Punkt der Linie</param>
        /// <param name="point2">2. Punkt der Linie</param>
        /// <param name="point3">Durchstosspunkt</param>
        /// <returns>Richtig = true, Falsch = false</returns>
        public bool CutLine(
		Point3D	point1,
		Point3D	point2,
		Point3D	point3)
        {
            // Treats point1 to point2 as a segment; point3 is written only on success.
            double hx = point2.X - point1.X;
            double hy = point2.Y - point1.Y;
            double hz = point2.Z - point1.Z;

            double dZaehler = hx * this.m_clKrProd.X + hy * this.m_clKrProd.Y + hz * this.m_clKrProd.Z;
            // On the plane n·p = nz·C, so n·p + dWert is zero for plane points; this relies on the
            // normal being the one rebuilt from A, B and C.
            double dWert = this.m_clKrProd.Z * -this.m_dC;

            // A zero dot product means the segment runs parallel to the plane.
            if (CLgtcTG.PARMZERO(dZaehler))
                return (false);

            double dlambda = -(point1.X * this.m_clKrProd.X +
                point1.Y * this.m_clKrProd.Y +
                point1.Z * this.m_clKrProd.Z  +
                dWert) / dZaehler;

            // λ outside [0, 1] puts the crossing beyond an endpoint. Example: C = 5, P1 = (0,0,0),
            // P2 = (0,0,10) gives λ = 0.5 and point3 = (0,0,5).
            if (dlambda < 0.0 || dlambda > 1.0) 
                return (false);
            
            point3.X = (point1.X + hx * dlambda);
            point3.Y = (point1.Y + hy * dlambda);
            point3.Z = (point1.Z + hz * dlambda);
            return (true);
        } // end of CutLine
    } // end of class Ebene
} // end of namespace aldenor.GEO
