/*
 * Lays out a fixed-page table of the twelve houses as a WPF Grid of seven columns and fourteen
 * rows, then places it on fixedPage. BuildHouseGrid first resets BaseOffset and runs
 * ComputeScaledLayout, converts the left and top edges to page units, and derives the shared
 * font-size fields from ScaleFactor capped at MaxScale. It fills two header rows from the
 * tLKHousePosition and tLKHouseStatus resource templates, then one row per house from constant
 * index tables into planetNames2 and from the status bytes returned by
 * LeoCalc.LalKitab.CallLkHouseStatus. The finished grid gets lines from AddColumnLines,
 * AddVerticalLines and AddDividers and is nested in a Border, a Viewbox and a host Grid.
 */
namespace SolvoTix {
    
    
    /// <summary>
    /// LeoPrint
    /// </summary>
    public sealed partial class LeoPrint : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector {
        #region Drawing LalKitab Page
        
        /// <summary>
        /// Builds the Lal Kitab house table on the page.
        /// </summary>
        private void BuildHouseGrid(double left, double right, double top, double bottom, double pageWidth, double pageHeight) {
            // The edges are copied into locals; left and top go through ToPageX and ToPageY below,
            // while right and bottom are used exactly as passed in for the host grid's margin.
            double leftEdge = left;
            double rightEdge = right;
            double bottomEdge = bottom;
            
            #region Initializing Page Items.
            
            //Row and column counter.
            BaseOffset = 0;
            
            //Figuring out font sizes depending on paper size.
            ComputeScaledLayout(pageWidth, pageHeight);
            
            //Applying Deep Margins
            double marginLeft = ToPageX(leftEdge);
            // marginLeft and marginTop become the left and top parts of hostGrid's Margin further
            // down, and run after ComputeScaledLayout so any layout state it sets for this page
            // size is already in place.
            double marginTop = ToPageY(top);
            #endregion
            
            #region Drawing Page
            // Fonts scale with ScaleFactor but never beyond MaxScale, so on large paper the text
            // stops growing while the column widths, which use ScaleFactor directly, keep
            // widening.
            double fontScale = ScaleFactor;
            
            if (ScaleFactor > MaxScale) {
                fontScale = MaxScale;
            }
            
            // Each size is (base + Padding) times the capped scale, truncated toward zero by the
            // int cast: with a base of 10, Padding of 2 and a scale of 1.45 the size is (int)17.4
            // = 17. These are class members, so the values stay set after this method returns.
            bodyFontSize = ((int)(((BaseBodyFontSize + Padding) 
                        * fontScale)));
            
            HeaderFontSize = ((int)(((BaseHeaderFontSize + Padding) 
                        * fontScale)));
            
            LabelFontSize = ((int)(((labelBaseSize + Padding) 
                        * fontScale)));
            
            TitleFontSize = ((int)(((baseTitleSize + Padding) 
                        * fontScale)));
            
            ValueFontSize = ((int)(((valueBaseSize + Padding) 
                        * fontScale)));
            
            // pageGrid is the table itself; it gets the page size scaled by widthScale and
            // heightScale, the same size given to hostGrid.
            global::System.Windows.Controls.Grid pageGrid = new global::System.Windows.Controls.Grid();
            pageGrid.Width = (pageWidth * widthScale);
            pageGrid.Height = (pageHeight * heightScale);
            global::System.Windows.Controls.ColumnDefinition columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            // Seven fixed columns whose base widths are 85, 89, 89, 114, 85, 89 and 89, totalling
            // 640; with ScaleFactor 1.5 they add up to 960. Column indexes 0 to 6 created here are
            // the only ones used by the SetColumn calls below.
            columnDefinition.Width = new global::System.Windows.GridLength((85 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((89 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((89 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((114 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((85 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((89 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new global::System.Windows.Controls.ColumnDefinition();
            columnDefinition.Width = new global::System.Windows.GridLength((89 * ScaleFactor));
            pageGrid.ColumnDefinitions.Add(columnDefinition);
            global::System.Windows.Controls.TextBlock textBlock;
            // Starting at -1 means the first increment puts the first header row at index 0.
            int rowIndex = -1;
            // hostGrid has a single row and column whose one cell holds the Viewbox; its Margin
            // positions the whole table on the page.
            global::System.Windows.Controls.Grid hostGrid = new global::System.Windows.Controls.Grid();
            hostGrid.RowDefinitions.Add(new global::System.Windows.Controls.RowDefinition());
            hostGrid.ColumnDefinitions.Add(new global::System.Windows.Controls.ColumnDefinition());
            global::System.Windows.Controls.Viewbox viewbox = new global::System.Windows.Controls.Viewbox();
            hostGrid.Margin = new global::System.Windows.Thickness(marginLeft, marginTop, rightEdge, bottomEdge);
            hostGrid.Width = (pageWidth * widthScale);
            hostGrid.Height = (pageHeight * heightScale);
            hostGrid.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Stretch;
            global::System.Windows.Controls.Grid.SetRow(viewbox, 0);
            global::System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Left;
            // Stretch.Fill makes the Viewbox scale the bordered table to the full space it gets in
            // each direction independently, so the table's width-to-height ratio can change.
            viewbox.Stretch = global::System.Windows.Media.Stretch.Fill;
            byte[] houseStatus;
            LeoCalc.LalKitab lalKitab = new LeoCalc.LalKitab();
            // A new LalKitab instance is created on each call. houseStatus is read below as
            // houseStatus[house] for house 1 to 12, so it needs at least 13 entries; entry 0 is
            // not read here, and a shorter array throws IndexOutOfRangeException inside the loop.
            lalKitab.CallLkHouseStatus(out houseStatus);
            // The next four tables hold 12 entries each and are read at [house - 1]; every value
            // is an index into planetNames2. column2Planets gives the main name for column 2 and
            // column2ExtraPlanets a second one, where 0 means there is none.
            byte[] column2Planets = new byte[] {
                    1,
                    5,
                    3,
                    2,
                    5,
                    4,
                    6,
                    3,
                    5,
                    7,
                    7,
                    5};
            byte[] column2ExtraPlanets = new byte[] {
                    0,
                    0,
                    0,
                    0,
                    0,
                    9,
                    4,
                    7,
                    0,
                    0,
                    0,
                    8};
            // Names for column 1, read at [house - 1] like the column 2 tables.
            byte[] column1Planets = new byte[] {
                    3,
                    6,
                    4,
                    2,
                    1,
                    4,
                    6,
                    3,
                    5,
                    7,
                    7,
                    5};
            // Names for column 3, also read at [house - 1]; this column never shows a second name.
            byte[] column3Planets = new byte[] {
                    3,
                    2,
                    4,
                    2,
                    1,
                    9,
                    6,
                    2,
                    7,
                    7,
                    5,
                    8};
            // The column 5 and 6 tables hold 13 entries and are read at [house], so position 0 is
            // never read and house 12 reads the last entry. A 0 in a main table makes the cell
            // show the placeholder of two Separator2 strings; a 0 in an extra table means no
            // second name.
            byte[] column5Planets = new byte[] {
                    0,
                    1,
                    2,
                    8,
                    5,
                    0,
                    4,
                    7,
                    0,
                    9,
                    3,
                    0,
                    6};
            byte[] column5ExtraPlanets;
            byte[] column6Planets;
            byte[] column6ExtraPlanets;
            // Only positions 6 and 12 carry a second name for column 5.
            column5ExtraPlanets = new byte[] {
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    8,
                    0,
                    0,
                    0,
                    0,
                    0,
                    9};
            // Positions 2, 5 and 11 are 0 here, so those houses get the placeholder in column 6.
            column6Planets = new byte[] {
                    0,
                    7,
                    0,
                    9,
                    3,
                    0,
                    6,
                    1,
                    2,
                    8,
                    5,
                    0,
                    4};
            // As with column 5, only positions 6 and 12 carry a second name.
            column6ExtraPlanets = new byte[] {
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    9,
                    0,
                    0,
                    0,
                    0,
                    0,
                    8};
            string cellText;
            int house;
            global::System.Windows.Controls.Border border;
            
            // columnHeaders is a class member overwritten by each template expansion; this first
            // set is read at indexes 0 to 6, so it must hold at least seven strings.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tLKHousePosition"), ref Resources);
            pageGrid.RowDefinitions.Add(new global::System.Windows.Controls.RowDefinition());
            rowIndex = rowIndex + 1;
            // First header row: headers 0 to 3 go into columns 0 to 3. Every header cell uses
            // HeaderFontSize, theme style 08 and ThemeColor03, so both header sets look alike.
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[0];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 1);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[1];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 2);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[2];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 3);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[3];
            pageGrid.Children.Add(textBlock);
            // Second header row: headers 4, 5 and 6 go into columns 0, 2 and 3, leaving column 1
            // blank in this row.
            pageGrid.RowDefinitions.Add(new global::System.Windows.Controls.RowDefinition());
            rowIndex = rowIndex + 1;
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[4];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 2);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[5];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 3);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[6];
            pageGrid.Children.Add(textBlock);
            // rowIndex goes back to 0 so the status headers share the first header row, filling
            // columns 4 to 6 beside the position headers.
            rowIndex = 0;
            // This set is read only at indexes 1, 2 and 3, so index 0 is skipped and at least four
            // strings are needed.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tLKHouseStatus"), ref Resources);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 4);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[1];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 5);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[2];
            pageGrid.Children.Add(textBlock);
            textBlock = new global::System.Windows.Controls.TextBlock();
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle08);
            textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
            global::System.Windows.Controls.Grid.SetColumn(textBlock, 6);
            textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
            textBlock.Text = columnHeaders[3];
            pageGrid.Children.Add(textBlock);
            // Every branch below assigns cellText before it is shown, so this initial value never
            // reaches a cell.
            cellText = "";
            // rowIndex moves from 0 to 1, the last header row; the loop increments again before
            // placing cells, so house 1 lands in row 2 and house 12 in row 13.
            rowIndex = rowIndex + 1;
            for (house = 1; (house <= 12); house = (house + 1)) {
                // One RowDefinition per house, ending with 14 rows: 2 for headers and 12 for
                // houses.
                pageGrid.RowDefinitions.Add(new global::System.Windows.Controls.RowDefinition());
                rowIndex = rowIndex + 1;
                textBlock = new global::System.Windows.Controls.TextBlock();
                // The house-number cell uses ValueFontSize with ThemeFontFamily21 and style 03,
                // while the other six cells of the row use bodyFontSize with ThemeFontFamily05 and
                // style 05.
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle03);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = global::System.Convert.ToString(house);
                pageGrid.Children.Add(textBlock);
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 1);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                // Column 1 shows the one name at column1Planets[house - 1]; for house 1 that is
                // planetNames2[3].
                textBlock.Text = this.planetNames2[column1Planets[(house - 1)]];
                pageGrid.Children.Add(textBlock);
                // Column 2 joins two names with a literal comma when the extra entry is non-zero:
                // house 6 reads column2Planets[5] = 4 and column2ExtraPlanets[5] = 9, giving
                // planetNames2[4] + "," + planetNames2[9]. Otherwise only the main name is shown.
                if ((column2ExtraPlanets[(house - 1)] != 0)) {
                    cellText = (this.planetNames2[column2Planets[(house - 1)]] + ("," 
                                + this.planetNames2[column2ExtraPlanets[(house - 1)]]));
                }
                else {
                    cellText = this.planetNames2[column2Planets[(house - 1)]];
                }
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 2);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = cellText;
                pageGrid.Children.Add(textBlock);
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 3);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = this.planetNames2[column3Planets[(house - 1)]];
                pageGrid.Children.Add(textBlock);
                // The status cell shows flagTexts[0] only when this house's byte is exactly 1; any
                // other value, 0 included, shows two Separator2 strings.
                if ((houseStatus[house] == 1)) {
                    cellText = this.flagTexts[0];
                }
                else {
                    cellText = this.Separator2 + this.Separator2;
                }
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 4);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = cellText;
                pageGrid.Children.Add(textBlock);
                // Column 5 picks one of three cases: both names joined by Separator when the extra
                // entry is set, the main name alone when only it is set, else the placeholder.
                // House 6 reads 4 and 8, giving planetNames2[4] + Separator + planetNames2[8];
                // house 5 reads 0 and 0 and shows the placeholder.
                if ((column5ExtraPlanets[house] != 0)) {
                    cellText = (this.planetNames2[column5Planets[house]] 
                                + (this.Separator + this.planetNames2[column5ExtraPlanets[house]]));
                }
                else {
                    if ((column5Planets[house] != 0)) {
                        cellText = this.planetNames2[column5Planets[house]];
                    }
                    else {
                        cellText = this.Separator2 + this.Separator2;
                    }
                }
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 5);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = cellText;
                pageGrid.Children.Add(textBlock);
                // Column 6 follows the same three cases with its own tables: house 12 reads
                // column6Planets[12] = 4 and column6ExtraPlanets[12] = 8, showing planetNames2[4]
                // + Separator + planetNames2[8]; house 2 reads 0 and shows the placeholder.
                if ((column6ExtraPlanets[house] != 0)) {
                    cellText = (this.planetNames2[column6Planets[house]] 
                                + (this.Separator + this.planetNames2[column6ExtraPlanets[house]]));
                }
                else {
                    if ((column6Planets[house] != 0)) {
                        cellText = this.planetNames2[column6Planets[house]];
                    }
                    else {
                        cellText = this.Separator2 + this.Separator2;
                    }
                }
                textBlock = new global::System.Windows.Controls.TextBlock();
                textBlock.FontSize = bodyFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(Fonts.ThemeTextStyle05);
                textBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                global::System.Windows.Controls.Grid.SetRow(textBlock, rowIndex);
                global::System.Windows.Controls.Grid.SetColumn(textBlock, 6);
                textBlock.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
                textBlock.Text = cellText;
                pageGrid.Children.Add(textBlock);
            }
            // Page Grids and Borders.
            border = new global::System.Windows.Controls.Border();
            // A Border is always created to hold the table; only when ShowBorder is set does it
            // get a one-unit outline in ThemeColor31 and corners rounded by BorderCornerRadius,
            // otherwise it wraps the grid with its default settings.
            if (ShowBorder) {
                border.BorderThickness = new global::System.Windows.Thickness(1, 1, 1, 1);
                border.BorderBrush = new global::System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new global::System.Windows.CornerRadius(BorderCornerRadius);
            }
            // lastColumn is the index of the rightmost column, 6, so lastColumn + 1 = 7 is the
            // column count handed to the line helpers.
            int lastColumn = 6;
            // After the loop rowIndex is 13, so rowIndex + 1 = 14 is the number of rows in the
            // grid. pageGrid is passed by ref, so whatever the variable holds after these calls is
            // what goes into the border.
            this.AddColumnLines(ref pageGrid, 0, (rowIndex + 1), lastColumn);
            // The line helpers run only after every cell has been added, and before pageGrid
            // becomes the border's child.
            this.AddVerticalLines(ref pageGrid, new int[] {
                        1}, 
                    (lastColumn + 1), 
                    1);
            // AddDividers is given 2, the row of house 1, together with 7 columns and 13, the row
            // of house 12.
            this.AddDividers(ref pageGrid, 2, (lastColumn + 1), rowIndex);
            // The nesting is pageGrid inside border, border inside viewbox and viewbox inside
            // hostGrid, so the Viewbox does the final scaling within hostGrid's cell.
            border.Child = pageGrid;
            viewbox.Child = border;
            hostGrid.Children.Add(viewbox);
            // hostGrid is appended to fixedPage's children, so each call adds another table to the
            // page rather than replacing an earlier one.
            this.fixedPage.Children.Add(hostGrid);
            #endregion
        }
        #endregion
    }
}
