/*
 * Builds one printed block that shows remedy details for the current time period and the one after
 * it, laid out as a four-column WPF grid placed on fixedPage. Today's date at noon becomes a day
 * number, and that number is compared against period boundaries from Dashas to find the current
 * period. For that period and the next, Remedies supplies the planet, stone, remedy, weekday,
 * donation and area indexes, which are looked up in the name arrays loaded from Resources. The
 * method also sets the shared font-size fields and several name-array fields on the class. The
 * grid can be wrapped in a ruled Border, and it sits in a uniform Viewbox inside a host Grid.
 */
using LeoCalc;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// left and top pass through ToPageX and ToPageY before they become the host margin, while
        /// right and bottom are used as given; width and height are multiplied by widthScale and
        /// heightScale for both the table and the host. The method returns nothing and adds one
        /// host Grid to fixedPage on each call.
        /// </summary>
        private void BuildPrintLayout(double left, double right, double top, double bottom, double width, double height)
        {
            double marginLeft = left;
            double marginRight = right;
            double marginBottom = bottom;
            // BaseOffset is cleared before the scaled layout is computed, so a value left by an
            // earlier build does not carry into this one.
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(marginLeft);
            double pageTop = ToPageY(top);
            double scale;
            scale = ScaleFactor;
            // The font scale is ScaleFactor capped at MaxScale. For example, ScaleFactor 1.8 with
            // MaxScale 1.5 gives 1.5. The column widths set later still use the uncapped
            // ScaleFactor.
            if (ScaleFactor > MaxScale)
            {
                scale = MaxScale;
            }
            // Each size is (base + Padding) * scale, and the int cast truncates toward zero. For
            // example, base 10 and Padding 2 give 15 at scale 1.25, and still 15 at scale 1.3
            // (15.6 truncated).
            bodyFontSize = (int)((double)(BaseBodyFontSize + Padding) * scale);
            HeaderFontSize = (int)((double)(BaseHeaderFontSize + Padding) * scale);
            LabelFontSize = (int)((double)(labelBaseSize + Padding) * scale);
            TitleFontSize = (int)((double)(baseTitleSize + Padding) * scale);
            ValueFontSize = (int)((double)(valueBaseSize + Padding) * scale);
            new DegreeFormatter();
            // Only entry 0 of this ten-slot array is filled here, from the first string the
            // expanded template returns.
            columnHeaders = new string[10];
            Grid table = new Grid();
            columnHeaders[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("GemsOptNm"), ref Resources)[0];
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourableGems"), ref Resources);
            FavStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);
            // The table and the host get the same scaled size, so the Viewbox has a box of
            // matching proportions to fit the table into.
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            string text;
            ColumnDefinition column = new ColumnDefinition();
            // There are four columns in the ratio 100:80:60:100, each scaled by ScaleFactor; for
            // example, ScaleFactor 1.2 gives 120, 96, 72 and 120. Column 0 holds the row labels
            // and columns 1 to 3 hold the values.
            column.Width = new GridLength(100 * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column = new ColumnDefinition();
            column.Width = new GridLength(80 * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column = new ColumnDefinition();
            column.Width = new GridLength(60 * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column = new ColumnDefinition();
            column.Width = new GridLength(100 * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            TextBlock cell;
            // row holds the index of the last grid row added, so starting at -1 makes the first
            // increment land on row 0.
            int row = -1;
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            // Uniform stretch scales the table to fit the host while keeping its aspect ratio.
            Viewbox viewbox = new Viewbox();
            viewbox.Stretch = Stretch.Uniform;
            // Only the left and top margins are in page coordinates; right and bottom are the raw
            // arguments.
            host.Margin = new Thickness(pageLeft, pageTop, marginRight, marginBottom);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Uniform;
            dashaCalculator = new Dashas();
            double[] dashaTimes;
            int dashaCount = 0;
            int index = 21;
            // CallDashaCalc fills dashaTimes. Only the even entries 22 through 38 are read by the
            // search below.
            dashaCalculator.CallDashaCalc(0, 0, 1, 0, out dashaTimes, out dashaCount);
            DtType today;
            today = default(DtType);
            // In a custom format string the '/' is replaced by the current culture's date
            // separator, so StrToDtType receives whatever separator that culture uses.
            today.StrToDtType(DateTime.Now.ToString("dd/MM/yyyy"));
            TmType noon;
            noon = default(TmType);
            noon.StrToTmType("12:00:00");
            // The Astronomy instance is created only on first use and then kept in the field for
            // later builds.
            if (astronomy is null)
            {
                astronomy = new Astronomy();
            }
            double days = astronomy.Days(today, noon);
            byte currentDasha = 0;
            byte dashaIndex;
            // The search probes dashaTimes[22], [24], … [38] for periods 1 to 9 and takes the
            // first period whose boundary is later than today's day number. For example, if days
            // is past [22] and [24] but below [26], currentDasha is 3. If no boundary is later,
            // currentDasha stays 0. dashaTimes must hold at least 39 entries, because the last
            // probe reads index 38.
            for (dashaIndex = 1; dashaIndex <= 9; dashaIndex = (byte)unchecked(dashaIndex + 1))
            {
                if (days < dashaTimes[index + 1])
                {
                    currentDasha = dashaIndex;
                    break;
                }
                index += 2;
            }
            string[] dashaInfo = new string[10];
            byte planet;
            byte[] gems;
            string[] remedyTexts;
            byte dashaType;
            string dashaTypeNote;
            byte fastDay;
            byte[] donations;
            byte[] areas;
            Remedies remedies = new Remedies();
            byte[][] dashaGems;
            remedies.DashaGems(out dashaGems);
            string[] labels = AppSettings.ExpandResourceTemplate(Resources.GetString("tPrintDashaRemedies"), ref Resources);
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lRemDashaPlanets"), ref Resources);
            CerealNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstCerealsNm"), ref Resources);
            LiquidNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstLiquidsNm"), ref Resources);
            ItemNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstItemNm"), ref Resources);
            string[] weekdays;
            // The row labels are the tPrintDashaRemedies strings followed by the lRemDashaPlanets
            // strings. The rows below read only indexes 0 to 6, so those come from the front of
            // this combined array.
            string[] rowLabels = new string[(labels.Length + DetailTexts.Length)];
            Array.Copy(labels, rowLabels, labels.Length);
            Array.Copy(DetailTexts, 0, rowLabels, labels.Length, DetailTexts.Length);
            text = "";
            Run run = new Run();
            byte dasha;
            // There are two passes, one for currentDasha and one for the next period. When
            // currentDasha is 0 the passes use 0 and 1, and when it is 9 the second pass asks
            // Remedies for period 10. Each pass appends exactly 11 grid rows, so the first period
            // takes rows 0 to 10 and the second takes rows 11 to 21.
            for (dasha = currentDasha; dasha <= currentDasha + 1; dasha = (byte)unchecked(dasha + 1))
            {
                remedies.CallDashaRemediesCalc(dasha, out planet, out dashaInfo, out gems, out remedyTexts, out dashaType, out dashaTypeNote, out fastDay, out donations, out areas);
                // The nine-slot weekday table repeats WeekdayNames[6] at slot 7 and
                // WeekdayNames[2] at slot 8, so a fastDay from 0 to 8 resolves to a name.
                // WeekdayNames must hold at least seven entries.
                weekdays = new string[9];
                byte i;
                for (i = 0; i <= 6; i = (byte)unchecked(i + 1))
                {
                    weekdays[i] = WeekdayNames[i];
                }

                weekdays[7] = WeekdayNames[6];
                weekdays[8] = WeekdayNames[2];
                byte line;
                for (line = 0; line <= 6; line++)
                {
                    if (line <= 2)
                    {
                        // Every section first gets a label cell in column 0, using the header font
                        // and rowLabels[line].
                        table.RowDefinitions.Add(new RowDefinition());
                        row += 1;
                        cell = new TextBlock();
                        cell.FontSize = HeaderFontSize;
                        cell.FontFamily = Fonts.ThemeFontFamily08;
                        cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        Grid.SetRow(cell, row);
                        Grid.SetColumn(cell, 0);
                        cell.HorizontalAlignment = HorizontalAlignment.Left;
                        cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                        cell.VerticalAlignment = VerticalAlignment.Center;
                        cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        cell.Text = rowLabels[line];
                        table.Children.Add(cell);
                        // The first section puts the planet name and dashaInfo[0] and [1] into one
                        // TextBlock spanning columns 1 to 3. The cell has no FontSize of its own,
                        // so each Run carries its own size and font.
                        if (line == 0)
                        {
                            cell = new TextBlock();
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 1);
                            Grid.SetColumnSpan(cell, 3);
                            cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            run = new Run();
                            run.FontFamily = Fonts.ThemeFontFamily03;
                            run.Text = planetNames[planet];
                            run.FontSize = LabelFontSize;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                            cell.Inlines.Add(run);
                            run = new Run();
                            run.FontFamily = Fonts.ThemeFontFamily21;
                            run.Text = "   " + dashaInfo[0] + "  " + dashaInfo[1];
                            run.FontSize = ValueFontSize;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                            cell.Inlines.Add(run);
                            table.Children.Add(cell);
                        }

                        // The second section puts three stone names, looked up by gems[0] to
                        // gems[2], into columns 1, 2 and 3. gems must hold at least three valid
                        // indexes into FavStoneNames.
                        if (line == 1)
                        {
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 1);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = FavStoneNames[gems[0]];
                            table.Children.Add(cell);
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 2);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = FavStoneNames[gems[1]];
                            table.Children.Add(cell);
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 3);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = FavStoneNames[gems[2]];
                            table.Children.Add(cell);
                        }

                        // The third section fills the same three columns with remedyTexts[0] to
                        // [2] in the value font instead of the body font.
                        if (line == 2)
                        {
                            cell = new TextBlock();
                            cell.FontSize = ValueFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily21;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 1);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = remedyTexts[0];
                            table.Children.Add(cell);
                            cell = new TextBlock();
                            cell.FontSize = ValueFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily21;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 2);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = remedyTexts[1];
                            table.Children.Add(cell);
                            cell = new TextBlock();
                            cell.FontSize = ValueFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily21;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 3);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = remedyTexts[2];
                            table.Children.Add(cell);
                        }
                    }
                    else
                    {
                        table.RowDefinitions.Add(new RowDefinition());
                        row += 1;
                        cell = new TextBlock();
                        cell.FontSize = HeaderFontSize;
                        cell.FontFamily = Fonts.ThemeFontFamily08;
                        cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        Grid.SetRow(cell, row);
                        Grid.SetColumn(cell, 0);
                        cell.HorizontalAlignment = HorizontalAlignment.Left;
                        cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                        cell.VerticalAlignment = VerticalAlignment.Center;
                        cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        cell.Text = rowLabels[line];
                        table.Children.Add(cell);
                        if (line == 3)
                        {
                            // A second row is added before the value cell is placed. The cell then
                            // sits at row - 1 with RowSpan 2, so it covers the label's row and the
                            // new one and the wrapped type-and-note text has two rows of height.
                            table.RowDefinitions.Add(new RowDefinition());
                            row += 1;
                            cell = new TextBlock();
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row - 1);
                            Grid.SetColumn(cell, 1);
                            Grid.SetColumnSpan(cell, 3);
                            Grid.SetRowSpan(cell, 2);
                            cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                            cell.TextWrapping = TextWrapping.Wrap;
                            run = new Run();
                            // The text reads as the type name followed by the note in parentheses.
                            // The brackets use the value font and the words use the body font.
                            run.Text = DashaTypeNames[dashaType];
                            run.FontSize = bodyFontSize;
                            run.FontFamily = Fonts.ThemeFontFamily05;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Inlines.Add(run);
                            run = new Run();
                            run.FontFamily = Fonts.ThemeFontFamily21;
                            run.Text = " (";
                            run.FontSize = ValueFontSize;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Inlines.Add(run);
                            run = new Run();
                            run.FontSize = bodyFontSize;
                            run.FontFamily = Fonts.ThemeFontFamily05;
                            run.Text = dashaTypeNote;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Inlines.Add(run);
                            run = new Run();
                            run.FontFamily = Fonts.ThemeFontFamily21;
                            run.Text = ")";
                            run.FontSize = ValueFontSize;
                            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Inlines.Add(run);
                            table.Children.Add(cell);
                        }

                        if (line == 4)
                        {
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row);
                            Grid.SetColumn(cell, 1);
                            Grid.SetColumnSpan(cell, 3);
                            cell.HorizontalAlignment = HorizontalAlignment.Left;
                            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                            cell.VerticalAlignment = VerticalAlignment.Center;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            // fastDay indexes the nine-slot weekday table built above, so values 7
                            // and 8 reuse names already in slots 6 and 2.
                            cell.Text = weekdays[fastDay];
                            table.Children.Add(cell);
                        }

                        if (line == 5)
                        {
                            // The donation list uses five indexes: donations[0] names a cereal,
                            // [1] to [3] name items, and [4] names a liquid. With Separator ","
                            // the result reads "cereal, item1, item2, item3, liquid".
                            table.RowDefinitions.Add(new RowDefinition());
                            row += 1;
                            text = "";
                            text = text + CerealNames[donations[0]];
                            text = text + Separator + " ";
                            byte j;
                            for (j = 0; j <= 2; j = (byte)unchecked(j + 1))
                            {
                                text = text + ItemNames[donations[j + 1]];
                                // The inner loop adds a separator only after the first two items.
                                // The separator before the liquid is appended after the loop.
                                if (j < 2)
                                {
                                    text = text + Separator + " ";
                                }
                            }

                            text = text + Separator + " ";
                            text = text + LiquidNames[donations[4]];
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row - 1);
                            Grid.SetColumn(cell, 1);
                            Grid.SetColumnSpan(cell, 3);
                            Grid.SetRowSpan(cell, 2);
                            cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                            cell.TextWrapping = TextWrapping.Wrap;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = text;
                            table.Children.Add(cell);
                        }

                        if (line == 6)
                        {
                            table.RowDefinitions.Add(new RowDefinition());
                            row += 1;
                            // The three area names from areas[0] to [2] are joined with Separator
                            // and a space, like the donation list, and the cell spans two rows in
                            // the same way.
                            text = FavorableAreaNames[areas[0]];
                            text = text + Separator + " ";
                            text = text + FavorableAreaNames[areas[1]];
                            text = text + Separator + " ";
                            text = text + FavorableAreaNames[areas[2]];
                            cell = new TextBlock();
                            cell.FontSize = bodyFontSize;
                            cell.FontFamily = Fonts.ThemeFontFamily05;
                            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(cell, row - 1);
                            Grid.SetColumn(cell, 1);
                            Grid.SetColumnSpan(cell, 3);
                            Grid.SetRowSpan(cell, 2);
                            cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                            cell.TextWrapping = TextWrapping.Wrap;
                            cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            cell.Text = text;
                            table.Children.Add(cell);
                        }
                    }
                }

                // A spacer row closes each period. After two passes this leaves row at 21, the
                // last index used.
                table.RowDefinitions.Add(new RowDefinition());
                row += 1;
            }

            // With ShowBorder set, the table goes inside a ruled Border; otherwise the table goes
            // into the Viewbox directly.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                int headerRows = 3;
                // row + 1 is the total row count, 22 after two passes.
                AddColumnLines(ref table, 0, row + 1, 1);
                int[] columns;
                // Entry 0 is left at 0, so the rows ruled below are 0, 10 and 11.
                columns = new int[3];
                columns[1] = 10;
                columns[2] = 11;
                AddVerticalLines(ref table, columns, headerRows + 1, 3);
                // The divider ranges split at the period boundary. The first ends at row 10, the
                // first period's spacer row. The second starts at row 12, one past row 11 where
                // the second period's planet row sits, and runs to row, the last index.
                AddDividers(ref table, 1, headerRows + 1, 10);
                AddDividers(ref table, 12, headerRows + 1, row);
                // A WPF element can have only one logical parent, so table is attached either to
                // the Border or to the Viewbox, never both.
                border.Child = table;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = table;
            }

            // The host goes onto fixedPage last, after the table is complete. Earlier hosts on
            // fixedPage are left in place, so each call adds one more.
            host.Children.Add(viewbox);
            fixedPage.Children.Add(host);
        }
    }
}
