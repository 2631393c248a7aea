/*
 * Builds a table of per-planet numbers out of WPF elements and adds it to the page held in
 * fixedPage, in two layouts that differ in column widths and in how the border is applied. Each
 * method calls ComputeScaledLayout first, then derives five font sizes from ScaleFactor capped at
 * MaxScale and stores them on the instance, so any later reader of those fields sees the sizes
 * from the last table built. Both ask Astronomy.CallAshtakVargaCalc for a planet order, which sets
 * both the label of each row and the first index into GlobalFunction.ActiveSet.Trikona, so labels
 * and values line up. The filled grid goes into a Viewbox inside a host Grid whose margins place
 * it on the page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Resources;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Draws the wider layout: one label column of 55 units and thirteen value columns of 45
        /// units, each multiplied by ScaleFactor, so at ScaleFactor 1 the columns add up to 55 + 13
        /// × 45 = 640. The grid line helpers and the rounded Border are used only when ShowBorder
        /// is set; otherwise the bare grid goes straight into the Viewbox.
        /// </summary>
        private void BuildAshtakGridWide(double left, double right, double top, double bottom, double width, double height)
        {
            double pageLeft = left;
            double marginRight = right;
            double marginBottom = bottom;
            // BaseOffset is cleared on every call before ComputeScaledLayout and the page offsets
            // are computed, and ScaleFactor is read only after that call, so these steps keep this
            // order.
            this.BaseOffset = 0;
            ComputeScaledLayout(width, height);
            // ToPageX and ToPageY turn the left and top arguments into the host's left and top
            // margin; right and bottom go into the margin unchanged.
            double offsetX = ToPageX(pageLeft);
            double offsetY = ToPageY(top);
            double scale = this.ScaleFactor;
            // Font sizes use ScaleFactor capped at MaxScale, while the column widths below use the
            // uncapped ScaleFactor.
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }

            // Each size is (base + Padding) × scale, cut toward zero by the int cast; for example
            // base 10, Padding 2, ScaleFactor 1.5 and MaxScale 1.2 give (10 + 2) × 1.2 = 14.4,
            // stored as 14.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * scale);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * scale);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * scale);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * scale);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * scale);

            // The table has fourteen columns: column 0 holds the row labels and columns 1 to 13
            // hold values. The title's column span of 14 and the column count passed to the line
            // helpers depend on this count, so they change together.
            Grid table = new Grid();
            table.Width = width * this.widthScale;
            table.Height = height * this.heightScale;
            ColumnDefinition columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(55.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(45.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            TextBlock textBlock;
            // row holds the index of the last row definition added; it starts at -1 so the first
            // increment makes it 0.
            int row = -1;
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // host is the element placed on the page: its margin sets the position and its size
            // matches the table's. The Viewbox inside uses Stretch.Fill, so the table is scaled to
            // the host's width and height independently.
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            host.Margin = new Thickness(offsetX, offsetY, marginRight, marginBottom);
            host.Width = width * this.widthScale;
            host.Height = height * this.heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;

            byte[] ashtakValues;
            byte[] planetOrder;
            Astronomy astronomy = new Astronomy();
            // Only planetOrder is read below; its entries pick both the planetNames2 label for
            // each row and the first index into Trikona, so labels and values come out in the same
            // order.
            astronomy.CallAshtakVargaCalc(out ashtakValues, out planetOrder);

            table.RowDefinitions.Add(new RowDefinition());
            row++;
            textBlock = new TextBlock();

            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);

            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            // At this point row is 1, so the title sits in row 0, spans rows 0 and 1 and all
            // fourteen columns; its text is element 3 of the expanded PrnAshtakTableStr template.
            Grid.SetRow(textBlock, row - 1);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 14);

            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[3];

            table.Children.Add(textBlock);
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // columnHeaders is an instance field and is overwritten on each call; element 2 labels
            // the total row and element 3 heads the last value column.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);
            // first..last chooses which planetOrder positions get a row: 0..7 (eight rows) when
            // OptAshtakVarga is off, 1..7 when it is on and OptAstPlanetOrd is 1, otherwise 0..6.
            // last never exceeds 7, so the byte counters cannot wrap.
            byte first = 0;
            byte last = 7;
            if (!GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                first = 0;
                last = 7;
            }
            else if (GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
            {
                first = 1;
                last = 7;
            }
            else
            {
                first = 0;
                last = 6;
            }
            // One label row per selected planet, starting at row 3; with eight planets these are
            // rows 3 to 10, with seven they are rows 3 to 9.
            for (byte b = first; b <= last; b++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = planetNames2[planetOrder[b]];
                table.Children.Add(textBlock);
            }
            // The row after the planets is the total row: row 11 with eight planets, row 10 with
            // seven. Its values come from Trikona index 8 in the loop below.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            textBlock = new TextBlock();
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            textBlock.FontSize = LabelFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily03;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(textBlock, row);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
            textBlock.Text = columnHeaders[2];
            table.Children.Add(textBlock);

            // Fills values column by column. row is set back to 2 for each column's header and
            // then steps through the planet rows and the total row in the same order the labels
            // were added, so each value lands beside its label without storing row numbers.
            for (byte b2 = 1; b2 <= 13; b2++)
            {
                row = 2;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, b2);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                // Columns 1 to 12 are headed by RowLabels[0] to RowLabels[11]; column 13 uses
                // columnHeaders[3].
                if (b2 < 13)
                {
                    textBlock.Text = RowLabels[b2 - 1];
                }
                else
                {
                    textBlock.Text = columnHeaders[3];
                }
                table.Children.Add(textBlock);
                for (byte b3 = first; b3 <= last; b3 += 1)
                {
                    row++;
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, b2);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                    // The first index is the planet at position b3 of planetOrder and the second
                    // is the column, 1 to 13; for example with first = 1, grid row 3 of column 5
                    // shows Trikona[planetOrder[1], 5].
                    textBlock.Text = GlobalFunction.ActiveSet.Trikona[(int)planetOrder[(int)b3], (int)b2].ToString();

                    table.Children.Add(textBlock);
                }
                // This loop runs exactly once, with b4 = 8, and puts Trikona[8, b2] in the total
                // row.
                for (byte b4 = 8; b4 < 9; b4++)
                {
                    row++;
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, b2);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                    textBlock.Text = GlobalFunction.ActiveSet.Trikona[(int)b4, (int)b2].ToString();

                    table.Children.Add(textBlock);
                }
            }

            // After the fill, row is the last row index, so row + 1 equals the row definition
            // count (12 with eight planets, 11 with seven) and row - 1 is the last planet row.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                // columnCount counts the thirteen value columns; the helpers get columnCount + 1 =
                // 14 to include the label column. All three helpers receive the table by ref
                // before it becomes the Border's child, with row indices 1, 2, 3 and row - 1 taken
                // from the layout above.
                int columnCount = 13;
                AddColumnLines(ref table, 2, row + 1, columnCount);
                int[] array = new int[3];
                array[0] = 1;
                array[1] = 2;
                array[2] = row - 1;
                AddVerticalLines(ref table, array, columnCount + 1, 3);
                AddDividers(ref table, 3, columnCount + 1, row - 1);
                border.Child = table;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = table;
            }

            // The host, not the table, goes onto fixedPage; the Viewbox is its only child.
            host.Children.Add(viewbox);
            this.fixedPage.Children.Add(host);
        }

        /// <summary>
        /// Draws the narrower layout: a 44-unit label column and thirteen 32-unit value columns,
        /// each multiplied by ScaleFactor, adding up to 44 + 13 × 32 = 460 at ScaleFactor 1. Rows,
        /// text and values follow BuildAshtakGridWide. Here the Border is always built and the grid
        /// line helpers always run; ShowBorder decides only the border's thickness, brush and
        /// corner radius.
        /// </summary>
        private void BuildAshtakGridNarrow(double left, double right, double top, double bottom, double width, double height)
        {
            double pageLeft = left;
            double marginRight = right;
            double marginBottom = bottom;
            // BaseOffset is cleared before ComputeScaledLayout and the offsets are computed, and
            // ScaleFactor is read only after that call.
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            double offsetX = ToPageX(pageLeft);
            double offsetY = ToPageY(top);
            // The same cap applies: fonts use ScaleFactor limited to MaxScale, while columns use
            // the uncapped value.
            double scale = this.ScaleFactor;
            if (this.ScaleFactor > this.MaxScale)
            {
                scale = this.MaxScale;
            }
            // Same truncating formula as the wide layout, so both layouts leave the same font
            // sizes on the instance for the same scale.
            this.bodyFontSize = (int)((this.BaseBodyFontSize + this.Padding) * scale);
            this.HeaderFontSize = (int)((this.BaseHeaderFontSize + this.Padding) * scale);
            this.LabelFontSize = (int)((this.labelBaseSize + this.Padding) * scale);
            this.TitleFontSize = (int)((this.baseTitleSize + this.Padding) * scale);
            this.ValueFontSize = (int)((this.valueBaseSize + this.Padding) * scale);


            // Fourteen columns again: column 0 for labels, 1 to 13 for values, matching the title
            // span of 14.
            Grid table = new Grid();
            table.Width = width * this.widthScale;
            table.Height = height * this.heightScale;
            ColumnDefinition columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(44.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(32.0 * this.ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            TextBlock textBlock;
            // row starts at -1 so the first increment makes it index 0.
            int row = -1;
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            // The host's margin places the table on the page; the Viewbox fills the host,
            // stretching width and height separately.
            host.Margin = new Thickness(offsetX, offsetY, marginRight, marginBottom);
            host.Width = width * this.widthScale;
            host.Height = height * this.heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;
            byte[] ashtakValues;
            byte[] planetOrder;
            Astronomy astronomy = new Astronomy();
            // planetOrder sets both the label order and the Trikona row index, keeping each value
            // beside its label.
            astronomy.CallAshtakVargaCalc(out ashtakValues, out planetOrder);
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            textBlock = new TextBlock();
            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            // row is 1 here, so the title covers rows 0 and 1 across all fourteen columns.
            Grid.SetRow(textBlock, row - 1);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 14);
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[3];

            table.Children.Add(textBlock);
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // Overwrites the shared columnHeaders field; element 2 labels the total row and
            // element 3 heads column 13.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);
            // Same selection as the wide layout: eight rows 0..7 when OptAshtakVarga is off, 1..7
            // when OptAstPlanetOrd is 1, otherwise 0..6.
            byte first = 0;
            byte last = 7;
            if (!GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                first = 0;
                last = 7;
            }
            else if (GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
            {
                first = 1;
                last = 7;
            }
            else
            {
                first = 0;
                last = 6;
            }
            // b is declared outside the loop and is reused as the column counter below, which sets
            // it back to 1 first.
            byte b;
            for (b = first; b <= last; b++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
                textBlock.Text = planetNames2[planetOrder[b]];
                table.Children.Add(textBlock);
            }
            // Total row: index 11 with eight planets, 10 with seven.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            textBlock = new TextBlock();
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            textBlock.FontSize = LabelFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily03;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(textBlock, row);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
            textBlock.Text = columnHeaders[2];
            table.Children.Add(textBlock);
            // For each column, row returns to 2 for the header and then walks the planet rows and
            // the total row in label order.
            for (b = 1; b <= 13; b += 1) 
            {
                row = 2;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = this.HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, b);
                textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                if (b < 13)
                {
                    textBlock.Text = RowLabels[b - 1];
                }
                else
                {
                    textBlock.Text = columnHeaders[3];
                }
                table.Children.Add(textBlock);
                for (byte t = first; t <= last; t += 1)
                {
                    row++;
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, b);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    // Value for planet position t in column b; the planet order matches the label
                    // loop, so rows stay aligned.
                    textBlock.Text = GlobalFunction.ActiveSet.Trikona[(int)planetOrder[(int)t], (int)b].ToString();
                    table.Children.Add(textBlock);
                }
                // Runs once with o = 8, writing Trikona[8, b] into the total row.
                for (byte o = 8; o < 9; o += 1)
                {
                    row++;
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = this.ValueFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily21;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                    Grid.SetRow(textBlock, row);
                    Grid.SetColumn(textBlock, b);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                    textBlock.Margin = new Thickness(0.0, 0.0, rightPadding, 0.0);
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Text = GlobalFunction.ActiveSet.Trikona[(int)o, (int)b].ToString();
                    table.Children.Add(textBlock);
                }
            }
            // The Border exists whether or not ShowBorder is set; without it, thickness, brush and
            // corner radius keep their defaults, but the table is still wrapped and the line
            // helpers still run.
            Border border = new Border();
            if (ShowBorder)
            { 
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
            border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            
            border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // With eight planets row is 11 here, so the helpers get row + 1 = 12 rows, the last
            // planet row 10 and 14 columns including the label column.
            int columnCount = 13;
            AddColumnLines(ref table, 2, row + 1, columnCount);
            int[] array = new int[3];
            array[0] = 1;
            array[1] = 2;
            array[2] = row - 1;
            AddVerticalLines(ref table, array, columnCount + 1, 3);
            AddDividers(ref table, 3, columnCount + 1, row - 1);
            border.Child = table;
            viewbox.Child = border;
            host.Children.Add(viewbox);
            // The host carries the Viewbox, Border and table onto fixedPage as one element.
            this.fixedPage.Children.Add(host);
        }
        

    }
}
