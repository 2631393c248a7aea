/*
 * Lays out, for the one chart picked by chartIndex, a 14-column table of ashtakvarga values and
 * adds it to fixedPage. Fonts are sized first from ScaleFactor. An inner Grid is then filled:
 * column 0 holds the row labels, and columns 1 to 13 each hold a header and nine values read from
 * ActiveSet.PPOS. CallAshtakVargaCalc supplies the planet order and the starting rasi for those
 * columns. The inner grid is nested in a Border, then a Viewbox set to Stretch.Fill, then an outer
 * Grid placed by the page margins. The font-size fields and columnHeaders are instance state that
 * this call overwrites for whatever prints after it.
 */
namespace SolvoTix {
    using System.Windows;

    /// <summary>
    /// LeoPrint
    /// </summary>
    public sealed partial class LeoPrint {
        /// <summary>
        /// Builds the ashtakvarga table of one prashta chart on the page.
        /// </summary>
        /// <param name="chartIndex">index of the chart</param>
        /// <param name="left">left margin</param>
        /// <param name="right">right margin</param>
        /// <param name="top">top margin</param>
        /// <param name="bottom">bottom margin</param>
        /// <param name="width">width of the table</param>
        /// <param name="height">height of the table</param>
        private void BuildPrashtaChart(int chartIndex, double left, double right, double top, double bottom, double width, double height) {
            double on = left;
            double bez = right;
            double add = bottom;
            // Order matters here: BaseOffset is zeroed and ComputeScaledLayout is given this
            // table's width and height before ScaleFactor, ToPageX and ToPageY are read below.
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            // Only the left and top margins pass through the page conversions; bez and add (right
            // and bottom) go into grid2's margin unchanged.
            double on2 = this.ToPageX(on);
            double bez2 = this.ToPageY(top);
            // Fonts use ScaleFactor capped at MaxScale, so text stops growing on a large table;
            // for example, ScaleFactor 2 with MaxScale 1.5 gives 1.5. The column widths below use
            // the uncapped ScaleFactor.
            var scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            // Each size is (base + Padding) * scale cast to int, which truncates: base 10, Padding
            // 2 and scale 0.9 give 10.8, stored as 10.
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
            column0.Width = new System.Windows.GridLength(35 * ScaleFactor);
            grid.ColumnDefinitions.Add(column0);
            System.Windows.Controls.ColumnDefinition column1 = new System.Windows.Controls.ColumnDefinition();
            column1.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column1);
            System.Windows.Controls.ColumnDefinition column2 = new System.Windows.Controls.ColumnDefinition();
            column2.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column2);
            System.Windows.Controls.ColumnDefinition column3 = new System.Windows.Controls.ColumnDefinition();
            column3.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column3);
            System.Windows.Controls.ColumnDefinition column4 = new System.Windows.Controls.ColumnDefinition();
            column4.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column4);
            System.Windows.Controls.ColumnDefinition column5 = new System.Windows.Controls.ColumnDefinition();
            column5.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column5);
            System.Windows.Controls.ColumnDefinition column6 = new System.Windows.Controls.ColumnDefinition();
            column6.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column6);
            System.Windows.Controls.ColumnDefinition column7 = new System.Windows.Controls.ColumnDefinition();
            column7.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column7);
            System.Windows.Controls.ColumnDefinition column8 = new System.Windows.Controls.ColumnDefinition();
            column8.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column8);
            System.Windows.Controls.ColumnDefinition column9 = new System.Windows.Controls.ColumnDefinition();
            column9.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column9);
            System.Windows.Controls.ColumnDefinition column10 = new System.Windows.Controls.ColumnDefinition();
            column10.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column10);
            System.Windows.Controls.ColumnDefinition column11 = new System.Windows.Controls.ColumnDefinition();
            column11.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column11);
            System.Windows.Controls.ColumnDefinition column12 = new System.Windows.Controls.ColumnDefinition();
            column12.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column12);
            System.Windows.Controls.ColumnDefinition column13 = new System.Windows.Controls.ColumnDefinition();
            column13.Width = new System.Windows.GridLength(25 * ScaleFactor);
            grid.ColumnDefinitions.Add(column13);
            //// Y - axis 
            System.Windows.Controls.TextBlock block1;
            // row1 holds the index of the last row added; starting at -1 makes the first Add leave
            // it at 0.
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
            grid2.Margin = new Thickness(on2, bez2, bez, add);
            grid2.Width = width * widthScale;
            grid2.Height = height * heightScale;
            grid2.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox2, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox2, 0);
            viewbox2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewbox2.Stretch = System.Windows.Media.Stretch.Fill;
            byte[] ashtak, planet;
            // CallAshtakVargaCalc fills two arrays. Entries of planet are indices into
            // planetNames2 and into the second level of PPOS. ashtak[chartIndex] gives the first
            // rasi column when OptAstRasiOrd is 0.
            LeoCalc.Astronomy astro = new LeoCalc.Astronomy();
            astro.CallAshtakVargaCalc(out ashtak, out planet);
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
            // The subtitle sits at row1 - 1 with RowSpan 2, so it covers rows 0 and 1. ColumnSpan
            // 14 stretches it across every column.
            System.Windows.Controls.Grid.SetRow(block1, row1 - 1);
            System.Windows.Controls.Grid.SetRowSpan(block1, 2);
            System.Windows.Controls.Grid.SetColumn(block1, 0);
            System.Windows.Controls.Grid.SetColumnSpan(block1, 14);
            // Item chartIndex of the expanded PrnPrashtaChartStr list is joined by a space to item
            // 8. chartIndex must therefore be a valid index into that list as well as into ashtak
            // and PPOS.
            block1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPrashtaChartStr"), ref Resources)[chartIndex] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPrashtaChartStr"), ref Resources)[8];
            grid.Children.Add(block1);
            //// Table Heading
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1++;
            // columnHeaders is a shared field; its item 3 labels both the ninth value row and
            // column 13 of this table.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);
            // Eight label rows, rows 3 to 10, name the planets in the order given by planet[0] to
            // planet[7].
            for (byte i = 0; i <= 7; i++)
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
                block1.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                block1.Text = planetNames2[planet[i]];
                grid.Children.Add(block1);
            }
            // Row 11 is the ninth value row: its label is columnHeaders[3] and its values come
            // from PPOS index 8 directly, not through planet.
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
            block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
            block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            block1.Text = columnHeaders[3];
            grid.Children.Add(block1);
            // m1a is the rasi shown in the current column, 1 to 12. It starts at 1 unless
            // OptAstRasiOrd is 0, in which case the first column shows the rasi held in
            // ashtak[chartIndex].
            byte m1a = 1;
            if (LeoCalc.GlobalFunction.ActiveSet.OptAstRasiOrd == 0)
                m1a = ashtak[chartIndex];
            // Columns 1 to 12 show one rasi each and column 13 shows PPOS index 13. With a
            // starting rasi of 5, the headers read rasis 5 to 12 then 1 to 4, because m1a wraps
            // from 12 back to 1.
            for (byte j = 1; j <= 13; j++)
            {
                // Each column restarts at row 2, the heading row. The inner loop then advances
                // row1 through rows 3 to 11, so row1 is 11 after the last column.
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
                block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // RowLabels is indexed from zero, hence m1a - 1 for rasi m1a.
                if (j < 13)
                    block1.Text = RowLabels[m1a - 1];
                else
                    block1.Text = columnHeaders[3];
                grid.Children.Add(block1);
                if (j < 13)
                {
                    // Nine values fill rows 3 to 11. h 0 to 7 read PPOS through planet[h], keeping
                    // each value in its planet's row; h 8 reads index 8 to match the row labelled
                    // columnHeaders[3].
                    for (byte h = 0; h <= 8; h++)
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
                        block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                        block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        if (h < 8)
                            block1.Text = LeoCalc.GlobalFunction.ActiveSet.PPOS[chartIndex][planet[h]][m1a].ToString();
                        else
                            block1.Text = LeoCalc.GlobalFunction.ActiveSet.PPOS[chartIndex][h][m1a].ToString();
                        grid.Children.Add(block1);
                    }
                }
                else
                {
                    // The last column indexes PPOS by j, which is 13 here, instead of by the
                    // rotating m1a.
                    for (byte h = 0; h <= 8; h++)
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
                        block1.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                        block1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        if (h < 8)
                            block1.Text = LeoCalc.GlobalFunction.ActiveSet.PPOS[chartIndex][planet[h]][j].ToString();
                        else
                            block1.Text = LeoCalc.GlobalFunction.ActiveSet.PPOS[chartIndex][h][j].ToString();
                        grid.Children.Add(block1);
                    }
                }
                //// reset
                m1a = (byte)(m1a + 1);
                if (m1a > 12)
                    m1a = 1;
            }
            // The Border is always created and always wraps grid; ShowBorder only decides whether
            // it gets a thickness, brush and corner radius.
            System.Windows.Controls.Border borderchart = new System.Windows.Controls.Border();
            if (ShowBorder)
            {
                borderchart.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                borderchart.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                borderchart.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            }
            // The line helpers take values derived from row1, which is 11 here. AddColumnLines
            // receives 2, 12 and 13; AddVerticalLines receives rows 1, 2 and 10 with 14 and a
            // count of 3; AddDividers receives 3, 14 and 11.
            int nx6 = 13;
            this.AddColumnLines(ref grid, 2, row1 + 1, nx6);
            int[] ny4 = new int[3];
            ny4[0] = 1;
            ny4[1] = 2;
            ny4[2] = row1 - 1;
            this.AddVerticalLines(ref grid, ny4, nx6 + 1, 3);
            this.AddDividers(ref grid, 3, nx6 + 1, row1);
            // The nesting is grid in borderchart, borderchart in viewbox2, and viewbox2 in grid2;
            // only grid2 is added to fixedPage.
            borderchart.Child = grid;
            viewbox2.Child = borderchart;
            grid2.Children.Add(viewbox2);
            /// draw  
            this.fixedPage.Children.Add(grid2);
        }
    }
}
