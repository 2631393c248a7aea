/*
 * Lays out friendship tables as WPF grids on the shared fixedPage. The three builders follow the
 * same sequence. They size fonts from ScaleFactor, fill a ten-column grid with a title, a header
 * row from planetNames2 and nine labelled rows whose cells are looked up from a
 * Teva.CallFriendShipCalc matrix. They then nest that grid in a Viewbox inside a host Grid
 * positioned by its margin. The 'T' builder maps matrix values through a six-entry text table, and
 * both 'F' builders use a seven-entry table; the two 'F' builders differ in column width,
 * cell-text resource and border handling. BuildDefaultGrid draws only a centered heading. Every
 * builder overwrites shared fields such as BaseOffset, the font-size fields and columnHeaders, and
 * appends exactly one element to fixedPage per call.
 */
using System.Data;
using System.Drawing;
using System.Printing;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using LeoCalc;
using Microsoft.VisualBasic;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds the 'T' table inside a region whose left and top edges are page-converted and
        /// whose right and bottom values are applied unchanged as margins. Both the table grid and
        /// its host are sized width * widthScale by height * heightScale, and the finished host is
        /// appended to fixedPage. The result is a ten-column, twelve-row grid: two title rows, one
        /// header row and nine body rows.
        /// </summary>
        private void BuildWideGridT(double left, double right, double top, double bottom, double width, double height)
        {
            double leftOffset = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            // BaseOffset is reset and ComputeScaledLayout runs before ScaleFactor, ToPageX or
            // ToPageY are read below, so these two steps must stay ahead of everything that
            // follows.
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            // Only the left and top edges go through ToPageX and ToPageY. The right and bottom
            // values are copied straight into the host margin later.
            double pageLeft = ToPageX(leftOffset);
            double pageTop = ToPageY(top);
            // Font sizes use ScaleFactor capped at MaxScale, but the column widths below use the
            // uncapped ScaleFactor. Past MaxScale, columns keep widening while text stops growing.
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // Each size is (base + Padding) * fontScale, truncated toward zero by the int cast.
            // For example, base 10, Padding 2 and fontScale 1.45 give 17.4, which is stored as 17.
            bodyFontSize = (int)((double)(BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((double)(BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((double)(labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((double)(baseTitleSize + Padding) * fontScale);
            ValueFontSize = (int)((double)(valueBaseSize + Padding) * fontScale);
            Grid grid = new Grid();
            // The grid gets an explicit size from the scaled region, the same size given to the
            // host grid below.
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            // Ten equal fixed columns of 64 * ScaleFactor follow. Column 0 holds the row labels
            // and columns 1 to 9 the cells; with ScaleFactor 1.5 each column is 96 units wide, 960
            // in all.
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            // rowIndex starts at -1 and is incremented after every RowDefinition is added, so it
            // always names the newest row. After two title rows, the header row and nine body rows
            // it ends at 11.
            int rowIndex = -1;
            // The one-cell host grid carries the page position through its margin and holds the
            // Viewbox that scales the table.
            Grid hostGrid = new Grid();
            hostGrid.RowDefinitions.Add(new RowDefinition());
            hostGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            // Left and top are the converted page coordinates; right and bottom are the raw
            // arguments.
            hostGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            hostGrid.Width = width * widthScale;
            hostGrid.Height = height * heightScale;
            hostGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            // Stretch.Fill lets the Viewbox scale its child independently in x and y to the space
            // it is given. The 64 * ScaleFactor column widths therefore set proportions rather
            // than the final printed size.
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Fill;
            // Two rows are reserved for the title. Every RowDefinition here keeps the default star
            // height, so all 12 rows share the height equally and the title gets 2/12 of it.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            // The title spans rows 0 and 1 and all ten columns, so it stays centered over the
            // whole table.
            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 10);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The title is element 9 of the expanded TevaAvakhadaOptNm template; both 'F' builders
            // use element 10.
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[9];
            grid.Children.Add(textBlock);
            Teva teva = new Teva();
            // The out array is indexed as friendship[column][row], with indices 1 to 9 read below.
            // Each stored value selects an entry of cellTexts, so any value of 6 or more would
            // throw IndexOutOfRangeException.
            teva.CallFriendShipCalc('T', out var friendship);
            // Values 1 and 3 show PrnFriendship elements 1 and 3, and values 0, 2, 4 and 5 all
            // show the triple Separator2 filler. Here value k shows element k, which differs from
            // the 'F' tables.
            string[] cellTexts = new string[6] { Separator2 + Separator2 + Separator2, AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[1], Separator2 + Separator2 + Separator2, AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[3], Separator2 + Separator2 + Separator2, Separator2 + Separator2 + Separator2 };
            // This is the header row, index 2. columnHeaders is a class field, so the expanded
            // PrnFriendship array stays assigned after this method returns.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            // The corner cell below takes columnHeaders[0].
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);
            textBlock = new TextBlock();
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The corner cell comes from columnHeaders[0], while the column headers use
            // planetNames2.
            textBlock.Text = columnHeaders[0];
            // The corner cell sits in column 0 of the header row, above the row labels.
            grid.Children.Add(textBlock);
            // The column headers read planetNames2[1] to planetNames2[9]. planetNames2 must
            // therefore have at least ten entries, and element 0 is not read.
            for (byte column = 1; column <= 9; column++)
            {
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, column);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = planetNames2[column];
                grid.Children.Add(textBlock);
            }
            // Each body row adds its RowDefinition first, so rowIndex already points at the new
            // row when the label and the nine cells are placed into it.
            for (byte row = 1; row <= 9; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                // Row labels use ThemeColor05 and theme style 03, and data cells use ThemeColor10
                // and style 05. This keeps labels, headers and values visually distinct.
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                // Row labels use the same planetNames2 entries as the column headers, so row r and
                // column r name the same item and the table is a square 9 by 9 matrix.
                textBlock.Text = planetNames2[row];
                grid.Children.Add(textBlock);
                for (byte column = 1; column <= 9; column++)
                {
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = bodyFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(textBlock, rowIndex);
                    Grid.SetColumn(textBlock, column);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    // The outer index is the column and the inner one the row. The cell in row 2,
                    // column 5 of the body therefore shows cellTexts[friendship[5][2]]. ToString
                    // on a string returns that same text.
                    textBlock.Text = cellTexts[friendship[column][row]].ToString();
                    grid.Children.Add(textBlock);
                }
            }
            // Rule lines and the Border are added only when ShowBorder is set; otherwise the bare
            // grid goes straight into the Viewbox with no lines at all.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                // columnCount counts the nine data columns. columnCount + 1 = 10 includes the
                // label column, and rowIndex + 1 = 12 is the total row count passed below.
                int columnCount = 9;
                // The three helpers receive the grid by ref plus start indices and counts: 2 and
                // 12 rows, rows {1, 2} across 10 columns, and 3 with the last row index 11. Those
                // numbers must be updated if rows or columns are added.
                AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
                AddVerticalLines(ref grid, new int[2] { 1, 2 }, columnCount + 1, 2);
                AddDividers(ref grid, 3, columnCount + 1, rowIndex);
                // Nesting order is Viewbox, then Border, then grid, so the Viewbox scales the
                // outline together with the table.
                border.Child = grid;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = grid;
            }
            // Each call appends one host grid to fixedPage, and nothing here removes earlier
            // children. Repeated calls stack further tables on the same page.
            hostGrid.Children.Add(viewbox);
            fixedPage.Children.Add(hostGrid);
        }

        /// <summary>
        /// Builds the 'F' table with the same geometry, scaling and row layout as BuildWideGridT.
        /// The differences are title element 10, CallFriendShipCalc('F') and a seven-entry
        /// cell-text table drawn from PrnFriendship.
        /// </summary>
        private void BuildWideGridF(double left, double right, double top, double bottom, double width, double height)
        {
            double leftOffset = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            BaseOffset = 0;
            // As in the 'T' builder, BaseOffset is cleared and ComputeScaledLayout runs before
            // ScaleFactor and the page conversions are read.
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(leftOffset);
            double pageTop = ToPageY(top);
            // Fonts are capped at MaxScale while the columns below still use the raw ScaleFactor.
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // Each size is (base + Padding) * fontScale truncated to int. For example, 14 + 2 at
            // fontScale 1.2 gives 19.2, stored as 19. ValueFontSize is set here too, as in the 'T'
            // builder.
            bodyFontSize = (int)((double)(BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((double)(BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((double)(labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((double)(baseTitleSize + Padding) * fontScale);
            ValueFontSize = (int)((double)(valueBaseSize + Padding) * fontScale);
            Grid grid = new Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            // These are the same ten 64 * ScaleFactor columns as the 'T' table, so both wide
            // tables share one column rhythm.
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(64.0 * ScaleFactor)
            });
            // rowIndex again tracks the newest row and ends at 11 after the title, header and nine
            // body rows.
            int rowIndex = -1;
            Grid hostGrid = new Grid();
            hostGrid.RowDefinitions.Add(new RowDefinition());
            hostGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            // The host margin mixes page-converted left and top values with raw right and bottom
            // values.
            hostGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            hostGrid.Width = width * widthScale;
            hostGrid.Height = height * heightScale;
            hostGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Fill;
            // Two star-height title rows take 2/12 of the table height once all rows exist.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 10);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // Element 10 of the title template is used here, one past the 'T' table's element 9.
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[10];
            grid.Children.Add(textBlock);
            Teva teva = new Teva();
            // The 'F' matrix is read as friendship[column][row]. Its values must stay in 0 to 6 to
            // index cellTexts.
            teva.CallFriendShipCalc('F', out var friendship);
            // Value k from 1 to 5 shows PrnFriendship element k - 1, while 0 and 6 show the
            // filler. For example, value 3 shows element 2, whereas the 'T' table would show
            // element 3 for value 3.
            string[] cellTexts = new string[7]
            {
                Separator2 + Separator2 + Separator2,
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources)[4],
                Separator2 + Separator2 + Separator2
            };
            // This is the header row at index 2.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            // columnHeaders is overwritten with a fresh expansion of the same PrnFriendship
            // template used for the cell texts.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);
            textBlock = new TextBlock();
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The corner text is PrnFriendship element 0, the same text as any cell whose value is
            // 1.
            textBlock.Text = columnHeaders[0];
            grid.Children.Add(textBlock);
            // Column headers come from planetNames2[1] to [9], matching the row labels below.
            for (byte column = 1; column <= 9; column++)
            {
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, column);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = planetNames2[column];
                grid.Children.Add(textBlock);
            }
            // Each row's RowDefinition is added before its children so rowIndex points at it.
            for (byte row = 1; row <= 9; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = planetNames2[row];
                grid.Children.Add(textBlock);
                for (byte column = 1; column <= 9; column++)
                {
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = bodyFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(textBlock, rowIndex);
                    Grid.SetColumn(textBlock, column);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    // The cell in row r and column c shows cellTexts[friendship[c][r]], so the
                    // matrix is read transposed relative to the visual rows.
                    textBlock.Text = cellTexts[friendship[column][row]].ToString();
                    grid.Children.Add(textBlock);
                }
            }
            // Lines and the outline appear only with ShowBorder; otherwise the grid sits in the
            // Viewbox alone.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                // With nine data columns, the helpers get 10 total columns, 12 total rows and the
                // last row index 11.
                int columnCount = 9;
                AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
                AddVerticalLines(ref grid, new int[2] { 1, 2 }, columnCount + 1, 2);
                AddDividers(ref grid, 3, columnCount + 1, rowIndex);
                border.Child = grid;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = grid;
            }
            // The host grid is appended to fixedPage, one element per call.
            hostGrid.Children.Add(viewbox);
            fixedPage.Children.Add(hostGrid);
        }

        /// <summary>
        /// Builds the 'F' table in a narrow form. Columns are 35 * ScaleFactor, the cell texts come
        /// from the tFriendship3 template, and the table is always wrapped in a Border with rule
        /// lines; only the outline styling depends on ShowBorder.
        /// </summary>
        private void BuildNarrowGridF(double left, double right, double top, double bottom, double width, double height)
        {
            double leftOffset = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            BaseOffset = 0;
            // The reset-then-layout order matches the wide builders and must precede any read of
            // ScaleFactor.
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(leftOffset);
            double pageTop = ToPageY(top);
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // The sizes are the same capped formula as the wide builders. ValueFontSize is not
            // assigned here, so it keeps whatever value was set before this call.
            bodyFontSize = (int)((double)(BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((double)(BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((double)(labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((double)(baseTitleSize + Padding) * fontScale);
            Grid grid = new Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;
            // The ten columns are 35 * ScaleFactor each. With ScaleFactor 2 that is 70 per column
            // and 700 in all, against 1280 for the wide layouts at the same scale.
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(35.0 * ScaleFactor)
            });
            // rowIndex ends at 11, as in the wide builders.
            int rowIndex = -1;
            Grid hostGrid = new Grid();
            hostGrid.RowDefinitions.Add(new RowDefinition());
            hostGrid.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            // Left and top are converted and right and bottom are raw, as in the wide builders.
            hostGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            hostGrid.Width = width * widthScale;
            hostGrid.Height = height * heightScale;
            hostGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = Stretch.Fill;
            // Two title rows, each taking 1/12 of the height under the default star sizing.
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            TextBlock textBlock = new TextBlock();
            textBlock.FontSize = TitleFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily06;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlock, 0);
            Grid.SetRowSpan(textBlock, 2);
            Grid.SetColumn(textBlock, 0);
            Grid.SetColumnSpan(textBlock, 10);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // The title is template element 10, the same as BuildWideGridF.
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[10];
            grid.Children.Add(textBlock);
            Teva teva = new Teva();
            // The narrow layout reads the same 'F' matrix as BuildWideGridF, so the two differ
            // only in presentation.
            teva.CallFriendShipCalc('F', out var friendship);
            // Value k from 1 to 5 shows tFriendship3 element k - 1, and 0 and 6 show the filler.
            // The mapping from matrix value to position is unchanged from the wide 'F' table, but
            // the texts come from a different template.
            string[] cellTexts = new string[7]
            {
                Separator2 + Separator2 + Separator2,
                AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tFriendship3"), ref Resources)[4],
                Separator2 + Separator2 + Separator2
            };
            grid.RowDefinitions.Add(new RowDefinition());
            rowIndex++;
            // Headers still come from PrnFriendship, so the corner text and the cell texts are
            // drawn from different templates in this layout.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnFriendship"), ref Resources);
            textBlock = new TextBlock();
            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.FontSize = HeaderFontSize;
            textBlock.FontFamily = Fonts.ThemeFontFamily08;
            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            Grid.SetRow(textBlock, rowIndex);
            Grid.SetColumn(textBlock, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.Text = columnHeaders[0];
            grid.Children.Add(textBlock);
            // Column headers are planetNames2[1] to [9], placed in header row 2.
            for (byte column = 1; column <= 9; column++)
            {
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontSize = HeaderFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily08;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, column);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = planetNames2[column];
                grid.Children.Add(textBlock);
            }
            // Nine body rows follow, each getting its RowDefinition before its label and cells.
            for (byte row = 1; row <= 9; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                rowIndex++;
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlock.FontSize = LabelFontSize;
                textBlock.FontFamily = Fonts.ThemeFontFamily03;
                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlock, rowIndex);
                Grid.SetColumn(textBlock, 0);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = planetNames2[row];
                grid.Children.Add(textBlock);
                for (byte column = 1; column <= 9; column++)
                {
                    textBlock = new TextBlock();
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    textBlock.FontSize = bodyFontSize;
                    textBlock.FontFamily = Fonts.ThemeFontFamily05;
                    textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(textBlock, rowIndex);
                    Grid.SetColumn(textBlock, column);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    // The matrix is again read transposed: row r, column c shows
                    // cellTexts[friendship[c][r]].
                    textBlock.Text = cellTexts[friendship[column][row]].ToString();
                    grid.Children.Add(textBlock);
                }
            }
            // The Border is created unconditionally. Without ShowBorder its thickness stays at the
            // WPF default of zero, so no outline is drawn, but the grid is still nested inside it.
            Border border = new Border();
            if (ShowBorder)
            {
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // Rule lines are added whether or not ShowBorder is set, with the same arguments as
            // the wide builders: 12 rows, 10 columns and last row 11.
            int columnCount = 9;
            AddColumnLines(ref grid, 2, rowIndex + 1, columnCount);
            AddVerticalLines(ref grid, new int[2] { 1, 2 }, columnCount + 1, 2);
            AddDividers(ref grid, 3, columnCount + 1, rowIndex);
            // Nesting is Viewbox, then Border, then grid in every case, so this layout always has
            // the extra Border level.
            border.Child = grid;
            viewbox.Child = border;
            // The host grid is appended to fixedPage, one per call.
            hostGrid.Children.Add(viewbox);
            fixedPage.Children.Add(hostGrid);
        }

        /// <summary>
        /// Places no table; it passes title element 10 and the unchanged region arguments to
        /// DrawCenteredHeading, and any position conversion happens there.
        /// </summary>
        private void BuildDefaultGrid(double left, double right, double top, double bottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("TevaAvakhadaOptNm"), ref Resources)[10], left, right, top, bottom, width, height);
        }
    }
}
