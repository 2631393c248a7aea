/*
 * Builds parts of a printed report on a WPF fixed page: a Yogini dasha page, a remedies heading,
 * and a gem remedies page in two layouts, one sized by scale factors and one fitted line by line.
 * Each builder sizes itself from the shared scale fields (widthScale, heightScale, ScaleFactor)
 * after ComputeScaledLayout or InitializePage, sets the shared font fields bodyFontSize and
 * fontScale, and adds its finished panel to fixedPage. The text paths share cursor state with
 * FitTextLines and TextLayout.AppendFittedText through CursorLine, overflowState and
 * blankLineCount, and ResetOutput is called before each fresh layout pass. The four
 * ComputeDashaPeriods variants drive a new Dashas calculator through a sequence of CallDashaCalc
 * calls while toggling Dashas.FlagPrint, then pass their final offset to PrintDashaTable.
 */
using System;
using System.Linq;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        void AddYoginiDashaSection(double left, double right, double top, double bottom, double page_width, double page_height)
        {
            // BaseOffset is cleared before the layout is computed, as the gem panel builder below
            // also does.
            BaseOffset = 0;

            ComputeScaledLayout(page_width, page_height);

            // Only left and top are converted to page coordinates; right and bottom go into the
            // margin unconverted.
            double margin_left = ToPageX(left);
            double margin_top = ToPageY(top);

            // Takes the larger axis scale and averages it with 1, so fonts grow half as fast as
            // the page: a scale of 1.4 gives 1.2, and 0.6 gives 0.8.
            double m_fValue = widthScale;
            if (heightScale > widthScale)
            {
                m_fValue = heightScale;
            }

            m_fValue = (m_fValue + 1) / 2;
            fontScale = m_fValue;

            // The size is truncated to an int and then clamped to 10..26. If BaseFontSize +
            // Padding were 14 and the factor 1.2, 16.8 would become 16.
            bodyFontSize = (int)((BaseFontSize + Padding) * m_fValue);

            if (bodyFontSize < 10)
            {
                bodyFontSize = 10;
            }
            else

                if (bodyFontSize > 26)
                {
                    bodyFontSize = 26;
                }

            TextBlock MyTb;

            StackPanel oStackPanel = new StackPanel();
            oStackPanel.Width = page_width * widthScale;
            oStackPanel.Height = page_height * heightScale;
            oStackPanel.Margin = new Thickness(margin_left, margin_top, right, bottom);
            oStackPanel.HorizontalAlignment = HorizontalAlignment.Center;
            oStackPanel.VerticalAlignment = VerticalAlignment.Top;
            oStackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            // Each element of splitLines is one line of the expanded template; only element 0
            // feeds the intro band.
            string[] splitLines = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnYoginiDashaComment"), ref Resources);
            string cmnt = splitLines[0];
            // mh is reused for each band's height: 15% here, and 63% for the closing band.
            double mh = page_height * 0.15 * heightScale;

            StackPanel oStackPanelx = new StackPanel();
            oStackPanelx.Width = page_width * widthScale;
            oStackPanelx.Height = mh;
            oStackPanelx.HorizontalAlignment = HorizontalAlignment.Center;

            MyTb = new TextBlock();
            MyTb.Height = mh;
            MyTb.Width = oStackPanel.Width;
            // Line height scales CursorLine by the same factor as the font, so spacing grows with
            // the text.
            MyTb.LineHeight = CursorLine * m_fValue;
            MyTb.TextWrapping = TextWrapping.Wrap;
            MyTb.FontSize = bodyFontSize;
            MyTb.FontFamily = Fonts.ThemeFontFamily01;
            MyTb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            MyTb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            MyTb.HorizontalAlignment = HorizontalAlignment.Center;
            MyTb.VerticalAlignment = VerticalAlignment.Top;
            MyTb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            MyTb.Text = cmnt;
            MyTb.TextAlignment = TextAlignment.Justify;
            oStackPanelx.Children.Add(MyTb);
            oStackPanel.Children.Add(oStackPanelx);

            // The twelve columns form four label, colon and value triplets. The first three are
            // 45/10/45 in ScaleFactor units, and the last, at columns 9-11, is 45/5/50.
            Grid oGrid1 = new Grid();
            oGrid1.Width = page_width * widthScale;
            ColumnDefinition oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(10 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(10 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(10 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(45 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(5 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            oColumn = new ColumnDefinition();
            oColumn.Width = new GridLength(50 * ScaleFactor);
            oGrid1.ColumnDefinitions.Add(oColumn);
            System.Windows.Controls.TextBlock Txtbox;


            int j = -1;

            // The outer grid holds a Viewbox with Stretch.Fill, so the fixed-width column grid is
            // stretched to fill the 22% band, with no aspect ratio kept.
            Grid oGrid = new Grid();
            oGrid.RowDefinitions.Add(new RowDefinition());
            oGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox oViewbox = new Viewbox();
            oGrid.Width = page_width * widthScale;
            oGrid.Height = page_height * 0.22 * heightScale;

            oGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(oViewbox, 0);
            Grid.SetColumn(oViewbox, 0);
            oViewbox.HorizontalAlignment = HorizontalAlignment.Left;
            oViewbox.Stretch = System.Windows.Media.Stretch.Fill;

            int i;
            int k = -1;

            // Two rows, one for each group of four pairs.
            for (int kx = 0; kx <= 1; kx = kx + 1)
            {
                oGrid1.RowDefinitions.Add(new RowDefinition());
            }

            j = 0;

            for (i = 1; i <= 8; i = i + 1)
            {
                string cmntx = splitLines[i];
                string[] words = cmntx.Split(':');
                k = k + 1;

                Txtbox = new TextBlock();
                Txtbox.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Txtbox.FontSize = bodyFontSize;
                Txtbox.FontFamily = Fonts.ThemeFontFamily05;
                Grid.SetRow(Txtbox, j);
                Grid.SetColumn(Txtbox, k);
                Txtbox.HorizontalAlignment = HorizontalAlignment.Left;
                Txtbox.Margin = new Thickness(2, 0, 0, 0);
                Txtbox.Text = words[0];
                oGrid1.Children.Add(Txtbox);

                k = k + 1;
                Txtbox = new TextBlock();
                Txtbox.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Txtbox.FontSize = bodyFontSize;
                Txtbox.FontFamily = Fonts.ThemeFontFamily21;
                Grid.SetRow(Txtbox, j);
                Grid.SetColumn(Txtbox, k);
                Txtbox.HorizontalAlignment = HorizontalAlignment.Center;
                Txtbox.Text = ":";
                oGrid1.Children.Add(Txtbox);

                k = k + 1;
                Txtbox = new TextBlock();
                Txtbox.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Txtbox.FontSize = bodyFontSize;
                Txtbox.FontFamily = Fonts.ThemeFontFamily05;
                Grid.SetRow(Txtbox, j);
                Grid.SetColumn(Txtbox, k);
                Txtbox.HorizontalAlignment = HorizontalAlignment.Left;
                Txtbox.Text = words[1];
                oGrid1.Children.Add(Txtbox);


                // After the fourth pair, k restarts at -1 and j moves to row 1. Pairs i=1..4 fill
                // row 0, columns 0-11, and i=5..8 fill row 1 the same way.
                if (i == 4)
                {
                    k = -1;
                    j = j + 1;
                }

            }


            oViewbox.Child = oGrid1;

            oGrid.Children.Add(oViewbox);

            oStackPanel.Children.Add(oGrid);

            string strx = "\r\n" + splitLines[9] + "\r\n" + splitLines[10];

            mh = page_height * 0.63 * heightScale;
            oStackPanelx = new StackPanel();
            oStackPanelx.Width = page_width * widthScale;
            oStackPanelx.Height = mh;
            oStackPanelx.HorizontalAlignment = HorizontalAlignment.Center;
            // Output state is reset before fitting, so this band's text starts from a clean
            // cursor.
            ResetOutput();
            currentFont = Fonts.ThemeFontFamily01;

            MyTb = new TextBlock();
            MyTb.Height = mh;
            MyTb.Width = oStackPanel.Width;
            MyTb.TextWrapping = TextWrapping.Wrap;
            MyTb.TextAlignment = TextAlignment.Justify;
            MyTb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            MyTb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            string[] m_text = strx.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string m_txt = "";
            string m_str = "";

            // A blank entry adds to blankLineCount and appends an empty string. A non-blank entry
            // is wrapped by FitTextLines to page_width * ScaleFactor within height mh, and the
            // fitted m_str is then appended to MyTb.
            for (i = 0; i < m_text.Length; i++)
            {
                m_txt = m_text[i];

                if (m_txt.Length == 0)
                    blankLineCount = blankLineCount + 1;

                if (m_txt.Length > 0)
                    FitTextLines(page_width * ScaleFactor, mh, m_txt + "\r\n", LineSpacing, out m_str, ref overflowState, m_text.Length);
                else
                    m_str = "";

                // Line height here is (CursorLine - 4) * fontScale, slightly tighter than the
                // intro band's CursorLine * m_fValue.
                TextLayout.AppendFittedText(m_str, m_txt, Fonts.ThemeFontFamily01.Source, bodyFontSize, (CursorLine - 4) * fontScale, AppSettings.WebTheme.ThemeColor27, MyTb);

            }

            oStackPanelx.Children.Add(MyTb);

            oStackPanel.Children.Add(oStackPanelx);
            fixedPage.Children.Add(oStackPanel);
        }

        /// <summary>
        /// Builds the period data with a fresh Dashas instance, then calls PrintDashaTable once,
        /// passing the layout arguments through unchanged. Each CallDashaCalc overwrites the fields
        /// dashaResults and dashaCount2, so after the loop they hold the last call's output.
        /// </summary>
        private void ComputeDashaPeriods(sbyte offset,
            byte level, int dasha,
            byte selector,
            double left, double right, double top, double bottom, double page_width, double page_height)
        {
            // When activeMode is 3, the global active settings are pointed at ChartSettings before
            // any calculation starts.
            if (activeMode == 3)
            {
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = ChartSettings;
            }

            dashaCalculator = new Dashas();
            dashaIndex = 0;
            Dashas.FlagPrint = true;
            // This first call runs with FlagPrint true, dashaIndex 0 and the passed offset; every
            // call in the loop runs with FlagPrint false.
            dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);

            // Runs dashaCount + 1 times, and never for a negative dashaCount. On the first pass
            // dashaIndex is still 0, so the overload without offset is used; later passes use the
            // offset overload with offset 1.
            for (int Index = 0; Index <= dashaCount; Index++)
            {
                // The loop bound is the field dashaCount, not the dashaCount2 that each call
                // writes.
                Dashas.FlagPrint = false;

                if (dashaIndex == -1)
                {
                    dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                }
                else
                {
                    dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                }

                offset = 1;
                dashaIndex = -1;    //from this record onwards printing will be calculated.
                Dashas.FlagPrint = false;
            }

            // Receives offset as 1 when the loop ran, or the caller's value when it did not.
            PrintDashaTable(offset, level, dasha, selector, left, right, top, bottom, page_width, page_height);

            // FlagPrint is left false once printing is done.
            Dashas.FlagPrint = false;
        }

        /// <summary>
        /// Runs the same steps, in the same order, as ComputeDashaPeriods: the first call with
        /// FlagPrint true and dashaIndex 0, then the loop that switches to offset 1.
        /// </summary>
        private void ComputeDashaPeriodsAlt(sbyte offset,
          byte level, int dasha,
          byte selector,
          double left, double right, double top, double bottom, double page_width, double page_height)
        {

            if (activeMode == 3)
            {
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = ChartSettings;
            }

            dashaCalculator = new Dashas();
            dashaIndex = 0;
            Dashas.FlagPrint = true;
            dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);

            for (int Index = 0; Index <= dashaCount; Index++)
            {
                Dashas.FlagPrint = false;

                if (dashaIndex == -1)
                {
                    dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                }
                else
                {
                    dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                }

                offset = 1;
                dashaIndex = -1;    //from this record onwards printing will be calculated.
                Dashas.FlagPrint = false;
            }

            PrintDashaTable(offset, level, dasha, selector, left, right, top, bottom, page_width, page_height);

            Dashas.FlagPrint = false;
        }

        /// <summary>
        /// Unlike the two methods above, makes no call before the loop and never sets FlagPrint
        /// true. dashaIndex starts at 1, so the first pass uses the overload taking dashaIndex and
        /// the caller's offset, and every later pass sees dashaIndex -1.
        /// </summary>
        private void ComputeDashaPeriodsLoop(sbyte offset,
          byte level, int dasha,
          byte selector,
          double left, double right, double top, double bottom, double page_width, double page_height)
        {

            if (activeMode == 3)
            {
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = ChartSettings;
            }

            dashaCalculator = new Dashas();
            dashaIndex = 1;
            Dashas.FlagPrint = false;

            // For a negative dashaCount the loop runs |dashaCount| + 1 times and leaves offset at
            // -1. Otherwise it runs dashaCount + 1 times and leaves offset at 1. For example,
            // dashaCount -3 gives four passes, and PrintDashaTable receives -1.
            if (dashaCount < 0)
            {
                for (int Index = 0; Index <= Math.Abs(dashaCount); Index++)
                {
                    if (dashaIndex >= 0)
                    {
                        // Reached only on the first pass, with dashaIndex 1 and the caller's
                        // offset.
                        dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else if (dashaIndex == -1)
                    {
                        // Every later pass in the negative branch passes offset -1.
                        dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else
                    {
                        dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                    }
                    offset = -1;
                    dashaIndex = -1;    //from this record onwards printing will be calculated.
                    Dashas.FlagPrint = false;
                }
            }
            else
            {
                for (int Index = 0; Index <= dashaCount; Index++)
                {
                    if (dashaIndex >= 0)
                    {
                        dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else if (dashaIndex == -1)
                    {
                        // Every later pass in this branch passes offset 1.
                        dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else
                    {
                        dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                    }

                    offset = 1;
                    dashaIndex = -1;    //from this record onwards printing will be calculated.
                    Dashas.FlagPrint = false;
                }
            }
            // PrintDashaTable receives offset -1 after the negative branch and 1 after the other.
            PrintDashaTable(offset, level, dasha, selector, left, right, top, bottom, page_width, page_height);
            Dashas.FlagPrint = false;
        }

        /// <summary>
        /// Same steps as ComputeDashaPeriodsLoop, with the same sign split on dashaCount and the
        /// same first-pass use of dashaIndex 1.
        /// </summary>
        private void ComputeDashaPeriodsLoopAlt(sbyte offset,
       byte level, int dasha,
       byte selector,
       double left, double right, double top, double bottom, double page_width, double page_height)
        {

            if (activeMode == 3)
            {
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = ChartSettings;
            }

            dashaCalculator = new Dashas();
            dashaIndex = 1;
            Dashas.FlagPrint = false;

            // dashaCount 2 gives three passes and an offset of 1. dashaCount 0 gives one pass,
            // also ending with 1. dashaCount -1 gives two passes, ending with -1.
            if (dashaCount < 0)
            {
                for (int Index = 0; Index <= Math.Abs(dashaCount); Index++)
                {
                    if (dashaIndex >= 0)
                    {
                        dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else if (dashaIndex == -1)
                    {
                        dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else
                    {
                        dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                    }
                    offset = -1;
                    dashaIndex = -1;    //from this record onwards printing will be calculated.
                    Dashas.FlagPrint = false;
                }
            }
            else
            {
                for (int Index = 0; Index <= dashaCount; Index++)
                {
                    if (dashaIndex >= 0)
                    {
                        dashaCalculator.CallDashaCalc(dashaIndex, offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else if (dashaIndex == -1)
                    {
                        dashaCalculator.CallDashaCalc(offset, level, dasha, out dashaResults, out dashaCount2);
                    }
                    else
                    {
                        dashaCalculator.CallDashaCalc(level, dasha, out dashaResults, out dashaCount2);
                    }

                    offset = 1;
                    dashaIndex = -1;    //from this record onwards printing will be calculated.
                    Dashas.FlagPrint = false;
                }
            }
            PrintDashaTable(offset, level, dasha, selector, left, right, top, bottom, page_width, page_height);
            Dashas.FlagPrint = false;
        }


        /// <summary>
        /// Passes the first expanded line of the RemediesOptNm template, with the given margins and
        /// page size, to DrawCenteredHeading.
        /// </summary>
        void AddRemediesSection(double left, double right, double top, double bottom, double page_width, double page_height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("RemediesOptNm"), ref Resources)[0],
                                left, right, top, bottom, page_width, page_height);

        }

        /// <summary>
        /// Lays out the remedies heading above the gem text from the page origin: left, top and
        /// bottom are fixed at 0, and the right margin is also taken from top. The font factor is
        /// ScaleFactor capped at MaxScale, not the larger axis scale. The panel gets a width but no
        /// fixed height.
        /// </summary>
        void AddGemRemediesPanel(double page_width, double page_height)
        {
            double left = 0;
            double top = 0;
            double bottom = 0;
            BaseOffset = 0;
            ComputeScaledLayout(page_width, page_height);
            double margin_left = ToPageX(left);
            double margin_top = ToPageY(top);
            StackPanel oStackPanel = new StackPanel();
            oStackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;
            oStackPanel.Margin = new Thickness(margin_left, margin_top, top, bottom);

            // If ScaleFactor were 2 and MaxScale 1.5, the factor would become 1.5 and then, after
            // averaging with 1, 1.25.
            double m_fValue = ScaleFactor;

            if (ScaleFactor > MaxScale)
            {
                m_fValue = MaxScale;
            }

            m_fValue = (m_fValue + 1) / 2;
            fontScale = m_fValue;
            oStackPanel.Width = page_width * widthScale;
            bodyFontSize = (int)((baseTitleSize + Padding) * m_fValue);
            headerFontSize = (int)(ValueSize * m_fValue);
            // The clamps also overwrite headerFontSize, with 14 at the low end and 36 at the high
            // end. Between them, headerFontSize stays ValueSize times the factor, unclamped.
            if (bodyFontSize < 10)
            {
                bodyFontSize = 10;
                headerFontSize = 14;
            }
            else

                 if (bodyFontSize > 26)
            {
                bodyFontSize = 26;
                headerFontSize = 36;
            }

            // The heading uses the same template line that AddRemediesSection draws.
            string m_HeaderRemedies = AppSettings.ExpandResourceTemplate(Resources.GetString("RemediesOptNm"), ref Resources)[0];

            StackPanel oStackPanelx = new StackPanel();

            TextBlock MyTb = new TextBlock();
            MyTb.FontSize = headerFontSize;
            MyTb.FontFamily = Fonts.ThemeFontFamily11;
            MyTb.FontWeight = FontWeights.Bold;
            MyTb.HorizontalAlignment = HorizontalAlignment.Center;
            MyTb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            MyTb.Margin = new Thickness(0, 0, 0, 5);
            MyTb.Text = m_HeaderRemedies;
            MyTb.TextAlignment = TextAlignment.Justify;
            oStackPanelx.Children.Add(MyTb);

            oStackPanel.Children.Add(oStackPanelx);

            string m_GemText = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnGemRemedie"), ref Resources)[0];
            currentFont = Fonts.ThemeFontFamily11;
            // The default line height is CursorLine scaled by the font factor set above.
            double m_LineHeight = CursorLine * fontScale;
            // An inline <LineHeight=NN> tag overrides the line height. The two characters after
            // the 12-character prefix are parsed, so <LineHeight=24> gives 24, and Convert.ToInt32
            // throws if they are not digits. The tag is then removed by rebuilding it from the
            // parsed number.
            if (m_GemText.Contains("<LineHeight="))
            {
                m_LineHeight = Convert.ToInt32(m_GemText.Substring(m_GemText.IndexOf("<LineHeight=") + 12, 2));
                m_GemText = m_GemText.Replace("<LineHeight=" + m_LineHeight + ">", "");
            }

            oStackPanelx = new StackPanel();
            oStackPanelx.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            // The whole gem text goes into one wrapping, justified block as wide as the outer
            // panel.
            TextBlock gemTb = new TextBlock();
            gemTb.Width = oStackPanel.Width;
            gemTb.LineHeight = m_LineHeight;
            gemTb.TextWrapping = TextWrapping.Wrap;
            gemTb.FontSize = bodyFontSize;
            gemTb.FontFamily = Fonts.ThemeFontFamily11;
            gemTb.HorizontalAlignment = HorizontalAlignment.Center;
            gemTb.VerticalAlignment = VerticalAlignment.Center;
            gemTb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            gemTb.Text = m_GemText;
            gemTb.TextAlignment = TextAlignment.Justify;
            oStackPanelx.Children.Add(gemTb);

            oStackPanel.Children.Add(oStackPanelx);
            fixedPage.Children.Add(oStackPanel);
            return;
        }

        /// <summary>
        /// Fits the gem text into the content block by adjusting CursorLine, which sets the line
        /// height, in a trial pass. It then renders the text in a second pass at the settled value
        /// and sets CursorLine back to 22. Only the second pass's TextBlock reaches ContentPanel
        /// and fixedPage.
        /// </summary>
        void AddGemRemediesText(double left, double right, double top, double bottom, double page_width, double page_height)
        {
            // ContentPanel.Width and blockHeight are read below, after this call.
            InitializePage(left, right, top, bottom, page_width, page_height);
            //============================================
            string copyText = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnGemRemedie"), ref Resources)[0];
            //============================================
            currentFont = Fonts.ThemeFontFamily02;
            ResetOutput();
            //============================================
            string wrkText = copyText;
            // Each CRLF-separated element is laid out on its own through FitTextLines and
            // AppendFittedText.
            string[] wrkLine = wrkText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string g_cpy = "";
            //============================================
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle02);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle02);
            int iRecLen = 0;
            double wrkHt = 0;
            bool redoFlotaling = false;
            // The trial loop first shrinks: whenever a line is not fully consumed, CursorLine
            // drops by 1 and the pass restarts. Once a pass fits with more than 30 units spare,
            // CursorLine grows by 1 and the pass is retried. The first overflow after growing
            // steps back by 1 and sets overflowState to 100, ending the loop. For example, a fit
            // at 22 with 50 spare tries 23, and if 23 overflows, it settles back at 22.
            while (true)
            {
                for (int lnNo = 0; lnNo < wrkLine.Length; lnNo++)
                {
                    copyText = wrkLine[lnNo];
                    // Empty lines are skipped while overflowState is 0. Otherwise they count as
                    // blank and append an empty string.
                    if (!(overflowState == 0 && wrkLine[lnNo] == ""))
                    {
                        if (copyText.Length == 0)
                            blankLineCount = blankLineCount + 1;


                        if (copyText.Length > 0)
                        {
                            wrkHt = FitTextLines(page_width * ScaleFactor, blockHeight, copyText + "\r\n", LineSpacing, out g_cpy, ref overflowState, wrkLine.Length);
                        }
                        else
                            g_cpy = "";

                        // AppendFittedText returns how many characters of the line it placed; what
                        // is left after the Substring did not fit.
                        iRecLen = TextLayout.AppendFittedText(g_cpy, copyText, currentFont.Source, WrapStart, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                        copyText = copyText.Substring(iRecLen);
                        if (copyText.Length > 0)
                        {
                            // Overflow after a growth step ends the pass at the previous, fitting
                            // line height, and the 100 marker keeps the outer loop from growing
                            // again.
                            if (redoFlotaling == true) { CursorLine -= 1; overflowState = 100; break; }
                            CursorLine -= 1;
                            lnNo = -1;
                            ResetOutput();
                        }
                    }
                }
                //-->when line is too long
                if (wrkHt < blockHeight - 30 && overflowState != 100)
                {
                    redoFlotaling = true;
                    CursorLine += 1;
                    ResetOutput();


                }
                else
                    break;
            }
            // Output state is reset so the final pass does not continue from the trial pass's
            // cursor.
            ResetOutput();

            //=====================================
            TextPanel = new StackPanel();
            // A fresh panel and TextBlock replace the trial ones, so only this pass's text is
            // shown.
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle02);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle02);
            // Repeats the trial pass's per-line steps once, at the settled CursorLine, with no
            // retry.
            for (int lnNo = 0; lnNo < wrkLine.Length; lnNo++)
            {
                copyText = wrkLine[lnNo];
                if (!(overflowState == 0 && wrkLine[lnNo] == ""))
                {
                    if (copyText.Length == 0)
                        blankLineCount = blankLineCount + 1;


                    if (copyText.Length > 0)
                    {
                        wrkHt = FitTextLines(page_width * ScaleFactor, blockHeight, copyText + "\r\n", LineSpacing, out g_cpy, ref overflowState, wrkLine.Length);
                    }
                    else
                        g_cpy = "";

                    iRecLen = TextLayout.AppendFittedText(g_cpy, copyText, currentFont.Source, WrapStart, CursorLine * fontScale, AppSettings.WebTheme.ThemeColor27, currentTextBlock);
                    copyText = copyText.Substring(iRecLen);
                }
            }

            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
            // Restores CursorLine to 22 so the next section starts from that value, not from the
            // one this method settled on.
            CursorLine = 22;
        }
    }
}
