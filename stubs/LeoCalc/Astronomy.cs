// Stand-in for the outside calculation library (LeoCalc.Astronomy): a plain engine that computes
// each result from its inputs with the simplest rule its name implies. Not the maker's engine.
//
// Conventions shared by every engine stand-in:
// - Bodies: 0 ascendant, 1 Sun, 2 Moon, 3 Mars, 4 Mercury, 5 Jupiter, 6 Venus, 7 Saturn, 8 Rahu,
//   9 Ketu, 10 Uranus, 11 Neptune, 12 Pluto. Signs 1..12 from Aries.
// - Day numbers count days from 30/12/1899 (DateTime.ToOADate); Days() gives universal time,
//   so a local day number is Days() + dZone / 360 - TCor / 24.
// - Planets move on circular, coplanar mean orbits; longitudes are sidereal (tropical less the
//   ayanamsa of the ayanamsa table row chosen by the options).
using System;

namespace LeoCalc
{
    public partial class Astronomy
    {
        internal const int BodyCount = 13;

        // Heliocentric mean longitude at J2000 (degrees), daily motion (degrees) and orbit radius
        // (AU) of Mercury, Venus, Earth, Mars, Jupiter, Saturn, Uranus, Neptune, Pluto.
        private static readonly double[,] Orbits =
        {
            { 252.2509, 4.0923344, 0.387098 },
            { 181.9798, 1.6021302, 0.723330 },
            { 100.4665, 0.9856474, 1.0 },
            { 355.4330, 0.5240208, 1.523688 },
            { 34.3515, 0.0830853, 5.20256 },
            { 50.0774, 0.0334442, 9.55475 },
            { 314.0550, 0.0117331, 19.18171 },
            { 304.3487, 0.0059811, 30.05826 },
            { 238.9290, 0.0039753, 39.48 },
        };

        // Orbit row of each body (-1: not a planet of the orbit table).
        private static readonly int[] OrbitOfBody = { -1, 2, -1, 3, 0, 4, 1, 5, -1, -1, 6, 7, 8 };

        // Lords of the signs Aries..Pisces, as body numbers.
        private static readonly byte[] SignLords = { 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };

        // Distance from the Sun (degrees) within which a body is combust: Moon..Saturn.
        internal static readonly double[] CombustOrbs = { 0, 0, 12, 17, 14, 11, 10, 15 };

        /// <summary>Lord (body number) of a sign 1..12.</summary>
        public static int RLord(byte rasi)
        {
            return SignLords[(rasi + 11) % 12];
        }

        /// <summary>Universal day number of a local date and time of the active set's place.</summary>
        public double Days(DtType date, TmType time)
        {
            double local = new DateTime(date.Year, date.Month, date.Day).ToOADate() + (time.Hour + time.Minute / 60d + time.Second / 3600d) / 24d;
            SetClass set = GlobalFunction.ActiveSet;
            if (set == null)
                return local;
            return local - set.Zone.ToDegrees() / 360d + set.TCor / 24d;
        }

        /// <summary>
        /// Fills the active set's results from its birth input: zone, day number, ayanamsa, the
        /// sidereal longitudes, signs, retrograde and combust flags of every body. A set whose
        /// degrees are already calculated and needs no recalculation is left as it is.
        /// </summary>
        public void SetAstroData()
        {
            SetClass set = GlobalFunction.ActiveSet;
            if (set.PlanetDegreeCalcFlag && !set.InitReq)
                return;
            set.dZone = set.Zone.ToDegrees();
            set.DayNum = Days(set.DOB, set.TOB);
            set.BCFlag = set.DOB.Year <= 0;
            set.Dayan = Ayanamsa(set.DayNum);
            set.PlanetDegree = new double[BodyCount];
            set.Rasi = new byte[BodyCount];
            set.Retro = new byte[BodyCount];
            set.Combust = new byte[BodyCount];
            double[] before = TropicalLongitudes(set.DayNum - 0.5, set);
            double[] after = TropicalLongitudes(set.DayNum + 0.5, set);
            double[] now = TropicalLongitudes(set.DayNum, set);
            for (int body = 0; body < BodyCount; body++)
            {
                set.PlanetDegree[body] = Normalize(now[body] - set.Dayan);
                set.Rasi[body] = (byte)(Math.Floor(set.PlanetDegree[body] / 30d) + 1);
                if (body > 0 && Normalize(after[body] - before[body] + 180d) - 180d < 0d)
                    set.Retro[body] = 1;
                if (body >= 2 && body <= 7 && Math.Abs(Normalize(now[body] - now[1] + 180d) - 180d) < CombustOrbs[body])
                    set.Combust[body] = 1;
            }
            set.PlanetDegreeCalcFlag = true;
            set.InitReq = false;
        }

        /// <summary>Ayanamsa (degrees) of the row the options choose: value at its date plus its yearly rate.</summary>
        internal double Ayanamsa(double dayNumber)
        {
            if (DBModule.AyanamsaRows.Length == 0)
                DBModule.GetDBAyanamsaValue();
            if (DBModule.AyanamsaRows.Length == 0)
                return 0d;
            int index = Math.Min(GlobalFunction.OptAyanamsaIndex, DBModule.AyanamsaRows.Length - 1);
            string[] fields = DBModule.AyanamsaRows[index].Split(';');
            string[] date = fields[1].Split('/');
            double start = new DateTime(Convert.ToInt32(date[2]), Convert.ToInt32(date[1]), Convert.ToInt32(date[0])).ToOADate();
            return Convert.ToDouble(fields[2]) + Convert.ToDouble(fields[3]) * (dayNumber - start) / 365.25;
        }

        /// <summary>Tropical longitudes of every body at a universal day number, for the set's place.</summary>
        internal static double[] TropicalLongitudes(double dayNumber, SetClass set)
        {
            double d = dayNumber - 36526.5;
            double[] longitudes = new double[BodyCount];
            double earth = Radians(Orbits[2, 0] + Orbits[2, 1] * d);
            for (int body = 1; body < BodyCount; body++)
            {
                int orbit = OrbitOfBody[body];
                if (orbit == 2)
                {
                    double anomaly = Radians(357.528 + 0.9856003 * d);
                    longitudes[body] = Normalize(Degrees(earth) + 180d + 1.915 * Math.Sin(anomaly) + 0.020 * Math.Sin(2 * anomaly));
                }
                else if (orbit >= 0)
                {
                    double planet = Radians(Orbits[orbit, 0] + Orbits[orbit, 1] * d);
                    double x = Orbits[orbit, 2] * Math.Cos(planet) - Math.Cos(earth);
                    double y = Orbits[orbit, 2] * Math.Sin(planet) - Math.Sin(earth);
                    longitudes[body] = Normalize(Degrees(Math.Atan2(y, x)));
                }
            }
            double moonAnomaly = Radians(134.963 + 13.064993 * d);
            longitudes[2] = Normalize(218.316 + 13.176396 * d + 6.289 * Math.Sin(moonAnomaly));
            longitudes[8] = Normalize(125.045 - 0.0529538 * d);
            longitudes[9] = Normalize(longitudes[8] + 180d);
            longitudes[0] = Ascendant(d, set.Latitude.ToDegrees(), set.Longitude.ToDegrees());
            return longitudes;
        }

        /// <summary>Tropical ascendant from the local sidereal time and the latitude.</summary>
        internal static double Ascendant(double daysFromJ2000, double latitude, double longitude)
        {
            double obliquity = Radians(23.4393 - 0.0000004 * daysFromJ2000);
            double ramc = Radians(Normalize(280.46061837 + 360.98564736629 * daysFromJ2000 + longitude));
            double y = -Math.Cos(ramc);
            double x = Math.Sin(obliquity) * Math.Tan(Radians(latitude)) + Math.Cos(obliquity) * Math.Sin(ramc);
            return Normalize(Degrees(Math.Atan2(y, x)) + 180d);
        }

        internal static double Normalize(double degrees)
        {
            degrees %= 360d;
            return degrees < 0d ? degrees + 360d : degrees;
        }

        internal static double Radians(double degrees)
        {
            return degrees * Math.PI / 180d;
        }

        internal static double Degrees(double radians)
        {
            return radians * 180d / Math.PI;
        }

        /// <summary>Row of the ayanamsa table whose name starts with the given letter (0 when none does).</summary>
        public int GetAyanamsaIndex(char ayanamsaName)
        {
            if (DBModule.AyanamsaRows.Length == 0)
                DBModule.GetDBAyanamsaValue();
            for (int i = 0; i < DBModule.AyanamsaRows.Length; i++)
            {
                if (char.ToUpperInvariant(DBModule.AyanamsaRows[i][0]) == char.ToUpperInvariant(ayanamsaName))
                    return i;
            }
            return 0;
        }
    }
}
