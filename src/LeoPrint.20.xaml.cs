/*
 * Builds one printed page for a horary reading. Font sizes are scaled to the page, and a
 * three-column grid is filled with a title, the question, house and planet rows, a header and
 * detail rows from a Horary calculation, then two percentage lines. The grid is wrapped in a
 * border and a stretching Viewbox and added to fixedPage. The field `cnt` is the index of the last
 * grid row added; the helpers that add rows raise it through a ref. Houses and planets are written
 * to the shared LeoCalc.GlobalFunction.ActiveSet before the calculation runs, and are read back
 * from it when the rows are laid out.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Lays out the whole horary page inside a box given in page units. left and top go through
        /// ToPageX and ToPageY, while right and bottom are used as margins exactly as passed in.
        /// </summary>
        void BuildHoraryLayout(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;
            // Runs before the page conversions and before ScaleFactor is read below, so all of
            // those follow this width and height.
            ComputeScaledLayout(width, height);
            double stop = ToPageX(left);
            double stot = ToPageY(top);

            // Text scale is ScaleFactor capped at MaxScale, and every size is truncated to an int.
            // For example, with ScaleFactor 1.4, MaxScale 1.2, a base of 10 and Padding 2, the
            // size is (int)(12 × 1.2) = 14.
            double TitleZoom = ScaleFactor;
            if (ScaleFactor > MaxScale)
                TitleZoom = MaxScale;
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * TitleZoom);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * TitleZoom);
            LabelFontSize = (int)((labelBaseSize + Padding) * TitleZoom);
            TitleFontSize = (int)((baseTitleSize + Padding) * TitleZoom);
            ValueFontSize = (int)((valueBaseSize + Padding) * TitleZoom);
            FooterFontSize = (int)((BaseFontSize + Padding) * TitleZoom);
            BodyFontSize = (int)((BaseFontSize + Padding) * TitleZoom);
            // Any LayoutMode other than 0 takes 3 off the base before scaling, so the percentage
            // values print smaller in those modes.
            if (LayoutMode != 0)
                BodyFontSize = (int)((BaseFontSize - 3 + Padding) * TitleZoom);

            System.Windows.Controls.Grid HeadofPage = new System.Windows.Controls.Grid();
            HeadofPage.Width = width * widthScale;
            HeadofPage.Height = height * heightScale;
            // Column 0 holds labels, column 1 holds values and column 2 holds scores, matching the
            // columns used by Horary_Label, Horary_Value and Horary_Score. All three widths scale
            // with ScaleFactor.
            HeadofPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(170 * ScaleFactor) });
            HeadofPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(300 * ScaleFactor) });
            HeadofPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70 * ScaleFactor) });

            TextBlock txt;
            // Starts at -1 so the first row added gets index 0. Every RowDefinitions.Add below is
            // paired with one increment, which keeps cnt equal to the last row index.
            int cnt = -1;

            System.Windows.Controls.Grid PageHolder = new System.Windows.Controls.Grid();
            PageHolder.RowDefinitions.Add(new RowDefinition());
            PageHolder.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox HPName = new Viewbox();

            PageHolder.Margin = new Thickness(stop, stot, right, bottom);
            PageHolder.Width = width * widthScale;
            PageHolder.Height = height * heightScale;
            PageHolder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(HPName, 0);
            Grid.SetColumn(HPName, 0);

            HPName.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Stretch.Fill scales the bordered grid to fill the Viewbox without keeping its aspect
            // ratio.
            HPName.Stretch = System.Windows.Media.Stretch.Fill;

            // Rows 0 and 1 are both taken by the title, which spans them and all three columns.
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;

            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;

            // Provides the three column header strings read by index 0 to 2 further down.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnHoraryStr"), ref Resources);
            string test = LeoCalc.GlobalFunction.GetTable_Header("Horary", LayoutMode, 0);
            PrintTheme cs = AppSettings.LoadWebThemeStyle();
            txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = TitleFontSize;
            txt.FontFamily = cs.ThemeFontFamily06;
            txt.FontWeight = GetFontWeight(cs.ThemeTextStyle06);
            txt.FontStyle = GetFontStyle(cs.ThemeTextStyle06);
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(txt, 0);
            Grid.SetRowSpan(txt, 2);
            Grid.SetColumn(txt, 0);
            Grid.SetColumnSpan(txt, 3);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Text = test;
            HeadofPage.Children.Add(txt);

            // These writes go to shared state before CallHoraryDetailed is invoked. The house and
            // planet arrays stored here are the ones read back further down to build the house and
            // planet rows and blocks.
            LeoCalc.GlobalFunction.ActiveSet.HoraryCategoryNo = copyCount;
            LeoCalc.GlobalFunction.ActiveSet.HoraryQuestionNo = pagesPerSheet;
            LeoCalc.GlobalFunction.ActiveSet.HoraryQuestion = titleText;
            LeoCalc.GlobalFunction.ActiveSet.HoraryHouse = null;
            LeoCalc.GlobalFunction.ActiveSet.HoraryHouse = backgroundBytes;
            LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet = null;
            LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet = templateBytes;

            Output_Label_DBHoroscope2 = AppSettings.ExpandResourceTemplate(Resources.GetString("DBHorary2"), ref Resources);
            Output_Label_DBHoroscope1 = AppSettings.ExpandResourceTemplate(Resources.GetString("DBHorary1"), ref Resources);

            ushort[] ay1 = new ushort[9];
            ushort[] ay2 = new ushort[9];
            ushort[] ay3 = new ushort[9];
            ushort[] ay4 = new ushort[9];
            ushort[] ay5 = new ushort[9];
            ushort[] ay6 = new ushort[9];
            ushort[] ay7 = new ushort[9];
            ushort[] ay8 = new ushort[9];
            ushort[] ay9 = new ushort[9];
            ushort[] ay10 = new ushort[9];
            ushort[] ay11 = new ushort[9];
            ushort[] ay12 = new ushort[9];
            ushort[] ay13 = new ushort[9];
            ushort[] ay14 = new ushort[9];
            ushort[] ay15 = new ushort[9];
            ushort[] ay16 = new ushort[9];
            ushort[] ay17 = new ushort[9];
            ushort[] ay18 = new ushort[9];
            Double[] Vs = new Double[25];
            double Percentage2 = 0, Percentage1 = 0;
            Horary C = new Horary();
            string HoraryNote;
            // Fills two percentages for the footer, 25 scores in Vs and eighteen code arrays.
            // Vs[0] to Vs[6] go with the general rows, Vs[7] to Vs[18] with three house blocks of
            // four rows, and Vs[19] to Vs[24] with two planet blocks of three rows.
            C.CallHoraryDetailed(out Percentage1, out Percentage2, out Vs, out ay1, out ay2, out ay3, out ay4,
                         out ay5, out ay6, out ay7, out ay8, out ay9, out ay10, out ay11, out ay12, out ay13,
                         out ay14, out ay15, out ay16, out ay17, out ay18, out HoraryNote, LayoutMode);
            byte i;
            string result = "";

            // DetailTexts is read at indices 0 to 14 below, as the labels for the rows and the
            // footer.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lHoraryResult"), ref Resources);

            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            // Row 2 shows the question. Its value spans columns 1 and 2, because this row has no
            // score.
            Horary_Label(HeadofPage, cnt, DetailTexts[0]);
            Horary_Value(HeadofPage, cnt, LeoCalc.GlobalFunction.ActiveSet.HoraryQuestion, 2);

            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            Horary_Label(HeadofPage, cnt, DetailTexts[1]);

            result = "";
            // Shows up to three houses. An entry of 0 means no house, and house numbers are
            // 1-based, so house 1 maps to OUTPUT_HOUSENAME[0].
            for (i = 0; i < 3; i++)
            {
                // The length check lets a house array with fewer than three entries be read
                // without going past its end. For houses {2, 5, 7}, the result is the names at 1,
                // 4 and 6 joined by Separator.
                if (LeoCalc.GlobalFunction.ActiveSet.HoraryHouse.Length > i && LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[i] != 0)
                {
                    result += OUTPUT_HOUSENAME[LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[i] - 1];
                    if (i < 2 && LeoCalc.GlobalFunction.ActiveSet.HoraryHouse.Length > 2)
                        result = result + Separator + " ";
                }
            }
            Horary_Value(HeadofPage, cnt, result, 2);

            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            Horary_Label(HeadofPage, cnt, DetailTexts[2]);

            result = "";
            for (i = 0; i < 2; i++)
            {
                // Planet codes index planetNames2 directly, with no minus 1, unlike the 1-based
                // house numbers above.
                if (LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet.Length > i && LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[i] != 0)
                {
                    result += planetNames2[LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[i]];
                    // A separator follows only the first planet shown, so two planets print as the
                    // first name, Separator, then the second name.
                    if (i == 0)
                        result = result + Separator + " ";
                }
            }
            Horary_Value(HeadofPage, cnt, result, 2);

            // Two rows are added, and the headers are placed at cnt - 1 with a span of 2, so they
            // take rows 5 and 6. The first detail row is therefore 7.
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            for (i = 0; i <= 2; i++)
            {
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = HeaderFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily08;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(txt, cnt - 1);
                Grid.SetColumn(txt, i);
                Grid.SetRowSpan(txt, 2);
                txt.Text = columnHeaders[i];
                HeadofPage.Children.Add(txt);
            }

            // The first detail row shows the sign name from ay1[0], Separator2, the number in
            // ay1[1], and the label picked by ay1[2]. ay1[3] and ay1[4] are reused two rows later
            // as the house and state.
            Horary_Row(HeadofPage, ref cnt, DetailTexts[3],
                SignNames[ay1[0]] + " " + Separator2 + " " + ay1[1].ToString() + " " + Output_Label_DBHoroscope1[ay1[2]], Vs[0]);
            Horary_Row(HeadofPage, ref cnt, DetailTexts[4], Horary_PlanetList(ay2), Vs[1]);
            Horary_Row(HeadofPage, ref cnt, DetailTexts[5], Horary_Placement(ay1[3], ay1[4]), Vs[2]);
            Horary_Row(HeadofPage, ref cnt, DetailTexts[6] + " " + DetailTexts[7], Horary_PlanetList(ay3), Vs[3]);
            // Same pattern as the sign row, but with the nakshatra names. ay4[3] and ay4[4] give
            // the placement in the next row.
            Horary_Row(HeadofPage, ref cnt, DetailTexts[8],
                NakshatraNames[ay4[0]] + " " + Separator2 + " " + ay4[1] + " " + Output_Label_DBHoroscope1[ay4[2]], Vs[4]);
            Horary_Row(HeadofPage, ref cnt, DetailTexts[8], Horary_Placement(ay4[3], ay4[4]), Vs[5]);
            Horary_Row(HeadofPage, ref cnt, DetailTexts[8], Horary_PlanetList(ay5), Vs[6]);

            // Each house block adds four rows and only appears when its house entry is nonzero.
            // Block one reads ay6 to ay8 with Vs[7] to Vs[10].
            if (LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[0] != 0)
            {
                string House = OUTPUT_HOUSENAME[LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[0] - 1];
                Horary_Row(HeadofPage, ref cnt, House + " " + DetailTexts[9], Output_Label_DBHoroscope1[ay6[0]], Vs[7]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[4], Horary_PlanetList(ay7), Vs[8]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10], Horary_Placement(ay6[1], ay6[2]), Vs[9]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10] + " " + DetailTexts[7], Horary_PlanetList(ay8), Vs[10]);
            }

            // Block two reads ay9 to ay11 with Vs[11] to Vs[14]. Its length check keeps a
            // one-entry house array from being indexed at 1.
            if (LeoCalc.GlobalFunction.ActiveSet.HoraryHouse.Length > 1 && LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[1] != 0)
            {
                string House = OUTPUT_HOUSENAME[LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[1] - 1];
                Horary_Row(HeadofPage, ref cnt, House + " " + DetailTexts[9], Output_Label_DBHoroscope1[ay9[0]], Vs[11]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[4], Horary_PlanetList(ay10), Vs[12]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10], Horary_Placement(ay9[1], ay9[2]), Vs[13]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10] + " " + DetailTexts[7], Horary_PlanetList(ay11), Vs[14]);
            }

            // Block three reads ay12 to ay14 with Vs[15] to Vs[18].
            if (LeoCalc.GlobalFunction.ActiveSet.HoraryHouse.Length > 2 && LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[2] != 0)
            {
                string House = OUTPUT_HOUSENAME[LeoCalc.GlobalFunction.ActiveSet.HoraryHouse[2] - 1];
                Horary_Row(HeadofPage, ref cnt, House + " " + DetailTexts[9], Output_Label_DBHoroscope1[ay12[0]], Vs[15]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[4], Horary_PlanetList(ay13), Vs[16]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10], Horary_Placement(ay12[1], ay12[2]), Vs[17]);
                Horary_Row(HeadofPage, ref cnt, DetailTexts[10] + " " + DetailTexts[7], Horary_PlanetList(ay14), Vs[18]);
            }

            // Each planet block adds three rows, with its state, placement and planet list
            // labelled by the planet's name. This one reads ay15 and ay16 with Vs[19] to Vs[21].
            if (LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[0] != 0)
            {
                string Planet = planetNames2[LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[0]];
                Horary_Row(HeadofPage, ref cnt, Planet + " " + DetailTexts[11], Output_Label_DBHoroscope1[ay15[0]], Vs[19]);
                Horary_Row(HeadofPage, ref cnt, Planet, Horary_Placement(ay15[1], ay15[2]), Vs[20]);
                Horary_Row(HeadofPage, ref cnt, Planet + " " + DetailTexts[7], Horary_PlanetList(ay16), Vs[21]);
            }

            // The second planet block reads ay17 and ay18 with Vs[22] to Vs[24].
            if (LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet.Length > 1 && LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[1] != 0)
            {
                string Planet = planetNames2[LeoCalc.GlobalFunction.ActiveSet.HoraryPlanet[1]];
                Horary_Row(HeadofPage, ref cnt, Planet + " " + DetailTexts[11], Output_Label_DBHoroscope1[ay17[0]], Vs[22]);
                Horary_Row(HeadofPage, ref cnt, Planet, Horary_Placement(ay17[1], ay17[2]), Vs[23]);
                Horary_Row(HeadofPage, ref cnt, Planet + " " + DetailTexts[7], Horary_PlanetList(ay18), Vs[24]);
            }

            // Two rows are added, and the first percentage line goes on the second of them. The
            // row between the last detail row and the footer stays empty.
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;

            txt = new System.Windows.Controls.TextBlock();
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Grid.SetRow(txt, cnt);
            Grid.SetColumn(txt, 0);
            Grid.SetColumnSpan(txt, 3);
            Run f1 = new System.Windows.Documents.Run();
            f1.FontFamily = Fonts.ThemeFontFamily01;
            f1.Text = DetailTexts[12] + " " + DetailTexts[13];
            f1.FontSize = FooterFontSize;
            f1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            txt.Inlines.Add(f1);
            f1 = new System.Windows.Documents.Run();
            f1.FontFamily = Fonts.ThemeFontFamily21;
            // F2 always gives two decimals, so 12.5 prints as "12.50". The decimal mark follows
            // the current culture.
            f1.Text = ": " + string.Format("{0:F2}", Percentage1) + "%";
            f1.FontSize = BodyFontSize;
            f1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            txt.Inlines.Add(f1);
            HeadofPage.Children.Add(txt);

            // The second percentage line goes on its own new row, which is the last row of the
            // grid.
            HeadofPage.RowDefinitions.Add(new RowDefinition());
            cnt++;
            txt = new System.Windows.Controls.TextBlock();
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Grid.SetRow(txt, cnt);
            Grid.SetColumn(txt, 0);
            Grid.SetColumnSpan(txt, 3);
            f1 = new System.Windows.Documents.Run();
            f1.FontFamily = Fonts.ThemeFontFamily01;
            f1.Text = DetailTexts[12] + " " + DetailTexts[14];
            f1.FontSize = FooterFontSize;
            f1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            txt.Inlines.Add(f1);
            f1 = new System.Windows.Documents.Run();
            f1.FontFamily = Fonts.ThemeFontFamily21;
            f1.Text = ": " + string.Format("{0:F2}", Percentage2) + "%";
            f1.FontSize = BodyFontSize;
            f1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            txt.Inlines.Add(f1);
            HeadofPage.Children.Add(txt);

            Border Border1 = new System.Windows.Controls.Border();
            // The Border is created either way, so the nesting below stays the same. Without
            // ShowBorder it has no thickness or brush.
            if (ShowBorder == true)
            {
                Border1.BorderThickness = new Thickness(1, 1, 1, 1);
                Border1.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                Border1.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            int MaxCol = 2;
            // Rows 1, 4 and 6 are fixed: the end of the title, the planet row and the second
            // header row. The last two follow cnt, so the lines move with the number of blocks
            // shown. With no house or planet blocks cnt ends at 16, giving 14 and 15. With all
            // five blocks it ends at 34, giving 32 and 33.
            int[] LineRows = new int[] { 1, 4, 6, cnt - 2, cnt - 1 };
            AddVerticalLines(ref HeadofPage, LineRows, MaxCol + 1, 5);
            int MarkCol = 2;
            // A new int[1] holds a single 0, so the marker call receives row index 0.
            int[] MarkRows = new int[1];
            AddMarkers(ref HeadofPage, MarkCol, MarkRows, 3);
            // Passes row 5, where the column headers start, and cnt - 1, which is the row of the
            // first percentage line.
            AddColumnLines(ref HeadofPage, 5, cnt - 1, MaxCol);
            // 2 and 4 are the rows of the question and the planets. 7 is the first detail row, and
            // cnt - 2 is the empty row before the footer.
            AddDividers(ref HeadofPage, 2, MaxCol + 1, 4);
            AddDividers(ref HeadofPage, 7, MaxCol + 1, cnt - 2);
            // The nesting order is grid, then border, then Viewbox, then PageHolder, and only
            // PageHolder is added to fixedPage.
            Border1.Child = HeadofPage;
            HPName.Child = Border1;
            PageHolder.Children.Add(HPName);
            fixedPage.Children.Add(PageHolder);
        }

        /// <summary>
        /// Adds a row and then raises the caller's counter through ref, so label, value and score
        /// all land on the new last row. Here the value spans only column 1, leaving column 2 for
        /// the score.
        /// </summary>
        void Horary_Row(System.Windows.Controls.Grid page, ref int row, string label, string value, double score)
        {
            page.RowDefinitions.Add(new RowDefinition());
            row++;
            Horary_Label(page, row, label);
            Horary_Value(page, row, value, 1);
            Horary_Score(page, row, score);
        }

        /// <summary>
        /// Places label text in column 0, with the label font and labelIndent as its left margin.
        /// </summary>
        void Horary_Label(System.Windows.Controls.Grid page, int row, string text)
        {
            TextBlock txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = LabelFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily03;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(txt, row);
            Grid.SetColumn(txt, 0);
            txt.Text = text;
            page.Children.Add(txt);
        }

        /// <summary>
        /// Puts TimeSeparator and a space in front of the text. The font size comes from
        /// bodyFontSize, which BuildHoraryLayout sets from BaseBodyFontSize, not from the
        /// separately computed BodyFontSize.
        /// </summary>
        void Horary_Value(System.Windows.Controls.Grid page, int row, string text, int columnSpan)
        {
            TextBlock txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = bodyFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily05;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(txt, row);
            Grid.SetColumn(txt, 1);
            Grid.SetColumnSpan(txt, columnSpan);
            txt.Text = TimeSeparator + " " + text;
            page.Children.Add(txt);
        }

        /// <summary>
        /// Prints a score in column 2 with two decimals, so 3 prints as "3.00".
        /// </summary>
        void Horary_Score(System.Windows.Controls.Grid page, int row, double score)
        {
            TextBlock txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = ValueFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily21;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(txt, row);
            Grid.SetColumn(txt, 2);
            txt.Text = string.Format("{0:F2}", score);
            page.Children.Add(txt);
        }

        /// <summary>
        /// Joins a zero-terminated list of planet codes with Separator. {4, 7, 0, ...} gives the
        /// names for 4 and 7 with one separator between them. A leading 0 gives
        /// Output_Label_DBHoroscope1[3] instead.
        /// </summary>
        string Horary_PlanetList(ushort[] planets)
        {
            string result = "";
            for (byte i = 0; i < 9; i++)
            {
                // Only a 0 in the first slot gives the fallback label. A 0 anywhere later just
                // ends the list.
                if (i == 0 && planets[i] == 0)
                {
                    result += Output_Label_DBHoroscope1[3];
                    break;
                }
                // Codes index planetNames2 directly, the same way as the selected planets above.
                result += planetNames2[planets[i]];
                // The next entry is checked before the separator is appended, so the joined text
                // never ends with a separator.
                if (planets[i + 1] == 0)
                    break;
                result = result + Separator + " ";
            }
            return result;
        }

        /// <summary>
        /// House is 1-based into OUTPUT_HOUSENAME. State indexes Output_Label_DBHoroscope2, and
        /// Output_Label_DBHoroscope2[9] is the word between the two. House 3 with state 2 gives
        /// OUTPUT_HOUSENAME[2], Output_Label_DBHoroscope2[9], Output_Label_DBHoroscope2[2].
        /// </summary>
        string Horary_Placement(ushort house, ushort state)
        {
            string result = "";
            // Only layout modes 0, 4, 5, 6, 11 and 12 put "In " in front. In any other mode the
            // text starts with the house name.
            if (LayoutMode == 0 || LayoutMode == 4 || LayoutMode == 5 || LayoutMode == 6 || LayoutMode == 11 || LayoutMode == 12)
                result += "In ";
            return result + OUTPUT_HOUSENAME[house - 1] + " " + Output_Label_DBHoroscope2[9] + " " + Output_Label_DBHoroscope2[state];
        }
    }
}
