// Stand-in for the outside gem-wearing library (BrarevelCalc.Remedies): tables per stone of
// Sun..Ketu (rows 0-8, stone codes 0-8 alike). Not the maker's engine: a stone's nakshatras are
// those its planet rules in the Vimshottari order, its contradictory stones those of its planet's
// natural enemies, its items its planet's own and its natural friends' (item codes 0-8 per
// planet); 99 marks an empty slot.
using LeoCalc;

namespace BrarevelCalc
{
    public class Remedies
    {
        /// <summary>The three nakshatras (0-26) of each stone's planet.</summary>
        public void CallHowToWearStone1Calc(out byte[][] table)
        {
            table = new byte[9][];
            for (int planet = 0; planet < 9; planet++)
            {
                int first = System.Array.IndexOf(Astrology.DashaLords, (byte)(planet + 1));
                table[planet] = new[] { (byte)first, (byte)(first + 9), (byte)(first + 18) };
            }
        }

        /// <summary>Up to three contradictory stones of each stone (its planet's natural enemies).</summary>
        public void CallHowToWearStone3Calc(ref byte[][] table)
        {
            table = Related(3, 3);
        }

        /// <summary>Up to four items of each stone: its planet's own and its natural friends', in body order.</summary>
        public void CallHowToWearStone4Calc(ref byte[][] table)
        {
            table = Related(1, 4);
        }

        private static byte[][] Related(int relation, int slots)
        {
            byte[][] table = new byte[9][];
            for (int planet = 1; planet <= 9; planet++)
            {
                byte[] row = { 99, 99, 99, 99 };
                int used = 0;
                for (int other = 1; other <= 9 && used < slots; other++)
                {
                    int r = Teva.Relation(planet, other);
                    if (r == relation || relation == 1 && r == 0)
                        row[used++] = (byte)(other - 1);
                }
                table[planet - 1] = row;
            }
            return table;
        }
    }
}
