/*
 * Produces two parts of the sarva ashtakvarga printout: a centred heading and the table itself.
 * The heading is item 1 of the expanded PrnAshtakTableStr list. The table has planet rows plus two
 * summary rows, and 13 data columns: the twelve rasis and a last column. BuildAshtakVargaGrid
 * scales fonts, builds an inner Grid and fills it from ActiveSet.SarvAshtak in the planet order
 * returned by CallAshtakVargaCalc. That grid is nested in a Viewbox inside an outer Grid added to
 * fixedPage, and the call overwrites the shared font-size fields and columnHeaders. Unlike
 * BuildPrashtaChart, it adds the border and the grid-line helpers only when ShowBorder is set.
 */
namespace SolvoTix {
    using System.Windows;
    /// <summary>
    /// LeoPrint
    /// </summary>
    public sealed partial class LeoPrint {
        /// <summary>
        /// Prints the title of the ashtakvarga table.
        /// </summary>
        /// <param name="left">left margin</param>
        /// <param name="right">right margin</param>
        /// <param name="top">top margin</param>
        /// <param name="bottom">bottom margin</param>
        /// <param name="width">width of the title</param>
        /// <param name="height">height of the title</param>
        private void PrintAshtakTable(double left, double right, double top, double bottom, double width, double height) {
            // Only item 1 of the expanded list is shown here; BuildAshtakVargaGrid uses item 2 of
            // the same list for its subtitle.
            this.DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[1], left, right, top, bottom, width, height);
        }
        /// <summary>
        /// Builds the sarva ashtakvarga table on the page.
        /// </summary>
        /// <param name="left">left margin</param>
        /// <param name="right">right margin</param>
        /// <param name="top">top margin</param>
        /// <param name="bottom">bottom margin</param>
        /// <param name="width">width of the table</param>
        /// <param name="height">height of the table</param>
        private void BuildAshtakVargaGrid(double left, double right, double top, double bottom, double width, double height ){
            double m1 = left;
            double b2 = right;
            double add = bottom;
            // As in BuildPrashtaChart, BaseOffset is zeroed and ComputeScaledLayout runs before
            // ScaleFactor, ToPageX and ToPageY are read.
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            double on2 = this.ToPageX(m1);
            double bez2 = this.ToPageY(top);
            // Font sizes use ScaleFactor capped at MaxScale and truncated to int. The column
            // widths below use the uncapped ScaleFactor.
            var scale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                scale = MaxScale;
            }
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * scale);
            LabelFontSize = (int)((labelBaseSize + Padding) * scale);
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            ValueFontSize = (int)((valueBaseSize + Padding) * scale);
            /// X - axis 
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            System.Windows.Controls.ColumnDefinition column0 = new System.Windows.Controls.ColumnDefinition();
            column0.Width = new System.Windows.GridLength(55 * ScaleFactor);
            grid.ColumnDefinitions.Add(column0);
            System.Windows.Controls.ColumnDefinition column1 = new System.Windows.Controls.ColumnDefinition();
            column1.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column1);
            System.Windows.Controls.ColumnDefinition column2 = new System.Windows.Controls.ColumnDefinition();
            column2.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column2);
            System.Windows.Controls.ColumnDefinition column3 = new System.Windows.Controls.ColumnDefinition();
            column3.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column3);
            System.Windows.Controls.ColumnDefinition column4 = new System.Windows.Controls.ColumnDefinition();
            column4.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column4);
            System.Windows.Controls.ColumnDefinition column5 = new System.Windows.Controls.ColumnDefinition();
            column5.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column5);
            System.Windows.Controls.ColumnDefinition column6 = new System.Windows.Controls.ColumnDefinition();
            column6.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column6);
            System.Windows.Controls.ColumnDefinition column7 = new System.Windows.Controls.ColumnDefinition();
            column7.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column7);
            System.Windows.Controls.ColumnDefinition column8 = new System.Windows.Controls.ColumnDefinition();
            column8.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column8);
            System.Windows.Controls.ColumnDefinition column9 = new System.Windows.Controls.ColumnDefinition();
            column9.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column9);
            System.Windows.Controls.ColumnDefinition column10 = new System.Windows.Controls.ColumnDefinition();
            column10.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column10);
            System.Windows.Controls.ColumnDefinition column11 = new System.Windows.Controls.ColumnDefinition();
            column11.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column11);
            System.Windows.Controls.ColumnDefinition column12 = new System.Windows.Controls.ColumnDefinition();
            column12.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column12);
            System.Windows.Controls.ColumnDefinition column13 = new System.Windows.Controls.ColumnDefinition();
            column13.Width = new System.Windows.GridLength(45 * ScaleFactor);
            grid.ColumnDefinitions.Add(column13);
            /// Y - axis 
            System.Windows.Controls.TextBlock block1;
            // row1 holds the index of the last row added; -1 makes the first Add leave it at 0.
            int row1 = -1;
            //// Title
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            System.Windows.Controls.StackPanel stkp2 = new System.Windows.Controls.StackPanel();
            stkp2.Orientation = System.Windows.Controls.Orientation.Vertical;
            stkp2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            /// chart 
            System.Windows.Controls.Grid grid2 = new System.Windows.Controls.Grid();
            grid2.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            grid2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox2 = new System.Windows.Controls.Viewbox();
            // Left and top go through ToPageX and ToPageY; b2 and add (right and bottom) are used
            // as given.
            grid2.Margin = new Thickness(on2, bez2, b2, add);
            grid2.Width = width * widthScale;
            grid2.Height = height * heightScale;
            grid2.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox2, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox2, 0);
            viewbox2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewbox2.Stretch = System.Windows.Media.Stretch.Fill;
            byte[] ashtak, planet;
            LeoCalc.Astronomy astro = new LeoCalc.Astronomy();
            // planet sets the order of the planet rows and indexes the first level of SarvAshtak.
            astro.CallAshtakVargaCalc( out ashtak, out planet);
            //// Sub Title
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            block1 = new System.Windows.Controls.TextBlock();
            block1.FontSize = TitleFontSize;
            block1.FontFamily = Fonts.ThemeFontFamily06;
            block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Row1 - 1 with RowSpan 2 puts the subtitle over rows 0 and 1, spanning all 14
            // columns; its text is item 2 of PrnAshtakTableStr.
            System.Windows.Controls.Grid.SetRow(block1, row1 - 1);
            System.Windows.Controls.Grid.SetRowSpan(block1, 2);
            System.Windows.Controls.Grid.SetColumn(block1, 0);
            System.Windows.Controls.Grid.SetColumnSpan(block1, 14);
            block1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[2];
            grid.Children.Add(block1);
            //// Table Heading
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);
            // n1 and n2 choose which entries of planet get a row. OptAshtakVarga false gives 0 to
            // 7, eight rows. When it is true, OptAstPlanetOrd 1 gives 1 to 7 and any other value
            // gives 0 to 6, seven rows either way.
            byte n1 = 0;  byte n2 = 7;
            if (LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga == false)
            {
                n1 = 0; n2 = 7;
            }
            else
            {
                if (LeoCalc.GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
                { n1 = 1; n2 = 7; }
                else
                { n1 = 0; n2 = 6; }
            }
            // Planet labels start at row 3 and fill rows 3 to 10 with eight planets, or rows 3 to
            // 9 with seven.
            for (byte i = n1; i <= n2; i++)
            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row1++;
                block1 = new System.Windows.Controls.TextBlock();
                block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                block1.FontSize = LabelFontSize;
                block1.FontFamily = Fonts.ThemeFontFamily03;
                block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(block1, row1);
                System.Windows.Controls.Grid.SetColumn(block1, 0);
                block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                block1.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                block1.Text = planetNames2[planet[i]];
                grid.Children.Add(block1);
            }
            // Two summary rows follow the planets, labelled columnHeaders[0] and columnHeaders[1];
            // their values come from SarvAshtak indices 8 and 9.
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            block1 = new System.Windows.Controls.TextBlock();
            block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            block1.FontSize = LabelFontSize;
            block1.FontFamily = Fonts.ThemeFontFamily03;
            block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
            block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
            System.Windows.Controls.Grid.SetRow(block1, row1);
            System.Windows.Controls.Grid.SetColumn(block1, 0);
            block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            block1.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            block1.Text = columnHeaders[0];
            grid.Children.Add(block1);

            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            block1 = new System.Windows.Controls.TextBlock();
            block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            block1.FontSize = LabelFontSize;
            block1.FontFamily = Fonts.ThemeFontFamily03;
            block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
            block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
            System.Windows.Controls.Grid.SetRow(block1, row1);
            System.Windows.Controls.Grid.SetColumn(block1, 0);
            block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            block1.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            block1.Text = columnHeaders[1];
            grid.Children.Add(block1);

            // Columns 1 to 12 always follow RowLabels in order through j - 1, with no rotation by
            // a starting rasi. Column 13 is headed columnHeaders[3] and reads SarvAshtak at index
            // 13.
            for (byte j = 1; j <= 13; j++)
            {
                // Each column restarts at the heading row 2. After the planet and summary loops,
                // row1 ends at 12 with eight planets or 11 with seven, and the grid-line calls
                // below use that value.
                row1 = 2;
                block1 = new System.Windows.Controls.TextBlock();
                block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                block1.FontSize = HeaderFontSize;
                block1.FontFamily = Fonts.ThemeFontFamily08;
                block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                System.Windows.Controls.Grid.SetRow(block1, row1);
                System.Windows.Controls.Grid.SetColumn(block1, j);
                block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);

                if (j < 13)
                    block1.Text = RowLabels[j - 1];
                else
                    block1.Text = columnHeaders[3];
                grid.Children.Add(block1);

                // h runs over the same n1 to n2 range as the labels, so each value lands in the
                // row holding its planet's name.
                for (byte h = n1; h <= n2; h++)
                {
                    row1++;
                    block1 = new System.Windows.Controls.TextBlock();
                    block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    block1.FontSize = ValueFontSize;
                    block1.FontFamily = Fonts.ThemeFontFamily21;
                    block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                    block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                    System.Windows.Controls.Grid.SetRow(block1, row1);
                    System.Windows.Controls.Grid.SetColumn(block1, j);
                    block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                    block1.Text = LeoCalc.GlobalFunction.ActiveSet.SarvAshtak[planet[h]][j].ToString();
                    grid.Children.Add(block1);
                }

                // Indices 8 and 9 are read directly, not through planet, so they line up with the
                // two summary labels.
                for (byte h = 8; h <= 9; h++)
                {
                    row1++;
                    block1 = new System.Windows.Controls.TextBlock();
                    block1.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    block1.FontSize = ValueFontSize;
                    block1.FontFamily = Fonts.ThemeFontFamily21;
                    block1.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                    block1.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                    System.Windows.Controls.Grid.SetRow(block1, row1);
                    System.Windows.Controls.Grid.SetColumn(block1, j);
                    block1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                    block1.Text = LeoCalc.GlobalFunction.ActiveSet.SarvAshtak[h][j].ToString();
                    grid.Children.Add(block1);
                }
            }
            // Grid lines come only with a border. Without ShowBorder, none of the helpers is
            // called and the grid goes straight into the Viewbox.
            if (ShowBorder)
            {
                System.Windows.Controls.Border borderchart = new System.Windows.Controls.Border();
                borderchart.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                borderchart.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                borderchart.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                // With eight planets row1 is 12, so AddColumnLines receives 2, 13 and 13, ny4 is
                // {1, 2, 10, 11}, and AddDividers receives 3, 14 and 10. The last two ny4 entries
                // come from row1, so they move with the summary rows when only seven planets are
                // listed.
                int nx6 = 13;
                this.AddColumnLines(ref grid, 2, row1 + 1, nx6);
                int[] ny4 = new int[4];
                ny4[0] = 1;  ny4[1] = 2; ny4[2] = row1 - 2;  ny4[3] = row1 - 1;
                this.AddVerticalLines(ref grid, ny4, nx6 + 1, 4);
                this.AddDividers(ref grid, 3, nx6 + 1,row1 - 2);
                borderchart.Child = grid;
                viewbox2.Child = borderchart;
            }
            else
                  viewbox2.Child = grid;
            // viewbox2 holds either the border or the bare grid; grid2, its host, is the only
            // element added to fixedPage.
            grid2.Children.Add(viewbox2);
            /// draw  
            this.fixedPage.Children.Add(grid2);
        }
    }
}
