/*
 * Builds the content of a printed WPF page: a block of prediction text whose font size is tuned to
 * fill a fixed height, a 9 by 9 friendship table, and a 14-column points table with per-planet and
 * summary rows. The two prediction methods call GetMatchingPred, set currentFont from the theme,
 * and then read the shared LeoCalc.GlobalFunction.gPredictionText. The two table methods share one
 * pattern: they call ComputeScaledLayout, cap the font scale at MaxScale, derive the font size
 * fields, build a Grid of fixed-width columns, and place it in a Fill-stretched Viewbox inside a
 * margin-positioned inner grid on fixedPage. State moves between calls through fields such as
 * CursorLine, overflowState, blankLineCount, currentFont, columnHeaders and the font size fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Text;
using Microsoft.Win32;
using System.Resources;

// This is a user control that can be hosted it a frame or any element that can
// host a UIElement.
namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Calls GetMatchingPred with mode 6 and the current LayoutMode, chooses the prediction
        /// font from the web theme, and passes gPredictionText with the page geometry to
        /// RenderPrediction.
        /// </summary>
        private void RenderPrediction2(double pMarginLeft, double pMarginRight, double pMarginTop, double pMarginBottom, double pPageWidth, double pPageHeight)
        {
            // This instance is used only for the GetMatchingPred call, which runs before
            // gPredictionText is read below.
            LeoCalc.Matrimony lMatrimony = new LeoCalc.Matrimony();
            lMatrimony.GetMatchingPred(6, LayoutMode);

            // Loaded on each call; it is used here only to choose the font family.
            PrintTheme lTheme = AppSettings.LoadWebThemeStyle();

            // A value of 1 selects ThemeFontFamily11 and 2 selects ThemeFontFamily16. Any other
            // value leaves currentFont as an earlier call set it.
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
            {
                currentFont = lTheme.ThemeFontFamily11;
            } else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
            {
                currentFont = lTheme.ThemeFontFamily16;
            }

            // RenderPrediction lays the marked-up text out over as many pages as it needs and picks
            // the font of each line itself.
            RenderPrediction(LeoCalc.GlobalFunction.gPredictionText, pMarginLeft, pMarginRight, pMarginTop, pMarginBottom, pPageWidth, pPageHeight);
        }
        /// <summary>
        /// Places every prediction line in one wrapping, justified TextBlock of fixed height
        /// blockHeight. A fitting loop adjusts CursorLine, a final pass renders the text at the
        /// chosen step, and the result is attached to fixedPage.
        /// </summary>
        private void RenderPredictionWrapped(double pMarginLeft, double pMarginRight, double pMarginTop, double pMarginBottom, double pPageWidth, double pPageHeight)
        {
            // Runs first with the page margins and size, before the panels and text block below
            // are built.
            InitializePage(pMarginLeft, pMarginRight, pMarginTop, pMarginBottom, pPageWidth, pPageHeight);

            LeoCalc.Matrimony lMatrimonyForQuestion = new LeoCalc.Matrimony();
            // Uses mode 7 here, where RenderPrediction2 uses mode 6.
            lMatrimonyForQuestion.GetMatchingPred(7, LayoutMode);

            // Removes one trailing CRLF so that Split does not yield an empty last element. For
            // example, "A\r\nB\r\n" becomes "A\r\nB" and splits into two lines, not three. The
            // trimmed text is written back to the shared global. Only one CRLF is removed, so
            // "A\r\n\r\n" still splits into "A" and "".
            if (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n")) {
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
            }

            PrintTheme lTheme = AppSettings.LoadWebThemeStyle();

            // Uses the same font rule as RenderPrediction2: 1 selects ThemeFontFamily11, 2 selects
            // ThemeFontFamily16, and any other value keeps the current font.
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1) {
                currentFont = lTheme.ThemeFontFamily11;
            } else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
            {
                currentFont = lTheme.ThemeFontFamily16;
            }

            ResetOutput();

            // The local copy is the text tested by the Trim check that ends the fitting loop.
            String lPredTxt = LeoCalc.GlobalFunction.gPredictionText;

            // StringSplitOptions.None keeps empty entries, so blank lines stay in the array and
            // are filtered by the overflowState test below.
            String[] lLineArr = lPredTxt.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            String lOneLineStr = "";
            // Receives the part of a line that FitTextLines reports as placeable. It is set to
            // empty for blank lines.
            String lOneLineStrIssued = "";

            // The block width follows ContentPanel.Width and its height is fixed at blockHeight.
            // Wrapping and justification let the text reflow inside that box, and weight and style
            // come from ThemeTextStyle11.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);
            // Holds how many characters of the current line AppendFittedText placed.
            int lIssuedLen = 0;
            // Keeps the value FitTextLines returned for the last non-empty line. Blank lines do
            // not update it.
            double lProcRemainingHeightLocal = 0;
            // Becomes true after the first step up. An overflow before that means step down and
            // retry; an overflow after it means step back and stop.
            bool lPostAdded = false;
            int i;
            // Fitting pass. The font size handed to AppendFittedText is CursorLine * fontScale, so
            // CursorLine acts as the font step; for example, CursorLine 22 with fontScale 0.5
            // gives 11. The pass steps that size down until every line is fully issued, then tries
            // one step up at a time until the value compared below reaches blockHeight - 30 or a
            // larger step overflows.
            while (true)
            {
                for (i = 0; i < lLineArr.Length; i++)
                {
                    lOneLineStr = lLineArr[i];

                    // Empty lines are skipped while overflowState is 0. Once it is nonzero, blank
                    // lines also go to AppendFittedText, with empty issued text.
                    if (overflowState != 0 || lLineArr[i] != "")
                    {
                        if (lOneLineStr.Length == 0)
                        {
                            // blankLineCount is a field and is not reset in this method, so it
                            // keeps growing through every fitting pass and the final pass.
                            blankLineCount++;
                        }

                        if (lOneLineStr.Length > 0)
                        {
                            // FitTextLines may change overflowState through ref. The CRLF
                            // appended here is the one Split removed, so the line is measured as a
                            // full paragraph.
                            lProcRemainingHeightLocal = FitTextLines(pPageWidth * ScaleFactor, blockHeight, lOneLineStr + "\r\n", LineSpacing, out lOneLineStrIssued, ref overflowState, lLineArr.Length);
                        } else
                        {
                            lOneLineStrIssued = "";
                        }

                        // AppendFittedText returns how many characters of the line were placed. The rest
                        // of the line stays in lOneLineStr and is tested just below.
                        lIssuedLen = TextLayout.AppendFittedText(lOneLineStrIssued, lOneLineStr, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                        // Keeps only the characters that were not placed. A non-empty remainder
                        // means the line did not fit at this step.
                        lOneLineStr = lOneLineStr.Substring(lIssuedLen);

                        if (lOneLineStr.Length > 0)
                        {
                            // A line that overflows after a step up means the larger size does not
                            // fit. The code steps back one, sets overflowState to 100 so the outer
                            // test stops, and leaves the pass. For example, if 22 fit and 23
                            // overflows, CursorLine returns to 22.
                            if (lPostAdded == true)
                            {
                                CursorLine--;
                                overflowState = 100;
                                break;
                            }

                            // Before any step up, an overflow lowers the step by one and restarts
                            // the pass from the first line, calling ResetOutput first. For
                            // example, CursorLine 22 becomes 21, and the font size becomes 10.5
                            // with fontScale 0.5.
                            CursorLine--;
                            i = -1;

                            ResetOutput();
                        }
                    }
                }

                // The loop stops when the value from the last measured line is no longer below
                // blockHeight - 30, or after an overflow was detected following a step up.
                // Otherwise the next step up is tried. If the text holds no visible characters,
                // the loop also stops, since no step up could ever fill the block.
                if (!(lProcRemainingHeightLocal < blockHeight - 30) || overflowState == 100 || lPredTxt.Trim().Length == 0)
                {
                    break;
                }
                // Reaching this point means every line fit and the block is not yet full enough.
                // From now on an overflow ends the search instead of stepping down.
                lPostAdded = true;

                // Tries one step larger, for example from 22 to 23, which gives 11.5 with
                // fontScale 0.5. The whole pass then runs again.
                CursorLine++;
                ResetOutput();
            }

            // The fitting loop has settled CursorLine. What follows renders the text once at that
            // step.
            ResetOutput();

            // A fresh StackPanel and TextBlock with the same settings as the fitting block, so the
            // final text does not go into the block that the fitting passes appended to.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            // Runs the same per-line steps as the fitting pass but never changes CursorLine.
            // overflowState keeps the value the loop left, so after a step back (100) blank lines
            // are appended as well.
            for (i = 0; i < lLineArr.Length; i++)
            {
                lOneLineStr = lLineArr[i];

                if (overflowState != 0 || lLineArr[i] != "")
                {
                    if (lOneLineStr.Length == 0)
                    {
                        blankLineCount++;
                    }

                    if (lOneLineStr.Length > 0)
                    {
                        lProcRemainingHeightLocal = FitTextLines(pPageWidth * ScaleFactor, blockHeight, lOneLineStr + "\r\n", LineSpacing, out lOneLineStrIssued, ref overflowState, lLineArr.Length);
                    } else
                    {
                        lOneLineStrIssued = "";
                    }

                    lIssuedLen = TextLayout.AppendFittedText(lOneLineStrIssued, lOneLineStr, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                    lOneLineStr = lOneLineStr.Substring(lIssuedLen);
                }
            }

            // Nesting order is TextBlock, then TextPanel, then ContentPanel, then fixedPage.
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
            // Resets the step to 22 so the next call starts its search from 22, wherever this call
            // settled.
            CursorLine = 22;
        }
        /// <summary>
        /// Builds a 10-column grid. Column 0 holds planet labels and columns 1 to 9 hold one planet
        /// each. It has two title rows, a header row and nine planet rows, and each cell shows the
        /// text for a friendship code from CallFriendShipCalc.
        /// </summary>
        private void RenderFriendshipTable(double pMarginLeft, double pMarginRight, double pMarginTop, double pMarginBottom, double pPageWidth, double pPageHeight)
        {
            // BaseOffset is zeroed and the scaled layout computed before ScaleFactor and the
            // ToPageX and ToPageY conversions are used.
            BaseOffset = 0;
            ComputeScaledLayout(pPageWidth, pPageHeight);
            // Only the left and top margins are converted to page units. The right and bottom
            // margins go into the inner grid's Thickness as given.
            double lMarginLeftPx = ToPageX(pMarginLeft);
            double lMarginTopPx = ToPageY(pMarginTop);
            double lFontScale = ScaleFactor;
            // Font sizes grow with ScaleFactor only up to MaxScale, while column widths below
            // still use the uncapped ScaleFactor. For example, with ScaleFactor 1.5 and MaxScale
            // 1.2, fonts scale by 1.2.
            if (ScaleFactor > MaxScale)
            {
                lFontScale = MaxScale;
            }

            // Each size is (base + Padding) times lFontScale, truncated by the int cast. For
            // example, base 10, Padding 2 and scale 1.2 give 14.4, which becomes 14.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * lFontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * lFontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * lFontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * lFontScale);
            ValueFontSize = (int)((baseTitleSize + Padding) * lFontScale);
            // When LayoutMode is not 0, the value font base is lowered by 3. For example, base 12,
            // Padding 2 and scale 1 give 11 instead of 14.
            if (LayoutMode != 0)
            {
                ValueFontSize = (int)((baseTitleSize - 3 + Padding) * lFontScale);
            }

            // Sized to the page times widthScale and heightScale. Each of the ten columns is 64
            // times ScaleFactor, so they total 640 at ScaleFactor 1.
            Grid lGrid = new Grid();
            lGrid.Width = pPageWidth * widthScale;
            lGrid.Height = pPageHeight * heightScale;

            ColumnDefinition lColumnDef;
            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)64 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            TextBlock lTextBlock;
            RowDefinition lRowDef;
            // Counts rows as they are added. It starts at -1 so the first added row is 0, and it
            // always equals the index of the last row added.
            int lRowIndex = -1;

            Grid lInnerGrid = new Grid();
            lInnerGrid.RowDefinitions.Add(new RowDefinition());
            lInnerGrid.ColumnDefinitions.Add(new ColumnDefinition());

            // With Stretch.Fill the Viewbox scales the table, text and lines included, to fill the
            // inner grid's single cell, independent of the columns' summed width.
            Viewbox lViewbox = new Viewbox();

            lInnerGrid.Margin = new Thickness(lMarginLeftPx, lMarginTopPx, pMarginRight, pMarginBottom);
            lInnerGrid.Width = pPageWidth * widthScale;
            lInnerGrid.Height = pPageHeight * heightScale;

            lInnerGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Grid.SetRow(lViewbox, 0);
            Grid.SetColumn(lViewbox, 0);
            lViewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lViewbox.Stretch = System.Windows.Media.Stretch.Fill;

            // Rows 0 and 1 are reserved for the title.
            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            // The title spans both title rows and all 10 columns, centred.
            lTextBlock = new TextBlock();
            lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);

            Grid.SetRow(lTextBlock, 0);
            Grid.SetRowSpan(lTextBlock, 2);
            Grid.SetColumn(lTextBlock, 0);
            Grid.SetColumnSpan(lTextBlock, 10);
            lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            Run lRun = new Run();
            lRun.FontSize = TitleFontSize;
            lRun.FontFamily = Fonts.ThemeFontFamily06;
            lRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Uses element 10 of the array from the expanded resource template, in the theme's
            // title font and TitleFontSize.
            lRun.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[10];
            lTextBlock.Inlines.Add(lRun);
            // A second run appends " - " and the active set's name, in ThemeFontFamily21 at
            // ValueFontSize.
            lRun = new System.Windows.Documents.Run();
            lRun.FontFamily = Fonts.ThemeFontFamily21;
            lRun.FontSize = ValueFontSize;
            lRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            lRun.Text = " - " + LeoCalc.GlobalFunction.ActiveSet.Name;
            lTextBlock.Inlines.Add(lRun);
            lGrid.Children.Add(lTextBlock);

            byte[][] lOneArr;

            LeoCalc.Teva lTeva = new LeoCalc.Teva();
            // Fills lOneArr with friendship codes. The cell loop reads it as lOneArr[column
            // planet][row planet].
            lTeva.CallFriendShipCalc('F', out lOneArr);

            // Maps each code to cell text. Codes 0 and 6 show three Separator2 in a row, and codes
            // 1 to 5 show PrnFriendship entries 0 to 4, so every code in lOneArr must lie in 0 to
            // 6.
            String[] lChartFriendshipArr = new String[] { Separator2 + Separator2 + Separator2, AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[1], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[2], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[3], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[4], Separator2 + Separator2 + Separator2 };

            // The corner cell below takes columnHeaders[0], as in the other friendship tables.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);
            // The header row becomes row 2.
            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            lTextBlock = new TextBlock();
            lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            lTextBlock.FontSize = HeaderFontSize;
            lTextBlock.FontFamily = Fonts.ThemeFontFamily08;

            lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);

            Grid.SetRow(lTextBlock, lRowIndex);
            Grid.SetColumn(lTextBlock, 0);
            lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            lTextBlock.Text = columnHeaders[0];
            lGrid.Children.Add(lTextBlock);

            int lIndex;
            // Header columns 1 to 9 show planetNames2[1] to planetNames2[9], so planetNames2 needs
            // at least 10 entries. Entry 0 is not read here.
            for (lIndex = 1; lIndex <= 9; lIndex++)
            {
                lTextBlock = new System.Windows.Controls.TextBlock();
                lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                lTextBlock.FontSize = HeaderFontSize;
                lTextBlock.FontFamily = Fonts.ThemeFontFamily08;

                lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);

                Grid.SetRow(lTextBlock, lRowIndex);
                Grid.SetColumn(lTextBlock, lIndex);
                lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                lTextBlock.Text = planetNames2[lIndex];
                lGrid.Children.Add(lTextBlock);
            }

            string[] lFriendArr = lChartFriendshipArr;
            int lIndex1;
            // Each planet 1 to 9 adds one row, rows 3 to 11, with its label in column 0 in
            // ThemeColor05 at LabelFontSize.
            for (lIndex = 1; lIndex <= 9; lIndex++)
            {
                lRowDef = new RowDefinition();
                lGrid.RowDefinitions.Add(lRowDef);
                lRowIndex = lRowIndex + 1;

                lTextBlock = new System.Windows.Controls.TextBlock();
                lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                lTextBlock.FontSize = LabelFontSize;
                lTextBlock.FontFamily = Fonts.ThemeFontFamily03;

                lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                Grid.SetRow(lTextBlock, lRowIndex);
                Grid.SetColumn(lTextBlock, 0);
                lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                lTextBlock.Text = planetNames2[lIndex];
                lGrid.Children.Add(lTextBlock);

                for (lIndex1 = 1; lIndex1 <= 9; lIndex1++)
                {
                    lTextBlock = new System.Windows.Controls.TextBlock();
                    lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    lTextBlock.FontSize = bodyFontSize;
                    lTextBlock.FontFamily = Fonts.ThemeFontFamily05;

                    lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                    Grid.SetRow(lTextBlock, lRowIndex);
                    Grid.SetColumn(lTextBlock, lIndex1);
                    lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // The outer index is the column planet and the inner one is the row planet.
                    // For example, row 3, column 5 shows lFriendArr[lOneArr[5][1]]. Swapping the
                    // indices would transpose the table.
                    lTextBlock.Text = lFriendArr[lOneArr[lIndex1][lIndex]].ToString();
                    lGrid.Children.Add(lTextBlock);
                }
            }

            // With a border, the grid is wrapped in a one-unit Border with BorderCornerRadius
            // corners before it goes into the Viewbox.
            if (ShowBorder == true)
            {
                Border lBorder = new Border();
                lBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                lBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                lBorder.CornerRadius = new CornerRadius(BorderCornerRadius);

                // 9 is the last column index, so lLastIndex + 1 = 10 is passed as the column
                // count.
                int lLastIndex = 9;
                // After nine planet rows lRowIndex is 11, so 12 is passed here and 11 to
                // AddDividers below.
                AddColumnLines(ref lGrid, 2, lRowIndex + 1, lLastIndex);
                // The array's length, 2, is passed as the count argument to AddVerticalLines.
                int[] intArr = new int[] { 1, 2 };
                AddVerticalLines(ref lGrid, intArr, lLastIndex + 1, 2);
                AddDividers(ref lGrid, 3, lLastIndex + 1, lRowIndex);
                lBorder.Child = lGrid;
                lViewbox.Child = lBorder;
            }
            else
            {
                // Without a border, the grid goes straight into the Viewbox.
                lViewbox.Child = lGrid;
            }

            // The inner grid carries the margins and size and is the element placed on fixedPage.
            lInnerGrid.Children.Add(lViewbox);
            fixedPage.Children.Add(lInnerGrid);
        }
        /// <summary>
        /// Builds a 14-column table. Column 0 holds labels, columns 1 to 12 are headed by RowLabels
        /// and column 13 by columnHeaders[3]. It has a title, a header row, one row per planet
        /// position in a range chosen from the active set's options, and two summary rows filled
        /// from SarvAshtak[8] and SarvAshtak[9].
        /// </summary>
        private void RenderAshtakvargaTable(double pMarginLeft, double pMarginRight, double pMarginTop, double pMarginBottom, double pPageWidth, double pPageHeight)
        {
            BaseOffset = 0;
            ComputeScaledLayout(pPageWidth, pPageHeight);
            double lMarginLeftPx = ToPageX(pMarginLeft);
            double lMarginTopPx = ToPageY(pMarginTop);
            double lFontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                lFontScale = MaxScale;
            }

            bodyFontSize = (int)((BaseBodyFontSize + Padding) * lFontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * lFontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * lFontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * lFontScale);
            ValueFontSize = (int)((valueBaseSize + Padding) * lFontScale);
            // FooterFontSize and BodyFontSize share BaseFontSize. BodyFontSize, used for the
            // summary values, loses 3 from its base when LayoutMode is not 0.
            FooterFontSize = (int)((BaseFontSize + Padding) * lFontScale);
            BodyFontSize = (int)((BaseFontSize + Padding) * lFontScale);
            if (LayoutMode != 0)
            {
                BodyFontSize = (int)((BaseFontSize - 3 + Padding) * lFontScale);
            }

            // The first column is 55 times ScaleFactor and the other 13 are 45 times ScaleFactor
            // each. At ScaleFactor 1 this totals 55 + 585 = 640, the same as the friendship table.
            Grid lGrid = new Grid();
            lGrid.Width = pPageWidth * widthScale;
            lGrid.Height = pPageHeight * heightScale;
            ColumnDefinition lColumnDef;

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)55 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            lColumnDef = new ColumnDefinition();
            lColumnDef.Width = new GridLength((double)45 * ScaleFactor);
            lGrid.ColumnDefinitions.Add(lColumnDef);

            TextBlock lTextBlock;
            RowDefinition lRowDef;
            // Counts rows as they are added, starting at -1. Row 0 is added just below and row 1
            // after the calculation.
            int lRowIndex = -1;

            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            Grid lInnerGrid = new Grid();
            lInnerGrid.RowDefinitions.Add(new RowDefinition());
            lInnerGrid.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox lViewbox = new Viewbox();

            lInnerGrid.Margin = new Thickness(lMarginLeftPx, lMarginTopPx, pMarginRight, pMarginBottom);

            lInnerGrid.Width = pPageWidth * widthScale;
            lInnerGrid.Height = pPageHeight * heightScale;

            lInnerGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Grid.SetRow(lViewbox, 0);
            Grid.SetColumn(lViewbox, 0);
            lViewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lViewbox.Stretch = System.Windows.Media.Stretch.Fill;

            byte[] lAshtakPoints;
            byte[] lPlanetOrder;
            LeoCalc.Astronomy lAstronomy = new LeoCalc.Astronomy();
            // lPlanetOrder maps a display position to a planet index. The code below reads it for
            // the labels and for the first index into SarvAshtak.
            lAstronomy.CallAshtakVargaCalc(out lAshtakPoints, out lPlanetOrder);

            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;
            lTextBlock = new TextBlock();
            lTextBlock.FontSize = TitleFontSize;
            lTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // lRowIndex - 1 is 0 here, so the title spans rows 0 and 1 and all 14 columns, and
            // shows only the active set's name.
            Grid.SetRow(lTextBlock, lRowIndex - 1);
            Grid.SetRowSpan(lTextBlock, 2);
            Grid.SetColumn(lTextBlock, 0);
            Grid.SetColumnSpan(lTextBlock, 14);
            lTextBlock.Text = LeoCalc.GlobalFunction.ActiveSet.Name;
            lGrid.Children.Add(lTextBlock);

            // Row 2 is the header row. The column loop writes its headers by setting lRowIndex
            // back to 2.
            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            // In this array, [0] and [1] label the two summary rows and [3] heads column 13.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);

            // Chooses the range of positions. OptAshtakVarga false gives positions 0 to 7, or 8
            // rows. True with OptAstPlanetOrd 1 gives 1 to 7, skipping position 0. True otherwise
            // gives 0 to 6, dropping position 7. Both options with OptAshtakVarga true give 7
            // rows.
            byte lInitAshtakAmarughamIndex = 0;

            byte lFinAshtakAmarughamIndex = 7;

            if ((LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga) == false)
            {
                lInitAshtakAmarughamIndex = 0;
                lFinAshtakAmarughamIndex = 7;
            }
            else if (LeoCalc.GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
            {
                lInitAshtakAmarughamIndex = 1;
                lFinAshtakAmarughamIndex = 7;
            }
            else
            {
                lInitAshtakAmarughamIndex = 0;
                lFinAshtakAmarughamIndex = 6;
            }

            int lIndex;
            // Label rows start at row 3, so 8 positions fill rows 3 to 10 and 7 positions fill
            // rows 3 to 9.
            for (lIndex = lInitAshtakAmarughamIndex; lIndex <= lFinAshtakAmarughamIndex; lIndex++)
            {
                lRowDef = new RowDefinition();
                lGrid.RowDefinitions.Add(lRowDef);
                lRowIndex = lRowIndex + 1;

                lTextBlock = new System.Windows.Controls.TextBlock();
                lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                lTextBlock.FontSize = LabelFontSize;
                lTextBlock.FontFamily = Fonts.ThemeFontFamily03;

                lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                lTextBlock.Margin = new Thickness(labelIndent, 0, 0, 0);

                Grid.SetRow(lTextBlock, lRowIndex);
                Grid.SetColumn(lTextBlock, 0);
                // The label is looked up by the planet index stored at this position, not by the
                // position itself.
                lTextBlock.Text = planetNames2[(int)lPlanetOrder[lIndex]];
                lGrid.Children.Add(lTextBlock);
            }

            //// SARVA ASTAKAMARUGAM - HEADER

            lRowDef = new RowDefinition();
            // The first summary row is row 11 with 8 planet rows and row 10 with 7.
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            lTextBlock = new System.Windows.Controls.TextBlock();
            lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            lTextBlock.FontSize = FooterFontSize;
            lTextBlock.FontFamily = Fonts.ThemeFontFamily01;

            lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            lTextBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
            Grid.SetRow(lTextBlock, lRowIndex);
            Grid.SetColumn(lTextBlock, 0);
            lTextBlock.Text = columnHeaders[0];
            lGrid.Children.Add(lTextBlock);

            // After this row, lRowIndex is the last row of the table: 12 or 11.
            lRowDef = new RowDefinition();
            lGrid.RowDefinitions.Add(lRowDef);
            lRowIndex = lRowIndex + 1;

            lTextBlock = new System.Windows.Controls.TextBlock();
            lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            lTextBlock.FontSize = FooterFontSize;
            lTextBlock.FontFamily = Fonts.ThemeFontFamily01;

            lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            lTextBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
            Grid.SetRow(lTextBlock, lRowIndex);
            Grid.SetColumn(lTextBlock, 0);
            lTextBlock.Text = columnHeaders[1];
            lGrid.Children.Add(lTextBlock);

            int lColIndex;
            // Fills the table column by column. Each column restarts at row 2 and walks the same
            // position range and the two summary rows as the label loops, so each value lands
            // beside its label. Changing either range alone would misalign the rows.
            for (lColIndex = 1; lColIndex <= 13; lColIndex++)
            {
                lRowIndex = 2;

                lTextBlock = new System.Windows.Controls.TextBlock();
                lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                lTextBlock.FontSize = HeaderFontSize;
                lTextBlock.FontFamily = Fonts.ThemeFontFamily08;

                lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                lTextBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                Grid.SetRow(lTextBlock, lRowIndex);
                Grid.SetColumn(lTextBlock, lColIndex);
                // Columns 1 to 12 take RowLabels[0] to RowLabels[11]. Column 13 takes
                // columnHeaders[3].
                if (lColIndex < 13)
                {
                    lTextBlock.Text = RowLabels[lColIndex - 1];
                }
                else
                {
                    lTextBlock.Text = columnHeaders[3];
                }
                lGrid.Children.Add(lTextBlock);

                for (lIndex = lInitAshtakAmarughamIndex; lIndex <= lFinAshtakAmarughamIndex; lIndex++)
                {
                    lRowIndex = lRowIndex + 1;

                    lTextBlock = new System.Windows.Controls.TextBlock();
                    lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    lTextBlock.FontSize = ValueFontSize;
                    lTextBlock.FontFamily = Fonts.ThemeFontFamily21;

                    lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                    lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    lTextBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                    Grid.SetRow(lTextBlock, lRowIndex);
                    Grid.SetColumn(lTextBlock, lColIndex);
                    // The value comes from SarvAshtak[planet index][column]. The column number is
                    // used directly, so each inner array must accept indexes up to 13.
                    lTextBlock.Text = LeoCalc.GlobalFunction.ActiveSet.SarvAshtak[lPlanetOrder[lIndex]][lColIndex].ToString();
                    lGrid.Children.Add(lTextBlock);
                }

                byte lIndex1;
                // Rows 8 and 9 of SarvAshtak feed the two summary rows, drawn in ThemeColor25 at
                // BodyFontSize to match their labels.
                for (lIndex1 = 8; lIndex1 <= 9; lIndex1++)
                {
                    lRowIndex = lRowIndex + 1;

                    lTextBlock = new System.Windows.Controls.TextBlock();
                    lTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
                    lTextBlock.FontSize = BodyFontSize;
                    lTextBlock.FontFamily = Fonts.ThemeFontFamily21;

                    lTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
                    lTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);

                    lTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    lTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    lTextBlock.Margin = new Thickness(0, 0, rightPadding, 0);
                    Grid.SetRow(lTextBlock, lRowIndex);
                    Grid.SetColumn(lTextBlock, lColIndex);
                    lTextBlock.Text = LeoCalc.GlobalFunction.ActiveSet.SarvAshtak[(int)lIndex1][lColIndex].ToString();
                    lGrid.Children.Add(lTextBlock);
                }
            }

            // After the column loop, lRowIndex again equals the last summary row. With 8 planet
            // rows it is 12, so AddColumnLines gets 13, the vertical-line rows are {1, 2, 10, 11},
            // and AddDividers gets 14 and 10.
            if (ShowBorder == true)
            {
                Border lBorder = new Border();
                lBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                lBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                lBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
                int lLastIndex = 13;

                AddColumnLines(ref lGrid, 2, lRowIndex + 1, lLastIndex);
                // The four row indexes are derived from the last row. The count argument 4 matches
                // the array's length.
                int[] intArr = new int[] { 1, 2, lRowIndex - 2, lRowIndex - 1 };
                AddVerticalLines(ref lGrid, intArr, lLastIndex + 1, 4);
                AddDividers(ref lGrid, 3, lLastIndex + 1, lRowIndex - 2);
                lBorder.Child = lGrid;
                lViewbox.Child = lBorder;
            }
            else
            {
                // Without a border, the grid goes straight into the Viewbox.
                lViewbox.Child = lGrid;
            }
            // The inner grid with its margins is what ends up on fixedPage.
            lInnerGrid.Children.Add(lViewbox);
            fixedPage.Children.Add(lInnerGrid);
        }
    }
}
