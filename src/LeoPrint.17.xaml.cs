/*
 * Builds the WPF visuals for several printed report sections and adds each one to the shared
 * fixedPage: a nine-row planet, sign and result table; a dasha calculation followed by its table;
 * a dasha comment paragraph; the debts and readings headings and their flowing prediction text;
 * and a single year chart. The table, comment and chart methods each call ComputeScaledLayout
 * before converting the print rectangle with ToPageX and ToPageY, then derive font sizes from the
 * resulting scale fields. The detail methods call SkipSection, InitializePage and ResetOutput
 * first, then pour text line by line through FitTextLines and TextLayout.AppendFittedText, calling
 * NewPage whenever a line does not fit. Prediction text reaches them through the shared
 * LeoCalc.GlobalFunction.gPredictionText, which the LalKitab calls overwrite, so its value depends
 * on which call ran last. Font sizes, overflowState, blankLineCount and currentTextBlock are
 * instance fields that carry over from one section to the next.
 */
namespace SolvoTix
{
    using System;
    using System.Printing;
    using System.Linq;
    using LeoCalc;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Xps;
    using System.Windows.Xps.Packaging;

    /// <summary>
    /// Interaction logic for LeoPrint.xaml.
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds a grid of a two-row title, one header row and nine planet rows (twelve rows,
        /// indices 0 to 11). The grid is wrapped in a Border, then a Viewbox, then an outer grid
        /// placed on the page. Row contents come from LalKitab.CallGrahaRashiPhal and from resource
        /// string arrays expanded by AppSettings.ExpandResourceTemplate.
        /// </summary>
        private void BuildGrahaRashiTable(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            double x = prnLeft;
            double right = prnRight;
            double pw = prnBottom;
            // Reset to 0 before ComputeScaledLayout and the ToPageX/ToPageY conversions that
            // follow it.
            this.BaseOffset = 0;
            ComputeScaledLayout(prn_PageWidth, prn_PageHeight);
            double Xo = ToPageX(x);
            double Yo = ToPageY(prnTop);
            // Fonts use the smaller of ScaleFactor and MaxScale, so text stops growing past
            // MaxScale while column widths below still follow the unclamped ScaleFactor.
            double i = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
                i = this.MaxScale;

            // Each size is (base + Padding) * scale, truncated to int; for example a base of 12,
            // Padding 2 and scale 1.5 give 21.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * i);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * i);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * i);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * i);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * i);

            Grid g = new System.Windows.Controls.Grid();
            g.Width = prn_PageWidth * this.widthScale;
            g.Height = prn_PageHeight * this.heightScale;
            // The three columns are in a 40:320:40 ratio. Because the Viewbox below uses
            // Stretch.Fill, their absolute widths matter only as proportions once the grid is
            // stretched to the outer box.
            g.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(40d * this.ScaleFactor) });
            g.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(320d * this.ScaleFactor) });
            g.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(40d * this.ScaleFactor) });
            // Holds the index of the last row added. Starting at -1 means the first RowDefinition
            // added becomes row 0, and every later add is followed by an increment to keep the two
            // in step.
            int i2 = -1;
            Grid g2 = new System.Windows.Controls.Grid();
            g2.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            g2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            Viewbox vb2 = new System.Windows.Controls.Viewbox();
            // Left and top are converted page coordinates, while right and bottom are the caller's
            // raw prnRight and prnBottom values.
            g2.Margin = new System.Windows.Thickness(Xo, Yo, right, pw);
            g2.Width = prn_PageWidth * this.widthScale;
            g2.Height = prn_PageHeight * this.heightScale;
            g2.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(vb2, 0);
            System.Windows.Controls.Grid.SetColumn(vb2, 0);
            vb2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Fill lets the table distort to exactly the outer grid's size rather than keep its
            // own aspect ratio.
            vb2.Stretch = System.Windows.Media.Stretch.Fill;
            g.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            i2++;
            g.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            i2++;
            // The title spans rows 0 and 1 and all three columns, so it is centred over the whole
            // table width in a double-height band.
            TextBlock covHeader = new System.Windows.Controls.TextBlock();
            covHeader.FontSize = (double)this.TitleFontSize;
            covHeader.FontFamily = this.Fonts.ThemeFontFamily06;
            covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle06);
            covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle06);
            covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(covHeader, 0);
            System.Windows.Controls.Grid.SetRowSpan(covHeader, 2);
            System.Windows.Controls.Grid.SetColumn(covHeader, 0);
            System.Windows.Controls.Grid.SetColumnSpan(covHeader, 3);
            covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // The title is element 9 of the expanded NatalOptNm array, so that array needs at
            // least ten entries.
            covHeader.Text = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("NatalOptNm"), ref this.Resources))[9];
            g.Children.Add(covHeader);
            this.rasiNames = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("DBGrahaRasi"), ref this.Resources));
            byte[] Rashi = null;
            byte[] Bhava = null;
            LalKitab calc = new LalKitab();
            // Both arrays start null and are filled through ref. The loop below reads indices 1 to
            // 9, so each must have at least ten elements.
            calc.CallGrahaRashiPhal(ref Rashi, ref Bhava);
            string[] dbnm = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("LKGrahRasiPhalNm"), ref this.Resources));
            this.columnHeaders = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("tLKGraha&RashiPhal"), ref this.Resources));

            g.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            i2++;
            covHeader = new System.Windows.Controls.TextBlock();
            covHeader.FontSize = (double)this.HeaderFontSize;
            covHeader.FontFamily = this.Fonts.ThemeFontFamily08;
            covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle08);
            covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle08);
            covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(covHeader, i2);
            System.Windows.Controls.Grid.SetColumn(covHeader, 0);
            covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            // Column 0 takes columnHeaders[0], column 1 takes columnHeaders[2] and column 2 takes
            // columnHeaders[1], matching the result text in column 1 and the sign name in column 2
            // below.
            covHeader.Text = this.columnHeaders[0];
            g.Children.Add(covHeader);

            covHeader = new System.Windows.Controls.TextBlock();
            covHeader.FontSize = (double)this.HeaderFontSize;
            covHeader.FontFamily = this.Fonts.ThemeFontFamily08;
            covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle08);
            covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle08);
            covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(covHeader, i2);
            System.Windows.Controls.Grid.SetColumn(covHeader, 1);
            covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            covHeader.Text = this.columnHeaders[2];
            g.Children.Add(covHeader);

            covHeader = new System.Windows.Controls.TextBlock();
            covHeader.FontSize = (double)this.HeaderFontSize;
            covHeader.FontFamily = this.Fonts.ThemeFontFamily08;
            covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle08);
            covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle08);
            covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(covHeader, i2);
            System.Windows.Controls.Grid.SetColumn(covHeader, 2);
            covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            covHeader.Text = this.columnHeaders[1];
            g.Children.Add(covHeader);
            int i1 = 0;
            string x1 = "";
            // Nine passes add rows 3 through 11, one per planet, with the planet in column 0, the
            // result text in column 1 and the sign in column 2.
            for (int Cnt1 = 1; Cnt1 <= 9; Cnt1++)
            {
                g.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                i2++;
                covHeader = new System.Windows.Controls.TextBlock();
                covHeader.FontSize = (double)this.LabelFontSize;
                covHeader.FontFamily = this.Fonts.ThemeFontFamily03;
                covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle03);
                covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle03);
                covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                System.Windows.Controls.Grid.SetRow(covHeader, i2);
                System.Windows.Controls.Grid.SetColumn(covHeader, 0);
                covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                // planetNames2 is read from index 1, so index 0 is not used by this table.
                covHeader.Text = this.planetNames2[Cnt1];
                g.Children.Add(covHeader);

                covHeader = new System.Windows.Controls.TextBlock();
                covHeader.FontSize = (double)this.bodyFontSize;
                covHeader.FontFamily = this.Fonts.ThemeFontFamily05;
                covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle05);
                covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle05);
                covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(covHeader, i2);
                System.Windows.Controls.Grid.SetColumn(covHeader, 2);
                covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                // The byte in Rashi for this planet is used directly as an index into the expanded
                // DBGrahaRasi names.
                covHeader.Text = this.rasiNames[(int)Rashi[Cnt1]];
                g.Children.Add(covHeader);

                // dbnm holds twelve entries per planet, selected by a house number from 1 to 12.
                // For example, planet 3 with Bhava[3] = 5 gives (3 - 1) * 12 + 5 - 1 = 28.
                i1 = (Cnt1 - 1) * 12 + Bhava[Cnt1] - 1;
                x1 = dbnm[i1];
                covHeader = new System.Windows.Controls.TextBlock();
                covHeader.FontSize = (double)this.bodyFontSize;
                covHeader.FontFamily = this.Fonts.ThemeFontFamily05;
                covHeader.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle05);
                covHeader.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle05);
                covHeader.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(covHeader, i2);
                System.Windows.Controls.Grid.SetColumn(covHeader, 1);
                covHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                covHeader.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                covHeader.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                covHeader.Text = x1;
                g.Children.Add(covHeader);
            }

            // The Border is always created and wraps the grid. ShowBorder only decides whether it
            // gets a visible stroke and rounded corners.
            Border bI = new System.Windows.Controls.Border();
            if (ShowBorder)
            {
                bI.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                bI.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                bI.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            }
            // i3 matches the header row index 2, and i2 + 1 is the total row count of 12 when the
            // line helpers are called.
            int i3 = 2;
            AddColumnLines(ref g, 2, i2 + 1, i3);
            int[] ie = { 1, 2 };
            AddVerticalLines(ref g, ie, i3 + 1, 2);
            AddDividers(ref g, 3, i3 + 1, i2);
            // Each child is set after the grid is complete, giving the nesting grid, then Border,
            // then Viewbox, then outer grid, then fixedPage. Only the outer grid carries the page
            // position and size.
            bI.Child = g;
            vb2.Child = bI;
            g2.Children.Add(vb2);
            this.fixedPage.Children.Add(g2);
        }

        /// <summary>
        /// Runs the dasha calculation into the dashaResults and dashaCount2 fields, then hands off
        /// to PrintDashaTable. The loop bound dashaCount is not set here, so it comes from earlier
        /// code. Each pass overwrites both out fields, so the table sees only the final pass's
        /// results.
        /// </summary>
        private void PrintDashaSection(sbyte offset, byte level, int dasha, byte selector, double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            // A new calculator is created on each call, so no calculator state carries over from a
            // previous section.
            this.dashaCalculator = new LeoCalc.Dashas();
            double left = prnLeft;
            this.dashaIndex = 0;
            Dashas.FlagPrint = true;
            // The loop runs dashaCount + 1 times. Only the first pass uses index 0, the caller's
            // offset and FlagPrint set. Every later pass uses the -1 overload with offset 1
            // and FlagPrint cleared.
            for (int i = 0; i <= this.dashaCount; i++)
            {
                if (this.dashaIndex >= 0)
                {
                    this.dashaCalculator.CallDashaCalc(this.dashaIndex, offset, level, dasha, out this.dashaResults, out this.dashaCount2);
                }
                else if (this.dashaIndex == -1)
                {
                    this.dashaCalculator.CallDashaCalc(offset, level, dasha, out this.dashaResults, out this.dashaCount2);
                }
                else
                {
                    this.dashaCalculator.CallDashaCalc(level, dasha, out this.dashaResults, out this.dashaCount2);
                }
                offset = 1;
                this.dashaIndex = -1;
                Dashas.FlagPrint = false;
            }

            // The table pass receives offset as set by the loop, which is 1 whenever the
            // loop body ran at least once.
            this.PrintDashaTable(offset, level, dasha, selector, left, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);
        }

        /// <summary>
        /// Lays out a single justified, wrapping paragraph: element 0 of the PrnLKDashaComment
        /// resource. Its font size follows the page scale within fixed limits, and it goes inside a
        /// StackPanel positioned like the other sections.
        /// </summary>
        private void PrintDashaComment(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            double x = prnLeft;
            double right = prnRight;
            double pw = prnBottom;

            this.BaseOffset = 0;
            ComputeScaledLayout(prn_PageWidth, prn_PageHeight);
            double Xo = ToPageX(x);
            double Yo = ToPageY(prnTop);
            // Takes the larger of the two axis scales and then averages it with 1, which damps the
            // change. For example, widthScale 0.8 and heightScale 1.4 give i = 1.4 and then (1.4 +
            // 1) / 2 = 1.2.
            double i = this.widthScale;
            if (this.heightScale > this.widthScale)
                i = this.heightScale;

            i = (i + 1) / 2;
            // For example, BaseFontSize 14 and Padding 2 with i = 1.2 give 16 * 1.2 = 19.2,
            // truncated to 19.
            this.bodyFontSize = (int)((this.BaseFontSize + this.Padding) * i);
            // Body size is held between 10 and 26. Only when a limit is hit are headerFontSize and
            // TitleFontSize also set, to 16/12 at the low end or 36/30 at the high end. Between
            // the limits those two keep whatever earlier code left.
            if (this.bodyFontSize < 10)
            {
                this.bodyFontSize = 10;
                this.headerFontSize = 16;
                this.TitleFontSize = 12;
            }
            else if (this.bodyFontSize > 26)
            {
                this.bodyFontSize = 26;
                this.headerFontSize = 36;
                this.TitleFontSize = 30;
            }
            StackPanel stk2 = new System.Windows.Controls.StackPanel();
            stk2.Width = prn_PageWidth * this.widthScale;
            stk2.Height = prn_PageHeight * this.heightScale;
            stk2.Margin = new System.Windows.Thickness(Xo, Yo, right, pw);
            stk2.VerticalAlignment = VerticalAlignment.Top;
            stk2.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            string sHeader = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnLKDashaComment"), ref this.Resources))[0];
            System.Windows.Controls.TextBlock lblCaption = new System.Windows.Controls.TextBlock();
            lblCaption.Width = stk2.Width;
            lblCaption.Height = stk2.Height;
            // Line spacing scales by the same damped factor as the font, so lines keep their
            // proportion as the page grows.
            lblCaption.LineHeight = this.CursorLine * i;
            lblCaption.TextWrapping = System.Windows.TextWrapping.Wrap;
            lblCaption.FontSize = (double)this.bodyFontSize;
            lblCaption.FontFamily = this.Fonts.ThemeFontFamily01;
            lblCaption.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle01);
            lblCaption.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle01);
            lblCaption.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            lblCaption.VerticalAlignment = VerticalAlignment.Top;
            lblCaption.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            lblCaption.Text = sHeader;
            lblCaption.TextAlignment = TextAlignment.Justify;
            stk2.Children.Add(lblCaption);
            this.fixedPage.Children.Add(stk2);
        }

        /// <summary>
        /// Draws the debts section title, which is header 0 of the LKDebts table for the current
        /// LayoutMode. It uses font family 09 from a freshly loaded theme rather than this.Fonts.
        /// </summary>
        private void PrintDebtsSection(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            string sFooter = LeoCalc.GlobalFunction.GetTable_Header("LKDebts", this.LayoutMode, 0);
            PrintTheme f;
            f = default(PrintTheme);
            f = AppSettings.LoadWebThemeStyle();
            DrawCenteredHeading(f.ThemeFontFamily09, sFooter, prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);
        }

        /// <summary>
        /// Flows the debts introduction and then nine debt entries into currentTextBlock, starting
        /// new pages as needed. Each entry has a heading, its prediction text, a second heading and
        /// a conditional text chosen by CallGetLkRina. Nothing reaches fixedPage if SkipSection
        /// returns true.
        /// </summary>
        private void PrintDebtsDetail(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            // The key is recorded once, with no duplicates, and before the skip check, so a
            // skipped section still counts as rendered.
            if (!this.RenderedKeys.Contains(this.currentKey))
                this.RenderedKeys.Add(this.currentKey);

            if (SkipSection(prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight))
                return;
            InitializePage(prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);
            // The introduction is element 0 of the expanded PrnLKDebtsStr resource.
            string sPart = (AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnLKDebtsStr"), ref this.Resources))[0];
            int il = 0;
            byte i;
            string gq37 = "";
            LalKitab calc = new LalKitab();
            ResetOutput();
            string[] ss = null;
            string pml = "";

            this.TextPanel = new System.Windows.Controls.StackPanel();
            this.currentTextBlock = new System.Windows.Controls.TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle11);
            this.currentTextBlock.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle11);

            string tmpstr;
            TextBlock bl = new System.Windows.Controls.TextBlock();
            // Trailing CRLF pairs are removed one at a time until none remain, so the split below
            // yields no empty trailing lines. An input of only CRLFs becomes the empty string.
            while (true)
            {
                if (!(sPart.EndsWith("\r\n")))
                    break;
                sPart = sPart.Substring(0, sPart.Length - 2);
            }

            string x3 = sPart;
            string[] x4 = { "\r\n" };
            // StringSplitOptions.None keeps empty entries for blank lines in the middle of the
            // text.
            ss = x3.Split(x4, StringSplitOptions.None);
            for (int j = 0; j < ss.Length; j++)
            {
                pml = ss[j];
                // Empty lines are skipped while overflowState is 0. Otherwise an empty line is
                // counted in blankLineCount and passed through with empty fitted text.
                if (this.overflowState != 0 || ss[j] != "")
                {
                    if (pml.Length == 0)
                        this.blankLineCount = this.blankLineCount + 1;

                    do
                    {
                        // The line is measured with its CRLF restored against the scaled page
                        // width and blockHeight. FitTextLines returns the text that fits in tmpstr
                        // and updates overflowState.
                        if (pml.Length > 0)
                            FitTextLines(prn_PageWidth * this.ScaleFactor, this.blockHeight, pml + "\r\n", this.LineSpacing, out tmpstr, ref this.overflowState, ss.Length);
                        else
                            tmpstr = "";

                        il = TextLayout.AppendFittedText(tmpstr, pml, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                        // AppendFittedText returns how many characters it placed. The remainder is carried
                        // to the next page; if it returns 0 for a non-empty line, the loop repeats
                        // on new pages.
                        pml = pml.Substring(il);
                        // A line ends when its text is fully consumed, unless FitTextLines reported
                        // state 100 and more source lines follow. In either unfinished case the
                        // text flows onto a new page and the loop continues with the rest.
                        if (pml.Length <= 0 && (this.overflowState != 100 || j >= ss.Length - 1))
                            break;
                        // The new page is requested with 0 for right and bottom rather than the
                        // caller's values. An empty line reaches this when overflowState is 100
                        // and more lines follow, giving one page break and then leaving the loop.
                        NewPage(prnLeft, 0, prnTop, 0, prn_PageWidth, prn_PageHeight);
                    }
                    while (pml.Length > 0);
                }
            }

            // A spacer inline of 6 * fontScale font with half a cursor line of height is added,
            // leaving a half-line gap after the introduction. The same spacer follows every block
            // below.
            this.blankLineCount = this.blankLineCount + 1;
            tmpstr = "";
            bl = new System.Windows.Controls.TextBlock();
            bl.FontSize = 6 * this.fontScale;
            bl.Text = tmpstr;
            bl.LineHeight = this.CursorLine * this.fontScale / 2;
            bl.Width = this.ContentPanel.Width;
            this.currentTextBlock.Inlines.Add(bl);

            // Nine debts are indexed from 0 for CallGetLkRina and from 1 (i + 1) for the
            // prediction calls.
            for (i = 0; i <= 8; i++)
            {
                il = 0;
                byte j = calc.CallGetLkRina(i);
                string pml0 = string.Empty;
                // Mode 0 fills gPredictionText with the entry's heading, which is copied into pml0
                // before later calls overwrite the global.
                calc.CallGetLKDebtsPrediction((byte)(i + 1), 0, this.LayoutMode);
                pml0 = LeoCalc.GlobalFunction.gPredictionText;
                PrintTheme f;
                f = default(PrintTheme);
                f = AppSettings.LoadWebThemeStyle();
                // PredictionFontFamily 1 or 2 switches the body font. Any other value keeps the
                // font left from the previous entry or section.
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    this.currentFont = f.ThemeFontFamily11;
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    this.currentFont = f.ThemeFontFamily16;

                // Pass 0 prints the heading and main text. Pass 1 prints the second heading and
                // the conditional text saved in gq37.
                for (byte Tbl_Index = 0; Tbl_Index <= 1; Tbl_Index++)
                {
                    if (Tbl_Index == 0)
                    {
                        // Must run before the trimming below: it returns the conditional part and
                        // leaves the trimmed mode-1 text in gPredictionText, which pass 0 then
                        // prints.
                        gq37 = GetPredictionSection((i + 1), j);
                        while (true)
                        {
                            if (!(LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n")))
                                break;
                            LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                        }
                        // The mode-0 heading from pml0 becomes this pass's heading.
                        sPart = pml0;

                        AddHeading(sPart, prn_PageWidth * this.ScaleFactor, f.ThemeFontFamily04, prnLeft, prnTop, prn_PageWidth, prn_PageHeight);
                        string x5 = LeoCalc.GlobalFunction.gPredictionText;
                        string[] x6 = { "\r\n" };
                        ss = x5.Split(x6, StringSplitOptions.None);
                        for (int k = 0; k < ss.Length; k++)
                        {
                            pml = ss[k];
                            if (this.overflowState != 0 || ss[k] != "")
                            {
                                if (pml.Length == 0)
                                    this.blankLineCount = this.blankLineCount + 1;

                                do
                                {
                                    if (pml.Length > 0)
                                        FitTextLines(prn_PageWidth * this.ScaleFactor, this.blockHeight, pml + "\r\n", this.LineSpacing, out tmpstr, ref this.overflowState, ss.Length);
                                    else
                                        tmpstr = "";

                                    il = TextLayout.AppendFittedText(tmpstr, pml, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                                    pml = pml.Substring(il);
                                    if (pml.Length <= 0 && (this.overflowState != 100 || k >= ss.Length - 1))
                                        break;
                                    NewPage(prnLeft, 0, prnTop, 0, prn_PageWidth, prn_PageHeight);
                                }
                                while (pml.Length > 0);
                            }
                        }

                        this.blankLineCount = this.blankLineCount + 1;
                        tmpstr = "";
                        bl = new System.Windows.Controls.TextBlock();
                        bl.FontSize = 6 * this.fontScale;
                        bl.Text = tmpstr;
                        bl.LineHeight = this.CursorLine * this.fontScale / 2;
                        bl.Width = this.ContentPanel.Width;
                        this.currentTextBlock.Inlines.Add(bl);
                    }
                    else
                    {
                        // The saved conditional text is moved into the global so the same trim,
                        // split and flow steps as pass 0 can run on it.
                        LeoCalc.GlobalFunction.gPredictionText = gq37;
                        while (true)
                        {
                            if (!(LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n")))
                                break;
                            LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                        }
                        // Header 1 of the LKDebts table heads the conditional text, while header 0
                        // is the section title.
                        sPart = LeoCalc.GlobalFunction.GetTable_Header("LKDebts", this.LayoutMode, 1);
                        AddHeading(sPart, prn_PageWidth * this.ScaleFactor, f.ThemeFontFamily04, prnLeft, prnTop, prn_PageWidth, prn_PageHeight);
                        string x7 = LeoCalc.GlobalFunction.gPredictionText;
                        string[] x8 = { "\r\n" };
                        ss = x7.Split(x8, StringSplitOptions.None);
                        for (int k = 0; k < ss.Length; k++)
                        {
                            pml = ss[k];
                            if (this.overflowState != 0 || ss[k] != "")
                            {
                                if (pml.Length == 0)
                                    this.blankLineCount = this.blankLineCount + 1;

                                do
                                {
                                    if (pml.Length > 0)
                                        FitTextLines(prn_PageWidth * this.ScaleFactor, this.blockHeight, pml + "\r\n", this.LineSpacing, out tmpstr, ref this.overflowState, ss.Length);
                                    else
                                        tmpstr = "";

                                    il = TextLayout.AppendFittedText(tmpstr, pml, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                                    pml = pml.Substring(il);
                                    if (pml.Length <= 0 && (this.overflowState != 100 || k >= ss.Length - 1))
                                        break;
                                    NewPage(prnLeft, 0, prnTop, 0, prn_PageWidth, prn_PageHeight);
                                }
                                while (pml.Length > 0);
                            }
                        }

                        this.blankLineCount = this.blankLineCount + 1;
                        tmpstr = "";
                        bl = new System.Windows.Controls.TextBlock();
                        bl.FontSize = 6 * this.fontScale;
                        bl.Text = tmpstr;
                        bl.LineHeight = this.CursorLine * this.fontScale / 2;
                        bl.Width = this.ContentPanel.Width;
                        this.currentTextBlock.Inlines.Add(bl);
                    }

                    if (Tbl_Index != 0)
                        break;
                }
            }

            // Only the last text block is attached to the page here.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }

        /// <summary>
        /// Returns one branch of the mode-2 prediction text for item Knt1, and leaves the trimmed
        /// mode-1 text in gPredictionText as a side effect. A nonzero item type selects the text
        /// before "&lt;Else&gt;", and zero selects the text between "&lt;Else&gt;" and
        /// "&lt;EndIf&gt;".
        /// </summary>
        internal string GetPredictionSection(int Knt1, byte prnInt_ItemType)
        {
            string pmStr;
            string pmStr2 = "";
            LalKitab calc = new LalKitab();
            // The incoming value is remapped: any nonzero value becomes 1 (before "<Else>") and 0
            // becomes 2 (after "<Else>").
            if (prnInt_ItemType != 0)
                prnInt_ItemType = 1;
            else
                prnInt_ItemType = 2;

            pmStr = string.Empty;
            // Mode 1 output is stripped of trailing CRLFs and trimmed, then held in pmStr so it
            // survives the mode-2 call that follows.
            calc.CallGetLKDebtsPrediction((byte)Knt1, 1, this.LayoutMode);
            while (true)
            {
                if (!(LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n")))
                    break;
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
            }
            pmStr = LeoCalc.GlobalFunction.gPredictionText.Trim();
            calc.CallGetLKDebtsPrediction((byte)Knt1, 2, this.LayoutMode);

            int YesIndex = 0;
            int ElseIndex = 0;
            // ElseIndex is still 0 here, so the search covers the whole mode-2 text.
            YesIndex = LeoCalc.GlobalFunction.gPredictionText.IndexOf("<Else>", ElseIndex);
            if (prnInt_ItemType == 1)
                pmStr2 = LeoCalc.GlobalFunction.gPredictionText.Substring(12, (YesIndex - 12));
            else
            {
                ElseIndex = LeoCalc.GlobalFunction.gPredictionText.IndexOf("<EndIf>", 0);
                // YesIndex + 6 skips the six characters of "<Else>". For example, "<Else>" at 40
                // and "<EndIf>" at 70 give Substring(46, 24).
                pmStr2 = LeoCalc.GlobalFunction.gPredictionText.Substring(YesIndex + 6, (ElseIndex - (YesIndex + 6)));
            }

            // The global is restored to the mode-1 text, which the caller prints after this
            // returns.
            LeoCalc.GlobalFunction.gPredictionText = pmStr;
            return pmStr2;
        }

        /// <summary>
        /// Draws the readings section title, which is header 0 of the Lalkitab table for the
        /// current LayoutMode, in font family 09 of a freshly loaded theme.
        /// </summary>
        private void PrintLalkitabSection(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            string sFooter = LeoCalc.GlobalFunction.GetTable_Header("Lalkitab", this.LayoutMode, 0);
            PrintTheme f;
            f = default(PrintTheme);
            f = AppSettings.LoadWebThemeStyle();
            DrawCenteredHeading(f.ThemeFontFamily09, sFooter, prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);
        }

        /// <summary>
        /// Flows nine readings into currentTextBlock, each with its own heading and a half-line
        /// spacer, using the same fit-and-new-page loop as the debts detail.
        /// </summary>
        private void PrintReadingsDetail(double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            if (!this.RenderedKeys.Contains(this.currentKey))
                this.RenderedKeys.Add(this.currentKey);

            if (SkipSection(prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight))
                return;
            InitializePage(prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);

            int il = 0;
            byte i;
            LalKitab calc = new LalKitab();
            ResetOutput();
            string[] ss = null;
            string pml = "";

            this.TextPanel = new System.Windows.Controls.StackPanel();
            this.currentTextBlock = new System.Windows.Controls.TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle11);
            this.currentTextBlock.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle11);

            for (i = 0; i <= 8; i++)
            {
                // Fills gPredictionText with reading i for the current LayoutMode and BaseYear.
                // Trailing CRLFs are then removed so the split adds no empty final lines.
                calc.CallGetLkReading(1, i, 0, this.LayoutMode, this.BaseYear);
                while (true)
                {
                    if (!(LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n")))
                        break;
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }
                // Headers 1 to 9 belong to the readings, and header 0 is the section title drawn
                // by PrintLalkitabSection.
                string strText4 = LeoCalc.GlobalFunction.GetTable_Header("Lalkitab", this.LayoutMode, (byte)(i + 1));
                PrintTheme f;
                f = default(PrintTheme);
                f = AppSettings.LoadWebThemeStyle();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    this.currentFont = f.ThemeFontFamily11;
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    this.currentFont = f.ThemeFontFamily16;

                // strText4 must reach AddHeading before the loop below reuses it as the
                // FitTextLines output.
                AddHeading(strText4, prn_PageWidth * this.ScaleFactor, f.ThemeFontFamily04, prnLeft, prnTop, prn_PageWidth, prn_PageHeight);
                string x5 = LeoCalc.GlobalFunction.gPredictionText;
                string[] x6 = { "\r\n" };
                ss = x5.Split(x6, StringSplitOptions.None);
                for (int k = 0; k < ss.Length; k++)
                {
                    pml = ss[k];
                    if (this.overflowState != 0 || ss[k] != "")
                    {
                        if (pml.Length == 0)
                            this.blankLineCount = this.blankLineCount + 1;

                        do
                        {
                            if (pml.Length > 0)
                                FitTextLines(prn_PageWidth * this.ScaleFactor, this.blockHeight, pml + "\r\n", this.LineSpacing, out strText4, ref this.overflowState, ss.Length);
                            else
                                strText4 = "";

                            il = TextLayout.AppendFittedText(strText4, pml, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                            pml = pml.Substring(il);
                            if (pml.Length <= 0 && (this.overflowState != 100 || k >= ss.Length - 1))
                                break;
                            NewPage(prnLeft, 0, prnTop, 0, prn_PageWidth, prn_PageHeight);
                        }
                        while (pml.Length > 0);
                    }
                }

                // A half-line spacer is added after each reading, as in the debts detail.
                this.blankLineCount = this.blankLineCount + 1;
                strText4 = "";
                TextBlock bl = new System.Windows.Controls.TextBlock();
                bl.FontSize = 6 * this.fontScale;
                bl.Text = strText4;
                bl.LineHeight = this.CursorLine * this.fontScale / 2;
                bl.Width = this.ContentPanel.Width;
                this.currentTextBlock.Inlines.Add(bl);
            }

            // Only the last text block is attached to the page here.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }

        /// <summary>
        /// Passes every argument unchanged to PrintYearChart.
        /// </summary>
        private void PrintYearEntry(byte chartCode, byte style, int varshYear, double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            PrintYearChart(chartCode, style, varshYear, prnLeft, prnRight, prnTop, prnBottom, prn_PageWidth, prn_PageHeight);
        }

        /// <summary>
        /// Places the year number in a fixed-height top row and a LeoChart for that year in the
        /// remaining row, inside an outer grid positioned and sized from the print rectangle.
        /// </summary>
        private void PrintYearChart(byte chartCode, byte style, int varshYear, double prnLeft, double prnRight, double prnTop, double prnBottom, double prn_PageWidth, double prn_PageHeight)
        {
            double x = prnLeft;
            double right = prnRight;
            double pw = prnBottom;
            this.BaseOffset = 0;
            ComputeScaledLayout(prn_PageWidth, prn_PageHeight);
            double Xo = ToPageX(x);
            double Yo = ToPageY(prnTop);
            // The larger axis scale drives the label row height, so the row grows with the more
            // stretched dimension.
            double i1 = this.widthScale;
            if (this.heightScale > this.widthScale)
                i1 = this.heightScale;

            // For example, chartSizeBase 10, Padding 2 and scale 1.5 give 18, so the label row is
            // 20 units high.
            this.bodyFontSize = (int)((this.chartSizeBase + this.Padding) * i1);
            string strYear = varshYear.ToString();

            System.Windows.Controls.Grid g = new System.Windows.Controls.Grid();
            System.Windows.Controls.RowDefinition rd = new System.Windows.Controls.RowDefinition();
            // The first row is fixed at bodyFontSize + 2, and the second row takes the rest of the
            // height.
            rd.Height = new System.Windows.GridLength(this.bodyFontSize + 2);
            g.RowDefinitions.Add(rd);
            g.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            g.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            TextBlock tb0103;
            StackPanel sp = new System.Windows.Controls.StackPanel();
            System.Windows.Controls.Grid g2 = new System.Windows.Controls.Grid();
            g2.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            g2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            g2.Margin = new System.Windows.Thickness(Xo, Yo, right, pw);
            g2.Width = prn_PageWidth * this.widthScale;
            g2.Height = prn_PageHeight * this.heightScale;
            g2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            System.Windows.Controls.Grid.SetRow(g, 0);
            System.Windows.Controls.Grid.SetColumn(g, 0);

            Viewbox vb3 = new System.Windows.Controls.Viewbox();
            sp = new System.Windows.Controls.StackPanel();

            tb0103 = new System.Windows.Controls.TextBlock();
            // ValueFontSize is not set in this method, so it keeps whatever value earlier code
            // left. The Uniform Viewbox then scales the label to fit its row.
            tb0103.FontSize = (double)this.ValueFontSize;
            tb0103.FontFamily = this.Fonts.ThemeFontFamily21;
            tb0103.FontWeight = GetFontWeight(this.Fonts.ThemeTextStyle13);
            tb0103.FontStyle = GetFontStyle(this.Fonts.ThemeTextStyle13);
            tb0103.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tb0103.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tb0103.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            tb0103.Margin = new System.Windows.Thickness(0, 0, 0, 2);
            tb0103.Text = strYear;
            sp.Children.Add(tb0103);
            vb3.Stretch = System.Windows.Media.Stretch.Uniform;

            System.Windows.Controls.Grid.SetRow(vb3, 0);
            System.Windows.Controls.Grid.SetColumn(vb3, 0);

            vb3.Child = sp;
            g.Children.Add(vb3);
            sp = new System.Windows.Controls.StackPanel();
            vb3 = new System.Windows.Controls.Viewbox();
            System.Windows.Controls.Grid.SetRow(vb3, 1);
            System.Windows.Controls.Grid.SetColumn(vb3, 0);
            // Fill makes the chart take the whole second row, even if that changes its aspect
            // ratio.
            vb3.Stretch = System.Windows.Media.Stretch.Fill;

            LeoChart c1 = new LeoChart();
            c1.SetChartWidth(prn_PageWidth * this.widthScale);
            // Chart height leaves out the label row before scaling. For example, page height 500,
            // bodyFontSize 18 and heightScale 0.5 give (500 - 20) * 0.5 = 240.
            c1.SetChartHeight((prn_PageHeight - (this.bodyFontSize + 2)) * this.heightScale);
            c1.SetStoredHeight(prn_PageHeight * this.heightScale);
            c1.SetMarginX(0);
            c1.SetMarginY(0);
            c1.HideBorder = true;
            c1.SetChartTitle(this.chartTitle);
            c1.SetChartSubtitle(this.chartSubtitle);
            c1.SetOffsetDegrees(this.Padding);
            c1.SetPackageType(1);
            c1.SetLanguage(this.LayoutMode);
            c1.SetChartStyle(style);
            c1.SetDisplayMode(this.chartStyle);
            c1.SetVarshYear((short)varshYear);
            // The year is set before SetChartCode and reset only after it, so SetChartCode runs
            // while the year is still set; resetting it earlier would leave 0 for that call.
            c1.SetChartCode(chartCode);
            // The year is for this chart only; the charts drawn after it are birth charts.
            c1.SetVarshYear(0);
            sp.Children.Add(c1);
            sp.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            // The background colour is on the panel under the chart, so it fills the part of the
            // row the chart does not cover.
            sp.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor32);
            vb3.Child = sp;
            g.Children.Add(vb3);
            g2.Children.Add(g);

            // The outer grid carries the page position, and its first row holds the label while
            // its second holds the chart.
            this.fixedPage.Children.Add(g2);
        }
    }
}
