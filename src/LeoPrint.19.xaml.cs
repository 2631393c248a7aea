/*
 * Lays out a numerology summary for the active person's name and date of birth as a two-column WPF
 * table on fixedPage. BuildNumerologyGrid first sets font sizes and column widths from the scaled
 * layout. It then asks LeoCalc.Numerology.FillNumerology for the radical, destiny and name numbers
 * and for the lucky and favorable number arrays. Those values, together with lookup tables inside
 * the method that are sliced by the radical number, become text cells: labels from resource
 * strings go in column 0 and values in column 1. The finished grid is wrapped in a border, a
 * Fill-stretched Viewbox and a margined container grid, then appended to the page.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Markup;
using System.Data;
using System.Windows.Controls;

namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Rows 0 to 10 hold the personal numbers, their planets and their relations, rows 11 to 21
        /// hold the favorites, and row 22 holds the yantra line, 23 rows in all. Every lookup by
        /// radical number assumes a value from 1 to 9; a radical of 0 or 10 moves the table indexes
        /// outside their arrays and throws. The font sizes, DetailTexts and the name arrays are
        /// class fields, so they stay set after the call returns.
        /// </summary>
        void BuildNumerologyGrid(double left, double right, double top, double bottom, double width, double height)
        {
            // The right and bottom values are used unchanged as container margins, while left and
            // top are converted with ToPageX and ToPageY below.
            double leftEdge = left; double rightMargin = right; double bottomMargin = bottom;

            // Reset to zero before ComputeScaledLayout and the page conversions run, so any of
            // them that read it start from zero.
            BaseOffset = 0;

            // Runs before ToPageX, ToPageY and the ScaleFactor reads below, so each of them sees
            // whatever state it sets for this width and height.
            ComputeScaledLayout(width, height);

            double leftMargin = ToPageX(leftEdge);

            double topMargin = ToPageY(top);

            // Only the font sizes use this capped copy. The column widths further down read the
            // uncapped ScaleFactor, so on large pages the columns keep widening after the text has
            // stopped growing.
            double scale = ScaleFactor;

            if (ScaleFactor > MaxScale)

                scale = MaxScale;

            // Each size adds Padding to its base size, scales, and truncates to int. For example,
            // a base of 10, Padding 2 and scale 1.25 give (10 + 2) * 1.25 = 15, and at scale 1.3
            // the result 15.6 also becomes 15.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);

            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * scale);

            LabelFontSize = (int)((labelBaseSize + Padding) * scale);

            TitleFontSize = (int)((baseTitleSize + Padding) * scale);

            ValueFontSize = (int)((valueBaseSize + Padding) * scale);

            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();

            // The inner table takes the scaled page size; the Viewbox later stretches it to fit
            // the container.
            grid.Width = width * widthScale;

            grid.Height = height * heightScale;

            ColumnDefinition column = new System.Windows.Controls.ColumnDefinition();

            // The label and value columns split 150 to 350. With ScaleFactor 2 they are 300 and
            // 700 units wide.
            column.Width = new System.Windows.GridLength(150 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);

            column = new System.Windows.Controls.ColumnDefinition();

            column.Width = new System.Windows.GridLength(350 * ScaleFactor);
            grid.ColumnDefinitions.Add(column);

            System.Windows.Controls.TextBlock textBlock;

            // Starts at -1 so that the first row++ in the label loop lands on row 0.
            int row = -1;

            // Single-cell outer grid that carries the page margins and holds the Viewbox. The
            // table itself is never placed on the page directly.
            System.Windows.Controls.Grid container = new Grid();

            container.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

            container.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            System.Windows.Controls.Viewbox viewbox = new Viewbox();

            // Left and top are in page coordinates from the conversions above; right and bottom
            // are the raw arguments.
            container.Margin = new Thickness(leftMargin, topMargin, rightMargin, bottomMargin);

            container.Width = width * widthScale; container.Height = height * heightScale;

            container.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(viewbox, 0);

            Grid.SetColumn(viewbox, 0);

            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            // Fill stretches the bordered table to the container in both directions independently,
            // so its aspect ratio can change.
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;

            // Two friendly numbers per radical number, starting at index (radical - 1) * 2.
            // Radical 1 reads 4 and 8, and radical 9 reads the last pair, 3 and 6.
            short[] friendNumbers = { 4, 8, 7, 9, 6, 9, 1, 8, 3, 9, 3, 9, 2, 6, 1, 4, 3, 6 };

            // Two neutral numbers per radical number with the same (radical - 1) * 2 layout;
            // radical 1 reads 5 and 6.
            short[] neutralNumbers = { 5, 6, 5, 8, 4, 8, 3, 5, 2, 4, 1, 8, 1, 9, 3, 6, 1, 7 };

            // Four numbers per radical number, starting at (radical - 1) * 4, which gives 36
            // entries for radicals 1 to 9. Radical 1 reads 2, 3, 7 and 9.
            short[] enemyNumbers = { 2, 3, 7, 9, 1, 3, 4, 6, 1, 2, 5, 7, 2, 6, 7, 9, 1, 6, 7, 8, 2, 4, 5, 7, 3, 4, 5, 8, 2, 5, 7, 9, 2, 4, 5, 8 };

            // Three slots per radical number indexing otherFavoriteStoneNames, with 99 marking an
            // empty slot. Radical 1 has 0, 1 and 99, so two stones are shown.
            short[] otherStoneIndexes = { 0, 1, 99, 2, 99, 99, 3, 4, 99, 5, 99, 99, 6, 7, 8, 9, 10, 99, 11, 99, 99, 12, 13, 99, 14, 99, 99 };

            // One ready-made string per radical number, read at radical - 1. Radical 1 shows "1,
            // 10, 19, 28".
            string[] luckyDates = new string[] { "1, 10, 19, 28", "2, 11, 20, 29", "3, 12, 21, 30", "4, 13, 22, 31", "5, 14, 23", "6, 15, 24", "7, 16, 25", "8, 17, 26", "9, 18, 27" };

            // Three slots per radical number, indexing WeekdayNames. 9 marks an empty slot.
            short[] luckyDayIndexes = { 0, 1, 9, 1, 0, 5, 2, 5, 4, 0, 1, 6, 4, 3, 5, 5, 4, 2, 0, 1, 9, 6, 0, 1, 2, 3, 5 };

            // Three slots per radical number indexing monthNames; radical 1 reads 0, 3 and 7. No
            // entry equals 9, so the empty-slot test below keeps all three months for every
            // radical.
            short[] luckyMonthIndexes = { 0, 3, 7, 1, 6, 8, 2, 0, 8, 0, 3, 7, 2, 4, 8, 2, 0, 8, 1, 5, 6, 0, 3, 7, 2, 5, 8 };

            short radicalNumber = 1;

            short destinyNumber = 1;

            short extraNumber1 = 1, extraNumber2 = 1, extraNumber3 = 1;

            string extraText1 = string.Empty;

            short nameNumber = 1, extraNumber4 = 1, extraNumber5 = 1;

            string extraText2 = string.Empty;

            string extraText3 = string.Empty;

            // Both arrays start as null and are filled by FillNumerology. The loops below read
            // indexes 0 to 7, so each array must come back with at least eight entries.
            ushort[] luckyNumbers = null;

            short[] favorableNumbers = null;

            LeoCalc.Numerology numerology = new LeoCalc.Numerology();

            // Every result comes back through ref, computed from the active set's DOB and Name.
            // The table uses the radical, destiny and name numbers and the two arrays.
            numerology.FillNumerology(LeoCalc.GlobalFunction.ActiveSet.DOB, LeoCalc.GlobalFunction.ActiveSet.Name, ref radicalNumber, ref destinyNumber, ref nameNumber, ref luckyNumbers, ref favorableNumbers, ref extraNumber1, ref extraText1, ref extraNumber4, ref extraNumber5, ref extraText3, ref extraText2, ref extraNumber2, ref extraNumber3);

            string text = "";

            // The eleven labels for rows 0 to 10, so the expanded resource must contain at least
            // 11 entries.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lNumerologyRadicalNo"), ref Resources);

            // Planet names are read at number - 1, so a number of 1 selects entry 0.
            numerologyPlanetNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumPlanetNm"), ref Resources);

            // Each pass adds one row definition and one column-0 label, eleven in all, which
            // leaves row at 10. The value cells below reuse these rows instead of adding their
            // own.
            for (Byte i = 0; i <= 10; i++)

            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

                row++;

                textBlock = new System.Windows.Controls.TextBlock();

                textBlock.FontSize = LabelFontSize;

                textBlock.FontFamily = Fonts.ThemeFontFamily03;

                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);

                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

                System.Windows.Controls.Grid.SetRow(textBlock, row);

                System.Windows.Controls.Grid.SetColumn(textBlock, 0);

                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                textBlock.Text = DetailTexts[i];

                grid.Children.Add(textBlock);
            }

            // Rewinds to the first row so the column-1 values line up with the labels just placed.
            row = 0;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            // Row 0 shows the name exactly as stored in the active set.
            textBlock.Text = LeoCalc.GlobalFunction.ActiveSet.Name;

            grid.Children.Add(textBlock);

            // Row 1 shows the date of birth, formatted by DateToStr.
            text = LeoCalc.GlobalFunction.ActiveSet.DOB.DateToStr();

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Rows 2, 3 and 4 show the radical, destiny and name numbers in the value font.
            text = radicalNumber.ToString();

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = destinyNumber.ToString();

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = nameNumber.ToString();

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Rows 5 and 6 show the planet for the radical and destiny numbers. Neither index is
            // guarded, so both numbers must be at least 1.
            text = numerologyPlanetNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            // Text cells such as planet names use the body font family and size, while numeric
            // cells use the value font.
            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = numerologyPlanetNames[destinyNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // A name number of 0 or less leaves the planet cell empty rather than reading index
            // -1.
            if (nameNumber > 0)

            {
                text = numerologyPlanetNames[nameNumber - 1];
            }

            else
            {
                text = "";
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Tracks whether the destiny number already appears among the friend numbers, so it is
            // not listed twice.
            bool destinyIncluded = false;

            text = string.Empty;

            // Joins the two friend numbers with ", ". For radical 1, destiny 8 matches the second
            // entry and the text stays "4, 8".
            for (byte i = 0; i <= 1; i++)
            {
                if (friendNumbers[(radicalNumber - 1) * 2 + i] == destinyNumber)
                    destinyIncluded = true;

                text = text + friendNumbers[(radicalNumber - 1) * 2 + i].ToString();

                if (i == 0)

                    text = text + ", ";
            }

            // When destiny is not a friend number it is appended as a third entry: radical 1 with
            // destiny 5 gives "4, 8, 5".
            if (!destinyIncluded)
            {
                text = text + ", ";

                text = text + destinyNumber.ToString();
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = string.Empty;

            // Drops any neutral number equal to destiny. For radical 1 with destiny 5, the 5 is
            // skipped and only "6" remains.
            for (byte i = 0; i <= 1; i++)

                if (neutralNumbers[(radicalNumber - 1) * 2 + i] != destinyNumber)

                {
                    text = text + neutralNumbers[(radicalNumber - 1) * 2 + i].ToString();

                    if (i == 0)

                        text = text + ", ";
                }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = string.Empty;

            // Drops enemy numbers equal to destiny, with ", " following each kept entry except the
            // fourth. For radical 1 with destiny 3, this gives "2, 7, 9".
            for (byte i = 0; i <= 3; i++)

                if (enemyNumbers[(radicalNumber - 1) * 4 + i] != destinyNumber)
                {
                    text = text + enemyNumbers[(radicalNumber - 1) * 4 + i].ToString();

                    if (i < 3)

                        text = text + ", ";
                }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // These name arrays are read at radical - 1 for the favorites rows, except the
            // other-stone names, which are reached through otherStoneIndexes.
            favoriteMetalNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumFavMetalNm"), ref Resources);

            otherFavoriteStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumOtherFavStoneNm"), ref Resources);

            favoriteStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumFavStoneNm"), ref Resources);

            deityNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumGodNm"), ref Resources);

            favoriteColorNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroNumFavColorNm"), ref Resources);

            // Replaces the first label set. Those strings are already copied into their
            // TextBlocks, so overwriting DetailTexts here is harmless.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lNumerologyFavorites"), ref Resources);

            // Continues from row 10, so these eleven labels fill rows 11 to 21 and add their row
            // definitions.
            for (Byte i = 0; i <= 10; i++)

            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

                row++;

                textBlock = new System.Windows.Controls.TextBlock();

                textBlock.FontSize = LabelFontSize;

                textBlock.FontFamily = Fonts.ThemeFontFamily03;

                textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);

                textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

                Grid.SetRow(textBlock, row);

                Grid.SetColumn(textBlock, 0);

                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                textBlock.Margin = new Thickness(labelIndent, 0, 0, 0); textBlock.Text = DetailTexts[i];
                grid.Children.Add(textBlock);
            }

            text = "";

            // Joins the first eight lucky numbers with bare commas and no spaces. Any entries past
            // index 7 are ignored.
            for (Byte i = 0; i <= 7; i++)

            {
                text = text + System.Convert.ToString(System.Math.Abs(luckyNumbers[i]));
                if (i < 7)

                    text = text + ",";
            }

            // Set directly to 11, the first favorites row, because the label loop left row at 21.
            row = 11;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = "";

            // Favorable numbers use the same eight-entry, comma-only format as the lucky numbers,
            // on row 12.
            for (Byte i = 0; i <= 7; i++)

            {
                text = text + favorableNumbers[i].ToString();

                if (i < 7)

                    text = text + ",";
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = "";

            // A weekday name is written for each filled slot, and the separator plus a space is
            // written only when the next slot is filled, so empty slots leave no trailing
            // separator. Radical 1 reads 0, 1 and 9 and shows two day names.
            for (Byte i = 0; i <= 2; i++)

            {
                if (luckyDayIndexes[(radicalNumber - 1) * 3 + i] != 9)

                    text = text + WeekdayNames[(byte)luckyDayIndexes[(radicalNumber - 1) * 3 + i]];
                if (i < 2 && luckyDayIndexes[(radicalNumber - 1) * 3 + i + 1] != 9)

                    text = text + Separator + " ";
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = string.Empty;

            // Same slot scheme as the weekdays, using monthNames. Radical 2 reads 1, 6 and 8 and
            // shows three month names.
            for (Byte i = 0; i <= 2; i++)

            {
                if (luckyMonthIndexes[(radicalNumber - 1) * 3 + i] != 9)

                    text = text + monthNames[(byte)luckyMonthIndexes[(radicalNumber - 1) * 3 + i]];
                if (i < 2 && luckyMonthIndexes[(radicalNumber - 1) * 3 + i + 1] != 9)

                    text = text + Separator + " ";
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Row 15 shows the fixed date list for the radical number.
            text = luckyDates[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = ValueFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily21;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Row 16 shows the main favorite stone.
            text = favoriteStoneNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = string.Empty;

            // Joins the other stones with Separator alone, without the space the day and month
            // rows add. Radical 2 reads 2, 99 and 99, so only otherFavoriteStoneNames[2] appears.
            for (Byte i = 0; i <= 2; i++)

            {
                if (otherStoneIndexes[(radicalNumber - 1) * 3 + i] != 99)

                    text = text + otherFavoriteStoneNames[otherStoneIndexes[(radicalNumber - 1) * 3 + i]];
                if (i < 2 && otherStoneIndexes[(radicalNumber - 1) * 3 + i + 1] != 99)

                    text = text + Separator;
            }

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Rows 18 to 20 show the deity, metal and color names for the radical number, each
            // read at radical - 1.
            text = deityNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = favoriteMetalNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            text = favoriteColorNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Row 21 reads the DashaTypeNames field, also at radical - 1.
            text = DashaTypeNames[radicalNumber - 1];

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // Row 22 is added outside the loops, for the single yantra line.
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

            row += 1;

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = LabelFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily03;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 0);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            // The label is the third entry of the expanded NumerologyOptNm resource.
            textBlock.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("NumerologyOptNm"), ref Resources)[2];

            grid.Children.Add(textBlock);

            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lNumerologyYantra"), ref Resources);

            // planetNames is indexed by the radical number itself, not radical - 1 as the other
            // lookups are. It therefore needs at least ten entries for radical 9.
            text = planetNames[radicalNumber] + " " + DetailTexts[0];

            // This value cell shares row 22 with the label above, so row is not advanced again.
            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = bodyFontSize;

            textBlock.FontFamily = Fonts.ThemeFontFamily05;

            textBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);

            textBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

            textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

            Grid.SetRow(textBlock, row);

            Grid.SetColumn(textBlock, 1);

            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

            textBlock.Text = text;

            grid.Children.Add(textBlock);

            // The border always wraps the grid; ShowBorder only decides whether it gets a visible
            // edge, a color and rounded corners.
            System.Windows.Controls.Border border = new System.Windows.Controls.Border();

            if (ShowBorder)
            {
                border.BorderThickness = new Thickness(1, 1, 1, 1);

                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);

                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            int valueColumn = 1;

            // Receives row + 1, which is 23, the row count. AddDividers below receives the last
            // row index, 22, and the column count, 2. Both calls run after every cell has been
            // placed.
            AddColumnLines(ref grid, 0, row + 1, valueColumn);

            AddDividers(ref grid, 0, valueColumn + 1, row);

            // Builds the nesting from the inside out: grid in border, border in Viewbox, Viewbox
            // in container, and container on the page.
            border.Child = grid;

            viewbox.Child = border;

            container.Children.Add(viewbox);

            fixedPage.Children.Add(container);

        }
    }
}
