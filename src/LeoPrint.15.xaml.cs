/*
 * Builds two print tables on fixedPage: a grid of RASHIPINDA, GRAHAPINDA and SHODYAPINDA values
 * for each planet of the active set, and a three-column table that sets favourable points for the
 * male set beside those for the female set. Both methods follow the same steps. They reset
 * BaseOffset, run ComputeScaledLayout, convert the left and top edges to page coordinates and
 * derive font sizes from a capped scale. They then fill a Grid row by row, optionally wrap it in a
 * Border with line helpers, and place it in a Viewbox inside a host Grid appended to fixedPage.
 * They share the class's font-size fields, resource name arrays and GlobalFunction.ActiveSet. The
 * favourable-points method leaves ActiveSet null, so ActiveSet must be set again before the Ashtak
 * Varga method runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Lays out a table of three value rows under a planet header row. Column 0 holds the row
        /// labels and each later column holds one planet. The planet count depends on
        /// ActiveSet.OptAshtakVarga: when it is false, planets 0 to 7 fill columns 1 to 8 of a
        /// 9-column grid. When it is true, planets 1 to 7 fill columns 1 to 7 of an 8-column grid.
        /// A title spanning the first two rows gives the resource title and the set name. The left
        /// and top edges are converted with ToPageX and ToPageY, while right and bottom go into the
        /// host margin unchanged.
        /// </summary>
        private void BuildAshtakVargaGrid3(double left, double right, double top, double bottom, double width, double height)
        {
            double leftEdge = left;
            double rightEdge = right;
            double bottomEdge = bottom;
            // BaseOffset is reset and ComputeScaledLayout is called before the page coordinates,
            // font sizes and column widths are derived, because every one of them reads
            // ScaleFactor, MaxScale or the width and height scale fields as they stand after this
            // point.
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(leftEdge);
            double pageTop = ToPageY(top);
            // Fonts use the scale capped at MaxScale, but the column widths below use the uncapped
            // ScaleFactor. For example, with ScaleFactor 2 and MaxScale 1.5, text grows by 1.5
            // while a 60-unit column grows to 120.
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            // Each size adds Padding to its base before scaling, and the cast to int truncates
            // rather than rounds. For example, a base plus Padding of 12 at a scale of 1.3 gives
            // 15.6, which becomes 15.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * fontScale);
            // This ValueFontSize only sizes the set-name run in the title. It is replaced with a
            // valueBaseSize-based size before the value cells are created.
            ValueFontSize = (int)((baseTitleSize + Padding) * fontScale);
            if (LayoutMode != 0)
            {
                // A non-zero LayoutMode takes 3 units off the base before Padding and scaling, so
                // the set name prints slightly smaller than the title beside it.
                ValueFontSize = (int)((baseTitleSize - 3 + Padding) * fontScale);
            }
            // The table is given the same size as the host. The Viewbox later stretches it to fill
            // the host, so the column widths act as proportions rather than fixed page sizes.
            Grid table = new Grid();
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // Both column layouts add up to 640 units before scaling: 160 plus eight columns of
            // 60, or 150 plus seven columns of 70. The table keeps the same overall width whether
            // it shows eight or seven planets.
            if (!GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                ColumnDefinition column = new ColumnDefinition();
                column.Width = new GridLength(160d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(60d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
            }
            else
            {
                // This layout has one planet column fewer than the other because the planet loop
                // below starts at planet 1 when OptAshtakVarga is true. The remaining columns are
                // widened from 60 to 70 to keep the 640-unit total.
                ColumnDefinition column = new ColumnDefinition();
                column.Width = new GridLength(150d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new ColumnDefinition();
                column.Width = new GridLength(70d * ScaleFactor);
                table.ColumnDefinitions.Add(column);
            }
            TextBlock cell;
            // The row counter starts at -1 and is incremented right after each RowDefinition is
            // added, so it always holds the index of the newest row. Every RowDefinition keeps the
            // default star height, so all rows share the height equally.
            int row = -1;
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // The host grid carries the page position as its margin and holds only the Viewbox in
            // its single cell.
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            host.Margin = new Thickness(pageLeft, pageTop, rightEdge, bottomEdge);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            // Stretch.Fill scales the table to the host's width and height independently, so the
            // aspect ratio is not kept when they differ.
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;
            byte[] firstResult;
            byte[] secondResult;
            Astronomy astronomy = new Astronomy();
            astronomy.CallAshtakVargaCalc(out firstResult, out secondResult);
            // The second row is added before the title cell because the title is placed at row - 1
            // with a span of 2, so it occupies rows 0 and 1 and gets two equal row shares of
            // height.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            cell = new TextBlock();
            cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            cell.HorizontalAlignment = HorizontalAlignment.Center;
            cell.VerticalAlignment = VerticalAlignment.Center;
            Grid.SetRow(cell, row - 1);
            Grid.SetRowSpan(cell, 2);
            Grid.SetColumn(cell, 0);
            // A span of 9 covers every column of the 9-column layout. In the 8-column layout,
            // WPF's Grid clamps the span to the columns that exist.
            Grid.SetColumnSpan(cell, 9);
            Run run = new Run();
            run.FontSize = TitleFontSize;
            run.FontFamily = Fonts.ThemeFontFamily06;
            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // ExpandResourceTemplate returns an array of entries, and the title uses the one at
            // index 5. The resource must therefore expand to at least six entries, or the indexing
            // throws.
            run.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[5];
            cell.Inlines.Add(run);
            run = new Run();
            run.FontFamily = Fonts.ThemeFontFamily21;
            run.FontSize = ValueFontSize;
            run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // A second run with its own font family and size follows the title, so the set name
            // prints after a dash in the value style.
            run.Text = " - " + GlobalFunction.ActiveSet.Name;
            cell.Inlines.Add(run);
            table.Children.Add(cell);
            // Row 2 is the planet header row. It is filled by the planet loop below, not by the
            // label loop.
            table.RowDefinitions.Add(new RowDefinition());
            row++;
            // Entries 0 to 2 of columnHeaders name the three value rows, and entry 3 is appended
            // to each of them. The expanded resource therefore needs at least four entries.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvargaShodya"), ref Resources);
            // firstPlanet decides whether planet 0 gets a column, matching the column layout
            // chosen above. It is a byte because it indexes the per-planet arrays directly.
            byte firstPlanet;
            if (!GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                firstPlanet = 0;
            }
            else
            {
                firstPlanet = 1;
            }
            // The title run above already holds its own FontSize value, so reassigning the field
            // here changes only the cells created from now on.
            ValueFontSize = (int)((valueBaseSize + Padding) * fontScale);
            // The three iterations add rows 3, 4 and 5 and label them in column 0. The labels are
            // indented by labelIndent and read, for example, header 0 trimmed, a space, then
            // header 3.
            for (byte i = 0; i < 3; i++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                cell = new TextBlock();
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                cell.FontSize = LabelFontSize;
                cell.FontFamily = Fonts.ThemeFontFamily03;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, 0);
                cell.HorizontalAlignment = HorizontalAlignment.Left;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                cell.Text = columnHeaders[i].Trim() + " " + columnHeaders[3];
                table.Children.Add(cell);
            }
            // columnIndex starts at 0 and is incremented before use, so the first planet lands in
            // column 1 after the labels. For example, with OptAshtakVarga true, planets 1 to 7 map
            // to columns 1 to 7.
            int columnIndex = 0;
            for (byte planet = firstPlanet; planet < 8; planet++)
            {
                columnIndex++;
                // Each planet column restarts at row 2 and walks down through rows 3, 4 and 5.
                // After the last planet, row is left at 5, and the border code below relies on
                // that.
                row = 2;
                cell = new TextBlock();
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                cell.FontSize = HeaderFontSize;
                cell.FontFamily = Fonts.ThemeFontFamily08;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, columnIndex);
                cell.HorizontalAlignment = HorizontalAlignment.Right;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Margin = new Thickness(0d, 0d, rightPadding, 0d);
                // planetNames2 is indexed by the planet number, not by the column, so skipping
                // planet 0 keeps every header paired with its own values.
                cell.Text = planetNames2[planet];
                table.Children.Add(cell);
                row++;
                cell = new TextBlock();
                cell.FontSize = ValueFontSize;
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                cell.FontFamily = Fonts.ThemeFontFamily21;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, columnIndex);
                cell.HorizontalAlignment = HorizontalAlignment.Right;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Margin = new Thickness(0d, 0d, rightPadding, 0d);
                // The RASHIPINDA value for this planet goes in row 3, matching label 0.
                // Concatenating it with an empty string turns the element into its string form.
                cell.Text = GlobalFunction.ActiveSet.RASHIPINDA[planet] + "";
                table.Children.Add(cell);
                row++;
                cell = new TextBlock();
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                cell.FontSize = ValueFontSize;
                cell.FontFamily = Fonts.ThemeFontFamily21;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, columnIndex);
                cell.HorizontalAlignment = HorizontalAlignment.Right;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Margin = new Thickness(0d, 0d, rightPadding, 0d);
                // The GRAHAPINDA value goes in row 4, matching label 1.
                cell.Text = GlobalFunction.ActiveSet.GRAHAPINDA[planet] + "";
                table.Children.Add(cell);
                row++;
                cell = new TextBlock();
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                cell.FontSize = ValueFontSize;
                cell.FontFamily = Fonts.ThemeFontFamily21;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, columnIndex);
                cell.HorizontalAlignment = HorizontalAlignment.Right;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Margin = new Thickness(0d, 0d, rightPadding, 0d);
                // The SHODYAPINDA value goes in row 5, matching label 2.
                cell.Text = GlobalFunction.ActiveSet.SHODYAPINDA[planet] + "";
                table.Children.Add(cell);
            }
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1d, 1d, 1d, 1d);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                // lastColumn is the index of the last planet column: 8 when planet 0 is shown and
                // 7 otherwise. The value set at its declaration is always replaced by one of the
                // two branches.
                int lastColumn = 8;
                if (!GlobalFunction.ActiveSet.OptAshtakVarga)
                {
                    lastColumn = 8;
                }
                else
                {
                    lastColumn = 7;
                }
                // The helper arguments come from the layout built above. Row 2 is the planet
                // header row, row + 1 is 6 (the row count), lastColumn + 1 is the column count,
                // and row is 5 (the last value row).
                AddColumnLines(ref table, 2, row + 1, lastColumn);
                AddVerticalLines(ref table, new int[] { 1, 2 }, lastColumn + 1, 2);
                AddDividers(ref table, 3, lastColumn + 1, row);
                // When a border is drawn, the table goes inside the Border and the Border goes
                // into the Viewbox, so the stretch applies to the border and the lines as well.
                border.Child = table;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = table;
            }
            host.Children.Add(viewbox);
            // Each call appends a new host to fixedPage and removes nothing, so calling it twice
            // places two tables on the page.
            fixedPage.Children.Add(host);
        }

        /// <summary>
        /// Fills a 20-row, three-column table. Column 1 holds the labels from DetailTexts, column 0
        /// holds the male set's points aligned right towards the labels, and column 2 holds the
        /// female set's points aligned left. Each column's points come from a separate Remedies
        /// calculation. Rows 0 to 4 print the returned strings as they are. Rows 5 to 19 treat each
        /// string as one index, or a comma-separated list of indices, into a resource name array
        /// chosen by row.
        /// </summary>
        private void BuildFavourablePointsGrid(double left, double right, double top, double bottom, double width, double height)
        {
            double leftEdge = left;
            double rightEdge = right;
            double bottomEdge = bottom;
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageLeft = ToPageX(leftEdge);
            double pageTop = ToPageY(top);
            double fontScale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fontScale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fontScale);
            LabelFontSize = (int)((labelBaseSize + Padding) * fontScale);
            TitleFontSize = (int)((baseTitleSize + Padding) * fontScale);
            // Here ValueFontSize uses valueBaseSize from the start, because this table has no
            // title run that needs a different size.
            ValueFontSize = (int)((valueBaseSize + Padding) * fontScale);
            Grid table = new Grid();
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // The widths are 200, 120 and 200 units, 520 in total. The two point columns are
            // equally wide and sit on either side of the narrower label column.
            ColumnDefinition column = new ColumnDefinition();
            column.Width = new GridLength(200d * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column = new ColumnDefinition();
            column.Width = new GridLength(120d * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column = new ColumnDefinition();
            column.Width = new GridLength(200d * ScaleFactor);
            table.ColumnDefinitions.Add(column);
            TextBlock cell;
            int row = -1;
            Grid host = new Grid();
            host.RowDefinitions.Add(new RowDefinition());
            host.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewbox = new Viewbox();
            host.Margin = new Thickness(pageLeft, pageTop, rightEdge, bottomEdge);
            host.Width = width * widthScale;
            host.Height = height * heightScale;
            host.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;
            // ActiveSet is switched to the male set before the first calculation and to the female
            // set before the second, with a new Remedies instance for each. This way each call
            // runs against one set only.
            GlobalFunction.ActiveSet = null;
            GlobalFunction.ActiveSet = GlobalFunction.MaleSet;
            string[] malePoints;
            string[] femalePoints;
            Remedies remedies = new Remedies();
            remedies.CallFavourablePointsCalc(out malePoints);
            GlobalFunction.ActiveSet = null;
            GlobalFunction.ActiveSet = GlobalFunction.FemaleSet;
            remedies = new Remedies();
            remedies.CallFavourablePointsCalc(out femalePoints);
            // ActiveSet is left null once both arrays are filled. Any later code that reads
            // GlobalFunction.ActiveSet, including BuildAshtakVargaGrid3, needs it assigned again
            // first.
            GlobalFunction.ActiveSet = null;
            // The two label resources are joined with AppSettings.SectionSeparator and expanded as
            // one list. The combined list must hold at least 20 entries, because the row loop
            // indexes it from 0 to 19.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourabllepoints1") + AppSettings.SectionSeparator + Resources.GetString("lFavourabllepoints2"), ref Resources);
            // These name arrays are stored in class fields and indexed by the numbers returned in
            // the point arrays. Each returned index must be within the bounds of the array chosen
            // for its row, or the lookup throws IndexOutOfRangeException.
            FavStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);
            GodNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstGodNm"), ref Resources);
            OtherStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstOtherStoneNm"), ref Resources);
            MetalNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavMetalNm"), ref Resources);
            ColorNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavColorNm"), ref Resources);
            DirectionNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavDirectionNm"), ref Resources);
            TimeNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavTimeNm"), ref Resources);
            CerealNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstCerealsNm"), ref Resources);
            LiquidNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstLiquidsNm"), ref Resources);
            ItemNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstItemNm"), ref Resources);
            int firstRow = 0;
            // Exactly 20 rows are built, so both point arrays must have at least 20 entries. Rows
            // past 19 would not be printed.
            int rowCount = 20;
            int index;
            for (index = firstRow; index < rowCount; index++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                row++;
                cell = new TextBlock();
                cell.FontSize = LabelFontSize;
                cell.FontFamily = Fonts.ThemeFontFamily03;
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(cell, row);
                // The label sits in the middle column, centred, with padding on both sides so it
                // stays clear of the point columns next to it.
                Grid.SetColumn(cell, 1);
                cell.HorizontalAlignment = HorizontalAlignment.Center;
                cell.Margin = new Thickness(labelIndent, 0d, rightPadding, 0d);
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                cell.Text = DetailTexts[index];
                table.Children.Add(cell);
                cell = new TextBlock();
                // Rows 0 to 4 hold the calculation's own strings and use the value font. Rows 5 to
                // 19 hold names looked up from resources and use the body font and family.
                if (index < 5)
                {
                    cell.FontSize = ValueFontSize;
                    cell.FontFamily = Fonts.ThemeFontFamily21;
                }
                else
                {
                    cell.FontSize = bodyFontSize;
                    cell.FontFamily = Fonts.ThemeFontFamily05;
                }
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(cell, row);
                // The male cell goes in column 0, aligned right with rightPadding, so its text
                // ends next to the label column.
                Grid.SetColumn(cell, 0);
                cell.HorizontalAlignment = HorizontalAlignment.Right;
                cell.Margin = new Thickness(0d, 0d, rightPadding, 0d);
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // Rows 0 to 4 copy the string unchanged. Each later row converts the string to one
                // or more integer indices and looks up names in the array for that row.
                if (index < 5)
                {
                    cell.Text = malePoints[index];
                }
                else
                {
                    if (index == 5)
                    {
                        // A list row is split on commas and each part is trimmed before
                        // conversion. For example, "2, 5" becomes parts "2" and " 5", which become
                        // indices 2 and 5. An empty or whitespace-only part makes Convert.ToInt32
                        // throw FormatException.
                        string[] parts = malePoints[index].Split(',');
                        string text = "";
                        byte k;
                        for (k = 0; k < parts.Length; k++)
                        {
                            text = text + WeekdayNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                        }
                        // Each name is followed by Separator and a space, and the final two
                        // characters are cut off. For "2, 5" this leaves name 2, Separator, a
                        // space and name 5, which drops the trailing pair when Separator is a
                        // single character.
                        text = text.Substring(0, text.Length - 2);
                        cell.Text = text;
                    }
                    else
                    {
                        if (index == 6)
                        {
                            string[] parts = malePoints[index].Split(',');
                            string text = "";
                            byte k;
                            for (k = 0; k < parts.Length; k++)
                            {
                                // Row 6 maps its indices through planetNames, the same per-planet
                                // numbering used as an index elsewhere in this class.
                                text = text + planetNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                            }
                            text = text.Substring(0, text.Length - 2);
                            cell.Text = text;
                        }
                        else
                        {
                            // Rows 7 and 8 both map through SignNames, and rows 10 and 12 both map
                            // through FavStoneNames. This follows the resource lists loaded above.
                            if (index == 7)
                            {
                                string[] parts = malePoints[index].Split(',');
                                string text = "";
                                byte k;
                                for (k = 0; k < parts.Length; k++)
                                {
                                    text = text + SignNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                }
                                text = text.Substring(0, text.Length - 2);
                                cell.Text = text;
                            }
                            else
                            {
                                if (index == 8)
                                {
                                    string[] parts = malePoints[index].Split(',');
                                    string text = "";
                                    byte k;
                                    for (k = 0; k < parts.Length; k++)
                                    {
                                        text = text + SignNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                    }
                                    text = text.Substring(0, text.Length - 2);
                                    cell.Text = text;
                                }
                                else
                                {
                                    if (index == 9)
                                    {
                                        // Single-index rows pass the whole string to
                                        // Convert.ToInt32 without splitting. A null entry converts
                                        // to index 0 here, while on a list row a null entry throws
                                        // on Split.
                                        cell.Text = GodNames[Convert.ToInt32(malePoints[index])];
                                    }
                                    else
                                    {
                                        if (index == 10)
                                        {
                                            cell.Text = FavStoneNames[Convert.ToInt32(malePoints[index])];
                                        }
                                        else
                                        {
                                            if (index == 11)
                                            {
                                                string[] parts = malePoints[index].Split(',');
                                                string text = "";
                                                byte k;
                                                for (k = 0; k < parts.Length; k++)
                                                {
                                                    // Row 11 lists several names from OtherStoneNames,
                                                    // while rows 10 and 12 each take one name from
                                                    // FavStoneNames.
                                                    text = text + OtherStoneNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                                }
                                                text = text.Substring(0, text.Length - 2);
                                                cell.Text = text;
                                            }
                                            else
                                            {
                                                if (index == 12)
                                                {
                                                    cell.Text = FavStoneNames[Convert.ToInt32(malePoints[index])];
                                                }
                                                else
                                                {
                                                    if (index == 13)
                                                    {
                                                        cell.Text = MetalNames[Convert.ToInt32(malePoints[index])];
                                                    }
                                                    else
                                                    {
                                                        if (index == 14)
                                                        {
                                                            cell.Text = ColorNames[Convert.ToInt32(malePoints[index])];
                                                        }
                                                        else
                                                        {
                                                            if (index == 15)
                                                            {
                                                                cell.Text = DirectionNames[Convert.ToInt32(malePoints[index])];
                                                            }
                                                            else
                                                            {
                                                                if (index == 16)
                                                                {
                                                                    cell.Text = TimeNames[Convert.ToInt32(malePoints[index])];
                                                                }
                                                                else
                                                                {
                                                                    if (index == 17)
                                                                    {
                                                                        string[] parts = malePoints[index].Split(',');
                                                                        string text = "";
                                                                        byte k;
                                                                        for (k = 0; k < parts.Length; k++)
                                                                        {
                                                                            // Row 17 is the last list row. It uses ItemNames
                                                                            // with the same join and two-character trim as the
                                                                            // other list rows.
                                                                            text = text + ItemNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                                                        }
                                                                        text = text.Substring(0, text.Length - 2);
                                                                        cell.Text = text;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (index == 18)
                                                                        {
                                                                            cell.Text = CerealNames[Convert.ToInt32(malePoints[index])];
                                                                        }
                                                                        else
                                                                        {
                                                                            if (index == 19)
                                                                            {
                                                                                // Row 19 is the last row the loop reaches. Any index
                                                                                // outside 5 to 19 would leave the cell text empty,
                                                                                // but the loop never produces one.
                                                                                cell.Text = LiquidNames[Convert.ToInt32(malePoints[index])];
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The male cell is added before the female cell is built, because the same cell
                // variable is reused for the next TextBlock.
                table.Children.Add(cell);
                cell = new TextBlock();
                // The female cell repeats the male cell's font choice, so the same row prints in
                // the same style on both sides.
                if (index < 5)
                {
                    cell.FontSize = ValueFontSize;
                    cell.FontFamily = Fonts.ThemeFontFamily21;
                }
                else
                {
                    cell.FontSize = bodyFontSize;
                    cell.FontFamily = Fonts.ThemeFontFamily05;
                }
                cell.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(cell, row);
                // The female cell goes in column 2, aligned left and indented by labelIndent,
                // which mirrors the male column around the labels.
                Grid.SetColumn(cell, 2);
                cell.HorizontalAlignment = HorizontalAlignment.Left;
                cell.Margin = new Thickness(labelIndent, 0d, 0d, 0d);
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // This uses the same row-to-array mapping and list joining as the male column,
                // applied to femalePoints. A change to one side's mapping has to be repeated on
                // the other to keep the rows matched.
                if (index < 5)
                {
                    cell.Text = femalePoints[index];
                }
                else
                {
                    if (index == 5)
                    {
                        string[] parts = femalePoints[index].Split(',');
                        string text = "";
                        byte k;
                        for (k = 0; k < parts.Length; k++)
                        {
                            text = text + WeekdayNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                        }
                        text = text.Substring(0, text.Length - 2);
                        cell.Text = text;
                    }
                    else
                    {
                        if (index == 6)
                        {
                            string[] parts = femalePoints[index].Split(',');
                            string text = "";
                            byte k;
                            for (k = 0; k < parts.Length; k++)
                            {
                                text = text + planetNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                            }
                            text = text.Substring(0, text.Length - 2);
                            cell.Text = text;
                        }
                        else
                        {
                            if (index == 7)
                            {
                                string[] parts = femalePoints[index].Split(',');
                                string text = "";
                                byte k;
                                for (k = 0; k < parts.Length; k++)
                                {
                                    text = text + SignNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                }
                                text = text.Substring(0, text.Length - 2);
                                cell.Text = text;
                            }
                            else
                            {
                                if (index == 8)
                                {
                                    string[] parts = femalePoints[index].Split(',');
                                    string text = "";
                                    byte k;
                                    for (k = 0; k < parts.Length; k++)
                                    {
                                        text = text + SignNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                    }
                                    text = text.Substring(0, text.Length - 2);
                                    cell.Text = text;
                                }
                                else
                                {
                                    if (index == 9)
                                    {
                                        cell.Text = GodNames[Convert.ToInt32(femalePoints[index])];
                                    }
                                    else
                                    {
                                        if (index == 10)
                                        {
                                            cell.Text = FavStoneNames[Convert.ToInt32(femalePoints[index])];
                                        }
                                        else
                                        {
                                            if (index == 11)
                                            {
                                                string[] parts = femalePoints[index].Split(',');
                                                string text = "";
                                                byte k;
                                                for (k = 0; k < parts.Length; k++)
                                                {
                                                    text = text + OtherStoneNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                                }
                                                text = text.Substring(0, text.Length - 2);
                                                cell.Text = text;
                                            }
                                            else
                                            {
                                                if (index == 12)
                                                {
                                                    cell.Text = FavStoneNames[Convert.ToInt32(femalePoints[index])];
                                                }
                                                else
                                                {
                                                    if (index == 13)
                                                    {
                                                        cell.Text = MetalNames[Convert.ToInt32(femalePoints[index])];
                                                    }
                                                    else
                                                    {
                                                        if (index == 14)
                                                        {
                                                            cell.Text = ColorNames[Convert.ToInt32(femalePoints[index])];
                                                        }
                                                        else
                                                        {
                                                            if (index == 15)
                                                            {
                                                                cell.Text = DirectionNames[Convert.ToInt32(femalePoints[index])];
                                                            }
                                                            else
                                                            {
                                                                if (index == 16)
                                                                {
                                                                    cell.Text = TimeNames[Convert.ToInt32(femalePoints[index])];
                                                                }
                                                                else
                                                                {
                                                                    if (index == 17)
                                                                    {
                                                                        string[] parts = femalePoints[index].Split(',');
                                                                        string text = "";
                                                                        byte k;
                                                                        for (k = 0; k < parts.Length; k++)
                                                                        {
                                                                            text = text + ItemNames[Convert.ToInt32(parts[k].Trim())] + Separator + " ";
                                                                        }
                                                                        text = text.Substring(0, text.Length - 2);
                                                                        cell.Text = text;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (index == 18)
                                                                        {
                                                                            cell.Text = CerealNames[Convert.ToInt32(femalePoints[index])];
                                                                        }
                                                                        else
                                                                        {
                                                                            if (index == 19)
                                                                            {
                                                                                cell.Text = LiquidNames[Convert.ToInt32(femalePoints[index])];
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                table.Children.Add(cell);
            }
            // With ShowBorder set, the table is wrapped in a rounded Border and the line helpers
            // run on it. Unlike the Ashtak Varga table, AddVerticalLines is not called here.
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1d, 1d, 1d, 1d);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
                // lastColumn 2 is the female column. The helpers receive row + 1, which is 20 (the
                // row count), lastColumn + 1, which is 3 (the column count), and row, which is 19
                // (the last row).
                int lastColumn = 2;
                AddColumnLines(ref table, 0, row + 1, lastColumn);
                AddDividers(ref table, 0, lastColumn + 1, row);
                border.Child = table;
                viewbox.Child = border;
            }
            else
            {
                viewbox.Child = table;
            }
            host.Children.Add(viewbox);
            // As in the Ashtak Varga table, a new host is appended to fixedPage on every call.
            fixedPage.Children.Add(host);
        }
    }
}
