/*
 * Lays out yoga and reading text for printing, page by page, on top of the shared page fields in
 * the rest of the partial class. Two small methods draw only a centred table header. The yoga
 * renderers run the yoga calculation. For each yoga they emit a heading and three parts: text from
 * BuildYogaText (kinds 2 and 3) around a summary drawn by RenderYogaSummary. Every text path
 * splits GlobalFunction.gPredictionText on CRLF, fits each line with FitTextLines, appends inlines
 * to currentTextBlock, and pages through overflowState and blankLineCount, which ResetOutput must
 * zero first. The block is attached to TextPanel, ContentPanel and fixedPage only at the end.
 */
using System;
using System.Windows.Media;

using System.Windows.Controls;
using LeoCalc;
using System.Resources;
using System.Windows;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Draws only the heading: the "Yoga_Popular" table header for the current LayoutMode,
        /// centred in theme font 09 within the given bounds.
        /// </summary>
        private void RenderPopularYogas(double left, double right, double top, double bottom, double width, double height)
        {
            string header = GlobalFunction.GetTable_Header("Yoga_Popular", LayoutMode, 0);
            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            DrawCenteredHeading(theme.ThemeFontFamily09, header, left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Prints every calculated yoga with a coloured part-one text. It differs from
        /// RenderYogaPredictionPlain in three ways: headings use the prediction font, part-one
        /// indentation depends on the scaled width, and part-one chunks do not set wrapping.
        /// </summary>
        private void RenderYogaPredictionWithColors(double left, double right, double top, double bottom, double width, double height)
        {
            int consumed = 0;
            InitializePage(left, right, top, bottom, width, height);
            // Planet positions are recalculated only when the degree flag is unset; the Astronomy
            // instance is created once and kept in the field for later calls.
            if (!GlobalFunction.ActiveSet.PlanetDegreeCalcFlag)
            {
                if (astronomy == null)
                {
                    astronomy = new LeoCalc.Astronomy();
                }
                astronomy.SetAstroData();
            }

            string[] yogaNames = null;
            Yogas yogas = new Yogas();
            // CallYogaCalc fills yogaNames by reference, and the loop below reads its Length, so
            // this call must leave it non-null.
            yogas.CallYogaCalc(ref yogaNames, LayoutMode, 0);

            // If PredictionFontFamily is neither 1 nor 2, predictionFont stays an empty
            // FontFamily, and its Source is what AppendFittedText later receives.
            FontFamily predictionFont = new FontFamily();
            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            if (GlobalFunction.PredictionFontFamily == 1)
            {
                predictionFont = theme.ThemeFontFamily11;
            }
            else if (GlobalFunction.PredictionFontFamily == 2)
            {
                predictionFont = theme.ThemeFontFamily16;
            }

            // Must run before any fitting: it zeroes overflowState and blankLineCount, which
            // FitTextLines and the paging checks read and update across all yogas.
            ResetOutput();
            string[] lines = null;
            string remaining = "";
            // One StackPanel and one justified TextBlock collect the inlines for every yoga; they
            // are attached to the page only after the loops.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);
            string fitted;
            TextBlock chunk;

            for (int yogaIndex = 0; yogaIndex < yogaNames.Length; yogaIndex++)
            {
                remaining = yogaNames[yogaIndex];
                // The yoga name is the heading text; remaining is reused as the line buffer once
                // the parts begin.
                AddHeading(remaining, width * ScaleFactor, predictionFont, left, top, width, height);
                // Part 1 is prediction kind 2, part 2 the summary row, and part 3 prediction kind
                // 3; the order fixes how they appear under each heading.
                for (int part = 1; part < 4; part++)
                {
                    if (part == 1)
                    {
                        // The result is written back to the shared global because the split at the
                        // text step reads gPredictionText, not a local.
                        GlobalFunction.gPredictionText = StripTrailingCrLf(BuildYogaText(yogaIndex, 2, ref yogas));
                    }
                    else if (part == 2)
                    {
                        // The summary fits and pages its own text and adds its own gaps, so part 2
                        // is skipped by the text step below.
                        RenderYogaSummary(yogaIndex, ref yogas, width * ScaleFactor, left, top, width, height);
                    }
                    else
                    {
                        GlobalFunction.gPredictionText = StripTrailingCrLf(BuildYogaText(yogaIndex, 3, ref yogas));
                    }
                    // AppendFittedText uses currentFont.Source, so the prediction font is set
                    // again before each part's text is appended.
                    currentFont = predictionFont;

                    if (part != 2)
                    {
                        lines = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                        {
                            if (part == 1)
                            {
                                bool lastLine = lineIndex == lines.Length - 1;
                                // Tab indent for part one scales with the page. At 600 units the
                                // last line gets four tabs and other lines two; at 450 it gets
                                // three and one; at 350 it gets one and none.
                                if (width * ScaleFactor > 550d)
                                {
                                    remaining = (lastLine ? "\t\t\t\t" : "\t\t") + lines[lineIndex];
                                }
                                else if (width * ScaleFactor < 400d)
                                {
                                    remaining = (lastLine ? "\t" : "") + lines[lineIndex];
                                }
                                else
                                {
                                    remaining = (lastLine ? "\t\t\t" : "\t") + lines[lineIndex];
                                }
                            }
                            else
                            {
                                remaining = lines[lineIndex];
                            }

                            // An empty source line is processed only when overflowState is
                            // non-zero; otherwise it is dropped. A kept empty line bumps
                            // blankLineCount instead of being fitted.
                            if (overflowState != 0 || lines[lineIndex] != "")
                            {
                                if (remaining.Length == 0)
                                {
                                    blankLineCount++;
                                }
                                do
                                {
                                    // An empty buffer skips the fitter, so fitted is empty and
                                    // nothing but the counter changes for this pass.
                                    if (remaining.Length > 0)
                                    {
                                        // The trailing CRLF lets FitTextLines measure the line as
                                        // a full line. It is stripped again right after. The total
                                        // line count is passed so the fitter can weigh the line
                                        // against the whole block.
                                        FitTextLines(width * ScaleFactor, blockHeight, remaining + "\r\n", LineSpacing, out fitted, ref overflowState, lines.Length);
                                    }
                                    else
                                    {
                                        fitted = "";
                                    }
                                    // Any CRLF the fitter echoed back is removed before the text
                                    // becomes an inline, so line breaks come only from the block
                                    // layout.
                                    fitted = StripTrailingCrLf(fitted);

                                    // Part-one text gets its own inline TextBlock in the English
                                    // size, theme font 12 and colour 30. Its consumed count is the
                                    // fitted length, not a measured result.
                                    if (part == 1)
                                    {
                                        chunk = new TextBlock();
                                        chunk.Width = ContentPanel.Width;
                                        chunk.FontSize = englishFontSize;
                                        chunk.FontFamily = Fonts.ThemeFontFamily12;
                                        chunk.LineHeight = CursorLine * fontScale;
                                        chunk.HorizontalAlignment = HorizontalAlignment.Left;
                                        chunk.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor30);
                                        chunk.Text = fitted;
                                        chunk.TextAlignment = TextAlignment.Left;
                                        currentTextBlock.Inlines.Add(chunk);
                                        consumed = fitted.Length;
                                    }
                                    else
                                    {
                                        consumed = TextLayout.AppendFittedText(fitted, remaining, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                    }

                                    // AppendFittedText and the part-one branch report how many
                                    // characters they placed, so only the unplaced tail is carried
                                    // to the next page. A result larger than the remaining length
                                    // would make Substring throw.
                                    remaining = remaining.Substring(consumed);
                                    if (remaining.Length <= 0 && (overflowState != 100 || lineIndex >= lines.Length - 1))
                                    {
                                        break;
                                    }
                                    // Reached when text is still left or the page filled
                                    // mid-block. The loop then continues on a fresh page with right
                                    // and bottom set to zero, not the original values.
                                    NewPage(left, 0d, top, 0d, width, height);
                                } while (remaining.Length > 0);
                            }
                        }
                        // A half-height spacer after each text part, which also counts as a blank
                        // line for the fitter.
                        AddParagraphGap();
                    }
                }
            }

            // The order matters: the block goes into TextPanel, the panel into ContentPanel, and
            // ContentPanel into fixedPage, so all content appears at once.
            currentFont = predictionFont;
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Same flow as the coloured variant, except that headings use theme font 04, part-one
        /// indentation is fixed, and part-one chunks wrap.
        /// </summary>
        private void RenderYogaPredictionPlain(double left, double right, double top, double bottom, double width, double height)
        {
            int consumed = 0;
            InitializePage(left, right, top, bottom, width, height);
            if (!GlobalFunction.ActiveSet.PlanetDegreeCalcFlag)
            {
                if (astronomy == null)
                {
                    astronomy = new LeoCalc.Astronomy();
                }
                astronomy.SetAstroData();
            }

            string[] yogaNames = null;
            Yogas yogas = new Yogas();
            yogas.CallYogaCalc(ref yogaNames, LayoutMode, 0);

            FontFamily predictionFont = new FontFamily();
            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            if (GlobalFunction.PredictionFontFamily == 1)
            {
                predictionFont = theme.ThemeFontFamily11;
            }
            else if (GlobalFunction.PredictionFontFamily == 2)
            {
                predictionFont = theme.ThemeFontFamily16;
            }

            ResetOutput();
            string[] lines = null;
            string remaining = "";
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);
            string fitted;
            TextBlock chunk;

            for (int yogaIndex = 0; yogaIndex < yogaNames.Length; yogaIndex++)
            {
                remaining = yogaNames[yogaIndex];
                // The heading font here is the fixed theme font 04, not the prediction font chosen
                // above.
                AddHeading(remaining, width * ScaleFactor, Fonts.ThemeFontFamily04, left, top, width, height);
                for (int part = 1; part < 4; part++)
                {
                    if (part == 1)
                    {
                        GlobalFunction.gPredictionText = StripTrailingCrLf(BuildYogaText(yogaIndex, 2, ref yogas));
                    }
                    else if (part == 2)
                    {
                        RenderYogaSummary(yogaIndex, ref yogas, width * ScaleFactor, left, top, width, height);
                    }
                    else
                    {
                        GlobalFunction.gPredictionText = StripTrailingCrLf(BuildYogaText(yogaIndex, 3, ref yogas));
                    }
                    currentFont = predictionFont;

                    if (part != 2)
                    {
                        lines = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                        {
                            if (part == 1)
                            {
                                // Fixed indent: one tab on every part-one line and two on the
                                // last, whatever the width.
                                remaining = (lineIndex == lines.Length - 1 ? "\t\t" : "\t") + lines[lineIndex];
                            }
                            else
                            {
                                remaining = lines[lineIndex];
                            }

                            if (overflowState != 0 || lines[lineIndex] != "")
                            {
                                if (remaining.Length == 0)
                                {
                                    blankLineCount++;
                                }
                                do
                                {
                                    if (remaining.Length > 0)
                                    {
                                        FitTextLines(width * ScaleFactor, blockHeight, remaining + "\r\n", LineSpacing, out fitted, ref overflowState, lines.Length);
                                    }
                                    else
                                    {
                                        fitted = "";
                                    }
                                    fitted = StripTrailingCrLf(fitted);

                                    if (part == 1)
                                    {
                                        chunk = new TextBlock();
                                        chunk.Width = ContentPanel.Width;
                                        chunk.FontSize = englishFontSize;
                                        chunk.FontFamily = Fonts.ThemeFontFamily12;
                                        // Unlike the coloured variant, part-one chunks wrap inside
                                        // their own box.
                                        chunk.TextWrapping = TextWrapping.Wrap;
                                        chunk.LineHeight = CursorLine * fontScale;
                                        chunk.HorizontalAlignment = HorizontalAlignment.Left;
                                        chunk.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor30);
                                        chunk.Text = fitted;
                                        chunk.TextAlignment = TextAlignment.Left;
                                        currentTextBlock.Inlines.Add(chunk);
                                        consumed = fitted.Length;
                                    }
                                    else
                                    {
                                        consumed = TextLayout.AppendFittedText(fitted, remaining, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                    }

                                    remaining = remaining.Substring(consumed);
                                    // Same exit rule as the coloured variant: a line ends only
                                    // when it is placed and either no overflow is pending or it is
                                    // the last line.
                                    if (remaining.Length <= 0 && (overflowState != 100 || lineIndex >= lines.Length - 1))
                                    {
                                        break;
                                    }
                                    NewPage(left, 0d, top, 0d, width, height);
                                } while (remaining.Length > 0);
                            }
                        }
                        AddParagraphGap();
                    }
                }
            }

            currentFont = predictionFont;
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            // The assembled block reaches the page only here, after all yogas are laid out.
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Returns the prediction text for one yoga. For kind 1 or 4 it also appends a planets and
        /// strength line; the callers above pass kinds 2 and 3, which return the stripped
        /// prediction text only.
        /// </summary>
        private string BuildYogaText(int yogaIndex, byte kind, ref Yogas yogas)
        {
            string text = "";
            string details = "";
            string strength = "";
            // The byte cast keeps yogaNo within 0 to 255 before it indexes YogaPlanetArr.
            short yogaNo = (byte)yogaIndex;
            // The prediction text arrives through the shared gPredictionText global, and the
            // strength through the out parameter.
            yogas.CallYogaPrediction(yogaNo, kind, out strength, LayoutMode);
            GlobalFunction.gPredictionText = StripTrailingCrLf(GlobalFunction.gPredictionText);
            text = GlobalFunction.gPredictionText;

            if (kind == 1 || kind == 4)
            {
                string lead;
                string separator;
                string delimiter;
                // Mode groups: 1, 2, 3, 7, 8 and 9 use no lead, " % " and "]". Modes 4, 5 and 10
                // add two leading CRLFs. Every other mode uses CRLFs, " : " and ",".
                switch (LayoutMode)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 7:
                    case 8:
                    case 9:
                        lead = "";
                        separator = " % ";
                        delimiter = "]";
                        break;
                    case 4:
                    case 5:
                    case 10:
                        lead = "\r\n\r\n";
                        separator = " % ";
                        delimiter = "]";
                        break;
                    default:
                        lead = "\r\n\r\n";
                        separator = " : ";
                        delimiter = ",";
                        break;
                }

                details = lead + predictionLabels[0] + separator;
                // Each comma-separated entry must be a number from 0 to 255, or Convert.ToByte
                // throws, before it indexes planetNames3.
                string[] planets = yogas.YogaPlanetArr[yogaNo].Split(',');
                for (int p = 0; p < planets.Length; p++)
                {
                    // Every planet is followed by the delimiter, the last one included;
                    // RenderYogaSummary trims that final delimiter but this text keeps it.
                    details = details + planetNames3[Convert.ToByte(planets[p])] + delimiter;
                }
                details = details + " \t" + predictionLabels[1] + separator;

                // Strength goes before label 2 in modes 1, 2, 3, 7, 8, 9 and 10, and after it in
                // modes 0, 4, 5, 6 and 11. Any other mode, such as 12, shows no strength.
                if (LayoutMode == 1 || LayoutMode == 2 || LayoutMode == 3 || LayoutMode == 7 || LayoutMode == 8 || LayoutMode == 9 || LayoutMode == 10)
                {
                    details = details + strength + " ";
                }
                details += predictionLabels[2];
                if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 6 || LayoutMode == 5 || LayoutMode == 11)
                {
                    details = details + " " + strength;
                }
            }

            text += details;
            return text;
        }

        /// <summary>
        /// Draws the kind 1 prediction text for one yoga, then a two-column row with the planet
        /// list on the left and the strength on the right. The marginX argument is passed to
        /// NewPage as the top edge.
        /// </summary>
        private void RenderYogaSummary(int yogaIndex, ref Yogas yogas, double scaledWidth, double left, double marginX, double width, double height)
        {
            string label = "";
            string strength = "";
            short yogaNo = (byte)yogaIndex;
            // Kind 1 refreshes gPredictionText, which is split below; the returned strength feeds
            // the right-hand column.
            yogas.CallYogaPrediction(yogaNo, 1, out strength, LayoutMode);
            int consumed = 0;

            FontFamily predictionFont = new FontFamily();
            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            if (GlobalFunction.PredictionFontFamily == 1)
            {
                predictionFont = theme.ThemeFontFamily11;
            }
            else if (GlobalFunction.PredictionFontFamily == 2)
            {
                predictionFont = theme.ThemeFontFamily16;
            }
            // The same PredictionFontFamily choice as the callers, so currentFont matches the
            // caller's prediction font.
            currentFont = predictionFont;
            Resources = AppSettings.GetLocalizedResourceManager();
            // Paired with ResetLanguage at the end of the method, so the labels row is built
            // between these two calls.
            BeginYogaLabels();
            GlobalFunction.gPredictionText = StripTrailingCrLf(GlobalFunction.gPredictionText);

            string fitted = "";
            string remaining = "";
            string[] lines = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            TextBlock block;
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                remaining = lines[lineIndex];
                // The same blank-line rule as the callers: an empty line counts only once an
                // overflow state is set.
                if (overflowState != 0 || lines[lineIndex] != "")
                {
                    if (remaining.Length == 0)
                    {
                        blankLineCount++;
                    }
                    do
                    {
                        if (remaining.Length > 0)
                        {
                            FitTextLines(width * ScaleFactor, blockHeight, remaining + "\r\n", LineSpacing, out fitted, ref overflowState, lines.Length);
                        }
                        else
                        {
                            fitted = "";
                        }
                        // Unlike the caller's part one, every summary line goes through
                        // AppendFittedText in body size and colour 27.
                        consumed = TextLayout.AppendFittedText(fitted, remaining, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                        remaining = remaining.Substring(consumed);
                        if (remaining.Length <= 0 && (overflowState != 100 || lineIndex >= lines.Length - 1))
                        {
                            break;
                        }
                        // The page break uses marginX as the top edge and zero for right and
                        // bottom.
                        NewPage(left, 0d, marginX, 0d, width, height);
                    } while (remaining.Length > 0);
                }
            }
            AddParagraphGap();

            // Reserves room for the label row: it counts a blank line and fits label 0 as a
            // one-line block. The fitted text is discarded, and an overflow of 100 moves the row
            // to a fresh page first.
            blankLineCount++;
            FitTextLines(scaledWidth, blockHeight, predictionLabels[0] + "\r\n", LineSpacing, out fitted, ref overflowState, 1);
            if (overflowState == 100)
            {
                NewPage(left, 0d, marginX, 0d, width, height);
            }

            // Colon style, with " : " and ",", applies to modes 0, 4, 5, 6, 11 and 12; all other
            // modes use " % " and "]". Mode 12 is in this set but not in either strength-placement
            // set below.
            bool colonStyle = LayoutMode == 0 || LayoutMode == 11 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6 || LayoutMode == 12;

            block = new TextBlock();
            // The two columns are 1/2.1 and 1/2 of the panel width, so together they stay under
            // the full width. At 630 units they are 300 and 315.
            block.Width = ContentPanel.Width / 2.1;
            block.FontSize = bodyFontSize;
            block.FontFamily = predictionFont;
            block.LineHeight = CursorLine * fontScale;
            block.HorizontalAlignment = HorizontalAlignment.Center;
            block.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            block.TextAlignment = TextAlignment.Left;
            label = predictionLabels[0] + (colonStyle ? " : " : " % ");
            string[] planets = yogas.YogaPlanetArr[yogaNo].Split(',');
            for (int p = 0; p < planets.Length; p++)
            {
                label += planetNames3[Convert.ToByte(planets[p])];
                label += colonStyle ? "," : "]";
            }
            // Removes the trailing delimiter the loop added, so "L : A,B," becomes "L : A,B". The
            // label always holds the separator, so it is longer than two characters.
            if (label.Length > 2)
            {
                label = label.Substring(0, label.Length - 1);
            }
            block.Text = label;
            currentTextBlock.Inlines.Add(block);

            block = new TextBlock();
            block.Width = ContentPanel.Width / 2d;
            block.FontSize = bodyFontSize;
            block.FontFamily = predictionFont;
            block.LineHeight = CursorLine * fontScale;
            block.HorizontalAlignment = HorizontalAlignment.Center;
            block.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            block.TextAlignment = TextAlignment.Right;
            // The right column repeats BuildYogaText's strength rules: before label 2 in one mode
            // set and after it in the other.
            label = predictionLabels[1] + (colonStyle ? " : " : " % ");
            if (LayoutMode == 1 || LayoutMode == 2 || LayoutMode == 3 || LayoutMode == 7 || LayoutMode == 8 || LayoutMode == 9 || LayoutMode == 10)
            {
                label = label + strength + " ";
            }
            label += predictionLabels[2];
            if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 6 || LayoutMode == 5 || LayoutMode == 11)
            {
                label = label + " " + strength;
            }
            block.Text = label;
            currentTextBlock.Inlines.Add(block);

            // Closes the summary with a spacer, then restores the language state changed at the
            // start of the method.
            AddParagraphGap();
            ResetLanguage();
        }

        /// <summary>
        /// Draws only the "Navamsa_Reading" table header, centred in theme font 09, the same way as
        /// the popular-yoga header.
        /// </summary>
        private void RenderNavamsaReading(double left, double right, double top, double bottom, double width, double height)
        {
            string header = "";
            string tableName = "Navamsa_Reading";
            header = GlobalFunction.GetTable_Header(tableName, LayoutMode, 0);
            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            DrawCenteredHeading(theme.ThemeFontFamily09, header, left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Prints the reading for the current key as one justified block, using the same fitting
        /// and paging loop as the yoga text.
        /// </summary>
        private void RenderPredictionReading(double left, double right, double top, double bottom, double width, double height)
        {
            // The key is recorded once, and before the skip check, so a skipped section is still
            // marked as rendered.
            if (!RenderedKeys.Contains(currentKey))
            {
                RenderedKeys.Add(currentKey);
            }
            if (SkipSection(left, right, top, bottom, width, height))
            {
                return;
            }

            string fitted = "";
            Prediction prediction = new Prediction();
            // GetReading leaves its text in gPredictionText, which is stripped and split below.
            prediction.GetReading(1, 0, LayoutMode);
            GlobalFunction.gPredictionText = StripTrailingCrLf(GlobalFunction.gPredictionText);

            PrintTheme theme = AppSettings.LoadWebThemeStyle();
            // If PredictionFontFamily is neither 1 nor 2, currentFont keeps whatever value an
            // earlier renderer left in it.
            if (GlobalFunction.PredictionFontFamily == 1)
            {
                currentFont = theme.ThemeFontFamily11;
            }
            else if (GlobalFunction.PredictionFontFamily == 2)
            {
                currentFont = theme.ThemeFontFamily16;
            }
            InitializePage(left, right, top, bottom, width, height);

            int consumed = 0;
            ResetOutput();
            string[] lines = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string remaining = "";
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                remaining = lines[lineIndex];
                if (overflowState != 0 || lines[lineIndex] != "")
                {
                    if (remaining.Length == 0)
                    {
                        blankLineCount++;
                    }
                    do
                    {
                        if (remaining.Length > 0)
                        {
                            FitTextLines(width * ScaleFactor, blockHeight, remaining + "\r\n", LineSpacing, out fitted, ref overflowState, lines.Length);
                        }
                        else
                        {
                            fitted = "";
                        }
                        consumed = TextLayout.AppendFittedText(fitted, remaining, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                        remaining = remaining.Substring(consumed);
                        // A line ends only when it is placed and either no overflow is pending or
                        // it is the last line; otherwise a new page follows.
                        if (remaining.Length <= 0 && (overflowState != 100 || lineIndex >= lines.Length - 1))
                        {
                            break;
                        }
                        NewPage(left, 0d, top, 0d, width, height);
                    } while (remaining.Length > 0);
                }
            }

            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Appends a styled inline to the target block. The font is always theme font 11, whatever
        /// PredictionFontFamily is set to.
        /// </summary>
        private void AddStyledText(string text, double width, double lineHeight, double fontSize, TextWrapping wrapping, TextAlignment alignment, FontWeight weight, Color color, ref TextBlock target)
        {
            TextBlock block = new TextBlock();
            block.FontFamily = Fonts.ThemeFontFamily11;
            block.FontSize = fontSize;
            block.FontWeight = weight;
            block.Text = text;
            block.LineHeight = lineHeight;
            block.Width = width;
            block.TextWrapping = wrapping;
            block.TextAlignment = alignment;
            block.Foreground = new SolidColorBrush(color);
            target.Inlines.Add(block);
        }

        /// <summary>
        /// Clears the search box and status text and zeroes the fitter state. Every renderer calls
        /// it before building a new block.
        /// </summary>
        private void ResetOutput()
        {
            searchBox.Clear();
            statusText.Text = "";
            overflowState = 0;
            blankLineCount = 0d;
        }

        /// <summary>
        /// Counts a blank line and appends an empty inline with a 6 × fontScale font size and half
        /// the cursor line height. With fontScale 1.5 and CursorLine 20, that is a size of 9 and a
        /// line height of 15.
        /// </summary>
        private void AddParagraphGap()
        {
            blankLineCount++;
            TextBlock gap = new TextBlock();
            gap.FontSize = 6d * fontScale;
            gap.Text = "";
            gap.LineHeight = CursorLine * fontScale / 2d;
            gap.Width = ContentPanel.Width;
            currentTextBlock.Inlines.Add(gap);
        }

        /// <summary>
        /// Removes every trailing CRLF pair, so "a\r\n\r\n" becomes "a". A lone trailing "\r" or
        /// "\n" stays, and a null argument throws.
        /// </summary>
        private static string StripTrailingCrLf(string text)
        {
            while (text.EndsWith("\r\n"))
            {
                text = text.Substring(0, text.Length - 2);
            }
            return text;
        }
    }
}
