/*
 * Builds one printable table of per-planet strength figures and places it on the shared fixed
 * page. The single method scales fonts and column widths from the layout computed for the target
 * rectangle. It lays out a 28-row, 8-column grid: a title across the first two rows, a header row
 * of seven planet names, then 25 labelled data rows. Each planet column is filled from two
 * sources: the ActiveSet.SHAD arrays, indexed by planet number, and the sbw arrays returned by
 * Astronomy.CallShadBalCalc, indexed from zero. The grid is wrapped in a Border, then a stretching
 * Viewbox, then a positioned outer Grid appended to fixedPage. Font sizes, BaseOffset and
 * DetailTexts are left set on the instance.
 */
namespace SolvoTix {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using LeoCalc;
    using System.Resources;

    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl {

        /// <summary>
        /// left and top are converted to page coordinates, while right and bottom go into the outer
        /// margin as passed. width and height are multiplied by widthScale and heightScale for both
        /// the outer grid and the table. Every call creates new elements and appends one more child
        /// to fixedPage, so calling it twice draws the table twice.
        /// </summary>
        private void BuildShadBalaGrid(double left, double right, double top, double bottom, double width, double height) {
            double settedLeft = left, settedRight = right, settedBottom = bottom;

            // Zeroes the shared offset before the layout is computed and before ToPageX/ToPageY
            // run, so this table does not start from a value an earlier builder left in the field.
            BaseOffset = 0;

            // Everything below that reads ScaleFactor or converts coordinates runs after this
            // call; keep that order when moving steps around.
            ComputeScaledLayout(width, height);

            // Only left and top are mapped to page coordinates; right and bottom reach the margin
            // unconverted.
            double offsetLeft = ToPageX(settedLeft);
            double offsetTop = ToPageY(top);

            // Font scale is capped at MaxScale, but the column widths below use the uncapped
            // ScaleFactor, so on large layouts columns keep widening while text stops growing. For
            // example, ScaleFactor 3 with MaxScale 2 gives fonts twice their base size but a first
            // column of 510.
            double koef = ScaleFactor;
            if (ScaleFactor > MaxScale) koef = MaxScale;

            // Each size is (base + Padding) * koef, truncated toward zero by the int cast. For
            // example, base 10, Padding 2 and koef 1.25 give 15, while koef 1.2 gives 14.4, stored
            // as 14.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * koef);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * koef);
            LabelFontSize = (int)((labelBaseSize + Padding) * koef);
            TitleFontSize = (int)((baseTitleSize + Padding) * koef);
            ValueFontSize = (int)((valueBaseSize + Padding) * koef);

            // The table gets the same scaled size as the outer grid that finally holds it.
            var grid = new Grid() { Width = width * widthScale, Height = height * heightScale };

            // There are eight columns: a 170-unit label column and seven 35-unit value columns,
            // one per planet in columns 1 to 7, all multiplied by ScaleFactor. At ScaleFactor 1.5
            // that is 255 plus 7 × 52.5, 622.5 in total. Rows keep the default star height, so the
            // 28 rows share the grid's fixed height equally.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(170 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35 * ScaleFactor) });

            TextBlock textBlock;
            // rowCnt holds the index of the last row added; starting at -1 makes the first Add
            // below row 0.
            var rowCnt = -1;

            // Row 0 has no content of its own; the title spans it together with row 1.
            grid.RowDefinitions.Add(new RowDefinition());
            rowCnt++;

            // This one-cell outer grid carries the page position through its Margin and holds the
            // Viewbox.
            var autoRow = new Grid();

            autoRow.RowDefinitions.Add(new RowDefinition());
            autoRow.ColumnDefinitions.Add(new ColumnDefinition());

            var viewbox = new Viewbox();

            // Set distance from start of wrap

            autoRow.Margin = new Thickness(offsetLeft, offsetTop, settedRight, settedBottom);

            // Its size matches the table's own scaled size.
            autoRow.Width = width * widthScale;
            autoRow.Height = height * heightScale;

            // The explicit Width set above takes precedence over Stretch, so this alignment only
            // matters if Width is removed.
            autoRow.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The Viewbox occupies autoRow's single cell.
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);

            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            // Fill scales the table independently in width and height to fill the cell, rather
            // than preserving its aspect ratio.
            viewbox.Stretch = Stretch.Fill;

            double[][] sbw;
            var calcAstronomy = new Astronomy();
            // CallShadBalCalc fills sbw. The value loop reads sbw[0] through sbw[10], each indexed
            // by planet number minus one, so the result must hold at least 11 arrays of at least 7
            // values.
            calcAstronomy.CallShadBalCalc(out sbw);

            // Add Header
            grid.RowDefinitions.Add(new RowDefinition());
            // This is row 1, the second row covered by the title.
            rowCnt++;
            textBlock = new TextBlock();
            // The title uses TitleFontSize and theme font set 06. The header, label and value
            // cells below each use their own size and theme entries, so restyling one text group
            // leaves the others unchanged.
            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Placed at rowCnt - 1, which is row 0, it spans two rows and all eight columns, so
            // the title is centred over the full table width and both top rows.
            Grid.SetRow(textBlock, rowCnt - 1);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 8);
            // Only the first element of the expanded template becomes the title.
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("ShadbalOptNm"), ref Resources)[0];
            grid.Children.Add(textBlock);

            //Add string for print 
            grid.RowDefinitions.Add(new RowDefinition());
            // Row 2 holds the planet-name header.
            rowCnt++;
            // Split 
            string[] labelStr = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnShadBalaStr"), ref Resources);

            // DetailTexts is an instance field, so the label strings remain available after this
            // method. Element 0 is not used for labels; elements 1 to 25 label rows 3 to 27. The
            // expanded template must therefore yield at least 26 entries, or the label loop throws
            // IndexOutOfRangeException.
            DetailTexts = labelStr;
            // Add planet names
            for (int i = 1; i <= 7; i++) {
                textBlock = new TextBlock();
                // A new SolidColorBrush is built per cell from the theme colour at build time, so
                // later theme changes do not recolour a page that is already built.
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                // rightPadding keeps right-aligned text off the column edge. The value cells use
                // the same margin, so names and numbers line up.
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Planet i goes in column i. planetNames2 is read at indexes 1 to 7, and index 0
                // is not used here.
                textBlock.Text = planetNames2[i];
                grid.Children.Add(textBlock);
            }
            // Add row labels
            for (int i = 0; i < 25; i++) {
                // Each pass adds one row, so the 25 passes take rowCnt from 2 to 27 and leave the
                // grid with 28 rows.
                grid.RowDefinitions.Add(new RowDefinition());
                rowCnt++;
                textBlock = new TextBlock();
                // Labels use ThemeColor05, unlike the ThemeColor03 of the title and header and the
                // ThemeColor10 of the values.
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                // labelIndent moves labels away from the left edge of column 0.
                textBlock.Margin = new Thickness(labelIndent, 0.0f, 0.0f, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Label i + 1 goes in row i + 3; for example, the first pass puts DetailTexts[1]
                // in row 3.
                textBlock.Text = DetailTexts[i + 1];
                grid.Children.Add(textBlock);
            }

            // Each pass fills one planet column from top to bottom with 25 cells matching the 25
            // labels; each cell advances rowCnt by one.
            for (int i = 1; i <= 7; i++) {
                // rowCnt is reset to the first data row at the start of every column. After the
                // loop it is therefore 27, the last row, which the line-drawing calls below use.
                rowCnt = 3;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Rows 3 to 7 come from ActiveSet.SHAD[0] to SHAD[4], indexed by the planet number
                // i itself (1 to 7), so each of those arrays needs at least 8 entries. F0 rounds
                // to a whole number in the current culture's format; for example, 123.6 shows as
                // 124.
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[0][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[1][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[2][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[3][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[4][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Rows 8 and 9 switch to the computed sbw arrays. These are zero-based per planet,
                // hence i - 1: planet 1 reads sbw[0][0] here.
                textBlock.Text = String.Format("{0:F0}", sbw[0][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[1][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Rows 10 to 18 return to ActiveSet.SHAD and read SHAD[6] through SHAD[14] in
                // order, again indexed by i.
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[6][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[7][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[8][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[9][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[10][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[11][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[12][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[13][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", GlobalFunction.ActiveSet.SHAD[14][i]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Rows 19 to 27 read sbw[2] through sbw[10], each at i - 1.
                textBlock.Text = String.Format("{0:F0}", sbw[2][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[3][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[4][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[5][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[6][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Row 24 keeps one decimal place with F1; for example, 6.48 shows as 6.5.
                textBlock.Text = String.Format("{0:F1}", sbw[7][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = String.Format("{0:F0}", sbw[8][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Row 26 also uses F1; the other sbw rows are rounded to whole numbers.
                textBlock.Text = String.Format("{0:F1}", sbw[9][i - 1]);
                grid.Children.Add(textBlock);

                rowCnt++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlock.FontSize = ValueFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlock, rowCnt);
                Grid.SetColumn(textBlock, i);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0f, 0.0f, rightPadding, 0.0f);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // This is the last cell, in row 27; rowCnt stays at 27 when the loop ends.
                textBlock.Text = String.Format("{0:F0}", sbw[10][i - 1]);
                grid.Children.Add(textBlock);
            }
            
            // The border is always created, so the nesting is the same either way. With ShowBorder
            // false it keeps its default zero thickness and draws nothing.
            var border = new Border();

            if (ShowBorder) {
                // Create border for print
                border.BorderThickness = new Thickness(1.0f, 1.0f, 1.0f, 1.0f);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                // With ShowBorder true, the outline is one unit on every side, and its corners are
                // rounded by BorderCornerRadius.
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            // The line helpers receive 7, and 8 as row1 + 1. Row 8 is where the first sbw-sourced
            // values begin.
            var row1 = 7;
            
            // rowCnt + 1 is 28 here, the grid's total row count, because rowCnt was left at the
            // last row index, 27. grid is passed by ref, so whatever the helper leaves in the
            // variable is what gets wrapped below.
            AddColumnLines(ref grid, 2, rowCnt + 1, row1);

            int[] tmPr = new int[2] { 1, 2 };
            AddVerticalLines(ref grid, tmPr, row1 + 1, 2);
            // The arguments 3 and rowCnt (27) equal the first and last data row indexes.
            AddDividers(ref grid, 3, row1 + 1, rowCnt);

             // The nesting is table inside border inside viewbox inside autoRow, so the Viewbox
             // scales the border together with the table.
             border.Child = grid;
             viewbox.Child = border;

             autoRow.Children.Add(viewbox);

             // The positioned panel is appended to the shared fixedPage and earlier children stay
             // in place, so each call adds one more table to the page.
             fixedPage.Children.Add(autoRow);
        }
    }
}
