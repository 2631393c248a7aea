/*
 * Builds planet-friendship tables on a fixed page. Each builder sizes its fonts from the current
 * scale and gets a byte matrix of relation codes from LeoCalc.Teva. It lays that matrix out in a
 * WPF Grid, wraps the grid in a Viewbox inside a host Grid positioned by margins, and appends the
 * host to fixedPage. One table is a 9×9 matrix with one relation word per cell; the other groups,
 * for each planet, the other planets into three relation columns. Both builders call
 * ComputeScaledLayout(width, height) before reading ScaleFactor, widthScale and heightScale, and
 * both overwrite the shared font-size fields and columnHeaders.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Renders the friendship matrix: a two-row title, one header row of planet names, then
        /// nine body rows in which cell (row planet, column planet) shows the name of the relation
        /// code friendship[column][row].
        /// </summary>
        private void BuildElevenColumnGrid(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            // Must run before ScaleFactor, widthScale and heightScale are read below, since every
            // size in this method is derived from them.
            ComputeScaledLayout(width, height);
            // Only left and top go through the page conversion; right and bottom go into the host
            // margin as given.
            double marginLeft = ToPageX(left);
            double marginTop = ToPageY(top);
            double fontScale = ScaleFactor;
            // Caps the font multiplier at MaxScale while column widths keep using the uncapped
            // ScaleFactor, so text stops growing once the table is scaled past MaxScale.
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // Each size is (base + Padding) × fontScale, truncated toward zero; e.g. base 10,
            // Padding 2 and fontScale 1.25 give (int)15.0 = 15, and fontScale 1.3 gives (int)15.6
            // = 15.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * fontScale);

            Grid table = new Grid();
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // Ten equal columns of 35 × ScaleFactor: column 0 holds the row labels and columns 1–9
            // hold the nine planets.
            for (int column = 0; column < 10; column++)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(35d * ScaleFactor);
                table.ColumnDefinitions.Add(columnDefinition);
            }

            TextBlock text;
            // Starts at -1 so that each RowDefinition add followed by row++ leaves row equal to
            // the index of the row just added.
            int row = -1;
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            // Stretch.Fill scales the whole table to the host size in both directions
            // independently, so its aspect ratio can change.
            Viewbox viewbox = new Viewbox();
            host.Margin = new Thickness(marginLeft, marginTop, right, bottom);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Fill;

            // Two rows are added for the title, leaving row at 1; the title spans rows 0–1 and all
            // ten columns.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            text = new TextBlock();
            text.FontSize = TitleFontSize;
            text.FontFamily = Fonts.ThemeFontFamily06;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(text, 0);
            Grid.SetRowSpan(text, 2);
            Grid.SetColumn(text, 0);
            Grid.SetColumnSpan(text, 10);
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            // Element 8 of the expanded template is the title text; BuildTitledGrid uses the same
            // element for its heading.
            text.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[8];
            table.Children.Add(text);

            byte[][] friendship;
            LeoCalc.Teva teva = new LeoCalc.Teva();
            // Fills friendship with a jagged byte array indexed [1..9][1..9] by planet; every code
            // read below is an index into relationNames.
            teva.CallFriendShipCalc('P', out friendship);

            // Maps relation codes to cell text: codes 1–3 get names from the tFriendship3
            // template, while 0 and 4–6 show three Separator2 strings; a code of 7 or more would
            // throw IndexOutOfRangeException.
            string[] relationNames = new string[7];
            relationNames[0] = Separator2 + Separator2 + Separator2;
            relationNames[1] = AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[1];
            relationNames[2] = AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[2];
            relationNames[3] = AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[3];
            relationNames[4] = Separator2 + Separator2 + Separator2;
            relationNames[5] = Separator2 + Separator2 + Separator2;
            relationNames[6] = Separator2 + Separator2 + Separator2;

            // Header row, index 2.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // The corner cell below reads its header from columnHeaders.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);

            text = new TextBlock();
            text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            text.FontSize = HeaderFontSize;
            text.FontFamily = Fonts.ThemeFontFamily08;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            Grid.SetRow(text, row);
            Grid.SetColumn(text, 0);
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Text = columnHeaders[0];
            table.Children.Add(text);

            // planetNames2 must hold at least ten entries; index 0 is not used here because column
            // 0 is the corner cell.
            for (int planetColumn = 1; planetColumn <= 9; planetColumn++)
            {
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                text.FontSize = HeaderFontSize;
                text.FontFamily = Fonts.ThemeFontFamily08;
                text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(text, row);
                Grid.SetColumn(text, planetColumn);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Text = planetNames2[planetColumn];
                table.Children.Add(text);
            }

            // Body rows take indices 3 through 11, so after the loop row is 11 and the table has
            // 12 rows.
            for (int planetRow = 1; planetRow <= 9; planetRow++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                text.FontSize = LabelFontSize;
                text.FontFamily = Fonts.ThemeFontFamily03;
                text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Text = planetNames2[planetRow];
                table.Children.Add(text);

                for (int planetColumn = 1; planetColumn <= 9; planetColumn++)
                {
                    text = new TextBlock();
                    text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    text.FontSize = bodyFontSize;
                    text.FontFamily = Fonts.ThemeFontFamily05;
                    text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, planetColumn);
                    text.HorizontalAlignment = HorizontalAlignment.Center;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    // The index order is [column][row], so a row reads the codes stored for each
                    // column planet against that row's planet, not the transposed entry.
                    text.Text = relationNames[friendship[planetColumn][planetRow]];
                    table.Children.Add(text);
                }
            }

            // The Border is always created and always wraps the table; without ShowBorder it keeps
            // WPF's default zero thickness and draws nothing.
            Border border = new Border();
            if (ShowBorder)
            {
                border.BorderThickness = new Thickness(1d, 1d, 1d, 1d);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // Index of the last planet column; the helpers receive 9 or 10 (last column + 1), the
            // row count 12 (row + 1) and the final row 11.
            int lastColumn = 9;
            AddColumnLines(ref table, 2, row + 1, lastColumn);
            // Rows 1 and 2 are passed as header rows, while the title occupies rows 0–1 and the
            // planet-name header is row 2.
            int[] headerRows = new int[] { 1, 2 };
            AddVerticalLines(ref table, headerRows, lastColumn + 1, 2);
            AddDividers(ref table, 3, lastColumn + 1, row);
            border.Child = table;
            viewbox.Child = border;
            host.Children.Add(viewbox);
            fixedPage.Children.Add(host);
        }

        /// <summary>
        /// Draws only the centred title text that BuildElevenColumnGrid shows, using the same
        /// template element 8 and the same placement arguments.
        /// </summary>
        private void BuildTitledGrid(double left, double right, double top, double bottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[8], left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Renders the friendship data as a list: one row per planet with three wrapped cells
        /// naming the planets in each relation, plus a single header row.
        /// </summary>
        private void BuildFourColumnGrid(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double marginLeft = ToPageX(left);
            double marginTop = ToPageY(top);
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * fontScale);
            // Unlike the matrix table, this method also sets ValueFontSize with the same (base +
            // Padding) × capped-scale rule.
            ValueFontSize = (int)((valueBaseSize + Padding) * fontScale);

            Grid table = new Grid();
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // Column 0 (labels) is 50 × ScaleFactor wide and columns 1–3 are 90 × ScaleFactor
            // each, giving 320 × ScaleFactor in total before the Viewbox scales it.
            ColumnDefinition columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(50d * ScaleFactor);
            table.ColumnDefinitions.Add(columnDefinition);
            for (int column = 1; column <= 3; column++)
            {
                columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(90d * ScaleFactor);
                table.ColumnDefinitions.Add(columnDefinition);
            }

            TextBlock text;
            int row = -1;
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            host.Margin = new Thickness(marginLeft, marginTop, right, bottom);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Fill;

            byte[][] friendship;
            LeoCalc.Teva teva = new LeoCalc.Teva();
            teva.CallFriendShipCalc('P', out friendship);

            // Here codes 1–3 take their names from the PrnFriendship template; only those three
            // entries are used, as header texts.
            string[] relationNames = new string[7];
            relationNames[0] = Separator2 + Separator2 + Separator2;
            relationNames[1] = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[1];
            relationNames[2] = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[2];
            relationNames[3] = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[3];
            relationNames[4] = Separator2 + Separator2 + Separator2;
            relationNames[5] = Separator2 + Separator2 + Separator2;
            relationNames[6] = Separator2 + Separator2 + Separator2;

            // Only one header row (index 0), so body rows are 1–9 and row ends at 9.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);

            // Header order is reversed from the codes: column 1 shows code 3, column 2 code 2,
            // column 3 code 1, which matches cellTexts below (enemies, neutrals, friends).
            string[] headerTexts = new string[4];
            headerTexts[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("tHouseSignificators"), ref Resources)[1];
            headerTexts[1] = relationNames[3];
            headerTexts[2] = relationNames[2];
            headerTexts[3] = relationNames[1];
            for (int column = 0; column <= 3; column++)
            {
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                text.FontSize = HeaderFontSize;
                text.FontFamily = Fonts.ThemeFontFamily08;
                text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(text, row);
                Grid.SetColumn(text, column);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Text = headerTexts[column];
                table.Children.Add(text);
            }

            for (int planetRow = 1; planetRow <= 9; planetRow++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                text.FontSize = LabelFontSize;
                text.FontFamily = Fonts.ThemeFontFamily03;
                text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                text.HorizontalAlignment = HorizontalAlignment.Left;
                // Labels are left-aligned with labelIndent plus 3 units of left margin instead of
                // centred as in the matrix table.
                text.Margin = new Thickness(labelIndent + 3d, 0d, 0d, 0d);
                text.Text = planetNames2[planetRow];
                table.Children.Add(text);

                string friends = "";
                string neutrals = "";
                string enemies = "";
                // Scans all nine planets, including the row's own planet, and appends each name
                // with a trailing space to the list for codes 1, 2 or 3; codes 0 and 4–6 leave the
                // planet out of every column.
                for (int planet = 1; planet <= 9; planet++)
                {
                    if (friendship[planet][planetRow] == 1)
                    {
                        // The lists use planetNames while the row labels use planetNames2, so the
                        // two arrays may show different forms of the same planet.
                        friends = friends + planetNames[planet] + " ";
                    }
                    else if (friendship[planet][planetRow] == 2)
                    {
                        neutrals = neutrals + planetNames[planet] + " ";
                    }
                    else if (friendship[planet][planetRow] == 3)
                    {
                        enemies = enemies + planetNames[planet] + " ";
                    }
                }

                // Trim removes the final trailing space; e.g. codes 1 for planets 2 and 5 give
                // friends "N2 N5 " → "N2 N5" in column 3, and a category with no planets yields an
                // empty cell.
                string[] cellTexts = new string[] { enemies.Trim(), neutrals.Trim(), friends.Trim() };
                for (int column = 1; column <= 3; column++)
                {
                    text = new TextBlock();
                    text.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    text.FontSize = bodyFontSize;
                    text.FontFamily = Fonts.ThemeFontFamily05;
                    text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, column);
                    text.HorizontalAlignment = HorizontalAlignment.Stretch;
                    // Wrapping lets long lists grow the row height instead of being clipped at the
                    // fixed 90 × ScaleFactor column width.
                    text.TextWrapping = TextWrapping.Wrap;
                    text.Margin = new Thickness(3d, 0d, 3d, 0d);
                    text.Text = cellTexts[column - 1];
                    table.Children.Add(text);
                }
            }

            // With ShowBorder, the helpers draw the rules and the table sits inside a rounded
            // Border; otherwise explicit one-unit GridSplitter lines are placed and the table goes
            // into the Viewbox with no Border.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1d, 1d, 1d, 1d);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                int lastColumn = 3;
                AddColumnLines(ref table, 0, row + 1, lastColumn);
                // new int[1] is zero-filled, so the only header row passed is row 0.
                int[] headerRows = new int[1];
                AddVerticalLines(ref table, headerRows, lastColumn + 1, 1);
                AddDividers(ref table, 1, lastColumn + 1, row);
                border.Child = table;
                viewbox.Child = border;
            }
            else
            {
                // Top edge of the table, drawn along the top of row 0 across all four columns.
                GridSplitter line = new GridSplitter();
                line.Height = 1d;
                line.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Top;
                Grid.SetRow(line, 0);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, 4);
                table.Children.Add(line);

                // Drawn along the top of row 1, it separates the header row from the first planet
                // row.
                line = new GridSplitter();
                line.Height = 1d;
                line.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Top;
                Grid.SetRow(line, 1);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, 4);
                table.Children.Add(line);

                // Bottom-aligned in the last row (9), closing the table at its lower edge.
                line = new GridSplitter();
                line.Height = 1d;
                line.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(line, row);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, 4);
                table.Children.Add(line);

                // One line on the left edge of each of the four columns, each spanning all 10 rows
                // (row + 1); the right edge needs the separate line below.
                for (int column = 0; column <= 3; column++)
                {
                    line = new GridSplitter();
                    line.Width = 1d;
                    line.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                    line.HorizontalAlignment = HorizontalAlignment.Left;
                    line.VerticalAlignment = VerticalAlignment.Stretch;
                    Grid.SetRow(line, 0);
                    Grid.SetColumn(line, column);
                    Grid.SetRowSpan(line, row + 1);
                    table.Children.Add(line);
                }

                // Right-aligned in column 3, this closes the table's outer right edge.
                line = new GridSplitter();
                line.Width = 1d;
                line.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Right;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, 0);
                Grid.SetColumn(line, 3);
                Grid.SetRowSpan(line, row + 1);
                table.Children.Add(line);

                viewbox.Child = table;
            }
            host.Children.Add(viewbox);
            // The host is appended to fixedPage, so each call adds one more table to the page.
            fixedPage.Children.Add(host);
        }
    }
}
