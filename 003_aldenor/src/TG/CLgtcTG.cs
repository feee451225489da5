/*
 * Provides static 2D geometry helpers: tolerance-based comparisons, angle conversion through a
 * quadrant-based pseudo-angle, intersections and common tangents of lines and circles, and
 * point-in-polygon tests on linked vertex lists. Most comparisons go through the PARM methods,
 * which read the shared georoundoff tolerance, so changing that property changes the results of
 * nearly everything below. Many methods report errors through the static geostatus value: they
 * reset it to 0 on entry and set a numeric code on failure, so callers must read it right after
 * the call. CreatePoly2D builds a polygon into a link_list_hdr, and tg_orderpolygon reorders it to
 * start at its lowest vertex. tg_inpolygon and tg_inonpolygon then cast a horizontal ray through
 * xx_inside, whose crossing parity decides inside or outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using aldenor.GEO;
using aldenor.TG;

namespace aldenor.TG
{
    public class CLgtcTG
    {
        #region variable-definition
        /// <summary>
        /// Status code of the last call that sets it. 0 means success; the codes set below are 1
        /// (bad gmode), 2 (coincident points in arcangle), 4 (zero-length direction), 16
        /// (coincident circle centres), 19 (pseudo-angle out of range), 20 (negative pseudo-angle)
        /// and 40 (null polygon).
        /// </summary>
        private static int m_nGeoStatus;
        /// <summary>
        /// Absolute tolerance for every PARM comparison and also the factor of their relative term.
        /// At a magnitude of 1000 the effective band is about 1e-7 + 1e-4.
        /// </summary>
        private static double m_dGeoRoundoff = 0.0000001;
        /// <summary>
        /// Kept at twice m_dGeoRoundoff by the georoundoff setter; writing the field directly would
        /// break that pairing.
        /// </summary>
        private static double m_dGeoRoundoff2 = 0.0000002;

        const int X = 0;
        const int Y = 1;
        const int Z = 2;

        private const double ARADIAN = 57.2957795131;/* 180 / PI */
        private const double PI = 3.141592653589793;

        /// <summary>
        /// Multiples of 45 degrees in radians; RADIAN360 is the wrap length when quadrant
        /// normalises radian angles.
        /// </summary>
        public const double RADIAN45 = 0.78539816339744828;
        public const double RADIAN90 = 1.5707963267948966;
        public const double RADIAN135 = 2.3561944901923448;
        public const double RADIAN180 = 3.1415926535897931;
        public const double RADIAN225 = 3.9269908169872414;
        public const double RADIAN270 = 4.71238898038469;
        public const double RADIAN315 = 5.4977871437821382;
        public const double RADIAN360 = 6.283185307179586;

        /// <summary>
        /// Describes where an intersection lies relative to two segments. The values 0 to 8 equal
        /// the integer where code of intersect_ls_where, and None (-1) is the code left when the
        /// lines are parallel.
        /// </summary>
        public enum aldenorIntersectionPosition
        {
            None = -1,
            OnBothLines = 0,
            OnLine1BeforeL2,
            OnLine1BehindL2,
            BeforeLine1OnLine2,
            BeforeLine1BeforeL2,
            BeforeLine1BehindL2,
            BehindLine1OnLine2,
            BehindLine1BeforeL2,
            BehindLine1BehindL2,

        }
        #endregion variable-definition

        #region properties
        /// <summary>
        /// Shared by all methods; because most of them reset it to 0 first, any later call
        /// overwrites an earlier error code.
        /// </summary>
        public static int geostatus { get { return m_nGeoStatus; } set => m_nGeoStatus = value; }
        public static double georoundoff
        {
            get => m_dGeoRoundoff;
            set
            {
                m_dGeoRoundoff = value;
                m_dGeoRoundoff2 = value + value;
            }
        }
        #endregion properties

        internal static void setgeostatus(int nValue)
        {
            m_nGeoStatus = nValue;
        }
        /// <summary>
        /// Splits dValue into its floor and the remainder, so the fraction is in [0,1) even for
        /// negatives: -1.25 gives dPart = -2 and returns 0.75. angleparmtan uses it to separate a
        /// pseudo-angle's quadrant index from its in-quadrant part.
        /// </summary>
        public static double modf(double dValue, out double dPart)
        {
            double dFraction = dValue - (dPart = Math.Floor(dValue));
            return dFraction;

        }

        #region PARMMacros
        /// <summary>
        /// Equality within roundoff plus roundoff times |parm2|. Only parm2 feeds the relative
        /// term, so PARMEQ(a, b) and PARMEQ(b, a) can differ for values of different size. With
        /// roundoff 1e-7, PARMEQ(1000.00005, 1000) allows about 1.001e-4 and returns true.
        /// </summary>
        public static bool PARMEQ(double parm1, double parm2)
        {
            if (Math.Abs(parm1 - parm2) <= georoundoff + georoundoff * (Math.Abs(parm2)))
                return (true);
            return (false);
        }
        /// <summary>
        /// True when parm1 is at least parm2 minus the mixed tolerance, so values just below parm2
        /// still count; this is the exact negation of PARMLT.
        /// </summary>
        public static bool PARMGE(double parm1, double parm2)
        {
            if (parm1 >= (parm2 - (georoundoff + georoundoff * (Math.Abs(parm2)))))
                return (true);
            return (false);
        }
        /// <summary>
        /// Greater by more than the tolerance; a value within the band is not greater, which makes
        /// this the exact negation of PARMLE.
        /// </summary>
        public static bool PARMGT(double parm1, double parm2)
        {
            if (parm1 > (parm2 + (georoundoff + georoundoff * (Math.Abs(parm2)))))
                return (true);
            return (false);
        }
        public static bool PARMLE(double parm1, double parm2)
        {
            if (parm1 <= (parm2 + (georoundoff + georoundoff * (Math.Abs(parm2)))))
                return (true);
            return (false);
        }
        public static bool PARMLT(double parm1, double parm2)
        {
            if (parm1 < (parm2 - (georoundoff + georoundoff * (Math.Abs(parm2)))))
                return (true);
            return (false);
        }
        public static bool PARMNE(double parm1, double parm2)
        {
            if (Math.Abs(parm1 - parm2) > georoundoff + georoundoff * (Math.Abs(parm2)))
                return (true);
            return (false);
        }
        /// <summary>
        /// Zero tests use only the absolute roundoff with no relative term, so their band is the
        /// same at every magnitude.
        /// </summary>
        public static bool PARMZERO(double parm)
        {
            if (Math.Abs(parm) <= georoundoff)
                return (true);
            return (false);
        }
        /// <summary>
        /// The sign tests share that absolute band: GEZERO and LTZERO negate each other, as do
        /// GTZERO and LEZERO.
        /// </summary>
        public static bool PARMGEZERO(double parm)
        {
            if (parm >= (0.0 - georoundoff))
                return (true);
            return (false);
        }
        public static bool PARMGTZERO(double parm)
        {
            if (parm > georoundoff)
                return (true);
            return (false);
        }
        public static bool PARMLEZERO(double parm)
        {
            if (parm <= georoundoff)
                return (true);
            return (false);
        }
        public static bool PARMLTZERO(double parm)
        {
            if (parm < (0.0 - georoundoff))
                return (true);
            return (false);
        }
        public static bool PARMNOTZERO(double parm)
        {
            if (Math.Abs(parm) > georoundoff)
                return (true);
            return (false);
        }
        #endregion PARMMacros

        #region unit_macros
        public static void settozero(double parm1)
        {
            if (PARMZERO(parm1))
                parm1 = 0.0;
        }
        /// <summary>
        /// Returns 0 rather than dividing when x is within roundoff of zero, so a degenerate
        /// divisor yields 0 instead of infinity.
        /// </summary>
        public static double inverse(double x)
        {
            if (PARMZERO(x))
                return (0.0);
            return (1.0 / x);
        }
        /// <summary>
        /// Returns num1 only when it exceeds num2 by more than the tolerance; ties within the band
        /// return num2. The polygon tests pass the running maximum as num2, starting from
        /// double.MinValue.
        /// </summary>
        internal static double gu_max_number(double num1, double num2)
        {
            if (PARMGT(num1, num2))
                return (num1);
            return (num2);
        }
        /// <summary>
        /// Compares only X and Y, each against the absolute roundoff; Z is ignored.
        /// </summary>
        public static bool samepnt(Point3D p1, Point3D p2)
        {
            if (PARMZERO(p1.X - p2.X) && PARMZERO(p1.Y - p2.Y))
                return (true);
            return (false);
        }
        #endregion unit_macros

        #region angles
        /// <summary>
        /// Planar distance; tantwocircles compares it against the radii.
        /// </summary>
        public static double distance(Point3D p1, Point3D p2)
        {
            return (p1.Distance2D(p2));
        }
        /// <summary>
        /// Direction angle of the vector from cp to ep. It first builds a pseudo-angle in [0,4):
        /// the integer part is the quadrant index minus one, and the fraction is the tangent of
        /// half the angle inside that quadrant. Example: ep - cp = (1,1) is in quadrant 1, dTmp =
        /// 1, tanhalfangle gives about 0.4142, and gmode 1 turns that into 45. The gmode codes here
        /// are shifted by one from angleparmtan's.
        /// </summary>
        public static double arcangle(int gmode, Point3D cp, Point3D ep)
        {
            double generalangle, parmtan;
            Point3D p1 = new Point3D();
            CLgtcTG.geostatus = 0;      //arcangle() : geostatus == 0 says we ok till now
            parmtan = 0.0;
            double dDeltaX, dDeltaY;
            dDeltaX = ep.X - cp.X; dDeltaY = ep.Y - cp.Y;
            // Coincident points have no direction, so status 2 is set and the method falls through
            // to return 0.0.
            if (PARMZERO(dDeltaX) && PARMZERO(dDeltaY))
            {
                setgeostatus(2);
                parmtan = 0.0;
            }
            else
            {
                generalangle = 0.0;

                p1.X = dDeltaX;
                p1.Y = dDeltaY;
                int nQu;
                // The quadrant comes from the signs of the difference vector (quadrant mode 0,
                // where generalangle is ignored). The call also resets geostatus to 0.
                nQu = quadrant(0, generalangle, p1);
                double dTmp;
                switch (nQu)
                {
                    // In each quadrant the ratio is built to be non-negative and to grow with the
                    // angle from that quadrant's start axis. A near-zero divisor means the vector
                    // lies on the next axis, so the pseudo-angle becomes the next whole number;
                    // for example, (0,5) gives 1.0.
                    case 1:
                        if (PARMGTZERO(dDeltaX))
                        {
                            dTmp = dDeltaY / dDeltaX;
                            parmtan = tanhalfangle(dTmp);
                        }
                        else
                            parmtan = 1.0;
                        break;
                    // Example: (-1,1) gives -dX/dY = 1, so parmtan = 1 + 0.4142, which
                    // angleparmtan turns into 135 degrees.
                    case 2:
                        if (PARMGTZERO(dDeltaY))
                        {
                            dTmp = -dDeltaX / dDeltaY;
                            parmtan = 1.0 + tanhalfangle(dTmp);
                        }
                        else
                            parmtan = 2.0;
                        break;
                    case 3:
                        if (PARMLTZERO(dDeltaX))
                        {
                            dTmp = dDeltaY / dDeltaX;
                            parmtan = 2.0 + tanhalfangle(dTmp);
                        }
                        else
                            parmtan = 3.0;
                        break;
                    case 4:
                        if (PARMLTZERO(dDeltaY))
                        {
                            dTmp = -dDeltaX / dDeltaY;
                            parmtan = 3.0 + tanhalfangle(dTmp);
                        }
                        else
                            parmtan = 0.0;
                        break;
                }
                // Mode 0 returns the pseudo-angle itself. Modes 1 to 3 pass 0 to 2 to
                // angleparmtan, which resets geostatus again. Any other gmode sets status 1 and
                // falls through to 0.0.
                switch (gmode)
                {
                    case 0:     // parmtan
                        return (parmtan);
                    case 1:     // degree
                        return (angleparmtan(0, parmtan));
                    case 2:     // rad
                        return (angleparmtan(1, parmtan));
                    case 3:     // gon
                        return (angleparmtan(2, parmtan));
                    default:
                        setgeostatus(1);     //arcangle() : wrong parameter for gmode
                        break;
                }
            }
            return (0.0);
        }
        /// <summary>
        /// Turns a pseudo-angle back into degrees (gmode 0), radians (1) or gon (2). Values at or
        /// below roundoff give 0.0, with status 20 when clearly negative. Larger values are reduced
        /// below 4 and split by modf, and the fraction f becomes 2·atan(f), the angle inside the
        /// quadrant. Example: 2.4142 leaves f = 0.4142, 2·atan(0.4142) ≈ 0.785 rad = 45 degrees,
        /// and the index 2 adds 180, giving 225.
        /// </summary>
        public static double angleparmtan(int gmode, double tha)
        {
            setgeostatus(0);          // angleparmtan() : geostatus == 0 says, we are ok
            double parmtan = tha;
            if (PARMLEZERO(parmtan))
            {
                if (PARMZERO(parmtan))
                    return (0.0);
                else
                {
                    setgeostatus(20);  //angleparmtan() : parmtan <= 0    
                    return (0.0);
                }
            }
            else
            {
                // Pseudo-angles repeat every 4 units, one full turn, so 5.4142 and 1.4142 both
                // mean 135 degrees.
                while (PARMGE(parmtan, 4.0))
                    parmtan = parmtan - 4.0;
                double angle, tmp, tmp1;
                tmp1 = modf(parmtan, out tmp);
                tmp = Math.Atan(tmp1) * 2.0;
                switch (gmode)
                {
                    case 0:     // degree
                        angle = degrees(tmp);
                        // The quadrant offset is picked by tolerant range checks on the reduced
                        // value, one quarter turn per whole unit: 90, 180 or 270 here.
                        if (PARMLT(parmtan, 1.0))
                            return (angle);
                        else if ((PARMGE(parmtan, 1.0)) && (PARMLT(parmtan, 2.0)))
                            return (90.0 + angle);
                        else if ((PARMGE(parmtan, 2.0)) && (PARMLT(parmtan, 3.0)))
                            return (180.0 + angle);
                        else if ((PARMGE(parmtan, 3.0)) && (PARMLT(parmtan, 4.0)))
                            return (270.0 + angle);
                        else
                        {
                            setgeostatus(19); //angleparmtan() : geostatus == 19 says, that degree value not in [0...360]
                            return (0.0);
                        }
                    case 1:     // rad
                        if (PARMLT(parmtan, 1.0))
                            return (tmp);
                        else if ((PARMGE(parmtan, 1.0)) && (PARMLT(parmtan, 2.0)))
                            return (RADIAN90 + tmp);
                        else if ((PARMGE(parmtan, 2.0)) && (PARMLT(parmtan, 3.0)))
                            return (PI + tmp);
                        else if ((PARMGE(parmtan, 3.0)) && (PARMLT(parmtan, 4.0)))
                            return (RADIAN270 + tmp);
                        else
                        {
                            setgeostatus(19);
                            return (RADIAN270 + tmp);
                        }
                    case 2:     // gon
                        // grad converts the in-quadrant radians here, and the quarter-turn offsets
                        // in this mode are 100, 200 and 300.
                        angle = grad(tmp);
                        if (PARMLT(parmtan, 1.0))
                            return (angle);
                        else if ((PARMGE(parmtan, 1.0)) && (PARMLT(parmtan, 2.0)))
                            return (100.0 + angle);
                        else if ((PARMGE(parmtan, 2.0)) && (PARMLT(parmtan, 3.0)))
                            return (200.0 + angle);
                        else if ((PARMGE(parmtan, 3.0)) && (PARMLT(parmtan, 4.0)))
                            return (300.0 + angle);
                        else
                        {
                            setgeostatus(19);
                            return (0.0);
                        }
                }
                setgeostatus(1);      // angleparmtan() : gmode wrong value
                return (0.0);
            }
        }
        /// <summary>
        /// Given t = tan(a), returns tan(a/2) through the identity (sqrt(1 + t²) - 1) / t. For the
        /// non-negative ratios arcangle passes, this stays in [0,1). Example: t = 1 gives sqrt(2) -
        /// 1 ≈ 0.4142. A near-zero t returns 0 instead of dividing by zero.
        /// </summary>
        public static double tanhalfangle(double tanparm)
        {
            if (PARMZERO(tanparm))
                return (0.0);
            return (((Math.Sqrt((1.0 + tanparm * tanparm)) - 1.0)) / tanparm);
        }
        /// <summary>
        /// Returns a quadrant number from 1 to 4 and resets geostatus to 0. gmode 0 reads the signs
        /// of p1 and ignores angle. gmode 1 reads angle as a pseudo-angle, 2 as degrees, and any
        /// other value as radians; those modes ignore p1.
        /// </summary>
        public static int quadrant(int gmode, double angle, Point3D p1)
        {
            setgeostatus(0);          // quadrant() : geostatus == 0 says, we are ok
            double tmp;
            switch (gmode)
            {
                // Axis points are assigned as follows: (5,0) and (0,5) give 1, (-5,0) gives 2, and
                // (0,-5) falls through to 4.
                case 0:     // point
                    if (PARMGEZERO(p1.X) && PARMGEZERO(p1.Y))
                        return (1);
                    else if (PARMLTZERO(p1.X) && PARMGEZERO(p1.Y))
                        return (2);
                    else if (PARMLTZERO(p1.X) && PARMLTZERO(p1.Y))
                        return (3);
                    return (4);
                case 1:     // parmtan
                    // Pseudo-angles are wrapped into [0,4) first, and each whole unit is one
                    // quadrant.
                    tmp = angle;
                    while (PARMLTZERO(tmp))
                        tmp = tmp + 4.0;
                    while (PARMGE(tmp, 4.0))
                        tmp = tmp - 4.0;
                    if (PARMLT(tmp, 1.0))
                        return (1);
                    if (PARMLT(tmp, 2.0))
                        return (2);
                    if (PARMLT(tmp, 3.0))
                        return (3);
                    if (PARMGE(tmp, 3.0))
                        return (4);
                    break;
                case 2:     // degree
                    // After wrapping into [0,360), each quadrant includes its upper bound: 0 and
                    // 90 give 1, 180 gives 2, 270 gives 3, and anything above 270 gives 4.
                    tmp = angle;
                    while (PARMLTZERO(tmp))
                        tmp = tmp + 360.0;
                    while (PARMGE(tmp, 360.0))
                        tmp = tmp - 360.0;
                    if (PARMGEZERO(tmp) && PARMLE(tmp, 90.0))
                        return (1);
                    if (PARMGT(tmp, 90.0) && PARMLE(tmp, 180.0))
                        return (2);
                    if (PARMGT(tmp, 180.0) && PARMLE(tmp, 270.0))
                        return (3);
                    return (4);
                default:    // rad
                    // Same rule in radians, with RADIAN90, PI and RADIAN270 as the inclusive upper
                    // bounds.
                    tmp = angle;
                    while (PARMLTZERO(tmp))
                        tmp = tmp + RADIAN360;
                    while (PARMGE(tmp, RADIAN360))
                        tmp = tmp - RADIAN360;
                    if (PARMGEZERO(tmp) && PARMLE(tmp, RADIAN90))
                        return (1);
                    if (PARMGT(tmp, RADIAN90) && PARMLE(tmp, PI))
                        return (2);
                    if (PARMGT(tmp, PI) && PARMLE(tmp, RADIAN270))
                        return (3);
                    return (4);

            }
            return (0);
        }
        public static double degrees(double angle)
        {
            return (angle * ARADIAN);
        }
        /// <summary>
        /// Multiplies a radian value by a fixed factor; angleparmtan's gon mode uses it for the
        /// angle inside a quadrant.
        /// </summary>
        public static double grad(double angle)
        {
            return (angle * 63.66197723676);
        }
        public static double RADIANS(double angle)
        {
            return (angle * 0.01745329252);
        }
        /// <summary>
        /// Fixed-factor scaling that GonToRadMath applies as its last step.
        /// </summary>
        public static double RADIANSG(double angle)
        {
            return (angle * 0.01570796326795);
        }
        /// <summary>
        /// Reflects the input and shifts it by 100 (dGrad = 100 - dWklGon), adds one 400-unit turn
        /// when the result is negative, then scales with RADIANSG. Example: 100 becomes 0, and 150
        /// becomes -50, wrapped to 350. A single wrap brings inputs above -300 and up to 500 into
        /// [0,400).
        /// </summary>
        public static double GonToRadMath(double dWklGon)
        {
            double dGrad;
            dGrad = 100.0 - dWklGon;
            if (dGrad < 0.0)
                dGrad = dGrad + 400.0;
            return CLgtcTG.RADIANSG(dGrad);
        }
        #endregion angles

        #region intersection
        /// <summary>
        /// Intersects circle c1 with the segment p1–p2 and returns true when at least one
        /// intersection lies on the segment, with the count in nrint. The line is put in
        /// unit-direction parametric form. The centre's signed distance and foot-point parameter
        /// then give up to two candidate points, and inbetween keeps those inside the segment's
        /// box. With two hits, intp1 is the one nearer p1; results take c1's Z.
        /// </summary>
        public static bool intcircleln_ls(CIRCLE_2D c1, Point3D p1, Point3D p2, Point3D intp1, Point3D intp2, out int nrint)
        {
            double dA, dB, dC, dDelta, dDeltaX, dDeltaY, d1, d2, dTmp;
            PM_LINE_2D ple = new PM_LINE_2D();
            LINE_2D l = new LINE_2D();

            nrint = 0;
            ple.xo = 0.0;
            ple.yo = 0.0;
            ple.dx = 0.0;
            ple.dy = 0.0;
            // l is used for the inbetween box tests and afterwards as scratch space when the two
            // hits are swapped.
            l.p1.X = p1.X;// set points into LINE_2D-struct
            l.p1.Y = p1.Y;
            l.p2.X = p2.X;
            l.p2.Y = p2.Y;
            // lineeq_ple puts the origin at p1 and the unit direction from p2 toward p1, so a
            // parameter is a signed distance from p1 along that direction.
            lineeq_ple(p1, p2, ple, true);
            dDeltaX = c1.cp.X - ple.xo;
            dDeltaY = c1.cp.Y - ple.yo;
            // With a unit direction this cross product is the signed perpendicular distance from
            // the centre to the line. dDelta = r² - distance² is negative when the line misses the
            // circle.
            dC = ple.dx * dDeltaY - ple.dy * dDeltaX;
            dDelta = c1.rad * c1.rad - dC * dC;
            if (PARMLTZERO(dDelta))
                return false;
            // This dot product is the parameter of the foot of the perpendicular from the centre;
            // intersections lie at that parameter plus or minus sqrt(dDelta).
            dC = ple.dx * dDeltaX + ple.dy * dDeltaY;
            if (PARMZERO(dDelta))
            {	// one point on circle
                intp1.X = ple.xo + ple.dx * dC;
                intp1.Y = ple.yo + ple.dy * dC;
                intp1.Z = c1.cp.Z;
                if (inbetween(l, intp1))
                    nrint = 1;
            }
            else
            {	// two points on circle
                // Example: centre (0,0), r = 5, p1 = (-10,3), p2 = (10,3). The direction is
                // (-1,0), the distance 3, dDelta 16 and the foot parameter -10, so dA = -14 and dB
                // = -6 give (4,3) and (-4,3).
                dDelta = Math.Sqrt(dDelta);
                dA = dC - dDelta;   // parameters of intersection points
                dB = dC + dDelta;
                intp1.X = ple.xo + ple.dx * dA;
                intp1.Y = ple.yo + ple.dy * dA;
                intp1.Z = c1.cp.Z;
                intp2.X = ple.xo + ple.dx * dB;
                intp2.Y = ple.yo + ple.dy * dB;
                intp2.Z = c1.cp.Z;
                if (inbetween(l, intp1))
                    nrint++;
                // If only the second candidate is on the segment it is copied into intp1, so intp1
                // holds the first reported point. With a single hit, intp2 still holds a candidate
                // that is off the segment.
                if (inbetween(l, intp2))
                {
                    if (nrint == 0)
                    {
                        intp1.X = intp2.X;
                        intp1.Y = intp2.Y;
                        intp1.Z = c1.cp.Z;
                    }
                    else
                    {
                        // Both hits are on the segment, so they are ordered by distance from p1.
                        // In the example above, (4,3) is 14 away and (-4,3) is 6, so they swap and
                        // intp1 becomes (-4,3).
                        dDeltaX = p1.X - intp1.X;
                        dDeltaY = p1.Y - intp1.Y;
                        d1 = Math.Sqrt(dDeltaX * dDeltaX + dDeltaY * dDeltaY);
                        dDeltaX = p1.X - intp2.X;
                        dDeltaY = p1.Y - intp2.Y;
                        d2 = Math.Sqrt(dDeltaX * dDeltaX + dDeltaY * dDeltaY);
                        if (d2 < d1)
                        {
                            l.p1.X = intp1.X;
                            l.p1.Y = intp1.Y;
                            intp1.X = intp2.X;
                            intp1.Y = intp2.Y;
                            intp1.Z = c1.cp.Z;
                            intp2.X = l.p1.X;
                            intp2.Y = l.p1.Y;
                            intp1.Z = c1.cp.Z;
                        }
                    }
                    nrint++;
                }
            }
            if (nrint > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Intersects c1 with the unbounded line ple by the same distance and foot-point method,
        /// after normal_ple scales the direction to unit length. Returns false when the direction
        /// has zero length (status 4) or the line misses. Otherwise nrint is 1 for a tangent,
        /// giving the foot point, or 2. Z of the results is not written. tantwocircles relies on
        /// the tangent case to get touching points.
        /// </summary>
        public static bool intcircleln_ple(CIRCLE_2D c1, PM_LINE_2D ple, Point3D intp1, Point3D intp2, out int nrint)
        {
            setgeostatus(0);     // intcircleln_ple() : geostatus == 0 says, we are ok

            nrint = 0;
            double dA, dB, dC, dDelta, dDeltaX, dDeltaY;
            PM_LINE_2D l = ple;

            normal_ple(l);
            // normal_ple reports a zero direction only through geostatus, so the status has to be
            // read before anything else resets it.
            if (geostatus != 0)
                return false;

            dDeltaX = c1.cp.X - l.xo;
            dDeltaY = c1.cp.Y - l.yo;
            dC = l.dx * dDeltaY - l.dy * dDeltaX;
            dDelta = c1.rad * c1.rad - dC * dC;
            if (PARMLTZERO(dDelta))
                return false;
            dC = l.dx * dDeltaX + l.dy * dDeltaY;
            if (PARMZERO(dDelta))
            {	// one point on circle
                intp1.X = l.xo + l.dx * dC;
                intp1.Y = l.yo + l.dy * dC;
                nrint = 1;
            }
            else
            {	// two points on circle
                dDelta = Math.Sqrt(dDelta);
                // dA is the smaller parameter, so intp1 is met first along the direction and intp2
                // second.
                dA = dC - dDelta;   // parameters of intersection points
                dB = dC + dDelta;
                intp1.X = l.xo + l.dx * dA;
                intp1.Y = l.yo + l.dy * dA;
                intp2.X = l.xo + l.dx * dB;
                intp2.Y = l.yo + l.dy * dB;
                nrint = 2;
            }
            return true;
        }
        /// <summary>
        /// Intersects two circles and returns the number of points, also stored in nrint;
        /// concentric circles and circles that miss return 0. dDelta equals ((r1 + r2)² - d²)·(d² -
        /// (r1 - r2)²), with d² the squared centre distance. It is negative when the circles are
        /// too far apart or one lies inside the other, and zero when they touch.
        /// </summary>
        public static int intcircles(CIRCLE_2D c1, CIRCLE_2D c2, Point3D intp1, Point3D intp2, out int nrint)
        {
            nrint = 0;
            double dA, dB;
            double dRad1_2 = c1.rad * c1.rad;
            double dRad2_2 = c2.rad * c2.rad;
            double dDelta, dDeltaX, dDeltaY, dM, dN, dM1, dM2;
            dDeltaX = c1.cp.X - c2.cp.X;
            dDeltaY = c1.cp.Y - c2.cp.Y;
            dM = dDeltaX * dDeltaX + dDeltaY * dDeltaY;   /* square distance of circle centres */
            if (PARMLEZERO(dM))
            {
                nrint = 0;
                return (0);
            }
            dA = dRad2_2 - dRad1_2;
            dB = dRad1_2 + dRad2_2;
            dDelta = 2.0 * dB * dM - dM * dM - dA * dA;
            if (PARMLTZERO(dDelta))
                return 0;
            // From here dM = 1/(2d²), and dN = (d² + r1² - r2²)/(2d²) is the fraction of the way
            // from c1 to c2 at which the common chord crosses the centre line.
            dM = 0.5 / dM;
            dN = 0.5 - dA * dM;   /* temporary variable */
            // Each sign choice moves from c1 toward c2 along its axis, giving the chord midpoint
            // (dM1, dM2). A difference within tolerance takes the first branch, where the offset
            // is near zero anyway.
            if (PARMLEZERO(c1.cp.X - c2.cp.X))
                dM1 = c1.cp.X + Math.Abs(dDeltaX) * dN;
            else
                dM1 = c1.cp.X - Math.Abs(dDeltaX) * dN;
            if (PARMLEZERO(c1.cp.Y - c2.cp.Y))
                dM2 = c1.cp.Y + Math.Abs(dDeltaY) * dN;
            else
                dM2 = c1.cp.Y - Math.Abs(dDeltaY) * dN;
            if (PARMZERO(dDelta))
            {		/* one schnittpoint */
                nrint = 1;
                intp1.X = dM1;
                intp1.Y = dM2;
                intp1.Z = c1.cp.Z;
                return 1;
            }
            /* zwei schnittpunkte */
            nrint = 2;
            // The half-chord offset is sqrt(dDelta)/(2d²) times the centre difference turned a
            // quarter turn. Example: c1 (0,0) r 5 and c2 (8,0) r 5 give d² = 64, dDelta = 2304,
            // midpoint (4,0), dA = -3 and dB = 0, so intp1 = (4,-3) and intp2 = (4,3).
            dDelta = dM * Math.Sqrt(dDelta);
            dA = dDeltaX * dDelta;
            dB = dDeltaY * dDelta;
            intp1.X = dM1 - dB;
            intp1.Y = dM2 + dA;
            intp1.Z = c1.cp.Z;
            intp2.X = dM1 + dB;
            intp2.Y = dM2 - dA;
            intp2.Z = c1.cp.Z;
            return (2);
        }

        /// <summary>
        /// Finds the common tangents of two circles and writes each into l1 to l4 in turn, as a
        /// segment between its touching points on the two circles; nrtan says how many were
        /// written. The count comes from intcircles: separate circles get 4, touching circles 3,
        /// crossing circles 2, and one circle inside the other 0. Coincident centres give 0
        /// tangents. Status and return value 16 are used when the squared centre difference is
        /// within tolerance of zero.
        /// </summary>
        public static int tantwocircles(CIRCLE_2D cm, CIRCLE_2D cn, out int nrtan, LINE_2D l1, LINE_2D l2, LINE_2D l3, LINE_2D l4)
        {
            double dA, dB, dC, dDelta, dDeltaX2, dDeltaY2, dDeltaXY2, dMM, ddA;
            int nr;
            Point3D p1 = new Point3D();
            Point3D p2 = new Point3D();
            IMP_LINE_2D z = new IMP_LINE_2D();
            CIRCLE_2D m = new CIRCLE_2D();
            CIRCLE_2D n = new CIRCLE_2D();
            Point3D l = new Point3D();
            Point3D k = new Point3D();
            Point3D intp = new Point3D();
            PM_LINE_2D e = new PM_LINE_2D();

            nrtan = 0;
            dMM = 0.0; ddA = 0.0;
            // Only the count nr from this call is used to decide how many tangents to build.
            intcircles(cm, cn, p1, p2, out nr);
            switch (nr)
            {
                case 0: // no intersection points
                    if (samepnt(cm.cp, cn.cp))
                    {
                        nrtan = 0;
                        return 0;
                    }
                    dA = distance(cm.cp, cn.cp);
                    if (dA > cm.rad && dA > cn.rad)
                        nrtan = 4;
                    break;
                case 1: // one intersection point
                    nrtan = 3;
                    break;
                case 2: // two intersection points
                    nrtan = 2;
                    break;
            }
            // m becomes the circle with the smaller X (or, for equal X, the smaller Y) and n the
            // other, so k = n.cp - m.cp points from m to n. Segment p1 ends lie on m and p2 ends
            // on n, which may be cn rather than cm.
            if (PARMLEZERO(cm.cp.X - cn.cp.X))
            {
                if (PARMEQ(cm.cp.X, cn.cp.X))
                {
                    if (PARMLEZERO(cm.cp.Y - cn.cp.Y))
                    {
                        m = cm;
                        n = cn;
                    }
                    else
                    {
                        m = cn;
                        n = cm;
                    }
                }
                else
                {
                    m = cm;
                    n = cn;
                }
            }
            else
            {
                m = cn;
                n = cm;
            }
            l.X = 0.0;
            l.Y = 0.0;
            k.X = n.cp.X - m.cp.X;
            k.Y = n.cp.Y - m.cp.Y;
            dA = arcangle(2, l, k);
            dB = RADIAN90 + dA;
            if (PARMGE(dB, RADIAN360))
                dB = dB - RADIAN360;
            dC = n.rad - m.rad;
            dDeltaX2 = k.X * k.X;
            dDeltaY2 = k.Y * k.Y;
            dDeltaXY2 = dDeltaX2 + dDeltaY2;
            if (PARMZERO(dDeltaXY2))
            {
                setgeostatus(16); // tantwocircles() : circle centres coincide
                nrtan = 0;
                return 16;
            }
            // Each pass picks signed radii for m (ddA) and n (dMM). Passes 0 and 1 use equal signs
            // and give the two outer tangents; passes 2 and 3 use opposite signs and give the
            // inner ones. That is why crossing circles stop after two passes and touching circles
            // after three.
            for (int i = 0; i < nrtan; i++)
            {       /* for each tangent */
                switch (i)
                {
                    case 0:
                        dMM = n.rad;
                        ddA = m.rad;
                        break;
                    case 1:
                        dMM = -n.rad;
                        ddA = -m.rad;
                        break;
                    case 2:
                        dMM = -n.rad;
                        ddA = m.rad;
                        break;
                    case 3:
                        dMM = n.rad;
                        ddA = -m.rad;
                        break;
                }
                dC = dMM - ddA;
                dDelta = dDeltaXY2 - dC * dC;
                if (PARMZERO(dDeltaXY2))
                    nrtan = 0;
                else
                {
                    // The tangent's implicit line a·x + b·y + c = 0 has unit normal (a, b), chosen
                    // so the signed distance from m's centre is -ddA and from n's centre is the
                    // negated radius picked for n. Example: m (0,0) and n (10,0), both r 1, pass
                    // 0: dC = 0 and the root is 10, so a = 0, b = 1, c = -1, the line y = 1.
                    if (PARMGEZERO(dDelta))
                    {
                        dDelta = Math.Sqrt(Math.Max(0.0, dDelta));
                        // dC already holds the radius difference, so dMM is reused here for 1/d².
                        dMM = 1.0 / dDeltaXY2;
                        z.a = (-dC * k.X - k.Y * dDelta) * dMM;
                        z.b = (-dC * k.Y + k.X * dDelta) * dMM;
                        z.c = -(ddA + z.a * m.cp.X + z.b * m.cp.Y);
                        // Converts to parametric form: the origin is the foot of the perpendicular
                        // from (0,0), (-a·c, -b·c), and the unit direction (b, -a) runs along the
                        // line.
                        e.xo = -z.a * z.c;
                        e.yo = -z.b * z.c;
                        e.dx = z.b;
                        e.dy = -z.a;
                        switch (i)
                        {
                            // The tangent line touches each circle once, so intcircleln_ple's
                            // tangent branch writes the touching point into the segment end. If
                            // rounding pushes dDelta past the tolerance, the first of two nearly
                            // equal points lands there and intp takes the other.
                            case 0:
                                intcircleln_ple(m, e, l1.p1, intp, out nr);
                                intcircleln_ple(n, e, l1.p2, intp, out nr);
                                l1.p1.Z = cm.cp.Z;
                                l1.p2.Z = cm.cp.Z;
                                break;
                            case 1:
                                intcircleln_ple(m, e, l2.p1, intp, out nr);
                                intcircleln_ple(n, e, l2.p2, intp, out nr);
                                l2.p1.Z = cm.cp.Z;
                                l2.p2.Z = cm.cp.Z;
                                break;
                            case 2:
                                intcircleln_ple(m, e, l3.p1, intp, out nr);
                                intcircleln_ple(n, e, l3.p2, intp, out nr);
                                l3.p1.Z = cm.cp.Z;
                                l3.p2.Z = cm.cp.Z;
                                break;
                            case 3:
                                intcircleln_ple(m, e, l4.p1, intp, out nr);
                                intcircleln_ple(n, e, l4.p2, intp, out nr);
                                l4.p1.Z = cm.cp.Z;
                                l4.p2.Z = cm.cp.Z;
                                break;
                        }
                    }
                }
            }
            return (0);
        }
        /// <summary>
        /// Segment intersection by Cramer's rule: t is the parameter along ls1 and t1 the one along
        /// ls2, each running from 0 at p1 to 1 at p2. Parallel or collinear segments (denominator
        /// within absolute roundoff of zero) return false. So does any case with a parameter
        /// outside [0,1] beyond tolerance. Example: (0,0)-(2,2) and (0,2)-(2,0) give denominator 8,
        /// t = t1 = 0.5 and the point (1,1).
        /// </summary>
        public static bool intersect_ls(LINE_2D ls1, LINE_2D ls2, Point3D intp)
        {
            double dNenner, t, t1;
            double dX2_X1 = ls2.p2.X - ls2.p1.X;
            double dY2_Y1 = ls2.p2.Y - ls2.p1.Y;
            double dX1_X1 = ls1.p2.X - ls1.p1.X;
            double dY1_Y1 = ls1.p2.Y - ls1.p1.Y;
            double dX1_X2 = ls2.p1.X - ls1.p1.X;
            double dY1_Y2 = ls2.p1.Y - ls1.p1.Y;
            dNenner = dX2_X1 * dY1_Y1 - dY2_Y1 * dX1_X1;
            if (PARMZERO(dNenner))
                return false;          // Parallel lines
            // The zero-denominator case was rejected just above with the same PARMZERO test, so
            // inverse does a real division here.
            dNenner = inverse(dNenner);
            t = (dX2_X1 * dY1_Y2 - dY2_Y1 * dX1_X2) * dNenner;
            t1 = (dX1_X1 * dY1_Y2 - dY1_Y1 * dX1_X2) * dNenner;
            if ((PARMLTZERO(t) || PARMGT(t, 1.0)) || (PARMLTZERO(t1) || PARMGT(t1, 1.0)))
                return (false);
            intp.X = ls1.p1.X + dX1_X1 * t;
            intp.Y = ls1.p1.Y + dY1_Y1 * t;
            // Coordinates within roundoff of zero are snapped to exactly 0.0.
            if (PARMZERO(intp.X))
                intp.X = 0.0;
            if (PARMZERO(intp.Y))
                intp.Y = 0.0;
            return true;
        }

        /// <summary>
        /// Intersects the infinite lines and reports where the point lies: where = 3·(0 on ls1, 1
        /// before, 2 behind) + (0 on ls2, 1 before, 2 behind). This matches
        /// aldenorIntersectionPosition. For example, t = -0.5 and t1 = 1.5 give 3 + 2 = 5,
        /// BeforeLine1BehindL2.
        /// </summary>
        public static bool intersect_ls_where(Point3D ls1P1, Point3D ls1P2, Point3D ls2P1, Point3D ls2P2, Point3D intp, out int where)
        {
            where = -1;
            double dNenner, t, t1;
            double dX2_X1 = ls2P2.X - ls2P1.X;
            double dY2_Y1 = ls2P2.Y - ls2P1.Y;
            double dX1_X1 = ls1P2.X - ls1P1.X;
            double dY1_Y1 = ls1P2.Y - ls1P1.Y;
            double dX1_X2 = ls2P1.X - ls1P1.X;
            double dY1_Y2 = ls2P1.Y - ls1P1.Y;
            dNenner = dX2_X1 * dY1_Y1 - dY2_Y1 * dX1_X1;
            // Parallel lines return false with where still at -1, which the enum overload maps to
            // None.
            if (PARMZERO(dNenner))
                return false;          // Parallel lines
            dNenner = inverse(dNenner);
            t = (dX2_X1 * dY1_Y2 - dY2_Y1 * dX1_X2) * dNenner;
            t1 = (dX1_X1 * dY1_Y2 - dY1_Y1 * dX1_X2) * dNenner;
            // The point is computed for the unbounded lines, so intp is written even when it lies
            // outside both segments.
            intp.X = ls1P1.X + dX1_X1 * t;
            intp.Y = ls1P1.Y + dY1_Y1 * t;
            if (PARMZERO(intp.X))
                intp.X = 0.0;
            if (PARMZERO(intp.Y))
                intp.Y = 0.0;
            where = 0;
            // A parameter counts as on its segment when it lies in [0,1] widened by the tolerance,
            // so a hit at a shared endpoint gives 0.
            if (PARMLTZERO(t)) where = 3;
            else if (PARMGT(t, 1.0)) where = 6;
            if (PARMLTZERO(t1)) where = where + 1;
            else if (PARMGT(t1, 1.0)) where = where + 2;
            return true;
        }
        public static bool intersect_ls_where(LINE_2D ls1, LINE_2D ls2, Point3D intp, out int where)
        {
           return  intersect_ls_where(ls1.p1, ls1.p2,ls2.p1, ls2.p2, intp, out where);
        }
        /// <summary>
        /// The integer code is cast directly, so the enum's numeric values must stay aligned with
        /// the where arithmetic.
        /// </summary>
        public static bool intersect_ls_where(LINE_2D ls1, LINE_2D ls2, Point3D intp, out aldenorIntersectionPosition eWhere)
        {
            int nWhere;
            bool bReturn = intersect_ls_where(ls1, ls2, intp, out nWhere);
            eWhere=(aldenorIntersectionPosition)nWhere;
            return bReturn;
        }

        /// <summary>
        /// Wraps intersect_ls_where with a scratch point, so intp changes only when true is
        /// returned. With bOnlyInside, any where other than 0 (on both segments) is rejected;
        /// otherwise the unbounded-line intersection is accepted.
        /// </summary>
        public static bool Intersect2D(Point3D ls1p1, Point3D ls1p2, Point3D ls2p1, Point3D ls2p2, bool bOnlyInside, Point3D intp)
        {
            int where;
            Point3D pnt3 = new Point3D();
            if (intersect_ls_where(ls1p1, ls1p2, ls2p1, ls2p2, pnt3, out where))
            {
                if (bOnlyInside)
                    if (where != 0)
                        return false;
                intp.Set(pnt3);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same parameter test as intersect_ls, but the result has Z = 0, and
        /// axis-parallel segments fix the matching coordinate to their exact input value. Example:
        /// a vertical ls2 at X = 3 sets intp.X to exactly 3, even if the value computed along ls1
        /// differs in the last bits.
        /// </summary>
        public static bool Schnittpunkt_2D(Point3D intp, Point3D ls1p1, Point3D ls1p2, Point3D ls2p1, Point3D ls2p2)
        {
            double dNenner, t, t1;
            double dX2_X1 = ls2p2.X - ls2p1.X;
            double dY2_Y1 = ls2p2.Y - ls2p1.Y;
            double dX1_X1 = ls1p2.X - ls1p1.X;
            double dY1_Y1 = ls1p2.Y - ls1p1.Y;
            double dX1_X2 = ls2p1.X - ls1p1.X;
            double dY1_Y2 = ls2p1.Y - ls1p1.Y;
            dNenner = dX2_X1 * dY1_Y1 - dY2_Y1 * dX1_X1;
            if (PARMZERO(dNenner))
                return false;          // Parallel lines
            // Plain division is enough because the zero denominator was rejected above.
            dNenner = 1.0 / dNenner;
            t = (dX2_X1 * dY1_Y2 - dY2_Y1 * dX1_X2) * dNenner;
            t1 = (dX1_X1 * dY1_Y2 - dY1_Y1 * dX1_X2) * dNenner;
            if ((PARMLTZERO(t) || PARMGT(t, 1.0)) || (PARMLTZERO(t1) || PARMGT(t1, 1.0)))
                return false;
            intp.X = ls1p1.X + dX1_X1 * t;
            intp.Y = ls1p1.Y + dY1_Y1 * t;
            intp.Z = 0.0;
            // Exact == comparisons are used, so only truly axis-parallel input segments trigger
            // the snap.
            if (ls1p1.X == ls1p2.X)
                intp.X = ls1p1.X;
            if (ls2p1.X == ls2p2.X)
                intp.X = ls2p1.X;
            if (ls1p1.Y == ls1p2.Y)
                intp.Y = ls1p1.Y;
            if (ls2p1.Y == ls2p2.Y)
                intp.Y = ls2p1.Y;
            if (PARMZERO(intp.X))
                intp.X = 0.0;
            if (PARMZERO(intp.Y))
                intp.Y = 0.0;
            return true;
        }

        /// <summary>
        /// Scales ple's direction (dx, dy) to unit length, writing the result back into ple's
        /// fields, and sets status 0. When the direction is within roundoff of zero it sets status
        /// 4 and leaves ple as it was.
        /// </summary>
        internal static void normal_ple(PM_LINE_2D ple)
        {
            setgeostatus(0);     // normal_ple() : geostatus == 0 says, we are ok

            // The zero test is applied to the squared length, so with the default roundoff a
            // direction up to about 3.2e-4 long already counts as zero.
            double dD = ple.dx * ple.dx + ple.dy * ple.dy;
            if (PARMZERO(dD))
                setgeostatus(4);  // normal_ple(): itsa same point, no direction
            else
            {
                dD = 1.0 / Math.Sqrt(dD);
                ple.dx = ple.dx * dD;
                ple.dy = ple.dy * dD;
            }
        }
        /// <summary>
        /// Fills ple with origin p1 and direction p1 - p2, which points from p2 toward p1, scaled
        /// to unit length when normalglb is true. Returns false and leaves ple untouched when the
        /// points coincide within roundoff.
        /// </summary>
        internal static bool lineeq_ple(Point3D p1, Point3D p2, PM_LINE_2D ple, bool normalglb)
        {
            double d1, d2, dN;
            double d = 1.0;
            d1 = p1.X - p2.X;               // aus Gründen der Rundungsfehler zwischengespeichert
            d2 = p1.Y - p2.Y;
            if (PARMZERO(d1) && PARMZERO(d2))
                return false;
            if (normalglb)
            {
                dN = d1 * d1 + d2 * d2;
                d = 1.0 / Math.Sqrt(dN);
            }
            ple.xo = p1.X; ple.yo = p1.Y;
            ple.dx = d1 * d; ple.dy = d2 * d;
            return true;
        }
        /// <summary>
        /// Tests whether p1 lies in the axis-aligned box spanned by the segment, widened by the
        /// tolerance. For a point already known to be on the line this is the same as lying on the
        /// segment.
        /// </summary>
        internal static bool inbetween(LINE_2D ls, Point3D p1)
        {
            LINE_2D ls2 = new LINE_2D();
            ls2.p1.X = Math.Min(ls.p1.X, ls.p2.X);
            ls2.p1.Y = Math.Min(ls.p1.Y, ls.p2.Y);
            ls2.p2.X = Math.Max(ls.p1.X, ls.p2.X);
            ls2.p2.Y = Math.Max(ls.p1.Y, ls.p2.Y);
            if (PARMGE(p1.X, ls2.p1.X) && PARMLE(p1.X, ls2.p2.X) && PARMGE(p1.Y, ls2.p1.Y) && PARMLE(p1.Y, ls2.p2.Y))
                return true;
            return false;
        }
        /// <summary>
        /// Tests whether pnt lies on the segment ls. Vertical and horizontal segments check the
        /// coordinate range and the constant coordinate, and a degenerate segment is compared with
        /// its single point. Otherwise the point must be in the box and either be an end or give
        /// the same slope from p1 as the segment. Example: for (0,0)-(4,2) and pnt (2,1) both
        /// slopes are 0.5, so the result is true.
        /// </summary>
        public static bool pointonline(LINE_2D ls, Point3D pnt)
        {
            double d1, d2, d3, d4;
            d1 = ls.p2.X - ls.p1.X;
            d2 = ls.p2.Y - ls.p1.Y;
            if (PARMZERO(d1))
            {
                if (PARMZERO(d2))
                {
                    if (PARMEQ(ls.p1.X, pnt.X) && PARMEQ(ls.p1.Y, pnt.Y))
                        return true;
                    return false;
                }
                else
                {
                    if ((PARMGE(pnt.Y, ls.p1.Y) && PARMLE(pnt.Y, ls.p2.Y)) ||
                         (PARMGE(pnt.Y, ls.p2.Y) && PARMLE(pnt.Y, ls.p1.Y)))
                    {
                        if (PARMEQ(pnt.X, ls.p1.X))
                            return true;
                        return false;
                    }
                    else return false;
                }
            }
            else if (PARMZERO(d2))
            {
                if ((PARMGE(pnt.X, ls.p1.X) && PARMLE(pnt.X, ls.p2.X)) ||
                     (PARMGE(pnt.X, ls.p2.X) && PARMLE(pnt.X, ls.p1.X)))
                {
                    if (PARMEQ(pnt.Y, ls.p1.Y))
                        return true;
                    return false;
                }
                else return false;
            }
            else if (inbetween(ls, pnt))
            {
                if (samepnt(ls.p1, pnt) || samepnt(ls.p2, pnt))
                    return true;
                d3 = d2 / d1;
                d1 = pnt.X - ls.p1.X;
                // A point with p1's X that is not p1 cannot lie on a sloped segment, and returning
                // here avoids a division by zero.
                if (PARMZERO(d1))
                    return false;
                d4 = (pnt.Y - ls.p1.Y) / (pnt.X - ls.p1.X);
                // Slopes are compared with PARMEQ, a tolerance on the slope value rather than on
                // the distance from the line.
                if (PARMEQ(d3, d4))
                    return true;
                return false;
            }
            return false;
        }
        /// <summary>
        /// Uses the same tests as pointonline, except that the sloped case skips the inbetween box
        /// test. A point beyond either end on the same slope therefore also returns true, while the
        /// axis-parallel cases still check the coordinate range.
        /// </summary>
        public static bool PointOnStraightLine(LINE_2D ls, Point3D pnt)
        {
            double d1, d2, d3, d4;

            d1 = ls.p2.X - ls.p1.X;
            d2 = ls.p2.Y - ls.p1.Y;
            if (PARMZERO(d1))
            {
                if (PARMZERO(d2))
                {
                    if (PARMEQ(ls.p1.X, pnt.X) && PARMEQ(ls.p1.Y, pnt.Y))
                        return true;
                    return false;
                }
                else
                {
                    if ((PARMGE(pnt.Y, ls.p1.Y) && PARMLE(pnt.Y, ls.p2.Y)) ||
                         (PARMGE(pnt.Y, ls.p2.Y) && PARMLE(pnt.Y, ls.p1.Y)))
                    {
                        if (PARMEQ(pnt.X, ls.p1.X))
                            return true;
                        return false;
                    }
                    else return false;
                }
            }
            else if (PARMZERO(d2))
            {
                if ((PARMGE(pnt.X, ls.p1.X) && PARMLE(pnt.X, ls.p2.X)) ||
                     (PARMGE(pnt.X, ls.p2.X) && PARMLE(pnt.X, ls.p1.X)))
                {
                    if (PARMEQ(pnt.Y, ls.p1.Y))
                        return true;
                    return false;
                }
                else return false;
            }
            else if (samepnt(ls.p1, pnt) || samepnt(ls.p2, pnt))
                return true;
            d3 = d2 / d1;
            d1 = pnt.X - ls.p1.X;
            if (PARMZERO(d1))
                return false;
            d4 = (pnt.Y - ls.p1.Y) / (pnt.X - ls.p1.X);
            if (PARMEQ(d3, d4))
                return true;
            return false;
        }
        /* 	gibt true wenn pnt. auf (im) poly	*/
        public static bool tg_onpolygon(Point3D pnt, link_list_hdr poly)
        {
            // Walks every edge and returns true as soon as pointonline accepts pnt; the list's
            // current pointer is moved along the way.
            POLY_2D p1, p2;
            LINE_2D l = new LINE_2D();

            if (poly == null)
                return false;       /* leeres polygon */
            // Starting from the tail vertex makes the first edge the closing one, tail to head, so
            // no edge of the ring is skipped.
            poly.ll_set_list_currpntr(link_loc.TG_TAIL);
            p1 = (POLY_2D)poly.ll_get_list_data();
            poly.ll_set_list_currpntr(link_loc.TG_HEAD);
            l.p1.Set(p1.pnt);
            do
            {
                p2 = (POLY_2D)poly.ll_get_list_data();
                l.p2.Set(p2.pnt);
                if (pointonline(l, pnt))
                    return true;
                l.p1.Set(l.p2);
            }
            while (poly.ll_set_list_currpntr(link_loc.TG_AFTER) == link_loc.TG_AFTER);
            return false;
        }

        /// <summary>
        /// True when pnt is inside or on the boundary; polygons with fewer than three vertices give
        /// false. A horizontal segment from pnt to 1000 past the largest vertex X serves as the ray
        /// for xx_inside. If the crossing count says outside, the boundary test decides.
        /// </summary>
        public static bool tg_inonpolygon(Point3D pnt, link_list_hdr poly)
        {
            long nr;
            LINE_2D l = new LINE_2D();
            if (poly == null)
                return false;           /* empty polygon */
            nr = poly.ll_get_list_count();
            if (nr < 3)
                return false;

            poly.ll_set_list_currpntr(link_loc.TG_HEAD);
            double dMaxX = double.MinValue;
            do
            {
                POLY_2D p1 = (POLY_2D)poly.ll_get_list_data();
                dMaxX = gu_max_number(p1.pnt.X, dMaxX);
            }
            while (poly.ll_set_list_currpntr(link_loc.TG_AFTER) == link_loc.TG_AFTER);
            l.p1.Set(pnt);
            l.p2.Set(pnt);
            // The ray ends beyond every vertex, so any edge to the right of pnt can be crossed;
            // with vertices up to X = 20, for example, it ends at X = 1020.
            l.p2.X = dMaxX + 1000.0;
            if (xx_inside(poly, pnt, l))
                return true;
            else if (tg_onpolygon(pnt, poly))
                return true;
            return false;
        }

        /// <summary>
        /// Strictly inside: applies the same ray test as tg_inonpolygon, but a point on the
        /// boundary returns false even when the crossing count is odd.
        /// </summary>
        public static bool tg_inpolygon(Point3D pnt, link_list_hdr poly)
        {   /* in polygon yes or no: no is on line */
            LINE_2D l = new LINE_2D();
            if (poly == null)
                return false;           /* empty polygon */
            if (poly.ll_get_list_count() < 3)
                return false;
            poly.ll_set_list_currpntr(link_loc.TG_HEAD);
            double dMaxX = double.MinValue;
            do
            {
                POLY_2D p1 = (POLY_2D)poly.ll_get_list_data();
                dMaxX = gu_max_number(p1.pnt.X, dMaxX);
            }
            while (poly.ll_set_list_currpntr(link_loc.TG_AFTER) == link_loc.TG_AFTER);

            l.p1.Set(pnt);
            l.p2.Set(pnt);
            l.p2.X = dMaxX + 1000.0;

            if (xx_inside(poly, pnt, l))
                if (!tg_onpolygon(pnt, poly))
                    return true;
            return false;
        }
        #endregion intersection

        #region polygon
        /// <summary>
        /// Builds a vertex list from indices 1 to Count - 1 of alPoint3D; element 0 is never read,
        /// so at least two elements are needed. Vertices are numbered 1, 2, ... in the order they
        /// are added, then ordered with tg_orderpolygon. The start may be rotated so that a run of
        /// minimum-X points spanning the end and index 1 is not split. Returns null when no start
        /// is found or an add fails, in which case the partial list is purged first.
        /// </summary>
        public static link_list_hdr CreatePoly2D(ArrayList alPoint3D)
        {
            link_list_hdr lla = new link_list_hdr();
            if (lla == null)
                return null;
            int nStartIndex, i, nSeqNr;
            POLY_2D lp;

            double dMinXVal = ((Point3D)alPoint3D[1]).X;
            for (int i1 = 2; i1 < alPoint3D.Count; i1++)
                dMinXVal = Math.Min(dMinXVal, ((Point3D)alPoint3D[i1]).X);
            // If index 1 and the last point both have the minimum X, the start becomes the first
            // later index whose X differs. Example: X values 0, 0, 3, 5, 0 at indices 1 to 5 give
            // start 3 and the order 3, 4, 5, 1, 2.
            i = 1;
            nStartIndex = alPoint3D.Count-1;
            if (((Point3D)alPoint3D[i]).X == dMinXVal && ((Point3D)alPoint3D[nStartIndex]).X == dMinXVal)
            {
                for (int iX = 2; iX < alPoint3D.Count; iX++)
                {
                    i = iX;
                    if (((Point3D)alPoint3D[i]).X != dMinXVal)
                        break;
                }
            }
            // i reaches Count - 1 when every later point shares the minimum X, or when there are
            // only two elements, and null is returned.
            if (i == (alPoint3D.Count - 1))     // last point must be same as on start
                return null;
            // create a double-linked list starting at index i
            nSeqNr = 0;
            bool bOk = true;
            // The first pass adds from the start index to the end; the second wraps around and
            // adds indices 1 to start - 1.
            for (int i1 = i; i1 < alPoint3D.Count; i1++)
            {
                nSeqNr = nSeqNr + 1;
                lp = new POLY_2D(((Point3D)alPoint3D[i1]).X, ((Point3D)alPoint3D[i1]).Y, nSeqNr);
                if (lp == null || !lla.ll_add_list_item(link_loc.TG_TAIL, lp, eTG_ObjType.POLYPNT_2D))
                {
                    bOk = false;
                    break;
                }
            }
            if (bOk && i > 1)
            {
                for (int i1 = 1; i1 < i; i1++)
                {
                    nSeqNr = nSeqNr + 1;
                    lp = new POLY_2D(((Point3D)alPoint3D[i1]).X, ((Point3D)alPoint3D[i1]).Y, nSeqNr);
                    if (lp == null || !lla.ll_add_list_item(link_loc.TG_TAIL, lp, eTG_ObjType.POLYPNT_2D))
                    {
                        bOk = false;
                        break;
                    }
                }
            }
            if (!bOk)
            {
                CLgtcTG.tg_purge_polygon(lla);   // Speicher wieder frei geben
                return null;
            }
            // Mode 2 starts the list at the lowest vertex and reverses it when get_poly2d_dir
            // reports the orientation whose integer value is 0.
            CLgtcTG.tg_orderpolygon(2, lla);    // Ordne den Umfang
            return lla;
        }
        /// <summary>
        /// Same algorithm as the ArrayList overload, over a typed list.
        /// </summary>
        public static link_list_hdr CreatePoly2D(List<Point3D> liPoint3D)
        {
            link_list_hdr lla = new link_list_hdr();
            if (lla == null)
                return null;
            int nStartIndex, i, nSeqNr;
            POLY_2D lp;

            double dMinXVal = liPoint3D[1].X;
            for (int i1 = 2; i1 < liPoint3D.Count; i1++)
                dMinXVal = Math.Min(dMinXVal, liPoint3D[i1].X);
            i = 1;
            nStartIndex = liPoint3D.Count - 1;
            if (liPoint3D[i].X == dMinXVal && liPoint3D[nStartIndex].X == dMinXVal)
            {
                for (int iX = 2; iX < liPoint3D.Count; iX++)
                {
                    i = iX;
                    if (liPoint3D[i].X != dMinXVal)
                        break;
                }
            }
            if (i == (liPoint3D.Count - 1))     // last point must be same as on start
                return null;
            // create a double-linked list starting at index i
            nSeqNr = 0;
            bool bOk = true;
            for (int i1 = i; i1 < liPoint3D.Count; i1++)
            {
                nSeqNr = nSeqNr + 1;
                lp = new POLY_2D(liPoint3D[i1].X, liPoint3D[i1].Y, nSeqNr);
                if (lp == null || !lla.ll_add_list_item(link_loc.TG_TAIL, lp, eTG_ObjType.POLYPNT_2D))
                {
                    bOk = false;
                    break;
                }
            }
            if (bOk && i > 1)
            {
                for (int i1 = 1; i1 < i; i1++)
                {
                    nSeqNr = nSeqNr + 1;
                    lp = new POLY_2D(liPoint3D[i1].X, liPoint3D[i1].Y, nSeqNr);
                    if (lp == null || !lla.ll_add_list_item(link_loc.TG_TAIL, lp, eTG_ObjType.POLYPNT_2D))
                    {
                        bOk = false;
                        break;
                    }
                }
            }
            if (!bOk)
            {
                CLgtcTG.tg_purge_polygon(lla);   // Speicher wieder frei geben
                return null;
            }
            CLgtcTG.tg_orderpolygon(2, lla);    // Ordne den Umfang
            return lla;
        }

        public static void PurgePoly2D(link_list_hdr llPoly)
        {
            CLgtcTG.tg_purge_polygon(llPoly);
        }


        /// <summary>
        /// Deletes every vertex item from the head forward and then purges the list itself; an
        /// empty list is purged directly. Only POLYPNT_2D and POLYPNT_3D lists are emptied. Any
        /// other datatype returns LSC_PURGE_POLY_FAILED before ll_purge_list is reached.
        /// </summary>
        public static list_status_code tg_purge_polygon(link_list_hdr list)
        {
            if (list.head == null)   // empty list
            {
                if (list.ll_purge_list() != list_status_code.LSC_SUCCESS)
                    return (list_status_code.LSC_PURGE_POLY_FAILED);
                return (list_status_code.LSC_SUCCESS);
            }
            POLY_2D p2;
            POLY_3D p3;
            bool get_item;
            eTG_ObjType datatype = list.ll_get_datatype();
            get_item = true;    // get items while true
            if (list.ll_set_list_currpntr(link_loc.TG_HEAD) == link_loc.TG_HEAD)
            {       // set current pointer on head of polygon
                while (get_item)
                {
                    switch (datatype)
                    {
                        case eTG_ObjType.POLYPNT_2D:
                            // Deleting the current item and moving after it walks the whole list;
                            // a null result means nothing is left and ends the loop.
                            p2 = (POLY_2D)list.ll_delete_list_item(link_loc.TG_CURRENT, link_loc.TG_AFTER);
                            if (p2 == null)
                                get_item = false;
                            break;
                        case eTG_ObjType.POLYPNT_3D:
                            p3 = (POLY_3D)list.ll_delete_list_item(link_loc.TG_CURRENT, link_loc.TG_AFTER);
                            if (p3 == null)
                                get_item = false;
                            break;
                        default:
                            return (list_status_code.LSC_PURGE_POLY_FAILED);
                    }
                }
            }
            if (list.ll_purge_list() != list_status_code.LSC_SUCCESS) // purge the list
                return (list_status_code.LSC_PURGE_POLY_FAILED);
            return (list_status_code.LSC_SUCCESS);
        }

        /// <summary>
        /// Leaves list.current on the vertex with the smallest Y, breaking ties within tolerance by
        /// the smallest X, and returns 0. It returns 1 when no vertex was read. Because both
        /// comparisons use PARMLE, a later vertex that ties on both wins. Example: (5,0), (2,0),
        /// (1,3) select (2,0).
        /// </summary>
        internal static int find_smallest_xy(link_list_hdr list)
        {
            if ((int)list.ll_set_list_currpntr(link_loc.TG_HEAD) != (int)list_status_code.LSC_SUCCESS)
                return (1);
            // xmin tracks the lowest Y seen so far and smx the X of the vertex chosen at that Y.
            double smx = double.MaxValue;
            double xmin = double.MaxValue;
            dll_link locallink = null;
            POLY_2D p;
            int nr = 0;
            do
            {
                p = (POLY_2D)list.ll_get_list_data();
                if (p != null)
                {
                    if (PARMLE(p.pnt.Y, xmin))
                    {
                        if (PARMEQ(p.pnt.Y, xmin))
                        {
                            if (PARMLE(p.pnt.X, smx))
                            {
                                locallink = list.current;
                                smx = p.pnt.X;
                            }
                        }
                        else
                        {
                            locallink = list.current;
                            smx = p.pnt.X;
                            xmin = p.pnt.Y;
                        }
                        nr++;
                    }
                }
            }
            while (list.ll_set_list_currpntr(link_loc.TG_AFTER) == link_loc.TG_AFTER);
            if (nr == 0)
                return (1);
            list.current = locallink;
            return (0);
        }

        /// <summary>
        /// Decides orientation at the head vertex by comparing two arcangle pseudo-angles: head to
        /// tail and head to the second vertex. If the direction to the second vertex is smaller,
        /// the result is CCW. Example: head (0,0), second (1,0) at 0 and tail (0,1) at 1 give CCW.
        /// With the head at the lowest vertex, as tg_orderpolygon arranges, both directions fall in
        /// the upper half-turn, so the comparison cannot be upset by wrap-around.
        /// </summary>
        internal static eTG_PolyOrder get_poly2d_dir(link_list_hdr poly)
        {
            POLY_2D p1, p2, p3;
            long nr;

            if ((nr = poly.ll_get_list_count()) < 3)
                return eTG_PolyOrder.ERR;
            poly.ll_set_list_currpntr(link_loc.TG_TAIL);
            p1 = (POLY_2D)poly.ll_get_list_data();
            poly.ll_set_list_currpntr(link_loc.TG_HEAD);
            p2 = (POLY_2D)poly.ll_get_list_data();
            poly.ll_set_list_currpntr(link_loc.TG_AFTER);
            p3 = (POLY_2D)poly.ll_get_list_data();
            double alpha11 = arcangle(0, p2.pnt, p1.pnt);
            double alpha13 = arcangle(0, p2.pnt, p3.pnt);
            if (PARMLT(alpha13, alpha11))
                return eTG_PolyOrder.CCW;
            return eTG_PolyOrder.CW;
        }

        /// <summary>
        /// gmode 0 only rotates the list to start at the vertex find_smallest_xy picks. gmode 1
        /// reverses it when it is CCW, and gmode 2 when the orientation's integer value is 0. A
        /// gmode above 2 sets status 1, and a null poly sets status 40.
        /// </summary>
        public static int tg_orderpolygon(int gmode, link_list_hdr poly)
        {
            geostatus = 0;        // tg_orderpolygon() : geostatus == 0 says, we are ok
            if (gmode > 2)
            {
                geostatus = 1;    // tg_orderpolygon() : gmode wrong value 
                return 1;
            }
            if (poly == null)
            {
                geostatus = 40;  // tg_orderpolygon() : empty polygon
                return 40;
            }
            find_smallest_xy(poly);   // beginne mit dem kleinsten y-wert
            // Relies on find_smallest_xy having left the current pointer on the chosen start
            // vertex.
            poly.ll_rearrange_list(link_dir.TG_FORWARD);  // aufwärts gerichtete polygonliste
            if (gmode == 0)  // keine Orientierung gewünscht
                return 0;
            dll_link hlink;
            eTG_PolyOrder orient;
            orient = get_poly2d_dir(poly); // get orientation
            if ((orient == eTG_PolyOrder.CCW && gmode == 1) ||
                 ((int)orient == 0 && gmode == 2))
            {    // not wanted
                poly.ll_set_list_currpntr(link_loc.TG_HEAD);  // set pointer to member zero
                poly.ll_rearrange_list(link_dir.TG_BACKWARD);
                poly.ll_set_list_currpntr(link_loc.TG_HEAD);  // set pointer to member zero
                // After reversing, the tail link is moved to the front. The old second-to-last
                // link becomes last with a null nxt, and the moved link becomes head with a null
                // prev.
                hlink = poly.last;
                poly.last.prev.nxt = null;
                poly.head.prev = hlink;
                hlink.nxt = poly.head;
                poly.head = hlink;
                poly.last = poly.last.prev;
                poly.head.prev = null;
            }
            return 0;
        }
        /// <summary>
        /// Advances pnxt past consecutive vertices whose Y equals curr's, wrapping from the last
        /// sequence number to the first. It then steps back one, so pnxt ends on the last vertex of
        /// that horizontal run. Example: if curr is at Y 2 and the next vertices are at Y 2, 2 and
        /// 5, pnxt ends on the second Y 2 vertex. It moves the list's current pointer, and the
        /// caller's later TG_AFTER steps continue from there.
        /// </summary>
        private static void xx_horizontal(link_list_hdr poly, POLY_2D curr, ref POLY_2D pnxt, POLY_2D first, POLY_2D last)
        {
            POLY_2D p = pnxt;
            while (PARMEQ(curr.pnt.Y, p.pnt.Y))
            {
                if (p.seqnr == last.seqnr)
                    p = first;
                else
                {
                    poly.ll_set_list_currpntr(link_loc.TG_AFTER);
                    p = (POLY_2D)poly.ll_get_list_data();
                }
            }
            if (p.seqnr == first.seqnr)
                p = last;
            else
            {
                poly.ll_set_list_currpntr(link_loc.TG_BEFORE);
                p = (POLY_2D)poly.ll_get_list_data();
            }
            pnxt = p;
            return;
        }
        /// <summary>
        /// Same walk as xx_horizontal, but for vertices sharing curr's X, leaving pnxt on the last
        /// vertex of the vertical run.
        /// </summary>
        private static void xx_vertical(link_list_hdr poly, POLY_2D curr, ref POLY_2D pnxt, POLY_2D first, POLY_2D last)
        {
            POLY_2D p = pnxt;
            while (PARMEQ(curr.pnt.X, p.pnt.X))
            {
                if (p.seqnr == last.seqnr)
                    p = first;
                else
                {
                    poly.ll_set_list_currpntr(link_loc.TG_AFTER);
                    p = (POLY_2D)poly.ll_get_list_data();
                }
            }
            if (p.seqnr == first.seqnr)
                p = last;
            else
            {
                poly.ll_set_list_currpntr(link_loc.TG_BEFORE);
                p = (POLY_2D)poly.ll_get_list_data();
            }
            pnxt = p;
            return;
        }
        /// <summary>
        /// Classifies the edge curr→nxt against the horizontal ray from test_pnt to the right; prev
        /// and nxtnxt are the vertices around that edge. Code 0 means no crossing: both ends on one
        /// side, or both left of the point. Code 1 is a proper crossing that the caller confirms by
        /// segment intersection. Code 2 counts one crossing through a vertex or along a horizontal
        /// edge, and 3 and 5 count nothing.
        /// </summary>
        private static int xx_lint_type(Point3D test_pnt, POLY_2D prev, POLY_2D curr, POLY_2D nxt, POLY_2D nxtnxt)
        {
            int type = 99;
            if (PARMLT(curr.pnt.Y, test_pnt.Y) && PARMLE(nxt.pnt.Y, test_pnt.Y))
                return (0);
            if (PARMGT(curr.pnt.Y, test_pnt.Y) && PARMGE(nxt.pnt.Y, test_pnt.Y))
                return (0);
            if (PARMLT(curr.pnt.X, test_pnt.X) && PARMLT(nxt.pnt.X, test_pnt.X))
                return (0);

            // When an end is at the ray's height, type 0 means only curr is there and type 1 means
            // the whole edge lies on the ray line. nxt alone at that height was already sorted out
            // as 0 above, so each vertex on the ray is judged once, in the pass where it is curr.
            if (PARMEQ(test_pnt.Y, curr.pnt.Y))
            {
                type = 0;
                if (PARMEQ(test_pnt.Y, nxt.pnt.Y))
                    type = 1;
            }
            switch (type)
            {
                case 0:
                    // curr is on the ray. The boundary passes through when prev and nxt lie on
                    // opposite sides, which counts (2) only if curr is not left of the point; a
                    // touch is not counted (3). Example: test (0,0), prev (1,-1), curr (2,0), nxt
                    // (1,1) gives 2.
                    if (PARMLT(prev.pnt.Y, test_pnt.Y))
                    {
                        if (PARMGT(nxt.pnt.Y, test_pnt.Y))
                        {
                            if (PARMLT(curr.pnt.X, test_pnt.X))
                                return (3);
                            return (2);
                        }
                        return (3);
                    }
                    if (PARMGT(prev.pnt.Y, test_pnt.Y))
                    {
                        if (PARMLT(nxt.pnt.Y, test_pnt.Y))
                        {
                            if (PARMLT(curr.pnt.X, test_pnt.X))
                                return (3);
                            return (2);
                        }
                        return (3);
                    }
                    return (3);
                case 1:
                    // A horizontal edge lies on the ray. A point on that edge is on the boundary
                    // (5). Otherwise the edge counts (2) only when prev and nxtnxt lie on opposite
                    // sides and the point is left of nxt.
                    if (PARMGE(test_pnt.X, nxt.pnt.X) && PARMLE(test_pnt.X, curr.pnt.X))
                        return (5);
                    if (PARMGE(test_pnt.X, curr.pnt.X) && PARMLE(test_pnt.X, nxt.pnt.X))
                        return (5);
                    if (PARMLT(prev.pnt.Y, test_pnt.Y))
                    {
                        if (PARMGT(nxtnxt.pnt.Y, test_pnt.Y))
                        {
                            if (PARMLT(test_pnt.X, nxt.pnt.X))
                                return (2);
                            return (5);
                        }
                        return (5);
                    }
                    if (PARMGT(prev.pnt.Y, test_pnt.Y))
                    {
                        if (PARMLT(nxtnxt.pnt.Y, test_pnt.Y))
                        {
                            if (PARMLT(test_pnt.X, nxt.pnt.X))
                                return (2);
                            return (5);
                        }
                        return (5);
                    }
                    return (5);
            }
            return (1);
        }
        /// <summary>
        /// Counts crossings of the ray sl with the polygon boundary and returns true for an odd
        /// count. Each edge is visited as next→nextnext, with curr the vertex before it and
        /// following the vertex after it. The walk starts on the edge from the head to the second
        /// vertex, with curr set to the tail. Runs of vertices sharing Y or X are collapsed first,
        /// so such a run acts as one edge. Type 1 edges are confirmed with intersect_ls against sl,
        /// and type 2 adds one directly.
        /// </summary>
        internal static bool xx_inside(link_list_hdr poly, Point3D pnt, LINE_2D sl)
        {
            int cnt, type;
            POLY_2D curr, next, nextnext, following, first, last;
            LINE_2D l1 = new LINE_2D();
            Point3D p = new Point3D();

            cnt = 0;
            poly.ll_set_list_currpntr(link_loc.TG_TAIL);
            last = (POLY_2D)poly.ll_get_list_data();
            poly.ll_set_list_currpntr(link_loc.TG_HEAD);
            first = (POLY_2D)poly.ll_get_list_data();
            curr = last;
            next = first;
            // A single-vertex list uses that vertex for both ends of the first edge.
            if (next.seqnr == curr.seqnr)
                nextnext = next;
            else
            {
                poly.ll_set_list_currpntr(link_loc.TG_AFTER);
                nextnext = (POLY_2D)poly.ll_get_list_data();
            }
            if (PARMEQ(next.pnt.Y, nextnext.pnt.Y))
                xx_horizontal(poly, next, ref nextnext, first, last);
            if (PARMEQ(next.pnt.X, nextnext.pnt.X))
                xx_vertical(poly, next, ref nextnext, first, last);
            do
            {
                // following wraps to the head when nextnext is the tail, which closes the ring.
                if (nextnext.seqnr == last.seqnr)
                    following = first;
                else
                {
                    poly.ll_set_list_currpntr(link_loc.TG_AFTER);
                    following = (POLY_2D)poly.ll_get_list_data();
                }
                if (PARMEQ(nextnext.pnt.Y, following.pnt.Y))
                    xx_horizontal(poly, nextnext, ref following, first, last);
                if (PARMEQ(nextnext.pnt.X, following.pnt.X))
                    xx_vertical(poly, nextnext, ref following, first, last);

                type = xx_lint_type(pnt, curr, next, nextnext, following);
                switch (type)
                {
                    case 0:
                        break;

                    case 1:
                        l1.p1.Set(next.pnt);
                        l1.p2.Set(nextnext.pnt);
                        if (intersect_ls(sl, l1, p))
                            cnt++;
                        break;

                    case 2:
                        cnt++;
                        break;

                    case 3:
                        break;

                    case 4:
                        cnt++;
                        break;

                    case 5:
                        break;
                }

                if (type == 4)
                {
                    curr = nextnext;
                    if (curr.seqnr == last.seqnr || next.seqnr == last.seqnr || curr.seqnr == first.seqnr)    // Abbruchbedingung
                        next = null;
                    else
                    {
                        next = following;
                        if (poly.ll_set_list_currpntr(link_loc.TG_AFTER) == link_loc.TG_AFTER)
                            nextnext = (POLY_2D)poly.ll_get_list_data();
                        else
                            nextnext = first;
                    }
                }
                else
                {
                    // The walk ends once curr reaches the tail or the current edge ends at the
                    // head.
                    curr = next;
                    if (curr.seqnr == last.seqnr || nextnext.seqnr == first.seqnr)  // Abbruchbedingung
                        next = null;
                    else
                        next = nextnext;
                    nextnext = following;
                }
            }
            while (next != null);
            return (cnt % 2) == 1;
        }
        #endregion polygon
    }
}
