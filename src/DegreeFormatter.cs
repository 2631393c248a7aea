using System;

namespace SolvoTix
{
    /// <summary>
    /// Splits degrees, hours and ghatis into whole, minute and second parts and writes them as
    /// "DD:MM:SS" or "DD:MM"; takes floor remainders; keeps the month lengths of a year.
    /// </summary>
    public class DegreeFormatter
    {
        /// <summary>
        /// Days of each month, indexed by the 1-based month (AppSettings.DaysInMonth); February
        /// holds the length for the year last given to LoadMonthDays.
        /// </summary>
        public static int[] MonthDays
        {
            get { return AppSettings.DaysInMonth; }
        }

        public static void LoadMonthDays(int year)
        {
            AppSettings.DaysInMonth[2] = DateTime.IsLeapYear(year) ? 29 : 28;
        }

        /// <summary>
        /// Floor-based remainder: the result takes the sign of range, so for a positive range it
        /// always lies in [0, range), even for negative angles, unlike the % operator. Example:
        /// Modulo(-30, 360) = -30 - (-1 × 360) = 330, and Modulo(725, 360) = 725 - 720 = 5. A range
        /// of zero gives NaN rather than an exception.
        /// </summary>
        public static double Modulo(double value, double range)
        {
            return (value - System.Math.Floor(value / range) * range);
        }

        /// <summary>
        /// A negative input loses its sign, so -10.75 and 10.75 both give 10, 45, 0. Each part is
        /// truncated, never rounded, so minutes and seconds stay within 0..59. A value stored just
        /// below a whole second, for example through floating-point error, gives one second short
        /// instead of rounding up.
        /// </summary>
        public void ToDegMinSec(double value, out int degrees, out int minutes, out int seconds)
        {
            if (value < 0)
                value = Math.Abs(value);
            // Example: 10.75 gives 10 degrees, then 0.75 × 60 = 45 minutes, then 0 × 60 = 0
            // seconds.
            double intpart = Math.Floor(value);
            double decimalpart = value - intpart;
            decimalpart = (decimalpart + 0) * 60;
            double intpart1 = Math.Floor(decimalpart);
            double decimalpart1 = decimalpart - intpart1;
            decimalpart1 = decimalpart1 * 60;
            double intpart2 = Math.Floor(decimalpart1);
            degrees = (Int32)intpart;
            minutes = (Int32)intpart1;
            seconds = (Int32)intpart2;
        }

        /// <summary>
        /// "DD:MM:SS". D2 pads to at least two digits but never cuts, so 123.5 gives "123:30:00".
        /// </summary>
        public void FormatDegree(double value, out string text)
        {
            int degrees, minutes, seconds;
            ToDegMinSec(value, out degrees, out minutes, out seconds);
            text = string.Format("{0:D2}:{1:D2}:{2:D2}", degrees, minutes, seconds);
        }

        /// <summary>"DD:MM": the seconds are left out, so 10.75 gives "10:45".</summary>
        public void FormatDegreeMinutes(double value, out string text)
        {
            int degrees, minutes, seconds;
            ToDegMinSec(value, out degrees, out minutes, out seconds);
            text = string.Format("{0:D2}:{1:D2}", degrees, minutes);
        }

        /// <summary>A longitude printed after its sign name: only the degree within the sign.</summary>
        public void FormatDegreeInSign(double value, out string text)
        {
            FormatDegree(Modulo(value, 30), out text);
        }
    }
}
