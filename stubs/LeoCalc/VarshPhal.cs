// Stand-in for the outside calculation library (LeoCalc.VarshPhal): the annual (Varshphal) chart
// of a set for its prediction year, cast for the moment the Sun returns to its birth longitude;
// the muntha; the Tajik yogas of the annual chart; and the texts about them and about each month.
// Conventions as in Astronomy.cs.
using System;

namespace LeoCalc
{
    public class VarshPhal
    {
        // Mean daily motion (degrees) of the Sun..Saturn.
        private static readonly double[] MeanMotions = { 0, 0.9856, 13.1764, 0.524, 1.383, 0.0831, 1.2, 0.0335 };

        // Tajik yogas 1..16: name, how it forms, what it promises.
        private static readonly string[] TajikYogas =
        {
            "Ikkabala|all planets stand in the angles, succedent houses and their neighbours of the annual chart|The year brings steady strength, support and success in what is begun.",
            "Induvara|all planets stand in the cadent houses of the annual chart|The year asks for patience; efforts bear fruit slowly and need care.",
            "Ithasala|a faster planet applies to a slower one in aspect within orb|The matters the two planets rule come to fulfilment when the aspect is exact.",
            "Ishrafa|a faster planet has passed a slower one in aspect and separates from it|The matters the two planets rule have had their chance; new effort is needed.",
            "Nakta|a faster planet joins two planets that do not aspect each other|A go-between or helper brings the desired matter about.",
            "Yamaya|a slower planet joins two planets that do not aspect each other|A senior person or an authority brings the desired matter about.",
            "Manau|a malefic spoils an applying aspect|Obstacles and opponents delay the matter.",
            "Kamboola|the Moon applies to one of two planets in applying aspect|The Moon's help makes success in the matter more certain.",
            "Gairi-Kamboola|the Moon, void of aspect, is helped by a strong planet|Success comes after some hesitation.",
            "Khallasara|two planets apply while the Moon is void of aspect|The matter starts well but may lose direction.",
            "Radda|a retrograde or combust planet takes part in an applying aspect|The matter is begun and then held back.",
            "Duhphali-kuttha|a slow strong planet receives a fast weak one|Success comes through the strength of others.",
            "Dutthotha-davira|two weak planets are helped by a strong third|Help from friends saves the matter.",
            "Tambira|a planet at the end of a sign applies to one in the next sign|The matter is fulfilled after a change of circumstances.",
            "Kuttha|the lord of the annual ascendant is strong and well placed|Good health, honour and success through one's own effort.",
            "Durupha|the lord of the annual ascendant is weak or badly placed|Care is needed over health, money and reputation.",
        };

        private static readonly string[] MonthNames = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        private static readonly string[] HouseMatters =
        {
            "self, health and personality", "wealth, family and speech", "courage, siblings and short journeys", "home, mother, property and comfort",
            "children, learning and creativity", "work, service, debts and disease", "marriage, partners and trade", "longevity, obstacles and inheritance",
            "fortune, religion and long journeys", "career, status and authority", "gains, friends and hopes", "expenses, losses and rest",
        };

        private SetClass annual;
        private string annualKey;

        /// <summary>The annual chart of a set for its prediction year, computed once per input.</summary>
        internal SetClass AnnualChart(SetClass birth)
        {
            string key = birth.DOB.DateToStr() + birth.TOB.TimeToStrFull() + birth.Latitude.LatLongToStrFull() + birth.Longitude.LatLongToStrFull() + birth.Zone.LatLongToStrFull() + birth.TCor + "/" + birth.OptPredictionYear;
            if (annual != null && key == annualKey)
                return annual;
            SetClass active = GlobalFunction.ActiveSet;
            GlobalFunction.ActiveSet = birth;
            try
            {
                Astronomy astronomy = new Astronomy();
                astronomy.SetAstroData();
                DtType date = birth.DOB;
                date.Year = birth.OptPredictionYear;
                date.Day = Math.Min(date.Day, DateTime.DaysInMonth(date.Year, date.Month));
                double day = astronomy.Days(date, birth.TOB);
                for (int i = 0; i < 4; i++)
                    day -= (Astronomy.Normalize(Panchang.Sidereal(day)[1] - birth.PlanetDegree[1] + 180d) - 180d) / MeanMotions[1];
                annual = new SetClass();
                annual.CopyInputVars(ref birth);
                annual.CopyAstroOptions(ref birth);
                annual.DOB.NumToDateType(day);
                annual.TOB.NumToTimeType(day);
            }
            finally
            {
                GlobalFunction.ActiveSet = active;
            }
            annualKey = key;
            return Astronomy.Calculate(annual);
        }

        /// <summary>Muntha: the birth ascendant's sign moved on one sign for each year of life.</summary>
        internal byte Muntha(SetClass birth)
        {
            return (byte)(((birth.Rasi[0] - 1 + birth.OptPredictionYear - birth.DOB.Year) % 12 + 12) % 12 + 1);
        }

        /// <summary>
        /// Tajik yogas of the active set's annual chart in 30 slots: 0 Ikkabala, 1 Induvara, 2..9
        /// Ithasala, 10..17 Ishrafa, 18..29 yogas 5..16. Per slot: count (1 formed), the planets
        /// (for Ithasala and Ishrafa the faster, the slower and the month 1..12 of the exact aspect),
        /// their signs, the month (Radda), the yoga number and the start and end day numbers.
        /// </summary>
        public void CallVPYoga(ref short[] count, ref short[][] signNo, ref short[][] planetsNo, ref short[][] nakshatraNo, ref short[] yogaNo, ref double[][] dates)
        {
            SetClass set = AnnualChart(GlobalFunction.ActiveSet);
            double start = set.DayNum;
            count = new short[30];
            yogaNo = new short[30];
            signNo = new short[30][];
            planetsNo = new short[30][];
            nakshatraNo = new short[30][];
            dates = new double[30][];
            for (int slot = 0; slot < 30; slot++)
            {
                yogaNo[slot] = (short)(slot < 2 ? slot + 1 : slot < 10 ? 3 : slot < 18 ? 4 : slot - 13);
                signNo[slot] = new short[4];
                planetsNo[slot] = new short[1];
                nakshatraNo[slot] = new short[2];
                dates[slot] = new[] { start, start };
            }
            int angular = 0, cadent = 0, applying = 2, separating = 10;
            bool moonApplies = false;
            for (int p = 1; p <= 7; p++)
            {
                if (Astronomy.House(set.Rasi[p], set.Rasi[0]) % 3 == 0)
                    cadent++;
                else
                    angular++;
            }
            count[0] = (short)(angular == 7 ? 1 : 0);
            count[1] = (short)(cadent == 7 ? 1 : 0);
            for (int p = 1; p <= 7; p++)
            {
                for (int q = p + 1; q <= 7; q++)
                {
                    int fast = MeanMotions[p] > MeanMotions[q] ? p : q, slow = p + q - fast;
                    double gap = set.PlanetDegree[slow] % 30d - set.PlanetDegree[fast] % 30d;
                    if (!Aspect(set, p, q) || Math.Abs(gap) > 12d)
                        continue;
                    double days = Math.Abs(gap) / (MeanMotions[fast] - MeanMotions[slow]);
                    int slot = gap >= 0d ? applying++ : separating++;
                    if (slot > 17 || gap >= 0d && slot > 9)
                        continue;
                    count[slot] = 1;
                    signNo[slot] = new short[] { (short)fast, (short)slow, (short)Math.Min(12d, days / 30d + 1d), 0 };
                    nakshatraNo[slot] = new short[] { set.Rasi[fast], set.Rasi[slow] };
                    dates[slot] = gap >= 0d ? new[] { start, start + days } : new[] { start - days, start };
                    if (gap < 0d)
                        continue;
                    moonApplies |= fast == 2;
                    if (fast != 2 && MoonJoins(set, fast, slow) && count[21] == 0)
                        Form(count, signNo, 21, fast, slow, 2, 0);
                    int stopped = set.Retro[fast] == 1 || set.Combust[fast] == 1 ? fast : set.Retro[slow] == 1 || set.Combust[slow] == 1 ? slow : 0;
                    if (stopped != 0 && count[24] == 0)
                    {
                        Form(count, signNo, 24, fast, slow, stopped, 0);
                        planetsNo[24][0] = signNo[slot][2];
                    }
                    if (count[23] == 0)
                        Form(count, signNo, 23, fast, slow, 0, 0);
                }
            }
            if (moonApplies)
                count[23] = 0;
            for (int p = 1; p <= 7; p++)
            {
                for (int q = p + 1; q <= 7; q++)
                {
                    for (int r = 1; r <= 7 && !Aspect(set, p, q); r++)
                    {
                        if (r == p || r == q || !Aspect(set, r, p) || !Aspect(set, r, q))
                            continue;
                        if (MeanMotions[r] > MeanMotions[p] && MeanMotions[r] > MeanMotions[q] && count[18] == 0)
                            Form(count, signNo, 18, p, q, r, 0);
                        if (MeanMotions[r] < MeanMotions[p] && MeanMotions[r] < MeanMotions[q] && count[19] == 0)
                            Form(count, signNo, 19, p, q, r, 0);
                    }
                }
            }
            int lord = Astronomy.RLord(set.Rasi[0]);
            int lordHouse = Astronomy.House(set.Rasi[lord], set.Rasi[0]), dignity = Astronomy.Dignity(lord, set.Rasi[lord]);
            count[28] = (short)(dignity <= 1 && lordHouse % 3 == 1 ? 1 : 0);
            count[29] = (short)(dignity == 5 || lordHouse == 6 || lordHouse == 8 || lordHouse == 12 ? 1 : 0);
        }

        /// <summary>Tajik aspect: the two signs are not 2, 6, 8 or 12 apart.</summary>
        private static bool Aspect(SetClass set, int p, int q)
        {
            int apart = Astronomy.House(set.Rasi[q], set.Rasi[p]);
            return apart != 2 && apart != 6 && apart != 8 && apart != 12;
        }

        /// <summary>Whether the Moon applies to either planet of an applying pair.</summary>
        private static bool MoonJoins(SetClass set, int fast, int slow)
        {
            foreach (int planet in new[] { fast, slow })
            {
                double gap = set.PlanetDegree[planet] % 30d - set.PlanetDegree[2] % 30d;
                if (Aspect(set, 2, planet) && gap >= 0d && gap <= 12d)
                    return true;
            }
            return false;
        }

        private static void Form(short[] count, short[][] planets, int slot, int a, int b, int c, int d)
        {
            count[slot] = 1;
            planets[slot] = new short[] { (short)a, (short)b, (short)c, (short)d };
        }

        /// <summary>
        /// Text about Tajik yoga 1..16: how it forms ("VarshYoga1" node, no details) or what it
        /// promises (details).
        /// </summary>
        public string CallVPYogaDetails(string xmlNode, byte yogaNumber, bool details, byte layoutMode)
        {
            string[] yoga = TajikYogas[yogaNumber - 1].Split('|');
            return details ? yoga[2] : yoga[0] + " yoga forms when " + yoga[1] + ".";
        }

        /// <summary>Text for a month 0..11 of the year in which the given house 1..12 is stressed.</summary>
        public void CallMonthlyPredictionText(int month, int house, byte layoutMode)
        {
            string tone = house == 6 || house == 8 || house == 12
                ? "Go carefully in these matters this month and avoid needless risks."
                : house == 3 || house == 2 ? "Steady effort in these matters brings moderate gains this month."
                : "These matters prosper this month and efforts bring good results.";
            GlobalFunction.gPredictionText = MonthNames[month] + ": the " + Ordinal(house) + " house is stressed, which rules " + HouseMatters[house - 1] + ". " + tone + "\r\n";
        }

        private static string Ordinal(int number)
        {
            return number + (number == 1 ? "st" : number == 2 ? "nd" : number == 3 ? "rd" : "th");
        }
    }
}
