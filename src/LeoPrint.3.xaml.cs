/*
 * Renders report sections onto fixedPage for printing: a table of dasha remedies and the Sade Sati
 * and remedies headings and text. DrawGemsTable asks LeoCalc for dasha and remedy results and
 * turns them into rows of TextBlocks in a WPF Grid. It places that grid inside a Border and a
 * Viewbox before adding it to fixedPage. The two Sade Sati methods read one resource text, split
 * it into CRLF lines and replace any <Shloka(n)> line with cleaned shloka text. They lay the other
 * lines into currentTextBlock through FitTextLines and TextLayout.AppendFittedText; one starts new
 * pages for text that does not fit, and the other changes CursorLine until the text fits one
 * block. These methods share instance state such as CursorLine, overflowState, blankLineCount,
 * currentTextBlock, TextPanel and ContentPanel, and both remedy methods leave CursorLine at 22
 * when they return.
 */
using System;
using System.Resources;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Management;
using System.Windows.Xps.Serialization;
using System.Data;
using System.Printing;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds a four-column grid with one block of seven rows for each value of loopC from 6 to
        /// 9, and an empty spacer row between blocks. Row labels go in column 0 and LeoCalc results
        /// fill columns 1 to 3. The grid is then wrapped and added to fixedPage.
        /// </summary>
        private void DrawGemsTable(double mLeft, double mRight, double mTop, double mBottom, double pageWidth, double pageHeight)
        {
            double Left = mLeft, Top = mTop;
            double Right = mRight;
            double Bottom = mBottom;
            BaseOffset = 0;

            // Called before ToPageX, ToPageY and ScaleFactor are read below, so those reads come
            // after the layout for this page size is computed.
            ComputeScaledLayout(pageWidth, pageHeight);

            double pageLeft = ToPageX(Left);
            double pageTop = ToPageY(Top);
            // Caps the scale used for fonts at MaxScale. For example, with ScaleFactor 1.5 and
            // MaxScale 1.2 the fonts use 1.2, while the column widths below still use the uncapped
            // 1.5.
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                scale = MaxScale;
            }
            // The int cast truncates. For example, a base size of 10 plus a Padding of 2, scaled
            // by 1.2, gives 14.4, which becomes 14.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * scale);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * scale);
            LabelFontSize = (int)((labelBaseSize + Padding) * scale);
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            ValueFontSize = (int)((valueBaseSize + Padding) * scale);

            // Ten header slots: slot 0 comes from the first entry of the GemsOptNm resource list,
            // and slots 1 to 9 are filled with planet names by the loop below.
            columnHeaders = new string[10];
            Grid gridLayoutContainer = new Grid();

            columnHeaders[0] = AppSettings.ExpandResourceTemplate(Resources.GetString("GemsOptNm"), ref Resources)[0];

            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lFavourableGems"), ref Resources);

            FavStoneNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);


            // The inner grid takes its size from the page size multiplied by widthScale and
            // heightScale. The outer grid at the same size below uses the same products.
            gridLayoutContainer.Width = pageWidth * widthScale;
            gridLayoutContainer.Height = pageHeight * heightScale;


            // Column widths are 70, 100, 100 and 100 multiplied by ScaleFactor. With ScaleFactor
            // 1.5 that gives 105, 150, 150 and 150. Every cell below targets one of these four
            // columns, or columns 1 to 3 through a column span.
            ColumnDefinition cdCol = new ColumnDefinition();
            cdCol.Width = new GridLength(70 * ScaleFactor);
            gridLayoutContainer.ColumnDefinitions.Add(cdCol);
            cdCol = new ColumnDefinition();
            cdCol.Width = new GridLength(100 * ScaleFactor);
            gridLayoutContainer.ColumnDefinitions.Add(cdCol);
            cdCol = new ColumnDefinition();
            cdCol.Width = new GridLength(100 * ScaleFactor);
            gridLayoutContainer.ColumnDefinitions.Add(cdCol);
            cdCol = new ColumnDefinition();
            cdCol.Width = new GridLength(100 * ScaleFactor);
            gridLayoutContainer.ColumnDefinitions.Add(cdCol);

            TextBlock tbxGemDT;
            // Starts at -1 because every RowDefinition added below is paired with an increment.
            // The first row is therefore row 0, and currentRow always indexes the last row added.
            int currentRow = -1;

            // overall grid
            Grid grdCntrContent = new Grid();
            // First lay down Grid structure
            grdCntrContent.RowDefinitions.Add(new RowDefinition());
            grdCntrContent.ColumnDefinitions.Add(new ColumnDefinition());

            // This Viewbox holds the bordered table. Its Stretch is set to Fill further down,
            // which replaces the Uniform setting made here.
            Viewbox vbxAllContent = new Viewbox();
            vbxAllContent.Stretch = Stretch.Uniform;

            // now set the grid square away from physical borders
            grdCntrContent.Margin = new Thickness(pageLeft, pageTop, Right, Bottom);

            grdCntrContent.Width = pageWidth * widthScale;
            grdCntrContent.Height = pageHeight * heightScale;
            grdCntrContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(vbxAllContent, 0);
            Grid.SetColumn(vbxAllContent, 0);
            vbxAllContent.HorizontalAlignment = HorizontalAlignment.Left;
            vbxAllContent.Stretch = Stretch.Fill;


            dashaCalculator = new LeoCalc.Dashas();

            double[] arrdblDasaBalances;
            // sngCurAyan is an index into arrdblDasaBalances. It starts at 21 and advances by 2 on
            // each pass of the loop below.
            int dblTotalBalance = 0; var sngCurAyan = 21;
            dashaCalculator.CallDashaCalc(0, 0, 1, 0, out arrdblDasaBalances, out dblTotalBalance);
            // Reads every other entry of arrdblDasaBalances and uses it as an index into
            // planetNames. For example, pass 1 reads index 21, pass 2 reads index 23, and pass 9
            // reads index 37. Each value is cast to int before it is used as an index.
            for (int dsltrx = 1; dsltrx <= 9; dsltrx++)
            {
                columnHeaders[dsltrx] = planetNames[(int)arrdblDasaBalances[sngCurAyan]];
                sngCurAyan = sngCurAyan + 2;
            }

            string[] tmpremdashaSpan = new string[10];
            Byte dasaperiodno;
            byte[] rempla_no_dasa;
            string[] strarray_decent_planet;
            byte rempla_no_antordsa;
            string strdascaren;
            byte intdasclousav;
            byte[] remplanosubenddasa;
            byte[] remplsubperflg_dasa;

            LeoCalc.Remedies remAsSL = new LeoCalc.Remedies();
            byte[][] tmpStoneCombo;
            remAsSL.DashaGems(out tmpStoneCombo);

            // These resource lists supply the row labels and the names that the calculated indexes
            // select in rows 5 and 6.
            string[] arrDastaPrintTitles = AppSettings.ExpandResourceTemplate(Resources.GetString("tPrintDashaRemedies"), ref Resources);
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lRemDashaPlanets"), ref Resources);

            CerealNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstCerealsNm"), ref Resources);
            LiquidNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstLiquidsNm"), ref Resources);
            ItemNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstItemNm"), ref Resources);

            string[] strarrhdr;

            // Joins the print titles and the DetailTexts list into one array, titles first. Row
            // RowCount takes its label from entry RowCount, so the seven labels are the first
            // seven entries of this combined list.
            string[] tmpMergedArray = new string[arrDastaPrintTitles.Length + DetailTexts.Length];
            Array.Copy(arrDastaPrintTitles, tmpMergedArray, arrDastaPrintTitles.Length);
            Array.Copy(DetailTexts, 0, tmpMergedArray, arrDastaPrintTitles.Length, DetailTexts.Length);

            string strReportStreamDT = "";


            // Four passes, with loopC cast to byte for CallDashaRemediesCalc. Each call refills
            // all its out values, so every block shows only the results of its own call.
            for (int loopC = 6; loopC <= 9; loopC++)
            {

                remAsSL.CallDashaRemediesCalc((byte)loopC, out dasaperiodno, out tmpremdashaSpan, out rempla_no_dasa,
                                              out strarray_decent_planet, out rempla_no_antordsa, out strdascaren,
                                              out intdasclousav, out remplanosubenddasa, out remplsubperflg_dasa);

                // Nine weekday labels: entries 0 to 6 of WeekdayNames, then entry 6 again and
                // entry 2 again. Row 4 indexes this array with intdasclousav, so that value has to
                // lie between 0 and 8.
                strarrhdr = new string[9];
                byte planetQty, resultCounter;
                for (planetQty = 0; planetQty < 7; planetQty++)
                {
                    strarrhdr[planetQty] = WeekdayNames[planetQty];
                }
                strarrhdr[7] = WeekdayNames[6];
                strarrhdr[8] = WeekdayNames[2];

                // Rows 0 to 2 put three separate values in columns 1, 2 and 3. Rows 3 to 6 put one
                // text that spans columns 1 to 3. Both branches first add a row and place the
                // label from tmpMergedArray in column 0.
                for (byte RowCount = 0; RowCount <= 6; RowCount++)
                {
                    if (RowCount <= 2)
                    {
                        gridLayoutContainer.RowDefinitions.Add(new RowDefinition());
                        currentRow++;
                        tbxGemDT = new TextBlock();
                        tbxGemDT.FontSize = HeaderFontSize;
                        tbxGemDT.FontFamily = Fonts.ThemeFontFamily08;
                        tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        Grid.SetRow(tbxGemDT, currentRow);
                        Grid.SetColumn(tbxGemDT, 0);
                        tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                        tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                        tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                        tbxGemDT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        tbxGemDT.Text = tmpMergedArray[RowCount];
                        gridLayoutContainer.Children.Add(tbxGemDT);
                        // Row 0 shows the planet named by dasaperiodno in column 1 and the first
                        // two entries of tmpremdashaSpan in columns 2 and 3.
                        if (RowCount == 0)
                        {
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = LabelFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily03;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                            tbxGemDT.Text = planetNames[dasaperiodno];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = ValueFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily21;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 2);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = tmpremdashaSpan[0];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = ValueFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily21;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = tmpremdashaSpan[1];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }

                        // Row 1 shows three favourable stone names. Entries 0 to 2 of
                        // rempla_no_dasa select them from FavStoneNames.
                        if (RowCount == 1)
                        {
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = FavStoneNames[rempla_no_dasa[0]];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                            
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 2);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = FavStoneNames[rempla_no_dasa[1]];
                            gridLayoutContainer.Children.Add(tbxGemDT);

                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = FavStoneNames[rempla_no_dasa[2]];
                            gridLayoutContainer.Children.Add(tbxGemDT);

                        }

                        // Row 2 shows the first three strings of strarray_decent_planet, one per
                        // column.
                        if (RowCount == 2)
                        {
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = ValueFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily21;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = strarray_decent_planet[0];
                            gridLayoutContainer.Children.Add(tbxGemDT);

                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = ValueFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily21;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 2);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = strarray_decent_planet[1];
                            gridLayoutContainer.Children.Add(tbxGemDT);

                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = ValueFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily21;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Text = strarray_decent_planet[2];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }
                    }
                    else
                    {
                        gridLayoutContainer.RowDefinitions.Add(new RowDefinition());
                        currentRow++;
                        tbxGemDT = new TextBlock();
                        tbxGemDT.FontSize = HeaderFontSize;
                        tbxGemDT.FontFamily = Fonts.ThemeFontFamily08;
                        tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                        tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                        Grid.SetRow(tbxGemDT, currentRow);
                        Grid.SetColumn(tbxGemDT, 0);
                        tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                        tbxGemDT.VerticalAlignment = VerticalAlignment.Center;
                        tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                        tbxGemDT.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        tbxGemDT.Text = tmpMergedArray[RowCount];
                        gridLayoutContainer.Children.Add(tbxGemDT);

                        // Row 3 is one wrapping TextBlock made of four Runs, producing a dasha
                        // type name followed by strdascaren in parentheses. The text Runs use the
                        // body font and size, and the parenthesis Runs use the value font and
                        // size.
                        if (RowCount == 3)
                        {

                            tbxGemDT = new TextBlock();
                            tbxGemDT.TextWrapping = TextWrapping.Wrap;
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            Grid.SetColumnSpan(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Stretch;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;

                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Run tmpRunBldr = new Run();
                            tmpRunBldr.FontFamily = Fonts.ThemeFontFamily05;
                            tmpRunBldr.Text = DashaTypeNames[rempla_no_antordsa];
                            tmpRunBldr.FontSize = bodyFontSize;
                            tmpRunBldr.Foreground =
                            new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Inlines.Add(tmpRunBldr);
                            tmpRunBldr = new Run();
                            tmpRunBldr.FontFamily = Fonts.ThemeFontFamily21;
                            tmpRunBldr.Text = " (";
                            tmpRunBldr.FontSize = ValueFontSize;
                            tmpRunBldr.Foreground =
                            new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Inlines.Add(tmpRunBldr);
                            tmpRunBldr = new Run();
                            tmpRunBldr.FontFamily = Fonts.ThemeFontFamily05;
                            tmpRunBldr.Text = strdascaren;
                            tmpRunBldr.FontSize = bodyFontSize;
                            tmpRunBldr.Foreground =
                            new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Inlines.Add(tmpRunBldr);
                            tmpRunBldr = new Run();
                            tmpRunBldr.FontFamily = Fonts.ThemeFontFamily21;
                            tmpRunBldr.Text = ")";
                            tmpRunBldr.FontSize = ValueFontSize;
                            tmpRunBldr.Foreground =
                            new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                            tbxGemDT.Inlines.Add(tmpRunBldr);

                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }
                        // Row 4 shows one weekday label, chosen from strarrhdr by intdasclousav.
                        if (RowCount == 4)
                        {
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            Grid.SetColumnSpan(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;

                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                            tbxGemDT.Text = strarrhdr[intdasclousav];
                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }

                        if (RowCount == 5)
                        {
                            // Builds the row 5 text from five entries of remplanosubenddasa: a
                            // cereal name from entry 0, item names from entries 1 to 3, and a
                            // liquid name from entry 4. Each joint gets Separator plus a space,
                            // giving cereal, sep, item1, sep, item2, sep, item3, sep, liquid.
                            strReportStreamDT = "";
                            strReportStreamDT +=
                                CerealNames[remplanosubenddasa[0]];
                            strReportStreamDT += this.Separator + " ";
                            for (resultCounter = 0; resultCounter < 3; resultCounter++)
                            {
                                strReportStreamDT +=
                                    ItemNames[remplanosubenddasa[
                                        resultCounter + 1]];
                                // Only the first two items get a separator here. The separator
                                // after the third item is added after the loop, before the liquid
                                // name.
                                if (resultCounter < 2)
                                {
                                    strReportStreamDT += this.Separator + " ";
                                }
                            }
                            strReportStreamDT += this.Separator + " ";
                            strReportStreamDT +=
                                LiquidNames[remplanosubenddasa[
                                    4]];

                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            Grid.SetColumnSpan(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;

                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                            tbxGemDT.Text = strReportStreamDT;
                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }
                        if (RowCount == 6)
                        {
                            // Row 6 joins three FavorableAreaNames entries, selected by the first
                            // three values of remplsubperflg_dasa, with Separator and a space
                            // between them.
                            strReportStreamDT = FavorableAreaNames[
                                remplsubperflg_dasa[0]];
                            strReportStreamDT = strReportStreamDT + Separator + " ";
                            strReportStreamDT +=
                                FavorableAreaNames[
                                    remplsubperflg_dasa[1]];
                            strReportStreamDT = strReportStreamDT + Separator + " ";
                            strReportStreamDT +=
                                FavorableAreaNames[
                                    remplsubperflg_dasa[2]];
                            tbxGemDT = new TextBlock();
                            tbxGemDT.FontSize = bodyFontSize;
                            tbxGemDT.FontFamily = Fonts.ThemeFontFamily05;
                            tbxGemDT.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                            tbxGemDT.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                            Grid.SetRow(tbxGemDT, currentRow);
                            Grid.SetColumn(tbxGemDT, 1);
                            Grid.SetColumnSpan(tbxGemDT, 3);
                            tbxGemDT.HorizontalAlignment = HorizontalAlignment.Left;
                            tbxGemDT.VerticalAlignment = VerticalAlignment.Center;

                            tbxGemDT.Margin = new Thickness(labelIndent, 0, 0, 0);
                            tbxGemDT.Foreground =
                                new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                            tbxGemDT.Text = strReportStreamDT;

                            gridLayoutContainer.Children.Add(tbxGemDT);
                        }
                    }
                }

                // Adds an empty spacer row after every block except the last. With four blocks of
                // seven rows, the grid has 4 × 7 + 3 = 31 rows and currentRow ends at 30.
                if (loopC != 9)
                {
                    gridLayoutContainer.RowDefinitions.Add(new RowDefinition());
                    currentRow++;
                }
            }

            Border myBorderContainerContainer = new Border();

            // The Border always wraps the grid. Thickness, brush and corner radius are set only
            // when ShowBorder is true.
            if (ShowBorder)
            {
                myBorderContainerContainer.BorderThickness = new Thickness(1, 1, 1, 1);
                myBorderContainerContainer.BorderBrush =
                    new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                myBorderContainerContainer.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            int tempK = 3;
            int scrollContentBorderThickness = 0;
            int[] arrintBorderColumns1 = new int[1];

            // The first call passes 0, the single column 0 and the total row count, currentRow +
            // 1. The four calls that follow differ only in their first int argument (0, 8, 16 and
            // 24), and each passes columns 1 and 2 and the value 3.
            AddMarkers(ref gridLayoutContainer, scrollContentBorderThickness, arrintBorderColumns1, currentRow + 1);

            int scrollContentBorderThickness1 = 0;
            int[] arrintBorderColumns2 = new int[2];
            arrintBorderColumns2[0] = 1; arrintBorderColumns2[1] = 2;
            AddMarkers(ref gridLayoutContainer, scrollContentBorderThickness1, arrintBorderColumns2, 3);

            int scrollContentBorderThickness2 = 8;
            int[] arrintBorderColumns3 = new int[2];
            arrintBorderColumns3[0] = 1; arrintBorderColumns3[1] = 2;
            AddMarkers(ref gridLayoutContainer, scrollContentBorderThickness2, arrintBorderColumns3, 3);

            int scrollContentBorderThickness3 = 16;
            int[] arrintBorderColumns4 = new int[2];
            arrintBorderColumns4[0] = 1; arrintBorderColumns4[1] = 2;
            AddMarkers(ref gridLayoutContainer, scrollContentBorderThickness3, arrintBorderColumns4, 3);

            int scrollContentBorderThickness4 = 24;
            int[] arrintBorderColumns5 = new int[2];
            arrintBorderColumns5[0] = 1; arrintBorderColumns5[1] = 2;
            AddMarkers(ref gridLayoutContainer, scrollContentBorderThickness4, arrintBorderColumns5, 3);

            // tempK + 1 passes 4, which equals the number of column definitions added above.
            // currentRow is the index of the last row.
            AddDividers(ref gridLayoutContainer, 0, tempK + 1, currentRow);
            // Nesting order, from the inside out: the table grid, then the Border, then the
            // Viewbox, then the outer grid with the page margins, then fixedPage.
            myBorderContainerContainer.Child = gridLayoutContainer;
            vbxAllContent.Child = myBorderContainerContainer;
            grdCntrContent.Children.Add(vbxAllContent);
            fixedPage.Children.Add(grdCntrContent);
        }
        /// <summary>
        /// Passes entry 5 of the expanded SadeSatiOptNm list to DrawCenteredHeading, along with the
        /// same margins and page size.
        /// </summary>
        private void DrawSadeSatiHeading(double mLeft, double mRight, double mTop, double mBottom, double pageWidth, double pageHeight)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("SadeSatiOptNm"), ref Resources)[5],
                              mLeft, mRight, mTop, mBottom, pageWidth, pageHeight);
          
        }

        /// <summary>
        /// Lays out the Sade Sati remedy text line by line in one justified TextBlock. Any line
        /// that does not fit in the current block continues after a call to NewPage. Lines that
        /// hold a &lt;Shloka(n)&gt; marker are replaced by shloka text and handed to
        /// FormatTextShlok.
        /// </summary>
        private void DrawSadeSatiRemedies(double mLeft, double mRight, double mTop, double mBottom, double pageWidth, double pageHeight)
        {
            InitializePage(mLeft, mRight, mTop,
                  mBottom, pageWidth, pageHeight);
            string tmpStrRemSSFldBldr;
            Int32 tmpPhlQty;

            tmpStrRemSSFldBldr = AppSettings.ExpandResourceTemplate(Resources.GetString("RemSadeSati"), ref Resources)[0];
            currentFont = Fonts.ThemeFontFamily11;

            // Removes every trailing CRLF pair, so "a\r\nb\r\n\r\n" becomes "a\r\nb". The split
            // below then produces no trailing empty lines.
            while (tmpStrRemSSFldBldr.EndsWith("\r\n"))
            {
                tmpStrRemSSFldBldr = tmpStrRemSSFldBldr.Substring(0,
                                                                  tmpStrRemSSFldBldr.Length -
                                                                  2);
            }
            ResetOutput();
            string tmpStr;
            tmpStr = tmpStrRemSSFldBldr;
            string[] _splitText;
            string _tempText;
            string _text;
            int shlokaNum = 0;
            ResetOutput();
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();

            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            // With StringSplitOptions.None, each blank line in the text becomes an empty entry in
            // the array, and the array keeps the original line order.
            _splitText = tmpStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            _tempText = "";
            for (int i = 0; i < _splitText.Length; i++)
            {
                _tempText = _splitText[i];
                // An empty line is skipped while overflowState is 0. It is handled only when
                // overflowState is nonzero, and in that case it also raises blankLineCount.
                if (overflowState != 0 || _splitText[i] != "")
                {
                    if (_tempText.Length == 0)
                    {
                        blankLineCount++;
                    }

                    if (_splitText[i].Contains("<Shloka("))
                    {
                        // Reads the single character that follows "<Shloka(" as the shloka number.
                        // For example, "<Shloka(3)>" gives 3 and selects entry 2 of the
                        // RemSadeSatiShloka list. Only numbers 1 to 9 can be read this way.
                        shlokaNum = Convert.ToInt32(_splitText[i].Substring(_splitText[i].IndexOf("<Shloka(") + 8,
                            Convert.ToInt32(1)));

                        _tempText = AppSettings.ExpandResourceTemplate(Resources.GetString("RemSadeSatiShloka"), ref Resources)[shlokaNum - 1];
                        _tempText = _tempText.Replace("<Bold>", "");
                        // Takes the font name between "<Font><" and the first "/>". For example,
                        // "<Font><X/>text</Font>" gives "X". Every Bold and Font tag and the
                        // "<X/>" tag are then removed, leaving only "text".
                        string tmpStrFont = _tempText.Substring(_tempText.IndexOf("<Font><") + 7,
                            _tempText.IndexOf("/>") - _tempText.IndexOf("<Font><") - 7);
                        _tempText = _tempText.ToString().Replace("</Bold>", "").Replace("<Font>", "").
                        Replace("</Font>", "").Replace("<" + tmpStrFont + "/>", "");

                        FormatTextShlok(_tempText, pageWidth * ScaleFactor,
                        mLeft, mTop, pageWidth, pageHeight);
                    }
                    else
                    {
                        // Lays out one paragraph in pieces. FitTextLines returns the part that
                        // fits in the current block, AppendFittedText writes it and returns the
                        // number of characters used, and any remainder goes onto a new page.
                        do
                        {
                            //To avoid blank lines appearing if the _tempText variable is empty
                            if (_tempText.Length > 0)
                            {
                                // Appends CRLF to the text and passes the full block height.
                                // FitTextLines returns the part that fits through _text and can
                                // change overflowState through the ref argument.
                                FitTextLines(
                                    pageWidth * ScaleFactor,
                                    blockHeight,
                                    _tempText + "\r\n", LineSpacing, out _text, ref overflowState, _splitText.Length);
                            }
                            else
                            {
                                _text = "";
                            }

                            // Returns the number of characters of _tempText it used. The substring
                            // below removes exactly that many characters.
                            tmpPhlQty = TextLayout.AppendFittedText(_text, _tempText, currentFont.Source,
                                bodyFontSize, CursorLine * fontScale,
                                AppSettings.WebTheme.ThemeColor27,
                                currentTextBlock);


                            _tempText = _tempText.Substring(tmpPhlQty);


                            // The loop ends when nothing is left, unless overflowState is 100 on a
                            // line that is not the last. In that case NewPage still runs once, and
                            // then the while condition ends the loop because the remainder is
                            // empty.
                            if ((_tempText.Length <= 0) && (overflowState != 100 || i >= _splitText.Length - 1))
                            {
                                break;
                            }
                            // The page break passes 0 for the right and bottom margins, and the
                            // remainder is laid out on the new page on the next pass.
                            NewPage(mLeft, 0d, mTop, 0d, pageWidth, pageHeight);
                        } while (_tempText.Length > 0);
                    }
                }
            }
            // The current block, whichever page it belongs to after any NewPage calls, is added to
            // the page only once, after all lines have been written.
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);

            // Leaves CursorLine at 22 for whatever drawing runs next. The flowing variant below
            // ends the same way.
            CursorLine = 22;
        }

        /// <summary>
        /// Lays out the same remedy text as DrawSadeSatiRemedies, but never starts a new page. A
        /// measuring pass first moves CursorLine until the whole text fits one block, and an output
        /// pass then writes the text once into a fresh TextBlock.
        /// </summary>
        private void DrawSadeSatiRemediesFlowing(double mLeft, double mRight, double mTop, double mBottom, double pageWidth, double pageHeight)
        {
            InitializePage(mLeft, mRight, mTop,
                  mBottom, pageWidth, pageHeight);
            string remedyText = AppSettings.ExpandResourceTemplate(Resources.GetString("RemSadeSati"), ref Resources)[0];
            currentFont = Fonts.ThemeFontFamily11;

            while (remedyText.EndsWith("\r\n"))
            {
                remedyText = remedyText.Substring(0, remedyText.Length - 2);
            }
            ResetOutput();

            string[] lines = remedyText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string lineText;
            string fittedText;
            string shlokaFont;
            int shlokaNum;
            int consumed;
            double lastHeight = 0;
            // fitsOnePage stays true only if the first scan, at the starting CursorLine, never
            // runs out of room. shrinkAttempted becomes true once CursorLine starts climbing back
            // after a successful fit.
            bool fitsOnePage = true;
            bool shrinkAttempted = false;

            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            // measuring pass: move the line position until the text fits into the block
            while (true)
            {
                // Each scan processes all lines in order. AppendFittedText writes into
                // currentTextBlock during the scan, but the output pass replaces that block, so
                // measured text is never shown.
                bool stopMeasuring = false;
                for (int i = 0; i < lines.Length && !stopMeasuring; i++)
                {
                    lineText = lines[i];
                    if (overflowState != 0 || lines[i] != "")
                    {
                        if (lineText.Length == 0)
                        {
                            blankLineCount++;
                        }

                        // Shloka lines go only through FitTextLines here. They affect lastHeight
                        // and overflowState but add nothing to currentTextBlock during measuring.
                        if (lines[i].Contains("<Shloka("))
                        {
                            shlokaNum = Convert.ToInt32(lines[i].Substring(lines[i].IndexOf("<Shloka(") + 8, 1));
                            lineText = AppSettings.ExpandResourceTemplate(Resources.GetString("RemSadeSatiShloka"), ref Resources)[shlokaNum - 1];
                            lineText = lineText.Replace("<Bold>", "");
                            shlokaFont = lineText.Substring(lineText.IndexOf("<Font><") + 7,
                                lineText.IndexOf("/>") - lineText.IndexOf("<Font><") - 7);
                            lineText = lineText.Replace("</Bold>", "").Replace("<Font>", "").
                                Replace("</Font>", "").Replace("<" + shlokaFont + "/>", "");
                            // lastHeight keeps the value returned by the most recent FitTextLines
                            // call. After a scan, that is the height used for the spare room test
                            // below.
                            lastHeight = FitTextLines(pageWidth * ScaleFactor, blockHeight,
                                lineText + "\r\n", LineSpacing, out fittedText, ref overflowState, lines.Length);
                        }
                        else
                        {
                            while (true)
                            {
                                if (lineText.Length > 0)
                                {
                                    lastHeight = FitTextLines(pageWidth * ScaleFactor, blockHeight,
                                        lineText + "\r\n", LineSpacing, out fittedText, ref overflowState, lines.Length);
                                }
                                else
                                {
                                    fittedText = "";
                                }

                                // The value handed to AppendFittedText is CursorLine multiplied by
                                // fontScale. CursorLine is the only input the measuring loop
                                // changes between scans.
                                consumed = TextLayout.AppendFittedText(fittedText, lineText, currentFont.Source,
                                    bodyFontSize, CursorLine * fontScale,
                                    AppSettings.WebTheme.ThemeColor27,
                                    currentTextBlock);
                                lineText = lineText.Substring(consumed);

                                if (lineText.Length <= 0)
                                {
                                    break;
                                }

                                // If the text stops fitting while CursorLine is being raised, the
                                // step is undone, overflowState is set to 100, and the scan stops.
                                // That ends the measuring loop.
                                if (shrinkAttempted)
                                {
                                    CursorLine--;
                                    overflowState = 100;
                                    stopMeasuring = true;
                                    break;
                                }

                                // Before any raise, an overflow lowers CursorLine by 1, clears the
                                // output and restarts the scan from the first line.
                                fitsOnePage = false;
                                CursorLine--;
                                // The loop increment runs after this assignment, so the rescan
                                // resumes at index 0 and every line is measured again.
                                i = -1;
                                ResetOutput();
                                break;
                            }
                        }
                    }
                }

                // Stops when the first scan fitted, when lastHeight leaves 30 or less below
                // blockHeight, or after a failed raise. For example, with blockHeight 500 and
                // lastHeight 460 the spare room is 40, so CursorLine goes up by 1 and the text is
                // measured again.
                if (fitsOnePage || !(lastHeight < blockHeight - 30) || overflowState == 100)
                {
                    break;
                }
                // From here on, the measuring loop only raises CursorLine. Each further raise
                // follows a scan that fitted and still left more than 30 units of spare room.
                shrinkAttempted = true;
                CursorLine++;
                ResetOutput();
            }

            // output pass
            ResetOutput();
            // Starts a fresh StackPanel and TextBlock, so only the output pass reaches the page.
            // overflowState keeps whatever value measuring left, and it still decides whether
            // blank lines are handled.
            TextPanel = new StackPanel();
            currentTextBlock = new TextBlock();
            currentTextBlock.Height = blockHeight;
            currentTextBlock.Width = ContentPanel.Width;
            currentTextBlock.TextWrapping = TextWrapping.Wrap;
            currentTextBlock.TextAlignment = TextAlignment.Justify;
            currentTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle11);
            currentTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle11);

            // A single pass with no page breaks. The count returned by AppendFittedText is
            // ignored, so each line is written once, using the CursorLine that measuring settled
            // on.
            for (int i = 0; i < lines.Length; i++)
            {
                lineText = lines[i];
                if (overflowState != 0 || lines[i] != "")
                {
                    if (lineText.Length == 0)
                    {
                        blankLineCount++;
                    }

                    if (lines[i].Contains("<Shloka("))
                    {
                        shlokaNum = Convert.ToInt32(lines[i].Substring(lines[i].IndexOf("<Shloka(") + 8, 1));
                        lineText = AppSettings.ExpandResourceTemplate(Resources.GetString("RemSadeSatiShloka"), ref Resources)[shlokaNum - 1];
                        lineText = lineText.Replace("<Bold>", "");
                        shlokaFont = lineText.Substring(lineText.IndexOf("<Font><") + 7,
                            lineText.IndexOf("/>") - lineText.IndexOf("<Font><") - 7);
                        lineText = lineText.Replace("</Bold>", "").Replace("<Font>", "").
                            Replace("</Font>", "").Replace("<" + shlokaFont + "/>", "");
                        FormatTextShlok(lineText, pageWidth * ScaleFactor,
                            mLeft, mTop, pageWidth, pageHeight);
                    }
                    else
                    {
                        // Empty lines that are handled still go through AppendFittedText, with an
                        // empty fitted text.
                        if (lineText.Length > 0)
                        {
                            FitTextLines(pageWidth * ScaleFactor, blockHeight,
                                lineText + "\r\n", LineSpacing, out fittedText, ref overflowState, lines.Length);
                        }
                        else
                        {
                            fittedText = "";
                        }

                        TextLayout.AppendFittedText(fittedText, lineText, currentFont.Source,
                            bodyFontSize, CursorLine * fontScale,
                            AppSettings.WebTheme.ThemeColor27,
                            currentTextBlock);
                    }
                }
            }
            TextPanel.Children.Add(currentTextBlock);
            ContentPanel.Children.Add(TextPanel);
            fixedPage.Children.Add(ContentPanel);

            // Resets CursorLine to 22 after measuring may have lowered or raised it, so the next
            // drawing does not inherit the value chosen for this text.
            CursorLine = 22;
        }

        /// <summary>
        /// Passes entry 1 of the expanded RemediesOptNm list to DrawCenteredHeading, along with the
        /// margins and page size.
        /// </summary>
        private void DrawRemediesHeading(double mLeft, double mRight, double mTop, double mBottom, double pageWidth, double pageHeight)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("RemediesOptNm"), ref Resources)[1],
                  mLeft, mRight, mTop, mBottom, pageWidth, pageHeight);
            
        }
    }
}
