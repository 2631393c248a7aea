/*
 * Builds two print layouts for a fixed page as WPF grids that list favourable gemstones and
 * per-planet remedies. Each method first derives a scale from the target box through
 * ComputeScaledLayout and caps it at MaxScale for font sizes. It then fills an inner grid row by
 * row with TextBlocks whose text comes from resource-string arrays, indexed by byte codes returned
 * from the Remedies and Dashas calculators. The inner grid is placed in a Viewbox, which sits in
 * an outer positioned grid appended to fixedPage. Both methods overwrite shared fields such as the
 * font sizes, columnHeaders, DetailTexts and FavStoneNames, so the last one to run leaves its
 * values there.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using System.Windows.Automation;
using System.Printing;
using LeoCalc;
using System.Resources;


namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Lays out the wide four-column version inside the box whose position and size the caller
        /// passes. It shows a block of favourable gems with their areas, an optional list of
        /// further gems, and then a remedies table with a two-row header and three rows for each of
        /// seven planets. Column widths grow with the uncapped ScaleFactor, while font sizes use
        /// the value capped at MaxScale.
        /// </summary>
        private void BuildLayout3(double left, double right, double top,
                                 double bottom, double width, double height)
        {
            // BaseOffset is cleared before ComputeScaledLayout runs, so a value an earlier layout
            // left in this shared field does not carry into this one.
            BaseOffset = 0;
            // ScaleFactor is read right after this call, so the call must come before any size,
            // width or font is derived.
            ComputeScaledLayout(width, height);
            double XPosition = ToPageX(left);
            double YPosition = ToPageY(top);
            // Fonts use the scale capped at MaxScale. With ScaleFactor 3 and MaxScale 2, text is
            // sized at twice its base while the columns below still widen threefold.
            double ZoomFactor = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                ZoomFactor = MaxScale;
            }

            // Each size is (base + Padding) times the capped zoom, truncated toward zero by the
            // int cast. For example, base 12, Padding 2 and zoom 1.25 give 14 × 1.25 = 17.5, which
            // is stored as 17.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * ZoomFactor);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * ZoomFactor);
            LabelFontSize = (int)((labelBaseSize + Padding) * ZoomFactor);
            TitleFontSize = (int)((baseTitleSize + Padding) * ZoomFactor);
            ValueFontSize = (int)((valueBaseSize + Padding) * ZoomFactor);

            new DegreeFormatter();
            // Ten slots: index 0 holds the heading text from the GemsOptNm resource, and indexes 1
            // to 9 are filled from the dasha calculation below.
            columnHeaders = new string[10];

            System.Windows.Controls.Grid grid1 = new System.Windows.Controls.Grid();
            // ExpandResourceTemplate turns each resource string into an array, and the code below
            // indexes these arrays directly, so they must be long enough for every code the
            // calculators return.
            columnHeaders[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("GemsOptNm"), ref Resources)[0];
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourableGems"), ref Resources);
            FavStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);

            // The inner grid gets the box size times widthScale and heightScale. The outer grid
            // below is given the same size.
            grid1.Width = width * widthScale;
            grid1.Height = height * heightScale;

            string Start_date;
            System.Windows.Controls.ColumnDefinition coldef;

            coldef = new System.Windows.Controls.ColumnDefinition();
            // Fixed widths of 100, 80, 60 and 400 units times ScaleFactor, so ScaleFactor 1.5
            // gives 150, 120, 90 and 600. Column 0 holds labels, columns 1 and 2 hold names
            // (spanned together in the gem block), and column 3 holds the longer lists.
            coldef.Width = new System.Windows.GridLength(100 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

            coldef = new System.Windows.Controls.ColumnDefinition();
            coldef.Width = new System.Windows.GridLength(80 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

            coldef = new System.Windows.Controls.ColumnDefinition();
            coldef.Width = new System.Windows.GridLength(60 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

            coldef = new System.Windows.Controls.ColumnDefinition();
            coldef.Width = new System.Windows.GridLength(400 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

            System.Windows.Controls.TextBlock textBlock;

            // gridRow is the zero-based index of the last row added. It starts at -1 so the first
            // increment yields row 0, and gridRow + 1 is the row count at the end.
            int gridRow = -1;

            /////////////////////////////////////////////////////////PAGE/////////////////////////////////////
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            // The outer grid has a single cell that holds the Viewbox.
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = Stretch.Uniform;


            // Only left and top pass through ToPageX and ToPageY; right and bottom are used as
            // given.
            grid.Margin = new Thickness(XPosition, YPosition, right, bottom);            
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;

            grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;


            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            // This Fill setting replaces the Uniform set when the Viewbox was created, so the
            // table is stretched separately in width and height to fill the cell.
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;


            // The Dashas instance is stored in a field, not a local.
            dashaCalculator = new LeoCalc.Dashas();

            double[] DashaBound;
            int DashaPos =0;

            int cnt = 21;
            int dasha_con;

            // CallDashaCalc fills DashaBound; only its odd entries from index 21 onward are read
            // here.
            dashaCalculator.CallDashaCalc(0, 0, 1, 0, out DashaBound, out DashaPos);


            // Nine headers: cnt takes 21, 23, ..., 37. Each DashaBound value at those indexes is
            // truncated to an int and used as an index into planetNames.
            for (dasha_con = 1; dasha_con <= 9; dasha_con++)
            {
                columnHeaders[dasha_con] = planetNames[(int)DashaBound[cnt]];
                cnt = cnt + 2;
            }

            string[] Row_Titles;
            byte Planet;
            byte[] Remedy_Gems;
            string[] Remedy_Names;
            byte Dress_color;
            string Metal_name;
            byte Day_val;
            byte[] Imag;
            byte[] Time;
            byte Dg_Flag;

            // DashaGems fills a jagged table whose rows hold a stone code in element 0 and area
            // codes in elements 1 to 3. Its return value is used below as the highest row index
            // read, and rows 3 and above are printed only when it exceeds 2.
            Remedies Remedies1 = new Remedies();
            byte[][] Days_rem_tbl;
            int Gems_rem_tbl = Remedies1.DashaGems(out Days_rem_tbl);

            // Handles table rows 0 to 2. The guard on my_row is true on every pass, so a new grid
            // row and its label are added before the stone code is checked.
            for (byte my_row = 0; my_row < 3; my_row++)
            {

                if (my_row < 3)
                {
                    grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    gridRow++;

                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.FontSize = LabelFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily03;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                   
                    System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.Text = DetailTexts[my_row];
                    grid1.Children.Add(textBlock);
                }

                // Stone code 8 ends the block. The label for this row is already on the grid, but
                // no stone or areas follow, and the remaining rows of this block are skipped.
                if (Days_rem_tbl[my_row][0] == 8)
                {
                    break;
                }

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);

                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // The stone code indexes FavStoneNames; the text spans columns 1 and 2.
                textBlock.Text = FavStoneNames[Days_rem_tbl[my_row][0]];
                grid1.Children.Add(textBlock);

                Start_date = string.Empty;
                // Area codes of 0 are skipped. Each other code adds its name followed by Separator
                // and a space.
                for (byte Tom_con = 1; Tom_con <= 3; Tom_con++)
                {
                    if (Days_rem_tbl[my_row][Tom_con] > 0)
                    {
                        Start_date = Start_date + FavorableAreaNames[Days_rem_tbl[my_row][Tom_con]];
                        Start_date = Start_date + Separator + " ";
                    }
                }

                // Drops the last two characters, which are the trailing Separator and space when
                // Separator is one character. For example, names X and Y with a comma give "X, Y,
                // " and then "X, Y".
                Start_date = Start_date.Substring(0, Start_date.Length - 2);

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); 
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 3);

                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Text = Start_date;
                grid1.Children.Add(textBlock);
            }

            // Further gems: a label row is added, and table index 3 shares it, while each later
            // index up to Gems_rem_tbl gets a row of its own. With Gems_rem_tbl 5, indexes 3, 4
            // and 5 fill three grid rows, the first one beside the label.
            if (Gems_rem_tbl > 2)
            {
                grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                gridRow++;

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                // The label text is element 1 of the expanded resource, followed by TimeSeparator.
                textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourabllepoints2"), ref Resources)[1] + TimeSeparator;
                grid1.Children.Add(textBlock);
            

            // Reads table rows 3 up to Gems_rem_tbl inclusive, producing the same stone and area
            // text as the first block.
            for (int Tom_con = 3; Tom_con <= Gems_rem_tbl; Tom_con++)
            {

                if (Tom_con > 3)
                {
                    grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    gridRow++;
                }

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
              
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Table row Tom_con supplies the stone code, and the text spans columns 1 and 2 as
                // in the first block.
                textBlock.Text = FavStoneNames[Days_rem_tbl[Tom_con][0]];
                grid1.Children.Add(textBlock);

                Start_date = string.Empty;
                for (byte Dummy_Con = 1; Dummy_Con <= 3; Dummy_Con++)
                {
                    if (Days_rem_tbl[Tom_con][Dummy_Con] > 0)
                    {
                        Start_date = Start_date + FavorableAreaNames[Days_rem_tbl[Tom_con][Dummy_Con]];
                        Start_date = Start_date + Separator + " ";
                    }
                }
                // Same trimming of the trailing separator and space as in the first block.
                Start_date = Start_date.Substring(0, Start_date.Length - 2);


                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 3);
                
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Text = Start_date;
                grid1.Children.Add(textBlock);
                }
            }

            ////----------------------------Remedies of Dasha----------------------------------------------//

            string[] Planet_rem_head = AppSettings.ExpandResourceTemplate(Resources.GetString("tPrintDashaRemedies"), ref Resources);

            // DetailTexts is reassigned here. From this point it holds the parts of the column 3
            // header, not the gem labels used above.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lRemDashaPlanets"), ref Resources);
            CerealNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstCerealsNm"), ref Resources);
            LiquidNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstLiquidsNm"), ref Resources);
            ItemNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstItemNm"), ref Resources);

            //Header Row,
            grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            // Two rows are added for the header, and each header cell spans both of them.
            gridRow++;
            grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            gridRow++;

            string[] Temp_Tom2;

            // Headers for columns 0 to 2 come from Planet_rem_head elements 0 to 2.
            for (byte Tom_con = 0; Tom_con < 3; Tom_con++)
            {
                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08; 
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); 
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                // gridRow - 1 is the first of the two header rows just added.
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow - 1);
                System.Windows.Controls.Grid.SetRowSpan(textBlock, 2);
                System.Windows.Controls.Grid.SetColumn(textBlock, Tom_con);

                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Text = Planet_rem_head[Tom_con];
                grid1.Children.Add(textBlock);
            }

            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            System.Windows.Controls.Grid.SetRow(textBlock, gridRow - 1);
            System.Windows.Controls.Grid.SetRowSpan(textBlock, 2);
            System.Windows.Controls.Grid.SetColumn(textBlock, 3);
           
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // textBlock1 refers to the same column 3 header object, which is added to the grid
            // once its text is set.
            System.Windows.Controls.TextBlock textBlock1 = textBlock;
            string Dummy_cnt;


            string[] Planet_rem = new string[13];
                // The column 3 header joins DetailTexts 0 to 3, each with its final character cut
                // off, placing a space, DateSeparator and a space between them. Each of these four
                // strings must be non-empty for the Substring calls.
                Planet_rem[0] = DetailTexts[0].Substring(0, DetailTexts[0].Length - 1);
                Planet_rem[1] = " ";
                Planet_rem[2] = DateSeparator;
                Planet_rem[3] = " ";
                Planet_rem[4] = DetailTexts[1].Substring(0, DetailTexts[1].Length - 1);
                Planet_rem[5] = " ";
                Planet_rem[6] = DateSeparator;
                Planet_rem[7] = " ";
                Planet_rem[8] = DetailTexts[2].Substring(0, DetailTexts[2].Length - 1);
                Planet_rem[9] = " ";
                Planet_rem[10] = DateSeparator;
                Planet_rem[11] = " ";
                Planet_rem[12] = DetailTexts[3].Substring(0, DetailTexts[3].Length - 1);
                textBlock1.Text = string.Concat(Planet_rem);
                grid1.Children.Add(textBlock);

            Dummy_cnt = "";
            // One block of three rows for each code 1 to 7. Each pass asks CallDashaRemediesCalc
            // for that code's planet index, row titles, gem codes, names, colour code, metal, day
            // code, item codes and time codes.
            for (byte Tom_con = 1; Tom_con < 8; Tom_con++)
                {

                Remedies1.CallDashaRemediesCalc(Tom_con, out Planet, out Row_Titles, out Remedy_Gems, out Remedy_Names, out Dress_color, out Metal_name, out Day_val,
                  out Imag, out Time);

                // Weekday lookup with nine slots: codes 0 to 6 map straight to WeekdayNames, while
                // Day_val 7 reuses entry 6 and Day_val 8 reuses entry 2.
                Temp_Tom2 = new string[9];
                for (byte day_con = 0; day_con < 7; day_con++)
                {
                    Temp_Tom2[day_con] = WeekdayNames[day_con];
                }
                Temp_Tom2[7] = WeekdayNames[6];
                Temp_Tom2[8] = WeekdayNames[2];
               

                // Tom_con2 picks the row within the block. Row 0 shows the planet name and the
                // colour with metal, row 1 a row title with the day and items, and row 2 a row
                // title with the three time names.
                for (byte Tom_con2 = 0; Tom_con2 < 3; Tom_con2++)
                {
                    grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    gridRow++;

                    //Column 1---,planetlevel
                    if (Tom_con2 ==0)
                    {
                        textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = LabelFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily03; 
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); 
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03); 
                        System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                        System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                       
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                       textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                        // Planet is used directly as an index into planetNames.
                        textBlock.Text = planetNames[Planet];
                        grid1.Children.Add(textBlock);
                    }
                    else
                    {
                        textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = ValueFontSize;
                       textBlock.FontFamily = Fonts.ThemeFontFamily21;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); 
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                        System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // Rows 1 and 2 show Row_Titles entries 0 and 1, so Row_Titles needs at
                        // least two entries.
                        textBlock.Text = Row_Titles[Tom_con2 - 1];
                        grid1.Children.Add(textBlock);
                    }

                    //Column 2----,Name

                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.FontSize = bodyFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    // Column 1 shows this row's gem from Remedy_Gems and column 2 the matching
                    // entry of Remedy_Names. Both arrays are read at indexes 0 to 2.
                    textBlock.Text = FavStoneNames[Remedy_Gems[Tom_con2]];
                    grid1.Children.Add(textBlock);

                    //Column 3---,TranslvelName

                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.FontSize = ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                    System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 2);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.Text = Remedy_Names[Tom_con2];
                    grid1.Children.Add(textBlock);

                    if (Tom_con2 == 0)
                    {
                        // Two Runs share one TextBlock so that the DashaTypeNames entry chosen by
                        // Dress_color and the bracketed metal name can carry different fonts and
                        // sizes.
                        textBlock = new System.Windows.Controls.TextBlock();
                        System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                        System.Windows.Controls.Grid.SetColumn(textBlock, 3);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        
                        System.Windows.Documents.Run Temp_Run;

                        Temp_Run = new System.Windows.Documents.Run();
                        Temp_Run.FontSize = bodyFontSize;
                        Temp_Run.FontFamily = Fonts.ThemeFontFamily05;
                        Temp_Run.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        Temp_Run.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        Temp_Run.Text = DashaTypeNames[Dress_color];
                        Temp_Run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.Inlines.Add(Temp_Run);

                        Temp_Run = new System.Windows.Documents.Run();
                        Temp_Run.FontFamily = Fonts.ThemeFontFamily21;
                        Temp_Run.Text = " (" + Metal_name + ")";
                        Temp_Run.FontSize = ValueFontSize;
                        Temp_Run.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        Temp_Run.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        Temp_Run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.Inlines.Add(Temp_Run);

                        grid1.Children.Add(textBlock);
                    }
                    else if (Tom_con2 == 1)
                    {

                        // Builds the list from Imag 0 to 4: cereal, three items, then liquid.
                        // Entries are separated by Separator and a space, with no trailing
                        // separator. The loop adds a separator after items 0 and 1 only, and the
                        // separator after the last item is added before the liquid.
                        Dummy_cnt = "";
                        Dummy_cnt = Dummy_cnt + CerealNames[Imag[0]];
                        Dummy_cnt = Dummy_cnt + Separator + " ";
                        for (Dg_Flag = 0; Dg_Flag < 3; Dg_Flag++)
                        {
                            Dummy_cnt = Dummy_cnt + ItemNames[Imag[Dg_Flag + 1]];
                            if (Dg_Flag != 2)
                            {
                                Dummy_cnt = Dummy_cnt + Separator + " ";
                            }
                        }

                        Dummy_cnt = Dummy_cnt + Separator + " ";
                        Dummy_cnt = Dummy_cnt + LiquidNames[Imag[4]];

                        textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                       System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                        System.Windows.Controls.Grid.SetColumn(textBlock, 3);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // The weekday is joined to the list by Separator alone, with no space.
                        textBlock.Text = Temp_Tom2[Day_val] + Separator + Dummy_cnt;
                       
                        grid1.Children.Add(textBlock);
                    }
                    else if (Tom_con2 == 2)
                    {

                        // Takes three time codes from Time 0 to 2, each used as an index into
                        // FavorableAreaNames. Zero codes are not filtered here, unlike in the gem
                        // blocks.
                        Dummy_cnt = "";
                        Dummy_cnt = Dummy_cnt + FavorableAreaNames[Time[0]];
                        Dummy_cnt = Dummy_cnt + Separator + " ";
                        Dummy_cnt = Dummy_cnt + FavorableAreaNames[Time[1]];
                        Dummy_cnt = Dummy_cnt + Separator + " ";
                        Dummy_cnt = Dummy_cnt + FavorableAreaNames[Time[2]];


                        textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                        System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                        System.Windows.Controls.Grid.SetColumn(textBlock, 3);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.Text = Dummy_cnt;
                       
                        grid1.Children.Add(textBlock);
                    }
                }
            }

            // Markers, lines and the Border are added only when ShowBorder is set; otherwise the
            // bare grid goes straight into the Viewbox.
            if (ShowBorder == true)
            {
                System.Windows.Controls.Border b = new System.Windows.Controls.Border();
                b.BorderThickness = new Thickness(1, 1, 1, 1);
                b.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                b.CornerRadius = new CornerRadius(BorderCornerRadius);

                // Each helper receives grid1 by reference along with column ranges and mergeVal or
                // mergeVal + 1. AddColumnLines gets gridRow + 1, the total row count, while the
                // second AddDividers call gets gridRow, the last row index.
                int mergeVal = 3;
                int[] ColStarColEnd = new int[2];
                ColStarColEnd[0] = 0;
                ColStarColEnd[1] = 2;
                AddMarkers(ref grid1, 0, ColStarColEnd, mergeVal);
                AddColumnLines(ref grid1, 3, gridRow + 1, mergeVal);
                AddDividers(ref grid1, 0, mergeVal + 1, 2);
                AddDividers(ref grid1, 5, mergeVal + 1, Convert.ToInt32(gridRow));
                int[] StarColEnd = new int[2];
                StarColEnd[0] = 2;
                StarColEnd[1] = 4;
                AddVerticalLines(ref grid1, StarColEnd, mergeVal + 1, 2);

                // The Border wraps the grid, and the Viewbox then holds the Border.
                b.Child = grid1;
                viewbox.Child = b;
            }
            else
            {
                viewbox.Child = grid1;
            }

            // The positioned outer grid is appended to fixedPage, so each call adds one more
            // element to the page.
            grid.Children.Add(viewbox);
            fixedPage.Children.Add(grid);
        }
        /// <summary>
        /// Lays out a two-column version: a centred title spanning both columns, then up to three
        /// gems, each given two rows with the stone name on the first and its area names on the
        /// second. ValueFontSize is not recomputed here. The count returned by DashaGems is not
        /// used, so only table rows 0 to 2 are read.
        /// </summary>
        private void BuildCompactLayout(double left, double right, double top,
                                 double bottom, double width, double height)
        {
            BaseOffset = 0;
            // Scale, position and capped zoom follow the same steps as the wide layout, and the
            // four shared font sizes set here are overwritten.
            ComputeScaledLayout(width, height);
            double XPosition = ToPageX(left);
            double YPosition = ToPageY(top);
            double ZoomFactor = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                ZoomFactor = MaxScale;
            }

            bodyFontSize = (int)((BaseBodyFontSize + Padding) * ZoomFactor);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * ZoomFactor);
            LabelFontSize = (int)((labelBaseSize + Padding) * ZoomFactor);
            TitleFontSize = (int)((baseTitleSize + Padding) * ZoomFactor);

            new DegreeFormatter();
            columnHeaders = new string[10];

            System.Windows.Controls.Grid grid1 = new System.Windows.Controls.Grid();
            columnHeaders[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("GemsOptNm"), ref Resources)[0];
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourableGems"), ref Resources);
            FavStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);

            grid1.Width = width * widthScale;
            grid1.Height = height * heightScale;

            string Start_date;
            System.Windows.Controls.ColumnDefinition coldef;

            coldef = new System.Windows.Controls.ColumnDefinition();
            // Columns of 100 and 250 units times ScaleFactor: labels on the left, and stone and
            // area text on the right.
            coldef.Width = new System.Windows.GridLength(100 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

            coldef = new System.Windows.Controls.ColumnDefinition();
            coldef.Width = new System.Windows.GridLength(250 * ScaleFactor);
            grid1.ColumnDefinitions.Add(coldef);

           


            System.Windows.Controls.TextBlock textBlock;
            int gridRow = -1;

            // Row 0 is created before the title so the title can span it together with the row
            // added next.
            grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            gridRow++;


            /////////////////////////////////////////////////////////PAGE/////////////////////////////////////
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = Stretch.Uniform;


            grid.Margin = new Thickness(XPosition, YPosition, right, bottom);
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;

            grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;


            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;


            dashaCalculator = new LeoCalc.Dashas();

            double[] DashaBound;
            int DashaPos = 0;

            int cnt = 21;
            int dasha_con;

            dashaCalculator.CallDashaCalc(0, 0, 1, 0, out DashaBound, out DashaPos);


            // Headers 1 to 9 come from the odd DashaBound indexes 21 to 37, as in the wide layout;
            // only header 0 is shown below.
            for (dasha_con = 1; dasha_con <= 9; dasha_con++)
            {
                columnHeaders[dasha_con] = planetNames[(int)DashaBound[cnt]];
                cnt = cnt + 2;
            }

            Remedies Remedies1 = new Remedies();
            byte[][] Days_gem_tbl2;

            // Only the table is used. The return value is dropped, so table rows beyond index 2
            // are not shown.
            Remedies1.DashaGems(out Days_gem_tbl2);

            
            grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            gridRow++;
   
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.FontSize = TitleFontSize;            
            textBlock.FontFamily = Fonts.ThemeFontFamily06; 
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06); 
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            // The title sits at gridRow - 1 and spans two rows and both columns, which covers rows
            // 0 and 1.
            System.Windows.Controls.Grid.SetRow(textBlock, gridRow - 1);
            System.Windows.Controls.Grid.SetRowSpan(textBlock, 2);
            System.Windows.Controls.Grid.SetColumn(textBlock, 0);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;

            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Text = columnHeaders[0];
            grid1.Children.Add(textBlock);


            // Each pass increments gridRow while adding one row, adds a second row without
            // incrementing, and increments again after the area text lands on that second row.
            // Starting from gridRow 1, gem 0 uses rows 2 and 3, gem 1 rows 4 and 5, and gem 2 rows
            // 6 and 7, leaving gridRow at 7.
            for (byte Tom_con = 0; Tom_con < 3; Tom_con++)
            {                
                if (Tom_con < 3)
                {
                    grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    gridRow++;

                    grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.FontSize = LabelFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily03; 
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); 
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                    System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                   
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.Text = DetailTexts[Tom_con];
                    grid1.Children.Add(textBlock);
                }

                // On stone code 8 the loop stops with the label placed and both rows of the pair
                // already added, but gridRow is left on the first of them. gridRow + 1 is then one
                // less than the row count.
                if (Days_gem_tbl2[Tom_con][0] == 8)
                {
                    break;
                }


                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                System.Windows.Controls.Grid.SetRow(textBlock, gridRow);
                System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Text = FavStoneNames[Days_gem_tbl2[Tom_con][0]];
                grid1.Children.Add(textBlock);


                Start_date = string.Empty;
                // All three area codes are used, including any zero, and joined by Separator alone
                // with none after the last. For example, names X, Y and Z with a comma give
                // "X,Y,Z".
                for (byte Dummy_Con = 1; Dummy_Con <= 3; Dummy_Con++)
                {
                    Start_date = Start_date + FavorableAreaNames[Days_gem_tbl2[Tom_con][Dummy_Con]];
                   
                    if (Dummy_Con < 3)
                    {
                        Start_date = Start_date + Separator;
                    }
                }


                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05); 

                // The areas go one row below the stone name in the same column, and gridRow then
                // moves onto that row.
                System.Windows.Controls.Grid.SetRow(textBlock, gridRow + 1);
                System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.Text = Start_date;
                grid1.Children.Add(textBlock);
                gridRow++;
            }
            // The Border is created and wraps the grid in every case; ShowBorder only decides
            // whether it gets a visible thickness, brush and rounded corners.
            System.Windows.Controls.Border b = new System.Windows.Controls.Border();
            if (ShowBorder == true)
            {

                b.BorderThickness = new Thickness(1, 1, 1, 1);
                b.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                b.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // Unlike the wide layout, column lines, vertical lines and dividers are added whether
            // or not ShowBorder is set. They use mergeVal 1, gridRow + 1 as the row count and
            // column 1 for the vertical line.
            int mergeVal = 1;
            AddColumnLines(ref grid1, 2, gridRow + 1, mergeVal);


            int[] ColStarColEnd = new int[1];
            ColStarColEnd[0] = 1;
            AddVerticalLines(ref grid1, ColStarColEnd, mergeVal + 1, 1);
            AddDividers(ref grid1, 2, mergeVal + 1, gridRow);

            b.Child = grid1;
            viewbox.Child = b; 

            grid.Children.Add(viewbox);
            // Adds the positioned grid to fixedPage as the last step, one element per call.
            fixedPage.Children.Add(grid);


        }

    }
}
