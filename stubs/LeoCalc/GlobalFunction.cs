// Stand-in for the outside calculation library (LeoCalc): its global state (the chart sets, the
// calculation options, language settings, the prediction-text buffer) and its lookup helpers.
// Written from the program's callers.
using System;

namespace LeoCalc
{
    public static partial class GlobalFunction
    {
        public static SetClass ActiveSet;
        public static SetClass MaleSet;
        public static SetClass FemaleSet;
        public static SetClass VarshPhalSet;
        public static SetClass TransitChartSet;

        public static string gPredictionText = "";
        public static byte gPackageType;
        public static short LKVarshYear;
        public static string LanguageName = "English";
        public static string TableLangName = "English";
        public static int LanguageFontCode;
        // Font of the prediction texts: 1 the theme's text font (slot 11), 2 its second one (slot 16).
        public static int PredictionFontFamily = 1;

        public static bool OptCalculationMode;
        public static char OptAyanamsaName;
        public static char OptAyanamsaNameForPrinting;
        public static byte OptAyanamsaIndex;
        public static byte OptAyanamsaIndexForPrinting;
        public static bool OptAshtakVarga;
        public static bool OptUNP;
        public static bool OptRahu;
        public static byte OptChartStyle;
        public static byte OptMatchingStyle;
        public static byte OptVarshphalMethod;
        public static byte OptAstPaddhatiType;
        public static byte OptAstPlanetOrd;
        public static byte OptAstRasiOrd;
        public static byte OptAstHouse;
        public static byte OptCombustionMode;
        public static byte OptAshtottariMode;
        public static byte OptCalanderMode;

        // Time-correction codes and the hours each correction adds to a clock time to give the
        // standard time (Astronomy.Days adds it): standard, daylight saving, war time, double
        // summer time, whose clocks run ahead.
        private static readonly char[] TCorCodes = { 'S', 'D', 'W', 'B' };
        private static readonly double[] TCorHours = { 0d, -1d, -1d, -2d };

        /// <summary>Position of a time-correction code in the code list; unknown codes throw.</summary>
        public static int GetTCorListIndex(char tcorCode)
        {
            int index = Array.IndexOf(TCorCodes, char.ToUpperInvariant(tcorCode));
            if (index < 0)
                throw new ArgumentException("Unknown time correction code: " + tcorCode);
            return index;
        }

        public static double GetTCorValFromIndex(int index)
        {
            return TCorHours[index];
        }

        /// <summary>Index of a direction letter in the direction-name lists: N, S, E, W.</summary>
        public static byte DirectionLbl(char direction)
        {
            return (byte)"NSEW".IndexOf(char.ToUpperInvariant(direction));
        }

        /// <summary>Stands for the maker's decoder of its hidden strings, which is not rebuilt.</summary>
        public static string DecompressEngString(byte[] data)
        {
            throw new NotSupportedException("The maker's string decoder is not part of this source.");
        }
    }
}
