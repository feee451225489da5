using System;

namespace MinoTra
{
    /// <summary>
    /// Coordinate steps of the 7-parameter transformation. The ellipsoids come from the loaded
    /// 7H table: the GNSS side (SemiMajorAxis80/SemiMinorAxis80) and the Gauss-Krüger side
    /// (SemiMajorAxisGK/SemiMinorAxisGK, ScaleOfMiddleMeridian).
    /// </summary>
    public static class GeoidUndulation
    {
        private static clGlobal Global = new clGlobal();

        /// <summary>
        /// Geographic latitude, longitude (degrees) and ellipsoidal height to Cartesian XYZ on
        /// the GNSS ellipsoid.
        /// </summary>
        public static TransPoint3D BLH2XYZ(double lat, double lon, double h)
        {
            double a = Global.TransformationTable7H.SemiMajorAxis80;
            double b = Global.TransformationTable7H.SemiMinorAxis80;
            double e2 = 1 - (b * b) / (a * a);
            double phi = lat * Math.PI / 180.0, lambda = lon * Math.PI / 180.0;
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));

            return new TransPoint3D
            {
                X = (N + h) * Math.Cos(phi) * Math.Cos(lambda),
                Y = (N + h) * Math.Cos(phi) * Math.Sin(lambda),
                Z = (N * (1 - e2) + h) * Math.Sin(phi)
            };
        }

        /// <summary>
        /// Cartesian XYZ to geographic coordinates on the Gauss-Krüger ellipsoid: X latitude,
        /// Y longitude (degrees), Z ellipsoidal height.
        /// </summary>
        public static TransPoint3D XYZ2BLH(double x, double y, double z)
        {
            double a = Global.TransformationTable7H.SemiMajorAxisGK;
            double b = Global.TransformationTable7H.SemiMinorAxisGK;
            double e2 = 1 - (b * b) / (a * a);
            double p = Math.Sqrt(x * x + y * y);
            double lambda = Math.Atan2(y, x);
            double phi = Math.Atan2(z, p * (1 - e2));
            double N = a, h = 0, last;

            do
            {
                last = phi;
                N = a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
                h = p / Math.Cos(phi) - N;
                phi = Math.Atan2(z, p * (1 - e2 * N / (N + h)));
            } while (Math.Abs(phi - last) > 1e-13);

            return new TransPoint3D { X = phi * 180.0 / Math.PI, Y = lambda * 180.0 / Math.PI, Z = h };
        }

        /// <summary>
        /// Conformal (Gauss-Krüger) coordinates of L, B (degrees) on the Gauss-Krüger ellipsoid;
        /// zone is the central meridian in degrees, the easting has 500000 m added. X easting,
        /// Y northing; the meridian convergence (degrees) goes to convergence.
        /// </summary>
        public static PointDouble Konforme_Koordinaten_LB2GK_oe(double L, double B, double zone, ref double convergence)
        {
            double a = Global.TransformationTable7H.SemiMajorAxisGK;
            double b = Global.TransformationTable7H.SemiMinorAxisGK;
            double scale;
            return clUtm.TransverseMercator(B, L, zone * Math.PI / 180.0, a, 1 - (b * b) / (a * a), Global.TransformationTable7H.ScaleMiddleMeridian, 500000.0, out scale, out convergence);
        }
    }
}
