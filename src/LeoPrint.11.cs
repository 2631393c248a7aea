#pragma warning disable 1591

namespace SolvoTix {
    
    
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Builds the grade legend as label/description pairs in eight alternating narrow and wide
        /// columns. The first row holds grades 0 to 3 and the second holds grades 4 and 5 in
        /// columns 2 to 5, so both resource lists need at least six entries. Nothing is drawn when
        /// IsDisabled is set.
        /// </summary>
        private void BuildGradeGrid(double left, double right, double top, double bottom, double width, double height) {
            double pageLeft = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            if (IsDisabled) {
                return;
            }
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double marginLeft = ToPageX(pageLeft);
            double marginTop = ToPageY(top);
            double fontFactor = ScaleFactor;
            // Fonts scale with the layout but never past MaxScale, which keeps text from growing
            // on large pages while the columns still use the full ScaleFactor.
            if (ScaleFactor > MaxScale) {
                fontFactor = MaxScale;
            }
            bodyFontSize = (int)(((double)(baseTitleSize + Padding) * fontFactor));
            // When LayoutMode is nonzero, the grade labels use a base size 3 smaller than the
            // descriptions.
            if (LayoutMode != 0) {
                ValueFontSize = (int)(((double)((baseTitleSize - 3) 
                                + Padding) * fontFactor));
            }
            else {
                ValueFontSize = (int)(((double)(baseTitleSize + Padding) * fontFactor));
            }
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            System.Windows.Controls.ColumnDefinition column = new System.Windows.Controls.ColumnDefinition();
            // Columns alternate 20 and 80 scaled units: a narrow column for each grade label, then
            // a wide one for its description.
            column.Width = new System.Windows.GridLength(20 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(20 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(20 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(20 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);
            System.Windows.Controls.TextBlock cell;
            int row = -1;
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row++;
            System.Windows.Controls.Grid host = new System.Windows.Controls.Grid();
            host.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            host.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            // The Viewbox scales the finished grid uniformly to fit the host, keeping the whole
            // legend inside the given area.
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            host.Margin = new System.Windows.Thickness(marginLeft, marginTop, rightMargin, bottomMargin);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            string[] grades = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuGrade"), ref Resources);
            string[] gradeDetails = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuGradeDetailStr"), ref Resources);
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontSize = ValueFontSize;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 0);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[0] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 1);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[0];
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize = ValueFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 2);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[1] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 3);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[1];
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize = ValueFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 4);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[2] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 5);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[2];
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize = ValueFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 6);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[3] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 7);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[3];
            grid.Children.Add(cell);
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row++;
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize = ValueFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 2);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[4] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 3);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[4];
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize = ValueFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 4);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cell.Text = (grades[5] + " - ");
            grid.Children.Add(cell);
            cell = new System.Windows.Controls.TextBlock();
            cell.FontSize = bodyFontSize;
            cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontFamily = Fonts.ThemeFontFamily06;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 5);
            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cell.Text = gradeDetails[5];
            grid.Children.Add(cell);
            viewbox.Child = grid;
            host.Children.Add(viewbox);
            fixedPage.Children.Add(host);
        }
        
        /// <summary>
        /// Lays out the note text in a read-only text box sized to the measured height of the
        /// wrapped text.
        /// </summary>
        private void BuildNoteBox(double width, double height) {
            double offsetX = 0;
            double offsetY = 0;
            double bottomMargin = 0;
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            string noteText;
            double marginLeft = ToPageX(offsetX);
            double marginTop = ToPageY(offsetY);
            // The note is stored in the shared gPredictionText, so other code reading that global
            // sees this text after the call.
            LeoCalc.GlobalFunction.gPredictionText = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuNote"), ref Resources)[0];
            System.Windows.Controls.StackPanel container = new System.Windows.Controls.StackPanel();
            container.Margin = new System.Windows.Thickness(marginLeft, marginTop, offsetY, bottomMargin);
            container.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.TextBox noteBox;
            System.Windows.Controls.StackPanel notePanel;
            // The starting space is the box height scaled by MaxScale. The loop below may shrink
            // it once.
            double available = height * MaxScale;
            double fontFactor = ScaleFactor;
            if ((ScaleFactor > MaxScale)) {
                fontFactor = MaxScale;
            }
            container.Width = width * widthScale;
            container.Height = height * heightScale;
            bodyFontSize = (int)(((double)(BaseBodyFontSize + Padding) * fontFactor));
            // The size is clamped: results under 10 become 8 and results over 26 become 26. For
            // example, a computed 9 is set to 8, and 30 is cut to 26.
            if ((bodyFontSize < 10)) {
                bodyFontSize = 8;
            }
            else if ((bodyFontSize > 26)) {
                bodyFontSize = 26;
            }
            double lineScale = MaxScale;
            // lineScale follows MaxScale but is pulled in to 1.8 above 2 and raised to 0.8 below
            // 0.6. For example, MaxScale 2.4 gives 1.8 and 0.5 gives 0.8.
            if ((lineScale > 2)) {
                lineScale = 1.8;
            }
            else if ((lineScale < 0.6)) {
                lineScale = 0.8;
            }
            int attempts = 0;
            double textHeight = 0;
            currentFont = Fonts.ThemeFontFamily11;
            // At most two measurements are taken. If the first leaves less than 20 * lineScale of
            // slack or overflows, the space shrinks by 40 * lineScale and is measured again. The
            // second result is kept even if it still does not fit, because attempts is then
            // nonzero.
            while (true) {
                textHeight = MeasureWrappedText((width * ScaleFactor), available, LeoCalc.GlobalFunction.gPredictionText, lineScale, out noteText);
                if (((!((available - textHeight) < (20 * lineScale)) 
                            && !(textHeight > available)) 
                            || (attempts != 0))) {
                    break;
                }
                available = (available - (40 * lineScale));
                attempts = (attempts + 1);
            }
            notePanel = new System.Windows.Controls.StackPanel();
            notePanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            noteBox = new System.Windows.Controls.TextBox();
            noteBox.IsReadOnly = true;
            // The box takes the measured text height, not the container height, so the text and
            // box line up with no scroll bar.
            noteBox.Height = textHeight;
            noteBox.Width = container.Width;
            noteBox.TextWrapping = System.Windows.TextWrapping.Wrap;
            noteBox.FontSize = bodyFontSize;
            noteBox.FontFamily = currentFont;
            noteBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            noteBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            noteBox.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            noteBox.Text = noteText;
            noteBox.TextAlignment = System.Windows.TextAlignment.Justify;
            noteBox.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;
            noteBox.BorderBrush = System.Windows.Media.Brushes.White;
            notePanel.Children.Add(noteBox);
            container.Children.Add(notePanel);
            fixedPage.Children.Add(container);
        }
        
        /// <summary>
        /// Fills the Hindi wedding-chart letter from the "PrnLagnaPatrikaStr" template. It replaces
        /// each &lt;...&gt; placeholder with the chosen date's calendar, panchang, ascendant and
        /// strength values. It then fits the text into blockHeight by adjusting CursorLine, which
        /// the rendering step uses as the line height.
        /// </summary>
        private void BuildPatrika(double left, double right, double top, double bottom, double width, double height) {
            System.Resources.ResourceManager hindiResources = AppSettings.CreateResourceManager("Hindi");
            string text = "";
            string patrika = AppSettings.ExpandResourceTemplate(hindiResources.GetString("PrnLagnaPatrikaStr"), ref hindiResources)[0];
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroPlanetNm"), ref hindiResources);
            string[] rasiNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroRasiNm"), ref hindiResources);
            string[] nakshatraNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroNakshatraNm"), ref hindiResources);
            string[] yogaNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroYogaNm"), ref hindiResources);
            string[] karanNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroKaranNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroGanNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroNadiNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroVaranNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroVargaNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroYoniNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroAlphabetNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroAlphabetNmM"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroAlphabetNmF"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroYunjaNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroHansakNm"), ref hindiResources);
            string[] monthNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroMahNm"), ref hindiResources);
            string[] dayNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroDayNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroDayNm3"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroAyanNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroSeasonNm"), ref hindiResources);
            string[] pakshaNames = AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroPakshaNm"), ref hindiResources);
            AppSettings.ExpandResourceTemplate(hindiResources.GetString("AstroHouseNm"), ref hindiResources);
            // ActiveSet is replaced by a new set copied from inputSet. The astronomy, panchang and
            // muhurta calls below read this global, so the copy must come before them.
            LeoCalc.GlobalFunction.ActiveSet = null;
            LeoCalc.GlobalFunction.ActiveSet = new LeoCalc.SetClass();
            LeoCalc.GlobalFunction.ActiveSet.CopyInputVars(ref inputSet);
            // The Astronomy instance is created once and reused. SetAstroData is run again on
            // every call after the new ActiveSet is in place.
            if ((astronomy == null)) {
                astronomy = new LeoCalc.Astronomy();
            }
            astronomy.SetAstroData();
            DateTable = MuhurtaEngine.CallFillDates(DateMode);
            // MonthNames2 is 0-based, so the month is shifted by one. The day is always printed as
            // two digits, for example 5 becomes "05".
            patrika = patrika.Replace("<MuDOB(Day)>", string.Format("{0:D2}", birthDate.Day)).Replace("<MonthNm(<MuDOB(Month)>)>", MonthNames2[(birthDate.Month - 1)]).Replace("<MuDOB(Year)>", birthDate.Year.ToString());
            double sunRise = astronomy.SunRise(LeoCalc.GlobalFunction.ActiveSet.DayNum);
            double sunSet = astronomy.SunSet(LeoCalc.GlobalFunction.ActiveSet.DayNum);
            LeoCalc.DtType sunRiseDate;
            sunRiseDate = new LeoCalc.DtType();
            sunRiseDate.NumToDateType(sunRise);
            // The weekday is DayNum shifted by dZone/360 and TCor/24, minus 1, taken modulo 7. The
            // result indexes dayNames, which must hold seven entries starting at index 0.
            short weekDay = ((short)(DegreeFormatter.Modulo(((LeoCalc.GlobalFunction.ActiveSet.DayNum 
                            + (((double)(LeoCalc.GlobalFunction.ActiveSet.dZone) / 360) 
                            - (LeoCalc.GlobalFunction.ActiveSet.TCor / 24))) 
                            - 1), 7)));
            short previousDay = 0;
            // If the sunrise date falls on a different day from birthDate, the previous weekday is
            // printed instead. Index 0 wraps round to 6.
            if ((sunRiseDate.Day == birthDate.Day)) {
                text = dayNames[weekDay];
            }
            else {
                if ((weekDay == 0)) {
                    previousDay = 6;
                }
                else {
                    previousDay = ((short)((weekDay - 1)));
                }
                text = dayNames[previousDay];
            }
            patrika = patrika.Replace("<DayNm(<MuDay>)>", text);
            DegreeFormatter degreeFormatter = new DegreeFormatter();
            int paksha = 0;
            int calendarValue;
            int vikramSamvat;
            int sakaYear;
            int month;
            int calendarExtra;
            double[] panchangValues;
            double[] endingTimes;
            LeoCalc.Panchang panchang = new LeoCalc.Panchang();
            panchang.CallPanchangCalc(birthDate, out panchangValues, out endingTimes);
            panchang.CallAfterCalanderChange(birthDate, out paksha, out calendarValue, out vikramSamvat, out sakaYear, out month, out calendarExtra);
            // The year number modulo 60 selects one of the SamvatsarNm names, so that list must
            // have at least 60 entries.
            int samvatsarIndex = System.Convert.ToInt32(DegreeFormatter.Modulo((sakaYear + (((sakaYear * 22) 
                                    + 4291) 
                                    / 1875)), 60));
            patrika = patrika.Replace("<MuVikramiSamvat>", vikramSamvat.ToString()).Replace("<MuSaka>", sakaYear.ToString());
            patrika = patrika.Replace("<MuSamvatsar>", AppSettings.ExpandResourceTemplate(hindiResources.GetString("SamvatsarNm"), ref hindiResources)[samvatsarIndex]);
            // month and paksha come back 1-based, hence the -1 when they index the name lists.
            patrika = patrika.Replace("<MahNm(<MuMah>)>", monthNames[(month - 1)]).Replace("<PakshaNm(<MuPaksh>)>", pakshaNames[(paksha - 1)]);
            patrika = patrika.Replace("<MuTithiAtSunrise>", panchangValues[4].ToString());
            int degrees;
            int minutes;
            int seconds;
            // Only the degree and minute parts are printed; seconds are left out.
            degreeFormatter.ToDegMinSec(endingTimes[0], out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuTithiEndingTime-Ghati(Deg)>", degrees.ToString()).Replace("<MuTithiEndingTime-Ghati(Min)>", minutes.ToString());
            // The panchang slots are cast to int to index the name lists, which drops any
            // fractional part.
            patrika = patrika.Replace("<NakshatraNm(<MuNakshatraAtSunRise>)>", nakshatraNames[(int)panchangValues[9]]);
            degreeFormatter.ToDegMinSec(endingTimes[1], out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuNakshatraEndingTime-Ghati(Deg)>", degrees.ToString()).Replace("<MuNakshatraEndingTime-Ghati(Min)>", minutes.ToString());
            double ghatiValue = astronomy.TimeToGhati(LeoCalc.GlobalFunction.ActiveSet.DOB, LeoCalc.GlobalFunction.ActiveSet.TOB);
            degreeFormatter.ToDegMinSec(ghatiValue, out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuTOBTime-Ghati(Deg)>", degrees.ToString()).Replace("<MuTOBTime-Ghati(Min)>", minutes.ToString());
            byte[] avakhada;
            LeoCalc.Teva teva = new LeoCalc.Teva();
            teva.CallAvakhadaCalc(out avakhada);
            patrika = patrika.Replace("<YogaNm(<MuYogaAtSunRise>)>", yogaNames[(int)panchangValues[12]]);
            degreeFormatter.ToDegMinSec(endingTimes[2], out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuYogaEndingTime-Ghati(Deg)>", degrees.ToString()).Replace("<MuYogaEndingTime-Ghati(Min)>", minutes.ToString());
            patrika = patrika.Replace("<KaranNm(<MuKaranAtBirth>)>", karanNames[(int)panchangValues[17]]);
            degreeFormatter.ToDegMinSec(endingTimes[3], out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuKaranEndingTime-Ghati(Deg)>", degrees.ToString()).Replace("<MuKaranEndingTime-Ghati(Min)>", minutes.ToString());
            // Night is computed as 60 minus day, so the full day is 60 units here. The factor 2.5
            // turns the TimeNum difference into those units. For example, a difference of 12 gives
            // a day of 30 and a night of 30.
            double duration = ((astronomy.TimeNum(sunSet) - astronomy.TimeNum(sunRise)) * 2.5);
            degreeFormatter.ToDegMinSec(duration, out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuDayDuration-Ghati(Deg)>", degrees.ToString()).Replace("<MuDayDuration-Ghati(Min)>", minutes.ToString());
            duration = (60 - duration);
            degreeFormatter.ToDegMinSec(duration, out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuNightDuration-Ghati(Deg)>", degrees.ToString()).Replace("<MuNightDuration-Ghati(Min)>", minutes.ToString());
            text = "<IF(<TOB(0)>>=<SunRise(0)> and <TOB(0)><=<SunSet(0)>)>";
            int markerLength = text.Length;
            int markerIndex = patrika.IndexOf(text);
            // The template must contain the IF marker, "<Else>" and "<Endif>". If the marker is
            // missing, markerIndex is -1 and Substring(0, -1) throws. Only the branch matching
            // whether DayNum lies between sunrise and sunset is kept, and the three markers
            // themselves are dropped.
            if (((LeoCalc.GlobalFunction.ActiveSet.DayNum >= sunRise) 
                        && (LeoCalc.GlobalFunction.ActiveSet.DayNum <= sunSet))) {
                patrika = ((patrika.Substring(0, markerIndex) 
                            + (patrika.Substring((markerIndex + markerLength), (patrika.IndexOf("<Else>") - (markerIndex + markerLength))) 
                            + patrika.Substring((patrika.IndexOf("<Endif>") + 7)))));
            }
            else {
                patrika = ((patrika.Substring(0, markerIndex) 
                            + (patrika.Substring((patrika.IndexOf("<Else>") + 6), (patrika.IndexOf("<Endif>") - (patrika.IndexOf("<Else>") + 6))) 
                            + patrika.Substring((patrika.IndexOf("<Endif>") + 7)))));
            }
            int[] timeFlags;
            string fullText;
            string[] lines;
            string fittedText;
            int renderedLength;
            double textHeight;
            bool grown;
            int lineIndex;
            System.Windows.Controls.TextBlock spacer;
            string[] names;
            int textIndex;
            double suryaBala;
            double chandraBala;
            // A negative index means no rasi is known for that person. The name and both strength
            // placeholders are then filled with dashes.
            if ((maleRasiIndex >= 0)) {
                patrika = patrika.Replace("<RasiNm(<MaleRasi>)>", rasiNames[maleRasiIndex]);
                // This counts the sign in Rasi[1] relative to the given rasi index, giving a
                // result from 1 to 12. Rasi entries are 1-based (the names are indexed with Rasi -
                // 1) while maleRasiIndex is 0-based. For example, Rasi[1] = 5 and maleRasiIndex =
                // 2 give (4 - 2) mod 12 + 1 = 3.
                suryaBala = (DegreeFormatter.Modulo(((LeoCalc.GlobalFunction.ActiveSet.Rasi[1] - 1) 
                                - maleRasiIndex), 12) + 1);
                patrika = patrika.Replace("<MSuryaBala>", suryaBala.ToString());
                chandraBala = (DegreeFormatter.Modulo(((LeoCalc.GlobalFunction.ActiveSet.Rasi[2] - 1) 
                                - maleRasiIndex), 12) + 1);
                patrika = patrika.Replace("<MChandraBala>", chandraBala.ToString());
            }
            else {
                patrika = patrika.Replace("<RasiNm(<MaleRasi>)>", "----------------------");
                patrika = patrika.Replace("<MSuryaBala>", "--------------------");
                patrika = patrika.Replace("<MChandraBala>", "--------------------");
            }
            double guruBala;
            double femaleChandraBala;
            if ((femaleRasiIndex >= 0)) {
                patrika = patrika.Replace("<RasiNm(<FemaleRasi>)>", rasiNames[femaleRasiIndex]);
                // This uses the same counting as for the male side, but with Rasi[5] for the first
                // value and Rasi[2] for the second.
                guruBala = (DegreeFormatter.Modulo(((LeoCalc.GlobalFunction.ActiveSet.Rasi[5] - 1) 
                                - femaleRasiIndex), 12) + 1);
                patrika = patrika.Replace("<FGuruBala>", guruBala.ToString());
                femaleChandraBala = (DegreeFormatter.Modulo(((LeoCalc.GlobalFunction.ActiveSet.Rasi[2] - 1) 
                                - femaleRasiIndex), 12) + 1);
                patrika = patrika.Replace("<FChandraBala>", femaleChandraBala.ToString());
            }
            else {
                patrika = patrika.Replace("<RasiNm(<FemaleRasi>)>", "--------------------");
                patrika = patrika.Replace("<FGuruBala>", "--------------------");
                patrika = patrika.Replace("<FChandraBala>", "--------------------");
            }
            patrika = patrika.Replace("<RasiNm(<MuSunRasi>)>", rasiNames[(LeoCalc.GlobalFunction.ActiveSet.Rasi[1] - 1)]);
            // Taking the longitude modulo 30 gives the degree within its sign. For example, 75.5
            // becomes 15.5.
            ghatiValue = DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[1], 30);
            degreeFormatter.ToDegMinSec(ghatiValue, out degrees, out minutes, out seconds);
            patrika = patrika.Replace("<MuSunRasi-(Deg)>", degrees.ToString()).Replace("<MuSunRasi-(Min)>", minutes.ToString());
            patrika = patrika.Replace("<RasiNm(<MuAscendant>)>", rasiNames[(LeoCalc.GlobalFunction.ActiveSet.Rasi[0] - 1)]);
            // CallFillTime overwrites avakhada, and ShowTimesKundli sets MuhurtaIndex. That index
            // is read below to pick the VivahArray entry.
            TimeTable = MuhurtaEngine.CallFillTime(0, out avakhada, out timeFlags);
            MuhurtaEngine.ShowTimesKundli(0, 0, out KundliFlags, out MuhurtaIndex);
            // With no VivahArray, a fixed default string joined by Separator2 is printed instead
            // of BuildRekhaSummary's output.
            if ((MuhurtaEngine.VivahArray == null)) {
                text = (("1" + Separator2) 
                            + "1000000000");
            }
            else {
                text = BuildRekhaSummary(MuhurtaEngine.VivahArray[MuhurtaIndex]);
            }
            patrika = patrika.Replace("<Lattadi>", text);
            InitializePage(left, right, top, bottom, width, height);
            // The shloka is measured together with the letter so the fit accounts for its space.
            // At render time it is drawn separately by FormatTextShlok, and only the patrika
            // lines go through the per-line loop.
            fullText = ((AppSettings.ExpandResourceTemplate(hindiResources.GetString("PrnLagnaPatrikaShloka"), ref hindiResources)[0] + "\r\n\r\n") 
                        + patrika);
            ValueFontSize = (bodyFontSize - 3);
            currentFont = Fonts.ThemeFontFamily11;
            ResetOutput();
            string[] separators = new string[1];
            separators[0] = "\r\n";
            lines = fullText.Split(separators, System.StringSplitOptions.None);
            fittedText = "";
            TextPanel = new System.Windows.Controls.StackPanel();
            currentTextBlock = new System.Windows.Controls.TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            currentTextBlock.TextAlignment = System.Windows.TextAlignment.Justify;
            renderedLength = 0;
            textHeight = 0;
            grown = false;
            // This is the fit loop. The inner pass lays out every line. When a line is cut short
            // or the height passes blockHeight, CursorLine drops by one and the pass restarts from
            // the first line (lineIndex -1 becomes 0 after the increment). Once the text fits, the
            // outer loop raises CursorLine while more than 30 units are left free. After growing
            // once, the first overflow steps back by one and stops with overflowState 100, so the
            // loop cannot swing between the two sizes.
            for (; true; ) {
                lineIndex = 0;
                for (; (lineIndex < lines.Length); lineIndex = (lineIndex + 1)) {
                    text = lines[lineIndex];
                    // Empty lines are skipped while overflowState is 0. Once it is nonzero, they
                    // are laid out and counted in blankLineCount.
                    if (((overflowState != 0) 
                                || !(lines[lineIndex] == ""))) {
                        if ((text.Length == 0)) {
                            blankLineCount++;
                        }
                        if ((text.Length > 0)) {
                            // The CRLF is added so the fitter sees a line break. It is stripped
                            // from fittedText afterwards so that fittedText's length can be
                            // compared with the original line's.
                            textHeight = FitTextLines((width * ScaleFactor), blockHeight, (text + "\r\n"), LineSpacing, out fittedText, ref overflowState, lines.Length);
                        }
                        else {
                            fittedText = "";
                        }
                        if (fittedText.EndsWith("\r\n")) {
                            fittedText = fittedText.Substring(0, (fittedText.Length - 2));
                        }
                        // A fitted line shorter than its source means the fitter cut it, which is
                        // treated the same as running past blockHeight.
                        if (((textHeight > blockHeight) 
                                    || (text.Length != fittedText.Length))) {
                            if (grown) {
                                CursorLine = (CursorLine - 1);
                                overflowState = 100;
                                break;
                            }
                            CursorLine = (CursorLine - 1);
                            lineIndex = -1;
                            ResetOutput();
                        }
                    }
                }
                // Slack of 30 or more below blockHeight means the text is too small, so the loop
                // tries a larger CursorLine. The loop also stops once overflowState has been set
                // to 100 after a growth step.
                if ((!(textHeight < (blockHeight - 30)) 
                            || (overflowState == 100))) {
                    break;
                }
                grown = true;
                CursorLine = (CursorLine + 1);
                ResetOutput();
            }
            ResetOutput();
            TextPanel = new System.Windows.Controls.StackPanel();
            currentTextBlock = new System.Windows.Controls.TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            currentTextBlock.TextAlignment = System.Windows.TextAlignment.Justify;
            names = new string[2];
            names[0] = maleSet.Name;
            names[1] = LeoCalc.GlobalFunction.ActiveSet.City;
            // Name and city are substituted only after fitting, so the fit was measured with the
            // placeholder text in their place. The same two strings go to PrintString
            // through names, to be drawn in the highlight font and colour.
            patrika = patrika.Replace("<MaleName>", maleSet.Name).Replace("<MuCity>", LeoCalc.GlobalFunction.ActiveSet.City);
            text = AppSettings.ExpandResourceTemplate(hindiResources.GetString("PrnLagnaPatrikaShloka"), ref hindiResources)[0];
            FormatTextShlok(text, (width * ScaleFactor), left, top, width, height);
            blankLineCount++;
            fittedText = "";
            spacer = new System.Windows.Controls.TextBlock();
            spacer.FontSize = (6 * fontScale);
            spacer.Text = fittedText;
            // The spacer's line height is half of the fitted line height, CursorLine * fontScale.
            // It leaves a gap below the shloka header.
            spacer.LineHeight = (CursorLine * fontScale / 2);
            spacer.Width = ContentPanel.Width;
            currentTextBlock.Inlines.Add(spacer);
            lines = patrika.Split(separators, System.StringSplitOptions.None);
            for (textIndex = 0; (textIndex < lines.Length); textIndex = (textIndex + 1)) {
                text = lines[textIndex];
                if (((overflowState != 0) 
                            || !(lines[textIndex] == ""))) {
                    if ((text.Length == 0)) {
                        blankLineCount++;
                    }
                    if ((text.Length > 0)) {
                        FitTextLines((width * ScaleFactor), blockHeight, (text + "\r\n"), LineSpacing, out fittedText, ref overflowState, lines.Length);
                    }
                    else {
                        fittedText = "";
                    }
                    if (fittedText.EndsWith("\r\n")) {
                        fittedText = fittedText.Substring(0, (fittedText.Length - 2));
                    }
                    // Each line is drawn at the fitted line height, CursorLine * fontScale, so the
                    // text takes the spacing chosen by the fit loop.
                    renderedLength = TextLayout.PrintString(fittedText, currentFont.Source, bodyFontSize, (CursorLine * fontScale), names, Fonts.ThemeFontFamily21.Source, AppSettings.WebTheme.ThemeColor03, AppSettings.WebTheme.ThemeColor27, LayoutMode, currentTextBlock);
                    text = text.Substring(renderedLength);
                }
            }
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);
            // CursorLine is reset to 22 once the page is built, so the next page's fit starts from
            // that value rather than from this page's result.
            CursorLine = 22;
        }
    }
}

#pragma warning restore 1591
