/*
 * Keeps angles in degrees within the range 0 to 360.
 */
namespace obmeno.Util
{
    public class AngleHelper
    {
        public static double NormalizeAngle(double realAngle, double offset = 0)
        {
            if (double.IsNaN(offset))
                return realAngle;

            var normalized = realAngle + offset;

            // C# % keeps the sign of the left operand, so -30 stays -30 and is then lifted to 330,
            // while 370 becomes 10.
            normalized %= 360;

            if (normalized < 0)
                normalized += 360;

            return normalized;
        }

        public static double InvertRotation(double angle)
        {
            angle = 360 - angle;
            if (angle >= 360)
                angle -= 360;
            return angle;
        }
    }
}
