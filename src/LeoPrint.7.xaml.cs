/*
 * Builds a printed table as a WPF Grid with a title across all eight columns, a header row of
 * seven names from planetNames2, and 25 labelled body rows. The value cells come from the
 * LeoCalc.GlobalFunction.ActiveSet.SHAD table and from the jagged array that
 * Astronomy.CallShadBalCalc returns. ScaleFactor, MaxScale, widthScale and heightScale, read after
 * ComputeScaledLayout, set the column widths, font sizes and grid size. The row counter rIndex
 * carries positions from stage to stage, so cells fill rows 0 to 27. The grid is optionally framed
 * and ruled, wrapped in a Viewbox and a host grid, and appended to fixedPage.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Data;
using LeoCalc;
using System.Windows.Threading;

namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Draws the table into the area given by left, top, right and bottom, sized by width and
        /// height. left and top are converted with ToPageX and ToPageY, but right and bottom go
        /// into the host margin as given. Nothing is returned; the only visible result is a new
        /// host grid appended to fixedPage, and each call appends another one.
        /// </summary>
        private void BuildShadBalGrid(double left, double right, double top,
                                    double bottom, double width, double height)
        {
            // BaseOffset is cleared before any layout call in this method, so this table does not
            // start from a value left on the instance by an earlier call.
            this.BaseOffset = 0;

            // It runs before every read of ScaleFactor, MaxScale, widthScale and heightScale
            // below, and it is given the requested width and height.
            ComputeScaledLayout(width, height);

            // wdd and wdb are the page-space left and top offsets. They are used only in the host
            // grid's margin.
            var wdd = ToPageX(left);
            var wdb = ToPageY(top);
            // Fonts scale by ScaleFactor capped at MaxScale, but the column widths below use the
            // uncapped ScaleFactor. With ScaleFactor 1.6 and MaxScale 1.2, fonts grow by 1.2 while
            // columns grow by 1.6.
            double dblScrCnvRatio = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
                dblScrCnvRatio = this.MaxScale;
            // Each size adds Padding to its base before scaling, and the int cast truncates toward
            // zero. For example, a base of 10, Padding 2 and ratio 1.3 give 12 × 1.3 = 15.6, which
            // is stored as 15.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * dblScrCnvRatio);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * dblScrCnvRatio);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * dblScrCnvRatio);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * dblScrCnvRatio);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * dblScrCnvRatio);

            // The table grid takes the requested size times widthScale and heightScale. The host
            // grid below uses the same products, so the Viewbox maps one onto the other at about
            // the same size.
            Grid grid = new Grid();
            grid.Width = width * this.widthScale;
            grid.Height = height * this.heightScale;
            // Column 0 holds the row labels at 164 units, and columns 1 to 7 hold values at 68
            // units each, all multiplied by ScaleFactor. At ScaleFactor 1.5 this is 246 plus 7 ×
            // 102, or 960 in total. If that total differs from the grid width, the Viewbox below
            // stretches it.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new System.Windows.GridLength(164 * this.ScaleFactor) });

            // Seven value columns make eight columns in all. Eight is the span the title uses, and
            // the value loops address these columns as 1 to 7.
            for (int i = 0; i < 7; i++)
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new System.Windows.GridLength(68 * this.ScaleFactor) });
            TextBlock appTxtBlock;
            // rIndex holds the index of the last row added. It starts at -1, so the first add
            // below makes it 0.
            int rIndex = -1;
            // Row 0 is the first of the two rows the title spans.
            grid.RowDefinitions.Add(new RowDefinition() { });
            rIndex++;

            // newGrid is the single-cell host placed on the page. Its only child is the Viewbox
            // that holds the table.
            Grid newGrid = new Grid();
            newGrid.RowDefinitions.Add(new RowDefinition());
            newGrid.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox appViewBox = new Viewbox();

            // The margin places the host at the converted left and top offsets. The right and
            // bottom values are passed through unconverted.
            newGrid.Margin = new Thickness(wdd, wdb, right, bottom);
            newGrid.Width = width * widthScale;
            newGrid.Height = height * heightScale;
            newGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The Viewbox is pinned to the host's only cell, row 0 and column 0.
            Grid.SetRow(appViewBox, 0);
            Grid.SetColumn(appViewBox, 0);
            appViewBox.HorizontalAlignment = HorizontalAlignment.Left;
            // Stretch.Fill scales the content to fill the host on both axes independently, so the
            // aspect ratio is not kept and text can be stretched unevenly when the content's
            // natural size differs from the host.
            appViewBox.Stretch = Stretch.Fill;

            // PlanetShadVal is read as PlanetShadVal[k][j - 1] for k from 0 to 10 and value
            // columns j from 1 to 7. It therefore needs at least 11 inner arrays with at least 7
            // values each, or the value loop throws IndexOutOfRangeException.
            Astronomy objAsto = new Astronomy();
            double[][] PlanetShadVal;
            objAsto.CallShadBalCalc(out PlanetShadVal);

            // Row 1 is added before the title is placed, so the title can span rows 0 and 1.
            grid.RowDefinitions.Add(new RowDefinition() { });
            rIndex++;
            appTxtBlock = new TextBlock();
            // The title uses TitleFontSize with font family and text style 06, and ThemeColor03,
            // the same colour as the header row.
            appTxtBlock.FontSize = TitleFontSize;
            appTxtBlock.FontFamily = Fonts.ThemeFontFamily06;
            appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // rIndex is 1 here, so the title sits in row 0, spans two rows and all eight columns,
            // and is centred both ways.
            Grid.SetRow(appTxtBlock, (rIndex - 1));
            Grid.SetRowSpan(appTxtBlock, 2);
            Grid.SetColumn(appTxtBlock, 0);
            Grid.SetColumnSpan(appTxtBlock, 8);
            // ExpandResourceTemplate returns an array, and only element 0 is used as the title
            // text. Resources is passed by ref, so the call is able to replace the instance's
            // resource reference.
            appTxtBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("ShadbalOptNm"), ref Resources)[0];
            grid.Children.Add(appTxtBlock);

            // Row 2 is the header row.
            grid.RowDefinitions.Add(new RowDefinition() { });
            rIndex++;

            // DetailTexts is stored on the instance. The label loop reads entries 1 to 25, so the
            // expanded template must yield at least 26 entries; entry 0 is not read here.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnShadBalaStr"), ref Resources);

            // Headers go into columns 1 to 7 and read planetNames2[1] to planetNames2[7], so that
            // array needs at least eight entries. Index 0 is never read, matching the label column
            // 0, which stays empty in this row.
            for (int j = 1; j <= 7; j++)
            {
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                appTxtBlock.FontSize = HeaderFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily08;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                // Headers are right-aligned with the same rightPadding margin as the value cells,
                // so each header sits over the right edge of the numbers beneath it.
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Text = planetNames2[j];
                grid.Children.Add(appTxtBlock);
            }

            // Adds body rows 3 to 27, one for each label. After the loop rIndex is 27 and the grid
            // has 28 rows; the value loop must fill the same 25 rows in each column.
            for (int j = 0; j < 25; j++)
            {
                grid.RowDefinitions.Add(new RowDefinition() { });
                rIndex++;
                appTxtBlock = new TextBlock();
                // Labels use ThemeColor05 with font family and text style 03, a different look
                // from the header and value cells.
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                appTxtBlock.FontSize = LabelFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily03;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, 0);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                // Labels start labelIndent units in from the left edge of column 0 and are
                // left-aligned, unlike the right-aligned headers and values.
                appTxtBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // Loop offset j maps to DetailTexts[j + 1], so row 3 shows entry 1 and row 27
                // shows entry 25.
                appTxtBlock.Text = DetailTexts[j + 1];
                grid.Children.Add(appTxtBlock);
            }

            // Fills the table one column at a time. For each value column j, 25 cells are written
            // down rows 3 to 27, and each cell is paired with the label in the same row.
            for (int j = 1; j <= 7; j++)
            {
                // rIndex is reset to the first body row at the start of each column, because the
                // previous column left it at 27.
                rIndex = 3;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // Every value cell uses ValueFontSize, font family 21, text style 05 and
                // ThemeColor10. A change of look has to be repeated in all 25 blocks in this loop.
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Rows 3 to 7 come from SHAD[0] to SHAD[4], indexed directly by j, so SHAD's inner
                // arrays are read at positions 1 to 7, while PlanetShadVal is read at j - 1.
                // Format F0 rounds to a whole number, so 12.46 prints as 12.
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[0][j]);
                grid.Children.Add(appTxtBlock);
                // Every block advances rIndex by one, so each next source lands in the next row;
                // inserting or removing a block shifts every row beneath it against its label.
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[1][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[2][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[3][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[4][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Rows 8 and 9 switch to PlanetShadVal[0] and PlanetShadVal[1]. For value column j
                // = 1, these values come from inner index 0.
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[0][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[1][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Rows 10 to 18 read SHAD[6] through SHAD[14] in order, again indexed by j.
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[6][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[7][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[8][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[9][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[10][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[11][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[12][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[13][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", LeoCalc.GlobalFunction.ActiveSet.SHAD[14][j]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Rows 19 to 27 read PlanetShadVal[2] through PlanetShadVal[10] at j - 1, with
                // PlanetShadVal[2] in row 19 and PlanetShadVal[10] in row 27.
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[2][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[3][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[4][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[5][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[6][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Row 24 prints PlanetShadVal[7] with one decimal place (F1), so 12.46 shows as
                // 12.5 instead of 12.
                appTxtBlock.Text = string.Format("{0:F1}", PlanetShadVal[7][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[8][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // Row 26, from PlanetShadVal[9], also uses F1. Every other value row prints a
                // whole number.
                appTxtBlock.Text = string.Format("{0:F1}", PlanetShadVal[9][j - 1]);
                grid.Children.Add(appTxtBlock);
                rIndex += 1;
                appTxtBlock = new TextBlock();
                appTxtBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                appTxtBlock.FontSize = this.ValueFontSize;
                appTxtBlock.FontFamily = Fonts.ThemeFontFamily21;
                appTxtBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                appTxtBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(appTxtBlock, rIndex);
                Grid.SetColumn(appTxtBlock, j);
                appTxtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                appTxtBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                appTxtBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                // No increment follows the last cell, so rIndex ends at 27 after every column.
                // That matches the value the label loop left, which the ruling calls below rely
                // on.
                appTxtBlock.Text = string.Format("{0:F0}", PlanetShadVal[10][j - 1]);
                grid.Children.Add(appTxtBlock);
            }
            // When ShowBorder is false, the grid goes straight into the Viewbox with no frame and
            // no ruling lines.
            if (ShowBorder)
            {
                Border appBdr = new Border();
                appBdr.BorderThickness = new Thickness(1, 1, 1, 1);
                // The frame is a one-unit outline in ThemeColor31, with corners rounded by
                // BorderCornerRadius.
                appBdr.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                appBdr.CornerRadius = new CornerRadius(BorderCornerRadius);
                // liColCt is the number of value columns and must match the seven column
                // definitions and the loops above.
                int liColCt = 7;
                // Ruling uses rIndex + 1 = 28, the total row count, as the bound for the
                // horizontal lines starting at row 2. The vertical lines cover rows 1 and 2 across
                // liColCt + 1 = 8 columns. AddDividers draws the grid lines from body row 3 to
                // rIndex.
                AddColumnLines(ref grid, 2, rIndex + 1, liColCt);
                int[] vLineRows = { 1, 2 };
                AddVerticalLines(ref grid, vLineRows, liColCt + 1, 2);
                AddDividers(ref grid, 3, liColCt + 1, rIndex);

                // The ruled grid becomes the border's child, and the border becomes the Viewbox's
                // child, so the frame and the table scale together.
                appBdr.Child = grid;
                appViewBox.Child = appBdr; ;
            }
            else
                appViewBox.Child = grid;
            // The Viewbox, holding either the framed grid or the bare grid, goes into the host's
            // single cell.
            newGrid.Children.Add(appViewBox);
            // Appending to fixedPage is the method's only output. Calling it again adds a second
            // host rather than replacing the first.
            fixedPage.Children.Add(newGrid);
        }
    }
}
