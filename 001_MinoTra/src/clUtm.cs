using System;

namespace MinoTra
{
    /// <summary>
    /// Transverse Mercator (UTM) projection from geographic coordinates to easting/northing, by
    /// the Krüger series to the sixth order in n (Karney 2011). The northing carries no false
    /// northing, matching clReverseTransformation.ENUTM2BL.
    /// </summary>
    public class clUtm
    {
        private const double falseEasting = 500000.0;
        private double m_lonOrigin = 9.0 * Math.PI / 180.0;
        private double m_e2 = 0.0066943800229;
        private double m_a = 6378137.0;
        private double m_k0 = 0.9996;
        private clGlobal Global = new clGlobal();

        /// <summary>
        /// Sets the central meridian (radians), the squared first eccentricity, the semi-major
        /// axis, the central scale and the clGlobal whose table ConvertToLocal uses.
        /// </summary>
        public void InitProjection(double lonOrigin, double e2, double a, double k0, clGlobal global)
        {
            m_lonOrigin = lonOrigin;
            m_e2 = e2;
            m_a = a;
            m_k0 = k0;
            Global = global;
        }

        /// <summary>
        /// Projects lon/lat (decimal degrees) into the given UTM zone; X is the easting, Y the
        /// northing. With calcScale the point scale factor and the meridian convergence (degrees)
        /// are handed back in scale and conv; without it the coordinates are divided by the given
        /// scale (the projection scale of the table) and conv still receives the convergence.
        /// </summary>
        public PointDouble lbh2utm2(int zone, double lon, double lat, ref double scale, bool calcScale, ref double conv)
        {
            double lon0 = ((zone - 30) * 6 - 3) * Math.PI / 180.0;
            double k, gamma;
            PointDouble en = TransverseMercator(lat, lon, lon0, m_a, m_e2, m_k0, falseEasting, out k, out gamma);
            conv = gamma;
            if (calcScale)
            {
                scale = k;
                return en;
            }
            return new PointDouble { X = en.X / scale, Y = en.Y / scale };
        }

        /// <summary>
        /// WGS84 point to the local/UTM coordinates of the loaded table, in the projection set by
        /// InitProjection: easting (with the zone in front, zone·1000000, for utmWithZone) and
        /// northing divided by the table's projection scale, the height reduced by its offset.
        /// </summary>
        public sLocal ConvertToLocal(sWGS84 point, eAngleFormat format)
        {
            PointDouble lb = (format == eAngleFormat.degreeMinutes)
                ? Global.DegMin2Decimal(new PointDouble { X = point.Latitude, Y = point.Longitude })
                : new PointDouble { X = point.Latitude, Y = point.Longitude };

            double scale = Global.TransformationTable.MassstabProjektion;
            double k, conv;
            PointDouble en = TransverseMercator(lb.X, lb.Y, m_lonOrigin, m_a, m_e2, m_k0, falseEasting, out k, out conv);

            sLocal local = new sLocal
            {
                X = en.X / scale,
                Y = en.Y / scale,
                Z = point.Altitude - Global.GetVtranslation(lb.X, lb.Y)
            };
            if (Global.LocType == eLocType.utmWithZone)
                local.X += Global.TransformationTable.Zone * 1000000;
            return local;
        }

        /// <summary>
        /// Gauss-Krüger / transverse Mercator on any ellipsoid. lat/lon in degrees, lon0 in
        /// radians; gives X easting, Y northing, the point scale factor and the convergence in
        /// degrees.
        /// </summary>
        internal static PointDouble TransverseMercator(double lat, double lon, double lon0, double a, double e2, double k0, double fe, out double scale, out double convergence)
        {
            double e = Math.Sqrt(e2);
            double f = 1 - Math.Sqrt(1 - e2);
            double n = f / (2 - f);
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            double[] alpha =
            {
                0,
                1.0/2 * n - 2.0/3 * n2 + 5.0/16 * n3 + 41.0/180 * n4 - 127.0/288 * n5 + 7891.0/37800 * n6,
                13.0/48 * n2 - 3.0/5 * n3 + 557.0/1440 * n4 + 281.0/630 * n5 - 1983433.0/1935360 * n6,
                61.0/240 * n3 - 103.0/140 * n4 + 15061.0/26880 * n5 + 167603.0/181440 * n6,
                49561.0/161280 * n4 - 179.0/168 * n5 + 6601661.0/7257600 * n6,
                34729.0/80640 * n5 - 3418889.0/1995840 * n6,
                212378941.0/319334400 * n6
            };
            double A = a / (1 + n) * (1 + n2 / 4 + n4 / 64 + n6 / 256);

            double phi = lat * Math.PI / 180.0;
            double lambda = lon * Math.PI / 180.0 - lon0;
            double cosL = Math.Cos(lambda), sinL = Math.Sin(lambda);

            double tau = Math.Tan(phi);
            double sigma = Math.Sinh(e * Atanh(e * tau / Math.Sqrt(1 + tau * tau)));
            double tauP = tau * Math.Sqrt(1 + sigma * sigma) - sigma * Math.Sqrt(1 + tau * tau);

            double xiP = Math.Atan2(tauP, cosL);
            double etaP = Asinh(sinL / Math.Sqrt(tauP * tauP + cosL * cosL));

            double xi = xiP, eta = etaP, p = 1, q = 0;
            for (int j = 1; j <= 6; j++)
            {
                xi += alpha[j] * Math.Sin(2 * j * xiP) * Math.Cosh(2 * j * etaP);
                eta += alpha[j] * Math.Cos(2 * j * xiP) * Math.Sinh(2 * j * etaP);
                p += 2 * j * alpha[j] * Math.Cos(2 * j * xiP) * Math.Cosh(2 * j * etaP);
                q += 2 * j * alpha[j] * Math.Sin(2 * j * xiP) * Math.Sinh(2 * j * etaP);
            }

            double gamma = Math.Atan(tauP / Math.Sqrt(1 + tauP * tauP) * Math.Tan(lambda)) + Math.Atan2(q, p);
            double sinPhi = Math.Sin(phi);
            double k = k0 * (A / a) * Math.Sqrt(p * p + q * q)
                * Math.Sqrt(1 - e2 * sinPhi * sinPhi) * Math.Sqrt(1 + tau * tau) / Math.Sqrt(tauP * tauP + cosL * cosL);

            scale = k;
            convergence = gamma * 180.0 / Math.PI;
            return new PointDouble { X = fe + k0 * A * eta, Y = k0 * A * xi };
        }

        private static double Atanh(double x)
        {
            return (Math.Log(1 + x) - Math.Log(1 - x)) / 2;
        }

        private static double Asinh(double x)
        {
            return Math.Log(x + Math.Sqrt(x * x + 1));
        }
    }
}
