/*
 * Builds the WPF elements for several blocks of a printed page and adds each one to fixedPage: a
 * rasi chart, a long text filled from the birth date and panchang values, two name rows, three
 * centred labels and two bulleted lists. Every method takes a box of left, right, top, bottom,
 * width and height. It sizes its panels from that box through shared scale fields set by
 * ComputeScaledLayout or InitializePage, and it reads its wording from a "Hindi" resource template
 * that ExpandResourceTemplate splits into a string array. Font sizes are written to shared fields
 * that later calls read, and the chart and panchang methods rebuild the global LeoCalc ActiveSet
 * from inputSet before they ask the astronomy object for data.
 */
namespace SolvoTix
{
    #region Using

    using System;
    using System.Resources;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    #endregion Using

    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Hosts the grid that BuildRasiChartGrid produces inside a uniformly scaled Viewbox at the
        /// given page position. chartStyle and chartOption pass straight through to
        /// BuildRasiChartGrid. When IsDisabled is set, the method returns before anything is
        /// created or added to the page.
        /// </summary>
        private void DrawLagnaChart(Byte chartStyle, Byte chartOption, Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            if (this.IsDisabled)
            {
                return;
            }

            // BaseOffset is cleared before ComputeScaledLayout runs, so this element's layout does
            // not start from a value an earlier draw call left in the shared field.
            this.BaseOffset = 0;
            // Must run before ToPageX, ToPageY and the widthScale/heightScale reads below, because
            // all of them take part in placing and sizing this element.
            this.ComputeScaledLayout(width, height);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            Grid chartGrid = new Grid();
            // The inner grid and the outer grid get the same scaled size. For example, width 200
            // with widthScale 1.5 gives 300.
            chartGrid.Width = width * this.widthScale;
            chartGrid.Height = height * this.heightScale;
            chartGrid.ColumnDefinitions.Add(new ColumnDefinition());
            chartGrid.RowDefinitions.Add(new RowDefinition());
            Grid outerGrid = new Grid();
            outerGrid.RowDefinitions.Add(new RowDefinition());
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox chartBox = new Viewbox();
            // Only left and top are converted to page coordinates. The right and bottom values
            // become margins unchanged.
            outerGrid.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            outerGrid.Width = width * this.widthScale;
            outerGrid.Height = height * this.heightScale;
            outerGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(chartBox, 0);
            Grid.SetColumn(chartBox, 0);
            chartBox.HorizontalAlignment = HorizontalAlignment.Left;
            // Uniform stretch scales the chart grid to fit the outer grid while keeping its aspect
            // ratio, and the Viewbox is pinned to the left edge.
            chartBox.Stretch = Stretch.Uniform;

            // ActiveSet is a global shared with the calculation code. It is replaced with a new
            // set copied from inputSet, so the astronomy data and the chart read this print job's
            // input values.
            LeoCalc.GlobalFunction.ActiveSet = null;
            LeoCalc.GlobalFunction.ActiveSet = new LeoCalc.SetClass();
            LeoCalc.GlobalFunction.ActiveSet.CopyInputVars(ref this.inputSet);
            // The astronomy object is created on first use and reused afterwards. SetAstroData
            // still runs on every call, after ActiveSet has been refilled.
            if (this.astronomy == null)
            {
                this.astronomy = new LeoCalc.Astronomy();
            }

            this.astronomy.SetAstroData();

            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            // The title is the third entry of the expanded template, so the template must expand
            // to at least three entries or the index throws.
            String title = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaBaanTel"), ref resources)[2];
            // BuildRasiChartGrid fills rasiChartGrid, which is then hosted here. Offsets are zero because the
            // outer grid's margin already positions the chart on the page.
            this.BuildRasiChartGrid(chartStyle, chartOption, title, LeoCalc.GlobalFunction.ActiveSet.Rasi, 0.0, 0.0, 0.0, 0.0, width, height, this.Fonts.ThemeFontFamily11);
            // The nesting is rasiChartGrid inside chartGrid, inside the Viewbox, inside outerGrid,
            // and outerGrid goes on fixedPage.
            Grid.SetRow(this.rasiChartGrid, 0);
            Grid.SetColumn(this.rasiChartGrid, 0);
            chartGrid.Children.Add(this.rasiChartGrid);
            chartBox.Child = chartGrid;
            outerGrid.Children.Add(chartBox);
            this.fixedPage.Children.Add(outerGrid);
            // ActiveSet is cleared once the chart is built, so code that runs later does not read
            // this chart's set.
            LeoCalc.GlobalFunction.ActiveSet = null;
        }
        /// <summary>
        /// Fills the first entry of a text template with the birth date, weekday name, samvat year,
        /// paksha name, tithi, cities and family names, then lays it out in two passes. The first
        /// pass measures the text and adjusts CursorLine, the shared line-height step, until the
        /// text fills the block. The second pass prints the final text with PrintString, marking
        /// the city and name values as highlights.
        /// </summary>
        private void DrawPanchangPage(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            String dayName = "";
            String text = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaStr2"), ref resources)[0];
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroPlanetNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroRasiNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroNakshatraNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroYogaNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroKaranNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroGanNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroNadiNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroVaranNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroVargaNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroYoniNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroAlphabetNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroAlphabetNmM"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroAlphabetNmF"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroYunjaNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroHansakNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroMahNm"), ref resources);
            // Only the day names and paksha names are kept in arrays here. dayNames is indexed by
            // a weekday from 0 to 6, and pakshaNames by paksha minus one.
            String[] dayNames = AppSettings.ExpandResourceTemplate(resources.GetString("AstroDayNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroDayNm3"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroAyanNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroSeasonNm"), ref resources);
            String[] pakshaNames = AppSettings.ExpandResourceTemplate(resources.GetString("AstroPakshaNm"), ref resources);
            AppSettings.ExpandResourceTemplate(resources.GetString("AstroHouseNm"), ref resources);

            // ActiveSet is rebuilt from inputSet the same way as in DrawLagnaChart, so SunRise,
            // SunSet and DayNum below use this job's input.
            LeoCalc.GlobalFunction.ActiveSet = null;
            LeoCalc.GlobalFunction.ActiveSet = new LeoCalc.SetClass();
            LeoCalc.GlobalFunction.ActiveSet.CopyInputVars(ref this.inputSet);
            if (this.astronomy == null)
            {
                this.astronomy = new LeoCalc.Astronomy();
            }

            this.astronomy.SetAstroData();

            // The day is padded to two digits, so 5 becomes "05". The month name comes from
            // MonthNames2 at Month minus one, so January reads index 0. The year is printed as is.
            text = text.Replace("<MuDOB(Day)>", String.Format("{0:D2}", this.birthDate.Day)).Replace("<MonthNm(<MuDOB(Month)>)>", this.MonthNames2[this.birthDate.Month - 1]).Replace("<MuDOB(Year)>", this.birthDate.Year.ToString());
            // The sunrise value is turned into a date so that its calendar day can be compared
            // with the birth day below.
            Double sunRiseValue = this.astronomy.SunRise(LeoCalc.GlobalFunction.ActiveSet.DayNum);
            this.astronomy.SunSet(LeoCalc.GlobalFunction.ActiveSet.DayNum);

            LeoCalc.DtType sunRise = new LeoCalc.DtType();
            sunRise.NumToDateType(sunRiseValue);

            // The weekday comes from the day number shifted by the zone (dZone/360) and the time
            // correction (TCor/24), both taken as fractions of a day, and then reduced by Modulo
            // with 7.
            Int16 weekDay = (Int16)DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.DayNum + ((LeoCalc.GlobalFunction.ActiveSet.dZone / 360d) - (LeoCalc.GlobalFunction.ActiveSet.TCor / 24d)) - 1d, 7);
            // The cast to Int16 drops any fraction of the Modulo result, so 3.6 becomes index 3.
            // If the sunrise falls on the birth day, that index is used. Otherwise the weekday
            // before it is used, wrapping from 0 to 6.
            Int16 previousDay = 0;
            if (sunRise.Day == this.birthDate.Day)
            {
                dayName = dayNames[weekDay];
            }
            else
            {
                if (weekDay == 0)
                {
                    previousDay = 6;
                }
                else
                {
                    previousDay = (Int16)(weekDay - 1);
                }

                dayName = dayNames[previousDay];
            }

            text = text.Replace("<DayNm(<MuDay>)>", dayName);

            new DegreeFormatter();
            Int32 paksha = 0;
            Int32 calendarValue2;
            Int32 samvat;
            Int32 calendarValue4;
            Int32 calendarValue5;
            Int32 calendarValue6;
            Double[] panchangValues;
            Double[] panchangTimes;
            LeoCalc.Panchang panchang = new LeoCalc.Panchang();
            // CallPanchangCalc fills panchangValues, whose entry 4 fills the tithi placeholder.
            // CallAfterCalanderChange supplies paksha and samvat.
            panchang.CallPanchangCalc(this.birthDate, out panchangValues, out panchangTimes);
            panchang.CallAfterCalanderChange(this.birthDate, out paksha, out calendarValue2, out samvat, out calendarValue4, out calendarValue5, out calendarValue6);

            text = text.Replace("<MuVikramiSamvat>", samvat.ToString());
            // Paksha is treated as 1-based here. A value of 0 would index -1 and throw.
            text = text.Replace("<PakshaNm(<MuPaksh>)>", pakshaNames[paksha - 1]);
            // The tithi value is a Double, written with the default ToString format of the current
            // culture.
            text = text.Replace("<MuTithiAtSunrise>", panchangValues[4].ToString());

            // LoadDetails loads names into the shared cache fields GrandFatherName and FatherName. The
            // values for primaryNameKey are copied out first, because the second LoadDetails call
            // overwrites the cache with secondaryNameKey's names. From here on, the cache holds
            // the names used as the male ones.
            AppSettings.DefaultStyleCache.LoadDetails(AppSettings.ChartCache[this.primaryNameKey].ToString());
            String femaleGrandFather = AppSettings.DefaultStyleCache.GrandFatherName;
            String femaleFather = AppSettings.DefaultStyleCache.FatherName;
            AppSettings.DefaultStyleCache.LoadDetails(AppSettings.ChartCache[this.secondaryNameKey].ToString());

            // InitializePage sets up ContentPanel, blockHeight and the scale fields that the layout below
            // relies on.
            this.InitializePage(left, right, top, bottom, width, height);

            // The measuring pass works on the text before the city and name placeholders are
            // replaced, so the placeholder tokens are measured rather than the final names.
            String measureText = text;
            // The value font size follows the body size less 3. For example, a bodyFontSize of 14
            // gives 11.
            this.ValueFontSize = this.bodyFontSize - 3;
            this.currentFont = this.Fonts.ThemeFontFamily11;
            this.ResetOutput();
            String[] lines = measureText.Split(new String[] { "\r\n" }, StringSplitOptions.None);
            String line;
            String remainder = "";
            this.TextPanel = new StackPanel();
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            // retried stays false during the first full pass over the lines. Once it is true, an
            // overflowing line ends the search instead of restarting it.
            Int32 consumed = 0;
            Double usedHeight = 0; // height of panel
            Boolean retried = false;
            // Each pass fits every line at the current CursorLine. If a line does not fully fit,
            // CursorLine drops by one and the lines restart. After a pass that fits, CursorLine
            // rises by one and the pass repeats until the text fills the block. For example, 22
            // fits but leaves room, so 23 is tried. If 23 overflows, CursorLine goes back to 22,
            // overflowState becomes 100 and both loops end.
            while (true)
            {
                for (Int32 lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    line = lines[lineIndex];

                    // While overflowState is 0, blank lines are skipped. Otherwise they are
                    // counted in blankLineCount and placed with an empty remainder.
                    if (this.overflowState == 0 && lines[lineIndex] == "")
                    {
                        continue;
                    }

                    if (line.Length == 0)
                    {
                        this.blankLineCount++;
                    }

                    if (line.Length > 0)
                    {
                        // FitTextLines returns the height used so far and the part of the line it accepted.
                        // The added "\r\n" keeps the line break in the measured text.
                        usedHeight = this.FitTextLines(width * this.ScaleFactor, this.blockHeight, line + "\r\n", this.LineSpacing, out remainder, ref this.overflowState, lines.Length);
                    }
                    else
                    {
                        remainder = "";
                    }

                    // AppendFittedText reports how many characters of the line were placed. Any remainder means
                    // the text did not fit at the current line height.
                    consumed = TextLayout.AppendFittedText(remainder, line, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                    // Whatever AppendFittedText did not place stays in line, so a non-empty line
                    // here means an overflow.
                    line = line.Substring(consumed);

                    if (line.Length > 0)
                    {
                        if (retried == true)
                        {
                            this.CursorLine--;
                            this.overflowState = 100;
                            break;
                        }

                        this.CursorLine--;
                        lineIndex = -1;

                        this.ResetOutput();
                    }
                }

                // The search stops when the height of the last fitted line comes within 30 of
                // blockHeight, or when overflowState is 100. For example, a blockHeight of 500
                // needs a usedHeight of at least 470.
                if (usedHeight >= this.blockHeight - 30 || this.overflowState == 100)
                {
                    break;
                }

                retried = true;
                this.CursorLine++;
                this.ResetOutput();
            }

            // The print pass starts with a new panel and a new text block, so nothing placed while
            // measuring is carried over. CursorLine keeps the value the measuring loop settled on.
            this.ResetOutput();
            this.TextPanel = new StackPanel();
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;

            // These values are passed to PrintString as highlight strings. They are captured before the
            // dash substitutions below, so an empty name stays empty in this list.
            String[] highlights = new String[] { LeoCalc.GlobalFunction.MaleSet.City, LeoCalc.GlobalFunction.FemaleSet.City, AppSettings.DefaultStyleCache.GrandFatherName, femaleGrandFather, AppSettings.DefaultStyleCache.FatherName, femaleFather };
            // The city values are substituted as given, with no fallback for an empty city.
            text = text.Replace("<MaleCity>", LeoCalc.GlobalFunction.MaleSet.City).Replace("<FemaleCity>", LeoCalc.GlobalFunction.FemaleSet.City);
            // Each empty grandfather or father name is replaced by a run of dashes instead of
            // being left empty. A non-empty name is inserted as is.
            if (AppSettings.DefaultStyleCache.GrandFatherName.Length > 0)
            {
                text = text.Replace("<MaleGrandFather>", AppSettings.DefaultStyleCache.GrandFatherName);
            }
            else
            {
                text = text.Replace("<MaleGrandFather>", "---------------------");
            }

            if (femaleGrandFather.Length > 0)
            {
                text = text.Replace("<FemaleGrandFather>", femaleGrandFather);
            }
            else
            {
                text = text.Replace("<FemaleGrandFather>", "---------------------");
            }

            if (AppSettings.DefaultStyleCache.FatherName.Length > 0)
            {
                text = text.Replace("<MaleFather>", AppSettings.DefaultStyleCache.FatherName);
            }
            else
            {
                text = text.Replace("<MaleFather>", "---------------------");
            }

            if (femaleFather.Length > 0)
            {
                text = text.Replace("<FemaleFather>", femaleFather);
            }
            else
            {
                text = text.Replace("<FemaleFather>", "---------------------");
            }

            // The text is split again because the substitutions above changed its contents.
            lines = text.Split(new String[] { "\r\n" }, StringSplitOptions.None);
            for (Int32 printIndex = 0; printIndex < lines.Length; printIndex++)
            {
                line = lines[printIndex];

                if (this.overflowState == 0 && lines[printIndex] == "")
                {
                    continue;
                }

                if (line.Length == 0)
                {
                    this.blankLineCount++;
                }

                if (line.Length > 0)
                {
                    // In this pass only the remainder is needed. The height FitTextLines returns
                    // is not kept.
                    this.FitTextLines(width * this.ScaleFactor, this.blockHeight, line + "\r\n", this.LineSpacing, out remainder, ref this.overflowState, lines.Length);
                }
                else
                {
                    remainder = "";
                }

                // FitTextLines was given the line with "\r\n" appended. The trailing break is stripped
                // before PrintString renders it, so no extra empty line is added.
                if (remainder.EndsWith("\r\n") == true)
                {
                    remainder = remainder.Substring(0, remainder.Length - 2);
                }

                // PrintString renders the fitted part, showing any highlight values it finds in
                // the second font and colour, and returns how many characters it placed.
                consumed = TextLayout.PrintString(remainder, this.currentFont.Source, this.bodyFontSize, this.CursorLine * this.fontScale, highlights, this.Fonts.ThemeFontFamily21.Source, AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27, this.LayoutMode, this.currentTextBlock);
                line = line.Substring(consumed);
            }
            // A single text block holds every printed line. It goes into TextPanel, then
            // ContentPanel, then the page.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
            // CursorLine is reset after printing, so later draw calls do not inherit the value the
            // measuring loop tuned for this text.
            this.CursorLine = 22;  // Original Height
        }
        /// <summary>
        /// Draws a centred header taken from entry 0 of the title template, with a text from the
        /// PanchOilBathStr template below it, chosen by maleRasiIndex. A negative index falls back
        /// to entry 0. An index beyond the array throws.
        /// </summary>
        private void DrawFirstNameRow(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            // InitializePage prepares ContentPanel, blockHeight and the scale fields before any of
            // them are read below.
            this.InitializePage(left, right, top, bottom, width, height);
            String[] titles = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaBaanTel"), ref resources);

            this.currentFont = this.Fonts.ThemeFontFamily11;
            this.ResetOutput();
            this.TextPanel = new StackPanel();

            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            // Unlike DrawSecondNameRow, this block also sets its line height from CursorLine times
            // fontScale.
            this.currentTextBlock.LineHeight = this.CursorLine * this.fontScale;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            this.currentTextBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            // The result is truncated to an integer. For example, a BaseHeaderFontSize of 20 and a
            // fontScale of 1.5 give 25.5, which becomes 25.
            this.ValueFontSize = (Int32)((this.BaseHeaderFontSize - 3) * this.fontScale);

            // The header uses headerFontSize, the value DrawHeaderLabel last wrote. Each part is a
            // TextBlock added to Inlines, which WPF wraps as an embedded UI element inside the
            // outer block.
            TextBlock part = new TextBlock();
            part.Width = this.ContentPanel.Width;
            part.FontSize = this.headerFontSize;
            part.FontFamily = this.Fonts.ThemeFontFamily22;
            part.HorizontalAlignment = HorizontalAlignment.Center;
            part.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            part.Text = titles[0];
            part.TextAlignment = TextAlignment.Center;
            this.currentTextBlock.Inlines.Add(part);
            part = new TextBlock();
            part.Width = this.ContentPanel.Width;
            part.FontSize = this.ValueFontSize;
            part.FontFamily = this.Fonts.ThemeFontFamily21;
            part.HorizontalAlignment = HorizontalAlignment.Center;
            part.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            if (this.maleRasiIndex >= 0)
            {
                part.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PanchOilBathStr"), ref resources)[this.maleRasiIndex];
            }
            else
            {
                part.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PanchOilBathStr"), ref resources)[0];
            }

            part.TextAlignment = TextAlignment.Center;
            this.currentTextBlock.Inlines.Add(part);
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }
        /// <summary>
        /// Same layout as DrawFirstNameRow, but it uses entry 1 of the title template and picks the
        /// PanchOilBathStr entry by femaleRasiIndex, with the same fallback to 0 for a negative
        /// index.
        /// </summary>
        private void DrawSecondNameRow(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            this.InitializePage(left, right, top, bottom, width, height);
            String[] titles = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaBaanTel"), ref resources);

            this.currentFont = this.Fonts.ThemeFontFamily11;
            this.ResetOutput();
            this.TextPanel = new StackPanel();

            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            this.currentTextBlock.FontFamily = this.Fonts.ThemeFontFamily11;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.ValueFontSize = (Int32)((this.BaseHeaderFontSize - 3) * this.fontScale);

            TextBlock part = new TextBlock();
            part.Width = this.ContentPanel.Width;
            part.FontSize = this.headerFontSize;
            part.FontFamily = this.Fonts.ThemeFontFamily22;
            part.HorizontalAlignment = HorizontalAlignment.Center;
            part.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            part.Text = titles[1];
            part.TextAlignment = TextAlignment.Center;
            this.currentTextBlock.Inlines.Add(part);
            part = new TextBlock();
            part.Width = this.ContentPanel.Width;
            part.FontSize = this.ValueFontSize;
            part.FontFamily = this.Fonts.ThemeFontFamily21;
            part.HorizontalAlignment = HorizontalAlignment.Center;
            part.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            if (this.femaleRasiIndex >= 0)
            {
                part.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PanchOilBathStr"), ref resources)[this.femaleRasiIndex];
            }
            else
            {
                part.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PanchOilBathStr"), ref resources)[0];
            }

            part.TextAlignment = TextAlignment.Center;
            this.currentTextBlock.Inlines.Add(part);
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
        }
        /// <summary>
        /// Draws one bold, centred, wrapping label from entry 0 of the PrnLagnaPatrikaGaneshStr
        /// template inside a uniform Viewbox. The font size is written to the shared bodyFontSize
        /// field, so methods that run later and read bodyFontSize get this value.
        /// </summary>
        private void DrawGaneshaMaleLabel(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            Double scale = this.ScaleFactor;
            // The scale is capped at MaxScale. For example, a BaseBodyFontSize of 12, a Padding of
            // 2, a ScaleFactor of 1.8 and a MaxScale of 1.5 give (12 + 2) × 1.5 = 21.
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            this.bodyFontSize = (Int32)((this.BaseBodyFontSize + this.Padding) * scale);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            StackPanel outerPanel = new StackPanel();
            outerPanel.Width = width * this.widthScale;
            outerPanel.Height = height * this.heightScale;
            outerPanel.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            Viewbox labelBox = new Viewbox();
            labelBox.Stretch = Stretch.Uniform;
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            StackPanel innerPanel = new StackPanel();
            innerPanel.Width = width * this.widthScale;
            innerPanel.Height = height * this.heightScale;
            innerPanel.HorizontalAlignment = HorizontalAlignment.Center;
            TextBlock label = new TextBlock();
            label.FontSize = this.bodyFontSize;
            label.FontFamily = this.Fonts.ThemeFontFamily22;
            label.FontWeight = FontWeights.Bold;
            label.HorizontalAlignment = HorizontalAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Top;
            label.TextWrapping = TextWrapping.Wrap;
            label.TextAlignment = TextAlignment.Center;
            label.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            label.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaGaneshStr"), ref resources)[0];
            innerPanel.Children.Add(label);
            labelBox.Child = innerPanel;
            outerPanel.Children.Add(labelBox);
            this.fixedPage.Children.Add(outerPanel);
        }
        /// <summary>
        /// Same layout as DrawGaneshaMaleLabel, but it shows entry 1 of the template and sizes the
        /// text through the shared TitleFontSize field, computed from baseTitleSize.
        /// </summary>
        private void DrawGaneshaFemaleLabel(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            Double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            // Truncated to an integer after the capped scale is applied. For example, (18 + 2) ×
            // 1.25 gives 25.
            this.TitleFontSize = (Int32)((this.baseTitleSize + this.Padding) * scale);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            StackPanel outerPanel = new StackPanel();
            outerPanel.Width = width * this.widthScale;
            outerPanel.Height = height * this.heightScale;
            outerPanel.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            Viewbox labelBox = new Viewbox();
            labelBox.Stretch = Stretch.Uniform;
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            StackPanel innerPanel = new StackPanel();
            innerPanel.Width = width * this.widthScale;
            innerPanel.Height = height * this.heightScale;
            innerPanel.HorizontalAlignment = HorizontalAlignment.Center;
            TextBlock label = new TextBlock();
            label.FontSize = this.TitleFontSize;
            label.FontFamily = this.Fonts.ThemeFontFamily22;
            label.FontWeight = FontWeights.Bold;
            label.HorizontalAlignment = HorizontalAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Top;
            label.TextWrapping = TextWrapping.Wrap;
            label.TextAlignment = TextAlignment.Center;
            label.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            label.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaGaneshStr"), ref resources)[1];
            innerPanel.Children.Add(label);
            labelBox.Child = innerPanel;
            outerPanel.Children.Add(labelBox);
            this.fixedPage.Children.Add(outerPanel);
        }
        /// <summary>
        /// Draws the bold, centred page header from entry 0 of the PrnLagnaPatrikaHeader template.
        /// Unlike the two label methods, this label does not wrap.
        /// </summary>
        private void DrawHeaderLabel(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            Double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            // headerFontSize is shared. The name-row methods read it for their titles, so the size
            // computed here applies to them when they run afterwards.
            this.headerFontSize = (Int32)((this.ValueSize + this.Padding) * scale);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            StackPanel outerPanel = new StackPanel();
            outerPanel.Width = width * this.widthScale;
            outerPanel.Height = height * this.heightScale;
            outerPanel.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            Viewbox labelBox = new Viewbox();
            labelBox.Stretch = Stretch.Uniform;
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            StackPanel innerPanel = new StackPanel();
            innerPanel.Width = width * this.widthScale;
            innerPanel.Height = height * this.heightScale;
            innerPanel.HorizontalAlignment = HorizontalAlignment.Center;
            TextBlock label = new TextBlock();
            label.FontSize = this.headerFontSize;
            label.FontFamily = this.Fonts.ThemeFontFamily22;
            label.FontWeight = FontWeights.Bold;
            label.HorizontalAlignment = HorizontalAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Top;
            label.TextAlignment = TextAlignment.Center;
            label.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            label.Text = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaHeader"), ref resources)[0];
            innerPanel.Children.Add(label);
            labelBox.Child = innerPanel;
            outerPanel.Children.Add(labelBox);
            this.fixedPage.Children.Add(outerPanel);
        }
        /// <summary>
        /// Lays out the entries of the PrnLagnaPatrikaSanjoyaM template as grid rows, one row per
        /// entry. Entry 0 is a centred title at TitleFontSize. Each later entry is left-aligned at
        /// bodyFontSize, and non-empty entries get a marker run before them.
        /// </summary>
        private void DrawSanjoyaMale(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            Double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            // Both sizes use the same capped scale but different bases: baseBodySize for the
            // entries and BaseNoteSize for the title.
            this.bodyFontSize = (Int32)((this.baseBodySize + this.Padding) * scale);
            this.TitleFontSize = (Int32)((this.BaseNoteSize + this.Padding) * scale);
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            Grid textGrid = new Grid();
            textGrid.Width = width * this.widthScale;
            textGrid.Height = height * this.heightScale;
            TextBlock textLine;
            // Starting at -1 means the first increment places the title in row 0.
            Int32 rowIndex = -1;
            Grid outerGrid = new Grid();
            outerGrid.RowDefinitions.Add(new RowDefinition());
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox textBox = new Viewbox();
            outerGrid.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            outerGrid.Width = width * this.widthScale;
            outerGrid.Height = height * this.heightScale;
            outerGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(textBox, 0);
            Grid.SetColumn(textBox, 0);
            textBox.HorizontalAlignment = HorizontalAlignment.Left;
            // Fill stretches the text grid to the outer grid's width and height separately, so its
            // aspect ratio is not kept.
            textBox.Stretch = Stretch.Fill;

            // DetailTexts is a shared field and is overwritten on each call. The template must
            // give at least one entry, or reading entry 0 throws.
            this.DetailTexts = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaSanjoyaM"), ref resources);
            textGrid.RowDefinitions.Add(new RowDefinition());
            rowIndex = rowIndex + 1;
            textLine = new TextBlock();
            textLine.FontSize = this.TitleFontSize;
            textLine.FontFamily = this.Fonts.ThemeFontFamily22;
            textLine.HorizontalAlignment = HorizontalAlignment.Center;
            textLine.Margin = new Thickness(labelIndent, 0, 0, 0);
            textLine.VerticalAlignment = VerticalAlignment.Center;
            textLine.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textLine, rowIndex);
            Grid.SetColumn(textLine, 0);
            textLine.Text = this.DetailTexts[0];
            textGrid.Children.Add(textLine);

            for (Int32 textIndex = 1; textIndex < this.DetailTexts.Length; textIndex++)
            {
                textGrid.RowDefinitions.Add(new RowDefinition());
                rowIndex = rowIndex + 1;
                textLine = new TextBlock();
                textLine.HorizontalAlignment = HorizontalAlignment.Left;
                textLine.Margin = new Thickness(labelIndent, 0, 0, 0);
                textLine.VerticalAlignment = VerticalAlignment.Center;
                textLine.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(textLine, rowIndex);
                Grid.SetColumn(textLine, 0);

                // An empty entry gets no marker but still takes a row, so it leaves a blank line
                // in the list.
                if (this.DetailTexts[textIndex].Length > 0)
                {
                    Run bullet = new Run();
                    bullet.FontFamily = new FontFamily("LeoPalmHindi01K010");
                    bullet.FontSize = this.bodyFontSize;
                    bullet.Text = "Û ";
                    textLine.Inlines.Add(bullet);
                }

                Run content = new Run();
                content.FontFamily = this.Fonts.ThemeFontFamily22;
                content.FontSize = this.bodyFontSize;
                content.Text = this.DetailTexts[textIndex];
                textLine.Inlines.Add(content);
                textGrid.Children.Add(textLine);
            }

            textBox.Child = textGrid;
            outerGrid.Children.Add(textBox);
            this.fixedPage.Children.Add(outerGrid);
        }
        /// <summary>
        /// Same layout as DrawSanjoyaMale, built from the PrnLagnaPatrikaSanjoyaF template. It
        /// writes the same shared bodyFontSize, TitleFontSize and DetailTexts fields.
        /// </summary>
        private void DrawSanjoyaFemale(Double left, Double right, Double top, Double bottom, Double width, Double height)
        {
            Double posX = left;
            Double marginRight = right;
            Double marginBottom = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            Double pageX = this.ToPageX(posX);
            Double pageY = this.ToPageY(top);
            Double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            this.bodyFontSize = (Int32)((this.baseBodySize + this.Padding) * scale);
            this.TitleFontSize = (Int32)((this.BaseNoteSize + this.Padding) * scale);
            ResourceManager resources = AppSettings.CreateResourceManager("Hindi");
            Grid textGrid = new Grid();
            textGrid.Width = width * this.widthScale;
            textGrid.Height = height * this.heightScale;
            TextBlock textLine;
            Int32 rowIndex = -1;
            Grid outerGrid = new Grid();
            outerGrid.RowDefinitions.Add(new RowDefinition());
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox textBox = new Viewbox();
            outerGrid.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            outerGrid.Width = width * this.widthScale;
            outerGrid.Height = height * this.heightScale;
            outerGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(textBox, 0);
            Grid.SetColumn(textBox, 0);
            textBox.HorizontalAlignment = HorizontalAlignment.Left;
            textBox.Stretch = Stretch.Fill;

            this.DetailTexts = AppSettings.ExpandResourceTemplate(resources.GetString("PrnLagnaPatrikaSanjoyaF"), ref resources);
            textGrid.RowDefinitions.Add(new RowDefinition());
            rowIndex = rowIndex + 1;
            textLine = new TextBlock();
            textLine.FontSize = this.TitleFontSize;
            textLine.FontFamily = this.Fonts.ThemeFontFamily22;
            textLine.HorizontalAlignment = HorizontalAlignment.Center;
            textLine.Margin = new Thickness(labelIndent, 0, 0, 0);
            textLine.VerticalAlignment = VerticalAlignment.Center;
            textLine.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textLine, rowIndex);
            Grid.SetColumn(textLine, 0);
            textLine.Text = this.DetailTexts[0];
            textGrid.Children.Add(textLine);

            for (Int32 textIndex = 1; textIndex < this.DetailTexts.Length; textIndex++)
            {
                textGrid.RowDefinitions.Add(new RowDefinition());
                rowIndex = rowIndex + 1;
                textLine = new TextBlock();
                textLine.HorizontalAlignment = HorizontalAlignment.Left;
                textLine.Margin = new Thickness(labelIndent, 0, 0, 0);
                textLine.VerticalAlignment = VerticalAlignment.Center;
                textLine.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(textLine, rowIndex);
                Grid.SetColumn(textLine, 0);

                // As in the male list, only non-empty entries get the marker run. Empty ones still
                // take a grid row.
                if (this.DetailTexts[textIndex].Length > 0)
                {
                    Run bullet = new Run();
                    bullet.FontFamily = new FontFamily("LeoPalmHindi01K010");
                    bullet.FontSize = this.bodyFontSize;
                    bullet.Text = "Û ";
                    textLine.Inlines.Add(bullet);
                }

                Run content = new Run();
                content.FontFamily = this.Fonts.ThemeFontFamily22;
                content.FontSize = this.bodyFontSize;
                content.Text = this.DetailTexts[textIndex];
                textLine.Inlines.Add(content);
                textGrid.Children.Add(textLine);
            }

            textBox.Child = textGrid;
            outerGrid.Children.Add(textBox);
            this.fixedPage.Children.Add(outerGrid);
        }
    }
}
