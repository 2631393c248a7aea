/*
 * Lays text out on ChartCanvas. DrawChartLayout and DrawAllVariants walk twelve rows. Each row
 * gets a label for its sign, then a TextBlock for each body whose HouseSigns entry matches that
 * row, placed at base coordinates read from byte tables and converted by ToCanvasX and ToCanvasY.
 * DrawChartFrame instead clears the canvas, sets a background image and writes headings and the
 * values returned by CallShannadiChakra. The draw methods share the control's fields: margins and
 * RatioX/RatioY are set before any coordinate conversion, and the font sizes depend on widthScale
 * and heightScale, which only the size setters at the end assign. Positions placed by the layout
 * methods stay in LabelPositions and ItemPositions after drawing.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Markup;
using System.Linq;
using System.Resources;
using System.Data;
using LeoCalc;


namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Draws the row labels and item TextBlocks for the current chart data. Each position comes
        /// from num1/num2, or from the wider be1/be2 when a row is crowded, and the GetAspectType
        /// result picks which table of the pair applies. Margins come from the active row of the
        /// chartstyle table in the LeoMaster database.
        /// </summary>
        internal void DrawChartLayout()
        {
            // Initialize is called first, so the fields assigned after it take the values set in
            // this method.
            Initialize();
            // One row per loop row. Columns 0–1 are the row label's x/y, and each following pair
            // is the x/y of the next matching item, leaving room for four items per row.
            Byte[,] num1 = {
				{118, 75, 92, 75, 140, 75, 118, 52, 118, 95},
				{64, 28, 35, 1, 87, 1, 60, 1, 78, 15},
				{30, 65, 3, 40, 3, 70, 3, 55, 3, 85},
				{75, 116, 52, 116, 100, 116, 75, 138, 75, 94},
				{30, 170, 3, 175, 3, 145, 3, 160, 3, 190},
				{64, 203, 38, 230, 85, 230, 60, 230, 75, 218},
				{118, 160, 94, 160, 140, 160, 118, 180, 118, 135},
				{174, 203, 145, 230, 200, 230, 170, 230, 160, 218},
				{208, 170, 233, 175, 233, 145, 233, 160, 233, 190},
				{160, 116, 135, 116, 185, 116, 160, 138, 160, 94},
				{208, 65, 233, 40, 233, 70, 233, 55, 233, 85},
				{174, 30, 145, 1, 200, 1, 170, 1, 165, 15}
				};

            // Same row layout as num1, but columns 0–1 are zero and never read. Used when
            // GetAspectType gives 2 (this row) or 0 (the previous row).
            Byte[,] num2 = {
				{ 0,0, 84, 44, 97, 33, 75, 58, 105, 20},
				{ 0,0, 30, 32, 18, 18, 43, 47, 2, 3},
				{ 0,0, 28, 97, 40, 85, 15, 110, 53, 73},
				{ 0,0, 42, 150, 28, 137, 55, 163, 15, 125},
				{ 0,0, 14, 215, 30, 200, 2, 230, 44, 187},
				{ 0,0, 97, 202, 84, 188, 105, 215, 73, 175},
				{ 0,0, 135, 200, 150, 188, 127, 213, 162, 175},
				{ 0,0, 218, 215, 207, 202, 230, 230, 193, 185},
				{ 0,0, 190, 150, 205, 137, 177, 163, 220, 125},
				{ 0,0, 205, 97, 190, 85, 220, 110, 181, 70},
				{ 0,0, 218, 18, 205, 32, 230, 3, 190, 45},
				{ 0,0, 146, 46, 135, 33, 128, 20, 160, 58}
				};

            // Sixteen-column form of num1, used when MatchCount is above 4. It holds the label
            // pair plus seven item pairs, so ColumnOffset can reach 14 and still read columns 14
            // and 15.
            Byte[,] be1 = {
				{118, 75, 92, 75, 140, 75, 118, 52, 118, 95, 68, 50, 68, 63, 82, 63},
				{64, 28, 35, 1, 87, 1, 60, 1, 78, 15, 34, 26, 54, 26, 63, 19},
				{30, 65, 3, 40, 3, 70, 3, 55, 3, 85, 15, 57, 5, 44, 15, 44},
				{75, 116, 52, 116, 100, 116, 75, 138, 75, 94, 42, 70, 42, 84, 57, 84},
				{30, 170, 3, 175, 3, 145, 3, 160, 3, 190, 5, 111, 15, 111, 15, 98},
				{64, 203, 38, 235, 85, 235, 60, 235, 75, 218, 32, 128, 56, 128, 63, 135},
				{118, 160, 94, 160, 140, 160, 118, 180, 118, 135, 69, 104, 69, 91, 83, 104},
				{174, 203, 145, 235, 200, 235, 170, 235, 160, 218, 98, 128, 122, 128, 126, 135},
				{208, 170, 233, 175, 233, 145, 233, 160, 233, 190, 148, 110, 136, 110, 136, 98},
				{160, 116, 135, 116, 185, 116, 160, 138, 160, 94, 94, 83, 94, 71, 109, 83},
				{208, 65, 233, 40, 233, 70, 233, 55, 233, 85, 148, 44, 138, 44, 138, 56},
				{174, 30, 145, 1, 200, 1, 170, 1, 165, 15,  102, 26, 120, 26, 129, 19}
				};

            // Sixteen-column form of num2 for crowded rows, read the same way as num2 in the '+'
            // and '-' cases.
            Byte[,] be2 = {
				{ 0,0, 84, 44, 97, 33, 75, 58, 105, 20, 63, 42, 70, 36, 56, 48},
				{ 0,0, 18, 18, 30, 32, 2, 3, 43, 47, 20, 25, 29, 33, 38, 41},
				{ 0,0, 40, 85, 28, 97, 53, 73, 15, 110, 41, 60, 31, 66, 23, 72},
				{ 0,0, 28, 137, 42, 150, 15, 125, 55, 163, 31, 88, 39, 93, 23, 82},
				{ 0,0, 14, 215, 30, 200, 2, 230, 44, 187, 22, 126, 31, 118, 13, 133},
				{ 0,0, 84, 188, 97, 202, 73, 175, 105, 215, 63, 114, 69, 120, 58, 107},
				{ 0,0, 135, 200, 150, 188, 127, 213, 162, 175, 94, 121, 102, 115, 109, 107},
				{ 0,0, 218, 215, 207, 204, 230, 230, 193, 188, 145, 129, 136, 121, 127, 113},
				{ 0,0, 190, 150, 205, 137, 177, 163, 220, 125, 128, 94, 135, 88, 142, 82},
				{ 0,0, 190, 85, 205, 97, 179, 73, 220, 110, 126, 60, 133, 66, 140, 72},
				{ 0,0, 218, 18, 205, 32, 230, 3, 188, 47, 147, 25, 137, 33, 129, 41},
				{ 0,0, 135, 33, 146, 46, 128, 20, 160, 58,94, 34, 102, 41, 109, 47}
				};

            // lef and lef1 hold the canvas x and y of whichever label or item is being placed, and
            // are overwritten for each one.
            int lef = new int();
            int lef1 = new int();
            int fsz;

            // ItemPositions has 13 rows because it is indexed by body number ColumnIndex, which
            // runs from 1 up to BodyCount. LabelPositions is indexed by row 0–11.
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];

            ClipX = 0;
            ClipY = 0;
            BaseWidth = 250;
            BaseHeight = 250;

            System.Data.DataTable dt = new System.Data.DataTable();
            // Column N of the active style holds a comma-separated list. Parts 0 to 3 become
            // MarginLeft, MarginTop, MarginRight and MarginBottom in that order. No rows makes
            // Rows[0] throw, and fewer than four parts or a non-integer part throws in the index
            // or in Convert.ToInt32.
            string sql = "select * from chartstyle where active=1";
            dt = DBModule.GetDataTable(sql, "LeoMaster", true);
            String c = dt.Rows[0]["N"].ToString();

            MarginLeft = Convert.ToSingle(Convert.ToInt32(c.Split(',')[0]));
            MarginTop = Convert.ToSingle(Convert.ToInt32(c.Split(',')[1]));

            MarginRight = Convert.ToSingle(Convert.ToInt32(c.Split(',')[2]));

            MarginBottom = Convert.ToSingle(Convert.ToInt32(c.Split(',')[3]));

            // Both ratios are set before any ToCanvasX/ToCanvasY call in this method. Worked
            // number: MarginRight 238 gives RatioX = 238 / 250 = 0.952.
            RatioX = MarginRight / BaseWidth;
            RatioY = MarginBottom / BaseHeight;

            // BodyCount caps which body numbers the placement loop visits: 12 for chart code 81 or
            // when GlobalFunction.OptUNP is set, 10 for 82, otherwise 9. MatchCount below still
            // counts all twelve HouseSigns entries.
            if (ChartCode == 81 || GlobalFunction.OptUNP)
            {
                BodyCount = 12;
            }
            else if (ChartCode == 82)
            {
                BodyCount = 10;
            }
            else
            {
                BodyCount = 9;
            }

            // Copies the 13 default labels, indices 0–12, into Labels, which the item TextBlocks
            // read by body number.
            for (rowIndex = 0; rowIndex < 13; rowIndex++)
            {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }

            Labels[10] = DefaultLabels[10];
            // ChartMode only matters for row 0, where modes 1, 4 and 5 start MatchCount at 1.
            ChartMode = ChartSelector;

            // c1 lies halfway between 1 and the smaller of the two scales, so fonts grow more
            // slowly than the chart. For example, widthScale 2 and heightScale 1.6 give c1 = (1.6
            // + 1) / 2 = 1.3.
            double c1 = widthScale;
            if (heightScale < widthScale)
            {
                c1 = heightScale;
            }
            c1 = (c1 + 1) / 2;
            // fsz sizes the item text and FontSizeValue sizes the row labels. Both have Padding
            // added and are then scaled by c1 and truncated.
            fsz = (int)Metrics.ThemeFontSize10 + Padding;


            FontSizeValue = (int)(Metrics.ThemeFontSize10);
            // Row labels are 4 smaller except for LayoutVariant 0, 11 and 12. For example, size
            // 14, Padding 2 and c1 1.3 give (14 - 4 + 2) * 1.3 = 15.6, stored as 15.
            if (LayoutVariant != 0 && LayoutVariant != 11 && LayoutVariant != 12)
            {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 4);
            }
            FontSizeValue = FontSizeValue + Padding;
            FontSizeValue = (int)(FontSizeValue * c1);
            fsz = (int)(fsz * c1);
            // For chart code 62 the first row's sign is HouseOrder[1] and later rows use
            // HouseOrder[rowIndex + 2]. Otherwise the first row starts at HouseSigns[0] and each
            // later row follows on from currentHouse.
            if (ChartCode == 62)
            {
                currentSign = HouseOrder[1];
            }
            else
            {
                currentSign = HouseSigns[0];
            }

            // currentHouse is the value compared with HouseSigns. It advances by one per row and
            // wraps from 12 to 1, separately from currentSign.
            currentHouse = currentSign;


            ColumnOffset = 0;
            ItemCount = 0;
            // ActiveMonth starts at HouseOrder[1] and wraps like currentHouse; this method only
            // advances it.
            ActiveMonth = HouseOrder[1];


            // test carries the row index whose num2/be2 entry is used in the '-' case.
            byte test = 0;

            for (rowIndex = 0; rowIndex < 12; rowIndex++)
            {
                // MatchCount counts how many of HouseSigns[1..12] equal currentHouse; above 4, the
                // be1/be2 tables are used. Because row 0 can start at 1, four matches there
                // already select be1/be2.
                MatchCount = 0;
                if (rowIndex == 0)
                {
                    if (ChartMode == 1 || ChartMode == 4 || ChartMode == 5)
                    {
                        MatchCount = 1;
                    }
                }

                for (ColumnIndex = 1; ColumnIndex <= 12; ColumnIndex++)
                {
                    if (HouseSigns[ColumnIndex] == currentHouse)
                    {
                        MatchCount++;
                    }
                }
                // Reset to 0 so the reads below take the label pair from columns 0 and 1.
                ColumnIndex = 0;

                if (MatchCount <= 4)
                {
                    lef = ToCanvasX(num1[rowIndex, ColumnIndex]);
                    lef1 = ToCanvasY(num1[rowIndex, ColumnIndex + 1]);
                }
                else
                {
                    lef = ToCanvasX(be1[rowIndex, ColumnIndex]);
                    lef1 = ToCanvasY(be1[rowIndex, ColumnIndex + 1]);
                }

                LabelPositions[rowIndex, 0] = lef;
                LabelPositions[rowIndex, 1] = lef1;
                // The text and colour of the row label are both chosen by currentSign - 1, so
                // currentSign must be 1–12 here. The label's Uid has a tx prefix, while item Uids
                // are the bare row number.
                TextBlock tx2 = new TextBlock();
                tx2.Uid = "tx" + rowIndex.ToString();
                tx2.Text = SignNames[currentSign - 1].ToString();
                tx2.TextAlignment = TextAlignment.Center;
                tx2.Foreground = new SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                tx2.FontFamily = Metrics.ThemeFontFamily21;
                tx2.FontSize = FontSizeValue;
                Canvas.SetLeft(tx2, lef);
                Canvas.SetTop(tx2, lef1);
                ChartCanvas.Children.Add(tx2);
                // Restarts per row, and each matching body adds 2. So the first match reads
                // columns 2–3, the third 6–7, and the fourth 8–9, the last pair in num1/num2.
                ColumnOffset = 0;

                // Bodies are placed in ascending body number, so slot order within a row follows
                // body number.
                for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++)
                {
                    if (HouseSigns[ColumnIndex] == currentHouse)
                    {
                        ColumnOffset = ColumnOffset + 2;
                        String str = "";
                        // The result of GetAspectType is only acted on when it is 0 or 2. Any other value
                        // leaves str empty and uses the plain num1 or be1 position.
                        SignIndex = GetAspectType(ColumnIndex);
                        if (SignIndex == 0)
                        {
                            str = str + "-";
                        }
                        else if (SignIndex == 2)
                        {
                            str = str + "+";
                        }


                        // '+' takes this row's num2/be2 pair at the same offset. '-' takes the
                        // previous row's pair, wrapping row 0 to row 11, so row 3 reads row 2.
                        if (str == "+")
                        {
                            if (MatchCount <= 4)
                            {
                                lef = ToCanvasX(num2[rowIndex, ColumnOffset]);
                                lef1 = ToCanvasY(num2[rowIndex, ColumnOffset + 1]);
                            }
                            else
                            {
                                lef = ToCanvasX(be2[rowIndex, ColumnOffset]);
                                lef1 = ToCanvasY(be2[rowIndex, ColumnOffset + 1]);
                            }
                        }
                        else if (str == "-")
                        {
                            if (rowIndex == 0)
                            {
                                test = 11;
                            }
                            else
                            {
                                test = (byte)(rowIndex - 1);
                            }
                            if (MatchCount <= 4)
                            {
                                lef = ToCanvasX(num2[test, ColumnOffset]);
                                lef1 = ToCanvasY(num2[test, ColumnOffset + 1]);
                            }
                            else
                            {
                                lef = ToCanvasX(be2[test, ColumnOffset]);
                                lef1 = ToCanvasY(be2[test, ColumnOffset + 1]);
                            }
                        }
                        else if (MatchCount <= 4)
                        {
                            lef = ToCanvasX(num1[rowIndex, ColumnOffset]);
                            lef1 = ToCanvasY(num1[rowIndex, ColumnOffset + 1]);
                        }
                        else
                        {
                            lef = ToCanvasX(be1[rowIndex, ColumnOffset]);
                            lef1 = ToCanvasY(be1[rowIndex, ColumnOffset + 1]);
                        }
                        // Recorded by body number. A body that matches no row keeps the zeros of
                        // the newly created array.
                        ItemPositions[ColumnIndex, 0] = lef;
                        ItemPositions[ColumnIndex, 1] = lef1;
                        TextBlock stx = new TextBlock();
                        stx.Uid = rowIndex.ToString();
                        stx.Text = Labels[ColumnIndex];
                        stx.Uid = rowIndex.ToString();
                        stx.FontFamily = Metrics.ThemeFontFamily10;
                        stx.FontSize = fsz;
                        stx.TextAlignment = TextAlignment.Center;
                        // Item colour is looked up in ThemeColorsA by body number, while row
                        // labels use ThemeColorsB by sign.
                        stx.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                        Canvas.SetLeft(stx, lef);
                        Canvas.SetTop(stx, lef1);
                        ChartCanvas.Children.Add(stx);
                    }
                }
                // Moves to the next row's value. For example, 12 + 1 = 13 becomes 1.
                currentHouse = currentHouse + 1;
                if (currentHouse > 12)
                {
                    currentHouse = currentHouse - 12;
                }
                ActiveMonth++;
                if (ActiveMonth > 12)
                {
                    ActiveMonth = ActiveMonth - 12;
                }
                // For chart code 62, the next label sign is read from HouseOrder and falls back to
                // 0 once rowIndex + 2 reaches the end of the array. Otherwise it simply follows
                // currentHouse.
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
        /// Draws three layouts in turn onto the same ChartCanvas, for chart codes 0, 64 and 63.
        /// Each pass runs LoadChartData first and uses its own aol position table. Margins here are
        /// fixed instead of read from the database.
        /// </summary>
        internal void DrawAllVariants()
        {
            // Set before Initialize and later copied into ChartMode, so row 0 always starts
            // MatchCount at 1 in this method.
            ChartSelector = 1;
            Initialize();

            int lef = new int();
            int lef1 = new int();

            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];

            ClipX = 0;
            ClipY = 0;
            BaseWidth = 250;
            BaseHeight = 250;

            // Fixed margins. 238 / 250 gives RatioX and RatioY of 0.952.
            MarginLeft = Convert.ToSingle(8);
            MarginTop = Convert.ToSingle(8);
            MarginRight = Convert.ToSingle(238);
            MarginBottom = Convert.ToSingle(238);

            RatioX = MarginRight / BaseWidth;
            RatioY = MarginBottom / BaseHeight;

            if (ChartCode == 81 || GlobalFunction.OptUNP)
            {
                BodyCount = 12;
            }
            else if (ChartCode == 82)
            {
                BodyCount = 10;
            }
            else
            {
                BodyCount = 9;
            }

            for (rowIndex = 0; rowIndex < 13; rowIndex++)
            {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }

            Labels[10] = DefaultLabels[10];
            ChartMode = ChartSelector;


            // Here c1 uses the larger scale. widthScale 2 and heightScale 1.6 give (2 + 1) / 2 =
            // 1.5.
            double c1 = widthScale;
            if (heightScale > widthScale)
            {
                c1 = heightScale;
            }
            c1 = (c1 + 1) / 2;
            int fsz = (int)Metrics.ThemeFontSize10 + Padding;
            // hfsz sizes row labels and is 3 smaller for any LayoutVariant other than 0. fsz sizes
            // item text. Both are scaled by c1 and truncated.
            int hfsz = (int)Metrics.ThemeFontSize10 + Padding;
            if (LayoutVariant != 0)
            {
                hfsz = (int)Metrics.ThemeFontSize10 + Padding - 3;
            }

            // Replaced on each pass by the table that matches that pass's chart code.
            Byte[,] aol = null;
            fsz = (int)(fsz * c1);
            hfsz = (int)(hfsz * c1);


            // Each pass sets ChartCode, reloads data, then lays out all twelve rows. The loop
            // itself removes nothing from ChartCanvas, so later passes add to what earlier passes
            // drew.
            for (int dik = 0; dik < 3; dik++)
            {

                if (dik == 0)
                {
                    // ChartCode is set before LoadChartData is called, so each pass is computed for its own
                    // chart code.
                    ChartCode = 0;
                    LoadChartData();

                    // Each aol row has 18 columns: the label pair and then eight item pairs. A row
                    // can therefore take eight matching bodies before ColumnOffset + 1 would pass
                    // column 17.
                    aol = new Byte[,]
				        {
					        { 118, 75, 113, 98, 113, 50, 125, 65, 125, 86, 125, 50, 113, 65, 113, 86, 125, 98},
					        {99, 64, 99, 84, 85, 58, 75, 64, 99, 74, 99, 52, 99, 92, 83, 72, 88, 80},
					        { 70, 90, 52, 99, 65, 75, 55, 89, 65, 99, 78, 99, 60, 82, 89, 99, 72, 82 },
					        {78, 119, 52, 110, 89, 110, 70, 127, 70, 110, 52, 127, 89, 127, 65, 119, 52, 119},
					        {68, 148, 52, 138, 78, 138, 62, 162, 65, 138, 57, 148, 89, 138, 78, 148, 70, 156},
					        {98, 166, 98, 186, 85, 181, 74, 173, 98, 176, 99, 147, 98, 156, 84, 162, 84, 170},
					        { 118, 166, 113, 140, 113, 187, 125, 156, 125, 176, 125, 187, 113, 156, 113, 176, 125, 140},
					        {140, 166, 140, 186, 150, 181, 158, 173, 140, 176, 140, 147, 140, 156, 151, 159, 154, 166},
					        {170, 148, 183, 138, 159, 138, 171, 162, 172, 138, 180, 148, 148, 138, 158, 148, 162, 156},
					        {160, 119, 185, 110, 148, 110, 168, 127, 168, 110, 185, 127, 148, 127, 170, 119, 180, 119},
					        {171, 90, 184, 99, 159, 99, 172, 75, 172, 99, 182, 90, 148, 99, 159, 90, 165, 82},
					        { 140, 75, 140, 52, 150, 57, 160, 64, 140, 64, 140, 92, 140, 84, 153, 69, 150, 77}
					        };
                }
                else if (dik == 1)
                {
                    ChartCode = 64;
                    LoadChartData();

                    aol = new Byte[,]
				        {
					        { 119, 30, 111, 24, 126, 24, 111, 38, 126, 38, 110, 30, 127, 30, 118, 38, 118, 24},
					        {83, 44, 97, 28, 57, 48, 74, 36, 95, 40, 74, 50, 84, 32, 65, 56, 66, 42},
					        { 34, 80, 48, 57, 37, 99, 46, 76, 53, 65, 42, 90, 30, 90, 40, 68, 27, 99},
					        {33, 120, 25, 110, 36, 110, 26, 128, 37, 128, 24, 120, 37, 120, 34, 128, 34, 110},
					        {35, 158, 27, 138, 48, 180, 53, 171, 42, 150, 47, 160, 38, 138, 30, 150, 40, 168},
					        {77, 204, 58, 191, 97, 210, 65, 182, 97, 198, 87, 208, 85, 194, 75, 189, 68, 198},
					        { 119, 207, 111, 200, 126, 200, 111, 214, 126, 214, 110, 207, 127, 207, 118, 214, 118, 200},
					        {172, 197, 140, 211, 180, 190, 172, 182, 160, 202, 141, 198, 152, 195, 163, 188, 152, 208},
					        {208, 150, 210, 138, 190, 180, 182, 172, 202, 160, 190, 160, 199, 138, 195, 150, 195, 170},
					        {210, 120, 201, 110, 212, 110, 201, 128, 212, 128, 201, 120, 214, 120, 210, 128, 210, 110},
					        {205, 80, 190, 57, 199, 99, 191, 78, 183, 65, 196, 88, 209, 91, 197, 68, 211, 99},
					        {170, 40, 181, 48, 140, 28, 172, 55, 140, 40, 153, 30, 152, 44, 163, 48, 160, 36}
					        };
                }
                else if (dik == 2)
                {
                    ChartCode = 63;
                    LoadChartData();
                    aol = new Byte[,]
				        {
					        { 119, 7, 111, 0, 126, 0, 111, 14, 126, 14, 110, 7, 127, 7, 118, 14, 118, 0},
					        {63, 16, 95, 3, 45, 28, 75, 21, 95, 16, 63, 29, 77, 10, 50, 38, 52, 21},
					        { 12, 70, 28, 45, 13, 98, 23, 70, 33, 56, 18, 86, 8, 84, 20, 57, 2, 98},
					        {8, 120, 1, 110, 11, 110, 1, 128, 12, 128, 0, 120, 13, 120, 10, 128, 10, 110},
					        {19, 180, 3, 138, 30, 196, 35, 188, 18, 156, 27, 172, 14, 138, 11, 165, 5, 151},
					        {57, 218, 40, 208, 96, 233, 48, 200, 96, 222, 80, 230, 81, 218, 65, 210, 68, 225},
					        { 119, 231, 111, 224, 126, 224, 111, 238, 126, 238, 110, 231, 127, 231, 118, 238, 118, 224},
					        {168, 225, 140, 233, 189, 211, 189, 200, 155, 230, 141, 223, 160, 218, 173, 210, 179, 220},
					        {230, 158, 233, 138, 208, 196, 203, 185, 218, 180, 210, 172, 222, 144, 218, 160, 225, 170},
					        {233, 120, 225, 110, 236, 110, 225, 128, 236, 128, 225, 120, 237, 120, 233, 128, 233, 110},
					        {228, 75, 208, 43, 225, 98, 215, 71, 204, 55, 220, 84, 232, 91, 221, 62, 216, 53},
					        {179, 18, 193, 28, 140, 3, 187, 38, 140, 15, 157, 6, 158, 21, 173, 28, 167, 13}
					        };
                }

                if (ChartCode == 62)
                {
                    currentSign = HouseOrder[1];
                }
                else
                {
                    currentSign = HouseSigns[0];
                }


                currentHouse = currentSign;


                ColumnOffset = 0;
                ItemCount = 0;
                ActiveMonth = HouseOrder[1];

                // Same row walk as DrawChartLayout, but every label and item position comes from
                // the single aol table, with no GetAspectType or table switch.
                for (rowIndex = 0; rowIndex < 12; rowIndex++)
                {
                    MatchCount = 0;
                    if (rowIndex == 0)
                    {
                        if (ChartMode == 1 || ChartMode == 4 || ChartMode == 5)
                        {
                            MatchCount = 1;
                        }
                    }

                    for (ColumnIndex = 1; ColumnIndex <= 12; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentSign)
                        {
                            MatchCount++;
                        }
                    }
                    ColumnIndex = 0;
                    // Label pair at columns 0 and 1 of this row.
                    lef = ToCanvasX(aol[rowIndex, ColumnIndex]);
                    lef1 = ToCanvasY(aol[rowIndex, ColumnIndex + 1]);


                    LabelPositions[rowIndex, 0] = lef;
                    LabelPositions[rowIndex, 1] = lef1;
                    TextBlock tx2 = new TextBlock();
                    tx2.Uid = "tx" + rowIndex.ToString();
                    tx2.Text = SignNames[currentSign - 1].ToString();
                    tx2.TextAlignment = TextAlignment.Center;
                    tx2.Foreground = new SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                    tx2.FontFamily = Metrics.ThemeFontFamily21;
                    tx2.FontSize = hfsz;
                    Canvas.SetLeft(tx2, lef);
                    Canvas.SetTop(tx2, lef1);
                    ChartCanvas.Children.Add(tx2);
                    ColumnOffset = 0;

                    for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            // The first match reads columns 2–3 and the eighth reads 16–17.
                            ColumnOffset = ColumnOffset + 2;

                            lef = ToCanvasX(aol[rowIndex, ColumnOffset]);
                            lef1 = ToCanvasY(aol[rowIndex, ColumnOffset + 1]);
                            ItemPositions[ColumnIndex, 0] = lef;
                            ItemPositions[ColumnIndex, 1] = lef1;
                            TextBlock stx = new TextBlock();
                            stx.Uid = rowIndex.ToString();
                            stx.Text = Labels[ColumnIndex];
                            stx.Uid = rowIndex.ToString();
                            stx.FontFamily = Metrics.ThemeFontFamily10;
                            stx.FontSize = fsz;
                            stx.TextAlignment = TextAlignment.Center;
                            stx.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                            Canvas.SetLeft(stx, lef);
                            Canvas.SetTop(stx, lef1);
                            ChartCanvas.Children.Add(stx);
                        }
                    }
                    currentHouse = currentHouse + 1;
                    if (currentHouse > 12)
                    {
                        currentHouse = currentHouse - 12;
                    }
                    ActiveMonth++;
                    if (ActiveMonth > 12)
                    {
                        ActiveMonth = ActiveMonth - 12;
                    }
                    // Same sign advance as DrawChartLayout, including the fallback to 0 for chart
                    // code 62.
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
        }


        /// <summary>
        /// Clears ChartCanvas and redraws it as a frame. It sets a background image for the active
        /// style, a centred heading across the full width, headings from PrnShannadiNm at bite row
        /// 0, and the values from CallShannadiChakra at bite row 1.
        /// </summary>
        internal void DrawChartFrame()
        {
            int[] shan;
            LeoCalc.Astrology a = new Astrology();
            // Fills shan, and one TextBlock per element is drawn at the end of the method.
            a.CallShannadiChakra(out shan);
            // Set before any brush below reads a colour from Palette.
            Palette = AppSettings.WebTheme;

            String query = "select chartstylename from chartstyle where active=1";

            // Name of the active style. An empty result falls back to style1.
            String charty = Convert.ToString(DBModule.GetExecuteScalar(query, "LeoMaster", true));

            if (charty == "")
            {
                charty = "style1";
            }

            
            // The path joins ChartFolder and the style name with no separator between them, so
            // ChartFolder must carry its own separator if one is needed. The image file is
            // tripap-Chakra.png in that folder.
            string a1 = AppSettings.InstallDirectory + "\\Database\\Images\\Charts\\" + ChartFolder + charty + "\\";
            
            // Cleared before anything is added, so this frame replaces whatever earlier draw calls
            // put on the canvas.
            ChartCanvas.Children.Clear();


            ImageBrush ib = new ImageBrush();

            ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(a1 + "tripap-Chakra.png"));

            ChartBorder.Background = ib;

            // Heading texts from the PrnShannadiNm resource template. Each entry takes the next
            // position pair in bite row 0.
            string[] str = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnShannadiNm"), ref Resources);

            // Row 0 holds x/y pairs for the str headings and row 1 holds pairs for the shan
            // values, six pairs each. More than six entries in either array would index past
            // column 11 and throw.
            Byte[,] bite = {
				{5, 125, 50, 35, 180, 35, 210, 125, 180, 230, 50, 230},
				{12, 110, 60, 25, 190, 20, 220, 110, 190, 215, 62, 215}
				};
                       
            ClipX = 0;
            ClipY = 0;
            BaseWidth = 250;
            BaseHeight = 250;

            // Margins 14 and 220 give RatioX and RatioY of 220 / 250 = 0.88.
            MarginLeft = Convert.ToSingle(14);
            MarginTop = Convert.ToSingle(Convert.ToInt32(14));
            MarginRight = Convert.ToSingle(220);
            MarginBottom = Convert.ToSingle(Convert.ToInt32(220));

            RatioX = MarginRight / BaseWidth;
            RatioY = MarginBottom / BaseHeight;

            int lef = 0;
            int lef1 = 0;


            // Only the first entry of the expanded PrnShannadiHead template is shown.
            String a2 = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnShannadiHead"), ref Resources)[0];

            lef = ToCanvasX(0);
            // The heading's top is base y 125, converted like the other positions.
            lef1 = ToCanvasY(Convert.ToInt32(125));

            // Same halfway rule as DrawChartLayout, using the smaller scale. The resulting fsz
            // serves both the heading and the str texts.
            double a3 = widthScale;
            if (heightScale < widthScale)
            {
                a3 = heightScale;
            }
            a3 = (a3 + 1) / 2;
            Int32 fsz = (Int32)((Metrics.ThemeFontSize10 + Padding) * a3);

            // The panel spans availableWidth from left 0, and the TextBlock inside is centred, so
            // the heading is centred horizontally whatever its length.
            var s1 = new StackPanel();

            s1.Width = availableWidth;

            TextBlock tx2 = new TextBlock();
                tx2.Text = a2;
                tx2.TextAlignment = TextAlignment.Center;
                tx2.Foreground = new SolidColorBrush(Palette.ThemeColor03);
                tx2.FontFamily = Metrics.ThemeFontFamily10;
                tx2.FontSize = fsz;

                s1.Children.Add(tx2);

                Canvas.SetLeft(s1, 0);
                Canvas.SetTop(s1, lef1);
                ChartCanvas.Children.Add(s1);

                // zou steps by 2 per entry to walk the x/y pairs: entry 0 reads columns 0–1 and
                // entry 2 reads 4–5.
                Byte zou = 0;


                for (rowIndex = 0; rowIndex < str.Length; rowIndex++)
                {
                    lef = ToCanvasX(bite[0, zou]);
                    lef1 = ToCanvasY(bite[0, zou + 1]);
                    tx2 = new TextBlock();
                    tx2.Uid = "tx" + rowIndex.ToString();
                    tx2.Text = str[rowIndex];
                    tx2.TextAlignment = TextAlignment.Center;
                    tx2.Foreground = new SolidColorBrush(Palette.ThemeColor05);
                    tx2.FontFamily = Metrics.ThemeFontFamily10;
                    tx2.FontSize = fsz;
                    Canvas.SetLeft(tx2, lef);
                    Canvas.SetTop(tx2, lef1);
                    ChartCanvas.Children.Add(tx2);
                    zou += 2;
                }

                // Reset so the shan values start at the first pair of bite row 1.
                zou = 0;

                for (rowIndex = 0; rowIndex < shan.Length; rowIndex++)
                {
                    lef = ToCanvasX(bite[1, zou]);
                    lef1 = ToCanvasY(bite[1, zou + 1]);
                    tx2 = new TextBlock();
                    tx2.Uid = "tx" + rowIndex.ToString();
                    tx2.Text = shan[rowIndex].ToString();
                    tx2.TextAlignment = TextAlignment.Center;
                    tx2.Foreground = new SolidColorBrush(Palette.ThemeColor10);
                    tx2.FontFamily = Metrics.ThemeFontFamily21;
                    // FontSizeValue is not computed in this method; it holds the value last stored
                    // in the field, for example by DrawChartLayout.
                    tx2.FontSize = FontSizeValue;
                    Canvas.SetLeft(tx2, lef);
                    Canvas.SetTop(tx2, lef1);
                    ChartCanvas.Children.Add(tx2);
                    zou += 2;
                }
        }


        public double GetChartWidth()
        {
            return availableWidth;
        }

        /// <summary>
        /// Sizes the control, canvas and border together and updates widthScale. For example, 500
        /// gives 500 / 250 = 2.0, which the draw methods turn into their font scale.
        /// </summary>
        public void SetChartWidth(double tny1)
        {
            availableWidth = tny1;
            Width = availableWidth;
            ChartCanvas.Width = availableWidth;
            ChartBorder.Width = availableWidth;
            widthScale = availableWidth / 250;
            
        }
        public double GetChartHeight()
        {
            return availableHeight;
        }
        /// <summary>
        /// Like SetChartWidth, but it also overwrites storedHeight, so a value set earlier through
        /// SetStoredHeight is replaced.
        /// </summary>
        public void SetChartHeight(double tny1)
        {

            availableHeight = tny1;
            storedHeight = availableHeight;
            Height = availableHeight;
            ChartCanvas.Height = availableHeight;
            ChartBorder.Height = availableHeight;
            heightScale = availableHeight / 250;
        }
        /// <summary>
        /// Scales of the chart size to the 250-unit base of the position tables, as the size
        /// setters above set them.
        /// </summary>
        private void CalculateScale()
        {
            widthScale = availableWidth / 250;
            heightScale = availableHeight / 250;
        }
        /// <summary>
        /// offsetX and offsetY are only stored and returned by these accessors.
        /// </summary>
        public double GetMarginX()
        {
            return offsetX;
        }
        public void SetMarginX(double tny1)
        {
            offsetX = tny1;
        }
        public double GetMarginY()
        {
            return offsetY;
        }
        public void SetMarginY(double tny1)
        {
            offsetY = tny1;
        }
        /// <summary>
        /// storedHeight is also written by SetChartHeight, so this returns whichever of the two set
        /// it last.
        /// </summary>
        public double GetStoredHeight()
        {
            return storedHeight;
        }
        public void SetStoredHeight(double tny1)
        {
            storedHeight = tny1;
        }
    }
}
