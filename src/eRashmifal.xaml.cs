/*
 * Lays out a printable strength table on fixedPage, scaled from the page size. BuildLayout first
 * sizes the layout and fonts. It then expands resource strings into header labels, asks a Jamini
 * instance for the karak, avastha and rashmi arrays, and writes two header rows, nine data rows
 * and a total row into an eight-column grid. LayoutMode picks which labels head the last two
 * columns, and ShowBorder wraps the table in a border with ruling lines. The grid sits in a
 * filling Viewbox inside a margined outer grid that is appended to fixedPage; the font-size fields
 * and DetailTexts are class state that each call overwrites.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Printing;
using System.Resources;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using LeoCalc;

namespace SolvoTix
{
    public partial class LeoPrint
    {
        /// <summary>
        /// Builds the strength table as one block on fixedPage. The left and top margins are
        /// converted with ToPageX/ToPageY. The right and bottom margins go into the outer margin
        /// unconverted. width and height are the page width and height that the layout is scaled
        /// from.
        /// </summary>
        private void BuildLayout(double left, double right, double top, double bottom, double width, double height)
        {
            {
                // BaseOffset is set to zero on every call, ahead of the layout computation, so no
                // value from an earlier call is still in place when the scaled layout is computed.
                BaseOffset = 0;

                // This must run before ToPageX, ToPageY and every read of ScaleFactor below,
                // because those depend on the layout it computes from width and height.
                ComputeScaledLayout(width, height);
                // LMM and TMM are used only further down, as the left and top of the outer grid's
                // margin.
                double LMM = ToPageX(left);
                double TMM = ToPageY(top);
                // Fonts use ScaleFactor capped at MaxScale, while the column widths below use
                // ScaleFactor uncapped. For example, with ScaleFactor 2 and MaxScale 1.5, text
                // grows by 1.5 while each 65-unit column becomes 130 wide.
                double fsz = ScaleFactor;
                if (ScaleFactor > MaxScale)
                    fsz = MaxScale;

                // Each size adds Padding to its base before scaling, and the int cast truncates
                // toward zero: a base of 10, Padding 1 and fsz 1.25 give 11 × 1.25 = 13.75, stored
                // as 13. bodyFontSize and ValueFontSize are overwritten again before the total
                // row, so when this method returns they hold the total-row sizes, not the data-row
                // sizes.
                HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fsz);
                bodyFontSize = (int)((BaseBodyFontSize + Padding) * fsz);
                LabelFontSize = (int)((labelBaseSize + Padding) * fsz);
                TitleFontSize = (int)((baseTitleSize + Padding) * fsz);
                ValueFontSize = (int)((valueBaseSize + Padding) * fsz);

                string tlt;

                // Twelve resource pieces are picked by index and joined with SectionSeparator.
                // DetailTexts is later read by position, so this order decides which label lands
                // in which cell: pieces 0 to 2 come from JaiminiOptNm items 0 to 2, pieces 3 to 5
                // from tKarak items 0, 2 and 1, pieces 6 to 8 from tAvasta items 1 to 3, and
                // pieces 9 to 11 from tRashmi items 1, 3 and 4. Each resource is expanded again
                // for every piece it supplies.
                tlt = AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[0] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[1] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[2] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[0] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[2] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[1] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[1] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[2] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[3] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[1] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[3] + AppSettings.SectionSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[4];
                // Expanding the joined string again produces the array that the header and total
                // cells index into. Indices 0 to 11 are read below, so this expansion must yield
                // at least twelve entries.
                DetailTexts = AppSettings.ExpandResourceTemplate(tlt, ref Resources);

                // MainGrid holds the whole table. It gets the same size as the outer grid, but the
                // Viewbox that later holds it rescales it to fit the outer grid's cell.
                Grid MainGrid = new Grid();
                MainGrid.Width = width * widthScale;
                MainGrid.Height = height * heightScale;

                ColumnDefinition GridCol;
                // Eight columns are added in order, giving column indices 0 to 7. All are 65 ×
                // ScaleFactor wide except column 5, which is 85 × ScaleFactor, for a total width
                // of 540 × ScaleFactor.
                ColumnDefinition GridCol1 = new ColumnDefinition();
                GridCol1.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol1);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                // Column 5 is the wider one. It carries the heading DetailTexts[8] and the
                // AvasthaNamesC values.
                GridCol.Width = new GridLength(85 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                GridCol = new ColumnDefinition();
                GridCol.Width = new GridLength(65 * ScaleFactor);
                MainGrid.ColumnDefinitions.Add(GridCol);

                // InRows starts at -1 and is incremented right after each RowDefinitions.Add, so
                // it always equals the index of the newest row: 0 and 1 for the headers, 2 to 10
                // for the nine data rows, and 11 for the total row.
                int InRows = -1;
                {
                    TextBlock textBlock;

                    // Stretch.Fill scales its child to the Viewbox size in width and height
                    // independently, so the table can be stretched unevenly rather than keeping
                    // its aspect ratio.
                    var viewbox = new Viewbox();
                    viewbox.Stretch = System.Windows.Media.Stretch.Fill;

                    // Mgrid is the single-cell outer grid that is actually placed on fixedPage.
                    // Its margin positions the table on the page, and the Viewbox fills its one
                    // cell.
                    var Mgrid = new Grid();
                    Mgrid.RowDefinitions.Add(new RowDefinition());
                    Mgrid.ColumnDefinitions.Add(new ColumnDefinition());

                    Mgrid.Margin = new Thickness(LMM, TMM, right, bottom);
                    Mgrid.Width = width * widthScale;
                    Mgrid.Height = height * heightScale;
                    Mgrid.HorizontalAlignment = HorizontalAlignment.Stretch;

                    Grid.SetRow(viewbox, 0);
                    Grid.SetColumn(viewbox, 0);

                    viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    viewbox.Stretch = System.Windows.Media.Stretch.Fill;
                    Mgrid.Children.Add(viewbox);

                    short[] KValue;
                    sbyte[] KPos, APos, RPos;
                    float[] RValue, RPercentValue;

                    // A new Jamini is created on each call, and its three Call methods fill the
                    // arrays through out parameters. The loop below reads indices 1 to 9 of each
                    // array, so each array needs at least ten elements; index 0 is not read here.
                    Jamini KalNew = new Jamini();
                    KalNew.CallKarakCalc(out KValue);
                    KalNew.CallAvasthaCalc(out KPos, out APos, out RPos);
                    KalNew.CallRashmiCalc(out RValue, out RPercentValue);

                    MainGrid.RowDefinitions.Add(new RowDefinition());

                    InRows++;

                    // Row 0, column 0 shows DetailTexts[3]. Every header cell uses HeaderFontSize,
                    // font family and text style 08, and ThemeColor03.
                    textBlock = new TextBlock();
                    textBlock.FontSize = HeaderFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                    Grid.SetRow(textBlock, InRows);
                    Grid.SetColumn(textBlock, 0);
                    textBlock.Text = DetailTexts[3];

                    MainGrid.Children.Add(textBlock);

                    textBlock = new TextBlock();
                    textBlock.FontSize = HeaderFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                    Grid.SetRow(textBlock, InRows);
                    Grid.SetColumn(textBlock, 1);
                    Grid.SetColumnSpan(textBlock, 2);
                    TextBlock txtFullName = textBlock;
                    // The first title is padded on each side with six copies of Separator2 and a
                    // space, and it spans columns 1 and 2.
                    txtFullName.Text = Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + " " + DetailTexts[0] + " " + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2;

                    MainGrid.Children.Add(txtFullName);

                    textBlock = new TextBlock();
                    textBlock.FontSize = HeaderFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                    Grid.SetRow(textBlock, InRows);
                    Grid.SetColumn(textBlock, 2);
                    Grid.SetColumnSpan(textBlock, 5);
                    TextBlock txtMidText = textBlock;
                    // The second title uses seven Separator2 copies on each side and spans five
                    // columns starting at column 2, which covers columns 2 to 6.
                    txtMidText.Text = Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + " " + DetailTexts[1] + " " + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2;
                    MainGrid.Children.Add(txtMidText);

                    // Only in layout modes 0, 4, 5, 6, 11 and 12 do columns 6 and 7 of row 0 get
                    // their own labels, DetailTexts[9] and DetailTexts[3]. In every other mode
                    // this row adds nothing to those two columns.
                    if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6
                        || LayoutMode == 11 || LayoutMode == 12)
                    {
                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 6);
                        textBlock.Text = DetailTexts[9];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 7);
                        textBlock.Text = DetailTexts[3];
                        MainGrid.Children.Add(textBlock);
                    }

                    MainGrid.RowDefinitions.Add(new RowDefinition());
                    InRows++;

                    // Row 1: the loop runs col from 4 to 8 and places DetailTexts[col] in column
                    // col - 3, so col 4 goes to column 1 and col 8 to column 5. Column 0 of row 1
                    // gets no text.
                    for (byte col = 4; col < 9; col++)
                    {
                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, col - 3);
                        textBlock.Text = DetailTexts[col];
                        MainGrid.Children.Add(textBlock);
                    }

                    // Columns 6 and 7 of row 1 follow the same mode set as row 0. The listed modes
                    // use DetailTexts[2] and DetailTexts[10].
                    if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6
                        || LayoutMode == 11 || LayoutMode == 12)
                    {
                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 6);
                        textBlock.Text = DetailTexts[2];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 7);
                        textBlock.Text = DetailTexts[10];
                        MainGrid.Children.Add(textBlock);
                    }
                    else
                    {
                        // In other modes, the two headings are read directly from the tRashmi
                        // resource instead of from DetailTexts.
                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 6);
                        // tRashmi is expanded afresh here and item 1 is taken; DetailTexts[9] was
                        // built from that same tRashmi item.
                        textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[1];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = HeaderFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily08;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 7);
                        // Item 2 of tRashmi is not among the pieces joined into DetailTexts, so it
                        // is only reachable through this direct read.
                        textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[2];
                        MainGrid.Children.Add(textBlock);
                    }

                    // TotalRashmi sums the unrounded RValue entries for r = 1 to 9. The printed
                    // total can therefore differ from the sum of the two-decimal values shown:
                    // 1.004 and 1.004 display as 1.00 each, but their total 2.008 displays as
                    // 2.01.
                    float TotalRashmi = 0;
                    for (byte r = 1; r <= 9; r++)
                    {
                        // Each pass adds one data row, rows 2 to 10, and fills all eight columns
                        // from index r of the arrays.
                        MainGrid.RowDefinitions.Add(new RowDefinition());
                        InRows++;

                        textBlock = new TextBlock();
                        // Column 0 uses LabelFontSize with font family 03 and ThemeColor05. The
                        // other data cells use the body or value size with ThemeColor10.
                        textBlock.FontSize = LabelFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily03;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 0);
                        // planetNames2 is read at r from 1 to 9, so its element 0 is not shown.
                        textBlock.Text = planetNames2[r];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 1);
                        // KValue entries are read as 1-based positions: KValue[r] = 3 selects
                        // KarakNames[2].
                        textBlock.Text = KarakNames[KValue[r] - 1];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 2);
                        // DegreeLabels is read 0-based with r - 1, unlike the Jamini arrays, so r
                        // = 1 takes DegreeLabels[0].
                        textBlock.Text = DegreeLabels[r - 1];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 3);
                        // Columns 3 to 5 use KPos, APos and RPos values directly as indices into
                        // AvasthaNamesA, AvasthaNamesB and AvasthaNamesC. Those values are treated
                        // as 0-based, with no offset as in the karak column.
                        textBlock.Text = AvasthaNamesA[KPos[r]];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 4);
                        textBlock.Text = AvasthaNamesB[APos[r]];
                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 5);
                        textBlock.Text = AvasthaNamesC[RPos[r]];

                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        // Columns 6 and 7 switch to ValueFontSize and font family 21, while
                        // keeping text style 05.
                        textBlock.FontSize = ValueFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily21;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 6);
                        // Two decimals are shown, rounded: an RValue of 3.456 displays as 3.46.
                        textBlock.Text = string.Format("{0:F2}", RValue[r]);

                        MainGrid.Children.Add(textBlock);

                        textBlock = new TextBlock();
                        textBlock.FontSize = ValueFontSize;
                        textBlock.FontFamily = Fonts.ThemeFontFamily21;
                        textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                        Grid.SetRow(textBlock, InRows);
                        Grid.SetColumn(textBlock, 7);
                        // No decimals are shown and " %" is appended: an RPercentValue of 42.6
                        // displays as 43 %.
                        textBlock.Text = string.Format("{0:F0}", RPercentValue[r]) + " %";

                        MainGrid.Children.Add(textBlock);
                        TotalRashmi = TotalRashmi + RValue[r];
                    } //r

                    // The sizes are recomputed from BaseFontSize only after all data rows have
                    // been built, so the change affects only the total row. Outside mode 0 the
                    // value text uses a base 3 smaller: with BaseFontSize 12, Padding 2 and fsz
                    // 1.5, mode 0 gives 21, and other modes give 16.5, truncated to 16.
                    bodyFontSize = (int)((BaseFontSize + Padding) * fsz);
                    ValueFontSize = (int)((BaseFontSize + Padding) * fsz);
                    if (LayoutMode != 0)
                        ValueFontSize = (int)((BaseFontSize - 3 + Padding) * fsz);

                    // Row 11 is the total row. It has DetailTexts[11] in column 0 and TotalRashmi
                    // in column 6, both in ThemeColor25; the other columns stay empty.
                    MainGrid.RowDefinitions.Add(new RowDefinition());
                    InRows++;
                    textBlock = new TextBlock();
                    textBlock.FontSize = bodyFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily01;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);

                    Grid.SetRow(textBlock, InRows);
                    Grid.SetColumn(textBlock, 0);
                    textBlock.Text = DetailTexts[11];
                    MainGrid.Children.Add(textBlock);

                    textBlock = new TextBlock();
                    textBlock.FontSize = ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    textBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);

                    Grid.SetRow(textBlock, InRows);
                    Grid.SetColumn(textBlock, 6);
                    textBlock.Text = string.Format("{0:F2}", TotalRashmi);
                    MainGrid.Children.Add(textBlock);

                    // With ShowBorder, a one-unit border with rounded corners wraps the table. The
                    // decoration helpers are called with MainGrid by reference before it is
                    // wrapped.
                    if (ShowBorder == true)
                    {
                        Border bWWb = new Border();
                        bWWb.BorderThickness = new Thickness(1, 1, 1, 1);
                        bWWb.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        bWWb.CornerRadius = new CornerRadius(BorderCornerRadius);

                        // These calls receive the final row index (InRows, 11 here) or the last
                        // data row (InRows - 1, 10 here), so those arguments follow any change in
                        // the number of rows. The literal arrays and numbers passed alongside them
                        // do not.
                        AddRowLines(ref MainGrid, new int[] { 0, 1, 0, 1, 1, 0, 0 }, InRows, 7);
                        AddVerticalLines(ref MainGrid, new int[] { 1, InRows - 1 }, 8, 2);
                        AddHighlight(ref MainGrid, new int[] { 0 }, 1, 5, 1);
                        AddDividers(ref MainGrid, 2, 8, InRows - 1);
                        AddMarkers(ref MainGrid, InRows, new int[] { 0, 5, 6 }, 1);

                        // The Border becomes the Viewbox's child, with MainGrid inside it, so the
                        // border is scaled together with the table.
                        bWWb.Child = MainGrid;
                        viewbox.Child = bWWb;
                    }
                    else
                    {
                        // Without a border, the table goes straight into the Viewbox and no
                        // decoration helpers are called.
                        viewbox.Child = MainGrid;
                    }

                    // Only Mgrid is added to fixedPage; it holds the Viewbox, which holds the
                    // table. Each call adds another block, and nothing in this method removes
                    // blocks added earlier.
                    fixedPage.Children.Add(Mgrid);
                }
            }
        }
    }
}
