// Stand-in for the outside calculation library (LeoCalc.Prediction): daily, monthly, gemstone
// (ratna vichar) and navamsa-chart readings for the active set. Not the maker's engine: the ratings
// come from the houses the transiting bodies occupy from the natal Moon (and the tara of the day),
// and each text is a sentence template of the CalcTexts table of the shipped LeoMaster database
// with the computed values put in; the text goes to GlobalFunction.gPredictionText, lines split
// by CRLF. Also holds the CalcTexts lookup that the other text-giving stand-ins of this library use.
using System;
using System.Data;

namespace LeoCalc
{
    public class Prediction
    {
        private static DataTable texts;

        // Significator of each monthly section 1-8 (general, health, finance, career, family,
        // love, travel, home).
        private static readonly int[] SectionBodies = { 1, 3, 5, 7, 2, 6, 4, 2 };

        private static readonly string[] NakshatraNames =
        {
            "Ashwini", "Bharani", "Krittika", "Rohini", "Mrigashira", "Ardra", "Punarvasu", "Pushya", "Ashlesha", "Magha",
            "Purva Phalguni", "Uttara Phalguni", "Hasta", "Chitra", "Swati", "Vishakha", "Anuradha", "Jyeshtha", "Mula",
            "Purva Ashadha", "Uttara Ashadha", "Shravana", "Dhanishtha", "Shatabhisha", "Purva Bhadrapada", "Uttara Bhadrapada", "Revati",
        };

        /// <summary>Per day of the month: the transiting Moon's house from the natal Moon (1-12) and the tara (1-9).</summary>
        public void DailyPredictionCalc(int month, int year, out byte[] dayValues, out byte[] dayCodes)
        {
            MonthDays(month, year, 0, out dayValues, out dayCodes, out byte[] areas);
        }

        /// <summary>As DailyPredictionCalc, one-based (slot 0 unused), with a rating per day (0 good, 1 mixed, 2 bad).</summary>
        public void GetDailyPredictionCalcWithArea(int month, int year, ref byte[] dayValues, ref byte[] dayCodes, ref byte[] areaValues)
        {
            MonthDays(month, year, 1, out dayValues, out dayCodes, out areaValues);
        }

        public void GetDailyPrediction(byte value, byte code, byte layoutMode)
        {
            GlobalFunction.gPredictionText = Fill(Text("MoonHouse", layoutMode, value), layoutMode, "<House>", value.ToString())
                + "\r\n" + Text("Tara", layoutMode, code) + "\r\n";
        }

        public void GetDailyPrediction(byte area, byte value, byte code, byte areaValue, byte layoutMode)
        {
            GlobalFunction.gPredictionText = Fill(Text("DayArea", layoutMode, area), layoutMode, "<House>", value.ToString())
                + " " + Text("Rating", layoutMode, areaValue) + "\r\n";
        }

        /// <summary>
        /// For mid-month: the Sun's and Jupiter's houses from the natal Moon, and a rating per
        /// section (0 good, 1 mixed, 2 bad) from the house its significator transits.
        /// </summary>
        public void MahPredictionCalc(int month, int year, out byte first, out byte second, out byte[] areaValues)
        {
            SetClass set = Teva.Chart();
            double[] degrees = Panchang.Sidereal(new Astronomy().Days(new DtType { Day = 15, Month = month, Year = year }, new TmType { Hour = 12 }));
            first = (byte)FromMoon(set, degrees[1]);
            second = (byte)FromMoon(set, degrees[5]);
            areaValues = new byte[8];
            for (int section = 0; section < 8; section++)
                areaValues[section] = Rating(FromMoon(set, degrees[SectionBodies[section]]));
        }

        public void GetMahPrediction(byte section, byte first, byte second, byte areaValue, byte layoutMode)
        {
            GlobalFunction.gPredictionText = Fill(Text("MahTransit", layoutMode, 0), layoutMode, "<House1>", first.ToString(), "<House2>", second.ToString())
                + "\r\n" + Text("MahSection", layoutMode, section) + " " + Text("Rating", layoutMode, areaValue) + "\r\n";
        }

        /// <summary>
        /// Gemstone texts: with no planet, introduction e; kind 0, planet in house d (e 1: weak);
        /// kind 1, planet for the ascendant sign d; kind 2, how to wear the planet's stone;
        /// kind 3, band d (1 best .. 4 worst) in form e (0 one stone, 1 several, 2 life stone,
        /// 3 lucky stone, 4/5 karaka, 6/7 closing, 255 empty band).
        /// </summary>
        public void GetRatnaVicharPrediction(byte layout, byte kind, byte planet, byte d, byte e)
        {
            SetClass set = Teva.Chart();
            string text;
            if (kind == 3)
                text = Fill(Text("RatnaForm", layout, e), layout, "<Band>", Text("RatnaBand", layout, d));
            else if (planet == 0)
                text = Text("RatnaIntro", layout, e);
            else if (kind == 0)
                text = Fill(Text("RatnaHouse", layout, e), layout, "<Planet>", planet, "<House>", d.ToString());
            else if (kind == 1)
                text = Fill(Text("RatnaLagna", layout, Nature(set, planet)), layout, "<Planet>", planet, "<Sign>", Name("Sign", layout, d));
            else
                text = Fill(Text("RatnaWear", layout, 0), layout, "<Planet>", planet, "<Day>", Text("Day", layout, Teva.Weekday(planet)));
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>
        /// Navamsa (D-9) reading of the active set, for the program's Navamsa Reading pages (they
        /// ask only for 1, 0; the two codes choose nothing here): the navamsa ascendant, the Moon
        /// and its nakshatra, then each body's navamsa sign, house and dignity.
        /// </summary>
        public void GetReading(byte kind, byte chart, byte layoutMode)
        {
            SetClass set = Teva.Chart();
            byte[] signs = Array.ConvertAll(set.PlanetDegree, degree => (byte)Astronomy.VargaSign(degree, 9));
            int lord = Astronomy.RLord(signs[0]);
            string nakshatra = NakshatraNames[Panchang.Nakshatra(set.PlanetDegree[2])];
            string text = Fill(Text("Reading", layoutMode, 0), layoutMode, "<Sign>", Name("Sign", layoutMode, signs[0]),
                "<Planet>", lord, "<House>", Astronomy.House(signs[lord], signs[0]).ToString()) + "\r\n"
                + Fill(Text("Reading", layoutMode, 1), layoutMode, "<Sign>", Name("Sign", layoutMode, signs[2]), "<Nakshatra>", nakshatra) + "\r\n";
            for (int body = 1; body <= 9; body++)
            {
                text += "\r\n" + Fill(Text("Reading", layoutMode, 2), layoutMode, "<Planet>", body, "<Sign>", Name("Sign", layoutMode, signs[body]),
                    "<House>", Astronomy.House(signs[body], signs[0]).ToString()) + " " + Text("Dignity", layoutMode, Astronomy.Dignity(body, signs[body]));
            }
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>A text of the CalcTexts table by topic, layout (the English row when the layout has none) and code.</summary>
        internal static string Text(string topic, int layout, int code)
        {
            if (texts == null)
                texts = DBModule.GetDataTable("Select Topic as TableName, Layout, Code as Idx, Txt from CalcTexts", "LeoMaster", true);
            return GlobalFunction.LayoutText(texts, topic, layout, code, "Txt");
        }

        /// <summary>Name of a body ("Planet") or sign ("Sign"): the layout's own row, else Astronomy's English name.</summary>
        internal static string Name(string topic, int layout, int code)
        {
            string name = layout == 0 ? "" : Text(topic, layout, code);
            return name.Length > 0 ? name : topic == "Sign" ? Astronomy.SignNames[code - 1] : Astronomy.BodyNames[code];
        }

        /// <summary>Puts values into a template: token, value pairs; an int value is a body number, named.</summary>
        internal static string Fill(string template, int layout, params object[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                string value = pairs[i + 1] is int || pairs[i + 1] is byte ? Name("Planet", layout, Convert.ToInt32(pairs[i + 1])) : Convert.ToString(pairs[i + 1]);
                template = template.Replace((string)pairs[i], value);
            }
            return template;
        }

        /// <summary>House (1-12) of a sidereal longitude counted from the natal Moon's sign.</summary>
        internal static int FromMoon(SetClass set, double degree)
        {
            return Astronomy.House((int)(degree / 30d) + 1, set.Rasi[2]);
        }

        /// <summary>Rating of a transit house from the natal Moon: 0 good (3, 6, 10, 11), 2 bad (4, 8, 12), else 1.</summary>
        private static byte Rating(int house)
        {
            return (byte)(house == 3 || house == 6 || house == 10 || house == 11 ? 0 : house == 4 || house == 8 || house == 12 ? 2 : 1);
        }

        private static void MonthDays(int month, int year, int firstSlot, out byte[] values, out byte[] codes, out byte[] ratings)
        {
            SetClass set = Teva.Chart();
            int days = DateTime.DaysInMonth(year, month);
            int birthNakshatra = Panchang.Nakshatra(set.PlanetDegree[2]);
            values = new byte[days + firstSlot];
            codes = new byte[days + firstSlot];
            ratings = new byte[days + firstSlot];
            for (int day = 1; day <= days; day++)
            {
                double moon = Panchang.Sidereal(new Astronomy().Days(new DtType { Day = day, Month = month, Year = year }, new TmType { Hour = 12 }))[2];
                int slot = day - 1 + firstSlot;
                values[slot] = (byte)FromMoon(set, moon);
                codes[slot] = (byte)((Panchang.Nakshatra(moon) - birthNakshatra + 27) % 27 % 9 + 1);
                bool goodHouse = values[slot] == 1 || values[slot] == 3 || values[slot] == 6 || values[slot] == 7 || values[slot] == 10 || values[slot] == 11;
                bool goodTara = codes[slot] % 2 == 0 || codes[slot] == 9;
                ratings[slot] = (byte)((goodHouse ? 0 : 1) + (goodTara ? 0 : 1));
            }
        }

        /// <summary>Functional nature of a planet for the set's ascendant: 0 trine lord, 1 angle lord, 2 lord of 6/8/12, 3 other.</summary>
        private static int Nature(SetClass set, int planet)
        {
            int nature = 3;
            for (int house = 12; house >= 1; house--)
            {
                if (Teva.HouseLord(set, house) != planet)
                    continue;
                int kind = house == 1 || house == 5 || house == 9 ? 0 : house % 3 == 1 ? 1 : house == 6 || house == 8 || house == 12 ? 2 : 3;
                nature = Math.Min(nature, kind);
            }
            return nature;
        }
    }
}
