/*
 * Builds one fixed print page holding a framed table of eight columns and fourteen rows, and adds
 * it to fixedPage. Font sizes come from base sizes plus Padding, multiplied by the scale factor
 * capped at MaxScale. Column widths use the uncapped ScaleFactor instead. Header labels come from
 * one expanded resource string, DetailTexts. The nine data rows come from three LeoCalc.Jamini
 * calculations, and their first value column is also summed into a total row. Once every row
 * exists, line, highlight and marker helpers draw over the grid, and the result is nested as grid,
 * Border, Viewbox, outer Grid, page.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Media;
using System.Text;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Serialization;
using System.Resources;
using System.Data;

using CityDB;
using LeoCalc;

namespace SolvoTix
{
/// <summary>
/// LeoPrint.xaml 的互動邏輯
/// </summary>

    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds one page: a framed 8-column table of nine planet rows plus a total row, wrapped
        /// in a Viewbox that fills the scaled page area and is added to fixedPage. Callers pass
        /// margins in page units and the unscaled content size in width and height.
        /// </summary>
        void BuildLayout2(double left, double right, double top, double bottom, double width, double height)
        {
            // Resets the shared BaseOffset field to zero for every page build.
            BaseOffset = 0;

            // Runs before ToPageX/ToPageY and before ScaleFactor, widthScale and heightScale are
            // read below, so this call must stay first.
            ComputeScaledLayout(width, height);

            // Only the left and top margins go through the page conversion. The right and bottom
            // margins are passed to the outer margin further down exactly as received.
            double pageLeft = ToPageX(left), pageTop = ToPageY(top);

            // Caps the font scale at MaxScale so text stops growing while columns keep stretching;
            // for example ScaleFactor 1.8 with MaxScale 1.5 gives 1.5.
            double MinRatio = (ScaleFactor > MaxScale) ? MaxScale : ScaleFactor;

            // Each size is (base + Padding) × MinRatio, truncated to int; with a base of 12,
            // Padding 2 and MinRatio 1.5 this gives 21. Note that bodyFontSize, used for columns 1
            // to 5 of the data rows, and BodyFontSize, used for the total value, are separate
            // fields.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * MinRatio);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * MinRatio);
            LabelFontSize = (int)((labelBaseSize + Padding) * MinRatio);
            TitleFontSize = (int)((baseTitleSize + Padding) * MinRatio);
            ValueFontSize = (int)((valueBaseSize + Padding) * MinRatio);
            FooterFontSize = (int)((BaseFontSize + Padding) * MinRatio);
            // BodyFontSize starts with the same value as FooterFontSize and is only used for the
            // total figure in column 6.
            BodyFontSize = (int)((BaseFontSize + Padding) * MinRatio);

            // Any layout mode other than 0 takes three units off the base before scaling; with a
            // base of 12, Padding 2 and ratio 1.5 this gives (12 − 3 + 2) × 1.5 = 16.5, truncated
            // to 16 instead of 21.
            if (LayoutMode != 0)
            {
                BodyFontSize = (int)((BaseFontSize - 3 + Padding) * MinRatio);
            }

            // The inner table grid. All text cells, lines and markers are children of this grid,
            // and it becomes the Border's child at the end.
            Grid gdCtent = new Grid();

            // Joins twelve resource pieces with SectionSeparator and expands the result again. The
            // code below reads DetailTexts[0] through [11], so the order of these pieces decides
            // which label lands in which cell; tKarak is deliberately taken as [0], [2], [1].
            DetailTexts = AppSettings.ExpandResourceTemplate(
                   AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[0] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[1] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("JaiminiOptNm"), ref Resources)[2] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[0] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[2] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tKarak"), ref Resources)[1] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[1] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[2] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tAvasta"), ref Resources)[3] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[1] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[3] + AppSettings.SectionSeparator +
                   AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[4], ref Resources);

            // Gives the table the same scaled size as the outer grid set below, so both boxes have
            // the same extent.
            gdCtent.Width = (width * widthScale);
            gdCtent.Height = (height * heightScale);
            
            // Eight columns with base widths 50, 55, 55, 60, 60, 80, 50 and 50, which sum to 460 ×
            // ScaleFactor; at ScaleFactor 1 the columns total 460 while the grid is width ×
            // widthScale, and the Viewbox later fills the difference.
            ColumnDefinition clm = new ColumnDefinition();
            clm.Width = new GridLength((50d * ScaleFactor));

            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((55d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((55d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((60d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((60d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((80d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((50d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);
            clm = new ColumnDefinition();
            clm.Width = new GridLength((50d * ScaleFactor));
            gdCtent.ColumnDefinitions.Add(clm);

            // CountTop is increased after each RowDefinition is added, so it always holds the
            // index of the newest row: 0 here, 1 after the second row, and so on up to 13 for the
            // total row.
            int CountTop = -1;

            gdCtent.RowDefinitions.Add(new RowDefinition());

            CountTop++;

            #region 表格主體 (最外層 1)

            // Outer one-cell grid that places the Viewbox on the page at the converted margins.
            Grid GridForLie = new Grid();
            GridForLie.RowDefinitions.Add(new RowDefinition());
            GridForLie.ColumnDefinitions.Add(new ColumnDefinition());

            // Stretch.Fill scales the bordered table to the outer grid on each axis separately, so
            // the proportions of the table can change.
            Viewbox viewBox = new Viewbox();
            viewBox.Stretch = Stretch.Fill;

            // Left and top use the page-converted values; right and bottom are the raw arguments.
            GridForLie.Margin = new Thickness(pageLeft, pageTop, right, bottom);
            GridForLie.Width = width * widthScale;
            GridForLie.Height = height * heightScale;
            GridForLie.HorizontalAlignment = HorizontalAlignment.Stretch;

            Grid.SetRow(viewBox, 0);
            Grid.SetColumn(viewBox, 0);
            viewBox.HorizontalAlignment = HorizontalAlignment.Left;
            viewBox.Stretch = Stretch.Fill;

            #endregion

            short[] karakIds = null;
            sbyte[] avasthaA = null;
            float[] rashmiValues = null;
            sbyte[] avasthaB = null;
            sbyte[] avasthaC = null;
            float[] rashmiPercents = null;
            // The three Call methods fill the output arrays read by the data loop. That loop reads
            // indexes 1 to 9, so each array needs at least ten entries.
            LeoCalc.Jamini jamini = new LeoCalc.Jamini();

            jamini.CallKarakCalc(out karakIds);
            jamini.CallAvasthaCalc(out avasthaA, out avasthaB, out avasthaC);
            jamini.CallRashmiCalc(out rashmiValues, out rashmiPercents);

            // Second row; together with row 0 it holds the title, which spans two rows.
            gdCtent.RowDefinitions.Add(new RowDefinition());

            CountTop++;

            #region 表格 1-1
            // The title cell is fixed at row 0 and spans rows 0 to 1 and all eight columns. It
            // joins DetailTexts[0] to [2] with Separator and a space.
            TextBlock txtblock;

            txtblock = new TextBlock();
            txtblock.FontSize = TitleFontSize;
            txtblock.FontFamily = Fonts.ThemeFontFamily06;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);

            txtblock.HorizontalAlignment = HorizontalAlignment.Center;
            txtblock.VerticalAlignment = VerticalAlignment.Center;
            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            Grid.SetRow(txtblock, 0);
            Grid.SetColumn(txtblock, 0);
            Grid.SetColumnSpan(txtblock, 8);
            Grid.SetRowSpan(txtblock, 2);
            txtblock.Text = (DetailTexts[0] + Separator + " " + DetailTexts[1] + Separator + " " + DetailTexts[2]);
            gdCtent.Children.Add(txtblock);
            #endregion

            // Row 2, CountTop 2: the first header row.
            gdCtent.RowDefinitions.Add(new RowDefinition());

            CountTop++;

            #region 表格 1-2
            txtblock = new TextBlock();
            txtblock.FontSize = HeaderFontSize;
            txtblock.FontFamily = Fonts.ThemeFontFamily08;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            txtblock.HorizontalAlignment = HorizontalAlignment.Left;
            txtblock.VerticalAlignment = VerticalAlignment.Center;
            // labelIndent is the left inset shared by every left-aligned cell in the table.
            txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);
            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            Grid.SetRow(txtblock, CountTop);
            Grid.SetColumn(txtblock, 0);
            txtblock.Text = DetailTexts[3];
            gdCtent.Children.Add(txtblock);

            txtblock = new TextBlock();
            txtblock.FontSize = HeaderFontSize;
            txtblock.FontFamily = Fonts.ThemeFontFamily08;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            txtblock.HorizontalAlignment = HorizontalAlignment.Center;
            txtblock.VerticalAlignment = VerticalAlignment.Center;
            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            Grid.SetRow(txtblock, CountTop);
            Grid.SetColumn(txtblock, 1);
            // This cell spans columns 1 and 2, and the next cell starts at column 2 and spans to
            // column 6, so the two header texts share column 2.
            Grid.SetColumnSpan(txtblock, 2);

            // Pads DetailTexts[0] with six Separator2 strings on each side.
            txtblock.Text = (Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 +
                DetailTexts[0] +
                Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2);
            gdCtent.Children.Add(txtblock);

            txtblock = new TextBlock();
            txtblock.FontSize = HeaderFontSize;
            txtblock.FontFamily = Fonts.ThemeFontFamily08;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            txtblock.HorizontalAlignment = HorizontalAlignment.Center;
            txtblock.VerticalAlignment = VerticalAlignment.Center;

            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            Grid.SetRow(txtblock, CountTop);
            Grid.SetColumn(txtblock, 2);
            Grid.SetColumnSpan(txtblock, 5);

            // Pads DetailTexts[1] with seven Separator2 strings and a space on each side.
            txtblock.Text = (Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + " " + DetailTexts[1] + " " + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2 + Separator2);
            gdCtent.Children.Add(txtblock);

            // Only layout modes 0, 4, 5, 6, 11 and 12 get headers in columns 6 and 7 of this row
            // (DetailTexts[9] and [3]); in other modes those two cells stay empty.
            if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6 || LayoutMode == 11 || LayoutMode == 12)
            {
                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 6);
                txtblock.Text = DetailTexts[9];
                gdCtent.Children.Add(txtblock);

                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 7);
                txtblock.Text = DetailTexts[3];
                gdCtent.Children.Add(txtblock);
            }
            #endregion

            // Row 3, CountTop 3: the column-caption row.
            gdCtent.RowDefinitions.Add(new RowDefinition());

            CountTop++;

            #region 表格 1-3
            // m runs from 4 to 8, so DetailTexts[4] through [8] fill columns 1 to 5; for example m
            // = 4 gives column 1 and m = 8 gives column 5. Column 0 gets no caption in this row.
            for (int m = 4; m < 9; m++)
            {
                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, m - 3);
                txtblock.Text = DetailTexts[m];
                gdCtent.Children.Add(txtblock);
            }

            // Uses the same mode set as the row above. Those modes show DetailTexts[2] and [10]
            // over the two value columns, while the other modes expand tRashmi again and show its
            // pieces [1] and [2].
            if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6 || LayoutMode == 11 || LayoutMode == 12)
            {
                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 6);
                txtblock.Text = DetailTexts[2];
                gdCtent.Children.Add(txtblock);

                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);
                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 7);
                txtblock.Text = DetailTexts[10];
                gdCtent.Children.Add(txtblock);
            }
            else
            {
                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 6);
                txtblock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[1];
                gdCtent.Children.Add(txtblock);

                txtblock = new TextBlock();
                txtblock.FontSize = HeaderFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily08;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 7);
                txtblock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("tRashmi"), ref Resources)[2];
                gdCtent.Children.Add(txtblock);
            }

            // Sum of the unrounded column 6 values, shown in the total row.
            float rashmiTotal = 0;
            // i runs from 1 to 9 and gives rows 4 to 12 (CountTop = i + 3). The calculation arrays
            // and planetNames2 are indexed from 1, and DegreeLabels from 0.
            for (byte i = 1; i <= 9; i++)
            {
                gdCtent.RowDefinitions.Add(new RowDefinition());

                CountTop++;

                #region 表格 1-3的1小柱(1)
                txtblock = new TextBlock();
                txtblock.FontSize = LabelFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily03;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 0);
                txtblock.Text = planetNames2[i];
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(2)
                txtblock = new TextBlock();
                txtblock.FontSize = bodyFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily05;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);
                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 1);
                // Karak ids are one-based: id 1 picks KarakNames[0]. An id of 0, or one past the
                // end of the list, throws IndexOutOfRangeException.
                txtblock.Text = KarakNames[karakIds[i] - 1];
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(3)
                txtblock = new TextBlock();
                txtblock.FontSize = bodyFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily05;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);
                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 2);
                // DegreeLabels is indexed by row position, i − 1, not by any calculated value, so
                // row i = 1 always shows DegreeLabels[0].
                txtblock.Text = DegreeLabels[i - 1];
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(4)
                txtblock = new TextBlock();
                txtblock.FontSize = bodyFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily05;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 3);
                // The avastha codes from CallAvasthaCalc are used directly as indexes into the
                // name arrays, so each code must fall within the length of its array.
                txtblock.Text = AvasthaNamesA[avasthaA[i]];
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(5)
                txtblock = new TextBlock();
                txtblock.FontSize = bodyFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily05;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 4);
                txtblock.Text = AvasthaNamesB[avasthaB[i]];

                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(6)
                txtblock = new TextBlock();
                txtblock.FontSize = bodyFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily05;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 5);
                txtblock.Text = AvasthaNamesC[avasthaC[i]];
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(7)
                txtblock = new TextBlock();
                txtblock.FontSize = ValueFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily21;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 6);
                // Two decimal places; for example 3.14159 is shown as "3.14".
                txtblock.Text = string.Format("{0:F2}", rashmiValues[i]);
                gdCtent.Children.Add(txtblock);
                #endregion

                #region 表格 1-3的1小柱(8)
                txtblock = new TextBlock();
                txtblock.FontSize = ValueFontSize;
                txtblock.FontFamily = Fonts.ThemeFontFamily21;
                txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                txtblock.HorizontalAlignment = HorizontalAlignment.Left;
                txtblock.VerticalAlignment = VerticalAlignment.Center;
                txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

                txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                Grid.SetRow(txtblock, CountTop);
                Grid.SetColumn(txtblock, 7);
                // Whole number plus " %"; for example 42.6 is shown as "43 %".
                txtblock.Text = string.Format("{0:F0}", rashmiPercents[i]) + " %";
                gdCtent.Children.Add(txtblock);
                #endregion

                // The raw float values are added, not the rounded text, so the total can differ
                // from the sum of the figures shown: two values of 1.004 display as "1.00" each
                // but total "2.01".
                rashmiTotal += rashmiValues[i];
            }
            #endregion

            #region 表格 1-4 總計
            // Row 13, CountTop 13: the total row. It has only a label in column 0 and the total
            // value in column 6.
            gdCtent.RowDefinitions.Add(new RowDefinition());

            CountTop++;

            #region 表格 1-4的1小柱(1)
            txtblock = new TextBlock();
            txtblock.FontSize = FooterFontSize;
            txtblock.FontFamily = Fonts.ThemeFontFamily01;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            txtblock.HorizontalAlignment = HorizontalAlignment.Left;
            txtblock.VerticalAlignment = VerticalAlignment.Center;
            txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);

            Grid.SetRow(txtblock, CountTop);
            Grid.SetColumn(txtblock, 0);
            txtblock.Text = DetailTexts[11];
            gdCtent.Children.Add(txtblock);
            #endregion

            #region 表格 1-4的1小柱(2)
            txtblock = new TextBlock();
            txtblock.FontFamily = Fonts.ThemeFontFamily21;
            txtblock.FontSize = BodyFontSize;
            txtblock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            txtblock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            txtblock.HorizontalAlignment = HorizontalAlignment.Left;
            txtblock.VerticalAlignment = VerticalAlignment.Center;
            txtblock.Margin = new Thickness(labelIndent, 0, 0, 0);

            txtblock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

            Grid.SetRow(txtblock, CountTop);
            Grid.SetColumn(txtblock, 6);
            txtblock.Text = string.Format("{0:F2}", rashmiTotal);
            gdCtent.Children.Add(txtblock);
            #endregion
            #endregion

            #region 表格 1-5 框架。
            // A Border is always created and always wraps the grid; the stroke, brush and corner
            // radius are set only when ShowBorder is true, otherwise it draws nothing.
            Border bord = new Border();
            if (ShowBorder)
            {
                bord.BorderThickness = new Thickness(1, 1, 1, 1);
                bord.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                bord.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            #endregion

            // These helpers run after the last row is added, so CountTop holds the final row index
            // of 13; moving them earlier would give them a smaller row count.
            var Colorchunck = 7;
            AddRowLines(ref gdCtent, new int[7] { 2, 3, 2, 3, 3, 2, 2 }, CountTop, Colorchunck);

            // Colorchunck + 1 is 8, which matches the number of columns defined above. The row
            // list here ends at CountTop − 1.
            AddVerticalLines(ref gdCtent, new int[3] { 1, 3, CountTop - 1 }, Colorchunck + 1, 3);

            AddHighlight(ref gdCtent, new int[1] { 2 }, 1, 5, 1);

            // Also passed Colorchunck + 1 and CountTop − 1, both derived from the final table
            // shape.
            AddDividers(ref gdCtent, 4, (Colorchunck + 1), CountTop - 1);

            int[] y1 = new int[3] { 0, 5, 6 };
            AddMarkers(ref gdCtent, CountTop, y1, 1);

            #region 表格 1-后 合併上去
            // The nesting order matters: the grid goes into the border, the border into the
            // Viewbox, the Viewbox into the outer grid, and the outer grid onto fixedPage, so
            // scaling and margins apply to the whole table.
            bord.Child = gdCtent;
            viewBox.Child = bord;
            GridForLie.Children.Add(viewBox);

            fixedPage.Children.Add(GridForLie);

            #endregion
        }
    }
}
