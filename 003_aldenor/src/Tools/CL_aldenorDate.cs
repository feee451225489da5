using System;

namespace aldenor.Tools
{
    /// <summary>
    /// Datetime Helper for Sybass data
    /// </summary>
    public class CL_aldenorDate
    {
        public CL_aldenorDate()
        {
        }

        /// <summary>
        /// prüft ob erster Tag des Jahres
        /// </summary>
        /// <param name="dtDate">Datum</param>
        /// <returns>True, wenn 1. Tag des Jahres</returns>
        public static bool IsFirstDayOfYear(DateTime dtDate)
        {
            return dtDate.Day == 1 && dtDate.Month == 1;
        }

        /// <summary>
        /// prüft ob erster Tag des Quartals
        /// </summary>
        /// <param name="dtDate">Datum</param>
        /// <returns>True, wenn 1. Tag des Quartals</returns>
        public static bool IsFirstDayOfQuartal(DateTime dtDate)
        {
            return dtDate.Day == 1 && (dtDate.Month == 1 || dtDate.Month == 4 || dtDate.Month == 7 || dtDate.Month == 10);
        }

        /// <summary>
        /// prüft ob erster Tag des Monats
        /// </summary>
        /// <param name="dtDate">Datum</param>
        /// <returns>True, wenn erster Tag des Monats</returns>
        public static bool IsFirstDayOfMonth(DateTime dtDate)
        {
            return dtDate.Day == 1;
        }

        #region Quartal-Funktionen
        public static string QuartalToString(DateTime dtDate)
        {
            if (dtDate.Month >= 1 && dtDate.Month <= 3)
                return "I";
            else if (dtDate.Month >= 4 && dtDate.Month <= 6)
                return "II";
            else if (dtDate.Month >= 7 && dtDate.Month <= 9)
                return "III";
            else
                return "IV";
        }

        #endregion

        #region Sybase Datumsroutinen
        /// <summary>
        /// Running days before each month, offset by one: month_tot[m] holds the days before month
        /// m in a common year, so month_tot[3] = 59 (Jan 31 + Feb 28) and month_tot[13] = 365.
        /// </summary>
        private static int[] month_tot = { 0, 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
        /// <summary>
        /// Added after c4ytoj plus the day of the year, so that 0001-01-01 maps to 0 + 1 + 1721425
        /// = 1721426.
        /// </summary>
        private static long JULIAN_ADJUSTMENT = 1721425L;

        /// <summary>
        /// Convert Year to days since 0000
        /// </summary>
        /// <param name="yr">Year (e.g. 1990)</param>
        /// <returns>Days since 0000</returns>
        private static long c4ytoj(int yr)
        {   //* convert Year to days since 0000 */
            // Counts only the years before yr. For yr = 2000 that is 1999 * 365 + 499 - 19 + 4 =
            // 730120 days.
            yr--;
            return yr * 365L + yr / 4 - yr / 100 + yr / 400;
        }

        private static int c4atoi(string csText, int n)
        {
            // Throws when csText is shorter than n. A non-numeric field makes int.Parse throw;
            // only an all-blank field gives 0.
            string csWert = csText.Substring(0, n);
            if (csWert.Trim().Length == 0)
                return 0;
            int val = int.Parse(csWert);
            return val;
        }

        //* calculate Julian day for year begin with 1
        // return -1 falsches Datum
        private static int c4julian(int year,   // Jahr 1990
                    int month,  // Monat 2 
                    int day)    // Tag  12
        {
            // Gregorian leap rule: 2000 counts as a leap year, 1900 does not.
            int leap_adjust = (((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0)) ? 1 : 0;

            if (month < 1 || month > 12)
                return (-1);        /* invalid format */

            //* correct number of days in February */
            int in_mon = month_tot[month + 1] - month_tot[month];
            if (month == 2)
                in_mon += leap_adjust;

            if (year < 0 || month < 1 || month > 12 || day < 1 || day > in_mon)
                return (-1);        /* invalid format */

            // February 29 and earlier get no leap day; from March on, one day is added in a leap
            // year.
            if (month <= 2)
                leap_adjust = 0;
            return month_tot[month] + day + leap_adjust;
        }

        /// <summary>
        /// Falls man Datumsvergleiche mittels mathematischer Operatoren durchführen möchte (&lt;,&gt;,&lt;=,&gt;= usw) -> Umwandelung in Juliandatum notwendig.
        /// Man kann dann im Anschluss mittels JulianToYMD in ein Datum rückkovertieren.
        /// </summary>
        /// <param name="dbf_date">Sybase Datum mit 8 chars (Format yyyyMMdd) wie z.B. 20120930</param>
        /// <param name="index_date">Julian Datum, welches zur Datumsvergleichen benutzt werden kann.</param>
        ///<returns>0 = alles ok, -1 falsches Datum, -2 leeres Datum</returns>
        public static int c4dt_julian(string dbf_date, out double index_date)
        {
            // 1e100 marks "no date"; JulianToYMD checks for this exact value and returns zeros.
            index_date = 1e100;

            int nYear = c4atoi(dbf_date, 4);
            // Only exactly eight blanks count as empty. Year 0 with any other text goes on to
            // c4julian, which accepts year 0.
            if (nYear == 0)
                if (dbf_date == "        ")
                    return -2;

            // Month sits at characters 5 and 6, day at 7 and 8. A string shorter than eight
            // characters throws.
            int month = c4atoi(dbf_date.Substring(4), 2);
            int day = c4atoi(dbf_date.Substring(6), 2);

            int jul_day = c4julian(nYear, month, day);
            if (jul_day < 1)     // falsches Datum
                return -1;

            long nSec = c4ytoj(nYear);         /* days */
            nSec += jul_day;                    /* add days of the given year */
            nSec += JULIAN_ADJUSTMENT;          /* adjust baseline */

            index_date = nSec;

            return 0;
        }

        private static int c4mon_dy(int year, int days, out int month_ptr, out int day_ptr)
        {
            int leap_adjust;

            if (((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0))
                    leap_adjust = 1;
                else
                    leap_adjust = 0;

            // Days 1 to 59 fall in January or February and so are never shifted by a leap day.
            if (days <= 59)
                leap_adjust = 0;

            int month;
            for (month = 2; month <= 13; month++)
            {
                // Finds the first month whose running total reaches days; month is then
                // decremented to the month that holds it.
                if (days <= month_tot[month] + leap_adjust)
                {
                    month_ptr = --month;
                    if (month <= 2)
                        leap_adjust = 0;
                    day_ptr = days - month_tot[month] - leap_adjust;
                    return 0;
                }
            }
            day_ptr = 0;   /* INVALID */
            month_ptr = 0;

            // Reached only when days is past the year's total. The out values are zero in that
            // case.
            return (-1);
        }

        /// <summary>
        /// Konvertiert eine Sybasedatum (in der Form 20120530) nach YMD Format
        /// </summary>
        /// <param name="index_date">Sybase Datums (als Juliandatum)</param>
        /// <param name="nYear">Year</param>
        /// <param name="nMonth">Month</param>
        /// <param name="nDay">Day</param>
        public static void JulianToYMD(double index_date, out int nYear, out int nMonth, out int nDay)
        {
            nYear = 0;
            nMonth = 0;
            nDay = 0;

            if (index_date == 1e100)
                return;

            int nDays_in_year, nDays;

            // Undoes the baseline shift so nSec counts days from the start of year 1.
            long nSec = (long)index_date - JULIAN_ADJUSTMENT;

            // The year estimate may be off by one either way. The checks below correct it in each
            // direction.
            nYear = (int)(nSec / 365.2425) + 1;                     /* approx. year */
            nDays = (int)(nSec - c4ytoj(nYear));            /* approx. julian day */

            if (nDays <= 0)
            {                                 /* test for approx. error */
                --nYear;
                nDays = (int)(nSec - c4ytoj(nYear));
            }

            /** correct number of days in Julian Year ***/
            if (((nYear % 4 == 0) && (nYear % 100 != 0)) || (nYear % 400 == 0))
                nDays_in_year = 366;
            else
                nDays_in_year = 365;

            if (nDays > nDays_in_year)
            {
                nYear++;
                nDays -= nDays_in_year;
            }

            // The return code of c4mon_dy is ignored; an invalid day count leaves month and day at
            // 0.
            c4mon_dy(nYear, nDays, out nMonth, out nDay);
        }       
        #endregion

    }
}
