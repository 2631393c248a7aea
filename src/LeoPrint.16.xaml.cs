/*
 * Builds three printable tables as WPF element trees on fixedPage: two nine-by-nine planet
 * friendship matrices and a nine-row list giving each planet's sign and result text. Every builder
 * runs the same path: it calls ComputeScaledLayout, derives font sizes from ScaleFactor capped at
 * MaxScale, adds two title rows, one header row and nine data rows filled from LalKitab arrays and
 * resource string arrays, draws rules with AddColumnLines, AddVerticalLines and AddDividers, and
 * nests the grid in a Border, a Viewbox and a one-cell page grid. The font size fields,
 * columnHeaders and rasiNames are instance state that each call overwrites; each builder assigns
 * columnHeaders before it reads it, so the builders do not depend on each other's order. Each call
 * appends one more child to fixedPage.Children and removes nothing.
 */
namespace SolvoTix
{
    using LeoCalc;
    using System.Management;
    using System.Printing;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Xps;
    using System.Windows.Xps.Packaging;

    public sealed partial class LeoPrint : UserControl, IComponentConnector
    {
        /// <summary>
        /// Prints the Lal Kitab planetary friendship table.
        /// </summary>
        /// <param name="leftMargin"> Left margin </param>
        /// <param name="rightMargin"> Right margin </param>
        /// <param name="topMargin"> Top margin </param>
        /// <param name="bottomMargin"> Bottom margin </param>
        /// <param name="pageWidth"> Page width </param>
        /// <param name="pageHeight"> Page height </param>
        private void BuildFriendshipGridLk(double leftMargin, double rightMargin, double topMargin, double bottomMargin, double pageWidth, double pageHeight)
        {
            this.BaseOffset = 0;

            // ScaleFactor is read only after ComputeScaledLayout has run with this page's width
            // and height, and both the font sizes and the column widths below depend on it.
            this.ComputeScaledLayout(pageWidth, pageHeight);
            double pageLeft = this.ToPageX(leftMargin);
            double pageTop = this.ToPageY(topMargin);
            // Fonts grow with ScaleFactor only up to MaxScale, whereas the column widths below use
            // the uncapped ScaleFactor: with ScaleFactor 2.0 and MaxScale 1.5, a 64 column becomes
            // 128 wide while fonts grow by only 1.5.
            double fontScale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                fontScale = this.MaxScale;
            }

            // Each size adds Padding to its base before scaling, and the cast truncates the
            // result: base 10, Padding 2 and fontScale 1.25 give (10 + 2) * 1.25 = 15, while 1.3
            // gives 15.6, cut to 15.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * fontScale);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * fontScale);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * fontScale);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * fontScale);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * fontScale);

            // The grid is sized from the page through widthScale and heightScale, while its ten
            // columns are fixed at 64 * ScaleFactor each, 640 * ScaleFactor in total; column 0
            // holds row names and columns 1 to 9 hold planets.
            Grid grid = new Grid();
            grid.Width = pageWidth * this.widthScale;
            grid.Height = pageHeight * this.heightScale;
            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(64.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);

            // rowIndex starts at -1 and goes up with each RowDefinition added, so after every
            // increment it is the index of the newest row, and cells are placed with it.
            int rowIndex = -1;
            // The outer one-row, one-column grid carries the page margins and has the same size as
            // the table grid; the Viewbox sits in its only cell.
            Grid pageGrid = new Grid();
            pageGrid.RowDefinitions.Add(new RowDefinition());
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox child = new Viewbox();
            pageGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            pageGrid.Width = pageWidth * this.widthScale;
            pageGrid.Height = pageHeight * this.heightScale;
            pageGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(child, 0);
            Grid.SetColumn(child, 0);
            child.HorizontalAlignment = HorizontalAlignment.Left;
            // Stretch.Fill makes the Viewbox scale the bordered grid to fill its space in both
            // directions without keeping the aspect ratio, so text can be widened or narrowed
            // unevenly when the shapes differ.
            child.Stretch = Stretch.Fill;
            // Rows 0 and 1 are both title rows; the title block below spans them, and rowIndex is
            // 1 afterwards.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            textBlock.FontSize = this.TitleFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            // The title covers all ten columns and is centred, so it sits over the whole table.
            Grid.SetColumnSpan(textBlock, 10);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The title joins element 8 of the NatalOptNm array and element 1 of the
            // DBChartLabelNm array with a space; each array comes from ExpandResourceTemplate, and
            // a shorter array would make the index throw.
            textBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("NatalOptNm"), ref this.Resources)[8] + " " + AppSettings.ExpandResourceTemplate(this.Resources.GetString("DBChartLabelNm"), ref this.Resources)[1];
            grid.Children.Add(textBlock);

            // LalKitab fills the jagged array through the ref argument; the loops below read
            // friendshipTable[i][j] for i and j from 0 to 8, so it must supply at least nine rows
            // of nine entries.
            byte[][] friendshipTable = null;
            new LalKitab().CallLkFriendShipTable(ref friendshipTable);
            string text = "";
            // The four labels form the lookup for table values: index 0 is Separator2 three times
            // and indexes 1 to 3 are elements 0 to 2 of the tLKFriendship array. A table value of
            // 3 prints headers[3], a 0 prints the separator text, and any value above 3 would
            // throw.
            string[] headers = new string[4];
            headers[0] = this.Separator2 + this.Separator2 + this.Separator2;
            headers[1] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tLKFriendship"), ref this.Resources)[0];
            headers[2] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tLKFriendship"), ref this.Resources)[1];
            headers[3] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tLKFriendship"), ref this.Resources)[2];
            // The array is stored in the columnHeaders field because the header row and the cell
            // loop read it from there.
            this.columnHeaders = headers;
            // Row 2 is the header row, holding the corner cell and the nine planet names.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            textBlock = new TextBlock();
            textBlock.FontSize = this.HeaderFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
            // The corner cell, above the row names, takes columnHeaders[0].
            textBlock.Text = this.columnHeaders[0];
            grid.Children.Add(textBlock);
            // Header columns 1 to 9 show planetNames2[1] to planetNames2[9]; element 0 is not read
            // here, so planetNames2 needs at least ten entries.
            for (int i = 1; i <= 9; i++)
            {
                textBlock = new TextBlock();
                textBlock.FontSize = this.HeaderFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = this.planetNames2[i];
                grid.Children.Add(textBlock);
            }

            // Data row i, for i from 0 to 8, goes to grid row i + 3 and is named planetNames2[i +
            // 1], the same name as header column i + 1, so rows and columns list the planets in
            // one order.
            for (int i = 0; i < 9; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                textBlock.FontSize = this.LabelFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = this.planetNames2[i + 1];
                grid.Children.Add(textBlock);
                for (int j = 0; j < 9; j++)
                {
                    // Each byte selects a label from columnHeaders: for i = 0 and j = 1 the cell
                    // lands in row 3, column 2, crossing planetNames2[1] with planetNames2[2], and
                    // a value of 2 there prints headers[2].
                    text = this.columnHeaders[(int)friendshipTable[i][j]];
                    textBlock = new TextBlock();
                    textBlock.FontSize = this.bodyFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    Grid.SetRow(textBlock, rowIndex);
                    Grid.SetColumn(textBlock, j + 1);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                    textBlock.Text = text;
                    grid.Children.Add(textBlock);
                }
            }

            // The Border always wraps the grid; only when ShowBorder is set does it get a one-unit
            // outline in ThemeColor31 with rounded corners, otherwise WPF defaults draw no
            // outline.
            Border border = new Border();
            if (LeoPrint.ShowBorder)
            {
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(LeoPrint.BorderCornerRadius);
            }

            // columnCount counts only the nine planet columns, and the +1 below adds the name
            // column. Column rules run from row 2 (the header) up to rowIndex + 1, which is
            // 12, the row count.
            int columnCount = 9;
            this.AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
            this.AddVerticalLines(ref grid, new int[2]
            {
                1,
                2
            }, columnCount + 1, 2);
            // Row rules start at row 3, so they separate the data rows but leave the title
            // and header rows open.
            this.AddDividers(ref grid, 3, columnCount + 1, rowIndex);
            // Nesting runs grid, Border, Viewbox, page grid, and the page grid is appended to
            // fixedPage last, which is what places the table on the page.
            border.Child = grid;
            child.Child = border;
            pageGrid.Children.Add(child);
            this.fixedPage.Children.Add(pageGrid);
        }

        /// <summary>
        /// Prints the planetary friendship table with its general headings.
        /// </summary>
        /// <param name="leftMargin"> Left margin </param>
        /// <param name="rightMargin"> Right margin </param>
        /// <param name="topMargin"> Top margin </param>
        /// <param name="bottomMargin"> Bottom margin </param>
        /// <param name="pageWidth"> Page width </param>
        /// <param name="pageHeight"> Page height </param>
        private void BuildFriendshipGrid(double leftMargin, double rightMargin, double topMargin, double bottomMargin, double pageWidth, double pageHeight)
        {
            this.BaseOffset = 0;

            // Same scaling path as the Lal Kitab table: layout first, then a font scale capped at
            // MaxScale.
            this.ComputeScaledLayout(pageWidth, pageHeight);
            double pageLeft = this.ToPageX(leftMargin);
            double pageTop = this.ToPageY(topMargin);
            double fontScale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                fontScale = this.MaxScale;
            }

            // Only four sizes are set here, so ValueFontSize keeps whatever value it already had.
            // With base 12, Padding 0 and fontScale 0.9 a size is (12 + 0) * 0.9 = 10.8, truncated
            // to 10.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * fontScale);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * fontScale);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * fontScale);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * fontScale);

            Grid grid = new Grid();
            grid.Width = pageWidth * this.widthScale;
            grid.Height = pageHeight * this.heightScale;
            // The ten columns are 40 * ScaleFactor each, 400 * ScaleFactor in total, narrower than
            // the 64-unit columns of the Lal Kitab table.
            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(40.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);

            // rowIndex tracks the last row added, starting from -1 so that the first title row is
            // 0.
            int rowIndex = -1;
            Grid pageGrid = new Grid();
            pageGrid.RowDefinitions.Add(new RowDefinition());
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox child = new Viewbox();
            pageGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            pageGrid.Width = pageWidth * this.widthScale;
            pageGrid.Height = pageHeight * this.heightScale;
            pageGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(child, 0);
            Grid.SetColumn(child, 0);
            child.HorizontalAlignment = HorizontalAlignment.Left;
            // With Stretch.Fill the whole bordered table is scaled to the page grid's cell,
            // ignoring its own aspect ratio.
            child.Stretch = Stretch.Fill;
            // Two title rows, 0 and 1, are added before the title block so that its row span of 2
            // fits.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            textBlock.FontSize = this.TitleFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 10);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The title text is the same pair of resource elements as in the Lal Kitab table,
            // element 8 of NatalOptNm and element 1 of DBChartLabelNm.
            textBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("NatalOptNm"), ref this.Resources)[8] + " " + AppSettings.ExpandResourceTemplate(this.Resources.GetString("DBChartLabelNm"), ref this.Resources)[1];
            grid.Children.Add(textBlock);

            // The matrix comes from the same LalKitab call as the Lal Kitab table; only the labels
            // drawn for its values differ.
            byte[][] friendshipTable = null;
            new LalKitab().CallLkFriendShipTable(ref friendshipTable);
            string text = "";
            // Labels come from elements 1 to 3 of the tFriendship3 array rather than 0 to 2, so
            // that array needs at least four entries; index 0 again holds the separator text, used
            // for value 0 and for the corner cell.
            string[] headers = new string[4];
            headers[0] = this.Separator2 + this.Separator2 + this.Separator2;
            headers[1] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tFriendship3"), ref this.Resources)[1];
            headers[2] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tFriendship3"), ref this.Resources)[2];
            headers[3] = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tFriendship3"), ref this.Resources)[3];
            this.columnHeaders = headers;
            // Row 2 is the header row.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            textBlock = new TextBlock();
            textBlock.FontSize = this.HeaderFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
            textBlock.Text = this.columnHeaders[0];
            grid.Children.Add(textBlock);
            // Columns 1 to 9 carry planetNames2[1] to planetNames2[9] as headers.
            for (int i = 1; i <= 9; i++)
            {
                textBlock = new TextBlock();
                textBlock.FontSize = this.HeaderFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = this.planetNames2[i];
                grid.Children.Add(textBlock);
            }

            // Nine data rows follow at grid rows 3 to 11, each starting with the planet name in
            // column 0.
            for (int i = 0; i < 9; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                textBlock.FontSize = this.LabelFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = this.planetNames2[i + 1];
                grid.Children.Add(textBlock);
                for (int j = 0; j < 9; j++)
                {
                    // A table value picks one of the four labels, so values must stay in 0 to 3.
                    // For i = 8 and j = 8 the cell is at row 11, column 9, the last cell of the
                    // table.
                    text = this.columnHeaders[(int)friendshipTable[i][j]];
                    textBlock = new TextBlock();
                    textBlock.FontSize = this.bodyFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    Grid.SetRow(textBlock, rowIndex);
                    Grid.SetColumn(textBlock, j + 1);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                    textBlock.Text = text;
                    grid.Children.Add(textBlock);
                }
            }

            // The outline is drawn only when ShowBorder is set, yet the Border is always part of
            // the tree.
            Border border = new Border();
            if (LeoPrint.ShowBorder)
            {
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(LeoPrint.BorderCornerRadius);
            }

            // There are nine data columns, with the name column added by the +1. Column rules
            // run from the header row, row 2, to row count 12.
            int columnCount = 9;
            this.AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
            this.AddVerticalLines(ref grid, new int[2]
            {
                1,
                2
            }, columnCount + 1, 2);
            // Row rules begin at row 3, so the title and header rows are not divided.
            this.AddDividers(ref grid, 3, columnCount + 1, rowIndex);
            // The finished table is wrapped and appended to fixedPage as the last step.
            border.Child = grid;
            child.Child = border;
            pageGrid.Children.Add(child);
            this.fixedPage.Children.Add(pageGrid);
        }

        /// <summary>
        /// Prints each planet's sign with the Lal Kitab result text for that placement.
        /// </summary>
        /// <param name="leftMargin"> Left margin </param>
        /// <param name="rightMargin"> Right margin </param>
        /// <param name="topMargin"> Top margin </param>
        /// <param name="bottomMargin"> Bottom margin </param>
        /// <param name="pageWidth"> Page width </param>
        /// <param name="pageHeight"> Page height </param>
        private void BuildGrahaRashiGrid(double leftMargin, double rightMargin, double topMargin, double bottomMargin, double pageWidth, double pageHeight)
        {
            this.BaseOffset = 0;

            // Scaling follows the other builders, and ValueFontSize is set here as well.
            this.ComputeScaledLayout(pageWidth, pageHeight);
            double pageLeft = this.ToPageX(leftMargin);
            double pageTop = this.ToPageY(topMargin);
            double fontScale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                fontScale = this.MaxScale;
            }

            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * fontScale);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * fontScale);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * fontScale);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * fontScale);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * fontScale);

            Grid grid = new Grid();
            grid.Width = pageWidth * this.widthScale;
            grid.Height = pageHeight * this.heightScale;
            // Three columns: 130 for the planet, 380 for the result text and 130 for the sign,
            // each times ScaleFactor, 640 * ScaleFactor in total, the same overall width as the
            // Lal Kitab table.
            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = new GridLength(130.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(380.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(130.0 * this.ScaleFactor);
            grid.ColumnDefinitions.Add(cd);

            int rowIndex = -1;
            Grid pageGrid = new Grid();
            pageGrid.RowDefinitions.Add(new RowDefinition());
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox child = new Viewbox();
            pageGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            pageGrid.Width = pageWidth * this.widthScale;
            pageGrid.Height = pageHeight * this.heightScale;
            pageGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(child, 0);
            Grid.SetColumn(child, 0);
            child.HorizontalAlignment = HorizontalAlignment.Left;
            child.Stretch = Stretch.Fill;
            // Rows 0 and 1 hold the title.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            textBlock.FontSize = this.TitleFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            // The title spans all three columns.
            Grid.SetColumnSpan(textBlock, 3);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // Here the title is element 9 of the NatalOptNm array alone.
            textBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("NatalOptNm"), ref this.Resources)[9];
            grid.Children.Add(textBlock);

            // rasiNames is kept in a field and indexed by the sign values in the loop below.
            this.rasiNames = AppSettings.ExpandResourceTemplate(this.Resources.GetString("DBGrahaRasi"), ref this.Resources);
            byte[] phalRashi = null;
            byte[] grahaRashi = null;
            // LalKitab fills both byte arrays through ref; the loop reads positions 1 to 9 of
            // each, so they need at least ten entries, and position 0 is not read here.
            new LalKitab().CallGrahaRashiPhal(ref grahaRashi, ref phalRashi);
            // phalTexts holds one block of twelve texts per planet, so at least 108 entries for
            // planets 1 to 9, read through the index formula below.
            string[] phalTexts = AppSettings.ExpandResourceTemplate(this.Resources.GetString("LKGrahRasiPhalNm"), ref this.Resources);
            // columnHeaders is replaced by the whole tLKGraha&RashiPhal array, which must have at
            // least three entries.
            this.columnHeaders = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tLKGraha&RashiPhal"), ref this.Resources);
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            textBlock = new TextBlock();
            textBlock.FontSize = this.HeaderFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
            textBlock.Text = this.columnHeaders[0];
            grid.Children.Add(textBlock);
            textBlock = new TextBlock();
            textBlock.FontSize = this.HeaderFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 1);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
            // Header element 2 is placed over column 1, the wide column that holds result text,
            // and element 1 over column 2, which holds the sign, so column order and array order
            // differ.
            textBlock.Text = this.columnHeaders[2];
            grid.Children.Add(textBlock);
            textBlock = new TextBlock();
            textBlock.FontSize = this.HeaderFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 2);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
            textBlock.Text = this.columnHeaders[1];
            grid.Children.Add(textBlock);

            // index and text are reused on every row.
            int index = 0;
            string text = "";
            // Planets 1 to 9 fill grid rows 3 to 11, one row each, with name, result and sign
            // cells.
            for (int i = 1; i <= 9; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                textBlock.FontSize = this.bodyFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                // The planet name uses the body size and font with ThemeColor05, not the label
                // style of the friendship tables.
                textBlock.Text = this.planetNames2[i];
                grid.Children.Add(textBlock);
                textBlock = new TextBlock();
                textBlock.FontSize = this.bodyFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 2);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                // The sign byte indexes rasiNames directly, with no shift: a value of 5 shows
                // rasiNames[5].
                textBlock.Text = this.rasiNames[grahaRashi[i]];
                grid.Children.Add(textBlock);
                // Each planet owns twelve consecutive texts, and phalRashi[i] selects one counted
                // from 1: for i = 3 and phalRashi[3] = 5 the index is 2 * 12 + 5 - 1 = 28. Values
                // must be 1 to 12; for planet 1 a 0 would give -1 and throw.
                index = (i - 1) * 12 + (int)phalRashi[i] - 1;
                text = phalTexts[index];
                textBlock = new TextBlock();
                textBlock.FontSize = this.bodyFontSize;
                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(textBlock, rowIndex);
                // The result text goes in column 1, the 380-wide column, between the name and the
                // sign.
                Grid.SetColumn(textBlock, 1);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(LeoPrint.labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = text;
                grid.Children.Add(textBlock);
            }

            // The Border wraps the grid either way; ShowBorder only decides whether the outline
            // and corners are set.
            Border border = new Border();
            if (LeoPrint.ShowBorder)
            {
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(LeoPrint.BorderCornerRadius);
            }

            // Here columnCount is 2, and the +1 below spans all three columns. Column rules
            // run from row 2 to row count 12.
            int columnCount = 2;
            this.AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
            this.AddVerticalLines(ref grid, new int[2]
            {
                1,
                2
            }, columnCount + 1, 2);
            // Row rules start at row 3, leaving the title and header rows undivided.
            this.AddDividers(ref grid, 3, columnCount + 1, rowIndex);
            // As in the other builders, the table is nested and appended to fixedPage, adding to
            // what is already there.
            border.Child = grid;
            child.Child = border;
            pageGrid.Children.Add(child);
            this.fixedPage.Children.Add(pageGrid);
        }
    }
}
