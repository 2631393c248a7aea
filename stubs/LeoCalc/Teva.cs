// Stand-in for the outside calculation library (LeoCalc.Teva): the birth-chart tables (avakhada
// birth attributes, planetary friendship, ghatak factors) of the active set, from the Moon's
// nakshatra and sign by the common published tables. Not the maker's engine. Also holds the small
// chart helpers (the calculated chart, house, house lord, friendship, weekday, vashya) that the
// other engine stand-ins of this library use.
using System;

namespace LeoCalc
{
    public class Teva
    {
        // Natural relation of each body (row, Sun..Ketu) to each body (column): 0 self, 1 friend,
        // 2 neutral, 3 enemy.
        private static readonly string[] Natural =
        {
            "011213333", "102122233", "110312231", "132021212", "111303222",
            "332120111", "333121012", "333121103", "331221130",
        };

        // By nakshatra (Ashwini..Revati): gana (0 deva, 1 manushya, 2 rakshasa), yoni (0-13).
        private const string Ganas = "012101002211020202211022110";
        private const string Yonis = "0123345256678989AA4BCBD0D71";

        // By the Moon's sign (Aries..Pisces): vashya (0 quadruped, 1 human, 2 water, 3 wild,
        // 4 insect; signs 9 and 10 change at mid-sign) and the ghatak month (0 Chaitra), first
        // tithi, weekday (0 Sunday), nakshatra, yoga, karana, prahar and Moon sign.
        private const string Vashyas = "001231148012";
        private static readonly byte[][] Ghatak =
        {
            new byte[] { 7, 8, 3, 9, 2, 5, 10, 6, 4, 1, 0, 11 },
            new byte[] { 1, 5, 2, 2, 3, 5, 4, 1, 3, 4, 3, 5 },
            new byte[] { 0, 6, 1, 3, 6, 6, 4, 5, 5, 2, 4, 5 },
            new byte[] { 9, 12, 14, 16, 18, 21, 23, 26, 1, 3, 5, 8 },
            new byte[] { 0, 8, 18, 12, 7, 8, 23, 16, 14, 26, 9, 14 },
            new byte[] { 0, 7, 2, 9, 0, 2, 3, 4, 3, 7, 10, 8 },
            new byte[] { 1, 4, 3, 1, 1, 1, 4, 1, 4, 4, 3, 4 },
            new byte[] { 1, 5, 9, 2, 6, 10, 3, 7, 4, 8, 11, 12 },
        };

        /// <summary>
        /// Birth attributes: [0] ascendant sign, [2] Moon sign, [7] Sun sign (0-11); [1], [3], [6]
        /// lords of the ascendant, Moon sign and nakshatra; [4] nakshatra (0-26), [5] its quarter
        /// (1-4); [8] vashya, [9] gana, [10] yoni, [11] nadi, [12] varna (0 Brahmin .. 3 Shudra),
        /// [13] paya (metal by the Moon's house), [14] varga, [15] yunja, [16] hansak (element),
        /// [17] name syllable (nakshatra quarter, 0-107).
        /// </summary>
        public void CallAvakhadaCalc(out byte[] values)
        {
            SetClass set = Chart();
            double moon = set.PlanetDegree[2];
            int nakshatra = Panchang.Nakshatra(moon);
            int quarter = (int)(moon * 108d / 360d) % 4 + 1;
            int sign = set.Rasi[2];
            values = new byte[18];
            values[0] = (byte)(set.Rasi[0] - 1);
            values[1] = (byte)Astronomy.RLord(set.Rasi[0]);
            values[2] = (byte)(sign - 1);
            values[3] = (byte)Astronomy.RLord((byte)sign);
            values[4] = (byte)nakshatra;
            values[5] = (byte)quarter;
            values[6] = Astrology.DashaLords[nakshatra % 9];
            values[7] = (byte)(set.Rasi[1] - 1);
            values[8] = Vashya(set.PlanetDegree[2]);
            values[9] = (byte)(Ganas[nakshatra] - '0');
            values[10] = (byte)Convert.ToInt32(Yonis[nakshatra].ToString(), 16);
            values[11] = (byte)new[] { 0, 1, 2, 2, 1, 0 }[nakshatra % 6];
            values[12] = (byte)new[] { 1, 2, 3, 0 }[(sign - 1) % 4];
            values[13] = (byte)new[] { 0, 1, 2, 3, 1, 0, 2, 3, 1, 2, 0, 3 }[House(set, 2) - 1];
            values[14] = (byte)((nakshatra * 4 + quarter - 1) * 8 / 108);
            values[15] = (byte)(nakshatra == 26 || nakshatra < 5 ? 0 : nakshatra < 18 ? 1 : 2);
            values[16] = (byte)((sign - 1) % 4);
            values[17] = (byte)(nakshatra * 4 + quarter - 1);
        }

        /// <summary>
        /// Friendship of Sun..Ketu, indexed [other][planet] (1-9): 'P' natural (1 friend,
        /// 2 neutral, 3 enemy), 'T' temporal (1 friend: 2nd-4th or 10th-12th from the planet,
        /// 3 enemy), 'F' five-fold (1 great friend .. 5 great enemy); 0 on the diagonal.
        /// </summary>
        public void CallFriendShipCalc(char kind, out byte[][] table)
        {
            SetClass set = Chart();
            table = new byte[10][];
            for (int other = 0; other <= 9; other++)
                table[other] = new byte[10];
            for (int planet = 1; planet <= 9; planet++)
            {
                for (int other = 1; other <= 9; other++)
                {
                    if (other == planet)
                        continue;
                    int natural = Relation(planet, other);
                    int apart = Astronomy.House(set.Rasi[other], set.Rasi[planet]);
                    bool friend = apart <= 4 && apart > 1 || apart >= 10;
                    if (char.ToUpperInvariant(kind) == 'P')
                        table[other][planet] = (byte)natural;
                    else if (char.ToUpperInvariant(kind) == 'T')
                        table[other][planet] = (byte)(friend ? 1 : 3);
                    else
                        table[other][planet] = (byte)(3 - (2 - natural) - (friend ? 1 : -1));
                }
            }
        }

        /// <summary>
        /// Ghatak (inauspicious) factors of the Moon's sign: [0] month, [1]-[3] tithis, [4]
        /// weekday, [5] nakshatra, [6] yoga, [7] karana, [8] prahar (1-4), [12] Moon sign (0-11).
        /// </summary>
        public void CallGhatakCalc(out byte[] values)
        {
            int sign = Chart().Rasi[2] - 1;
            values = new byte[13];
            values[0] = Ghatak[0][sign];
            for (int i = 0; i < 3; i++)
                values[1 + i] = (byte)(Ghatak[1][sign] + 5 * i);
            for (int i = 2; i <= 6; i++)
                values[i + 2] = Ghatak[i][sign];
            values[12] = (byte)(Ghatak[7][sign] - 1);
        }

        /// <summary>The active set with its positions calculated.</summary>
        internal static SetClass Chart()
        {
            new Astronomy().SetAstroData();
            return GlobalFunction.ActiveSet;
        }

        /// <summary>House (1-12) of a body counted from the ascendant's sign.</summary>
        internal static int House(SetClass set, int body)
        {
            return Astronomy.House(set.Rasi[body], set.Rasi[0]);
        }

        /// <summary>Lord (body number) of the given house (1-12) of the set.</summary>
        internal static int HouseLord(SetClass set, int house)
        {
            return Astronomy.RLord((byte)((set.Rasi[0] + house - 2) % 12 + 1));
        }

        /// <summary>Weekday (0 Sunday) of a body: Sun..Saturn in order, Rahu Saturday, Ketu Tuesday.</summary>
        internal static int Weekday(int body)
        {
            return body <= 7 ? body - 1 : body == 8 ? 6 : 2;
        }

        /// <summary>Natural relation of planet to other (Sun..Ketu): 0 self, 1 friend, 2 neutral, 3 enemy.</summary>
        internal static int Relation(int planet, int other)
        {
            return Natural[planet - 1][other - 1] - '0';
        }

        /// <summary>Vashya class of a Moon longitude; Sagittarius and Capricorn change class at mid-sign.</summary>
        internal static byte Vashya(double moon)
        {
            int sign = (int)(moon / 30d);
            bool firstHalf = moon % 30d < 15d;
            if (sign == 8)
                return (byte)(firstHalf ? 1 : 0);
            if (sign == 9)
                return (byte)(firstHalf ? 0 : 2);
            return (byte)(Vashyas[sign] - '0');
        }
    }
}
