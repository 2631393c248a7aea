/*
 * Lays prediction text out onto fixed print pages, and holds small setters that update the print
 * control's state. RenderPrediction splits the text into lines and reads inline markers such as
 * bold, special, subheading, new-page, verse, colored-text and name tags. Each marked line goes to
 * a heading, fitting or inline-building step, and NewPage is called whenever a line does not fit
 * or overflowState reaches 100. All of this relies on the shared fields currentTextBlock,
 * TextPanel, ContentPanel and fixedPage, and on FitTextLines reporting how much of a line fits the
 * current page. The remaining methods store a value in a field, then call a helper that recomputes
 * what depends on it, such as KP cusps, the page list, navigation or the footer heading.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CityDB;
using System.Printing;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>

    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Renders txtSentence starting on a fresh page. The margin and size arguments are passed
        /// on unchanged to InitializePage, the heading helpers and NewPage, and NewPage always
        /// receives 0 for right and bottom.
        /// </summary>
        private void RenderPrediction(string txtSentence, double left, double right, double top, double bottom, double width, double height)
        {
            // The page must be initialized and the output reset before any block is built, because
            // the steps below read blockHeight, ContentPanel and the font sizes.
            InitializePage(left, right, top, bottom, width, height);

            int charactersFitted = 0;
            ResetOutput();

            TextBlock txtQuote = new TextBlock();
            string strLeftOut = "";

            // currentTextBlock is the shared block that every branch below appends its inlines to.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;

            currentTextBlock.TextAlignment = TextAlignment.Justify;

            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            string strTxtLeft;
            PrintTheme ffTxt;
            ffTxt = default(PrintTheme);
            string tempSubHeadEng = "";
            string[] aLine = null;
            // The text is stored in the global first and then split from it, so after this call
            // the global holds the text being printed.
            LeoCalc.GlobalFunction.gPredictionText = txtSentence;
            // StringSplitOptions.None keeps empty entries, so blank lines survive as "" items; for
            // example "A\r\n\r\nB" gives "A", "" and "B".
            aLine = LeoCalc.GlobalFunction.gPredictionText.Split(new string[1] { "\r\n" }, StringSplitOptions.None);

            for (int i = 0; i < aLine.Length; i++)
            {
                strLeftOut = aLine[i];

                // Blank lines are skipped only while overflowState is 0; once it is nonzero they
                // go through the branches below and are counted as blank lines.
                if (overflowState == 0 && aLine[i] == "")
                    continue;


                ffTxt = default(PrintTheme);
                // The theme is reloaded for every line, so currentFont falls back to family 11 at
                // the start of each line, and any font switch made inside a branch lasts for that
                // line only.
                ffTxt = AppSettings.LoadWebThemeStyle();
                currentFont = ffTxt.ThemeFontFamily11;

                if (aLine[i].Contains("<Bold>"))
                {
                    strLeftOut = aLine[i].Replace("<Bold>", "");

                    // Takes the text between "<Font><" and the first "/>", so the line must
                    // contain both. For "<Font><X/>Title</Font></Bold>" the start is 0+7=7 and the
                    // length is 8-0-7=1, giving "X"; the next line then strips the tags and
                    // "<X/>", leaving "Title".
                    tempSubHeadEng = strLeftOut.Substring((strLeftOut.IndexOf("<Font><") + 7), (strLeftOut.IndexOf("/>") - strLeftOut.IndexOf("<Font><") - 7));
                    strLeftOut = strLeftOut.ToString().Replace("</Bold>", "").Replace("<Font>", "").Replace("</Font>", "").Replace("<" + tempSubHeadEng + "/>", "");
                    AddHeading(strLeftOut, width * ScaleFactor, ffTxt.ThemeFontFamily04, left, top, width, height);

                }
                //<special>
                else if (aLine[i].Contains("<special>"))
                {
                    strLeftOut = aLine[i].Replace("<special>", "").Replace("</special>", "").Trim();
                    currentFont = ffTxt.ThemeFontFamily21;
                    // FitTextLines is called with the special font to advance the layout state;
                    // its out text is not used here, because the whole line is shown as one
                    // centered bold TextBlock.
                    FitTextLines(width * ScaleFactor, blockHeight, strLeftOut + "\r\n", LineSpacing, out strTxtLeft, ref overflowState, 1);

                    txtQuote = new TextBlock();
                    txtQuote.Width = ContentPanel.Width;
                    txtQuote.FontSize = bodyFontSize;
                    txtQuote.FontFamily = currentFont;
                    txtQuote.FontWeight = FontWeights.Bold;
                    txtQuote.LineHeight = CursorLine * fontScale;
                    txtQuote.HorizontalAlignment = HorizontalAlignment.Center;
                    txtQuote.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    txtQuote.Text = strLeftOut;

                    txtQuote.TextAlignment = TextAlignment.Center;


                    currentTextBlock.Inlines.Add(txtQuote);
                }

                else if (aLine[i].Contains("<SubHeadingStart>"))
                {
                    strLeftOut = aLine[i].Replace("<SubHeadingStart>", "").Replace("<SubHeadingEnd>", "").Trim();
                    AddHeading(strLeftOut, width * ScaleFactor, ffTxt.ThemeFontFamily04, left, top, width, height);
                }
                else if (aLine[i].Contains("<SubHeading2Start>"))
                {                    
                    strLeftOut = aLine[i].Replace("<SubHeading2Start>", "").Replace("<SubHeading2End>", "").Trim();                    
                    AddHeading(strLeftOut, width * ScaleFactor, ffTxt.ThemeFontFamily04, left, top, width, height);
                }
                else if (aLine[i].Contains("<SubHeading2EngStart>"))
                {
                   
                    // With a nonzero LayoutMode the note size is 4 points smaller before scaling;
                    // for BaseNoteSize 12 and fontScale 1.5 that gives (int)(8*1.5)=12 instead of
                    // 18.
                    if (LayoutMode != 0)
                    {
                        ValueFontSize = (int)((BaseNoteSize - 4) * fontScale);
                    }
                    else
                    {                        
                        ValueFontSize = (int)(BaseNoteSize * fontScale);
                    }

                    strLeftOut = aLine[i].Replace("<SubHeading2EngStart>", "").Replace("<SubHeading2EngEnd>", "").Trim();
                    AddHeading(strLeftOut, width * ScaleFactor, ffTxt.ThemeFontFamily21, ValueFontSize, left, top, width, height);
                }
                else if (aLine[i].Contains("<NewPage>"))
                {
                    NewPage(left, 0, top, 0, width, height);
                }
                else if (aLine[i].Contains("<ShlokaTextStart>"))
                {
                    // Scans forward from the verse start to the line that holds "<ShlokaTextEnd>",
                    // so every verse start needs a matching end marker later in the text.
                    int idxShlokaStart;
                    idxShlokaStart = i;

                    while (!aLine[idxShlokaStart].Contains("<ShlokaTextEnd>"))
                        idxShlokaStart++;


                    for (int idxShlokaEnd = i; idxShlokaEnd <= idxShlokaStart; idxShlokaEnd++)
                    {
                        // Only markers written with a space on each side are removed; a marker
                        // without those spaces stays in the printed text.
                        aLine[idxShlokaEnd] = aLine[idxShlokaEnd].Replace(" <ShlokaTextStart> ", "").Replace(" <ShlokaTextEnd> ", "");
                        strLeftOut = aLine[idxShlokaEnd];

                        if (overflowState == 0 && aLine[idxShlokaEnd] == "")
                            continue;

                        if (strLeftOut.Length == 0)
                            blankLineCount++;

                        do
                        {

                            // The verse branch passes aLine.Length + 9 as the last argument, where
                            // the other fitting branches pass aLine.Length.
                            if (strLeftOut.Length > 0)
                                FitTextLines(width * ScaleFactor, blockHeight, strLeftOut + "\r\n", LineSpacing, out strTxtLeft, ref overflowState, aLine.Length + 9);
                            else
                                strTxtLeft = "";

                            // Trailing line breaks are dropped so the verse TextBlock does not add
                            // empty lines of its own. The "\r\n" passed to FitTextLines is for
                            // measuring only.
                            while (strTxtLeft.EndsWith("\r\n"))
                            {
                                strTxtLeft = strTxtLeft.Substring(0, strTxtLeft.Length - 2);
                            }

                            txtQuote = new TextBlock();
                            txtQuote.Width = ContentPanel.Width;
                            txtQuote.FontSize = englishFontSize;
                            txtQuote.FontFamily = Fonts.ThemeFontFamily12;
                            txtQuote.FontWeight = GetFontWeight(Fonts.ThemeTextStyle12);
                            txtQuote.FontStyle = GetFontStyle(Fonts.ThemeTextStyle12);
                            txtQuote.LineHeight = CursorLine * fontScale;
                            txtQuote.HorizontalAlignment = HorizontalAlignment.Left;
                            txtQuote.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor30);
                            txtQuote.Text = strTxtLeft;

                            txtQuote.TextAlignment = TextAlignment.Left;


                            currentTextBlock.Inlines.Add(txtQuote);

                            // The remainder is cut by the length of the fitted text after its
                            // trailing line breaks were removed; if "abc def" fits only "abc ",
                            // the next pass starts with "def" on a new page.
                            charactersFitted = strTxtLeft.Length;
                            strLeftOut = strLeftOut.Substring(charactersFitted);

                            // A new page is started when text is left over, or when overflowState
                            // has reached 100 and more lines follow; otherwise the verse line is
                            // finished.
                            if (strLeftOut.Length > 0 || (overflowState == 100 && idxShlokaEnd < aLine.Length - 1))
                            {
                                NewPage(left, 0, top, 0, width, height);
                            }
                            else
                            {
                                break;
                            }

                        } while (strLeftOut.Length > 0);
                    }

                    // Jumps to the line with the end marker, so the outer loop's increment moves
                    // past the whole verse block.
                    i = idxShlokaStart;
                }
                else if (aLine[i].Contains("<ColoredTextStart>"))
                {
                    aLine[i] = aLine[i].Replace(" <ColoredTextStart> ", "").Replace(" <ColoredTextEnd> ", "");
                    strLeftOut = aLine[i];

                    do
                    {

                        if (strLeftOut.Length > 0)
                            FitTextLines(width * ScaleFactor, blockHeight, strLeftOut + "\r\n", LineSpacing, out strTxtLeft, ref overflowState, aLine.Length );
                        else
                            strTxtLeft = "";
                        // AppendFittedText returns how many characters of strLeftOut it consumed,
                        // and that count drives the cut below.
                        charactersFitted = TextLayout.AppendFittedText(strTxtLeft, strLeftOut, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor03, currentTextBlock);

                        strLeftOut = strLeftOut.Substring(charactersFitted);
                        if (strLeftOut.Length > 0 || (overflowState == 100 && i < aLine.Length - 1))
                        {
                            NewPage(left, 0, top, 0, width, height);
                        }
                        else
                            break;

                    } while (strLeftOut.Length > 0);

                    // After colored text, an empty spacer run with font size 6 and half the line
                    // height is added, and it is counted as a blank line.
                    blankLineCount++;
                    strTxtLeft = "";

                    txtQuote = new TextBlock();
                    txtQuote.FontSize = 6;
                    txtQuote.Text = strTxtLeft;
                    txtQuote.LineHeight = CursorLine * fontScale / 2;
                    txtQuote.Width = ContentPanel.Width;
                    currentTextBlock.Inlines.Add(txtQuote);

                }

                else if (aLine[i].ToLower().Contains("<name.2>") || aLine[i].ToLower().Contains("<name.1>"))
                {

                    if (aLine[i].Length == 0)
                        blankLineCount++;

                    // Name placeholders are replaced before fitting, so the measured and printed
                    // text matches the final names.
                    aLine[i] = ReplaceNames(aLine[i]);
                    strLeftOut = aLine[i];
                    do
                    {
                        if (strLeftOut.Length > 0)
                            FitTextLines(width * ScaleFactor, blockHeight, strLeftOut + "\r\n", LineSpacing, out strTxtLeft, ref overflowState, aLine.Length );
                        else
                            strTxtLeft = "";

                        int charaters;

                        // PrintString receives both names, a separate font and two colors together
                        // with LayoutMode, and returns how many characters it placed; that count
                        // is used to cut the remainder the same way as in the other branches.
                        charaters = TextLayout.PrintString(strLeftOut, 
                            currentFont.Source,
                            bodyFontSize,
                            CursorLine * fontScale,                           
                            new String[2] { LeoCalc.GlobalFunction.MaleSet.Name, LeoCalc.GlobalFunction.FemaleSet.Name }, 
                             Fonts.ThemeFontFamily21.Source,
                             AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27,
                               LayoutMode,
                               currentTextBlock);

                        charactersFitted = charaters;
                        strLeftOut = strLeftOut.Substring(charactersFitted);
                        if (strLeftOut.Length > 0 || (overflowState == 100 && i < aLine.Length - 1))
                        {
                            NewPage(left, 0, top, 0, width, height);
                        }
                        else
                            break;

                    } while (strLeftOut.Length > 0);
                }
                else
                {
                    if (aLine[i].Length == 0)
                        blankLineCount++;
                    aLine[i] = ReplaceNames(aLine[i]);
                    strLeftOut = aLine[i];
                    do
                    {

                        if (strLeftOut.Length > 0)
                            FitTextLines(width * ScaleFactor, blockHeight, strLeftOut + "\r\n", LineSpacing, out strTxtLeft, ref overflowState, aLine.Length );
                        else
                            strTxtLeft = "";
                        // Plain lines use ThemeColor27, where colored-text lines use ThemeColor03.
                        charactersFitted = TextLayout.AppendFittedText(strTxtLeft, strLeftOut, currentFont.Source, bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                        strLeftOut = strLeftOut.Substring(charactersFitted);
                        if (strLeftOut.Length > 0 || (overflowState == 100 && i < aLine.Length - 1))
                        {
                            NewPage(left, 0, top, 0, width, height);
                        }
                        else
                            break;

                    } while (strLeftOut.Length > 0);
                }
            }


            // The last block is attached only once, after every line has been handled. Earlier
            // pages are finished inside NewPage.
            TextPanel.Children.Add(currentTextBlock);
            // The panels are attached in order: block into TextPanel, TextPanel into ContentPanel,
            // and ContentPanel onto the fixed page.
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);




        }
        public byte GetKpNumber()
        {
            return kpNumber;
        }
        /// <summary>
        /// The stored number is applied right away, so the cusps are recomputed on every set, even
        /// when the value has not changed.
        /// </summary>
        public void SetKpNumber(byte value)
        {
            kpNumber = value;
            ApplyKpCusp();
        }
        public void ApplyKpCusp()
        {
            // Cusps are computed only when the package type is 6; for any other type the stored KP
            // number is kept and nothing else happens.
            if (LeoCalc.GlobalFunction.gPackageType == 6)
            {
                House_KP kpHouse = new House_KP();

                // When no active set exists, ChartSettings becomes the global active set, so this
                // call can change global state as a side effect.
                if (LeoCalc.GlobalFunction.ActiveSet == null)
                {
                    LeoCalc.GlobalFunction.ActiveSet = ChartSettings;
                }
                LeoCalc.GlobalFunction.ActiveSet.KPNo = kpNumber;
                // The KP number is passed to CuspCal as a short after it is written to the active
                // set.
                kpHouse.CuspCal((short)LeoCalc.GlobalFunction.ActiveSet.KPNo);
            }
        }
        public void SetCompactLayout(byte _layoutMode)
        {
            LayoutMode = _layoutMode;
            // Changing the layout mode rebuilds the page list, because the layout affects font
            // sizes and therefore how pages break.
            CreatePageList();
        }
        /// <summary>
        /// Parses colors written as "r#g#b" and joined by AppSettings.ItemSeparator; for example
        /// "255#0#0" becomes red.
        /// </summary>
        internal Color[] ParseColors(string strColorString)
        {
            string strColorsCombo = strColorString ?? "";
            string[] strCol;
            Color[] rgbc;
            int i;
            char[] chrSplit = new char[1] { AppSettings.ItemSeparator };
            char[] chrchar = null;
            // Splitting an empty string yields one empty item, so null or empty input returns a
            // single black color.
            strCol = strColorsCombo.Split(chrSplit);

            rgbc = new Color[strCol.Length];
            string[] RGBSplit;
            if (strColorString == "" || strColorString == null)
            {
                for (i = 0; i < strCol.Length; i++)
                    rgbc[i] = Color.FromRgb(0, 0, 0);
            }
            else
            {
                chrchar = new char[1] { '#' };
                for (i = 0; i < strCol.Length; i++)
                {
                    RGBSplit = strCol[i].Split(chrchar);
                    // Any item with fewer than three parts, a non-number, or a value outside 0 to
                    // 255 fails conversion and becomes black, so the result always has one color
                    // per item.
                    try
                    {
                        rgbc[i] = Color.FromRgb(Convert.ToByte(RGBSplit[0]), Convert.ToByte(RGBSplit[1]), Convert.ToByte(RGBSplit[2]));
                    }
                    catch (Exception)
                    {
                        rgbc[i] = Color.FromRgb(0, 0, 0);
                    }

                }
            }

            return rgbc;
        }
        public void SetLayoutMode(byte subHeadingStyle)
        {
            // Sets the lowercase layoutMode field, which is a different field from the LayoutMode
            // that RenderPrediction reads.
            layoutMode = subHeadingStyle;
        }
        public void SetPredictionText(string strText)
        {
            predictionText = strText;
            // The printed-item count is reset before navigation is rebuilt from the new text.
            itemsPrinted = 0;
            PNavigations(predictionText);
        }
        public void SetFooterText(string strpSHeading)
        {
            footerText = strpSHeading;
            // The footer text is stored first, then passed to CreatePPHeadingTwo to build its
            // heading.
            CreatePPHeadingTwo(footerText);

        }
    }
}
