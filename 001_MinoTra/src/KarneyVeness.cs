using System;

namespace MinoTra
{
    /// <summary>
    /// International Journal of Geographical Information Science Vol. 25, No. 7, July 2011, 1007–1030
    /// </summary>
    public class KarneyVeness
    {
        #region Inner Types

        /// <summary>
        /// A UTM position with its zone, hemisphere, datum, and the convergence and scale factor at
        /// that point; ToLatLon runs the Krüger series in reverse.
        /// </summary>
        public class Utm
        {


            /// <summary>
            /// Get and set the zone of the UTM rep.
            /// </summary>
            public int Zone { get; set; }

            /// <summary>
            /// Get and set the hemisphere of the UTM rep.
            /// </summary>
            public eHemisphere Hemisphere { get; set; }

            /// <summary>
            /// Get and set the eastings of the UTM rep.
            /// </summary>
            public double Easting { get; set; }

            /// <summary>
            /// Get and set the northings of the UTM rep.
            /// </summary>
            public double Northing { get; set; }

            /// <summary>
            /// Get and set the datum component of the UTM representation.
            /// </summary>
            public eDatum Datum { get; set; }

            /// <summary>
            /// Get and set the scale factor of the UTM rep.
            /// </summary>
            public double Scale { get; set; }
            public double Convergence { get; set; }
            /// <summary>
            /// Constructor for the utm object
            /// </summary>
            /// <param name="zone">the UTM zone in which the UTM coordinates are situated</param>
            /// <param name="hemisphere">A flag indicating if souther or northern hemisphere</param>
            /// <param name="easting">The easting coordinate</param>
            /// <param name="northing">The northing coordinate</param>
            /// <param name="datum">The datum on which the UTM coordinates are based</param>
            /// <param name="convergence">The meridian convergence</param>
            /// <param name="scale">The scale factor</param>
            public Utm(int zone, eHemisphere hemisphere, double easting, double northing, eDatum datum,double convergence,double scale)
            {
            
                    this.Zone = zone;
                    this.Hemisphere = hemisphere;
                    this.Easting = easting;
                    this.Northing = northing;
                    this.Datum = datum;
                    this.Scale=scale;
                    this.Convergence=convergence;

            }

            internal LatLon ToLatLon()
            {
                int zone = Zone;
                eHemisphere hemisphere=  Hemisphere;
                double UTMEasting = this.Easting;
                double UTMNorthing = this.Northing;
                                
                if (double.IsNaN(UTMEasting)) throw new Exception("Easting is not a number!");
                if (double.IsNaN(UTMNorthing)) throw new Exception("Northing is not a number!");
                //
                // 1. Subtract false eastings and northings
                //
                UTMEasting -= falseEasting;
                // Only southern northings carry the 10,000,000 m false northing, so only they have
                // it removed; northern northings are used as they stand.
                UTMNorthing = hemisphere == eHemisphere.south ? UTMNorthing - falseNorthing : UTMNorthing;

                // Dividing by k0 * A scales metres to the unitless Gauss-Krüger coordinates that
                // the β series expects.
                double eta = UTMEasting / (k0 * A);
                double xi = UTMNorthing / (k0 * A);

                //
                // 2. Calculate xi' and eta'
                //
                double xiPrime = xi;
                // Six terms of the β series take the projected coordinates back to the sphere-like
                // xi' and eta'; β[0] is zero padding so that the index matches the term order.
                for (int j = 1; j <= 6; j++) xiPrime -= β[j] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);

                double etaPrime = eta;
                for (int j = 1; j <= 6; j++) etaPrime -= β[j] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);

                //
                // 3. Calculate sigma
                //
                double sinhEtaPrime = Math.Sinh(etaPrime);
                double sinXiPrime = Math.Sin(xiPrime);
                double cosXiPrime = Math.Cos(xiPrime);

                // tau' is the tangent of the conformal latitude; it gets solved for the geodetic
                // tangent below.
                double taupiPrime = sinXiPrime / Math.Sqrt(sinhEtaPrime * sinhEtaPrime + cosXiPrime * cosXiPrime); // Essentially cosphi*sin(delta_lambda) in spherical trig that can be solved using Equation 8
                double taupi = taupiPrime;

                double sign;
                // Newton iteration for tau from tau'. It stops once a step is under 1e-12, because
                // rounding can keep the step from ever reaching exactly zero.
                do
                {
                    double sinhTaupi = Math.Sinh(e * ATanh(e * taupi / Math.Sqrt(1 + taupi * taupi)));
                    double taupiPrime2 = taupi * Math.Sqrt(1 + sinhTaupi * sinhTaupi) - sinhTaupi * Math.Sqrt(1 + taupi * taupi); //(19)
                    sign = (taupiPrime - taupiPrime2) / Math.Sqrt(1 + taupiPrime2 * taupiPrime2) * (1 + (1 - e * e) * taupi * taupi) / ((1 - e * e) * Math.Sqrt(1 + taupi * taupi));
                    taupi += sign;

                } while (Math.Abs(sign) > 1.0E-12); // Technically, this could be sign == 0, but due to rounding errors this may never happen

                double tau = taupi;

                double phi = Math.Atan(tau);

                //
                // 4. Calculate delta_lambda
                //
                double deltaLambda = Math.Atan2(sinhEtaPrime, cosXiPrime);

                //
                // 5. Calculate latitude and longitude
                //
                //
                // Calculate diagonal scale factor using n(8)
                //
                double k = 1;
                // k and h are the real and imaginary parts of the series derivative; they give
                // both the convergence correction and the scale-factor correction.
                for (int j = 1; j <= 6; j++) k -= 2 * j * β[j] * Math.Cos(2 * j * xi) * Math.Cosh(2 * j * eta);

                //
                // Calculate diagonal scale factor using n(8)
                //
                double h = 0;
                for (int j = 1; j <= 6; j++) h += 2 * j * β[j] * Math.Sin(2 * j * xi) * Math.Sinh(2 * j * eta);

                //
                // Calculate meridian convergence angle
                //

                double psi1 = Math.Atan(Math.Tan(xiPrime) * Math.Tanh(etaPrime));
                double psi2 = Math.Atan2(h, k);
                double convergenceAngle = psi1 + psi2;

                //
                // Calculate scale factor
                //
                double sinPhi = Math.Sin(phi);
                // This variable holds the whole point-scale product built from (19) and the
                // sinh/cos terms; despite its name it is not the cosine of the latitude.
                double cosPhi = Math.Sqrt(1 - e * e * sinPhi * sinPhi) * Math.Sqrt(1 + tau * tau) * Math.Sqrt(sinhEtaPrime * sinhEtaPrime + cosXiPrime * cosXiPrime);
                double ro = A / a / Math.Sqrt(k * k + h * h);
                double scaleFactor = KarneyVeness.k0 * cosPhi * ro;

                //
                // Adjust for central meridian
                //
                double longitudeOrigin = ConvertToRadians((zone - 1) * 6 - 180 + 3);
                deltaLambda += longitudeOrigin;


                //
                // output lat/lon
                //
                double latitude = Math.Round(ConvertToDegrees(phi), 11);
                double longitude = Math.Round(ConvertToDegrees(deltaLambda), 11);
                double convergence= Math.Round(ConvertToDegrees(convergenceAngle), 9);
                double scale= Math.Round(scaleFactor, 12);


                LatLon latlon = new LatLon(latitude, longitude, this.Datum);
                latlon.Convergence = convergence;
                latlon.Scale = scale;
                return latlon;
            }

        }

        /// <summary>
        /// A geographic position in decimal degrees. ToUtm runs the forward Krüger series and picks
        /// the zone, including the Norway and Svalbard exceptions.
        /// </summary>
        internal class LatLon
        {

            /// <summary>
            /// Gets or sets the latitude component in decimal degrees.
            /// </summary>
            public double Latitude { get; set; }

            /// <summary>
            /// Gets or sets the longitude component in decimal degrees.
            /// </summary>
            public double Longitude { get; set; }

            /// <summary>
            /// Gets or sets the datum component.
            /// </summary>
            public eDatum Datum { get; set; }
            public double Convergence { get; set; }
            public double Scale { get; set; }

            /// <summary>
            /// Constructor for LatLon class
            /// </summary>
            /// <param name="lat">the latitude component</param>
            /// <param name="lon">the longitude component</param>
            /// <param name="datum">the datum component</param>
            public LatLon(double lat, double lon, eDatum datum)
            {
                if (double.IsNaN(lat)) throw new Exception("Latitude is not a number!");
                if (double.IsNaN(lon)) throw new Exception("Longitude is not a number!");
                // The range -80 to 84 matches the UTM latitude coverage and also keeps the
                // latitude-band index below inside the band string.
                if (lat < -80 || lat > 84) throw new Exception("Latitude out of range!");
                this.Latitude = lat;
                this.Longitude = lon;
                // The datum argument is not stored; every LatLon is WGS84.
                this.Datum = eDatum.WGS84;

            }

            /// <summary>
            /// Converts LatLon object to a UTM object
            /// </summary>
            /// <returns>Returns a UTM object</returns>
            public Utm ToUtm()
            {

                //
                // Work out the zone of the UTM Coordinate
                //
                int zone = (int)Math.Floor((this.Longitude + 180.0) / 6) + 1;
                double longitudeOrigin = ConvertToRadians((zone - 1) * 6 - 180 + 3);

                // Each band is 8 degrees, starting at 80 S. X is repeated so that 84 N (index 20)
                // still maps to band X.
                string latBand = "CDEFGHJKLMNPQRSTUVWXX";
                char latZone = latBand[(int)Math.Floor(this.Latitude / 8 + 10)];

                // Band V west Norway: zone 32 is widened west to 3 degrees E. Each zone shift also
                // moves the origin 6 degrees so that the easting stays relative to the chosen
                // zone.
                if (zone == 31 && latZone == 'V' && this.Longitude >= 3)
                {
                    zone++;
                    longitudeOrigin += ConvertToRadians(6);
                }

                // In band X (Svalbard), zones 32, 34 and 36 are not used; points go to 31/33,
                // 33/35 or 35/37 split at 9, 21 and 33 degrees E.
                if (zone == 32 && latZone == 'X' && this.Longitude < 9)
                {
                    zone--;
                    longitudeOrigin -= ConvertToRadians(6);
                }

                if (zone == 32 && latZone == 'X' && this.Longitude >= 9)
                {
                    zone++;
                    longitudeOrigin += ConvertToRadians(6);
                }

                if (zone == 34 && latZone == 'X' && this.Longitude < 21)
                {
                    zone--;
                    longitudeOrigin -= ConvertToRadians(6);
                }
                if (zone == 34 && latZone == 'X' && this.Longitude >= 21)
                {
                    zone++;
                    longitudeOrigin += ConvertToRadians(6);
                }

                if (zone == 36 && latZone == 'X' && this.Longitude < 33)
                {
                    zone--;
                    longitudeOrigin -= ConvertToRadians(6);
                }
                if (zone == 36 && latZone == 'X' && this.Longitude >= 33)
                {
                    zone++;
                    longitudeOrigin += ConvertToRadians(6);
                }

                //
                // 1. Convert latitude and longitude to sinusoidal projection using Equation 1-5
                //

                double phi = ConvertToRadians(this.Latitude);
                double delta_lambda = ConvertToRadians(this.Longitude) - longitudeOrigin;  // Make sure the longitude origin is adjusted

                double cosDelta = Math.Cos(delta_lambda);
                double sinDelta = Math.Sin(delta_lambda);

                double taup1 = Math.Tan(delta_lambda);

                double tau = Math.Tan(phi);
                // The conformal-latitude tangent tau' from (19), the same formula the inverse
                // iteration inverts.
                double sinh = Math.Sinh(e * ATanh(e * tau / Math.Sqrt(1 + tau * tau)));
                double taupi = tau * Math.Sqrt(1 + sinh * sinh) - sinh * Math.Sqrt(1 + tau * tau);

                double xiPrime = Math.Atan2(taupi, cosDelta);
                double etaPrime = ASinh(sinDelta / Math.Sqrt(taupi * taupi + cosDelta * cosDelta));

                //
                // 2. Calculate xi and eta using Equations 27 and 26
                //
                double xi = xiPrime;
                // Six α terms take the transverse Mercator coordinates on the sphere to the
                // ellipsoid; α and β must stay a matched pair.
                for (int j = 1; j <= 6; j++) xi += α[j] * Math.Sin(2 * j * xiPrime) * Math.Cosh(2 * j * etaPrime);
                double eta = etaPrime;
                for (int j = 1; j <= 6; j++) eta += α[j] * Math.Cos(2 * j * xiPrime) * Math.Sinh(2 * j * etaPrime);

                double xi2 = k0 * A * xi;
                double eta2 = k0 * A * eta;

                //
                // Calculate diagonal scale factor using n(8)
                //
                double k = 1;
                for (int j = 1; j <= 6; j++) k += 2 * j * α[j] * Math.Cos(2 * j * xiPrime) * Math.Cosh(2 * j * etaPrime);

                //
                // Calculate diagonal scale factor using n(8)
                //
                double h = 0;
                for (int j = 1; j <= 6; j++) h += 2 * j * α[j] * Math.Sin(2 * j * xiPrime) * Math.Sinh(2 * j * etaPrime);

                //
                // Calculate meridian convergence angle
                //
                double psi1 = Math.Atan(taupi / Math.Sqrt(1 + taupi * taupi) * taup1);
                double psi2 = Math.Atan2(h, k);
                double convergenceAngle = psi1 + psi2;

                double sinPhi = Math.Sin(phi);
                double scale = Math.Sqrt(1 - e * e * sinPhi * sinPhi) * Math.Sqrt(1 + tau * tau) / Math.Sqrt(taupi * taupi + cosDelta * cosDelta);
                double ro = A / a * Math.Sqrt(k * k + h * h);
                double scaleFactor = KarneyVeness.k0 * scale * ro;

                //
                // 3. Save eastings and northings 
                //
                double eastings = eta2 + falseEasting;                      // Add false easting using 2.2
                // Only negative northings get the false northing added. A southern point therefore
                // has it added once, and the hemisphere comes separately from the sign of the
                // latitude.
                double northings = xi2; if (northings < 0) northings += falseNorthing; // Check if negative
                eHemisphere hemisphere = this.Latitude >= 0 ? eHemisphere.north : eHemisphere.south;

                eastings = Math.Round(eastings, 6);
                northings = Math.Round(northings, 6);
                double convergance = Math.Round(ConvertToDegrees(convergenceAngle), 9);
                double scaleF = Math.Round(scaleFactor, 12);


                //
                // Build and return the UTM object
                //
                Utm utmConv = new Utm(zone, hemisphere, eastings, northings, this.Datum, convergance, scaleF);
                // This stores the scale and convergence on the LatLon as well as on the returned
                // Utm, so callers can read them from either.
                Scale = scaleF;
                Convergence = convergance;
                return utmConv;
            }
        } 
        #endregion


        #region Constructor(s)
        // Constructor
        public KarneyVeness()
        {
        }

        #endregion

        #region Properties

        public Utm UTM { get; set; }
        internal LatLon LATLON { get; set; }

        #endregion

        #region Public Functions

        /// <summary>
        /// Works out the UTM zone of a position, respecting the special zones of Norway and Svalbard
        /// </summary>
        /// <param name="latitude">latitude in decimal degrees</param>
        /// <param name="longitude">longitude in decimal degrees</param>
        /// <returns>the UTM zone</returns>
        public static int GetZoneKV(double latitude, double longitude)
        {
            // Uses the same zone and band rules as LatLon.ToUtm; these must be kept in step with
            // that method.
            int zone = (int)Math.Floor((longitude + 180.0) / 6) + 1;

            string latBand = "CDEFGHJKLMNPQRSTUVWXX";
            char latZone = latBand[(int)Math.Floor(latitude / 8 + 10)];

            if (zone == 31 && latZone == 'V' && longitude >= 3)
                zone++;

            if (zone == 32 && latZone == 'X' && longitude < 9)
                zone--;

            if (zone == 32 && latZone == 'X' && longitude >= 9)
                zone++;

            if (zone == 34 && latZone == 'X' && longitude < 21)
                zone--;
            if (zone == 34 && latZone == 'X' && longitude >= 21)
                zone++;

            if (zone == 36 && latZone == 'X' && longitude < 33)
                zone--;
            if (zone == 36 && latZone == 'X' && longitude >= 33)
                zone++;

            return zone;
        }

        #endregion

        #region Private Mathematical Functions
        static double ConvertToRadians(double angle)
        {
            return (Math.PI / 180) * angle;
        }


        static double ConvertToDegrees(double angle)
        {
            return (180 / Math.PI) * angle;
        }

        // See Sjoberg, Lars E. 2000. Precis formler For Store og Sma Ellipsoider.
        static double ATanh(double x)
        {
            // This log form of atanh returns infinity at |x| = 1 and NaN beyond it.
            return (Math.Log(1 + x) - Math.Log(1 - x)) / 2;
        }

        static double ASinh(double x)
        {
            return Math.Log(x + Math.Sqrt(x * x + 1));
        }

        #endregion

        #region Datum Parameters

        // WGS 84 Parameters
        static double falseEasting = 500000; // False Easting (m)
        /// <summary>
        /// The false northing is applied to southern hemisphere points only.
        /// </summary>
        static double falseNorthing = 10000000; // False Northing (m)


        // Earth parameters
        static double a = 6378137; // Semimajor axis length (m)
        static double b = 6356752.314245; // Semiminor axis (m)
        /// <summary>
        /// The WGS84 inverse flattening is 298.257223563.
        /// </summary>
        static double f = 0.0033528106647474805; // Flattening of the Earth = 0.003352811
        static double k0 = 0.9996; // Scale factor

        // WGS 84 
        static double e = Math.Sqrt(f * (2 - f)); // Excentricity of the ellipsoid
        static double n = f / (2 - f);
        static double n2 = n * n;
        static double n3 = n * n2;
        static double n4 = n * n3;
        static double n5 = n * n4;
        static double n6 = n * n5;

        // List of constant B coefficients
        static double[] β = {
                        0,   /*    β[0]   */
                        1.0/2 * n - 2.0/3 * n2 + 37.0/96 * n3 -  1.0/360 * n4 - 81.0/512 * n5 + 96199.0/604800 * n6,   /*    β[1]    */
                        1.0/48 * n2 + 1.0/15 * n3 - 437.0/1440 * n4 + 46.0/105 * n5 - 1118711.0/3870720 * n6,    /*    β[2]    */
                        17.0/480 * n3 - 37.0/840 * n4 - 209.0/4480 * n5 + 5569.0/90720 * n6, /*    β[3]    */
                        4397.0/161280 * n4 - 11.0/504 * n5 - 830251.0/7257600 * n6, /*    β[4]    */
                        4583.0/161280 * n5 - 108847.0/3991680 * n6, /*    β[5]    */
                        20648693.0/638668800 * n6   /*    β[6]    */
            };

        // List of constant A coefficients
        static double[] α = {
                        0,   /*    α[0]   */
                        1.0/2 * n - 2.0/3 * n2 + 5.0/16 * n3 +      41.0/180 * n4 - 127.0/288  * n5 + 7891.0/37800 * n6,   /*   α[1]   */
                        13.0/48 * n2 - 3.0/5 * n3 + 557.0/1440 * n4 + 281.0/630 * n5 - 1983433.0/1935360 * n6,   /*  α[2]  */
                        61.0/240 * n3 - 103.0/140 * n4 + 15061.0/26880 * n5 + 167603.0/181440 * n6,   /*   α[3]      */
                        49561.0/161280 * n4 - 179.0/168 * n5 + 6601661.0/7257600 * n6,    /*   α[4]  */
                        34729.0/80640 * n5 - 3418889.0/1995840 * n6,     /*   α[5]  */
                        212378941.0/319334400 * n6                 /*  α[6]     */
                    };

        // See page 8. 
        static double A = a / (1 + n) * (1 + 1.0 / 4 * n2 + 1.0 / 64 * n4 + 1.0 / 256 * n6);

        #endregion
    }
}
