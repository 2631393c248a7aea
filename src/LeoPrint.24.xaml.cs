/*
 * Builds a printed page with a two-month table of sunrise and sunset times for seven fixed cities,
 * and adds it to fixedPage. BuildSunriseGrid sets font sizes from the scale state and lays out a
 * 15-column WPF Grid with a title row and two header rows. For each month it makes each city
 * LeoCalc.GlobalFunction.ActiveSet, refreshes the shared astronomy object, asks Panchang for that
 * month's times and stores them in one DataTable per city. The city tables are joined by date
 * string into one wide table. That table is drawn row by row, with a month title row each time the
 * month changes and separator lines drawn for each month block. The method overwrites the shared
 * fields columnHeaders, BaseOffset and the four font-size fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Resources;
using System.Security.Cryptography;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Xps.Serialization;

using Microsoft.VisualBasic;
using System.Drawing;

using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Fills one page: a date column, then a sunrise and sunset column pair for each of seven
        /// cities, for the two months chosen by monthOffset. left and top go through ToPageX and
        /// ToPageY, while right and bottom are used as they are for the outer margin. width and
        /// height, multiplied by widthScale and heightScale, size both the outer grid and the table
        /// grid.
        /// </summary>
        private void BuildSunriseGrid(double left, double right, double top, double bottom, double width, double height)
        {
            StartPage();

            BaseOffset = 0;
            // ComputeScaledLayout runs before ToPageX, ToPageY and every read of ScaleFactor
            // below, so those reads see whatever scale state this call leaves.
            ComputeScaledLayout(width, height);

            double nmLeft = ToPageX(left);
            double nmTop = ToPageY(top);

            // Font sizes use ScaleFactor capped at MaxScale, but column widths below use the
            // uncapped ScaleFactor. The fonts therefore stop growing once MaxScale is reached,
            // while the columns keep widening.
            double ratio = ScaleFactor;

            if (ScaleFactor > MaxScale)
                ratio = MaxScale;

            // A nonzero LayoutMode switches every font size to a different base or offset. Each
            // result is truncated by the int cast, not rounded. For example, if ratio is 1.2 and a
            // base plus Padding is 9, the size becomes (int)10.8 = 10.
            if (LayoutMode != 0)
            {
                bodyFontSize = (int)((BaseBodyFontSize + 2 + Padding) * ratio);
                headerFontSize = (int)((BaseNoteSize + Padding) * ratio);
                TitleFontSize = (int)((baseTitleSize - 2 + Padding) * ratio);
                ValueFontSize = (int)((valueBaseSize - 1 + Padding) * ratio);
            }
            else
            {
                // In the default layout, titles are built from the body base plus one instead of
                // from baseTitleSize.
                bodyFontSize = (int)((BaseBodyFontSize + Padding) * ratio);
                headerFontSize = (int)((BaseHeaderFontSize + Padding) * ratio);
                TitleFontSize = (int)((BaseBodyFontSize + 1 + Padding) * ratio);
                ValueFontSize = (int)((valueBaseSize + Padding) * ratio);
            }


            // Assigned only near the end, after every grid child exists. It wraps MainGrid and
            // draws the outer frame only when ShowBorder is set.
            Border TableBorder;              

            DegreeFormatter OB = new DegreeFormatter();

            // The table grid is given the same fixed size as the outer grid. The Viewbox holding
            // it then stretches it to fill that cell.
            Grid MainGrid = new Grid();
            MainGrid.Width = width * widthScale;
            MainGrid.Height = height * heightScale;        
            
            // Column 0 holds the day number and is narrower than the value columns, at 31 units
            // times ScaleFactor.
            ColumnDefinition AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(31.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            // The next fourteen columns alternate 43 and 44 units. Each adjacent pair, (1,2),
            // (3,4) up to (13,14), holds one city's sunrise and sunset. The total width is 31 +
            // 7×43 + 7×44 = 640 units times ScaleFactor.
            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);
            
            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            AddCol.Width = new GridLength(43.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);

            AddCol = new ColumnDefinition();

            // This is the fifteenth column, index 14. Later code reaches it as TotCol + 5 and
            // spans all columns with TotCol + 6.
            AddCol.Width = new GridLength(44.0 * ScaleFactor);
            MainGrid.ColumnDefinitions.Add(AddCol);
           
            TextBlock Label1;
            // Cell_DR always holds the index of the last row added to MainGrid. Starting at -1
            // makes the first added row index 0. Each RowDefinitions.Add below is followed by an
            // increment to keep this true.
            int Cell_DR = -1;
            
            // The outer one-cell grid sets the table's position and size on the page. The table
            // itself sits inside the Viewbox placed in that single cell.
            Grid DescRecGrid = new Grid();            
            DescRecGrid.RowDefinitions.Add(new RowDefinition());            
            DescRecGrid.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox ViewerBox = new Viewbox();            

            DescRecGrid.Margin = new Thickness(nmLeft, nmTop, right, bottom);

            DescRecGrid.Width = width * widthScale;
            DescRecGrid.Height = height * heightScale;

            DescRecGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;            

            Grid.SetRow(ViewerBox, 0);
            Grid.SetColumn(ViewerBox, 0);

            ViewerBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Stretch.Fill scales the bordered table to exactly fill the outer cell, which may
            // distort the aspect ratio. Font sizes and column widths therefore set proportions,
            // not final printed sizes.
            ViewerBox.Stretch = Stretch.Fill;
                        
            // Each element of the expanded template is the header for one city pair. Seven
            // elements fill columns 1 to 14. The array length decides how many headers are drawn,
            // and this shared field is replaced again further down.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnSunRisePlaceNm"), ref Resources);     

            
            DateTime RepDt;

            // The report always starts in 2001 and moves forward two months per monthOffset. For
            // example, monthOffset 0 gives January and February, and monthOffset 3 gives July and
            // August. An offset of 6 or more carries into 2002.
            int RepMonth = 2 * monthOffset;
            RepDt = new DateTime(2001, 1, 1);

            RepDt = RepDt.AddMonths(RepMonth);

            int RC = 0;
            int ColIndex = 0;
            Border XBorder;


            // TotCol + 6 = 15, the column count, is used for full-width spans. TotCol + 5 = 14 is
            // the last column index.
            int TotCol = 9;


            // Rows 0 and 1 are added together so the title label can span both of them.
            MainGrid.RowDefinitions.Add(new RowDefinition());

            Cell_DR = Cell_DR + 1;

            MainGrid.RowDefinitions.Add(new RowDefinition());
            Cell_DR = Cell_DR + 1;

            Label1 = new TextBlock();
            Label1.FontSize = (double)headerFontSize;
            Label1.FontFamily = Fonts.ThemeFontFamily11;
            Label1.FontWeight = FontWeights.Bold;
            Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Cell_DR is 1 here, so the title starts at row 0, covers two rows and spans all 15
            // columns.
            Grid.SetRow(Label1, Cell_DR - 1);
            Grid.SetRowSpan(Label1, 2);
            Grid.SetColumn(Label1, 0);
            Grid.SetColumnSpan(Label1, 15);
            Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            Label1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnSunRiseHeader"), ref Resources)[0];
            MainGrid.Children.Add(Label1);           

            // Row 2 holds the place-name headers. Its fixed height uses MaxScale, unlike the
            // column widths, which use ScaleFactor.
            MainGrid.RowDefinitions.Add(new RowDefinition());
            Cell_DR = Cell_DR + 1;
            MainGrid.RowDefinitions[Cell_DR].Height = new GridLength(18.0 * MaxScale);  
           
            // Starting at -1 and adding 2 before each use puts header k at column 2k+1, so seven
            // headers land at 1, 3 and so on up to 13, each spanning its pair.
            int SubCellCount = -1;

            for (RC = 0; RC < columnHeaders.Length; RC++)
            {
                SubCellCount = SubCellCount + 2;

                Label1 = new TextBlock();
                Label1.FontSize = (double)TitleFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily11;
                Label1.FontWeight = FontWeights.Bold;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, SubCellCount);
                Grid.SetColumnSpan(Label1, 2);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = columnHeaders[RC];
                MainGrid.Children.Add(Label1);

            }

            // Row 3 holds the sub-header labels: a date caption in column 0 and the two time
            // captions repeated over each city pair.
            MainGrid.RowDefinitions.Add(new RowDefinition());
            Cell_DR = Cell_DR + 1;
            MainGrid.RowDefinitions[Cell_DR].Height = new GridLength(18.0 * MaxScale);

            Label1 = new TextBlock();
            Label1.FontSize = (double)bodyFontSize;
            Label1.FontFamily = Fonts.ThemeFontFamily11;                        
            Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(Label1, Cell_DR);
            Grid.SetColumn(Label1, 0);
            Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            Label1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRpt4"), ref Resources)[0];
            MainGrid.Children.Add(Label1);

            string[] ArrSRSS = new string[2];

            // Elements 1 and 2 of the same expanded template become the two captions placed over
            // every pair. The template is expanded again for each element, as it was for element
            // 0.
            ArrSRSS[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRpt4"), ref Resources)[1];
            ArrSRSS[1] = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRpt4"), ref Resources)[2];

            // columnHeaders now holds only these two captions. Once the method returns, the shared
            // field no longer holds the place names.
            columnHeaders = ArrSRSS;
            
            // Starting at 0 with two increments per pass places the captions in columns (1,2),
            // (3,4) up to (13,14) over the seven passes.
            SubCellCount = 0;

            for (RC = 0; RC < 7; RC++)
            {
                SubCellCount = SubCellCount + 1;

               Label1 = new TextBlock();
                Label1.FontSize = (double)bodyFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily11;                
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, SubCellCount);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = columnHeaders[0];
                MainGrid.Children.Add(Label1);

                SubCellCount = SubCellCount + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)bodyFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily11;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, SubCellCount);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = columnHeaders[1];
                MainGrid.Children.Add(Label1);
            }
            // The joined table has one row per date. Its column order matches the display order
            // left to right, and every value is kept as the formatted string that gets printed.
            DataTable DT_COMPUTED = new DataTable();
            DataColumnCollection COL_COMPUTED = DT_COMPUTED.Columns;
            COL_COMPUTED.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),
                new DataColumn("Calcutta_SR",typeof(string)),
                new DataColumn("Calcutta_SS",typeof(string)),
                new DataColumn("Delhi_SR",typeof(string)),
                new DataColumn("Delhi_SS",typeof(string)),
                new DataColumn("Mumbai_SR",typeof(string)),
                new DataColumn("Mumbai_SS",typeof(string)),
                new DataColumn("Chennai_SR",typeof(string)),
                new DataColumn("Chennai_SS",typeof(string)),
                new DataColumn("Hyderabad_SR",typeof(string)),
                new DataColumn("Hyderabad_SS",typeof(string)),
                new DataColumn("Ujjain_SR",typeof(string)),
                new DataColumn("Ujjain_SS",typeof(string)),
                new DataColumn("Ahmedabad_SR",typeof(string)),
                new DataColumn("Ahmedabad_SS",typeof(string))
                        });

            Panchang PanchangRpt = new Panchang();
            LeoCalc.DtType _BirthDateDate = new LeoCalc.DtType();
            LeoCalc.DtType _BirthDateDate1 = new LeoCalc.DtType();
            DateTime MonthDate;
            LeoCalc.SetClass OB_Set = new LeoCalc.SetClass();
            // The astronomy object is shared by the control and created only the first time it is
            // needed. Later calls reuse it and refresh it with SetAstroData.
            if (astronomy == null)
                astronomy = new LeoCalc.Astronomy();
            Hashtable _SRTime = new Hashtable();
            double[][] _SRSSTime;
            string sTime = "";
            int TotalDate = 0;
            // The seven per-city tables map to ColIndex 0 to 6 in order. Each receives rows for
            // both months, because the month loop adds to them without clearing.
            DataTable DT_SR = new DataTable();
            DataColumnCollection COL_SR = DT_SR.Columns;
            COL_SR.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR2 = new DataTable();
            DataColumnCollection COL_SR2 = DT_SR2.Columns; ;
            COL_SR2.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR3 = new DataTable();
            DataColumnCollection COL_SR3 = DT_SR3.Columns;
            COL_SR3.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR4 = new DataTable();
            DataColumnCollection COL_SR4 = DT_SR4.Columns;
            COL_SR4.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR5 = new DataTable();
            DataColumnCollection COL_SR5 = DT_SR5.Columns;
            COL_SR5.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR6 = new DataTable();
            DataColumnCollection COL_SR6 = DT_SR6.Columns;
            COL_SR6.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });

            DataTable DT_SR7 = new DataTable();
            DataColumnCollection COL_SR7 = DT_SR7.Columns;
            COL_SR7.AddRange(new DataColumn[]{
                new DataColumn("Date",typeof(string)),new DataColumn("SR",typeof(string)),new DataColumn("SS",typeof(string))
                });
            // Used only to turn the numeric times returned by the Panchang call into display
            // strings.
            LeoCalc.TmType _SRT = new LeoCalc.TmType();
            // Two passes, one for each month of the page. Each pass fills all seven city tables
            // and then joins that month's dates into DT_COMPUTED.
            for (int MonthIndex = 0; MonthIndex < 2; MonthIndex++)
            {
                // MonthDate is the first day of the month, because RepDt is built from day 1. That
                // day is used as the reference date for the whole month's request.
                MonthDate = RepDt.AddMonths(MonthIndex);


                for (ColIndex = 0; ColIndex < 7; ColIndex++)
                {
                    // Each branch builds a fresh SetClass for one city. The branches share the
                    // date, a noon time, zone 82:30E, a country and a zero correction. Only the
                    // latitude, longitude and city name differ.
                    if (ColIndex == 0)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("22:30N");
                        OB_Set.Longitude.StrToLatLongType("88:20E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Calcutta";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 1)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("28:39N");
                        OB_Set.Longitude.StrToLatLongType("77:13E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Delhi";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 2)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("18:58N");
                        OB_Set.Longitude.StrToLatLongType("72:50E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Mumbai";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 3)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("13:05N");
                        OB_Set.Longitude.StrToLatLongType("80:18E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Chennai";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 4)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("17:22N");
                        OB_Set.Longitude.StrToLatLongType("78:26E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Hyderabad";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 5)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("23:11N");
                        OB_Set.Longitude.StrToLatLongType("75:50E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Ujjain";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }
                    else if (ColIndex == 6)
                    {
                        OB_Set = new LeoCalc.SetClass();
                        OB_Set.DOB.StrToDtType(MonthDate.ToString("dd/MM/yyyy"));
                        OB_Set.TOB.StrToTmType("12:00:00");
                        OB_Set.Latitude.StrToLatLongType("23:03N");
                        OB_Set.Longitude.StrToLatLongType("72:40E");
                        OB_Set.Zone.StrToLatLongType("82:30E");
                        OB_Set.City = "Ahmedabad";
                        OB_Set.Country = "India";
                        OB_Set.TCor = 0.0;
                    }

                    // The city reaches the calculation only through this shared static setting,
                    // since neither SetAstroData nor CallPanchSunRiseSunSet is given the location.
                    // Assigning it before those two calls is therefore required for each city.
                    LeoCalc.GlobalFunction.ActiveSet = null;
                    LeoCalc.GlobalFunction.ActiveSet = OB_Set;

                    // Runs after ActiveSet changes, once per city and month, so the following
                    // Panchang call works from the current city's state.
                    astronomy.SetAstroData();

                    // Copies the reference date into a separate DtType through its string form
                    // before passing it to the Panchang call.
                    _BirthDateDate.StrToDtType(OB_Set.DOB.DateToStr());
                    
                    // Returns how many dates it produced. _SRTime maps int keys 0 to TotalDate-1
                    // to date strings, and _SRSSTime[i] holds that date's sunrise at [0] and
                    // sunset at [1].
                    TotalDate = PanchangRpt.CallPanchSunRiseSunSet(_BirthDateDate, out _SRTime, out _SRSSTime);

                    // Writes one row per returned date into the table that belongs to the current
                    // city. The seven branches differ only in the target table.
                    for (RC = 0; RC < TotalDate; RC++)
                    {
                        if (ColIndex == 0)
                        {
                            DataRow DR = DT_SR.NewRow();
                            // The hashtable is indexed with the boxed int RC, so its keys must be
                            // ints from 0 upward. The date is parsed and written back with
                            // DateToStr, and that string becomes the row's join key.
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            // OptCalculationMode picks between the two formats. When it is false,
                            // TimeStr is used; when true, the longer TimeStrFull form. The same
                            // choice applies to every city and both times.
                            if (!LeoCalc.GlobalFunction.OptCalculationMode)                            
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);                            
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);
                            
                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR.Rows.Add(DR);
                        }
                        else if (ColIndex == 1)
                        {
                            // Same steps as the Calcutta branch, filling DT_SR2 for Delhi.
                            DataRow DR = DT_SR2.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR2.Rows.Add(DR);
                        }
                        else if (ColIndex == 2)
                        {
                            // Same steps, filling DT_SR3 for Mumbai.
                            DataRow DR = DT_SR3.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR3.Rows.Add(DR);
                        }
                        else if (ColIndex == 3)
                        {
                            // Same steps, filling DT_SR4 for Chennai.
                            DataRow DR = DT_SR4.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR4.Rows.Add(DR);
                        }
                        else if (ColIndex == 4)
                        {
                            // Same steps, filling DT_SR5 for Hyderabad.
                            DataRow DR = DT_SR5.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR5.Rows.Add(DR);
                        }
                        else if (ColIndex == 5)
                        {
                            // Same steps, filling DT_SR6 for Ujjain.
                            DataRow DR = DT_SR6.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR6.Rows.Add(DR);
                        }
                        else if (ColIndex == 6)
                        {
                            // Same steps, filling DT_SR7 for Ahmedabad.
                            DataRow DR = DT_SR7.NewRow();
                            _BirthDateDate1.StrToDtType(_SRTime[RC].ToString());
                            DR["Date"] = _BirthDateDate1.DateToStr();

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][0]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][0]);

                            DR["SR"] = sTime;

                            if (!LeoCalc.GlobalFunction.OptCalculationMode)
                                sTime = _SRT.TimeStr(_SRSSTime[RC][1]);
                            else
                                sTime = _SRT.TimeStrFull(_SRSSTime[RC][1]);

                            DR["SS"] = sTime;
                            DT_SR7.Rows.Add(DR);
                        }
                    }
                }

                
                // TotalDate and _SRTime here come from the last city handled, Ahmedabad, for the
                // current month. Each date string from that call drives one joined row, and each
                // city's values are looked up by that string.
                for (RC = 0; RC < TotalDate; RC++)
                {
                    DataRow DR = DT_COMPUTED.NewRow();
                    DataRow[] Drs;
                    // The filter compares the hashtable's raw date string with the Date column
                    // written through DateToStr, so a match requires DateToStr to reproduce that
                    // exact string. The filter is built by plain concatenation around the value.
                    Drs = DT_SR.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Date"] = Convert.ToString(_SRTime[RC]);
                    // Only the first match is read, and it must exist: an empty result makes
                    // Drs[0] throw. Every city table therefore needs a row for every date that the
                    // last city returned.
                    DR["Calcutta_SR"] = Drs[0]["SR"];
                    DR["Calcutta_SS"] = Drs[0]["SS"];
                    
                    Drs = DT_SR2.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");                    
                    DR["Delhi_SR"] = Drs[0]["SR"];
                    DR["Delhi_SS"] = Drs[0]["SS"];

                    Drs = DT_SR3.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Mumbai_SR"] = Drs[0]["SR"];
                    DR["Mumbai_SS"] = Drs[0]["SS"];

                    Drs = DT_SR4.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Chennai_SR"] = Drs[0]["SR"];
                    DR["Chennai_SS"] = Drs[0]["SS"];

                    Drs = DT_SR5.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Hyderabad_SR"] = Drs[0]["SR"];
                    DR["Hyderabad_SS"] = Drs[0]["SS"];

                    Drs = DT_SR6.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Ujjain_SR"] = Drs[0]["SR"];
                    DR["Ujjain_SS"] = Drs[0]["SS"];

                    Drs = DT_SR7.Select("Date='" + Convert.ToString(_SRTime[RC]) + "'");
                    DR["Ahmedabad_SR"] = Drs[0]["SR"];
                    DR["Ahmedabad_SS"] = Drs[0]["SS"];

                    // Rows are added in the order of the last city's keys, and the drawing loop
                    // below relies on that order to group rows by month.
                    DT_COMPUTED.Rows.Add(DR);
                }
            }

            // X is the month of the previous drawn row. Starting at 0, which matches no month,
            // makes the first row always open a month block.
            int X = 0;

            // Vertical separators sit on the right edge of columns 0, 2, 4 up to 12. They split
            // the date column from the first pair and each city pair from the next. The outer
            // frame or side lines cover the right edge of column 14.
            int[] ArrGripLine = new int[] { 0,2, 4, 6, 8, 10, 12 };
            // First row of the block that the next set of vertical separators will span. It starts
            // at row 2 so the first set covers the two header rows.
            int StRowGripLine = 2;
            for (RC = 0; RC < DT_COMPUTED.Rows.Count; RC++)
            {
                _BirthDateDate1.StrToDtType(DT_COMPUTED.Rows[RC]["Date"].ToString());

                // A change of month closes the previous block with lines and opens a new block
                // with a title row. For example, going from the last January row to 1 February,
                // the January rows get their vertical lines before the February title row is
                // added.
                if (X != _BirthDateDate1.Month)
                {                    

                    // A horizontal line at the bottom of the current last row closes the block
                    // above. The first time this runs it underlines the caption row 3.
                    XBorder = new Border();
                    XBorder.BorderThickness = new Thickness(0.0, 0.5, 0.0, 0.0);
                    XBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
                    XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                    Grid.SetRow(XBorder,Cell_DR);
                    Grid.SetColumn(XBorder, 0);
                    Grid.SetColumnSpan(XBorder, TotCol + 6);
                    MainGrid.Children.Add(XBorder);


                    // Separators for the block just closed, running from StRowGripLine through
                    // Cell_DR. The first time, Cell_DR is 3 and StRowGripLine is 2, giving a span
                    // of 2. Month title rows lie outside every block, so they have no vertical
                    // lines.
                    for (int X1 = 0; X1 < ArrGripLine.Length; X1++ )
                    {
                        XBorder = new Border();

                        XBorder.BorderThickness = new Thickness(0.5, 0.0, 0.0, 0.0);

                        XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);

                        XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

                        XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                        Grid.SetRow(XBorder, StRowGripLine);

                        Grid.SetColumn(XBorder, ArrGripLine[X1]);

                        Grid.SetRowSpan(XBorder, Cell_DR + 1 - StRowGripLine);

                        MainGrid.Children.Add(XBorder);
                    }
                                      
                    X = _BirthDateDate1.Month;

                    MainGrid.RowDefinitions.Add(new RowDefinition());
                    Cell_DR = Cell_DR + 1;

                    // The month title row has the same fixed height as the header rows.
                    MainGrid.RowDefinitions[Cell_DR].Height = new GridLength(18.0 * MaxScale);

                    Label1 = new TextBlock();
                    Label1.FontSize = (double)TitleFontSize;
                    Label1.FontFamily = Fonts.ThemeFontFamily06;
                    Label1.FontWeight = FontWeights.Bold;
                    Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    Grid.SetRow(Label1, Cell_DR);
                    Grid.SetColumn(Label1, 0);
                    Grid.SetColumnSpan(Label1, TotCol + 6);
                    Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // Month is 1-based, so X - 1 indexes MonthNames2 from 0.
                    Label1.Text = MonthNames2[X - 1];
                    MainGrid.Children.Add(Label1);

                    // The new block starts at the first data row of this month, which has not been
                    // added yet. The separators for this block are drawn when the next month
                    // starts or after the loop.
                    StRowGripLine = Cell_DR + 1;

                    // This top line is placed in the row index that the data row added just below
                    // will take, so it marks the top of the month's first data row.
                    XBorder = new Border();
                    XBorder.BorderThickness = new Thickness(0.0, 0.5, 0.0, 0.0);
                    XBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
                    XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    Grid.SetRow(XBorder, StRowGripLine);
                    Grid.SetColumn(XBorder, 0);
                    Grid.SetColumnSpan(XBorder, TotCol + 6);
                    MainGrid.Children.Add(XBorder);
                }            

                // Every joined date gets its own row, whether or not a month title was added
                // before it.
                MainGrid.RowDefinitions.Add(new RowDefinition());
                Cell_DR = Cell_DR + 1;
                
                            

                // TotCol1 steps from 0 to 14 across the row. The values must be placed in the same
                // city order as the header pairs, sunrise before sunset.
                int TotCol1 = 0;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;                
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The D2 format pads the day to two digits, so day 5 prints as 05.
                Label1.Text = string.Format("{0:D2}", _BirthDateDate1.Day);
                MainGrid.Children.Add(Label1);

                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Calcutta_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Calcutta_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Delhi_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Delhi_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Mumbai_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Mumbai_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Chennai_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Chennai_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Hyderabad_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Hyderabad_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Ujjain_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Ujjain_SS"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Ahmedabad_SR"].ToString();
                MainGrid.Children.Add(Label1);
                
                TotCol1 = TotCol1 + 1;

                Label1 = new TextBlock();
                Label1.FontSize = (double)ValueFontSize;
                Label1.FontFamily = Fonts.ThemeFontFamily21;
                Label1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(Label1, Cell_DR);
                Grid.SetColumn(Label1, TotCol1);
                Label1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Label1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Label1.Text = DT_COMPUTED.Rows[RC]["Ahmedabad_SS"].ToString();
                MainGrid.Children.Add(Label1);
            }
       
            // Draws the vertical separators for the last month block, which the loop never closes
            // because no later month follows it.
            for (Int32 XYZ = 0; XYZ < ArrGripLine.Length; XYZ++)
            {
                XBorder = new Border();

                XBorder.BorderThickness = new Thickness(0.5, 0.0, 0.0, 0.0);

                XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);

                XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

                XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                Grid.SetRow(XBorder, StRowGripLine);

                Grid.SetColumn(XBorder, ArrGripLine[XYZ]);

                Grid.SetRowSpan(XBorder, Cell_DR + 1 - StRowGripLine);

                MainGrid.Children.Add(XBorder);
            }     

            // Lines on the top and bottom of row 2 frame the place-name header row across all 15
            // columns.
            XBorder = new Border();
            XBorder.BorderThickness = new Thickness(0.0, 0.5, 0.0, 0.0);
            XBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Grid.SetRow(XBorder, 2);
            Grid.SetColumn(XBorder, 0);
            Grid.SetColumnSpan(XBorder, TotCol + 6);
            MainGrid.Children.Add(XBorder);

            XBorder = new Border();
            XBorder.BorderThickness = new Thickness(0.0, 0.5, 0.0, 0.0);
            XBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            Grid.SetRow(XBorder, 2);
            Grid.SetColumn(XBorder, 0);
            Grid.SetColumnSpan(XBorder, TotCol + 6);
            MainGrid.Children.Add(XBorder);

            // This line carries both a top and a bottom thickness and is aligned to the bottom of
            // the last data row, closing the table.
            XBorder = new Border();
            XBorder.BorderThickness = new Thickness(0.0, 0.5, 0.0, 0.5);
            XBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            Grid.SetRow(XBorder, Cell_DR);
            Grid.SetColumn(XBorder, 0);
            Grid.SetColumnSpan(XBorder, TotCol + 6);
            MainGrid.Children.Add(XBorder);

         
            // Without the outer frame, only the two side lines are drawn. They run from row 2 down
            // to the last row, so the title rows above stay unframed.
            if (!ShowBorder)
            {
                XBorder = new Border();
                XBorder.BorderThickness = new Thickness(0.5, 0.0, 0.5, 0.0);
                XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                Grid.SetRow(XBorder, 2);
                Grid.SetColumn(XBorder, 0);
                Grid.SetRowSpan(XBorder, Cell_DR + 1);
                MainGrid.Children.Add(XBorder);

                XBorder = new Border();
                XBorder.BorderThickness = new Thickness(0.5, 0.0, 0.5, 0.0);
                XBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                XBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                XBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                Grid.SetRow(XBorder, 2);
                // TotCol + 5 is column 14, the rightmost, so this line is aligned to its right
                // edge.
                Grid.SetColumn(XBorder, TotCol + 5);
                Grid.SetRowSpan(XBorder, Cell_DR + 1);
                MainGrid.Children.Add(XBorder);
            }

            TableBorder = new Border();

            // With ShowBorder set, the wrapping Border draws the full frame with rounded corners
            // instead of the separate side lines.
            if (ShowBorder)
            {
                TableBorder.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);

                TableBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);

                TableBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            }            

            // These helpers take MainGrid by reference only after every row exists. Cell_DR + 1 is
            // the final row count, and TotCol + 1 is 10.
            AddColumnLines(ref MainGrid, 4, Cell_DR + 1, TotCol);
            AddVerticalLines(ref MainGrid, new int[] { 1, 2, 3 }, TotCol + 1, 3);
            AddDividers(ref MainGrid, 5, TotCol + 1, Cell_DR);
            AddMarkers(ref MainGrid, 3, new int[] { 17,20, 23}, 1);
            // The nesting is outer grid, then Viewbox, then Border, then table grid. Only the
            // outermost grid is added to fixedPage, where it is positioned by its margin.
            TableBorder.Child = MainGrid;

            ViewerBox.Child = TableBorder;
            DescRecGrid.Children.Add(ViewerBox);
            fixedPage.Children.Add(DescRecGrid);
        }

    }
}
