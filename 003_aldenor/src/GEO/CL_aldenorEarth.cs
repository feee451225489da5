/*
 * Holds the two semi-axes of one reference ellipsoid, plus a scale factor and a central meridian.
 * It converts points between geocentric XYZ, geodetic latitude/longitude/height and Gauss-Krüger
 * style grid coordinates. SetEllipsoid fills the radii from a fixed table and then derives
 * flattening and e² from them; every conversion reads these fields, so SetEllipsoid must run
 * first. ConvertCartesian2Polar and ConvertPolar2Cartesian are counterparts over Point3D and
 * CL_aldenorPolarPoint, as are Iso2Geo and Geo2Iso, whose Point3D overloads use X as easting and Y
 * as northing. DecDeg2SexaDeg is a standalone helper.
 */
using System;

using aldenor.TG;
using aldenor.Matrix;

namespace aldenor.GEO
{
  /// Ellipsoid-Parameter für koordinatenberechnung der Erde
  public class CL_aldenorEarth
  {

    /*-----------------------------------------------------------
     *  Konstruktor
     *----------------------------------------------------------*/
    public CL_aldenorEarth()
    {
      // Starts with zero radii, flattening and e², so conversions need a SetEllipsoid call first;
      // scale factor and central meridian stay at their field default of zero until then.
      this.Initialize();
    }


    /*-----------------------------------------------------------
     *  Felder / Attributen
     *----------------------------------------------------------*/
    public double m_dPolarRadiusInMeters;                          // kleine Halbachse des EErdellipsodis
    public double m_dEquatorialRadiusInMeters;                     // große Halbachse des Erdellipsoids 
    /// <summary>
    /// Derived in ComputeFlattening as (a − b)/a; for the WGS_84 radii that is about 0.0033528.
    /// </summary>
    public double m_dFlattening;                              // Abplattung des Erdellipsoids
    /// <summary>
    /// Derived from the flattening as (2 − f)·f, about 0.0066944 for WGS_84; a value of 0 makes
    /// every conversion treat the ellipsoid as a sphere of the equatorial radius.
    /// </summary>
    public double m_dEccentricitySquared;                     // Quadrat der numerische Exzentrizität e² 

    /// <summary>
    /// Unknown after construction, after Initialize, and after SetEllipsoid receives Unknown or an
    /// ID its switch does not list.
    /// </summary>
    public eEARTH_ELLIPSOIDS m_eEllipsoidID;                       // Ellipsoid-ID

    /// <summary>
    /// Read only by Iso2Geo, where grid values are divided by it, and Geo2Iso, where they are
    /// multiplied; SetEllipsoid resets it to 1.0 and Initialize leaves it unchanged.
    /// </summary>
    public double m_dScalingFactor;                           // Maßstabsfaktor für isometrische Koordinaten 
    /// <summary>
    /// In degrees and read only by Iso2Geo and Geo2Iso, where it is the longitude origin and also
    /// sets the zone offset CM/3 × 1,000,000 m on the easting, e.g. 9 gives 3,000,000; SetEllipsoid
    /// sets it to 0 except for Bessell_1841, which takes dCM0.
    /// </summary>
    public double m_dCentralMeridian;                         // Zentr.Meridean für isometrische Koordinaten  

    /*-----------------------------------------------------------
     *  Funktionen / Methoden
     *----------------------------------------------------------*/
    //-------------------------------------------
    /// Initialisierung
    //-------------------------------------------
    public void Initialize()
    {
      // Returns the ellipsoid to the empty state; m_dScalingFactor and m_dCentralMeridian are left
      // as they are.
      m_eEllipsoidID = eEARTH_ELLIPSOIDS.Unknown;
      m_dPolarRadiusInMeters = 0;
      m_dEquatorialRadiusInMeters = 0;
      m_dFlattening = 0;
      m_dEccentricitySquared = 0;
    }

    //-------------------------------------------
    private void ComputeFlattening()
    {
      // With a zero radius the division below would be by zero or meaningless, so the previous
      // flattening is kept; SetEllipsoid assigns both radii in every case that reaches this call.
      if (m_dEquatorialRadiusInMeters == 0 || m_dPolarRadiusInMeters == 0)  // Sicherheitsschutz
        return;

      // Abs keeps the result positive even if the two radii were assigned in swapped order.
      m_dFlattening = Math.Abs(m_dEquatorialRadiusInMeters - m_dPolarRadiusInMeters) / m_dEquatorialRadiusInMeters;
    }

    //-------------------------------------------
    /// Quadrat der numerische Exzentrizität e² berechnen
    //-------------------------------------------
    public void ComputeEccentricitySquared()
    {
      // A sphere (Perfect_Sphere, or any pair of equal radii) gets e² = 0, the same value the
      // formula would give.
      if (m_dFlattening == 0)
      {
        m_dEccentricitySquared = 0;
      }
      else
        m_dEccentricitySquared = (2 - m_dFlattening) * m_dFlattening;
    }

    //-------------------------------------------
    /// Erdellipsoid setzen - SetEllipsoid()
    //-------------------------------------------
    public void SetEllipsoid(eEARTH_ELLIPSOIDS eEllipsoid_identifier, double dCM0)
    {
      // Scale factor and central meridian are reset on every call, so a meridian set earlier is
      // lost when the ellipsoid is set again.
      m_eEllipsoidID = eEllipsoid_identifier;
      m_dScalingFactor = 1.0;
      m_dCentralMeridian = 0;

      // Each listed case assigns the two semi-axes in metres; Bessell_1841 is the only case that
      // also takes dCM0 as central meridian, and every other ID ignores dCM0.
      switch (eEllipsoid_identifier)
      {
        case eEARTH_ELLIPSOIDS.Perfect_Sphere:
          m_dEquatorialRadiusInMeters = 6378137.00;
          m_dPolarRadiusInMeters = 6378137.00;
          break;
        case eEARTH_ELLIPSOIDS.Airy:
          m_dEquatorialRadiusInMeters = 6377563.396;
          m_dPolarRadiusInMeters = 6356256.909237;
          break;
        case eEARTH_ELLIPSOIDS.Austrailian_National:
          m_dEquatorialRadiusInMeters = 6378160.00;
          m_dPolarRadiusInMeters = 6356774.719195;
          break;
        case eEARTH_ELLIPSOIDS.Bessell_1841:
          m_dEquatorialRadiusInMeters = 6377397.155;
          m_dPolarRadiusInMeters = 6356078.962818;
          m_dScalingFactor = 1.0;
          m_dCentralMeridian = dCM0;
          break;
        case eEARTH_ELLIPSOIDS.Bessel_1841_Nambia:
          m_dEquatorialRadiusInMeters = 6377483.865;
          m_dPolarRadiusInMeters = 6356165.382966;
          break;
        case eEARTH_ELLIPSOIDS.Clarke_1866:
          m_dEquatorialRadiusInMeters = 6378206.4;
          m_dPolarRadiusInMeters = 6356583.799999;
          break;
        case eEARTH_ELLIPSOIDS.Clarke_1880:
          m_dEquatorialRadiusInMeters = 6378249.145;
          m_dPolarRadiusInMeters = 6356514.86955;
          break;
        case eEARTH_ELLIPSOIDS.Everest:
          m_dEquatorialRadiusInMeters = 6377276.345;
          m_dPolarRadiusInMeters = 6356075.41314;
          break;
        case eEARTH_ELLIPSOIDS.Fischer_1960_Mercury:
          m_dEquatorialRadiusInMeters = 6378166.0;
          m_dPolarRadiusInMeters = 6356784.283607;
          break;
        case eEARTH_ELLIPSOIDS.Fischer_1968:
          m_dEquatorialRadiusInMeters = 6378150.0;
          m_dPolarRadiusInMeters = 6356768.337244;
          break;
        case eEARTH_ELLIPSOIDS.GRS_1967:
          m_dEquatorialRadiusInMeters = 6378160.00;
          m_dPolarRadiusInMeters = 6356774.516091;
          break;
        case eEARTH_ELLIPSOIDS.GRS_1980:
          m_dEquatorialRadiusInMeters = 6378137.00;
          m_dPolarRadiusInMeters = 6356752.31414;
          break;
        case eEARTH_ELLIPSOIDS.Helmert_1906:
          m_dEquatorialRadiusInMeters = 6378200.0;
          m_dPolarRadiusInMeters = 6356818.169628;
          break;
        case eEARTH_ELLIPSOIDS.Hough:
          m_dEquatorialRadiusInMeters = 6378270.0;
          m_dPolarRadiusInMeters = 6356794.343434;
          break;
        case eEARTH_ELLIPSOIDS.International:
          m_dEquatorialRadiusInMeters = 6378388.0;
          m_dPolarRadiusInMeters = 6356911.946128;
          break;
        case eEARTH_ELLIPSOIDS.Krassovsky:
          m_dEquatorialRadiusInMeters = 6378245.0;
          m_dPolarRadiusInMeters = 6356863.018773;
          break;
        case eEARTH_ELLIPSOIDS.Modified_Airy:
          m_dEquatorialRadiusInMeters = 6377340.189;
          m_dPolarRadiusInMeters = 6356034.447939;
          break;
        case eEARTH_ELLIPSOIDS.Modified_Everest:
          m_dEquatorialRadiusInMeters = 6377304.063;
          m_dPolarRadiusInMeters = 6356103.038993;
          break;
        case eEARTH_ELLIPSOIDS.Modified_Fischer_1960:
          m_dEquatorialRadiusInMeters = 6378155.00;
          m_dPolarRadiusInMeters = 6356773.320483;
          break;


        case eEARTH_ELLIPSOIDS.South_American_1969:
          m_dEquatorialRadiusInMeters = 6378160.00;
          m_dPolarRadiusInMeters = 6356774.719195;
          break;
        case eEARTH_ELLIPSOIDS.Topex_Poseidon_Pathfinder_ITRF:
          m_dEquatorialRadiusInMeters = 6378136.3;
          m_dPolarRadiusInMeters = 6356751.600562938;
          break;
        case eEARTH_ELLIPSOIDS.WGS_60:
          m_dEquatorialRadiusInMeters = 6378165.00;
          m_dPolarRadiusInMeters = 6356783.286959;
          break;
        case eEARTH_ELLIPSOIDS.WGS_66:
          m_dEquatorialRadiusInMeters = 6378145.00;
          m_dPolarRadiusInMeters = 6356759.769489;
          break;
        case eEARTH_ELLIPSOIDS.WGS_72:
          m_dEquatorialRadiusInMeters = 6378135.00;
          m_dPolarRadiusInMeters = 6356750.520016;
          break;
        case eEARTH_ELLIPSOIDS.WGS_84:
          m_dEquatorialRadiusInMeters = 6378137.00;
          m_dPolarRadiusInMeters = 6356752.314245179;
          break;

        // Unknown and unlisted IDs zero the radii through Initialize and return before flattening
        // and e² are recomputed; the scale factor keeps the 1.0 and the meridian the 0 assigned
        // above.
        case eEARTH_ELLIPSOIDS.Unknown:
          m_eEllipsoidID = eEARTH_ELLIPSOIDS.Unknown;
          this.Initialize();
          return;
        default:
          m_eEllipsoidID = eEARTH_ELLIPSOIDS.Unknown;
          this.Initialize();
          return;
      }
      // Order matters: e² is derived from the flattening just computed, so swapping these calls
      // would leave e² belonging to the previous ellipsoid.
      this.ComputeFlattening();
      this.ComputeEccentricitySquared();
    }

    /*-----------------------------------------------------------
     * Umrechnung kartesischen Koordinaten in polare Winkelwerte
     *----------------------------------------------------------*/
    public void ConvertCartesian2Polar(Point3D CartKoord, CL_aldenorPolarPoint PolarKoord)
    {
      // Iterates on C = tan(latitude): it starts from Z/(p·(1 − e²)), with p the distance from the
      // Z axis, and each pass recomputes C = Z/(p − a·e²/√(1 + (1 − e²)·C²)) until it settles;
      // longitude and height are derived afterwards.
      double dA_dB = 0;
      double dB = 0;
      double C = 0, C_old = 0, C_old2 = 0, S = 0, D = 0;
      double dE = 0;
      double dH = 0;
      double dM = 0;
      // At most 1024 passes; if C never settles, all three outputs are set to 0.
      uint nNIT = 0, nMAXIT = 1024;
      bool bOK = false;

      dA_dB = this.m_dEquatorialRadiusInMeters * this.m_dEccentricitySquared;
      dB = Math.Sqrt((CartKoord.X * CartKoord.X) + (CartKoord.Y * CartKoord.Y));
      D = CartKoord.Z;
      S = (1.0 - this.m_dEccentricitySquared);
      // With p = 0 and Z ≠ 0 the start value is infinite, the next pass gives the same infinity, ∞
      // − ∞ is NaN, the test below fails and the loop stops with Atan giving ±90°; at the origin
      // Z/p is NaN, so latitude and height become NaN.
      C = D / dB / S;

      while ((!bOK) && (nNIT < nMAXIT))
      {
        C_old2 = C_old;
        C_old = C;
        dH = S * C * C;
        // a·e²/√(1 + (1 − e²)C²) equals N·e²·cos φ for the current guess, and p minus it is the
        // denominator that makes Z/… equal tan φ.
        dE = dA_dB / Math.Sqrt((1.0 + dH));
        dM = dB - dE;
        C = D / dM;
        nNIT = nNIT + 1;
        // 1.0E-21 is below the gap between neighbouring doubles once |C| exceeds about 1e-5. There
        // the loop ends when C repeats exactly or returns to its value from two passes before.
        if ((Math.Abs(C - C_old) > 1.0E-21) && (C != C_old2))
        {

        }
        else
        {
          bOK = true;
        }
      }

      if (bOK)
      {
        double dBreite = 0;
        double dS = 0;
        double dC = 0;
        double dL = 0;
        double dGama = 0;
        double dDK = 0;
        double dH1 = 0;

        dBreite = Math.Atan(C);
        PolarKoord.m_dUpDownAngleInDegrees = aldenorGeo.Rad2Grad(dBreite);
        dS = Math.Sin(dBreite);
        dC = Math.Cos(dBreite);

        // Atan2 gives the longitude in (−π, π] from the signs of X and Y, independent of the
        // iteration.
        dL = Math.Atan2(CartKoord.Y, CartKoord.X);
        PolarKoord.m_dLeftRightAngleInDegrees = aldenorGeo.Rad2Grad(dL);

        dGama = Math.Sqrt(1.0 - this.m_dEccentricitySquared * dS * dS);
        dDK = this.m_dEquatorialRadiusInMeters / dGama;

        // 0.7854 rad is about 45°: below it the height comes from p/cos φ, above it from Z/sin φ,
        // so the divisor stays above about 0.707 at both the equator and the poles.
        if (Math.Abs(dBreite) < 0.7854)
        {
          // h = p/cos φ − N, where dDK is the prime-vertical radius N = a/√(1 − e² sin² φ).
          dH1 = dB / dC - dDK;
        }
        else
        {
          // h = Z/sin φ − N·(1 − e²), the same height expressed through Z.
          dH1 = D / dS - dDK + this.m_dEccentricitySquared * dDK;
        }

        PolarKoord.m_dDistanceFromSurfaceInMeters = dH1;
      }
      else
      {
        // Non-convergence reports a zero point rather than leaving earlier values in PolarKoord.
        PolarKoord.m_dUpDownAngleInDegrees = 0;
        PolarKoord.m_dLeftRightAngleInDegrees = 0;
        PolarKoord.m_dDistanceFromSurfaceInMeters = 0;
      }

    }
    /*-----------------------------------------------------------
     * Umrechnung polare Winkelwerte in kartesischen Koordinaten
     *----------------------------------------------------------*/
    public void ConvertPolar2Cartesian(CL_aldenorPolarPoint PolarKoord, Point3D CartKoord)
    {
      double dBreite = 0;
      double dL = 0;
      double dOmega2 = 0;
      double L = 0;
      double tmp;
      double sinB, cosB, cosL;
      double V;

      // Latitude comes from the up-down angle and longitude from the left-right angle, both in
      // degrees, and the distance is the height above the ellipsoid, the reverse of
      // ConvertCartesian2Polar.
      dBreite = aldenorGeo.Grad2Rad(PolarKoord.m_dUpDownAngleInDegrees);
      dL = aldenorGeo.Grad2Rad(PolarKoord.m_dLeftRightAngleInDegrees);

      sinB = Math.Sin(dBreite);

      cosB = Math.Cos(dBreite);
      cosL = Math.Cos(dL);

      dOmega2 = 1.0 - (this.m_dEccentricitySquared * sinB * sinB);
      V = this.m_dEquatorialRadiusInMeters / Math.Sqrt(dOmega2);      // Breitenkrümmungsradius

      // X = (N + h)·cos φ·cos λ; latitude 0, longitude 0 and height 0 give X = a, Y = 0, Z = 0.
      tmp = (V + PolarKoord.m_dDistanceFromSurfaceInMeters) * cosB;
      L = tmp * cosL;
      CartKoord.X = L;

      tmp = (V + PolarKoord.m_dDistanceFromSurfaceInMeters) * cosB;
      L = tmp * Math.Sin(dL);
      CartKoord.Y = L;

      // Z uses N·(1 − e²) instead of N because the ellipsoid is flattened along the polar axis;
      // latitude 90° at height 0 yields Z equal to the polar radius b.
      tmp = (V * (1.0 - this.m_dEccentricitySquared) + PolarKoord.m_dDistanceFromSurfaceInMeters) * sinB;
      L = tmp;
      CartKoord.Z = L;


    }

    /*-----------------------------------------------------------
     * Umrechnung isometrische Koordinaten in geodätische Koordinaten
     *----------------------------------------------------------*/
    public void Iso2Geo(double gkr, double gkh, out double lgrad, out double bgrad)  // GK in geo.Brer. u. Laenge
    {
      // rho is degrees per radian (180/π), used to turn the series results into degrees.
      double rho = 57.29577951308232;

      double dlambda, deta, temp, z;
      double q, q2, tan;
      double a1;
      double rb = this.m_dEquatorialRadiusInMeters;
      double e2 = this.m_dEccentricitySquared;

      double rl = rb * (1.0 - this.m_dFlattening);
      double ee;
      // f here is (a − b)/(a + b), not the flattening; nq, nq3 and nq2 hold its square, cube and
      // fourth power for the series below.
      double f = (rb - rl) / (rb + rl);
      double nq = f * f;
      double nq3 = f * nq;
      double nq2 = nq * nq;
      // ee is the second eccentricity squared, e²/(1 − e²).
      ee = (e2) / (1.0 - e2);

      double xxxr = gkr;
      double yyyh = gkh;

      // Grid values are divided by the scale factor, and the easting loses the zone offset and the
      // 500,000 m false easting; with central meridian 9, easting 3,500,000 becomes 0, a point on
      // the central meridian.
      yyyh = yyyh / this.m_dScalingFactor;
      xxxr = xxxr - (this.m_dCentralMeridian / 3.0) * 1000000.0;

      xxxr = (xxxr - 500000.0) / this.m_dScalingFactor;

      // ret2 turns the northing into a rectifying angle, and gg adds the sin 2·, 4·, 6· terms to
      // give the footpoint latitude, the latitude on the central meridian with the same northing.
      double ret2 = ((1.0 + f) / rb) * yyyh / (1.0 + nq / 4 + nq2 / 64);
      double gg = ret2 + 1.5 * f * (1 - nq * 9 / 16) * Math.Sin(2 * ret2) + nq / 16 * (21 - 55 * nq / 2) * Math.Sin(4 * ret2) + (151 * nq3) / 96 * Math.Sin(6 * ret2);

      double esin, ecos;

      esin = Math.Sin(gg);
      ecos = Math.Cos(gg);
      z = ee * ecos * ecos;

      // a1 is the prime-vertical radius at the footpoint latitude; dlambda = easting/a1 is the
      // small ratio the series below are expanded in, and sec2 holds its square.
      a1 = rb / Math.Sqrt(1.0 - (e2 * esin * esin));

      tan = Math.Tan(gg);
      q2 = tan * tan;
      q = q2 * q2;
      dlambda = xxxr / a1;
      double sec2 = dlambda * dlambda;

      // Latitude is the footpoint latitude minus a correction that grows with the squared ratio;
      // on the central meridian dlambda is 0 and the latitude equals gg.
      deta = gg - (tan * sec2 / 2.0) * (1.0 + z - (5.0 + 3.0 * q2 + 6.0 * z - 6 * z * q2) / 12.0 * sec2);
      double xetdeg = deta * rho;

      // Longitude offset from the central meridian is the ratio divided by cos of the footpoint
      // latitude and then corrected by the series; adding m_dCentralMeridian gives the absolute
      // longitude in degrees.
      temp = (dlambda / ecos) * (1.0 - (sec2 / 6.0) * (1.0 + 2.0 * q2 + z - (5.0 + 28.0 * q2 + 24.0 * q) / 20.0 * sec2));
      double xlamdeg = temp * rho;
      xlamdeg = this.m_dCentralMeridian + xlamdeg;

      // lgrad receives the longitude and bgrad the latitude, both in degrees.
      lgrad = xlamdeg;
      bgrad = xetdeg;

    }
    /// <summary>
    /// Reads X as easting and Y as northing, and writes longitude to the left-right angle and
    /// latitude to the up-down angle; the distance field of clPktPolar is not changed.
    /// </summary>
    public void Iso2Geo(Point3D clPktCartesian, CL_aldenorPolarPoint clPktPolar)
    {
      double dH, dB;
      this.Iso2Geo(clPktCartesian.X, clPktCartesian.Y, out dH, out dB);
      clPktPolar.m_dLeftRightAngleInDegrees = dH;
      clPktPolar.m_dUpDownAngleInDegrees = dB;
    }

    /*-----------------------------------------------------------
     * Umrechnung geodätische Koordinaten in isometrische Koordinaten
     *----------------------------------------------------------*/
    // Grad
    public void Geo2Iso(double lgrad, double bgrad, out double gkr, out double gkh)  // geo.Brer. u. Laenge in GK
    {
      double rho = 57.29577951308232;
      double yyyh = 0, xxxr;
      double dW;
      double dLambda;
      double dCosEta;
      double dQ;
      double dN;
      double dNenner;
      double dA, dB;
      double dEA2;
      double dElipsoidUnterscheid;
      double dF;
      double dEta;
      double dEtaGrad;
      double dTgEta;

      double rb = this.m_dEquatorialRadiusInMeters;
      double e2 = this.m_dEccentricitySquared;
      double rl = rb * (1.0 - this.m_dFlattening);

      double ee;

      double f = (rb - rl) / (rb + rl);
      double nq = f * f;
      double nq3 = f * nq;
      double nq2 = nq * nq;
      ee = e2 / (1.0 - e2);

      // Takes the longitude difference to the central meridian and then converts both angles to
      // radians; at the central meridian dLambda is 0 and the easting below reduces to 500,000 m
      // plus the zone offset.
      dLambda = lgrad - this.m_dCentralMeridian;
      dEtaGrad = bgrad;

      dEta = dEtaGrad / rho;
      dLambda = dLambda / rho;

      dTgEta = Math.Tan(dEta);
      dW = dTgEta * dTgEta;

      dCosEta = Math.Cos(dEta);
      dEA2 = dCosEta * dCosEta;

      dQ = ee * dEA2;

      dA = (rb * rb);
      dB = (rl * rl);
      // dN = a²/√(a² cos² φ + b² sin² φ) is the prime-vertical radius written through both
      // semi-axes, equal to a/√(1 − e² sin² φ).
      dNenner = dA * dEA2 + dB * Math.Sin(dEta) * Math.Sin(dEta);
      double dWurzel = Math.Sqrt(dNenner);
      dNenner = dWurzel;
      dElipsoidUnterscheid = dA / dNenner;
      dN = dElipsoidUnterscheid;
      double dBogenLaenge;
      // Meridian arc length from the equator to φ as a series in powers of n, scaled by a/(1 + n);
      // this is the northing on the central meridian.
      dF = (1.0 + 1.0 / 4.0 * nq + 1.0 / 64.0 * nq2) * dEta - 3.0 / 2.0 * f * (1.0 - 1.0 / 8.0 * nq) * Math.Sin(2.0 * dEta) + 15.0 / 16.0 * nq * (1.0 - 1.0 / 4.0 * nq) * Math.Sin(4.0 * dEta) - 35.0 / 48.0 * nq3 * Math.Sin(6.0 * dEta);
      dF = (rb / (1.0 + f)) * dF;
      dBogenLaenge = dF;

      // Northing correction for the distance from the central meridian, growing with (Δλ·cos φ)².
      dF = dN / 2.0 * dTgEta * dLambda * dLambda * dCosEta * dCosEta * (1.0 + 1.0 / 12.0 * (5.0 - dW + 9.0 * dQ) * dLambda * dLambda * dCosEta * dCosEta);

      yyyh = dBogenLaenge + dF;

      // Easting relative to the central meridian as a series in Δλ·cos φ, with N as leading
      // factor.
      dF = dN * dCosEta * dLambda * (1.0 + 1.0 / 6.0 * dLambda * dLambda * dCosEta * dCosEta * (1.0 - dW + dQ + (1.0 / 20.0) * dLambda * dLambda * dCosEta * dCosEta * (5.0 - 18.0 * dW + dW * dW)));

      xxxr = dF;

      // Scaling comes before the offsets so the 500,000 m and the zone offset stay unscaled,
      // mirroring Iso2Geo, which removes them before dividing.
      yyyh = yyyh * this.m_dScalingFactor;
      xxxr = xxxr * this.m_dScalingFactor;

      xxxr = xxxr + 500000.0;
      xxxr = xxxr + (this.m_dCentralMeridian / 3.0) * 1000000.0;


      gkr = xxxr;
      gkh = yyyh;

    }

    /// <summary>
    /// Writes easting to X and northing to Y; Z keeps its value.
    /// </summary>
    public void Geo2Iso(CL_aldenorPolarPoint clPktPolar, Point3D clPktCartesian)
    {
      double dGkr, dGkh;
      this.Geo2Iso(clPktPolar.m_dLeftRightAngleInDegrees, clPktPolar.m_dUpDownAngleInDegrees, out dGkr, out dGkh);
      clPktCartesian.X = dGkr;
      clPktCartesian.Y = dGkh;
    }

    /* ------------------------------------------------------*/
    // ddg - Dezimalgrad umrechnen in Dezimalminuten und Dezimalsekunden
    //  c		BESCHREIBUNG DES PROGRAMMS
    //  c
    //  c		Umrechnung des Nord oder Ost-Wertes
    //  c		in die Dezimalminuten (in Grad und Minuten)
    //  c		und in Dezimalsekunden (in Grad, Minuten
    //  c		und Sekunden).
    //  c	  Formal parameter :
    //  c		l    - Breiten oder Laengenangabe in Dezimalgrad
    //  c		lg   - Angabe in Grad
    //  c		lm    - Angabe in Minuten
    //  c		ls    - Angabe in Sekunden
    public static void DecDeg2SexaDeg(double l, out int lg, out int lm, out double ls)
    {
      // The int casts truncate toward zero, so every part carries the sign: 12.5125 yields 12, 30
      // and about 45.0, and −12.5125 yields −12, −30 and about −45.0.
      double ll;
      int	lg1;
      int	lm1;

      /* ------------------------------------------------------*/

      lg1 = (int)l;									// Hole ganzahligen Teil von Grad 
      ll = (l - (double)(lg1));							// Hole Minuten als Dezimalbruchteil 
      lm1 = (int)(ll * 60.0);						// Hole ganzahligen Teil von Minuten  
      // Seconds are recomputed from the full fraction of a degree minus the whole minutes, and
      // they keep their own decimal part.
      ll = (l - (double)lg1) * 3600.0 - (double)(lm1)*(60.0);	// Minuten in Sekunden --> in Segunden + Dezimalbruchteil  
      ls = ll;

      // Rueckgabeparametern

      lg = lg1;
      lm = lm1;
    }
  }
}
