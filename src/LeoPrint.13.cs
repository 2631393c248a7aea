/*
 * Builds one printable page of sunrise and sunset times for two consecutive months across seven
 * location sets, laid out in a fifteen-column WPF grid. The method first derives font sizes and
 * column widths from the scale computed for the page. It then writes a title row, a row of degree
 * labels and a caption row. Next it runs the LeoCalc sunrise/sunset calculation once per month for
 * each set, staging formatted times in seven per-set tables and merging them day by day into one
 * wide table that drives one grid row per day. Month title rows and rule lines are inserted at
 * each month change. The finished table is wrapped in a border, a Viewbox and a margin grid and
 * appended to fixedPage, and columnHeaders, astronomy and the global ActiveSet are left changed
 * afterwards.
 */
#pragma warning disable 1591

namespace SolvoTix {
    
    
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Renders the sun-times table for the two months chosen by monthOffset. left and top pass
        /// through ToPageX and ToPageY before becoming the outer margin, while right and bottom go
        /// into that margin as given. pageWidth and pageHeight feed both ComputeScaledLayout and
        /// the size of the two grids. The method returns nothing: its output is the child it
        /// appends to fixedPage, plus the fields it reassigns along the way.
        /// </summary>
        private void BuildSunTimesGrid(double left, double right, double top, double bottom, double pageWidth, double pageHeight) {
            double leftMargin = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            // StartPage and ComputeScaledLayout run before anything scale-dependent is read;
            // ScaleFactor, widthScale and heightScale are all read after this point. BaseOffset is
            // reset to zero between the two calls.
            StartPage();
            BaseOffset = 0;
            ComputeScaledLayout(pageWidth, pageHeight);
            double marginLeft = ToPageX(leftMargin);
            double marginTop = ToPageY(top);
            // Text sizes use ScaleFactor capped at MaxScale, so on a large page the text stops
            // growing while the columns keep widening. Example: ScaleFactor 2.4 with MaxScale 1.8
            // gives a scale of 1.8 for fonts, while the column widths below still use 2.4.
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            // A nonzero LayoutMode uses a second set of bases: body is BaseBodyFontSize+2, header
            // comes from BaseNoteSize, title is baseTitleSize-2 and value is valueBaseSize-1. The
            // int cast truncates each result. With a body base of 10, Padding 1 and scale 1.5, the
            // body size is (10+2+1)×1.5 = 19.5, stored as 19.
            if (LayoutMode != 0) {
                bodyFontSize = ((int)(((BaseBodyFontSize + 2 + Padding) 
                            * scale)));
                headerFontSize = ((int)(((BaseNoteSize + Padding) 
                            * scale)));
                TitleFontSize = ((int)(((baseTitleSize - 2 + Padding) 
                            * scale)));
                ValueFontSize = ((int)(((valueBaseSize - 1 + Padding) 
                            * scale)));
            }
            else {
                bodyFontSize = ((int)(((BaseBodyFontSize + Padding) 
                            * scale)));
                headerFontSize = ((int)(((BaseHeaderFontSize + Padding) 
                            * scale)));
                // In the zero branch the title size comes from BaseBodyFontSize+1 rather than
                // baseTitleSize, so baseTitleSize affects this page only when LayoutMode is
                // nonzero.
                TitleFontSize = ((int)(((BaseBodyFontSize + 1 + Padding) 
                            * scale)));
                ValueFontSize = ((int)(((valueBaseSize + Padding) 
                            * scale)));
            }
            new DegreeFormatter();
            
            // gg is the table itself. Its fifteen columns are fixed up front and its rows are
            // appended one at a time as content is produced. Every label, value and rule is a
            // child positioned by attached Row/Column properties. Its size is the page size times
            // widthScale and heightScale, the same as the outer grid below.
            System.Windows.Controls.Grid gg = new System.Windows.Controls.Grid();
            gg.Width = (pageWidth 
                        * widthScale);
            gg.Height = (pageHeight 
                        * heightScale);
            
            System.Windows.Controls.ColumnDefinition cl;
            
            // Column 0 is a 31-unit date column, followed by seven 43/44 pairs, one pair per
            // location set (sunrise column, then sunset column). Widths multiply the unclamped
            // ScaleFactor, so at ScaleFactor 1 the table is 31 + 7×87 = 640 units wide. The
            // ColumnSpan of 15 used for full-width items and the column-14 edge line depend on
            // exactly these fifteen columns.
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((31 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((43 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            cl = new System.Windows.Controls.ColumnDefinition();
            cl.Width = new System.Windows.GridLength((44 
                            * ScaleFactor));
            gg.ColumnDefinitions.Add(cl);
            
            System.Windows.Controls.TextBlock tb;
            // iGrRow is always the index of the last row added to gg. It starts at -1 so that the
            // first Add followed by an increment lands on row 0. Every placement below reads it,
            // so each RowDefinitions.Add must be paired with exactly one increment or later cells
            // shift rows.
            int iGrRow = -1;
            
            // grid is a single-cell outer container that carries the page margins. The Viewbox in
            // its only cell scales the bordered table into that cell; Stretch.Fill lets width and
            // height scale independently, so the table's aspect ratio is not preserved.
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox vb = new System.Windows.Controls.Viewbox();
            // Only the left and top margins go through the page-coordinate conversion above;
            // rightMargin and bottomMargin are the raw right and bottom arguments.
            grid.Margin = new System.Windows.Thickness(marginLeft, marginTop, rightMargin, bottomMargin);
            grid.Width = (pageWidth 
                        * widthScale);
            grid.Height = (pageHeight 
                        * heightScale);
            grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(vb, 0);
            System.Windows.Controls.Grid.SetColumn(vb, 0);
            vb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            vb.Stretch = System.Windows.Media.Stretch.Fill;
            // uG is simply another reference to this instance, used below only to reassign the
            // shared columnHeaders field.
            LeoPrint uG = this;
            
            System.DateTime dd;
            int iMonth;
            int dayCount;
            int j;
            string str;
            int headerRow;
            System.Windows.Controls.Border brdr;
            int c;
            System.Windows.Documents.Run run;
            System.Data.DataTable dataTable;
            LeoCalc.Panchang objPanch;
            LeoCalc.DtType dtType1;
            LeoCalc.DtType dtType2;
            System.DateTime dt;
            LeoCalc.SetClass aS;
            System.Data.DataRow dataRow;
            System.Collections.Hashtable tIndexes;
            double[][] doubles;
            System.Data.DataTable dt1;
            System.Data.DataTable dt2;
            System.Data.DataTable dt3;
            System.Data.DataTable dt4;
            System.Data.DataTable dt5;
            System.Data.DataTable dt6;
            System.Data.DataTable dt7;
            LeoCalc.TmType tmType;
            System.Data.DataRow[] drw;
            int dtCount;
            int[] xc;
            int y;
            System.Windows.Controls.Border bordr;
            
            // columnHeaders is a class field that is overwritten twice in this method. It first
            // holds the seven degree labels for row 2 and later the two per-pair captions; the
            // second value is what remains after the method returns.
            uG.columnHeaders = 
                new string[] {
                        "0",
                        "10",
                        "20",
                        "30",
                        "40",
                        "50",
                        "60"};
            // Each page covers two months, so monthOffset advances in steps of two months from the
            // fixed base date in the code. For monthOffset 3, iMonth is 6: the page starts six
            // months after the base month, and the month loop also takes the seventh.
            iMonth = 2 * monthOffset;
            dd = new System.DateTime(2001, 1, 1);
            dd = dd.AddMonths(iMonth);
            dayCount = 0;
            j = 0;
            str = "";
            // headerRow is assigned 9 here and again just before the helper calls at the end;
            // nothing in between reads it.
            headerRow = 9;
            // Two rows are created before the title so that it can span both. After the two
            // increments iGrRow is 1, and the title goes in row iGrRow-1 = 0 with RowSpan 2,
            // centred across all fifteen columns.
            gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            iGrRow++;
            gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            iGrRow++;
            
            tb = new System.Windows.Controls.TextBlock();
            tb.FontSize = headerFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily11;
            tb.FontWeight = System.Windows.FontWeights.Bold;
            tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(tb, (iGrRow - 1));
            System.Windows.Controls.Grid.SetRowSpan(tb, 2);
            System.Windows.Controls.Grid.SetColumn(tb, 0);
            System.Windows.Controls.Grid.SetColumnSpan(tb, 15);
            tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // ExpandResourceTemplate returns an indexable result from the resource text and the
            // resource table, which is passed by reference. Only element 0 is used for the page
            // title.
            tb.Text = AppSettings.ExpandResourceTemplate(
                    Resources.GetString(
                        "PrnSunRiseHeader"), ref Resources)[0];
            gg.Children.Add(tb);
            
            // Row 2 holds the degree labels. Its height is 18×MaxScale, so fixed-height rows
            // follow the cap on the scale while the columns follow the uncapped ScaleFactor.
            gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            iGrRow++;
            gg.RowDefinitions[iGrRow].Height = new System.Windows.GridLength((18 * MaxScale));
            // j starts at -1 and steps by 2, so the seven labels land in columns 1, 3, 5, …, 13.
            // Each spans two columns and sits centred over one sunrise/sunset pair. Column 0 has
            // no label in this row.
            j = -1;
            for (int i = 0; (i < columnHeaders.Length); i = (i + 1)) {
                j = (j + 2);
                tb = new System.Windows.Controls.TextBlock();
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                System.Windows.Controls.Grid.SetColumnSpan(tb, 2);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // Each label is built from three runs sharing ValueFontSize and one font family:
                // the number from columnHeaders, a half-size superscript "o" acting as a raised
                // ring, and "N". "30" is therefore shown as 30°N.
                run = new System.Windows.Documents.Run(
                    columnHeaders[i]);
                run.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                run.FontSize = ValueFontSize;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.FontFamily = Fonts.ThemeFontFamily21;
                tb.Inlines.Add(run);
                run = new System.Windows.Documents.Run("o");
                run.BaselineAlignment = System.Windows.BaselineAlignment.Superscript;
                run.FontSize = (ValueFontSize * 0.5);
                run.FontFamily = Fonts.ThemeFontFamily21;
                tb.Inlines.Add(run);
                run = new System.Windows.Documents.Run("N");
                run.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                run.FontSize = ValueFontSize;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.FontFamily = Fonts.ThemeFontFamily21;
                tb.Inlines.Add(run);
                gg.Children.Add(tb);
            }
            
            // Row 3 is the caption row, also 18×MaxScale high. Element 0 of the PrnPanchRpt4
            // template goes in the date column; elements 1 and 2 become the captions repeated
            // under every location pair.
            gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            iGrRow++;
            gg.RowDefinitions[iGrRow].Height = new System.Windows.GridLength((18 * MaxScale));
            tb = new System.Windows.Controls.TextBlock();
            tb.FontSize = bodyFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily11;
            tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(tb, iGrRow);
            System.Windows.Controls.Grid.SetColumn(tb, 0);
            tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tb.Text = AppSettings.ExpandResourceTemplate(
                    Resources.GetString(
                        "PrnPanchRpt4"), ref Resources)[0];
            gg.Children.Add(tb);
            
            // The same template key is expanded once per element taken, so all three captions come
            // from one resource text. From here on columnHeaders holds just these two strings.
            uG.columnHeaders = 
                new string[] {
                        AppSettings.ExpandResourceTemplate(
                            Resources.GetString(
                                "PrnPanchRpt4"), ref Resources)[1],
                        AppSettings.ExpandResourceTemplate(
                            Resources.GetString(
                                "PrnPanchRpt4"), ref Resources)[2]};
            
            j = 0;
            // j starts at 0 and advances twice per pass. Over seven passes, caption 0 fills the
            // odd columns 1–13 and caption 1 fills the even columns 2–14, which matches the
            // SR-then-SS order of the data cells below.
            for (int i = 0; (i < 7); i = (i + 1)) {
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = bodyFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily11;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = columnHeaders[0];
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = bodyFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily11;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = columnHeaders[1];
                gg.Children.Add(tb);
            }
            
            // dataTable is the merged per-day table. It has a Date text key plus an SR and an SS
            // column for each of the seven sets, all stored as preformatted strings. Rows from
            // both months accumulate here in calculation order, and that is the order in which
            // they are drawn.
            dataTable = new System.Data.DataTable();
            dataTable.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("Calcutta_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Calcutta_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Delhi_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Delhi_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Mumbai_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Mumbai_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Chennai_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Chennai_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Hyderabad_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Hyderabad_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Ujjain_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Ujjain_SS", typeof(string)),
                        
                        new System.Data.DataColumn("Ahmedabad_SR", typeof(string)),
                        
                        new System.Data.DataColumn("Ahmedabad_SS", typeof(string))});
            
            // These calculation helpers are created once and reused for every set and day. dtType1
            // is overwritten both as the month-start argument to the calculation and later when
            // each merged row's date is parsed for drawing.
            objPanch = new LeoCalc.Panchang();
            dtType1 = new LeoCalc.DtType();
            dtType2 = new LeoCalc.DtType();
            dt = new System.DateTime();
            aS = new LeoCalc.SetClass();
            
            // astronomy is a field created on first use and then kept for later calls on this
            // instance.
            if ((astronomy == null)) {
                astronomy = new LeoCalc.Astronomy();
            }
            
            // This Hashtable is replaced by the first CallPanchSunRiseSunSet call through its out
            // parameter; tIndexes and doubles always hold the results of the most recent call.
            tIndexes = new System.Collections.Hashtable();
            
            // dt1 to dt7 are the per-set staging tables, paired with c1 0 to 6 in order. They are
            // created once for the page and never cleared, so during the second month they also
            // still hold the first month's rows. Lookups stay correct only because they filter on
            // the date.
            dt1 = new System.Data.DataTable();
            dt1.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt2 = new System.Data.DataTable();
            dt2.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt3 = new System.Data.DataTable();
            dt3.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt4 = new System.Data.DataTable();
            dt4.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt5 = new System.Data.DataTable();
            dt5.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt6 = new System.Data.DataTable();
            dt6.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            dt7 = new System.Data.DataTable();
            dt7.Columns.AddRange(
                new System.Data.DataColumn[] {
                        new System.Data.DataColumn("Date", typeof(string)),
                        
                        new System.Data.DataColumn("SR", typeof(string)),
                        
                        new System.Data.DataColumn("SS", typeof(string))});
            
            // A single TmType instance does all the time-to-text conversions for every set and
            // day.
            tmType = new LeoCalc.TmType();
            
            // Months are processed one at a time: t=0 is the page's first month and t=1 the next.
            // Each month runs all seven sets and then its merge before the second month starts, so
            // merged rows come out month by month.
            for (int t = 0; (t < 2); t = (t + 1)) {
                dt = dd.AddMonths(t);
                // Each pass builds a fresh SetClass dated to the first day of the month, at a
                // fixed time of 12:00:00, with TCor 0 and the same longitude and zone text. The
                // seven branches differ only in the latitude text, which steps by ten from 00:00N
                // to 60:00N to match the 0–60 degree labels in row 2, and in the City name.
                for (int c1 = 0; (c1 < 7); c1 = (c1 + 1)) {
                    if ((c1 == 0)) {
                        aS = new LeoCalc.SetClass();
                        // The slash in a .NET custom date format is replaced by the current
                        // culture's date separator, so the text handed to StrToDtType follows that
                        // culture's separator.
                        aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                        aS.TOB.StrToTmType("12:00:00");
                        aS.Latitude.StrToLatLongType("00:00N");
                        aS.Longitude.StrToLatLongType("82:30E");
                        aS.Zone.StrToLatLongType("82:30E");
                        aS.City = "Calcutta";
                        aS.Country = "India";
                        aS.TCor = 0;
                    }
                    else {
                        if ((c1 == 1)) {
                            aS = new LeoCalc.SetClass();
                            aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                            aS.TOB.StrToTmType("12:00:00");
                            aS.Latitude.StrToLatLongType("10:00N");
                            aS.Longitude.StrToLatLongType("82:30E");
                            aS.Zone.StrToLatLongType("82:30E");
                            aS.City = "Delhi";
                            aS.Country = "India";
                            aS.TCor = 0;
                        }
                        else {
                            if ((c1 == 2)) {
                                aS = new LeoCalc.SetClass();
                                aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                                aS.TOB.StrToTmType("12:00:00");
                                aS.Latitude.StrToLatLongType("20:00N");
                                aS.Longitude.StrToLatLongType("82:30E");
                                aS.Zone.StrToLatLongType("82:30E");
                                aS.City = "Mumbai";
                                aS.Country = "India";
                                aS.TCor = 0;
                            }
                            else {
                                if ((c1 == 3)) {
                                    aS = new LeoCalc.SetClass();
                                    aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                                    aS.TOB.StrToTmType("12:00:00");
                                    aS.Latitude.StrToLatLongType("30:00N");
                                    aS.Longitude.StrToLatLongType("82:30E");
                                    aS.Zone.StrToLatLongType("82:30E");
                                    aS.City = "Chennai";
                                    aS.Country = "India";
                                    aS.TCor = 0;
                                }
                                else {
                                    if ((c1 == 4)) {
                                        aS = new LeoCalc.SetClass();
                                        aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                                        aS.TOB.StrToTmType("12:00:00");
                                        aS.Latitude.StrToLatLongType("40:00N");
                                        aS.Longitude.StrToLatLongType("82:30E");
                                        aS.Zone.StrToLatLongType("82:30E");
                                        aS.City = "Hyderabad";
                                        aS.Country = "India";
                                        aS.TCor = 0;
                                    }
                                    else {
                                        if ((c1 == 5)) {
                                            aS = new LeoCalc.SetClass();
                                            aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                                            aS.TOB.StrToTmType("12:00:00");
                                            aS.Latitude.StrToLatLongType("50:00N");
                                            aS.Longitude.StrToLatLongType("82:30E");
                                            aS.Zone.StrToLatLongType("82:30E");
                                            aS.City = "Ujjain";
                                            aS.Country = "India";
                                            aS.TCor = 0;
                                        }
                                        else {
                                            if ((c1 == 6)) {
                                                aS = new LeoCalc.SetClass();
                                                aS.DOB.StrToDtType(dt.ToString("dd/MM/yyyy"));
                                                aS.TOB.StrToTmType("12:00:00");
                                                aS.Latitude.StrToLatLongType("60:00N");
                                                aS.Longitude.StrToLatLongType("82:30E");
                                                aS.Zone.StrToLatLongType("82:30E");
                                                aS.City = "Ahmedabad";
                                                aS.Country = "India";
                                                aS.TCor = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // GlobalFunction.ActiveSet is static state shared beyond this class. For each
                    // set it is cleared and then pointed at the new SetClass before SetAstroData
                    // and the sunrise/sunset call run. After the method returns, it is left on the
                    // last set built here: the c1=6 set for the second month.
                    LeoCalc.GlobalFunction.ActiveSet = null;
                    LeoCalc.GlobalFunction.ActiveSet = aS;
                    astronomy.SetAstroData();
                    // The calculation takes the month's first date and returns a count that bounds
                    // the index il. For each il, tIndexes[il] is that day's date text,
                    // doubles[il][0] is stored as sunrise and doubles[il][1] as sunset.
                    dtType1.StrToDtType(dt.ToString("dd/MM/yyyy"));
                    dayCount = objPanch.CallPanchSunRiseSunSet(dtType1, out tIndexes, out doubles);
                    // Each index becomes one row in this set's staging table. The date key is
                    // normalised by parsing tIndexes[il] and writing it back with DateToStr. The
                    // Select in the merge compares against the raw tIndexes text, so it finds a
                    // row only when DateToStr reproduces that text exactly; otherwise drw is empty
                    // and drw[0] throws.
                    for (int il = 0; (il < dayCount); il = (il + 1)) {
                        if ((c1 == 0)) {
                            dataRow = dt1.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            // When OptCalculationMode is false, times are formatted with TimeStr;
                            // when true, with TimeStrFull. The flag is read separately for sunrise
                            // and sunset, and both checks give the same answer within a row, so
                            // the two columns share one format.
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt1.Rows.Add(dataRow);
                        }
                        else if ((c1 == 1)) {
                            // This branch and the ones that follow repeat the c1=0 steps exactly,
                            // writing into dt2 through dt7. They must stay in step with one
                            // another, because the merge reads SR and SS from every staging table
                            // in the same way.
                            dataRow = dt2.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt2.Rows.Add(dataRow);
                        }
                        else if ((c1 == 2)) {
                            dataRow = dt3.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt3.Rows.Add(dataRow);
                        }
                        else if ((c1 == 3)) {
                            dataRow = dt4.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt4.Rows.Add(dataRow);
                        }
                        else if ((c1 == 4)) {
                            dataRow = dt5.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt5.Rows.Add(dataRow);
                        }
                        else if ((c1 == 5)) {
                            dataRow = dt6.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt6.Rows.Add(dataRow);
                        }
                        else if ((c1 == 6)) {
                            // The c1=6 branch is the last set processed, so its call's dayCount
                            // and tIndexes are the ones the merge below iterates over.
                            dataRow = dt7.NewRow();
                            dtType2.StrToDtType(tIndexes[il].ToString());
                            dataRow["Date"] = dtType2.DateToStr();
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][0]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][0]);
                            }
                            dataRow["SR"] = str;
                            if ((LeoCalc.GlobalFunction.OptCalculationMode == false)) {
                                str = tmType.TimeStr(doubles[il][1]);
                            }
                            else {
                                str = tmType.TimeStrFull(doubles[il][1]);
                            }
                            dataRow["SS"] = str;
                            dt7.Rows.Add(dataRow);
                        }
                    }
                }
                // The merge runs once per month, after all seven sets, using dayCount and tIndexes
                // as left by the last set. It therefore relies on every set producing the same
                // dates for the month. For each day it picks the matching row from each staging
                // table with a Date filter expression and copies that row's SR and SS into the
                // wide row.
                for (int il = 0; (il < dayCount); il = (il + 1)) {
                    dataRow = dataTable.NewRow();
                    drw = dt1.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    // The merged row keeps the raw tIndexes text as its Date. The drawing loop
                    // parses this text again with StrToDtType to get the day and month.
                    dataRow["Date"] = System.Convert.ToString(tIndexes[il]);
                    dataRow["Calcutta_SR"] = drw[0]["SR"];
                    dataRow["Calcutta_SS"] = drw[0]["SS"];
                    drw = dt2.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Delhi_SR"] = drw[0]["SR"];
                    dataRow["Delhi_SS"] = drw[0]["SS"];
                    drw = dt3.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Mumbai_SR"] = drw[0]["SR"];
                    dataRow["Mumbai_SS"] = drw[0]["SS"];
                    drw = dt4.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Chennai_SR"] = drw[0]["SR"];
                    dataRow["Chennai_SS"] = drw[0]["SS"];
                    drw = dt5.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Hyderabad_SR"] = drw[0]["SR"];
                    dataRow["Hyderabad_SS"] = drw[0]["SS"];
                    drw = dt6.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Ujjain_SR"] = drw[0]["SR"];
                    dataRow["Ujjain_SS"] = drw[0]["SS"];
                    drw = dt7.Select(("Date=\'"
                                    + (System.Convert.ToString(tIndexes[il]) + "\'")));
                    dataRow["Ahmedabad_SR"] = drw[0]["SR"];
                    dataRow["Ahmedabad_SS"] = drw[0]["SS"];
                    dataTable.Rows.Add(dataRow);
                }
            }
            
            // dtCount holds the month of the previously drawn row. It starts at 0 so the first row
            // always counts as a month change. y marks the first grid row of the block whose
            // vertical rules are still to be drawn, starting at row 2, the degree-label row.
            dtCount = 0;
            // xc lists the columns whose right edge receives a vertical rule: column 0, after the
            // date column, and columns 2, 4, …, 12, after each location pair. Column 14's right
            // edge is covered instead by the outer border or by the edge lines drawn when
            // ShowBorder is false.
            xc = new int[] {
                    0,
                    2,
                    4,
                    6,
                    8,
                    10,
                    12};
            
            y = 2;
            // Rows are drawn in dataTable order, so month titles appear wherever the parsed month
            // differs from the previous row's month.
            for (int i1 = 0; (i1 < dataTable.Rows.Count); i1 = (i1 + 1)) {
                dtType1.StrToDtType(dataTable.Rows[i1]["Date"].ToString());
                // A month change closes the block that ends at the current row: a rule along the
                // bottom of row iGrRow across all fifteen columns, then vertical rules from y down
                // to iGrRow. For the first row, y is 2 and iGrRow is 3, so these rules frame the
                // two header rows; after that they frame the previous month's day rows.
                if ((dtCount != dtType1.Month)) {
                    
                    brdr = new System.Windows.Controls.Border();
                    brdr.BorderThickness = new System.Windows.Thickness(0, 0.5, 0, 0);
                    brdr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                    brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    brdr.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                    System.Windows.Controls.Grid.SetRow(brdr, iGrRow);
                    System.Windows.Controls.Grid.SetColumn(brdr, 0);
                    System.Windows.Controls.Grid.SetColumnSpan(brdr, 15);
                    gg.Children.Add(brdr);
                    
                    for (c = 0; (c < xc.Length); c = (c + 1)) {
                        brdr = new System.Windows.Controls.Border();
                        brdr.BorderThickness = new System.Windows.Thickness(0.5, 0, 0, 0);
                        brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        brdr.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                        System.Windows.Controls.Grid.SetRow(brdr, y);
                        System.Windows.Controls.Grid.SetColumn(brdr, xc[c]);
                        // A RowSpan of iGrRow - y + 1 covers rows y through iGrRow inclusive. For
                        // example, y=6 and iGrRow=36 gives 31 rows.
                        System.Windows.Controls.Grid.SetRowSpan(brdr, ((iGrRow - y) 
                                        + 1));
                        gg.Children.Add(brdr);
                    }
                    
                    // The month title gets its own row, 18×MaxScale high. MonthNames2 is indexed
                    // by Month - 1, so month 1 reads element 0, and the parsed month must be at
                    // least 1.
                    dtCount = dtType1.Month;
                    gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    iGrRow++;
                    gg.RowDefinitions[iGrRow].Height = new System.Windows.GridLength((18 * MaxScale));
                    tb = new System.Windows.Controls.TextBlock();
                    tb.FontSize = TitleFontSize;
                    tb.FontFamily = Fonts.ThemeFontFamily06;
                    tb.FontWeight = System.Windows.FontWeights.Bold;
                    tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                    System.Windows.Controls.Grid.SetColumn(tb, 0);
                    System.Windows.Controls.Grid.SetColumnSpan(tb, 15);
                    tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tb.Text = MonthNames2[(dtCount - 1)];
                    gg.Children.Add(tb);
                    
                    // y moves to the row right after the title, which will hold the new month's
                    // first day. The top rule is attached to row y before that row's definition
                    // exists; the Add just after this block creates it.
                    y = (iGrRow + 1);
                    
                    brdr = new System.Windows.Controls.Border();
                    brdr.BorderThickness = new System.Windows.Thickness(0, 0.5, 0, 0);
                    brdr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                    brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    brdr.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    System.Windows.Controls.Grid.SetRow(brdr, y);
                    System.Windows.Controls.Grid.SetColumn(brdr, 0);
                    System.Windows.Controls.Grid.SetColumnSpan(brdr, 15);
                    gg.Children.Add(brdr);
                }
                
                // Every day row gets a new definition with the default star height, so day rows
                // share equally whatever height the fixed 18×MaxScale rows leave. j restarts at 0
                // so the fifteen cells fill columns 0 to 14 in order.
                gg.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                iGrRow++;
                
                j = 0;
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The day of the month is padded to two digits, so day 5 prints as 05.
                tb.Text = string.Format("{0:D2}", dtType1.Day);
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The next fourteen cells copy the merged row's strings in dataTable column order:
                // each set's SR then SS, with the sets in the same order as dt1–dt7 and the degree
                // labels in row 2.
                tb.Text = dataTable.Rows[i1]["Calcutta_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Calcutta_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Delhi_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Delhi_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Mumbai_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Mumbai_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Chennai_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Chennai_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Hyderabad_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Hyderabad_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Ujjain_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Ujjain_SS"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Ahmedabad_SR"].ToString();
                gg.Children.Add(tb);
                
                j = (j + 1);
                tb = new System.Windows.Controls.TextBlock();
                tb.FontSize = ValueFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily21;
                tb.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                System.Windows.Controls.Grid.SetRow(tb, iGrRow);
                System.Windows.Controls.Grid.SetColumn(tb, j);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb.Text = dataTable.Rows[i1]["Ahmedabad_SS"].ToString();
                gg.Children.Add(tb);
            }
            
            // After the last day, the block still open from y to the final iGrRow is closed with
            // the same column rules; without this step the last month's rows would have no
            // vertical rules.
            for (int c2 = 0; (c2 < xc.Length); c2 = (c2 + 1)) {
                brdr = new System.Windows.Controls.Border();
                brdr.BorderThickness = new System.Windows.Thickness(0.5, 0, 0, 0);
                brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                brdr.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                System.Windows.Controls.Grid.SetRow(brdr, y);
                System.Windows.Controls.Grid.SetColumn(brdr, xc[c2]);
                System.Windows.Controls.Grid.SetRowSpan(brdr, ((iGrRow - y) 
                                + 1));
                gg.Children.Add(brdr);
            }
            
            // Two rules mark the top and bottom edges of row 2, the degree-label row.
            brdr = new System.Windows.Controls.Border();
            brdr.BorderThickness = new System.Windows.Thickness(0, 0.5, 0, 0);
            brdr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            brdr.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Grid.SetRow(brdr, 2);
            System.Windows.Controls.Grid.SetColumn(brdr, 0);
            System.Windows.Controls.Grid.SetColumnSpan(brdr, 15);
            gg.Children.Add(brdr);
            
            brdr = new System.Windows.Controls.Border();
            brdr.BorderThickness = new System.Windows.Thickness(0, 0.5, 0, 0);
            brdr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            brdr.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            System.Windows.Controls.Grid.SetRow(brdr, 2);
            System.Windows.Controls.Grid.SetColumn(brdr, 0);
            System.Windows.Controls.Grid.SetColumnSpan(brdr, 15);
            gg.Children.Add(brdr);
            
            // The final border has both top and bottom thickness and sits at the bottom of the
            // last day row, closing off the table.
            brdr = new System.Windows.Controls.Border();
            brdr.BorderThickness = new System.Windows.Thickness(0, 0.5, 0, 0.5);
            brdr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            brdr.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            System.Windows.Controls.Grid.SetRow(brdr, iGrRow);
            System.Windows.Controls.Grid.SetColumn(brdr, 0);
            System.Windows.Controls.Grid.SetColumnSpan(brdr, 15);
            gg.Children.Add(brdr);
            
            // Without the outer border, thin lines run down the left edge of column 0 and the
            // right edge of column 14, starting at row 2. Their RowSpan of iGrRow + 1 is larger
            // than the number of rows from 2 onward; WPF's Grid clamps a span that runs past the
            // last row, so the lines end at the table's bottom.
            if ((ShowBorder == false)) {
                brdr = new System.Windows.Controls.Border();
                brdr.BorderThickness = new System.Windows.Thickness(0.5, 0, 0.5, 0);
                brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                brdr.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                System.Windows.Controls.Grid.SetRow(brdr, 2);
                System.Windows.Controls.Grid.SetColumn(brdr, 0);
                System.Windows.Controls.Grid.SetRowSpan(brdr, (iGrRow + 1));
                gg.Children.Add(brdr);
                
                brdr = new System.Windows.Controls.Border();
                brdr.BorderThickness = new System.Windows.Thickness(0.5, 0, 0.5, 0);
                brdr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brdr.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                brdr.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                System.Windows.Controls.Grid.SetRow(brdr, 2);
                System.Windows.Controls.Grid.SetColumn(brdr, 14);
                System.Windows.Controls.Grid.SetRowSpan(brdr, (iGrRow + 1));
                gg.Children.Add(brdr);
            }
            
            // bordr always wraps the table. It gets a 1-unit outline in ThemeColor31 with rounded
            // corners only when ShowBorder is true; otherwise it is a container with no visible
            // edge.
            bordr = new System.Windows.Controls.Border();
            if ((ShowBorder == true)) {
                bordr.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                bordr.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                bordr.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            }
            
            // The four helpers receive gg by reference and run only after every row exists. iGrRow
            // + 1 here equals the number of rows in gg, and iGrRow is the last row index.
            // headerRow and the fixed counts and index arrays are passed to them as they stand.
            headerRow = 9;
            AddColumnLines(ref gg, 4, (iGrRow + 1), headerRow);
            AddVerticalLines(ref gg, new int[] {
                        1,
                        2,
                        3}, (headerRow + 1), 3);
            AddDividers(ref gg, 5, (headerRow + 1), iGrRow);
            AddMarkers(ref gg, 3, new int[] {
                        17,
                        20,
                        23}, 1);
            
            // Nesting order is table inside border, border inside Viewbox, and Viewbox inside the
            // margin grid; only that outer grid is added to fixedPage. Everything must already be
            // in gg at this point, since nothing is added to it afterwards.
            bordr.Child = gg;
            vb.Child = bordr;
            grid.Children.Add(vb);
            fixedPage.Children.Add(grid);
        }
    }
}
