/*
 * Lays out Ashtakvarga pinda tables for a printed fixed page, plus a heading for the aspect table.
 * Both table builders work the same way. They reset BaseOffset, call ComputeScaledLayout, and
 * derive capped font sizes into class fields that later drawing code also sees. They then fill a
 * WPF Grid with a title, three row labels and one column per planet, taking the numbers from the
 * rashi, graha and shodhya pinda arrays on LeoCalc.GlobalFunction.ActiveSet. The Grid is wrapped
 * in a Fill-stretched Viewbox inside a margin-placed outer Grid, which goes on fixedPage.
 * OptAshtakVarga decides whether planet index 0 is skipped, which changes both the column count
 * and the column widths.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Resources;
using System.Printing;
using System.Windows.Media.TextFormatting;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {

        #region to display geometrical chart for Ashtakvarga.
        /// <summary>
        /// Builds the shodhya pinda table (rashi, graha and shodhya totals per planet) on the fixed
        /// page, scaled to width x height; the whole table sits in a Viewbox with Stretch.Fill, so
        /// it is stretched to the outer grid's size and need not match it in aspect.
        /// </summary>
        private void BuildAshtakVargaGrid2(double left, double right, double top, double bottom, double width, double height)
        {
            // Cleared before ComputeScaledLayout runs, so an offset left by an earlier drawing
            // call does not carry into this table's layout.
            BaseOffset = 0;

            // Must run first: ScaleFactor, widthScale and heightScale are read below only after
            // this call.
            ComputeScaledLayout(width, height);


            // Only the left and top edges go through the page converters; together they place the
            // outer grid's top-left corner on the fixed page.
            double marginLeft = ToPageX(left);
            double marginTop = ToPageY(top);

            // Fonts grow with ScaleFactor only up to MaxScale, while column widths below keep
            // using the unclamped ScaleFactor, so on large areas the columns widen but the text
            // stops growing.
            double maxpixel = ScaleFactor;


            if (ScaleFactor > MaxScale)
            {
                maxpixel = MaxScale;
            }

            // Each size is (base + Padding) times the clamped scale, truncated by the int cast.
            // For example, a base of 10 with Padding 2 gives (int)15.0 = 15 at scale 1.25 and
            // (int)15.6 = 15 at scale 1.3. These are class fields, so the values persist after
            // this method returns.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * maxpixel);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * maxpixel);
            LabelFontSize = (int)((labelBaseSize + Padding) * maxpixel);
            TitleFontSize = (int)((baseTitleSize + Padding) * maxpixel);
            ValueFontSize = (int)((valueBaseSize + Padding) * maxpixel);


            // Sized to the same scaled box as the outer grid; the Viewbox then fits this grid to
            // that box.
            Grid grid = new Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;

            ColumnDefinition colDef;

            /////Calculation of width for columns;
            if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                // Option off: one 160-unit label column plus eight 60-unit planet columns, nine
                // columns in all, totalling 640 times ScaleFactor.
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(160 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);

                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(60 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
            }
            else
            {

                // Option on: one 150-unit label column plus seven 70-unit planet columns. That is
                // still 640 units in total, so the table keeps its width with one planet fewer.
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(150 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);

                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(70 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
            }

            TextBlock t1;
            // Starts at -1 so that each add-row-then-increment pair leaves row1left equal to the
            // index of the row just added, 0 first.
            int row1left = -1;

            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;
            // Outer single-cell container that carries the page margin and the target size; the
            // table itself sits inside it through the Viewbox.
            Grid gridShodhya = new Grid();
            gridShodhya.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            gridShodhya.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            Viewbox viewboxShodhya = new Viewbox();


            // Margin left and top come from the converted page coordinates; right and bottom are
            // passed as given.
            gridShodhya.Margin = new Thickness(marginLeft, marginTop, right, bottom);
            gridShodhya.Width = width * widthScale;
            gridShodhya.Height = height * heightScale;
            gridShodhya.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(viewboxShodhya, 0);
            Grid.SetColumn(viewboxShodhya, 0);
            viewboxShodhya.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Fill scales width and height independently, so the table can be squashed or
            // stretched to exactly cover the outer grid's box.
            viewboxShodhya.Stretch = Stretch.Fill;


            byte[] byteBAV, bytePAV;
            LeoCalc.Astronomy astronomy = new LeoCalc.Astronomy();

            // A fresh Astronomy instance runs the ashtakvarga calculation here, before any read of
            // the ActiveSet pinda arrays below.
            astronomy.CallAshtakVargaCalc(out byteBAV, out bytePAV);


            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;
            t1 = new TextBlock();
            t1.FontSize = TitleFontSize;
            t1.FontFamily = Fonts.ThemeFontFamily06;
            t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);


            // row1left is 1 at this point, so the title starts at row 0 and spans rows 0 and 1,
            // giving it a double-height band.
            Grid.SetRow(t1, row1left - 1);
            Grid.SetRowSpan(t1, 2);
            Grid.SetColumn(t1, 0);
            // Spans nine columns, which is the full width when the option is off; with the option
            // on only eight columns exist.
            Grid.SetColumnSpan(t1, 9);
            // Element 5 of the expanded PrnAshtakTableStr template is the title; the expanded
            // result needs at least six entries.
            t1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[5];
            grid.Children.Add(t1);

            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;  //rashi,graha,shodya 

            // Stored in a class field. Entries 0 to 2 name the three rows, and entry 3 is appended
            // to each of them, so at least four entries are needed.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvargaShodya"), ref Resources);
            // Starting planet index: 0 shows all eight planets, 1 skips index 0 so that the seven
            // planet columns defined above are filled.
            byte iAstM = 0;
            if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga) { iAstM = 0; }
            else { iAstM = 1; }
            // Adds rows 3, 4 and 5; row 2, added just before, is left for the planet-name header.
            for (byte h = 0; h < 3; h++)
            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row1left++;  //rashi,graha,shodya 

                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

                t1.FontSize = LabelFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily03; ;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, 0);

                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(labelIndent, 0, 0, 0);
                // For h = 0 the label is entry 0 trimmed, a space, then entry 3; leading and
                // trailing blanks of the row word are dropped but entry 3 is kept as is.
                t1.Text = columnHeaders[h].Trim() + " " + columnHeaders[3];
                grid.Children.Add(t1);

            }


            int column = 0;

            // column starts at 0 and is pre-incremented, so the first planet lands in column 1
            // next to the labels whatever iAstM is. With iAstM = 1, i runs 1 to 7 while column
            // runs 1 to 7.
            for (byte i = iAstM; i < 8; i++)
            {
                column++;
                // Reset each pass so every planet writes its name at row 2 and its three values at
                // rows 3, 4 and 5. After the loop row1left is 5, the last data row.
                row1left = 2;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                t1.FontSize = HeaderFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily08;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                // Names and values are indexed by planet index i, not by column, so with the
                // option on, index 0 of each array is never shown.
                t1.Text = planetNames2[i];
                grid.Children.Add(t1);


                row1left++;
                t1 = new TextBlock();
                // Values are right-aligned with rightPadding so that digits of different lengths
                // line up under the right-aligned planet name.
                t1.FontSize = ValueFontSize;
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);

                // Rashi value goes in row 3, matching the label built from columnHeaders[0].
                t1.Text = LeoCalc.GlobalFunction.ActiveSet.RASHIPINDA[i].ToString();
                grid.Children.Add(t1);



                row1left++;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                t1.FontSize = ValueFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);

                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);

                // Graha value in row 4, matching columnHeaders[1].
                t1.Text = LeoCalc.GlobalFunction.ActiveSet.GRAHAPINDA[i].ToString();
                grid.Children.Add(t1);


                row1left++;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                t1.FontSize = ValueFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);

                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                // Shodhya value in row 5, matching columnHeaders[2].
                t1.Text = LeoCalc.GlobalFunction.ActiveSet.SHODYAPINDA[i].ToString();
                grid.Children.Add(t1);

            }

            // In this builder the ruling lines and the border both appear only when ShowBorder is
            // set; otherwise the bare grid goes into the Viewbox.
            if (ShowBorder)
            {
                Border brd = new Border();
                brd.BorderThickness = new Thickness(1, 1, 1, 1);
                brd.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brd.CornerRadius = new CornerRadius(BorderCornerRadius);


                int iTotalColumn = 8;

                // Equals the number of planet columns filled by the loop above: 8 from index 0, 7
                // from index 1.
                if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga) { iTotalColumn = 8; } else { iTotalColumn = 7; }

                // Given start row 2 and row1left + 1 = 6, which is one past the last data row,
                // plus the planet column count.
                AddColumnLines(ref grid, 2, row1left + 1, iTotalColumn);

                int[] ofEveryRowColumn = { 1, 2 };

                // Passes columns 1 and 2, a column count that includes the label column (9 or 8),
                // and 2.
                AddVerticalLines(ref grid, ofEveryRowColumn, iTotalColumn + 1, 2);

                // Passes 3, the total column count including the label column, and the last data
                // row index 5.
                AddDividers(ref grid, 3, iTotalColumn + 1, row1left);



                // Nesting is Viewbox, then Border, then grid, so the border is scaled together
                // with the table.
                brd.Child = grid;
                viewboxShodhya.Child = brd;

            }
            else
            {
                // With no border the Viewbox scales the grid directly.
                viewboxShodhya.Child = grid;

            }


            // The Viewbox fills the outer grid's single cell.
            gridShodhya.Children.Add(viewboxShodhya);



            // Attached last, after the whole tree is built, onto the shared fixed page.
            fixedPage.Children.Add(gridShodhya);
        }

        /// <summary>
        /// Builds the same shodhya pinda table as BuildAshtakVargaGrid2 with narrower columns. Here
        /// the ruling lines are always drawn and a Border always wraps the grid; ShowBorder only
        /// decides whether that border gets a visible thickness, brush and corner radius.
        /// </summary>
        private void BuildAshtakVargaPanel(double left, double right, double top, double bottom, double width, double height)
        {
            BaseOffset = 0;

            // As in the other builder, scaling state is set up before ScaleFactor and the scale
            // fields are read.
            ComputeScaledLayout(width, height);


            double marginLeft = ToPageX(left);
            double marginTop = ToPageY(top);

            double maxpixel = ScaleFactor;


            // The font scale is capped at MaxScale, while column widths use the uncapped
            // ScaleFactor.
            if (ScaleFactor > MaxScale)
            {
                maxpixel = MaxScale;
            }

            // Overwrites the shared font-size fields with truncated products, so the last builder
            // called decides these sizes.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * maxpixel);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * maxpixel);
            LabelFontSize = (int)((labelBaseSize + Padding) * maxpixel);
            TitleFontSize = (int)((baseTitleSize + Padding) * maxpixel);
            ValueFontSize = (int)((valueBaseSize + Padding) * maxpixel);


            Grid grid = new Grid();
            grid.Width = width * widthScale;
            grid.Height = height * heightScale;

            ColumnDefinition colDef;

            /////Calculation of width for columns;
            if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga)
            {
                // Option off: 140 plus eight columns of 40 gives 460 units for nine columns.
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(140 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);

                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(40 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
            }
            else
            {

                // Option on: 145 plus seven columns of 45 gives the same 460 units for eight
                // columns, so the table width does not depend on the option.
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(145 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);

                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
                colDef = new ColumnDefinition();
                colDef.Width = new System.Windows.GridLength(45 * ScaleFactor);
                grid.ColumnDefinitions.Add(colDef);
            }

            TextBlock t1;
            // Same row counter as the other builder: -1 so that each row-adding step leaves it on
            // the new row's index.
            int row1left = -1;

            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;

            StackPanel spShodhya = new StackPanel();
            spShodhya.Orientation = System.Windows.Controls.Orientation.Vertical;
            spShodhya.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; ;


            Grid gridShodhya = new Grid();
            gridShodhya.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            gridShodhya.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            Viewbox viewboxShodhya = new Viewbox();
            // The outer grid is placed and sized exactly as in the other builder, so the two
            // tables occupy the same box given the same arguments.
            gridShodhya.Margin = new Thickness(marginLeft, marginTop, right, bottom);
            gridShodhya.Width = width * widthScale;
            gridShodhya.Height = height * heightScale;
            gridShodhya.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;


            Grid.SetRow(viewboxShodhya, 0);
            Grid.SetColumn(viewboxShodhya, 0);
            viewboxShodhya.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Fill lets the table's aspect ratio differ from the outer box's.
            viewboxShodhya.Stretch = Stretch.Fill;



            byte[] byteBAV, bytePAV;
            LeoCalc.Astronomy astronomy = new LeoCalc.Astronomy();

            // The calculation call comes before the ActiveSet arrays are read below.
            astronomy.CallAshtakVargaCalc(out byteBAV, out bytePAV);


            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;
            t1 = new TextBlock();
            t1.FontSize = TitleFontSize;
            t1.FontFamily = Fonts.ThemeFontFamily06;
            t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);


            // The title sits in rows 0 to 1 across up to nine columns, taken from element 5 of the
            // expanded template.
            Grid.SetRow(t1, row1left - 1);
            Grid.SetRowSpan(t1, 2);
            Grid.SetColumn(t1, 0);
            Grid.SetColumnSpan(t1, 9);
            t1.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAshtakTableStr"), ref Resources)[5];
            grid.Children.Add(t1);

            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row1left++;  //rashi,graha,shodya 

            // The row labels need entries 0 to 3 from the expanded template, as in the other
            // builder.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tAstakvargaShodya"), ref Resources);
            byte iAstM = 0;
            if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga) { iAstM = 0; }
            else { iAstM = 1; }
            for (byte h = 0; h < 3; h++)
            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row1left++;  //rashi,graha,shodya 

                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

                t1.FontSize = LabelFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily03; ;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, 0);

                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(labelIndent, 0, 0, 0);
                t1.Text = columnHeaders[h].Trim() + " " + columnHeaders[3];
                grid.Children.Add(t1);

            }


            int column = 0;

            // Columns 1 upward take planets from iAstM to 7, giving 8 columns with the option off
            // and 7 with it on.
            for (byte i = iAstM; i < 8; i++)
            {
                column++;
                // Each planet writes its name and three values in rows 2 to 5; the counter ends at
                // 5.
                row1left = 2;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                t1.FontSize = HeaderFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily08;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                t1.Text = planetNames2[i];
                grid.Children.Add(t1);


                row1left++;
                t1 = new TextBlock();
                t1.FontSize = ValueFontSize;
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                t1.Text = LeoCalc.GlobalFunction.ActiveSet.RASHIPINDA[i].ToString();
                grid.Children.Add(t1);



                row1left++;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                t1.FontSize = ValueFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                t1.Text = LeoCalc.GlobalFunction.ActiveSet.GRAHAPINDA[i].ToString();
                grid.Children.Add(t1);


                row1left++;
                t1 = new TextBlock();
                t1.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                t1.FontSize = ValueFontSize;
                t1.FontFamily = Fonts.ThemeFontFamily21;
                t1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                t1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                Grid.SetRow(t1, row1left);
                Grid.SetColumn(t1, column);


                t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t1.Margin = new Thickness(0, 0, rightPadding, 0);
                t1.Text = LeoCalc.GlobalFunction.ActiveSet.SHODYAPINDA[i].ToString();
                grid.Children.Add(t1);

            }

            // Planet column count used for the lines below, matching the columns the loop filled.
            int iTotalColumn = 8;

            if (!LeoCalc.GlobalFunction.ActiveSet.OptAshtakVarga) { iTotalColumn = 8; } else { iTotalColumn = 7; }

            // Unlike the other builder, the lines are added whatever ShowBorder is, so a table
            // without a visible border is still ruled.
            AddColumnLines(ref grid, 2, row1left + 1, iTotalColumn);

            int[] ofEveryRowColumn = { 1, 2 };

            AddVerticalLines(ref grid, ofEveryRowColumn, iTotalColumn + 1, 2);

            AddDividers(ref grid, 3, iTotalColumn + 1, row1left);

            // Always created, so the tree is always Viewbox, Border, grid. A default Border has
            // zero thickness and no brush, so nothing is outlined when ShowBorder is false.
            Border brd2 = new Border();
            if (ShowBorder)
            {
                brd2.BorderThickness = new Thickness(1, 1, 1, 1);
                brd2.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                brd2.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            // The grid goes in the border whether or not it is styled, so layout and scaling are
            // the same in both cases.
            brd2.Child = grid;
            viewboxShodhya.Child = brd2;
            gridShodhya.Children.Add(viewboxShodhya);



            // Added to the shared fixed page once the whole tree is complete.
            fixedPage.Children.Add(gridShodhya);
        }


        /// <summary>
        /// Passes element 0 of the expanded PrnAspectStr template as the caption, with the page
        /// arguments unchanged, to DrawCenteredHeading.
        /// </summary>
        void DrawAspectTable(double left, double right, double top, double bottom, double width, double height)
        {

            // The expanded template is indexed directly, so it must yield at least one entry or
            // the indexer throws before DrawCenteredHeading is called.
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAspectStr"), ref Resources)[0], left, right, top, bottom, width, height);
        }

        #endregion


    }
}
