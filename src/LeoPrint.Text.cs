using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Running text of the report pages. A text section sets up its area with InitializePage,
    /// then for each line asks FitTextLines how much of it the current block still holds, writes
    /// that part with TextLayout and, when text is left or the block is full, goes on with
    /// NewPage.
    /// </summary>
    public partial class LeoPrint
    {
        /// <summary>
        /// The text FitTextLines has placed on the current block. A block is new while
        /// overflowState is 0, as ResetOutput leaves it.
        /// </summary>
        private string placedText = "";

        /// <summary>
        /// Sets up a text section in the area (left, top, width, height): the page layout, the
        /// font scale and the sizes of the text fonts, ContentPanel at the area and blockHeight,
        /// the height the running text block may fill.
        /// </summary>
        private void InitializePage(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor > MaxScale ? MaxScale : ScaleFactor;
            // Text follows the page scale half way, as in AddGemRemediesPanel.
            fontScale = (scale + 1) / 2;
            bodyFontSize = (int)((baseBodySize + Padding) * fontScale);
            headerFontSize = (int)(ValueSize * fontScale);
            if (bodyFontSize < 10)
            {
                bodyFontSize = 10;
                headerFontSize = 14;
            }
            else if (bodyFontSize > 26)
            {
                bodyFontSize = 26;
                headerFontSize = 36;
            }
            // The other text fonts of the sections: slot 02 (notes) and slot 12 (English verse).
            WrapStart = (int)(Fonts.ThemeFontSize02 * fontScale);
            englishFontSize = Fonts.ThemeFontSize12 * fontScale;
            // The area is as wide as the text is fitted (width * ScaleFactor) and as high as
            // AddLkSaiSection's, which sets up its panel the same way.
            StackPanel panel = new StackPanel();
            panel.Margin = new Thickness(ToPageX(left), ToPageY(top), right, bottom);
            panel.Width = width * ScaleFactor;
            panel.Height = height * MaxScale;
            ContentPanel = panel;
            blockHeight = (int)panel.Height;
        }

        /// <summary>
        /// Continues a text section on a new page: the current block goes onto the page, the page
        /// is added and labelled (with LimitPages only the page number counts on), and a new page
        /// gets the same text area, an empty block and fresh fitting counters.
        /// </summary>
        private void NewPage(double left, double right, double top, double bottom, double width, double height)
        {
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
            if (LimitPages)
            {
                if (PageLimit != pageNumber) { pageNumber++; }
            }
            else
            {
                pageCount++;
                AddCurrentPage();
                pageNumber++;
                PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
            }
            StartPage();
            InitializePage(left, right, top, bottom, width, height);
            ResetOutput();
            TextBlock previous = currentTextBlock;
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = previous.FontWeight;
            currentTextBlock.FontStyle = previous.FontStyle;
        }

        /// <summary>
        /// Fits a line of text into the current block: fitted gets the longest part of text, cut
        /// after a word, that still fits under height together with the text placed before it
        /// (none while overflow is 0) and the blank lines (half a line each) at the current line
        /// height, CursorLine * fontScale. overflow becomes 100 when the text was cut or the
        /// block has no room for another line, else 1. Returns the height the block then uses.
        /// </summary>
        private double FitTextLines(double width, double height, string text, int lineSpacing, out string fitted, ref int overflow, int lineCount)
        {
            if (overflow == 0) { placedText = ""; }
            double lineHeight = CursorLine * fontScale;
            double gaps = blankLineCount * lineHeight / 2;
            int length = FitLength(placedText, text, width, height - gaps, lineHeight);
            // A block that holds nothing yet takes the line whole, so a line can never wait for
            // a page that has room for it.
            if (length == 0 && placedText.Length == 0) { length = text.Length; }
            fitted = text.Substring(0, length);
            placedText += fitted;
            double used = TextHeight(placedText, width, lineHeight) + gaps;
            overflow = length < text.Length || used + lineHeight > height ? 100 : 1;
            return used;
        }

        /// <summary>
        /// Measures how much of text fits into height when wrapped at width in the current font
        /// and body size: fitted gets that part, cut after a word, and the result is its height.
        /// </summary>
        private double MeasureWrappedText(double width, double height, string text, double scale, out string fitted)
        {
            fitted = text.Substring(0, FitLength("", text, width, height, 0));
            return TextHeight(fitted, width, 0);
        }

        /// <summary>
        /// The number of characters of text that fit under height after placed, cut after the
        /// last space that fits (inside a word only when the word alone is too long).
        /// </summary>
        private int FitLength(string placed, string text, double width, double height, double lineHeight)
        {
            if (TextHeight(placed + text, width, lineHeight) <= height) { return text.Length; }
            int low = 0, high = text.Length;
            while (high - low > 1)
            {
                int middle = (low + high) / 2;
                if (TextHeight(placed + text.Substring(0, middle), width, lineHeight) <= height) { low = middle; }
                else { high = middle; }
            }
            int space = low > 0 ? text.LastIndexOf(' ', low - 1) : -1;
            return space >= 0 ? space + 1 : low;
        }

        /// <summary>
        /// Height of text wrapped at width in currentFont at bodyFontSize; a lineHeight above 0
        /// replaces the font's own line height. Trailing line breaks add no line.
        /// </summary>
        private double TextHeight(string text, double width, double lineHeight)
        {
            FormattedText measure = new FormattedText(text.TrimEnd('\r', '\n'), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(currentFont, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), bodyFontSize, Brushes.Black, 1.0);
            measure.MaxTextWidth = width;
            if (lineHeight > 0) { measure.LineHeight = lineHeight; }
            return measure.Height;
        }

        /// <summary>
        /// Adds a heading to the running text in the given font and size, in the heading colour
        /// and text style 04. It is fitted like a text line; a heading that does not fit starts
        /// the next page (left, top, pageWidth, pageHeight as for NewPage).
        /// </summary>
        private void AddHeading(string text, double width, FontFamily font, int size, double left, double top, double pageWidth, double pageHeight)
        {
            TextBlock heading = new TextBlock();
            heading.Text = text;
            heading.FontFamily = font;
            heading.FontSize = size;
            AddFlowHeading(heading, text, width, left, top, pageWidth, pageHeight);
        }

        /// <summary>A heading of the running text at the size of font slot 04.</summary>
        private void AddHeading(string text, double width, FontFamily font, double left, double top, double pageWidth, double pageHeight)
        {
            AddHeading(text, width, font, (int)(BaseNoteSize * fontScale), left, top, pageWidth, pageHeight);
        }

        /// <summary>
        /// A heading of the running text made of parts in their own fonts and base sizes (scaled
        /// by fontScale), on one line.
        /// </summary>
        private void AddHeading(string[] texts, FontFamily[] fonts, int[] sizes, double width, double left, double top, double pageWidth, double pageHeight)
        {
            TextBlock heading = new TextBlock();
            for (int i = 0; i < texts.Length; i++)
            {
                Run part = new Run(texts[i]);
                part.FontFamily = fonts[i];
                part.FontSize = sizes[i] * fontScale;
                heading.Inlines.Add(part);
            }
            AddFlowHeading(heading, string.Concat(texts), width, left, top, pageWidth, pageHeight);
        }

        private void AddFlowHeading(TextBlock heading, string text, double width, double left, double top, double pageWidth, double pageHeight)
        {
            string fitted;
            FitTextLines(width, blockHeight, text + "\r\n", LineSpacing, out fitted, ref overflowState, 1);
            if (fitted.Length < text.Length)
            {
                NewPage(left, 0, top, 0, pageWidth, pageHeight);
                FitTextLines(width, blockHeight, text + "\r\n", LineSpacing, out fitted, ref overflowState, 1);
            }
            heading.Width = ContentPanel.Width;
            heading.LineHeight = CursorLine * fontScale;
            heading.TextWrapping = TextWrapping.Wrap;
            heading.FontWeight = GetFontWeight(Fonts.ThemeTextStyle04);
            heading.FontStyle = GetFontStyle(Fonts.ThemeTextStyle04);
            heading.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            currentTextBlock.Inlines.Add(heading);
        }

        /// <summary>
        /// Writes one line of running text in the current font and body colour, over as many
        /// pages as it needs.
        /// </summary>
        private void WriteParagraph(string text, double width, double left, double top, double pageWidth, double pageHeight)
        {
            WriteFlowText(text, currentFont, AppSettings.WebTheme.ThemeColor27, width, left, top, pageWidth, pageHeight);
        }

        /// <summary>Writes one line of a verse (shloka) in the verse font and colour.</summary>
        private void FormatTextShlok(string text, double width, double left, double top, double pageWidth, double pageHeight)
        {
            WriteFlowText(text, Fonts.ThemeFontFamily12, AppSettings.WebTheme.ThemeColor30, width, left, top, pageWidth, pageHeight);
        }

        private void WriteFlowText(string text, FontFamily font, Color color, double width, double left, double top, double pageWidth, double pageHeight)
        {
            string fitted = "";
            do
            {
                if (text.Length > 0)
                {
                    FitTextLines(width, blockHeight, text + "\r\n", LineSpacing, out fitted, ref overflowState, 1);
                }
                text = text.Substring(TextLayout.AppendFittedText(fitted, text, font.Source, bodyFontSize, CursorLine * fontScale, color, currentTextBlock));
                if (text.Length > 0)
                {
                    NewPage(left, 0, top, 0, pageWidth, pageHeight);
                }
            } while (text.Length > 0);
        }

        /// <summary>
        /// Centred heading in its own area (left, top, width, height), made of parts in their own
        /// fonts and base sizes, scaled with the area like the other headers (AddAstroHeader).
        /// </summary>
        private void DrawMultiFontHeading(string[] texts, FontFamily[] fonts, int[] sizes, double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor > MaxScale ? MaxScale : ScaleFactor;
            StackPanel outerPanel = new StackPanel();
            outerPanel.Width = width * widthScale;
            outerPanel.Height = height * heightScale;
            outerPanel.Margin = new Thickness(ToPageX(left), ToPageY(top), right, bottom);
            Viewbox viewbox = new Viewbox();
            viewbox.Stretch = Stretch.Uniform;
            StackPanel innerPanel = new StackPanel();
            innerPanel.Width = width * widthScale;
            innerPanel.Height = height * heightScale;
            TextBlock text = new TextBlock();
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle09);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle09);
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            for (int i = 0; i < texts.Length; i++)
            {
                Run part = new Run(texts[i]);
                part.FontFamily = fonts[i];
                part.FontSize = sizes[i] * scale;
                text.Inlines.Add(part);
            }
            innerPanel.Children.Add(text);
            viewbox.Child = innerPanel;
            outerPanel.Children.Add(viewbox);
            fixedPage.Children.Add(outerPanel);
        }

        /// <summary>Centred heading in its own area in the given font, at the header size.</summary>
        private void DrawCenteredHeading(FontFamily font, string text, double left, double right, double top, double bottom, double width, double height)
        {
            DrawMultiFontHeading(new string[] { text }, new FontFamily[] { font }, new int[] { ValueSize + Padding }, left, right, top, bottom, width, height);
        }

        /// <summary>Centred heading in its own area in the heading font, slot 09.</summary>
        private void DrawCenteredHeading(string text, double left, double right, double top, double bottom, double width, double height)
        {
            DrawCenteredHeading(Fonts.ThemeFontFamily09, text, left, right, top, bottom, width, height);
        }

        /// <summary>
        /// The text of the monthly prediction (BuildMonthlyPredictionPages): for twelve months
        /// from the birth month moved on by monthOffset, the month and year in bold, then the
        /// month's prediction for the house the month reaches from the Moon sign, as the daily
        /// predictions (BuildYearlyDailyPredictions) take it.
        /// </summary>
        private string BuildMonthlyPredictionText()
        {
            if (varshPhal == null)
            {
                varshPhal = new VarshPhal();
            }
            int moonSign = GlobalFunction.ActiveSet.Rasi[0];
            DateTime start = new DateTime(birthYear, birthMonth, 1).AddMonths(monthOffset);
            string text = "";
            for (int i = 0; i < 12; i++)
            {
                DateTime month = start.AddMonths(i);
                byte house = (byte)(DegreeFormatter.Modulo(DegreeFormatter.Modulo(month.Month - 5, 12) + moonSign, 12) + 1);
                varshPhal.CallMonthlyPredictionText(month.Month - 1, house, LayoutMode);
                text += "<Bold>" + MonthNames2[month.Month - 1] + " " + month.Year + "</Bold>\r\n" + GlobalFunction.gPredictionText.TrimEnd('\r', '\n') + "\r\n";
            }
            return text;
        }
    }
}
