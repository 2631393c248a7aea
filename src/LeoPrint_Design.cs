/*
 * Builds one printable page: a table of yearly ephemeris data for January 1 of BaseYear, added to
 * fixedPage. It fetches a Samvat number and a set of per-entry tables from a Panchang object. It
 * then builds an 11-column WPF Grid with a title row, a time row, two heading rows and 38 data
 * rows. Each data row reads two consecutive entries of those tables. Month and sign labels appear
 * only when they change, and a thin rule marks each month change. ShowBorder chooses between one
 * outer border and hand-drawn grid lines. The grid is wrapped in a Border and a stretching
 * Viewbox, placed inside a positioned host Grid.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {

    /// <summary>
    /// Draws the table inside a box of width by height; left and top go through the page coordinate
    /// helpers, while right and bottom are used as given for the host margin.
    /// </summary>
    void BuildPanchangGrid(double left, double right, double top, double bottom, double width, double height)
    {
            // Called before anything reads ScaleFactor, ToPageX or ToPageY, so every size and
            // margin below uses the layout for this width and height.
            ComputeScaledLayout(width, height);
            BaseOffset = 0;
            double LeftMargin = ToPageX(left);
            double TopMargin = ToPageY(top);
            double prSize = ScaleFactor;
            // Font scaling is capped at MaxScale, while column widths below keep the uncapped
            // ScaleFactor. Example: ScaleFactor 1.5 with MaxScale 1.2 gives prSize 1.2.
            if (ScaleFactor > MaxScale) { prSize = MaxScale; }
            // Each size is (base + Padding) * prSize, truncated to an int. Example: base 10,
            // Padding 1, prSize 1.2 gives 13.2, which becomes 13.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * prSize);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * prSize);
            LabelFontSize = (int)((labelBaseSize + Padding) * prSize);
            TitleFontSize = (int)((baseTitleSize + Padding) * prSize);
            ValueFontSize = (int)((valueBaseSize + Padding) * prSize);
            // headerFontSize (lower case) is a separate field from HeaderFontSize. It scales
            // ValueSize without adding Padding, and it sizes the large runs of the title row.
            headerFontSize = (int)(ValueSize * prSize);
            Panchang zz = new Panchang();
            DtType xx;
            xx = default(DtType);
            // The report is always computed from January 1 of BaseYear, so Day and Month below are
            // both 1.
            DateTime firstDay = new DateTime((int)BaseYear, 1, 1);
            xx.Day = firstDay.Day;
            xx.Month = firstDay.Month;
            xx.Year = firstDay.Year;
            Hashtable EphTable;
            Hashtable ZodiacsTable;
            Hashtable SignsTable;
            Hashtable RetroTable;
            double[] l = new double[13];
            int[] m = new int[13];
            string[] d;
            string[] c;
            string[] b;
            DateTime[] j;
            int athline = 76;
            int xID;
            double JD = 0;
            // xID is the Samvat number used in the title row.
            zz.CallForSamvat(xx, out xID);
            // Only some outputs are read below. Each is indexed by entry number xq: j gives the
            // entry date for the month label, b a 1-based sign number, c and EphTable the text of
            // columns 3 and 1. SignsTable holds a double[] of degrees per entry and RetroTable an
            // int[] of matching whole values.
            zz.CallEphemeriesReportPunjabi(xx, out EphTable, out ZodiacsTable, out SignsTable, out RetroTable, out JD, out d, out c, out b, out j); 
            // Month days for this year are loaded before the formatter instance is created and
            // used.
            DegreeFormatter.LoadMonthDays(xx.Year);
            DegreeFormatter formatter = new DegreeFormatter();
            // The eleven columns total (4 narrow + 7 wide) = 41+30+41+30+7*71 = 639 times
            // ScaleFactor. The Viewbox below stretches the whole grid to the host size, so these
            // widths only set proportions.
            Grid ddde = new Grid();
            ddde.Width = width * widthScale;
            ddde.Height = height * heightScale;
            // Columns 0 to 3 hold the month label, the EphTable value, the sign label and the c
            // value, in that order.
            ColumnDefinition wd = new ColumnDefinition();
            wd.Width = new GridLength(41 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(30 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(41 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(30 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            // Columns 4 to 10 are the seven equal value columns filled in the heading rows and the
            // data loop.
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            wd = new ColumnDefinition();
            wd.Width = new GridLength(71 * ScaleFactor);
            ddde.ColumnDefinitions.Add(wd);
            string SpecialDay = "";

            TextBlock RepName;
            // Rc is incremented right after each RowDefinition is added, so it always equals the
            // index of the newest row. It starts at -1 so the first row is 0.
            int Rc = -1;
            Grid ac = new Grid();
            ac.RowDefinitions.Add(new RowDefinition());
            ac.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox vb = new Viewbox();
            // The host Grid takes the page-converted left and top but the raw right and bottom as
            // its margin. Its size matches ddde, so the Viewbox has a fixed box to fill.
            ac.Margin = new Thickness(LeftMargin, TopMargin, right,bottom );
            ac.Width = width * widthScale;
            ac.Height = height * heightScale;
            ac.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Grid.SetRow(vb, 0);
            Grid.SetColumn(vb, 0);  
            vb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Fill stretches the table independently in both directions to the host box, so text
            // may be scaled non-uniformly.
            vb.Stretch = System.Windows.Media.Stretch.Fill;
            ddde.RowDefinitions.Add(new RowDefinition());
            Rc++;
            // Extras is the size of the bracket runs. It is 3 points smaller than the main header
            // size whenever LayoutMode is not 0.
            int Extras = headerFontSize;
            if (LayoutMode != 0)
            {
                Extras = headerFontSize - 3;
            }
            // Only row 0 gets a fixed height. Every later row keeps the default star height, so
            // the 41 remaining rows share the rest of the grid height equally.
            ddde.RowDefinitions[Rc].Height = new GridLength(20 * MaxScale);
            RepName = new TextBlock();
            RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 0);
            // Spanning all 11 columns lets the centred title use the full table width.
            RepName.SetValue(Grid.ColumnSpanProperty, 11);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
            Run RepNameHD = new Run();              // Header Semi Big 
            RepNameHD.FontSize = headerFontSize; RepNameHD.FontFamily = Fonts.ThemeFontFamily09; RepNameHD.FontWeight = FontWeights.Bold; RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            // Title text is taken from elements 0 and 3 of two resource templates, joined with
            // Separator2 and followed by the year.
            RepNameHD.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPunchEphPlanetRpt"), ref Resources)[0] + " " + Separator2 + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " + xx.Year;
             RepName.Inlines.Add(RepNameHD);

            RepNameHD = new Run();              // Header Semi Normal 
            RepNameHD.FontSize = Extras;
            RepNameHD.FontFamily = Fonts.ThemeFontFamily21; RepNameHD.FontWeight = FontWeights.Bold; RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03); RepNameHD.Text = " (";
            RepName.Inlines.Add(RepNameHD);
            RepNameHD = new Run();              // Header Semi Big 
            RepNameHD.FontSize = headerFontSize; RepNameHD.FontFamily = Fonts.ThemeFontFamily09; RepNameHD.FontWeight = FontWeights.Bold; RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The second year is shortened to its last two digits by dropping the first two
            // characters. Example: xID 2080 gives "2080" + Separator2 + "81".
            RepNameHD.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0] + " " + xID + Separator2 + (xID + 1).ToString().Substring(2);
            RepName.Inlines.Add(RepNameHD);
            RepNameHD = new Run();              // Header Semi Normal 
            RepNameHD.FontSize = Extras;
            RepNameHD.FontFamily = Fonts.ThemeFontFamily21; RepNameHD.FontWeight = FontWeights.Bold; RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03); RepNameHD.Text = ")";
            RepName.Inlines.Add(RepNameHD);
            ddde.Children.Add(RepName);

         
            ddde.RowDefinitions.Add(new RowDefinition());
            Rc++;


            // Dividing the zone offset by 15 turns degrees into hours. Example: 82.5 gives 5.5.
            double tzhr = GlobalFunction.ActiveSet.dZone / 15d;
            formatter.FormatDegreeMinutes(tzhr, out SpecialDay);
            // The time of TOB as decimal hours, minus the zone hours, plus TCor. Example: 05:30:00
            // with zone 82.5 and TCor 0 gives 5.5 - 5.5 + 0 = 0.
            double dpp = (GlobalFunction.ActiveSet.TOB.Hour + ((double)GlobalFunction.ActiveSet.TOB.Minute / 60) + ((double)GlobalFunction.ActiveSet.TOB.Second / 3600)) - (GlobalFunction.ActiveSet.dZone / 15d) + GlobalFunction.ActiveSet.TCor;
            // The second row shows this result; the text formatted from tzhr two lines above is
            // replaced here.
            formatter.FormatDegree(dpp, out SpecialDay);
            string SpecialT = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEphMoonRpt"), ref Resources)[1];
            // Element 1 of the template is used before noon and element 2 from hour 12 on.
            if (GlobalFunction.ActiveSet.TOB.Hour >= 12)
            { SpecialT = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEphMoonRpt"), ref Resources)[2]; }
            Extras = HeaderFontSize;
            if (LayoutMode != 0)
            {
                Extras = HeaderFontSize - 3;
            }
            RepName = new TextBlock();
            RepName.FontWeight = FontWeights.Bold;
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 0);
            RepName.SetValue(Grid.ColumnSpanProperty, 11);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            Run RepNameN = new Run();              // Header Normal I
            RepNameN.FontSize = Extras; RepNameN.FontFamily = Fonts.ThemeFontFamily21; RepNameN.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03); RepNameN.Text = SpecialDay + " ";
            RepName.Inlines.Add(RepNameN);
            RepNameN = new Run();              // Header Normal II
            RepNameN.FontSize = HeaderFontSize; RepNameN.FontFamily = Fonts.ThemeFontFamily06; RepNameN.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepNameN.Text = StrMonth[0];
            RepName.Inlines.Add(RepNameN);
            RepNameN = new Run();              // Header Normal III
            RepNameN.FontSize = Extras; RepNameN.FontFamily = Fonts.ThemeFontFamily21; RepNameN.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The U.T. value is followed by the TOB time and the template word chosen above, then
            // " IST".
            RepNameN.Text = " U.T., " + GlobalFunction.ActiveSet.TOB.TimeToStr();
            RepName.Inlines.Add(RepNameN);
            RepNameN = new Run();              // Header Normal IV
            RepNameN.FontSize = HeaderFontSize; RepNameN.FontFamily = Fonts.ThemeFontFamily06; RepNameN.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepNameN.Text = " " + SpecialT;
            RepName.Inlines.Add(RepNameN);
            RepNameN = new Run();              // Header Normal V
            RepNameN.FontSize = Extras; RepNameN.FontFamily = Fonts.ThemeFontFamily21; RepNameN.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepNameN.Text = " IST";
            RepName.Inlines.Add(RepNameN);

            ddde.Children.Add(RepName);
   
            ddde.RowDefinitions.Add(new RowDefinition());
            Rc++;
            // Without the outer border, the table draws its own rules, starting with a line under
            // the time row.
            if (!ShowBorder)
            {
                Border objB = new Border();
                objB.BorderThickness = new Thickness(0, 0.5, 0, 0.5); objB.CornerRadius = new CornerRadius(BorderCornerRadius);
                objB.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                objB.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch; objB.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                // Rc - 1 is row 1, so this line sits at the bottom of the time row, not of the
                // heading row being built.
                objB.SetValue(Grid.RowProperty, Rc - 1); objB.SetValue(Grid.ColumnProperty, 0); objB.SetValue(Grid.ColumnSpanProperty, 11);
                ddde.Children.Add(objB);
            }

            {
                // These two headings are stored in the columnHeaders field, then placed over
                // columns 0–1 and 2–3.
                columnHeaders = new string[2] { AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[1] };
            }
            RepName = new TextBlock();
            RepName.FontSize = HeaderFontSize;
            RepName.FontFamily = Fonts.ThemeFontFamily08;
            RepName.FontWeight = FontWeights.Bold;
            RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 0);
            RepName.SetValue(Grid.ColumnSpanProperty, 2);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
            RepName.Text = columnHeaders[0];
            ddde.Children.Add(RepName);

            RepName = new TextBlock();
            RepName.FontSize = HeaderFontSize;
            RepName.FontFamily = Fonts.ThemeFontFamily08;
            RepName.FontWeight = FontWeights.Bold;
            RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 2);
            RepName.SetValue(Grid.ColumnSpanProperty, 2);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
            RepName.Text = columnHeaders[1] ;
            ddde.Children.Add(RepName);
            // Maps heading columns 4 to 9 to planetNames2 indices. The data loop reads l and m in
            // this same order (1, 3, 5, 6, 7, 4), so the two must change together.
            int[] AdjustLength = { 1, 3, 5, 6, 7, 4 };
            for (byte ix = 1; ix <= AdjustLength.Length; ix++)
            {
                RepName = new TextBlock();
                RepName.FontSize = HeaderFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily08;
                RepName.FontWeight = FontWeights.Bold;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, ix + 3);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                // ix runs 1 to 6, placing planetNames2[1] in column 4 through planetNames2[4] in
                // column 9.
                RepName.Text = planetNames2[AdjustLength[ix - 1]];
                ddde.Children.Add(RepName);
            }
            RepName = new TextBlock();
            RepName.FontSize = HeaderFontSize;
            RepName.FontFamily = Fonts.ThemeFontFamily08;
            RepName.FontWeight = FontWeights.Bold;
            RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 10);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
            // Column 10 has its own heading because its value comes from the next entry, not the
            // current one.
            RepName.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPunchEphPlanetRpt"), ref Resources)[4] ;
            ddde.Children.Add(RepName);

            // Row 3 is the unit row under the headings.
            ddde.RowDefinitions.Add(new RowDefinition());
            Rc++;
                       
            RepName = new TextBlock();
            RepName.FontSize = HeaderFontSize;
            RepName.FontFamily = Fonts.ThemeFontFamily08;
            RepName.FontWeight = FontWeights.Bold;
            RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            RepName.SetValue(Grid.RowProperty, Rc);
            RepName.SetValue(Grid.ColumnProperty, 2);
            RepName.SetValue(Grid.ColumnSpanProperty, 2);
            RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
            RepName.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("lGhatak"), ref Resources)[1];
            ddde.Children.Add(RepName);
     
            // ix runs 1 to 7, so every value column from 4 to 10 gets the same unit label.
            for (byte ix = 1; ix < 8; ix++)
            {
                RepName = new TextBlock();

                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, ix + 3);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);

                RepNameHD = new Run();              // Header Semi Big 
                // Size, family and weight are set on the TextBlock, so the first run, which sets
                // only a colour, takes them from it.
                RepName.FontSize = HeaderFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily08;
                RepName.FontWeight = FontWeights.Bold;
                RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                RepNameHD.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPunchEphPlanetRpt"), ref Resources)[5];
                RepName.Inlines.Add(RepNameHD);
                RepNameHD = new Run();              // Header Semi Normal 
                RepNameHD.FontSize = HeaderFontSize;
                RepNameHD.FontFamily = Fonts.ThemeFontFamily21; RepNameHD.FontWeight = FontWeights.Bold; RepNameHD.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                // Marks the degree and minute positions above the values written by
                // FormatDegreeMinutes.
                RepNameHD.Text = "  ˚    '";
                RepName.Inlines.Add(RepNameHD);

                ddde.Children.Add(RepName);
            }
      

            {
                // Drawn in both border modes, closing the heading block under row 3.
                Border objB = new Border();
                objB.BorderThickness = new Thickness(0, 0.5, 0, 0.5); objB.CornerRadius = new CornerRadius(BorderCornerRadius);
                objB.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                objB.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch; objB.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                objB.SetValue(Grid.RowProperty, Rc); objB.SetValue(Grid.ColumnProperty, 0); objB.SetValue(Grid.ColumnSpanProperty, 11);
                ddde.Children.Add(objB);
            }
            //---------- Table is Settle -------------- !!

            int malpha = 10;
            // DateDisp holds the last month label shown and MiscDispb the last sign label. Both
            // start empty, so the first data row always shows both.
            string DateDisp = "";
            string MiscDisp = "";
            string MiscDispb = "";
            string Sign = "";
            int xq;
        
           
            // Steps of 2 give 38 rows for xq = 0, 2, …, 74. Each row also reads entry xq + 1, so
            // entries 0 to 75 are used.
            for (xq = 0; xq < athline; xq += 2)
            {
                //-------------------------------------------------
                ddde.RowDefinitions.Add(new RowDefinition());
                Rc++;
                // j dates are months 1 to 12, shifted to the 0-based MonthNames3 index.
                MiscDisp = MonthNames3[j[xq].Month - 1].ToString();  
                // b holds sign numbers as text. Example: "3" selects rashiNames[2].
                Sign = rashiNames[Convert.ToInt32(b[xq]) - 1].ToString();
                // The month label is written only on the first row of each month, leaving later
                // rows of that month blank in column 0.
                if (DateDisp != MiscDisp)
                {
                    RepName = new TextBlock();
                    RepName.FontSize = bodyFontSize ;
                    RepName.FontFamily = Fonts.ThemeFontFamily05;
                    RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    RepName.SetValue(Grid.RowProperty, Rc);
                    RepName.SetValue(Grid.ColumnProperty, 0);
                    RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                    RepName.Text = MiscDisp + "  ";
                    ddde.Children.Add(RepName);
                }
                //-----------------------------------------------------------------
                if (MiscDispb != Sign)
                {
                    MiscDispb = Sign;
                    RepName = new TextBlock();
                    RepName.FontSize = bodyFontSize;
                    RepName.FontFamily = Fonts.ThemeFontFamily05;
                    RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    RepName.SetValue(Grid.RowProperty, Rc);
                    RepName.SetValue(Grid.ColumnProperty, 2);
                    RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                    RepName.Text = Sign + "  ";
                    ddde.Children.Add(RepName);
                }
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 1);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = EphTable[xq].ToString();
                ddde.Children.Add(RepName);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 3);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = c[xq].ToString();
                ddde.Children.Add(RepName);
                //------------------ Start-------------------------
                l = (double[])SignsTable[xq];
                m = (int[])RetroTable[xq];
                formatter.FormatDegreeMinutes(l[1], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 4);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                // D2 pads the whole value to two digits. Example: 5 becomes "05" before the colon
                // and the formatted degrees.
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[1])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                formatter.FormatDegreeMinutes(l[3], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 5);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[3])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                formatter.FormatDegreeMinutes(l[5], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 6);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[5])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                formatter.FormatDegreeMinutes(l[6], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 7);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[6])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                formatter.FormatDegreeMinutes(l[7], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 8);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[7])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                formatter.FormatDegreeMinutes(l[4], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 9);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[4])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);
                // Column 10 repeats index 4, the same index as column 9, but taken from entry xq +
                // 1. It is the second entry this row covers.
                l = (double[])SignsTable[xq + 1];
                m = (int[])RetroTable[xq + 1];
                formatter.FormatDegreeMinutes(l[4], out SpecialDay);
                RepName = new TextBlock();
                RepName.FontSize = ValueFontSize;
                RepName.FontFamily = Fonts.ThemeFontFamily21;
                RepName.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                RepName.SetValue(Grid.RowProperty, Rc);
                RepName.SetValue(Grid.ColumnProperty, 10);
                RepName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                RepName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                RepName.Margin = new Thickness(labelIndent, 0, rightPadding, 0);
                RepName.Text = String.Format("{0:D2}", Convert.ToInt32(m[4])) + ":" + SpecialDay;
                ddde.Children.Add(RepName);

                // DateDisp is updated only here, after both month checks, so the label test at the
                // top and this rule test agree for the same row.
                if (DateDisp != MiscDisp)
                {
                    DateDisp = MiscDisp;
                    {
                        Border objB = new Border();
                        objB.BorderThickness = new Thickness(0, 0.25, 0, 0); objB.CornerRadius = new CornerRadius(BorderCornerRadius);
                        objB.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        objB.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch; objB.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                        // A thin top-edged border placed at the bottom of the previous row. It
                        // draws a rule just above the first row of each new month; for the first
                        // data row it falls under the unit row.
                        objB.SetValue(Grid.RowProperty, Rc - 1); objB.SetValue(Grid.ColumnProperty, 0); objB.SetValue(Grid.ColumnSpanProperty, 11);
                        ddde.Children.Add(objB);
                    }
                }
                else
                {
                  
                    // Rows inside the same month get the helper's separators instead of the month
                    // rule, covering the previous and current row across 11 columns.
                    AddDividers(ref ddde, Rc - 1, malpha + 1, Rc);
                }
            }

            // Without the outer border, vertical rules are drawn from row 2 down through the data
            // rows.
            if (!ShowBorder)
            {
                // Right-edge rules after columns 1, 3, 8 and 10 split the table into the month,
                // sign, value and last-column groups.
                int[] dl = { 1, 3, 8, 10 };
                for (int bl = 0; bl < dl.Length; bl++)
                {

                    Border objB = new Border();
                    objB.BorderThickness = new Thickness(1, 0, 0, 0);
                    objB.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    objB.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; objB.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    objB.SetValue(Grid.RowProperty, 2); objB.SetValue(Grid.ColumnProperty, dl[bl]);
                    objB.SetValue(Grid.RowSpanProperty, Rc);
                    ddde.Children.Add(objB);
                }
                // Left rule of column 0 closes the table's left side.
                Border objL = new Border();
                objL.BorderThickness = new Thickness(1, 0, 0, 0);
                objL.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                objL.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; objL.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                objL.SetValue(Grid.RowProperty, 2); objL.SetValue(Grid.ColumnProperty, 0);
                objL.SetValue(Grid.RowSpanProperty, Rc);
                ddde.Children.Add(objL);
                //Bottom
                objL = new Border();
                objL.BorderThickness = new Thickness(0, 0.5, 0, 0.5); objL.CornerRadius = new CornerRadius(BorderCornerRadius);
                objL.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                objL.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch; objL.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                // Bottom rule under the last data row (index Rc).
                objL.SetValue(Grid.RowProperty, Rc); objL.SetValue(Grid.ColumnProperty, 0); objL.SetValue(Grid.ColumnSpanProperty, 11);
                ddde.Children.Add(objL);
            }
            //----------------------------------------------------------------------------
            Border brd = new Border();
            // With ShowBorder false, brd stays a plain wrapper with no visible border.
            if (ShowBorder)
            {
                brd.BorderThickness = new Thickness(1, 1, 1, 1);
                brd.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brd.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            int[] AdjustLengtha = { 1, 2};
            // Extra vertical lines after columns 1 and 2, starting at row 2, are drawn whatever
            // the border mode.
            AddVerticalLines(ref ddde, AdjustLengtha, malpha + 1, 2);
            // Markers start at row 3 over the listed columns and run to the last row Rc.
            AddMarkers(ref ddde, 3, new int[] { 1, 3, 4, 5, 6, 7, 8, 9 }, Rc);

            // Nesting order is grid in border, border in Viewbox, Viewbox in host. The host
            // carries position and size; the Viewbox scales everything inside to it.
            brd.Child = ddde;
            vb.Child = brd;
            ac.Children.Add(vb);
            fixedPage.Children.Add(ac);
         
        }

    }
}
