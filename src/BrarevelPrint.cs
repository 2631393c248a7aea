/*
 * Builds three layouts of a remedy table as WPF grids and adds each one to fixedPage. Each Build
 * method resets BaseOffset, computes the scaled layout, converts the left and top edges to page
 * coordinates and sets capped font sizes in shared fields. It then fills a header row and nine
 * data rows from byte tables that BrarevelCalc.Remedies returns, turning codes into names through
 * lookup arrays. Later columns are filled by walking the same nine rows again. The Add*Cell
 * helpers read the font size fields, so those must be set before any cell is made.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        //宝石と星宿・アイテムの表
        private void BuildStoneGridLayout(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            double fontScale = ScaleFactor;
            // Fonts stop growing at MaxScale while columns keep the full ScaleFactor. For example,
            // a ScaleFactor of 1.5 with a MaxScale of 1.2 gives a fontScale of 1.2.
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // The int cast truncates. With a base plus Padding of 10 and a fontScale of 1.25, the
            // result is 12.5, which becomes 12.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);

            BrarevelCalc.Remedies remedies = new BrarevelCalc.Remedies();
            byte[][] table;
            // The code reads table[planet] for planets 0 to 8, and MakeNakshatraText reads three
            // codes from each entry.
            remedies.CallHowToWearStone1Calc(out table);

            // Each column width is multiplied by ScaleFactor, so a ScaleFactor of 0.5 gives
            // columns of 40, 90 and 100.
            Grid grid = NewTableGrid(width, height, 80d, 180d, 200d);
            // Starting at -1 and incrementing after each RowDefinition keeps row equal to the
            // index of the last row added, so the header lands in row 0.
            int row = -1;
            grid.RowDefinitions.Add(new RowDefinition());
            row++;

            // FavStoneNames feeds the column 0 labels here. The other layouts also need it loaded
            // before MakeStoneText runs.
            FavStoneNames = LoadResourceList("AstroAstFavStoneNm");

            //見出し
            columnHeaders = LoadResourceList("tRemStoneNakshatra");
            AddHeaderCell(grid, columnHeaders[0], row, 0);
            AddHeaderCell(grid, columnHeaders[2], row, 1);
            // columnHeaders is overwritten, so the third header comes from element 1 of a
            // different list.
            columnHeaders = LoadResourceList("tRemItems");
            AddHeaderCell(grid, columnHeaders[1], row, 2);

            // Only this loop adds row definitions. It leaves row at 9, and the item loop below
            // relies on those rows already existing.
            for (byte planet = 0; planet < 9; planet++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                row++;
                AddLabelCell(grid, FavStoneNames[planet], row, 0);
                AddValueCell(grid, MakeNakshatraText(table[planet]), row, 1);
            }

            //アイテム
            row = 0;
            remedies = new BrarevelCalc.Remedies();
            // The same table variable is passed by ref. Each entry is then read as four item codes
            // by MakeItemText.
            remedies.CallHowToWearStone4Calc(ref table);
            // With row reset to 0 above, this loop revisits rows 1 to 9 and adds no row
            // definitions.
            for (byte planet = 0; planet < 9; planet++)
            {
                row++;
                AddValueCell(grid, MakeItemText(table[planet]), row, 2);
            }

            Border frame = MakeFrame();
            int lastColumn = 2;
            // row is 9 here and lastColumn is the index of the last column, so both are last
            // indexes rather than counts.
            DrawTableLines(ref grid, row, lastColumn);
            frame.Child = grid;
            // The frame is always added, but MakeFrame gives it a visible border only when
            // ShowBorder is set.
            PlaceOnPage(frame, pageLeft, pageTop, right, bottom, width, height);
        }

        //マントラ・相反する宝石・アイテムの表
        private void BuildMantraGridLayout(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);
            // Only this layout sets TitleFontSize and ValueFontSize.
            TitleFontSize = (int)((baseTitleSize + Padding) * fontScale);
            ValueFontSize = (int)((valueBaseSize + Padding) * fontScale);

            BrarevelCalc.Remedies remedies = new BrarevelCalc.Remedies();
            byte[][] table;
            remedies.CallHowToWearStone1Calc(out table);

            // There are four columns here: label, mantra, opposing stones and items.
            Grid grid = NewTableGrid(width, height, 65d, 220d, 170d, 185d);
            int row = -1;

            FavStoneNames = LoadResourceList("AstroAstFavStoneNm");
            grid.RowDefinitions.Add(new RowDefinition());
            row++;

            //見出し
            columnHeaders = LoadResourceList("tRemMantra");
            AddHeaderCell(grid, columnHeaders[0], row, 0);
            AddHeaderCell(grid, columnHeaders[1], row, 1);
            columnHeaders = LoadResourceList("tRemContradictory");
            AddHeaderCell(grid, columnHeaders[1], row, 2);
            columnHeaders = LoadResourceList("tRemItems");
            AddHeaderCell(grid, columnHeaders[1], row, 3);

            for (byte planet = 0; planet < 9; planet++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                row++;
                AddLabelCell(grid, FavStoneNames[planet], row, 0);
                // The mantra text comes from MantraNames by planet index, not from the byte table.
                AddValueCell(grid, MantraNames[planet], row, 1);
            }

            //相反する宝石
            row = 0;
            // The one Remedies instance is reused for both later calculations on the same table
            // variable.
            remedies.CallHowToWearStone3Calc(ref table);
            for (byte planet = 0; planet < 9; planet++)
            {
                row++;
                AddValueCell(grid, MakeStoneText(table[planet]), row, 2);
            }

            //アイテム
            row = 0;
            remedies.CallHowToWearStone4Calc(ref table);
            for (byte planet = 0; planet < 9; planet++)
            {
                row++;
                AddValueCell(grid, MakeItemText(table[planet]), row, 3);
            }

            // Without ShowBorder the grid is placed bare, with no frame and no table lines. The
            // other two layouts always draw lines.
            if (ShowBorder)
            {
                Border frame = MakeFrame();
                int lastColumn = 3;
                DrawTableLines(ref grid, row, lastColumn);
                frame.Child = grid;
                PlaceOnPage(frame, pageLeft, pageTop, right, bottom, width, height);
            }
            else
            {
                PlaceOnPage(grid, pageLeft, pageTop, right, bottom, width, height);
            }
        }

        //マントラ・相反する宝石の表（アイテムなし）
        private void BuildCompactGridLayout(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);

            BrarevelCalc.Remedies remedies = new BrarevelCalc.Remedies();
            byte[][] table;
            remedies.CallHowToWearStone1Calc(out table);

            Grid grid = NewTableGrid(width, height, 70d, 210d, 180d);
            int row = -1;

            FavStoneNames = LoadResourceList("AstroAstFavStoneNm");
            grid.RowDefinitions.Add(new RowDefinition());
            row++;

            //見出し
            columnHeaders = LoadResourceList("tRemMantra");
            AddHeaderCell(grid, columnHeaders[0], row, 0);
            AddHeaderCell(grid, columnHeaders[1], row, 1);
            columnHeaders = LoadResourceList("tRemContradictory");
            AddHeaderCell(grid, columnHeaders[1], row, 2);

            for (byte planet = 0; planet < 9; planet++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                row++;
                AddLabelCell(grid, FavStoneNames[planet], row, 0);
                AddValueCell(grid, MantraNames[planet], row, 1);
            }

            //相反する宝石
            row = 0;
            remedies.CallHowToWearStone3Calc(ref table);
            for (byte planet = 0; planet < 9; planet++)
            {
                row++;
                AddValueCell(grid, MakeStoneText(table[planet]), row, 2);
            }

            // This follows the same steps as the mantra layout without the item column, but it
            // always wraps and rules the grid.
            Border frame = MakeFrame();
            int lastColumn = 2;
            DrawTableLines(ref grid, row, lastColumn);
            frame.Child = grid;
            PlaceOnPage(frame, pageLeft, pageTop, right, bottom, width, height);
        }

        //リソースから一覧を読み出す
        private string[] LoadResourceList(string key)
        {
            // Callers index the returned array by position (0, 1 or 2), so the resource must
            // expand to at least that many entries.
            return AppSettings.ExpandResourceTemplate(Resources.GetString(key), ref Resources);
        }

        //列幅を倍率付きで設定した表
        private Grid NewTableGrid(double width, double height, params double[] columnWidths)
        {
            Grid grid = new Grid();
            // The grid size uses widthScale and heightScale, while column widths use ScaleFactor.
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            foreach (double columnWidth in columnWidths)
            {
                ColumnDefinition column = new ColumnDefinition();
                column.Width = new GridLength(columnWidth * ScaleFactor);
                grid.ColumnDefinitions.Add(column);
            }
            return grid;
        }

        //星宿名を区切り付きで繋げる
        private string MakeNakshatraText(byte[] codes)
        {
            string text = string.Empty;
            // This reads exactly three codes, and each one must be a valid NakshatraNames index.
            for (byte i = 0; i < 3; i++)
            {
                text += NakshatraNames[codes[i]];
                // A separator and a space follow only the first two names. Codes {3, 10, 21} give
                // Names[3], separator, space, Names[10], separator, space, Names[21].
                if (i < 2)
                {
                    text = string.Concat(text, Separator, " ");
                }
            }
            return text;
        }

        //宝石名を繋げる（99は空き）
        private string MakeStoneText(byte[] codes)
        {
            string text = string.Empty;
            for (byte i = 0; i < 3; i++)
            {
                // Codes equal to 99 add nothing.
                if (codes[i] != 99)
                {
                    text += FavStoneNames[codes[i]];
                    // The separator is added only when the next code is not 99. Codes {2, 5, 99}
                    // give name 2, separator, space, name 5.
                    if (i < 2 && codes[i + 1] != 99)
                    {
                        text = string.Concat(text, Separator, " ");
                    }
                }
            }
            // When all three codes are 99, the cell shows Separator2 three times instead of being
            // left blank.
            if (text == "")
            {
                text = string.Concat(text, Separator2, Separator2, Separator2);
            }
            return text;
        }

        //アイテム名を繋げる（99は空き）
        private string MakeItemText(byte[] codes)
        {
            string text = string.Empty;
            // This reads four codes, and unlike stones, the separator has no trailing space.
            for (byte i = 0; i < 4; i++)
            {
                if (codes[i] != 99)
                {
                    text += ItemNames2[codes[i]];
                }
                // The separator depends on the next code, not the current one. Codes {1, 4, 99,
                // 99} give name 1, separator, name 4. When all codes are 99 the result is an empty
                // string.
                if (i < 3 && codes[i + 1] != 99)
                {
                    text += Separator;
                }
            }
            return text;
        }

        private void AddHeaderCell(Grid grid, string text, int row, int column)
        {
            // Header cells use HeaderFontSize, theme style 08 and ThemeColor03.
            grid.Children.Add(MakeCell(text, row, column, HeaderFontSize, Fonts.ThemeFontFamily08,
                GetFontWeight(Fonts.ThemeTextStyle08), GetFontStyle(Fonts.ThemeTextStyle08), AppSettings.WebTheme.ThemeColor03));
        }

        private void AddLabelCell(Grid grid, string text, int row, int column)
        {
            // Label cells in column 0 use LabelFontSize, theme style 03 and ThemeColor05.
            grid.Children.Add(MakeCell(text, row, column, LabelFontSize, Fonts.ThemeFontFamily03,
                GetFontWeight(Fonts.ThemeTextStyle03), GetFontStyle(Fonts.ThemeTextStyle03), AppSettings.WebTheme.ThemeColor05));
        }

        private void AddValueCell(Grid grid, string text, int row, int column)
        {
            // Value cells use bodyFontSize, theme style 05 and ThemeColor10.
            grid.Children.Add(MakeCell(text, row, column, bodyFontSize, Fonts.ThemeFontFamily05,
                GetFontWeight(Fonts.ThemeTextStyle05), GetFontStyle(Fonts.ThemeTextStyle05), AppSettings.WebTheme.ThemeColor10));
        }

        //表のセルを作る
        private TextBlock MakeCell(string text, int row, int column, int fontSize,
            FontFamily family, FontWeight weight, FontStyle style, Color color)
        {
            TextBlock cell = new TextBlock();
            cell.FontSize = (double)fontSize;
            cell.FontFamily = family;
            cell.FontWeight = weight;
            cell.FontStyle = style;
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, column);
            cell.HorizontalAlignment = HorizontalAlignment.Left;
            cell.VerticalAlignment = VerticalAlignment.Center;
            // Every cell is left-aligned and indented by labelIndent from the left edge of its
            // cell.
            cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
            // Each cell gets its own new brush from the given color.
            cell.Foreground = new SolidColorBrush(color);
            cell.Text = text;
            return cell;
        }

        //枠（表示指定があるときだけ線を付ける）
        private Border MakeFrame()
        {
            Border frame = new Border();
            // When ShowBorder is off, the Border is still returned, with no thickness, brush or
            // corner radius set.
            if (ShowBorder)
            {
                frame.BorderThickness = new Thickness(1d, 1d, 1d, 1d);
                frame.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                frame.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            return frame;
        }

        //罫線
        private void DrawTableLines(ref Grid grid, int lastRow, int lastColumn)
        {
            // The row count passed is lastRow + 1 and the column count is lastColumn + 1, because
            // callers pass last indexes.
            AddColumnLines(ref grid, 0, lastRow + 1, lastColumn);
            int[] columns = new int[1];
            // A one-element array holding 0 is passed together with a column count of lastColumn +
            // 1.
            AddVerticalLines(ref grid, columns, lastColumn + 1, 1);
            AddDividers(ref grid, 1, lastColumn + 1, lastRow);
        }

        //ページに配置する
        private void PlaceOnPage(UIElement content, double left, double top, double right, double bottom, double width, double height)
        {
            // The host is a single-cell grid whose margin and scaled size fix where and how large
            // the table appears.
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox box = new Viewbox();
            host.Margin = new Thickness(left, top, right, bottom);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(box, 0);
            Grid.SetColumn(box, 0);
            box.HorizontalAlignment = HorizontalAlignment.Left;
            // Stretch.Fill makes the Viewbox scale its content to fill the host in both
            // directions, so the aspect ratio is not kept.
            box.Stretch = Stretch.Fill;
            box.Child = content;
            host.Children.Add(box);
            // Each call adds a new host to fixedPage, so calling a Build method twice places two
            // copies.
            fixedPage.Children.Add(host);
        }
    }
}
