/*
 * Lays out one report section on a WPF page from planet strength figures. Planets are ranked by
 * the strengths that PlanetStrengthForGemSelection returns and split into four bands (75 and up,
 * 50 and up, 25 and up, 0 and up). Each band gets prediction or note text whose placeholder tokens
 * are replaced with table header names. A reading follows for each ranked planet, then advice for
 * each period from the current one onward, ranked again by that period's strengths. Texts pass
 * through the shared global gPredictionText and are paged into currentTextBlock with FitTextLines,
 * TextLayout.AppendFittedText and NewPage, which share overflowState, blankLineCount and
 * currentFont.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {

        /// <summary>
        /// Renders the whole section in one pass. After the early exit, InitializePage and
        /// ResetOutput must run before any text is added, since everything later writes into
        /// currentTextBlock and the panels built from it. Every prediction call overwrites
        /// LeoCalc.GlobalFunction.gPredictionText, so each result is trimmed and read, or copied
        /// into paragraph, before the next call replaces it.
        /// </summary>
        private void RenderPredictionPage(double leftMargin, double rightMargin, double topMargin, double bottomMargin, double width, double height)
        {
            // The key is recorded before SkipSection is checked, so a skipped section is still
            // listed in RenderedKeys. The Contains test keeps the key from being added twice when
            // this runs again.
            if (!RenderedKeys.Contains(currentKey))
            {
                RenderedKeys.Add(currentKey);
            }

            if (SkipSection(leftMargin, rightMargin, topMargin, bottomMargin, width, height))
            {
                return;
            }

            string text = "";
            int[] strengths;
            byte[] dashaPlanets;
            int[][] dashaStrengths;
            string[] dashaDates;
            LeoCalc.Remedies remedies = new LeoCalc.Remedies();
            // All four outputs come from one call. strengths is indexed by planet number minus
            // one. dashaPlanets, dashaDates and each row of dashaStrengths are indexed by period,
            // and dashaStrengths holds one row per planet.
            remedies.PlanetStrengthForGemSelection(out strengths, out dashaPlanets, out dashaStrengths, out dashaDates);

            int index = 0;
            int planet = 0;
            int maxStrength = 0;
            // Both tables are keyed by rank, starting at 0, and are filled together:
            // sortedStrengths[r] holds the strength and sortedPlanets[r] the 1-based planet number
            // of rank r.
            Hashtable sortedStrengths = new Hashtable();
            Hashtable sortedPlanets = new Hashtable();
            maxStrength = -1;
            bool found = false;

            // Selection sort, strongest first. Each pass picks the largest strength whose planet
            // is not yet in sortedPlanets. Because the test is strict, equal strengths keep index
            // order. For example, strengths {40, 80, 80} give planets 2, 3, 1 with strengths 80,
            // 80, 40. The start value of -1 means a strength of -1 or lower is never picked, so
            // that planet gets no rank.
            for (; ; )
            {
                found = false;
                for (int k = 0; k < strengths.Length; k++)
                {
                    if (maxStrength < strengths[k] && !sortedPlanets.ContainsValue(k + 1))
                    {
                        maxStrength = strengths[k];
                        planet = k + 1;
                        found = true;
                    }
                }
                // The loop ends once a full pass finds no unranked planet with a strength above
                // -1.
                if (!found)
                {
                    break;
                }
                sortedStrengths.Add(index, maxStrength);
                sortedPlanets.Add(index, planet);
                index++;
                // This must be reset to -1 before the next pass. Otherwise only strengths above
                // the one just taken could win, and the sort would stop early.
                maxStrength = -1;
            }

            LeoCalc.Prediction prediction = new LeoCalc.Prediction();
            string tableName = "Ratna_Vichar_House";
            // The first of three opening texts, selected by the last argument (0, 1, 2).
            prediction.GetRatnaVicharPrediction(1, 0, 0, 0, 0);
            // Trailing CRLF pairs are removed so that the Split further down does not yield empty
            // final lines. For example, "A\r\nB\r\n\r\n" becomes "A\r\nB", which splits into two
            // lines. The same trim follows every prediction call below.
            while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
            {
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
            }
            PrintTheme theme;

            theme = AppSettings.LoadWebThemeStyle();
            // Font family setting 1 or 2 picks one of two theme fonts. Any other value leaves
            // currentFont as it was. This block is repeated before each text run because the theme
            // is reloaded each time.
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
            {
                currentFont = theme.ThemeFontFamily11;
            }
            else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
            {
                currentFont = theme.ThemeFontFamily16;
            }
            InitializePage(leftMargin, rightMargin, topMargin, bottomMargin, width, height);

            int consumed = 0;
            ResetOutput();
            string[] lines;

            string line = "";

            {
                // These locals are reused across all the sub-sections below. Each sub-section
                // resets the ones it relies on before use.
                TextBlock spacer;
                int[] thresholds;
                int[] groupSizes;
                int[] dashaStrength;
                int group, position, groupStart, groupSize;
                string firstNames, lastName, paragraph;
                int rank, variant;
                byte weakness;
                byte house;
                int startDasha, currentYear;
                string dashaPlanetName;
                string worstText;

                #region Write the prediction here

                // One justified, wrapping TextBlock collects all inline text for the section. It
                // is attached to TextPanel, ContentPanel and fixedPage only at the very end.
                TextPanel = new StackPanel();
                currentTextBlock = new TextBlock();
                currentTextBlock.Height = blockHeight;
                currentTextBlock.Width = ContentPanel.Width;
                currentTextBlock.TextWrapping = TextWrapping.Wrap;
                currentTextBlock.TextAlignment = TextAlignment.Justify;
                currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
                currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);
                spacer = new TextBlock();

                // The first opening text goes line by line through WriteParagraph rather than the
                // FitTextLines paging pattern used below. Empty lines are passed on as well.
                foreach (var item in LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                {
                    line = item;
                    WriteParagraph(line, width * ScaleFactor, leftMargin, topMargin, width, height);
                }
                blankLineCount++;


                // An empty spacer added as an inline element leaves a vertical gap of half the
                // cursor line. For example, CursorLine 20 at fontScale 1 gives a line height of
                // 10. The same spacer block separates every later sub-section.
                text = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * fontScale;
                spacer.Text = text;
                spacer.LineHeight = CursorLine * fontScale / 2;
                spacer.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(spacer);

                prediction.GetRatnaVicharPrediction(1, 0, 0, 0, 1);
                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                {
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }
                theme = AppSettings.LoadWebThemeStyle();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }

                // This is the paging pattern repeated below. FitTextLines decides how much of a line
                // fits and may set overflowState. AppendFittedText returns how many characters it placed,
                // and the rest of the line carries to a new page.
                lines = LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int i = 0; i < lines.Length; i++)
                {
                    line = lines[i];
                    // A line is laid out if it has text or if overflowState is non-zero. Empty
                    // lines are dropped only while overflowState is 0, and blank lines that are
                    // laid out are counted in blankLineCount.
                    if (overflowState != 0 || !(lines[i] == ""))
                    {
                        if (line.Length == 0)
                        {
                            blankLineCount++;
                        }
                        do
                        {
                            if (line.Length > 0)
                            {
                                // CRLF is appended so FitTextLines measures the line as a whole
                                // paragraph line.
                                FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                            }
                            else
                            {
                                text = "";
                            }
                            // This second opening text is drawn in ThemeColor30. The other paged
                            // texts in this method use ThemeColor27, except the second note, which
                            // uses ThemeColor03.
                            consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor30, currentTextBlock);
                            line = line.Substring(consumed);
                            // The loop stops once the line is used up, except when overflowState
                            // is 100 and more lines follow. In that case NewPage still runs once,
                            // and the while test then ends the loop because the line is empty, so
                            // the next line starts on a fresh page.
                            if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                            {
                                break;
                            }
                            NewPage(leftMargin, 0, topMargin, 0, width, height);
                        } while (line.Length > 0);
                    }
                }
                blankLineCount++;

                text = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * fontScale;
                spacer.Text = text;
                spacer.LineHeight = CursorLine * fontScale / 2;
                spacer.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(spacer);

                // The third opening text, selected by last argument 2. It is paged exactly like
                // the second one.
                prediction.GetRatnaVicharPrediction(1, 0, 0, 0, 2);
                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                {
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                }
                theme = AppSettings.LoadWebThemeStyle();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }

                lines = LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int i = 0; i < lines.Length; i++)
                {
                    line = lines[i];
                    if (overflowState != 0 || !(lines[i] == ""))
                    {
                        if (line.Length == 0)
                        {
                            blankLineCount++;
                        }
                        do
                        {
                            if (line.Length > 0)
                            {
                                FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                            }
                            else
                            {
                                text = "";
                            }
                            consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                            line = line.Substring(consumed);
                            if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                            {
                                break;
                            }
                            NewPage(leftMargin, 0, topMargin, 0, width, height);
                        } while (line.Length > 0);
                    }
                }
                blankLineCount++;

                text = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * fontScale;
                spacer.Text = text;
                spacer.LineHeight = CursorLine * fontScale / 2;
                spacer.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(spacer);

                tableName = "GemsPredictionOnStrength";
                // The heading for the strength-band part is note 1 of this table. It is drawn with
                // ThemeFontFamily04, while the body font is picked separately below it.
                text = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, 1);
                theme = AppSettings.LoadThemeFromDatabase();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }
                AddHeading(text, width * ScaleFactor, theme.ThemeFontFamily04, leftMargin, topMargin, width, height);
                tableName = "Ratna_Vichar_House";

                // The four band floors, in descending order to match sortedStrengths. Band g takes
                // the next run of ranked entries whose strength is at least thresholds[g].
                thresholds = new int[] { 75, 50, 25, 0 };
                groupSizes = new int[4];
                index = 0;
                groupStart = 0;
                position = 0;
                // groupSizes[g] counts how many consecutive ranked entries, starting at
                // groupStart, meet band g's floor. For example, sorted strengths {90, 60, 55, 30,
                // 10} give sizes {1, 2, 1, 1}. Since the input is sorted descending, the bands are
                // contiguous rank ranges in order.
                for (group = 0; group < thresholds.Length; group++)
                {
                    position = groupStart;
                    for (; position < sortedStrengths.Count; position++)
                    {
                        if (thresholds[group] <= Convert.ToInt32(sortedStrengths[position]))
                        {
                            index++;
                        }
                        else
                        {
                            // The first entry below the floor closes this band. groupStart moves
                            // to it so the next, lower band starts counting there.
                            groupSizes[group] = index;
                            index = 0;
                            groupStart = position;
                            break;
                        }
                    }
                    // When the scan reaches the end, the band gets what it counted, and groupStart
                    // = Count gives every remaining band a size of 0.
                    if (position == sortedStrengths.Count)
                    {
                        groupSizes[group] = index;
                        index = 0;
                        groupStart = position;
                    }
                }

                text = "";
                firstNames = "";
                lastName = "";
                paragraph = "";
                lines = null;
                rank = 0;
                variant = 0;
                index = 0;
                groupSize = 0;

                // Walks the four bands in rank order. index is the rank where the current band
                // begins; it advances by groupSize at the end of each pass, so sortedPlanets[index
                // .. index+groupSize-1] are this band's planets.
                for (group = 0; group < groupSizes.Length; group++)
                {
                    text = "";
                    firstNames = "";
                    groupSize = groupSizes[group];
                    for (int k = index; k < groupSize + index; k++)
                    {
                        // Header names for the band's planets are joined with "]" and split again
                        // below. A header that itself contains "]" would be split into extra
                        // names.
                        text += LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                        if (k < groupSize + index - 1)
                        {
                            text += "]";
                        }
                    }
                    lines = text.Split(']');
                    text = "";
                    // One name goes to firstNames with lastName empty. With several names, all but
                    // the last are rejoined with "] " and the trailing two characters are cut, so
                    // three names A, B, C give firstNames "A] B" and lastName "C". An empty band
                    // gives one empty name.
                    if (lines.Length == 1)
                    {
                        firstNames = lines[0];
                        lastName = "";
                    }
                    else
                    {
                        lastName = lines[lines.Length - 1];
                        firstNames = "";
                        for (int j = 0; j < lines.Length - 1; j++)
                        {
                            firstNames += lines[j];
                            firstNames += "] ";
                        }
                        firstNames = firstNames.Substring(0, firstNames.Length - 2);
                    }

                    // variant is 0 for one planet, 1 for several, and -1 for an empty band. In
                    // C#'s default unchecked context, -1 passed as (byte)variant becomes 255.
                    if (groupSize == 1)
                    {
                        variant = 0;
                    }
                    else if (groupSize > 1)
                    {
                        variant = 1;
                    }
                    else
                    {
                        variant = -1;
                    }

                    rank = group + 1;

                    // Only the top band (strength 75 and up) gets the extra comparison texts.
                    // Lower bands get a single text with the <Ratna1>/<Ratna2> tokens filled in.
                    if (group == 0)
                    {
                        if (groupSize == 1)
                        {
                            prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                            while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                            {
                                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                            }
                            paragraph = LeoCalc.GlobalFunction.gPredictionText;

                            paragraph = paragraph.Replace("<Ratna1>", firstNames);

                            // The sole top planet is compared with RLord of Rasi[0]. On a match,
                            // text variant 2 is appended and its <LifeStone> token is filled with
                            // the planet's name.
                            if (Convert.ToInt32(sortedPlanets[group]) == LeoCalc.Astronomy.RLord(LeoCalc.GlobalFunction.ActiveSet.Rasi[0]))
                            {
                                variant = 2;
                                prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                {
                                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                }
                                paragraph += "\r\n\r\n";
                                paragraph += LeoCalc.GlobalFunction.gPredictionText;

                                paragraph = paragraph.Replace("<LifeStone>", firstNames);
                            }
                            else if (Convert.ToInt32(sortedPlanets[group]) == LeoCalc.Astronomy.RLord((byte)(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.Rasi[0] - 1 + 8, 12d) + 1d)))
                            {
                                variant = 3;
                                prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                {
                                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                }
                                paragraph += "\r\n\r\n";
                                paragraph += LeoCalc.GlobalFunction.gPredictionText;

                                paragraph = paragraph.Replace("<LuckyStone>", firstNames);
                            }
                            else
                            {
                                // Neither comparison matched, so variant 4 is appended with
                                // <Karak1> filled in.
                                variant = 4;
                                prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                {
                                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                }
                                paragraph += "\r\n\r\n";
                                paragraph += LeoCalc.GlobalFunction.gPredictionText;
                                paragraph = paragraph.Replace("<Karak1>", firstNames);
                            }
                            // Variant 6 is always appended last for a single top planet, whichever
                            // of variants 2, 3 or 4 came before it.
                            variant = 6;
                            prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                            while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                            {
                                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                            }
                            paragraph += "\r\n\r\n";
                            paragraph += LeoCalc.GlobalFunction.gPredictionText;
                        }
                        else if (groupSize > 1)
                        {
                            // With several top planets, variant 1 carries both <Ratna1> and
                            // <Ratna2>. Each planet is then checked on its own against the same
                            // two RLord values.
                            prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                            while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                            {
                                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                            }
                            paragraph = LeoCalc.GlobalFunction.gPredictionText;

                            paragraph = paragraph.Replace("<Ratna1>", firstNames).Replace("<Ratna2>", lastName);

                            // found is set when a planet matches but is not read afterwards in
                            // this branch. Two different planets can match, so both the variant 2
                            // and the variant 3 texts may be appended.
                            found = false;
                            firstNames = "";
                            lastName = "";
                            for (int k = index; k < groupSize + index; k++)
                            {

                                if (Convert.ToInt32(sortedPlanets[k]) == LeoCalc.Astronomy.RLord(LeoCalc.GlobalFunction.ActiveSet.Rasi[0]))
                                {
                                    found = true;
                                    text = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                                    variant = 2;
                                    prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                    while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                    {
                                        LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                    }
                                    paragraph += "\r\n\r\n";
                                    paragraph += LeoCalc.GlobalFunction.gPredictionText;

                                    paragraph = paragraph.Replace("<LifeStone>", text);
                                }
                                else if (Convert.ToInt32(sortedPlanets[k]) == LeoCalc.Astronomy.RLord((byte)(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.Rasi[0] - 1 + 8, 12d) + 1d)))
                                {
                                    found = true;
                                    text = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                                    variant = 3;
                                    prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                    while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                    {
                                        LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                    }
                                    paragraph += "\r\n\r\n";
                                    paragraph += LeoCalc.GlobalFunction.gPredictionText;

                                    paragraph = paragraph.Replace("<LuckyStone>", text);
                                }
                                else
                                {
                                    // Planets matching neither comparison are collected with a
                                    // trailing "]" each. The trailing "]" is cut before the list
                                    // is split into names.
                                    text = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                                    firstNames += text + "]";
                                }

                            }
                            if (firstNames.Length > 0)
                            {
                                text = firstNames.Substring(0, firstNames.Length - 1);
                                lines = text.Split(']');
                                text = "";

                                // One left-over planet uses variant 4. Several use variant 5, with
                                // all but the last joined with "] " in firstNames and the last in
                                // lastName.
                                if (lines.Length == 1)
                                {
                                    firstNames = lines[0];
                                    lastName = "";
                                    variant = 4;
                                }
                                else
                                {
                                    lastName = lines[lines.Length - 1];

                                    firstNames = "";
                                    for (int j = 0; j < lines.Length - 1; j++)
                                    {
                                        firstNames += lines[j];
                                        firstNames += "] ";
                                    }
                                    firstNames = firstNames.Substring(0, firstNames.Length - 2);
                                    variant = 5;
                                }
                                prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                                {
                                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                                }
                                paragraph += "\r\n\r\n";
                                paragraph += LeoCalc.GlobalFunction.gPredictionText;

                                paragraph = paragraph.Replace("<Karak1>", firstNames).Replace("<Karak2>", lastName);
                            }
                            // Variant 7 is always appended after the other texts for a
                            // multi-planet top band.
                            variant = 7;
                            prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                            while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                            {
                                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                            }
                            paragraph += "\r\n\r\n";
                            paragraph += LeoCalc.GlobalFunction.gPredictionText;
                        }
                    }
                    else
                    {
                        prediction.GetRatnaVicharPrediction(1, 3, 0, Convert.ToByte(rank), (byte)variant);
                        while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                        }
                        paragraph = LeoCalc.GlobalFunction.gPredictionText;

                        paragraph = paragraph.Replace("<Ratna1>", firstNames).Replace("<Ratna2>", lastName);
                    }

                    // Only paragraphs longer than six characters are laid out. An empty band, or
                    // one whose fetched text is that short, still gets the spacer below but no
                    // body text.
                    if (paragraph.Length > 6)
                    {
                        theme = AppSettings.LoadThemeFromDatabase();

                        if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                        {
                            currentFont = theme.ThemeFontFamily11;
                        }
                        else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                        {
                            currentFont = theme.ThemeFontFamily16;
                        }

                        lines = paragraph.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int i = 0; i < lines.Length; i++)
                        {
                            line = lines[i];
                            if (overflowState != 0 || !(lines[i] == ""))
                            {
                                if (line.Length == 0)
                                {
                                    blankLineCount++;
                                }
                                do
                                {
                                    if (line.Length > 0)
                                    {
                                        FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                                    }
                                    else
                                    {
                                        text = "";
                                    }
                                    consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                    line = line.Substring(consumed);
                                    if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                                    {
                                        break;
                                    }
                                    NewPage(leftMargin, 0, topMargin, 0, width, height);
                                } while (line.Length > 0);
                            }
                        }
                    }
                    blankLineCount++;


                    text = "";
                    spacer = new TextBlock();
                    spacer.FontSize = 6 * fontScale;
                    spacer.Text = text;
                    spacer.LineHeight = CursorLine * fontScale / 2;
                    spacer.Width = ContentPanel.Width;
                    currentTextBlock.Inlines.Add(spacer);
                    // Moves the band start past this band's planets so the next band reads the
                    // following ranks.
                    index += groupSize;
                }
                blankLineCount++;



                text = "";
                spacer = new TextBlock();
                spacer.FontSize = 6 * fontScale;
                spacer.Text = text;
                spacer.LineHeight = CursorLine * fontScale / 2;
                spacer.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(spacer);

                tableName = "GemsPredictionOnStrength";
                // Note 2 of the same table is paged as body text in ThemeColor03, not as a
                // heading.
                text = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, 2);
                theme = AppSettings.LoadThemeFromDatabase();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }
                lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int i = 0; i < lines.Length; i++)
                {
                    line = lines[i];
                    if (overflowState != 0 || !(lines[i] == ""))
                    {
                        if (line.Length == 0)
                        {
                            blankLineCount++;
                        }
                        do
                        {
                            if (line.Length > 0)
                            {
                                FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                            }
                            else
                            {
                                text = "";
                            }
                            consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor03, currentTextBlock);
                            line = line.Substring(consumed);
                            if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                            {
                                break;
                            }
                            NewPage(leftMargin, 0, topMargin, 0, width, height);
                        } while (line.Length > 0);
                    }
                }
                // Back to the table that supplies planet names and the per-planet reading headers.
                tableName = "Ratna_Vichar_House";

                weakness = 0;
                // One reading per ranked planet, in rank order. Planets excluded from the ranking
                // get none.
                for (int p = 0; p < sortedPlanets.Count; p++)
                {
                    // weakness is 0 for a strength of 50 or more and 1 below that. It selects the
                    // text variant, and only 0 adds the third text below.
                    if (Convert.ToInt32(sortedStrengths[p]) >= 50)
                    {
                        weakness = 0;
                    }
                    else
                    {
                        weakness = 1;
                    }

                    // Counts the planet's Rasi from Rasi[0] as 1. For example, Rasi[0] = 3 and the
                    // planet at 5 give Modulo(2, 12) + 1 = 3. The result is passed as the fourth
                    // argument of the first reading call.
                    house = (byte)(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.Rasi[Convert.ToInt32(sortedPlanets[p])] - LeoCalc.GlobalFunction.ActiveSet.Rasi[0], 12d) + 1d);

                    text = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[p]));

                    theme = AppSettings.LoadThemeFromDatabase();
                    if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    {
                        currentFont = theme.ThemeFontFamily11;
                    }
                    else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    {
                        currentFont = theme.ThemeFontFamily16;
                    }
                    AddHeading(text, width * ScaleFactor, theme.ThemeFontFamily04, leftMargin, topMargin, width, height);


                    // gPredictionText is copied into paragraph before the next call overwrites it.
                    // The later texts are then appended to that copy.
                    prediction.GetRatnaVicharPrediction(1, 0, Convert.ToByte(sortedPlanets[p]), house, weakness);
                    paragraph = LeoCalc.GlobalFunction.gPredictionText;
                    while (paragraph.EndsWith("\r\n"))
                    {
                        paragraph = paragraph.Substring(0, paragraph.Length - 2);
                    }
                    prediction.GetRatnaVicharPrediction(1, 1, Convert.ToByte(sortedPlanets[p]), LeoCalc.GlobalFunction.ActiveSet.Rasi[0], weakness);
                    while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                    {
                        LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                    }
                    // Texts of ten characters or fewer after trimming are skipped, so no empty
                    // separator pair is added for them.
                    if (LeoCalc.GlobalFunction.gPredictionText.Length > 10)
                    {
                        paragraph += "\r\n\r\n";
                        paragraph += LeoCalc.GlobalFunction.gPredictionText;
                    }
                    if (weakness == 0)
                    {
                        prediction.GetRatnaVicharPrediction(1, 2, Convert.ToByte(sortedPlanets[p]), LeoCalc.GlobalFunction.ActiveSet.Rasi[0], weakness);
                        while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                        }
                        if (LeoCalc.GlobalFunction.gPredictionText.Length > 10)
                        {
                            paragraph += "\r\n\r\n";
                            paragraph += LeoCalc.GlobalFunction.gPredictionText;
                        }
                    }
                    // A final trim, since an appended text could end with CRLF pairs that survive
                    // the join.
                    while (paragraph.EndsWith("\r\n"))
                    {
                        paragraph = paragraph.Substring(0, paragraph.Length - 2);
                    }
                    theme = AppSettings.LoadThemeFromDatabase();
                    if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    {
                        currentFont = theme.ThemeFontFamily11;
                    }
                    else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    {
                        currentFont = theme.ThemeFontFamily16;
                    }
                    lines = paragraph.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        line = lines[i];
                        if (overflowState != 0 || !(lines[i] == ""))
                        {
                            if (line.Length == 0)
                            {
                                blankLineCount++;
                            }
                            do
                            {
                                if (line.Length > 0)
                                {
                                    FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                                }
                                else
                                {
                                    text = "";
                                }
                                consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                line = line.Substring(consumed);
                                if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                                {
                                    break;
                                }
                                NewPage(leftMargin, 0, topMargin, 0, width, height);
                            } while (line.Length > 0);
                        }
                    }
                }

                tableName = "GemsPredictionOnStrength";
                // The period part's heading is header 2 of this table, where the earlier headings
                // came from notes.
                text = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, 2);
                theme = AppSettings.LoadThemeFromDatabase();
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }
                AddHeading(text, width * ScaleFactor, theme.ThemeFontFamily04, leftMargin, topMargin, width, height);

                // Finds the first of nine period dates whose year is not before the current year
                // and starts one period earlier, at the period already running. For example, a
                // first match at index 3 gives startDasha 2. A match at index 0 keeps 0, and no
                // match also leaves 0. Each date must have at least three "/"-separated fields
                // with a numeric year in the third.
                startDasha = 0;
                currentYear = DateTime.Now.Year;
                for (int d = 0; d < 9; d++)
                {
                    string date = dashaDates[d].ToString();
                    if (Convert.ToInt32(date.Split('/')[2]) >= currentYear)
                    {
                        startDasha = d - 1;
                        if (startDasha >= 0)
                        {
                            break;
                        }
                        startDasha = 0;
                        break;
                    }
                }

                dashaPlanetName = "";
                // Each period from startDasha to 8 gets its own heading, date range and advice.
                // dashaDates[dasha + 1] is read, so dashaDates needs ten entries.
                for (int dasha = startDasha; dasha < 9; dasha++)
                {
                    // gPredictionText is cleared and then used as the buffer for this period's
                    // advice. It is built up below and split into lines at the end of the period.
                    LeoCalc.GlobalFunction.gPredictionText = "";
                    tableName = "Planet_In_House_Reading";
                    dashaPlanetName = LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(dashaPlanets[dasha]));
                    theme = AppSettings.LoadThemeFromDatabase();
                    AddHeading(dashaPlanetName, width * ScaleFactor, theme.ThemeFontFamily04, leftMargin, topMargin, width, height);
                    // A non-zero LayoutMode shrinks the date-range heading by 5 before scaling.
                    // For example, BaseNoteSize 14 at fontScale 1 gives 9 instead of 14.
                    if (LayoutMode != 0)
                    {
                        ValueFontSize = (int)((BaseNoteSize - 5) * fontScale);
                    }
                    else
                    {
                        ValueFontSize = (int)(BaseNoteSize * fontScale);
                    }
                    text = "(" + dashaDates[dasha] + " - " + dashaDates[dasha + 1] + ")";

                    AddHeading(text, width * ScaleFactor, theme.ThemeFontFamily21, ValueFontSize, leftMargin, topMargin, width, height);

                    blankLineCount++;


                    text = "";
                    spacer = new TextBlock();
                    spacer.FontSize = 6 * fontScale;
                    spacer.Text = text;
                    spacer.LineHeight = CursorLine * fontScale / 2;
                    spacer.Width = ContentPanel.Width;
                    currentTextBlock.Inlines.Add(spacer);

                    index = 0;
                    planet = 0;
                    maxStrength = 0;
                    // Takes this period's column from dashaStrengths, one value per planet 1 to 9.
                    // dashaStrengths must therefore have nine rows, each long enough for this
                    // period index.
                    dashaStrength = new int[9];
                    for (byte n = 1; n <= 9; n++)
                    {
                        dashaStrength[n - 1] = dashaStrengths[n - 1][dasha];
                    }
                    // Fresh tables, so this period is ranked without any entries from the overall
                    // ranking. The sort works exactly like the first one.
                    sortedStrengths = new Hashtable();
                    sortedPlanets = new Hashtable();
                    maxStrength = -1;
                    found = false;

                    for (; ; )
                    {
                        found = false;
                        for (int k = 0; k < dashaStrength.Length; k++)
                        {
                            if (maxStrength < dashaStrength[k] && !sortedPlanets.ContainsValue(k + 1))
                            {
                                maxStrength = dashaStrength[k];
                                planet = k + 1;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            break;
                        }
                        sortedStrengths.Add(index, maxStrength);
                        sortedPlanets.Add(index, planet);
                        index++;
                        maxStrength = -1;
                    }

                    // The band sizes are recomputed with the same four floors for this period's
                    // ranking.
                    index = 0;
                    groupStart = 0;
                    position = 0;
                    groupSizes = new int[4];
                    for (group = 0; group < thresholds.Length; group++)
                    {
                        position = groupStart;
                        for (; position < sortedStrengths.Count; position++)
                        {
                            if (thresholds[group] <= Convert.ToInt32(sortedStrengths[position]))
                            {
                                index++;
                            }
                            else
                            {
                                groupSizes[group] = index;
                                index = 0;
                                groupStart = position;
                                break;
                            }
                        }
                        if (position == sortedStrengths.Count)
                        {
                            groupSizes[group] = index;
                            index = 0;
                            groupStart = position;
                        }
                    }

                    LeoCalc.GlobalFunction.gPredictionText = "";
                    text = "";
                    firstNames = "";
                    lastName = "";
                    lines = null;
                    tableName = "GemsPredictionOnStrength";
                    index = 0;
                    groupSize = 0;
                    variant = 0;
                    // Covers the two upper bands (75 and up, 50 and up). Note numbers are
                    // rating*2+4 for one planet and +5 for several, so rating 0 uses notes 4/5 and
                    // rating 1 uses notes 6/7. Only rating 0 also fills <DashaPlanet> with the
                    // period heading name.
                    for (int rating = 0; rating < 2; rating++)
                    {
                        text = "";
                        firstNames = "";
                        lastName = "";
                        groupSize = groupSizes[rating];
                        if (groupSize >= 1)
                        {

                            for (int k = index; k < groupSize + index; k++)
                            {
                                tableName = "Ratna_Vichar_House";
                                text += LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                                if (k < groupSize + index - 1)
                                {
                                    text += "]";
                                }
                            }
                            lines = text.Split(']');
                            text = "";
                            if (lines.Length == 1)
                            {
                                firstNames = lines[0];
                                lastName = "";
                            }
                            else
                            {
                                lastName = lines[lines.Length - 1];
                                firstNames = "";
                                for (int j = 0; j < lines.Length - 1; j++)
                                {
                                    firstNames += lines[j];
                                    firstNames += "] ";
                                }
                                firstNames = firstNames.Substring(0, firstNames.Length - 2);
                            }

                            tableName = "GemsPredictionOnStrength";
                            if (groupSize == 1)
                            {
                                paragraph = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(rating * 2 + 4));
                            }
                            else
                            {
                                paragraph = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(rating * 2 + 5));
                            }
                            if (rating == 0)
                            {
                                paragraph = paragraph.Replace("<BestRatna1>", firstNames).Replace("<BestRatna2>", lastName).Replace("<DashaPlanet>", dashaPlanetName);

                            }
                            else
                            {
                                paragraph = paragraph.Replace("<GoodRatna1>", firstNames).Replace("<GoodRatna2>", lastName);
                            }
                            // A blank-line separator is added only once the buffer holds more than
                            // four characters, so the first text has no leading gap.
                            if (LeoCalc.GlobalFunction.gPredictionText.Length > 4)
                            {
                                LeoCalc.GlobalFunction.gPredictionText += "\r\n\r\n";
                            }
                            LeoCalc.GlobalFunction.gPredictionText += paragraph;
                        }
                        index += groupSize;
                    }
                    // The third band (25 and up) uses notes 8 or 9 with the <BadRatna> tokens. Its
                    // paragraph is not added to the buffer here; it reaches the buffer together
                    // with the fourth band's text and note 13.
                    int weakRating = 2;

                    text = "";
                    firstNames = "";
                    lastName = "";
                    groupSize = groupSizes[weakRating];
                    paragraph = "";
                    if (groupSize >= 1)
                    {

                        for (int k = index; k < groupSize + index; k++)
                        {
                            tableName = "Ratna_Vichar_House";
                            text += LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                            if (k < groupSize + index - 1)
                            {
                                text += "]";
                            }
                        }
                        lines = text.Split(']');
                        text = "";
                        if (lines.Length == 1)
                        {
                            firstNames = lines[0];
                            lastName = "";
                        }
                        else
                        {
                            lastName = lines[lines.Length - 1];
                            firstNames = "";
                            for (int j = 0; j < lines.Length - 1; j++)
                            {
                                firstNames += lines[j];
                                firstNames += "] ";
                            }
                            firstNames = firstNames.Substring(0, firstNames.Length - 2);
                        }
                        tableName = "GemsPredictionOnStrength";
                        if (groupSize == 1)
                        {
                            paragraph = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(weakRating * 2 + 4));
                        }
                        else
                        {
                            paragraph = LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(weakRating * 2 + 5));
                        }
                        paragraph = paragraph.Replace("<BadRatna1>", firstNames).Replace("<BadRatna2>", lastName);
                    }
                    // This separator is added whenever the buffer already has more than four
                    // characters, even if the third band is empty.
                    if (LeoCalc.GlobalFunction.gPredictionText.Length > 4)
                    {
                        LeoCalc.GlobalFunction.gPredictionText += "\r\n\r\n";
                    }
                    index += groupSize;



                    int worstRating = 3;

                    text = "";
                    firstNames = "";
                    lastName = "";
                    groupSize = groupSizes[worstRating];
                    // When both the third and fourth bands have planets, note 12 joins the two
                    // texts. tableName is back to GemsPredictionOnStrength on every path that
                    // reaches this point.
                    if (groupSize >= 1 && groupSizes[worstRating - 1] >= 1)
                    {
                        paragraph += LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, 12);
                    }
                    if (groupSize >= 1)
                    {
                        for (int k = index; k < groupSize + index; k++)
                        {
                            tableName = "Ratna_Vichar_House";
                            text += LeoCalc.GlobalFunction.GetTable_Header(tableName, 1, Convert.ToByte(sortedPlanets[k]));
                            if (k < groupSize + index - 1)
                            {
                                text += "]";
                            }
                        }
                        lines = text.Split(']');
                        text = "";
                        if (lines.Length == 1)
                        {
                            firstNames = lines[0];
                            lastName = "";
                        }
                        else
                        {
                            lastName = lines[lines.Length - 1];
                            firstNames = "";
                            for (int j = 0; j < lines.Length - 1; j++)
                            {
                                firstNames += lines[j];
                                firstNames += "] ";
                            }
                            firstNames = firstNames.Substring(0, firstNames.Length - 2);
                        }
                        tableName = "GemsPredictionOnStrength";

                        worstText = "";
                        // The fourth band uses notes 10 or 11. Its text is trimmed when the third
                        // band is non-empty, so it follows note 12 without extra whitespace.
                        if (groupSize == 1)
                        {
                            worstText += LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(worstRating * 2 + 4));
                        }
                        else
                        {
                            worstText += LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, (byte)(worstRating * 2 + 5));
                        }
                        if (groupSizes[worstRating - 1] > 0)
                        {
                            worstText = worstText.Trim();
                        }
                        paragraph += worstText;

                        paragraph = paragraph.Replace("<WorstRatna1>", firstNames).Replace("<WorstRatna2>", lastName);
                    }

                    // Note 13 is appended for every period, whether or not the lower two bands
                    // have planets.
                    paragraph += LeoCalc.GlobalFunction.GetTable_Notes(tableName, 1, 13);

                    LeoCalc.GlobalFunction.gPredictionText += paragraph;

                    theme = AppSettings.LoadThemeFromDatabase();

                    if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    {
                        currentFont = theme.ThemeFontFamily11;
                    }
                    else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    {
                        currentFont = theme.ThemeFontFamily16;
                    }

                    // The period's assembled buffer is paged like the other texts, in ThemeColor27
                    // and with the font chosen just above.
                    lines = LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        line = lines[i];
                        if (overflowState != 0 || !(lines[i] == ""))
                        {
                            if (line.Length == 0)
                            {
                                blankLineCount++;
                            }
                            do
                            {
                                if (line.Length > 0)
                                {
                                    FitTextLines(width * ScaleFactor, blockHeight, line + "\r\n", LineSpacing, out text, ref overflowState, lines.Length);
                                }
                                else
                                {
                                    text = "";
                                }
                                consumed = TextLayout.AppendFittedText(text, line, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                line = line.Substring(consumed);
                                if (line.Length <= 0 && (overflowState != 100 || i >= lines.Length - 1))
                                {
                                    break;
                                }
                                NewPage(leftMargin, 0, topMargin, 0, width, height);
                            } while (line.Length > 0);
                        }
                    }
                }
                // The finished TextBlock is nested into TextPanel, ContentPanel and the fixed page
                // in that order, after all text has been added.
                TextPanel.Children.Add(currentTextBlock);
                ContentPanel.Children.Add(TextPanel);
                fixedPage.Children.Add(ContentPanel);
                #endregion
            }

        }

    }
}
