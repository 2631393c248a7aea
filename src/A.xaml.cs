/*
 * Builds printable prediction pages as WPF elements and attaches them to fixedPage.
 * BuildMonthlyPredictionPages measures one long text and splits it across pages itself, attaching
 * each page and writing its footer. The other builders stream headings and text into a single
 * currentTextBlock, with FitTextLines tracking page fill through overflowState and NewPage
 * breaking pages. Prediction calls return no text; they leave it in the shared
 * LeoCalc.GlobalFunction.gPredictionText, which the caller then trims, splits on CRLF and lays
 * out, so each prediction call must come before the read that follows it. The two header methods
 * draw a two-part heading, with a separate font and size for each part, through
 * DrawMultiFontHeading.
 */
using LeoCalc;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Resources;
namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Splits the monthly prediction text across as many fixed pages as it needs. Each page
        /// gets a panel sized from the scaled layout, and only the first page also gets a centred
        /// title. The text is measured against the height left on the page, the fitted prefix goes
        /// into a TextBlock, and the rest stays in gPredictionText for the next page. Page counting
        /// and labelling follow LimitPages, and the method returns early once PageLimit is reached.
        /// </summary>
        private void BuildMonthlyPredictionPages(double width, double height)
        {
            // All four offsets are zero. Left and top are turned into page coordinates below,
            // while right and bottom go into the panel margin unchanged.
            double originX = 0;
            double rightMargin = 0;
            double bottomMargin = 0;
            // BaseOffset is cleared before ComputeScaledLayout runs; the same pair is repeated for
            // every continuation page inside the loop.
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            double leftMargin = this.ToPageX(originX);
            double topMargin = this.ToPageY(rightMargin);
            new Prediction();
            string fittedText;
            StackPanel pagePanel = new StackPanel();
            pagePanel.Margin = new Thickness(leftMargin, topMargin, rightMargin, bottomMargin);
            // The text budget starts at the full page height times MaxScale. The title's share is
            // taken off once the title has been built.
            double availableHeight = height * this.MaxScale;
            // The font scale is ScaleFactor capped at MaxScale. For example, ScaleFactor 1.4 with
            // MaxScale 1.2 gives 1.2.
            double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }
            // The panel size is the page size times widthScale and heightScale, and the text block
            // later takes this same width.
            pagePanel.Width = width * this.widthScale;
            pagePanel.Height = height * this.heightScale;
            // Sizes are truncated to int. For example, baseBodySize plus Padding of 12 at scale
            // 0.7 gives 8.4, cut to 8. That is under 10, so the three sizes become 8, 14 and 12.
            this.bodyFontSize = (int)((this.baseBodySize + this.Padding) * scale);
            this.headerFontSize = (int)(this.ValueSize * scale);
            this.TitleFontSize = (int)(this.BaseNoteSize * scale);
            // An out-of-range body size replaces all three sizes with a fixed set, so header and
            // title stop following the scale. A body size of 9 is also lowered to 8.
            if (this.bodyFontSize < 10)
            {
                this.bodyFontSize = 8;
                this.headerFontSize = 14;
                this.TitleFontSize = 12;
            }
            else if (this.bodyFontSize > 26)
            {
                this.bodyFontSize = 26;
                this.headerFontSize = 36;
                this.TitleFontSize = 30;
            }
            // The line-spacing factor follows MaxScale but is pulled in at both ends. A MaxScale
            // of 2.5 gives 1.8, 0.5 gives 0.8, and 1.2 stays 1.2.
            double lineFactor = this.MaxScale;
            if (lineFactor > 2)
            {
                lineFactor = 1.8;
            }
            else
            {
                if (lineFactor < .6)
                {
                    lineFactor = .8;
                }
            }
            TextBlock predictionBlock;
            // The title sits in its own centred StackPanel, which is added to the page panel
            // before any text.
            StackPanel container = new StackPanel();
            container.HorizontalAlignment = HorizontalAlignment.Center;
            TextBlock titleBlock = new TextBlock();
            titleBlock.FontSize = this.headerFontSize;
            titleBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            titleBlock.FontWeight = FontWeights.Bold;
            titleBlock.HorizontalAlignment = HorizontalAlignment.Center;
            // This 20-unit bottom margin is the 20 that is subtracted from the budget, together
            // with headerFontSize, further down.
            titleBlock.Margin = new Thickness(0, 0, 0, 20);
            // ExpandResourceTemplate receives the resource manager by ref, and the second entry of
            // the array it returns becomes the title text.
            titleBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnMonthlyPredictionStr"), ref this.Resources)[1];
            titleBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            titleBlock.TextAlignment = TextAlignment.Justify;
            container.Children.Add(titleBlock);
            pagePanel.Children.Add(container);
            // For example, a budget of 800 with headerFontSize 24 leaves 756 for the prediction
            // text.
            availableHeight -= (20 + this.headerFontSize);
            int consumed = 0;
            int retryCount = 0;
            double textHeight = 0;
            string text = @"";
            // The built text is stored in the shared gPredictionText because the paging loop below
            // reads that field and shortens it page by page.
            LeoCalc.GlobalFunction.gPredictionText = this.BuildMonthlyPredictionText();
            // Each CRLF gains a following tab, so every line after a break starts indented;
            // "a\r\nb" becomes "a\r\n\tb".
            text = LeoCalc.GlobalFunction.gPredictionText.Replace("\r\n", "\r\n\t");
            LeoCalc.GlobalFunction.gPredictionText = text;
            PrintTheme theme;
            theme = AppSettings.LoadWebThemeStyle();
            // Only values 1 and 2 select a font. Any other value leaves currentFont as it was.
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
            {
                this.currentFont = theme.ThemeFontFamily11;
            }
            else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
            {
                this.currentFont = theme.ThemeFontFamily16;
            }
            // The text is measured at most twice. It is accepted when it fits and still leaves at
            // least 20*lineFactor spare. Otherwise the budget shrinks by 40*lineFactor and the
            // second result is taken as it is. Example with lineFactor 1: a budget of 700 and a
            // measured height of 690 leave 10, so the budget drops to 660 and the text is measured
            // again.
            while (true)
            {
                // MeasureWrappedText returns the height it used and, through fittedText, the part
                // of the text that fits the budget at width*ScaleFactor.
                textHeight = this.MeasureWrappedText(width * this.ScaleFactor, availableHeight, LeoCalc.GlobalFunction.gPredictionText, lineFactor, out fittedText);
                if ((!(availableHeight - textHeight < 20 * lineFactor) && !(textHeight > availableHeight)) || retryCount != 0)
                {
                    break;
                }
                availableHeight -= 40 * lineFactor;
                retryCount++;
            }
            // retryCount is reset so that the next page again gets one retry.
            retryCount = 0;
            // A fresh container holds the first page's text block. It is attached to pagePanel
            // only inside or after the loop below.
            container = new StackPanel();
            container.HorizontalAlignment = HorizontalAlignment.Center;
            predictionBlock = new TextBlock();
            // The block's height is the measured text height, not the budget, so the block is
            // exactly as tall as its text.
            predictionBlock.Height = textHeight;
            predictionBlock.Width = pagePanel.Width;
            predictionBlock.TextWrapping = TextWrapping.Wrap;
            predictionBlock.HorizontalAlignment = HorizontalAlignment.Center;
            predictionBlock.VerticalAlignment = VerticalAlignment.Top;
            predictionBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            // The text goes in through TextLayout.AppendMarkedText instead of the Text property,
            // with ThemeFontFamily21, bodyFontSize, ThemeColor03 and ThemeColor27 passed along.
            TextLayout.AppendMarkedText(fittedText, this.Fonts.ThemeFontFamily21, this.bodyFontSize, this.Fonts.ThemeFontFamily21, AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27, predictionBlock);
            predictionBlock.TextAlignment = TextAlignment.Justify;
            container.Children.Add(predictionBlock);
            // fittedText.Length is taken as the number of characters consumed from the front. This
            // assumes MeasureWrappedText returns a prefix of the text it was given. When nothing remains, the
            // loop exits, and the last container is attached after the loop.
            while (true)
            {
                consumed = fittedText.Length;
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(consumed);
                if (LeoCalc.GlobalFunction.gPredictionText.Length <= 0)
                {
                    break;
                }
                // The page is finished only when more text follows. The current panel goes onto
                // the fixed page, and WritePDFDateFooterAndPageNumber runs for it before the next page is opened.
                pagePanel.Children.Add(container);
                this.fixedPage.Children.Add(pagePanel);
                this.WritePDFDateFooterAndPageNumber(width * this.ScaleFactor, height, this.pageCount);
                // With LimitPages on, only pageNumber moves; pageCount, AddCurrentPage and the
                // label are left alone. When pageNumber already equals PageLimit, the method
                // returns with the unplaced text still in gPredictionText.
                if (this.LimitPages)
                {
                    if (this.PageLimit == this.pageNumber)
                    {
                        return;
                    }
                    this.pageNumber++;
                }
                else
                {
                    // Without a limit, pageCount advances and AddCurrentPage runs before the label
                    // is recorded, so the label is keyed by the new pageCount. For example,
                    // PageTitle "Monthly" with pageNumber moving to 3 gives "Monthly-[3]".
                    this.pageCount++;
                    this.AddCurrentPage();
                    this.pageNumber++;
                    this.PageLabels.Add(this.pageCount, this.PageTitle + "-[" + this.pageNumber + "]");
                }
                // Continuation pages have no title, so the budget is the full height times
                // MaxScale again, with nothing subtracted.
                availableHeight = height * this.MaxScale;
                // StartPage opens the next page before its panel is built.
                // WriteStaticGraphCountInfo then draws on it at canvasWidth and footerOffset.
                this.StartPage();
                this.WriteStaticGraphCountInfo(this.canvasWidth, this.footerOffset);
                pagePanel = new StackPanel();
                pagePanel.Margin = new Thickness(leftMargin, topMargin, rightMargin, bottomMargin);
                // The layout is recomputed in the same order as at the top, so the scale, panel
                // size and font sizes for the new page come from fresh values.
                this.BaseOffset = 0;
                this.ComputeScaledLayout(width, height);
                scale = this.ScaleFactor;
                if (this.ScaleFactor > this.MaxScale)
                {
                    scale = this.MaxScale;
                }
                pagePanel.Width = width * this.widthScale;
                pagePanel.Height = height * this.heightScale;
                this.bodyFontSize = (int)((this.baseBodySize + this.Padding) * scale);
                this.headerFontSize = (int)(this.ValueSize * scale);
                this.TitleFontSize = (int)(this.BaseNoteSize * scale);
                // Continuation pages carry no title, and this clamp sets only the body and header
                // sizes.
                if (this.bodyFontSize < 10)
                {
                    this.bodyFontSize = 8;
                    this.headerFontSize = 14;
                }
                else if (this.bodyFontSize > 26)
                {
                    this.bodyFontSize = 26;
                    this.headerFontSize = 36;
                }
                lineFactor = this.MaxScale;
                if (lineFactor > 2)
                {
                    lineFactor = 1.8;
                }
                else
                {
                    if (lineFactor < .6)
                    {
                        lineFactor = .8;
                    }
                }
                // The same fit-and-retry rule as on the first page: at most one shrink of
                // 40*lineFactor, then the result is used.
                while (true)
                {
                    textHeight = this.MeasureWrappedText(width * this.ScaleFactor, availableHeight, LeoCalc.GlobalFunction.gPredictionText, lineFactor, out fittedText);
                    if ((!(availableHeight - textHeight < 20 * lineFactor) && !(textHeight > availableHeight)) || retryCount != 0)
                    {
                        break;
                    }
                    availableHeight -= 40 * lineFactor;
                    retryCount++;
                }
                retryCount = 0;
                // A new container and block are built for the next page, made like the first
                // page's, except that this container is also top-aligned.
                container = new StackPanel();
                container.HorizontalAlignment = HorizontalAlignment.Center;
                container.VerticalAlignment = VerticalAlignment.Top;
                predictionBlock = new TextBlock();
                predictionBlock.Height = textHeight;
                predictionBlock.Width = pagePanel.Width;
                predictionBlock.TextWrapping = TextWrapping.Wrap;
                predictionBlock.HorizontalAlignment = HorizontalAlignment.Center;
                predictionBlock.VerticalAlignment = VerticalAlignment.Top;
                predictionBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
                TextLayout.AppendMarkedText(fittedText, this.Fonts.ThemeFontFamily21, this.bodyFontSize, this.Fonts.ThemeFontFamily21, AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27, predictionBlock);
                predictionBlock.TextAlignment = TextAlignment.Justify;
                container.Children.Add(predictionBlock);
            }
            // Attaches the page that holds the last fragment. This line is reached only when the
            // loop ends with the text used up.
            pagePanel.Children.Add(container);
            this.fixedPage.Children.Add(pagePanel);
        }
        /// <summary>
        /// Lays out twelve months, starting at the birth month and year. Each month gets a dated
        /// heading and the monthly text, then one entry per day headed by its date and weekday. All
        /// text flows into the single currentTextBlock, and NewPage breaks pages as needed.
        /// </summary>
        private void BuildYearlyDailyPredictions(double left, double right, double top, double bottom, double width, double height)
        {
            // InitializePage runs first with all margins and sizes. ContentPanel.Width and
            // blockHeight are read right after, so it has to come before the block is built.
            this.InitializePage(left, right, top, bottom, width, height);
            int consumed = 0;
            Prediction prediction = new Prediction();
            this.ResetOutput();
            this.TextPanel = new StackPanel();
            // One TextBlock collects the headings, text lines and spacers as inlines, and it is
            // the block attached to the panels at the end.
            this.currentTextBlock = new TextBlock();
            // Its height is blockHeight, the same height that FitTextLines is given for fitting.
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            this.currentTextBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle11);
            this.currentTextBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle11);
            // remaining holds the unplaced part of the current line, and chunk holds the part that
            // fit.
            string remaining = @"";
            string chunk = @"";
            string[] lines;
            byte[] dayValues = null;
            byte[] dayCodes = null;
            PrintTheme theme;
            int moonSign = LeoCalc.GlobalFunction.ActiveSet.Rasi[0];
            byte house = 0;
            // VarshPhal is created only on first use and is kept on the instance for later calls.
            if (this.varshPhal == null)
            {
                this.varshPhal = new VarshPhal();
            }
            // The DateTime constructor throws ArgumentOutOfRangeException if birthYear, birthMonth
            // and birthDay do not form a valid date.
            DateTime startDate = new DateTime(this.birthYear, this.birthMonth, this.birthDay);
            DateTime monthDate = startDate.AddMonths(0);
            string[] headerTexts = new string[2];
            FontFamily[] headerFonts = new FontFamily[2];
            int[] headerSizes = new int[2];
            for (int monthIndex = 0; monthIndex < 12; monthIndex++)
            {
                // AddMonths moves month and year and clamps the day to the month's end; 31 January
                // plus one month gives 28 or 29 February. Only Month and Year are used afterwards.
                monthDate = startDate.AddMonths(monthIndex);
                this.currentMonth = monthDate.Month;
                // The house counts from month-5 plus the first Rasi, wrapped into 12 and made
                // 1-based. For example, for month 7 with Rasi 3, Modulo(2,12)=2, and Modulo(5,12)+1=6.
                house = (byte)(DegreeFormatter.Modulo(DegreeFormatter.Modulo(this.currentMonth - 5, 12) + moonSign, 12) + 1);
                // chunk holds the heading title here, before it is reused for fitted text.
                chunk = LeoCalc.GlobalFunction.GetTable_Header("DailyPredictionWithArea", this.LayoutMode, 2);
                theme = AppSettings.LoadWebThemeStyle();
                headerTexts[0] = chunk;
                // MonthNames2 is indexed from 0, so month 1 reads entry 0.
                headerTexts[1] = " " + this.MonthNames2[this.currentMonth - 1] + " " + monthDate.Year.ToString();
                headerFonts[0] = theme.ThemeFontFamily04;
                headerFonts[1] = this.Fonts.ThemeFontFamily04;
                headerSizes[0] = this.BaseNoteSize;
                // In LayoutMode 0 both parts of the month heading share BaseNoteSize. In other
                // modes the month part is 3 smaller.
                if (this.LayoutMode == 0)
                {
                    headerSizes[1] = this.BaseNoteSize;
                }
                else
                {
                    headerSizes[1] = this.BaseNoteSize - 3;
                }
                this.AddHeading(headerTexts, headerFonts, headerSizes, width * this.ScaleFactor, left, top, width, height);
                // Passes the zero-based month and the house computed above. The resulting text is
                // read from gPredictionText below.
                this.varshPhal.CallMonthlyPredictionText(this.currentMonth - 1, (int)house, this.LayoutMode);
                // Strips every trailing CRLF pair, so "text\r\n\r\n" becomes "text" and the split
                // below yields no empty trailing lines from them.
                while (true)
                {
                    if (!LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                    {
                        break;
                    }
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }
                theme = AppSettings.LoadWebThemeStyle();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    this.currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    this.currentFont = theme.ThemeFontFamily16;
                }
                string predictionText = LeoCalc.GlobalFunction.gPredictionText;
                int lineIndex;
                TextBlock spacer;
                DtType date;
                byte dayIndex;
                short weekday;
                int dayLineIndex;
                string[] separators = new string[] { "\r\n" };
                // StringSplitOptions.None keeps empty entries, so "a\r\n\r\nb" gives "a", "", "b".
                lines = predictionText.Split(separators, StringSplitOptions.None);
                for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    remaining = lines[lineIndex];
                    // Blank lines are skipped while overflowState is 0. Once it is non-zero, they
                    // are laid out and counted in blankLineCount.
                    if ((!(lines[lineIndex] == "")) || this.overflowState != 0)
                    {
                        if (remaining.Length == 0)
                        {
                            this.blankLineCount++;
                        }
                        // Feeds one line to the page, and when the line does not fit, starts a new
                        // page and continues with the rest until the line is used up.
                        do
                        {
                            if (remaining.Length > 0)
                            {
                                // FitTextLines gets the line with its CRLF restored, the width at
                                // ScaleFactor, blockHeight and LineSpacing. It returns the part
                                // that fits in chunk and updates overflowState by ref.
                                this.FitTextLines((width * this.ScaleFactor), this.blockHeight, remaining + "\r\n", this.LineSpacing, out chunk, ref this.overflowState, lines.Length);
                            }
                            else
                            {
                                // A blank line skips fitting and passes an empty chunk.
                                chunk = "";
                            }
                            // AppendFittedText adds the fitted chunk to the current block and returns how many
                            // characters of remaining it used. The rest carries to the next page.
                            consumed = TextLayout.AppendFittedText(chunk, remaining, this.currentFont.Source, this.bodyFontSize, (this.CursorLine * this.fontScale), AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                            remaining = remaining.Substring(consumed);
                            if ((remaining.Length <= 0) && (this.overflowState != 100 || lineIndex >= lines.Length - 1))
                            {
                                break;
                            }
                            // NewPage gets left and top but zero for right and bottom.
                            this.NewPage(left, 0, top, 0, width, height);
                        } while (remaining.Length > 0);
                    }
                }

                // After each text block, an empty TextBlock is added as an inline, leaving a gap
                // half of CursorLine*fontScale high; with CursorLine 20 and fontScale 1 that is
                // 10. blankLineCount counts it.
                this.blankLineCount++;
                chunk = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * this.fontScale;
                spacer.Text = chunk;
                spacer.LineHeight = this.CursorLine * this.fontScale / 2;
                spacer.Width = this.ContentPanel.Width;
                this.currentTextBlock.Inlines.Add(spacer);
                // DailyPredictionCalc fills one value and one code per day. The loop below runs to
                // dayValues.Length and reads dayCodes at the same index.
                prediction.DailyPredictionCalc(this.currentMonth, monthDate.Year, out dayValues, out dayCodes);
                date = new DtType();
                for (dayIndex = 0; dayIndex < dayValues.Length; dayIndex++)
                {
                    // Index 0 is day 1, so dayIndex+1 gives the day of the month.
                    date.Day = dayIndex + 1;
                    date.Month = this.currentMonth;
                    date.Year = monthDate.Year;
                    chunk = date.DateToStr();
                    // The weekday index is Days for the date at TOB, adjusted by dZone/360 minus
                    // TCor/24, minus 1, and wrapped by 7. The cast to short drops any fraction
                    // before WeekdayNames is indexed.
                    weekday = (short)DegreeFormatter.Modulo(this.astronomy.Days(date, LeoCalc.GlobalFunction.ActiveSet.TOB) + (LeoCalc.GlobalFunction.ActiveSet.dZone / 360.0 - LeoCalc.GlobalFunction.ActiveSet.TCor / 24.0) - 1, 7);
                    // Fresh arrays are used for each day. Outside LayoutMode 0 the date part gets
                    // the smaller size, the reverse of the month heading.
                    headerTexts = new string[2];
                    headerTexts[0] = chunk;
                    headerTexts[1] = " " + this.WeekdayNames[weekday];
                    headerFonts = new FontFamily[2];
                    // theme is whichever style was loaded most recently, in the month step or for
                    // the previous day.
                    headerFonts[0] = theme.ThemeFontFamily21;
                    headerFonts[1] = this.Fonts.ThemeFontFamily04;
                    headerSizes = new int[2];
                    headerSizes[1] = this.BaseNoteSize;
                    if (this.LayoutMode == 0)
                    {
                        headerSizes[0] = this.BaseNoteSize;
                    }
                    else
                    {
                        headerSizes[0] = this.BaseNoteSize - 3;
                    }
                    this.AddHeading(headerTexts, headerFonts, headerSizes, (width * this.ScaleFactor), left, top, width, height);
                    // This overload takes the day's value and code, and its text again arrives
                    // through gPredictionText.
                    prediction.GetDailyPrediction(dayValues[dayIndex], dayCodes[dayIndex], this.LayoutMode);
                    while (true)
                    {
                        if (!LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            break;
                        }
                        LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                    }
                    theme = AppSettings.LoadWebThemeStyle();
                    if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    {
                        this.currentFont = theme.ThemeFontFamily11;
                    }
                    else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    {
                        this.currentFont = theme.ThemeFontFamily16;
                    }
                    string dayText = LeoCalc.GlobalFunction.gPredictionText;
                    string[] daySeparators = new string[] { "\r\n" };
                    lines = dayText.Split(daySeparators, StringSplitOptions.None);
                    // The same line-fitting loop as for the monthly text, now run over the day's
                    // text.
                    for (dayLineIndex = 0; dayLineIndex < lines.Length; dayLineIndex++)
                    {
                        remaining = lines[dayLineIndex];
                        if ((!(lines[dayLineIndex] == "")) || this.overflowState != 0)
                        {
                            if (remaining.Length == 0)
                            {
                                this.blankLineCount++;
                            }
                            do
                            {
                                if (remaining.Length > 0)
                                {
                                    this.FitTextLines((width * this.ScaleFactor), this.blockHeight, remaining + "\r\n", this.LineSpacing, out chunk, ref this.overflowState, lines.Length);
                                }
                                else
                                {
                                    chunk = "";
                                }
                                consumed = TextLayout.AppendFittedText(chunk, remaining, this.currentFont.Source, this.bodyFontSize, (this.CursorLine * this.fontScale), AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                                remaining = remaining.Substring(consumed);
                                if ((remaining.Length <= 0) && (this.overflowState != 100 || dayLineIndex >= lines.Length - 1))
                                {
                                    break;
                                }
                                this.NewPage(left, 0, top, 0, width, height);
                            } while (remaining.Length > 0);
                        }
                    }

                    // Each day's text ends with its own half-line spacer, as the monthly text
                    // does.
                    this.blankLineCount++;
                    chunk = "";
                    spacer = new TextBlock();
                    spacer.FontSize = 6 * this.fontScale;
                    spacer.Text = chunk;
                    spacer.LineHeight = this.CursorLine * this.fontScale / 2;
                    spacer.Width = this.ContentPanel.Width;
                    this.currentTextBlock.Inlines.Add(spacer);
                }
                // NewPage runs after every month but the last, so no page break follows the
                // twelfth month.
                if (monthIndex < 11)
                {
                    this.NewPage(left, 0, top, 0, width, height);
                }
            }
            // The block, TextPanel and ContentPanel are nested and attached only after all months,
            // so the last page's content reaches fixedPage here.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }

        /// <summary>
        /// The heading's month is the birth month moved forward by monthOffset, wrapped into 1..12.
        /// The year carries over from StartTime. For example, birth month 11 with offset 3 gives
        /// Modulo(13,12)+1=2 and a year offset of floor(13/12)=1.
        /// </summary>
        private void AddHeaderSection(double left, double right, double top, double bottom, double width, double height)
        {
            // Uses the same title key and index as the month headings of the yearly builder.
            string title = LeoCalc.GlobalFunction.GetTable_Header("DailyPredictionWithArea", this.LayoutMode, 2);
            PrintTheme theme;
            theme = AppSettings.LoadWebThemeStyle();
            int monthNumber = (int)(DegreeFormatter.Modulo((this.birthMonth - 1) + this.monthOffset, 12) + 1);
            int yearOffset = (int)Math.Floor((double)(this.birthMonth - 1 + this.monthOffset) / 12);
            // The year comes from AppSettings.StartTime, not from the birth year, plus the carry
            // from the month shift.
            int year = AppSettings.StartTime.Year + yearOffset;
            string[] texts = new string[2];
            texts[0] = title;
            texts[1] = " " + this.MonthNames2[monthNumber - 1] + " " + year.ToString();
            FontFamily[] fonts = new FontFamily[2];
            // Both parts use ThemeFontFamily09, one taken from the freshly loaded theme and one
            // from Fonts.
            fonts[0] = theme.ThemeFontFamily09;
            fonts[1] = this.Fonts.ThemeFontFamily09;
            int[] sizes = new int[2];
            sizes[0] = this.ValueSize;
            // In LayoutMode 0 both parts are ValueSize. Otherwise the month part is 3 smaller.
            if (this.LayoutMode == 0)
            {
                sizes[1] = this.ValueSize;
            }
            else
            {
                sizes[1] = this.ValueSize - 3;
            }
            // DrawMultiFontHeading gets all four margins plus the page size, unlike the AddHeading
            // calls in the builders.
            this.DrawMultiFontHeading(texts, fonts, sizes, left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Lays out the Mah predictions for one month and then that month's daily predictions, with
        /// three areas per day, all streamed into one currentTextBlock while NewPage breaks pages.
        /// Month and year come from birthMonth, monthOffset and StartTime, as in AddHeaderSection.
        /// Each text arrives through gPredictionText and passes through the same fit-and-break loop
        /// as in the yearly builder.
        /// </summary>
        private void BuildMahAndDailyPredictions(double left, double right, double top, double bottom, double width, double height)
        {
            this.InitializePage(left, right, top, bottom, width, height);
            int consumed = 0;
            Prediction prediction = new Prediction();
            this.ResetOutput();
            this.TextPanel = new StackPanel();
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            this.currentTextBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle11);
            this.currentTextBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle11);
            string remaining = @"";
            string chunk = @"";
            string[] lines;
            byte[] dayValues = null;
            byte[] dayCodes = null;
            byte[] areaValues = null;
            // Example: birth month 12 with monthOffset 1 gives Modulo(12,12)+1 = 1 and a year
            // offset of floor(12/12) = 1, so January of the following year.
            int month = (int)(DegreeFormatter.Modulo((this.birthMonth - 1) + this.monthOffset, 12) + 1);
            int yearOffset = (int)Math.Floor((double)(this.birthMonth - 1 + this.monthOffset) / 12);
            int year = AppSettings.StartTime.Year + yearOffset;
            byte firstValue; byte secondValue; PrintTheme theme;
            // theme starts as default and is loaded inside the section loop. Sections 1 to 7 are
            // never skipped, so it holds a loaded style by the time the day headings read it.
            theme = default(PrintTheme);
            string[] headerTexts = new string[2];
            FontFamily[] headerFonts = new FontFamily[2];
            int[] headerSizes = new int[2];
            // MahPredictionCalc yields two values shared by all sections and an area array that is
            // read at section-1.
            prediction.MahPredictionCalc(month, year, out firstValue, out secondValue, out areaValues);
            int section, lineIndex; TextBlock spacer; DtType date; byte day; short weekday; byte area; int dayLineIndex;
            TextBlock daySpacer;
            for (section = 1; section <= 8; section++)
            {
                // Section 8 is left out when Sex is 0, so in that case only seven sections are
                // shown.
                if (section == 8 && LeoCalc.GlobalFunction.ActiveSet.Sex == 0)
                {
                    continue;
                }
                chunk = LeoCalc.GlobalFunction.GetTable_Header("MahPhal", this.LayoutMode, (byte)section);
                theme = AppSettings.LoadWebThemeStyle();
                // This AddHeading overload takes a single text and one font.
                this.AddHeading(chunk, width * this.ScaleFactor, theme.ThemeFontFamily04, left, top, width, height);
                prediction.GetMahPrediction((byte)section, firstValue, secondValue, areaValues[section - 1], this.LayoutMode);
                while (true)
                {
                    if (!LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                    {
                        break;
                    }
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }
                theme = AppSettings.LoadWebThemeStyle();
                // Here the font choice also resets bodyFontSize from the theme size.
                // ThemeFontSize11 of 11 with Padding 1 and fontScale 1.5 gives 18. Any other
                // PredictionFontFamily value keeps both font and size.
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    this.currentFont = theme.ThemeFontFamily11;
                    this.bodyFontSize = (int)((theme.ThemeFontSize11 + this.Padding) * this.fontScale);
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    this.currentFont = theme.ThemeFontFamily16;
                    this.bodyFontSize = (int)((theme.ThemeFontSize16 + this.Padding) * this.fontScale);
                }
                string predictionText = LeoCalc.GlobalFunction.gPredictionText;
                string[] separators = new string[] { "\r\n" };
                lines = predictionText.Split(separators, StringSplitOptions.None);
                for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    remaining = lines[lineIndex];
                    if ((!(lines[lineIndex] == "")) || this.overflowState != 0)
                    {
                        if (remaining.Length == 0)
                        {
                            this.blankLineCount++;
                        }
                        do
                        {
                            if (remaining.Length > 0)
                            {
                                this.FitTextLines((width * this.ScaleFactor), this.blockHeight, remaining + "\r\n", this.LineSpacing, out chunk, ref this.overflowState, lines.Length);
                            }
                            else
                            {
                                chunk = "";
                            }
                            consumed = TextLayout.AppendFittedText(chunk, remaining, this.currentFont.Source, this.bodyFontSize, (this.CursorLine * this.fontScale), AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                            remaining = remaining.Substring(consumed);
                            // overflowState 100 forces a page break after a non-final line, as in
                            // the yearly builder.
                            if ((remaining.Length <= 0) && (this.overflowState != 100 || lineIndex >= lines.Length - 1))
                            {
                                break;
                            }
                            this.NewPage(left, 0, top, 0, width, height);
                        } while (remaining.Length > 0);
                    }
                }

                // Each section ends with a half-line spacer inline.
                this.blankLineCount++;
                chunk = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * this.fontScale;
                spacer.Text = chunk;
                spacer.LineHeight = this.CursorLine * this.fontScale / 2;
                spacer.Width = this.ContentPanel.Width;
                this.currentTextBlock.Inlines.Add(spacer);
            }

            // The call fills dayValues, dayCodes and areaValues by ref. areaValues now holds the
            // daily data in place of the section values used above.
            prediction.GetDailyPredictionCalcWithArea(month, year, ref dayValues, ref dayCodes, ref areaValues);
            date = new DtType();
            // The loop starts at 1 and uses the same number as both day of month and index, so
            // dayValues[day] is read for days 1 to Length-1.
            for (day = 1; day < dayValues.Length; day++)
            {
                date.Day = day;
                date.Month = month;
                date.Year = year;
                chunk = date.DateToStr();
                weekday = (short)(DegreeFormatter.Modulo(this.astronomy.Days(date, LeoCalc.GlobalFunction.ActiveSet.TOB) + (LeoCalc.GlobalFunction.ActiveSet.dZone / 360.0 - LeoCalc.GlobalFunction.ActiveSet.TCor / 24.0) - 1, 7));
                headerTexts = new string[2];
                headerTexts[0] = chunk;
                headerTexts[1] = " " + this.WeekdayNames[weekday];
                headerFonts = new FontFamily[2];
                headerFonts[0] = theme.ThemeFontFamily21;
                headerFonts[1] = this.Fonts.ThemeFontFamily04;
                headerSizes = new int[2];
                // Day headings here use ValueSize, not BaseNoteSize as in the yearly builder.
                headerSizes[1] = this.ValueSize;
                if (this.LayoutMode == 0)
                {
                    headerSizes[0] = this.ValueSize;
                }
                else
                {
                    headerSizes[0] = this.ValueSize - 3;
                }
                this.AddHeading(headerTexts, headerFonts, headerSizes, (width * this.ScaleFactor), left, top, width, height);
                // Each day gets three area texts, and each is followed by its own spacer.
                for (area = 1; area <= 3; area++)
                {
                    // The area number is passed with the day's value, code and area entry, and
                    // each call replaces gPredictionText.
                    prediction.GetDailyPrediction(area, dayValues[day], dayCodes[day], areaValues[day], this.LayoutMode);
                    while (true)
                    {
                        if (!LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            break;
                        }
                        LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                    }
                    // The style is reloaded for every area, so font and bodyFontSize are derived
                    // again before each text.
                    theme = AppSettings.LoadWebThemeStyle();
                    if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    {
                        this.currentFont = theme.ThemeFontFamily11;
                        this.bodyFontSize = (int)((theme.ThemeFontSize11 + this.Padding) * this.fontScale);
                    }
                    else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    {
                        this.currentFont = theme.ThemeFontFamily16;
                        this.bodyFontSize = (int)((theme.ThemeFontSize16 + this.Padding) * this.fontScale);
                    }
                    string dayText = LeoCalc.GlobalFunction.gPredictionText;
                    string[] daySeparators = new string[] { "\r\n" };
                    lines = dayText.Split(daySeparators, StringSplitOptions.None);
                    for (dayLineIndex = 0; dayLineIndex < lines.Length; dayLineIndex++)
                    {
                        remaining = lines[dayLineIndex];
                        if ((!(lines[dayLineIndex] == "")) || this.overflowState != 0)
                        {
                            if (remaining.Length == 0)
                            {
                                this.blankLineCount++;
                            }
                            do
                            {
                                if (remaining.Length > 0)
                                {
                                    this.FitTextLines((width * this.ScaleFactor), this.blockHeight, remaining + "\r\n", this.LineSpacing, out chunk, ref this.overflowState, lines.Length);
                                }
                                else
                                {
                                    chunk = "";
                                }
                                consumed = TextLayout.AppendFittedText(chunk, remaining, this.currentFont.Source, this.bodyFontSize, (this.CursorLine * this.fontScale), AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                                remaining = remaining.Substring(consumed);
                                if ((remaining.Length <= 0) && (this.overflowState != 100 || dayLineIndex >= lines.Length - 1))
                                {
                                    break;
                                }
                                this.NewPage(left, 0, top, 0, width, height);
                            } while (remaining.Length > 0);
                        }
                    }

                    this.blankLineCount++;
                    chunk = "";
                    daySpacer = new TextBlock();
                    daySpacer.FontSize = 6 * this.fontScale;
                    daySpacer.Text = chunk;
                    daySpacer.LineHeight = this.CursorLine * this.fontScale / 2;
                    daySpacer.Width = this.ContentPanel.Width;
                    this.currentTextBlock.Inlines.Add(daySpacer);
                }
            }
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }
        /// <summary>
        /// Lays out only the Mah sections for the shifted month, with no daily part. The text goes
        /// into one currentTextBlock, and NewPage breaks pages.
        /// </summary>
        private void BuildMahPhalPredictions(double left, double right, double top, double bottom, double width, double height)
        {
            this.InitializePage(left, right, top, bottom, width, height);
            int consumed = 0;
            Prediction prediction = new Prediction();
            this.ResetOutput();
            this.TextPanel = new StackPanel();
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            this.currentTextBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle11);
            this.currentTextBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle11);
            string remaining = @"";
            string chunk = @"";
            string[] lines;
            byte[] areaValues = null;
            PrintTheme theme;
            // Month and year follow the same birthMonth and monthOffset shift as AddHeaderSection.
            byte firstValue, secondValue; int month = (int)(DegreeFormatter.Modulo((this.birthMonth - 1) + this.monthOffset, 12) + 1); int yearOffset = (int)Math.Floor((double)(this.birthMonth - 1 + this.monthOffset) / 12);
            int year = AppSettings.StartTime.Year + yearOffset;
            prediction.MahPredictionCalc(month, year, out firstValue, out secondValue, out areaValues);
            for (int section = 1; section <= 8; section++)
            {
                if (section == 8 && LeoCalc.GlobalFunction.ActiveSet.Sex == 0)
                {
                    continue;
                }
                chunk = LeoCalc.GlobalFunction.GetTable_Header("MahPhal", this.LayoutMode, (byte)section);
                theme = AppSettings.LoadWebThemeStyle();
                this.AddHeading(chunk, width * this.ScaleFactor, theme.ThemeFontFamily04, left, top, width, height);
                prediction.GetMahPrediction((byte)section, firstValue, secondValue, areaValues[section - 1], this.LayoutMode);
                while (true)
                {
                    if (!LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                    {
                        break;
                    }
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }

                // The style is loaded once per section. The font choice below is applied on every
                // pass of the fitting loop.
                theme = AppSettings.LoadWebThemeStyle();
                string predictionText = LeoCalc.GlobalFunction.gPredictionText;
                int lineIndex;
                TextBlock spacer;
                string[] separators = new string[] { "\r\n" };
                lines = predictionText.Split(separators, StringSplitOptions.None);
                for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    remaining = lines[lineIndex];
                    if ((!(lines[lineIndex] == "")) || this.overflowState != 0)
                    {
                        if (remaining.Length == 0)
                        {
                            this.blankLineCount++;
                        }
                        do
                        {
                            // Font and bodyFontSize are set before each fit, so a line carried
                            // onto a new page keeps the same values as its first part.
                            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                            {
                                this.currentFont = theme.ThemeFontFamily11;
                                this.bodyFontSize = (int)((theme.ThemeFontSize11 + this.Padding) * this.fontScale);
                            }
                            else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                            {
                                this.currentFont = theme.ThemeFontFamily16;
                                this.bodyFontSize = (int)((theme.ThemeFontSize16 + this.Padding) * this.fontScale);
                            }
                            if (remaining.Length > 0)
                            {
                                this.FitTextLines((width * this.ScaleFactor), this.blockHeight, remaining + "\r\n", this.LineSpacing, out chunk, ref this.overflowState, lines.Length);
                            }
                            else
                            {
                                chunk = "";
                            }
                            consumed = TextLayout.AppendFittedText(chunk, remaining, this.currentFont.Source, this.bodyFontSize, (this.CursorLine * this.fontScale), AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                            remaining = remaining.Substring(consumed);
                            if ((remaining.Length <= 0) && (this.overflowState != 100 || lineIndex >= lines.Length - 1))
                            {
                                break;
                            }
                            this.NewPage(left, 0, top, 0, width, height);
                        } while (remaining.Length > 0);

                    }
                }

                // Each section ends with a half-line spacer inline.
                this.blankLineCount++;
                chunk = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * this.fontScale;
                spacer.Text = chunk;
                spacer.LineHeight = this.CursorLine * this.fontScale / 2;
                spacer.Width = this.ContentPanel.Width;
                this.currentTextBlock.Inlines.Add(spacer);
            }
            // The block and panels are attached once, after the last section.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }

        /// <summary>
        /// Draws the yearly heading: the title from GetTable_Header with index 0, followed by " - "
        /// and birthYear, in ThemeFontFamily09 and ThemeFontFamily21.
        /// </summary>
        private void AddYearlyHeader(double left, double right, double top, double bottom, double width, double height)
        {
            string title = LeoCalc.GlobalFunction.GetTable_Header("YearlyPredictionNew", this.LayoutMode, 0);
            PrintTheme theme;
            theme = AppSettings.LoadWebThemeStyle();
            string[] texts = new string[2];
            texts[0] = title;
            texts[1] = " - " + this.birthYear.ToString();
            FontFamily[] fonts = new FontFamily[2];
            fonts[0] = theme.ThemeFontFamily09;
            fonts[1] = theme.ThemeFontFamily21;
            int[] sizes = new int[2];
            sizes[0] = this.ValueSize;
            // LayoutMode 0 keeps both parts at ValueSize. Other modes make the year part 3
            // smaller.
            if (this.LayoutMode == 0)
            {
                sizes[1] = this.ValueSize;
            }
            else
            {
                sizes[1] = this.ValueSize - 3;
            }
            this.DrawMultiFontHeading(texts, fonts, sizes, left, right, top, bottom, width, height);
        }
    }
}
