// Stand-in for the outside calculation library (LeoCalc.Horary): the judgement of a horary
// question from the active set's chart (cast for the moment of the question) and the houses and
// planets stored on it. Conventions as in Astronomy.cs; placement codes are 0 good (houses 1, 4,
// 5, 7, 9, 10), 1 mixed (2, 3, 11), 2 bad (6, 8, 12); dignity codes as in Astronomy.cs.
namespace LeoCalc
{
    public class Horary
    {
        /// <summary>
        /// Judges the question. Arrays, in order: the ascendant {sign 0..11, degrees, placement
        /// code, house of its lord, dignity of its lord}, the planets in the ascendant, the planets
        /// with its lord, the Moon {nakshatra 0..26, degrees, placement code, house of its sign's
        /// lord, dignity of that lord}; for each chosen house {placement code of its lord, house of
        /// its lord, dignity of its lord}, the planets in it and the planets with its lord; for each
        /// chosen planet {placement code, house, dignity} and the planets with it. Planet lists end
        /// with 0. Values holds the 25 line scores (placement 3 - code, dignity (5 - code) / 2, list
        /// benefics less malefics); percent1 is the share of the scored lines that score above 0 and percent2
        /// the share that score below 0; text names the moment judged.
        /// </summary>
        public void CallHoraryDetailed(out double percent1, out double percent2, out double[] values,
            out ushort[] ascendantData, out ushort[] ascendantPlanets, out ushort[] ascendantLordPlanets, out ushort[] moonData, out ushort[] moonPlanets,
            out ushort[] house1Data, out ushort[] house1Planets, out ushort[] house1LordPlanets,
            out ushort[] house2Data, out ushort[] house2Planets, out ushort[] house2LordPlanets,
            out ushort[] house3Data, out ushort[] house3Planets, out ushort[] house3LordPlanets,
            out ushort[] planet1Data, out ushort[] planet1Planets, out ushort[] planet2Data, out ushort[] planet2Planets,
            out string text, byte layoutMode)
        {
            SetClass set = Teva.Chart();
            values = new double[25];
            ushort[][] houseData = new ushort[3][], housePlanets = new ushort[3][], lordPlanets = new ushort[3][];
            ushort[][] planetData = new ushort[2][], planetPlanets = new ushort[2][];
            int ascendantLord = Astronomy.RLord(set.Rasi[0]), moonLord = Astronomy.RLord(set.Rasi[2]);
            ascendantData = Data(set, set.Rasi[0] - 1, 0, ascendantLord);
            ascendantData[1] = (ushort)(set.PlanetDegree[0] % 30d);
            ascendantPlanets = Planets(set, set.Rasi[0], 0);
            ascendantLordPlanets = Planets(set, set.Rasi[ascendantLord], 0);
            moonData = Data(set, Panchang.Nakshatra(set.PlanetDegree[2]), 2, moonLord);
            moonData[1] = (ushort)(set.PlanetDegree[2] % 30d);
            moonPlanets = Planets(set, set.Rasi[2], 2);
            Score(values, 0, ascendantData[2], ascendantPlanets, ascendantData[4], ascendantLordPlanets);
            Score(values, 4, moonData[2], null, moonData[4], moonPlanets);
            for (int i = 0; i < 3; i++)
            {
                int house = set.HoraryHouse != null && set.HoraryHouse.Length > i ? set.HoraryHouse[i] : 0;
                int sign = (set.Rasi[0] + house + 10) % 12 + 1, lord = Astronomy.RLord((byte)sign);
                ushort[] data = Data(set, 0, lord, lord);
                houseData[i] = new[] { data[2], data[3], data[4] };
                housePlanets[i] = Planets(set, sign, 0);
                lordPlanets[i] = Planets(set, set.Rasi[lord], lord);
                if (house != 0)
                    Score(values, 7 + 4 * i, data[2], housePlanets[i], data[4], lordPlanets[i]);
            }
            for (int i = 0; i < 2; i++)
            {
                int planet = set.HoraryPlanet != null && set.HoraryPlanet.Length > i ? set.HoraryPlanet[i] : 0;
                ushort[] data = Data(set, 0, planet, planet);
                planetData[i] = new[] { data[2], data[3], data[4] };
                planetPlanets[i] = Planets(set, set.Rasi[planet], planet);
                if (planet != 0)
                    Score(values, 19 + 3 * i, data[2], null, data[4], planetPlanets[i]);
            }
            house1Data = houseData[0]; house1Planets = housePlanets[0]; house1LordPlanets = lordPlanets[0];
            house2Data = houseData[1]; house2Planets = housePlanets[1]; house2LordPlanets = lordPlanets[1];
            house3Data = houseData[2]; house3Planets = housePlanets[2]; house3LordPlanets = lordPlanets[2];
            planet1Data = planetData[0]; planet1Planets = planetPlanets[0];
            planet2Data = planetData[1]; planet2Planets = planetPlanets[1];
            int lines = 0, good = 0;
            foreach (double score in values)
            {
                if (score != 0d)
                    lines++;
                if (score > 0d)
                    good++;
            }
            percent1 = lines == 0 ? 0d : 100d * good / lines;
            percent2 = lines == 0 ? 0d : 100d - percent1;
            text = set.HoraryQuestion + " - " + set.DOB.DateToStr() + " " + set.TOB.TimeToStrFull() + " " + set.Latitude.LatLongToStrShort() + " " + set.Longitude.LatLongToStrShort();
        }

        /// <summary>{first, degrees, placement code of a body, house of a lord, dignity of that lord}.</summary>
        private static ushort[] Data(SetClass set, int first, int body, int lord)
        {
            int house = Astronomy.House(set.Rasi[body], set.Rasi[0]), lordHouse = Astronomy.House(set.Rasi[lord], set.Rasi[0]);
            return new[] { (ushort)first, (ushort)(set.PlanetDegree[body] % 30d), Placement(house), (ushort)lordHouse, (ushort)Astronomy.Dignity(lord, set.Rasi[lord]) };
        }

        private static ushort Placement(int house)
        {
            return (ushort)(house == 6 || house == 8 || house == 12 ? 2 : house == 2 || house == 3 || house == 11 ? 1 : 0);
        }

        /// <summary>The Sun..Ketu in a sign, leaving one body out, ending with 0.</summary>
        private static ushort[] Planets(SetClass set, int sign, int except)
        {
            ushort[] list = new ushort[10];
            int count = 0;
            for (int body = 1; body <= 9; body++)
            {
                if (body != except && set.Rasi[body] == sign)
                    list[count++] = (ushort)body;
            }
            return list;
        }

        /// <summary>Scores of a block: placement, [list], dignity, list.</summary>
        private static void Score(double[] values, int at, int placement, ushort[] list, int dignity, ushort[] lordList)
        {
            values[at++] = 3 - placement;
            if (list != null)
                values[at++] = Benefics(list);
            values[at++] = (5 - dignity) / 2d;
            values[at] = Benefics(lordList);
        }

        private static double Benefics(ushort[] list)
        {
            double score = 0d;
            foreach (ushort body in list)
            {
                if (body != 0)
                    score += body == 2 || body == 4 || body == 5 || body == 6 ? 1 : -1;
            }
            return score;
        }
    }
}
