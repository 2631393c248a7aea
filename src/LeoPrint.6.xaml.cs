/*
 * Two page builders on the partial LeoPrint control each lay out a table of WPF elements and add
 * it to fixedPage. Each one resets BaseOffset and runs ComputeScaledLayout, then converts the left
 * and top positions to page coordinates. It then derives five font sizes from base sizes and
 * ScaleFactor capped at MaxScale. It builds a ten-column Grid with a title spanning two rows, a
 * header row from planetNames2[1..9], and data rows from a LeoCalc calculation. The Grid goes into
 * a Border, a Fill-stretched Viewbox and a margin-positioned outer Grid. Both methods overwrite
 * shared fields (BaseOffset, the font sizes, columnHeaders), so whatever runs after them sees this
 * page's values.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds the strength table: four rows of two-decimal values, one per array returned by
        /// Astronomy.CallVimsopakaStrengthCalc, each with nine value columns.
        /// </summary>
        private void BuildStrengthPage(double left, double right, double top, double bottom, double width, double height)
        {
            #region Variables

            double leftValue = left;
            double rightValue = right;
            double bottomValue = bottom;

            // BaseOffset is a shared field, set before ComputeScaledLayout and the page-coordinate
            // conversions run.
            BaseOffset = 0;

            ComputeScaledLayout(width, height);

            double pageLeft = ToPageX(leftValue);
            double pageTop = ToPageY(top);

            // Fonts use the capped scale while column widths below use the raw ScaleFactor. For
            // example, with ScaleFactor 1.5 and MaxScale 1.2, columns keep growing with 1.5 but
            // text stops at 1.2.
            double mScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
                mScale = MaxScale;

            // The int cast truncates. If base plus Padding is 10 and mScale is 1.25, the result is
            // (int)12.5 = 12.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * mScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * mScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * mScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * mScale);
            ValueFontSize = (int)((valueBaseSize + Padding) * mScale);

            #endregion

            #region Layout

            // The table's nominal size uses widthScale and heightScale. The Viewbox later
            // stretches it to the outer grid, so this mainly sets proportions.
            Grid Strength_Main_Grid = new Grid
            {
                Width = width * widthScale,
                Height = height * heightScale,
            };
            // One 100-unit label column and nine 40-unit value columns, 460 × ScaleFactor in
            // total. At ScaleFactor 2 that is 200 + 9 × 80 = 920.
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            Strength_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d * ScaleFactor) });
            TextBlock printTextBlock;
            // Starts at -1 so that each add-then-increment leaves it holding the index of the last
            // row added; the first row becomes 0.
            int Strength_Main_Grid_RowPos = -1;

            Strength_Main_Grid.RowDefinitions.Add(new RowDefinition());
            Strength_Main_Grid_RowPos++;

            Grid PrintGrideBorderGrid = new Grid();
            PrintGrideBorderGrid.RowDefinitions.Add(new RowDefinition());
            PrintGrideBorderGrid.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox overallViewbox = new Viewbox();

            // Only left and top go through ToPageX/ToPageY. Right and bottom are used as passed
            // in.
            PrintGrideBorderGrid.Margin = new Thickness(pageLeft, pageTop, rightValue, bottomValue);
            PrintGrideBorderGrid.Width = width * widthScale;
            PrintGrideBorderGrid.Height = height * heightScale;
            PrintGrideBorderGrid.HorizontalAlignment = HorizontalAlignment.Stretch;

            Grid.SetRow(overallViewbox, 0);           // Table Viewbox Position
            Grid.SetColumn(overallViewbox, 0);        // Table Viewbox Position
            overallViewbox.HorizontalAlignment = HorizontalAlignment.Left;
            // Fill scales the table's width and height independently to fill the outer grid cell,
            // so the aspect ratio is not kept.
            overallViewbox.Stretch = System.Windows.Media.Stretch.Fill;

            // The arrays start null and are filled through ref. The loops read indices 1 to 9, so
            // each array needs at least ten entries; index 0 is never shown.
            float[] firstStrengths = null, secondStrengths = null, thirdStrengths = null, fourthStrengths = null;
            LeoCalc.Astronomy astronomy = new LeoCalc.Astronomy();
            astronomy.CallVimsopakaStrengthCalc(ref firstStrengths, ref secondStrengths, ref thirdStrengths, ref fourthStrengths);

            Strength_Main_Grid.RowDefinitions.Add(new RowDefinition());
            Strength_Main_Grid_RowPos++;

            printTextBlock = new TextBlock
            {
                FontSize = TitleFontSize,
                FontFamily = Fonts.ThemeFontFamily06,
                FontWeight = GetFontWeight(Fonts.ThemeTextStyle06),
                FontStyle = GetFontStyle(Fonts.ThemeTextStyle06),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03),
            };
            // RowPos is 1 here, so the title starts at row 0 and spans rows 0 and 1 across all ten
            // columns.
            Grid.SetRow(printTextBlock, Strength_Main_Grid_RowPos - 1);
            Grid.SetRowSpan(printTextBlock, 2);
            Grid.SetColumn(printTextBlock, 0);
            Grid.SetColumnSpan(printTextBlock, 10);
            // The title is element 1 of the expanded resource template.
            printTextBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnShodashTableStr"), ref Resources)[1];
            Strength_Main_Grid.Children.Add(printTextBlock);

            Strength_Main_Grid.RowDefinitions.Add(new RowDefinition());
            Strength_Main_Grid_RowPos++;

            // Overwrites the shared columnHeaders field. Elements 1 to 5 of it are read below to
            // build the row labels.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tVarga&Vimsopaka"), ref Resources);

            // Header row (grid row 2) fills only columns 1 to 9 with planetNames2; column 0 of
            // this row is left empty.
            for (byte col = 1; col <= 9; col++)
            {
                printTextBlock = new TextBlock();
                printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                printTextBlock.FontSize = HeaderFontSize;
                printTextBlock.FontFamily = Fonts.ThemeFontFamily08;
                printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(printTextBlock, Strength_Main_Grid_RowPos);
                Grid.SetColumn(printTextBlock, col);
                printTextBlock.HorizontalAlignment = HorizontalAlignment.Right;
                // Uses the same right alignment and rightPadding as the value cells, so each
                // planet name lines up with the numbers under it.
                printTextBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                printTextBlock.Text = planetNames2[col];
                Strength_Main_Grid.Children.Add(printTextBlock);
            }

            // The display order puts the fourth array first, then the first, second and third.
            // Table row r reads strengthRows[r - 1].
            float[][] strengthRows = { fourthStrengths, firstStrengths, secondStrengths, thirdStrengths };

            // The four data rows land at grid rows 3 to 6.
            for (byte row = 1; row <= 4; row++)
            {
                Strength_Main_Grid.RowDefinitions.Add(new RowDefinition());
                Strength_Main_Grid_RowPos++;

                printTextBlock = new TextBlock();
                printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                printTextBlock.FontSize = LabelFontSize;
                printTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(printTextBlock, Strength_Main_Grid_RowPos);
                Grid.SetColumn(printTextBlock, 0);
                printTextBlock.HorizontalAlignment = HorizontalAlignment.Left;
                printTextBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
                printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                // Each label joins element [row] with the shared suffix element [5]. Row 1 shows
                // columnHeaders[1] + columnHeaders[5], and row 4 shows columnHeaders[4] +
                // columnHeaders[5].
                printTextBlock.Text = columnHeaders[row] + columnHeaders[5];
                Strength_Main_Grid.Children.Add(printTextBlock);

                for (byte col = 1; col <= 9; col++)
                {
                    printTextBlock = new TextBlock();
                    printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    printTextBlock.FontSize = ValueFontSize;
                    printTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                    printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(printTextBlock, Strength_Main_Grid_RowPos);
                    Grid.SetColumn(printTextBlock, col);
                    printTextBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    printTextBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                    printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                    // F2 rounds to two decimals using the current culture's separator. For
                    // example, 12.3456 prints as 12.35 and 7 as 7.00.
                    printTextBlock.Text = string.Format("{0:F2}", strengthRows[row - 1][col]);
                    Strength_Main_Grid.Children.Add(printTextBlock);
                }
            }

            // The Border always wraps the grid. Only with ShowBorder does it get a visible
            // one-unit outline and rounded corners; otherwise it keeps default properties.
            Border iBorder = new Border();
            if (ShowBorder)
            {
                iBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                iBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                iBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // Fixed at 9 rather than taken from RowPos, which is 6 here. The line helpers below
            // receive both values.
            const byte lastRow = 9;

            // With RowPos 6 the calls receive (2, 7, 9), then columns {1, 2} with (10, 2), then
            // (3, 10, 6). Unlike the friendship page, the lines are added whether or not
            // ShowBorder is set.
            AddColumnLines(ref Strength_Main_Grid, 2, Strength_Main_Grid_RowPos + 1, lastRow);
            int[] columlnNos = new int[2] { 1, 2 };
            AddVerticalLines(ref Strength_Main_Grid, columlnNos, lastRow + 1, 2);

            AddDividers(ref Strength_Main_Grid, 3, lastRow + 1, Strength_Main_Grid_RowPos);

            // Nesting order is table grid, then Border, then Viewbox, then outer positioned grid,
            // then fixedPage.
            iBorder.Child = Strength_Main_Grid;
            overallViewbox.Child = iBorder;       // Table Viewbox
            PrintGrideBorderGrid.Children.Add(overallViewbox);
            fixedPage.Children.Add(PrintGrideBorderGrid);
            #endregion

        }

        /// <summary>
        /// Builds a 9 × 9 relationship table. Each cell maps the byte code from
        /// Teva.CallFriendShipCalc for a column planet and a row planet to a label string.
        /// </summary>
        private void BuildFriendshipPage(double left, double right, double top, double bottom, double width, double height)
        {
            #region Variables

            double leftValue = left;
            double rightValue = right;
            double bottomValue = bottom;

            BaseOffset = 0;

            ComputeScaledLayout(width, height);

            double pageLeft = ToPageX(leftValue);
            double pageTop = ToPageY(top);

            double mScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
                mScale = MaxScale;

            bodyFontSize = (int)((BaseBodyFontSize + Padding) * mScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * mScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * mScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * mScale);
            ValueFontSize = (int)((valueBaseSize + Padding) * mScale);

            #endregion

            #region Layout

            // Ten equal 64-unit columns, 640 × ScaleFactor wide. The row-label column is the same
            // width as the value columns here.
            Grid FriendShip_Main_Grid = new Grid
            {
                Width = width * widthScale,
                Height = height * heightScale,
            };
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            FriendShip_Main_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64d * ScaleFactor) });
            TextBlock printTextBlock;
            int FriendShip_Main_Grid_RowPos = -1;

            Grid FriendShip_SubGrid = new Grid();
            FriendShip_SubGrid.RowDefinitions.Add(new RowDefinition());
            FriendShip_SubGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox overallViewbox = new Viewbox();
            FriendShip_SubGrid.Margin = new Thickness(pageLeft, pageTop, rightValue, bottomValue);
            FriendShip_SubGrid.Width = width * widthScale;
            FriendShip_SubGrid.Height = height * heightScale;
            FriendShip_SubGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(overallViewbox, 0);           // Table Viewbox Position
            Grid.SetColumn(overallViewbox, 0);        // Table Viewbox Position
            overallViewbox.HorizontalAlignment = HorizontalAlignment.Left;
            overallViewbox.Stretch = System.Windows.Media.Stretch.Fill;

            // Both title rows are added before the title, leaving RowPos at 1, and the title is
            // placed at row 0 explicitly.
            FriendShip_Main_Grid.RowDefinitions.Add(new RowDefinition());
            FriendShip_Main_Grid_RowPos++;
            FriendShip_Main_Grid.RowDefinitions.Add(new RowDefinition());
            FriendShip_Main_Grid_RowPos++;

            printTextBlock = new TextBlock();
            printTextBlock.FontSize = TitleFontSize;
            printTextBlock.FontFamily = Fonts.ThemeFontFamily06;
            printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(printTextBlock, 0); Grid.SetRowSpan(printTextBlock, 2);
            Grid.SetColumn(printTextBlock, 0); Grid.SetColumnSpan(printTextBlock, 10);

            printTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
            printTextBlock.VerticalAlignment = VerticalAlignment.Center;

            // The title is element 8 of the expanded TevaAvakhadaOptNm template.
            printTextBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[8];

            FriendShip_Main_Grid.Children.Add(printTextBlock);

            byte[][] friends;
            LeoCalc.Teva fF = new LeoCalc.Teva();
            // friends is filled through out and read as friends[col][row]. The outer index is the
            // column planet and the inner the row planet, both used from 1 to 9.
            fF.CallFriendShipCalc('P', out friends);

            // A seven-entry lookup indexed by the relationship code. Codes 1 to 3 take
            // PrnFriendship elements 1 to 3; codes 0 and 4 to 6 show three Separator2 strings; a
            // code of 7 or more is outside the array. For example, friends[2][3] = 1 prints
            // PrnFriendship[1] in column 2, row 3. The template is expanded once per element
            // taken.
            string[] friendShipStr = { Separator2 + Separator2 + Separator2, AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[1], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[2], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[3], Separator2 + Separator2 + Separator2, Separator2 + Separator2 + Separator2, Separator2 + Separator2 + Separator2 };

            FriendShip_Main_Grid.RowDefinitions.Add(new RowDefinition());
            FriendShip_Main_Grid_RowPos++;

            // The corner cell text comes from columnHeaders.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);

            // The corner cell sits at row 2, column 0. It shows element 0 of the same
            // PrnFriendship expansion whose elements 1 to 3 also feed friendShipStr.
            printTextBlock = new TextBlock();
            printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            printTextBlock.FontSize = HeaderFontSize;
            printTextBlock.FontFamily = Fonts.ThemeFontFamily08;
            printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            Grid.SetRow(printTextBlock, FriendShip_Main_Grid_RowPos);
            Grid.SetColumn(printTextBlock, 0);

            printTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
            printTextBlock.VerticalAlignment = VerticalAlignment.Center;
            printTextBlock.Text = columnHeaders[0];
            FriendShip_Main_Grid.Children.Add(printTextBlock);

            // Header cells are centred here, while the strength page right-aligns them with
            // padding.
            for (byte col = 1; col <= 9; col++)
            {
                printTextBlock = new TextBlock();
                printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                printTextBlock.FontSize = HeaderFontSize;
                printTextBlock.FontFamily = Fonts.ThemeFontFamily08;
                printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(printTextBlock, FriendShip_Main_Grid_RowPos);
                Grid.SetColumn(printTextBlock, col);

                printTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                printTextBlock.Text = planetNames2[col];
                FriendShip_Main_Grid.Children.Add(printTextBlock);
            }

            // The nine data rows land at grid rows 3 to 11. Each row's label is the same
            // planetNames2 entry used by the matching column header, so the table is square.
            for (byte row = 1; row <= 9; row++)
            {
                FriendShip_Main_Grid.RowDefinitions.Add(new RowDefinition());
                FriendShip_Main_Grid_RowPos++;


                printTextBlock = new TextBlock();
                printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                printTextBlock.FontSize = LabelFontSize;
                printTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(printTextBlock, FriendShip_Main_Grid_RowPos);
                Grid.SetColumn(printTextBlock, 0);

                printTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                printTextBlock.Text = planetNames2[row];
                FriendShip_Main_Grid.Children.Add(printTextBlock);

                for (byte col = 1; col <= 9; col++)
                {
                    printTextBlock = new TextBlock();
                    printTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    // Cells use bodyFontSize and font family 05, while the strength values use
                    // ValueFontSize and family 21.
                    printTextBlock.FontSize = bodyFontSize;
                    printTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                    printTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    printTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(printTextBlock, FriendShip_Main_Grid_RowPos);
                    Grid.SetColumn(printTextBlock, col);

                    printTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    printTextBlock.VerticalAlignment = VerticalAlignment.Center;
                    // The lookup string is printed as is; ToString on a string returns the same
                    // text.
                    printTextBlock.Text = friendShipStr[friends[col][row]].ToString();
                    FriendShip_Main_Grid.Children.Add(printTextBlock);
                }
            }

            // Unlike the strength page, both the Border and the grid lines exist only when
            // ShowBorder is set; otherwise the bare grid goes straight into the Viewbox.
            if (ShowBorder)
            {
                Border iBorder = new Border();
                iBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                iBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                iBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
                // Fixed at 9 while RowPos ends at 11, so AddColumnLines receives 12 and 9.
                byte lastRow = 9;

                AddColumnLines(ref FriendShip_Main_Grid, 2, FriendShip_Main_Grid_RowPos + 1, lastRow);
                int[] columlnNos = { 1, 2 };
                AddVerticalLines(ref FriendShip_Main_Grid, columlnNos, lastRow + 1, 2);
                // The calls receive (2, 12, 9), then columns {1, 2} with (10, 2), then (3, 10,
                // 11).
                AddDividers(ref FriendShip_Main_Grid, 3, lastRow + 1, FriendShip_Main_Grid_RowPos);

                iBorder.Child = FriendShip_Main_Grid;
                overallViewbox.Child = iBorder;       // Table Viewbox
            }
            else
            {
                overallViewbox.Child = FriendShip_Main_Grid;       // Table Viewbox
            }

            // The outer grid carries the page margin and size; adding it to fixedPage puts the
            // table on the page.
            FriendShip_SubGrid.Children.Add(overallViewbox);
            fixedPage.Children.Add(FriendShip_SubGrid);
            #endregion

        }
    }
}
