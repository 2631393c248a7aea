/*
 * Lays out two printable tables on a fixed page: one lists yoga karaka planets and their lords,
 * and one lists each planet's strength percentage with its favorable areas. Each builder fills its
 * data from a new LeoCalc.Remedies object through ref arrays and recomputes the shared font-size
 * fields from the current scale. It then adds TextBlocks to a Grid row by row, with PrintRowCount
 * tracking the newest row. The finished grid goes into a Border, then a Viewbox, then an outer
 * Grid placed with page margins, and that outer Grid is appended to fixedPage. Both builders
 * overwrite the same font-size fields, so each call leaves them set for its own size.
 */
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Resources;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds the yoga karaka table: a title over the first two rows, then data rows 2 to 5
        /// across five columns. Rows 2 and 4 carry a label, a colon, a sub-label, a dash and three
        /// comma-joined planet names. Rows 3 and 5 leave the first two columns empty and repeat
        /// only the sub-label, dash and names, so each label reads as covering a pair of rows. left
        /// and top go through ToPageX and ToPageY, while right and bottom are used as given.
        /// </summary>
        private void BuildYogaKarakasGrid(double left, double right, double top, double bottom, double width, double height)
        {
            int index;


            BaseOffset = 0;
            // ScaleFactor is read for the column widths and font sizes only after this call, so
            // the layout must be computed before anything below it.
            ComputeScaledLayout(width, height);

            double LeftMargin = ToPageX(left);
            double TopMargin = ToPageY(top);

            // The font scale is capped at MaxScale, while the column widths below still use the
            // uncapped ScaleFactor. On a large page the columns keep growing but the text stops at
            // the cap; for example, ScaleFactor 1.5 with MaxScale 1.2 gives ScaleMin 1.2.
            double ScaleMin = ScaleFactor;
            if (ScaleFactor > MaxScale) ScaleMin = MaxScale;

            // Each size adds Padding to its base before scaling and truncates with the int cast; a
            // base of 10, Padding of 2 and ScaleMin of 0.9 gives 10.8, which becomes 10.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * ScaleMin); HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * ScaleMin);
            LabelFontSize = (int)((labelBaseSize + Padding) * ScaleMin); TitleFontSize = (int)((baseTitleSize + Padding) * ScaleMin);
            ValueFontSize = (int)((valueBaseSize + Padding) * ScaleMin);


            // The inner grid's own size comes from width and height times widthScale and
            // heightScale. The column widths, which total 400 times ScaleFactor, need not match
            // it, because the Viewbox further down stretches the whole grid to its cell.
            var g = new Grid(); g.Width = width * widthScale; g.Height = height * heightScale;

            var RemainderTop  = new ColumnDefinition(); RemainderTop  .Width = new GridLength(120 * ScaleFactor); g.ColumnDefinitions.Add(RemainderTop);
            var RemainderQ1   = new ColumnDefinition(); RemainderQ1   .Width = new GridLength( 40 * ScaleFactor); g.ColumnDefinitions.Add(RemainderQ1);
            var RemainderQ2   = new ColumnDefinition(); RemainderQ2   .Width = new GridLength(100 * ScaleFactor); g.ColumnDefinitions.Add(RemainderQ2);
            var RemainderQ3   = new ColumnDefinition(); RemainderQ3   .Width = new GridLength( 40 * ScaleFactor); g.ColumnDefinitions.Add(RemainderQ3);
            var RemainderQ4   = new ColumnDefinition(); RemainderQ4   .Width = new GridLength(100 * ScaleFactor); g.ColumnDefinitions.Add(RemainderQ4);

            TextBlock t;
            // Starts at -1 and is incremented right after every RowDefinition is added, so it
            // holds the index of the newest row; the first increment makes it 0.
            int PrintRowCount = -1;

            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            var s1 = new StackPanel();
            s1.Orientation = Orientation.Vertical;
            s1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            var gs = new Grid();
            gs.RowDefinitions.Add(new RowDefinition());
            gs.ColumnDefinitions.Add(new ColumnDefinition());

            var v = new Viewbox();
            // Only this outer grid is placed on the page, and its margin carries the converted
            // left and top offsets.
            gs.Margin = new Thickness(LeftMargin, TopMargin, right, bottom);
            gs.Width = width * widthScale;
            gs.Height = height * heightScale;
            gs.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(v, 0);
            Grid.SetColumn(v, 0);
            v.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Stretch.Fill scales the bordered table to fill the cell in each direction
            // independently, so its aspect ratio is not kept.
            v.Stretch = Stretch.Fill;

            var yogaKarakas = new LeoCalc.Remedies();
            byte[][] YogaKarakas = null;
            byte[][] YogaKarakasToLords = null;
            // Both jagged arrays are filled by this call. Below, the first two rows of each are
            // read, and each of those rows needs at least three entries that are valid indexes
            // into planetNames2.
            yogaKarakas.CallYogaKarakas(ref YogaKarakas, ref YogaKarakasToLords);

            // Yoga karakas table

            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            t = new TextBlock();
            t.FontSize = TitleFontSize; t.FontFamily = Fonts.ThemeFontFamily06; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // PrintRowCount is 1 here, so the title sits at row 0 and spans rows 0 and 1 across
            // all five columns, using the row added before the outer containers were built.
            Grid.SetRow(t, PrintRowCount - 1); Grid.SetRowSpan(t, 2); Grid.SetColumn(t, 0); Grid.SetColumnSpan(t, 5);
            // The header template expands to several strings; this table uses element 0 and the
            // planet strength table uses element 1.
            t.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnYogaKarakasHeader"), ref Resources)[0];
            g.Children.Add(t);

 
            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            // Stored in a field, not a local; elements 0 to 3 are read below, so the expanded
            // template must yield at least four strings.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tYogaKarka"), ref Resources);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor05); 
            t.FontSize = LabelFontSize; t.FontFamily = Fonts.ThemeFontFamily03; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 0);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[0];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor05); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 1);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " : ";
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 2);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[2];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 3);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " - ";
            g.Children.Add(t);

            // Each name is followed by Separator and a space, so names A, B, C with a comma
            // separator build "A, B, C, ". The Substring then drops the last two characters to
            // give "A, B, C", which removes the whole tail only when Separator is one character
            // long.
            string sP = "";
            for (index = 0; index < 3; index++)
            {
                sP += planetNames2[YogaKarakas[0][index]] + Separator + " ";
            }
            sP = sP.Substring(0, sP.Length - 2);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 4);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = sP;
            g.Children.Add(t);



            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            // row 3
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 2);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[3];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 3);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " - ";
            g.Children.Add(t);
            // Same three-name join as above, reading the second row of YogaKarakas for the
            // continuation row that shares the label of row 2.
            string sM = "";
            for (index = 0; index < 3; index++)
            {
                sM += planetNames2[YogaKarakas[1][index]] + Separator + " ";
            }
            sM = sM.Substring(0, sM.Length - 2);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 4);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = sM;
            g.Children.Add(t);

            // headers row 4
            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor05); 
            t.FontSize = LabelFontSize; t.FontFamily = Fonts.ThemeFontFamily03; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 0);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[1];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 1);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " : ";
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 2);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[2];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 3);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " - ";
            g.Children.Add(t);
            // sM is reused, so it must be reset to empty here or the lords list would be appended
            // to the names of the previous row.
            sM = "";
            for (index = 0; index < 3; index++)
            {
                sM += planetNames2[YogaKarakasToLords[0][index]] + Separator + " ";
            }
            sM = sM.Substring(0, sM.Length - 2);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 4);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = sM;
            g.Children.Add(t);

            // row 5
            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 2);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = columnHeaders[3];
            g.Children.Add(t);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 3);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = " - ";
            g.Children.Add(t);
            // Reset again before joining the second row of YogaKarakasToLords, for the row that
            // continues the label of row 4.
            sM = "";
            for (index = 0; index < 3; index++)
            {
                sM += planetNames2[YogaKarakasToLords[1][index]] + Separator + " ";
            }
            sM = sM.Substring(0, sM.Length - 2);
            t = new TextBlock(); t.Foreground = new SolidColorBrush (AppSettings.WebTheme.ThemeColor10); 
            t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 4);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = sM;
            g.Children.Add(t);

            //border
            var B1 = new Border(); if (ShowBorder) { B1.BorderThickness = new Thickness(1, 1, 1, 1); B1.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31); B1.CornerRadius = new CornerRadius(BorderCornerRadius); }

            // When ShowBorder is false, the Border still wraps the grid but keeps its default zero
            // thickness, so the layout is the same either way. gspan + 1 is 5, matching the five
            // column definitions. The divider call receives row 2, the first data row, and
            // PrintRowCount, which is 5 here. The marker call targets row 2 at columns 1 and 3,
            // the colon and dash columns.
            int gspan = 4;
            int[] gS = new int[] { 1 };
            AddVerticalLines(ref g, gS, gspan + 1, 1);
            AddDividers(ref g, 2, gspan + 1, PrintRowCount);
            int gRow = 2;
            int[] gP = new int[] { 1, 3 };
            AddMarkers(ref g, gRow, gP, 4);

            // Nesting order is grid inside border inside Viewbox inside the positioned outer grid;
            // only the outermost container is added to fixedPage.
            B1.Child = g;

            v.Child = B1;

            gs.Children.Add(v);

            // Each call appends a new block, so building the same table twice adds two copies to
            // the page.
            fixedPage.Children.Add(gs);
        } // YOGAKARAKA block

        /// <summary>
        /// Builds the planet strength table: a title over rows 0 and 1, then one row per planet for
        /// planets 1 to 9. Its three columns hold the planet name, its strength as a percentage,
        /// and two or three favorable area names. The setup of scale, font sizes and outer
        /// containers repeats that of the yoga karaka table.
        /// </summary>
        private void BuildPlanetStrengthGrid(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);

            double LeftMargin = ToPageX(left);
            double TopMargin = ToPageY(top);

            // Same cap as the other table: text scales by at most MaxScale, while the 70, 50 and
            // 280 column widths, 400 in total, scale by ScaleFactor.
            double ScaleMin = ScaleFactor;
            if (ScaleFactor > MaxScale) ScaleMin = MaxScale;

            bodyFontSize = (int)((BaseBodyFontSize + Padding) * ScaleMin); HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * ScaleMin);
            LabelFontSize = (int)((labelBaseSize + Padding) * ScaleMin); TitleFontSize = (int)((baseTitleSize + Padding) * ScaleMin);
            ValueFontSize = (int)((valueBaseSize + Padding) * ScaleMin);

            var g = new Grid(); g.Width = width * widthScale; g.Height = height * heightScale;

            var ColFirst     = new ColumnDefinition(); ColFirst.Width     = new GridLength( 70 * ScaleFactor); g.ColumnDefinitions.Add(ColFirst);
            var ColSecond    = new ColumnDefinition(); ColSecond.Width    = new GridLength( 50 * ScaleFactor); g.ColumnDefinitions.Add(ColSecond);
            var ColThird     = new ColumnDefinition(); ColThird.Width     = new GridLength(280 * ScaleFactor); g.ColumnDefinitions.Add(ColThird);

            TextBlock t;
            int PrintRowCount = -1;

            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            var s1 = new StackPanel();
            s1.Orientation = Orientation.Vertical;
            s1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            var gs = new Grid();
            gs.RowDefinitions.Add(new RowDefinition());
            gs.ColumnDefinitions.Add(new ColumnDefinition());

            var v = new Viewbox();
            gs.Margin = new Thickness(LeftMargin, TopMargin, right, bottom);
            gs.Width = width * widthScale;
            gs.Height = height * heightScale;
            gs.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(v, 0);
            Grid.SetColumn(v, 0);
            v.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            v.Stretch = Stretch.Fill;

            var yogaKarakaPlanetStrength = new LeoCalc.Remedies();
            byte[] YogaKarakaPlanetStrength = null;
            byte[][] YogaKarakasToLords = null;
            // Fills a flat array read at indexes 0 to 8 and a jagged array whose rows 0 to 8 each
            // need at least three entries. The lords array comes from this call, not from the one
            // used by the other table.
            yogaKarakaPlanetStrength.CallYogaKarakasPlanetStrength(ref YogaKarakaPlanetStrength, ref YogaKarakasToLords);

            // Yoga karakas table

            g.RowDefinitions.Add(new RowDefinition());
            PrintRowCount++; 

            t = new TextBlock();
            t.FontSize = TitleFontSize; t.FontFamily = Fonts.ThemeFontFamily06; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06); 
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            t.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // With PrintRowCount at 1, the title spans rows 0 and 1 across all three columns.
            Grid.SetRow(t, PrintRowCount - 1); Grid.SetRowSpan(t, 2); Grid.SetColumn(t, 0); Grid.SetColumnSpan(t, 3);
            t.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnYogaKarakasHeader"), ref Resources)[1];
            g.Children.Add(t);

            string sP = "";
            // The loop counter is 1-based for planetNames, which is indexed by i, while both data
            // arrays are 0-based and read at i - 1; i = 1 fills grid row 2 and i = 9 fills row 10.
            for (int i = 1; i <= 9; i++)
            {
                g.RowDefinitions.Add(new RowDefinition());
                PrintRowCount++;

                t = new TextBlock(); t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05); 
                t.FontSize = LabelFontSize; t.FontFamily = Fonts.ThemeFontFamily03; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03); 
                Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 0);
                t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
                t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = planetNames[i];
                g.Children.Add(t);


                t = new TextBlock(); t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10); 
                t.FontSize = ValueFontSize; t.FontFamily = Fonts.ThemeFontFamily21; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 1);
                t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
                // A stored strength of 75 prints as 75%.
                t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = YogaKarakaPlanetStrength[i-1].ToString() + "%";
                g.Children.Add(t);


                // The first two area indexes are always printed, even when zero, while the third
                // is added only when it is above zero. A zero in the third slot therefore leaves
                // the planet with two listed areas.
                sP = FavorableAreaNames[YogaKarakasToLords[i-1][0]];
                sP += Separator + " " ;
                sP += FavorableAreaNames[YogaKarakasToLords[i-1][1]];
                if (YogaKarakasToLords[i-1][2] > 0)
                {
                    sP += Separator + " ";
                    sP += FavorableAreaNames[YogaKarakasToLords[i-1][2]];
                }
                t = new TextBlock(); t.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10); 
                t.FontSize = bodyFontSize; t.FontFamily = Fonts.ThemeFontFamily05; t.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05); t.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(t, PrintRowCount); Grid.SetColumn(t, 2);
                t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left; t.Margin = new Thickness(labelIndent, 0, 0, 0);
                t.VerticalAlignment = System.Windows.VerticalAlignment.Center; t.Text = sP;
                g.Children.Add(t);
            }

			
			//border
			var B = new Border(); if (ShowBorder) { B.BorderThickness = new Thickness(1, 1, 1, 1); B.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31); B.CornerRadius = new CornerRadius(BorderCornerRadius); }
			
			// gspan + 1 is 3, the column count of this table. AddColumnLines receives the first
			// data row, 2, and PrintRowCount + 1, which is 11, the total number of rows after the
			// loop. AddDividers receives PrintRowCount, which is 10.
			int gspan = 2;
			AddColumnLines(ref g, 2, PrintRowCount + 1, gspan);
			int[] gS = new int[] { 1 };
			AddVerticalLines(ref g, gS, gspan + 1, 1);
			AddDividers(ref g, 2, gspan + 1, PrintRowCount);
			
			B.Child = g;
            // Wrapped in the same order as the other table, border then Viewbox, before the outer
            // grid goes onto fixedPage.
            v.Child = B;

			gs.Children.Add(v);

            fixedPage.Children.Add(gs);
        } // YOGAKARAKA plants block



    }
}
