/*
 * Renders dasha periods as a two-column WPF grid from the flat double array that
 * LeoCalc.Dashas.CallDashaCalc returns. A calculation entry point fills dashaValues and
 * dashaCount. Then RenderDashas (DisplayTheme, theme sizes) or RenderDashasBrief (WebTheme,
 * configurable sizes) formats even slots 20–44 as dates, odd slots 21–43 as lord indices, and
 * slots 6–8 and 14–18 as a header. LoadLanguageResources must run first, because it builds theme
 * and every name table the renderers index. The text helpers share these fields, so calling them
 * overwrites layoutMode, selectedDasha and the calculated values that later renders use.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Documents;
using LeoCalc;
using System.Resources;

namespace SolvoTix
{
    public sealed partial class LeoDashaDisplay : UserControl
    {
        /// <summary>
        /// Calculator whose CallDashaCalc overloads fill dashaValues and dashaCount. It is created
        /// once in the constructor and reused by every calculation.
        /// </summary>
        LeoCalc.Dashas dashaCalculator;
        /// <summary>
        /// Picks the CallDashaCalc overload: 0, 1 and 2 each have their own call, and any other
        /// value takes the shortest overload.
        /// </summary>
        short dashaType;
        /// <summary>
        /// Passed only to the dashaType 2 overload of CallDashaCalc.
        /// </summary>
        LeoCalc.DtType dateType;
        /// <summary>
        /// Result array from CallDashaCalc. Header values sit at 6–8 and 14–18, dates at even
        /// indices 20–44 and lord indices at odd indices 21–43. It stays null until a calculation
        /// assigns it.
        /// </summary>
        Double[] dashaValues;
        SByte dashaOffset;
        /// <summary>
        /// Dasha system shown. 7 selects yogini names, 8 and 9 rasi names, and any other value
        /// planet names. 8 and 11 also change how many listing rows appear, and 11 suppresses the
        /// layout 1 numeric header.
        /// </summary>
        int selectedDasha;
        /// <summary>
        /// Sub-period count reported by the calculator; each listing loop stops once its 1-based
        /// counter passes it.
        /// </summary>
        int dashaCount;
        /// <summary>
        /// When false, the four Add…GridLines methods return without adding anything. The brief
        /// renderer's two header borders are drawn either way.
        /// </summary>
        Boolean gridLinesEnabled;
        /// <summary>
        /// Left and right margins of each listing cell. They are read at render time, so a change
        /// shows only after the next render.
        /// </summary>
        Double leftMargin, rightMargin;
        /// <summary>
        /// Lord names indexed by the lord numbers stored in dashaValues. The planet branch fills
        /// slots 0–12, the rasi branch 1–12 and the yogini branch only 1–8.
        /// </summary>
        string[] lordNames = new string[13];
        /// <summary>
        /// Used only by RenderDashasBrief. Listing rows always take the '3' name tables from here,
        /// while lordNames may hold other tables for the header.
        /// </summary>
        string[] listLordNames = new string[13];
        /// <summary>
        /// Thirteen formatted dates, with periodDates[k] taken from dashaValues[20 + 2k];
        /// periodTimes holds the matching times at the same index.
        /// </summary>
        string[] periodDates = new string[13];
        string[] periodTimes = new string[13];
        /// <summary>
        /// Layout code. 1 gives the numeric header, 3–5 join two to four lord names in the header,
        /// and values above 3 add times to every date. It starts at 2.
        /// </summary>
        byte layoutMode = 2;
        byte packageType;
        /// <summary>
        /// Name tables filled by LoadResourceArrays from the current resourceManager; all are null
        /// until a language has been loaded.
        /// </summary>
        string[] planetNames, planetNames3, planetNames2, rasiNames3, rasiNames, yoginiNames, yoginiNames1, dashaLabels;
        /// <summary>
        /// languageId picks the resource language and font scheme, and it shrinks fonts by 3 except
        /// for 0 and 11. calcMode 0 makes the render entry points recalculate; any other value
        /// reuses the last results.
        /// </summary>
        byte languageId, calcMode;
        /// <summary>
        /// Used only by RenderDashasBrief: primary for names and labels, secondary for numbers and
        /// dates. Both default to 12.
        /// </summary>
        int primaryFontSize = 12, secondaryFontSize = 12;
        /// <summary>
        /// Fonts and sizes built by LoadLanguageResources; every renderer dereferences it.
        /// </summary>
        PrintTheme theme;
        ResourceManager resourceManager;
        /// <summary>
        /// Only creates the calculator. No language, theme or name table is loaded here, so
        /// SetLanguageId or a text helper must run before any render.
        /// </summary>
        public LeoDashaDisplay()
        {
            InitializeComponent();
            dashaCalculator = new LeoCalc.Dashas();
        }
        public LeoCalc.DtType GetDateType()
        {
            return dateType;
        }
        public void SetDateType(LeoCalc.DtType value)
        {
            dateType = value;
        }
        /// <summary>
        /// With calcMode 0 this recalculates, choosing the overload by dashaType, and then redraws
        /// the full grid. With any other calcMode it redraws from whatever dashaValues and
        /// dashaCount already hold, so those must have been filled earlier.
        /// </summary>
        public void CalculateAndRenderDashas()
        {
            if (calcMode == 0)
            {
                if (dashaType == 1)
                {
                    dashaCalculator.CallDashaCalc(dashaType, dashaOffset, layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
                else if (dashaType == 2)
                {
                    // Only this overload takes dateType, and it passes both results by ref, so the
                    // arrays already held go in as well as come back out.
                    dashaCalculator.CallDashaCalc(dateType, dashaType, dashaOffset, layoutMode, selectedDasha, ref dashaValues, ref dashaCount);
                }
                else if (dashaType == 0)
                {
                    dashaCalculator.CallDashaCalc(dashaOffset, layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
                else
                {
                    dashaCalculator.CallDashaCalc(layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
            }
            RenderDashas();
        }
        /// <summary>
        /// Same dispatch as CalculateAndRenderDashas, but it feeds RenderDashasBrief. It has no
        /// dashaType 2 case, so type 2 falls through to the shortest overload here.
        /// </summary>
        public void CalculateAndRenderDashasBrief()
        {
            if (calcMode == 0)
            {
                if (dashaType == 1)
                {
                    dashaCalculator.CallDashaCalc(dashaType, dashaOffset, layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
                else if (dashaType == 0)
                {
                    dashaCalculator.CallDashaCalc(dashaOffset, layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
                else
                {
                    dashaCalculator.CallDashaCalc(layoutMode, selectedDasha, out dashaValues, out dashaCount);
                }
            }
            RenderDashasBrief();
        }
        /// <summary>
        /// Turns one calculated value into date and time strings. The exact value -9.999999999E+09
        /// is special-cased: it yields the fixed strings 00/00/0000 and 00:00 without calling
        /// ConvertDateTime.
        /// </summary>
        internal void FormatDateTime(Double value, out string date, out string time)
        {           
            if (value == -9.999999999E+09)
            {
                date = "00/00/0000";
                time = "00:00";
                return;
            }
            ConvertDateTime(value, out date, out time);
        }
        /// <summary>
        /// DtType and TmType each parse the same number and format their own half, so the date and
        /// the time always come from one value.
        /// </summary>
        void ConvertDateTime(Double value, out string date, out string time)
        {
            LeoCalc.DtType dateValue = new LeoCalc.DtType();
            LeoCalc.TmType timeValue = new LeoCalc.TmType();
            dateValue.NumToDateType(value);
            timeValue.NumToTimeType(value);
            date = dateValue.DateToStr();
            time = timeValue.TimeToStr();
        }
        /// <summary>
        /// Clears dashaGrid and rebuilds it. Row 0 holds the header, row 1 the start date and row 2
        /// the end date. Each later row holds a sub-period, with the lord in column 0 and its date
        /// in column 1. Separators go under rows 0 and 2, and grid lines are optional. dashaValues,
        /// the name tables and theme must be loaded first.
        /// </summary>
        void RenderDashas()
        {
            int num3;
            // Overwritten below by the language-dependent size before its first use.
            num3 = 12;

            // Children and row definitions are both cleared; otherwise each call would stack new
            // rows after the previous render's rows.
            dashaGrid.Children.Clear();
            dashaGrid.RowDefinitions.Clear();
            Border textBlock;
            // This header TextBlock collects several Runs before it is placed in row 0.
            TextBlock textB = new TextBlock();
            // row starts at -1 so the first increment puts the header in row 0.
            int row = -1;
            int num2;
            int num = 0;
            // Formats the 13 even slots 20, 22, …, 44 into index 0..12 of periodDates and
            // periodTimes; for example, slot 24 lands at index 2.
            num2 = 20;
            while (num2 <= 44)
            {
                FormatDateTime(dashaValues[num2], out periodDates[num], out periodTimes[num]);
                num++;
                num2 += 2;
            }
            // The do-while tests num2++ < 8 after its body, so the body runs for num2 = 1 through
            // 8 and copies yoginiNames[0..7] into lordNames[1..8]. The rasi branch likewise covers
            // 1–12, and the planet branch covers 0–12 with no shift.
            if (selectedDasha == 7)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = yoginiNames[num2 - 1];
                }
                while (num2++ < 8);
            }
            else if (selectedDasha > 7 && selectedDasha < 10)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = rasiNames3[num2 - 1];
                }
                while (num2++ < 12);
            }
            else
            {
                num2 = 0;
                do
                {
                    lordNames[num2] = planetNames3[num2];
                }
                while (num2++ < 12);
            }

            // English (0) and Spanish (11) keep ThemeFontSize08; other languages use it minus 3,
            // so 14 becomes 11.
            if (languageId == 0 || languageId == 11)
            {
                num3 = (int)theme.ThemeFontSize08;
            }
            else
            {
                num3 = (int)(theme.ThemeFontSize08 - 3);
            }
            Run run4;
            string str = "";
            GridSplitter splitter;
            int num4;
            // Layout 1 header, skipped for dasha 11. It shows the lord name from slot 14, then the
            // values in slots 6, 7 and 8, each followed by dashaLabels[1], [2] and [3]. Names and
            // labels use family 08; numbers use family 21 at the language-adjusted size.
            if (layoutMode == 1 && selectedDasha != 11)
            {
                // The double in slot 14 is cast to an int index, so it must fall inside the range
                // the chosen branch filled in lordNames.
                num2 = (int)dashaValues[14];
                str = lordNames[num2];
                str += (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = theme.ThemeFontSize08;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                // Concatenating a double with a string uses the double's default ToString, so the
                // number appears with the current culture's formatting.
                str = dashaValues[6] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
               run4.FontSize = (double)num3;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                str = dashaLabels[1] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = theme.ThemeFontSize08;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                str = dashaValues[7] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
                run4.FontSize = (double)num3;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                str = dashaLabels[2] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = theme.ThemeFontSize08;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                str = dashaValues[8] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
                run4.FontSize = (double)num3;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);

                str = dashaLabels[3];
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = theme.ThemeFontSize08;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);
            }
            else
            {
                // Other layouts, and dasha 11, show lord names joined by '-'. Layout 3 uses slots
                // 15–16, 4 uses 15–17, 5 uses 15–18, and any other layout uses only slot 15. Every
                // path replaces the initial '-'.
                str = "-";
                switch (layoutMode)
                {
                    case 3:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]];
                        break;
                    case 4:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]] + "-" + lordNames[(int)dashaValues[17]];
                        break;
                    case 5:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]] + "-" + lordNames[(int)dashaValues[17]] + "-" + lordNames[(int)dashaValues[18]];
                        break;
                    default:
                        str = lordNames[(int)dashaValues[15]];
                        break;
                }
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = theme.ThemeFontSize08;
                run4.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.Inlines.Add(run4);
            }

            // The header is wrapped in a hand-cursor Border spanning both columns; its Tag holds
            // the 1-based row number, as every Border below does.
            dashaGrid.RowDefinitions.Add(new RowDefinition());
            row += 1;

            textBlock = new Border();
            textBlock.Cursor = Cursors.Hand;
            textBlock.Tag = row + 1;
            Grid.SetRow(textBlock, row);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 2);
            textB.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.Child = textB;
            dashaGrid.Children.Add(textBlock);
            // A 0.5-high GridSplitter, bottom-aligned in the header row, draws a thin line under
            // the header.
            splitter = new GridSplitter();
            splitter.Height = 0.5;
            splitter.Background = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor31);
            splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
            splitter.VerticalAlignment = VerticalAlignment.Bottom;
            
            Grid.SetRow(splitter, row);
            Grid.SetColumn(splitter, 0);
            Grid.SetColumnSpan(splitter, 2);
            dashaGrid.Children.Add(splitter);
            
            // num4 limits the listing and picks the end date. It is dashaCount normally, 12 for
            // dasha 8, and 3 for dasha 11 outside layout 1.
            num4 = dashaCount;
            if (selectedDasha == 8)
            {
                num4 = 12;
            }
            else if (selectedDasha == 11 && layoutMode > 1)
            {
                num4 = 3;
            }
            // Layouts up to 3 show dates only; higher layouts append the time. Row 1 shows
            // periodDates[0] and row 2 shows periodDates[num4]; for example, num4 = 9 gives the
            // date from slot 38.
            if (layoutMode <= 3)
            {
                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textB = new TextBlock();
                textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textBlock = new Border();
                textBlock.Cursor = Cursors.Hand;
                textBlock.Tag = row + 1;
                textB.FontSize = num3;
                textB.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textB.HorizontalAlignment = HorizontalAlignment.Center;

                textB.Text = periodDates[0];
                textBlock.Child = textB;
                dashaGrid.Children.Add(textBlock);
                

                
                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textB = new TextBlock();
                textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textBlock = new Border();
                textBlock.Cursor = Cursors.Hand;
                textBlock.Tag = row + 1;
                textB.FontSize = num3;
                textB.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textB.HorizontalAlignment = HorizontalAlignment.Center;

                textB.Text = periodDates[num4];
                // A bottom margin of 2 leaves space above the separator drawn under row 2.
                textB.Margin = new Thickness(0, 0, 0, 2);
                textBlock.Child = textB;
                dashaGrid.Children.Add(textBlock);

            }
            else {
                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textB = new TextBlock();
                textB.HorizontalAlignment = HorizontalAlignment.Center;
                textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textBlock = new Border();
                textBlock.Cursor = Cursors.Hand;
                textBlock.Tag = row + 1;
                textB.FontSize = num3;
                textB.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);

                textB.Text = periodDates[0] + " " + periodTimes[0];
                textBlock.Child = textB;
                dashaGrid.Children.Add(textBlock);

                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textB = new TextBlock();
                textB.HorizontalAlignment = HorizontalAlignment.Center;
                textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor03);
                textB.FontSize = num3;
                textB.FontFamily = theme.ThemeFontFamily21;
                textBlock = new Border();
                textBlock.Cursor = Cursors.Hand;
                textBlock.Tag = row + 1;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);

                textB.Text = periodDates[num4] + " " + periodTimes[num4];
                textB.Margin = new Thickness(0, 0, 0, 2);
                textBlock.Child = textB;
                dashaGrid.Children.Add(textBlock);
            }
            splitter = new GridSplitter();
            splitter.Height = 0.5;
            splitter.Background = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor31);
            splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
            splitter.VerticalAlignment = VerticalAlignment.Bottom;
            Grid.SetRow(splitter, row);
            Grid.SetColumn(splitter, 0);
            Grid.SetColumnSpan(splitter, 2);
            dashaGrid.Children.Add(splitter);
            // num restarts at 1 because periodDates[0] was shown above as the start. Listing row k
            // pairs lord slot 19 + 2k with periodDates[k].
            num = 1;
            
            // Listing dates use ThemeFontSize05, with the same minus-3 rule for languages other
            // than 0 and 11.
            if (languageId == 0 || languageId == 11)
            {
                num3 = (int)theme.ThemeFontSize05;
            }
            else
            {
                num3 = (int)(theme.ThemeFontSize05 - 3);
            }
            
            // Lists at most 12 sub-periods, from odd slots 21 to 43. For example, with dashaCount
            // = 9 and num4 = 9 the rows cover num 1–9. After the ninth row num becomes 10, and the
            // loop breaks before num2 advances.
            num2 = 21;
            while (num2 <= 43)
            {                
                if (layoutMode <= 3)
                {
                    dashaGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    textB = new TextBlock();
                    textB.HorizontalAlignment = HorizontalAlignment.Left;
                    textB.VerticalAlignment = VerticalAlignment.Center;
                    textB.Margin = new Thickness(leftMargin, 0, rightMargin, 0);
                    textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor05);
                    textB.FontSize = theme.ThemeFontSize03;
                    textB.FontFamily = theme.ThemeFontFamily03;
                    textBlock = new Border();
                    textBlock.Cursor = Cursors.Hand;
                    textBlock.Tag = row + 1;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 0);
                    // The lord name goes left-aligned in column 0 with family and size 03. The
                    // slot value must be a valid lordNames index for the chosen system.
                    textB.Text = lordNames[(int)dashaValues[num2]];
                    textBlock.Child = textB;
                    dashaGrid.Children.Add(textBlock);

                    textB = new TextBlock();
                    textB.HorizontalAlignment = HorizontalAlignment.Right;
                    textB.VerticalAlignment = VerticalAlignment.Center;
                    textB.Margin = new Thickness(leftMargin, 0, rightMargin, 0);
                    textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor10);
                    textB.FontSize = num3;
                    textB.FontFamily = theme.ThemeFontFamily21;
                    textBlock = new Border();
                    textBlock.Cursor = Cursors.Hand;
                    textBlock.Tag = row + 1;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 1);
                    // The date goes right-aligned in column 1 at the listing size computed above.
                    textB.Text = periodDates[num];
                    textBlock.Child = textB;
                    dashaGrid.Children.Add(textBlock);
                }
                else
                {
                    dashaGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    textB = new TextBlock();
                    textB.HorizontalAlignment = HorizontalAlignment.Left;
                    textB.VerticalAlignment = VerticalAlignment.Center;
                    textB.Margin = new Thickness(leftMargin, 0, rightMargin, 0);
                    textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor05);
                    textB.FontSize = theme.ThemeFontSize03;
                    textB.FontFamily = theme.ThemeFontFamily03;
                    textBlock = new Border();
                    textBlock.Cursor = Cursors.Hand;
                    textBlock.Tag = row + 1;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 0);
                    textB.Text = lordNames[(int)dashaValues[num2]];
                    textBlock.Child = textB;
                    dashaGrid.Children.Add(textBlock);

                    textB = new TextBlock();
                    textB.HorizontalAlignment = HorizontalAlignment.Right;
                    textB.VerticalAlignment = VerticalAlignment.Center;
                    textB.Margin = new Thickness(leftMargin, 0, rightMargin, 0);
                    textB.Foreground = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor10);
                    textB.FontSize = num3;
                    textB.FontFamily = theme.ThemeFontFamily21;
                    textBlock = new Border();
                    textBlock.Cursor = Cursors.Hand;
                    textBlock.Tag = row + 1;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 1);
                    textB.Text = periodDates[num] + " " + periodTimes[num];
                    textBlock.Child = textB;
                    dashaGrid.Children.Add(textBlock);
                }                
                
                num += 1;
                // Stops at the smaller of dashaCount and num4; otherwise the while condition caps
                // the listing at 12 rows.
                if (num > dashaCount || num > num4)
                {
                    break;
                }
                num2 += 2;                                
            }

            #region Grid Line

            // The listing starts at grid row 3. With start = 1, AddDisplayVerticalGridLines draws
            // one line at the right of column 0, from row 3 spanning row + 1 rows.
            // AddDisplayHorizontalGridLines draws bottom lines across both columns for rows 3 to
            // row - 1, so the last row gets none. Both do nothing unless gridLinesEnabled is set.
            int start = 1;
            AddDisplayVerticalGridLines(ref dashaGrid, 3, row + 1, start);
            AddDisplayHorizontalGridLines(ref dashaGrid, 3, start + 1, row);
            
            #endregion

        }

        /// <summary>
        /// Compact form of the same grid for the web theme. Fonts come from primaryFontSize and
        /// secondaryFontSize, and TextBlocks go straight into the grid without Border wrappers,
        /// cursors or tags. The header lord may come from a different name table than the listing
        /// rows.
        /// </summary>
        void RenderDashasBrief()
        {
            dashaGrid.Children.Clear();
            dashaGrid.RowDefinitions.Clear();
            TextBlock textBlock = new TextBlock();
            int row = -1;
            int num2;
            int num = 0;
            num2 = 20;
            while (num2 <= 44)
            {
                FormatDateTime(this.dashaValues[num2], out this.periodDates[num], out this.periodTimes[num]);
                num++;
                num2 += 2;
            }
            // Each branch fills listLordNames from the '3' tables. It fills lordNames from
            // planetNames, rasiNames or yoginiNames1 when layoutMode is below 3, and otherwise
            // from the same tables as the list. Index ranges match RenderDashas: 1–8, 1–12 and
            // 0–12.
            if (this.selectedDasha == 7)
            {
                num2 = 1;
                do
                {
                    this.listLordNames[num2] = this.yoginiNames[num2 - 1];
                    if (this.layoutMode < 3)
                    {
                        this.lordNames[num2] = this.yoginiNames1[num2 - 1];
                    }
                    else
                    {
                        this.lordNames[num2] = this.yoginiNames[num2 - 1];
                    }
                }
                while (num2++ < 8);
            }
            else if (this.selectedDasha > 7 && this.selectedDasha < 10)
            {
                num2 = 1;
                do
                {
                    this.listLordNames[num2] = this.rasiNames3[num2 - 1];
                    if (this.layoutMode < 3)
                    {
                        this.lordNames[num2] = this.rasiNames[num2 - 1];
                    }
                    else
                    {
                        this.lordNames[num2] = this.rasiNames3[num2 - 1];
                    }
                }
                while (num2++ < 12);
            }
            else
            {
                num2 = 0;
                do
                {
                    this.listLordNames[num2] = this.planetNames3[num2];
                    if (this.layoutMode < 3)
                    {
                        this.lordNames[num2] = this.planetNames[num2];
                    }
                    else
                    {
                        this.lordNames[num2] = this.planetNames3[num2];
                    }
                }
                while (num2++ < 12);
            }

            Run run4;
            string str = "";
            // Same header content as RenderDashas. Names and labels use primaryFontSize, numbers
            // use secondaryFontSize, and all are drawn in WebTheme.ThemeColor03.
            if (layoutMode == 1 && selectedDasha != 11)
            {
                num2 = (int)dashaValues[14];
                str = lordNames[num2];
                str += (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = (double)primaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaValues[6] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
                run4.FontSize = (double)secondaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaLabels[1] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = (double)primaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaValues[7] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
               run4.FontSize = (double)secondaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaLabels[2] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = (double)primaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaValues[8] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = str;
                run4.FontSize = (double)secondaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);

                str = dashaLabels[3];
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = (double)primaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);
            }
            else
            {
                str = "-";
                switch (layoutMode)
                {
                    case 3:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]];
                        break;
                    case 4:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]] + "-" + lordNames[(int)dashaValues[17]];
                        break;
                    case 5:
                        str = lordNames[(int)dashaValues[15]] + "-" + lordNames[(int)dashaValues[16]] + "-" + lordNames[(int)dashaValues[17]] + "-" + lordNames[(int)dashaValues[18]];
                        break;
                    default:
                        str = lordNames[(int)dashaValues[15]];
                        break;
                }
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily08;
                run4.Text = str;
                run4.FontSize = (double)primaryFontSize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Inlines.Add(run4);
            }

            // The header TextBlock itself goes into row 0, centered, with a bottom margin of 2.
            dashaGrid.RowDefinitions.Add(new RowDefinition());
            row += 1;
            Grid.SetRow(textBlock, row);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 2);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(0, 0, 0, 2);
            dashaGrid.Children.Add(textBlock);

            // Same row-limit rules as RenderDashas: dashaCount, 12 for dasha 8, or 3 for dasha 11
            // outside layout 1.
            int num4 = dashaCount;
            if (selectedDasha == 8)
            {
                num4 = 12;
            }
            else if (selectedDasha == 11 && layoutMode > 1)
            {
                num4 = 3;
            }
            if (layoutMode <= 3)
            {
                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.FontSize = (double)secondaryFontSize;
                textBlock.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Text = periodDates[0];
                dashaGrid.Children.Add(textBlock);


                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.FontSize = (double)secondaryFontSize;
                textBlock.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.Text = periodDates[num4];
                textBlock.Margin = new Thickness(0, 0, 0, 2);
                dashaGrid.Children.Add(textBlock);
            }
            else
            {
                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = (double)secondaryFontSize;
                textBlock.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textBlock.Text = periodDates[0] + " " + periodTimes[0];
                dashaGrid.Children.Add(textBlock);

                dashaGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.FontSize = (double)secondaryFontSize;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontFamily = theme.ThemeFontFamily21;
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, 2);
                textBlock.Text = periodDates[num4] + " " + periodTimes[num4];
                textBlock.Margin = new Thickness(0, 0, 0, 2);
                dashaGrid.Children.Add(textBlock);
            }
            // Listing rows read from listLordNames, so they show the '3' tables whatever lordNames
            // holds for the header.
            num = 1;
            num2 = 21;
            while (num2 <= 43)
            {                
                if (layoutMode <= 3)
                {
                    dashaGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    textBlock = new TextBlock();
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    // A bottom margin of 2 on both cells adds spacing below every listing row.
                    textBlock.Margin = new Thickness(leftMargin, 0, rightMargin, 2);
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.FontSize = (double)primaryFontSize;
                    textBlock.FontFamily = theme.ThemeFontFamily03;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 0);
                    textBlock.Text = listLordNames[(int)dashaValues[num2]];
                    dashaGrid.Children.Add(textBlock);

                    textBlock = new TextBlock();
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.Margin = new Thickness(leftMargin, 0, rightMargin, 2);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = (double)secondaryFontSize;
                    textBlock.FontFamily = theme.ThemeFontFamily21;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 1);
                    textBlock.Text = periodDates[num];
                    dashaGrid.Children.Add(textBlock);

                }
                else
                {
                    dashaGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    textBlock = new TextBlock();
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(leftMargin, 0, rightMargin, 2);
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.FontSize = (double)primaryFontSize;
                    textBlock.FontFamily = theme.ThemeFontFamily03;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 0);
                    textBlock.Text = listLordNames[(int)dashaValues[num2]];
                    dashaGrid.Children.Add(textBlock);

                    textBlock = new TextBlock();
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.Margin = new Thickness(leftMargin, 0, rightMargin, 2);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = (double)secondaryFontSize;
                    textBlock.FontFamily = theme.ThemeFontFamily21;
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, 1);
                    textBlock.Text = periodDates[num] + " " + periodTimes[num];
                    dashaGrid.Children.Add(textBlock);

                }

                num += 1;
                if (num > dashaCount || num > num4)
                {
                    break;
                }
                num2 += 2;
                
            }

            #region Grid Line

            // Two rounded borders, each 0.5 thick top and bottom, are laid over rows 0 and 2 to
            // frame the header and the end date. They are added even when gridLinesEnabled is
            // false.
            var data = new[] { 0, 2 };            
            for (int i = 0; i < 2; i++)
            {
                var rectangle = new Border();
                rectangle.BorderThickness = new Thickness(0, 0.5, 0, 0.5);
                rectangle.CornerRadius = new CornerRadius(3.0);
                rectangle.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                rectangle.HorizontalAlignment = HorizontalAlignment.Stretch;
                rectangle.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(rectangle, data[i]);
                Grid.SetColumn(rectangle, 0);
                Grid.SetColumnSpan(rectangle, 2);

                dashaGrid.Children.Add(rectangle);
            }

            

            // Same grid-line geometry as RenderDashas, but colored from WebTheme.
            int start = 1;
            AddVerticalGridLines(ref dashaGrid, 3, row + 1, start);
            AddHorizontalGridLines(ref dashaGrid, 3, start + 1, row);

            #endregion
        }

        /// <summary>
        /// Font sizes are read only by RenderDashasBrief, and setting them does not re-render.
        /// </summary>
        public int GetPrimaryFontSize()
        {
            return primaryFontSize;
        }
        public void SetPrimaryFontSize(int value)
        {
            primaryFontSize = value;
        }

        public int GetSecondaryFontSize()
        {
            return secondaryFontSize;
        }
        public void SetSecondaryFontSize(int value)
        {
            secondaryFontSize = value;
        }

        public Double GetLeftMargin()
        {
            return leftMargin;
        }
        public void SetLeftMargin(Double value)
        {
            leftMargin = value;
        }
        public Double GetRightMargin()
        {
            return rightMargin;
        }
        public void SetRightMargin(Double value)
        {
            rightMargin = value;
        }

        public Boolean GetGridLinesEnabled()
        {
            return gridLinesEnabled;
        }
        /// <summary>
        /// Also resets both margins, to 3 with lines and 2 without, which overwrites any value from
        /// SetLeftMargin or SetRightMargin. SetGridLinesFlag changes only the flag.
        /// </summary>
        public void SetGridLinesEnabled(Boolean value)
        {
            gridLinesEnabled = value;

            if (gridLinesEnabled)
            {
                leftMargin = 3;
                rightMargin = 3;
            }
            else
            {
                leftMargin = 2;
                rightMargin = 2;
            }
        }
        public Boolean IsGridLinesEnabled()
        {
            return gridLinesEnabled;
        }
        /// <summary>
        /// Changes the flag without touching the margins.
        /// </summary>
        public void SetGridLinesFlag(Boolean value)
        {
            gridLinesEnabled = value;
        }

        /// <summary>
        /// Adds count vertical lines, one per column 0..count-1. Each is a Border with a 1-unit
        /// left edge, right-aligned in its cell, so the line sits at that column's right side,
        /// spanning rowspan rows from row.
        /// </summary>
        private void AddVerticalGridLines(ref Grid grid, int row, int rowspan, int count)
        {
            if (!gridLinesEnabled) { return; }

            for (int i = 0; i < count; i++)
            {
                var rectangle = new Border();
                rectangle.BorderThickness = new Thickness(1.0, 0.0, 0, 0);
                rectangle.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                rectangle.HorizontalAlignment = HorizontalAlignment.Right;
                rectangle.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(rectangle, row);
                Grid.SetColumn(rectangle, i);
                Grid.SetRowSpan(rectangle, rowspan);

                grid.Children.Add(rectangle);
            }
        }
        /// <summary>
        /// The parameters act differently from their names. row is the first grid row, rowspan the
        /// column span, and count the exclusive end row. Rows row..count-1 each get a 1-unit bottom
        /// border. A single listing row (row 3, count 3) therefore adds nothing.
        /// </summary>
        private void AddHorizontalGridLines(ref Grid grid, int row, int rowspan, int count)
        {
            if (!gridLinesEnabled) { return; }

            for (int i = row; i < count; i++)
            {
                var rectangle = new Border();
                rectangle.BorderThickness = new Thickness(0.0, 0.0, 0, 1.0);
                rectangle.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                rectangle.HorizontalAlignment = HorizontalAlignment.Stretch;
                rectangle.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(rectangle, i);
                Grid.SetColumn(rectangle, 0);
                Grid.SetColumnSpan(rectangle, rowspan);

                grid.Children.Add(rectangle);
            }
        }
        /// <summary>
        /// Same as AddVerticalGridLines, but colored from DisplayTheme for RenderDashas.
        /// </summary>
        private void AddDisplayVerticalGridLines(ref Grid grid, int row, int rowspan, int count)
        {
            if (!gridLinesEnabled) { return; }

            for (int i = 0; i < count; i++)
            {
                var rectangle = new Border();
                rectangle.BorderThickness = new Thickness(1.0, 0.0, 0, 0);
                rectangle.BorderBrush = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor33);
                rectangle.HorizontalAlignment = HorizontalAlignment.Right;
                rectangle.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(rectangle, row);
                Grid.SetColumn(rectangle, i);
                Grid.SetRowSpan(rectangle, rowspan);

                grid.Children.Add(rectangle);
            }
        }
        /// <summary>
        /// Same as AddHorizontalGridLines, with the same parameter meanings, but colored from
        /// DisplayTheme.
        /// </summary>
        private void AddDisplayHorizontalGridLines(ref Grid grid, int row, int rowspan, int count)
        {
            if (!gridLinesEnabled) { return; }

            for (int i = row; i < count; i++)
            {
                var rectangle = new Border();
                rectangle.BorderThickness = new Thickness(0.0, 0.0, 0, 1.0);
                rectangle.BorderBrush = new SolidColorBrush(AppSettings.DisplayTheme.ThemeColor33);
                rectangle.HorizontalAlignment = HorizontalAlignment.Stretch;
                rectangle.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(rectangle, i);
                Grid.SetColumn(rectangle, 0);
                Grid.SetColumnSpan(rectangle, rowspan);

                grid.Children.Add(rectangle);
            }
        }

        /// <summary>
        /// Returns the layout 1 header as plain text: lord name, slot 6, dashaLabels[1], slot 7,
        /// [2], slot 8, [3], separated by spaces. It loads the language, stores mode and dasha in
        /// the control's fields, and recalculates regardless of dashaType and calcMode. For other
        /// modes, or dasha 11, it returns an empty string.
        /// </summary>
        public string GetDashaText(byte language, byte mode, int dasha)
        {
            String str = "";
            string[] labels = null;
            languageId = language;
            LoadLanguageResources();
            layoutMode = mode;
            selectedDasha = dasha;
            // The literals select the same overload that dashaType 1 uses, with dashaType 1 and an
            // offset of 0 instead of the dashaOffset field.
            dashaCalculator.CallDashaCalc(1, 0, layoutMode, selectedDasha, out dashaValues, out dashaCount);
            labels = dashaLabels;
            int num;
            int num2 = 0;
            num = 20;
            // This also refreshes periodDates and periodTimes, which later renders see if they
            // skip recalculation.
            while (num <= 44)
            {
                FormatDateTime(dashaValues[num], out periodDates[num2], out periodTimes[num2]);
                num2++;
                num += 2;
            }
            if (selectedDasha == 7)
            {
                num = 1;
                do
                {
                    lordNames[num] = yoginiNames[num - 1];
                }
                while (num++ < 8);
            }
            else if (selectedDasha > 7 && selectedDasha < 10)
            {
                num = 1;
                do
                {
                    lordNames[num] = rasiNames3[num - 1];
                }
                while (num++ < 12);
            }
            else
            {
                num = 0;
                do
                {
                    lordNames[num] = planetNames3[num];
                }
                while (num++ < 12);
            }
            string s = "";
            // Built by string concatenation, so each number takes its default culture-formatted
            // text, exactly as in the rendered header.
            if (layoutMode == 1 && selectedDasha != 11)
            {
                num = (int)dashaValues[14];
                s = lordNames[num];
                s += (" ");
                s = s + dashaValues[6] + (" ");
                s = s + labels[1] + " ";
                s = s + dashaValues[7] + (" ");
                s = s + labels[2] + " ";
                s = s + dashaValues[8] + (" ");
                s += labels[3];
            }
            return str = s;
        }
        /// <summary>
        /// Appends the layout 1 header as styled Runs to target's existing Inlines, clearing
        /// nothing, and returns the same TextBlock. Names and labels use ThemeFontFamily05 at
        /// primarySize; numbers use ThemeFontFamily21 at secondarySize. All are drawn in
        /// WebTheme.ThemeColor10. Like GetDashaText, it reloads the language, overwrites layoutMode
        /// and selectedDasha, and recalculates. Other layouts leave target unchanged.
        /// </summary>
        public TextBlock BuildDashaTextBlock(byte language, byte mode, int dasha, ref TextBlock target, int primarySize, int secondarySize)
        {
            string[] labels = null;
            languageId = language;
            LoadLanguageResources();
            layoutMode = mode;
            selectedDasha = dasha;
            dashaCalculator.CallDashaCalc(1, 0, layoutMode, selectedDasha, out dashaValues, out dashaCount);
            labels = dashaLabels;
            int num2;
            int num3 = 0;
            num2 = 20;
            while (num2 <= 44)
            {
                FormatDateTime(dashaValues[num2], out periodDates[num3], out periodTimes[num3]);
                num3++;
                num2 += 2;
            }
            if (selectedDasha == 7)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = yoginiNames[num2 - 1];
                }
                while (num2++ < 8);
            }
            else if (selectedDasha > 7 && selectedDasha < 10)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = rasiNames3[num2 - 1];
                }
                while (num2++ < 12);
            }
            else
            {
                num2 = 0;
                do
                {
                    lordNames[num2] = planetNames3[num2];
                }
                while (num2++ < 12);
            }
            Run run4 = new System.Windows.Documents.Run();
            string s = "";
            if (layoutMode == 1 && selectedDasha != 11)
            {
                num2 = (int)dashaValues[14];
                s = lordNames[num2];
                s += (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily05;
                run4.Text = s;
                run4.FontSize = (double)primarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = dashaValues[6] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = s;
                run4.FontSize = (double)secondarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = labels[1] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily05;
                run4.Text = s;
                run4.FontSize = (double)primarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = dashaValues[7] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = s;
                run4.FontSize = (double)secondarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = labels[2] + " ";
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily05;
                run4.Text = s;
                run4.FontSize = (double)primarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = dashaValues[8] + (" ");
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily21;
                run4.Text = s;
                run4.FontSize = (double)secondarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);

                s = labels[3];
                run4 = new System.Windows.Documents.Run();
                run4.FontFamily = theme.ThemeFontFamily05;
                run4.Text = s;
                run4.FontSize = (double)primarySize;
                run4.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                target.Inlines.Add(run4);
            }
            // target is returned as passed in, so the return value and the caller's variable are
            // one object.
            return target;
        }

        /// <summary>
        /// Recalculates with layout 1 and dasha 0, leaving both fields set that way afterwards. It
        /// returns slot 14 as lordIndex and slots 6, 7 and 8 as part1, part2 and part3. The int
        /// cast truncates toward zero, so 4.8 becomes 4. No language resources are needed.
        /// </summary>
        public void GetDashaDateParts(out int part3, out int part2, out int part1, out int lordIndex)
        {
            part3 = part2 = part1 = lordIndex = 0;
            layoutMode = 1;
            selectedDasha = 0;
            dashaCalculator.CallDashaCalc(1, 0, layoutMode, selectedDasha, out dashaValues, out dashaCount);
            // Always true here, because the two fields were just set to 1 and 0.
            if (layoutMode == 1 && selectedDasha != 11)
            {
                lordIndex = (int)(dashaValues[14]);
                part1 = (int)(dashaValues[6]);
                part2 = (int)(dashaValues[7]);
                part3 = (int)(dashaValues[8]);
            }
            
        }

        /// <summary>
        /// Same text as GetDashaText, except the three numbers come from
        /// GetBhayatBhabhogBalanceDasha rather than from slots 6–8. That method is called with the
        /// active set's DOB and slot 6.
        /// </summary>
        public string GetBalanceDashaText(byte language, byte mode, int dasha)
        {
            String str = "";
            string[] labels = null;
            languageId = language;
            LoadLanguageResources();
            layoutMode = mode;
            selectedDasha = dasha;
            dashaCalculator.CallDashaCalc(1, 0, layoutMode, selectedDasha, out dashaValues, out dashaCount);
            labels = dashaLabels;
            int num;
            int num2 = 0;
            num = 20;
            while (num <= 44)
            {
                FormatDateTime(dashaValues[num], out periodDates[num2], out periodTimes[num2]);
                num2++;
                num += 2;
            }
            if (selectedDasha == 7)
            {
                num = 1;
                do
                {
                    lordNames[num] = yoginiNames[num - 1];
                }
                while (num++ < 8);
            }
            else if (selectedDasha > 7 && selectedDasha < 10)
            {
                num = 1;
                do
                {
                    lordNames[num] = rasiNames3[num - 1];
                }
                while (num++ < 12);
            }
            else
            {
                num = 0;
                do
                {
                    lordNames[num] = planetNames3[num];
                }
                while (num++ < 12);
            }
            string s = "";
            // This runs before the layout check, so it is called even when the method then returns
            // an empty string.
            double[] d = dashaCalculator.GetBhayatBhabhogBalanceDasha(LeoCalc.GlobalFunction.ActiveSet.DOB, dashaValues[6]);

            if (layoutMode == 1 && selectedDasha != 11)
            {
                num = (int)dashaValues[14];
                s = lordNames[num];
                s += (" ");
                // d must hold at least three values; d[0], d[1] and d[2] take the places of slots
                // 6, 7 and 8.
                s = s + d[0] + (" ");
                s = s + labels[1] + " ";
                s = s + d[1] + (" ");
                s = s + labels[2] + " ";
                s = s + d[2] + (" ");
                s += labels[3];
            }
            return str = s;
        }

        /// <summary>
        /// Returns the lordNames entry for slot 15, computed at layout 2, and leaves layoutMode at
        /// 2 afterwards. Unlike the other text helpers, it fills lordNames from planetNames and
        /// rasiNames rather than their '3' tables; yogini still uses yoginiNames.
        /// </summary>
        public string GetDashaLordName(byte language, int dasha)
        {
            string str = "";
            languageId = language;
            LoadLanguageResources();
            layoutMode = 2;
            selectedDasha = dasha;
            dashaCalculator.CallDashaCalc(1, 0, layoutMode, selectedDasha, out dashaValues, out dashaCount);
            int num2;
            int num3 = 0;
            num2 = 20;
            while (num2 <= 44)
            {
                FormatDateTime(dashaValues[num2], out periodDates[num3], out periodTimes[num3]);
                num3++;
                num2 += 2;
            }
            if (selectedDasha == 7)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = yoginiNames[num2 - 1];
                }
                while (num2++ < 8);
            }
            else if (selectedDasha > 7 && selectedDasha < 10)
            {
                num2 = 1;
                do
                {
                    lordNames[num2] = rasiNames[num2 - 1];
                }
                while (num2++ < 12);
            }
            else
            {
                num2 = 0;
                do
                {
                    lordNames[num2] = planetNames[num2];
                }
                while (num2++ < 12);
            }
            string str2 = "";
            // Slot 15 is cast to an int index, which must lie within the range the branch above
            // filled.
            str2 = lordNames[(int)dashaValues[15]];
            return str = str2;
        }

        public int GetSelectedDasha()
        {
            return selectedDasha;
        }
        /// <summary>
        /// Stores the dasha and immediately recalculates and redraws the full grid, so the language
        /// must already be loaded.
        /// </summary>
        public void SetSelectedDasha(int value)
        {
            selectedDasha = value;
            CalculateAndRenderDashas();
        }
        /// <summary>
        /// Returns the same field as GetSelectedDasha.
        /// </summary>
        public int GetDashaSelectionIndex()
        {
            return selectedDasha;
        }
        /// <summary>
        /// Same as SetSelectedDasha, but redraws with RenderDashasBrief.
        /// </summary>
        public void SetSelectedDashaAndRefresh(int value)
        {
            selectedDasha = value;
            CalculateAndRenderDashasBrief();
        }
        public byte GetLanguageId()
        {
            return languageId;
        }
        /// <summary>
        /// Reloads resources, font scheme, theme and name tables at once. The grid keeps its old
        /// text until the next render.
        /// </summary>
        public void SetLanguageId(byte value)
        {
            languageId = value;
            LoadLanguageResources();
        }
        public SByte GetDashaOffset()
        {
            return dashaOffset;
        }
        /// <summary>
        /// Stored only; the offset reaches the calculator on the next recalculation through the
        /// dashaType 0, 1 or 2 overloads.
        /// </summary>
        public void SetDashaOffset(SByte value)
        {
            dashaOffset = value;
        }
        public byte GetLayoutMode()
        {
            return layoutMode;
        }
        /// <summary>
        /// Stored only; it affects the next render and also which name tables RenderDashasBrief
        /// uses for the header.
        /// </summary>
        public void SetLayoutMode(byte value)
        {
            layoutMode = value;
        }
        /// <summary>
        /// Stored only; it is read when a render entry point recalculates with calcMode 0.
        /// </summary>
        public void SetDashaType(short value)
        {
            dashaType = value;
        }
        public byte GetCalcMode()
        {
            return calcMode;
        }
        /// <summary>
        /// Any nonzero value makes the render entry points skip CallDashaCalc and reuse the last
        /// dashaValues.
        /// </summary>
        public void SetCalcMode(byte value)
        {
            calcMode = value;
        }
        /// <summary>
        /// Also writes the value to LeoCalc.GlobalFunction.gPackageType, a member reached through
        /// the type, so every control setting it shares one value.
        /// </summary>
        public void SetPackageType(byte value)
        {
            packageType = value;
            LeoCalc.GlobalFunction.gPackageType = this.packageType;
        }

        /// <summary>
        /// Expands each named resource template through the current resourceManager into a string
        /// array, so resourceManager must be set first. The renderers need 8 yogini names, 12 rasi
        /// names, 13 planet names and at least 4 dasha labels.
        /// </summary>
        public void LoadResourceArrays()
        {
            planetNames = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroPlanetNm"), ref resourceManager);
            planetNames3 = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroPlanetNm3"), ref resourceManager);
            planetNames2 = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroPlanetNm2"), ref resourceManager);
            rasiNames3 = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroRasiNm3"), ref resourceManager);
            rasiNames = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroRasiNm"), ref resourceManager);
            yoginiNames = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroYoginiNm"), ref resourceManager);
            yoginiNames1 = AppSettings.ExpandResourceTemplate(resourceManager.GetString("AstroYoginiNm1"), ref resourceManager);
            dashaLabels = AppSettings.ExpandResourceTemplate(resourceManager.GetString("tDasha"), ref resourceManager);
        }

        /// <summary>
        /// Maps languageId 1–12 to a table language name, using English for 0 and any other value,
        /// and creates the matching resource manager. It writes the language name and font scheme
        /// to shared AppSettings members, so other users of AppSettings see the change too.
        /// </summary>
        void LoadLanguageResources()
        {
            switch (languageId)
            {
                case 1:
                    AppSettings.TableLangName = "Hindi";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 2:
                    AppSettings.TableLangName = "Gujarati";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 3:
                    AppSettings.TableLangName = "Marathi";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 4:
                    AppSettings.TableLangName = "Tamil";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 5:
                    AppSettings.TableLangName = "Telugu";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 6:
                    AppSettings.TableLangName = "Thai";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 7:
                    AppSettings.TableLangName = "Bengali";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 8:
                    AppSettings.TableLangName = "Punjabi";
                    resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 9:
                    AppSettings.TableLangName = "Nepali"; resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 10:
                    AppSettings.TableLangName = "Oriya"; resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 11:
                    AppSettings.TableLangName = "Spanish"; resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                case 12:
                    AppSettings.TableLangName = "Malayalam"; resourceManager = AppSettings.CreateResourceManager(AppSettings.TableLangName);
                    break;
                default:
                    AppSettings.TableLangName = "English";
                    resourceManager = AppSettings.CreateResourceManager("English");
                    break;
            }
            // The language name is placed inside quotes in the SQL text, with each single quote
            // doubled and null treated as empty. The query asks for the scheme row marked
            // schselect=1 for that language.
            AppSettings.FontSchemeName = AppSettings.QueryFirstString("Select schname from fontmaster where schlang='" + (AppSettings.TableLangName ?? "").Replace("'", "''") + "' and schselect=1");
            // The scheme name is stored before LoadFontScheme runs and theme is rebuilt after it.
            // LoadResourceArrays comes last and uses the resourceManager set above.
            AppSettings.LoadFontScheme();
            theme = AppSettings.BuildThemeFonts();
            LoadResourceArrays();

        }
    }
}
