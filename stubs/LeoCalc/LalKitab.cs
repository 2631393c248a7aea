// Stand-in for the outside calculation library (LeoCalc.LalKitab): the Lal Kitab tables and
// readings of the active set. Not the maker's engine: houses count from the ascendant's sign; in
// the year chart of year n of life (the callers give the calendar year) every body moves on n - 1
// houses; a planet owes a debt (rina) when a natural enemy sits in its permanent house. Texts are
// templates of the CalcTexts table (LeoMaster), left in GlobalFunction.gPredictionText.
namespace LeoCalc
{
    public class LalKitab
    {
        // Permanent house of Sun..Ketu.
        private static readonly int[] PakkaGhar = { 1, 4, 3, 7, 2, 7, 10, 12, 6 };

        /// <summary>Debt of planet debt (1-9): kind 0 its name, 1 its description, 2 "&lt;If(&lt;Rina&gt;)&gt;present&lt;Else&gt;absent&lt;EndIf&gt;".</summary>
        public void CallGetLKDebtsPrediction(byte debt, byte kind, byte layoutMode)
        {
            string text;
            if (kind == 0)
                text = Prediction.Text("LKDebtName", layoutMode, debt);
            else if (kind == 1)
                text = Prediction.Fill(Prediction.Text("LKDebt", layoutMode, 0), layoutMode, "<Planet>", (int)debt, "<House>", PakkaGhar[(debt + 8) % 9].ToString());
            else
                text = "<If(<Rina>)>" + Prediction.Fill(Prediction.Text("LKDebtYes", layoutMode, 0), layoutMode, "<Planet>", (int)debt)
                    + "<Else>" + Prediction.Fill(Prediction.Text("LKDebtNo", layoutMode, 0), layoutMode, "<Planet>", (int)debt) + "<EndIf>";
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>Reading: kind 1, body planet + 1 in its birth house; kind 2, body item (1-9) in the year chart of the calendar year, or item 0 the year's summary.</summary>
        public void CallGetLkReading(short kind, byte planet, byte item, byte layoutMode, short year)
        {
            SetClass set = Teva.Chart();
            year = (short)(year - set.DOB.Year + 1);
            string text;
            if (kind == 1)
            {
                int house = Teva.House(set, planet + 1);
                text = Prediction.Fill(Prediction.Text("LKPlanet", layoutMode, planet + 1), layoutMode, "<Planet>", planet + 1, "<House>", house.ToString())
                    + "\r\n" + Prediction.Text("LKHouse", layoutMode, house);
            }
            else if (item == 0)
                text = Prediction.Fill(Prediction.Text("LKYear", layoutMode, 0), layoutMode, "<Year>", year.ToString(), "<Planets>", InHouse(set, 1, year, layoutMode));
            else
            {
                int house = YearHouse(set, item, year);
                text = Prediction.Fill(Prediction.Text("LKYear", layoutMode, 1), layoutMode, "<Planet>", (int)item, "<House>", house.ToString(), "<Year>", year.ToString())
                    + "\r\n" + Prediction.Text("LKHouse", layoutMode, house);
            }
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>1 when planet + 1 owes its debt: a natural enemy sits in its permanent house.</summary>
        public byte CallGetLkRina(byte planet)
        {
            SetClass set = Teva.Chart();
            for (int body = 1; body <= 9; body++)
            {
                if (Teva.House(set, body) == PakkaGhar[planet % 9] && Teva.Relation(planet % 9 + 1, body) == 3)
                    return 1;
            }
            return 0;
        }

        /// <summary>Kinds of the chart (1 yes, 0 no): [0] night-blind (Sun in 4, Saturn in 7), [1] pious (Jupiter with Saturn, or Saturn in 11), [2] minor (houses 1, 4, 7, 10 empty).</summary>
        public void CallGetLkTeva(out byte[] tevaIndexes)
        {
            SetClass set = Teva.Chart();
            bool minor = true;
            for (int body = 1; body <= 9; body++)
                minor &= Teva.House(set, body) % 3 != 1;
            tevaIndexes = new byte[3];
            tevaIndexes[0] = (byte)(Teva.House(set, 1) == 4 && Teva.House(set, 7) == 7 ? 1 : 0);
            tevaIndexes[1] = (byte)(set.Rasi[5] == set.Rasi[7] || Teva.House(set, 7) == 11 ? 1 : 0);
            tevaIndexes[2] = (byte)(minor ? 1 : 0);
        }

        /// <summary>Reading to print for the calendar year: 14 the bodies in the year chart's first house, 15 those in its eighth.</summary>
        public void CallGetLkVarshReadingSpl(byte kind, byte layoutMode, byte item, short year)
        {
            SetClass set = Teva.Chart();
            year = (short)(year - set.DOB.Year + 1);
            string text = Prediction.Fill(Prediction.Text("LKSpecial", layoutMode, item), layoutMode, "<Year>", year.ToString(), "<Planets>", InHouse(set, item == 14 ? 1 : 8, year, layoutMode));
            for (int body = 1; body <= 9; body++)
            {
                if (YearHouse(set, body, year) == (item == 14 ? 1 : 8))
                    text += "\r\n" + Prediction.Fill(Prediction.Text("LKSpecialPlanet", layoutMode, item), layoutMode, "<Planet>", body);
            }
            GlobalFunction.gPredictionText = text + "\r\n";
        }

        /// <summary>Sign (1-12) and house (1-12) of Sun..Ketu, at indexes 1-9.</summary>
        public void CallGrahaRashiPhal(ref byte[] rashi, ref byte[] bhava)
        {
            SetClass set = Teva.Chart();
            rashi = new byte[10];
            bhava = new byte[10];
            for (int body = 1; body <= 9; body++)
            {
                rashi[body] = set.Rasi[body];
                bhava[body] = (byte)Teva.House(set, body);
            }
        }

        /// <summary>Relation of Sun..Ketu (row) to Sun..Ketu (column), from 0: 0 self, 1 friend, 2 equal, 3 enemy.</summary>
        public void CallLkFriendShipTable(ref byte[][] table)
        {
            table = new byte[9][];
            for (int planet = 0; planet < 9; planet++)
            {
                table[planet] = new byte[9];
                for (int other = 0; other < 9; other++)
                    table[planet][other] = (byte)Teva.Relation(planet + 1, other + 1);
            }
        }

        /// <summary>Per house 1-12: 1 when it sleeps (no body in it nor in the house opposite).</summary>
        public void CallLkHouseStatus(out byte[] houseStatus)
        {
            SetClass set = Teva.Chart();
            houseStatus = new byte[13];
            for (int house = 1; house <= 12; house++)
                houseStatus[house] = 1;
            for (int body = 1; body <= 9; body++)
            {
                int house = Teva.House(set, body);
                houseStatus[house] = 0;
                houseStatus[(house + 5) % 12 + 1] = 0;
            }
        }

        internal static int YearHouse(SetClass set, int body, short year)
        {
            return (Teva.House(set, body) + System.Math.Max(1, (int)year) - 2) % 12 + 1;
        }

        private static string InHouse(SetClass set, int house, short year, int layout)
        {
            string names = "";
            for (int body = 1; body <= 9; body++)
            {
                if (YearHouse(set, body, year) == house)
                    names += (names.Length > 0 ? ", " : "") + Prediction.Name("Planet", layout, body);
            }
            return names.Length > 0 ? names : Prediction.Text("LKYear", layout, 2);
        }
    }
}
