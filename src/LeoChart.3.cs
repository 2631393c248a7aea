/*
 * Lays out a square chart on ChartCanvas in one of two ways. RenderChart takes a mode byte as
 * ChartCode and calls DispatchShow and Initialize. It reads the active chart style from the
 * LeoMaster database for the background image and margins, then walks the twelve houses in turn.
 * In each house it places a TextBlock for every body whose sign matches, at slots taken from two
 * fixed position tables. RenderDesignObjects instead reads the shape rows of one style and design
 * from ChartMaster, scales them to the target size, adds lines, rectangles, ellipses and Bezier
 * paths, and hands text rows to DrawChart and the population name to DrawPopulationChart. Both
 * methods work through fields of the partial class rather than return values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Data;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// ChartCode selects the layout. 62 adds labels from HouseOrder in each house and skips
        /// body 0, 65 prefixes body labels with + or -, and 81 and 82 swap in other label sets.
        /// Codes 70 to 80 and above 82 place no labels at all. Fields set here (Labels,
        /// ItemPositions, ChartSelector, margins, counters) keep their values after the method
        /// returns.
        /// </summary>
        internal void RenderChart(byte MyMode)
        {
            ChartCode = MyMode;
            DispatchShow();
            // Mode 62 loads the chart data twice: first with its own code, then with
            // ChartCode 0, so anything the second load sets replaces the first. ChartCode is put
            // back to MyMode before the labels are set up.
            if (MyMode == 62)
            {
                ChartCode = 0;
                DispatchShow();
            }
            ChartCode = MyMode;
            Initialize();

            string gStu;

            int tmpX = 0;
            int tmpY = 0;
            // ItemPositions has 13 rows, so any body index up to 12 (the largest BodyCount chosen
            // below) has a slot. Column 0 holds left and column 1 holds top.
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];

            // The smaller of the two scale factors is averaged with 1.0, which halves its distance
            // from 1. For example, widthScale 1.5 and heightScale 0.8 give (0.8 + 1.0) / 2 = 0.9,
            // and a smaller factor of 0.5 would give 0.75.
            double myss = widthScale;
            if (heightScale < widthScale)
            {
                myss = heightScale;
            }
            myss = (myss + 1.0) / 2.0;
            double gFontSizeX = Metrics.ThemeFontSize10 + Padding;
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            // FontSizeValue, used for the mode-62 HouseOrder labels, starts from the theme size
            // 10, made 5 points smaller unless LayoutVariant is 0 or 11. Padding is then added to
            // it.
            if (LayoutVariant != 0 && LayoutVariant != 11)
            {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 5.0);
            }
            FontSizeValue = FontSizeValue + Padding;
            double gFontSizeY = Metrics.ThemeFontSize07 + Padding;
            // Each size is scaled by myss and truncated toward zero by the int cast. For example,
            // a FontSizeValue of 14 times 0.9 is 12.6, stored as 12.
            FontSizeValue = (int)((double)FontSizeValue * myss);
            gFontSizeX = (int)(gFontSizeX * myss);
            gFontSizeY = (int)(gFontSizeY * myss);


            // BodyCount is the highest body index the label loop checks, and that loop runs
            // inclusive from 0, so 9 means ten bodies. The checks are ordered, so package type 3
            // gives 10 even when ChartCode is 81 or OptUNP is set.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                BodyCount = 10;
            }
            else if (ChartCode == 81 || LeoCalc.GlobalFunction.OptUNP)
            {
                BodyCount = 12;
            }
            else if (ChartCode == 82)
            {
                BodyCount = 10;
            }
            else
            {
                BodyCount = 9;//Default
            }

            // Labels is refilled from DefaultLabels entry by entry on every call, before modes 81
            // and 82 replace entries further down.
            for (rowIndex = 0; rowIndex < 13; rowIndex++)
            {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }
            // In package type 3, entry 10 takes the first string produced by expanding the
            // AstroMunthaNm resource template. The same string is also kept in AstroMonthName.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
                Labels[10] = AstroMonthName;
            }
            else
            {
                Labels[10] = DefaultLabels[10];
            }
            // ChartMode keeps the ChartSelector value from before this call, because ChartSelector
            // is set to 2 further down. ChartMode decides which counting rule the house loop uses.
            ChartMode = ChartSelector;
            // Mode 62 starts from the sign in HouseOrder[1] and other modes from HouseSigns[0].
            // currentHouse starts equal to that sign and then steps through the twelve houses.
            if (ChartCode == 62)
            {
                currentSign = HouseOrder[1];
            }
            else
            {
                currentSign = HouseSigns[0];
            }
            currentHouse = currentSign;

            // ColumnOffset counts position bytes already used in the current house, and ItemCount
            // counts mode-62 HouseOrder labels over the whole call. ActiveMonth starts at the
            // value of HouseOrder[1] and rises by one per house.
            ColumnOffset = 0;
            ItemCount = 0;
            ActiveMonth = HouseOrder[1];
            string mySql = "";
            // ClipX, ClipY and the 250 by 250 base size are reset before LoadChartStyle runs.
            ClipX = 0.0f;
            ClipY = 0.0f;
            BaseWidth = 250.0f;
            BaseHeight = 250.0f;
            LoadChartStyle();

            // Only the first column of the first active chartstyle row is read. An empty or null
            // result falls back to the folder name style1.
            mySql = "select chartstylename from chartstyle where active=1";
            string MyChartStyleName = Convert.ToString(DBModule.GetExecuteScalar(mySql, "LeoMaster", true));
            if (System.Convert.ToString(MyChartStyleName) == "")
            {
                MyChartStyleName = "style1";
            }
            // For example, a ChartFolder of X with style1 gives
            // InstallDirectory\Database\Images\Charts\X\style1\, and chart-kp.png is appended to
            // it below.
            string ImageDir = AppSettings.InstallDirectory + @"\Database\Images\Charts\" + ChartFolder + @"\" + MyChartStyleName + @"\";

            // Clearing first stops labels from an earlier call from staying under the new ones.
            ChartCanvas.Children.Clear();


            ImageBrush ibrush = new ImageBrush();

            // The background goes on ChartBorder, not on ChartCanvas, so it stays in place while
            // the canvas children are replaced.
            ibrush.ImageSource = new BitmapImage(new Uri(ImageDir + "chart-kp.png"));
            ChartBorder.Background = ibrush;

            // ChartSelector is fixed at 2 here, so of the five margin branches below only the one
            // reading column S runs during this call. The value also stays in the field, where
            // ChartMode picks it up on the next call.
            ChartSelector = 2;
            // Each of the 12 rows belongs to one house, indexed by house number minus 1, and holds
            // left and top bytes in pairs read at ColumnOffset and ColumnOffset + 1. myPos1 holds
            // 5 pairs per house and is used when fewer than 6 items fall in that house.
            byte[,] myPos1 = new byte[12, 10] { { 68, 2, 68, 26, 100, 2, 100, 26, 85, 14},
            { 130, 2, 130, 26, 160, 2, 160, 26, 145, 14},
            { 192, 2, 192, 25, 228, 48, 228, 25, 225, 5},
            { 210, 65, 210, 110, 228, 65, 228, 110, 228, 88},
            { 210, 130, 210, 170, 228, 130, 228, 170, 228, 150},
            { 192, 210, 228, 190, 192, 233, 223, 230, 228, 210},
            { 130, 210, 160, 210, 130, 235, 160, 235, 145, 223},
            { 68, 210, 100, 210, 68, 235, 100, 235, 85, 223},
            { 3, 190, 37, 210, 37, 235, 5, 230, 3, 210},
            { 3, 130, 3, 170, 21, 130, 21, 170, 3, 150},
            { 3, 65, 3, 110, 21, 65, 21, 110, 3, 88},
            { 3, 48, 37, 2, 37, 28, 7, 5, 3, 28} };
            // myPos2 holds 9 pairs per house and is used for houses with 6 or more matches. At
            // most nine labels therefore fit in one house; a tenth would index past the row and
            // throw.
            byte[,] myPos2 = new byte[12, 18] { { 66, 2, 66, 28, 105, 2, 105, 28, 85, 14, 66, 14, 105, 14, 85, 28, 85, 2},
            { 128, 2, 128, 28, 165, 2, 165, 28, 145, 14, 128, 14, 165, 14, 145, 28, 145, 2},
            { 192, 2, 192, 28, 228, 48, 228, 20, 211, 2, 210, 48, 212, 30, 192, 14, 228, 2},
            { 210, 65, 210, 110, 228, 65, 228, 110, 228, 94, 210, 94, 210, 80, 228, 80, 220, 87},
            { 210, 130, 210, 170, 228, 130, 228, 170, 228, 157, 210, 157, 210, 144, 228, 144, 220, 152},
            { 192, 210, 192, 235, 228, 190, 228, 210, 212, 218, 212, 235, 210, 190, 228, 235, 192, 224},
            { 128, 210, 128, 235, 165, 210, 165, 235, 145, 223, 128, 223, 165, 223, 145, 235, 145, 210},
            { 66, 210, 66, 235, 105, 210, 105, 235, 85, 223, 66, 223, 105, 223, 85, 235, 85, 210},
            { 3, 190, 3, 235, 38, 210, 38, 235, 3, 205, 23, 190, 3, 220, 20, 235, 25, 220},
            { 3, 130, 3, 170, 23, 130, 23, 170, 3, 157, 23, 157, 3, 144, 23, 144, 14, 152},
            { 3, 65, 3, 110, 23, 65, 23, 110, 3, 94, 23, 94, 3, 80, 23, 80, 14, 87},
            { 3, 2, 3, 48, 38, 2, 38, 25, 3, 20, 23, 48, 3, 33, 20, 2, 23, 33} };
            System.Data.DataTable dt = new System.Data.DataTable();


            // At least one active chartstyle row must exist, since Rows[0] is read without a
            // check.
            mySql = "select * from chartstyle where active=1";
            dt = DBModule.GetDataTable(mySql, "LeoMaster", true);

            // Each margin column holds four comma-separated integers in the order left, top,
            // right, bottom, such as "10,20,500,500". Text that is not an integer throws
            // FormatException, and fewer than four parts throw IndexOutOfRangeException.
            if (ChartSelector == 1)
            {
                string[] myNS = dt.Rows[0]["N"].ToString().Split(',');
                MarginLeft = System.Convert.ToSingle(Convert.ToInt32(myNS[0]));
                myNS = dt.Rows[0]["N"].ToString().Split(',');
                MarginTop = System.Convert.ToSingle(Convert.ToInt32(myNS[1]));
                myNS = dt.Rows[0]["N"].ToString().Split(',');
                MarginRight = System.Convert.ToSingle(Convert.ToInt32(myNS[2]));
                myNS = dt.Rows[0]["N"].ToString().Split(',');
                MarginBottom = System.Convert.ToSingle(Convert.ToInt32(myNS[3]));
            }
            else if (ChartSelector == 2)
            {
                string[] myNS = dt.Rows[0]["S"].ToString().Split(',');
                MarginLeft = System.Convert.ToSingle(Convert.ToInt32(myNS[0]));
                myNS = dt.Rows[0]["S"].ToString().Split(',');
                MarginTop = System.Convert.ToSingle(Convert.ToInt32(myNS[1]));
                myNS = dt.Rows[0]["S"].ToString().Split(',');
                MarginRight = System.Convert.ToSingle(Convert.ToInt32(myNS[2]));
                myNS = dt.Rows[0]["S"].ToString().Split(',');
                MarginBottom = System.Convert.ToSingle(Convert.ToInt32(myNS[3]));
            }
            else if (ChartSelector == 3)
            {
                string[] myNS = dt.Rows[0]["B"].ToString().Split(',');
                MarginLeft = System.Convert.ToSingle(Convert.ToInt32(myNS[0]));
                myNS = dt.Rows[0]["B"].ToString().Split(',');
                MarginTop = System.Convert.ToSingle(Convert.ToInt32(myNS[1]));
                myNS = dt.Rows[0]["B"].ToString().Split(',');
                MarginRight = System.Convert.ToSingle(Convert.ToInt32(myNS[2]));
                myNS = dt.Rows[0]["B"].ToString().Split(',');
                MarginBottom = System.Convert.ToSingle(Convert.ToInt32(myNS[3]));
            }
            else if (ChartSelector == 4)
            {
                string[] myNS = dt.Rows[0]["O"].ToString().Split(',');
                MarginLeft = System.Convert.ToSingle(Convert.ToInt32(myNS[0]));
                myNS = dt.Rows[0]["O"].ToString().Split(',');
                MarginTop = System.Convert.ToSingle(Convert.ToInt32(myNS[1]));
                myNS = dt.Rows[0]["O"].ToString().Split(',');
                MarginRight = System.Convert.ToSingle(Convert.ToInt32(myNS[2]));
                myNS = dt.Rows[0]["O"].ToString().Split(',');
                MarginBottom = System.Convert.ToSingle(Convert.ToInt32(myNS[3]));
            }
            else if (ChartSelector == 5)
            {
                string[] myNS = dt.Rows[0]["W"].ToString().Split(',');
                MarginLeft = System.Convert.ToSingle(Convert.ToInt32(myNS[0]));
                myNS = dt.Rows[0]["W"].ToString().Split(',');
                MarginTop = System.Convert.ToSingle(Convert.ToInt32(myNS[1]));
                myNS = dt.Rows[0]["W"].ToString().Split(',');
                MarginRight = System.Convert.ToSingle(Convert.ToInt32(myNS[2]));
                myNS = dt.Rows[0]["W"].ToString().Split(',');
                MarginBottom = System.Convert.ToSingle(Convert.ToInt32(myNS[3]));
            }

            // RatioX and RatioY express the right and bottom values as fractions of the 250 base
            // size. For example, a MarginRight of 500 gives 2.0.
            RatioX = MarginRight / BaseWidth;
            RatioY = MarginBottom / BaseHeight;



            // There is one pass per house, twelve in all, and currentHouse, currentSign and
            // ActiveMonth advance at the end of each pass. rowIndex itself is only used for the
            // TextBlock Uid and the mode-62 HouseOrder lookup.
            for (rowIndex = 0; rowIndex < 12; rowIndex++)
            {
                // MatchCount counts the bodies that share this house, which decides whether myPos1
                // or myPos2 supplies the positions. Mode 62 skips body 0, ChartMode 2 and 3
                // compare with currentHouse, and other modes compare with currentSign. The count
                // covers indexes up to 12 whatever BodyCount is.
                MatchCount = 0;
                if (ChartCode == 62)
                {
                    for (ColumnIndex = 1; ColumnIndex <= 12; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            MatchCount = MatchCount + 1;
                        }
                    }
                }
                else if (ChartMode == 2 || ChartMode == 3)
                {
                    for (ColumnIndex = 0; ColumnIndex <= 12; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            MatchCount = MatchCount + 1;
                        }
                    }
                }
                else
                {
                    for (ColumnIndex = 0; ColumnIndex <= 12; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentSign)
                        {
                            MatchCount = MatchCount + 1;
                        }
                    }
                }

                ColumnIndex = 0;
                // Labels are placed only for ChartCode below 70 and for 81 and 82. For other codes
                // the pass just advances the house counters.
                if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
                {
                    ColumnOffset = 0;
                    if (ChartCode == 62)
                    {
                        // In mode 62 the HouseOrder entries equal to ActiveMonth are first added
                        // to MatchCount, so both label sets together decide which table is used.
                        // They are then drawn before the bodies.
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                            {
                                MatchCount = MatchCount + 1;
                            }
                        }
                        // These labels read positions from the row for ActiveMonth, while body
                        // labels read the row for currentHouse. Both share one ColumnOffset, so
                        // the bodies take the pairs left over after these.
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                            {
                                ItemCount = ItemCount + 1;
                                // HouseOrder position ColumnIndex2 pairs with
                                // AspectLabels[ColumnIndex2 - 1], so position 1 uses
                                // AspectLabels[0].
                                gStu = AspectLabels[ColumnIndex2 - 1];
                                if (MatchCount < 6)
                                {//default
                                    // The even slot index gives the left position and the next
                                    // byte gives the top. Both are mapped to canvas points
                                    // before being used on the canvas.
                                    tmpX = ToCanvasX(myPos1[ActiveMonth - 1, ColumnOffset]);//Left
                                    tmpY = ToCanvasY(myPos1[ActiveMonth - 1, ColumnOffset + 1]);//Top
                                }
                                else
                                {
                                    tmpX = ToCanvasX(myPos2[ActiveMonth - 1, ColumnOffset]);
                                    tmpY = ToCanvasY(myPos2[ActiveMonth - 1, ColumnOffset + 1]);
                                }

                                TextBlock myTextBlock = new TextBlock();
                                // Uid records, as text, which house pass made the block, such as
                                // "0" for the first pass.
                                myTextBlock.Uid = rowIndex.ToString();
                                myTextBlock.Text = gStu;
                                myTextBlock.FontFamily = Metrics.ThemeFontFamily21;
                                myTextBlock.FontSize = FontSizeValue;
                                myTextBlock.TextAlignment = TextAlignment.Center;
                                // The colour is the ThemeColorsA entry at currentSign - 1, taken
                                // from the sign of this house.
                                myTextBlock.Foreground = new SolidColorBrush(Palette.ThemeColorsA[currentSign - 1]);

                                Canvas.SetLeft(myTextBlock, tmpX);
                                Canvas.SetTop(myTextBlock, tmpY);
                                ChartCanvas.Children.Add(myTextBlock);

                                // Each placed label consumes one left/top pair, which is two bytes
                                // of the table row.
                                ColumnOffset = ColumnOffset + 2;
                            }
                        }
                    }
                    // ColumnIndex runs from 0 to BodyCount inclusive.
                    for (ColumnIndex = 0; ColumnIndex <= BodyCount; ColumnIndex++)
                    {
                        // In mode 62, index 0 is turned into 1 on the first step, so body 0 is
                        // never drawn there. The loop still ends after BodyCount.
                        if (ChartCode == 62 && ColumnIndex == 0)
                        {
                            ColumnIndex = ColumnIndex + 1;
                        }
                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            // Modes 81 and 82 overwrite the Labels entries of matching bodies
                            // other than 0. Mode 81 takes AltLabels shifted by one, so body 1 gets
                            // AltLabels[0]; mode 82 takes AlternateLabels at the same index.
                            if (ChartCode == 81 && ColumnIndex != 0)
                            {
                                Labels[ColumnIndex] = AltLabels[ColumnIndex - 1];
                            }
                            else if (ChartCode == 82 && ColumnIndex != 0)
                            {
                                Labels[ColumnIndex] = AlternateLabels[ColumnIndex];
                            }
                            gStu = "";
                            // In mode 65, GetAspectType decides a prefix: 0 adds "-", 2 adds "+",
                            // and any other value adds nothing. For example, a result of 2 with a
                            // label X gives "+X".
                            if (ChartCode == 65)
                            {
                                SignIndex = GetAspectType(ColumnIndex);
                                if (SignIndex == 0)
                                {
                                    gStu += "-";
                                }
                                else if (SignIndex == 2)
                                {
                                    gStu += "+";
                                }
                            }
                            gStu += Labels[ColumnIndex];

                            // The table is chosen the same way as above, and the row is
                            // currentHouse - 1, so house 3 reads row 2.
                            if (MatchCount < 6)
                            {//default
                                tmpX = ToCanvasX(myPos1[currentHouse - 1, ColumnOffset]);//Left
                                tmpY = ToCanvasY(myPos1[currentHouse - 1, ColumnOffset + 1]);//Top
                            }
                            else
                            {
                                tmpX = ToCanvasX(myPos2[currentHouse - 1, ColumnOffset]);
                                tmpY = ToCanvasY(myPos2[currentHouse - 1, ColumnOffset + 1]);
                            }

                            // ItemPositions keeps the canvas point of each drawn body by body
                            // index. A body that is never drawn keeps 0,0 from the freshly made
                            // array.
                            ItemPositions[ColumnIndex, 0] = tmpX;
                            ItemPositions[ColumnIndex, 1] = tmpY;

                            TextBlock myTextBlock = new TextBlock();
                            myTextBlock.Uid = rowIndex.ToString();
                            myTextBlock.Text = gStu;
                            myTextBlock.FontFamily = Metrics.ThemeFontFamily10;
                            myTextBlock.FontSize = gFontSizeX;
                            myTextBlock.TextAlignment = TextAlignment.Center;
                            // Body colour is the ThemeColorsA entry at the body index, so each
                            // body has the same colour whichever house it falls in.
                            myTextBlock.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);

                            Canvas.SetLeft(myTextBlock, tmpX);
                            Canvas.SetTop(myTextBlock, tmpY);
                            ChartCanvas.Children.Add(myTextBlock);

                            ColumnOffset = ColumnOffset + 2;
                        }
                    }
                }
                // Houses wrap after 12: house 12 plus one is 13, which becomes 1.
                currentHouse = currentHouse + 1;

                if (currentHouse > 12)
                {
                    currentHouse = currentHouse - 12;
                }
                // ActiveMonth wraps the same way, from 13 back to 1.
                ActiveMonth = ActiveMonth + 1;

                if (ActiveMonth > 12)
                {
                    ActiveMonth = ActiveMonth - 12;
                }
                // In mode 62 the next pass takes its sign from HouseOrder[rowIndex + 2], so pass r
                // uses HouseOrder[r + 1]. When that index runs past the array, currentSign becomes
                // 0. Other modes keep currentSign equal to currentHouse.
                if (ChartCode == 62)
                {
                    if (rowIndex + 2 < HouseOrder.Length)
                    {
                        currentSign = HouseOrder[rowIndex + 2];
                    }
                    else
                    {
                        currentSign = 0;
                    }
                }
                else
                {
                    currentSign = currentHouse;
                }
            }

        }

        /// <summary>
        /// Draws a stored design where each ChartDesign row is one object. Its coordinates are
        /// turned into canvas units by adding BaseX or BaseY and multiplying by the ratio of target
        /// size to stored chart size. chartCode and sZ are passed on to DrawChart, and zoom with sZ
        /// to DrawPopulationChart.
        /// </summary>
        private void RenderDesignObjects(byte chartCode, string chartStyle, string designName, byte zoom, double sX, double sY, double sZ)
        {
            // Single quotes in the style and design names are doubled so the names stay inside the
            // quoted text, and null names become empty. Because the match uses LIKE, a % or _ in
            // either name acts as a wildcard. Rows are ordered by ObjectSeq, which is also the
            // order they join the canvas, so later rows draw over earlier ones.
            string Sql = "Select * from ChartDesign where chartStyle like '" + (chartStyle ?? "").Replace("'", "''") + "' and DesignName like '" + (designName ?? "").Replace("'", "''") + "' order by ObjectSeq";
            DataTable dt = DBModule.GetDataTable(Sql, "ChartMaster", false);
            double gh = 1;
            double gw = 1;
            // With no matching rows nothing is cleared or drawn, and the canvas keeps its previous
            // content.
            if (dt.Rows.Count > 0)
            {
                // The first row also carries the chart frame, and ChartW and ChartH set the scale
                // factors. For example, a targetWidth of 500 over a ChartW of 250 makes gw 2.0. A
                // zero ChartW or ChartH gives an infinite factor under double division.
                ChartLeft = System.Convert.ToDouble(dt.Rows[0]["ChartX"]);
                ChartTop = System.Convert.ToDouble(dt.Rows[0]["ChartY"]);
                sourceWidth = System.Convert.ToDouble(dt.Rows[0]["ChartW"]);
                ScaleBase = System.Convert.ToDouble(dt.Rows[0]["ChartH"]);
                gw = targetWidth / sourceWidth;
                gh = targetHeight / ScaleBase;
                ChartCanvas.Children.Clear();
                double X1 = 0;
                double X2 = 0;
                double Y1 = 0;
                double Y2 = 0;
                double wotX = 0;
                double hotY = 0;
                
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Points are shifted by BaseX or BaseY before scaling, so X1 of 10 with BaseX
                    // 5 and gw 2 lands at 30. Width and height use the raw difference, so the
                    // shift cancels and only gw or gh applies.
                    X1 = (System.Convert.ToDouble(dt.Rows[i]["X1"]) + BaseX) * gw;
                    X2 = (System.Convert.ToDouble(dt.Rows[i]["X2"]) + BaseX) * gw;
                    Y1 = (System.Convert.ToDouble(dt.Rows[i]["Y1"]) + BaseY) * gh;
                    Y2 = (System.Convert.ToDouble(dt.Rows[i]["Y2"]) + BaseY) * gh;
                    wotX = (Math.Abs(System.Convert.ToDouble(dt.Rows[i]["X2"]) - System.Convert.ToDouble(dt.Rows[i]["X1"]))) * gw;
                    hotY = (Math.Abs(System.Convert.ToDouble(dt.Rows[i]["Y2"]) - System.Convert.ToDouble(dt.Rows[i]["Y1"]))) * gh;
                    // ObjectName picks the shape, and names are compared exactly, including case.
                    if (dt.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        // lineShape, rectangleShape, ellipseShape and pathShape are fields reused
                        // on every row, so after the loop each holds only the last shape of its
                        // kind.
                        lineShape = new Line();
                        // Each shape is named from ObjectName and ObjectSeq, such as "line4".
                        lineShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        // For lines, rectangles and ellipses the Polygon column holds a rotation
                        // angle in degrees, applied as a layout transform. Poly rows use the same
                        // column for control points instead.
                        lineShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        lineShape.Stroke = new SolidColorBrush(Colors.Black);
                        lineShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        lineShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        lineShape.X1 = X1;
                        lineShape.Y1 = Y1;
                        lineShape.X2 = X2;
                        lineShape.Y2 = Y2;
                        ChartCanvas.Children.Add(lineShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectangleShape = new Rectangle();
                        rectangleShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        // Rectangles and ellipses are placed at the smaller X and smaller Y, so
                        // the stored corners may come in either order.
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(rectangleShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectangleShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(rectangleShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(rectangleShape, Y2);
                        }
                        rectangleShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        rectangleShape.Stroke = new SolidColorBrush(Colors.Black);
                        rectangleShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        rectangleShape.Width = wotX;
                        rectangleShape.Height = hotY;
                        ChartCanvas.Children.Add(rectangleShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        // FRect is built like Rect but with a white fill.
                        rectangleShape = new Rectangle();
                        rectangleShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        rectangleShape.Fill = new SolidColorBrush(Colors.White);
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(rectangleShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectangleShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(rectangleShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(rectangleShape, Y2);
                        }
                        rectangleShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        rectangleShape.Stroke = new SolidColorBrush(Colors.Black);
                        rectangleShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        rectangleShape.Width = wotX;
                        rectangleShape.Height = hotY;
                        ChartCanvas.Children.Add(rectangleShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // Circle takes both width and height from wotX, so it stays round and the
                        // Y span is ignored.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, Y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = wotX;
                        ellipseShape.Height = wotX;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        // FCircle is a white-filled Circle, also sized by wotX alone.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = new SolidColorBrush(Colors.White);
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, Y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = wotX;
                        ellipseShape.Height = wotX;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // Oval takes width from wotX and height from hotY.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, Y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = wotX;
                        ellipseShape.Height = hotY;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        // FOval is an Oval filled white.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = new SolidColorBrush(Colors.White);
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, Y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(System.Convert.ToDouble(dt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = wotX;
                        ellipseShape.Height = hotY;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        double cx1 = 0;
                        double cy1 = 0;
                        double cx2 = 0;
                        double cy2 = 0;
                        // Polygon holds four comma-separated numbers, x1,y1,x2,y2, for the two
                        // Bezier control points, which are shifted and scaled like the corners.
                        // The curve runs from (X1,Y1) to (X2,Y2).
                        string[] myXY = dt.Rows[i]["Polygon"].ToString().Split(',');
                        cx1 = (System.Convert.ToDouble(myXY[0]) + BaseX) * gw;
                        cx2 = (System.Convert.ToDouble(myXY[2]) + BaseX) * gw;
                        cy1 = (System.Convert.ToDouble(myXY[1]) + BaseY) * gh;
                        cy2 = (System.Convert.ToDouble(myXY[3]) + BaseY) * gh;

                        pathShape = new Path();
                        pathShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        
                        PathFigure aF = new PathFigure();
                        aF.StartPoint = new Point(System.Convert.ToDouble(X1), System.Convert.ToDouble(Y1)); ;
                        BezierSegment bs = new BezierSegment();
                        bs.Point1 = new Point(cx1, cy1);
                        bs.Point2 = new Point(cx2, cy2);
                        bs.Point3 = new Point(System.Convert.ToDouble(X2), System.Convert.ToDouble(Y2));
                        aF.Segments.Add(bs);
                        PathGeometry aPath = new PathGeometry();
                        aPath.Figures.Add(aF);

                        pathShape.Stroke = new SolidColorBrush(Colors.Black);
                        pathShape.StrokeThickness = System.Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString());
                        pathShape.StrokeDashArray = AppSettings.GetDashPattern(dt.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = aPath;
                        ChartCanvas.Children.Add(pathShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // Img- rows set the whole canvas background from imageBasePath plus
                        // ImgName, so a later Img- row replaces an earlier one.
                        ImageBrush ibrush = new ImageBrush();
                        ibrush.ImageSource = new BitmapImage(new Uri(imageBasePath + dt.Rows[i]["ImgName"].ToString()));
                        ChartCanvas.Background = ibrush;
                    }
                    else
                    {//TextBlock
                        // Any other name is drawn by DrawChart at the scaled X1,Y1 with the scaled
                        // width and height. Unlike the shapes, this corner is not reordered.
                        DrawChart(chartCode, dt.Rows[i]["ObjectName"].ToString(), chartStyle, X1, Y1, wotX, hotY, sZ);
                    }

                }
                // After all rows, DrawPopulationChart gets the PopulationName from the first row
                // only.
                DrawPopulationChart(chartCode, zoom, sZ, dt.Rows[0]["PopulationName"].ToString());
            }
        }
    }
}
