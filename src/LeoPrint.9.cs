/*
 * Builds printable page content for numerology and Lal Kitab output by adding WPF elements to the
 * shared fixedPage. Prediction text passes through the static
 * LeoCalc.GlobalFunction.gPredictionText: a calculation object fills it, ReplacePredictionTokens
 * can rewrite it in place, and the flow methods split it on CRLF. Each line is fitted with
 * FitTextLines, appended to currentTextBlock with TextLayout.AppendFittedText, and carried to
 * NewPage when part of it does not fit. Fields such as CursorLine, overflowState, blankLineCount,
 * ScaleFactor and the font sizes hold layout state across calls, so InitializePage and ResetOutput
 * run before any text is flowed. Heading, graph and table methods position one scaled container
 * and add it to fixedPage.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Threading;
using System.Resources;
using System.Windows.Xps;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Rewrites gPredictionText in place: it resolves one conditional block, then replaces
        /// placeholder tags with the supplied values. Only the first "&lt;If" … "&lt;ENDIF&gt;"
        /// group is resolved, because every IndexOf call finds the first occurrence. The block must
        /// be written exactly as IfToken, with one "&lt;ELSE&gt;" and one "&lt;ENDIF&gt;" after it.
        /// Example:
        /// "A&lt;If(&lt;Naamank(0)&gt;=&lt;Naamank(4)&gt;)&gt;B&lt;ELSE&gt;C&lt;ENDIF&gt;D" becomes
        /// "ABD" when naamank equals naamank4, and "ACD" otherwise.
        /// </summary>
        private void ReplacePredictionTokens(short mulank, short bhagyank, short naamank, short centerNumber, string favorDays,
            short naamank4, short naamank8, string naamank5, string naamank7, short addsFavor, short otherSum)
        {
            string PredText = LeoCalc.GlobalFunction.gPredictionText;
            if (PredText.Contains("<If"))
            {
                string ResultText, IfToken;
                int StartIdx = PredText.IndexOf("<If");
                int EndIdx = 0;
                // Text before the conditional is always kept. The branches below append the chosen
                // part and then everything after "<ENDIF>"; 7 is the length of "<ENDIF>" and 6 is
                // the length of "<ELSE>".
                ResultText = PredText.Substring(0, PredText.IndexOf("<If"));
                IfToken = "<If(<Naamank(0)>=<Naamank(4)>)>";
                if (naamank == naamank4)
                {
                    // The true branch starts right after the literal token text, so the token
                    // length is what skips the condition. Any other spelling of the condition
                    // would misplace this start index.
                    StartIdx += IfToken.Length;
                    EndIdx = PredText.IndexOf("<ELSE>");
                    ResultText += PredText.Substring(StartIdx, EndIdx - StartIdx);
                    StartIdx = PredText.IndexOf("<ENDIF>");
                    ResultText += PredText.Substring(StartIdx + 7);
                }
                else
                {
                    StartIdx = PredText.IndexOf("<ELSE>") + 6;
                    EndIdx = PredText.IndexOf("<ENDIF>");
                    ResultText += PredText.Substring(StartIdx, EndIdx - StartIdx);
                    StartIdx = PredText.IndexOf("<ENDIF>");
                    ResultText += PredText.Substring(StartIdx + 7);
                }
                PredText = ResultText;
            }

            if (PredText.Contains("<Name>"))
            {
                // The name is inserted only when LayoutMode is 0. In other modes the tag is
                // removed and nothing replaces it.
                if (LayoutMode == 0)
                    PredText = PredText.Replace("<Name>", LeoCalc.GlobalFunction.ActiveSet.Name);
                else
                    PredText = PredText.Replace("<Name>", "");
            }
            if (PredText.Contains("<Naamank>"))
                PredText = PredText.Replace("<Naamank>", naamank.ToString());
            if (PredText.Contains("<Mulank>"))
                PredText = PredText.Replace("<Mulank>", mulank.ToString());
            if (PredText.Contains("<Bhagyank>"))
                PredText = PredText.Replace("<Bhagyank>", bhagyank.ToString());
            if (PredText.Contains("<Naamank(4)>"))
                PredText = PredText.Replace("<Naamank(4)>", naamank4.ToString());
            if (PredText.Contains("<Naamank(5)>"))
            {
                // In non-zero layout modes, the commas in this list string become Separator before
                // the string is inserted.
                if (LayoutMode != 0) naamank5 = naamank5.Replace(",", Separator);
                PredText = PredText.Replace("<Naamank(5)>", naamank5);
            }
            if (PredText.Contains("<Naamank(7)>"))
            {
                if (LayoutMode != 0) naamank7 = naamank7.Replace(",", Separator);
                PredText = PredText.Replace("<Naamank(7)>", naamank7);
            }
            if (PredText.Contains("<Naamank(8)>"))
                PredText = PredText.Replace("<Naamank(8)>", naamank8.ToString());
            // mulank is used directly as an index into planetNames, so it must lie inside that
            // array's bounds.
            if (PredText.Contains("<PlanetNo>"))
                PredText = PredText.Replace("<PlanetNo>", planetNames[mulank]);

            // The result is written back to the shared field, where the flow methods read it.
            LeoCalc.GlobalFunction.gPredictionText = PredText;
        }

        /// <summary>
        /// Draws the remedies page title. The title is entry 0 of the "Num_Remedies" header table,
        /// drawn centred in theme font 09.
        /// </summary>
        private void AddNumRemediesSection(double left, double right, double top, double bottom, double width, double height)
        {
            string CenterString = LeoCalc.GlobalFunction.GetTable_Header("Num_Remedies", LayoutMode, (Byte)0);
            PrintTheme FF;
            FF = AppSettings.LoadWebThemeStyle();

            DrawCenteredHeading(FF.ThemeFontFamily09, CenterString, left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Lays out 21 remedy sections for the person's mulank on the prediction page. Each section
        /// is a subheading followed by its wrapped text lines. Lines that do not fit are pushed on
        /// through NewPage.
        /// </summary>
        private void BuildNumerologyRemedies(double left, double right, double top, double bottom, double width, double height)
        {
            // Holds the index returned by AppendFittedText. Text from that index on has not been
            // placed yet.
            int Str_Start_End_Idx = 0;
            Int16 Mulank = 1; Int16 Bhagyank = 1; Int16 AddsFavor = 1; Int16 Int_1_9 = 1; Int16 OtherSum = 1;
            string FavDay = string.Empty; UInt16[] LabelSMP = null; Int16 NumCenter = 1; Int16 VeryFavor = 1;
            Int16 NameSum = 1; string UnFavor = string.Empty; string DestNo = string.Empty; Int16[] LabelDMP = null;
            LeoCalc.Numerology CalcNumerology = new LeoCalc.Numerology();

            // FillNumerology returns every value through ref parameters. This method reads only
            // Mulank afterwards, to choose the remedy texts.
            CalcNumerology.FillNumerology(LeoCalc.GlobalFunction.ActiveSet.DOB, LeoCalc.GlobalFunction.ActiveSet.Name, ref Mulank, ref Bhagyank, ref NumCenter,
                ref LabelSMP, ref LabelDMP, ref AddsFavor, ref FavDay, ref VeryFavor, ref NameSum, ref DestNo, ref UnFavor, ref Int_1_9, ref OtherSum);

            // RemNo is the remedy number requested from the calculator. It runs apart from the
            // header index NumRem because number 2 is skipped.
            byte RemNo = 0;

            // Page and output state are set up here, before the new TextBlock reads
            // ContentPanel.Width.
            InitializePage(left, right, top, bottom, width, height);
            ResetOutput();

            string[] PredictionTextStrs = null;
            string NoRemStr = "";
            TextPanel = new StackPanel();

            // One TextBlock collects the inlines for all 21 remedies. It joins TextPanel only
            // after the loop ends.
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            string TextStr; byte NumRem;
            for (NumRem = 1; NumRem < 22; NumRem++)
            {
                RemNo++;
                // This skip shifts every later remedy by one. Passes 1, 2, 3 … 21 request remedies
                // 1, 3, 4 … 22, while their headers still use NumRem 1 … 21.
                if (RemNo == 2) { RemNo++; }

                // This call fills gPredictionText with the text for this remedy and mulank, and
                // the lines below read it from there.
                CalcNumerology.CallNumRemediesPrediction(RemNo, (byte)Mulank, LayoutMode);
                // Trailing CRLF pairs are removed so that Split does not produce empty trailing
                // lines. For example, "abc\r\n\r\n" becomes "abc".
                while (LeoCalc.GlobalFunction.gPredictionText.EndsWith("\r\n"))
                    LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(0, LeoCalc.GlobalFunction.gPredictionText.Length - 2);
                PrintTheme FF = AppSettings.LoadWebThemeStyle();
                // Only values 1 and 2 of PredictionFontFamily change the font. Any other value
                // keeps the currentFont left by earlier code.
                if (LeoCalc.GlobalFunction.PredictionFontFamily == 1) currentFont = FF.ThemeFontFamily11;
                else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2) currentFont = FF.ThemeFontFamily16;

                TextStr = LeoCalc.GlobalFunction.GetTable_Header("Num_Remedies", LayoutMode, NumRem);
                AddHeading(TextStr, width * ScaleFactor, FF.ThemeFontFamily04, left, top, width, height);
                PredictionTextStrs = LeoCalc.GlobalFunction.gPredictionText.Split(new string[] { "\r\n" },
                    StringSplitOptions.None);
                for (int i = 0; i < PredictionTextStrs.Length; i++)
                {

                    NoRemStr = PredictionTextStrs[i];

                    // Empty lines are dropped unless overflowState is non-zero. When they are
                    // kept, they add to blankLineCount and are appended as empty text.
                    if (overflowState != 0 || PredictionTextStrs[i] != "")
                    {
                        if (NoRemStr.Length == 0) { blankLineCount++; }
                        // FitTextLines picks the part of the line that fits. AppendFittedText adds
                        // it and returns where the unplaced rest begins, and that rest goes on to
                        // NewPage.
                        do
                        {
                            if (NoRemStr.Length > 0)
                                FitTextLines(width * ScaleFactor, blockHeight,
                                    NoRemStr + "\r\n", LineSpacing, out TextStr, ref overflowState, PredictionTextStrs.Length);
                            else
                                TextStr = "";

                            Str_Start_End_Idx = TextLayout.AppendFittedText(TextStr, NoRemStr, currentFont.Source,
                                bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                            NoRemStr = NoRemStr.Substring(Str_Start_End_Idx);
                            // The loop stops once the line is used up. The exception is
                            // overflowState 100 on a line that is not the last: then NewPage still
                            // runs once, so the next line starts on a new page.
                            if (NoRemStr.Length <= 0 && !(overflowState == 100 && i < PredictionTextStrs.Length - 1)) break;

                            NewPage(left, 0, top, 0, width, height);
                        } while (NoRemStr.Length > 0);
                    }
                }

                // After each remedy, an empty TextBlock with half-height line spacing is added as
                // an inline spacer. In the example it uses font size 6 × fontScale and line height
                // CursorLine × fontScale / 2.
                blankLineCount++;

                TextStr = "";
                TextBlock FF2 = new TextBlock();
                FF2.FontSize = 6 * fontScale;
                FF2.Text = TextStr;
                FF2.LineHeight = CursorLine * fontScale / 2;
                FF2.Width = ContentPanel.Width;
                currentTextBlock.Inlines.Add(FF2);
            }
            // The chain of ownership is currentTextBlock, then TextPanel, then ContentPanel, then
            // fixedPage. The page shows the text only after all three adds.
            TextPanel.Children.Add(currentTextBlock);

            ContentPanel.Children.Add(TextPanel);

            fixedPage.Children.Add(ContentPanel);
        }

        private void AddNumerologyHeader(double left, double right, double top, double bottom, double width, double height)
        {
            // Uses entry 0 of the expanded "PrnNumerologyHeader" template as a centred heading, in
            // the overload that takes no font argument.
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnNumerologyHeader"), ref Resources)[0],
                                 left, right, top, bottom, width, height);
        }

        private void AddBarGraph(double left, double right, double top, double bottom, double width, double height)
        {
            // BaseOffset is reset before ComputeScaledLayout, which sets ScaleFactor, widthScale
            // and heightScale for this region.
            BaseOffset = 0;
            ComputeScaledLayout(width, height);

            double defaultLeft = ToPageX(left);
            double defaultTop = ToPageY(top);
            // Font sizes use the scale capped at MaxScale. The graph itself still receives both
            // ScaleFactor and MaxScale.
            double Scale = ScaleFactor;
            if (ScaleFactor > MaxScale) Scale = MaxScale;

            bodyFontSize = (int)(BaseBodyFontSize * Scale);
            headerFontSize = (int)((BaseHeaderFontSize + Padding) * Scale);
            TitleFontSize = (int)((baseTitleSize + Padding) * Scale);

            // The nesting is GFS1 (placed by its margin), then GridWithMargin, then a Viewbox with
            // Stretch.Fill, then a StackPanel, then the graph. The Viewbox stretches the graph to
            // fill the scaled region.
            Grid GridWithMargin = new Grid();
            GridWithMargin.RowDefinitions.Add(new RowDefinition());
            GridWithMargin.ColumnDefinitions.Add(new ColumnDefinition());
            GridWithMargin.Width = width * widthScale;
            GridWithMargin.Height = height * heightScale;

            StackPanel LeoBarGraphSP = new StackPanel();
            Grid GFS1 = new Grid();
            GFS1.RowDefinitions.Add(new RowDefinition());
            GFS1.ColumnDefinitions.Add(new ColumnDefinition());
            GFS1.Margin = new Thickness(defaultLeft, defaultTop, right, bottom);
            GFS1.Width = width * widthScale;
            GFS1.Height = height * heightScale;
            GFS1.HorizontalAlignment = HorizontalAlignment.Left;
            // These calls put GridWithMargin in row 0, column 0 of GFS1.
            Grid.SetRow(GridWithMargin, 0);
            Grid.SetColumn(GridWithMargin, 0);

            Viewbox Leo2BarVb = new Viewbox();
            LeoBarGraphSP = new StackPanel();
            LeoBarPrintGraph LeoStaticGraph = new LeoBarPrintGraph();

            Leo2BarVb = new Viewbox();
            Grid.SetRow(Leo2BarVb, 0);
            Grid.SetColumn(Leo2BarVb, 0);
            Leo2BarVb.Stretch = Stretch.Fill;

            LeoStaticGraph.CreateGraphData(1);
            LeoStaticGraph.passGender(LayoutMode);
            LeoStaticGraph.MaxvalueOrNot(1);
            LeoStaticGraph.SetBarHeight(2);
            // Each graph dimension is the scaled region plus bodyFontSize. Example: width 400,
            // widthScale 1.5 and bodyFontSize 12 give 612.
            LeoStaticGraph.GraphPrintInitialize(width * widthScale + bodyFontSize,
                height * heightScale + bodyFontSize, TitleFontSize, ScaleFactor, MaxScale);
            LeoBarGraphSP.Children.Add(LeoStaticGraph);
            Leo2BarVb.Child = LeoBarGraphSP;
            GridWithMargin.Children.Add(Leo2BarVb);

            GFS1.Children.Add(GridWithMargin);

            fixedPage.Children.Add(GFS1);
        }

        /// <summary>
        /// Searches for the CursorLine line spacing that fills the block without overflowing, then
        /// lays the text out once more at that spacing. The first pass only measures, and its
        /// TextBlock is replaced at the second pass.
        /// </summary>
        private void AddNumGraphText(double left, double right, double top, double bottom, double width, double height)
        {
            string[] GraphStr = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnNumGraphStr"), ref Resources);
            InitializePage(left, right, top, bottom, width, height);
            // currentFont is set before the text is fitted, because both passes pass
            // currentFont.Source to AppendFittedText.
            currentFont = Fonts.ThemeFontFamily02;
            ResetOutput();

            String BodyTextFont = GraphStr[0];

            string[] PredictionTextStrs = BodyTextFont.Split(new string[] { "\r\n" },
                    StringSplitOptions.None);
            String Strpart = "", TextPart = "";

            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle02);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle02);

            int Str_Start_End_Idx = 0;
            double ActualLatVal = 0; bool ActualPreStrBool = false;

            while (true)
            {
                for (int j = 0; j < PredictionTextStrs.Length; j++)
                {
                    Strpart = PredictionTextStrs[j];

                    if (overflowState != 0 || PredictionTextStrs[j] != "")
                    {

                        if (Strpart.Length == 0) { blankLineCount++; }
                        // ActualLatVal keeps the height that FitTextLines returned for the most
                        // recent non-empty line. The outer loop uses it to decide whether to widen
                        // the spacing.
                        if (Strpart.Length > 0) { ActualLatVal = FitTextLines(width * ScaleFactor, blockHeight, Strpart + "\r\n", LineSpacing, out TextPart, ref overflowState, PredictionTextStrs.Length); }
                        else { TextPart = ""; }

                        Str_Start_End_Idx = TextLayout.AppendFittedText(
                                TextPart, Strpart, currentFont.Source,
                                bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                        Strpart = Strpart.Substring(Str_Start_End_Idx);
                        // If a line does not fit, CursorLine shrinks by one. Before any widening,
                        // the pass restarts at j = 0 with fresh output. After a widening, the
                        // spacing steps back, overflowState becomes 100 and the search ends.
                        if (Strpart.Length > 0)
                        {
                            CursorLine--;
                            if (ActualPreStrBool)
                            {
                                overflowState = 100;
                                break;
                            }
                            j = -1;
                            ResetOutput();
                        }
                    }
                }

                // The spacing is widened only while the last measured height stays below
                // blockHeight - 30. Example: fits at 20, widen to 21, widen to 22, overflow at 22,
                // step back to 21 and stop.
                if (!(ActualLatVal < blockHeight - 30) || overflowState == 100) break;

                ActualPreStrBool = true;
                CursorLine++;
                ResetOutput();
            }
            ResetOutput();

            // The second pass builds a fresh TextBlock at the spacing that was settled, with no
            // page breaks.
            TextPanel = new StackPanel();

            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle02);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle02);

            for (int j = 0; j < PredictionTextStrs.Length; j++)
            {
                Strpart = PredictionTextStrs[j];

                if (overflowState != 0 || PredictionTextStrs[j] != "")
                {

                    if (Strpart.Length == 0) { blankLineCount++; }
                    if (Strpart.Length > 0) { FitTextLines(width * ScaleFactor, blockHeight, Strpart + "\r\n", LineSpacing, out TextPart, ref overflowState, PredictionTextStrs.Length); }
                    else { TextPart = ""; }

                    Str_Start_End_Idx = TextLayout.AppendFittedText(
                                    TextPart, Strpart, currentFont.Source,
                                    bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                    Strpart = Strpart.Substring(Str_Start_End_Idx);
                }
            }
            TextPanel.Children.Add(currentTextBlock);

            ContentPanel.Children.Add(TextPanel);

            fixedPage.Children.Add(ContentPanel);
            // CursorLine is set to a fixed 22 for the content laid out next, because the search
            // above changed it.
            CursorLine = 22;

        }

        /// <summary>
        /// Places a Lal Kitab reading in read-only TextBoxes, one box per page. Each box is sized
        /// to the measured height of the text that fits. CurPos tracks the vertical space left and
        /// starts at height × MaxScale.
        /// </summary>
        private void AddLkSaiSection(double width, double height)
        {
            double XPos = 0;
            double YPos = 0;
            double BottomPos = 0;

            BaseOffset = 0;
            ComputeScaledLayout(width, height);

            string TextPart;
            double defaultLeft = ToPageX(XPos);
            double defaultTop = ToPageY(YPos);

            StackPanel SectionPanel = new StackPanel();
            // YPos and BottomPos, both 0, serve here as the right and bottom margins.
            SectionPanel.Margin = new Thickness(defaultLeft, defaultTop, YPos, BottomPos);
            double CurPos = height * MaxScale;
            double Scale = ScaleFactor;
            if (ScaleFactor > MaxScale) Scale = MaxScale;
            SectionPanel.Width = width * ScaleFactor;
            SectionPanel.Height = height * MaxScale;

            bodyFontSize = (int)((baseBodySize + Padding) * Scale);
            headerFontSize = (int)(ValueSize * Scale);

            // Body font sizes below 10 become 8, with header size 14. Body sizes above 26 become
            // 26, with header size 36.
            if (bodyFontSize < 10)
            { bodyFontSize = 8; headerFontSize = 14; }
            else if (bodyFontSize > 26) { bodyFontSize = 26; headerFontSize = 36; }

            // This factor scales the gaps and retry steps below. It is MaxScale remapped, not
            // clamped: above 2 it becomes 1.8, below 0.6 it becomes 0.8, so 2.5 gives 1.8 and 0.5
            // gives 0.8.
            double WedaTurnScaleFactor = MaxScale;
            if (WedaTurnScaleFactor > 2) { WedaTurnScaleFactor = 1.8; }
            else if (WedaTurnScaleFactor < 0.6) { WedaTurnScaleFactor = 0.8; }

            TextBox PredBox;
            StackPanel HeadPanel = new StackPanel();
            HeadPanel.HorizontalAlignment = HorizontalAlignment.Center;

            TextBlock HeadPanelTB = new TextBlock();

            HeadPanel = new StackPanel();
            HeadPanel.HorizontalAlignment = HorizontalAlignment.Center;

            double ActualLatVal = 0;
            int intLength = 0;
            int RetryCount = 0;

            HeadPanel = new StackPanel();
            HeadPanel.HorizontalAlignment = HorizontalAlignment.Center;

            HeadPanelTB = new TextBlock();
            HeadPanelTB.FontSize = headerFontSize;
            HeadPanelTB.FontFamily = Fonts.ThemeFontFamily11;
            HeadPanelTB.FontWeight = FontWeights.Bold;
            HeadPanelTB.HorizontalAlignment = HorizontalAlignment.Center;
            HeadPanelTB.Margin = new Thickness(0, 0, 0, 20);
            // The heading text is entry 6 of the expanded "PrnSaiLKHeadStr" template.
            HeadPanelTB.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnSaiLKHeadStr"), ref Resources)[6];
            HeadPanelTB.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            HeadPanelTB.TextAlignment = TextAlignment.Justify;
            HeadPanel.Children.Add(HeadPanelTB);
            SectionPanel.Children.Add(HeadPanel);

            // The heading's height plus its 20-unit bottom margin is taken off the remaining
            // space.
            CurPos -= 20 + headerFontSize;

            LeoCalc.LalKitab LKMod = new LeoCalc.LalKitab();
            // This fills gPredictionText with the reading, and this method then consumes it.
            LKMod.CallGetLkVarshReadingSpl(1, LayoutMode, 15, BaseYear);

            PrintTheme FF = AppSettings.LoadWebThemeStyle();
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1) currentFont = FF.ThemeFontFamily11;
            else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2) currentFont = FF.ThemeFontFamily16;

            // Each pass first closes the page if too little space is left, then measures how much
            // text fits in CurPos.
            while (true)
            {

                // The page is closed when CurPos is below 30 × factor or below 40. With factor
                // 1.8, that means CurPos below 54.
                if (CurPos - 20 * WedaTurnScaleFactor < 10 * WedaTurnScaleFactor || CurPos < 40)
                {
                    fixedPage.Children.Add(SectionPanel);

                    WritePDFDateFooterAndPageNumber(width * ScaleFactor, height, pageCount);

                    // When pages are limited and PageLimit has been reached, the method returns.
                    // The text still in gPredictionText is not placed. Otherwise pageNumber
                    // advances without AddCurrentPage or a label.
                    if (LimitPages)
                    {
                        if (PageLimit == pageNumber)
                            return;
                        else
                            pageNumber++;
                    }
                    else
                    {
                        pageCount++;
                        AddCurrentPage();
                        pageNumber++;
                        // Labels are keyed by pageCount, with the text PageTitle followed by
                        // "-[n]", for example "Title-[3]".
                        PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
                    }

                    // The new page repeats the setup from the top of the method: full height,
                    // recomputed scale, font clamps and factor.
                    RetryCount = 0;
                    CurPos = height * MaxScale;
                    StartPage();
                    WriteStaticGraphCountInfo(canvasWidth, footerOffset);

                    SectionPanel = new StackPanel();
                    SectionPanel.Margin = new Thickness(defaultLeft, defaultTop, YPos, BottomPos);
                    BaseOffset = 0;
                    ComputeScaledLayout(width, height);
                    Scale = ScaleFactor;
                    if (ScaleFactor > MaxScale) Scale = MaxScale;
                    SectionPanel.Width = width * ScaleFactor;
                    SectionPanel.Height = height * MaxScale;

                    bodyFontSize = (int)((baseBodySize + Padding) * Scale);
                    headerFontSize = (int)(ValueSize * Scale);

                    if (bodyFontSize < 10)
                    { bodyFontSize = 8; headerFontSize = 14; }
                    else if (bodyFontSize > 26) { bodyFontSize = 26; headerFontSize = 36; }

                    WedaTurnScaleFactor = MaxScale;
                    if (WedaTurnScaleFactor > 2) { WedaTurnScaleFactor = 1.8; }
                    else if (WedaTurnScaleFactor < 0.6) { WedaTurnScaleFactor = 0.8; }
                }

                // In layout modes 1 and 3 with Scale below 1, the body size is recomputed without
                // Padding and after the clamp. Example: baseBodySize 10 and Scale 0.5 give 7.
                if (LayoutMode == 1 || LayoutMode == 3)
                {
                    if (Scale < 1) { bodyFontSize = (int)(baseBodySize * Scale + 2); }
                }

                // MeasureWrappedText returns the height needed and writes, through TextPart, the
                // part of the text that fits in CurPos.
                ActualLatVal = MeasureWrappedText(width * ScaleFactor, CurPos,
                                        LeoCalc.GlobalFunction.gPredictionText, WedaTurnScaleFactor, out TextPart);

                // A fit is accepted if it leaves at least 20 × factor of space and does not exceed
                // CurPos. Otherwise CurPos shrinks by 40 × factor and the text is measured once
                // more, and that second result is accepted as it is. Example: factor 1, CurPos
                // 500, height 490, retry at 460.
                if (!(CurPos - ActualLatVal < (20 * WedaTurnScaleFactor)) && !(ActualLatVal > CurPos) || RetryCount != 0)
                    break;

                CurPos = CurPos - (40 * WedaTurnScaleFactor);
                RetryCount++;
            }
            RetryCount = 0;
            StackPanel RemBoxPanel = new StackPanel();
            PredBox = new TextBox();
            PredBox.IsReadOnly = true;
            PredBox.Width = SectionPanel.Width;
            // The box height is the measured height. With read-only mode, no scrolling and a white
            // border, it prints as plain text.
            PredBox.Height = ActualLatVal;
            PredBox.TextWrapping = TextWrapping.Wrap;
            PredBox.FontSize = bodyFontSize;
            PredBox.FontFamily = currentFont;
            PredBox.HorizontalAlignment = HorizontalAlignment.Center;
            PredBox.VerticalAlignment = VerticalAlignment.Center;
            PredBox.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            PredBox.Text = TextPart;
            PredBox.TextAlignment = TextAlignment.Justify;
            PredBox.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            PredBox.BorderBrush = System.Windows.Media.Brushes.White;

            RemBoxPanel.Children.Add(PredBox);
            SectionPanel.Children.Add(RemBoxPanel);

            // Each pass removes the placed part from gPredictionText, so the shared field ends
            // empty, or holds the unplaced rest if the page limit stops the method.
            while (true)
            {
                intLength = TextPart.Length;
                LeoCalc.GlobalFunction.gPredictionText = LeoCalc.GlobalFunction.gPredictionText.Substring(intLength);
                if (LeoCalc.GlobalFunction.gPredictionText.Length <= 0) break;

                // The filled panel is attached before the footer is written and the page is
                // advanced, just as in the first loop.
                fixedPage.Children.Add(SectionPanel);

                WritePDFDateFooterAndPageNumber(width * ScaleFactor, height, pageCount);

                if (LimitPages)
                {
                    if (PageLimit == pageNumber)
                        return;
                    else
                        pageNumber++;
                }
                else
                {
                    pageCount++;
                    AddCurrentPage();
                    pageNumber++;
                    PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
                }

                RetryCount = 0;
                CurPos = height * MaxScale;
                StartPage();
                WriteStaticGraphCountInfo(canvasWidth, footerOffset);

                SectionPanel = new StackPanel();
                SectionPanel.Margin = new Thickness(defaultLeft, defaultTop, YPos, BottomPos);
                BaseOffset = 0;
                ComputeScaledLayout(width, height);
                Scale = ScaleFactor;
                if (ScaleFactor > MaxScale) Scale = MaxScale;
                SectionPanel.Width = width * ScaleFactor;
                SectionPanel.Height = height * MaxScale;

                bodyFontSize = (int)((baseBodySize + Padding) * Scale);
                headerFontSize = (int)(ValueSize * Scale);

                if (bodyFontSize < 10)
                { bodyFontSize = 8; headerFontSize = 14; }
                else if (bodyFontSize > 26) { bodyFontSize = 26; headerFontSize = 36; }

                WedaTurnScaleFactor = MaxScale;
                if (WedaTurnScaleFactor > 2) { WedaTurnScaleFactor = 1.8; }
                else if (WedaTurnScaleFactor < 0.6) { WedaTurnScaleFactor = 0.8; }

                if (LayoutMode == 1 || LayoutMode == 3)
                {
                    if (Scale < 1) { bodyFontSize = (int)(baseBodySize * Scale + 2); }
                }

                // The remaining text is measured with the same accept-or-retry-once rule as the
                // first page.
                while (true)
                {
                    ActualLatVal = MeasureWrappedText(width * ScaleFactor, CurPos,
                                                LeoCalc.GlobalFunction.gPredictionText, WedaTurnScaleFactor, out TextPart);

                    if (!(CurPos - ActualLatVal < (20 * WedaTurnScaleFactor)) && !(ActualLatVal > CurPos) || RetryCount != 0)
                        break;

                    CurPos = CurPos - (40 * WedaTurnScaleFactor);
                    RetryCount++;
                }
                RetryCount = 0;
                RemBoxPanel = new StackPanel();
                PredBox = new TextBox();
                PredBox.IsReadOnly = true;
                PredBox.Width = SectionPanel.Width;
                PredBox.Height = ActualLatVal;
                PredBox.TextWrapping = TextWrapping.Wrap;
                PredBox.FontSize = bodyFontSize;
                PredBox.FontFamily = currentFont;
                PredBox.HorizontalAlignment = HorizontalAlignment.Center;
                PredBox.VerticalAlignment = VerticalAlignment.Center;
                PredBox.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
                PredBox.Text = TextPart;
                PredBox.TextAlignment = TextAlignment.Justify;
                PredBox.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                PredBox.BorderBrush = System.Windows.Media.Brushes.White;
                RemBoxPanel.Children.Add(PredBox);
                SectionPanel.Children.Add(RemBoxPanel);
            }
            // The panel holding the last chunk is attached here, after the loop ends because no
            // text is left.
            fixedPage.Children.Add(SectionPanel);
        }

        private void AddLalKitabSpecial(double left, double right, double top, double bottom, double width, double height)
        {
            // The heading is entry 2 of the "LkVarshPredictSpecial" header table, drawn in theme
            // font 09.
            string CenterString = LeoCalc.GlobalFunction.GetTable_Header("LkVarshPredictSpecial", LayoutMode, (Byte)2);
            PrintTheme FF;
            FF = AppSettings.LoadWebThemeStyle();

            DrawCenteredHeading(FF.ThemeFontFamily09, CenterString, left, right, top, bottom, width, height);
        }
        
        private void AddLkVarshReading(double left, double right, double top, double bottom, double width, double height)
        {
            LeoCalc.LalKitab LKMod = new LeoCalc.LalKitab();
            // Fills gPredictionText with the reading requested by argument 14, which the flow
            // below splits and places.
            LKMod.CallGetLkVarshReadingSpl(1, LayoutMode, 14, BaseYear);

            PrintTheme FF = AppSettings.LoadWebThemeStyle();
            // The font is chosen before InitializePage, and it persists in currentFont for the
            // text flow.
            if (LeoCalc.GlobalFunction.PredictionFontFamily == 1)
                currentFont = FF.ThemeFontFamily11;
            else if (LeoCalc.GlobalFunction.PredictionFontFamily == 2)
                currentFont = FF.ThemeFontFamily16;

            InitializePage(left, right, top, bottom, width, height);

            Int32 Str_Start_End_Idx = 0;
            ResetOutput();
            string[] PredictionTextStrs = null;
            String Strpart = "";
            TextPanel = new StackPanel();

            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            {
                string TextPart;
                string BodyTextLineProcess = LeoCalc.GlobalFunction.gPredictionText;
                PredictionTextStrs = BodyTextLineProcess.Split(new string[] { "\r\n" },
                    StringSplitOptions.None);
                for (int j = 0; j < PredictionTextStrs.Length; j++)
                {
                    Strpart = PredictionTextStrs[j];

                    if (overflowState != 0 || PredictionTextStrs[j] != "")
                    {

                        if (Strpart.Length == 0) { blankLineCount++; }

                        // Each line is placed in pieces: what fits is appended and the rest moves
                        // to NewPage. With overflowState 100 and more lines still to come, a page
                        // break also follows a line that is used up.
                        do
                        {
                            if (Strpart.Length > 0) { FitTextLines(width * ScaleFactor, blockHeight, Strpart + "\r\n", LineSpacing, out TextPart, ref overflowState, PredictionTextStrs.Length); }
                            else { TextPart = ""; }

                            Str_Start_End_Idx = TextLayout.AppendFittedText(
                                TextPart, Strpart, currentFont.Source,
                                bodyFontSize, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);

                            Strpart = Strpart.Substring(Str_Start_End_Idx);
                            if (Strpart.Length <= 0 && !(overflowState == 100 && j < PredictionTextStrs.Length - 1)) break;

                            NewPage(left, 0, top, 0, width, height);
                        } while (Strpart.Length > 0);
                    }
                }
            }

            // The last page's text is attached through TextPanel and ContentPanel to fixedPage.
            TextPanel.Children.Add(currentTextBlock);

            ContentPanel.Children.Add(TextPanel);

            fixedPage.Children.Add(ContentPanel);
        }

        /// <summary>
        /// Builds a two-row, two-column table of label and value pairs inside a Viewbox that fills
        /// the scaled region. An optional border surrounds it.
        /// </summary>
        private void AddNumerologyTable(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);

            double defaultLeft = ToPageX(left);
            double defaultTop = ToPageY(top);
            double Scale = ScaleFactor;
            if (ScaleFactor > MaxScale) Scale = MaxScale;

            // The sizes use the capped scale plus Padding, so they stop growing once ScaleFactor
            // passes MaxScale.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * Scale);
            LabelFontSize = (int)((labelBaseSize + Padding) * Scale);
            ValueFontSize = (int)((valueBaseSize + Padding) * Scale);

            Grid Gridball = new Grid();
            Gridball.Width = width * widthScale;
            Gridball.Height = height * heightScale;
            ColumnDefinition MyColumnDef = new ColumnDefinition();
            // The column widths follow the uncapped ScaleFactor. Example: 1.5 gives 135 and 465.
            MyColumnDef.Width = new GridLength(90.0 * ScaleFactor);
            Gridball.ColumnDefinitions.Add(MyColumnDef);
            MyColumnDef = new ColumnDefinition();
            MyColumnDef.Width = new GridLength(310.0 * ScaleFactor);
            Gridball.ColumnDefinitions.Add(MyColumnDef);

            TextBlock LabelBlock;
            int RowPoss = -1;

            Grid TablebannerGrid = new Grid();
            TablebannerGrid.RowDefinitions.Add(new RowDefinition());
            TablebannerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox Gridball1ViewBox = new Viewbox();
            TablebannerGrid.Margin = new Thickness(defaultLeft, defaultTop, right, bottom);
            TablebannerGrid.Width = width * widthScale;
            TablebannerGrid.Height = height * heightScale;
            TablebannerGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(Gridball1ViewBox, 0);
            Grid.SetColumn(Gridball1ViewBox, 0);

            Gridball1ViewBox.HorizontalAlignment = HorizontalAlignment.Left;

            Gridball1ViewBox.Stretch = Stretch.Fill;

            Int16 Mulank = 1; Int16 Bhagyank = 1; Int16 AddsFavor = 1; Int16 Int_1_9 = 1; Int16 OtherSum = 1;
            string FavDay = string.Empty; UInt16[] LabelSMP = null; Int16 NumCenter = 1; Int16 VeryFavor = 1;
            Int16 NameSum = 1; string UnFavor = string.Empty; string DestNo = string.Empty; Int16[] LabelDMP = null;
            LeoCalc.Numerology CalcNumerology = new LeoCalc.Numerology();

            // FillNumerology fills LabelSMP and LabelDMP. The loops below read 8 entries from
            // each, so both arrays must hold at least 8.
            CalcNumerology.FillNumerology(LeoCalc.GlobalFunction.ActiveSet.DOB, LeoCalc.GlobalFunction.ActiveSet.Name, ref Mulank, ref Bhagyank, ref NumCenter,
                ref LabelSMP, ref LabelDMP, ref AddsFavor, ref FavDay, ref VeryFavor, ref NameSum, ref DestNo, ref UnFavor, ref Int_1_9, ref OtherSum);

            string NumString = "";

            // DetailTexts is a shared field. Its entries 0 and 1 become the two row labels.
            DetailTexts = AppSettings.ExpandResourceTemplate(
                Resources.GetString("lNumerologyFavorites"), ref Resources);
            // This loop adds exactly two rows and leaves RowPoss at 1. RowPoss is then reset to 0
            // so the values line up with their labels.
            for (Byte p = 0; p < 2; p++)
            {
                Gridball.RowDefinitions.Add(new RowDefinition());
                RowPoss++;

                LabelBlock = new TextBlock();
                LabelBlock.FontSize = LabelFontSize;
                LabelBlock.FontFamily = Fonts.ThemeFontFamily03;
                LabelBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                LabelBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                LabelBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(LabelBlock, RowPoss);
                Grid.SetColumn(LabelBlock, 0);
                LabelBlock.HorizontalAlignment = HorizontalAlignment.Left;
                LabelBlock.VerticalAlignment = VerticalAlignment.Center;
                LabelBlock.Margin = new Thickness(labelIndent, 0, 0, 0);

                LabelBlock.Text = DetailTexts[p];
                Gridball.Children.Add(LabelBlock);
            }

            NumString = "";
            // The first value row joins the absolute values of the first eight LabelSMP entries
            // with commas. Example: 1…8 gives "1,2,3,4,5,6,7,8".
            for (Byte i = 0; i < 8; i++)
            {
                NumString += System.Convert.ToString(Math.Abs(LabelSMP[i]));
                if (i < 7) NumString += ",";
            }
            RowPoss = 0;
            LabelBlock = new TextBlock();
            LabelBlock.FontSize = ValueFontSize;
            LabelBlock.FontFamily = Fonts.ThemeFontFamily21;
            LabelBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            LabelBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            LabelBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(LabelBlock, RowPoss);
            Grid.SetColumn(LabelBlock, 1);
            LabelBlock.HorizontalAlignment = HorizontalAlignment.Left;
            LabelBlock.VerticalAlignment = VerticalAlignment.Center;
            LabelBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
            LabelBlock.Text = NumString;
            Gridball.Children.Add(LabelBlock);

            NumString = "";
            // The second value row joins the first eight LabelDMP entries without taking absolute
            // values, so negative signs are kept.
            for (Byte i = 0; i < 8; i++)
            {
                NumString += LabelDMP[i].ToString();
                if (i < 7) NumString += ",";
            }
            RowPoss++;
            LabelBlock = new TextBlock();
            LabelBlock.FontSize = ValueFontSize;
            LabelBlock.FontFamily = Fonts.ThemeFontFamily21;
            LabelBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            LabelBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            LabelBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(LabelBlock, RowPoss);
            Grid.SetColumn(LabelBlock, 1);
            LabelBlock.HorizontalAlignment = HorizontalAlignment.Left;
            LabelBlock.VerticalAlignment = VerticalAlignment.Center;
            LabelBlock.Margin = new Thickness(labelIndent, 0, 0, 0);
            LabelBlock.Text = NumString;
            Gridball.Children.Add(LabelBlock);

            Border Outer = new Border();

            // Border thickness, brush and radius are set only when ShowBorder is true. Otherwise
            // the Border still wraps the grid but draws nothing.
            if (ShowBorder == true)
            {
                Outer.BorderThickness = new Thickness(1, 1, 1, 1);
                Outer.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                Outer.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            int NumLeftPadding = 1;
            // With two rows, RowPoss is 1, so AddColumnLines receives 2 and AddDividers receives
            // column 2 and 1.
            AddColumnLines(ref Gridball, 0, RowPoss + 1, NumLeftPadding);
            AddDividers(ref Gridball, 0, NumLeftPadding + 1, RowPoss);
            Outer.Child = Gridball;

            Gridball1ViewBox.Child = Outer;
            TablebannerGrid.Children.Add(Gridball1ViewBox);

            fixedPage.Children.Add(TablebannerGrid);
        }
    }
}
