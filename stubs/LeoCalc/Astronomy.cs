// Stand-in for the outside calculation library (LeoCalc.Astronomy): a plain engine that computes
// each result from its inputs with the simplest rule its name implies. Not the maker's engine.
using System;

namespace LeoCalc
{
    public partial class Astronomy
    {
        /// <summary>Row of the ayanamsa table whose name starts with the given letter (0 when none does).</summary>
        public int GetAyanamsaIndex(char ayanamsaName)
        {
            if (DBModule.AyanamsaRows.Length == 0)
                DBModule.GetDBAyanamsaValue();
            for (int i = 0; i < DBModule.AyanamsaRows.Length; i++)
            {
                if (char.ToUpperInvariant(DBModule.AyanamsaRows[i][0]) == char.ToUpperInvariant(ayanamsaName))
                    return i;
            }
            return 0;
        }
    }
}
