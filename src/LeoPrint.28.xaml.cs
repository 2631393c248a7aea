/*
 * Builds the content for printed reports. AddHeaderBand lays out a scaled header band and adds it
 * to the shared fixedPage: a title in the middle, a bottom rule, and the page number on the left
 * or right depending on page parity. The four Append…Report methods each pick a month, fetch its
 * per-day data from a Panchang call into hashtables keyed by row index, and append it to the
 * caller's StringBuilder. That text is a title and location block followed by tab-separated rows,
 * each of which starts with CRLF. Every report method replaces the shared columnHeaders field and
 * reads monthOffset. AddHeaderBand reads pageCount and the layout fields that ComputeScaledLayout
 * sets.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Resources;
using System.Drawing;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        #region "ReportPrintMethods..."
        /// <summary>
        /// The band is built from three nested elements. A three-column grid sized to the scaled
        /// page holds the title and page number. A Viewbox wraps that grid, and an outer grid
        /// positions the Viewbox on the page. The left and top offsets go through ToPageX and
        /// ToPageY, but right and bottom are used as the margin unchanged. The method also sets
        /// FooterFontSize and BodyFontSize as a side effect, so any band drawn after this one sees
        /// the new sizes.
        /// </summary>
        private void AddHeaderBand(double left, double right, double top, double bottom, double pgwidth, double pgheight)
        {
            BaseOffset = 0;
            // This runs before ScaleFactor, ToPageX and ToPageY are read below, so they use the
            // layout for this page size.
            ComputeScaledLayout(pgwidth, pgheight);
            double shrinklft = ToPageX(left);
            double shrinkht = ToPageY(top);
            // Font scaling is capped at MaxScale, but the column widths further down use the
            // uncapped ScaleFactor. For example, with ScaleFactor 1.5 and MaxScale 1.2, text
            // scales by 1.2 while the middle column becomes 250 × 1.5 = 375.
            double shrinkwdth = ScaleFactor;
            if (ScaleFactor > MaxScale) shrinkwdth = MaxScale;

            // Padding is added to BaseFontSize, so a negative value shrinks both font sizes before
            // scaling.
            Padding = -2;
            // When LayoutMode is nonzero the body font is three points smaller than the footer
            // font. With BaseFontSize 14 and a multiplier of 1.2, the footer is (14 − 2) × 1.2 =
            // 14.4, truncated to 14, and the body is (14 − 3 − 2) × 1.2 = 10.8, truncated to 10.
            // When LayoutMode is 0 both are 14.
            if (LayoutMode != 0)
            {
                FooterFontSize = (int)((BaseFontSize + Padding) * shrinkwdth);
                BodyFontSize = (int)((BaseFontSize - 3 + Padding) * shrinkwdth);
            }
            else
            {
                FooterFontSize = (int)((BaseFontSize + Padding) * shrinkwdth);
                BodyFontSize = (int)((BaseFontSize + Padding) * shrinkwdth);
            }

            Grid gridMain = new Grid();

            gridMain.Width = pgwidth * widthScale;
            gridMain.Height = pgheight * heightScale;
            ColumnDefinition gridcol1 = new ColumnDefinition();
            // The columns are fixed pixel widths in the ratio 75:250:75. Column 0 and column 2
            // hold the page number, and column 1 holds the title.
            gridcol1.Width = new GridLength(75 * ScaleFactor);
            gridMain.ColumnDefinitions.Add(gridcol1);
            gridcol1 = new ColumnDefinition();
            gridcol1.Width = new GridLength(250 * ScaleFactor);
            gridMain.ColumnDefinitions.Add(gridcol1);
            gridcol1 = new ColumnDefinition();
            gridcol1.Width = new GridLength(75 * ScaleFactor);
            gridMain.ColumnDefinitions.Add(gridcol1);

            TextBlock upprtex;
            gridMain.RowDefinitions.Add(new RowDefinition());

            // The outer grid has a single cell holding the Viewbox. It takes the page position
            // through its margin and the same scaled size as the inner grid.
            Grid glft = new Grid();

            glft.RowDefinitions.Add(new RowDefinition());
            glft.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox vb = new Viewbox();

            glft.Margin = new Thickness(shrinklft, shrinkht, right, bottom);
            glft.Width = pgwidth * widthScale;
            glft.Height = pgheight * heightScale;


            glft.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(vb, 0);
            Grid.SetColumn(vb, 0);
            vb.HorizontalAlignment = HorizontalAlignment.Center;
            vb.VerticalAlignment = VerticalAlignment.Top;
            // Stretch.Fill scales the inner grid's width and height independently to fill the
            // outer cell, so the text can be stretched unevenly when the aspect ratios differ.
            vb.Stretch = Stretch.Fill;

            Border bdr = new Border();
            // Only the bottom edge has thickness, so the border draws a rule under the band.
            // Spanning all three columns makes that rule run the full band width.
            bdr.BorderThickness = new Thickness(0, 0, 0, 0.5);
            bdr.CornerRadius = new CornerRadius(BorderCornerRadius);
            bdr.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            bdr.HorizontalAlignment = HorizontalAlignment.Stretch;
            bdr.VerticalAlignment = VerticalAlignment.Top;
            Grid.SetRow(bdr, 0);
            Grid.SetColumn(bdr, 0);
            Grid.SetColumnSpan(bdr, 3);
            gridMain.Children.Add(bdr);
            upprtex = new TextBlock();
            upprtex.FontSize = FooterFontSize;
            upprtex.FontFamily = Fonts.ThemeFontFamily01;
            // Bold is applied only when LayoutMode is nonzero, matching the LayoutMode split used
            // for the font sizes.
            if (LayoutMode != 0) upprtex.FontWeight = FontWeights.Bold;
            Grid.SetRow(upprtex, 0);
            Grid.SetColumn(upprtex, 1);
            upprtex.VerticalAlignment = VerticalAlignment.Center;
            upprtex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            upprtex.HorizontalAlignment = HorizontalAlignment.Center;
            // ExpandResourceTemplate returns an indexable list of strings, and the title is the
            // element at index 4 of that list.
            upprtex.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchCompareRpt"), ref Resources)[4];
            gridMain.Children.Add(upprtex);
            upprtex = new TextBlock();
            upprtex.FontSize = FooterFontSize;
            upprtex.FontFamily = Fonts.ThemeFontFamily01;
            if (LayoutMode != 0) upprtex.FontWeight = FontWeights.Bold;
            upprtex.VerticalAlignment = VerticalAlignment.Center;
            upprtex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            // The page number's column and alignment depend on whether pageCount is even. For
            // example, pageCount 2 puts it left-aligned in column 0, and pageCount 3 puts it
            // right-aligned in column 2.
            if (pageCount % 2 == 0)
            {
                Grid.SetRow(upprtex, 0);
                Grid.SetColumn(upprtex, 0);
                upprtex.HorizontalAlignment = HorizontalAlignment.Left;
            }
            else
            {
                Grid.SetRow(upprtex, 0);
                Grid.SetColumn(upprtex, 2);
                upprtex.HorizontalAlignment = HorizontalAlignment.Right;
            }
            // pageCount is only read here. The band shows whatever value it holds when the method
            // is called.
            upprtex.Text = pageCount.ToString();
            gridMain.Children.Add(upprtex);

            // Nesting runs inner grid, then Viewbox, then outer grid, then fixedPage. fixedPage
            // must already exist when this runs.
            vb.Child = gridMain;
            glft.Children.Add(vb);

            fixedPage.Children.Add(glft);

        }
        /// <summary>
        /// Appends three blocks to the caller's StringBuilder: a location line, a header row and
        /// one row per day of the chosen month. The day data comes from five hashtables that
        /// CallMoonReport fills, keyed by row index from 0 up to the day count.
        /// </summary>
        private void AppendMoonReport(ref System.Text.StringBuilder sb)
        {
            Panchang ephemeris = new Panchang();
            DtType dt = new DtType();

            // The report month is the first day of the active set's DOB month, shifted by
            // monthOffset months. A DOB of 15 March with an offset of 2 gives 1 May. AddMonths
            // rolls the year over, so November plus 3 gives February of the next year, and a
            // negative offset goes backwards.
            DateTime dtTime = new DateTime(GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month, 1);
            dtTime = dtTime.AddMonths(monthOffset);

            dt.Day = dtTime.Day;
            dt.Month = dtTime.Month;
            dt.Year = dtTime.Year;

            Hashtable Keys, jdSecsInRiseUT, Lindex, dep, dayNumb;

            ephemeris.CallMoonReport(dt, out dayNumb, out Keys, out Lindex, out jdSecsInRiseUT, out dep);

            // LoadMonthDays is called for the report year before MonthDays is indexed with the
            // month number.
            DegreeFormatter.LoadMonthDays(dt.Year);
            int inx = DegreeFormatter.MonthDays[dt.Month];

            // dt.Day is always 1 here, so the row count equals the month's length. For a 31-day
            // month this is 31 − 1 + 1 = 31.
            int loopjwp = inx - dt.Day + 1;

            // columnHeaders is a shared field and is replaced on every call, so it holds only the
            // most recent report's headers.
            columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangMoonRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangMoonRise"), ref Resources)[3] };


            // Latitude, longitude and zone each get a label, a short value string and a direction
            // word. The direction word comes from DirectionLabels, indexed by DirectionLbl cast to
            // int.
            string sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " +
                GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Latitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " +
                GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Longitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " +
                GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Zone.Direction)];
            sb.Append(sbText + "\r\n\r\n");

            sb.Append(columnHeaders[0] + "\t\t");
            for (byte byt = 1; byt < columnHeaders.Length; byt++)
            {
                sb.Append(columnHeaders[byt] + "\t");
            }

            for (int i = 0; i < loopjwp; i++)
            {
                sbText = dayNumb[i].ToString();

                sb.Append("\r\n" + sbText + "\t");
                TmType tm = new TmType();

                // Keys and jdSecsInRiseUT are shown as times through TimeStrFull. Lindex and dep
                // are written as their ToString text.
                sbText = tm.TimeStrFull(Convert.ToDouble(Keys[i]));
                sb.Append(sbText + "\t");

                sbText = tm.TimeStrFull(Convert.ToDouble(jdSecsInRiseUT[i]));
                sb.Append(sbText + "\t");

                sbText = Lindex[i].ToString();
                sb.Append(sbText + "\t");

                sbText = dep[i].ToString();
                sb.Append(sbText + "\t");
            }
        }

        /// <summary>
        /// The sixteen-column daily report gets its row count from CallPanchangReport's return
        /// value, not from the month length. Every cell is looked up with Contains, so a missing
        /// key yields an empty cell rather than an exception. Name cells are shown only when the
        /// matching end-time table has the key, and most of them are also blanked when the end
        /// value is zero.
        /// </summary>
        private void AppendPanchangReport(ref System.Text.StringBuilder sb)
        {
            Panchang ephemeris = new Panchang();
            DtType dt = new DtType();

            DateTime dtTime = new DateTime(GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month, 1);
            dtTime = dtTime.AddMonths(monthOffset);

            dt.Day = dtTime.Day;
            dt.Month = dtTime.Month;
            dt.Year = dtTime.Year;

            Hashtable dayNumb, weekDay, sunRise, sunSet, dayLength, ghatakIndex, ghatakValue, ghatakEnd,
                nakshatraIndex, nakshatraEnd, yogaIndex, yogaEnd, karanIndex, karanEnd, karanaIndex, karanaEnd;
            int jwp = 0;
            jwp = ephemeris.CallPanchangReport(dt, out dayNumb, out weekDay, out sunRise, out sunSet, out dayLength, out ghatakIndex, out ghatakValue, out ghatakEnd,
                out nakshatraIndex, out nakshatraEnd, out yogaIndex, out yogaEnd, out karanIndex, out karanEnd, out karanaIndex, out karanaEnd);

            DegreeFormatter.LoadMonthDays(dt.Year);

            DegreeFormatter dosObj = new DegreeFormatter();

            // Sixteen headers, one per cell written in each row. The same "Ending" label is reused
            // after each name column.
            columnHeaders = new string[] {
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[8],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lGhatak"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangNakshatra"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[5],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[6],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[9] };

            string sbText = "";

            // The title line is a trimmed label, the month name and the year. The month name is
            // taken at dt.Month − 1 because DBMonthNm is zero-based, so May (5) reads index 4.
            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("DBPackageTypeNm"), ref Resources)[7].Trim() + "- " +
                AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[dt.Month - 1] + ",   " + dt.Year;
            sb.Append(sbText + "\r\n");

            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " +
                            GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Latitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " +
                            GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Longitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " +
                            GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Zone.Direction)];
            sb.Append(sbText + "\r\n\r\n");

            // Each header gets a single tab, matching the sixteen tab-terminated cells of every
            // row.
            for (byte byt = 0; byt < columnHeaders.Length; byt++)
            {
                sb.Append(columnHeaders[byt] + "\t");
            }

            sbText = "";
            for (int i = 0; i < jwp; i++)
            {
                if (dayNumb.Contains(i))
                    sbText = dayNumb[i].ToString();
                else sbText = "";

                sb.Append("\r\n" + sbText + "\t");

                if (weekDay.Contains(i))
                    sbText = WeekdayNames[Convert.ToInt32(weekDay[i])];
                else sbText = "";
                sb.Append(sbText + "\t");

                TmType tm = new TmType();

                if (sunRise.Contains(i))
                    sbText = tm.TimeStrFull(Convert.ToDouble(sunRise[i]));
                else sbText = "";
                sb.Append(sbText + "\t");

                if (sunSet.Contains(i))
                    sbText = tm.TimeStrFull(Convert.ToDouble(sunSet[i]));
                else sbText = "";
                sb.Append(sbText + "\t");

                // Day length is formatted with FormatDegree, not TimeStrFull like the sunrise and
                // sunset cells.
                if (dayLength.Contains(i))
                    dosObj.FormatDegree(Convert.ToDouble(dayLength[i]), out sbText);
                else sbText = "";
                sb.Append(sbText + "\t");

                // The ghatak name depends on ghatakEnd containing the key, even when ghatakIndex
                // has an entry. Its name comes from the Weekdays array, not WeekdayNames.
                if (ghatakEnd.Contains(i))
                {
                    if (ghatakIndex.Contains(i))
                        sbText = Weekdays[Convert.ToInt32(ghatakIndex[i])];
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                // The value and end cells are blank when the end is exactly zero. Math.Abs lets
                // negative ends through, so an end of 0.0 is blank while −1.5 is shown.
                if (ghatakEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(ghatakEnd[i])) > 0)
                    {
                        if (ghatakValue.Contains(i))
                            sbText = ghatakValue[i].ToString();
                        else sbText = "";
                    }
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (ghatakEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(ghatakEnd[i])) > 0)
                        dosObj.FormatDegree(Convert.ToDouble(ghatakEnd[i]), out sbText);
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                // Nakshatra and yoga follow the same rule as ghatak: the name and end cells are
                // filled only when the end is present and nonzero.
                if (nakshatraEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(nakshatraEnd[i])) > 0)
                    {
                        if (nakshatraIndex.Contains(i))
                            sbText = NakshatraNames[Convert.ToInt32(nakshatraIndex[i])];
                        else sbText = "";
                    }
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (nakshatraEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(nakshatraEnd[i])) > 0)
                        dosObj.FormatDegree(Convert.ToDouble(nakshatraEnd[i]), out sbText);
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (yogaEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(yogaEnd[i])) > 0)
                    {
                        if (yogaIndex.Contains(i))
                            sbText = YogaNames[Convert.ToInt32(yogaIndex[i])];
                        else sbText = "";
                    }
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (yogaEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(yogaEnd[i])) > 0)
                        dosObj.FormatDegree(Convert.ToDouble(yogaEnd[i]), out sbText);
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                // The first karan pair has no nonzero test. A zero end is formatted instead of
                // left blank, and its name is shown whenever the end key exists.
                if (karanEnd.Contains(i))
                {
                    if (karanIndex.Contains(i))
                        sbText = KaranNames[Convert.ToInt32(karanIndex[i])];
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (karanEnd.Contains(i))
                    dosObj.FormatDegree(Convert.ToDouble(karanEnd[i]), out sbText);
                else sbText = "";
                sb.Append(sbText + "\t");

                // The second karana pair also takes its names from KaranNames, but unlike the
                // first pair it blanks both cells when the end is zero.
                if (karanaEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(karanaEnd[i])) > 0)
                    {
                        if (karanaIndex.Contains(i))
                            sbText = KaranNames[Convert.ToInt32(karanaIndex[i])];
                        else sbText = "";
                    }
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");

                if (karanaEnd.Contains(i))
                {
                    if (Math.Abs(Convert.ToDouble(karanaEnd[i])) > 0)
                        dosObj.FormatDegree(Convert.ToDouble(karanaEnd[i]), out sbText);
                    else sbText = "";
                }
                else sbText = "";
                sb.Append(sbText + "\t");
            }
        }

        /// <summary>
        /// Writes a title, the location block, an eleven-column header and one row per day of the
        /// month. The rows show the day, weekday, sunrise, sunset, day length and three start/end
        /// periods. The data comes from the eleven hashtables that CallRahuKaalReport fills, and
        /// they are read by index without Contains checks.
        /// </summary>
        private void AppendRahuKaalReport(ref System.Text.StringBuilder sb)
        {
            Panchang ephemeris = new Panchang();
            DtType dt = new DtType();

            DateTime dtTime = new DateTime(GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month, 1);
            dtTime = dtTime.AddMonths(monthOffset);

            dt.Day = dtTime.Day;
            dt.Month = dtTime.Month;
            dt.Year = dtTime.Year;

            Hashtable dayNumb, weekDay, sunRise, sunSet, dayLength, kaal1Start, kaal1End, kaal2Start, kaal2End, kaal3Start, kaal3End;

            ephemeris.CallRahuKaalReport(dt, out dayNumb, out weekDay, out sunRise, out sunSet, out dayLength, out kaal1Start, out kaal1End, out kaal2Start, out kaal2End, out kaal3Start, out kaal3End);

            DegreeFormatter.LoadMonthDays(dt.Year);
            int inx = DegreeFormatter.MonthDays[dt.Month];

            // Day is 1, so the row count is the full month length taken from MonthDays.
            int loopjwp = inx - dt.Day + 1;
            DegreeFormatter dosObj = new DegreeFormatter();

            columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[8],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lRahuKaal"), ref Resources)[9],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lRahuKaal"), ref Resources)[10],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lRahuKaal"), ref Resources)[11] };

            string sbText = "";

            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[6].Trim() + "- " +
                AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[dt.Month - 1] + ",   " + dt.Year;
            sb.Append(sbText + "\r\n");

            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " +
                GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Latitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " +
                GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Longitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " +
                GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Zone.Direction)];
            sb.Append(sbText + "\r\n\r\n");

            // Only the first five headers are written as they are. The other six are built by
            // pairing headers 7, 8 and 9 with headers 5 and 6, so headers 5 to 9 never appear
            // alone.
            for (byte byt = 0; byt < 5; byt++)
            {
                sb.Append(columnHeaders[byt] + "\t");
            }
            sbText = columnHeaders[7] + " " + columnHeaders[5];
            sb.Append(sbText + "\t");
            sbText = columnHeaders[7] + " " + columnHeaders[6];
            sb.Append(sbText + "\t");

            sbText = columnHeaders[8] + " " + columnHeaders[5];
            sb.Append(sbText + "\t");
            sbText = columnHeaders[8] + " " + columnHeaders[6];
            sb.Append(sbText + "\t");

            sbText = columnHeaders[9] + " " + columnHeaders[5];
            sb.Append(sbText + "\t");
            sbText = columnHeaders[9] + " " + columnHeaders[6];
            sb.Append(sbText + "\t");

            sbText = "";
            for (int i = 0; i < loopjwp; i++)
            {
                sbText = dayNumb[i].ToString();
                sb.Append("\r\n" + sbText + "\t");

                // The weekday number from the hashtable is converted to int and used as an index
                // into WeekdayNames.
                sbText = WeekdayNames[Convert.ToInt32(weekDay[i])];
                sb.Append(sbText + "\t");

                TmType tm = new TmType();

                sbText = tm.TimeStrFull(Convert.ToDouble(sunRise[i]));
                sb.Append(sbText + "\t");

                sbText = tm.TimeStrFull(Convert.ToDouble(sunSet[i]));
                sb.Append(sbText + "\t");

                // Day length and all six period times go through FormatDegree, while sunrise and
                // sunset use TimeStrFull.
                dosObj.FormatDegree(Convert.ToDouble(dayLength[i]), out sbText);
                sb.Append(sbText + "\t");
                // Period starts and ends are written with FormatDegree and followed by two tabs
                // each, unlike the single tabs in the header, so these cells spread across extra
                // columns.
                dosObj.FormatDegree(Convert.ToDouble(kaal1Start[i]), out sbText);
                sb.Append(sbText + "\t\t");
                dosObj.FormatDegree(Convert.ToDouble(kaal1End[i]), out sbText);
                sb.Append(sbText + "\t\t");
                dosObj.FormatDegree(Convert.ToDouble(kaal2Start[i]), out sbText);
                sb.Append(sbText + "\t\t");
                dosObj.FormatDegree(Convert.ToDouble(kaal2End[i]), out sbText);
                sb.Append(sbText + "\t\t");
                dosObj.FormatDegree(Convert.ToDouble(kaal3Start[i]), out sbText);
                sb.Append(sbText + "\t\t");
                dosObj.FormatDegree(Convert.ToDouble(kaal3End[i]), out sbText);
                sb.Append(sbText + "\t\t");
            }
        }

        /// <summary>
        /// The monthly table has one row per day: the date, the weekday, and twelve values, one per
        /// entry in SignNames. Each row's values come from a double array stored in miniMainRetro.
        /// A value outside a fixed band is shown as two formatted times joined by DateSeparator,
        /// and colons in every cell are replaced with TimeSeparator.
        /// </summary>
        private void AppendAscendingEndingReport(ref System.Text.StringBuilder sb)
        {
            Panchang ephemeris = new Panchang();
            DtType dt = new DtType();

            DateTime dtTime = new DateTime(GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month, 1);
            dtTime = dtTime.AddMonths(monthOffset);

            dt.Day = dtTime.Day;
            dt.Month = dtTime.Month;
            dt.Year = dtTime.Year;

            Hashtable dayNumb, psyme, miniMainRetro;
            double[] psygri = new double[12];
            ushort plc;
            double dblBest;

            // Besides the per-day tables, the call returns dblBest, which is formatted into its
            // own line under the title.
            ephemeris.CallAscEndingReport(dt, out dayNumb, out psyme, out miniMainRetro, out dblBest, out plc);

            DegreeFormatter.LoadMonthDays(dt.Year);
            int inx = DegreeFormatter.MonthDays[dt.Month];
            int loopjwp = inx - dt.Day + 1;
            DegreeFormatter dosObj = new DegreeFormatter();

            columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1] };

            // The title joins a trimmed label, the month name (zero-based, at dt.Month − 1) and
            // the year. It uses the Separator2 and Separator fields, not the literal "- " and ", "
            // of the other reports.
            string sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("EphemerisOptNm"), ref Resources)[1].Trim() + 
                Separator2 + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[dt.Month - 1] + 
                Separator + "   " + dt.Year;
            sb.Append(sbText + "\r\n");

            dosObj.FormatDegree(dblBest, out sbText);
            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("EphemerisOptNm"), ref Resources)[14].Trim() + " " + TimeSeparator + " " + sbText;
            sb.Append(sbText + "\r\n");

            // Unlike the other reports, the location labels here are separated from their values
            // by TimeSeparator, not " : ".
            sbText = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " " + TimeSeparator + " " + GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + 
                AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Latitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " " + TimeSeparator + " " + GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + 
                AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Longitude.Direction)];
            sbText += "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " " + TimeSeparator + " " + GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + 
                AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Zone.Direction)];
            sb.Append(sbText + "\r\n\r\n");

            // The date header is followed by two tabs and the second header by one, then one
            // header per sign name.
            sb.Append(columnHeaders[0] + "\t\t");
            sb.Append(columnHeaders[1] + "\t");
            for (byte byt = 0; byt < 12; byt++)
            {
                sb.Append(SignNames[byt] + "\t");
            }

            sbText = "";
            string sbText1 = "";

            for (int i = 0; i < loopjwp; i++)
            {
                // Any slash in the day text is replaced with DateSeparator.
                sbText = dayNumb[i].ToString().Replace("/", DateSeparator);
                sb.Append("\r\n" + sbText + "\t");

                sbText = WeekdayNames[Convert.ToInt32(psyme[i])];
                sb.Append(sbText + "\t");

                // Each hashtable entry must be a double array with at least twelve elements. The
                // cast throws if the entry is a different type, and the loop below reads indexes 0
                // to 11.
                psygri = (double[])miniMainRetro[i];

                for (int j = 0; j < 12; j++)
                {
                    // Values inside the band are formatted once, and the bounds are exclusive, so
                    // exactly 23.934470 prints as one time. Above the upper bound the cell shows
                    // the value minus 23.934470, then DateSeparator, then the value, so 24.0 shows
                    // FormatDegree(0.06553) followed by FormatDegree(24.0). Below the lower bound
                    // it shows the value first and the value plus 23.934470 second, so 0.05 pairs
                    // with 23.98447.
                    if ((psygri[j] > 23.934470) || (psygri[j] < 0.0655300))
                    {
                        if (psygri[j] > 23.934470)
                        {
                            dosObj.FormatDegree((psygri[j] - 23.934470), out sbText);
                            sbText = sbText + DateSeparator;
                            dosObj.FormatDegree(psygri[j], out sbText1);
                            sbText += sbText1;
                        }
                        else if (psygri[j] < 0.0655300)
                        {
                            dosObj.FormatDegree(psygri[j], out sbText);
                            sbText = sbText + DateSeparator;
                            dosObj.FormatDegree((psygri[j] + 23.934470), out sbText1);
                            sbText += sbText1;
                        }
                    }
                    else
                    {
                        dosObj.FormatDegree(psygri[j], out sbText);
                    }

                    // The colon replacement runs on the whole cell, so it covers both halves of a
                    // two-time cell.
                    sbText = sbText.Replace(":", TimeSeparator);
                    sb.Append(sbText + "\t");
                }            
            }            
        }
                
        #endregion "ReportPrintMethods..."
    }//End of Class
}//End of NameSpace
