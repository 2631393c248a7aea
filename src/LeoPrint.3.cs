/*
 * Prints a table, as one scaled grid on fixedPage, that shows the active date of birth in eight
 * calendar modes. It gives one row per mode: the calendar name, an era year, a month name and a
 * day number. The global OptCalanderMode is overwritten by each pass of the loop, so
 * BuildCalendarGrid saves it first and writes it back after the last row. Column widths follow
 * ScaleFactor directly, while font sizes follow ScaleFactor capped at MaxScale. The two heading
 * methods draw one entry of the PrnAstroHeader resource array through DrawCenteredHeading, using
 * the margins and grid size they are given.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using System.Resources;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using LeoCalc;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Automation;
using System.Management;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Ink;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        #region Planet Rise & Set

        /// <summary>
        /// Builds a grid with a header row and one row for each of the calendar modes 0 to 7, wraps
        /// it in a Viewbox and appends it to fixedPage. The left and top margins are converted with
        /// ToPageX and ToPageY, while the right and bottom margins are used as passed.
        /// </summary>
        private void BuildCalendarGrid(double _nLeftMargin, double _nRightMargin, double _nTopMargin, double _nBottemMargin, double _GridWidth, double _GridHeight)
        {
            BaseOffset = 0;

            // Called with the requested grid size before ScaleFactor, widthScale and heightScale
            // are read below, so it must stay ahead of them.
            ComputeScaledLayout(_GridWidth, _GridHeight);
            double Margin1 = ToPageX(_nLeftMargin);
            double Margin2 = ToPageY(_nTopMargin);

            // Fonts use the smaller of ScaleFactor and MaxScale, but column widths use ScaleFactor
            // uncapped; for example, with ScaleFactor 1.6 and MaxScale 1.2, columns grow by 1.6
            // while text grows only by 1.2.
            double _nMarginMultiple = ScaleFactor;
            if (ScaleFactor > MaxScale)
                _nMarginMultiple = MaxScale;

            // Each size is (base + Padding) times the multiplier, truncated by the int cast; for
            // example, a base of 10, Padding 2 and multiplier 1.2 give 14.4, which prints as 14.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * _nMarginMultiple);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * _nMarginMultiple);
            LabelFontSize = (int)((labelBaseSize + Padding) * _nMarginMultiple);
            ValueFontSize = (int)((valueBaseSize + Padding) * _nMarginMultiple);

            // Saves the user's calendar mode, because the loop below sets the global to 0 through
            // 7 and only the assignment after the loop puts this value back.
            byte LeoCalendarType = GlobalFunction.OptCalanderMode;

            new DegreeFormatter();

            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchang1Str"), ref Resources);
            // Element 2 of the PanchRpt3OptNm array is kept for the fourth column's heading, so
            // that resource must have at least three entries.
            string strCalType = "", strPanchangHed = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[2];
            string strChithiPath = "", strYear = "", strRahu = "";
            #region Main Grid Define

            // rootGrid is the table itself; its four columns are 70, 110, 80 and 100 units times
            // ScaleFactor, or 360 units in total at a factor of 1.
            Grid rootGrid = new Grid();
            string sVal1 = "";

            rootGrid.Width = _GridWidth * widthScale;
            rootGrid.Height = _GridHeight * heightScale;

            // Define columns
            ColumnDefinition gridCol1 = new ColumnDefinition();
            gridCol1.Width = new GridLength(70 * ScaleFactor);
            rootGrid.ColumnDefinitions.Add(gridCol1);
            gridCol1 = new ColumnDefinition();
            gridCol1.Width = new GridLength(110 * ScaleFactor);
            rootGrid.ColumnDefinitions.Add(gridCol1);
            gridCol1 = new ColumnDefinition();
            gridCol1.Width = new GridLength(80 * ScaleFactor);
            rootGrid.ColumnDefinitions.Add(gridCol1);
            gridCol1 = new ColumnDefinition();
            gridCol1.Width = new GridLength(100 * ScaleFactor);
            // Starts at -1 so that the first increment gives the header row index 0; after every
            // increment nRow is the index of the newest row, and it ends at 8.
            int nRow = -1;
            rootGrid.ColumnDefinitions.Add(gridCol1);


            TextBlock tb;


            // Define rows
            Grid mainGrid = new Grid();
            // mainGrid is a single-cell holder that carries the page margins and size and contains
            // only the Viewbox.
            mainGrid.RowDefinitions.Add(new RowDefinition());
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            #endregion

            Viewbox vb = new Viewbox();

            #region To Split Cell Size

            mainGrid.Margin = new Thickness(Margin1, Margin2, _nRightMargin, _nBottemMargin);
            mainGrid.Width = _GridWidth * widthScale;
            mainGrid.Height = _GridHeight * heightScale;
            mainGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(vb, 0);
            Grid.SetColumn(vb, 0);
            // Stretch.Fill makes the Viewbox scale the table to its full area without keeping the
            // aspect ratio, so text can be squeezed unevenly.
            vb.Stretch = Stretch.Fill;
            vb.HorizontalAlignment = HorizontalAlignment.Left;

            int i;
            int nFirstOut = 0;
            int nDay, nSamvatYear, nEraYear, nMonth, nLastOut;
            double[] pan;
            LeoCalc.Panchang p = new LeoCalc.Panchang();

            #region Header

            // Header row: four titles in theme font 08 at HeaderFontSize, one in each column of
            // row 0.
            rootGrid.RowDefinitions.Add(new RowDefinition());
            nRow++;

            tb = new TextBlock();
            tb.FontSize = HeaderFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily08;
            tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            tb.HorizontalAlignment = HorizontalAlignment.Left;
            tb.Margin = new Thickness(labelIndent, 0, 0, 0);
            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(tb, nRow);
            Grid.SetColumn(tb, 0);
            tb.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("Calc"), ref Resources)[0];
            rootGrid.Children.Add(tb);

            tb = new TextBlock();
            tb.FontSize = HeaderFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily08;
            tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            tb.HorizontalAlignment = HorizontalAlignment.Left;
            tb.Margin = new Thickness(labelIndent, 0, 0, 0);
            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(tb, nRow);
            Grid.SetColumn(tb, 1);
            tb.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("Year1"), ref Resources)[0];
            rootGrid.Children.Add(tb);

            tb = new TextBlock();
            tb.FontSize = HeaderFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily08;
            tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            tb.HorizontalAlignment = HorizontalAlignment.Left;
            tb.Margin = new Thickness(labelIndent, 0, 0, 0);
            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(tb, nRow);
            Grid.SetColumn(tb, 2);
            tb.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0];
            rootGrid.Children.Add(tb);

            tb = new TextBlock();
            tb.FontSize = HeaderFontSize;
            tb.FontFamily = Fonts.ThemeFontFamily08;
            tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
            tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
            tb.HorizontalAlignment = HorizontalAlignment.Left;
            tb.Margin = new Thickness(labelIndent, 0, 0, 0);
            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(tb, nRow);
            Grid.SetColumn(tb, 3);
            // The fourth title joins the Tithi label, DateSeparator and the heading taken from
            // PanchRpt3OptNm.
            tb.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("Tithi"), ref Resources)[0] + DateSeparator + strPanchangHed;
            rootGrid.Children.Add(tb);

            #endregion

            #region loop for calendar types

            // One pass for each calendar mode from 0 to 7. Each pass sets the global mode, reruns
            // both calculations on the same DOB and adds one row.
            for (i = 0; i < 8; i++)
            {
                GlobalFunction.OptCalanderMode = (byte)i;
                // The AstroCalendarTypeNm array is indexed by the mode, so it needs at least eight
                // entries.
                strCalType = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[GlobalFunction.OptCalanderMode];
                strYear = AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0];   // Shaka & Samvat
                strRahu = AppSettings.ExpandResourceTemplate(Resources.GetString("Saka"), ref Resources)[0];   // Shaka & Samvat
                // Of pan, only pan[3] is read here, and only for modes 6 and 7.
                p.CallPanchangCalc(GlobalFunction.ActiveSet.DOB, out pan);
                #region After Calendar Type Changed
                // This supplies the day, the Samvat year, the era year and the month that fill the
                // rest of the row.
                p.CallAfterCalanderChange(GlobalFunction.ActiveSet.DOB, out nFirstOut, out nDay, out nSamvatYear, out nEraYear, out nMonth, out nLastOut);
                #endregion


                rootGrid.RowDefinitions.Add(new RowDefinition());
                nRow++;


                #region Path Value Write

                tb = new TextBlock();
                tb.FontSize = bodyFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily05;
                tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                tb.HorizontalAlignment = HorizontalAlignment.Left;
                tb.Margin = new Thickness(labelIndent, 0, 0, 0);
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(tb, nRow);
                Grid.SetColumn(tb, 0);
                tb.Text = strCalType;
                rootGrid.Children.Add(tb);

                #region Year and Month,Day

                strChithiPath = "";

                #region Shaka / Samvat / San / Kollam Year

                // The single | operators evaluate every comparison, which gives the same result as
                // ||. Modes 1, 3, 5, 6 and 7 show the Samvat label with nSamvatYear. Mode 0 uses
                // the Saka label, mode 2 San and mode 4 Kollam, all three with nEraYear. Every
                // mode from 0 to 7 falls in one branch, so sVal1 never carries over from the
                // previous row.
                if (GlobalFunction.OptCalanderMode == 1 | GlobalFunction.OptCalanderMode == 3 | GlobalFunction.OptCalanderMode > 4)
                {
                    strChithiPath = strYear;                  // Shaka or Samvat year
                    sVal1 = " : " + nSamvatYear.ToString();
                }
                else if (GlobalFunction.OptCalanderMode == 0)
                {
                    strChithiPath = strRahu;                  // Shaka or Samvat year
                    sVal1 = " : " + nEraYear.ToString();
                }
                else if (GlobalFunction.OptCalanderMode == 2)
                {
                    strChithiPath = AppSettings.ExpandResourceTemplate(Resources.GetString("San"), ref Resources)[0];
                    sVal1 = " : " + nEraYear.ToString();
                }
                else if (GlobalFunction.OptCalanderMode == 4)
                {
                    strChithiPath = AppSettings.ExpandResourceTemplate(Resources.GetString("Kollam"), ref Resources)[0];
                    sVal1 = " : " + nEraYear.ToString();
                }
                #endregion

                // The year cell has two runs: the label in the body font, then " : year" in theme
                // font 21 at ValueFontSize, so the number is styled apart from the label.
                tb = new TextBlock();
                tb.HorizontalAlignment = HorizontalAlignment.Left;
                tb.Margin = new Thickness(labelIndent, 0, 0, 0);
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(tb, nRow);
                Grid.SetColumn(tb, 1);
                Run fontRun1 = new Run();
                fontRun1.FontSize = bodyFontSize;
                fontRun1.FontFamily = Fonts.ThemeFontFamily05;
                fontRun1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                fontRun1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);


                fontRun1.Text = strChithiPath;
                tb.Inlines.Add(fontRun1);
                fontRun1 = new Run();
                fontRun1.FontSize = ValueFontSize;
                fontRun1.FontFamily = Fonts.ThemeFontFamily21;
                fontRun1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                fontRun1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);

                fontRun1.Text = sVal1;
                tb.Inlines.Add(fontRun1);

                rootGrid.Children.Add(tb);

                #endregion

                #region Month

                // nMonth is treated as 1-based; month 1 reads index 0, so nMonth must lie between
                // 1 and the array length. Modes 3 and 4 replace the default names with the
                // DBTamilMahNm and DBKeralaMahNm resource arrays.
                strChithiPath = MonthNames[nMonth - 1];
                if (GlobalFunction.OptCalanderMode == 3)
                {
                    strChithiPath = AppSettings.ExpandResourceTemplate(Resources.GetString("DBTamilMahNm"), ref Resources)[nMonth - 1];
                }
                if (GlobalFunction.OptCalanderMode == 4)
                {
                    strChithiPath = AppSettings.ExpandResourceTemplate(Resources.GetString("DBKeralaMahNm"), ref Resources)[nMonth - 1];
                }

                tb = new TextBlock();
                tb.FontSize = bodyFontSize;
                tb.FontFamily = Fonts.ThemeFontFamily05;
                tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                tb.HorizontalAlignment = HorizontalAlignment.Left;
                tb.Margin = new Thickness(labelIndent, 0, 0, 0);
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(tb, nRow);
                Grid.SetColumn(tb, 2);
                tb.Text = strChithiPath;
                rootGrid.Children.Add(tb);

                #endregion

                #endregion

                #region Thithi

                // Modes 6 and 7 show a weekday before the day number. The weekday is picked from
                // Weekdays by truncating pan[3] to an int, so pan[3] must fall within that array.
                // Modes 0 to 5 show only the day number.
                if (GlobalFunction.OptCalanderMode > 5)
                {
                    strChithiPath = Weekdays[(int)pan[3]];
                    tb = new TextBlock();
                    tb.HorizontalAlignment = HorizontalAlignment.Left;
                    tb.Margin = new Thickness(labelIndent, 0, 0, 0);
                    tb.VerticalAlignment = VerticalAlignment.Center;
                    tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    Grid.SetRow(tb, nRow);
                    Grid.SetColumn(tb, 3);
                    fontRun1 = new Run();
                    fontRun1.FontSize = bodyFontSize;
                    fontRun1.FontFamily = Fonts.ThemeFontFamily05;
                    fontRun1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    fontRun1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    fontRun1.Text = strChithiPath;
                    tb.Inlines.Add(fontRun1);
                    strChithiPath = " " + nDay.ToString();
                    fontRun1 = new Run();
                    fontRun1.FontSize = ValueFontSize;
                    fontRun1.FontFamily = Fonts.ThemeFontFamily21;
                    fontRun1.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    fontRun1.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    fontRun1.Text = strChithiPath;
                    tb.Inlines.Add(fontRun1);
                    rootGrid.Children.Add(tb);
                }
                else
                {
                    strChithiPath = nDay.ToString();
                    tb = new TextBlock();
                    tb.FontSize = ValueFontSize;
                    tb.FontFamily = Fonts.ThemeFontFamily21;
                    tb.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                    tb.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                    tb.HorizontalAlignment = HorizontalAlignment.Left;
                    tb.Margin = new Thickness(labelIndent, 0, 0, 0);
                    tb.VerticalAlignment = VerticalAlignment.Center;
                    tb.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                    Grid.SetRow(tb, nRow);
                    Grid.SetColumn(tb, 3);
                    tb.Text = strChithiPath;
                    rootGrid.Children.Add(tb);
                }

                #endregion

            }

            #endregion

            // Puts back the mode saved before the loop, so code that reads the global afterwards
            // sees the user's choice again.
            GlobalFunction.OptCalanderMode = LeoCalendarType;

            #region Floor Colour Option

            // With ShowBorder, the table sits inside a rounded border and gets grid lines. nRow +
            // 1 is the row count, which is 9: the header plus eight calendar rows.
            if (ShowBorder)
            {
                Border border1 = new Border();
                border1.BorderThickness = new Thickness(1, 1, 1, 1);
                border1.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border1.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);

                int Color = 1;
                // Color is 1 here, and AddDividers receives Color + 1, which is 2.
                AddColumnLines(ref rootGrid, 0, nRow + 1, Color);
                AddDividers(ref rootGrid, 0, Color + 1, nRow);
                border1.Child = rootGrid;
                vb.Child = border1;
            }
            else
            {
                vb.Child = rootGrid;
            }
           
            #endregion

            // The Viewbox goes into the single cell of mainGrid.
            mainGrid.Children.Add(vb);

            #region RepPage Objects

            // Each call appends another grid to fixedPage, so calling it twice puts two tables on
            // the same page.
            fixedPage.Children.Add(mainGrid);

            #endregion

            #endregion
        }
        #endregion

        #region  Main Menu Functions

        /// <summary>
        /// Draws entry 15 of the PrnAstroHeader array as a centred heading; that array needs at
        /// least sixteen entries.
        /// </summary>
        private void PrintAstroHeaderFirst(double _nLeftMargin, double _nRightMargin, double _nTopMargin, double _nBottemMargin, double _GridWidth, double _GridHeight)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroHeader"), ref Resources)[15], _nLeftMargin, _nRightMargin, _nTopMargin, _nBottemMargin, _GridWidth, _GridHeight);
        }

        /// <summary>
        /// Same as PrintAstroHeaderFirst, but draws entry 16, so the array needs at least seventeen
        /// entries.
        /// </summary>
        private void PrintAstroHeaderSecond(double _nLeftMargin, double _nRightMargin, double _nTopMargin, double _nBottemMargin, double _GridWidth, double _GridHeight)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroHeader"), ref Resources)[16], _nLeftMargin, _nRightMargin, _nTopMargin, _nBottemMargin, _GridWidth, _GridHeight);
        }

        #endregion
    }
}
