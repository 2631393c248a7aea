/*
 * Builds two printed tables of per-planet figures and adds each one to the shared fixedPage.
 * BuildShadbalaPanel fills eleven value rows and BuildIshtaKashtaPanel fills two. Both follow the
 * same order: reset BaseOffset, call ComputeScaledLayout, map left and top to page coordinates,
 * derive font sizes from a capped scale, then fill an eight-column Grid. That Grid gets a title, a
 * header row from planetNames2, labels in column 0 and numbers from a new Astronomy object. The
 * Grid is optionally wrapped in a Border with lines from AddColumnLines, AddVerticalLines and
 * AddDividers, and is then set in a Viewbox inside an outer positioned Grid. Both methods also
 * overwrite class fields as they go: the five font size fields, and DetailTexts or columnHeaders.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Resources;
using System.Windows.Xps.Packaging;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Xps.Serialization;
using System.Printing;
using CityDB;
using System.Windows.Ink;
using LeoCalc;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls.Primitives;

namespace SolvoTix
{
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl
    {





        /// <summary>
        /// Builds the planetary-strength table as a Grid inside a Viewbox and adds it to fixedPage.
        /// left and top are mapped through ToPageX/ToPageY, but right and bottom are used unchanged
        /// as the right and bottom margins. The table always has seven planet columns and, below
        /// the title and header rows, eleven value rows, one per row of the array returned by
        /// CallShadBalCalc.
        /// </summary>
        void BuildShadbalaPanel(double left, double right, double top, double bottom, double width, double height)
        {


            // BaseOffset is cleared before ComputeScaledLayout and the page mapping run, so this
            // panel starts from zero whatever value the field held before.
            BaseOffset = 0;

            // Called first, ahead of ToPageX, ToPageY and every read of ScaleFactor in this
            // method; keep new steps that depend on those after it.
            ComputeScaledLayout(width, height);

            // Only left and top go through the page mapping; right and bottom are used as raw
            // margins on GrdB further down.
            double NewPageLeft = ToPageX(left);

            double NewPageTop = ToPageY(top);

            // fa is ScaleFactor capped at MaxScale and is used only for fonts. The column widths
            // below use the uncapped ScaleFactor, so at ScaleFactor 1.5 and MaxScale 1.2 the
            // 55-unit column becomes 82.5 while fonts grow by only 1.2.
            double fa = ScaleFactor;

            if (ScaleFactor > MaxScale)
            {

                fa = MaxScale;
            }


            // Each size is (base + Padding) * fa truncated to int. For example, a base of 10,
            // Padding 2 and fa 1.2 give 14.4, stored as 14. These are class fields and keep these
            // values after the method returns.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fa);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fa);
            LabelFontSize = (int)((labelBaseSize + Padding) * fa);
            TitleFontSize = (int)((baseTitleSize + Padding) * fa);
            ValueFontSize = (int)((valueBaseSize + Padding) * fa);



            // SrSh is the table itself: column 0 (55 units) holds the row labels and columns 1 to
            // 7 (35 units each) hold one planet each, all times ScaleFactor. At ScaleFactor 2 the
            // columns sum to 600.
            Grid SrSh = new Grid();
            SrSh.Width = width * widthScale;
            SrSh.Height = height * heightScale;
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)55 * ScaleFactor) });


            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)35 * ScaleFactor) });
            TextBlock textBlocK;
            // intIndeX is the index of the last row added. It starts at -1 so the first
            // RowDefinition is row 0, and every later RowDefinition is added together with an
            // increment to keep the two in step.
            Int32 intIndeX = -1;
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;




            StackPanel St1 = new StackPanel();
            St1.Orientation = System.Windows.Controls.Orientation.Vertical;
            St1.HorizontalAlignment = HorizontalAlignment.Center;
            // GrdB is the outer one-cell Grid placed on the page; it carries the position through
            // its Margin and the same scaled size as SrSh.
            Grid GrdB = new Grid();

            GrdB.RowDefinitions.Add(new RowDefinition());
            GrdB.ColumnDefinitions.Add(new ColumnDefinition());


            // With Stretch.Fill the Viewbox scales its child to the whole cell of GrdB on each
            // axis independently, so the printed text size depends on this scaling as well as on
            // the font size fields.
            Viewbox ViBx = new Viewbox();

            // Only left and top are mapped to page coordinates here; right and bottom are taken
            // exactly as passed.
            GrdB.Margin = new Thickness(NewPageLeft, NewPageTop, right, bottom);
            GrdB.Width = width * widthScale;
            GrdB.Height = height * heightScale;
            GrdB.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(ViBx, 0);
            Grid.SetColumn(ViBx, 0);
            ViBx.HorizontalAlignment = HorizontalAlignment.Left;
            ViBx.Stretch = System.Windows.Media.Stretch.Fill;



            // DAA is read as DAA[row][planet], with planet index 0 to 6 matching grid columns 1 to
            // 7. The value loop reads rows 0 to 10, so the calculation has to return at least
            // eleven rows of seven values.
            double[][] DAA;

            Astronomy AsyA = new Astronomy();
            AsyA.CallShadBalCalc(out DAA);




            // A second row is added before the title is created so the title can span rows 0 and
            // 1.
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;






            textBlocK = new TextBlock();

            textBlocK.FontSize = TitleFontSize;
            textBlocK.FontFamily = Fonts.ThemeFontFamily06;
            textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlocK.HorizontalAlignment = HorizontalAlignment.Center;
            textBlocK.VerticalAlignment = VerticalAlignment.Center;
            textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // With intIndeX now 1, intIndeX - 1 is row 0, so the title covers rows 0 and 1 and all
            // eight columns.
            Grid.SetRow(textBlocK, intIndeX - 1);
            Grid.SetRowSpan(textBlocK, 2);
            Grid.SetColumn(textBlocK, 0);
            Grid.SetColumnSpan(textBlocK, 8);
            // ExpandResourceTemplate returns an array; element 0 is this table's title, while
            // BuildIshtaKashtaPanel takes element 1 of the same resource.
            textBlocK.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("ShadbalOptNm"), ref Resources)[0];

            SrSh.Children.Add(textBlocK);
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;



            // The expanded list is also stored in the DetailTexts field, so it stays set after
            // this call. The label loop reads its entries 0 to 10, so it needs at least eleven.
            string[] strListTwo = AppSettings.ExpandResourceTemplate(Resources.GetString("lShadbala"), ref Resources);

            DetailTexts = strListTwo;


            // The header row is row 2. planetNames2 is read from index 1 to 7, so column CK1 shows
            // entry CK1 and entry 0 is never shown.
            for (int CK1 = 1; CK1 <= 7; CK1++)
            {
                textBlocK = new TextBlock();

                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlocK.FontSize = HeaderFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily08;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = planetNames2[CK1];

                SrSh.Children.Add(textBlocK);
            }





            // Each pass adds one row and labels it, moving intIndeX from 3 to 13. Label k sits in
            // row k + 3, the same row where the value loop writes DAA[k].
            for (int CK1 = 0; CK1 < 11; CK1++)
            {
                SrSh.RowDefinitions.Add(new RowDefinition());
                intIndeX = intIndeX + 1;
                textBlocK = new TextBlock();

                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                textBlocK.FontSize = LabelFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily03;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, 0);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Left;
                textBlocK.Margin = new Thickness(labelIndent, 0, 0, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = DetailTexts[CK1];

                SrSh.Children.Add(textBlocK);
            }








            // Values are filled column by column: for each planet column CK1, the rows 3 to 13
            // receive DAA[0] to DAA[10] at index CK1 - 1.
            for (int CK1 = 1; CK1 <= 7; CK1++)
            {
                // Resetting to 3 on every pass lines each column up with the labels. After the
                // last pass intIndeX is left at 13, the last row, which the border code below
                // uses.
                intIndeX = 3;
                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                // F0 rounds to a whole number, so 123.6 shows as 124; only rows 7 and 9 use one
                // decimal instead.
                textBlocK.Text = String.Format("{0:F0}", DAA[0][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[1][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[2][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[3][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[4][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[5][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[6][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                // This row keeps one decimal, so 1.26 shows as 1.3.
                textBlocK.Text = String.Format("{0:F1}", DAA[7][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Text = String.Format("{0:F0}", DAA[8][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                // One decimal again, the same as DAA[7].
                textBlocK.Text = String.Format("{0:F1}", DAA[9][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                // The last block has no increment after it, so intIndeX ends at 13 rather than 14.
                textBlocK.Text = String.Format("{0:F0}", DAA[10][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
            }



            // When ShowBorder is set, SrSh gets a Border and the helper lines; otherwise the bare
            // grid goes straight into the Viewbox.
            if (ShowBorder)
            {
                Border Bdr = new Border();

                Bdr.BorderThickness = new Thickness(1, 1, 1, 1);
                Bdr.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);

                Bdr.CornerRadius = new CornerRadius(BorderCornerRadius);

                int intColCount = 7;

                // intIndeX + 1 is the row count, 14 here: two title rows, the header row and
                // eleven value rows. The 2 matches the header row's index.
                AddColumnLines(ref SrSh, 2, intIndeX + 1, intColCount);

                // Arr1 lists row indexes 1 and 2. They are passed with the full column count to
                // AddVerticalLines.
                int[] Arr1 = new int[] { 1, 2 };
                // The column count passed here and to AddDividers is 8, counting the label column,
                // while AddColumnLines gets 7.
                AddVerticalLines(ref SrSh, Arr1, (intColCount) + 1, 2);


                // 3 is the first value row and intIndeX, now 13, is the last one.
                AddDividers(ref SrSh, 3, intColCount + 1, intIndeX);

                // SrSh is passed by ref to the helpers, so the Border receives whatever grid SrSh
                // refers to after those calls.
                Bdr.Child = SrSh;
                ViBx.Child = Bdr;
            }
            else
            {
                ViBx.Child = SrSh;
            }



            // The panel becomes part of the page only here. Each call adds a new GrdB, so calling
            // the method twice places the table twice.
            GrdB.Children.Add(ViBx);
            fixedPage.Children.Add(GrdB);


        }


        /// <summary>
        /// Builds a two-row value table the same way as BuildShadbalaPanel, but with a 164-unit
        /// label column and seven 68-unit columns (times ScaleFactor, 640 in all at 1), two decimal
        /// places and labels built from columnHeaders. Rows are the title (0 and 1), the header (2)
        /// and values in rows 3 and 4. As a side effect it resets BaseOffset, rewrites the five
        /// font size fields and the columnHeaders field, and adds one new Grid to fixedPage.
        /// </summary>
        void BuildIshtaKashtaPanel(double left, double right, double top, double bottom, double width, double height)
        {


            BaseOffset = 0;

            ComputeScaledLayout(width, height);

            double NewPageLeft = ToPageX(left);

            double NewPageTop = ToPageY(top);

            // Same cap as the other table: fonts use ScaleFactor limited to MaxScale, while column
            // widths use ScaleFactor unchanged.
            double fa = ScaleFactor;

            if (ScaleFactor > MaxScale)
            {

                fa = MaxScale;
            }


            // Same formula as the other table, (base + Padding) * fa truncated to int, written to
            // the shared font size fields.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * fa);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * fa);
            LabelFontSize = (int)((labelBaseSize + Padding) * fa);
            TitleFontSize = (int)((baseTitleSize + Padding) * fa);
            ValueFontSize = (int)((valueBaseSize + Padding) * fa);



            Grid SrSh = new Grid();
            SrSh.Width = width * widthScale;
            SrSh.Height = height * heightScale;
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)164 * ScaleFactor) });


            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            SrSh.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)68 * ScaleFactor) });
            TextBlock textBlocK;
            Int32 intIndeX = -1;
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;





            Grid GrdB = new Grid();

            GrdB.RowDefinitions.Add(new RowDefinition());
            GrdB.ColumnDefinitions.Add(new ColumnDefinition());


            Viewbox ViBx = new Viewbox();

            GrdB.Margin = new Thickness(NewPageLeft, NewPageTop, right, bottom);
            GrdB.Width = width * widthScale;
            GrdB.Height = height * heightScale;
            GrdB.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(ViBx, 0);
            Grid.SetColumn(ViBx, 0);
            ViBx.HorizontalAlignment = HorizontalAlignment.Left;
            ViBx.Stretch = System.Windows.Media.Stretch.Fill;




            // columnHeaders is a class field. The two labels read its entries 0, 1 and 2, so the
            // expanded resource needs at least three.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("tIshtaphal"), ref Resources);




            // DAA has to be assigned before it can be passed by ref. Only DAA[0] and DAA[1] are
            // read afterwards, each at indexes 0 to 6.
            double[][] DAA = null;
            Astronomy AsyA = new Astronomy();
            AsyA.CallIshtaKashtaCalc(ref DAA);








            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;






            textBlocK = new TextBlock();

            textBlocK.FontSize = TitleFontSize;
            textBlocK.FontFamily = Fonts.ThemeFontFamily06;
            textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            textBlocK.HorizontalAlignment = HorizontalAlignment.Center;
            textBlocK.VerticalAlignment = VerticalAlignment.Center;
            textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(textBlocK, intIndeX - 1);
            Grid.SetRowSpan(textBlocK, 2);
            Grid.SetColumn(textBlocK, 0);
            Grid.SetColumnSpan(textBlocK, 8);
            // Element 1 of the same title resource whose element 0 titles the other table.
            textBlocK.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("ShadbalOptNm"), ref Resources)[1];

            SrSh.Children.Add(textBlocK);



            // CK1 is declared once here and reused by both planet loops below.
            int CK1 = 0;
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;

            for (CK1 = 1; CK1 <= 7; CK1++)
            {
                textBlocK = new TextBlock();

                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlocK.FontSize = HeaderFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily08;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.Text = planetNames2[CK1];

                SrSh.Children.Add(textBlocK);
            }






            // Row 3 is labelled with columnHeaders entries 0 and 2 joined by one space; if they
            // were "A" and "C" the label would read "A C".
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;



            textBlocK = new TextBlock();
            textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

            textBlocK.FontSize = LabelFontSize;
            textBlocK.FontFamily = Fonts.ThemeFontFamily03;
            textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(textBlocK, intIndeX);
            Grid.SetColumn(textBlocK, 0);
            textBlocK.HorizontalAlignment = HorizontalAlignment.Left;
            textBlocK.Margin = new Thickness(labelIndent, 0, 0, 0);
            textBlocK.VerticalAlignment = VerticalAlignment.Center;
            textBlocK.Text = columnHeaders[0] + " " + columnHeaders[2];
            SrSh.Children.Add(textBlocK);




            // Row 4 joins entries 1 and 2 the same way, so both labels end with entry 2.
            SrSh.RowDefinitions.Add(new RowDefinition());
            intIndeX = intIndeX + 1;


            textBlocK = new TextBlock();
            textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);

            textBlocK.FontSize = LabelFontSize;
            textBlocK.FontFamily = Fonts.ThemeFontFamily03;
            textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            Grid.SetRow(textBlocK, intIndeX);
            Grid.SetColumn(textBlocK, 0);
            textBlocK.HorizontalAlignment = HorizontalAlignment.Left;
            textBlocK.Margin = new Thickness(labelIndent, 0, 0, 0);
            textBlocK.VerticalAlignment = VerticalAlignment.Center;
            textBlocK.Text = columnHeaders[1] + " " + columnHeaders[2];
            SrSh.Children.Add(textBlocK);
            // For each column, intIndeX resets to 3 and rows 3 and 4 receive DAA[0] and DAA[1].
            // After the loop it stays at 4, the last row.
            for (CK1 = 1; CK1 <= 7; CK1++)
            {
                intIndeX = 3;
                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                // F2 always shows two decimals, so 7.5 prints as 7.50.
                textBlocK.Text = String.Format("{0:F2}", DAA[0][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
                intIndeX = intIndeX + 1;


                textBlocK = new TextBlock();
                textBlocK.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);

                textBlocK.FontSize = ValueFontSize;
                textBlocK.FontFamily = Fonts.ThemeFontFamily21;
                textBlocK.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                textBlocK.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                Grid.SetRow(textBlocK, intIndeX);
                Grid.SetColumn(textBlocK, CK1);
                textBlocK.HorizontalAlignment = HorizontalAlignment.Right;
                textBlocK.VerticalAlignment = VerticalAlignment.Center;
                textBlocK.Margin = new Thickness(0, 0, rightPadding, 0);
                textBlocK.Text = String.Format("{0:F2}", DAA[1][CK1 - 1]);
                SrSh.Children.Add(textBlocK);
            }



            if (ShowBorder)
            {
                Border Bdr = new Border();

                Bdr.BorderThickness = new Thickness(1, 1, 1, 1);

                Bdr.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);


                Bdr.CornerRadius = new CornerRadius(BorderCornerRadius);

                int intColCount = 7;

                // intIndeX + 1 is 5 here, the row count. The other arguments match those in
                // BuildShadbalaPanel.
                AddColumnLines(ref SrSh, 2, intIndeX + 1, intColCount);

                int[] Arr1 = new int[] { 1, 2 };
                AddVerticalLines(ref SrSh, Arr1, (intColCount) + 1, 2);


                // The last value row passed here is 4, against 13 in the eleven-row table.
                AddDividers(ref SrSh, 3, intColCount + 1, intIndeX);

                Bdr.Child = SrSh;
                ViBx.Child = Bdr;
            }
            else
            {
                ViBx.Child = SrSh;
            }



            // As in the other table, the panel reaches the page only once GrdB is added to
            // fixedPage.
            GrdB.Children.Add(ViBx);
            fixedPage.Children.Add(GrdB);


        }
    }
}
