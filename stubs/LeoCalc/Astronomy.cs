// Stand-in for the outside calculation library (LeoCalc.Astronomy): a plain engine that computes
// each result from its inputs with the simplest rule its name implies. Not the maker's engine.
//
// Conventions shared by every engine stand-in:
// - Bodies: 0 ascendant, 1 Sun, 2 Moon, 3 Mars, 4 Mercury, 5 Jupiter, 6 Venus, 7 Saturn, 8 Rahu,
//   9 Ketu, 10 Uranus, 11 Neptune, 12 Pluto. Signs 1..12 from Aries.
// - Day numbers count days from 30/12/1899 (DateTime.ToOADate); Days() gives universal time,
//   so a local day number is Days() + dZone / 360 - TCor / 24.
// - Planets move on circular, coplanar mean orbits (the Sun and the Moon with their largest
//   equation-of-centre term); longitudes are sidereal (tropical less the ayanamsa of the ayanamsa
//   table row chosen by the options).
// - A (Hindu) day runs from one sunrise to the next; divisional charts divide each sign into n
//   equal parts counted on through the zodiac from Aries (Parivritti); dignity codes are
//   0 exalted, 1 own sign, 2 friend, 3 neutral, 4 enemy, 5 debilitated (natural friendship).
using System;

namespace LeoCalc
{
    public partial class Astronomy
    {
        private const int BodyCount = 13;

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

        internal static readonly string[] BodyNames = { "Ascendant", "Sun", "Moon", "Mars", "Mercury", "Jupiter", "Venus", "Saturn", "Rahu", "Ketu", "Uranus", "Neptune", "Pluto" };
        internal static readonly string[] SignNames = { "Aries", "Taurus", "Gemini", "Cancer", "Leo", "Virgo", "Libra", "Scorpio", "Sagittarius", "Capricorn", "Aquarius", "Pisces" };

        // Exaltation sign of bodies 0..9 and deep exaltation degree of the Sun..Saturn.
        private static readonly byte[] ExaltSigns = { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
        internal static readonly double[] ExaltDegrees = { 0, 10, 33, 298, 165, 95, 357, 200 };


        // Houses (hex digits) from each contributor (ascendant, Sun..Saturn) that give a bindu in the
        // ashtakavarga of the ascendant and of the Sun..Saturn.
        private static readonly string[] BinduHouses =
        {
            "36AB 346ABC 36ABC 136AB 12468AB 1245679AB 1234589 1346AB",
            "346ABC 124789AB 36AB 124789AB 3569ABC 569B 67C 124789AB",
            "36AB 3678AB 1367AB 23569AB 134578AB 1478ABC 34579AB 356B",
            "136AB 356AB 36B 12478AB 356B 6ABC 68BC 14789AB",
            "12468AB 569BC 2468AB 124789AB 13569ABC 68BC 1234589B 124789AB",
            "1245679AB 1234789AB 2579B 12478AB 124569AB 123478AB 2569AB 356C",
            "1234589B 8BC 1234589BC 3569BC 3569B 589AB 1234589AB 34589AB",
            "1346AB 12478AB 36B 356ABC 689ABC 56BC 6BC 356B",
        };
        private static readonly int[] RasiMultipliers = { 7, 10, 8, 4, 10, 5, 7, 8, 9, 5, 11, 12 };
        private static readonly int[] GrahaMultipliers = { 0, 5, 5, 8, 5, 10, 7, 5 };

        // Shadbala: saptavargaja points per dignity code, directional strong point (degrees from the
        // ascendant), decanate that strengthens each body, required rupas, hora (Chaldean) order.
        private static readonly double[] SaptaPoints = { 30, 30, 15, 7.5, 3.75, 1.875 };
        private static readonly double[] DigOffsets = { 0, 270, 90, 270, 0, 0, 90, 180 };
        private static readonly int[] Decanates = { 0, 0, 2, 0, 1, 0, 2, 1 };
        private static readonly double[] RequiredRupas = { 0, 6.5, 6, 5, 7, 6.5, 5.5, 5 };
        private static readonly int[] Chaldean = { 1, 6, 4, 2, 7, 5, 3 };

        // Vimsopaka schemes (saptavarga, dashavarga, shodashavarga, shadvarga): divisions and weights.
        private static readonly int[][] VargaSchemes =
        {
            new[] { 1, 2, 3, 7, 9, 12, 30 }, new[] { 1, 2, 3, 7, 9, 10, 12, 16, 30, 60 },
            new[] { 1, 2, 3, 4, 7, 9, 10, 12, 16, 20, 24, 27, 30, 40, 45, 60 }, new[] { 1, 2, 3, 9, 12, 30 },
        };
        private static readonly double[][] VargaWeights =
        {
            new[] { 5, 2, 3, 2.5, 4.5, 2, 1 }, new[] { 3, 1.5, 1.5, 1.5, 1.5, 1.5, 1.5, 1.5, 1.5, 5 },
            new[] { 3.5, 1, 1, 0.5, 0.5, 3, 0.5, 0.5, 2, 0.5, 0.5, 0.5, 1, 0.5, 0.5, 4 }, new[] { 6d, 2, 4, 5, 2, 1 },
        };
        private static readonly double[] VimsopakaShares = { 1, 1, 0.75, 0.5, 0.35, 0.25 };

        /// <summary>Lord (body number) of a sign 1..12.</summary>
        public static int RLord(byte rasi)
        {
            return SignLords[(rasi + 11) % 12];
        }

        /// <summary>Universal day number of a local date and time of the active set's place.</summary>
        public double Days(DtType date, TmType time)
        {
            double local = new DateTime(date.Year, date.Month, date.Day).ToOADate() + (time.Hour + time.Minute / 60d + time.Second / 3600d) / 24d;
            return local - Panchang.Offset();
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
            set.PlanetDegree = Panchang.Sidereal(set.DayNum);
            set.Rasi = new byte[BodyCount];
            set.Retro = new byte[BodyCount];
            set.Combust = new byte[BodyCount];
            for (int body = 0; body < BodyCount; body++)
            {
                set.Rasi[body] = (byte)(Math.Floor(set.PlanetDegree[body] / 30d) + 1);
                if (body > 0 && Panchang.Retrograde(set.DayNum, body))
                    set.Retro[body] = 1;
                if (body >= 2 && body <= 7 && Panchang.Combust(set.DayNum, body))
                    set.Combust[body] = 1;
            }
            set.PlanetDegreeCalcFlag = true;
            set.InitReq = false;
        }

        /// <summary>Computes another set than the active one, which stays active.</summary>
        internal static SetClass Calculate(SetClass set)
        {
            SetClass active = GlobalFunction.ActiveSet;
            GlobalFunction.ActiveSet = set;
            try
            {
                new Astronomy().SetAstroData();
            }
            finally
            {
                GlobalFunction.ActiveSet = active;
            }
            return set;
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
        private static double Ascendant(double daysFromJ2000, double latitude, double longitude)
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
    

        /// <summary>Sign 1..12 of a longitude in the divisional chart that cuts each sign into n parts.</summary>
        internal static int VargaSign(double longitude, int division)
        {
            return (int)Math.Floor(Normalize(longitude) * division / 30d) % 12 + 1;
        }

        /// <summary>House 1..12 of a sign counted from a first sign.</summary>
        internal static int House(int sign, int firstSign)
        {
            return (sign - firstSign + 12) % 12 + 1;
        }

        /// <summary>Angle 0..180 between two longitudes.</summary>
        internal static double Separation(double a, double b)
        {
            return Math.Abs(Normalize(a - b + 180d) - 180d);
        }

        /// <summary>Dignity code of a body in a sign (see the conventions above).</summary>
        internal static int Dignity(int body, int sign)
        {
            if (body < 1 || body > 9)
                return 3;
            if (sign == ExaltSigns[body])
                return 0;
            if (sign == (ExaltSigns[body] + 5) % 12 + 1)
                return 5;
            if (body > 7)
                return 3;
            int lord = RLord((byte)sign);
            return lord == body ? 1 : Teva.Relation(body, lord) + 1;
        }

        /// <summary>Universal day numbers of sunrise and sunset on a local date (Panchang's rising and setting).</summary>
        private static double[] RiseSet(double localDate)
        {
            return new[] { Panchang.RiseSet(localDate, 1, true), Panchang.RiseSet(localDate, 1, false) };
        }

        /// <summary>The day holding a universal day number: its sunrise, sunset, next sunrise and local date.</summary>
        internal double[] HinduDay(double dayNumber)
        {
            double date = Math.Floor(dayNumber + Panchang.Offset());
            double[] times = RiseSet(date);
            if (dayNumber < times[0])
                times = RiseSet(--date);
            return new[] { times[0], times[1], RiseSet(date + 1d)[0], date };
        }

        /// <summary>Universal day number of the sunrise that starts the day holding the given day number.</summary>
        public double SunRise(double dayNumber)
        {
            return HinduDay(dayNumber)[0];
        }

        /// <summary>Universal day number of the sunset of the day holding the given day number.</summary>
        public double SunSet(double dayNumber)
        {
            return HinduDay(dayNumber)[1];
        }

        /// <summary>Local clock time in hours of a universal day number.</summary>
        public double TimeNum(double dayNumber)
        {
            double local = dayNumber + Panchang.Offset();
            return (local - Math.Floor(local)) * 24d;
        }

        /// <summary>Ghatis (60 to a day) from sunrise to a local date and time.</summary>
        public double TimeToGhati(DtType date, TmType time)
        {
            double dayNumber = Days(date, time);
            return (dayNumber - SunRise(dayNumber)) * 60d;
        }

        /// <summary>
        /// Ashtakavarga of the active set: PPOS[chart][contributor][sign] bindus (contributor 8 and
        /// sign 13 are totals), SarvAshtak (rows 0..7 per chart, 8 the Sun..Saturn total, 9 with the
        /// ascendant), Trikona and Ekadhipatya reductions (row 8 the Sun..Saturn total) and the pindas.
        /// Gives each chart's own sign (ascendant, Sun..Saturn) and the order of the table rows:
        /// the ascendant first when OptAstPlanetOrd is 1, last otherwise.
        /// </summary>
        public void CallAshtakVargaCalc(out byte[] points, out byte[] planetOrder)
        {
            SetAstroData();
            SetClass set = GlobalFunction.ActiveSet;
            set.PPOS = new int[8][][];
            set.SarvAshtak = new int[10][];
            set.SarvAshtak[8] = new int[14];
            set.SarvAshtak[9] = new int[14];
            set.Trikona = new int[9, 14];
            set.Ekadhipatya = new int[9, 14];
            set.RASHIPINDA = new int[8];
            set.GRAHAPINDA = new int[8];
            set.SHODYAPINDA = new int[8];
            int[,] pairs = { { 1, 8 }, { 2, 7 }, { 3, 6 }, { 9, 12 }, { 10, 11 } };
            bool[] occupied = new bool[13];
            for (int body = 1; body <= 7; body++)
                occupied[set.Rasi[body]] = true;
            for (int chart = 0; chart < 8; chart++)
            {
                string[] houses = BinduHouses[chart].Split(' ');
                int[][] table = set.PPOS[chart] = new int[9][];
                table[8] = new int[14];
                for (int contributor = 0; contributor < 8; contributor++)
                {
                    table[contributor] = new int[14];
                    foreach (char house in houses[contributor])
                    {
                        int sign = (set.Rasi[contributor] + Convert.ToInt32(house.ToString(), 16) - 2) % 12 + 1;
                        table[contributor][sign] = 1;
                        table[contributor][13]++;
                        table[8][sign]++;
                        table[8][13]++;
                    }
                }
                set.SarvAshtak[chart] = (int[])table[8].Clone();
                for (int sign = 1; sign <= 13; sign++)
                {
                    set.SarvAshtak[9][sign] += table[8][sign];
                    if (chart > 0)
                        set.SarvAshtak[8][sign] += table[8][sign];
                }
                int[] row = (int[])table[8].Clone();
                for (int sign = 1; sign <= 4; sign++)
                {
                    int least = Math.Min(row[sign], Math.Min(row[sign + 4], row[sign + 8]));
                    row[sign] -= least;
                    row[sign + 4] -= least;
                    row[sign + 8] -= least;
                }
                StoreRow(set.Trikona, chart, row);
                for (int pair = 0; pair < 5; pair++)
                {
                    int a = pairs[pair, 0], b = pairs[pair, 1];
                    if (row[a] == 0 || row[b] == 0 || occupied[a] && occupied[b])
                        continue;
                    if (!occupied[a] && !occupied[b])
                        row[a] = row[b] = row[a] == row[b] ? 0 : Math.Min(row[a], row[b]);
                    else
                    {
                        int full = occupied[a] ? a : b, empty = occupied[a] ? b : a;
                        row[empty] = row[empty] < row[full] ? 0 : row[full];
                    }
                }
                StoreRow(set.Ekadhipatya, chart, row);
                for (int sign = 1; sign <= 12; sign++)
                    set.RASHIPINDA[chart] += row[sign] * RasiMultipliers[sign - 1];
                for (int body = 1; body <= 7; body++)
                    set.GRAHAPINDA[chart] += row[set.Rasi[body]] * GrahaMultipliers[body];
                set.SHODYAPINDA[chart] = set.RASHIPINDA[chart] + set.GRAHAPINDA[chart];
            }
            points = new byte[8];
            Array.Copy(set.Rasi, points, 8);
            planetOrder = set.OptAstPlanetOrd == 1 ? new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 } : new byte[] { 1, 2, 3, 4, 5, 6, 7, 0 };
        }

        private static void StoreRow(int[,] table, int chart, int[] row)
        {
            for (int sign = 1; sign <= 12; sign++)
            {
                table[chart, sign] = row[sign];
                table[chart, 13] += row[sign];
                if (chart > 0)
                {
                    table[8, sign] += row[sign];
                    table[8, 13] += row[sign];
                }
            }
        }

        /// <summary>
        /// Shadbala of the Sun..Saturn (virupas). Fills the active set's SHAD[component][body]:
        /// 0 uchcha, 1 saptavargaja, 2 ojayugma, 3 kendra, 4 drekkana, 5 sthana total, 6 nathonnata,
        /// 7 paksha, 8 tribhaga, 9 year, 10 month, 11 weekday, 12 hora, 13 ayana, 14 yuddha; and gives
        /// per body (index body - 1): 0 sthana, 1 dig, 2 kala, 3 chesta, 4 naisargika, 5 drik,
        /// 6 total, 7 rupas, 8 required rupas, 9 ratio, 10 rank.
        /// </summary>
        public void CallShadBalCalc(out double[][] values)
        {
            SetAstroData();
            SetClass set = GlobalFunction.ActiveSet;
            double[] longitude = set.PlanetDegree;
            double[] tropical = TropicalLongitudes(set.DayNum, set);
            double[] day = HinduDay(set.DayNum);
            double local = set.DayNum + Panchang.Offset();
            double fromNoon = Math.Abs((local - Math.Floor(local)) * 24d - 12d);
            double elongation = Separation(longitude[2], longitude[1]);
            bool daytime = set.DayNum <= day[1];
            double part = daytime ? (set.DayNum - day[0]) / (day[1] - day[0]) : (set.DayNum - day[1]) / (day[2] - day[1]);
            int third = Math.Min(2, (int)(part * 3d));
            int tribhagaLord = daytime ? new[] { 4, 1, 7 }[third] : new[] { 2, 6, 3 }[third];
            int weekdayLord = Panchang.Weekday(day[3]) + 1;
            int yearLord = Panchang.Weekday(Math.Floor(day[3] / 360d) * 360d) + 1;
            int monthLord = Panchang.Weekday(Math.Floor(day[3] / 30d) * 30d) + 1;
            int horaLord = Chaldean[(Array.IndexOf(Chaldean, weekdayLord) + (int)((set.DayNum - day[0]) * 24d)) % 7];
            double[][] shad = new double[15][];
            for (int i = 0; i < 15; i++)
                shad[i] = new double[8];
            for (int p = 1; p <= 7; p++)
            {
                bool female = p == 2 || p == 6;
                shad[0][p] = (180d - Separation(longitude[p], ExaltDegrees[p])) / 3d;
                foreach (int division in VargaSchemes[0])
                    shad[1][p] += SaptaPoints[Dignity(p, VargaSign(longitude[p], division))];
                shad[2][p] = (set.Rasi[p] % 2 == 0 == female ? 15 : 0) + (VargaSign(longitude[p], 9) % 2 == 0 == female ? 15 : 0);
                int house = House(set.Rasi[p], set.Rasi[0]);
                shad[3][p] = house % 3 == 1 ? 60 : house % 3 == 2 ? 30 : 15;
                shad[4][p] = (int)(longitude[p] % 30d / 10d) == Decanates[p] ? 15 : 0;
                shad[5][p] = shad[0][p] + shad[1][p] + shad[2][p] + shad[3][p] + shad[4][p];
                shad[6][p] = p == 4 ? 60 : p == 1 || p == 5 || p == 6 ? 60 - fromNoon * 5 : fromNoon * 5;
                shad[7][p] = p == 2 || p == 4 || p == 5 || p == 6 ? elongation / 3d : 60 - elongation / 3d;
                shad[8][p] = p == 5 || p == tribhagaLord ? 60 : 0;
                shad[9][p] = p == yearLord ? 15 : 0;
                shad[10][p] = p == monthLord ? 30 : 0;
                shad[11][p] = p == weekdayLord ? 45 : 0;
                shad[12][p] = p == horaLord ? 60 : 0;
                double declination = Degrees(Math.Asin(Math.Sin(Radians(23.4393)) * Math.Sin(Radians(tropical[p]))));
                shad[13][p] = (23.4393 + (p == 2 || p == 7 ? -declination : declination)) / 46.8786 * 60d;
            }
            for (int p = 3; p <= 7; p++)
            {
                for (int q = p + 1; q <= 7; q++)
                {
                    double gap = Separation(longitude[p], longitude[q]);
                    if (gap >= 1d)
                        continue;
                    int winner = Normalize(longitude[p] - longitude[q]) < 180d ? p : q;
                    shad[14][winner] += (1d - gap) * 60d;
                    shad[14][p + q - winner] -= (1d - gap) * 60d;
                }
            }
            values = new double[11][];
            for (int i = 0; i < 11; i++)
                values[i] = new double[7];
            for (int p = 1; p <= 7; p++)
            {
                double[] v = new double[11];
                v[0] = shad[5][p];
                v[1] = (180d - Separation(longitude[p], longitude[0] + DigOffsets[p])) / 3d;
                for (int i = 6; i <= 14; i++)
                    v[2] += shad[i][p];
                v[3] = p == 1 ? shad[13][1] : p == 2 ? shad[7][2] : set.Retro[p] == 1 ? 60 : 30;
                v[4] = 60d * new[] { 0, 7, 6, 2, 3, 4, 5, 1 }[p] / 7d;
                for (int q = 1; q <= 7; q++)
                {
                    int apart = House(set.Rasi[p], set.Rasi[q]);
                    if (q != p && (apart == 7 || q == 3 && (apart == 4 || apart == 8) || q == 5 && (apart == 5 || apart == 9) || q == 7 && (apart == 3 || apart == 10)))
                        v[5] += q == 2 || q == 4 || q == 5 || q == 6 ? 15 : -15;
                }
                v[6] = v[0] + v[1] + v[2] + v[3] + v[4] + v[5];
                v[7] = v[6] / 60d;
                v[8] = RequiredRupas[p];
                v[9] = v[7] / v[8];
                for (int i = 0; i < 10; i++)
                    values[i][p - 1] = v[i];
            }
            for (int p = 0; p < 7; p++)
            {
                values[10][p] = 1;
                for (int q = 0; q < 7; q++)
                {
                    if (values[9][q] > values[9][p])
                        values[10][p]++;
                }
            }
            set.SHAD = shad;
        }

        /// <summary>Ishta (row 0) and kashta (row 1) phala of the Sun..Saturn from uchcha and chesta bala.</summary>
        public void CallIshtaKashtaCalc(ref double[][] values)
        {
            double[][] strengths;
            CallShadBalCalc(out strengths);
            values = new double[][] { new double[7], new double[7] };
            for (int p = 0; p < 7; p++)
            {
                double uchcha = GlobalFunction.ActiveSet.SHAD[0][p + 1], chesta = Math.Min(60d, strengths[3][p]);
                values[0][p] = Math.Sqrt(uchcha * chesta);
                values[1][p] = Math.Sqrt((60d - uchcha) * (60d - chesta));
            }
        }

        /// <summary>
        /// Vimsopaka strength (out of 20) of the Sun..Ketu (index 1..9) in the saptavarga,
        /// dashavarga, shodashavarga and shadvarga schemes.
        /// </summary>
        public void CallVimsopakaStrengthCalc(ref float[] sapta, ref float[] dasha, ref float[] shodasha, ref float[] shad)
        {
            SetAstroData();
            float[][] result = new float[4][];
            for (int scheme = 0; scheme < 4; scheme++)
            {
                result[scheme] = new float[10];
                for (int p = 1; p <= 9; p++)
                {
                    for (int v = 0; v < VargaSchemes[scheme].Length; v++)
                        result[scheme][p] += (float)(VargaWeights[scheme][v] * VimsopakaShares[Dignity(p, VargaSign(GlobalFunction.ActiveSet.PlanetDegree[p], VargaSchemes[scheme][v]))]);
                }
            }
            sapta = result[0];
            dasha = result[1];
            shodasha = result[2];
            shad = result[3];
        }
    }
}
