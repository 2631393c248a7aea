/*
 * Builds a printed muhurta table as a WPF Grid and places it on fixedPage at a scaled page
 * position. BuildMuhurtaTable picks one of two layouts: an eight-column table for every case
 * except CategoryIndex 1 with SubIndex 4, and a thirteen-column table for that one case. Both
 * layouts read the dates from MuhurtaEngine.CallFillDates. For each date they fetch the slot table
 * with CallFillTime and choose the slot with the highest value in column 2. They then print that
 * slot's times, signs and nakshatra, plus a letter grade derived from that value.
 * GlobalFunction.ActiveSet holds inputSet while the engine calls run and is set to null once the
 * grid has been added to the page.
 */
using System;
using System.Printing;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Collections.Generic;
using LeoCalc;
using CityDB;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
       #region Functions

        /// <summary>
        /// When IsDisabled is set, the method returns at once and adds nothing to the page. x and y
        /// pass through ToPageX and ToPageY to become the left and top margin of the outer grid.
        /// rightMargin and bottomMargin are used unchanged as its right and bottom margins.
        /// tableWidth and tableHeight are first given to ComputeScaledLayout, then multiplied by
        /// widthScale and heightScale to size both the table grid and its container. Column widths
        /// and font sizes are scaled separately, as described below.
        /// </summary>
        private void BuildMuhurtaTable(double x, double rightMargin, double y, double bottomMargin, double tableWidth, double tableHeight)
        {
            double mX = x;
            double mRight = rightMargin;
            double mBottom = bottomMargin;

            // This check runs before any field is written, so a disabled control leaves
            // BaseOffset, the four font sizes and GlobalFunction.ActiveSet as they were.
            if (IsDisabled)
            { return; }

            // BaseOffset is reset and ComputeScaledLayout runs before any page position or scale
            // value below is read. Moving these two lines further down would let those reads
            // happen before the layout call.
            BaseOffset = 0;
            ComputeScaledLayout(tableWidth, tableHeight);

            double Lft = ToPageX(mX);
            double Top = ToPageY(y);

            // Font sizes use osw, which is ScaleFactor capped at MaxScale. The column widths
            // further down use the uncapped ScaleFactor. A large scale therefore widens the
            // columns while the text stops growing at the cap.
            double osw = ScaleFactor;

            if (ScaleFactor > MaxScale)
                osw = MaxScale;

            // Each size adds Padding to its base, multiplies by osw and is truncated toward zero
            // by the int cast. For example, a base of 9 with Padding 1 and osw 1.25 gives (9 + 1)
            // * 1.25 = 12.5, stored as 12.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * osw);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * osw);
            LabelFontSize = (int)((labelBaseSize + Padding) * osw);
            ValueFontSize = (int)((valueBaseSize + Padding) * osw);

            // mG is the table itself. It gets the same scaled width and height as PG, the
            // container it is eventually placed in through the Border and the Viewbox.
            Grid mG = new Grid();
            mG.Width = tableWidth * widthScale;
            mG.Height = tableHeight * heightScale;

            ColumnDefinition mColumnDefinition = new ColumnDefinition();
            TextBlock mT;

            // tRow is the index of the last RowDefinition added, so starting at -1 makes the first
            // increment yield row 0. Every RowDefinitions.Add in both layouts is paired with an
            // increment of tRow, so the grid always has tRow + 1 rows. That count is what the
            // decoration helpers at the end receive.
            int tRow = -1;

            StackPanel mStackPanel = new StackPanel();
            Grid PG = new Grid();
            Viewbox mVB1 = new Viewbox();

            string mDatStr = "";
            // mLest holds the highest column-2 value found for the current date. mPrnNdx has two
            // jobs: while the headers are placed it is the next header column, and inside the date
            // loop it is the index of the chosen slot in TimeTable.
            int mLest = 0;
            byte mPrnNdx = 0;
            // xWidCntr is one less than the column count of the chosen layout: 7 for eight columns
            // and 12 for thirteen. The line and divider helpers at the end receive xWidCntr + 1.
            int xWidCntr = 7;
            Border mC_Border;
            byte mHrs;
            int mRow, mVal, mEndRw;

            // This eight-column branch handles every combination except CategoryIndex 1 with
            // SubIndex 4, which goes to the thirteen-column branch below.
            if (CategoryIndex != 1 || SubIndex != 4)
            {
                xWidCntr = 7;

                // These are eight fixed columns of 80 units each, multiplied by the uncapped
                // ScaleFactor, for 640 units in total. The thirteen widths of the other layout
                // also add up to 640, so at a given ScaleFactor both tables have the same total
                // column width.
                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(80 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                // RowDefinitions are added without a height, so each one keeps WPF's default
                // single star share. All rows therefore split the grid's fixed height equally.
                // With three header rows and ten dates, each row gets one thirteenth of
                // tableHeight * heightScale.
                mG.RowDefinitions.Add(new RowDefinition());
                tRow++;

                mStackPanel = new StackPanel();
                mStackPanel.Orientation = Orientation.Vertical;
                mStackPanel.HorizontalAlignment = HorizontalAlignment.Center;

                // PG is the positioning container: its margin places the table on the page and its
                // size matches mG. It has one row and one column, and the Viewbox sits in both at
                // index 0.
                PG = new Grid();

                PG.RowDefinitions.Add(new RowDefinition());
                PG.ColumnDefinitions.Add(new ColumnDefinition());

                mVB1 = new Viewbox();

                PG.Margin = new Thickness(Lft, Top, mRight, mBottom);
                PG.Width = tableWidth * widthScale;
                PG.Height = tableHeight * heightScale;
                PG.HorizontalAlignment = HorizontalAlignment.Stretch;

                Grid.SetRow(mVB1, 0);
                Grid.SetColumn(mVB1, 0);

                mVB1.HorizontalAlignment = HorizontalAlignment.Left;
                mVB1.Stretch = Stretch.Fill;

                // inputSet becomes the active set just before the engine calls that fill DateTable
                // and TimeTable. The method sets it back to null after the table has been added to
                // the page.
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = inputSet;

                // DateTable supplies one printed row per date. Its column 0 is printed as the date
                // text, and its column 1 is converted to an int index into WeekdayNames.
                DateTable = MuhurtaEngine.CallFillDates(DateMode);

                // All headers in this layout come from one expanded resource template. Indices 0
                // through 10 are read, so the expanded array needs at least eleven entries.
                columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources);

                // Seven headers fill the first row. mPrnNdx starts at 0 and advances one column
                // per header, except for header 1, which spans columns 1 and 2 and pushes mPrnNdx
                // past column 2. Traced: header 0 sits at column 0, header 1 at columns 1 and 2,
                // and headers 2 through 6 at columns 3 through 7, covering all eight columns.
                for (mHrs = 0; mHrs <= 6; mHrs++)
                {
                    mT = new TextBlock();

                    mT.FontSize = HeaderFontSize; mT.FontFamily = Fonts.ThemeFontFamily08;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, (int)mPrnNdx);

                    if (mPrnNdx == 1)
                    {
                        Grid.SetColumnSpan(mT, 2);
                        mPrnNdx++; //Jump over Col#3
                    }

                    mPrnNdx++;

                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = columnHeaders[mHrs];

                    mG.Children.Add(mT);
                }

                // The second header row puts header 7 over column 0 and header 8 across columns 1
                // and 2, which hold the start and end times.
                mG.RowDefinitions.Add(new RowDefinition());
                tRow++;

                mT = new TextBlock();
                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 0);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[7];

                mG.Children.Add(mT);

                mT = new TextBlock();
                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 1); Grid.SetColumnSpan(mT, 2);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[8];

                mG.Children.Add(mT);

                // The third header row splits the spanned heading: header 9 goes over column 1
                // (start time) and header 10 over column 2 (end time).
                mG.RowDefinitions.Add(new RowDefinition());
                tRow++;

                mT = new TextBlock();
                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 1);

                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[9];

                mG.Children.Add(mT);

                mT = new TextBlock();
                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 2);

                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[10];

                mG.Children.Add(mT);

                // Each DateTable row becomes one grid row after the three header rows. For
                // example, date row 0 lands in grid row 3, and date row mRow in grid row mRow + 3.
                for (mRow = 0; mRow < DateTable.Rows.Count; mRow++)
                {
                    mG.RowDefinitions.Add(new RowDefinition());
                    tRow += 1;

                    mDatStr = DateTable.Rows[mRow][0].ToString();
                    mT = new TextBlock();

                    // Value cells (dates, times and grades) use ThemeFontFamily21 at
                    // ValueFontSize. Name cells (weekday, signs and nakshatra) use
                    // ThemeFontFamily05 at bodyFontSize. Header cells use ThemeFontFamily08 at
                    // HeaderFontSize with ThemeColor03, while body cells use ThemeColor10.
                    mT.FontSize = ValueFontSize; mT.FontFamily = Fonts.ThemeFontFamily21;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 0);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    // CurrentSlotIndex is cleared before CallFillTime fetches this date's slot
                    // table. The out values RowKinds and RowOffsets are overwritten for every
                    // date.
                    CurrentSlotIndex = 0;

                    TimeTable = MuhurtaEngine.CallFillTime(mRow, out RowKinds, out RowOffsets);

                    // This scan picks the slot with the largest column-2 value. The test is
                    // strictly greater and mLest starts at 0, so ties keep the earlier slot. If no
                    // slot exceeds 0, slot 0 is chosen with mLest 0, which grades as D. For values
                    // 12, 35, 35 and 20, the choice is slot 1 with mLest 35. Rows[mPrnNdx] is read
                    // afterwards, so each date is expected to have at least one slot.
                    mPrnNdx = 0; mLest = 0;

                    for (mVal = 0; mVal < TimeTable.Rows.Count; mVal++)
                    {
                        if (mLest < Convert.ToInt32(TimeTable.Rows[mVal][2]))
                        {
                            mLest = Convert.ToInt32(TimeTable.Rows[mVal][2]);
                            mPrnNdx = (byte)mVal;
                        }
                    }

                    // RecordResult is the MuhurtaArray index the engine returns for this date and
                    // the chosen slot. Grid columns 6 and 7 read element 2 of Rasi and of
                    // Nakshatra from that record.
                    RecordResult = MuhurtaEngine.SetRecForMuArr(2, mRow, mPrnNdx);

                    //Start time
                    mDatStr = TimeTable.Rows[mPrnNdx][0].ToString();
                    // The start and end times are columns 0 and 1 of the chosen slot. They are
                    // printed in grid columns 1 and 2, under the spanned heading and its two
                    // sub-headings.
                    mT = new TextBlock();

                    mT.FontSize = ValueFontSize; mT.FontFamily = Fonts.ThemeFontFamily21;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 1);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //End Time
                    mDatStr = TimeTable.Rows[mPrnNdx][1].ToString();
                    mT = new TextBlock();

                    mT.FontSize = ValueFontSize; mT.FontFamily = Fonts.ThemeFontFamily21;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 2);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Day
                    mDatStr = WeekdayNames[Convert.ToInt32(DateTable.Rows[mRow][1])];

                    // For the weekday, DateTable column 1 is converted to an int and used as the
                    // index into WeekdayNames. The result goes in grid column 3.
                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 3);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Grade
                    if (mLest < 1)
                        mDatStr = "D";
                    else if (mLest < 20)
                        mDatStr = "C-";
                    else if (mLest < 30)
                        mDatStr = "C";
                    else if (mLest < 40)
                        mDatStr = "C+";
                    else if (mLest < 50)
                        mDatStr = "B-";
                    else if (mLest < 60)
                        mDatStr = "B";
                    else if (mLest < 70)
                        mDatStr = "B+";
                    else if (mLest < 80)
                        mDatStr = "A-";
                    else if (mLest < 90)
                        mDatStr = "A";
                    else
                        mDatStr = "A+";

                    // The chain above maps mLest to a grade: D below 1 and C- from 1 to 19, then
                    // one grade per band of ten (20 to 29 is C, and so on up to 80 to 89 as A),
                    // with A+ at 90 or more. For example, mLest 45 falls in the 40 to 49 band and
                    // prints B-. A best value of zero or less prints D.
                    mT = new TextBlock();
                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 4);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;                                    
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 5);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    // TimeTable column 3 of the chosen slot is used as the index into SignNames.
                    mT.Text = SignNames[Convert.ToInt32(TimeTable.Rows[mPrnNdx][3])];

                    mG.Children.Add(mT);

                    // Column 6 takes its sign from the engine record selected by RecordResult.
                    // Column 5 takes its sign from TimeTable, so the two columns come from
                    // different sources for the same row.
                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 6);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = SignNames[(int)MuhurtaEngine.MuhurtaArray[RecordResult].Rasi[2]];

                    mG.Children.Add(mT);

                    //Nakshatra
                    mT = new TextBlock();
                    // The nakshatra goes in the last column, 7, completing the eight cells of the
                    // row.
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 7);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = NakshatraNames[(int)MuhurtaEngine.MuhurtaArray[RecordResult].Nakshatra[2]];

                    mG.Children.Add(mT);
                }

                // The Border wraps the grid in every case. Only when ShowBorder is set does it get
                // a one-unit ThemeColor31 outline with BorderCornerRadius corners; otherwise its
                // default zero thickness draws no frame.
                mC_Border = new Border();

                if (ShowBorder)
                {
                    mC_Border.BorderThickness = new Thickness(1, 1, 1, 1);
                    mC_Border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    mC_Border.CornerRadius = new CornerRadius(BorderCornerRadius);
                }

                // The helpers take the grid by ref, a column list, the column count xWidCntr + 1
                // (8 here) and row counts. AddDividers gets 3, matching the three header rows,
                // plus tRow. AddMarkers gets tRow + 1, the total row count, with first argument 0
                // for columns 0 and 2 to 6, and 2 for column 1.
                int[] _mColList = { 1, 2 };

                AddVerticalLines(ref mG, _mColList, xWidCntr + 1, 2);
                AddDividers(ref mG, 3, xWidCntr + 1, tRow);

                AddMarkers(ref mG, 0, new int[] { 0, 2, 3, 4, 5, 6 }, tRow + 1);

                int[] _mColList2 = { 1 };

                AddMarkers(ref mG, 2, _mColList2, tRow + 1);

                mC_Border.Child = mG;
            }
            else
            {
                // The detailed layout has thirteen columns with widths 30, 60, 55, 35, 35, 40,
                // 108, 41, 40, 40, 40, 30 and 86, each multiplied by ScaleFactor. Column 6, the
                // widest, holds the Vivaha kundli type text, and column 12 holds the string from
                // fnFormatRudraString.
                xWidCntr = 12;

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(30 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(60 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(55 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(35 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(35 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(40 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(108 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(41 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(40 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(40 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(40 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(30 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mColumnDefinition = new ColumnDefinition();
                mColumnDefinition.Width = new GridLength(86 * ScaleFactor);
                mG.ColumnDefinitions.Add(mColumnDefinition);

                mG.RowDefinitions.Add(new RowDefinition());
                tRow++;

                //Create Stack Panel here
                mStackPanel = new StackPanel();
                mStackPanel.Orientation = Orientation.Vertical;
                mStackPanel.HorizontalAlignment = HorizontalAlignment.Center;

                // PG, the Viewbox, the active set and DateTable are prepared exactly as in the
                // eight-column branch.
                PG = new Grid();

                PG.RowDefinitions.Add(new RowDefinition());
                PG.ColumnDefinitions.Add(new ColumnDefinition());

                mVB1 = new Viewbox();

                PG.Margin = new Thickness(Lft, Top, mRight, mBottom);
                PG.Width = tableWidth * widthScale;
                PG.Height = tableHeight * heightScale;
                PG.HorizontalAlignment = HorizontalAlignment.Stretch;

                Grid.SetRow(mVB1, 0);
                Grid.SetColumn(mVB1, 0);

                mVB1.HorizontalAlignment = HorizontalAlignment.Left;
                mVB1.Stretch = Stretch.Fill;

                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = inputSet;

                DateTable = MuhurtaEngine.CallFillDates(DateMode);

                // Seventeen headers, indices 0 to 16, are gathered from separate resource
                // templates, each expanded and then indexed. Header 2 joins two template entries
                // with Separator2. Indices 0 to 11 go in the first header row and 12 to 16 in the
                // second.
                columnHeaders = new string[]
                {
                    AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("Date1"), ref Resources)[0],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("Tithi"), ref Resources)[0] + Separator2 +
                        AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("tPlanetDegree"), ref Resources)[5],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("MuhuratTableHeader"), ref Resources)[6],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("MuhuratLagnaTithiNm"), ref Resources)[7],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("MuhuratTableHeader"), ref Resources)[7],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[8],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuMarriageTopHead"), ref Resources)[0],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("MuhuratLagnaTithiNm"), ref Resources)[9],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuMarriageTopHead"), ref Resources)[1],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("Paksha"), ref Resources)[0],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[9],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[10],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuMarriageTopHead"), ref Resources)[2],
                    AppSettings.ExpandResourceTemplate(Resources.GetString("tHouseSignificators"), ref Resources)[1]
                };

                // Twelve headers fill the first row across thirteen columns, and the span happens
                // at column 8. Headers 0 to 7 take columns 0 to 7, and header 8 spans columns 8
                // and 9, so mPrnNdx skips to 10. Headers 9, 10 and 11 then land in columns 10, 11
                // and 12.
                for (mHrs = 0; mHrs < 12; mHrs++)
                {
                    mT = new TextBlock();

                    mT.FontSize = HeaderFontSize; mT.FontFamily = Fonts.ThemeFontFamily08;
                    mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, (int)mPrnNdx);

                    if (mPrnNdx == 8)
                    {
                        Grid.SetColumnSpan(mT, 2);
                        mPrnNdx++;
                    }

                    mPrnNdx++;

                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = columnHeaders[mHrs];

                    mG.Children.Add(mT);
                }

                // The second header row places five sub-headings: header 12 under column 2, and
                // headers 13 and 14 under the two halves of spanned columns 8 and 9. Header 15
                // goes under column 10 and header 16 under column 12. This layout has only two
                // header rows, so the first date lands in grid row 2.
                mG.RowDefinitions.Add(new RowDefinition());
                tRow++;

                mT = new TextBlock();

                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 2);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[12];

                mG.Children.Add(mT);

                mT = new TextBlock();

                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 8);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[13];

                mG.Children.Add(mT);

                mT = new TextBlock();

                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 9);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[14];

                mG.Children.Add(mT);

                mT = new TextBlock();

                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 10);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[15];

                mG.Children.Add(mT);

                mT = new TextBlock();

                mT.FontSize = HeaderFontSize;
                mT.FontFamily = Fonts.ThemeFontFamily08; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08); mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

                Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 12);
                mT.HorizontalAlignment = HorizontalAlignment.Center;
                mT.VerticalAlignment = VerticalAlignment.Center;
                mT.Text = columnHeaders[16];

                mG.Children.Add(mT);

                // tsMahNm holds the name appended at the end of the tithi cell. The two name
                // arrays it is chosen from are loaded once from resource templates, outside the
                // per-date loop.
                string tsMahNm = "";

                string[] ts1TithiNm = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchKaranTithiNm3"), ref Resources);
                string[] ts2PakshaNm = AppSettings.ExpandResourceTemplate(Resources.GetString("TablesPakshaNm"), ref Resources);

                // mVivaha and mT1TmType are reused for every date. mVivaha is replaced from
                // VivahArray on each row, and mT1TmType is refilled by NumToTmType before each
                // TimeToStr call, so each time string reflects only the value converted just
                // before it.
                _VivahArray mVivaha = new _VivahArray();
                TmType mT1TmType = new TmType();

                for (mEndRw = 0; mEndRw < DateTable.Rows.Count; mEndRw++)
                {
                    mG.RowDefinitions.Add(new RowDefinition());
                    tRow += 1;

                    CurrentSlotIndex = 0;

                    TimeTable = MuhurtaEngine.CallFillTime(mEndRw, out RowKinds, out RowOffsets);

                    // This is the same best-slot scan as in the eight-column branch: a strictly
                    // greater comparison, the first maximum kept, and slot 0 with mLest 0 when no
                    // value exceeds 0.
                    mPrnNdx = 0; //Set the index
                    mLest = 0;

                    for (mVal = 0; mVal < TimeTable.Rows.Count; mVal++)
                    {
                        if (mLest < Convert.ToInt32(TimeTable.Rows[mVal][2]))
                        {
                            mLest = Convert.ToInt32(TimeTable.Rows[mVal][2]);
                            mPrnNdx = (byte)mVal;
                        }
                    }

                    // Here the chosen slot is written to CurrentSlotIndex, and ShowTimesKundli is
                    // called with it and CurrentDayIndex. The MuhurtaIndex it returns through out
                    // is the index for every Alf and VivahArray read in the rest of this row, so
                    // this call must come before those reads.
                    CurrentSlotIndex = mPrnNdx;
                    MuhurtaEngine.ShowTimesKundli(CurrentDayIndex, CurrentSlotIndex, out KundliFlags, out MuhurtaIndex);

                    RecordResult = MuhurtaEngine.SetRecForMuArr(2, mEndRw, CurrentSlotIndex);

                    // The weekday is taken from the Alf record's Vaar through WeekdayNames, not
                    // from DateTable as in the simple layout.
                    mDatStr = WeekdayNames[(int)MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Vaar];

                    //Day
                    mT = new TextBlock();

                    // The weekday in column 0 and the kundli type in column 6 are left-aligned
                    // with a labelIndent left margin. Every other cell in this layout is centered.
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 0);
                    mT.HorizontalAlignment = HorizontalAlignment.Left;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Margin = new Thickness(labelIndent, 0, 0, 0);
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Date
                    mDatStr = DateTable.Rows[mEndRw][0].ToString();

                    // Column 1 prints DateTable column 0 for this date, the same text the
                    // eight-column layout prints in its column 0.
                    mT = new TextBlock();

                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 1);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Tithi
                    if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi > 15)
                    {
                        // tsMahNm is chosen from the tithi value. Above 15, a value of 30 picks
                        // ts1TithiNm[15] and any other value picks ts2PakshaNm[1]. At 15 or below,
                        // 15 picks ts1TithiNm[14] and any other value picks ts2PakshaNm[0]. For
                        // example, Tithi 20 gives ts2PakshaNm[1], Tithi 7 gives ts2PakshaNm[0],
                        // and 15 and 30 each take their own entry from ts1TithiNm.
                        if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi == 30)
                            tsMahNm = ts1TithiNm[15];
                        else
                            tsMahNm = ts2PakshaNm[1];
                    }
                    else
                    {
                        if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi == 15)
                            tsMahNm = ts1TithiNm[14];
                        else
                            tsMahNm = ts2PakshaNm[0];
                    }

                    // The numeric part of the tithi cell is the tithi passed with 15 to
                    // DegreeFormatter.Modulo, with a dash appended. It becomes the first Run of
                    // the cell.
                    mDatStr = DegreeFormatter.Modulo(MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi, 15).ToString() + "-";

                    mT = new TextBlock();

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 2);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    // One TextBlock is built from several Runs so that numbers and dashes use ThemeFontFamily21
                    // while names use ThemeFontFamily05. The cell reads number, dash, month name from rashiNames
                    // indexed by Mah, dash, then tsMahNm.
                    Run yn = new Run();
                    yn.FontFamily = Fonts.ThemeFontFamily21;
                    yn.Text = mDatStr;
                    yn.FontSize = ValueFontSize;
                    yn.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    yn.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    yn.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    mT.Inlines.Add(yn);

                    yn = new Run();
                    yn.FontSize = bodyFontSize;
                    yn.FontFamily = Fonts.ThemeFontFamily05;
                    yn.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    yn.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    // Mah is cast to int and used directly as the index into rashiNames.
                    yn.Text = rashiNames[(int)MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Mah];
                    yn.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    mT.Inlines.Add(yn);

                    yn = new Run();
                    yn.FontFamily = Fonts.ThemeFontFamily21;
                    yn.FontSize = ValueFontSize;
                    yn.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    yn.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    yn.Text = "-";
                    yn.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    mT.Inlines.Add(yn);

                    yn = new Run();
                    yn.FontSize = bodyFontSize;
                    yn.FontFamily = Fonts.ThemeFontFamily05;
                    yn.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    yn.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    yn.Text = tsMahNm;
                    yn.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    mT.Inlines.Add(yn);

                    // The tithi TextBlock itself carries no font settings; each Run sets its own
                    // family, size, weight, style and brush.
                    mG.Children.Add(mT);

                    // Column 3 shows the sign for Rasi[2] and column 4 the nakshatra for
                    // Nakshatra[2]. Both come from the Alf record at MuhurtaIndex, not from the
                    // MuhurtaArray record the eight-column layout uses.
                    mDatStr = SignNames[(int)MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[2]];

                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 3);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Nakshatra
                    mDatStr = NakshatraNames[(int)MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Nakshatra[2]];

                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;

                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 4);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    //Grade
                    if (mLest < 1)
                        mDatStr = "D";
                    else if (mLest < 20)
                        mDatStr = "C-";
                    else if (mLest < 30)
                        mDatStr = "C";
                    else if (mLest < 40)
                        mDatStr = "C+";
                    else if (mLest < 50)
                        mDatStr = "B-";
                    else if (mLest < 60)
                        mDatStr = "B";
                    else if (mLest < 70)
                        mDatStr = "B+";
                    else if (mLest < 80)
                        mDatStr = "A-";
                    else if (mLest < 90)
                        mDatStr = "A";
                    else
                        mDatStr = "A+";

                    // The grade uses the same bands as the other layout, from D below 1 up to A+
                    // at 90 or more, and goes in column 5.
                    mT = new TextBlock();
                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 5);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;

                    mG.Children.Add(mT);

                    mVivaha = MuhurtaEngine.VivahArray[MuhurtaIndex];                        //Read Vivaha Structure

                    // Column 6 is filled by fnGetVivahaKundliType, which receives the TextBlock by
                    // ref. No font, size or colour is set on it here before that call.
                    mT = new TextBlock();
                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 6);
                    mT.HorizontalAlignment = HorizontalAlignment.Left;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Margin = new Thickness(labelIndent, 0, 0, 0);

                    fnGetVivahaKundliType(mVivaha, ref mT);
                    mG.Children.Add(mT);

                    //Lagna
                    mT = new TextBlock();
                    // Column 7 prints the sign indexed by the Alf record's Lagna.
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 7);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = SignNames[(int)MuhurtaEngine.Alf[MuhurtaIndex].Lagna];
                    mG.Children.Add(mT);

                    // The start time in column 8 is the ToTime of the previous Alf record, at
                    // MuhurtaIndex - 1. The end time in column 9 is this record's ToTime, so the
                    // printed interval runs from the earlier record's ToTime to this one's.
                    // MuhurtaIndex must therefore be at least 1.
                    mT1TmType.NumToTmType(MuhurtaEngine.Alf[MuhurtaIndex - 1].ToTime);
                    mDatStr = mT1TmType.TimeToStr();

                    mT = new TextBlock();
                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 8);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;
                    mG.Children.Add(mT);

                    // This conversion overwrites the start time held in mT1TmType. The column 8
                    // string was taken before this call, so reusing the one instance does not
                    // change it.
                    mT1TmType.NumToTmType(MuhurtaEngine.Alf[MuhurtaIndex].ToTime);
                    mDatStr = mT1TmType.TimeToStr();

                    mT = new TextBlock();

                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 9);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = mDatStr;
                    mG.Children.Add(mT);

                    mT = new TextBlock();
                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 10);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    // Columns 10 and 11 print the record's IshtaGrahNo and Vimshopakbala through
                    // ToString, with no further formatting.
                    mT.Text = MuhurtaEngine.Alf[MuhurtaIndex].IshtaGrahNo.ToString();

                    mG.Children.Add(mT);

                    mT = new TextBlock();
                    mT.FontSize = ValueFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily21; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 11);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;
                    mT.Text = MuhurtaEngine.Alf[MuhurtaIndex].Vimshopakbala.ToString();
                    mG.Children.Add(mT);

                    mT = new TextBlock();
                    mT.FontSize = bodyFontSize;
                    mT.FontFamily = Fonts.ThemeFontFamily05; mT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    mT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    mT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                    Grid.SetRow(mT, tRow); Grid.SetColumn(mT, 12);
                    mT.HorizontalAlignment = HorizontalAlignment.Center;
                    mT.VerticalAlignment = VerticalAlignment.Center;

                    // Column 12 is the string fnFormatRudraString builds from the whole Alf record
                    // at MuhurtaIndex.
                    mT.Text = fnFormatRudraString(MuhurtaEngine.Alf[MuhurtaIndex]);
                    mG.Children.Add(mT);
                }

                // As in the eight-column branch, the Border gets its outline, colour and corner
                // radius only when ShowBorder is set.
                mC_Border = new Border();

                if (ShowBorder)
                {
                    mC_Border.BorderThickness = new Thickness(1, 1, 1, 1);
                    mC_Border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    mC_Border.CornerRadius = new CornerRadius(BorderCornerRadius);
                }

                // AddVerticalLines gets column 1, the column count 13 and 1. AddHighlight then
                // gets a one-element array holding 0, together with 8, 2 and 1; column 8 is where
                // the spanned start and end heading begins.
                int[] _mColList2 = { 1 };

                AddVerticalLines(ref mG, _mColList2, xWidCntr + 1, 1);

                int[] _mColList = new int[1];
                AddHighlight(ref mG, _mColList, 8, 2, 1);

                // AddDividers gets 2, the number of header rows in this layout, plus 13 columns
                // and tRow. AddMarkers gets tRow + 1, the total row count. Its first argument is 0
                // for columns 0 to 7 and 9 to 11, and 1 for column 8.
                AddDividers(ref mG, 2, xWidCntr + 1, tRow);

                int[] _mColList1 = { 0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11 };
                AddMarkers(ref mG, 0, _mColList1, tRow + 1);

                int[] _mColList3 = { 8 };
                AddMarkers(ref mG, 1, _mColList3, tRow + 1);

                mC_Border.Child = mG;
            }

            // Both branches finish with mC_Border holding mG, so one nesting follows for either
            // layout: the grid sits in the border, the border in the Viewbox and the Viewbox in
            // PG, and PG is added to fixedPage.
            mVB1.Child = mC_Border;
            PG.Children.Add(mVB1);

            fixedPage.Children.Add(PG);
            // Clearing the active set comes last, after the page has received the grid. The early
            // return for IsDisabled happens before the set is touched, so that path leaves
            // ActiveSet unchanged.
            GlobalFunction.ActiveSet = null;
        }
        #endregion
    }
}
