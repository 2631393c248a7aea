/*
 * Builds the separate blocks of a printed page on the shared fixedPage: title and header lines,
 * section headings, a three-column symbol row, an image box, and long text sections that can run
 * across several pages. Each Draw method takes a box in layout units (x, y, width, height plus
 * right and bottom margins). It turns the left and top edges into page positions with
 * ToPageX/ToPageY, scales the size by widthScale/heightScale, and adds one outer StackPanel or
 * ContentPanel to fixedPage. Header-style methods first set BaseOffset to 0 and call
 * ComputeScaledLayout, because they read ScaleFactor straight after. The text-section methods
 * share currentTextBlock, TextPanel, ContentPanel, currentFont, overflowState and blankLineCount.
 * They call InitializePage before ResetOutput, pass each line through FitTextLines and
 * TextLayout.AppendFittedText, and call NewPage whenever a line does not fit.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl
    {
        #region Fucntion Declaration
        /// <summary>
        /// Draws two centred lines inside a uniformly scaled Viewbox. The first line pairs entry 2
        /// of the PrnLKHeadStr template with " - " and a running number in a second font. The
        /// second line joins entry 3 of the same template, Separator2 and a name from
        /// LeoDashaDisplay.GetDashaLordName(LayoutMode, 11). It writes the shared TitleFontSize and
        /// ValueFontSize fields, so later code that reads them sees the values from this call.
        /// </summary>
        void DrawHeaderWithYear(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double multiplier = ScaleFactor;
            // Caps the font multiplier so large boxes do not give oversized text. For example, a
            // ScaleFactor of 1.5 with a MaxScale of 1.2 gives a multiplier of 1.2, while a
            // ScaleFactor of 0.8 is used as is.
            if (ScaleFactor > MaxScale)
            {
                multiplier = MaxScale;
            }
            // The int cast truncates. With baseTitleSize 14, Padding 2 and multiplier 1.2, the
            // size is (16 × 1.2) = 19.2, stored as 19.
            TitleFontSize = (int)((baseTitleSize + Padding) * multiplier);
            // In any LayoutMode other than 0, the number run is built from a base 4 points smaller
            // than the title. In mode 0 both runs use the same size.
            if (LayoutMode != 0)
            {
                ValueFontSize = (int)((baseTitleSize - 4 + Padding) * multiplier);
            }
            else
            {
                ValueFontSize = (int)((baseTitleSize + Padding) * multiplier);
            }

            // Only the left and top margins are converted to page coordinates. marginRight and
            // marginBottom go into the Thickness exactly as passed.
            double actualXMargin = ToPageX(x);
            double actualYMargin = ToPageY(y);

            StackPanel _StackPanel = new StackPanel();
            _StackPanel.Width = width * widthScale;
            _StackPanel.Height = height * heightScale;
            _StackPanel.Margin = new Thickness(actualXMargin, actualYMargin, marginRight, marginBottom);

            // Uniform stretch scales the inner panel to fit the outer one while keeping its aspect
            // ratio. The font sizes therefore set the proportion between the two lines more than
            // their final printed size.
            Viewbox _Viewbox = new Viewbox();
            _Viewbox.Stretch = System.Windows.Media.Stretch.Uniform;

            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Vertical;
            sp.Width = width * widthScale;
            sp.Height = height * heightScale;

            TextBlock CustomerName;
            StackPanel sp1 = new StackPanel();
            sp1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            CustomerName = new TextBlock();
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            Run r = new Run();
            r.FontFamily = Fonts.ThemeFontFamily06;
            // ExpandResourceTemplate returns an array, and this method takes elements 2 and 3 from
            // the same PrnLKHeadStr template. Resources is passed by ref on each call.
            r.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeadStr"), ref Resources)[2];
            r.FontSize = TitleFontSize;
            r.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            CustomerName.Inlines.Add(r);

            r = new Run();
            r.FontFamily = Fonts.ThemeFontFamily21;
            // The number is BaseYear minus the birth year from ChartSettings.DOB, plus one. For
            // example, a BaseYear 50 above the birth year prints " - 51".
            r.Text = " - " + Convert.ToString(Convert.ToInt32(BaseYear - ChartSettings.DOB.Year) + 1);
            r.FontSize = ValueFontSize;
            r.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            CustomerName.Inlines.Add(r);
            sp1.Children.Add(CustomerName);
            sp.Children.Add(sp1);

            // This instance is used only to supply the name at the end of the second line.
            LeoDashaDisplay LDD = new LeoDashaDisplay();

            sp1 = new StackPanel();
            sp1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            CustomerName = new TextBlock();
            CustomerName.FontSize = TitleFontSize;
            CustomerName.FontFamily = Fonts.ThemeFontFamily06;
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            CustomerName.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The second line is a single TextBlock with one font and size, unlike the first line,
            // which is split into two Runs.
            CustomerName.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeadStr"), ref Resources)[3] + " " + Separator2 + " " + LDD.GetDashaLordName(LayoutMode, 11);
            sp1.Children.Add(CustomerName);
            sp.Children.Add(sp1);

            _Viewbox.Child = sp;
            _StackPanel.Children.Add(_Viewbox);

            // Only the outer panel is attached to the page; the Viewbox and inner panels reach the
            // page through it.
            fixedPage.Children.Add(_StackPanel);
        }

        /// <summary>
        /// Draws entry 4 of the PrnLKHeadStr template as a centred heading through
        /// DrawCenteredHeading, which handles placement and sizing.
        /// </summary>
        void DrawHeadingOne(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeadStr"), ref Resources)[4], x, marginRight, y, marginBottom, width, height);
        }

        /// <summary>
        /// Entry 3 of PrnLKTevaNm is drawn here as a heading. DrawTevaDetails reads entries 0 to 2
        /// of the same template as its three section headers.
        /// </summary>
        void DrawTevaName(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKTevaNm"), ref Resources)[3], x, marginRight, y, marginBottom, width, height);
        }

        /// <summary>
        /// Flows three sections of text into page-sized blocks. For each j from 0 to 2, the first
        /// pass writes header columnHeaders[j] and the text DetailTexts[j]. The second pass writes
        /// the PrnMatchStr heading and one reading picked by tevaIndexes[j] from a different
        /// resource array for each j. Both templates and tevaIndexes need at least three entries,
        /// and each index must fall inside its reading array. Text that does not fit is carried to
        /// new pages through NewPage, which takes over the filled block.
        /// </summary>
        void DrawTevaDetails(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            #region Prediction_Checking
            // Records the current key once; a key already in RenderedKeys is not added again.
            if (!RenderedKeys.Contains(currentKey))
            {
                RenderedKeys.Add(currentKey);
            }
            #endregion

            #region Prediction_Special_Function
            // When SkipSection returns true, nothing more is drawn here and no content panel
            // is added to the page.
            if (SkipSection(x, marginRight, y, marginBottom, width, height))
            {
                return;
            }
            #endregion

            // InitializePage has to run first, because ContentPanel.Width is read just below when
            // sizing the text block.
            InitializePage(x, marginRight, y, marginBottom, width, height);

            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKTevaDetails"), ref Resources);
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKTevaNm"), ref Resources);

            byte[] tevaIndexes;
            LeoCalc.LalKitab lalKitab = new LeoCalc.LalKitab();
            // The Teva indexes come back through the out parameter and decide which reading each
            // of the three sections prints.
            lalKitab.CallGetLkTeva(out tevaIndexes);

            int charFitLength = 0;
            string[] readings;
            string noteHeading = "";
            // Clears the shared output state before this section starts filling blocks.
            ResetOutput();
            string[] tmpTableNotes = null;
            string Table_Notes = "";
            string pageString = "";

            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            // The block height equals the blockHeight given to FitTextLines, so the text measured
            // as fitting is the text that shows in the block.
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            TextBlock test_tb = new TextBlock();

            currentFont = Fonts.ThemeFontFamily11;
            // j selects the section; ii = 0 writes the section's own text and ii = 1 writes its
            // reading.
            for (int j = 0; j < 3; j++)
            {
                for (int ii = 0; ii < 2; ii++)
                {
                    if (ii == 0)
                    {
                        AddHeading(columnHeaders[j], width * ScaleFactor, Fonts.ThemeFontFamily04, x, y, width, height);
                        GlobalFunction.gPredictionText = DetailTexts[j];
                        // Trailing CRLF pairs are stripped so that Split does not produce empty
                        // lines at the end. For example, "a\r\nb\r\n\r\n" becomes "a\r\nb", which
                        // splits into two lines.
                        while (GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            GlobalFunction.gPredictionText = GlobalFunction.gPredictionText.Substring(0, GlobalFunction.gPredictionText.Length - 2);
                        }
                        // StringSplitOptions.None keeps empty lines in the middle of the text, so
                        // they can act as blank paragraphs.
                        tmpTableNotes = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int i = 0; i < tmpTableNotes.Length; i++)
                        {
                            Table_Notes = tmpTableNotes[i];
                            // An empty line is skipped while overflowState is 0. Otherwise it is
                            // kept and counted in blankLineCount.
                            if (overflowState != 0 || tmpTableNotes[i] != "")
                            {
                                if (Table_Notes.Length == 0)
                                {
                                    blankLineCount++;
                                }
                                // FitTextLines measures how much of the line fits in the space
                                // left at width × ScaleFactor and returns it in pageString.
                                // AppendFittedText adds that to currentTextBlock and returns how
                                // many characters it used, and the rest of the line carries over
                                // to the next page.
                                do
                                {
                                    if (Table_Notes.Length > 0)
                                    {
                                        FitTextLines(width * ScaleFactor, blockHeight, Table_Notes + "\r\n", LineSpacing, out pageString, ref overflowState, tmpTableNotes.Length);
                                    }
                                    else
                                    {
                                        pageString = "";
                                    }
                                    charFitLength = TextLayout.AppendFittedText(pageString, Table_Notes, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                    // Keeps only the characters not yet placed; an empty result
                                    // means the whole line is on the page.
                                    Table_Notes = Table_Notes.Substring(charFitLength);
                                    // Stops once the line is used up, unless overflowState is 100
                                    // and more lines follow. In that case NewPage runs once more,
                                    // and the loop condition then ends, so the next line starts on
                                    // a fresh page.
                                    if ((Table_Notes.Length <= 0) && (overflowState != 100 || i >= tmpTableNotes.Length - 1))
                                    {
                                        break;
                                    }
                                    // New pages get zero right and bottom margins, whatever
                                    // margins the first page used.
                                    NewPage(x, 0, y, 0, width, height);
                                } while (Table_Notes.Length > 0);
                            }
                        }
                        // After each block, blankLineCount goes up and an empty inline TextBlock
                        // is added. It has font size 6 × fontScale and a line height of half of
                        // CursorLine × fontScale, which leaves about half a line of space.
                        blankLineCount++;
                        pageString = "";
                        test_tb = new TextBlock();
                        test_tb.FontSize = 6 * fontScale;
                        test_tb.Text = pageString;
                        test_tb.LineHeight = CursorLine * fontScale / 2;
                        test_tb.Width = ContentPanel.Width;
                        currentTextBlock.Inlines.Add(test_tb);
                    }
                    else
                    {
                        // Every reading in the second pass is headed by the same PrnMatchStr entry
                        // 5, whichever section it is in.
                        noteHeading = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMatchStr"), ref Resources)[5];
                        AddHeading(noteHeading, width * ScaleFactor, Fonts.ThemeFontFamily04, x, y, width, height);
                        // j picks the reading array: PrnLKRatandh for 0, PrnLKDharmi for 1, and
                        // PrnLKNaabalig for anything else, which here means 2.
                        if (j == 0)
                        {
                            readings = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKRatandh"), ref Resources);
                        }
                        else if (j == 1)
                        {
                            readings = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKDharmi"), ref Resources);
                        }
                        else
                        {
                            readings = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKNaabalig"), ref Resources);
                        }
                        // The byte from CallGetLkTeva indexes straight into the chosen array, with
                        // no range check in this method.
                        GlobalFunction.gPredictionText = readings[tevaIndexes[j]];
                        while (GlobalFunction.gPredictionText.EndsWith("\r\n"))
                        {
                            GlobalFunction.gPredictionText = GlobalFunction.gPredictionText.Substring(0, GlobalFunction.gPredictionText.Length - 2);
                        }
                        tmpTableNotes = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int k = 0; k < tmpTableNotes.Length; k++)
                        {
                            Table_Notes = tmpTableNotes[k];
                            if (overflowState != 0 || tmpTableNotes[k] != "")
                            {
                                if (Table_Notes.Length == 0)
                                {
                                    blankLineCount++;
                                }
                                do
                                {
                                    if (Table_Notes.Length > 0)
                                    {
                                        FitTextLines(width * ScaleFactor, blockHeight, Table_Notes + "\r\n", LineSpacing, out pageString, ref overflowState, tmpTableNotes.Length);
                                    }
                                    else
                                    {
                                        pageString = "";
                                    }
                                    charFitLength = TextLayout.AppendFittedText(pageString, Table_Notes, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                    Table_Notes = Table_Notes.Substring(charFitLength);
                                    if ((Table_Notes.Length <= 0) && (overflowState != 100 || k >= tmpTableNotes.Length - 1))
                                    {
                                        break;
                                    }
                                    NewPage(x, 0, y, 0, width, height);
                                } while (Table_Notes.Length > 0);
                            }
                        }
                        blankLineCount++;
                        pageString = "";
                        test_tb = new TextBlock();
                        test_tb.FontSize = 6 * fontScale;
                        test_tb.Text = pageString;
                        test_tb.LineHeight = CursorLine * fontScale / 2;
                        test_tb.Width = ContentPanel.Width;
                        currentTextBlock.Inlines.Add(test_tb);
                    }
                }
            }
            // The last TextBlock is attached only here; blocks filled on earlier pages are handled
            // by NewPage.
            TextPanel.Children.Add(currentTextBlock);
            // The last text block and its panels are added to the page only here, after every
            // section has been written.
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Draws one heading in two parts: the LkVarshPred table header with a trailing space, and
        /// the year span "BaseYear-(BaseYear+1)". For example, a BaseYear of 7 gives "7-8". Each
        /// part gets its own font and size, and DrawMultiFontHeading places them.
        /// </summary>
        void DrawVarshHeader(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            string PredictionName = GlobalFunction.GetTable_Header("LkVarshPred", LayoutMode, (byte)0);
            PrintTheme theme;
            // Fonts come from a freshly loaded theme rather than the shared Fonts object.
            theme = AppSettings.LoadWebThemeStyle();
            string[] vText = new string[2];
            vText[0] = PredictionName + " ";
            vText[1] = BaseYear.ToString() + "-" + Convert.ToString(BaseYear + 1);
            System.Windows.Media.FontFamily[] Preditrfont = new System.Windows.Media.FontFamily[2];
            Preditrfont[0] = theme.ThemeFontFamily09;
            Preditrfont[1] = theme.ThemeFontFamily21;

            int[] Preditrfontsize = new int[2];
            Preditrfontsize[0] = ValueSize;

            // In LayoutMode 0 both parts use ValueSize; in any other mode the year span is 3
            // points smaller.
            if (LayoutMode == 0)
            {
                Preditrfontsize[1] = ValueSize;
            }
            else
            {
                Preditrfontsize[1] = ValueSize - 3;
            }

            DrawMultiFontHeading(vText, Preditrfont, Preditrfontsize, x, marginRight, y, marginBottom, width, height);
        }

        /// <summary>
        /// Writes nine readings with headings and then a final tenth block. For g from 1 to 9,
        /// CallGetLkReading is called with g, a heading from GetTable_Header for g is added, and
        /// GlobalFunction.gPredictionText is read as that reading's text. At g = 10 the call gets 0
        /// instead. The LkVarshPred table notes go first in ThemeColor03, then the reading, then
        /// the first entry of the LKReading template. Every reading is flowed line by line with
        /// page breaks in the same way as DrawTevaDetails.
        /// </summary>
        void DrawVarshReadings(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            #region Prediction_Checking
            if (!RenderedKeys.Contains(currentKey))
            {
                RenderedKeys.Add(currentKey);
            }
            #endregion

            #region Prediction_Special_Function
            if (SkipSection(x, marginRight, y, marginBottom, width, height))
            {
                return;
            }
            #endregion

            InitializePage(x, marginRight, y, marginBottom, width, height);

            int Showing = 0;
            string Table_Notes = "";
            byte g;
            LeoCalc.LalKitab L1 = new LeoCalc.LalKitab();
            ResetOutput();
            string[] tmpTableNotes = null;
            string lineText = "";

            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            string addtext;
            PrintTheme theme;
            TextBlock test_tb1 = new TextBlock();
            // g is a byte, so the values 1 to 10 can be passed straight to CallGetLkReading and
            // GetTable_Header.
            for (g = 1; g <= 10; g++)
            {
                // The tenth pass passes 0 where earlier passes passed g.
                if (g == 10)
                {
                    L1.CallGetLkReading((short)2, (byte)0, (byte)0, LayoutMode, BaseYear);
                }
                else
                {
                    L1.CallGetLkReading((short)2, (byte)0, g, LayoutMode, BaseYear);
                }

                // Strips trailing CRLF pairs from the text read after the call, so the split below
                // has no empty lines at the end.
                while (GlobalFunction.gPredictionText.EndsWith("\r\n"))
                {
                    GlobalFunction.gPredictionText = GlobalFunction.gPredictionText.Substring(0, GlobalFunction.gPredictionText.Length - 2);
                }
                if (g < 10)
                {
                    //heading
                    addtext = GlobalFunction.GetTable_Header("LkVarshPred", LayoutMode, g);
                    theme = AppSettings.LoadWebThemeStyle();
                    AddHeading(addtext, width * ScaleFactor, theme.ThemeFontFamily04, x, y, width, height);
                }
                else
                {
                    Table_Notes = GlobalFunction.GetTable_Notes("LkVarshPred", LayoutMode, (byte)0);
                    // The notes are passed as a single line, with a line count of 1. The loop
                    // stops only when overflowState is not 100; if it is 100, one more NewPage
                    // runs before the loop exits.
                    do
                    {
                        FitTextLines(width * ScaleFactor, blockHeight, Table_Notes + "\r\n", LineSpacing, out addtext, ref overflowState, 1);
                        // Notes use ThemeColor03, while readings below use ThemeColor27.
                        Showing = TextLayout.AppendFittedText(addtext, Table_Notes, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor03, currentTextBlock);
                        Table_Notes = Table_Notes.Substring(Showing);
                        if ((Table_Notes.Length <= 0) && (overflowState != 100))
                        {
                            break;
                        }
                        NewPage(x, 0, y, 0, width, height);
                    } while (Table_Notes.Length > 0);
                    blankLineCount++;
                    addtext = "";
                    test_tb1 = new TextBlock();
                    test_tb1.FontSize = 6 * fontScale;
                    test_tb1.Text = addtext;
                    test_tb1.LineHeight = CursorLine * fontScale / 2;
                    test_tb1.Width = ContentPanel.Width;
                    currentTextBlock.Inlines.Add(test_tb1);
                }

                // A PredictionFontFamily of 1 or 2 picks the reading font. Any other value leaves
                // currentFont as it already was, which may have been set by an earlier section.
                theme = AppSettings.LoadWebThemeStyle();
                if (GlobalFunction.PredictionFontFamily == 1)
                {
                    currentFont = theme.ThemeFontFamily11;
                }
                else if (GlobalFunction.PredictionFontFamily == 2)
                {
                    currentFont = theme.ThemeFontFamily16;
                }

                // Lines are flowed one at a time. Empty lines are kept only while overflowState is
                // nonzero, and then counted in blankLineCount.
                tmpTableNotes = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int i = 0; i < tmpTableNotes.Length; i++)
                {
                    lineText = tmpTableNotes[i];

                    if (overflowState != 0 || tmpTableNotes[i] != "")
                    {
                        if (lineText.Length == 0)
                        {
                            blankLineCount++;
                        }
                        do
                        {
                            //Full predictions
                            if (lineText.Length > 0)
                            {
                                FitTextLines(width * ScaleFactor, blockHeight, lineText + "\r\n", LineSpacing, out addtext, ref overflowState, tmpTableNotes.Length);
                            }
                            else
                            {
                                addtext = "";
                            }
                            Showing = TextLayout.AppendFittedText(addtext, lineText, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                            lineText = lineText.Substring(Showing);
                            // Same stop rule as the other text loops: a line that is used up ends
                            // the loop, unless overflowState is 100 and more lines follow, in
                            // which case a new page comes first.
                            if ((lineText.Length <= 0) && (overflowState != 100 || i >= tmpTableNotes.Length - 1))
                            {
                                break;
                            }
                            NewPage(x, 0, y, 0, width, height);
                        } while (lineText.Length > 0);
                    }
                }
                // A half-line spacer follows each reading, including the tenth.
                blankLineCount++;
                addtext = "";
                test_tb1 = new TextBlock();
                test_tb1.FontSize = 6 * fontScale;
                test_tb1.Text = addtext;
                test_tb1.LineHeight = CursorLine * fontScale / 2;
                test_tb1.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(test_tb1);
                // Only the tenth pass adds the closing LKReading text after its reading.
                if (g == 10)
                {
                    // Raising g here, together with the loop's own increment, pushes g past 10, so
                    // this pass is the last one.
                    g++;

                    // This text is not stripped of trailing CRLF pairs. Empty lines at its end are
                    // therefore skipped only while overflowState is 0.
                    GlobalFunction.gPredictionText = AppSettings.ExpandResourceTemplate(Resources.GetString("LKReading"), ref Resources)[0];
                    currentFont = Fonts.ThemeFontFamily11;
                    tmpTableNotes = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < tmpTableNotes.Length; i++)
                    {
                        lineText = tmpTableNotes[i];

                        if (overflowState != 0 || tmpTableNotes[i] != "")
                        {
                            if (lineText.Length == 0)
                            {
                                blankLineCount++;
                            }
                            do
                            {
                                //Full predictions
                                if (lineText.Length > 0)
                                {
                                    FitTextLines(width * ScaleFactor, blockHeight, lineText + "\r\n", LineSpacing, out addtext, ref overflowState, tmpTableNotes.Length);
                                }
                                else
                                {
                                    addtext = "";
                                }
                                Showing = TextLayout.AppendFittedText(addtext, lineText, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                                lineText = lineText.Substring(Showing);
                                if ((lineText.Length <= 0) && (overflowState != 100 || i >= tmpTableNotes.Length - 1))
                                {
                                    break;
                                }
                                NewPage(x, 0, y, 0, width, height);
                            } while (lineText.Length > 0);
                        }
                    }
                }
            }

            // The last text block is added to the page after all ten passes.
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Draws entry 7 of the PrnLKHeadStr template as a centred heading.
        /// </summary>
        void DrawNoteHeading(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeadStr"), ref Resources)[7], x, marginRight, y, marginBottom, width, height);
        }

        /// <summary>
        /// Flows the first entry of the LKNote template into page-sized text blocks, with no
        /// section headings. It uses the same line-by-line fitting and page-break rules as the
        /// other text sections, and the text is split without removing trailing CRLF pairs.
        /// </summary>
        void DrawNotes(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            #region Prediction_Checking
            if (!RenderedKeys.Contains(currentKey))
            {
                RenderedKeys.Add(currentKey);
            }
            #endregion

            #region Prediction_Special_Function
            if (SkipSection(x, marginRight, y, marginBottom, width, height))
            {
                return;
            }
            #endregion

            InitializePage(x, marginRight, y, marginBottom, width, height);

            int Showing = 0;
            string pageString = "";
            GlobalFunction.gPredictionText = AppSettings.ExpandResourceTemplate(Resources.GetString("LKNote"), ref Resources)[0];
            currentFont = Fonts.ThemeFontFamily11;
            ResetOutput();
            string[] tmpTableNotes;
            string HeaderName;
            HeaderName = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeadStr"), ref Resources)[8];

            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            // Each CRLF-separated piece is treated as one line; empty lines are kept only while
            // overflowState is nonzero.
            tmpTableNotes = GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < tmpTableNotes.Length; i++)
            {
                HeaderName = tmpTableNotes[i];
                if (overflowState != 0 || tmpTableNotes[i] != "")
                {
                    if (HeaderName.Length == 0)
                    {
                        blankLineCount++;
                    }
                    do
                    {
                        //Full predictions
                        if (HeaderName.Length > 0)
                        {
                            FitTextLines(width * ScaleFactor, blockHeight, HeaderName + "\r\n", LineSpacing, out pageString, ref overflowState, tmpTableNotes.Length);
                        }
                        else
                        {
                            pageString = "";
                        }
                        Showing = TextLayout.AppendFittedText(pageString, HeaderName, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                        HeaderName = HeaderName.Substring(Showing);
                        // A line that is used up ends the loop, unless overflowState is 100 and
                        // more lines follow, in which case a new page comes first.
                        if ((HeaderName.Length <= 0) && (overflowState != 100 || i >= tmpTableNotes.Length - 1))
                        {
                            break;
                        }
                        NewPage(x, 0, y, 0, width, height);
                    } while (HeaderName.Length > 0);
                }
            }
            // The block is added to the page after every line has been placed.
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Draws entry 9 of the PrnLKHeadStr template from a separate "Hindi" ResourceManager,
        /// whatever the current Resources. The text sits in a Viewbox inside a Border sized to the
        /// box, so it scales to fill the box while keeping its proportions. The shared
        /// headerFontSize field is updated as a side effect.
        /// </summary>
        void DrawHindiTitle(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double multiplier = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                multiplier = MaxScale;
            }
            headerFontSize = (int)((baseTitleSize + Padding) * multiplier);

            double actualXMargin = ToPageX(x);
            double actualYMargin = ToPageY(y);

            StackPanel _StackPanel = new StackPanel();
            _StackPanel.Width = width * widthScale;
            _StackPanel.Height = height * heightScale;
            _StackPanel.Margin = new Thickness(actualXMargin, actualYMargin, marginRight, marginBottom);

            // This manager is passed by ref to ExpandResourceTemplate in place of Resources.
            System.Resources.ResourceManager test = AppSettings.CreateResourceManager("Hindi");
            Viewbox _Viewbox = new Viewbox();
            _Viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            sp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Border Bc = new Border();
            Bc.Width = width * widthScale;
            Bc.Height = height * heightScale;
            TextBlock CustomerName;
            CustomerName = new TextBlock();
            CustomerName.FontSize = headerFontSize;
            CustomerName.FontFamily = Fonts.ThemeFontFamily22;
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            CustomerName.Text = AppSettings.ExpandResourceTemplate(test.GetString("PrnLKHeadStr"), ref test)[9];
            CustomerName.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            CustomerName.TextAlignment = TextAlignment.Justify;

            CustomerName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // The Viewbox holds the TextBlock directly, so the Border's size, not the font size,
            // limits the printed size.
            _Viewbox.Child = CustomerName;
            Bc.Child = _Viewbox;

            sp.Children.Add(Bc);
            _StackPanel.Children.Add(sp);
            fixedPage.Children.Add(_StackPanel);
        }

        /// <summary>
        /// Draws one row split into three equal columns: a fixed string on the left, a single
        /// character in the LeoPalmSymbol font in the middle, and another fixed string on the
        /// right. Each cell is its own uniformly scaled Viewbox, so each item fills its column
        /// while keeping its proportions. The shared headerFontSize field is updated as a side
        /// effect.
        /// </summary>
        void DrawSymbolColumns(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double multiplier = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                multiplier = MaxScale;
            }
            headerFontSize = (int)((baseTitleSize + Padding) * multiplier);

            double actualXMargin = ToPageX(x);
            double actualYMargin = ToPageY(y);

            StackPanel _StackPanel = new StackPanel();
            _StackPanel.Width = width * widthScale;
            _StackPanel.Height = height * heightScale;
            _StackPanel.Margin = new Thickness(actualXMargin, actualYMargin, marginRight, marginBottom);

            // ColumnDefinition defaults to star width, so the three columns share the grid width
            // equally.
            Grid symbolGrid = new Grid();
            // Define three Columns.
            ColumnDefinition colDef1 = new ColumnDefinition();
            ColumnDefinition colDef2 = new ColumnDefinition();
            ColumnDefinition colDef3 = new ColumnDefinition();
            symbolGrid.ColumnDefinitions.Add(colDef1);
            symbolGrid.ColumnDefinitions.Add(colDef2);
            symbolGrid.ColumnDefinitions.Add(colDef3);
            symbolGrid.Width = width * widthScale;
            symbolGrid.Height = height * heightScale;

            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            Viewbox _Viewbox = new Viewbox();
            _Viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            TextBlock CustomerName = new TextBlock();
            CustomerName.FontSize = headerFontSize;
            CustomerName.FontFamily = Fonts.ThemeFontFamily22;
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            CustomerName.Text = "'kqÒ";
            CustomerName.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            CustomerName.TextAlignment = TextAlignment.Justify;
            CustomerName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            sp.Children.Add(CustomerName);
            _Viewbox.Child = sp;
            // The grid has no RowDefinitions, so row 0 is the single implicit row that spans the
            // full height.
            Grid.SetRow(_Viewbox, 0);
            Grid.SetColumn(_Viewbox, 0);
            symbolGrid.Children.Add(_Viewbox);

            sp = new StackPanel();
            sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            _Viewbox = new Viewbox();
            _Viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            CustomerName = new TextBlock();
            CustomerName.FontSize = headerFontSize;
            // Only the middle cell uses this named font; the two outer cells use the theme font.
            CustomerName.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            CustomerName.Text = "@";

            CustomerName.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            CustomerName.TextAlignment = TextAlignment.Justify;
            CustomerName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            sp.Children.Add(CustomerName);
            _Viewbox.Child = sp;
            Grid.SetRow(_Viewbox, 0);
            Grid.SetColumn(_Viewbox, 1);
            symbolGrid.Children.Add(_Viewbox);

            sp = new StackPanel();
            sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            _Viewbox = new Viewbox();
            _Viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            CustomerName = new TextBlock();
            CustomerName.FontSize = headerFontSize;
            CustomerName.FontFamily = Fonts.ThemeFontFamily22;
            CustomerName.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            CustomerName.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            CustomerName.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            CustomerName.Text = "ykÒ";
            CustomerName.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            CustomerName.TextAlignment = TextAlignment.Justify;
            CustomerName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            sp.Children.Add(CustomerName);
            _Viewbox.Child = sp;
            Grid.SetRow(_Viewbox, 0);
            Grid.SetColumn(_Viewbox, 2);
            symbolGrid.Children.Add(_Viewbox);

            _StackPanel.Children.Add(symbolGrid);
            fixedPage.Children.Add(_StackPanel);
        }

        /// <summary>
        /// Shows one image, scaled uniformly inside a Border that fills the box. Before that, it
        /// writes the shared bodyFontSize, headerFontSize and TitleFontSize fields from the capped
        /// multiplier, although nothing in this method reads them.
        /// </summary>
        void DrawGaneshImage(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double multiplier = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                multiplier = MaxScale;
            }
            bodyFontSize = (int)(BaseBodyFontSize * multiplier);
            headerFontSize = (int)((BaseHeaderFontSize + Padding) * multiplier);
            TitleFontSize = (int)((baseTitleSize + Padding) * multiplier);

            double actualXMargin = ToPageX(x);
            double actualYMargin = ToPageY(y);

            StackPanel _StackPanel = new StackPanel();
            _StackPanel.Width = width * widthScale;
            _StackPanel.Height = height * heightScale;
            _StackPanel.Margin = new Thickness(actualXMargin, actualYMargin, marginRight, marginBottom);

            double imageHeight = height * heightScale;
            Grid imageGrid = new Grid();
            StackPanel background_sp = new StackPanel();
            background_sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            background_sp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Border Bc;
            Bc = new Border();
            Bc.Width = width * widthScale;
            Bc.Height = imageHeight;

            // The image path is built from AppSettings.InstallDirectory. The Uri constructor needs
            // an absolute path here, so InstallDirectory must be a full path.
            string xpath = AppSettings.InstallDirectory + "\\DataBase\\Images\\Ganeshji\\";
            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = new BitmapImage(new Uri(xpath + "Ganeshji.png"));
            // Uniform stretch with no tiling draws the image once, at full size within the Border
            // and with its proportions kept.
            imageBrush.Stretch = System.Windows.Media.Stretch.Uniform;
            imageBrush.TileMode = TileMode.None;

            Bc.Background = imageBrush;
            background_sp.Children.Add(Bc);
            imageGrid.Children.Add(background_sp);
            _StackPanel.Children.Add(imageGrid);
            fixedPage.Children.Add(_StackPanel);
        }

        /// <summary>
        /// Draws the LkVarshPredictSpecial header for row 1 as a centred heading. It uses the
        /// DrawCenteredHeading overload that takes a font family, here the ThemeFontFamily09 of a
        /// freshly loaded theme.
        /// </summary>
        void DrawSpecialPrediction(double x, double marginRight, double y, double marginBottom, double width, double height)
        {
            string ppv = GlobalFunction.GetTable_Header("LkVarshPredictSpecial", LayoutMode, (byte)1);
            PrintTheme theme;
            theme = AppSettings.LoadWebThemeStyle();
            DrawCenteredHeading(theme.ThemeFontFamily09, ppv, x, marginRight, y, marginBottom, width, height);
        }
        #endregion

    }
}
