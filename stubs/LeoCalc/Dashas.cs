// Stand-in for the outside calculation library (LeoCalc.Dashas): the period (dasha) calculator.
// Not the maker's engine: each system is a cycle of lords with their years, started from the
// active set's birth; a period splits into sub-periods of the same lords in the same proportions,
// starting with its own lord. Dates are universal day numbers (see Astronomy.cs).
//
// Result array (45 values): [6],[7],[8] years, months, days left at birth of the period then
// running and [14] its lord; [15]..[18] the lords (levels 1-4) of the periods that hold the
// reference instant; [20] the start of the shown period and, per row j = 0..11, [21+2j] the row's
// lord and [22+2j] its end (rows past the count: lord 0, date NoDate). layoutMode is the level of the rows (1 the
// major periods from birth, 2 the sub-periods of one major period, ... 5).
using System;

namespace LeoCalc
{
    public class Dashas
    {
        /// <summary>Set by the print code around its first call; the periods do not depend on it.</summary>
        public static bool FlagPrint;

        private const double Year = 365.25;
        private const double NoDate = -9.999999999E+09;

        /// <summary>Vimshottari years of the lords of Astrology.DashaLords.</summary>
        internal static readonly double[] VimshottariYears = { 7, 20, 6, 10, 7, 18, 16, 19, 17 };

        // Systems by selectedDasha: lords (body numbers; Yogini 1-8), years, first nakshatra of
        // the sequence (-1: not lunar). 0 Vimshottari, 1 Ashtottari, 2 Shodashottari,
        // 3 Dwadashottari, 4 Panchottari, 5 Shatabdika, 6 Chaturashiti-sama, 7 Yogini,
        // 10 Dwisaptati-sama, 11 Lal Kitab (35 years from birth). 8 and 9 are sign systems.
        private static readonly byte[][] SystemLords =
        {
            Astrology.DashaLords, new byte[] { 1, 2, 3, 4, 7, 5, 8, 6 }, new byte[] { 1, 3, 5, 7, 9, 2, 4, 6 },
            new byte[] { 1, 5, 9, 4, 8, 3, 7, 2 }, new byte[] { 1, 4, 7, 3, 6, 2, 5 }, new byte[] { 1, 2, 6, 4, 5, 3, 7 },
            new byte[] { 1, 2, 3, 4, 5, 6, 7 }, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, null, null,
            new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new byte[] { 5, 1, 2, 6, 3, 4, 7, 8, 9 },
        };
        private static readonly double[][] SystemYears =
        {
            VimshottariYears, new double[] { 6, 15, 8, 17, 10, 19, 12, 21 }, new double[] { 11, 12, 13, 14, 15, 16, 17, 18 },
            new double[] { 7, 9, 11, 13, 15, 17, 19, 21 }, new double[] { 12, 13, 14, 15, 16, 17, 18 }, new double[] { 5, 5, 10, 10, 20, 20, 30 },
            new double[] { 12, 12, 12, 12, 12, 12, 12 }, new double[] { 1, 2, 3, 4, 5, 6, 7, 8 }, null, null,
            new double[] { 9, 9, 9, 9, 9, 9, 9, 9 }, new double[] { 6, 2, 1, 3, 6, 2, 6, 6, 3 },
        };
        private static readonly int[] SystemStart = { 0, 5, 7, 26, 16, 26, 14, 5, -1, -1, 18, -1 };

        private byte[] lords;
        private double[] years;
        private double total;
        private int first;
        private double elapsed;
        private double origin;
        private double birth;
        private double reference = double.NaN;

        /// <summary>Periods around the reference instant (dashaType 1: now; otherwise birth), moved by offset.</summary>
        public void CallDashaCalc(short dashaType, sbyte offset, byte layoutMode, int selected, out double[] values, out int count)
        {
            Prepare(selected);
            reference = dashaType == 1 ? new Astronomy().Days(Today(out TmType now), now) : birth;
            Result(offset, layoutMode, out values, out count);
        }

        /// <summary>Periods around noon of the given date, moved by offset.</summary>
        public void CallDashaCalc(DtType date, short dashaType, sbyte offset, byte layoutMode, int selected, ref double[] values, ref int count)
        {
            Prepare(selected);
            TmType noon = new TmType { Hour = 12 };
            reference = new Astronomy().Days(date, noon);
            Result(offset, layoutMode, out values, out count);
        }

        /// <summary>Moves from the last shown periods (birth at first) by offset periods of the parent level.</summary>
        public void CallDashaCalc(sbyte offset, byte layoutMode, int selected, out double[] values, out int count)
        {
            Prepare(selected);
            if (double.IsNaN(reference))
                reference = birth;
            Result(offset, layoutMode, out values, out count);
        }

        /// <summary>Shows the last shown periods again at the given level and system.</summary>
        public void CallDashaCalc(byte layoutMode, int selected, out double[] values, out int count)
        {
            CallDashaCalc(0, layoutMode, selected, out values, out count);
        }

        /// <summary>
        /// Balance (years, months, days) of the period running at birth by the time method: the
        /// part of its nakshatra the Moon still had to cross (bhabhog less bhayat), over the time
        /// it takes to cross the whole nakshatra. balanceYears (the longitude method's whole years)
        /// is not needed by this method.
        /// </summary>
        public double[] GetBhayatBhabhogBalanceDasha(DtType dob, double balanceYears)
        {
            if (lords == null)
                Prepare(0);
            SetClass set = GlobalFunction.ActiveSet;
            double now = new Astronomy().Days(dob, set.TOB);
            double entry = Panchang.Crossing(now, Panchang.Moon, Panchang.NakshatraWidth, false);
            double exit = Panchang.Crossing(now, Panchang.Moon, Panchang.NakshatraWidth, true);
            double part = elapsed > 0d ? (exit - now) / (exit - entry) : 1d;
            return YearsMonthsDays(part * years[first] * Year);
        }

        /// <summary>Vimshottari major period number (1: the one running at birth) of the active set.</summary>
        internal static byte Mahadasha(int number, out double start, out double end)
        {
            Dashas dashas = new Dashas();
            dashas.Prepare(0);
            int index = dashas.first;
            end = dashas.origin;
            start = end;
            for (int i = 0; i < number; i++)
            {
                index = (dashas.first + i) % 9;
                start = end;
                end += dashas.years[index] * Year;
            }
            start = Math.Max(start, dashas.birth);
            return dashas.lords[index];
        }

        private void Prepare(int selected)
        {
            SetClass set = Teva.Chart();
            birth = set.DayNum;
            int system = selected >= 0 && selected < SystemStart.Length ? selected : 0;
            elapsed = 0d;
            first = 0;
            if (SystemLords[system] == null)
            {
                // Sign systems from the ascendant's sign: 8 Chara (years: signs counted to the
                // lord's sign, less one; 12 for none), 9 Sthira (movable 7, fixed 8, dual 9).
                lords = new byte[12];
                years = new double[12];
                for (int sign = 1; sign <= 12; sign++)
                {
                    lords[sign - 1] = (byte)sign;
                    int count = Astronomy.House(set.Rasi[Astronomy.RLord((byte)sign)], sign) - 1;
                    years[sign - 1] = system == 9 ? 7 + (sign - 1) % 3 : count == 0 ? 12 : count;
                }
                first = set.Rasi[0] - 1;
            }
            else
            {
                lords = SystemLords[system];
                years = SystemYears[system];
                if (SystemStart[system] >= 0)
                {
                    double nakshatra = set.PlanetDegree[2] / Panchang.NakshatraWidth;
                    first = (((int)nakshatra - SystemStart[system]) % 27 + 27) % 27 % lords.Length;
                    elapsed = nakshatra - Math.Floor(nakshatra);
                }
            }
            total = 0d;
            foreach (double y in years)
                total += y;
            origin = birth - elapsed * years[first] * Year;
        }

        private void Result(sbyte offset, byte layoutMode, out double[] values, out int count)
        {
            int level = Math.Max(1, Math.Min(5, (int)layoutMode));
            double start, length;
            int index;
            for (int step = 0; step < Math.Abs(offset); step++)
            {
                Find(reference, level - 1, out start, out length, out index, null);
                reference = offset > 0 ? start + length + 1e-6 : start - 1e-6;
            }
            values = new double[45];
            double[] chain = new double[4];
            Find(reference, 4, out start, out length, out index, chain);
            Array.Copy(chain, 0, values, 15, 4);
            Find(reference, level - 1, out start, out length, out index, null);
            values[20] = level == 1 ? Math.Max(start, birth) : start;
            count = lords.Length;
            for (int row = 0; row < 12; row++)
            {
                int lord = (index + row) % lords.Length;
                start += length * years[lord] / total;
                values[21 + 2 * row] = row < count ? lords[lord] : 0;
                values[22 + 2 * row] = row < count ? start : NoDate;
            }
            Array.Copy(YearsMonthsDays((1d - elapsed) * years[first] * Year), 0, values, 6, 3);
            values[14] = lords[first];
        }

        /// <summary>
        /// The period at the given depth (0: the whole cycle) that holds instant t: its start,
        /// length and lord index (also the index its sub-periods start with); chain gets the
        /// lords of depths 1 and on.
        /// </summary>
        private void Find(double t, int depth, out double start, out double length, out int index, double[] chain)
        {
            length = total * Year;
            start = origin + Math.Floor((t - origin) / length) * length;
            index = first;
            for (int d = 0; d < depth; d++)
            {
                for (int row = 0; row < lords.Length; row++)
                {
                    int lord = (index + row) % lords.Length;
                    double part = length * years[lord] / total;
                    if (t < start + part || row == lords.Length - 1)
                    {
                        index = lord;
                        length = part;
                        break;
                    }
                    start += part;
                }
                if (chain != null && d < chain.Length)
                    chain[d] = lords[index];
            }
        }

        private static double[] YearsMonthsDays(double days)
        {
            double y = Math.Floor(days / Year);
            double m = Math.Floor((days - y * Year) / (Year / 12d));
            return new double[] { y, m, Math.Floor(days - y * Year - m * Year / 12d) };
        }

        private static DtType Today(out TmType time)
        {
            DateTime now = DateTime.Now;
            time = new TmType { Hour = now.Hour, Minute = now.Minute, Second = now.Second };
            return new DtType { Day = now.Day, Month = now.Month, Year = now.Year };
        }
    }
}
