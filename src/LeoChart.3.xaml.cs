/*
 * Fills the chart canvas with text blocks: an optional two-column legend, then twelve rows, each
 * drawing a cell title followed by the items whose HouseSigns entry matches that cell. BuildChart2
 * first resets Labels, picks BodyCount from the package type and chart code, reads four margin
 * values for the selected style from the active chartstyle row, and scales the font sizes by the
 * smaller of widthScale and heightScale. It then walks twelve rows, advancing currentHouse,
 * currentSign and ActiveMonth one step per row with wrap-around from 12 to 1. For each row it
 * chooses a coordinate table from the chart mode and from how many entries share the cell,
 * converts through ToCanvasX and ToCanvasY, and records positions in LabelPositions and
 * ItemPositions. GetChartBrush separately turns a colour key into a solid brush taken from the
 * theme metrics.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data;
using LeoCalc;

using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Xps.Serialization;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl, IComponentConnector
    {
        /// <summary>
        /// Uses the fields rowIndex, ColumnIndex, ColumnIndex2, ColumnOffset, MatchCount, SignIndex
        /// and ItemCount as loop counters instead of locals, so after the call they hold the values
        /// of the last step. Labels also keeps any overrides made for codes 81 and 82 until the
        /// next call copies DefaultLabels over it again.
        /// </summary>
        internal void BuildChart2()
        {
            // ChartCode is saved, zeroed for the DispatchShow() call when code 62 is drawn in chart style 2
            // or 3, and put back afterwards. DispatchShow() therefore sees code 0 in that case, while the
            // rest of this method sees the caller's code.
            byte num = this.ChartCode;
            if ((int)this.ChartCode == 62 && ((int)this.ChartSelector == 2 || (int)this.ChartSelector == 3))
            {
                this.ChartCode = (byte)0;
                this.DispatchShow();
            }
            this.ChartCode = num;
            // Ten values that are compared, for item indices below 10 and only when dignities are
            // shown, with HouseSigns at the same index. An equal value appends a half-size
            // backslash run in the LeoPalmSymbol font after the label.
            ushort[] numArray1 = new ushort[10]
      {
        (ushort) 0,
        (ushort) 1,
        (ushort) 2,
        (ushort) 10,
        (ushort) 6,
        (ushort) 4,
        (ushort) 12,
        (ushort) 7,
        (ushort) 3,
        (ushort) 9
      };
            // Checked only when the first table gave no match at that index, and an equal value
            // appends a closing-bracket run instead. At index 0 both tables hold 0, so only the
            // first table can ever produce a marker there.
            ushort[] numArray2 = new ushort[10]
      {
        (ushort) 0,
        (ushort) 7,
        (ushort) 8,
        (ushort) 4,
        (ushort) 12,
        (ushort) 10,
        (ushort) 6,
        (ushort) 1,
        (ushort) 9,
        (ushort) 3
      };
            // ItemPositions gets 13 rows so that item indices 0 to 12 fit, since BodyCount is at
            // most 12; LabelPositions gets one row per chart row 0 to 11. Each row holds an x,y
            // pair.
            this.Initialize();
            string str1 = "";
            // index1 and index2 carry the last computed canvas coordinates from one entry to the
            // next, so any branch that sets no coordinate places its text block where the previous
            // one went.
            int index1 = 0;
            int index2 = 0;
            this.ItemPositions = new int[13, 2];
            this.LabelPositions = new int[12, 2];

            // Package type 3 wins over everything else and gives 10 even when the code is 81 or
            // OptUNP is set; otherwise code 81 or OptUNP gives 12, code 82 gives 10 and all other
            // cases give 9. BodyCount is the inclusive upper index of the HouseSigns loops below,
            // so 9 means items 1 to 9 (or 0 to 9 in modes 2 and 3).
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                this.BodyCount = 10;
            }
            else if (this.ChartCode == (byte)81 || LeoCalc.GlobalFunction.OptUNP)
            {
                this.BodyCount = 12;
            }
            else if (this.ChartCode == (byte)82)
            {
                this.BodyCount = 10;
            }
            else
            {
                this.BodyCount = 9;
            }
            // Copies all 13 default labels back into Labels before anything reads them. This is
            // needed because the item loops overwrite Labels entries for codes 81 and 82, and
            // those overrides would otherwise leak into the next build.
            this.rowIndex = 0;
            while (this.rowIndex < 13)
            {
                this.Labels[this.rowIndex] = this.DefaultLabels[this.rowIndex];
                ++this.rowIndex;
            }

            // For package type 3 the label in slot 10 is replaced by the first string that
            // ExpandResourceTemplate produces from the "AstroMunthaNm" resource, and the same
            // string is kept in AstroMonthName.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                this.AstroMonthName = AppSettings.ExpandResourceTemplate(this.Resources.GetString("AstroMunthaNm"), ref this.Resources)[0];
                this.Labels[10] = this.AstroMonthName;
            }
            else
            {
                this.Labels[10] = this.DefaultLabels[10];

            }
            // ChartMode selects the layout family used for the rest of the method: modes 1, 4 and
            // 5 place entries by row number, while modes 2 and 3 place them by house, month or
            // sign number.
            this.ChartMode = (int)this.ChartSelector;
            string text2;
            // num6 is the label font size before scaling, for example ThemeFontSize10 of 14 with
            // Padding 2 gives 16.
            double num6 = this.Metrics.ThemeFontSize10 + (double)this.Padding;
            // FontSizeValue is truncated to an int, so a theme size of 14.6 becomes 14. It is 5
            // smaller when LayoutVariant is neither 0 nor 11, then Padding is added: with size 14
            // and Padding 2 that is 16 for variants 0 and 11 and 11 for the others.
            this.FontSizeValue = (int)this.Metrics.ThemeFontSize10;
            if ((int)this.LayoutVariant != 0 && (int)this.LayoutVariant != 11)
                this.FontSizeValue = (int)(this.Metrics.ThemeFontSize10 - 5.0);
            this.FontSizeValue += this.Padding;
            // num7 is the legend font size, taken from the smaller theme size plus Padding and
            // scaled along with num6 below.
            double num7 = this.Metrics.ThemeFontSize07 + (double)this.Padding;
            TextBlock textBlock;
            string str2 = "";

            // These are static fields, so every LeoChart instance shares them; the base drawing
            // grid is fixed at 250 by 250 units here, and the margins read below are also static.
            LeoChart.ClipX = 0.0f;
            LeoChart.ClipY = 0.0f;
            LeoChart.BaseWidth = 250f;
            LeoChart.BaseHeight = 250f;
            // The first row of the active chartstyle rows in the LeoMaster database supplies the
            // margins, so the query must return at least one row for selectors 1 to 5.
            DataTable dataTable = new DataTable();
            str2 = "select * from chartstyle where active=1";
            dataTable = DBModule.GetDataTable(str2, "LeoMaster", true);

            // Each selector reads its own column: 1 reads N, 2 reads S, 3 reads B, 4 reads O and 5
            // reads W. Each column must hold at least four comma-separated integers in the order
            // left, top, right, bottom. Any other selector value leaves the static margins as an
            // earlier build set them.
            if ((int)this.ChartSelector == 1)
            {
                // With a column value of "10,12,300,280" this branch sets MarginLeft 10, MarginTop
                // 12, MarginRight 300 and MarginBottom 280. A part that is not an integer makes
                // Convert.ToInt32 throw a FormatException.
                LeoChart.MarginLeft = (float)Convert.ToInt32(dataTable.Rows[0]["N"].ToString().Split(new char[1]
                {
          ','
                })[0]);
                LeoChart.MarginTop = (float)Convert.ToInt32(dataTable.Rows[0]["N"].ToString().Split(new char[1]
                {
          ','
                })[1]);
                LeoChart.MarginRight = (float)Convert.ToInt32(dataTable.Rows[0]["N"].ToString().Split(new char[1]
                {
          ','
                })[2]);
                LeoChart.MarginBottom = (float)Convert.ToInt32(dataTable.Rows[0]["N"].ToString().Split(new char[1]
                {
          ','
                })[3]);
            }
            else if ((int)this.ChartSelector == 2)
            {
                LeoChart.MarginLeft = (float)Convert.ToInt32(dataTable.Rows[0]["S"].ToString().Split(new char[1]
                {
          ','
                })[0]);
                LeoChart.MarginTop = (float)Convert.ToInt32(dataTable.Rows[0]["S"].ToString().Split(new char[1]
                {
          ','
                })[1]);
                LeoChart.MarginRight = (float)Convert.ToInt32(dataTable.Rows[0]["S"].ToString().Split(new char[1]
                {
          ','
                })[2]);
                LeoChart.MarginBottom = (float)Convert.ToInt32(dataTable.Rows[0]["S"].ToString().Split(new char[1]
                {
          ','
                })[3]);
            }
            else if ((int)this.ChartSelector == 3)
            {
                LeoChart.MarginLeft = (float)Convert.ToInt32(dataTable.Rows[0]["B"].ToString().Split(new char[1]
                {
          ','
                })[0]);
                LeoChart.MarginTop = (float)Convert.ToInt32(dataTable.Rows[0]["B"].ToString().Split(new char[1]
                {
          ','
                })[1]);
                LeoChart.MarginRight = (float)Convert.ToInt32(dataTable.Rows[0]["B"].ToString().Split(new char[1]
                {
          ','
                })[2]);
                LeoChart.MarginBottom = (float)Convert.ToInt32(dataTable.Rows[0]["B"].ToString().Split(new char[1]
                {
          ','
                })[3]);
            }
            else if ((int)this.ChartSelector == 4)
            {
                LeoChart.MarginLeft = (float)Convert.ToInt32(dataTable.Rows[0]["O"].ToString().Split(new char[1]
                {
          ','
                })[0]);
                LeoChart.MarginTop = (float)Convert.ToInt32(dataTable.Rows[0]["O"].ToString().Split(new char[1]
                {
          ','
                })[1]);
                LeoChart.MarginRight = (float)Convert.ToInt32(dataTable.Rows[0]["O"].ToString().Split(new char[1]
                {
          ','
                })[2]);
                LeoChart.MarginBottom = (float)Convert.ToInt32(dataTable.Rows[0]["O"].ToString().Split(new char[1]
                {
          ','
                })[3]);
            }
            else if ((int)this.ChartSelector == 5)
            {
                LeoChart.MarginLeft = (float)Convert.ToInt32(dataTable.Rows[0]["W"].ToString().Split(new char[1]
                {
          ','
                })[0]);
                LeoChart.MarginTop = (float)Convert.ToInt32(dataTable.Rows[0]["W"].ToString().Split(new char[1]
                {
          ','
                })[1]);
                LeoChart.MarginRight = (float)Convert.ToInt32(dataTable.Rows[0]["W"].ToString().Split(new char[1]
                {
          ','
                })[2]);
                LeoChart.MarginBottom = (float)Convert.ToInt32(dataTable.Rows[0]["W"].ToString().Split(new char[1]
                {
          ','
                })[3]);
            }
            // The right and bottom values are divided by the 250-unit base, so a MarginRight of
            // 300 gives a RatioX of 1.2 and a MarginBottom of 200 gives a RatioY of 0.8.
            this.RatioX = LeoChart.MarginRight / LeoChart.BaseWidth;
            this.RatioY = LeoChart.MarginBottom / LeoChart.BaseHeight;
            // Takes the smaller of the two scales so that text sized from it never outgrows the
            // narrower dimension of the chart.
            double num8 = this.widthScale;
            if (this.heightScale < this.widthScale)
                num8 = this.heightScale;
            // num9 lies halfway between that scale and 1, so fonts grow at half the rate of the
            // chart: scales 2.0 and 1.5 give 1.5, then num9 is 1.25, and a FontSizeValue of 16
            // becomes 20.
            double num9 = (num8 + 1.0) / 2.0;
            this.FontSizeValue = (int)((double)this.FontSizeValue * num9);

            // Both sizes are cut to whole numbers after scaling, so a num6 of 14 at num9 1.25
            // gives 17.5 and then 17.
            num6 = (double)((int)(num6 * num9));
            num7 = (double)((int)(num7 * num9));
            // The legend is drawn only when the border is not hidden and the package type is not
            // 13.
            if (!this.HideBorder && LeoCalc.GlobalFunction.gPackageType != 13)
            {
                // Within that, only mode 2 with chart code 0, 61, 62, 65 or 99 lists the first ten
                // labels, each paired with its PlanetSymbols entry.
                if (this.ChartMode == 2 &&
                ((int)this.ChartCode == 0 || (int)this.ChartCode == 61 || ((int)this.ChartCode == 62 || (int)this.ChartCode == 65) || (int)this.ChartCode == 99))
                {
                    // Convert.ToInt32 rounds half to even, so the start point 250/4+10 = 72.5
                    // becomes 72 and 250/4+15 = 77.5 becomes 78 before the canvas conversion.
                    this.ColumnIndex = this.ToCanvasX(Convert.ToInt32((double)LeoChart.BaseWidth / 4.0 + 10.0));
                    this.ColumnOffset = this.ToCanvasY(Convert.ToInt32((double)LeoChart.BaseHeight / 4.0 + 15.0));
                    this.rowIndex = 0;
                    // Draws entries 0 to 9 in two columns of five, each a text block made of the
                    // label followed by a space and the symbol.
                    while (this.rowIndex < 10)
                    {
                        this.CurrentLabel = this.PlanetSymbols[this.rowIndex];
                        textBlock = new TextBlock();
                        Run run1 = new Run();
                        run1.FontFamily = this.Metrics.ThemeFontFamily10;
                        run1.Text = this.Labels[this.rowIndex];
                        run1.FontSize = num7;
                        // Both runs of an entry use the colour at the same index in ThemeColorsA,
                        // so label and symbol always match.
                        run1.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.rowIndex]);
                        textBlock.Inlines.Add((Inline)run1);
                        Run run2 = new Run();
                        run2.FontFamily = this.Metrics.ThemeFontFamily21;
                        run2.Text = " " + this.PlanetSymbols[this.rowIndex];
                        // For any LayoutVariant other than 0 the symbol run is made 3 units
                        // smaller, scaled by num9; with num7 of 12 and num9 of 1.25 it becomes
                        // 8.25.
                        if ((int)this.LayoutVariant != 0)
                            run2.FontSize = num7 - 3.0 * num9;
                        else
                            run2.FontSize = num7;
                        run2.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.rowIndex]);
                        textBlock.Inlines.Add((Inline)run2);
                        // The Uid is the legend index, from "0" to "9".
                        textBlock.Uid = this.rowIndex.ToString();
                        textBlock.TextAlignment = TextAlignment.Center;
                        System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)this.ColumnIndex);
                        System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)this.ColumnOffset);
                        this.ChartCanvas.Children.Add((UIElement)textBlock);
                        // The row step is applied in canvas pixels and bypasses ToCanvasY, so it
                        // grows with heightScale alone: a heightScale of 1.5 moves each entry down
                        // 30 pixels.
                        this.ColumnOffset += Convert.ToInt32(20.0 * this.heightScale);
                        // After the fifth entry (index 4) the column moves to base x 250/2+10 =
                        // 135 and the y position goes back to the top, so entries 5 to 9 form the
                        // second column.
                        if (this.rowIndex == 4)
                        {
                            this.ColumnIndex = this.ToCanvasX(Convert.ToInt32((double)LeoChart.BaseWidth / 2.0 + 10.0));
                            this.ColumnOffset = this.ToCanvasY(Convert.ToInt32((double)LeoChart.BaseHeight / 4.0 + 15.0));
                        }
                        ++this.rowIndex;
                    }
                }
            }
            // Code 62 starts the row walk at HouseOrder[1]; all other codes start at
            // HouseSigns[0]. currentSign must be between 1 and 12 wherever it is later used as
            // SignNames[currentSign - 1] or ThemeColorsB[currentSign - 1].
            if ((int)this.ChartCode == 62)
            {
                this.currentSign = (int)this.HouseOrder[1];
            }
            else
            {
                this.currentSign = (int)this.HouseSigns[0];
            }
            // currentHouse starts equal to currentSign and then advances by one per row, wrapping
            // from 12 back to 1.
            this.currentHouse = this.currentSign;
            this.ColumnOffset = 0;
            this.ItemCount = 0;
            // ActiveMonth also starts at HouseOrder[1] and advances like currentHouse; only the
            // code 62 branch of modes 2 and 3 reads it.
            this.ActiveMonth = (int)this.HouseOrder[1];
            this.rowIndex = 0;
            
            // One pass per chart row, 0 to 11. Each pass first counts the entries that share the
            // cell, because that count decides which coordinate table is used, and only then
            // draws.
            while (this.rowIndex < 12)
            {
                // MatchCount is rebuilt for every row from zero and counts items whose HouseSigns
                // value equals the cell being drawn.
                this.MatchCount = 0;
                // Only codes below 70 and codes 81 and 82 count items and draw them; all other
                // codes draw plain cell values further down.
                if ((int)this.ChartCode < 70 || (int)this.ChartCode == 81 || (int)this.ChartCode == 82)
                {
                    // Code 62 counts items 1 to BodyCount against currentHouse.
                    if ((int)this.ChartCode == 62)
                    {
                        this.ColumnIndex = 1;
                        while (this.ColumnIndex <= this.BodyCount)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                                ++this.MatchCount;
                            ++this.ColumnIndex;
                        }
                    }
                    else if (this.ChartMode == 2 || this.ChartMode == 3)
                    {
                        // Modes 2 and 3 also count index 0, because their item loop below can draw
                        // index 0 for codes other than 62.
                        this.ColumnIndex = 0;
                        while (this.ColumnIndex <= this.BodyCount)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                                ++this.MatchCount;
                            ++this.ColumnIndex;
                        }
                    }
                    else
                    {
                        // Modes 1, 4 and 5 compare against currentSign, which equals currentHouse
                        // for every code but 62, and skip index 0.
                        this.ColumnIndex = 1;
                        while (this.ColumnIndex <= this.BodyCount)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentSign)
                                ++this.MatchCount;
                            ++this.ColumnIndex;
                        }
                    }
                }
                else
                    this.MatchCount = 2;
                // For codes from 70 up other than 81 and 82 the count is the fixed value 2 set
                // just above. ColumnIndex is zeroed so the title reads column pair 0 and 1 of the
                // chosen table.
                this.ColumnIndex = 0;
                // In modes 1, 4 and 5 each cell gets a sign-name title first and then its items,
                // all placed by rowIndex.
                if (this.ChartMode == 1 || this.ChartMode == 4 || this.ChartMode == 5)
                {
                    // The extra 1 counts the title itself, so a cell with two items has a
                    // MatchCount of 3.
                    this.MatchCount = this.MatchCount + 1;
                    switch (this.ChartMode)
                    {
                        // Mode 1 uses four table sizes: up to 3 entries Small, 4 to 5 Medium, 6 to
                        // 7 Large, and 8 or more XLarge. For example, a cell with 4 items has a
                        // count of 5 and so reads PositionsMedium.
                        case 1:
                            if (this.MatchCount <= 3)
                            {
                                index1 = this.ToCanvasX((int)this.PositionsSmall[this.rowIndex, this.ColumnIndex]);
                                index2 = this.ToCanvasY((int)this.PositionsSmall[this.rowIndex, this.ColumnIndex + 1]);
                                break;
                            }
                            if (this.MatchCount <= 5)
                            {
                                index1 = this.ToCanvasX((int)this.PositionsMedium[this.rowIndex, this.ColumnIndex]);
                                index2 = this.ToCanvasY((int)this.PositionsMedium[this.rowIndex, this.ColumnIndex + 1]);
                                break;
                            }
                            if (this.MatchCount <= 7)
                            {
                                index1 = this.ToCanvasX((int)this.PositionsLarge[this.rowIndex, this.ColumnIndex]);
                                index2 = this.ToCanvasY((int)this.PositionsLarge[this.rowIndex, this.ColumnIndex + 1]);
                                break;
                            }
                            index1 = this.ToCanvasX((int)this.PositionsXLarge[this.rowIndex, this.ColumnIndex]);
                            index2 = this.ToCanvasY((int)this.PositionsXLarge[this.rowIndex, this.ColumnIndex + 1]);
                            break;
                        // Mode 4 has two ring tables, A for up to 6 entries and B for more.
                        case 4:
                            if (this.MatchCount <= 6)
                            {
                                index1 = this.ToCanvasX((int)this.RingPositionsA[this.rowIndex, this.ColumnIndex]);
                                index2 = this.ToCanvasY((int)this.RingPositionsA[this.rowIndex, this.ColumnIndex + 1]);
                                break;
                            }
                            index1 = this.ToCanvasX((int)this.RingPositionsB[this.rowIndex, this.ColumnIndex]);
                            index2 = this.ToCanvasY((int)this.RingPositionsB[this.rowIndex, this.ColumnIndex + 1]);
                            break;
                        // Mode 5 follows the same threshold of 6 with its own pair of screen
                        // tables.
                        case 5:
                            if (this.MatchCount <= 6)
                            {
                                index1 = this.ToCanvasX(this.ScreenPositionsA[this.rowIndex, this.ColumnIndex]);
                                index2 = this.ToCanvasY(this.ScreenPositionsA[this.rowIndex, this.ColumnIndex + 1]);
                                break;
                            }
                            index1 = this.ToCanvasX(this.ScreenPositionsB[this.rowIndex, this.ColumnIndex]);
                            index2 = this.ToCanvasY(this.ScreenPositionsB[this.rowIndex, this.ColumnIndex + 1]);
                            break;
                    }
                    // The title is the sign name for currentSign, so currentSign must be 1 to 12
                    // here; its position is also stored in LabelPositions by row.
                    text2 = this.SignNames[this.currentSign - 1];
                    this.LabelPositions[this.rowIndex, 0] = index1;
                    this.LabelPositions[this.rowIndex, 1] = index2;
                    textBlock = new TextBlock();
                    // The "tx" prefix keeps title blocks apart from the item blocks of the same
                    // row, whose Uid is the bare row number.
                    textBlock.Uid = "tx" + this.rowIndex.ToString();
                    textBlock.Text = Convert.ToString(this.SignNames[this.currentSign - 1]);
                    textBlock.TextAlignment = TextAlignment.Center;
                    // Titles are coloured from ThemeColorsB by sign, while items below use
                    // ThemeColorsA by item index.
                    textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsB[this.currentSign - 1]);
                    textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
                    textBlock.FontSize = (double)this.FontSizeValue;
                    System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                    System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                    this.ChartCanvas.Children.Add((UIElement)textBlock);
                    // Walks items 1 to BodyCount and draws each one that falls in currentHouse
                    // into the same cell as the title.
                    if ((int)this.ChartCode < 70 || (int)this.ChartCode == 81 || (int)this.ChartCode == 82)
                    {
                        // ColumnOffset is raised by 2 before each item is placed, so the first
                        // item reads column pair 2 and 3 (right after the title's pair 0 and 1),
                        // the second reads 4 and 5, and so on.
                        this.ColumnOffset = 0;
                        this.ColumnIndex = 1;
                        while (this.ColumnIndex <= this.BodyCount)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                            {
                                this.ColumnOffset += 2;
                                // Code 81 overwrites the label from AltLabels shifted down by one
                                // index, and code 82 from AlternateLabels at the same index. These
                                // writes stay in Labels until the next build.
                                if ((int)this.ChartCode == 81)
                                    this.Labels[this.ColumnIndex] = this.AltLabels[this.ColumnIndex - 1];
                                else if ((int)this.ChartCode == 82)
                                    this.Labels[this.ColumnIndex] = this.AlternateLabels[this.ColumnIndex];
                                str1 = "";
                                // Code 65 puts a "-" or "+" in front of the label when GetAspectType()
                                // returns 0 or 2. Any other value adds nothing.
                                if ((int)this.ChartCode == 65)
                                {
                                    this.SignIndex = this.GetAspectType(this.ColumnIndex);
                                    if (this.SignIndex == 0)
                                        str1 = str1 + "-";
                                    else if (this.SignIndex == 2)
                                        str1 = str1 + "+";
                                }
                                // The table is picked again by the same MatchCount as the title,
                                // so all entries in one cell come from one table.
                                switch (this.ChartMode)
                                {
                                    case 1:
                                        if (this.MatchCount <= 3)
                                        {
                                            index1 = this.ToCanvasX((int)this.PositionsSmall[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY((int)this.PositionsSmall[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        if (this.MatchCount <= 5)
                                        {
                                            index1 = this.ToCanvasX((int)this.PositionsMedium[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY((int)this.PositionsMedium[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        if (this.MatchCount <= 7)
                                        {
                                            index1 = this.ToCanvasX((int)this.PositionsLarge[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY((int)this.PositionsLarge[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        // In the XLarge table only column offsets below 18 are
                                        // read, meaning up to eight items at offsets 2 to 16. A
                                        // ninth item keeps the previous entry's coordinates and
                                        // lands on top of it.
                                        if (this.ColumnOffset < 18)
                                        {
                                            index1 = this.ToCanvasX((int)this.PositionsXLarge[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY((int)this.PositionsXLarge[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        break;
                                    case 4:
                                        if (this.MatchCount <= 6)
                                        {
                                            index1 = this.ToCanvasX((int)this.RingPositionsA[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY((int)this.RingPositionsA[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        index1 = this.ToCanvasX((int)this.RingPositionsB[this.rowIndex, this.ColumnOffset]);
                                        index2 = this.ToCanvasY((int)this.RingPositionsB[this.rowIndex, this.ColumnOffset + 1]);
                                        break;
                                    case 5:
                                        if (this.MatchCount <= 6)
                                        {
                                            index1 = this.ToCanvasX(this.ScreenPositionsA[this.rowIndex, this.ColumnOffset]);
                                            index2 = this.ToCanvasY(this.ScreenPositionsA[this.rowIndex, this.ColumnOffset + 1]);
                                            break;
                                        }
                                        index1 = this.ToCanvasX(this.ScreenPositionsB[this.rowIndex, this.ColumnOffset]);
                                        index2 = this.ToCanvasY(this.ScreenPositionsB[this.rowIndex, this.ColumnOffset + 1]);
                                        break;
                                }
                                text2 = str1;
                                // Records where the item was drawn, indexed by item number, so a
                                // later item with the same index in another row would overwrite
                                // it.
                                this.ItemPositions[this.ColumnIndex, 0] = index1;
                                this.ItemPositions[this.ColumnIndex, 1] = index2;
                                textBlock = new TextBlock();
                                textBlock.Uid = this.rowIndex.ToString();
                                // The first run carries the "-" or "+" prefix, or an empty string,
                                // at 3 units below the main font size and centred on the baseline.
                                Run run1 = new Run(str1);
                                run1.FontSize = (double)(this.FontSizeValue - 3);
                                run1.BaselineAlignment = BaselineAlignment.Center;
                                run1.FontFamily = this.Metrics.ThemeFontFamily21;
                                textBlock.Inlines.Add((Inline)run1);
                                // The label itself is drawn at the scaled num6 size in the
                                // ThemeFontFamily10 font.
                                Run run2 = new Run(this.Labels[this.ColumnIndex]);
                                run2.FontSize = num6;
                                run2.FontFamily = this.Metrics.ThemeFontFamily10;
                                textBlock.Inlines.Add((Inline)run2);
                                if (this.ShowDignities)
                                {
                                    // The raised half-size run joins two strings looked up from
                                    // RetroLabels and CombustLabels, using this item's values in
                                    // ActiveSet.Retro and ActiveSet.Combust as indices.
                                    Run run3 = new Run(Convert.ToString(this.RetroLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Retro[this.ColumnIndex]]) + this.CombustLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Combust[this.ColumnIndex]]);
                                    run3.BaselineAlignment = BaselineAlignment.TextTop;
                                    run3.FontSize = num6 * 0.5;
                                    run3.FontFamily = this.Metrics.ThemeFontFamily10;
                                    textBlock.Inlines.Add((Inline)run3);
                                    // The marker tables have ten entries, so only items 0 to 9 can
                                    // get a marker; items 10 to 12 never do.
                                    if (this.ColumnIndex < 10)
                                    {
                                        if ((int)this.HouseSigns[this.ColumnIndex] == (int)numArray1[this.ColumnIndex])
                                        {
                                            str1 = "\\";
                                            Run run4 = new Run(str1);
                                            run4.BaselineAlignment = BaselineAlignment.TextTop;
                                            run4.FontSize = num6 * 0.5;
                                            run4.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                            textBlock.Inlines.Add((Inline)run4);
                                        }
                                        else if ((int)this.HouseSigns[this.ColumnIndex] == (int)numArray2[this.ColumnIndex])
                                        {
                                            str1 = "]";
                                            Run run4 = new Run(str1);
                                            run4.BaselineAlignment = BaselineAlignment.TextTop;
                                            run4.FontSize = num6 * 0.5;
                                            run4.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                            textBlock.Inlines.Add((Inline)run4);
                                        }
                                    }
                                }
                                if (this.ShowDegrees)
                                {
                                    // Only the position within a 30-unit span is formatted, so a
                                    // PlanetDegree of 47.5 is passed to FormatDegree as 17.5. The
                                    // formatted text replaces the marker text left in str1 above.
                                    this.degreeFormatter.FormatDegree(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[this.ColumnIndex], 30.0), out str1);
                                    run1 = new Run(str1);
                                    run1.BaselineAlignment = BaselineAlignment.Center;
                                    // In modes 1, 4 and 5 the degree text is 0.7 of the font size;
                                    // the mode 2 and 3 branch below uses 0.5.
                                    run1.FontSize = (double)this.FontSizeValue * 0.7;
                                    run1.FontFamily = this.Metrics.ThemeFontFamily21;
                                    textBlock.Inlines.Add((Inline)run1);
                                    // A raised half-size "o" is appended right after the degree
                                    // text.
                                    run2 = new Run("o");
                                    run2.BaselineAlignment = BaselineAlignment.TextTop;
                                    run2.FontSize = (double)this.FontSizeValue * 0.5;
                                    run2.FontFamily = this.Metrics.ThemeFontFamily21;
                                    textBlock.Inlines.Add((Inline)run2);
                                }
                                textBlock.Uid = this.rowIndex.ToString();
                                textBlock.TextAlignment = TextAlignment.Center;
                                // Each item's colour comes from ThemeColorsA at the item index,
                                // the same palette slot the legend uses for that index.
                                textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.ColumnIndex]);
                                System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                                System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                                this.ChartCanvas.Children.Add((UIElement)textBlock);
                            }
                            ++this.ColumnIndex;
                        }
                    }
                    else
                    {
                        // Codes from 70 up other than 81 and 82 draw one bold value per cell
                        // instead of items, always at column pair 2 and 3 of the smallest table of
                        // the mode.
                        this.ColumnOffset = 2;
                        // SignIndex steps through 1 to 12 starting from HouseSigns[0] and wraps
                        // around: with HouseSigns[0] of 9, row 5 gives 14 and then 2.
                        this.SignIndex = (int)this.HouseSigns[0] + this.rowIndex;
                        if (this.SignIndex > 12)
                            this.SignIndex -= 12;
                        // The cell shows the number stored in HouseSigns at that wrapped index,
                        // turned into text.
                        text2 = Convert.ToString(this.HouseSigns[this.SignIndex]);
                        switch (this.ChartMode)
                        {
                            case 1:
                                index1 = this.ToCanvasX((int)this.PositionsSmall[this.rowIndex, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.PositionsSmall[this.rowIndex, this.ColumnOffset + 1]);
                                break;
                            case 4:
                                index1 = this.ToCanvasX((int)this.RingPositionsA[this.rowIndex, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.RingPositionsA[this.rowIndex, this.ColumnOffset + 1]);
                                break;
                            case 5:
                                index1 = this.ToCanvasX(this.ScreenPositionsA[this.rowIndex, this.ColumnOffset]);
                                index2 = this.ToCanvasY(this.ScreenPositionsA[this.rowIndex, this.ColumnOffset + 1]);
                                break;
                        }
                        textBlock = new TextBlock();
                        textBlock.Uid = this.rowIndex.ToString();
                        textBlock.Text = text2;
                        textBlock.Uid = this.rowIndex.ToString();
                        textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
                        textBlock.FontSize = (double)this.FontSizeValue;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.TextAlignment = TextAlignment.Center;
                        // The colour follows SignIndex, so the same ThemeColorsA slot is used for
                        // a given sign whatever its row.
                        textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.SignIndex]);
                        System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                        System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                        this.ChartCanvas.Children.Add((UIElement)textBlock);
                    }
                }
                else if ((int)this.ChartCode < 70 || (int)this.ChartCode == 81 || (int)this.ChartCode == 82)
                {
                    // Modes 2 and 3 place entries by cell number instead of by row; ColumnOffset
                    // starts at 0 here because these cells have no separate title.
                    this.ColumnOffset = 0;
                    // Code 62 first draws one AspectLabels entry for each HouseOrder slot from 1
                    // to 12 that holds the current ActiveMonth, so these entries come before the
                    // items in the cell.
                    if ((int)this.ChartCode == 62)
                    {
                        // Adds those matching slots to MatchCount so the table choice below allows
                        // for them.
                        this.ColumnIndex2 = 1;
                        while (this.ColumnIndex2 <= 12)
                        {
                            if (this.ActiveMonth == (int)this.HouseOrder[this.ColumnIndex2])
                                ++this.MatchCount;
                            ++this.ColumnIndex2;
                        }
                        // Second pass over the same slots: it draws each match and advances
                        // ColumnOffset by 2 per entry.
                        this.ColumnIndex2 = 1;
                        while (this.ColumnIndex2 <= 12)
                        {
                            if (this.ActiveMonth == (int)this.HouseOrder[this.ColumnIndex2])
                            {
                                // ItemCount counts these entries across all rows of the build.
                                ++this.ItemCount;
                                // The text is the AspectLabels entry one below the matching slot,
                                // so slot 1 shows entry 0.
                                text2 = (int)this.ChartStyle == 0 || (int)this.ChartStyle == 5 || (int)this.ChartStyle == 6 ? this.AspectLabels[this.ColumnIndex2 - 1] : this.AspectLabels[this.ColumnIndex2 - 1];
                                // Mode 2 switches to its B table when 6 or more entries share the
                                // cell, while mode 3 switches only above 6.
                                if (this.ChartMode == 2)
                                {
                                    if (this.MatchCount < 6)
                                    {
                                        // The table row is ActiveMonth minus one, which keys the
                                        // position to the month value and not to rowIndex.
                                        index1 = this.ToCanvasX((int)this.PositionsOuterA[this.ActiveMonth - 1, this.ColumnOffset]);
                                        index2 = this.ToCanvasY((int)this.PositionsOuterA[this.ActiveMonth - 1, this.ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        index1 = this.ToCanvasX((int)this.PositionsOuterB[this.ActiveMonth - 1, this.ColumnOffset]);
                                        index2 = this.ToCanvasY((int)this.PositionsOuterB[this.ActiveMonth - 1, this.ColumnOffset + 1]);
                                    }
                                }
                                if (this.ChartMode == 3)
                                {
                                    if (this.MatchCount <= 6)
                                    {
                                        index1 = this.ToCanvasX((int)this.PositionsInnerA[this.ActiveMonth - 1, this.ColumnOffset]);
                                        index2 = this.ToCanvasY((int)this.PositionsInnerA[this.ActiveMonth - 1, this.ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        index1 = this.ToCanvasX((int)this.PositionsInnerB[this.ActiveMonth - 1, this.ColumnOffset]);
                                        index2 = this.ToCanvasY((int)this.PositionsInnerB[this.ActiveMonth - 1, this.ColumnOffset + 1]);
                                    }
                                }
                                textBlock = new TextBlock();
                                textBlock.Uid = this.rowIndex.ToString();
                                textBlock.Text = text2;
                                textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
                                textBlock.FontSize = num6;
                                textBlock.TextAlignment = TextAlignment.Center;
                                // These entries take their colour from the current sign.
                                textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.currentSign - 1]);
                                System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                                System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                                this.ChartCanvas.Children.Add((UIElement)textBlock);
                                this.ColumnOffset += 2;
                            }
                            ++this.ColumnIndex2;
                        }
                    }
                    // Walks items 0 to BodyCount and draws each one that falls in currentHouse,
                    // continuing the column offsets after any code 62 entries.
                    this.ColumnIndex = 0;
                    while (this.ColumnIndex <= this.BodyCount)
                    {
                        // Code 62 skips item 0, matching the count it made earlier.
                        if ((int)this.ChartCode == 62 && this.ColumnIndex == 0)
                            ++this.ColumnIndex;
                        if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                        {
                            // The index 0 guard keeps AltLabels from being read at index -1 for
                            // code 81, and also leaves label 0 unchanged for code 82.
                            if ((int)this.ChartCode == 81 && this.ColumnIndex != 0)
                                this.Labels[this.ColumnIndex] = this.AltLabels[this.ColumnIndex - 1];
                            else if ((int)this.ChartCode == 82 && this.ColumnIndex != 0)
                                this.Labels[this.ColumnIndex] = this.AlternateLabels[this.ColumnIndex];
                            str1 = "";
                            if ((int)this.ChartCode == 65)
                            {
                                this.SignIndex = this.GetAspectType(this.ColumnIndex);
                                if (this.SignIndex == 0)
                                    str1 = str1 + "-";
                                else if (this.SignIndex == 2)
                                    str1 = str1 + "+";
                            }
                            // The positions here are keyed by currentHouse minus one, and mode 2
                            // and mode 3 use the same switch-over counts as the code 62 entries
                            // above. For any other mode no coordinate is set, so the previous one
                            // is used.
                            if (this.ChartMode == 2)
                            {
                                if (this.MatchCount < 6)
                                {
                                    index1 = this.ToCanvasX((int)this.PositionsOuterA[this.currentHouse - 1, this.ColumnOffset]);
                                    index2 = this.ToCanvasY((int)this.PositionsOuterA[this.currentHouse - 1, this.ColumnOffset + 1]);
                                }
                                else
                                {
                                    index1 = this.ToCanvasX((int)this.PositionsOuterB[this.currentHouse - 1, this.ColumnOffset]);
                                    index2 = this.ToCanvasY((int)this.PositionsOuterB[this.currentHouse - 1, this.ColumnOffset + 1]);
                                }
                            }
                            if (this.ChartMode == 3)
                            {
                                if (this.MatchCount <= 6)
                                {
                                    index1 = this.ToCanvasX((int)this.PositionsInnerA[this.currentHouse - 1, this.ColumnOffset]);
                                    index2 = this.ToCanvasY((int)this.PositionsInnerA[this.currentHouse - 1, this.ColumnOffset + 1]);
                                }
                                else
                                {
                                    index1 = this.ToCanvasX((int)this.PositionsInnerB[this.currentHouse - 1, this.ColumnOffset]);
                                    index2 = this.ToCanvasY((int)this.PositionsInnerB[this.currentHouse - 1, this.ColumnOffset + 1]);
                                }
                            }
                            // Stored by item index as in the modes 1, 4 and 5 branch.
                            this.ItemPositions[this.ColumnIndex, 0] = index1;
                            this.ItemPositions[this.ColumnIndex, 1] = index2;
                            textBlock = new TextBlock();
                            textBlock.Uid = this.rowIndex.ToString();
                            Run run1 = new Run(str1);
                            run1.FontSize = (double)(this.FontSizeValue - 3);
                            run1.BaselineAlignment = BaselineAlignment.Center;
                            run1.FontFamily = this.Metrics.ThemeFontFamily21;
                            textBlock.Inlines.Add((Inline)run1);
                            Run run2 = new Run(this.Labels[this.ColumnIndex]);
                            run2.FontSize = num6;
                            run2.FontFamily = this.Metrics.ThemeFontFamily10;
                            textBlock.Inlines.Add((Inline)run2);
                            if (this.ShowDignities)
                            {
                                // This run sets no font family, so it uses whatever the TextBlock
                                // has.
                                Run run3 = new Run(Convert.ToString(this.RetroLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Retro[this.ColumnIndex]]) + this.CombustLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Combust[this.ColumnIndex]]);
                                run3.BaselineAlignment = BaselineAlignment.TextTop;
                                run3.FontSize = num6 * 0.5;
                                textBlock.Inlines.Add((Inline)run3);
                                if (this.ColumnIndex < 10)
                                {
                                    if ((int)this.HouseSigns[this.ColumnIndex] == (int)numArray1[this.ColumnIndex])
                                    {
                                        str1 = "\\";
                                        Run run4 = new Run(str1);
                                        run4.BaselineAlignment = BaselineAlignment.TextTop;
                                        run4.FontSize = num6 * 0.5;
                                        run4.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                        textBlock.Inlines.Add((Inline)run4);
                                    }
                                    else if ((int)this.HouseSigns[this.ColumnIndex] == (int)numArray2[this.ColumnIndex])
                                    {
                                        str1 = "]";
                                        Run run4 = new Run(str1);
                                        run4.BaselineAlignment = BaselineAlignment.TextTop;
                                        run4.FontSize = num6 * 0.5;
                                        run4.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                        textBlock.Inlines.Add((Inline)run4);
                                    }
                                }
                            }
                            if (this.ShowDegrees)
                            {
                                this.degreeFormatter.FormatDegree(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[this.ColumnIndex], 30.0), out str1);
                                run1 = new Run(str1);
                                run1.BaselineAlignment = BaselineAlignment.Center;
                                // Degree text here is half the font size, smaller than the 0.7
                                // used in modes 1, 4 and 5.
                                run1.FontSize = (double)this.FontSizeValue * 0.5;
                                run1.FontFamily = this.Metrics.ThemeFontFamily21;
                                textBlock.Inlines.Add((Inline)run1);
                                run2 = new Run("o");
                                run2.BaselineAlignment = BaselineAlignment.TextTop;
                                run2.FontSize = (double)this.FontSizeValue * 0.5;
                                run2.FontFamily = this.Metrics.ThemeFontFamily21;
                                textBlock.Inlines.Add((Inline)run2);
                            }
                            textBlock.TextAlignment = TextAlignment.Center;
                            textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.ColumnIndex]);
                            System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                            System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                            this.ChartCanvas.Children.Add((UIElement)textBlock);
                            // Moves to the next column pair for the next entry in this cell.
                            this.ColumnOffset += 2;
                        }
                        ++this.ColumnIndex;
                    }
                }
                else
                {
                    // Codes from 70 up other than 81 and 82 in modes 2 and 3 show the stored value
                    // for each sign, placed by sign number.
                    this.ColumnOffset = 0;
                    // The same wrap-around as above: HouseSigns[0] plus the row, minus 12 when
                    // over 12.
                    this.SignIndex = (int)this.HouseSigns[0] + this.rowIndex;
                    if (this.SignIndex > 12)
                        this.SignIndex -= 12;
                    // SignIndex equals HouseSigns[0] only on row 0, so only that cell gets the
                    // extra bold DefaultLabels[0] entry before its value.
                    if (this.SignIndex == (int)this.HouseSigns[0])
                    {
                        text2 = this.DefaultLabels[0];
                        if (this.ChartMode == 2)
                        {
                            if ((int)this.ChartCode >= 70 && (int)this.ChartCode <= 78 || (int)this.ChartCode == 81)
                            {
                                index1 = this.ToCanvasX((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset + 1]);
                            }
                            else
                            {
                                index1 = this.ToCanvasX((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset + 1]);
                            }
                        }
                        if (this.ChartMode == 3)
                        {
                            if ((int)this.ChartCode >= 70 && (int)this.ChartCode <= 78 || (int)this.ChartCode == 81)
                            {
                                index1 = this.ToCanvasX((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset + 1]);
                            }
                            else
                            {
                                index1 = this.ToCanvasX((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset]);
                                index2 = this.ToCanvasY((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset + 1]);
                            }
                        }
                        textBlock = new TextBlock();
                        textBlock.Uid = this.rowIndex.ToString();
                        textBlock.Text = text2;
                        textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
                        textBlock.FontSize = num6;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.TextAlignment = TextAlignment.Center;
                        // This extra entry is always coloured from slot 0 of ThemeColorsA.
                        textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[0]);
                        System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                        System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                        this.ChartCanvas.Children.Add((UIElement)textBlock);
                        // Shifts the value that follows into the next column pair, so in the first
                        // cell the value sits after the extra label.
                        this.ColumnOffset += 2;
                    }
                    // Every cell then shows the HouseSigns value for its sign, keyed into the
                    // outer or inner table by SignIndex minus one.
                    text2 = Convert.ToString(this.HouseSigns[this.SignIndex]);
                    if (this.ChartMode == 2)
                    {
                        index1 = this.ToCanvasX((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset]);
                        index2 = this.ToCanvasY((int)this.PositionsOuterA[this.SignIndex - 1, this.ColumnOffset + 1]);
                    }
                    if (this.ChartMode == 3)
                    {
                        index1 = this.ToCanvasX((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset]);
                        index2 = this.ToCanvasY((int)this.PositionsInnerA[this.SignIndex - 1, this.ColumnOffset + 1]);
                    }
                    textBlock = new TextBlock();
                    textBlock.Uid = this.rowIndex.ToString();
                    textBlock.Text = text2;
                    textBlock.FontWeight = FontWeights.Bold;
                    textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
                    textBlock.FontSize = num6;
                    textBlock.TextAlignment = TextAlignment.Center;
                    // The value's colour follows SignIndex, as in the matching modes 1, 4 and 5
                    // branch.
                    textBlock.Foreground = (Brush)new SolidColorBrush(this.Palette.ThemeColorsA[this.SignIndex]);
                    System.Windows.Controls.Canvas.SetLeft((UIElement)textBlock, (double)index1);
                    System.Windows.Controls.Canvas.SetTop((UIElement)textBlock, (double)index2);
                    this.ChartCanvas.Children.Add((UIElement)textBlock);
                    this.ColumnOffset += 2;
                }
                // currentHouse and ActiveMonth both step forward one cell and wrap from 13 back to
                // 1 for the next row.
                ++this.currentHouse;
                if (this.currentHouse > 12)
                    this.currentHouse -= 12;
                ++this.ActiveMonth;
                if (this.ActiveMonth > 12)
                    this.ActiveMonth -= 12;
                // For code 62 the next row's sign is read from HouseOrder two places ahead of the
                // current row, so row r always uses HouseOrder[r + 1]. All other codes simply
                // follow currentHouse.
                if ((int)this.ChartCode == 62)
                {
                    // With a HouseOrder of length 13, rows 0 to 10 read entries 2 to 12 and only
                    // after the last row is currentSign set to 0, which is never drawn.
                    if (this.rowIndex + 2 < this.HouseOrder.Length)
                        this.currentSign = (int)this.HouseOrder[this.rowIndex + 2];
                    else
                        this.currentSign = 0;
                }
                else
                    this.currentSign = this.currentHouse;
                ++this.rowIndex;
            }
        }

        /// <summary>
        /// Maps ten fixed colour keys to ThemeColor52 through ThemeColor61 of the metrics: five
        /// line colours, four fill colours and one back colour. The keys are compared exactly and
        /// are case-sensitive.
        /// </summary>
        private System.Windows.Media.Brush GetChartBrush(string colorKey)
        {
            // Black is the result for any other key, including null, since no comparison matches
            // it.
            System.Windows.Media.Brush brush = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Colors.Black);
            if (colorKey == "ChartLineColor1")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor52);
            else if (colorKey == "ChartLineColor2")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor53);
            else if (colorKey == "ChartLineColor3")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor54);
            else if (colorKey == "ChartLineColor4")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor55);
            else if (colorKey == "ChartLineColor5")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor56);
            else if (colorKey == "ChartFillColor1")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor57);
            else if (colorKey == "ChartFillColor2")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor58);
            else if (colorKey == "ChartFillColor3")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor59);
            else if (colorKey == "ChartFillColor4")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor60);
            else if (colorKey == "ChartBackColor")
                brush = (System.Windows.Media.Brush)new SolidColorBrush(this.Metrics.ThemeColor61);
            // A new SolidColorBrush is built on every call, so callers never share a brush
            // instance with each other.
            return brush;
        }
    }
}
