// Stand-in for the outside calculation library (LeoCalc.Yogas): the well-known yogas (planetary
// combinations) formed in the active set's chart, with the planets forming each and texts about
// them built from the chart. Conventions as in Astronomy.cs.
using System.Collections.Generic;

namespace LeoCalc
{
    /// <summary>
    /// Checks the chart's sign placements in set.Rasi, indexed by body number, against a fixed
    /// table of seventeen yogas, and keeps each formed yoga's table index and its forming bodies in
    /// two lists that stay matched by position. CallYogaCalc clears and refills those lists and
    /// returns the names. CallYogaPrediction then reads the lists by position, so it needs an
    /// earlier CallYogaCalc and a yogaNo below the number of names returned. It rates strength by
    /// the mean dignity of the forming bodies: under 2.5 is Strong, up to 3.5 is Average, and
    /// anything higher is Weak.
    /// </summary>
    public class Yogas
    {
        // Yoga: name, how it forms, what it gives.
        private static readonly string[] Table =
        {
            "Gaja Kesari Yoga|Jupiter stands in an angle (1st, 4th, 7th or 10th) from the Moon|It gives wisdom, wealth and a lasting good name.",
            "Budha-Aditya Yoga|the Sun and Mercury stand in one sign|It gives intelligence, learning and skill in speech.",
            "Chandra-Mangala Yoga|the Moon and Mars stand in one sign|It gives earning power and enterprise, sometimes by bold means.",
            "Ruchaka Yoga|Mars stands in its own or exaltation sign in an angle from the ascendant|It gives courage, strength and success in command.",
            "Bhadra Yoga|Mercury stands in its own or exaltation sign in an angle from the ascendant|It gives a sharp intellect, eloquence and success in trade.",
            "Hamsa Yoga|Jupiter stands in its own or exaltation sign in an angle from the ascendant|It gives virtue, learning and the respect of others.",
            "Malavya Yoga|Venus stands in its own or exaltation sign in an angle from the ascendant|It gives comfort, beauty, vehicles and a happy married life.",
            "Sasa Yoga|Saturn stands in its own or exaltation sign in an angle from the ascendant|It gives authority over others and success through perseverance.",
            "Sunapha Yoga|planets other than the Sun stand in the second sign from the Moon|It gives self-earned wealth and a good reputation.",
            "Anapha Yoga|planets other than the Sun stand in the twelfth sign from the Moon|It gives good health, pleasant manners and comfort.",
            "Durudhara Yoga|planets other than the Sun stand on both sides of the Moon|It gives wealth, vehicles and generosity.",
            "Kemadruma Yoga|no planet stands on either side of the Moon|It asks for effort against want and loneliness; other strengths lessen it.",
            "Vesi Yoga|planets other than the Moon stand in the second sign from the Sun|It gives a truthful nature and a balanced life.",
            "Vasi Yoga|planets other than the Moon stand in the twelfth sign from the Sun|It gives fame, prosperity and a charitable mind.",
            "Ubhayachari Yoga|planets other than the Moon stand on both sides of the Sun|It gives a commanding position and wealth.",
            "Adhi Yoga|benefics stand in the sixth, seventh or eighth sign from the Moon|It gives leadership, comfort and victory over rivals.",
            "Amala Yoga|a benefic stands in the tenth house from the ascendant|It gives a spotless reputation and lasting prosperity.",
        };

        /// <summary>Planets forming each found yoga, as comma lists of body numbers.</summary>
        public string[] YogaPlanetArr = new string[0];

        private readonly List<int> found = new List<int>();
        private readonly List<int[]> formers = new List<int[]>();

        /// <summary>Finds the yogas of the active set's chart and gives their names.</summary>
        public void CallYogaCalc(ref string[] yogaNames, byte layoutMode, int mode)
        {
            SetClass set = Teva.Chart();
            found.Clear();
            formers.Clear();
            int[] planets = { 3, 4, 5, 6, 7 }, benefics = { 4, 5, 6 };
            int[] fromMoon2 = Within(set, set.Rasi[2], 2, planets), fromMoon12 = Within(set, set.Rasi[2], 12, planets);
            int[] fromSun2 = Within(set, set.Rasi[1], 2, planets), fromSun12 = Within(set, set.Rasi[1], 12, planets);
            Add(0, Astronomy.House(set.Rasi[5], set.Rasi[2]) % 3 == 1, 2, 5);
            Add(1, set.Rasi[1] == set.Rasi[4], 1, 4);
            Add(2, set.Rasi[2] == set.Rasi[3], 2, 3);
            for (int i = 0; i < 5; i++)
            {
                int body = planets[i];
                Add(3 + i, Astronomy.Dignity(body, set.Rasi[body]) <= 1 && Astronomy.House(set.Rasi[body], set.Rasi[0]) % 3 == 1, body);
            }
            Add(8, fromMoon2.Length > 0 && fromMoon12.Length == 0, fromMoon2);
            Add(9, fromMoon12.Length > 0 && fromMoon2.Length == 0, fromMoon12);
            Add(10, fromMoon2.Length > 0 && fromMoon12.Length > 0, Join(fromMoon2, fromMoon12));
            Add(11, fromMoon2.Length == 0 && fromMoon12.Length == 0, 2);
            Add(12, fromSun2.Length > 0 && fromSun12.Length == 0, fromSun2);
            Add(13, fromSun12.Length > 0 && fromSun2.Length == 0, fromSun12);
            Add(14, fromSun2.Length > 0 && fromSun12.Length > 0, Join(fromSun2, fromSun12));
            int[] adhi = Join(Within(set, set.Rasi[2], 6, benefics), Join(Within(set, set.Rasi[2], 7, benefics), Within(set, set.Rasi[2], 8, benefics)));
            Add(15, adhi.Length > 0, adhi);
            int[] tenth = Within(set, set.Rasi[0], 10, benefics);
            Add(16, tenth.Length > 0, tenth);
            yogaNames = new string[found.Count];
            YogaPlanetArr = new string[found.Count];
            for (int i = 0; i < found.Count; i++)
            {
                yogaNames[i] = Table[found[i]].Split('|')[0];
                YogaPlanetArr[i] = string.Join(",", formers[i]);
            }
        }

        /// <summary>
        /// Text about found yoga yogaNo: 1 how it is formed in this chart, 2 how it forms, 3 what it
        /// gives; the strength (Strong, Average, Weak) from the dignity of its planets.
        /// </summary>
        public void CallYogaPrediction(short yogaNo, byte kind, out string strength, byte layoutMode)
        {
            SetClass set = GlobalFunction.ActiveSet;
            string[] yoga = Table[found[yogaNo]].Split('|');
            double dignity = 0d;
            string placed = "";
            foreach (int body in formers[yogaNo])
            {
                dignity += Astronomy.Dignity(body, set.Rasi[body]);
                placed += (placed.Length > 0 ? ", " : "") + Astronomy.BodyNames[body] + " in " + Astronomy.SignNames[set.Rasi[body] - 1] + " (house " + Astronomy.House(set.Rasi[body], set.Rasi[0]) + ")";
            }
            dignity /= formers[yogaNo].Length;
            strength = dignity < 2.5 ? "Strong" : dignity <= 3.5 ? "Average" : "Weak";
            GlobalFunction.gPredictionText = (kind == 1 ? yoga[0] + " is formed in this chart by " + placed + "."
                : kind == 2 ? yoga[0] + " forms when " + yoga[1] + "." : yoga[2]) + "\r\n";
        }

        private void Add(int yoga, bool formed, params int[] bodies)
        {
            if (!formed)
                return;
            found.Add(yoga);
            formers.Add(bodies);
        }

        /// <summary>The candidate bodies that stand in the given house from a sign.</summary>
        private static int[] Within(SetClass set, int fromSign, int house, int[] candidates)
        {
            List<int> bodies = new List<int>();
            foreach (int body in candidates)
            {
                if (Astronomy.House(set.Rasi[body], fromSign) == house)
                    bodies.Add(body);
            }
            return bodies.ToArray();
        }

        private static int[] Join(int[] a, int[] b)
        {
            int[] joined = new int[a.Length + b.Length];
            a.CopyTo(joined, 0);
            b.CopyTo(joined, a.Length);
            return joined;
        }
    }
}
