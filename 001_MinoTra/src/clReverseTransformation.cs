/*
 * Converts local coordinates back to WGS84 latitude and longitude. Init copies Helmert, scale,
 * zone and ellipsoid values from a table into static fields. GetWgs84 undoes the Helmert transform
 * in LocalToUtm, applies the stored scale and passes the result to ENUTM2BL, which expands series
 * around a footpoint latitude from GeographischeBreite. GetWgs84KV treats its inputs directly as
 * UTM northing and easting and uses the KarneyVeness routine.
 */
using System;
using System.Linq;
using MinoTra;

namespace MinoTra
{
    public class clReverseTransformation
    {
        //
        //Nirwana structure with all internal used parameters
        //
        static double m_A = 0, m_O = 0, m_X0 = 0, m_Y0 = 0, m_Massstab = 0, m_vTrans = 0;
        static int m_Zone;
        static double m_GrosseHalbachse;
        static double m_e2;
        internal p4 Params4H { get => params4h; set => params4h = value; }
        public static bool MassstabAnpassen { get; set; }


        //
        //Nirwana structure with all internal used parameters
        //
        static p4 params4h = new p4 { X0 = 0, Y0 = 0, A = 0, O = 0 };
        /// <summary>
        /// Filling Table Nirwana
        /// </summary>
        /// <param name="table">nirwana structure</param>
       public void Init(OBMENO_xml table)
        {
            m_X0 = table.Helmert_X0;
            m_Y0 = table.Helmert_Y0;
            m_A = table.Helmert_A;
            m_O = table.Helmert_O;
            m_Massstab = table.MassstabProjektion;
            m_vTrans = table.Vtranslation;
            m_Zone = table.Zone;
            m_GrosseHalbachse = table.SemiMajorAxis;
            m_e2 = table.SquFirstNumericExcentrity;

            params4h = new p4 { X0 = m_X0, Y0 = m_Y0, A = m_A, O = m_O };
        }       

        /// <summary>
        ///  Applies the parameters computed for the approximation
        ///  to the local/sensor coordinates = reverse transform from local coords to UTM coords
        /// </summary>
        /// <param name="xn">local x coordinate</param>
        /// <param name="yn">local y coordinate</param>
        /// <returns>UTM easting and northing</returns>
        public PointDoubleEN LocalToUtm(double xn, double yn)
        {
            // Inverts xn = X0 + A·e − O·n and yn = Y0 + O·e + A·n by dividing by D = A² + O². With
            // A = 1, O = 0 and X0 = Y0 = 0 this gives e = xn and n = yn. D is zero when A and O
            // are both zero, so Init must have supplied a nonzero pair first.
            double w1, w2;

            //
            // reverse transformation
            //

            //De-rotation
            w1 = -m_Y0 * (m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2))) - m_X0 * (m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)));
            w2 = -m_Y0 * (m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2))) + m_X0 * (m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)));

            //Translation
            double e = w1 + m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * xn + m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * yn;
            double n = w2 - m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * xn + m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * yn;

            return new PointDoubleEN{E=e,N=n };
        }

        /// <summary>
        ///  Converts UTM coordinates to geographic latitude and longitude in degrees
        ///  backward compatibility
        /// </summary>
        /// <param name="E">coordinate East</param>
        /// <param name="N">coordinate North</param>
        public PointDoubleBL ENUTM2BL(double E, double N, int Zone, double a, double E_2)
        {

            // Central meridian in degrees; for example zone 33 gives 3·6 − 3 = 15°.
            double zonemeridian = (Zone - 30) * 6 - 3;

            // Only the 500000 m false easting is removed. The northing is used as the distance
            // from the equator, so the series assume northern-hemisphere values.
            double E_hori = E - 500000;
            double N_hori = N;
            double k0 = 0.9996;
            double right_angle = 57.29577951308232;

            // N1 is the polar radius of curvature a/√(1 − e²), and epsilon is the second
            // eccentricity e′.
            double N1 = a / Math.Sqrt((1 - E_2));
            double epsilon = Math.Sqrt(E_2 / (1 - E_2));
            // Footpoint latitude in radians for this northing. It is computed from the first
            // eccentricity and the fixed scale 0.9996, not a value from the table.
            double B_Transform = GeographischeBreite(N_hori, Math.Sqrt(E_2), a, 0.9996);

            double tan = Math.Tan(B_Transform);
            // η = e′·cos(Bf), and radiusN is the transverse radius of curvature at the footpoint.
            double nh = Math.Sqrt(Math.Pow(epsilon, 2) * Math.Pow(Math.Cos(B_Transform), 2));
            double radiusN = N1 / Math.Sqrt(1 + Math.Pow(nh, 2));

            double l2_koef = -1 / (2 * Math.Pow(k0, 2) * Math.Pow(radiusN, 2)) * tan * (1 + Math.Pow(nh, 2));
            double l4_koef = 1 / (24 * Math.Pow(k0, 4) * Math.Pow(radiusN, 4)) * tan * (5 + 3 * Math.Pow(tan, 2) + 6 * Math.Pow(nh, 2) * (1 - Math.Pow(tan, 2)));
            double l6_koef = -1 / (720 * Math.Pow(k0, 6) * Math.Pow(radiusN, 6)) * tan * (61 + 90 * Math.Pow(tan, 2) + 45 * Math.Pow(tan, 4));
            double l_koef = 1 / (k0 * radiusN * Math.Cos(B_Transform));
            double l3_koef = -1 / (6 * Math.Pow(k0, 3) * Math.Pow(radiusN, 3) * Math.Cos(B_Transform)) * (1 + 2 * Math.Pow(tan, 2) + Math.Pow(nh, 2));
            double l5_koef = 1 / (120 * Math.Pow(k0, 5) * Math.Pow(radiusN, 5) * Math.Cos(B_Transform)) * (5 + 28 * Math.Pow(tan, 2) + 24 * Math.Pow(tan, 4));

            // Longitude adds odd powers of the reduced easting around the central meridian, and
            // latitude adds even powers around the footpoint. Both are converted from radians to
            // degrees.
            double Laenge = (zonemeridian / right_angle + l_koef * E_hori + l3_koef * Math.Pow(E_hori, 3) + l5_koef * Math.Pow(E_hori, 5)) * right_angle;
            double Breite = (B_Transform + l2_koef * Math.Pow(E_hori, 2) + l4_koef * Math.Pow(E_hori, 4) + l6_koef * Math.Pow(E_hori, 6)) * right_angle;
            return new PointDoubleBL { B = Breite, L = Laenge };

        }

        /// <summary>
        /// Divides the northing by the scale and by arc, the series factor that turns meridian
        /// length into an angle σ, then adds sin 2σ, 4σ and 6σ corrections. The parameter e is the
        /// first eccentricity, and nh is derived from it as the second.
        /// </summary>
        private double GeographischeBreite(double H, double e, double a, double mh)
        {
            double N1 = a / Math.Sqrt(1 - Math.Pow(e, 2));
            double nh = Math.Sqrt(Math.Pow(e, 2) / (1 - Math.Pow(e, 2)));


            double arc = N1 * (1 - 0.75 * Math.Pow(nh, 2) + 0.703125 * Math.Pow(nh, 4) - 0.68359375 * Math.Pow(nh, 6) + 0.67291259765625 * Math.Pow(nh, 8));
            double rechtwinkig = H / (mh * arc);
            double koef_nh2 = 3.0 / 8 * Math.Pow(nh, 2) - 3.0 / 16 * Math.Pow(nh, 4) + 213.0 / 2048 * Math.Pow(nh, 6);

            double koef_nh4 = 21.0 / 256 * Math.Pow(nh, 4) - 21.0 / 256 * Math.Pow(nh, 6);
            double koef_nh6 = 151.0 / 6144 * Math.Pow(nh, 6);

            double Breite = rechtwinkig + koef_nh2 * Math.Sin(2 * rechtwinkig) + koef_nh4 * Math.Sin(4 * rechtwinkig) + koef_nh6 * Math.Sin(6 * rechtwinkig);

            return Breite;
        }
        /// <summary>
        /// Do all steps to convert point coordinate
        /// </summary>
        /// <param name="x">The x-coordinate</param>
        /// <param name="y">the y-coordinate</param>
        /// <returns>
        /// Returns a PointDoubleBL object
        /// (Class Structure.cs)
        /// </returns>
        /// <example>
        /// The following example shows how to use this method
        /// <code>
        /// public void DefaultExample()
        /// {
        ///     double X = 17678.3322;
        ///     double Y = 25470.1324;
        ///     PointDoubleBL blPoint = GetWgs84(X, Y);
        /// }
        /// </code>
        /// </example>
        public PointDoubleBL GetWgs84(double x, double y)
        {
            // Both coordinates are multiplied by the projection scale from Init before the
            // conversion, so a scale of 1 leaves them unchanged. The zone and ellipsoid also come
            // from the static fields.
            PointDoubleEN pEN = LocalToUtm(x, y);

            double nByk0, eByK0;
            nByk0 = pEN.N * m_Massstab;
            eByK0 = pEN.E * m_Massstab;

            return ENUTM2BL(eByK0, nByk0, m_Zone, m_GrosseHalbachse, m_e2);
        }

        public PointDoubleBL GetWgs84KV(double x, double y)
        {

     

            // Local x becomes the northing and y the easting, with no Helmert step, and the
            // hemisphere is always north.
            Global.KV.UTM.Easting = y;
            Global.KV.UTM.Northing = x;
            Global.KV.UTM.Zone =Global.TransformationTable.Zone;
            Global.KV.UTM.Hemisphere = eHemisphere.north;
            Global.KV.UTM.Datum = eDatum.WGS84;
            Global.KV.UTM.Convergence = Global.TransformationTable.MeridianKonvergenz;
            // ToLatLon reads only the zone, hemisphere, easting, northing and datum, so these two
            // settings do not change the result.
            Global.KV.UTM.Scale = Global.TransformationTable.MassstabProjektion;

            // ToLatLon throws on a NaN coordinate, and the LatLon it builds throws when the
            // latitude is outside −80° to 84°.
            Global.KV.LATLON = Global.KV.UTM.ToLatLon();

            sLatLon latLon = new sLatLon { Convergence=Global.KV.LATLON.Convergence, Latitude=Global.KV.LATLON.Latitude, Longitude=Global.KV.LATLON.Longitude, Scale = Global.KV.LATLON.Scale };

            PointDoubleBL blPoint = new PointDoubleBL{ B = latLon.Latitude, L = latLon.Longitude};

            return blPoint;
        }
        clGlobal Global = new clGlobal();
    }
}
