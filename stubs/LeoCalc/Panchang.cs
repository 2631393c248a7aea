// Stand-in for the outside calculation library (LeoCalc.Panchang): the Hindu almanac of the active
// set's place, a plain engine written from the program's callers. Not the maker's engine.
//
// - Tithi 1..30 (1..15 the bright half) from the Moon's distance ahead of the Sun in 12-degree
//   steps; karan 0..10 (Bava..Vishti, Shakuni, Chatushpada, Naga, Kimstughna) from 6-degree steps;
//   nakshatra and yoga 0..26 from the Moon's and the Sun-plus-Moon sidereal longitude in 13°20'
//   steps; paksha 0 bright, 1 dark; signs 0..11 and weekdays 0..6 from Sunday unless said otherwise.
// - The almanac day runs from sunrise (the Sun's upper limb on the horizon) to the next sunrise.
// - Times for TmType's printing are universal day numbers, which it reads as the local clock;
//   times of day for the formatters are hours after local midnight (past 24 after the next
//   midnight), 0 when the element outlasts the day; durations are hours; the birth panchang's
//   ending times are ghatis (1/60 day) after sunrise.
// - Festival rules come from table PanchangFestival of LeoMaster: the tithi whose sunrise day is
//   kept (0: the Sun's sign entries), the kind and the name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace LeoCalc
{
    public class Panchang
    {
        /// <summary>When set, a festival whose tithi holds at two sunrises is listed on both days.</summary>
        public bool FillSubEventFlag;

        private static readonly Astronomy Engine = new Astronomy();
        internal const double NakshatraWidth = 360d / 27d;

        // Nakshatras of the Gand Mool days, and of the Sarvarth Siddhi and Amrit Siddhi yogas on
        // each weekday; weekday of the Amrit yoga for the tithi groups Nanda, Bhadra, Jaya, Rikta,
        // Purna; parts (0..7) of the daylight held by Rahu kaal, Yamaganda and Gulika each weekday.
        private static readonly int[] GandMool = { 0, 8, 9, 17, 18, 26 };
        private static readonly int[][] SarvarthSiddhi =
        {
            new[] { 0, 7, 11, 12, 18, 20, 25 }, new[] { 3, 4, 7, 16, 21 }, new[] { 0, 2, 8, 25 }, new[] { 2, 3, 4, 12, 16 },
            new[] { 0, 6, 7, 16, 26 }, new[] { 0, 6, 16, 21, 26 }, new[] { 3, 14, 21 },
        };
        private static readonly int[] AmritSiddhi = { 12, 4, 0, 16, 7, 26, 3 };
        private static readonly int[] AmritDays = { 5, 3, 2, 6, 4 };
        private static readonly int[,] KaalParts = { { 7, 1, 6, 4, 5, 3, 2 }, { 4, 3, 2, 1, 0, 6, 5 }, { 6, 5, 4, 3, 2, 1, 0 } };

        /// <summary>
        /// The birth-day panchang of a date. values: 0 sunrise, 1 sunset (universal day numbers), 2 paksha
        /// at the active set's time of birth on that date, 3 the weekday of the date; then for the tithi
        /// (4..6), nakshatra (9..11), yoga (12..14) and karan (15..17) the value at sunrise, the one
        /// after it and the value at birth; 7 and 8 the weekday of the date and of the birth moment.
        /// endTimes: ghatis after sunrise at which the sunrise tithi, nakshatra, yoga and karan end.
        /// </summary>
        public void CallPanchangCalc(DtType date, out double[] values, out double[] endTimes)
        {
            double midnight = Midnight(date), rise = RiseSet(midnight, 1, true), birth = Engine.Days(date, GlobalFunction.ActiveSet.TOB);
            double[] r = Sidereal(rise), b = Sidereal(birth);
            int tithi = Tithi(r), weekday = Weekday(midnight);
            values = new double[]
            {
                rise, RiseSet(midnight, 1, false), Tithi(b) > 15 ? 1 : 0, weekday,
                tithi, tithi % 30 + 1, Tithi(b), weekday, birth < rise ? (weekday + 6) % 7 : weekday,
                Nakshatra(r[2]), (Nakshatra(r[2]) + 1) % 27, Nakshatra(b[2]), Yoga(r), (Yoga(r) + 1) % 27, Yoga(b),
                Karan(Elongation(r)), Karan(Elongation(r) + 6d), Karan(Elongation(b)),
            };
            endTimes = new[]
            {
                (Crossing(rise, Elongation, 12d, true) - rise) * 60d, (Crossing(rise, Moon, NakshatraWidth, true) - rise) * 60d,
                (Crossing(rise, SunMoon, NakshatraWidth, true) - rise) * 60d, (Crossing(rise, Elongation, 6d, true) - rise) * 60d,
            };
        }

        public void CallPanchangCalc(DtType date, out double[] values)
        {
            double[] endTimes;
            CallPanchangCalc(date, out values, out endTimes);
        }

        /// <summary>
        /// The date in the calendar of GlobalFunction.OptCalanderMode (see Calendar): paksha 1..2,
        /// day, Vikram samvat year, era year, month 1..12 and the sunrise tithi.
        /// </summary>
        public void CallAfterCalanderChange(DtType date, out int paksha, out int day, out int samvat, out int era, out int month, out int tithi)
        {
            int[] calendar = Calendar(Midnight(date), GlobalFunction.OptCalanderMode);
            paksha = calendar[0];
            day = calendar[1];
            month = calendar[2];
            samvat = calendar[3];
            era = calendar[4];
            tithi = calendar[5];
        }

        /// <summary>Vikram samvat year of a date.</summary>
        public void CallForSamvat(DtType date, out int samvat)
        {
            samvat = Calendar(Midnight(date), 1)[3];
        }

        /// <summary>Sunrise and sunset (universal day numbers) of each date from a date to its month's end.</summary>
        public int CallPanchSunRiseSunSet(DtType date, out Hashtable dates, out double[][] times)
        {
            int count = DaysToMonthEnd(date);
            dates = new Hashtable();
            times = new double[count][];
            for (int i = 0; i < count; i++)
            {
                double midnight = Midnight(date, i);
                dates[i] = Remedies.DateText(midnight - Offset());
                times[i] = new[] { RiseSet(midnight, 1, true), RiseSet(midnight, 1, false) };
            }
            return count;
        }

        /// <summary>The first sixteen columns of CallPanchang2Report.</summary>
        public int CallPanchangReport(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable sunRise, out Hashtable sunSet, out Hashtable dayLength,
            out Hashtable paksha, out Hashtable tithi, out Hashtable tithiEnd, out Hashtable nakshatra, out Hashtable nakshatraEnd, out Hashtable yoga, out Hashtable yogaEnd,
            out Hashtable karan, out Hashtable karanEnd, out Hashtable moonSign, out Hashtable moonSignEnd)
        {
            Hashtable[] c = Almanac(d);
            dayNumbers = c[0]; weekdays = c[1]; sunRise = c[2]; sunSet = c[3]; dayLength = c[4]; paksha = c[5]; tithi = c[6]; tithiEnd = c[7];
            nakshatra = c[8]; nakshatraEnd = c[9]; yoga = c[10]; yogaEnd = c[11]; karan = c[12]; karanEnd = c[13]; moonSign = c[14]; moonSignEnd = c[15];
            return c[0].Count;
        }

        /// <summary>Columns 0..3, 5..7 and 16..24 of CallPanchang2Report.</summary>
        public int CallPanchang1Report(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable sunRise, out Hashtable sunSet, out Hashtable paksha,
            out Hashtable tithi, out Hashtable tithiEnd, out Hashtable samvatYear, out Hashtable samvatDay, out Hashtable samvatMonth, out Hashtable sakaYear,
            out Hashtable sakaDay, out Hashtable sakaMonth, out Hashtable nakshatra, out Hashtable moonSign, out Hashtable lord)
        {
            Hashtable[] c = Almanac(d);
            dayNumbers = c[0]; weekdays = c[1]; sunRise = c[2]; sunSet = c[3]; paksha = c[5]; tithi = c[6]; tithiEnd = c[7]; samvatYear = c[16]; samvatDay = c[17];
            samvatMonth = c[18]; sakaYear = c[19]; sakaDay = c[20]; sakaMonth = c[21]; nakshatra = c[22]; moonSign = c[23]; lord = c[24];
            return c[0].Count;
        }

        /// <summary>The monthly almanac; see Almanac for the columns.</summary>
        public int CallPanchang2Report(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable sunRise, out Hashtable sunSet, out Hashtable dayLength,
            out Hashtable paksha, out Hashtable tithi, out Hashtable tithiEnd, out Hashtable nakshatra, out Hashtable nakshatraEnd, out Hashtable yoga, out Hashtable yogaEnd,
            out Hashtable karan, out Hashtable karanEnd, out Hashtable moonSign, out Hashtable moonSignEnd, out Hashtable samvatYear, out Hashtable samvatDay,
            out Hashtable samvatMonth, out Hashtable sakaYear, out Hashtable sakaDay, out Hashtable sakaMonth, out Hashtable nakshatra2, out Hashtable moonSign2,
            out Hashtable lord, out Hashtable moonRise, out Hashtable moonSet)
        {
            Hashtable[] c = Almanac(d);
            dayNumbers = c[0]; weekdays = c[1]; sunRise = c[2]; sunSet = c[3]; dayLength = c[4]; paksha = c[5]; tithi = c[6]; tithiEnd = c[7];
            nakshatra = c[8]; nakshatraEnd = c[9]; yoga = c[10]; yogaEnd = c[11]; karan = c[12]; karanEnd = c[13]; moonSign = c[14]; moonSignEnd = c[15];
            samvatYear = c[16]; samvatDay = c[17]; samvatMonth = c[18]; sakaYear = c[19]; sakaDay = c[20]; sakaMonth = c[21]; nakshatra2 = c[22]; moonSign2 = c[23];
            lord = c[24]; moonRise = c[25]; moonSet = c[26];
            return c[0].Count;
        }

        /// <summary>Day of the month, sunrise, moonrise, sunset and moonset (columns 0, 2, 25, 3, 26 of Almanac).</summary>
        public void CallMoonReport(DtType d, out Hashtable dayNumbers, out Hashtable sunRise, out Hashtable moonRise, out Hashtable sunSet, out Hashtable moonSet)
        {
            Hashtable[] c = Almanac(d);
            dayNumbers = c[0]; sunRise = c[2]; moonRise = c[25]; sunSet = c[3]; moonSet = c[26];
        }

        /// <summary>
        /// Columns 0..4 of Almanac, then the start and end (hours) of Rahu kaal, Yamaganda and Gulika:
        /// the weekday's eighths of the daylight.
        /// </summary>
        public void CallRahuKaalReport(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable sunRise, out Hashtable sunSet, out Hashtable dayLength,
            out Hashtable rahuStart, out Hashtable rahuEnd, out Hashtable yamagandaStart, out Hashtable yamagandaEnd, out Hashtable gulikaStart, out Hashtable gulikaEnd)
        {
            Hashtable[] c = Almanac(d), k = NewTables(6);
            for (int i = 0; i < c[0].Count; i++)
            {
                double rise = (double)c[2][i], eighth = ((double)c[3][i] - rise) / 8d, midnight = Math.Floor(rise + Offset()) - Offset();
                for (int kaal = 0; kaal < 3; kaal++)
                {
                    double start = rise + eighth * KaalParts[kaal, (int)c[1][i]];
                    k[2 * kaal][i] = (start - midnight) * 24d;
                    k[2 * kaal + 1][i] = (start + eighth - midnight) * 24d;
                }
            }
            dayNumbers = c[0]; weekdays = c[1]; sunRise = c[2]; sunSet = c[3]; dayLength = c[4];
            rahuStart = k[0]; rahuEnd = k[1]; yamagandaStart = k[2]; yamagandaEnd = k[3]; gulikaStart = k[4]; gulikaEnd = k[5];
        }

        /// <summary>
        /// Each date to its month's end ("dd/MM/yyyy"), its weekday and the hours after local midnight
        /// at which each sign, Aries..Pisces, begins to rise; the ayanamsa and the number of dates.
        /// </summary>
        public void CallAscEndingReport(DtType d, out Hashtable dates, out Hashtable weekdays, out Hashtable risings, out double ayanamsa, out ushort count)
        {
            dates = new Hashtable();
            weekdays = new Hashtable();
            risings = new Hashtable();
            count = (ushort)DaysToMonthEnd(d);
            ayanamsa = Engine.Ayanamsa(Midnight(d) - Offset());
            for (int i = 0; i < count; i++)
            {
                double midnight = Midnight(d, i), start = midnight - Offset();
                double[] hours = new double[12];
                foreach (double time in Changes(start, start + 1d, 1d / 144d, t => (int)(Sidereal(t)[0] / 30d)))
                    hours[(int)(Sidereal(time)[0] / 30d)] = (time - start) * 24d;
                dates[i] = Remedies.DateText(midnight - Offset());
                weekdays[i] = Weekday(midnight);
                risings[i] = hours;
            }
        }

        /// <summary>
        /// Each date to its month's end at the active set's time of birth: day of the month, weekday,
        /// degrees within the sign (double[13]) and signs 1..12 (int[13]) of every body; the ayanamsa.
        /// </summary>
        public void CallEphemeriesReport(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable degrees, out Hashtable signs, out double ayanamsa)
        {
            Hashtable[] c = NewTables(4);
            for (int i = 0; i < DaysToMonthEnd(d); i++)
            {
                double[] l = BirthTimeRow(c, i, Midnight(d, i));
                c[3][i] = Array.ConvertAll(l, x => (int)(x / 30d) + 1);
            }
            dayNumbers = c[0]; weekdays = c[1]; degrees = c[2]; signs = c[3];
            ayanamsa = Engine.Ayanamsa(AtBirthTime(Midnight(d)));
        }

        /// <summary>
        /// The year of a date in 76 steps from 1 January at the active set's time of birth: day of the
        /// month, weekday, degrees within the sign (double[13]) and signs 1..12 (int[13]) of every body;
        /// the first step's universal day number; each step's date ("dd/MM/yyyy"), day of the solar
        /// month, the Sun's sign 1..12 and date.
        /// </summary>
        public void CallEphemeriesReportPunjabi(DtType d, out Hashtable dayNumbers, out Hashtable weekdays, out Hashtable degrees, out Hashtable signs, out double dayNumber,
            out string[] dates, out string[] solarDays, out string[] sunSigns, out DateTime[] moments)
        {
            Hashtable[] c = NewTables(4);
            dates = new string[76];
            solarDays = new string[76];
            sunSigns = new string[76];
            moments = new DateTime[76];
            double first = new DateTime(d.Year, 1, 1).ToOADate(), length = DateTime.IsLeapYear(d.Year) ? 366d : 365d;
            for (int i = 0; i < 76; i++)
            {
                double midnight = first + Math.Floor(i * length / 76d), ut = AtBirthTime(midnight);
                double[] l = BirthTimeRow(c, i, midnight);
                moments[i] = DateTime.FromOADate(midnight);
                c[3][i] = Array.ConvertAll(l, x => (int)(x / 30d) + 1);
                dates[i] = Remedies.DateText(midnight - Offset());
                solarDays[i] = (midnight - Math.Floor(Crossing(ut, Sun, 30d, false) + Offset()) + 1d).ToString();
                sunSigns[i] = ((int)(l[1] / 30d) + 1).ToString();
            }
            dayNumbers = c[0]; weekdays = c[1]; degrees = c[2]; signs = c[3];
            dayNumber = AtBirthTime(first);
        }

        /// <summary>
        /// Each date to its month's end at the active set's time of birth: day of the month, weekday,
        /// and for every body its degrees within the sign (double[13]), sign 1..12, and the lords of
        /// its nakshatra and of its sub (the nakshatra's Vimshottari shares), as body numbers (byte[13]);
        /// the ayanamsa.
        /// </summary>
        public void CallNakSubLordReport(DtType d, ref Hashtable dayNumbers, ref Hashtable weekdays, ref Hashtable degrees, ref Hashtable signs, ref Hashtable lords,
            ref Hashtable subLords, ref double ayanamsa)
        {
            Hashtable[] c = NewTables(6);
            for (int i = 0; i < DaysToMonthEnd(d); i++)
            {
                double[] l = BirthTimeRow(c, i, Midnight(d, i));
                c[3][i] = Array.ConvertAll(l, x => (byte)(x / 30d + 1d));
                c[4][i] = Array.ConvertAll(l, x => Astrology.DashaLords[Nakshatra(x) % 9]);
                c[5][i] = Array.ConvertAll(l, SubLord);
            }
            dayNumbers = c[0]; weekdays = c[1]; degrees = c[2]; signs = c[3]; lords = c[4]; subLords = c[5];
            ayanamsa = Engine.Ayanamsa(AtBirthTime(Midnight(d)));
        }

        // Periods of the month of a date (n months from its first day): see Periods.
        public int CallBhadra(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => Karan(Elongation(l)) == 6, out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallPanchak(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => l[2] >= 300d, out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallGandMoolNakshatra(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => Array.IndexOf(GandMool, Nakshatra(l[2])) >= 0, out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallSarvarthSiddhiYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => Array.IndexOf(SarvarthSiddhi[day], Nakshatra(l[2])) >= 0, out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallAmritYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => AmritDays[(Tithi(l) - 1) % 5] == day, out dates, out starts, out ends, out startDays, out endDays);
        }

        /// <summary>A Bhadra tithi (2, 7, 12 of the paksha) on a Sunday, Tuesday or Saturday with the Moon in Mrigashira, Chitra or Dhanishta.</summary>
        public int CallDwipushkarYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => Pushkar(l, day, 4, 13, 22), out dates, out starts, out ends, out startDays, out endDays);
        }

        /// <summary>As Dwipushkar, with the Moon in Krittika, Punarvasu, Uttara Phalguni, Vishakha, Uttarashadha or Purva Bhadrapada.</summary>
        public int CallTripushkarYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => Pushkar(l, day, 2, 6, 11, 15, 20, 24), out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallAmritSiddhiYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => AmritSiddhi[day] == Nakshatra(l[2]), out dates, out starts, out ends, out startDays, out endDays);
        }

        public int CallRaviPushyaYogaReport(DtType d, int n, out Hashtable dates, out Hashtable starts, out Hashtable ends, out Hashtable startDays, out Hashtable endDays)
        {
            return Periods(d, n, (l, day) => day == 0 && Nakshatra(l[2]) == 7, out dates, out starts, out ends, out startDays, out endDays);
        }

        // The event searches between two dates (both whole days) give universal day numbers. Rahu (8)
        // stands for Ketu while GlobalFunction.OptRahu is off. Their flag and mode arguments select
        // nothing in this stand-in.

        /// <summary>
        /// Sign changes of a planet: the sign 0..11 whose first point it crosses, and 1 when it crosses
        /// forward into it, 0 when it goes back into the sign before. With none, rasis[0] holds its sign.
        /// </summary>
        public int CallPlanetRasiEntry_FS(DtType from, DtType to, byte planet, bool flag, int mode, ref Hashtable times, ref Hashtable rasis, ref Hashtable flags)
        {
            int body = Body(planet);
            double start = Midnight(from) - Offset();
            List<double> found = Changes(start, Midnight(to, 1) - Offset(), 1d, t => Sign(t, body));
            times = new Hashtable();
            rasis = new Hashtable();
            flags = new Hashtable();
            rasis[0] = Sign(start, body);
            for (int i = 0; i < found.Count; i++)
            {
                int before = Sign(found[i] - 1d / 1440d, body), after = Sign(found[i], body);
                times[i] = found[i];
                rasis[i] = after == (before + 1) % 12 ? after : before;
                flags[i] = after == (before + 1) % 12 ? 1 : 0;
            }
            return found.Count;
        }

        /// <summary>Stations of a planet: its sign 0..11 there, and 0 when it turns retrograde, 1 when it turns direct.</summary>
        public int CallPlanetRetro_FS(DtType from, DtType to, byte planet, bool flag, int mode, ref Hashtable times, ref Hashtable rasis, ref Hashtable flags)
        {
            int body = Body(planet);
            List<double> found = Changes(Midnight(from) - Offset(), Midnight(to, 1) - Offset(), 1d, t => Retrograde(t, body) ? 1 : 0);
            times = new Hashtable();
            rasis = new Hashtable();
            flags = new Hashtable();
            for (int i = 0; i < found.Count; i++)
            {
                times[i] = found[i];
                rasis[i] = Sign(found[i], body);
                flags[i] = Retrograde(found[i], body) ? 0 : 1;
            }
            return found.Count;
        }

        /// <summary>
        /// Starts and ends (in turn, from a start: a combustion under way at the first date is taken
        /// from its start) of a planet's combustion (Astronomy's orbs); flags: 1 when it is retrograde.
        /// </summary>
        public int CallPlanetCombust_FS(DtType from, DtType to, byte planet, ref Hashtable times, ref Hashtable flags)
        {
            int body = Body(planet);
            double start = Midnight(from) - Offset();
            while (Combust(start, body))
                start -= 1d;
            List<double> found = Changes(start, Midnight(to, 1) - Offset(), 1d, t => Combust(t, body) ? 1 : 0);
            times = new Hashtable();
            flags = new Hashtable();
            for (int i = 0; i < found.Count; i++)
            {
                times[i] = found[i];
                flags[i] = Retrograde(found[i], body) ? 1 : 0;
            }
            return found.Count;
        }

        /// <summary>
        /// The days of the named festival from a date to the end of its year, by the rows of table
        /// PanchangFestival: a day whose sunrise tithi is the row's (the first of two such days unless
        /// FillSubEventFlag is set; the day in which a tithi held at no sunrise passes), or the day
        /// the Sun enters a sign for tithi 0. Outs in date order: name, date ("dd/MM/yyyy"), month (the
        /// lunar month 0..11 from Chaitra, or the sign 1..12 entered), the row's kind and weekday.
        /// The kind and layout arguments select nothing in this stand-in.
        /// </summary>
        public int PanchangYearlyFestivalReport_FP(DtType from, string reportName, byte kind, ref Hashtable names, ref Hashtable dates, ref Hashtable months,
            ref Hashtable kinds, ref Hashtable weekdays, byte layoutMode)
        {
            double offset = Offset(), first = Midnight(from), last = new DateTime(from.Year, 12, 31).ToOADate();
            List<object[]> found = new List<object[]>();
            int[] tithis = null;
            foreach (DataRow rule in DBModule.GetDataTable("select ReportName, Tithi, Kind, FestivalName from PanchangFestival", "LeoMaster", true).Rows)
            {
                if (rule["ReportName"].ToString() != reportName)
                    continue;
                int tithi = Convert.ToInt32(rule["Tithi"]);
                if (tithi == 0)
                {
                    for (double t = Crossing(first - offset, Sun, 30d, true); t + offset < last + 1d; t = Crossing(t + 1d, Sun, 30d, true))
                        found.Add(new[] { Math.Floor(t + offset), rule["FestivalName"], (int)Math.Round(Sidereal(t)[1] / 30d) % 12 + 1, rule["Kind"] });
                    continue;
                }
                if (tithis == null)
                {
                    tithis = new int[(int)(last - first) + 3];
                    for (int k = 0; k < tithis.Length; k++)
                        tithis[k] = Tithi(Sidereal(RiseSet(first - 1d + k, 1, true)));
                }
                for (int k = 1; k + 1 < tithis.Length; k++)
                {
                    bool holds = tithis[k] == tithi && (FillSubEventFlag || tithis[k - 1] != tithi);
                    bool passes = tithis[k] == (tithi + 28) % 30 + 1 && tithis[k + 1] == tithi % 30 + 1;
                    if (holds || passes)
                        found.Add(new[] { first - 1d + k, rule["FestivalName"], LunarMonth(RiseSet(first - 1d + k, 1, true)) - 1, rule["Kind"] });
                }
            }
            found.Sort((a, b) => ((double)a[0]).CompareTo((double)b[0]));
            names = new Hashtable();
            dates = new Hashtable();
            months = new Hashtable();
            kinds = new Hashtable();
            weekdays = new Hashtable();
            for (int i = 0; i < found.Count; i++)
            {
                names[i] = found[i][1].ToString();
                dates[i] = Remedies.DateText((double)found[i][0] - Offset());
                months[i] = found[i][2];
                kinds[i] = Convert.ToInt32(found[i][3]);
                weekdays[i] = Weekday((double)found[i][0]);
            }
            return found.Count;
        }

        /// <summary>
        /// The almanac of each date from a date to its month's end, at its sunrise, in 27 columns keyed
        /// by row: 0 day of the month, 1 weekday, 2 sunrise, 3 sunset, 4 day length, 5 paksha, 6 tithi
        /// of the paksha 1..15, 7 its end, 8 nakshatra, 9 its end, 10 yoga, 11 its end, 12 karan, 13
        /// its end, 14 the Moon's sign, 15 its end, 16..18 Vikram samvat year, day and month 0..11 of
        /// the full-moon-ending lunar calendar (mode 6), 19..21 Saka year, day and month 0..11 of the
        /// new-moon-ending one (mode 7), 22 nakshatra, 23 the Moon's sign, 24 the lord of the nakshatra
        /// (body number), 25 moonrise and 26 moonset ("HH:mm:ss", "-" when none that date).
        /// </summary>
        private static Hashtable[] Almanac(DtType date)
        {
            Hashtable[] columns = NewTables(27);
            for (int i = 0; i < DaysToMonthEnd(date); i++)
            {
                double midnight = Midnight(date, i), rise = RiseSet(midnight, 1, true), set = RiseSet(midnight, 1, false), next = RiseSet(midnight + 1d, 1, true);
                double[] l = Sidereal(rise);
                int tithi = Tithi(l), nakshatra = Nakshatra(l[2]), moonSign = (int)(l[2] / 30d);
                int[] samvat = Calendar(midnight, 6), saka = Calendar(midnight, 7);
                object[] row =
                {
                    DateTime.FromOADate(midnight).Day, Weekday(midnight), rise, set, (set - rise) * 24d,
                    tithi > 15 ? 1 : 0, (tithi - 1) % 15 + 1, EndHours(rise, next, midnight, Elongation, 12d),
                    nakshatra, EndHours(rise, next, midnight, Moon, NakshatraWidth), Yoga(l), EndHours(rise, next, midnight, SunMoon, NakshatraWidth),
                    Karan(Elongation(l)), EndHours(rise, next, midnight, Elongation, 6d), moonSign, EndHours(rise, next, midnight, Moon, 30d),
                    samvat[3], samvat[1], samvat[2] - 1, saka[4], saka[1], saka[2] - 1, nakshatra, moonSign, Astrology.DashaLords[nakshatra % 9],
                    TimeText(RiseSet(midnight, 2, true)), TimeText(RiseSet(midnight, 2, false)),
                };
                for (int c = 0; c < row.Length; c++)
                    columns[c][i] = row[c];
            }
            return columns;
        }

        /// <summary>
        /// A local date at its sunrise in a calendar mode: paksha (1 bright, 2 dark), day, month 1..12,
        /// Vikram samvat year, era year and tithi. Modes 0 (Saka), 2 (Bengali), 3 (Tamil) and 4 (Kerala)
        /// are solar: months from the Sun's sign entries counted from Aries (Bengali from Pisces), days from
        /// the entry; eras Saka, San, Saka, Kollam. The other modes are lunar: months from new moon to
        /// new moon counted from Chaitra (mode 6 ends them at the full moon), days are the paksha's
        /// tithis; era Saka. Years turn with the Sun's entry into Aries (Kollam: Leo).
        /// </summary>
        private static int[] Calendar(double midnight, int mode)
        {
            double rise = RiseSet(midnight, 1, true);
            double[] l = Sidereal(rise);
            int tithi = Tithi(l), sunSign = (int)(l[1] / 30d), day, month;
            DateTime date = DateTime.FromOADate(midnight);
            int saka = date.Year - (date.Month >= 4 && sunSign <= 8 ? 78 : 79);
            int era = mode == 2 ? saka - 515 : mode == 4 ? date.Year - (date.Month >= 8 && sunSign >= 4 && sunSign <= 8 ? 824 : 825) : saka;
            if (mode == 0 || (mode >= 2 && mode <= 4))
            {
                month = (sunSign + (mode == 2 ? 1 : 0)) % 12 + 1;
                day = (int)(midnight - Math.Floor(Crossing(rise, Sun, 30d, false) + Offset())) + 1;
            }
            else
            {
                month = LunarMonth(rise);
                if (mode == 6 && tithi > 15)
                    month = month % 12 + 1;
                day = (tithi - 1) % 15 + 1;
            }
            return new[] { tithi > 15 ? 2 : 1, day, month, saka + 135, era, tithi };
        }

        /// <summary>
        /// The periods from the first day of a date's month to months later during which a condition
        /// on the sidereal longitudes and the weekday of the sunrise-to-sunrise day holds. Each entry
        /// (keyed 0..count-1) holds a local date (DtType) and the start and/or end (hours after local
        /// midnight) and weekday of a period on that date; a period under way at the first or last
        /// moment has no start or no end.
        /// </summary>
        private static int Periods(DtType date, int months, Func<double[], int, bool> holds, out Hashtable dates, out Hashtable starts, out Hashtable ends,
            out Hashtable startDays, out Hashtable endDays)
        {
            double offset = Offset();
            DateTime month = new DateTime(date.Year, date.Month, 1);
            double from = month.ToOADate() - offset, to = month.AddMonths(months).ToOADate() - offset;
            List<double> rises = new List<double>(), cuts = new List<double> { from, to };
            for (double day = Math.Floor(from + offset) - 1d; day <= to + offset; day++)
                rises.Add(RiseSet(day, 1, true));
            cuts.AddRange(rises);
            void Add(Func<double[], double> angle, double width)
            {
                for (double t = Crossing(from, angle, width, true); t < to; t = Crossing(t + 0.01, angle, width, true))
                    cuts.Add(t);
            }
            Add(Elongation, 6d);
            Add(Moon, NakshatraWidth);
            Add(Moon, 30d);
            cuts.Sort();
            List<double[]> periods = new List<double[]>();
            for (int i = 0, rise = 0; i + 1 < cuts.Count; i++)
            {
                double middle = (cuts[i] + cuts[i + 1]) / 2d;
                if (cuts[i] < from || cuts[i + 1] > to)
                    continue;
                while (rise + 1 < rises.Count && rises[rise + 1] <= middle)
                    rise++;
                if (!holds(Sidereal(middle), Weekday(rises[rise] + offset)))
                    continue;
                if (periods.Count > 0 && periods[periods.Count - 1][1] == cuts[i])
                    periods[periods.Count - 1][1] = cuts[i + 1];
                else
                    periods.Add(new[] { cuts[i], cuts[i + 1] });
            }
            dates = new Hashtable();
            starts = new Hashtable();
            ends = new Hashtable();
            startDays = new Hashtable();
            endDays = new Hashtable();
            int count = 0;
            foreach (double[] period in periods)
            {
                double start = period[0] + offset, end = period[1] + offset;
                if (period[0] > from)
                    Put(count++, start, dates, starts, startDays);
                if (period[1] < to)
                {
                    if (period[0] <= from || Math.Floor(start) != Math.Floor(end))
                        count++;
                    Put(count - 1, end, dates, ends, endDays);
                }
            }
            return count;
        }

        private static void Put(int index, double local, Hashtable dates, Hashtable times, Hashtable weekdays)
        {
            DtType date = new DtType();
            date.NumToDateType(local - Offset());
            dates[index] = date;
            times[index] = (local - Math.Floor(local)) * 24d;
            weekdays[index] = Weekday(local);
        }

        private static bool Pushkar(double[] l, int weekday, params int[] nakshatras)
        {
            return (Tithi(l) - 1) % 5 == 1 && (weekday == 0 || weekday == 2 || weekday == 6) && Array.IndexOf(nakshatras, Nakshatra(l[2])) >= 0;
        }

        /// <summary>Days to add to a universal day number for the local clock of the active set's place: its zone less its time correction (none without a set).</summary>
        internal static double Offset()
        {
            SetClass set = GlobalFunction.ActiveSet;
            return set == null ? 0d : set.Zone.ToDegrees() / 360d - set.TCor / 24d;
        }

        /// <summary>Local day number of the midnight that starts a date (a day 0 counts as 1), some days on.</summary>
        internal static double Midnight(DtType date, int days = 0)
        {
            return new DateTime(date.Year, date.Month, Math.Max(date.Day, 1)).AddDays(days).ToOADate();
        }

        /// <summary>Universal day number at the active set's time of birth on a local date.</summary>
        private static double AtBirthTime(double midnight)
        {
            DtType date = new DtType();
            date.NumToDateType(midnight - Offset());
            return Engine.Days(date, GlobalFunction.ActiveSet.TOB);
        }

        /// <summary>Row i of an ephemeris at the time of birth on a local date: day of the month, weekday, degrees within the sign; gives the longitudes.</summary>
        private static double[] BirthTimeRow(Hashtable[] c, int i, double midnight)
        {
            double[] l = Sidereal(AtBirthTime(midnight));
            c[0][i] = DateTime.FromOADate(midnight).Day;
            c[1][i] = Weekday(midnight);
            c[2][i] = Array.ConvertAll(l, x => x % 30d);
            return l;
        }

        /// <summary>Sidereal longitudes of every body (Astronomy's numbers) at a universal day number.</summary>
        internal static double[] Sidereal(double ut)
        {
            double[] longitudes = Astronomy.TropicalLongitudes(ut, GlobalFunction.ActiveSet);
            double ayanamsa = Engine.Ayanamsa(ut);
            for (int body = 0; body < longitudes.Length; body++)
                longitudes[body] = Astronomy.Normalize(longitudes[body] - ayanamsa);
            return longitudes;
        }

        private static double Sun(double[] l) { return l[1]; }

        internal static double Moon(double[] l) { return l[2]; }

        internal static double Elongation(double[] l) { return Astronomy.Normalize(l[2] - l[1]); }

        private static double SunMoon(double[] l) { return Astronomy.Normalize(l[1] + l[2]); }

        internal static int Tithi(double[] l) { return (int)(Elongation(l) / 12d) + 1; }

        internal static int Nakshatra(double longitude) { return (int)(longitude / NakshatraWidth); }

        internal static int Yoga(double[] l) { return Nakshatra(SunMoon(l)); }

        internal static int Karan(double elongation)
        {
            int half = (int)(Astronomy.Normalize(elongation) / 6d);
            return half == 0 ? 10 : half >= 57 ? half - 50 : (half - 1) % 7;
        }

        /// <summary>Weekday 0..6 from Sunday of a local day number.</summary>
        internal static int Weekday(double local)
        {
            return (int)DateTime.FromOADate(Math.Floor(local)).DayOfWeek;
        }

        /// <summary>Lunar month 1..12 from Chaitra of a moment: the one begun at the last new moon, named by the Sun's sign then.</summary>
        private static int LunarMonth(double ut)
        {
            return ((int)(Sidereal(Crossing(ut, Elongation, 360d, false))[1] / 30d) + 1) % 12 + 1;
        }

        /// <summary>
        /// Universal day number at which an angle of the sidereal longitudes, which grows with time,
        /// reaches its next (or, backward, its last) multiple of width.
        /// </summary>
        internal static double Crossing(double ut, Func<double[], double> angle, double width, bool forward)
        {
            double now = angle(Sidereal(ut));
            double target = (Math.Floor(now / width) + (forward ? 1 : 0)) * width, t = ut, step = target - now;
            for (int i = 0; i < 10 && Math.Abs(step) > 1e-6; i++)
            {
                t += step / ((Astronomy.Normalize(angle(Sidereal(t + 0.01)) - now + 180d) - 180d) / 0.01);
                now = angle(Sidereal(t));
                step = Astronomy.Normalize(target - now + 180d) - 180d;
            }
            return t;
        }

        /// <summary>Hours after local midnight at which the sunrise step of an angle ends; 0 when it lasts to the next sunrise.</summary>
        private static double EndHours(double rise, double nextRise, double midnight, Func<double[], double> angle, double width)
        {
            double end = Crossing(rise, angle, width, true);
            return end < nextRise ? (end + Offset() - midnight) * 24d : 0d;
        }

        /// <summary>Universal day numbers (to the minute) at which a state changes between two times, looked for in steps.</summary>
        internal static List<double> Changes(double from, double to, double step, Func<double, int> state)
        {
            List<double> times = new List<double>();
            int now = state(from);
            for (double t = from; t < to; t += step)
            {
                double end = Math.Min(t + step, to);
                if (state(end) == now)
                    continue;
                double a = t, b = end;
                while (b - a > 1d / 1440d)
                {
                    double middle = (a + b) / 2d;
                    if (state(middle) == now)
                        a = middle;
                    else
                        b = middle;
                }
                times.Add(b);
                now = state(end);
            }
            return times;
        }

        /// <summary>
        /// Universal day number at which the Sun (body 1, upper limb) or the Moon (2) rises or sets on
        /// the local date that starts at a local midnight; NaN when the Moon does not rise (set) that date.
        /// </summary>
        internal static double RiseSet(double midnight, int body, bool rise)
        {
            double t = midnight + (rise ? 0.25 : 0.75) - Offset();
            if (body == 1)
                return Horizon(t, 1, rise);
            t = RiseSet(midnight, 1, rise) + Elongation(Sidereal(t)) / 347.8;
            for (int pass = 0; pass < 2; pass++, t -= 1.035)
            {
                double time = Horizon(t, 2, rise);
                if (Math.Floor(time + Offset()) == midnight)
                    return time;
            }
            return double.NaN;
        }

        /// <summary>Refines a time near which a body's altitude passes its rising and setting altitude.</summary>
        private static double Horizon(double t, int body, bool rise)
        {
            SetClass set = GlobalFunction.ActiveSet;
            double latitude = Astronomy.Radians(set.Latitude.ToDegrees()), altitude = Astronomy.Radians(body == 1 ? -0.833 : 0.125);
            for (int i = 0; i < 5; i++)
            {
                double d = t - 36526.5, lambda = Astronomy.Radians(Astronomy.TropicalLongitudes(t, set)[body]);
                double obliquity = Astronomy.Radians(23.4393 - 0.0000004 * d);
                double declination = Math.Asin(Math.Sin(obliquity) * Math.Sin(lambda));
                double ascension = Astronomy.Degrees(Math.Atan2(Math.Cos(obliquity) * Math.Sin(lambda), Math.Cos(lambda)));
                double cosine = (Math.Sin(altitude) - Math.Sin(latitude) * Math.Sin(declination)) / (Math.Cos(latitude) * Math.Cos(declination));
                double arc = Astronomy.Degrees(Math.Acos(Math.Max(-1d, Math.Min(1d, cosine))));
                double hourAngle = 280.46061837 + 360.98564736629 * d + set.Longitude.ToDegrees() - ascension;
                t += (Astronomy.Normalize((rise ? -arc : arc) - hourAngle + 180d) - 180d) / (body == 1 ? 360.9856 : 347.8);
            }
            return t;
        }

        private static int Body(byte planet)
        {
            return planet == 8 && !GlobalFunction.OptRahu ? 9 : planet;
        }

        private static int Sign(double ut, int body)
        {
            return (int)(Sidereal(ut)[body] / 30d);
        }

        internal static bool Retrograde(double ut, int body)
        {
            return Astronomy.Normalize(Sidereal(ut + 0.05)[body] - Sidereal(ut - 0.05)[body] + 180d) - 180d < 0d;
        }

        internal static bool Combust(double ut, int body)
        {
            double[] l = Sidereal(ut);
            return Astronomy.Separation(l[body], l[1]) < Astronomy.CombustOrbs[body];
        }

        /// <summary>Lord (body number) of the sub of a longitude: its nakshatra shared out in Vimshottari years from the nakshatra's lord.</summary>
        private static byte SubLord(double longitude)
        {
            int nakshatra = Nakshatra(longitude), lord = nakshatra % 9;
            double years = (longitude - nakshatra * NakshatraWidth) / NakshatraWidth * 120d;
            for (; years >= Dashas.VimshottariYears[lord]; lord = (lord + 1) % 9)
                years -= Dashas.VimshottariYears[lord];
            return Astrology.DashaLords[lord];
        }

        private static int DaysToMonthEnd(DtType date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month) - Math.Max(date.Day, 1) + 1;
        }

        private static string TimeText(double ut)
        {
            return double.IsNaN(ut) ? "-" : new TmType().TimeStrFull(ut);
        }

        private static Hashtable[] NewTables(int count)
        {
            Hashtable[] tables = new Hashtable[count];
            for (int i = 0; i < count; i++)
                tables[i] = new Hashtable();
            return tables;
        }
    }
}
