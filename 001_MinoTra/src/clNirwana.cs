/*
 * Builds a loc file for one WGS84 point. CreateLoc checks the target path, converts the point to
 * decimal degrees and picks a UTM zone. CreateNirwanaStructure then replaces
 * Global.TransformationTable with an identity Helmert setup on WGS84 constants. The point is
 * projected with clUtm to get the projection scale and meridian convergence, which are stored in
 * the table according to the loc type, and the table is serialized to the path. The table is
 * shared between the two methods, so CreateNirwanaStructure must run before InitProjection reads
 * the zone from it.
 */
using System;
using MinoTra;

namespace MinoTra
{
    class clNirwana
    {

        /// <summary>
        /// create the loc-file
        /// </summary>
        /// <param name="locType"></param>
        /// <param name="zone"></param>
        /// <param name="respectScale"></param>
        /// <param name="vTranslation"></param>
        /// <param name="stdDev"></param>
        /// <param name="point"></param>
        /// <param name="locPath"></param>
        /// <param name="format"></param>
        /// <param name="heightMode"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CreateLoc(eLocType locType, int zone, bool respectScale, double vTranslation, double stdDev, sWGS84 point,ref string locPath, eAngleFormat format, eHeightMode heightMode, out string msg)
        {
            // lbh2utm2 fills both of these by reference; the defaults 1 and 0 mean no scale change
            // and no convergence.
            double massstabProjektion = 1;
            double meridianConvergenz = 0;
            //
            // Check if path exists and build oOnly if envvar exists
            //
            if (!clGlobal.CheckPath(locPath, ref locPath, heightMode.ToStringValue(), "utm", out msg))
            {
                // CheckPath gets locPath by reference, so the caller's path can change. On failure
                // msg is set, no table is built and nothing is written.
                return false;
            }

            int calcZone = zone;
            // X holds latitude and Y holds longitude, which is why the projection call below
            // passes Y first.
            PointDouble ptTemp = new PointDouble { X = point.Latitude, Y = point.Longitude };
            // Degree-minute input is converted to decimal first, since GetZone and the projection
            // work on decimal degrees. A zone of -1 means the zone is derived from the point.
            if (format == eAngleFormat.degreeMinutes)
            {
                ptTemp = Global.DegMin2Decimal(ptTemp);
            }
            if (zone == -1)
            {
                calcZone = Global.GetZone((new sWGS84 { Latitude = ptTemp.X, Longitude = ptTemp.Y, Altitude = point.Altitude }));
            }

            //
            // Create Base structure
            //
            CreateNirwanaStructure(locType, calcZone, vTranslation, stdDev, heightMode);

            //
            // create UTM-Point
            //
            double radtodeg = (180 / Math.PI);
            // This is (zone − 30)·6 − 3 degrees converted to radians. Zone 32 gives 2·6 − 3 = 9°,
            // the middle of the 6° to 12° strip.
            double centralMeridian = ((((double)Global.TransformationTable.Zone) - 30) * 6 - 3) / radtodeg;
            UTM.InitProjection(centralMeridian, Global.TransformationTable.SquFirstNumericExcentrity, Global.TransformationTable.SemiMajorAxis, Global.TransformationTable.ScaleMiddleMeridian, this.Global);
            PointDouble en = UTM.lbh2utm2(calcZone, ptTemp.Y, ptTemp.X, ref massstabProjektion, true, ref meridianConvergenz);

            //
            // set Table to losctl and dump result to the file
            //
            if (locType == eLocType.local)
            {
                // A local loc keeps the computed projection scale. Both UTM variants force the
                // scale to 1 and keep only the convergence. Any other loc type keeps the 1 and 0
                // set by CreateNirwanaStructure.
                Global.TransformationTable.MassstabProjektion = massstabProjektion;
                Global.TransformationTable.MeridianKonvergenz = meridianConvergenz;
            }
            else if (locType == eLocType.utmWithoutZone || locType == eLocType.utmWithZone)
            {
                Global.TransformationTable.MassstabProjektion = 1;
                Global.TransformationTable.MeridianKonvergenz = meridianConvergenz;
            }

            try
            {
                //
                // write Nirwana Structure
                //
                LocSerialize.SerializeToXML(Global.TransformationTable, locPath);
            }
            catch (Exception ex)
            {
                // A serialization error is reported through msg and a false result instead of
                // being thrown to the caller.
                msg = ex.Message;
                return false;
            }
            return true;
            }

        private void CreateNirwanaStructure(eLocType locType, int zone, double vTranslation, double stdDev, eHeightMode heightMode)
            {
            // A new table replaces any earlier one, so values from a previous CreateLoc call do
            // not carry over.
            Global.TransformationTable = new OBMENO_xml();
            Global.TransformationTable.DateTime = DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");
            Global.TransformationTable.Helmert_X0 = 0;
            Global.TransformationTable.Helmert_Y0 = 0;
            Global.TransformationTable.Helmert_A = 1;
            Global.TransformationTable.Helmert_O = 0;
            Global.TransformationTable.Helmert_Massstab = 1;
            Global.TransformationTable.Vtranslation = vTranslation;
            Global.TransformationTable.StdAbweichung = stdDev;
            Global.TransformationTable.Rotation = 0;
            Global.TransformationTable.MassstabProjektion = 1.0;
            // WGS84 UTM constants: the central-meridian scale 0.9996, the semi-major axis in
            // metres and the squared first eccentricity.
            Global.TransformationTable.ScaleMiddleMeridian = 0.9996;
            Global.TransformationTable.SemiMajorAxis = 6378137.0;
            Global.TransformationTable.SquFirstNumericExcentrity = 0.0066943800229;
            Global.TransformationTable.Zone = zone;
            Global.TransformationTable.MeridianKonvergenz = 0;
            Global.TransformationTable.COG_X = 0;
            Global.TransformationTable.COG_Y = 0;
            Global.TransformationTable.E1 = 0;
            Global.TransformationTable.E2 = 0;
            if (locType == eLocType.utmWithZone)
                Global.TransformationTable.ShowZone = true;
            else
                Global.TransformationTable.ShowZone = false;
            Global.TransformationTable.HeightMode = heightMode;
            // For GCG2016 the vTranslation argument is overwritten with a fixed value.
            if (heightMode == eHeightMode.GCG2016)
                Global.TransformationTable.Vtranslation = 9999.999;
        }
        clGlobal Global = new clGlobal();
        clUtm UTM = new clUtm();
    }
}
