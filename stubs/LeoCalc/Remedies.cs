// Stand-in for the outside calculation library (LeoCalc.Remedies): gemstones and remedies per
// major period, favourable points, sade sati periods, yoga karakas and planet strengths of the
// active set. Not the maker's engine: strength is the dignity of the sign (exalted 100 ..
// debilitated 10) plus 10 in an angle or trine, less 10 in house 6, 8 or 12 and less 20 when
// combust; a body's areas are the houses it rules and occupies; sade sati follows Saturn's
// sidereal sign.
//
// Codes: stones, gods, metals, colours, directions, times, cereals, liquids are per body (Sun..Ketu
// = 0..8); items are one per body (Sun..Ketu = 0..8); areas are houses 1-12 (0 none);
// weekdays 0-8 (7 and 8: the days of Rahu and Ketu).
using System;
using System.Collections.Generic;
using System.Data;

namespace LeoCalc
{
    public class Remedies
    {
        private static readonly int[] DignityStrength = { 100, 80, 60, 50, 30, 10 };

        // Sade sati rows: the whole sade sati (12th to 2nd from the Moon), then Saturn in the
        // 12th, 1st, 2nd, 4th and 8th sign from the natal Moon.
        private static readonly int[][] SadesatiHouses = { new[] { 12, 1, 2 }, new[] { 12 }, new[] { 1 }, new[] { 2 }, new[] { 4 }, new[] { 8 } };
        private static readonly string[] Cycles = { "I", "II", "III" };
        private static readonly string[] CycleColumns = { "CycleFromDate", "CycleToDate1", "CycleFromDate1", "CycleToDate2", "CycleFromDate2", "CycleToDate" };

        /// <summary>
        /// Remedies for major period number dasha (1: the one running at birth; Vimshottari): its
        /// lord, start and end dates, three stones (the lord's, its dispositor's, the ascendant
        /// lord's) with their planets' names, the lord's colour to wear (its callers print it from
        /// the colour list by body) and the houses behind it, the lord's weekday, cereal, the
        /// items of the three stones' planets and liquid, and the lord's areas.
        /// </summary>
        public void CallDashaRemediesCalc(byte dasha, out byte planet, out string[] dates, out byte[] gems, out string[] names, out byte colour, out string note, out byte day, out byte[] items, out byte[] areas)
        {
            SetClass set = Teva.Chart();
            planet = Dashas.Mahadasha(dasha, out double start, out double end);
            dates = new[] { DateText(start), DateText(end) };
            gems = new[] { (byte)(planet - 1), (byte)(Astronomy.RLord(set.Rasi[planet]) - 1), (byte)(Astronomy.RLord(set.Rasi[0]) - 1) };
            names = new string[3];
            for (int i = 0; i < 3; i++)
                names[i] = Prediction.Name("Planet", 0, gems[i] + 1);
            colour = (byte)(planet - 1);
            areas = Areas(set, planet);
            string ruled = "";
            for (int house = 1; house <= 12; house++)
            {
                if (Teva.HouseLord(set, house) == planet)
                    ruled += (ruled.Length > 0 ? ", " : "") + house;
            }
            note = Prediction.Fill(Prediction.Text("DashaNote", 0, ruled.Length > 0 ? 0 : 1), 0, "<Houses>", ruled, "<House>", Teva.House(set, planet).ToString());
            day = (byte)(planet - 1);
            int p = planet - 1;
            items = new[] { (byte)p, gems[0], gems[1], gems[2], (byte)p };
        }

        /// <summary>
        /// Twenty favourable points, in the order of the caller's row labels: [0] radical number,
        /// [1] destiny number, [2] name number, [3] the radical's dates, [4] the next four years of
        /// the radical number; code lists and codes: [5] weekdays of the ascendant lord and its
        /// friends, [6] lords of houses 1, 5, 9, [7] the signs (0-11) in trine to the ascendant,
        /// [8] the signs in trine to the Moon, [9] god, [10] lucky stone (9th lord), [11]
        /// substitute stones (life and lucky), [12] life stone, [13] metal, [14] colour, [15]
        /// direction, [16] time, [17] items (life and lucky), [18] cereal, [19] liquid.
        /// </summary>
        public void CallFavourablePointsCalc(out string[] points)
        {
            SetClass set = Teva.Chart();
            int radical = Numerology.Reduce(set.DOB.Day);
            int lord = Astronomy.RLord(set.Rasi[0]) - 1;
            int lucky = Teva.HouseLord(set, 9) - 1;
            points = new string[20];
            points[0] = radical.ToString();
            points[3] = Join(radical, 31, 9);
            points[1] = Numerology.Destiny(set.DOB).ToString();
            int year = DateTime.Now.Year;
            while (Numerology.Reduce(year) != radical)
                year++;
            points[4] = Join(year, year + 27, 9);
            points[2] = Numerology.NameNumber(set.Name).ToString();
            string days = Teva.Weekday(lord + 1).ToString();
            for (int body = 1; body <= 7; body++)
            {
                if (Teva.Relation(lord + 1, body) == 1)
                    days += ", " + Teva.Weekday(body);
            }
            points[5] = days;
            points[6] = string.Join(", ", Lords(set, 1, 5, 9));
            points[7] = (set.Rasi[0] - 1) + ", " + (set.Rasi[0] + 3) % 12 + ", " + (set.Rasi[0] + 7) % 12;
            points[8] = (set.Rasi[2] - 1) + ", " + (set.Rasi[2] + 3) % 12 + ", " + (set.Rasi[2] + 7) % 12;
            points[11] = lord + ", " + lucky;
            points[10] = lucky.ToString();
            points[17] = lord + ", " + lucky;
            foreach (int i in new[] { 9, 12, 13, 14, 15, 16, 18, 19 })
                points[i] = lord.ToString();
        }

        /// <summary>
        /// Sade sati table: rows 0-5 (TypeOfSadesati 1-6, see SadesatiHouses); per cycle I-III the
        /// dates of up to three spans (Saturn may leave and come back): From-To1, From1-To2,
        /// From2-To, with "0" for a span that is not there; Result (1 friend .. 3 enemy: Saturn to
        /// the lord of the sign it transits) and Area (the house from the Moon), both 1-based as
        /// CallPrintSadesatiCalc gives them less one.
        /// </summary>
        public DataTable CallFillSadeSati()
        {
            SetClass set = Teva.Chart();
            List<double[]>[][] cycles = SadesatiCycles(set);
            DataTable table = new DataTable();
            table.Columns.Add("TypeOfSadesati", typeof(int));
            table.Columns.Add("Result", typeof(int));
            table.Columns.Add("Area", typeof(int));
            foreach (string cycle in Cycles)
                foreach (string column in CycleColumns)
                    table.Columns.Add(cycle + column);
            for (int row = 0; row < SadesatiHouses.Length; row++)
            {
                DataRow data = table.NewRow();
                data["TypeOfSadesati"] = row + 1;
                data["Result"] = Result(set, SadesatiHouses[row][0]) + 1;
                data["Area"] = SadesatiHouses[row][0];
                for (int c = 0; c < 3; c++)
                {
                    List<double[]> spans = cycles[row][c];
                    string[] cells = { "0", "0", "0", "0", "0", "0" };
                    for (int s = 0; s < Math.Min(3, spans.Count); s++)
                    {
                        cells[2 * s] = DateText(spans[s][0]);
                        cells[2 * s + 1] = DateText(spans[s][1]);
                    }
                    if (spans.Count > 0)
                        cells[Math.Min(3, spans.Count) * 2 - 1] = "0";
                    cells[5] = spans.Count > 0 ? DateText(spans[spans.Count - 1][1]) : "0";
                    for (int i = 0; i < 6; i++)
                        data[Cycles[c] + CycleColumns[i]] = cells[i];
                }
                table.Rows.Add(data);
            }
            return table;
        }

        /// <summary>
        /// Rows 1-5 of the sade sati table (types 1-5 as indexes of the type names): kind 0-2,
        /// the end and start dates of cycle kind; kind 3, Saturn's result (0 friend .. 2 enemy of
        /// the sign's lord) and the area (house from the Moon less one), as numbers.
        /// </summary>
        public void CallPrintSadesatiCalc(byte kind, out byte[] types, out string[] ends, out string[] starts)
        {
            SetClass set = Teva.Chart();
            List<double[]>[][] cycles = kind < 3 ? SadesatiCycles(set) : null;
            types = new byte[5];
            ends = new string[5];
            starts = new string[5];
            for (int i = 0; i < 5; i++)
            {
                types[i] = (byte)(i + 1);
                int house = SadesatiHouses[i + 1][0];
                if (kind < 3)
                {
                    List<double[]> spans = cycles[i + 1][kind];
                    starts[i] = spans.Count > 0 ? DateText(spans[0][0]) : "0";
                    ends[i] = spans.Count > 0 ? DateText(spans[spans.Count - 1][1]) : "0";
                }
                else
                {
                    ends[i] = Result(set, house).ToString();
                    starts[i] = (house - 1).ToString();
                }
            }
        }

        /// <summary>Saturn's relation (0 friend .. 2 enemy) to the lord of a house counted from the Moon.</summary>
        private static int Result(SetClass set, int house)
        {
            int lord = Astronomy.RLord((byte)((set.Rasi[2] + house - 2) % 12 + 1));
            return lord == 7 ? 0 : Teva.Relation(7, lord) - 1;
        }

        /// <summary>Yoga karakas: lords of houses 1, 5, 9 and of 4, 7, 10; then lords of 6, 8, 12 and of 2, 3, 11.</summary>
        public void CallYogaKarakas(ref byte[][] yogaKarakas, ref byte[][] toLords)
        {
            SetClass set = Teva.Chart();
            yogaKarakas = new[] { Lords(set, 1, 5, 9), Lords(set, 4, 7, 10) };
            toLords = new[] { Lords(set, 6, 8, 12), Lords(set, 2, 3, 11) };
        }

        /// <summary>Strength (percent) and areas of Sun..Ketu.</summary>
        public void CallYogaKarakasPlanetStrength(ref byte[] strength, ref byte[][] toLords)
        {
            SetClass set = Teva.Chart();
            strength = new byte[9];
            toLords = new byte[9][];
            for (int body = 1; body <= 9; body++)
            {
                strength[body - 1] = (byte)Strength(set, body);
                toLords[body - 1] = Areas(set, body);
            }
        }

        /// <summary>
        /// Stones for the periods: rows 0-2 the stones of the lords of houses 1, 5, 9 with their
        /// areas, then the stones of the lords of 6, 8, 12 that rule no trine; returns the last row.
        /// </summary>
        public int DashaGems(out byte[][] table)
        {
            SetClass set = Teva.Chart();
            List<byte[]> rows = new List<byte[]>();
            List<int> trines = new List<int>();
            foreach (int house in new[] { 1, 5, 9, 6, 8, 12 })
            {
                int lord = Teva.HouseLord(set, house);
                if (rows.Count >= 3 && trines.Contains(lord))
                    continue;
                trines.Add(lord);
                byte[] areas = Areas(set, lord);
                rows.Add(new[] { (byte)(lord - 1), areas[0], areas[1], areas[2] });
            }
            table = rows.ToArray();
            return table.Length - 1;
        }

        /// <summary>Areas and strength (percent) of Sun..Ketu.</summary>
        public void GemStrength(ref byte[][] areas, ref int[] strengths)
        {
            SetClass set = Teva.Chart();
            areas = new byte[9][];
            strengths = new int[9];
            for (int body = 1; body <= 9; body++)
            {
                areas[body - 1] = Areas(set, body);
                strengths[body - 1] = Strength(set, body);
            }
        }

        /// <summary>
        /// Strength of Sun..Ketu, the lords of the nine major periods from birth, each body's
        /// strength in each period (20 more for the lord itself, 10 more for a friend, 10 less for
        /// an enemy of the lord) and the ten dates that bound the periods.
        /// </summary>
        public void PlanetStrengthForGemSelection(out int[] strengths, out byte[] dashaPlanets, out int[][] dashaStrengths, out string[] dashaDates)
        {
            SetClass set = Teva.Chart();
            strengths = new int[9];
            dashaPlanets = new byte[9];
            dashaStrengths = new int[9][];
            dashaDates = new string[10];
            for (int body = 1; body <= 9; body++)
                strengths[body - 1] = Strength(set, body);
            for (int dasha = 0; dasha < 9; dasha++)
            {
                dashaPlanets[dasha] = Dashas.Mahadasha(dasha + 1, out double start, out double end);
                dashaDates[dasha] = DateText(start);
                dashaDates[dasha + 1] = DateText(end);
            }
            for (int body = 1; body <= 9; body++)
            {
                dashaStrengths[body - 1] = new int[9];
                for (int dasha = 0; dasha < 9; dasha++)
                {
                    int lord = dashaPlanets[dasha];
                    int bonus = lord == body ? 20 : new[] { 0, 10, 0, -10 }[Teva.Relation(lord, body)];
                    dashaStrengths[body - 1][dasha] = Math.Max(0, Math.Min(100, strengths[body - 1] + bonus));
                }
            }
        }

        /// <summary>Strength of a body in percent (see the top of this file).</summary>
        private static int Strength(SetClass set, int body)
        {
            int house = Teva.House(set, body);
            int strength = DignityStrength[Astronomy.Dignity(body, set.Rasi[body])];
            if (house % 3 == 1 || house == 5 || house == 9)
                strength += 10;
            else if (house == 6 || house == 8 || house == 12)
                strength -= 10;
            if (set.Combust[body] == 1)
                strength -= 20;
            return Math.Max(0, Math.Min(100, strength));
        }

        /// <summary>Up to three houses of a body: those it rules, then the one it occupies; 0 for none.</summary>
        private static byte[] Areas(SetClass set, int body)
        {
            List<byte> houses = new List<byte>();
            for (int house = 1; house <= 12; house++)
            {
                if (Teva.HouseLord(set, house) == body)
                    houses.Add((byte)house);
            }
            if (!houses.Contains((byte)Teva.House(set, body)))
                houses.Add((byte)Teva.House(set, body));
            houses.AddRange(new byte[] { 0, 0 });
            return houses.GetRange(0, 3).ToArray();
        }

        private static byte[] Lords(SetClass set, params int[] houses)
        {
            byte[] lords = new byte[houses.Length];
            for (int i = 0; i < houses.Length; i++)
                lords[i] = (byte)Teva.HouseLord(set, houses[i]);
            return lords;
        }

        private static string Join(int from, int to, int step)
        {
            string text = from.ToString();
            for (int value = from + step; value <= to; value += step)
                text += ", " + value;
            return text;
        }

        /// <summary>Local date ("dd/MM/yyyy") of a universal day number.</summary>
        internal static string DateText(double dayNumber)
        {
            DtType date = new DtType();
            date.NumToDateType(dayNumber);
            return date.DateToStr();
        }

        /// <summary>
        /// Saturn's stays in the signs of each sade sati row over 100 years from birth, sampled every
        /// 5 days, grouped into cycles (a gap of over 5 years starts one): [row][cycle 0-2] spans.
        /// </summary>
        private static List<double[]>[][] SadesatiCycles(SetClass set)
        {
            List<double[]>[][] cycles = new List<double[]>[SadesatiHouses.Length][];
            for (int row = 0; row < cycles.Length; row++)
                cycles[row] = new[] { new List<double[]>(), new List<double[]>(), new List<double[]>() };
            int[] cycle = new int[cycles.Length];
            double[] entered = new double[cycles.Length];
            for (double day = set.DayNum; day <= set.DayNum + 100 * 365.25 + 5; day += 5)
            {
                int house = Prediction.FromMoon(set, Panchang.Sidereal(day)[7]);
                bool last = day + 5 > set.DayNum + 100 * 365.25 + 5;
                for (int row = 0; row < cycles.Length; row++)
                {
                    bool inside = Array.IndexOf(SadesatiHouses[row], house) >= 0 && !last;
                    if (inside && entered[row] == 0d)
                        entered[row] = day;
                    if (inside || entered[row] == 0d)
                        continue;
                    List<double[]> spans = cycle[row] < 3 ? cycles[row][cycle[row]] : null;
                    if (spans != null && spans.Count > 0 && entered[row] - spans[spans.Count - 1][1] > 5 * 365.25)
                        spans = ++cycle[row] < 3 ? cycles[row][cycle[row]] : null;
                    if (spans != null)
                        spans.Add(new[] { entered[row], day });
                    entered[row] = 0d;
                }
            }
            return cycles;
        }
    }
}
