/*
 * Lays out a matching-prediction section of a printed report on a WPF fixed page. For each of six
 * readings it takes the prediction text, substitutes the two persons' names, and resolves
 * conditional template blocks for the first reading only. It then adds a heading and flows the
 * text line by line into one justified TextBlock. Lines that do not fit are split between
 * FitTextLines and TextLayout.PrintString, and the rest continues after NewPage. The code depends
 * on state shared across the partial class (currentTextBlock, overflowState, blankLineCount,
 * CursorLine, fontScale, the page containers) and changes global LeoCalc.GlobalFunction values
 * such as gPredictionText and the sets' Name.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public partial class LeoPrint : UserControl
    {
        private void RenderPrediction(double left, double right, double top, double bottom, double width, double height)
        {
            // The key is recorded at most once, and it is recorded even when the section is then
            // skipped, because this runs before the SkipSection check.
            if (RenderedKeys.Contains(currentKey) == false)
            {
                RenderedKeys.Add(currentKey);
            }

            // When SkipSection returns true, this method returns before any reset or layout,
            // leaving the page untouched.
            if (SkipSection(left, right, top, bottom, width, height))
            {
                return;
            }

            // Holds the count of characters PrintString consumed from the current line, which the
            // Substring call inside the loop uses to drop them.
            int mLength = 0;

            // DetailTexts is expanded before InitializePage and ResetOutput run.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("MatchingPredOptNm"), ref Resources);

            // The page is prepared before TextPanel and currentTextBlock are created below. The
            // three Add calls at the end attach them to ContentPanel and fixedPage.
            InitializePage(left, right, top, bottom, width, height);
            ResetOutput();

            LeoCalc.Matrimony Matching = new LeoCalc.Matrimony();

            string pTxt = "";

            // All six readings flow into this single TextBlock. Its fixed Height blockHeight is
            // the same height passed to FitTextLines.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;

            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            string Title;

            TextBlock tbhr = new TextBlock();

            string MatchingType = "";

            // IF is the third argument to GetTable_Header. It is reset to 1 on every pass and set
            // to 2 only on the last pass.
            byte IF = 1;

            for (byte I = 0; I < 6; I++)
            {
                // After this call the loop reads LeoCalc.GlobalFunction.gPredictionText, so the
                // trimming and substitutions below work on whatever that global holds for reading
                // I.
                Matching.GetMatchingPred(I, LayoutMode);

                PrintTheme Dataset = default(PrintTheme);

                // The theme is reloaded on every pass and supplies both the body font and the
                // heading font.
                Dataset = AppSettings.LoadWebThemeStyle();

                // Any PredictionFontFamily other than 1 or 2 leaves currentFont as it already was.
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                    currentFont = Dataset.ThemeFontFamily11;
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                    currentFont = Dataset.ThemeFontFamily16;

                // Only one trailing CRLF is removed. Example: "A \r\nB\r\n" becomes "A \r\nB",
                // then "A\r\nB", which splits into ["A","B"]. "A\r\n\r\n" still splits into
                // ["A",""].
                if (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                {
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);

                }
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Replace(" \r\n", "\r\n");

                LeoCalc.GlobalFunction.gPredictionText = ReplaceNames(LeoCalc.GlobalFunction.gPredictionText);

                IF = 1;
                if (I == 0)
                {
                    MatchingType = "Matching1";
                    LeoCalc.GlobalFunction.gPredictionText = ResolveConditionalBlocks(LeoCalc.GlobalFunction.gPredictionText);
                }
                else if (I == 1)
                    MatchingType = "Matching3";
                else if (I == 2)
                    MatchingType = "Matching2";
                else if (I == 3)
                    MatchingType = "Matching4";
                else if (I == 4)
                    MatchingType = "Matching5";
                else if (I == 5)
                {
                    MatchingType = "Matching5";
                    IF = 2;
                }


                Title = LeoCalc.GlobalFunction.GetTable_Header(MatchingType, LayoutMode, IF);
                // The heading for each reading is added before that reading's body lines.
                AddHeading(Title, width * ScaleFactor, Dataset.ThemeFontFamily04, left, top, width, height);

                // StringSplitOptions.None keeps empty entries, so blank lines in the text survive
                // as "".
                string[] PredArr = LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                for (int idx = 0; idx < PredArr.Length; idx++)
                {
                    pTxt = PredArr[idx];

                    // Empty lines are dropped while overflowState is 0. Under any nonzero state
                    // they are kept and each one raises blankLineCount.
                    if (!(overflowState != 0 || PredArr[idx] != ""))
                    {
                        continue;
                    }

                    if (pTxt.Length == 0)
                    {
                        blankLineCount++;
                    }

                    // Each pass prints as much of pTxt as fits and removes the printed characters.
                    // Example: for a 120-character line where PrintString returns 80, 40
                    // characters remain, NewPage runs and the loop prints them on the next page.
                    do
                    {
                        if (pTxt.Length > 0)
                        {
                            // Title is reused here as the output of FitTextLines: the part of pTxt
                            // that fits in the block. The CRLF added to pTxt is stripped again
                            // just below.
                            FitTextLines(width * ScaleFactor, blockHeight, pTxt + "\r\n", LineSpacing, out Title, ref overflowState, PredArr.Length);
                        }
                        else
                        {
                            // An empty line still goes through PrintString, with empty text.
                            Title = "";
                        }

                        if (Title.EndsWith("\r\n"))
                        {
                            Title = Title.Substring(0, Title.Length - 2);
                        }
                        // Besides the body font, PrintString receives both names,
                        // ThemeFontFamily21 and two theme colours.
                        mLength = TextLayout.PrintString(Title, currentFont.Source, bodyFontSize, CursorLine * fontScale, new string[] { LeoCalc.GlobalFunction.MaleSet.Name, LeoCalc.GlobalFunction.FemaleSet.Name }, Fonts.ThemeFontFamily21.Source, AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27, LayoutMode, currentTextBlock);

                        pTxt = pTxt.Substring(mLength);

                        // The loop stops once the line is used up, unless overflowState is 100 and
                        // more lines of this reading follow. In that case NewPage runs before
                        // moving on.
                        if (pTxt.Length <= 0 && (overflowState != 100 || idx >= PredArr.Length - 1))
                        {
                            break;
                        }

                        // NewPage receives 0 for right and bottom rather than this method's own
                        // values.
                        NewPage(left, 0, top, 0, width, height);
                    } while (pTxt.Length > 0);
                }

                // After each reading, blankLineCount rises once and an empty spacer is appended.
                blankLineCount++;

                Title = "";
                // The spacer has no text, font size 6*fontScale, half of CursorLine*fontScale as
                // its line height, and ContentPanel's width. It is added inline, so it sits inside
                // the same TextBlock as a gap between readings.
                tbhr = new TextBlock();
                tbhr.FontSize = 6 * fontScale;
                tbhr.Text = Title;
                tbhr.LineHeight = CursorLine * fontScale / 2;

                tbhr.Width = ContentPanel.Width;

                currentTextBlock.Inlines.Add(tbhr);
            }

            // This nesting runs once, after all six readings: currentTextBlock goes into
            // TextPanel, TextPanel into ContentPanel, and ContentPanel into fixedPage.
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);

            fixedPage.Children.Add(ContentPanel);
        }



        /// <summary>
        /// Blank names are defaulted and written back to the global sets, so later calls and
        /// PrintString's name list see the default. FemaleSet gets "Ms." when Sex is 1 and "Mr."
        /// otherwise. MaleSet gets "Mr." when Sex is 0 and "Ms." otherwise.
        /// </summary>
        private string ReplaceNames(string Txt)
        {
            if (LeoCalc.GlobalFunction.FemaleSet.Name.Trim() == "")
            {
                if (LeoCalc.GlobalFunction.FemaleSet.Sex == 1)
                {
                    LeoCalc.GlobalFunction.FemaleSet.Name = "Ms.";
                }
                else
                {
                    LeoCalc.GlobalFunction.FemaleSet.Name = "Mr.";
                }
            }
            // "lqJh" must be replaced before the "Jh" replacement below. Otherwise its "Jh" part
            // would become the male name and leave "lq" behind.
            Txt = Txt.Replace("lqJh", LeoCalc.GlobalFunction.FemaleSet.Name);
            Txt = Txt.Replace("Mrs", LeoCalc.GlobalFunction.FemaleSet.Name);
            Txt = Txt.Replace("Ms", LeoCalc.GlobalFunction.FemaleSet.Name);
            // string.Replace is ordinal and case-sensitive, so each spelling of the token, with or
            // without the space, is listed separately.
            Txt = Txt.Replace("<Name.2>", LeoCalc.GlobalFunction.FemaleSet.Name);
            Txt = Txt.Replace("<NAME.2>", LeoCalc.GlobalFunction.FemaleSet.Name);
            Txt = Txt.Replace("<Name. 2>", LeoCalc.GlobalFunction.FemaleSet.Name);
            Txt = Txt.Replace("<NAME. 2>", LeoCalc.GlobalFunction.FemaleSet.Name);


            if (LeoCalc.GlobalFunction.MaleSet.Name.Trim() == "")
            {
                if (LeoCalc.GlobalFunction.MaleSet.Sex == 0)
                {
                    LeoCalc.GlobalFunction.MaleSet.Name = "Mr.";
                }
                else
                {
                    LeoCalc.GlobalFunction.MaleSet.Name = "Ms.";
                }
            }

            // Male replacements run over text that already holds the substituted female name.
            Txt = Txt.Replace("Jh", LeoCalc.GlobalFunction.MaleSet.Name);
            Txt = Txt.Replace("Mr.", LeoCalc.GlobalFunction.MaleSet.Name);

            Txt = Txt.Replace("<Name.1>", LeoCalc.GlobalFunction.MaleSet.Name);
            Txt = Txt.Replace("<NAME.1>", LeoCalc.GlobalFunction.MaleSet.Name);
            Txt = Txt.Replace("<Name. 1>", LeoCalc.GlobalFunction.MaleSet.Name);
            Txt = Txt.Replace("<NAME. 1>", LeoCalc.GlobalFunction.MaleSet.Name);

            return Txt;
        }

        /// <summary>
        /// Returns the text unchanged unless MaleSet.MaleArr[6] or MaleSet.FemaleArr[6] is 9, or
        /// both are 10. The branch to keep is chosen by whether MaleArr[1] or FemaleArr[1] equals
        /// 1. Only the first occurrence of each marker is used, and the markers must be present:
        /// IndexOf would return -1 and Substring would throw.
        /// </summary>
        private string ResolveConditionalBlocks(string Txt)
        {
            string cRetStr = Txt;
            int cIdx = 0;
            int cEdx = 0;

            if (LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 9 || LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 9 || ((LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 10) && (LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 10)))
            {

                // Single male block. The offsets 15, 6 and 7 are the lengths of "<IF(MVASHYA=1)>",
                // "<ELSE>" and "<ENDIF>". Example: "a<IF(MVASHYA=1)>b<ELSE>c<ENDIF>d" gives "abd"
                // when MaleArr[1] is 1 and "acd" otherwise.
                if (LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] != 10 && LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] != 9)
                {
                    if (LeoCalc.GlobalFunction.MaleSet.MaleArr[1] == 1)
                    {
                        cIdx = Txt.IndexOf("<IF(MVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        cIdx = cIdx + 15;
                        cEdx = Txt.IndexOf("<ELSE>");
                        cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                        cEdx = Txt.IndexOf("<ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cEdx + 7);
                    }
                    else
                    {
                        cIdx = Txt.IndexOf("<IF(MVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        cIdx = Txt.IndexOf("<ELSE>") + 6;
                        cEdx = Txt.IndexOf("<ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                        cRetStr = cRetStr + Txt.Substring(cEdx + 7);
                    }

                }
                else if (LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.MaleArr[6] != 10 && LeoCalc.GlobalFunction.MaleSet.MaleArr[6] != 9)
                {
                    // Same handling for the female block marked "<IF(FVASHYA=1)>".
                    if (LeoCalc.GlobalFunction.MaleSet.FemaleArr[1] == 1)
                    {
                        cIdx = Txt.IndexOf("<IF(FVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        cIdx = cIdx + 15;
                        cEdx = Txt.IndexOf("<ELSE>");
                        cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                        cEdx = Txt.IndexOf("<ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cEdx + 7);
                    }
                    else
                    {
                        cIdx = Txt.IndexOf("<IF(FVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        cIdx = Txt.IndexOf("<ELSE>") + 6;
                        cEdx = Txt.IndexOf("<ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                        cRetStr = cRetStr + Txt.Substring(cEdx + 7);
                    }

                }
                else if (((LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 10) || (LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 9))
                    || ((LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 10) || (LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 9 && LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 9))
                    || ((LeoCalc.GlobalFunction.MaleSet.FemaleArr[6] == 10 && LeoCalc.GlobalFunction.MaleSet.MaleArr[6] == 10)))
                {
                    // When this point is reached, the condition above always holds given the outer
                    // test and the two earlier branches. The offset 31 is the nested marker's
                    // length (15 + one space + 15), and 14 is the length of "<ENDIF><ENDIF>". Txt
                    // is cut down as it is scanned, so the later indexes are relative to the
                    // shorter string.
                    if (LeoCalc.GlobalFunction.MaleSet.MaleArr[1] == 1)
                    {
                        if (LeoCalc.GlobalFunction.MaleSet.FemaleArr[1] == 1)
                        {
                            // Both flags are 1. The code keeps the text from the marker up to the
                            // first <ELSE>, then resumes after the first "<ENDIF><ENDIF>".
                            cIdx = Txt.IndexOf("<IF(MVASHYA=1)> <IF(FVASHYA=1)>");
                            cRetStr = Txt.Substring(0, cIdx);
                            Txt = Txt.Substring(cIdx + 31);

                            cEdx = Txt.IndexOf("<ELSE>");
                            cRetStr = cRetStr + Txt.Substring(0, cEdx);

                            Txt = Txt.Substring(cEdx + 6);
                            cEdx = Txt.IndexOf("<ENDIF><ENDIF>");
                            cRetStr = cRetStr + Txt.Substring(cEdx + 14);
                        }
                        else
                        {
                            // Male flag only. The code keeps the segment between the first <ELSE>
                            // and the first <ENDIF> after the marker, then appends what follows
                            // "<ENDIF><ENDIF>" in the remainder.
                            cIdx = Txt.IndexOf("<IF(MVASHYA=1)> <IF(FVASHYA=1)>");
                            cRetStr = Txt.Substring(0, cIdx);
                            Txt = Txt.Substring(cIdx + 31);

                            cIdx = Txt.IndexOf("<ELSE>") + 6;
                            cEdx = Txt.IndexOf("<ENDIF>");
                            cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                            Txt = Txt.Substring(cEdx - cIdx + 7);
                            cEdx = Txt.IndexOf("<ENDIF><ENDIF>");
                            cRetStr = cRetStr + Txt.Substring(cEdx + 14);

                        }


                    }
                    else if (LeoCalc.GlobalFunction.MaleSet.FemaleArr[1] == 1)
                    {
                        // Female flag only. The code skips past the next "<IF(FVASHYA=1)>" after
                        // the nested marker, keeps text up to the following <ELSE>, and resumes
                        // after "<ENDIF><ENDIF>".
                        cIdx = Txt.IndexOf("<IF(MVASHYA=1)> <IF(FVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        Txt = Txt.Substring(cIdx + 31);

                        cIdx = Txt.IndexOf("<IF(FVASHYA=1)>");
                        Txt = Txt.Substring(cIdx + 15);
                        cEdx = Txt.IndexOf("<ELSE>");
                        cRetStr = cRetStr + Txt.Substring(0, cEdx);

                        Txt = Txt.Substring(cEdx + 6);
                        cEdx = Txt.IndexOf("<ENDIF><ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cEdx + 14);

                    }
                    else
                    {
                        // Neither flag. After the same skip, the code keeps the text from after
                        // the following <ELSE> up to "<ENDIF><ENDIF>", then appends the rest.
                        cIdx = Txt.IndexOf("<IF(MVASHYA=1)> <IF(FVASHYA=1)>");
                        cRetStr = Txt.Substring(0, cIdx);
                        Txt = Txt.Substring(cIdx + 31);

                        cIdx = Txt.IndexOf("<IF(FVASHYA=1)>");
                        Txt = Txt.Substring(cIdx + 15);

                        cIdx = Txt.IndexOf("<ELSE>") + 6;
                        cEdx = Txt.IndexOf("<ENDIF><ENDIF>");
                        cRetStr = cRetStr + Txt.Substring(cIdx, cEdx - cIdx);
                        cRetStr = cRetStr + Txt.Substring(cEdx + 14);
                    }
                }
            }
            return cRetStr;
        }



    }
}
