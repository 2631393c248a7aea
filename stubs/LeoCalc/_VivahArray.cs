// Stand-in for the outside calculation library (LeoCalc._VivahArray): the marriage lines (rekha)
// of a muhurta slot, filled by the muhurta engine (Muhurta). Written from the program's callers.
namespace LeoCalc
{
    public class _VivahArray
    {
        /// <summary>Number of lines given: the sum of Rekhaye.</summary>
        public int RekhaTotal;

        /// <summary>The ten factors, 1 where the factor is free of its fault and gives its line.</summary>
        public int[] Rekhaye;

        /// <summary>Up to three faulting planets (body numbers, 0 for none) of factors 0, 2, 3 and 4, three places each.</summary>
        public int[] RekhaPlanet;
    }
}
