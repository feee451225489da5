/*
 * Static helpers: cyclic index stepping within 0..nMax-1, linear interpolation of numbers and
 * dates, rounding a date to the nearest day, and a remainder that keeps the sign of x.
 */
using System;

namespace aldenor.Tools
{
    public class CL_aldenorTools
    {
        /// <summary>
        /// Wraps forward, e.g. n=4, nMax=5 gives 0; PRED wraps n=0 back to nMax-1.
        /// </summary>
        public static int SUCC(int n, int nMax) { return n >= nMax - 1 ? 0 : n + 1; }
        public static int PRED(int n, int nMax) { return n <= 0 ? nMax - 1 : n - 1; }

        // Interpolation double
        public static double INTERPOL(double dW1, double dW2, double dGb, double dTb)
        { return dW1 + (dW2 - dW1) / dGb * dTb; }

        // Interpolation DateTime
        public static DateTime INTERPOL(DateTime dD1, DateTime dD2, double dGb, double dTb)
        { return dD1.AddDays((dD2 - dD1).TotalDays / dGb * dTb); }

        // Datum gerundet auf Tagesbasis
        public static DateTime RoundDate(DateTime dDate)
        { return dDate.AddHours(12).Date; }

        public static double fmod(double x, double y)
        {
            // IEEERemainder rounds x/y to the nearest integer, so its result can have the opposite
            // sign to x; the shifts below move it to x's sign, e.g. fmod(5,3): 5-3*2=-1, plus 3
            // gives 2.
            double ret = Math.IEEERemainder(x, y);
            if (!Double.IsNaN(ret) && (ret != 0))
            {
                if (x >= 0)
                {
                    if (ret < 0) ret += Math.Abs(y);
                }
                else
                {
                    if (ret > 0) ret -= Math.Abs(y);
                }
            }
            return ret;
        }
    }
}
