/*
 * Provides a WPF user control that draws a chart over a background image taken from the install
 * folder. SetChartTitle chooses a black-and-white or colour image folder. LoadChartStyle and
 * ApplyChartPackage read the active style name from the LeoMaster database and build the image
 * path from both values. ApplyChartPackage then sends control to one of several drawing routines,
 * chosen by the global package type and the chart code. Many fixed byte and int tables of twelve
 * rows supply layout coordinates, and SetChartTitle should run before either loader, because
 * ChartFolder starts empty and the path would otherwise skip that subfolder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;

using System.Printing;
using System.Windows.Interop;
using System.IO;
using System.Drawing;
using System;
using System.Linq;

using LeoCalc;
using System.Resources;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        public byte[] HouseSigns;
        public byte[] PlanetSigns;
        private string[] PlanetSymbols;
        private string CurrentLabel;
        public int ChartMode;
        public int ChartY;
        public int ChartWidth;
        public int ChartHeight;
        public int ChartDepth;
        private byte ChartCode;
        /// <summary>
        /// Labels, AngleValues and HouseOrder are all created with thirteen slots; the string slots
        /// start as null and the numeric slots start as zero until something fills them.
        /// </summary>
        private string[] Labels = new string[13];
        private string[] SignNames;
        private string[] SignLabels;
        private string[] DefaultLabels;
        private string[] AlternateLabels;
        private string[] AspectLabels;
        //------------------------------
        private byte[] HouseBytes = { 5, 80, 80, 20, 80, 20, 155, 80, 155, 80, 80, 140, 80, 140, 5, 80, 5, 20, 155, 140, 5, 140, 155, 20 };
        /// <summary>
        /// SignBytes holds 32 values, and so do PlanetBytes and AspectBytes below, while
        /// NakshatraBytes holds 24; being byte arrays, any value above 255 in these initializers is
        /// a compile error rather than a silent wrap.
        /// </summary>
        private byte[] SignBytes = { 42, 20, 42, 140, 80, 20, 80, 50, 80, 110, 80, 140, 118, 20, 118, 140, 5, 50, 155, 50, 5, 80, 42, 80, 118, 80, 155, 80, 5, 110, 155, 110 };

        /// <summary>
        /// PlanetBytes and AspectBytes hold the same 32 values in the same order; they are separate
        /// arrays, so editing one leaves the other unchanged.
        /// </summary>
        private byte[] PlanetBytes = { 60, 20, 60, 140, 100, 20, 100, 140, 5, 60, 155, 60, 5, 100, 155, 100, 5, 20, 60, 60, 155, 20, 100, 60, 100, 100, 155, 140, 60, 100, 5, 140 };

        private byte[] AspectBytes = { 60, 20, 60, 140, 100, 20, 100, 140, 5, 60, 155, 60, 5, 100, 155, 100, 5, 20, 60, 60, 155, 20, 100, 60, 100, 100, 155, 140, 60, 100, 5, 140 };

        private byte[] NakshatraBytes = { 5, 20, 155, 140, 155, 20, 5, 140, 55, 20, 105, 140, 105, 20, 55, 140, 5, 60, 155, 100, 5, 100, 155, 60 };
        //------------------------------
        private double[] AngleValues = new double[13];
        private int rowIndex;
        private int ColumnIndex;
        private int ColumnOffset;
        private int SignIndex;
        private int currentSign;
        /// <summary>
        /// The margin and clip floats are static, so every LeoChart instance shares one copy, and a
        /// value set while laying out one chart is what the next chart sees.
        /// </summary>
        private static float MarginLeft;
        private static float MarginTop;
        private static float MarginRight;
        private static float MarginBottom;
        private int BodyCount;
        private int currentHouse;
        private int ItemCount;
        private static float ClipX;
        private static float ClipY;
        private static float BaseWidth;
        private static float BaseHeight;
        private int MatchCount;
        private int ColumnIndex2;
        private int ActiveMonth;
        private int[,] ItemPositions;
        private int[,] LabelPositions;
        public byte ChartStyle;
        private byte[] HouseOrder = new byte[13];
        public byte ShadeStyle;
        //------------------------------
        private byte[,] PositionsSmall = { { 118, 55, 80, 55, 150, 55 },
                                 { 55, 30, 25, 2, 75, 2 }, { 24, 55, 2, 30, 2, 70 }, { 55, 118, 28, 118, 80, 118 },
                                 { 24, 180, 2, 160, 2, 205 }, { 50, 210, 25, 230, 75, 230 }, { 118, 180, 80, 180, 145, 180 },
                                 { 183, 210, 145, 230, 200, 230 }, { 210, 180, 225, 200, 225, 160 }, { 183, 118, 150, 118, 205, 118 },
                                 { 210, 55, 225, 35, 225, 70 }, { 183, 30, 145, 2, 200, 2 } };

        /// <summary>
        /// These are rectangular C# arrays, so every row of a table has the same length:
        /// PositionsSmall is 12×6 and PositionsMedium 12×10. Adding a value to one row forces the
        /// same count on all twelve rows, or the initializer will not compile.
        /// </summary>
        private byte[,] PositionsMedium = { { 118, 55, 80, 55, 150, 55, 118, 33, 118, 82 },
                                 { 55, 30, 25, 5, 75, 5, 50, 5, 61, 19 }, { 30, 55, 5, 25, 5, 65, 5, 45, 5, 85 }, { 55, 118, 23, 118, 80, 118, 52, 150, 52, 85 },
                                 { 30, 180, 5, 190, 5, 150, 5, 170, 5, 210 }, { 55, 200, 25, 230, 75, 230, 50, 230, 61, 215 }, { 118, 180, 80, 180, 150, 180, 118, 207, 118, 150 },
                                 { 185, 200, 145, 230, 210, 230, 175, 230, 170, 215 }, { 205, 180, 225, 190, 225, 150, 225, 170, 225, 210 }, { 185, 118, 150, 118, 205, 118, 180, 150, 180, 85 },
                                 { 205, 55, 225, 28, 225, 65, 225, 45, 225, 85 }, { 185, 30, 145, 5, 200, 5, 170, 5, 165, 19 } };

        /// <summary>
        /// PositionsLarge is 12×14, and like the other byte tables every entry must stay within
        /// 0–255.
        /// </summary>
        private byte[,] PositionsLarge = { { 118, 52, 80, 52, 150, 52, 130, 31, 130, 81, 100, 31, 100, 81 },
                                 { 55, 33, 20, 2, 70, 2, 45, 2, 63, 19, 95, 2, 40, 19 },
                                 { 33, 52, 2, 25, 2, 65, 2, 45, 2, 85, 20, 35, 20, 60 },
                                 { 55, 118, 23, 118, 80, 118, 65, 145, 65, 90, 40, 145, 40, 90 },
                                 { 30, 180, 2, 190, 2, 150, 2, 170, 2, 210, 20, 165, 20, 200 },
                                 { 55, 200, 20, 235, 70, 235, 45, 235, 63, 215, 40, 215, 95, 235 },
                                 { 118, 180, 80, 180, 150, 180, 130, 200, 130, 160, 100, 200, 100, 160 },
                                 { 185, 200, 140, 235, 190, 235, 165, 235, 215, 235, 170, 215, 200, 215 },
                                 { 202, 180, 230, 190, 230, 150, 230, 170, 230, 210, 212, 170, 212, 198 },
                                 { 185, 118, 150, 118, 210, 118, 190, 145, 190, 90, 165, 145, 165, 90 },
                                 { 202, 50, 230, 25, 230, 65, 230, 45, 230, 85, 214, 35, 212, 65 },
                                 { 185, 35, 140, 2, 190, 2, 165, 2, 215, 2, 170, 19, 200, 19 } };

        /// <summary>
        /// PositionsXLarge is 12×18; its extra spacing inside the initializer has no effect on the
        /// stored values.
        /// </summary>
        private byte[,] PositionsXLarge = { { 118, 55, 80, 55, 150, 55, 130, 25, 130, 85, 100, 25, 100, 85,  90,44,140,44 }, 
            { 55, 33, 18, 2, 58, 2, 38, 2, 78, 2, 71, 17, 30, 17,  49,17, 98, 2 }, 
            { 35, 55, 2, 20, 2, 60, 2, 40, 2, 80, 20, 30, 20, 70,   2,100, 18, 52 },
             { 55, 118, 23, 118, 80, 118, 65, 140, 65, 90, 40, 140, 40, 90,  55, 70,  55,160 }, 
             { 35, 180, 2, 175, 2, 135, 2, 155, 2, 195, 18, 165, 18, 203,   18, 185,   2, 215 }, 
             { 55, 200, 18, 235, 58, 235, 38, 235, 78, 235, 71, 219, 32, 219,  51,219, 98, 235 },
             { 118, 180, 80, 180, 150, 180, 130, 198, 130, 163, 100, 198, 100, 163,  112, 148,  115, 215 }, 
             { 185, 200, 135, 235, 175, 235, 155, 235, 215, 235, 160, 218, 200, 218,   180, 218,   195, 235 }, 
             { 198, 182, 230, 175, 230, 135, 230, 155, 230, 195, 212, 167, 212, 201,   217, 183,  230, 215 }, 
             { 178, 118, 150, 118, 210, 118, 190, 140, 190, 93, 165, 140, 165,  93,    180,  70, 178, 160 }, 
             { 200, 52, 230, 20, 230, 60, 230, 40, 230, 80, 214, 35, 212,  64,      230,100, 217, 50 },
             { 185, 35, 135, 2, 175, 2, 155, 2, 215, 2, 160, 17, 200, 17,   180, 17,    195,2} };


        /// <summary>
        /// PositionsOuterA is 12×10 and PositionsOuterB below is 12×18, both byte tables with
        /// twelve rows.
        /// </summary>
        private byte[,] PositionsOuterA = { { 68, 2, 68, 42, 100, 2, 100, 42, 85, 22 },
                                    { 130, 2, 130, 42, 160, 2, 160, 42, 145, 22 },
                                    { 195, 2, 195, 42, 220, 2, 225, 42, 210, 22 },
                                    { 195, 65, 195, 110, 225, 65, 225, 110, 210, 90 },
                                    { 195, 130, 195, 170, 225, 130, 225, 170, 210, 150 },
                                    { 195, 190, 195, 230, 225, 190, 210, 210, 222, 230 },
                                    { 130, 190, 130, 230, 160, 190, 160, 230, 145, 210 },
                                    { 68, 190, 68, 230, 100, 190, 100, 230, 85, 210 },
                                    { 3, 190, 35, 230, 35, 190, 23, 210, 5, 230 },
                                    { 3, 130, 3, 170, 35, 130, 35, 170, 23, 150 },
                                    { 3, 65, 3, 110, 35, 65, 35, 110, 23, 90 },
                                    { 3, 42, 35, 2, 35, 42, 23, 22, 5, 5 } };
        private byte[,] PositionsOuterB = { { 66, 2, 66, 42, 105, 2, 105, 42, 105, 22, 66, 22, 86, 22, 86, 2, 86, 42 },
                                    { 128, 2, 128, 42, 165, 2, 165, 42, 165, 22, 128, 22, 146, 22, 146, 2, 146, 42 },
                                    { 191, 2, 191, 42, 228, 42, 210, 22, 228, 2, 191, 22, 228, 22, 210, 2, 210, 42 },
                                    { 191, 65, 191, 110, 228, 65, 228, 110, 228, 88, 191, 88, 208, 88, 208, 65, 208, 110 },
                                    { 191, 130, 191, 170, 228, 130, 228, 170, 228, 148, 191, 148, 208, 148, 208, 130, 208, 170 },
                                    { 191, 190, 191, 230, 228, 190, 228, 228, 228, 208, 191, 208, 208, 208, 208, 190, 208, 230 },
                                    { 128, 190, 128, 230, 165, 190, 165, 230, 165, 208, 128, 208, 146, 208, 146, 190, 146, 230 },
                                    { 66, 190, 66, 230, 105, 190, 105, 230, 105, 208, 66, 208, 86, 208, 86, 190, 86, 230 },
                                    { 2, 190, 41, 230, 41, 190, 2, 228, 41, 208, 2, 208, 21, 208, 21, 190, 21, 230 },
                                    { 2, 130, 2, 170, 41, 130, 41, 170, 41, 148, 2, 148, 21, 148, 21, 130, 21, 170 },
                                    { 2, 65, 2, 110, 41, 65, 41, 110, 41, 88, 2, 88, 21, 88, 21, 65, 21, 110 },
                                    { 2, 42, 3, 4, 41, 2, 41, 42, 41, 22, 2, 22, 21, 22, 21, 2, 21, 42 } };

        /// <summary>
        /// PositionsInnerA is 12×12 and PositionsInnerB below is 12×18.
        /// </summary>
        private byte[,] PositionsInnerA = { { 90, 35, 140, 35, 90, 2, 90, 62, 140, 2, 140, 62 },
                                    { 60, 25, 60, 2, 21, 2, 60, 46, 40, 22, 42, 2 },
                                    { 5, 43, 5, 65, 5, 21, 40, 65, 22, 43, 23, 65 },
                                    { 5, 115, 5, 85, 5, 145, 60, 85, 60, 115, 60, 145 },
                                    { 5, 190, 5, 170, 5, 215, 25, 170, 25, 190, 50, 170 },
                                    { 42, 210, 20, 233, 60, 233, 60, 190, 60, 210, 42, 233 },
                                    { 90, 200, 140, 200, 90, 233, 90, 170, 140, 170, 140, 233 },
                                    { 170, 210, 170, 233, 170, 188, 190, 210, 215, 233, 190, 233 },
                                    { 202, 170, 202, 190, 225, 170, 225, 212, 225, 190, 183, 170 },
                                    { 170, 115, 225, 115, 170, 145, 170, 85, 225, 85, 225, 145 },
                                    { 208, 43, 185, 65, 225, 65, 225, 24, 225, 43, 205, 65 },
                                    { 170, 2, 170, 25, 210, 2, 170, 46, 190, 25, 190, 2 } };

        private byte[,] PositionsInnerB = { { 90, 2, 90, 62, 140, 2, 140, 62, 90, 35, 140, 35, 115, 35, 115, 2, 115, 62 },
                                    { 63, 28, 63, 2, 21, 2, 41, 15, 52, 40, 40, 28, 63, 50, 45, 2, 63, 15 },
                                    { 3, 50, 3, 18, 3, 65, 42, 65, 22, 38, 23, 65, 3, 33, 38, 50, 20, 50 },
                                    { 3, 115, 3, 85, 3, 145, 60, 85, 60, 115, 60, 145, 35, 85, 35, 115, 35, 145 },
                                    { 3, 185, 3, 170, 3, 215, 25, 170, 48, 170, 20, 185, 22, 200, 35, 185, 3, 200 },
                                    { 42, 233, 20, 233, 63, 233, 63, 215, 63, 185, 48, 215, 45, 202, 33, 216, 63, 200 },
                                    { 90, 200, 90, 170, 90, 233, 140, 200, 140, 170, 140, 233, 115, 170, 115, 200, 115, 233 },
                                    { 170, 215, 170, 185, 170, 233, 190, 233, 215, 233, 187, 215, 202, 215, 190, 200, 170, 200 },
                                    { 205, 167, 182, 167, 228, 167, 228, 217, 228, 187, 211, 187, 210, 200, 195, 181, 228, 203 },
                                    { 170, 115, 170, 85, 170, 145, 228, 85, 228, 115, 228, 145, 198, 85, 198, 115, 198, 145 },
                                    { 208, 65, 185, 65, 228, 65, 228, 48, 228, 19, 211, 49, 195, 52, 211, 35, 228, 32 },
                                    { 190, 2, 170, 2, 210, 2, 170, 18, 170, 50, 190, 18, 207, 16, 187, 31, 170, 38 } };

        /// <summary>
        /// RingPositionsA repeats the rows of PositionsInnerA rotated by three: its row i equals
        /// PositionsInnerA row (i + 3) mod 12, so row 0 here is PositionsInnerA row 3 and row 9 is
        /// PositionsInnerA row 0. The two are independent arrays, so an edit to one does not appear
        /// in the other.
        /// </summary>
        private byte[,] RingPositionsA = { { 5, 115, 5, 85, 5, 145, 60, 85, 60, 115, 60, 145 },
                                    { 5, 190, 5, 170, 5, 215, 25, 170, 25, 190, 50, 170 },
                                    { 42, 210, 20, 233, 60, 233, 60, 190, 60, 210, 42, 233 },
                                    { 90, 200, 140, 200, 90, 233, 90, 170, 140, 170, 140, 233 },
                                    { 170, 210, 170, 233, 170, 188, 190, 210, 215, 233, 190, 233 },
                                    { 202, 170, 202, 190, 225, 170, 225, 212, 225, 190, 183, 170 },
                                    { 170, 115, 225, 115, 170, 145, 170, 85, 225, 85, 225, 145 },
                                    { 208, 43, 185, 65, 225, 65, 225, 24, 225, 43, 205, 65 },
                                    { 170, 2, 170, 25, 210, 2, 170, 46, 190, 25, 190, 2 },
                                    { 90, 35, 140, 35, 90, 2, 90, 62, 140, 2, 140, 62 },
                                    { 60, 25, 60, 2, 21, 2, 60, 46, 40, 22, 42, 2 },
                                    { 5, 43, 5, 65, 5, 21, 40, 65, 22, 43, 23, 65 } };


        /// <summary>
        /// RingPositionsB follows the same rotation over PositionsInnerB: row i equals
        /// PositionsInnerB row (i + 3) mod 12, so row 0 here is PositionsInnerB row 3 and row 11 is
        /// PositionsInnerB row 2.
        /// </summary>
        private byte[,] RingPositionsB = { { 3, 115, 3, 85, 3, 145, 60, 85, 60, 115, 60, 145, 35, 85, 35, 115, 35, 145 },
                                    { 3, 185, 3, 170, 3, 215, 25, 170, 48, 170, 20, 185, 22, 200, 35, 185, 3, 200 },
                                    { 42, 233, 20, 233, 63, 233, 63, 215, 63, 185, 48, 215, 45, 202, 33, 216, 63, 200 },
                                    { 90, 200, 90, 170, 90, 233, 140, 200, 140, 170, 140, 233, 115, 170, 115, 200, 115, 233 },
                                    { 170, 215, 170, 185, 170, 233, 190, 233, 215, 233, 187, 215, 202, 215, 190, 200, 170, 200 },
                                    { 205, 167, 182, 167, 228, 167, 228, 217, 228, 187, 211, 187, 210, 200, 195, 181, 228, 203 },
                                    { 170, 115, 170, 85, 170, 145, 228, 85, 228, 115, 228, 145, 198, 85, 198, 115, 198, 145 },
                                    { 208, 65, 185, 65, 228, 65, 228, 48, 228, 19, 211, 49, 195, 52, 211, 35, 228, 32 },
                                    { 190, 2, 170, 2, 210, 2, 170, 18, 170, 50, 190, 18, 207, 16, 187, 31, 170, 38 },
                                    { 90, 2, 90, 62, 140, 2, 140, 62, 90, 35, 140, 35, 115, 35, 115, 2, 115, 62 },
                                    { 63, 28, 63, 2, 21, 2, 41, 15, 52, 40, 40, 28, 63, 50, 45, 2, 63, 15 },
                                    { 3, 50, 3, 18, 3, 65, 42, 65, 22, 38, 23, 65, 3, 33, 38, 50, 20, 50 } };


        /// <summary>
        /// Unlike the tables above, these use int, so values may exceed 255. ScreenPositionsA is
        /// 12×12 and ScreenPositionsB 12×18, and with no access modifier both default to private.
        /// </summary>
        int[,] ScreenPositionsA = { { 74, 120, 3, 122, 33, 130, 7, 138, 40, 113, 5, 104 },
                            { 80, 142, 14, 165, 40, 174, 30, 190, 63, 158, 35, 155 },
                            { 98, 153, 50, 207, 72, 223, 82, 205, 88, 176, 73, 185 },
                            { 120, 160, 103, 230, 130, 230, 110, 210, 117, 182, 128, 198 },
                            { 142, 153, 160, 220, 167, 182, 158, 200, 148, 170, 186, 207 },
                            { 158, 138, 218, 148, 190, 163, 215, 165, 185, 144, 205, 182 },
                            { 160, 115, 225, 113, 185, 107, 220, 95, 196, 122, 220, 128 },
                            { 150, 94, 200, 47, 192, 78, 210, 65, 170, 83, 183, 60 },
                            { 138, 80, 153, 12, 150, 32, 146, 60, 165, 45, 182, 25 },
                            { 116, 75, 98, 5, 112, 52, 120, 22, 105, 35, 123, 5 },
                            { 92, 80, 45, 30, 75, 34, 85, 62, 65, 52, 73, 14 },
                            { 80, 98, 15, 84, 48, 73, 54, 90, 22, 67, 28, 50 } };

        int[,] ScreenPositionsB = { { 74, 120, 3, 120, 33, 135, 48, 112, 5, 102, 28, 108, 55, 125, 7, 140, 26, 122 },
                            { 80, 142, 13, 165, 48, 165, 30, 190, 31, 155, 60, 147, 44, 178, 20, 178, 65, 160 },
                            { 98, 153, 50, 207, 80, 208, 77, 180, 90, 165, 63, 192, 85, 194, 78, 228, 62, 220 },
                            { 120, 160, 103, 230, 130, 230, 110, 215, 112, 200, 135, 215, 117, 187, 118, 173, 130, 198 },
                            { 142, 153, 160, 220, 158, 200, 146, 168, 190, 202, 175, 190, 152, 184, 163, 172, 177, 213 },
                            { 158, 138, 218, 148, 188, 170, 176, 140, 198, 160, 198, 145, 213, 170, 205, 185, 175, 156 },
                            { 160, 115, 228, 110, 225, 128, 223, 92, 178, 106, 188, 120, 205, 125, 206, 113, 200, 98 },
                            { 150, 94, 200, 43, 185, 84, 210, 58, 185, 58, 168, 88, 172, 72, 198, 73, 220, 72 },
                            { 138, 80, 182, 28, 153, 10, 150, 26, 140, 63, 173, 40, 160, 55, 145, 43, 172, 16 },
                            { 116, 75, 126, 5, 95, 5, 123, 20, 112, 60, 100, 20, 121, 32, 105, 35, 118, 47 },
                            { 92, 80, 71, 14, 42, 35, 75, 33, 60, 48, 90, 65, 72, 63, 85, 48, 58, 22 },
                            { 80, 98, 28, 48, 10, 84, 15, 67, 58, 95, 62, 80, 35, 88, 45, 75, 40, 60 } };
        //------------------------------
        private DegreeFormatter degreeFormatter = new DegreeFormatter();

        /// <summary>
        /// Holds the last argument given to SetChartTitle; only its prefix is tested when the image
        /// folder is picked.
        /// </summary>
        private string ColorScheme = "";
        /// <summary>
        /// Stays empty until SetChartTitle runs. It then ends in a backslash so the style name can
        /// be appended directly when the image path is built.
        /// </summary>
        private string ChartFolder = "";
        private string schemeName = "";
        /// <summary>
        /// Starts as "style1", the same fallback LoadChartStyle applies when the database returns
        /// an empty value.
        /// </summary>
        private string ChartStyleName = "style1";
        private string chartStyleName = "";
        public bool HideBorder;
        public bool ShowDegrees;
        public bool ShowDignities;
        /// <summary>
        /// Overwritten by the constructor, so the empty initializer is never what a caller sees.
        /// </summary>
        private string imageBasePath = "";
        public string ChartStyleName2 = "";
        private PrintTheme Palette;
        private int chartSize = 1;
        private bool transitShifted;
        /// <summary>
        /// Starts at 1, which LoadChartStyle maps to north-indian.png. ApplyChartPackage sets it
        /// back to 1 in its branch for package 12 with chart code 83.
        /// </summary>
        private byte ChartSelector = 1;
        private byte packageType;
        private string[] planetNames;
        private string[] planetNamesShort;
        private string[] houseNumberLabels;
        private string[] upagrahaNames;
        private string[] AltLabels;
        private string[] RetroLabels;
        private string[] CombustLabels;
        private string AstroMonthName;
        private short varshYear;
        private VarshPhal varshPhal;
        private int Padding;
        public byte LayoutVariant;
        public byte LanguageCode;
        private int FontSizeValue = 12;
        private byte displayMode;
        private PrintTheme Metrics;

        private ResourceManager Resources;
        /// <summary>
        /// availableWidth starts at 250 and availableHeight at 180, while storedHeight further down
        /// also starts at 250.
        /// </summary>
        private double availableWidth = 250d;
        private double availableHeight = 180d;
        private double offsetX;
        private double offsetY;
        /// <summary>
        /// The width and height scales and RatioX and RatioY all start at 1, so any size multiplied
        /// by them is unchanged until they are set.
        /// </summary>
        private double widthScale = 1d;
        private double heightScale = 1d;
        private double RatioX = 1d;
        private double RatioY = 1d;
        private double ChartLeft;
        private double ChartTop;
        private double sourceWidth;
        private double ScaleBase;
        private double BaseX;
        private double BaseY;
        private double targetWidth;
        private double targetHeight;
        private double storedHeight = 250d;
        private System.Windows.Shapes.Rectangle rectangleShape;
        private Line lineShape;
        private Ellipse ellipseShape;
        private string LastStyle = "";
        /// <summary>
        /// pathShape is created along with the control. The rectangle, line and ellipse fields
        /// above start as null until assigned.
        /// </summary>
        private System.Windows.Shapes.Path pathShape = new System.Windows.Shapes.Path();
        private TextBlock InfoText;
        private bool isInitialized;

        /// <summary>
        /// Builds the control and sets displayMode to 1.
        /// </summary>
        public LeoChart()
        {
            // InitializeComponent must come first, because the named XAML elements such as
            // ChartCanvas and ChartBorder only exist after it runs.
            this.InitializeComponent();
            this.displayMode = 1;
            // Joins InstallDirectory with a fixed relative folder using backslashes; the result
            // keeps a trailing backslash so file names can be appended directly.
            imageBasePath = AppSettings.InstallDirectory + "\\Database\\Images\\Charts\\ChartImage\\";

        }

        /// <summary>
        /// Chooses the image subfolder from the colour scheme name. The StartsWith test is
        /// case-sensitive, so "BlackWhite" gives BWChart\, while "black" or an empty string gives
        /// ColorChart\. A null argument throws at StartsWith before any field changes except
        /// ColorScheme.
        /// </summary>
        public void SetChartTitle(string chartcolor)
        {
            this.ColorScheme = chartcolor;
            if (this.ColorScheme.StartsWith("Black"))
            {
                this.ChartFolder = "BWChart\\";
            }
            else
            {
                this.ChartFolder = "ColorChart\\";
            }
        }

        /// <summary>
        /// Stores the text as given, with no check; GetChartName below returns exactly this value.
        /// </summary>
        public void SetChartSubtitle(string rbtxt)
        {
            this.schemeName = rbtxt;
        }

        public string GetChartName()
        {
            return schemeName;
        }


        /// <summary>
        /// Copies a WPF BitmapImage into a fresh GDI+ bitmap pixel by pixel, then converts that
        /// copy back into a WPF BitmapSource through BitmapConverter.
        /// </summary>
        private BitmapSource ConvertBitmapSource(BitmapImage drawingImage)
        {
            // BitmapConverter.BitmapImage2Bitmap supplies the GDI+ source, whose Width and Height
            // bound the copy loops.
            System.Drawing.Bitmap bitmap1 = BitmapConverter.BitmapImage2Bitmap(drawingImage);
            System.Drawing.Color pixel; //4bytes : alpha,red,green,blue
            // The source bitmap's pixel width and height bound both loops, so every read and
            // write stays inside both bitmaps.
            Bitmap bitmap = new Bitmap(bitmap1.Width, bitmap1.Height);
            for (int i = 0; i < bitmap1.Width; i++)
            {
                for (int j = 0; j < bitmap1.Height; j++)
                {
                    // Each pixel costs one GetPixel and one SetPixel call, so a 300×300 image
                    // takes 90,000 of each. The target was created with Bitmap(width, height),
                    // which uses 32-bit ARGB, so alpha is carried across whatever the source
                    // format was.
                    pixel = bitmap1.GetPixel(i, j);
                    bitmap.SetPixel(i, j, pixel);
                }
            }
            // Hands the copied bitmap to BitmapConverter.LoadBitmap, which produces the returned
            // WPF image source.
            return BitmapConverter.LoadBitmap(bitmap);
        }

        /// <summary>
        /// Reads the active style from the database, empties the canvas, and sets ChartBorder's
        /// background to the image that matches ChartSelector.
        /// </summary>
        private void LoadChartStyle()
        {
            string getvalue = "select chartstylename from chartstyle where active=1";
            // Convert.ToString gives an empty string for a null or DBNull result, so when no
            // active row exists the check below falls back to "style1". The result is stored in
            // the ChartStyleName field.
            ChartStyleName = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(getvalue, "LeoMaster", true));
            if (ChartStyleName == "")
            {
                ChartStyleName = "style1";
            }
            // Path layout: <install>\Database\Images\Charts\<ChartFolder><style>\, with
            // ChartFolder coming from SetChartTitle.
            string defaultImagePath = AppSettings.InstallDirectory + @"\Database\Images\Charts\" + ChartFolder + ChartStyleName + @"\";

            // The canvas is cleared before the switch, so a ChartSelector outside 1–5 still leaves
            // the canvas empty while ChartBorder keeps whatever background it had before.
            this.ChartCanvas.Children.Clear();
            ImageBrush img = new ImageBrush();
            switch (this.ChartSelector)
            {
                case 1:
                    {
                        // With ChartFolder "ColorChart\" and style "style1", the URI ends in
                        // Charts\ColorChart\style1\north-indian.png. The other cases differ only
                        // in the file name.
                        img.ImageSource = new BitmapImage(new Uri(defaultImagePath + "north-indian.png"));
                        ChartBorder.Background = img;
                        break;
                    }
                case 2:
                    {
                        img.ImageSource = new BitmapImage(new Uri(defaultImagePath + "south-indian.png"));
                        ChartBorder.Background = img;
                        break;
                    }
                case 3:
                    {
                        img.ImageSource = new BitmapImage(new Uri(defaultImagePath + "bengali-chart.png"));
                        ChartBorder.Background = img;
                        break;
                    }
                case 4:
                    {
                        img.ImageSource = new BitmapImage(new Uri(defaultImagePath + "oriya-chart.png"));
                        ChartBorder.Background = img;
                        break;
                    }
                case 5:
                    {
                        img.ImageSource = new BitmapImage(new Uri(defaultImagePath + "western.png"));
                        ChartBorder.Background = img;
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks a drawing path from GlobalFunction.gPackageType and ChartCode, after reading the
        /// active style and clearing the chart.
        /// </summary>
        private void ApplyChartPackage()
        {
            string getvalue = "select chartstylename from chartstyle where active=1";
            // Repeats the style lookup and fallback from LoadChartStyle, but keeps the result in a
            // local variable, so the ChartStyleName field is not updated here.
            string chartstyleName1 = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(getvalue, "LeoMaster", true));
            if (chartstyleName1 == "")
            {
                chartstyleName1 = "style1";
            }
            string defaultImagePath = AppSettings.InstallDirectory + @"\Database\Images\Charts\" + ChartFolder + chartstyleName1 + @"\";
            // ClearChart runs before any branch, so every path below starts from a cleared chart.
            ClearChart();

            // Only package type 3 together with chart code 13 loads TriptakiChart.png before
            // calling RenderChartLayout. Package 3 with any other code falls through to
            // BuildChart2.
            if (GlobalFunction.gPackageType == 3 && this.ChartCode == 13)
            {
                this.ChartCanvas.Children.Clear();
                ImageBrush img = new ImageBrush();
                img.ImageSource = new BitmapImage(new Uri(defaultImagePath
                    + "TriptakiChart.png"));
                ChartBorder.Background = img;
                this.RenderChartLayout();
            }
            else if (GlobalFunction.gPackageType == 12 && this.ChartCode == 83)
            {
                // This branch rewrites ChartSelector and ChartCode before loading data, and the
                // change persists. After one call ChartCode is 65, so a second call with package
                // 12 no longer matches 83 or 84 and goes to BuildChart2. This branch sets no
                // background image of its own.
                this.ChartSelector = 1;
                this.ChartCode = 65;
                this.LoadChartData();
                this.DrawChartLayout();
            }
            else if (GlobalFunction.gPackageType == 12 && this.ChartCode == 84)
            {
                // Package 12 with chart code 84 clears the canvas again, sets Sudarshan-Chakra.png
                // as ChartBorder's background, and then calls DrawAllVariants.
                this.ChartCanvas.Children.Clear();
                ImageBrush img = new ImageBrush();
                img.ImageSource = new BitmapImage(new Uri(defaultImagePath
                    + "Sudarshan-Chakra.png"));
                ChartBorder.Background = img;
                this.DrawAllVariants();
            }
            else
                this.BuildChart2();
        }
    }
}
