/*
 * Lays out the print page for one chart section in three parts: a centred heading, a justified
 * explanation paragraph fitted to the page height, and a bordered four-block table built from
 * Remedies results. DrawConsiderText searches for a CursorLine value at which the paragraph fills
 * the block without spilling. It reads and writes instance state shared with the rest of the
 * class: CursorLine, overflowState, blankLineCount, currentTextBlock and the panels that end up on
 * fixedPage. BuildSadeSatiGrid calls ComputeScaledLayout before it reads ScaleFactor, and it
 * stores the expanded resource arrays in fields that later code can use.
 */
using System;
using System.IO.Packaging;
using System.Printing;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Xps;
using LeoCalc;
using MessageBox = System.Windows.MessageBox;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Draws the fifth entry (index 4) of the expanded "SadeSatiOptNm" list as a centred
        /// heading. BuildSadeSatiGrid reads index 3 of the same list as its last block title.
        /// </summary>
        private void DrawOptionTitle(double left, double right, double top, double bottom, double width, double height)
        {
            DrawCenteredHeading(AppSettings.ExpandResourceTemplate(this.Resources.GetString("SadeSatiOptNm"), ref this.Resources)[4], left, right, top, bottom, width, height);
        }

        /// <summary>
        /// Runs the paragraph through two passes. The first pass finds a CursorLine value: it steps
        /// down while any line spills, and steps up while at least 30 units of the block stay
        /// unused. The second pass lays the paragraph out once more at the value it settled on and
        /// adds it to the page.
        /// </summary>
        private void DrawConsiderText(double left, double right, double top, double bottom, double width, double height)
        {
            InitializePage(left, right, top, bottom, width, height);
            // The paragraph is the first entry of the expanded template. Its lines are separated
            // by CRLF pairs.
            string str = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnSadesatiConsider"), ref this.Resources)[0];
            this.currentFont = this.Fonts.ThemeFontFamily02;
            ResetOutput();

            string text = str;
            string[] chArray = new string[1]
            {
        "\r\n"
            };

            // StringSplitOptions.None keeps empty entries, so blank lines stay in place as
            // paragraph breaks. For example, "a\r\n\r\nb" splits into "a", "" and "b".
            string[] strArray = text.Split(chArray, StringSplitOptions.None);
            string text2 = "";
            string text3 = "";
            // This block only collects the trial layouts of the first pass. The final text goes
            // into the fresh block created after the loop.
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle02);
            this.currentTextBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle02);
            int consumed = 0;
            double usedHeight = 0d;
            // Becomes true after the first upward step. From then on, a spill means the last step
            // went too far, so the search stops instead of starting over.
            bool refitting = false;
            while (true)
            {
                int index = 0;
                // The index is reset to 0 inside the loop when a line spills. This loop therefore
                // ends only after a complete pass in which every line fitted, or after a break.
                while (index < strArray.Length)
                {
                    text2 = strArray[index];
                    // Empty lines are skipped while overflowState is still zero. Once FitTextLines
                    // or the search sets it, empty lines are processed too and add to
                    // blankLineCount.
                    if (this.overflowState != 0 || !(strArray[index] == ""))
                    {
                        if (text2.Length == 0)
                        {
                            this.blankLineCount += 1;
                        }
                        if (text2.Length > 0)
                        {
                            // The trailing CRLF makes each line measure as a finished line.
                            // usedHeight keeps the value from the last non-empty line. That value
                            // decides below whether there is room to grow.
                            usedHeight = this.FitTextLines(width * this.ScaleFactor, this.blockHeight, text2 + "\r\n", this.LineSpacing, out text3, ref this.overflowState, strArray.Length);
                        }
                        else
                        {
                            text3 = "";
                        }
                        // AppendFittedText returns the number of characters of text2 it placed.
                        // Anything left after Substring means the line overflowed.
                        consumed = TextLayout.AppendFittedText(text3, text2, this.currentFont.Source, this.WrapStart, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                        // Whatever is left of the line is the part that did not fit in the block.
                        text2 = text2.Substring(consumed);
                        if (text2.Length > 0)
                        {
                            // A spill lowers CursorLine by one. The argument CursorLine *
                            // fontScale given to AppendFittedText shrinks on the next attempt.
                            this.CursorLine--;
                            // While growing, a spill means the previous value was the largest that
                            // fits. The decrement above has already stepped back to it, and 100
                            // marks the search as finished.
                            if (refitting)
                            {
                                this.overflowState = 100;
                                break;
                            }
                            // Without refitting, the layout is cleared and restarts from the first
                            // line at the smaller value. This repeats until a whole pass fits.
                            index = 0;
                            ResetOutput();
                            continue;
                        }
                    }
                    index++;
                }
                // Stops once the block is nearly full, or once growing has overflowed. With a
                // blockHeight of 500, a usedHeight of 480 stops the search because it is not below
                // 470, while 400 leads to another upward step.
                if (!(usedHeight < this.blockHeight - 30d) || this.overflowState == 100)
                {
                    break;
                }
                // Not full enough: raise CursorLine by one and lay out everything again from a
                // clean output.
                refitting = true;
                this.CursorLine++;
                ResetOutput();
            }
            // Final pass. New panel and text block, same styling, with CursorLine at the value the
            // search settled on.
            this.ResetOutput();
            this.TextPanel = new StackPanel();
            this.currentTextBlock = new TextBlock();
            this.currentTextBlock.Height = this.blockHeight;
            this.currentTextBlock.Width = this.ContentPanel.Width;
            this.currentTextBlock.TextWrapping = TextWrapping.Wrap;
            this.currentTextBlock.TextAlignment = TextAlignment.Justify;
            this.currentTextBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle02);
            this.currentTextBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle02);
            // Every line is appended once here with no spill check, and any leftover text is
            // dropped. overflowState is usually nonzero by now, so blank lines also go through
            // this loop.
            for (int index2 = 0; index2 < strArray.Length; ++index2)
            {
                text2 = strArray[index2];
                if (this.overflowState != 0 || !(strArray[index2] == ""))
                {
                    if (text2.Length == 0)
                    {
                        this.blankLineCount += 1;
                    }
                    if (text2.Length > 0)
                    {
                        usedHeight = this.FitTextLines(width * this.ScaleFactor, this.blockHeight, text2 + "\r\n", this.LineSpacing, out text3, ref this.overflowState, strArray.Length);
                    }
                    else
                    {
                        text3 = "";
                    }
                    consumed = TextLayout.AppendFittedText(text3, text2, this.currentFont.Source, this.WrapStart, this.CursorLine * this.fontScale, AppSettings.WebTheme.ThemeColor27, this.currentTextBlock);
                    text2 = text2.Substring(consumed);
                }
            }
            // Nesting order on the page: text block inside TextPanel, inside ContentPanel, inside
            // fixedPage.
            this.TextPanel.Children.Add(this.currentTextBlock);
            this.ContentPanel.Children.Add(this.TextPanel);
            this.fixedPage.Children.Add(this.ContentPanel);
            // CursorLine is set back to a fixed 22 after the search has changed it. Later drawing
            // does not inherit the fitted value.
            this.CursorLine = 22;
        }

        /// <summary>
        /// Builds a table of four blocks, one for each Remedies calculation index from 0 to 3, and
        /// adds it to fixedPage inside a Viewbox that stretches it to the scaled area. Nothing is
        /// drawn when BCFlag is set.
        /// </summary>
        private void BuildSadeSatiGrid(double left, double right, double top, double bottom, double width, double height)
        {
            if (GlobalFunction.ActiveSet.BCFlag)
            {
                return;
            }
            this.BaseOffset = 0;
            // ComputeScaledLayout must run first. ScaleFactor and the page conversions below
            // depend on the layout it computes.
            this.ComputeScaledLayout(width, height);
            double marleft = this.ToPageX(left);
            double margtop = this.ToPageY(top);
            // Font sizes use ScaleFactor capped at MaxScale. Column widths further down use the
            // uncapped ScaleFactor.
            double num = this.ScaleFactor;

            if (this.ScaleFactor > this.MaxScale)
            {
                num = this.MaxScale;
            }
            Grid grid = new Grid();
            string[] tSadesati = AppSettings.ExpandResourceTemplate(this.Resources.GetString("tSadesati"), ref this.Resources);
            this.columnHeaders = AppSettings.ExpandResourceTemplate(this.Resources.GetString("SadeSatiOptNm"), ref this.Resources);
            this.DetailTexts = AppSettings.ExpandResourceTemplate(this.Resources.GetString("lSadesati"), ref this.Resources);
            // Each size is (base + Padding) * scale, truncated to an int. For example, a base of
            // 12 with a Padding of 2 at scale 0.6 gives 14 * 0.6 = 8.4, which becomes 8.
            this.bodyFontSize = (int)(((double)this.BaseBodyFontSize + (double)this.Padding) * num);
            this.HeaderFontSize = (int)(((double)this.BaseHeaderFontSize + (double)this.Padding) * num);
            this.LabelFontSize = (int)(((double)this.labelBaseSize + (double)this.Padding) * num);
            this.TitleFontSize = (int)(((double)this.baseTitleSize + (double)this.Padding) * num);
            this.ValueFontSize = (int)(((double)this.valueBaseSize + (double)this.Padding) * num);
            // Only bodyFontSize is tested. When it falls outside 10..26, all five sizes are
            // replaced together by a fixed set. Otherwise the other sizes keep their computed
            // values even if they are outside that range.
            if (this.bodyFontSize < 10)
            {
                this.bodyFontSize = 10;
                this.HeaderFontSize = 10;
                this.LabelFontSize = 10;
                this.TitleFontSize = 12;
                if (this.LayoutMode != 0)
                {
                    this.ValueFontSize = 8;
                }
                else
                {
                    this.ValueFontSize = 10;
                }
            }
            else if (this.bodyFontSize > 26)
            {
                // Upper clamp set. ValueFontSize gets 24 instead of 26 when LayoutMode is nonzero,
                // in the same way the lower set gives 8 instead of 10.
                this.bodyFontSize = 26;
                this.HeaderFontSize = 26;
                this.LabelFontSize = 26;
                this.TitleFontSize = 30;
                if (this.LayoutMode != 0)
                {
                    this.ValueFontSize = 24;
                }
                else
                {
                    this.ValueFontSize = 26;
                }
            }
            // The grid is given the full scaled area. The Viewbox below stretches it to match its
            // container.
            grid.Width = width * this.widthScale;
            grid.Height = height * this.heightScale;
            // Three columns of 180, 50 and 160 units, scaled by ScaleFactor. That is 390 *
            // ScaleFactor in total.
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(180d * this.ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(50d * this.ScaleFactor)
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(160d * this.ScaleFactor)
            });
            // num3 always holds the index of the most recently added row. Starting at -1 makes the
            // first row 0.
            int num3 = -1;
            // grid2 is a one-cell container that carries the page margins and size. The table
            // itself goes inside the Viewbox.
            Grid grid2 = new Grid();
            grid2.RowDefinitions.Add(new RowDefinition());
            grid2.ColumnDefinitions.Add(new ColumnDefinition());
            // Stretch.Fill scales the table to grid2's size without keeping its aspect ratio.
            Viewbox viewbox = new Viewbox();
            viewbox.Stretch = Stretch.Fill;
            // Thickness takes left, top, right, bottom: left and top are converted to page units,
            // while the right and bottom margins are used as passed.
            grid2.Margin = new Thickness(marleft, margtop, right, bottom);
            grid2.Width = width * this.widthScale;
            grid2.Height = height * this.heightScale;
            grid2.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);

            byte[] numArray;
            string[] planets;
            string[] years;

            Remedies remedies = new Remedies();
            // The four calculation indices map to fixed row ranges. Blocks 0 to 2 each take 7 rows
            // (0-6, 7-13, 14-20). Block 3 takes rows 21-28, so num3 ends at 28.
            for (byte index = 0; index < 4; ++index)
            {
                // The calculation runs first and fills numArray, planets and years with at least
                // five entries. The divider rows below assume exactly five per block.
                remedies.CallPrintSadesatiCalc(index, out numArray, out planets, out years);
                remedies.CallFillSadeSati();
                TextBlock textBlock;
                // The last block takes its title from columnHeaders[3] instead of tSadesati. The
                // title spans all three columns and two rows.
                if (index == 3)
                {
                    grid.RowDefinitions.Add(new RowDefinition());
                    ++num3;
                    grid.RowDefinitions.Add(new RowDefinition());
                    ++num3;
                    textBlock = new TextBlock();
                    textBlock.FontSize = (double)this.TitleFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
                    Grid.SetRow(textBlock, num3 - 1);
                    Grid.SetColumn(textBlock, 0);
                    Grid.SetColumnSpan(textBlock, 3);
                    Grid.SetRowSpan(textBlock, 2);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock.Text = this.columnHeaders[index];
                    grid.Children.Add(textBlock);
                }
                // Blocks 0 to 2: a two-row title from tSadesati[index], then five label/value
                // rows.
                if (index < 3)
                {
                    grid.RowDefinitions.Add(new RowDefinition());
                    ++num3;
                    grid.RowDefinitions.Add(new RowDefinition());
                    ++num3;
                    textBlock = new TextBlock();
                    textBlock.FontSize = (double)this.TitleFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
                    Grid.SetRow(textBlock, num3 - 1);
                    Grid.SetColumn(textBlock, 0);
                    Grid.SetColumnSpan(textBlock, 3);
                    Grid.SetRowSpan(textBlock, 2);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock.Text = tSadesati[index];
                    grid.Children.Add(textBlock);
                    for (int index2 = 0; index2 < 5; ++index2)
                    {
                        grid.RowDefinitions.Add(new RowDefinition());
                        ++num3;
                        textBlock = new TextBlock();
                        textBlock.FontSize = (double)this.LabelFontSize;
                        textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                        Grid.SetRow(textBlock, num3);
                        Grid.SetColumn(textBlock, 0);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                        // Each byte in numArray is an index into DetailTexts, the expanded
                        // "lSadesati" list.
                        textBlock.Text = this.DetailTexts[unchecked((int)numArray[index2])];
                        grid.Children.Add(textBlock);
                        textBlock = new TextBlock();
                        textBlock.FontSize = (double)this.ValueFontSize;
                        textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                        Grid.SetRow(textBlock, num3);
                        Grid.SetColumn(textBlock, 1);
                        Grid.SetColumnSpan(textBlock, 2);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // Columns 1 and 2 are merged here, showing the year and planet strings
                        // joined by a hyphen.
                        textBlock.Text = years[index2] + "-" + planets[index2];
                        grid.Children.Add(textBlock);
                    }
                }
                else if (index == 3)
                {
                    // Only block 3 has a header row: tSadesati entries 3, 4 and 5 above its three
                    // columns. This extra row shifts its data to rows 24-28.
                    grid.RowDefinitions.Add(new RowDefinition());
                    ++num3;
                    textBlock = new TextBlock();
                    textBlock.FontSize = (double)this.HeaderFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                    Grid.SetRow(textBlock, num3);
                    Grid.SetColumn(textBlock, 0);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock.Text = tSadesati[index];
                    grid.Children.Add(textBlock);
                    textBlock = new TextBlock();
                    textBlock.FontSize = (double)this.HeaderFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                    Grid.SetRow(textBlock, num3);
                    Grid.SetColumn(textBlock, 1);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock.Text = tSadesati[4];
                    grid.Children.Add(textBlock);
                    textBlock = new TextBlock();
                    textBlock.FontSize = (double)this.HeaderFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle08);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle08);
                    Grid.SetRow(textBlock, num3);
                    Grid.SetColumn(textBlock, 2);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    // The header is indented one unit more than the data cells in the same column,
                    // which use labelIndent.
                    textBlock.Margin = new Thickness(labelIndent + 1.0, 0.0, 0.0, 0.0);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock.Text = tSadesati[5];
                    grid.Children.Add(textBlock);
                    for (int index2 = 0; index2 < 5; ++index2)
                    {
                        grid.RowDefinitions.Add(new RowDefinition());
                        ++num3;
                        textBlock = new TextBlock();
                        textBlock.FontSize = (double)this.LabelFontSize;
                        textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                        Grid.SetRow(textBlock, num3);
                        Grid.SetColumn(textBlock, 0);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                        textBlock.Text = this.DetailTexts[unchecked((int)numArray[index2])];
                        grid.Children.Add(textBlock);
                        textBlock = new TextBlock();
                        textBlock.FontSize = (double)this.bodyFontSize;
                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                        Grid.SetRow(textBlock, num3);
                        Grid.SetColumn(textBlock, 1);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // In this block, planets holds numeric strings used as indexes into
                        // ResultNames. A non-numeric string makes Convert.ToInt32 throw a
                        // FormatException.
                        textBlock.Text = this.ResultNames[Convert.ToInt32(planets[index2])];
                        grid.Children.Add(textBlock);
                        textBlock = new TextBlock();
                        textBlock.FontSize = (double)this.bodyFontSize;
                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                        Grid.SetRow(textBlock, num3);
                        Grid.SetColumn(textBlock, 2);
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        textBlock.Margin = new Thickness(labelIndent, 0.0, 0.0, 0.0);
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // years also holds numeric indexes, here into AreaNames. The same
                        // Convert.ToInt32 rule applies.
                        textBlock.Text = this.AreaNames[Convert.ToInt32(years[index2])];
                        grid.Children.Add(textBlock);
                    }
                }
            }
            if (ShowBorder)
            {
                Border border = new Border();
                border.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
                int Lvl = 2;
                // num3 + 1 is the total row count, 29 when all four blocks are built.
                this.AddColumnLines(ref grid, 23, num3 + 1, Lvl);
                // These row indexes follow the fixed layout: 1, 8, 15 and 22 are the second title
                // row of each block, 6, 13 and 20 are the last data rows of blocks 0 to 2, and 23
                // is the header row of block 3.
                this.AddVerticalLines(ref grid, new int[8]
                {
            1,
            6,
            8,
            13,
            15,
            20,
            22,
            23
                }, Lvl + 1, 8);
                // Each AddDividers/AddMarker pair covers one 5-row data block, starting at rows
                // 2, 9 and 16. The last block starts at 24 and runs to num3, after the extra
                // header row.
                this.AddDividers(ref grid, 2, Lvl + 1, 6);
                this.AddMarker(ref grid, 2, 1, 5);
                this.AddDividers(ref grid, 9, Lvl + 1, 13);
                this.AddMarker(ref grid, 9, 1, 5);
                this.AddDividers(ref grid, 16, Lvl + 1, 20);
                this.AddMarker(ref grid, 16, 1, 5);
                this.AddDividers(ref grid, 24, Lvl + 1, num3);
                // The border wraps the table, so the Viewbox scales the table and its border lines
                // together.
                border.Child = grid;
                viewbox.Child = border;
            }
            else
            {
                // Without a border the table goes straight into the Viewbox, and no divider or
                // marker lines are added.
                viewbox.Child = grid;
            }
            // The final tree on the page is grid2, then the Viewbox, then the optional Border,
            // then the table.
            grid2.Children.Add(viewbox);
            this.fixedPage.Children.Add(grid2);
        }

    }
}
