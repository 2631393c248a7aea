using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Helpers the report templates share: table rules, the layout settings of a page item, the
    /// section guard, the report language and the cells and blocks several templates draw alike.
    /// </summary>
    public partial class LeoPrint
    {
        /// <summary>
        /// One rule line of a table: the right edge of the cells when vertical, their bottom edge
        /// otherwise. Tables get rules only when ShowBorder is set, like their outer border.
        /// </summary>
        private void AddRule(Grid grid, int row, int column, int rowSpan, int columnSpan, bool vertical)
        {
            if (!ShowBorder) { return; }

            Border line = new Border();
            line.BorderThickness = vertical ? new Thickness(0, 0, 1, 0) : new Thickness(0, 0, 0, 1);
            line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
            Grid.SetRow(line, row);
            Grid.SetColumn(line, column);
            Grid.SetRowSpan(line, rowSpan);
            Grid.SetColumnSpan(line, columnSpan);
            grid.Children.Add(line);
        }

        /// <summary>
        /// Column rules: a line after each of the first count columns, from firstRow down to the
        /// row before endRow. For example (2, 12, 9) separates ten columns in rows 2 to 11.
        /// </summary>
        private void AddColumnLines(ref Grid grid, int firstRow, int endRow, int count)
        {
            for (int column = 0; column < count; column++)
            {
                AddRule(grid, firstRow, column, endRow - firstRow, 1, true);
            }
        }

        /// <summary>
        /// Column rules that start in a row of their own: the line after column i runs from
        /// firstRows[i] down to the row before endRow, so rules stop below headers that span
        /// columns.
        /// </summary>
        private void AddRowLines(ref Grid grid, int[] firstRows, int endRow, int count)
        {
            for (int column = 0; column < count; column++)
            {
                AddRule(grid, firstRows[column], column, endRow - firstRows[column], 1, true);
            }
        }

        /// <summary>A line after each listed column, from firstRow over rowSpan rows.</summary>
        private void AddMarkers(ref Grid grid, int firstRow, int[] columns, int rowSpan)
        {
            foreach (int column in columns)
            {
                AddRule(grid, firstRow, column, rowSpan, 1, true);
            }
        }

        /// <summary>A line after one column, from firstRow over rowSpan rows.</summary>
        private void AddMarker(ref Grid grid, int firstRow, int column, int rowSpan)
        {
            AddRule(grid, firstRow, column, rowSpan, 1, true);
        }

        /// <summary>
        /// Row rules: a line under each row from firstRow to the row before endRow, across
        /// columnSpan columns. The last row is left to the border.
        /// </summary>
        private void AddDividers(ref Grid grid, int firstRow, int columnSpan, int endRow)
        {
            for (int row = firstRow; row < endRow; row++)
            {
                AddRule(grid, row, 0, 1, columnSpan, false);
            }
        }

        /// <summary>A line under each of the first count listed rows, across columnSpan columns.</summary>
        private void AddVerticalLines(ref Grid grid, int[] rows, int columnSpan, int count)
        {
            AddHighlight(ref grid, rows, 0, columnSpan, count);
        }

        /// <summary>
        /// A line under each of the first count listed rows, from column over columnSpan columns,
        /// for a header that spans only some columns.
        /// </summary>
        private void AddHighlight(ref Grid grid, int[] rows, int column, int columnSpan, int count)
        {
            for (int i = 0; i < count; i++)
            {
                AddRule(grid, rows[i], column, 1, columnSpan, false);
            }
        }

        /// <summary>
        /// Applies the row setting of a page item ("R:n" of "P:n$R:n$E:n"): whether its tables are
        /// drawn with borders and rules. DispatchReport restores the saved value after each item.
        /// </summary>
        private void DefineColumn(bool bordered)
        {
            ShowBorder = bordered;
        }

        /// <summary>Reads the "R:n" setting: any row value above 0 asks for bordered tables.</summary>
        private bool CrossDefineRow(int row)
        {
            return row > 0;
        }

        /// <summary>
        /// Tells a text section not to start: with LimitPages set, once the page limit is
        /// reached no further section is laid out.
        /// </summary>
        private bool SkipSection(double left, double right, double top, double bottom, double width, double height)
        {
            return LimitPages && pageNumber >= PageLimit;
        }

        /// <summary>
        /// Switches Resources to the report language (LayoutMode) while a template builds report
        /// text from it; ResetLanguage switches back.
        /// </summary>
        private void SetLanguage()
        {
            Resources = AppSettings.CreateResourceManager(AppSettings.LanguageNameFromCode(LayoutMode));
        }

        /// <summary>
        /// Switches to the report language for the yoga text and fills its labels (planets,
        /// strength, percent) in that language.
        /// </summary>
        private void BeginYogaLabels()
        {
            SetLanguage();
            predictionLabels = LoadResourceList("PrnYogaLabelStr");
        }

        /// <summary>Switches Resources back to the language of the program.</summary>
        private void ResetLanguage()
        {
            Resources = AppSettings.GetLocalizedResourceManager();
        }

        /// <summary>
        /// The marriage lines of a muhurta slot for its table cell: the rekha summary in the
        /// value font and colour.
        /// </summary>
        private void fnGetVivahaKundliType(_VivahArray vivah, ref TextBlock cell)
        {
            cell.FontSize = bodyFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily21;
            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
            cell.Text = BuildRekhaSummary(vivah);
        }

        /// <summary>
        /// The faults of a muhurta slot as the numbers the muhurta legend gives them (1 weekday,
        /// 4 tithi, 5 Moon sign, 6 nakshatra, 7 yoga, 8 karan, 9 Sun sign, 10 Moon's house from
        /// the lagna), joined by Separator.
        /// </summary>
        private string fnFormatRudraString(MuhurtaSlot slot)
        {
            int[] flags = { 3, 1, 51, 0, 2, 4, 11 };
            int[] numbers = { 1, 4, 5, 6, 7, 8, 9 };
            string faults = "";
            for (int i = 0; i < flags.Length; i++)
            {
                if (slot.MuArr.FlagRej[flags[i]] == 1) { faults += numbers[i] + Separator; }
            }
            if (slot.FlagRej[52] == 1) { faults += "10" + Separator; }
            return faults.Length > 0 ? faults.Substring(0, faults.Length - Separator.Length) : faults;
        }

        /// <summary>
        /// Fills rasiChartGrid for DrawLagnaChart: the title in the given font over the chart of
        /// the active set with DrawLagnaChart's chart code and style, drawn as AddChartBlock draws
        /// its chart.
        /// </summary>
        private void BuildRasiChartGrid(byte chartCode, byte style, string title, byte[] signs, double left, double right, double top, double bottom, double width, double height, FontFamily font)
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(bodyFontSize + 2) });
            grid.RowDefinitions.Add(new RowDefinition());
            TextBlock heading = new TextBlock();
            heading.Text = title;
            heading.FontFamily = font;
            heading.FontSize = bodyFontSize;
            heading.FontWeight = FontWeights.Bold;
            heading.HorizontalAlignment = HorizontalAlignment.Center;
            heading.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            grid.Children.Add(heading);

            LeoChart chart = new LeoChart();
            chart.SetChartWidth(width * widthScale);
            chart.SetChartHeight((height - (bodyFontSize + 2)) * heightScale);
            chart.SetStoredHeight(height * heightScale);
            chart.SetMarginX(left);
            chart.SetMarginY(top);
            chart.HideBorder = true;
            chart.SetLanguage(1);
            chart.SetPackageType(GlobalFunction.gPackageType);
            chart.SetChartTitle(chartTitle);
            chart.SetChartStyle(style);
            chart.SetDisplayMode(chartStyle);
            chart.SetChartCode(chartCode);
            Grid.SetRow(chart, 1);
            grid.Children.Add(chart);
            rasiChartGrid = grid;
        }

        /// <summary>
        /// Draws the periods ComputeDashaPeriods left in dashaResults: at sub-levels a title with
        /// the lords of the periods that hold them, then one row per period with its lord, start
        /// and end date (a period starts where the one before it ends, the first at [20]).
        /// </summary>
        private void PrintDashaTable(sbyte offset, byte level, int dasha, byte selector, double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor > MaxScale ? MaxScale : ScaleFactor;
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);

            Grid table = new Grid();
            for (int column = 0; column < 3; column++)
            {
                table.ColumnDefinitions.Add(new ColumnDefinition());
            }
            int row = 0;
            if (level > 1)
            {
                string title = DashaLord(dasha, dashaResults[15]);
                for (int i = 1; i < level - 1; i++)
                {
                    title += "-" + DashaLord(dasha, dashaResults[15 + i]);
                }
                table.RowDefinitions.Add(new RowDefinition());
                AddDashaCell(table, title, row++, 0, 3, AppSettings.WebTheme.ThemeColor03);
            }
            DtType date = new DtType();
            double start = dashaResults[20];
            for (int j = 0; j < dashaCount2; j++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                AddDashaCell(table, DashaLord(dasha, dashaResults[21 + 2 * j]), row, 0, 1, AppSettings.WebTheme.ThemeColor05);
                date.NumToDateType(start);
                AddDashaCell(table, date.DateToStr(), row, 1, 1, AppSettings.WebTheme.ThemeColor10);
                start = dashaResults[22 + 2 * j];
                date.NumToDateType(start);
                AddDashaCell(table, date.DateToStr(), row++, 2, 1, AppSettings.WebTheme.ThemeColor10);
            }
            AddColumnLines(ref table, level > 1 ? 1 : 0, row, 2);
            AddDividers(ref table, 0, 3, row - 1);

            Border border = new Border();
            if (ShowBorder)
            {
                border.BorderThickness = new Thickness(1);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            border.Child = table;
            Viewbox viewbox = new Viewbox();
            viewbox.Stretch = Stretch.Fill;
            viewbox.Child = border;
            viewbox.Width = width * widthScale;
            viewbox.Height = height * heightScale;
            viewbox.Margin = new Thickness(ToPageX(left), ToPageY(top), right, bottom);
            fixedPage.Children.Add(viewbox);
        }

        /// <summary>The name of a period lord: a sign (1-12) in the sign systems 8 and 9, else a body number.</summary>
        private string DashaLord(int dasha, double lord)
        {
            return dasha == 8 || dasha == 9 ? SignNames[(int)lord - 1] : planetNames2[(int)lord];
        }

        private void AddDashaCell(Grid table, string text, int row, int column, int columnSpan, Color color)
        {
            TextBlock cell = new TextBlock();
            cell.Text = text;
            cell.FontSize = bodyFontSize;
            cell.FontFamily = Fonts.ThemeFontFamily05;
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            cell.Foreground = new SolidColorBrush(color);
            cell.Margin = new Thickness(labelIndent, 0, labelIndent, 0);
            cell.HorizontalAlignment = HorizontalAlignment.Center;
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, column);
            Grid.SetColumnSpan(cell, columnSpan);
            table.Children.Add(cell);
        }

        /// <summary>
        /// The footer of a text page: today's date at the left and the page number at the right,
        /// or in the middle when PageNoCenterFlag is set, across the given width below the text
        /// area of the given height.
        /// </summary>
        private void WritePDFDateFooterAndPageNumber(double width, double height, int page)
        {
            Grid footer = new Grid();
            footer.Width = width;
            footer.Margin = new Thickness(ToPageX(0), ToPageY(height), 0, 0);
            footer.Children.Add(PageBandText(DateTime.Now.ToString("dd/MM/yyyy"), HorizontalAlignment.Left));
            footer.Children.Add(PageBandText(page.ToString(), PageNoCenterFlag ? HorizontalAlignment.Center : HorizontalAlignment.Right));
            fixedPage.Children.Add(footer);
        }

        /// <summary>
        /// The running head of a continued text page: the page title and the number of the page
        /// within it, as in its PageLabels entry, across the page width above the text.
        /// </summary>
        private void WriteStaticGraphCountInfo(double width, double top)
        {
            Grid head = new Grid();
            head.Width = width;
            head.Margin = new Thickness(0, top, 0, 0);
            head.Children.Add(PageBandText(PageTitle + " - [" + pageNumber + "]", HorizontalAlignment.Center));
            fixedPage.Children.Add(head);
        }

        private TextBlock PageBandText(string text, HorizontalAlignment alignment)
        {
            TextBlock band = new TextBlock();
            band.Text = text;
            band.FontSize = (BaseFontSize + Padding) * fontScale;
            band.FontFamily = Fonts.ThemeFontFamily01;
            band.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor25);
            band.HorizontalAlignment = alignment;
            return band;
        }
    }
}
