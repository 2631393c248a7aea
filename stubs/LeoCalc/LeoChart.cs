// Stand-in for the outside calculation library (LeoCalc.LeoChart): the chart layout of a chart
// code for the active set. It gives the sign of each body in the chart (entry 0 the first house),
// the birth sign of each body, and the sign of each house 1..12. Codes: 0 and 1..60 the birth and
// divisional (D-n) charts, 61 and 65 the bhava (chalit) chart with equal houses around the
// ascendant, 62 the transit chart over the birth houses, 63 and 64 the Sun and Moon charts, 70..77
// the ashtakavarga bindus per sign of the ascendant and the Sun..Saturn, 78 the sarvashtakavarga,
// 81 the arudha padas of houses 1..12, 82 the ten upagrahas; other codes show the birth chart.
// In the annual (Varshphal, package 3) charts the bodies stand as in the annual chart and entry 10
// is the muntha. While GlobalFunction.LKVarshYear holds a calendar year, Sun..Ketu stand in their
// houses of the Lal Kitab year chart of that year (LalKitab.YearHouse). GlobalFunction.TransitChartSet
// is kept as the current moment at the active set's place. Conventions as in Astronomy.cs.
using System;

namespace LeoCalc
{
    public class LeoChart
    {
        public void ShowChart(byte chartCode, out byte[] houseSigns, out byte[] planetSigns, out byte[] houseOrder)
        {
            Build(chartCode, null, out houseSigns, out planetSigns, out houseOrder);
        }

        public void ShowChart(byte chartCode, out byte[] houseSigns, out byte[] planetSigns, out byte[] houseOrder, ref VarshPhal varshPhal)
        {
            if (GlobalFunction.gPackageType == 3 && varshPhal == null)
                varshPhal = new VarshPhal();
            Build(chartCode, GlobalFunction.gPackageType == 3 ? varshPhal : null, out houseSigns, out planetSigns, out houseOrder);
        }

        private static void Build(byte code, VarshPhal varshPhal, out byte[] houseSigns, out byte[] planetSigns, out byte[] houseOrder)
        {
            SetClass birth = Teva.Chart();
            if (birth != GlobalFunction.TransitChartSet)
                GlobalFunction.TransitChartSet = TransitSet(birth);
            SetClass set = varshPhal != null ? varshPhal.AnnualChart(birth) : code == 62 ? Astronomy.Calculate(GlobalFunction.TransitChartSet) : birth;
            houseSigns = new byte[13];
            planetSigns = new byte[13];
            houseOrder = new byte[13];
            double[] degree = set.PlanetDegree;
            int division = code >= 1 && code <= 60 ? code : 1;
            for (int body = 0; body < 13; body++)
            {
                planetSigns[body] = set.Rasi[body];
                houseSigns[body] = (byte)Astronomy.VargaSign(degree[body], division);
                if (GlobalFunction.LKVarshYear != 0 && body >= 1 && body <= 9)
                    planetSigns[body] = houseSigns[body] = (byte)((set.Rasi[0] + LalKitab.YearHouse(set, body, (short)(GlobalFunction.LKVarshYear - set.DOB.Year + 1)) - 2) % 12 + 1);
            }
            GlobalFunction.ActiveSet = set;
            try
            {
                if (code == 62)
                    houseSigns[0] = birth.Rasi[0];
                else if (code == 63 || code == 64)
                    houseSigns[0] = set.Rasi[code - 62];
                for (int item = 1; item <= 12; item++)
                {
                    int sign = (set.Rasi[0] + item - 2) % 12 + 1;
                    if (code == 61 || code == 65)
                        houseSigns[item] = (byte)((set.Rasi[0] - 1 + (int)(Astronomy.Normalize(degree[item] - degree[0] + 15d) / 30d)) % 12 + 1);
                    else if (code == 81)
                        houseSigns[item] = Arudha(set, sign);
                    else if (code == 82 && item <= 10)
                        houseSigns[item] = (byte)(Upagraha(item) / 30d + 1d);
                }
                if (code >= 70 && code <= 78)
                {
                    byte[] points, order;
                    new Astronomy().CallAshtakVargaCalc(out points, out order);
                    for (int sign = 1; sign <= 12; sign++)
                        houseSigns[sign] = (byte)set.SarvAshtak[code - 70][sign];
                }
            }
            finally
            {
                GlobalFunction.ActiveSet = birth;
            }
            if (varshPhal != null)
                houseSigns[10] = varshPhal.Muntha(birth);
            for (int house = 1; house <= 12; house++)
                houseOrder[house] = (byte)((houseSigns[0] + house - 2) % 12 + 1);
        }

        /// <summary>The current moment at a set's place, in its standard time.</summary>
        private static SetClass TransitSet(SetClass birth)
        {
            SetClass transit = new SetClass();
            transit.CopyInputVars(ref birth);
            transit.CopyAstroOptions(ref birth);
            DateTime now = DateTime.UtcNow.AddHours(birth.Zone.ToDegrees() / 15d);
            transit.DOB = new DtType { Day = now.Day, Month = now.Month, Year = now.Year };
            transit.TOB = new TmType { Hour = now.Hour, Minute = now.Minute, Second = now.Second };
            transit.TCor = 0d;
            transit.TCorString = "S";
            return transit;
        }

        /// <summary>Arudha pada of a house sign: as far from its lord as the lord is from it, not in the house or the 7th.</summary>
        private static byte Arudha(SetClass set, int sign)
        {
            int lordSign = set.Rasi[Astronomy.RLord((byte)sign)];
            int pada = (lordSign + Astronomy.House(lordSign, sign) - 2) % 12 + 1;
            int fromHouse = Astronomy.House(pada, sign);
            return (byte)(fromHouse == 1 || fromHouse == 7 ? (pada + 8) % 12 + 1 : pada);
        }

        /// <summary>
        /// Upagraha 1..10: Dhuma, Vyatipata, Parivesha, Indrachapa and Upaketu from the Sun; Kala,
        /// Mrityu, Ardhaprahara, Yamaghantaka and Gulika from the portions of the Sun, Mars, Mercury,
        /// Jupiter and Saturn.
        /// </summary>
        private static double Upagraha(int number)
        {
            double dhuma = GlobalFunction.ActiveSet.PlanetDegree[1] + 400d / 3d;
            double[] fromSun = { dhuma, 360d - dhuma, 540d - dhuma, dhuma - 180d, dhuma - 490d / 3d };
            if (number <= 5)
                return Astronomy.Normalize(fromSun[number - 1]);
            return Astrology.PortionAscendant(new[] { 1, 3, 4, 5, 7 }[number - 6], 0d);
        }
    }
}
