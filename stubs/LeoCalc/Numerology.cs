// Stand-in for the outside calculation library (LeoCalc.Numerology): numbers from the date of birth
// and the name, and the remedy texts of the radical number. Not the maker's engine: radical =
// digit root of the day, destiny = digit root of the whole date, name number = digit root of the
// name's letters by the Chaldean values; numbers 1-9 stand for Sun, Moon, Jupiter, Rahu, Mercury,
// Venus, Ketu, Saturn, Mars; the friendly and enemy numbers of each radical are those the
// program's numerology page lists. Texts are templates of the CalcTexts table (LeoMaster).
using System;

namespace LeoCalc
{
    public class Numerology
    {
        private static readonly int[] NumberPlanets = { 1, 2, 5, 8, 4, 6, 9, 7, 3 };
        private const string Chaldean = "12345835112345781234666517";

        // The two friendly and four enemy numbers of each radical 1-9, as the program's numerology
        // page lists them; the other numbers are neutral.
        private static readonly int[] FriendNumbers = { 4, 8, 7, 9, 6, 9, 1, 8, 3, 9, 3, 9, 2, 6, 1, 4, 3, 6 };
        private static readonly int[] EnemyNumbers = { 2, 3, 7, 9, 1, 3, 4, 6, 1, 2, 5, 7, 2, 6, 7, 9, 1, 6, 7, 8, 2, 4, 5, 7, 3, 4, 5, 8, 2, 5, 7, 9, 2, 4, 5, 8 };

        /// <summary>Remedy text remedyNo (1, 3-22) for the radical number mulank.</summary>
        public void CallNumRemediesPrediction(byte remedyNo, byte mulank, byte layoutMode)
        {
            int radical = (Math.Max(1, (int)mulank) - 1) % 9 + 1, planet = NumberPlanets[radical - 1];
            string friends = "", enemies = "";
            for (int number = 1; number <= 9; number++)
            {
                int relation = Relation(radical, number);
                if (relation == 1)
                    friends += (friends.Length > 0 ? ", " : "") + number;
                else if (relation == 3)
                    enemies += (enemies.Length > 0 ? ", " : "") + number;
            }
            GlobalFunction.gPredictionText = Prediction.Fill(Prediction.Text("NumRemedy", layoutMode, remedyNo), layoutMode,
                "<Number>", mulank.ToString(), "<Planet>", planet, "<Day>", Prediction.Text("Day", layoutMode, Teva.Weekday(planet)),
                "<Dates>", DatesOf(mulank), "<Friends>", friends, "<Enemies>", enemies) + "\r\n";
        }

        /// <summary>
        /// mulank radical, bhagyank destiny, numCenter name number; labelSMP the first eight lucky
        /// numbers (those that reduce to the radical or one of its friends, as the remedy text
        /// states), labelDMP the first eight favourable ones (those that do not reduce to an enemy
        /// of the radical); addsFavor digit root of radical and destiny; favDay the
        /// radical's weekday (0 Sunday); veryFavor digit root of radical, destiny and name;
        /// nameSum the name's letter sum; destNo "sum/destiny" of the date; unFavor the enemy
        /// numbers; int1to9 how many of 1-9 the date lacks; otherSum the date's digit sum.
        /// </summary>
        public void FillNumerology(DtType dob, string name, ref short mulank, ref short bhagyank, ref short numCenter, ref ushort[] labelSMP, ref short[] labelDMP,
            ref short addsFavor, ref string favDay, ref short veryFavor, ref short nameSum, ref string destNo, ref string unFavor, ref short int1to9, ref short otherSum)
        {
            mulank = (short)Reduce(dob.Day);
            bhagyank = (short)Destiny(dob);
            numCenter = (short)NameNumber(name);
            string digits = dob.Day.ToString() + dob.Month + dob.Year;
            labelSMP = new ushort[8];
            labelDMP = new short[8];
            int sum = 0;
            foreach (char digit in digits)
                sum += digit - '0';
            unFavor = "";
            int1to9 = 0;
            int planet = NumberPlanets[mulank - 1];
            for (int number = 1, lucky = 0, favour = 0; lucky < 8; number++)
            {
                int relation = Relation(mulank, (number - 1) % 9 + 1);
                if (relation <= 1)
                    labelSMP[lucky++] = (ushort)number;
                if (relation <= 2 && favour < 8)
                    labelDMP[favour++] = (short)number;
                if (relation == 3 && number <= 9)
                    unFavor += (unFavor.Length > 0 ? "," : "") + number;
                if (number <= 9 && digits.IndexOf((char)('0' + number)) < 0)
                    int1to9++;
            }
            addsFavor = (short)Reduce(mulank + bhagyank);
            favDay = Teva.Weekday(planet).ToString();
            veryFavor = (short)Reduce(mulank + bhagyank + numCenter);
            nameSum = (short)LetterSum(name);
            destNo = sum + "/" + bhagyank;
            otherSum = (short)sum;
        }

        /// <summary>The relation of a number 1-9 to the radical: 0 itself, 1 friend, 3 enemy, else 2 (neutral).</summary>
        private static int Relation(int radical, int number)
        {
            if (number == radical)
                return 0;
            if (Array.IndexOf(FriendNumbers, number, (radical - 1) * 2, 2) >= 0)
                return 1;
            return Array.IndexOf(EnemyNumbers, number, (radical - 1) * 4, 4) >= 0 ? 3 : 2;
        }

        /// <summary>Digit root (1-9; 0 for 0).</summary>
        internal static int Reduce(int value)
        {
            value = Math.Abs(value);
            return value == 0 ? 0 : (value - 1) % 9 + 1;
        }

        internal static int Destiny(DtType date)
        {
            return Reduce(Reduce(date.Day) + Reduce(date.Month) + Reduce(date.Year));
        }

        internal static int NameNumber(string name)
        {
            return Reduce(LetterSum(name));
        }

        private static int LetterSum(string name)
        {
            int sum = 0;
            foreach (char letter in (name ?? "").ToUpperInvariant())
            {
                if (letter >= 'A' && letter <= 'Z')
                    sum += Chaldean[letter - 'A'] - '0';
            }
            return sum;
        }

        private static string DatesOf(int number)
        {
            string dates = "";
            for (int day = Math.Max(1, number); day <= 31; day += 9)
                dates += (dates.Length > 0 ? ", " : "") + day;
            return dates;
        }
    }
}
