/*
 * Builds WPF print sections for Sade Sati data and places them on fixedPage. RenderSadeSatiTable
 * and RenderSadeSatiDetails follow the same path: compute a scaled layout from the given bounds,
 * derive font sizes from shared base sizes and a capped scale, then fill a Grid row by row with
 * TextBlocks. The text comes from expanded resource string arrays and from LeoCalc.Remedies
 * results. The grid is then optionally wrapped in a decorated Border and put in a Viewbox inside a
 * positioned container Grid. Both methods overwrite the shared fields columnHeaders, DetailTexts
 * and the font size fields on every call, while RenderSadeSatiPeriod only draws a heading through
 * DrawCenteredHeading.
 */
using System;
using System.Text;
using System.Drawing;
using System.Printing;
using System.Data;
using System.Windows;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public partial class LeoPrint
    {
        /// <summary>
        /// Draws three cycle sections and a summary section into a four-column grid, all from the
        /// DataTable returned by CallFillSadeSati. Only DataTable rows 1 to 5 are read, never row
        /// 0, so that table must hold at least six rows or the row indexing throws.
        /// </summary>
        void RenderSadeSatiTable(double left, double right, double top, double bottom, double width, double height)
        {
            // When ActiveSet.BCFlag is set the method returns before building anything, so nothing
            // is added to fixedPage for this section.
            if ((LeoCalc.GlobalFunction.ActiveSet.BCFlag))
            {
                return;
            }
            // Only left and top are converted to page coordinates below; right and bottom are
            // copied and used as raw margins.
            double marginLeft = left;
            double marginRight = right;
            double marginBottom = bottom;
            // BaseOffset is zeroed and ComputeScaledLayout runs before ToPageX, ToPageY and
            // ScaleFactor are read, keeping this order for the values below.
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageX = ToPageX(marginLeft);
            double pageY = ToPageY(top);
            // The font scale is ScaleFactor capped at MaxScale, but the column widths further down
            // use the uncapped ScaleFactor, so on large pages the columns keep growing after the
            // fonts stop.
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) { scale = MaxScale; }
            Grid table = new Grid();
            // Entries 0 to 2 of titles head the three cycle sections and entries 3 to 5 head the
            // summary columns, so the expanded template needs at least six entries.
            string[] titles = AppSettings.ExpandResourceTemplate(Resources.GetString("tSadesati"), ref Resources);
            // Only columnHeaders[3], the summary section title, is read in this method;
            // columnHeaders and DetailTexts are shared fields replaced on each call.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("SadeSatiOptNm"), ref Resources);
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lSadesati"), ref Resources);
            // Each size is (base + Padding) * scale truncated to int; for example, a sum of 12 at
            // scale 0.7 gives 8.4, which truncates to 8.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * scale);
            LabelFontSize = (int)((labelBaseSize + Padding) * scale);
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            ValueFontSize = (int)((valueBaseSize + Padding) * scale);
            // Below 10, the body, title and value sizes are pinned to fixed values, with value 8
            // when LayoutMode is nonzero and 10 otherwise; in the example above 8 becomes 10.
            // Label and header sizes are left unclamped here.
            if (bodyFontSize < 10)
            {
                bodyFontSize = 10;
                TitleFontSize = 12;
                if (LayoutMode != 0)
                {
                    ValueFontSize = 8;
                }
                else
                {
                    ValueFontSize = 10;
                }
            }
            else if (bodyFontSize > 26)
            {
                // Above 26 the same three sizes are pinned to the upper set, with the value size
                // again chosen by LayoutMode.
                bodyFontSize = 26;
                TitleFontSize = 30;
                if (LayoutMode != 0)
                {
                    ValueFontSize = 24;
                }
                else
                {
                    ValueFontSize = 26;
                }
            }
            // The table is sized to the scaled bounds, though the Fill Viewbox below stretches it
            // to the container in any case.
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // Four equal columns of 160 * ScaleFactor: one label column and three date range
            // columns. The summary rows later span pairs of these columns.
            ColumnDefinition Col = new ColumnDefinition();
            Col.Width = new GridLength(160 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            Col = new ColumnDefinition();
            Col.Width = new GridLength(160 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            Col = new ColumnDefinition();
            Col.Width = new GridLength(160 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            Col = new ColumnDefinition();
            Col.Width = new GridLength(160 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            TextBlock txt;
            // CRw holds the index of the last added row. It starts at -1 so the first increment
            // yields row 0, and each cell is placed at CRw right after its row is added.
            int CRw = -1;
            // GridCnt is a one-cell container positioned on the page, and the table sits in a
            // Viewbox in that single cell.
            Grid GridCnt = new Grid();
            GridCnt.RowDefinitions.Add(new RowDefinition());
            GridCnt.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox ViewCon = new Viewbox();
            // Fill scales the table to the container's width and height independently, so its
            // aspect ratio can change; the details method uses Uniform instead.
            ViewCon.Stretch = System.Windows.Media.Stretch.Fill;
            GridCnt.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            GridCnt.Width = width * widthScale;
            GridCnt.Height = height * heightScale;
            GridCnt.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;            
            System.Windows.Controls.Grid.SetRow(ViewCon, 0);
            System.Windows.Controls.Grid.SetColumn(ViewCon, 0);
            // Rows 1 to 5 of this DataTable drive both the cycle sections and the summary. Its
            // columns are a roman prefix plus CycleFromDate or CycleToDate with an optional suffix
            // 1 or 2, plus TypeOfSadesati, Result and Area.
            LeoCalc.Remedies remedies = new LeoCalc.Remedies();
            DataTable dtsade = remedies.CallFillSadeSati();
            // These four strings are reused across passes and reassigned on every row before they
            // are read.
            string StrRow = "";
            string strfrmto = "";
            string strfrmto1 = "";
            string strfrmto2 = "";
            // One pass per cycle, in which StrRow becomes I, II or III and selects that cycle's
            // columns, for example IICycleFromDate on the second pass. Each pass adds seven rows:
            // two for the spanning title and five detail rows.
            for (int i = 0; i <= 2; i++)
            {
                if (i == 0)
                {
                    StrRow = "I";
                }
                else if (i == 1)
                {
                    StrRow = "II";
                }
                else
                {
                    StrRow = "III";
                }                
                // Two rows are added first, and the title is placed at CRw - 1 with a row span of
                // 2 so it covers both.
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = TitleFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily06;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
                System.Windows.Controls.Grid.SetRow(txt, CRw - 1);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                System.Windows.Controls.Grid.SetColumnSpan(txt, 4);
                System.Windows.Controls.Grid.SetRowSpan(txt, 2);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                txt.Text = titles[i];
                table.Children.Add(txt);
                // j runs from 1 to 5 and indexes DataTable rows directly, so DataTable row 0 is
                // skipped.
                for (int j = 1; j <= 5; j++)
                {
                    table.RowDefinitions.Add(new RowDefinition());                    
                    CRw++;
                    txt = new System.Windows.Controls.TextBlock();
                    txt.FontSize = LabelFontSize;
                    txt.FontFamily = Fonts.ThemeFontFamily03;
                    txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                    txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                    System.Windows.Controls.Grid.SetRow(txt, CRw);
                    System.Windows.Controls.Grid.SetColumn(txt, 0);                    
                    txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    // TypeOfSadesati is one-based: a value of 2 selects DetailTexts[1], while a
                    // value of 0 would give index -1 and throw.
                    txt.Text = DetailTexts[(System.Convert.ToInt32(dtsade.Rows[j]["TypeOfSadesati"]) - 1)];
                    table.Children.Add(txt);
                    // A cycle splits into up to three date ranges. If CycleToDate1 reads "0", the
                    // whole From-To span goes in the first column and the other two get dashes. If
                    // only CycleToDate2 reads "0", the ranges are From-To1 and From1-To; otherwise
                    // they are From-To1, From1-To2 and From2-To. The test compares string forms,
                    // so only a value whose ToString is exactly "0" counts as absent.
                    if (dtsade.Rows[j][StrRow + "CycleToDate1"].ToString() == "0")
                    {
                        strfrmto = dtsade.Rows[j][StrRow + "CycleFromDate"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate"].ToString();
                        strfrmto1 = "--------------------------";
                        strfrmto2 = "--------------------------";
                    }
                    else if (dtsade.Rows[j][StrRow + "CycleToDate2"].ToString() == "0")
                    {
                        strfrmto = dtsade.Rows[j][StrRow + "CycleFromDate"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate1"].ToString();
                        strfrmto1 = dtsade.Rows[j][StrRow + "CycleFromDate1"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate"].ToString();
                        strfrmto2 = "--------------------------";
                    }
                    else
                    {
                        strfrmto = dtsade.Rows[j][StrRow + "CycleFromDate"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate1"].ToString();
                        strfrmto1 = dtsade.Rows[j][StrRow + "CycleFromDate1"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate2"].ToString();
                        strfrmto2 = dtsade.Rows[j][StrRow + "CycleFromDate2"].ToString() + "-" + dtsade.Rows[j][StrRow + "CycleToDate"].ToString();
                    }
                    // The three range strings fill columns 1, 2 and 3 of the current row with
                    // identical value styling.
                    txt = new System.Windows.Controls.TextBlock();  
                    txt.FontSize = ValueFontSize;
                    txt.FontFamily = Fonts.ThemeFontFamily21;
                    txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle21);
                    txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle21);
                    System.Windows.Controls.Grid.SetRow(txt, CRw);
                    System.Windows.Controls.Grid.SetColumn(txt, 1);
                    txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    txt.Text = strfrmto;
                    table.Children.Add(txt);
                    txt = new System.Windows.Controls.TextBlock();
                    txt.FontSize = ValueFontSize;
                    txt.FontFamily = Fonts.ThemeFontFamily21;
                    txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle21);
                    txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle21);
                    System.Windows.Controls.Grid.SetRow(txt, CRw);
                    System.Windows.Controls.Grid.SetColumn(txt, 2);
                    txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    txt.Text = strfrmto1;
                    table.Children.Add(txt);
                    txt = new System.Windows.Controls.TextBlock();
                    txt.FontSize = ValueFontSize;
                    txt.FontFamily = Fonts.ThemeFontFamily21;
                    txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle21);
                    txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle21);
                    System.Windows.Controls.Grid.SetRow(txt, CRw);
                    System.Windows.Controls.Grid.SetColumn(txt, 3);
                    txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    txt.Text = strfrmto2;
                    table.Children.Add(txt);
                }
            }
            // The summary follows the third cycle with two rows for a spanning title from
            // columnHeaders[3], one header row and five data rows. CRw goes from 20 to 28 here,
            // giving 29 rows in all.
            table.RowDefinitions.Add(new RowDefinition());
            CRw++;
            table.RowDefinitions.Add(new RowDefinition());
            CRw++;
            txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = TitleFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily06;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            System.Windows.Controls.Grid.SetRow(txt, CRw - 1);
            System.Windows.Controls.Grid.SetColumn(txt, 0);
            System.Windows.Controls.Grid.SetColumnSpan(txt, 4);
            System.Windows.Controls.Grid.SetRowSpan(txt, 2);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            txt.Text = columnHeaders[3];
            table.Children.Add(txt);
            // Header row: titles[3] sits in column 0, titles[4] spans columns 1-2 centred, and
            // titles[5] spans columns 2-3 right aligned. The two spanning cells share column 2 and
            // are kept apart only by their alignment and margin.
            table.RowDefinitions.Add(new RowDefinition());
            CRw++;
            txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = HeaderFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily08;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            System.Windows.Controls.Grid.SetRow(txt, CRw);
            System.Windows.Controls.Grid.SetColumn(txt, 0);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The 30 unit left indent matches the indent of the summary type labels below.
            txt.Margin = new Thickness(30, 0, 0, 0);
            txt.Text = titles[3];
            table.Children.Add(txt);
            txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = HeaderFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily08;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            System.Windows.Controls.Grid.SetRow(txt, CRw);
            System.Windows.Controls.Grid.SetColumn(txt, 1);
            System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            txt.Text = titles[4];
            table.Children.Add(txt);
            txt = new System.Windows.Controls.TextBlock();
            txt.FontSize = HeaderFontSize;
            txt.FontFamily = Fonts.ThemeFontFamily08;
            txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            System.Windows.Controls.Grid.SetRow(txt, CRw);
            System.Windows.Controls.Grid.SetColumn(txt, 2);
            System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
            txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            // The right margin of rightPadding + 30 is repeated on the area cells so the header
            // and values line up on the right.
            txt.Margin = new Thickness(0, 0, rightPadding + 30, 0);
            txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            txt.Text = titles[5];
            table.Children.Add(txt);
            // Summary rows reuse DataTable rows 1 to 5. The type label spans columns 0-1, the
            // result spans columns 1-2 centred, and the area spans columns 2-3 right aligned.
            for (int k = 1; k <= 5; k++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = LabelFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily03;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                txt.Text = DetailTexts[(System.Convert.ToInt32(dtsade.Rows[k]["TypeOfSadesati"]) - 1)];
                txt.Margin = new Thickness(30, 0, 0, 0);
                table.Children.Add(txt);
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = bodyFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily05;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 1);
                System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // Result is one-based like TypeOfSadesati, so a Result of 3 shows ResultNames[2];
                // Area below follows the same rule for AreaNames.
                txt.Text = ResultNames[System.Convert.ToInt32(dtsade.Rows[k]["Result"])-1];
                table.Children.Add(txt);
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = bodyFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily05;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 2);
                System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                txt.Margin = new Thickness(0, 0, rightPadding + 30, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                txt.Text = AreaNames[System.Convert.ToInt32(dtsade.Rows[k]["Area"])-1];
                table.Children.Add(txt);
            }
            // With ShowBorder the table is wrapped in a rounded Border and decorated. The row
            // numbers passed below are tied to the row layout built above, so they must change
            // whenever the rows per section change.
            if ((ShowBorder == true))
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                int bdryhnh = 3;
                // The listed rows are the second title row and the last detail row of each cycle
                // (1 and 6, 8 and 13, 15 and 20), plus summary title row 22 and header row 23.
                AddVerticalLines(ref table, new int[] {1, 6, 8, 13, 15, 20, 22, 23 }, bdryhnh + 1, 8);
                // Divider and marker calls for each cycle start at its first detail row, 2, 9 and
                // 16, and the divider ranges end at its last detail row, 6, 13 and 20.
                AddDividers(ref table, 2, bdryhnh + 1, 6);
                int iww = 2;
                int[] iwh = { 0, 1, 2 };
                AddMarkers(ref table, iww, iwh, 5);
                AddDividers(ref table, 9, bdryhnh + 1, 13);
                int itww = 9;
                int[] twa = { 0, 1, 2 };
                AddMarkers(ref table, itww, twa, 5);
                AddDividers(ref table, 16, bdryhnh + 1, 20);
                int sda = 16;
                int[] sda1 = { 0, 1, 2 };
                AddMarkers(ref table, sda, sda1, 5);
                // Row 23 is the summary header row, which gets two single marker calls.
                AddMarker(ref table, 23, 1, 6);
                AddMarker(ref table, 23, 2, 6);
                // The last dividers run from summary data row 24 to CRw, which is 28 at this
                // point.
                AddDividers(ref table, 24, bdryhnh + 1, CRw);
                border.Child = table;
                ViewCon.Child = border;
            }
            else
            {
                ViewCon.Child = table;
            }
            // The Viewbox is the container's only child, and appending the container to fixedPage
            // is what puts the section on the page.
            GridCnt.Children.Add(ViewCon);
            fixedPage.Children.Add(GridCnt);
        }

        #region Sadesati Sade Sati
        /// <summary>
        /// Prints entry 0 of the PrnSadesatiPeriod template as a centred heading within the given
        /// bounds; the details method reads entries 1 to 7 of that same template.
        /// </summary>
        private void RenderSadeSatiPeriod(double left, double right, double top, double bottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnSadesatiPeriod"), ref Resources)[0], left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Lays out five Sade Sati periods in a two-column grid from two CallPrintSadesatiCalc
        /// calls. Each period is a block of four rows: a spanning heading, a period-name row, a
        /// date-range row and a result row. An empty spacer row separates blocks.
        /// </summary>
        private void RenderSadeSatiDetails(double left, double right, double top, double bottom, double width, double height)
        {
            // Layout, scale capping and font sizing follow the same order and formulas as the
            // table method.
            double marginLeft = left;
            double marginRight = right;
            double marginBottom = bottom;
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double pageX = ToPageX(marginLeft);
            double pageY = ToPageY(top);
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) { scale = MaxScale; }
            Grid table = new Grid();
            // Entry 4 of tSadesati labels every result row; the table method uses the same entry
            // as a summary column header.
            string sadesatiText = AppSettings.ExpandResourceTemplate(Resources.GetString("tSadesati"), ref Resources)[4];
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("SadeSatiOptNm"), ref Resources);
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lSadesati"), ref Resources);
            // Entries 1 and 2 label the name and date rows, and entries 3 to 7 name the five
            // periods, so the expanded template needs at least eight entries.
            string[] periodTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnSadesatiPeriod"), ref Resources);
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * scale);
            LabelFontSize = (int)((labelBaseSize + Padding) * scale);
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            ValueFontSize = (int)((valueBaseSize + Padding) * scale);
            // The lower clamp sets body 10, headerFontSize 14 and title 12, with the value size
            // chosen by LayoutMode; the upper clamp uses 26, 36 and 30.
            if (bodyFontSize < 10)
            {
                bodyFontSize = 10;
                headerFontSize = 14;
                TitleFontSize = 12;
                if (LayoutMode != 0)
                {
                    ValueFontSize = 8;
                }
                else
                {
                    ValueFontSize = 10;
                }
            }
            else if (bodyFontSize > 26)
            {
                bodyFontSize = 26;
                headerFontSize = 36;
                TitleFontSize = 30;
                if (LayoutMode != 0)
                {
                    ValueFontSize = 24;
                }
                else
                {
                    ValueFontSize = 26;
                }
            }
            table.Width = width * widthScale;
            table.Height = height * heightScale;
            // Two columns of 80 and 320 times ScaleFactor, labels on the left and values on the
            // right, in a one to four width ratio.
            ColumnDefinition Col = new ColumnDefinition();
            Col.Width = new GridLength(80 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            Col = new ColumnDefinition();
            Col.Width = new GridLength(320 * ScaleFactor);
            table.ColumnDefinitions.Add(Col);
            TextBlock txt;
            int CRw = -1;
            Grid GridCnt = new Grid();
            GridCnt.RowDefinitions.Add(new RowDefinition());
            GridCnt.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox ViewCon = new Viewbox();
            // Uniform keeps the table's aspect ratio while fitting the container, unlike the Fill
            // used in the table method.
            ViewCon.Stretch = System.Windows.Media.Stretch.Uniform;
            GridCnt.Margin = new Thickness(pageX, pageY, marginRight, marginBottom);
            GridCnt.Width = width * widthScale;
            GridCnt.Height = height * heightScale;
            GridCnt.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(ViewCon, 0);
            System.Windows.Controls.Grid.SetColumn(ViewCon, 0);
            string[] EndDates, Results, Areas;
            byte[] Sadays, Sadays2;
            string[] StartDates;
            LeoCalc.Remedies remedies = new LeoCalc.Remedies();
            // The call with monthOffset fills the period type indices and the end and start date
            // arrays. The call with 3 fills the arrays read as result and area indices. Each pass
            // reads index i of every array, so each array must hold at least five entries.
            remedies.CallPrintSadesatiCalc((byte)monthOffset, out Sadays, out EndDates, out StartDates);
            remedies.CallPrintSadesatiCalc((byte)3, out Sadays2, out Results, out Areas);
            // Block i uses rows 5i to 5i+3, with spacer row 5i+4 after every block but the last.
            // For example, block 2 uses rows 10 to 13 and spacer 14, and CRw ends at 23.
            for (int i = 0; i < 5; i++)
            {
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = HeaderFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily08;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                System.Windows.Controls.Grid.SetColumnSpan(txt, 2);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                // Sadays values are zero-based indices into DetailTexts, unlike the one-based
                // TypeOfSadesati column in the table method.
                txt.Text = DetailTexts[Sadays[i]];
                table.Children.Add(txt);
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = LabelFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily03;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                txt.Text = periodTexts[1];
                table.Children.Add(txt);
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = bodyFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily05;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 1);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // periodTexts[i + 3] runs from entry 3 for block 0 to entry 7 for block 4.
                txt.Text = periodTexts[i + 3];
                table.Children.Add(txt);
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = LabelFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily03;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                txt.Text = periodTexts[2];
                table.Children.Add(txt);
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = ValueFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily21;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 1);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // The range is shown as start-end, taken from the two date arrays at the same
                // index.
                txt.Text = StartDates[i] + "-" + EndDates[i];
                table.Children.Add(txt);
                table.RowDefinitions.Add(new RowDefinition());
                CRw++;
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = LabelFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily03;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 0);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                txt.Text = sadesatiText;
                table.Children.Add(txt);
                txt = new System.Windows.Controls.TextBlock();
                txt.FontSize = bodyFontSize;
                txt.FontFamily = Fonts.ThemeFontFamily05;
                txt.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                txt.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(txt, CRw);
                System.Windows.Controls.Grid.SetColumn(txt, 1);
                txt.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txt.Margin = new Thickness(labelIndent, 0, 0, 0);
                txt.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                // Results and Areas entries are parsed with Convert.ToInt32, used as zero-based
                // indices and joined by Separator2. A non-numeric entry throws FormatException.
                txt.Text = ResultNames[System.Convert.ToInt32(Results[i])] + Separator2 + AreaNames[System.Convert.ToInt32(Areas[i])];
                table.Children.Add(txt);
                // Skipping the spacer after the last block keeps CRw at 23, which the border row
                // numbers below depend on.
                if (i < 4)
                {
                    table.RowDefinitions.Add(new RowDefinition());
                    CRw++;
                }
            }
            if ((ShowBorder == true))
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                // AddColumnLines calls start at rows 1, 6, 11, 16 and 21, the first row after each
                // block heading. The final range ends at CRw + 1 and so follows the actual row
                // count.
                int bdryhnh = 1;
                AddColumnLines(ref table, 1, 4, bdryhnh);
                AddColumnLines(ref table, 6, 9, bdryhnh);
                AddColumnLines(ref table, 11, 14, bdryhnh);
                AddColumnLines(ref table, 16, 19, bdryhnh);
                AddColumnLines(ref table, 21, CRw + 1, bdryhnh);
                // The listed rows are each block's heading row (0, 5, 10, 15, 20) and the spacer
                // rows between blocks (4, 9, 14, 19).
                AddVerticalLines(ref table, new int[] { 0, 4, 5, 9, 10, 14, 15, 19, 20 }, bdryhnh + 1, 9);
                AddDividers(ref table, 1, bdryhnh + 1, 4);
                AddDividers(ref table, 6, bdryhnh + 1, 9);
                AddDividers(ref table, 11, bdryhnh + 1, 14);
                AddDividers(ref table, 16, bdryhnh + 1, 19);
                // As with the column lines, the last divider range ends at CRw, so it still covers
                // the final block if rows are added to it.
                AddDividers(ref table, 21, bdryhnh + 1, CRw);
                border.Child = table;
                ViewCon.Child = border;
            }
            else
            {
                ViewCon.Child = table;
            }
            // As in the table method, the Viewbox goes into the positioned container, which is
            // then appended to fixedPage.
            GridCnt.Children.Add(ViewCon);
            fixedPage.Children.Add(GridCnt);
        }
        #endregion
    }
}
