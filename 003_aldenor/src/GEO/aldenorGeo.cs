/*
 * Static helpers for angles, planar and 3D geometry and a conversion between two projected zones.
 * Angles mostly go through radians: RHO gives a factor per unit, Angle2Rad divides by it and
 * Rad2Angle multiplies by it, and the wrapping helpers then bring results into range. Directions
 * and differences are kept in a circle of 400 units. The zone conversion calls TransIso2Geo to get
 * geographic degrees, then TransGeo2Iso to go back out with another central meridian. Rotate and
 * the Point3D overload of the transformation change the passed objects in place, and the only
 * shared state is two static factors.
 */
namespace aldenor.GEO
{
    using System;
    using System.Collections.Generic;

    public class aldenorGeo
    {
        /// <summary>
        /// Factor for the Grad unit: RHO returns it for eAldenorUnitAngle.Grad, Gon2Rad divides by
        /// it and Richtungswinkel multiplies Atan2 results by it, so π radians become 200.
        /// </summary>
        private static double m_dRho = 63.661977236758132;
        /// <summary>
        /// Degrees per radian; RHO returns it for Degree, and Rad2Grad and Grad2Rad use it
        /// directly.
        /// </summary>
        private static double m_dRhoDegree = 57.295779513082323;

        public static double Pi
        {
            get { return Math.PI; }
        }

        /// <summary>
        /// Splits a decimal angle into whole degrees, whole minutes and remaining seconds by
        /// truncating casts, e.g. 10.2575 gives 10, 15 and 27 (0.2575·3600 − 15·60); the seconds
        /// can carry floating-point noise. Casts truncate toward zero, so for a negative input
        /// every part takes the minus sign: −12.5 gives −12, −30 and 0.
        /// </summary>
        public static void DecDeg2SexaDeg(double l, out int lg, out int lm, out double ls)
        {
            double dMinutes;
            int nDegrees = (int) l;
            dMinutes = (l - nDegrees) * 60.0;
            int nMinutes = (int) dMinutes;
            ls = ((l - nDegrees) * 3600.0) - (nMinutes * 60.0);
            lg = nDegrees;
            lm = nMinutes;
        }

        /// <summary>
        /// The target is the enum's Grad unit, whose full circle is 400 in AngleGeZero, not the
        /// 360-based "Grad" used by Gon2Grad and Grad2Rad.
        /// </summary>
        public static double Angle2Grad(double dWkl, eAldenorUnitAngle eUnit)
        {
            return ConvertAngle(eUnit, dWkl, eAldenorUnitAngle.Grad);
        }

        /// <summary>
        /// Divides by the factor from RHO; for units other than Degree and Grad that factor is 1.0,
        /// so the value passes through unchanged.
        /// </summary>
        public static double Angle2Rad(double dWkl, eAldenorUnitAngle eUnit)
        {
            return (dWkl / RHO(eUnit));
        }

        /// <summary>
        /// Adds whole circles until the value is no longer negative; values already ≥ 0 come back
        /// as they are, even beyond one circle. The circle is 360 for Degree, 400 for Grad and 2π
        /// for any other unit. Example: −770 Degree becomes 310 after three additions.
        /// </summary>
        public static double AngleGeZero(double dWkl, eAldenorUnitAngle eUnit)
        {
            double dResult = dWkl;
            double dFullCircle = 6.2831853071795862;
            switch (eUnit)
            {
                case eAldenorUnitAngle.Degree:
                    dFullCircle = 360.0;
                    break;

                    case eAldenorUnitAngle.Grad:
                    dFullCircle = 400.0;
                    break;

                default:
                    break;

            }
            while (dResult < 0.0)
            {
                dResult += dFullCircle;
            }
            return (dResult);
        }

        /// <summary>
        /// Like AngleGeZero but also subtracts whole circles, so the result lies in [0, circle):
        /// 725 Degree gives 5 after two subtractions, −1 Grad gives 399. Each loop pass moves one
        /// circle, so large magnitudes take many passes.
        /// </summary>
        public static double AngleGeZeroLtMax(double dWkl, eAldenorUnitAngle eUnit)
        {
            double dResult = dWkl;
            double dFullCircle = 6.2831853071795862;

            switch (eUnit)
            {
                case eAldenorUnitAngle.Degree:
                    dFullCircle = 360.0;
                    break;

                case eAldenorUnitAngle.Grad:
                    dFullCircle = 400.0;
                    break;

                default:
                    break;

            }


            while (dResult >= dFullCircle)
            {
                dResult -= dFullCircle;
            }
            while (dResult < 0.0)
            {
                dResult += dFullCircle;
            }
            return (dResult);
        }

        /// <summary>
        /// Rotates Pkt counterclockwise (x right, y up) by dWklRad radians about PktRef and writes
        /// the new X and Y into Pkt; Z and PktRef are left alone. The offset from PktRef is rotated
        /// and the reference added back, e.g. Pkt (2,1) about (1,1) by π/2 becomes (1,2).
        /// </summary>
        public static void Rotate(Point3D Pkt, Point3D PktRef, double dWklRad)
        {
            double dCos;
            double dX;
            double dSin;

            dSin = Math.Sin(dWklRad);
            dCos = Math.Cos(dWklRad);
            // Both offsets are taken into locals before Pkt.X is overwritten, so the Y formula
            // still uses the old X offset.
            dX = Pkt.X - PktRef.X;
            double Y = Pkt.Y - PktRef.Y;
            Pkt.X = (dX * dCos) - (Y * dSin);
            Pkt.Y = (dX * dSin) + (Y * dCos);
            Pkt.X += PktRef.X;
            Pkt.Y += PktRef.Y;
        }

        /// <summary>
        /// Same rotation about the origin; X and Y are copied first because Pkt.X is overwritten
        /// before Pkt.Y is computed from the old value.
        /// </summary>
        public static void Rotate(Point3D Pkt, double dWklRad)
        {
            double dSin;

            dSin = Math.Sin(dWklRad);
            double dCos = Math.Cos(dWklRad);
            double X = Pkt.X;
            double Y = Pkt.Y;

            Pkt.X = (X * dCos) - (Y * dSin);
            Pkt.Y = (X * dSin) + (Y * dCos);
            
        }

        /// <summary>
        /// Array form: rotates the first two entries in place; the array needs at least two
        /// elements and any further entries are ignored.
        /// </summary>
        public static void Rotate(double[] Pkt, double dWklRad)
        {
            double dSin;
            
            dSin = Math.Sin(dWklRad);
            double dCos = Math.Cos(dWklRad);
            double X = Pkt[0];
            double Y = Pkt[1];
            Pkt[0] = (X * dCos) - (Y * dSin);
            Pkt[1] = (X * dSin) + (Y * dCos);
        }
        /// <summary>
        /// Multiplies by the factor from RHO and so undoes Angle2Rad; no wrapping is done.
        /// </summary>
        public static double Rad2Angle(double dRadians, eAldenorUnitAngle eUnit)
        {
            return (dRadians * RHO(eUnit));
        }


        /// <summary>
        /// Converts and then lifts a negative result by whole circles, e.g. −π/2 gives −90 and then
        /// 270 Degree.
        /// </summary>
        public static double Rad2AngleGeZero(double dRadians, eAldenorUnitAngle eUnit)
        { return (AngleGeZero(dRadians * RHO(eUnit), eUnit)); }


        /// <summary>
        /// Math.Round with a decimal count rounds midpoints to even by default, so 0.125 to two
        /// places gives 0.12.
        /// </summary>
        public static double Rad2AngleRounded(double dRadians, eAldenorUnitAngle eUnit, int nDecimals)
        {
            return (Math.Round(dRadians * RHO(eUnit), nDecimals));
        }

        /// <summary>
        /// Rounds before wrapping, so a tiny negative such as −1e−12 rad rounds to −0, which is not
        /// &lt; 0, and the result stays 0. Rad2AngleGeZero would return almost a full circle for
        /// the same input.
        /// </summary>
        public static double Rad2AngleRoundedGeZero(double dRadians, eAldenorUnitAngle eUnit, int nDecimals)
        {
            double dWkl = Rad2AngleRounded(dRadians, eUnit, nDecimals);
            return (AngleGeZero(dWkl, eUnit));
        }

        public static double Rho
        {
            get { return m_dRho; }
        }
        public static double RhoDegree
        {
            get { return m_dRhoDegree; }
        }

        /// <summary>
        /// Maps a unit to its radians multiplier: Degree to m_dRhoDegree, Grad to m_dRho and every
        /// other value to 1.0, which makes radians the pass-through case.
        /// </summary>
        public static double RHO(eAldenorUnitAngle eUnit)
        {
            double dRho = 1.0;
            switch (eUnit)
            {
                case eAldenorUnitAngle.Degree:
                    dRho = m_dRhoDegree;
                    break;

                case eAldenorUnitAngle.Grad:
                    dRho = m_dRho;
                    break;

                default:
                    break;

            }

            return (dRho);
        }

        /// <summary>
        /// Converts through radians by dividing by the source factor and multiplying by the target
        /// factor. Example: 90 Degree becomes π/2 and then 100 in Grad.
        /// </summary>
        public static double ConvertAngle(eAldenorUnitAngle eSourceUnit, double dWkl, eAldenorUnitAngle eDestinationUnit)
        {
            double dRadians;
            dRadians = Angle2Rad(dWkl, eSourceUnit);
            return Rad2Angle(dRadians, eDestinationUnit);

        }

        /// <summary>
        /// Inverse of TransGeo2Iso: turns a projected right/high pair into longitude lgrad and
        /// latitude bgrad in degrees, for semi-major axis A, central meridian CM0 in degrees and
        /// scale M0. ALPHA is used as the flattening (e² = ALPHA(2 − ALPHA), B = A(1 − ALPHA)). The
        /// code removes the offsets and the scale, finds the footpoint latitude from the northing
        /// by a series in n, then applies series corrections in q = easting/ν.
        /// </summary>
        public static void TransIso2Geo(double CM0, double gkr_org, double gkh_org, double A, double ALPHA, double M0, out double lgrad, out double bgrad)
        {
            // The same value as m_dRhoDegree to double precision, held locally.
            const double dRhoDeg = 57.29577951308232;
            double dR = gkr_org;
            double dH = gkh_org;
            double dE2 = ALPHA * (2.0 - ALPHA);
            double dB = A * (1.0 - ALPHA);
            // Third flattening n = (A − B)/(A + B); both series below are power series in it.
            double dN = (A - dB) / (A + dB);
            double dN2 = dN * dN;
            double dN3 = dN2 * dN;
            double dN4 = dN2 * dN2;
            // Second eccentricity squared, used for η² = e′²·cos²φ.
            double dE2s = dE2 / (1.0 - dE2);
            dH /= M0;
            // Removes the zone prefix of CM0/3 millions (CM0 = 9 subtracts 3,000,000), then the
            // 500,000 false easting, then the scale; this must mirror the last lines of
            // TransGeo2Iso.
            dR -= (CM0 / 3.0) * 1000000.0;
            dR = (dR - 500000.0) / M0;
            // Rectifying latitude σ from the unscaled northing; the next three lines add the
            // series terms that give the footpoint latitude φf.
            double dSigma = ((1.0 + dN) / A) * dH / (1.0 + (dN2 / 4.0) + (dN4 / 64.0));
            double dPhiF = dSigma + (1.5 * dN * (1.0 - ((9.0 / 16.0) * dN2)) * Math.Sin(2.0 * dSigma));
            dPhiF += (dN2 / 16.0) * (21.0 - ((55.0 / 2.0) * dN2)) * Math.Sin(4.0 * dSigma);
            dPhiF += (151.0 / 96.0) * dN3 * Math.Sin(6.0 * dSigma);
            double dSinPhi = Math.Sin(dPhiF);
            double dCosPhi = Math.Cos(dPhiF);
            double dEta2 = dE2s * dCosPhi * dCosPhi;
            // Prime-vertical radius of curvature ν at the footpoint latitude.
            double dNu = A / Math.Sqrt(1.0 - (dE2 * dSinPhi * dSinPhi));
            double dT = Math.Tan(dPhiF);
            double dT2 = dT * dT;
            double dT4 = dT2 * dT2;
            double dQ = dR / dNu;
            double dQ2 = dQ * dQ;
            // Latitude correction from the footpoint with terms in q² and q⁴; for q = 0, a point
            // on the central meridian, bgrad equals the footpoint latitude.
            double dPhi = dPhiF - (0.5 * dT * dQ2 * (1.0 + dEta2 - ((5.0 + (3.0 * dT2) + (6.0 * dEta2) - (6.0 * dEta2 * dT2)) / 12.0 * dQ2)));
            bgrad = dPhi * dRhoDeg;
            // Longitude difference from the central meridian; it is zero when q is zero, so a
            // right value of exactly prefix plus 500,000 gives lgrad = CM0.
            double dLambda = dQ / dCosPhi * (1.0 - (dQ2 / 6.0 * (1.0 + (2.0 * dT2) + dEta2 - ((5.0 + (28.0 * dT2) + (24.0 * dT4)) / 20.0 * dQ2))));
            lgrad = dLambda * dRhoDeg;
            lgrad = CM0 + lgrad;

        }

        /// <summary>
        /// Forward projection from longitude lgrad and latitude bgrad in degrees to the right value
        /// dGK_R and high value dGK_H, for central meridian CM0 and scale M0. The meridian arc from
        /// the equator gives the base northing, and series in the longitude difference L and cos φ
        /// add the offsets.
        /// </summary>
        public static void TransGeo2Iso(double CM0, double lgrad, double bgrad, double A, double ALPHA, double M0, out double dGK_R, out double dGK_H)
        {
            const double dRhoDeg = 57.29577951308232;
            double dE2 = ALPHA * (2.0 - ALPHA);
            double dB = A * (1.0 - ALPHA);
            double dN = (A - dB) / (A + dB);
            double dN2 = dN * dN;
            double dN3 = dN2 * dN;
            double dN4 = dN2 * dN2;
            double dE2s = dE2 / (1.0 - dE2);
            double dL = lgrad - CM0;
            double dPhi = bgrad / dRhoDeg;
            dL /= dRhoDeg;
            double dT = Math.Tan(dPhi);
            double dT2 = dT * dT;
            double dCosPhi = Math.Cos(dPhi);
            double dCos2 = dCosPhi * dCosPhi;
            double dEta2 = dE2s * dCos2;
            // Prime-vertical radius written as A²/√(A²cos²φ + B²sin²φ), which equals the A/√(1 −
            // e²sin²φ) form in TransIso2Geo.
            double dNu = (A * A) / Math.Sqrt((A * A * dCos2) + (dB * dB * Math.Sin(dPhi) * Math.Sin(dPhi)));
            // Meridian arc length from the equator to φ as a series in n, scaled by A/(1 + n) on
            // the last step.
            double dArc = (1.0 + (dN2 / 4.0) + (dN4 / 64.0)) * dPhi;
            dArc -= 1.5 * dN * (1.0 - (dN2 / 8.0)) * Math.Sin(2.0 * dPhi);
            dArc += (15.0 / 16.0) * dN2 * (1.0 - (dN2 / 4.0)) * Math.Sin(4.0 * dPhi);
            dArc -= (35.0 / 48.0) * dN3 * Math.Sin(6.0 * dPhi);
            dArc = (A / (1.0 + dN)) * dArc;
            // Northing offset in powers of L²cos²φ; dArc is added only after the correction factor
            // has been applied.
            double dHoch = (dNu / 2.0) * dT * (dL * dL) * dCos2;
            dHoch *= 1.0 + ((1.0 / 12.0) * (5.0 - dT2 + (9.0 * dEta2)) * (dL * dL) * dCos2);
            dHoch += dArc;
            // Easting from the central meridian in terms of L, with corrections in L² and L⁴.
            double dRechts = dNu * dCosPhi * dL * (1.0 + ((1.0 / 6.0) * (dL * dL) * dCos2 * (1.0 - dT2 + dEta2 + (0.05 * (dL * dL) * dCos2 * (5.0 - (18.0 * dT2) + (dT2 * dT2))))));
            dGK_H = dHoch * M0;
            dRechts *= M0;
            dRechts += 500000.0;
            // Adds the zone prefix after scaling and the 500,000 false easting: CM0 = 6 adds
            // 2,000,000, so the central meridian maps to 2,500,000.
            dGK_R = dRechts + (CM0 / 3.0) * 1000000.0;
        }

        /// <summary>
        /// Converts a right/high pair between the zones with central meridians 6 and 9 by going
        /// through geographic coordinates, with fixed ellipsoid constants and scale 1. Example:
        /// right 2,500,000 with Meridian2To3 lies on meridian 6 and gives lgrad = 6. Back in zone 9
        /// the longitude difference is −3°, so the new right value is a little below 3,500,000. For
        /// any other eTyp, dR and dH stay 0 and both outputs are 0.
        /// </summary>
        public static void ALDENOR_KoordTransformation(out double dR_neu, out double dH_neu, double dR_alt, double dH_alt, eAldenorTransform eTyp)
        {
            double lgrad;
            double bgrad;
            double dA=0.0, ALPHA=0.0, M0=0.0, CM0=0.0;
            double dR = 0.0;
            double dH = 0.0;

            switch (eTyp)
            {
                case eAldenorTransform.Meridian2To3:
                    dA = 6377397.155;
                    ALPHA = 0.0033427732134623774;
                    M0 = 1.0;
                    CM0 = 6;
                    TransIso2Geo(CM0, dR_alt, dH_alt, dA, ALPHA, M0, out lgrad, out bgrad);
                    // CM0 is reassigned between the two calls: the first call reads the source
                    // zone, the second writes the target zone.
                    CM0 = 9;
                    TransGeo2Iso(CM0, lgrad, bgrad, dA, ALPHA, M0, out dR, out dH);
                    break;

                case eAldenorTransform.Meridian3To2:
                    dA = 6377397.155;
                    ALPHA = 0.0033427732134623774;
                    M0 = 1.0;
                    CM0 = 9;
                    TransIso2Geo(CM0, dR_alt, dH_alt, dA, ALPHA, M0, out lgrad, out bgrad);
                    CM0 = 6;
                    TransGeo2Iso(CM0, lgrad, bgrad, dA, ALPHA, M0, out dR, out dH);
                    break;
            }

            dR_neu = dR;
            dH_neu = dH;
        }

        /// <summary>
        /// In-place overload: replaces X and Y of clPkt with the transformed values and leaves Z as
        /// it was; for an unhandled eTyp, X and Y become 0.
        /// </summary>
        public static void ALDENOR_KoordTransformation(Point3D clPkt, eAldenorTransform eTyp)
        {
            double X;
            double Y;
            ALDENOR_KoordTransformation(out X, out Y, clPkt.X, clPkt.Y, eTyp);
            clPkt.X = X;
            clPkt.Y = Y;
        }

        /// <summary>
        /// Converts a gon value v into radians of the angle 100 − v, adding one full circle if that
        /// is negative. Example: 150 gives −50, then 350 gon, then radians. Inputs in [0, 400) stay
        /// in [0, 400) gon before conversion; inputs above 500 remain negative after the single
        /// correction.
        /// </summary>
        public static double Gon2MathRad(double dWklGon)
        {
            double wkl = 100 - dWklGon;
            if (wkl < 0.0)
            { wkl += 400.0; }
            return (Gon2Rad(wkl));
        }

        /// <summary>
        /// Maps a gon direction to degrees through 500 − value, with one wrap at 360. Examples: 0
        /// gives 450 and then 90, 100 gives 400 gon = 360 and then 0, and 300 gives 180.
        /// </summary>
        public static double RichtWklGon2MathCCGrad(double dRiWklGon)
        {
            double wkl = 500.0 - dRiWklGon;
            wkl = Gon2Grad(wkl);
            if (wkl >= 360.0)
            { wkl -= 360.0; }
            return (wkl);
        }

        /// <summary>
        /// Same mapping as RichtWklGon2MathCCGrad, then converted from degrees to radians, so 0
        /// gives π/2.
        /// </summary>
        public static double RichtWklGon2MathCCRad(double dRiWklGon)
        {
            double wkl = 500.0 - dRiWklGon;
            wkl = Gon2Grad(wkl);
            if (wkl >= 360.0)
            { wkl -= 360.0; }
            return (Grad2Rad(wkl));
        }

        /// <summary>
        /// Gon to 360-based degrees: 200 gives 180.
        /// </summary>
        public static double Gon2Grad(double dWkl)
        { return (dWkl / 200.0 * 180.0); }

        /// <summary>
        /// Uses the same factor that RHO returns for the Grad unit, so this matches Angle2Rad with
        /// eAldenorUnitAngle.Grad.
        /// </summary>
        public static double Gon2Rad(double dWkl)
        { return (dWkl / m_dRho); }

        public static double Grad2Gon(double dWkl)
        { return (dWkl / 180.0 * 200.0); }

        /// <summary>
        /// Radians to 360-based degrees; the same as Rad2Angle with Degree.
        /// </summary>
        public static double Rad2Grad(double dRadians)
        {
            return (dRadians * m_dRhoDegree);
        }

        public static double Grad2Rad(double dWkl)
        {
            return (dWkl / m_dRhoDegree);
        }

        /// <summary>
        /// Direction angle in the 400 circle from a coordinate difference. Atan2 gets dX as its
        /// first argument, so the angle is measured from +Y toward +X: (0,1) gives 0, (1,0) gives
        /// 100, (0,−1) gives 200 and (−1,0) gives 300. A zero vector returns 0.
        /// </summary>
        public static double Richtungswinkel(double dX, double dY)
        {
            double dWkl;
            if ((dX == 0.0) && (dY == 0.0))
                return 0.0;
            else
            {
                dWkl = Math.Atan2(dX, dY) * Rho;
                // Negative Atan2 results get a full circle added; the next check catches a tiny
                // negative that becomes exactly 400 after the addition, keeping the result in [0,
                // 400).
                if (dWkl < 0.0)
                { dWkl += 400.0; }
                if (dWkl >= 400.0)
                { dWkl -= 400.0; }

                return dWkl;
            }
        }

        /// <summary>
        /// Direction from PktVon to PktNach, using only X and Y.
        /// </summary>
        public static double Richtungswinkel(Point3D PktVon, Point3D PktNach)
        {
            double dX;
            double dY;

            dX = PktNach.X - PktVon.X;
            dY = PktNach.Y - PktVon.Y;

            return (Richtungswinkel(dX, dY));
        }
        /// <summary>
        /// Signed difference wkl1 − wkl2 folded into [−200, 200] for inputs in [0, 400); for
        /// example 10 and 390 give −380 + 400 = 20.
        /// </summary>
        public static double DiffRichtungswinkel(double wkl1, double wkl2)
        {
            double dDiff;
            dDiff = wkl1 - wkl2;
            if (dDiff > 200.0)
            {
                dDiff -= 400.0;
            }
            if (dDiff < -200.0)
            {
                dDiff += 400.0;
            }

            return dDiff;
        }


        /// <summary>
        /// Classifies wkl against an interval on the 400 circle. It returns 1 when wkl1 ≤ wkl ≤
        /// wkl2, and 2 when the interval wraps past 400/0 (wkl1 &gt; wkl2) and wkl lies in [wkl1,
        /// 400] or [0, wkl2]; otherwise 0. Example: with wkl1 = 350 and wkl2 = 50, 10 gives 2 and
        /// 100 gives 0. Equal bounds take the non-wrapping branch and match only that angle.
        /// </summary>
        public static int WinkelInIntervall(double wkl, double wkl1, double wkl2)
        {
            int nResult = 0;
            if (wkl1 > wkl2)
            {
                if ((wkl1 <= wkl) && (wkl <= 400))
                {
                    nResult = 2;
                }
                else if (((0 <= wkl) && (wkl <= wkl2)))
                {
                    nResult = 2;
                }
            }
            else if ((wkl1 <= wkl) && (wkl <= wkl2))
            {
                nResult = 1;
            }

            return nResult;
        }

        /// <summary>
        /// Rotates the points by rwkl gon with TransH/TransR and tests whether the rotated H of (r,
        /// h) lies strictly between those of (r1, h1) and (r2, h2). The test needs rh1 &lt; rh2, so
        /// swapped corners always give false. When the test holds, delta_p_g is the rotated R of
        /// (r, h) minus that of (r0, h0); otherwise it stays 0.
        /// </summary>
        public static bool PunktZwischenEcken(double r0, double h0, double r1, double h1, double r2, double h2, double r, double h, out double delta_p_g, double rwkl)
        {
            double sinus, cosinus, rh1, rh2, rh;

            delta_p_g = 0.0;
            sinus = Math.Sin(rwkl / Rho);
            cosinus = Math.Cos(rwkl / Rho);
            rh1 = TransH(r1, h1, sinus, cosinus);
            rh2 = TransH(r2, h2, sinus, cosinus);
            rh = TransH(r, h, sinus, cosinus);

            if ((rh1 < rh) && (rh < rh2))
            {
                delta_p_g = TransR(r, h, sinus, cosinus) - TransR(r0, h0, sinus, cosinus);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Absolute gap on the 400 circle, in [0, 200] for inputs within one circle: 10 and 390
        /// give 20.
        /// </summary>
        public static double MinAbsDiffWinkel(double dWkl1, double dWkl2)
        {
            double dDiff;

            dDiff = Math.Abs(dWkl1 - dWkl2);
            if (dDiff > 200.0)
                dDiff = 400.0 - dDiff;

            return dDiff;
        }

        /// <summary>
        /// Angle at Pkt from the direction toward PktPred to the direction toward PktNext, in the
        /// Richtungswinkel sense and lifted to [0, 400). Example: with Pkt at the origin, PktPred
        /// (0,−1) lies at 200 and PktNext (0,1) at 0, so a straight line gives −200 + 400 = 200. A
        /// neighbour that equals Pkt has direction 0.
        /// </summary>
        public static double Brechungswinkel(Point3D PktPred, Point3D Pkt, Point3D PktNext)
        {
            double dX;
            double dY;
            double bre;
            double wklvn;
            double wklnach;

            dX = PktPred.X - Pkt.X;
            dY = PktPred.Y - Pkt.Y;
            wklvn = Richtungswinkel(dX, dY);

            dX = PktNext.X - Pkt.X;
            dY = PktNext.Y - Pkt.Y;
            wklnach = Richtungswinkel(dX, dY);

            bre = wklnach - wklvn;
            if (bre < 0.0)
                bre += 400.0;
            return bre;
        }

        public static double Distance3D(Point3D PktVon, Point3D PktNach)
        {
            double dY;
            double dX;
            double dZ;

            dX = PktNach.X - PktVon.X;
            dY = PktNach.Y - PktVon.Y;
            dZ = PktNach.Z - PktVon.Z;
            double dDist = Math.Sqrt((dX * dX) + (dY * dY) + (dZ * dZ));

            return dDist;
        }

        public static double Distance2D(Point3D PktVon, Point3D PktNach)
        {
            double dY;
            double dX;
            double dDist;

            dX = PktNach.X - PktVon.X;
            dY = PktNach.Y - PktVon.Y;

            dDist = Math.Sqrt((dX * dX) + (dY * dY));

            return dDist;
        }

        public static double Distance2D(double dDeltaX, double dDeltaY)
        {
            double dDist = Math.Sqrt((dDeltaX * dDeltaX) + (dDeltaY * dDeltaY));

            return dDist;
        }

        public static double Distance2D(double dR1, double dH1, double dR2, double dH2)
        {
            double dR;
            double dH;
            double dDist;

            dR = dR2 - dR1;
            dH = dH2 - dH1;
            dDist = Math.Sqrt((dR * dR) + (dH * dH));

            return dDist;
        }

        /// <summary>
        /// Squared distance without the square root, for comparisons; 3 and 4 give 25.
        /// </summary>
        public static double DIST_2_DXDY(double dDeltaX, double dDeltaY)
        { return dDeltaX * dDeltaX + dDeltaY * dDeltaY; }



        /// <summary>
        /// Foot of the perpendicular from Punkt to the line through PktVon and PktNach, or null
        /// when Line3D reports bUndef. With v = Punkt − Pkt0 and d = (dDX, dDY, dDZ), the lines
        /// below build d × (d × v) = d(d·v) − v|d|². Adding that to Punkt gives Pkt0 + d(d·v),
        /// which is the projection when d has unit length.
        /// </summary>
        public static Point3D LotPntLine(Point3D Punkt, Point3D PktVon, Point3D PktNach, bool bOnlyOnSeg)
        {
            Line3D clLot;
            Point3D clPkt;

            clLot = new Line3D(PktVon, PktNach);
            if (clLot.bUndef)
            {
                return null;
            }
            double dX = Punkt.X - clLot.Pkt0.X;
            double dY = Punkt.Y - clLot.Pkt0.Y;
            double dZ = Punkt.Z - clLot.Pkt0.Z;
            // dCrossY holds the negated y component of d × v; the signs in the next three lines
            // account for that, so the double cross product comes out right.
            double dCrossZ = (clLot.dDX * dY) - (clLot.dDY * dX);
            double dCrossY = (clLot.dDX * dZ) - (clLot.dDZ * dX);
            double dCrossX = (clLot.dDY * dZ) - (clLot.dDZ * dY);
            dX = (clLot.dDY * dCrossZ) + (clLot.dDZ * dCrossY);
            dY = (clLot.dDZ * dCrossX) - (clLot.dDX * dCrossZ);
            dZ = (-clLot.dDX * dCrossY) - (clLot.dDY * dCrossX);
            clPkt = new Point3D();
            clPkt.X = Punkt.X + dX;
            clPkt.Y = Punkt.Y + dY;
            clPkt.Z = Punkt.Z + dZ;
            // The segment test uses the inclusive box of the two endpoints, so a foot beyond
            // either endpoint returns null.
            if (bOnlyOnSeg)
            {
                double dXMin = Math.Min(PktVon.X, PktNach.X);
                double dXMax = Math.Max(PktVon.X, PktNach.X);
                double dYMin = Math.Min(PktVon.Y, PktNach.Y);
                double dYMax = Math.Max(PktVon.Y, PktNach.Y);
                double dZMin = Math.Min(PktVon.Z, PktNach.Z);
                double dZMax = Math.Max(PktVon.Z, PktNach.Z);
                if ((((dXMin > clPkt.X) || (clPkt.X > dXMax)) || ((dYMin > clPkt.Y) || (clPkt.Y > dYMax))) || ((dZMin > clPkt.Z) || (clPkt.Z > dZMax)))
                {
                    return null;
                }
            }

            return clPkt;
        }

        /// <summary>
        /// Planar version: the endpoints lose their Z, so the foot always has Z = 0, and (dDY·c,
        /// −dDX·c) with c the z part of d × v is the planar d × (d × v). bOnSegment tells whether
        /// the foot lies in the endpoints' X/Y box; it is still true when null comes back for an
        /// undefined line.
        /// </summary>
        public static Point3D LotPntLine2D(Point3D Punkt, Point3D PktVon, Point3D PktNach, bool bOnlyOnSeg, out bool bOnSegment)
        {
            Point3D clPktVon;
            Point3D clPktNach;
            Line3D clLot;
            Point3D clPkt;

            clPktVon = new Point3D(PktVon.X, PktVon.Y, 0.0);
            clPktNach = new Point3D(PktNach.X, PktNach.Y, 0.0);
            clLot = new Line3D(clPktVon, clPktNach);
            bOnSegment = true;
            if (clLot.bUndef)
            {
                
                return null;
            }
            double dX = Punkt.X - clLot.Pkt0.X;
            double dY = Punkt.Y - clLot.Pkt0.Y;
            double dCross = (clLot.dDX * dY) - (clLot.dDY * dX);

            dX = clLot.dDY * dCross;
            dY = -clLot.dDX * dCross;
            clPkt = new Point3D();
            clPkt.X = Punkt.X + dX;
            clPkt.Y = Punkt.Y + dY;
            clPkt.Z = 0.0;
            double dXMin = Math.Min(PktVon.X, PktNach.X);
            double dXMax = Math.Max(PktVon.X, PktNach.X);
            double dYMin = Math.Min(PktVon.Y, PktNach.Y);
            double dYMax = Math.Max(PktVon.Y, PktNach.Y);
            if ((((dXMin > clPkt.X) || (clPkt.X > dXMax)) || ((dYMin > clPkt.Y) || (clPkt.Y > dYMax))))
                bOnSegment = false;

            // With bOnlyOnSeg false the foot is returned even off the segment, and bOnSegment
            // tells the two cases apart.
            if ((bOnlyOnSeg) && (!bOnSegment))
                return null;
     
                return clPkt;
            
        }

        /// <summary>
        /// Drops bOnSegment; with bOnlyOnSeg true, a null return alone signals a foot off the
        /// segment.
        /// </summary>
        public static Point3D LotPntLine2D(Point3D Punkt, Point3D PktVon, Point3D PktNach, bool bOnlyOnSeg)
        {
            bool bl;
            Point3D pktOut;

            pktOut = LotPntLine2D(Punkt, PktVon, PktNach, bOnlyOnSeg, out bl);

            return pktOut;
        }

        /// <summary>
        /// Perpendicular distance only: when the foot is off the segment or the line is undefined,
        /// it returns double.MaxValue rather than the distance to the nearer endpoint.
        /// </summary>
        public static double DistPntLine(Point3D Punkt, Point3D PktVon, Point3D PktNach)
        {
            double dDist;

            Point3D lotPkt = LotPntLine(Punkt, PktVon, PktNach, true);
            if (lotPkt == null)
            {
                return double.MaxValue;
            }
            dDist = Distance3D(Punkt, lotPkt);

            return dDist;
        }

        /// <summary>
        /// Planar counterpart; the literal equals double.MaxValue, the same value DistPntLine
        /// returns, and the distance uses X and Y only.
        /// </summary>
        public static double DistPntLine2D(Point3D Punkt, Point3D PktVon, Point3D PktNach)
        {
            double dDist;

            Point3D lotPkt = LotPntLine2D(Punkt, PktVon, PktNach, true);
            if (lotPkt == null)
            {
                return 1.7976931348623157E+308;
            }
            dDist = Distance2D(Punkt, lotPkt);
            return dDist;


        }

        /// <summary>
        /// Z component of (P2 − P1) × (P3 − P1): positive when P3 lies left of P1→P2 (x right, y
        /// up), negative when it lies right, zero when collinear, and equal in size to twice the
        /// triangle area. Example: (0,0), (1,0), (0,1) gives 1.
        /// </summary>
        public static double SIDE(double X1, double Y1, double X2, double Y2, double X3, double Y3)
        {
            return ((Y3 - Y1) * (X2 - X1) - (X3 - X1) * (Y2 - Y1));
        }

        /// <summary>
        /// Returns 1 when a ray from (x, y) toward +x crosses the edge (x1,y1)–(x2,y2), else 0, for
        /// even-odd counting. An edge counts only when y is in [min, max) of its end heights, so a
        /// shared vertex counts once and horizontal edges never reach the division. Example: (0,
        /// 0.5) against (1,0)–(1,1) gives 1, and (2, 0.5) gives 0.
        /// </summary>
        public static int Cross(double x, double y, double x1, double y1, double x2, double y2)
        {
            bool cross;
            if ((((y < y1) && (y < y2)) || ((y >= y1) && (y >= y2))) || ((x >= x1) && (x >= x2)))
            {
                cross = false;
            }
            else if ((x < x1) && (x < x2))
            {
                cross = true;
            }
            else if (x1 < x2)
            {
                // The point lies inside the edge's x range, so x is compared with the edge's x at
                // height y, interpolated from the left end.
                cross = x < (x1 + (((y - y1) * (x2 - x1)) / (y2 - y1)));
            }
            else
            {
                cross = x < (x2 + (((y - y2) * (x1 - x2)) / (y1 - y2)));
            }

            return (cross ? 1 : 0);

        }

        public static int Cross(Point3D P, Point3D P1, Point3D P2)
        { return (Cross(P.X, P.Y, P1.X, P1.Y, P2.X, P2.Y)); }


        /// <summary>
        /// Fits a plane to the first nPkt points and returns dip, dip direction and strike
        /// direction in the 400 circle. db1 gathers the packed lower triangle of the cross-product
        /// matrix of (Z, X, Y, 1): ZZ; XZ, XX; YZ, XY, YY; Z, X, Y, n. When INVQAD returns 0,
        /// db1[6], db1[7] and db1[8] are read as the coefficients of Z = db1[6]·R + db1[7]·H +
        /// db1[8]. Any other return gives dip 0, dip direction 0 and strike 100.
        /// </summary>
        public static int EinfallenStreichen(Point3D[] Koord, int nPkt, ref double dEinfallen, ref double dRiEinf, ref double dRiStr)
        {
            double[] db1 = new double[10];
            double[] db2 = new double[3];

            for (int i = 0; i < 10; i++)
                db1[i] = 0.0;

            for (int i = 0; i < nPkt; i++)
            {
                db1[0] += Koord[i].Z * Koord[i].Z;
                db1[1] += Koord[i].X * Koord[i].Z;
                db1[2] += Koord[i].X * Koord[i].X;
                db1[3] += Koord[i].Y * Koord[i].Z;
                db1[4] += Koord[i].X * Koord[i].Y;
                db1[5] += Koord[i].Y * Koord[i].Y;
                db1[6] += Koord[i].Z;
                db1[7] += Koord[i].X;
                db1[8] += Koord[i].Y;
                db1[9] += 1.0;
            }

            
            int ret_value = aldenor.Matrix.CL_aldenorMatrix.INVQAD(db1, 3, db2);

            if (ret_value == 0) 
            { 
                // Direction of steepest descent: for db1[6] = 1 and db1[7] = 0, Atan2(0, −1) is π,
                // so dRiEinf = 200 and dRiStr = 300.
                dRiEinf = Math.Atan2(-db1[7], -db1[6]) * Rho;
                if (dRiEinf < 0.0)
                { dRiEinf += 400.0; }
                dRiStr = dRiEinf + 100.0;
                if (dRiStr >= 400.0)
                    dRiStr -= 400.0;

                // Z − Z0 is the height change over 100 units along dRiEinf and works out to
                // −100·√(db1[6]² + db1[7]²), so the dip is the arctangent of the gradient length
                // in gon; the example above gives atan(1) = 50.
                var Z0 = db1[8];
                double Rs = 100 * Math.Cos(dRiEinf/Rho);
                double Hs = 100 * Math.Sin(dRiEinf/Rho);
                var Z = db1[6] * Rs + db1[7] * Hs + db1[8];

                dEinfallen = Math.Atan(Math.Abs(Z-Z0)/100) * Rho;
            }
            else 
            { 
                dRiEinf = 0.0;
                dRiStr = 100.0;
                dEinfallen = 0.0;
            }

            return ret_value;

           
        }
        /// <summary>
        /// Signed polygon area from Σ(xi − xj)(yi + yj)/2 over consecutive vertices, wrapping
        /// around. Counterclockwise order (x right, y up) is positive: the unit square
        /// (0,0),(1,0),(1,1),(0,1) gives 1. A repeated closing vertex is ignored, and fewer than
        /// three distinct vertices give 0.
        /// </summary>
        public static double Flaecheninhalt(Point3D[] dPktFlae, int nAnzPktPoly)
        {
            int i;
            int j;
            double dArea = 0.0;
            if (nAnzPktPoly < 3)
            {
                return (dArea);
            }
            int Count = nAnzPktPoly;
            if ((dPktFlae[0].X == dPktFlae[Count - 1].X) && (dPktFlae[0].Y == dPktFlae[Count - 1].Y))
            {
                Count--;
            }

            if (Count > 2)
            {
                for (i = 0; i < Count; i++)
                {
                    // j wraps to 0 after the last vertex so the closing edge is included.
                    j = (i >= (Count - 1)) ? 0 : (i + 1);
                    dArea += (dPktFlae[i].X - dPktFlae[j].X) * (dPktFlae[i].Y + dPktFlae[j].Y);
                }

                dArea *= 0.5;
            }

            return (dArea);
        }

        /// <summary>
        /// List overload with the same rules as the array form, using the list's Count as the
        /// vertex count.
        /// </summary>
        public static double Flaecheninhalt(List<Point3D> dPktFlae)
        {
            int i;
            int j;
            double dArea = 0.0;
            if (dPktFlae.Count < 3)
            {
                return (dArea);
            }
            int Count = dPktFlae.Count;
            if ((dPktFlae[0].X == dPktFlae[Count - 1].X) && (dPktFlae[0].Y == dPktFlae[Count - 1].Y))
            {
                Count--;
            }

            if (Count > 2)
            {
                for (i = 0; i < Count; i++)
                {
                    j = (i >= (Count - 1)) ? 0 : (i + 1);
                    dArea += (dPktFlae[i].X - dPktFlae[j].X) * (dPktFlae[i].Y + dPktFlae[j].Y);
                }

                dArea *= 0.5;
            }

            return (dArea);
        }


        /// <summary>
        /// Signed area of the part of poly_pkt inside the box spanned by the four ras_pkt corners.
        /// Each non-vertical edge is clipped to [XMIN, XMAX] and at YMIN, and the trapezoid (x1 −
        /// x0)·((y0 + y1)/2 − YMIN) down to YMIN is added; any part above YMAX is then subtracted.
        /// With the box from (−1,−1) to (2,2), the counterclockwise unit square gets 1 from its
        /// bottom edge and −2 from its top edge, giving −1.
        /// </summary>
        public static double TeilFlaeche(Point3D[] ras_pkt, List<Point3D> poly_pkt)
        {
            double XMIN;
            double XMAX;
            double YMIN;
            double YMAX;
            double segXMin, segXMax, segYMax;
            double x, t, u, v, w, teilflL;
            int k, iKKK, iSwap;
            int I, J;
            Point3D[] polpkt = { new Point3D(), new Point3D() };
            Point3D[] kpkt = { new Point3D(), new Point3D(), new Point3D(), new Point3D() };

            teilflL = 0;
            XMIN = ras_pkt[0].X;
            XMAX = ras_pkt[0].X;
            YMIN = ras_pkt[0].Y;
            YMAX = ras_pkt[0].Y;

            for (k = 1; k < 4; k++)
            {
                XMIN = Math.Min(ras_pkt[k].X, XMIN);
                XMAX = Math.Max(ras_pkt[k].X, XMAX);
                YMIN = Math.Min(ras_pkt[k].Y, YMIN);
                YMAX = Math.Max(ras_pkt[k].Y, YMAX);
            }

            // J is the index SUCC returns for iKKK; vertical edges are skipped because they add no
            // width and would divide by zero in the x clipping.
            for (iKKK = 0; iKKK < poly_pkt.Count; iKKK++)
            {
                I = iKKK;
                J = aldenor.Tools.CL_aldenorTools.SUCC(iKKK, poly_pkt.Count);
                if (poly_pkt[I].X == poly_pkt[J].X)
                    continue;

                k = 0;
                if (poly_pkt[I].X > poly_pkt[J].X)
                {
                    iSwap = I;
                    I = J;
                    J = iSwap;
                    k = 1;
                }

                segXMin = Math.Min(poly_pkt[I].X, poly_pkt[J].X);
                segXMax = Math.Max(poly_pkt[I].X, poly_pkt[J].X);
                segYMax = Math.Max(poly_pkt[I].Y, poly_pkt[J].Y);

                // Edges entirely left of, right of or below the box add nothing.
                if ((segXMax < XMIN) ||
                    (segXMin > XMAX) ||
                    (segYMax < YMIN))
                    continue;

                // Clips the left end to XMIN by interpolating along the edge.
                if (poly_pkt[I].X < XMIN )
                {
                    polpkt[k].X = XMIN;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    v = XMIN - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    polpkt[k].Y = poly_pkt[I].Y + u * v / t;
                }
                else
                    {
                        polpkt[k].X = poly_pkt[I].X;
                        polpkt[k].Y = poly_pkt[I].Y;
                    }

                if (poly_pkt[J].X > XMAX)
                {
                    polpkt[1 - k].X = XMAX;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    v = XMAX - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    polpkt[1 - k].Y = poly_pkt[I].Y + u * v / t;
                }
                else
                {
                    polpkt[1 - k].X = poly_pkt[J].X;
                    polpkt[1 - k].Y = poly_pkt[J].Y;
                }



                // A clipped edge on or below YMIN covers no area inside the box.
                if ((polpkt[0].Y <= YMIN) && (polpkt[1].Y <= YMIN))
                    continue;

                // Moves the end below YMIN onto the YMIN line; the interpolation uses the
                // unclipped vertices, which lie on the same line.
                if ((polpkt[k].Y > YMIN) && (polpkt[1 - k].Y < YMIN))
                {
                    polpkt[1 - k].Y = YMIN;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    w = YMIN - poly_pkt[I].Y;
                    polpkt[1 - k].X = poly_pkt[I].X + t * w / u;
                }

                if ((polpkt[1 - k].Y > YMIN) && (polpkt[k].Y < YMIN))
                {
                    polpkt[k].Y = YMIN;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    w = YMIN - poly_pkt[I].Y;
                    polpkt[k].X = poly_pkt[I].X + t * w / u;
                }

                // Trapezoid below the clipped edge down to YMIN, in the order start, start's foot,
                // end's foot, end.
                kpkt[0].X = polpkt[0].X;
                kpkt[0].Y = polpkt[0].Y;
                kpkt[1].X = polpkt[0].X;
                kpkt[1].Y = YMIN;
                kpkt[2].X = polpkt[1].X;
                kpkt[2].Y = YMIN;
                kpkt[3].X = polpkt[1].X;
                kpkt[3].Y = polpkt[1].Y;
                x = Flaecheninhalt(kpkt, 4);
                teilflL += x;
                // The YMAX clipping reuses polpkt after the YMIN trapezoid has been added; only
                // the part at or above YMAX is removed afterwards.
                if ((polpkt[k].Y > YMAX) && (polpkt[1 - k].Y < YMAX))
                {
                    polpkt[1 - k].Y = YMAX;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    w = YMAX - poly_pkt[I].Y;
                    polpkt[1 - k].X = poly_pkt[I].X + t * w / u;
                }

                if ((polpkt[1 - k].Y > YMAX) && (polpkt[k].Y < YMAX))
                {
                    polpkt[k].Y = YMAX;
                    t = poly_pkt[J].X - poly_pkt[I].X;
                    u = poly_pkt[J].Y - poly_pkt[I].Y;
                    w = YMAX - poly_pkt[I].Y;
                    polpkt[k].X = poly_pkt[I].X + t * w / u;
                }

                // Subtracts the strip above YMAX so that the sum only counts heights up to YMAX.
                if ((polpkt[0].Y >= YMAX) && (polpkt[1].Y >= YMAX))
                {
                    kpkt[0].X = polpkt[0].X;
                    kpkt[0].Y = polpkt[0].Y;
                    kpkt[1].X = polpkt[0].X;
                    kpkt[1].Y = YMAX;
                    kpkt[2].X = polpkt[1].X;
                    kpkt[2].Y = YMAX;
                    kpkt[3].X = polpkt[1].X;
                    kpkt[3].Y = polpkt[1].Y;
                    x = Flaecheninhalt(kpkt, 4);
                    teilflL -= x;
                }
            }
            return teilflL;
        }

        /// <summary>
        /// Point-in-polygon test that includes the boundary: a point on a vertex or an edge returns
        /// true. After a bounding-box reject, it counts edges met by a ray from the point toward
        /// smaller Y at the point's X, and an odd count means inside. A repeated closing vertex is
        /// ignored, and fewer than two vertices give false.
        /// </summary>
        public static bool PunktInPolygon(Point3D point, List<Point3D> polygon)
        {
            double XMIN;
            double XMAX;
            double YMIN;
            int I, J, I1;

            int KNOTENZ = 0;
            double x, y, YMAX;
            int polAnz, polAnzOrg;
            polAnzOrg = polygon.Count;
            polAnz = polygon.Count;
            if (polAnz < 2)
                return false;
            if ((polygon[0].X == polygon[polAnzOrg - 1].X) && (polygon[0].Y == polygon[polAnzOrg - 1].Y))
                polAnz--;
            if (polAnz < 2)
                return false;
            XMIN = polygon[0].X;
            XMAX = polygon[0].X;
            YMIN = polygon[0].Y;
            YMAX = polygon[0].Y;
            for (I = 1; I < polAnz; I++)
            {
                XMIN = Math.Min(polygon[I].X, XMIN);
                XMAX = Math.Max(polygon[I].X, XMAX);
                YMIN = Math.Min(polygon[I].Y, YMIN);
                YMAX = Math.Max(polygon[I].Y, YMAX);
            }
            if ((point.X < XMIN) || (point.X > XMAX) || (point.Y < YMIN) || (point.Y > YMAX))
                return false;
            // Prüfung auf punkte des polygons selbst sichert abfolge abchnitt ab.
            for (I = 0; I < polAnz; I++)
            {
                if ((point.X == polygon[I].X) && (point.Y == polygon[I].Y))
                    return true;
            }
            for (I = 0; I < polAnz; I++)
            {
                J = aldenor.Tools.CL_aldenorTools.SUCC(I, polAnz);
                // XMAX here, and YMIN/YMAX further down, are reused as per-edge scratch values
                // after the box test.
                x = Math.Min(polygon[I].X, polygon[J].X);
                XMAX = Math.Max(polygon[I].X, polygon[J].X);
                // The edge strictly spans point.X; its Y there is compared with point.Y, and
                // equality means the point lies on the edge.
                if ((x < point.X) && (point.X < XMAX))
                {
                    y = ((polygon[J].Y - polygon[I].Y) / (polygon[J].X - polygon[I].X))
                        * (point.X - polygon[I].X) + polygon[I].Y;
                    if (y == point.Y)
                        return true;
                    if (y < point.Y)
                        KNOTENZ++;
                }
                else
                    if ((polygon[I].X == point.X) && (polygon[J].X == point.X))
                    {
                        // Vertical edge at point.X: a point within its Y span lies on the
                        // boundary.
                        YMIN = Math.Min(polygon[I].Y, polygon[J].Y);
                        YMAX = Math.Max(polygon[I].Y, polygon[J].Y);
                        if ((YMIN <= point.Y) && (point.Y <= YMAX))
                            return true;
                        // Point above a vertical edge: the edge counts once only when the polygon
                        // passes across in x, judged by the vertex after J and by the nearest
                        // earlier vertex whose X differs, found by stepping PRED back from I.
                        I1 = aldenor.Tools.CL_aldenorTools.SUCC(J, polAnz);
                        if ((point.Y > YMAX) && (polygon[I1].X != polygon[J].X))
                        {
                            // check Kreuzungpunkt einzeln aber nur wchsel in x - Richtung
                            int I2;
                            I2 = aldenor.Tools.CL_aldenorTools.PRED(I, polAnz);

                            while ((polygon[I2].X == polygon[J].X) && (I2 != I))
                            {
                                I2 = aldenor.Tools.CL_aldenorTools.PRED(I2, polAnz);
                            }
                            if ((polygon[I1].X < polygon[J].X) && (polygon[J].X < polygon[I2].X))
                                KNOTENZ++;
                            if ((polygon[I1].X > polygon[J].X) && (polygon[J].X > polygon[I2].X))
                                KNOTENZ++;

                        } // if 

                    }
                    else
                    {
                        if ((polygon[J].X == point.X) && (polygon[J].Y <= point.Y))
                        {
                            if (polygon[J].Y == point.Y)
                                return true;
                            I1 = aldenor.Tools.CL_aldenorTools.SUCC(J, polAnz);
                            // check Kreuzungpunkt einzelnt aber nur wchsel in x - Richtung
                            if ((polygon[I1].X < polygon[J].X) && (polygon[J].X < polygon[I].X))
                                KNOTENZ++;
                            if ((polygon[I1].X > polygon[J].X) && (polygon[J].X > polygon[I].X))
                                KNOTENZ++;
                        }
                    }


            } // for I = 0..
            // Even-odd rule: an odd number of crossings means inside.
            return ((KNOTENZ % 2) == 1);
        }

        /// <summary>
        /// Array overload with the same algorithm as the list version; nAnzOrg is the number of
        /// entries used, including a repeated closing vertex if there is one.
        /// </summary>
        public static bool PunktInPolygon(Point3D point, Point3D[] polygon, int nAnzOrg)
        {
            double XMIN;
            double XMAX;
            double YMIN;
            int I, J, I1;

            int KNOTENZ = 0;
            double x, y, YMAX;
            int polAnz;
            polAnz = nAnzOrg;
            if (polAnz < 2)
                return false;
            if ((polygon[0].X == polygon[nAnzOrg - 1].X) && (polygon[0].Y == polygon[nAnzOrg - 1].Y))
                polAnz--;
            if (polAnz < 2)
                return false;
            XMIN = polygon[0].X;
            XMAX = polygon[0].X;
            YMIN = polygon[0].Y;
            YMAX = polygon[0].Y;
            for (I = 1; I < polAnz; I++)
            {
                XMIN = Math.Min(polygon[I].X, XMIN);
                XMAX = Math.Max(polygon[I].X, XMAX);
                YMIN = Math.Min(polygon[I].Y, YMIN);
                YMAX = Math.Max(polygon[I].Y, YMAX);
            }
            if ((point.X < XMIN) || (point.X > XMAX) || (point.Y < YMIN) || (point.Y > YMAX))
                return false;
            // Prüfung auf punkte des polygons selbst sichert abfolge abchnitt ab.
            for (I = 0; I < polAnz; I++)
            {
                if ((point.X == polygon[I].X) && (point.Y == polygon[I].Y))
                    return true;
            }
            for (I = 0; I < polAnz; I++)
            {
                J = aldenor.Tools.CL_aldenorTools.SUCC(I, polAnz);
                x = Math.Min(polygon[I].X, polygon[J].X);
                XMAX = Math.Max(polygon[I].X, polygon[J].X);
                if ((x < point.X) && (point.X < XMAX))
                {
                    y = ((polygon[J].Y - polygon[I].Y) / (polygon[J].X - polygon[I].X))
                        * (point.X - polygon[I].X) + polygon[I].Y;
                    if (y == point.Y)
                        return true;
                    if (y < point.Y)
                        KNOTENZ++;
                }
                else
                    if ((polygon[I].X == point.X) && (polygon[J].X == point.X))
                    {
                        YMIN = Math.Min(polygon[I].Y, polygon[J].Y);
                        YMAX = Math.Max(polygon[I].Y, polygon[J].Y);
                        if ((YMIN <= point.Y) && (point.Y <= YMAX))
                            return true;
                        I1 = aldenor.Tools.CL_aldenorTools.SUCC(J, polAnz);
                        if ((point.Y > YMAX) && (polygon[I1].X != polygon[J].X))
                        {
                            // check Kreuzungpunkt einzeln aber nur wchsel in x - Richtung
                            int I2;
                            I2 = aldenor.Tools.CL_aldenorTools.PRED(I, polAnz);

                            while ((polygon[I2].X == polygon[J].X) && (I2 != I))
                            {
                                I2 = aldenor.Tools.CL_aldenorTools.PRED(I2, polAnz);
                            }
                            if ((polygon[I1].X < polygon[J].X) && (polygon[J].X < polygon[I2].X))
                                KNOTENZ++;
                            if ((polygon[I1].X > polygon[J].X) && (polygon[J].X > polygon[I2].X))
                                KNOTENZ++;

                        } // if 

                    }
                    else
                    {
                        if ((polygon[J].X == point.X) && (polygon[J].Y <= point.Y))
                        {
                            if (polygon[J].Y == point.Y)
                                return true;
                            I1 = aldenor.Tools.CL_aldenorTools.SUCC(J, polAnz);
                            // check Kreuzungpunkt einzelnt aber nur wchsel in x - Richtung
                            if ((polygon[I1].X < polygon[J].X) && (polygon[J].X < polygon[I].X))
                                KNOTENZ++;
                            if ((polygon[I1].X > polygon[J].X) && (polygon[J].X > polygon[I].X))
                                KNOTENZ++;
                        }
                    }


            } // for I = 0..
            return ((KNOTENZ % 2) == 1);
        }

        /// <summary>
        /// Builds the line a·r + b·h + c = 0 through two points. When |r2 − r1| &gt; 1e−10, b = −1,
        /// a is the slope and c the intercept, e.g. (0,1) and (2,5) give a = 2 and c = 1; otherwise
        /// a = −1, b = 0 and c = r1. Returns true when r decreases from point 1 to point 2, or, in
        /// the near-equal-r case, when h increases.
        /// </summary>
        public static bool AllgGeradengl_2P(double r1, double h1, double r2, double h2, out double a, out double b, out double c)
        {
            double rr, hh;
            double EPS = 1e-10;

            rr = r2 - r1;
            hh = h2 - h1;
            a = 0;
            b = 0;
            c = 0;
            var pointfacenord = false;
            if (Math.Abs(rr) > EPS)
            {
                a = hh / rr;
                b = -1.0;
                c = h1 - r1 * a;
                if (rr < 0) pointfacenord = true;
            }
            else
            {
                a = -1.0;
                b = 0.0;
                c = r1;
                if (hh > 0) pointfacenord = true;
            }
            return pointfacenord;

        }

        public static int Schnittpkt_2AllgGGl(double a1, double b1, double c1,
                            double a2, double b2, double c2,
                            ref double r, ref double h)
        {
            double D;
            double epsilon = 0.001;
            D = a1 * b2 - a2 * b1;
            if (Math.Abs(D) < epsilon)
            {
                if (D == 0.0 && (((c1) != (c2))))
                    return 1;
                if (b1 == 0.0)
                    r = c1;
                else h = a1 * r + c1;
                return -1;
            }
            r = (b1 * c2 - b2 * c1) / D;
            h = (c1 * a2 - c2 * a1) / D;
            return 0;
        }

        /// <summary>
        /// TransR and TransH rotate (r, h) by the angle whose sine and cosine are passed; for
        /// example, a quarter turn (sinus 1, cosinus 0) maps (1, 0) to (0, 1).
        /// </summary>
        public static double TransR(double r, double h, double sinus, double cosinus)
        {
            return (r * cosinus - h * sinus);
        }

        public static double TransH(double r, double h, double sinus, double cosinus)
        {
            return (r * sinus + h * cosinus);
        }

        /// <summary>
        /// TransZR and TransZH apply the transposed rotation, so TransZR(TransR(r, h, s, c),
        /// TransH(r, h, s, c), s, c) gives r back.
        /// </summary>
        public static double TransZR(double r, double h, double sinus, double cosinus)
        {
            return (r * cosinus + h * sinus);
        }

        public static double TransZH(double r, double h, double sinus, double cosinus)
        {
            return (h * cosinus - r * sinus);
        }



    }
}
