// Stand-in for the outside calculation library (LeoCalc.Astrology): Gulika and Mandi, the Shannadi
// chakra and the Tripapa chakra of the active set, each by the plain rule of its name.
// Conventions as in Astronomy.cs.
namespace LeoCalc
{
    public class Astrology
    {
        // Vimshottari order of the period lords (body numbers), from Ashwini's lord Ketu.
        internal static readonly byte[] DashaLords = { 9, 6, 1, 2, 3, 8, 5, 7, 4 };

        // Nakshatras after the Moon's that start the six nadis of the Shannadi chakra.
        private static readonly int[] NadiOffsets = { 0, 9, 15, 17, 22, 24 };

        /// <summary>
        /// Sidereal ascendant at a point (0 start, 0.5 middle) of the portion ruled by a weekday lord:
        /// the day from sunrise, or the night from sunset, is cut into eight portions ruled in
        /// weekday order from the weekday's lord (at night from the fifth lord on).
        /// </summary>
        internal static double PortionAscendant(int lord, double point)
        {
            SetClass set = Teva.Chart();
            double[] day = new Astronomy().HinduDay(set.DayNum);
            bool daytime = set.DayNum <= day[1];
            double start = daytime ? day[0] : day[1];
            double length = ((daytime ? day[1] : day[2]) - start) / 8d;
            int first = (Panchang.Weekday(day[3]) + (daytime ? 0 : 4)) % 7;
            double time = start + ((lord - 1 - first + 7) % 7 + point) * length;
            return Panchang.Sidereal(time)[0];
        }

        /// <summary>Degrees within the sign and sign 1..12 of a longitude.</summary>
        internal static void SplitSign(double longitude, out double degrees, out byte sign)
        {
            degrees = longitude % 30d;
            sign = (byte)(longitude / 30d + 1d);
        }

        /// <summary>Gulika: the ascendant at the start of Saturn's portion; its sign 0..11, as its caller indexes the sign names.</summary>
        public void CallGulika(out double longitude, out byte sign)
        {
            SplitSign(PortionAscendant(7, 0d), out longitude, out sign);
            sign--;
        }

        /// <summary>Mandi: the ascendant at the middle of Saturn's portion.</summary>
        public void CallMandi(out double longitude, out byte sign)
        {
            SplitSign(PortionAscendant(7, 0.5), out longitude, out sign);
        }

        /// <summary>Nakshatras 1..27 of the six nadis, counted from the Moon's nakshatra.</summary>
        public void CallShannadiChakra(out int[] values)
        {
            int moon = Panchang.Nakshatra(Teva.Chart().PlanetDegree[2]);
            values = new int[6];
            for (int i = 0; i < 6; i++)
                values[i] = (moon + NadiOffsets[i]) % 27 + 1;
        }

        /// <summary>
        /// Tripapa chakra: the lords of 108 years in Vimshottari order from the lord of the Moon's
        /// nakshatra, at entries 100 + 36 * block + 12 * row + column (three blocks of three rows of
        /// twelve years), where the report reads them: row r, block b, column c is year
        /// 1 + 36 * r + 12 * b + c, as its year rows are numbered.
        /// </summary>
        public void CallTripapa(ref int[] values)
        {
            int moon = Panchang.Nakshatra(Teva.Chart().PlanetDegree[2]);
            values = new int[208];
            for (int year = 0; year < 108; year++)
                values[100 + 36 * (year % 36 / 12) + 12 * (year / 36) + year % 12] = DashaLords[(moon + year) % 9];
        }
    }
}
