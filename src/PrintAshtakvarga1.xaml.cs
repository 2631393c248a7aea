/*
 * Builds a printed Ashtakvarga table on the LeoPrint page, in a wide and a narrow variant that
 * differ in column widths and in how border lines are applied. Each method derives scale and
 * margins from the block size and sets font sizes, capped at MaxScale. It then calls
 * LeoCalc.Astronomy.CallAshtakVargaCalc to get the planet row order and fills a 14-column Grid
 * with a title, a header row, one row per planet and a closing row read from row 8 of
 * ActiveSet.Ekadhipatya. The grid goes into a filling Viewbox inside a fixed-size outer Grid,
 * which is appended to fixedPage. The font-size fields and columnHeaders are class fields,
 * overwritten on every call.
 */
namespace SolvoTix
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    using System.Windows.Markup;

    using System.Printing;

    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Lays out the wide table: a 55-unit first column and thirteen 45-unit columns, each
        /// multiplied by ScaleFactor, for 55 + 13 × 45 = 640 units in all. Border lines are drawn
        /// only when ShowBorder is true; otherwise the bare grid goes into the Viewbox.
        /// </summary>
        private void AddAshtakVargaPageWide(double PageLeftMargin, double PageRightMargin, double PageTopMargin,
            double PageBtmMargin, double blockWidth, double blockHeight)
        {
           double fTempLeft = PageLeftMargin;
           double fTempRight = PageRightMargin;
           double fTempBottom = PageBtmMargin;
           // BaseOffset is reset before ComputeScaledLayout runs, and ScaleFactor, widthScale and
           // heightScale are read only after that call, so the reset and the call must stay ahead
           // of all sizing below.
           BaseOffset = 0;
           ComputeScaledLayout(blockWidth, blockHeight);
           
           // Only the left and top margins pass through ToPageX and ToPageY; the right and bottom
           // margins go into the outer Thickness below exactly as passed in.
           double leftMargin = ToPageX(fTempLeft);
           double topMargin = ToPageY(PageTopMargin);

           // Fonts use the scale capped at MaxScale, while column widths use the raw ScaleFactor,
           // so past the cap text stops growing even as the columns keep widening.
           double zoomRatio = ScaleFactor;
           if (ScaleFactor > MaxScale)
           {
               zoomRatio = MaxScale;
           }

           // Each size is (base + Padding) × capped scale, truncated by the int cast; for example
           // a base of 10 with Padding 2 gives 15 at scale 1.25, and 15.6 stored as 15 at scale
           // 1.3.
           bodyFontSize = (int)((BaseBodyFontSize + Padding) * zoomRatio);
           HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * zoomRatio);
           LabelFontSize = (int)((labelBaseSize + Padding) * zoomRatio);
           TitleFontSize = (int)((baseTitleSize + Padding) * zoomRatio);
           ValueFontSize = (int)((valueBaseSize + Padding) * zoomRatio);

           // Rows are added as default star-sized RowDefinitions, so the fixed table height is
           // split evenly: with eight planet rows there are 12 rows (title 0–1, header 2, planets
           // 3–10, closing row 11), each one twelfth of the height.
           Grid tableLayout = new Grid();
           tableLayout.Width = blockWidth * widthScale;
           tableLayout.Height = blockHeight * heightScale;

           //14 column
           ColumnDefinition col1 = new ColumnDefinition();
           col1.Width = new GridLength(55 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);
           col1 = new ColumnDefinition();
           col1.Width = new GridLength(45 * ScaleFactor);
           tableLayout.ColumnDefinitions.Add(col1);

           TextBlock tbControl;
           int gridRow;

           //0
           gridRow = -1;
           
           // gridRow starts at -1 so that each add-row-then-increment pair leaves it equal to the
           // index of the row just added; this row 0 exists only so the title can span two rows.
           tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;

           StackPanel itemPanel = new StackPanel();
           itemPanel.Orientation = System.Windows.Controls.Orientation.Vertical;
           itemPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
           // The outer fixed-size container placed on the page: its Margin carries the page
           // position and its single cell holds the Viewbox.
           Grid tableLayoutHeader = new Grid();
           tableLayoutHeader.RowDefinitions.Add(new RowDefinition());
           tableLayoutHeader.ColumnDefinitions.Add(new ColumnDefinition());

           Viewbox cHeader = new Viewbox();
           tableLayoutHeader.Margin = new Thickness(leftMargin, topMargin, fTempRight, fTempBottom);
           tableLayoutHeader.Width = blockWidth * widthScale;
           tableLayoutHeader.Height = blockHeight * heightScale;
           tableLayoutHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

           // With Stretch.Fill the Viewbox scales the table independently in width and height to
           // fill the outer container, so the table's own Width, Height and column widths set its
           // proportions before that scaling.
           Grid.SetRow(cHeader, 0);
           Grid.SetColumn(cHeader, 0);
           cHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
           cHeader.Stretch = System.Windows.Media.Stretch.Fill;

           //1
           byte[] enumpl, iPlanetOrdPos;
           LeoCalc.Astronomy objLeoCalc = new LeoCalc.Astronomy();
           // iPlanetOrdPos gives the order in which planets become rows; its entries index both
           // planetNames2 and the first dimension of ActiveSet.Ekadhipatya, so it needs at least
           // maxCount + 1 entries.
           objLeoCalc.CallAshtakVargaCalc(out enumpl, out iPlanetOrdPos);
           tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
           tbControl = new TextBlock();
           tbControl.FontSize = TitleFontSize;
           tbControl.FontFamily = Fonts.ThemeFontFamily06;
           tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
           tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);

           tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
           tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
           tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03); ;
           // The title sits at gridRow - 1 = 0 with a row span of 2, covering rows 0 and 1 across
           // all 14 columns.
           Grid.SetRow(tbControl, gridRow - 1);
           Grid.SetRowSpan(tbControl, 2);
           Grid.SetColumn(tbControl, 0);
           Grid.SetColumnSpan(tbControl, 14);
           // Element 4 of the expanded template is the title text; ExpandResourceTemplate takes
           // Resources by ref.
           tbControl.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[4];
           tableLayout.Children.Add(tbControl);

           //2
           tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
           // Stored in the class field columnHeaders; only element 2 (label of the closing row)
           // and element 3 (header of column 13) are used here.
           columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);

           byte minCount = 0, maxCount = 7;
           // Picks which slice of iPlanetOrdPos becomes rows: with OptAshtakVarga off, indexes 0–7
           // (eight rows); with it on and OptAstPlanetOrd equal to 1, indexes 1–7 (seven rows);
           // otherwise 0–6 (seven rows). This count fixes every row index that follows.
           if (LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga == false)
           {
               minCount = 0;
               maxCount = 7;
           }
           else if (LeoCalc.GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
           {
               minCount = 1;
               maxCount = 7;
           }
           else
           {
               minCount = 0;
               maxCount = 6;
           }

           // One row and one name label per planet, from row 3 upward; with eight planets the
           // labels land on rows 3 through 10, with seven on rows 3 through 9.
           for (byte iRowPl = minCount; iRowPl <= maxCount; iRowPl++)
           {
               tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;

               //3
               tbControl = new TextBlock();
               tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05); ;
               tbControl.FontSize = LabelFontSize;
               tbControl.FontFamily = Fonts.ThemeFontFamily03;
               tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
               tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
               
               Grid.SetRow(tbControl, gridRow);
               Grid.SetColumn(tbControl, 0);
               tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
               tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
               
               tbControl.Margin = new Thickness(labelIndent, 0, 0, 0);
               // planetNames2 is indexed by the planet code from iPlanetOrdPos, not by the display
               // position iRowPl.
               tbControl.Text = planetNames2[(int)iPlanetOrdPos[iRowPl]];
               tableLayout.Children.Add(tbControl);
           }
           //4
           tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
           tbControl = new TextBlock();
           tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05); ;
           tbControl.FontSize = LabelFontSize;
           tbControl.FontFamily = Fonts.ThemeFontFamily03;
           tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
           tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
           Grid.SetRow(tbControl, gridRow);
           Grid.SetColumn(tbControl, 0);
           tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
           tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
           tbControl.Margin = new Thickness(labelIndent, 0, 0, 0);
           tbControl.Text = columnHeaders[2];
           tableLayout.Children.Add(tbControl);


           // Fills the table column by column, for columns 1 to 13: the header at row 2, then one
           // cell per planet, then the closing-row cell.
           for (byte iColH = 1; iColH <= 13; iColH++)
           {
               // Restarting at 2 for every column makes each column walk the same rows the labels
               // used, so cells line up with the planet names only while the inner loop uses the
               // same minCount..maxCount range as the label loop. After the last column gridRow is
               // again the closing row's index, which the border calls use.
               gridRow = 2;
               tbControl = new TextBlock();
               tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
               tbControl.FontSize = HeaderFontSize;
               tbControl.FontFamily = Fonts.ThemeFontFamily08;
               tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
               tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
               Grid.SetRow(tbControl, gridRow);
               Grid.SetColumn(tbControl, iColH);
               tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
               tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
               tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
               // Columns 1–12 take RowLabels[0] through RowLabels[11] and column 13 takes
               // columnHeaders[3], so RowLabels needs at least 12 entries.
               if (iColH < 13)
               {
                   tbControl.Text = RowLabels[iColH - 1];
               }
               else
               {
                   tbControl.Text = columnHeaders[3];
               }
               tableLayout.Children.Add(tbControl);

               //3
               for (byte iRowPl = minCount; iRowPl <= maxCount; iRowPl++)
               {
                   gridRow++;
                   tbControl = new TextBlock();
                   tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10); ;
                   tbControl.FontSize = ValueFontSize;
                   tbControl.FontFamily = Fonts.ThemeFontFamily21;
                   tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                   tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                   
                   Grid.SetRow(tbControl, gridRow);
                   Grid.SetColumn(tbControl, iColH);
                   tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                   tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                   tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
                   // The row index into Ekadhipatya is the planet code from iPlanetOrdPos and the
                   // column index is iColH itself, so Ekadhipatya column 0 is never read here.
                   tbControl.Text = LeoCalc.GlobalFunction.ActiveSet.Ekadhipatya[iPlanetOrdPos[iRowPl], iColH].ToString();
                   tableLayout.Children.Add(tbControl);
               }
               //for tatkalika row
               for (byte iRow = 8; iRow < 9; iRow++)
               {
                   gridRow++;
                   tbControl = new TextBlock();
                   tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10); ;
                   tbControl.FontSize = ValueFontSize;
                   tbControl.FontFamily = Fonts.ThemeFontFamily21;
                   tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                   tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                   Grid.SetRow(tbControl, gridRow);
                   Grid.SetColumn(tbControl, iColH);
                   tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                   tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                   tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
                   // The loop body runs exactly once, with iRow = 8, placing Ekadhipatya[8, iColH]
                   // on the row after the last planet.
                   tbControl.Text = LeoCalc.GlobalFunction.ActiveSet.Ekadhipatya[iRow, iColH].ToString();
                   tableLayout.Children.Add(tbControl);
               }
           }

           // In this layout ShowBorder decides both the outer frame and the interior lines; when
           // false none are added.
           if (ShowBorder == true)
           {
               Border b = new Border();
               b.BorderThickness = new Thickness(1, 1, 1, 1);
               b.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
               b.CornerRadius = new CornerRadius(BorderCornerRadius);

               // 13 is the count of data columns; where the calls below need the label column too
               // they pass 14.
               int iColrBorder = 13;

               //for top border
               AddColumnLines(ref tableLayout, 2, gridRow + 1, iColrBorder);

               //for Column border
               int[] skipRow = new int[3] { 1, 2, gridRow - 1 };
               // skipRow holds rows 1, 2 and gridRow - 1; with eight planets gridRow is 11, so the
               // third entry is row 10, and with seven planets it is row 9.
               AddVerticalLines(ref tableLayout, skipRow, iColrBorder + 1, 3);

               //for centre
               AddDividers(ref tableLayout, 3, iColrBorder + 1, gridRow - 1);
               // The grid becomes the Border's child and the Border the Viewbox's child, so the
               // frame is scaled together with the table.
               b.Child = tableLayout;

               cHeader.Child = b;
           }
           else
           {
               // Without ShowBorder the grid goes straight into the Viewbox, with no Border and no
               // lines.
               cHeader.Child = tableLayout;
           }

           tableLayoutHeader.Children.Add(cHeader);
           // Appends to fixedPage each time the method runs; nothing here removes earlier content.
           this.fixedPage.Children.Add(tableLayoutHeader);
        }

        /// <summary>
        /// Narrow variant with the same rows, data and call order as the wide one, but a 44-unit
        /// first column and thirteen 32-unit columns, 44 + 13 × 32 = 460 units before ScaleFactor.
        /// Unlike the wide one it always draws the lines and always wraps the grid in a Border.
        /// </summary>
        private void AddAshtakVargaPageNarrow(double PageLeftMargin, double PageRightMargin, double PageTopMargin,
            double PageBtmMargin, double blockWidth, double blockHeight)
        {
            double fTempLeft = PageLeftMargin;
            double fTempRight = PageRightMargin;
            double fTempBottom = PageBtmMargin;
            BaseOffset = 0;
            ComputeScaledLayout(blockWidth, blockHeight);

            double leftMargin = ToPageX(fTempLeft);
            double topMargin = ToPageY(PageTopMargin);

            double zoomRatio = ScaleFactor;
            if (ScaleFactor > MaxScale)
            {
                zoomRatio = MaxScale;
            }

            bodyFontSize = (int)((BaseBodyFontSize + Padding) * zoomRatio);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * zoomRatio);
            LabelFontSize = (int)((labelBaseSize + Padding) * zoomRatio);
            TitleFontSize = (int)((baseTitleSize + Padding) * zoomRatio);
            ValueFontSize = (int)((valueBaseSize + Padding) * zoomRatio);

            Grid tableLayout = new Grid();
            tableLayout.Width = blockWidth * widthScale;
            tableLayout.Height = blockHeight * heightScale;

            //14 column
            ColumnDefinition col1 = new ColumnDefinition();
            // Column widths are fixed values scaled by the uncapped ScaleFactor; at ScaleFactor
            // 1.5 they sum to 690 units, whatever Width was set on the grid above.
            col1.Width = new GridLength(44 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);
            col1 = new ColumnDefinition();
            col1.Width = new GridLength(32 * ScaleFactor);
            tableLayout.ColumnDefinitions.Add(col1);

            TextBlock tbControl;
            int gridRow;

            //0
            gridRow = -1;

            tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;

            StackPanel itemPanel = new StackPanel();
            itemPanel.Orientation = System.Windows.Controls.Orientation.Vertical;
            itemPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Grid tableLayoutHeader = new Grid();
            tableLayoutHeader.RowDefinitions.Add(new RowDefinition());
            tableLayoutHeader.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox cHeader = new Viewbox();
            tableLayoutHeader.Margin = new Thickness(leftMargin, topMargin, fTempRight, fTempBottom);
            tableLayoutHeader.Width = blockWidth * widthScale;
            tableLayoutHeader.Height = blockHeight * heightScale;
            tableLayoutHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(cHeader, 0);
            Grid.SetColumn(cHeader, 0);
            cHeader.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cHeader.Stretch = System.Windows.Media.Stretch.Fill;

            //1
            byte[] enumpl, iPlanetOrdPos;
            LeoCalc.Astronomy objLeoCalc = new LeoCalc.Astronomy();
            objLeoCalc.CallAshtakVargaCalc(out enumpl, out iPlanetOrdPos);
            tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
            tbControl = new TextBlock();
            tbControl.FontSize = TitleFontSize;
            tbControl.FontFamily = Fonts.ThemeFontFamily06;
            tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);

            tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03); ;
            Grid.SetRow(tbControl, gridRow - 1);
            Grid.SetRowSpan(tbControl, 2);
            Grid.SetColumn(tbControl, 0);
            Grid.SetColumnSpan(tbControl, 14);
            tbControl.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[4];
            tableLayout.Children.Add(tbControl);

            //2
            tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvarga"), ref Resources);

            // Same selection as the wide layout: eight rows (indexes 0–7) when OptAshtakVarga is
            // off, else seven, starting at index 1 when OptAstPlanetOrd is 1 and at 0 otherwise.
            byte minCount = 0, maxCount = 7;
            if (LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga == false)
            {
                minCount = 0;
                maxCount = 7;
            }
            else if (LeoCalc.GlobalFunction.ActiveSet.OptAstPlanetOrd == 1)
            {
                minCount = 1;
                maxCount = 7;
            }
            else
            {
                minCount = 0;
                maxCount = 6;
            }

            for (byte iRowPl = minCount; iRowPl <= maxCount; iRowPl++)
            {
                tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;

                //3
                tbControl = new TextBlock();
                tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05); ;
                tbControl.FontSize = LabelFontSize;
                tbControl.FontFamily = Fonts.ThemeFontFamily03;
                tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                Grid.SetRow(tbControl, gridRow);
                Grid.SetColumn(tbControl, 0);
                tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                tbControl.Margin = new Thickness(labelIndent, 0, 0, 0);
                tbControl.Text = planetNames2[(int)iPlanetOrdPos[iRowPl]];
                tableLayout.Children.Add(tbControl);
            }
            //4
            tableLayout.RowDefinitions.Add(new RowDefinition()); gridRow++;
            tbControl = new TextBlock();
            tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            tbControl.FontSize = LabelFontSize;
            tbControl.FontFamily = Fonts.ThemeFontFamily03;
            tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(tbControl, gridRow);
            Grid.SetColumn(tbControl, 0);
            tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tbControl.Margin = new Thickness(labelIndent, 0, 0, 0);
            tbControl.Text = columnHeaders[2];
            tableLayout.Children.Add(tbControl);

            // As in the wide layout, gridRow restarts at 2 for every column and ends on the
            // closing row's index, which feeds the line calls below.
            for (byte iColH = 1; iColH <= 13; iColH++)
            {
                gridRow = 2;
                tbControl = new TextBlock();
                tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                tbControl.FontSize = HeaderFontSize;
                tbControl.FontFamily = Fonts.ThemeFontFamily08;
                tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(tbControl, gridRow);
                Grid.SetColumn(tbControl, iColH);
                tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
                tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                if (iColH < 13)
                {
                    tbControl.Text = RowLabels[iColH - 1];
                }
                else
                {
                    tbControl.Text = columnHeaders[3];
                }
                tableLayout.Children.Add(tbControl);

                //3
                for (byte iRowPl = minCount; iRowPl <= maxCount; iRowPl++)
                {
                    gridRow++;
                    tbControl = new TextBlock();
                    tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    tbControl.FontSize = ValueFontSize;
                    tbControl.FontFamily = Fonts.ThemeFontFamily21;
                    tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(tbControl, gridRow);
                    Grid.SetColumn(tbControl, iColH);
                    tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
                    tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tbControl.Text = LeoCalc.GlobalFunction.ActiveSet.Ekadhipatya[iPlanetOrdPos[iRowPl], iColH].ToString();
                    tableLayout.Children.Add(tbControl);
                }
                //for tatkalika row
                for (byte iRow = 8; iRow < 9; iRow++)
                {
                    gridRow++;
                    tbControl = new TextBlock();
                    tbControl.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    tbControl.FontSize = ValueFontSize;
                    tbControl.FontFamily = Fonts.ThemeFontFamily21;
                    tbControl.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    tbControl.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    Grid.SetRow(tbControl, gridRow);
                    Grid.SetColumn(tbControl, iColH);
                    tbControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    tbControl.Margin = new Thickness(0, 0, rightPadding, 0);
                    tbControl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tbControl.Text = LeoCalc.GlobalFunction.ActiveSet.Ekadhipatya[iRow, iColH].ToString();
                    tableLayout.Children.Add(tbControl);
                }
            }

            // The Border is created whatever ShowBorder is; when ShowBorder is false it keeps
            // WPF's default zero thickness, so no frame shows while the line calls below still
            // run.
            Border b = new Border();
            if (ShowBorder == true)
            {
                b.BorderThickness = new Thickness(1, 1, 1, 1);
                b.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                b.CornerRadius = new CornerRadius(BorderCornerRadius);
            }
            // The line calls run in every case here, with the same arguments as the wide layout;
            // with seven planet rows gridRow is 10, so the row values passed shift up by one.
            int iColrBorder = 13;

            //for top border
            AddColumnLines(ref tableLayout, 2, gridRow + 1, iColrBorder);

            //for Column border
            int[] skipRow = new int[3] { 1, 2, gridRow - 1 };
            AddVerticalLines(ref tableLayout, skipRow, iColrBorder + 1, 3);

            //for centre
            AddDividers(ref tableLayout, 3, iColrBorder + 1, gridRow - 1);
            // The Border always sits between the Viewbox and the grid in this layout, even when it
            // draws nothing.
            b.Child = tableLayout;

            cHeader.Child = b;

            tableLayoutHeader.Children.Add(cHeader);
            // Appends to fixedPage like the wide variant; the outer container's Margin carries the
            // page position.
            this.fixedPage.Children.Add(tableLayoutHeader);
        }
    }
}
