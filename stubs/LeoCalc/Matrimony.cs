// Stand-in for the outside calculation library (LeoCalc.Matrimony): horoscope matching of
// GlobalFunction.MaleSet and FemaleSet by the eight kootas of the Moons (36 points), the Mars
// (manglik) check and the running major periods. Not the maker's engine. Each person's koota
// attributes go to MaleSet.MaleArr and MaleSet.FemaleArr: [0] varna, [1] 1 when the Moon is in the
// first half of its sign (which decides the vashya of signs 9 and 10), [2] nakshatra (1-27),
// [3] yoni, [4] Moon-sign lord, [5] gana, [6] Moon sign (1-12), [7] nadi. Texts are templates of
// the CalcTexts table (LeoMaster) with <Name.1>/<Name.2> for the boy and the girl.
using System;

namespace LeoCalc
{
    public class Matrimony
    {
        private static readonly int[] ManglikHouses = { 1, 2, 4, 7, 8, 12 };

        /// <summary>
        /// Matching text kind: 0 guna points, 1 bhakoot and nadi, 2 manglik, 3 running periods,
        /// 4 and 5 the conclusion for the boy and for the girl, 6 kootas agreed, 7 the answer.
        /// </summary>
        public void GetMatchingPred(byte kind, byte layoutMode)
        {
            SetClass active = GlobalFunction.ActiveSet;
            SetClass male = GlobalFunction.MaleSet, female = GlobalFunction.FemaleSet;
            int[] m = Attributes(male), f = Attributes(female);
            GlobalFunction.ActiveSet = active;
            male.MaleArr = m;
            male.FemaleArr = f;
            double[] points = Points(m, f, male, female);
            double total = 0d;
            int agreed = 0;
            foreach (double point in points)
            {
                total += point;
                agreed += point > 0d ? 1 : 0;
            }
            string text = Prediction.Text("Match", layoutMode, kind);
            string[] names = { "<Varna>", "<Vashya>", "<Tara>", "<Yoni>", "<Maitri>", "<Gana>", "<Bhakoot>", "<Nadi>" };
            for (int i = 0; i < 8; i++)
                text = text.Replace(names[i], points[i].ToString("0.#"));
            text = text.Replace("<Total>", total.ToString("0.#")).Replace("<Count>", agreed.ToString())
                .Replace("<Verdict>", Prediction.Text("MatchVerdict", layoutMode, total >= 18d ? 0 : 1));
            if (kind == 0)
                text += Vashya(m, f, layoutMode);
            else if (kind == 1)
                text += "\r\n" + Prediction.Text("MatchDosha", layoutMode, points[6] == 0d ? 0 : 1) + "\r\n" + Prediction.Text("MatchDosha", layoutMode, points[7] == 0d ? 2 : 3);
            else if (kind == 2)
                text += "\r\n" + Prediction.Text("MatchManglik", layoutMode, (Manglik(male) ? 2 : 0) + (Manglik(female) ? 1 : 0));
            else if (kind == 3)
            {
                int boy = Running(male), girl = Running(female);
                GlobalFunction.ActiveSet = active;
                text = Prediction.Fill(text, layoutMode, "<Planet1>", boy, "<Planet2>", girl)
                    + "\r\n" + Prediction.Text("MatchDasha", layoutMode, boy == girl ? 1 : Teva.Relation(boy, girl));
            }
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>Koota attributes of a person (see the top of this file); leaves the person as the active set.</summary>
        private static int[] Attributes(SetClass set)
        {
            GlobalFunction.ActiveSet = set;
            new Teva().CallAvakhadaCalc(out byte[] avakhada);
            return new[] { avakhada[12], set.PlanetDegree[2] % 30d < 15d ? 1 : 0, avakhada[4] + 1, avakhada[10], Astronomy.RLord(set.Rasi[2]), avakhada[9], set.Rasi[2], avakhada[11] };
        }

        /// <summary>Points of the eight kootas (varna 1, vashya 2, tara 3, yoni 4, maitri 5, gana 6, bhakoot 7, nadi 8).</summary>
        private static double[] Points(int[] m, int[] f, SetClass male, SetClass female)
        {
            int vashyaM = Teva.Vashya(male.PlanetDegree[2]), vashyaF = Teva.Vashya(female.PlanetDegree[2]);
            bool taraM = Array.IndexOf(new[] { 3, 5, 7 }, (m[2] - f[2] + 27) % 27 % 9 + 1) < 0;
            bool taraF = Array.IndexOf(new[] { 3, 5, 7 }, (f[2] - m[2] + 27) % 27 % 9 + 1) < 0;
            int relationM = m[4] == f[4] ? 1 : Teva.Relation(m[4], f[4]), relationF = m[4] == f[4] ? 1 : Teva.Relation(f[4], m[4]);
            double[] maitri = { 5, 4, 1, 4, 3, 0.5, 1, 0.5, 0 };
            int distance = Astronomy.House(f[6], m[6]);
            int ganas = m[5] + f[5];
            return new[]
            {
                m[0] <= f[0] ? 1d : 0d,
                vashyaM == vashyaF ? 2d : vashyaM == 1 || vashyaF == 1 ? 1d : 0d,
                (taraM ? 1.5 : 0d) + (taraF ? 1.5 : 0d),
                m[3] == f[3] ? 4d : 2d,
                maitri[(relationM - 1) * 3 + relationF - 1],
                m[5] == f[5] ? 6d : ganas == 1 ? 5d : ganas == 2 ? 1d : 0d,
                Array.IndexOf(new[] { 2, 12, 5, 9, 6, 8 }, distance) < 0 ? 7d : 0d,
                m[7] != f[7] ? 8d : 0d,
            };
        }

        /// <summary>
        /// The vashya block the matching page resolves when a Moon is in Sagittarius (9) or both
        /// are in Capricorn (10): one person's block, or the nested block of both.
        /// </summary>
        private static string Vashya(int[] m, int[] f, int layout)
        {
            bool male = m[6] == 9, female = f[6] == 9;
            bool both = male && (f[6] == 9 || f[6] == 10) || female && m[6] == 10 || m[6] == 10 && f[6] == 10;
            string[] half = { Prediction.Text("MatchVashya", layout, 1), Prediction.Text("MatchVashya", layout, 2) };
            string boy1 = half[0].Replace("<Who>", "<Name.1>"), boy2 = half[1].Replace("<Who>", "<Name.1>");
            string girl1 = half[0].Replace("<Who>", "<Name.2>"), girl2 = half[1].Replace("<Who>", "<Name.2>");
            if (both)
                return "\r\n<IF(MVASHYA=1)> <IF(FVASHYA=1)>" + boy1 + " " + girl1 + "<ELSE>" + boy1 + " " + girl2
                    + "<ENDIF><IF(FVASHYA=1)>" + boy2 + " " + girl1 + "<ELSE>" + boy2 + " " + girl2 + "<ENDIF><ENDIF>";
            if (male)
                return "\r\n<IF(MVASHYA=1)>" + boy1 + "<ELSE>" + boy2 + "<ENDIF>";
            if (female)
                return "\r\n<IF(FVASHYA=1)>" + girl1 + "<ELSE>" + girl2 + "<ENDIF>";
            return "";
        }

        private static bool Manglik(SetClass set)
        {
            return Array.IndexOf(ManglikHouses, Teva.House(set, 3)) >= 0;
        }

        /// <summary>Lord of the Vimshottari major period running now.</summary>
        private static int Running(SetClass set)
        {
            GlobalFunction.ActiveSet = set;
            double now = DateTime.Now.ToOADate();
            for (int number = 1; ; number++)
            {
                byte lord = Dashas.Mahadasha(number, out double start, out double end);
                if (end > now)
                    return lord;
            }
        }
    }
}
