/*
 * Draws the text of a twelve-house chart onto ChartCanvas, placing each piece of text at
 * coordinates read from ChartPopMaster rows for the given population name and LanguageCode. It
 * first runs DispatchShow and Initialize, then walks twelve rows, advancing currentHouse,
 * ActiveMonth and currentSign and wrapping them after 12. For each row it counts how many entries
 * of HouseSigns (or, for chart 62, of HouseOrder) fall on that house. It uses that count to pick
 * the stored layout, then adds TextBlocks for a sign name, body labels, month labels or sign
 * numbers, depending on ChartCode and ChartMode. Stored coordinates are scaled to the target size
 * and recorded in LabelPositions and ItemPositions. Instance fields such as rowIndex, ColumnIndex,
 * MatchCount and ColumnOffset serve as the shared loop state between these steps and keep their
 * last values after the method returns.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// chartCode and chartMode choose which text is drawn and how layouts are looked up.
        /// scaleLimit caps the font scale in the same units as targetHeight, since it is divided by
        /// ScaleBase below. populationName selects the layout rows in ChartPopMaster.
        /// </summary>
        private void DrawPopulationChart(byte chartCode, byte chartMode, double scaleLimit, string populationName)
        {
            // DispatchShow runs with the caller's chart code first. For chart code 62 it runs a second time
            // with code 0, and the caller's code is put back before Initialize runs.
            this.ChartCode = chartCode;
            this.DispatchShow();
            if (chartCode == 62)
            {
                this.ChartCode = 0;
                this.DispatchShow();
            }
            this.ChartCode = chartCode;
            // Initialize runs only after ChartCode holds the caller's value again, so it never
            // sees the temporary code 0 used for the second DispatchShow.
            this.Initialize();
            // Doubling each single quote keeps the name inside the quoted SQL literal built below.
            // A null name stays null, and string.Concat treats a null element as empty.
            string safePopulationName = populationName == null ? null : populationName.Replace("'", "''");
            DataTable dt = new DataTable();
            double num = 1.0;
            double num2 = 1.0;
            double num3 = 1.0;
            double num4 = 1.0;
            // num scales stored X coordinates horizontally and num2 scales stored Y coordinates
            // vertically. Both are fixed for the rest of the method.
            num = this.targetWidth / this.sourceWidth;
            num2 = this.targetHeight / this.ScaleBase;
            // num3 is the font scale: the horizontal scale capped at scaleLimit / ScaleBase. For
            // example, num 1.5, scaleLimit 120 and ScaleBase 100 give a cap of 1.2, so num3 is
            // 1.2. With num 0.8 the cap does not apply and num3 is 0.8.
            scaleLimit /= this.ScaleBase;
            num3 = num;
            if (num > scaleLimit)
            {
                num3 = scaleLimit;
            }
            // The new offsets are built from whatever offsetX and offsetY hold on entry, scaled
            // and shifted by BaseX and BaseY. Every drawn position below adds them.
            this.offsetX = this.BaseX + this.offsetX * num;
            this.offsetY = this.BaseY + this.offsetY * num2;
            int num5 = 0;
            int num6 = 0;
            string text = "";
            string prefix;
            // ItemPositions has 13 rows, indexed by body index 0 to 12. LabelPositions has one row
            // per house row, 0 to 11. Both are replaced on every call.
            this.ItemPositions = new int[13, 2];
            this.LabelPositions = new int[12, 2];
            // num7 is halfway between 1 and the smaller of widthScale and heightScale. For
            // example, scales of 0.6 and 0.9 give (0.6 + 1) / 2 = 0.8, which softens shrinking.
            double num7 = this.widthScale;
            if (this.heightScale < this.widthScale)
            {
                num7 = this.heightScale;
            }
            num7 = (num7 + 1.0) / 2.0;
            // These font sizes are only starting values. Every drawing path below recomputes num8
            // and FontSizeValue from the FontSize of the layout row it uses.
            double num8 = this.Metrics.ThemeFontSize10 + (double)this.Padding;
            this.FontSizeValue = (int)this.Metrics.ThemeFontSize10;
            if (this.LayoutVariant != 0 && this.LayoutVariant != 11)
            {
                this.FontSizeValue = (int)(this.Metrics.ThemeFontSize10 - 5.0);
            }
            this.FontSizeValue += this.Padding;
            double num9 = this.Metrics.ThemeFontSize07 + (double)this.Padding;
            this.FontSizeValue = (int)((double)this.FontSizeValue * num7);
            num8 = (double)((int)(num8 * num7));
            num9 = (double)((int)(num9 * num7));
            // BodyCount is the highest HouseSigns index scanned for bodies. Package type 3 is
            // checked first, so it gives 10 even for charts 81 and 82. Otherwise chart 81 or
            // OptUNP gives 12, chart 82 gives 10, and every other case gives 9.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                this.BodyCount = 10;
            }
            else if (this.ChartCode == 81 || LeoCalc.GlobalFunction.OptUNP)
            {
                this.BodyCount = 12;
            }
            else if (this.ChartCode == 82)
            {
                this.BodyCount = 10;
            }
            else
            {
                this.BodyCount = 9;
            }
            // Labels is refilled from DefaultLabels on each call, so substitutions made below for
            // charts 81 and 82 last only for this drawing.
            for (this.rowIndex = 0; this.rowIndex < 13; this.rowIndex++)
            {
                this.Labels[this.rowIndex] = this.DefaultLabels[this.rowIndex];
            }
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                // Under package type 3, label 10 becomes the first string produced by expanding
                // the AstroMunthaNm resource template. All other packages keep the default.
                this.AstroMonthName = AppSettings.ExpandResourceTemplate(this.Resources.GetString("AstroMunthaNm"), ref this.Resources)[0];
                this.Labels[10] = this.AstroMonthName;
            }
            else
            {
                this.Labels[10] = this.DefaultLabels[10];
            }
            this.ChartMode = (int)chartMode;
            // The walk starts at HouseOrder[1] for chart 62 and at the sign in HouseSigns[0]
            // otherwise. currentHouse starts equal to currentSign.
            if (this.ChartCode == 62)
            {
                this.currentSign = (int)this.HouseOrder[1];
            }
            else
            {
                this.currentSign = (int)this.HouseSigns[0];
            }
            this.currentHouse = this.currentSign;
            this.ColumnOffset = 0;
            this.ItemCount = 0;
            // ActiveMonth starts at HouseOrder[1] for every chart code but is read only on the
            // chart 62 path below. It advances in step with currentHouse.
            this.ActiveMonth = (int)this.HouseOrder[1];
            TextBlock textBlock;
            // Each pass handles one house. MatchCount is reset so it counts only the entries that
            // fall in this house.
            for (this.rowIndex = 0; this.rowIndex < 12; this.rowIndex++)
            {
                this.MatchCount = 0;
                // For these chart codes MatchCount is the number of HouseSigns entries equal to
                // the current house or sign. That number later selects which stored layout
                // (PopulationN) is used.
                if (this.ChartCode < 70 || this.ChartCode == 81 || this.ChartCode == 82)
                {
                    if (this.ChartCode == 62)
                    {
                        for (this.ColumnIndex = 1; this.ColumnIndex <= this.BodyCount; this.ColumnIndex++)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                            {
                                this.MatchCount++;
                            }
                        }
                    }
                    else if (this.ChartMode == 2 || this.ChartMode == 3)
                    {
                        for (this.ColumnIndex = 0; this.ColumnIndex <= this.BodyCount; this.ColumnIndex++)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                            {
                                this.MatchCount++;
                            }
                        }
                    }
                    else
                    {
                        for (this.ColumnIndex = 1; this.ColumnIndex <= this.BodyCount; this.ColumnIndex++)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentSign)
                            {
                                this.MatchCount++;
                            }
                        }
                    }
                }
                else
                {
                    this.MatchCount = 2;
                }
                this.ColumnIndex = 0;
                if (this.ChartMode == 1 || this.ChartMode == 4 || this.ChartMode == 5)
                {
                    // The extra slot is for the sign name, which takes row 0 of the layout. The
                    // bodies take rows 1 onward.
                    this.MatchCount++;
                    // Tries PopulationN for N = MatchCount, then MatchCount + 1, and so on,
                    // stopping at the first count that has stored rows for this house (rowIndex +
                    // 1). For example, with MatchCount 3 and no Population3 rows, Population4 is
                    // used.
                    while (true)
                    {
                        string[] array = new string[]
                        {
                            "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '",
                            safePopulationName,
                            "' and HouseNo like 'House",
                            (this.rowIndex + 1).ToString(),
                            "' and Population like 'Population",
                            (this.MatchCount + this.ColumnIndex).ToString(),
                            "' and LanguageCode=",
                            this.LanguageCode.ToString(),
                            " order by PopulationNo"
                        };
                        text = string.Concat(array);
                        dt = LeoCalc.DBModule.GetDataTable(text, "ChartMaster", false);
                        if (dt.Rows.Count != 0)
                        {
                            break;
                        }
                        this.ColumnIndex++;
                    }
                    // text is set to the sign name only so that AlignTextPosition can use its
                    // length when aligning the X coordinate.
                    text = this.SignNames[this.currentSign - 1];
                    // num4 is the stored FontSize / 10 times num3, and it drives alignment and the
                    // upward shift. num8 and FontSizeValue are (FontSize + Padding) times num3.
                    // For example, FontSize 20, Padding 2 and num3 0.5 give num4 1.0 and a size of
                    // 11. A nonzero LayoutVariant then subtracts 4 * 0.5, giving 9.
                    num4 = Convert.ToDouble(dt.Rows[0]["FontSize"]) / 10.0 * num3;
                    num8 = (double)(Convert.ToInt32(dt.Rows[0]["FontSize"]) + this.Padding) * num3;
                    this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[0]["FontSize"]) + this.Padding) * num3);
                    if (this.LayoutVariant != 0)
                    {
                        this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                    }
                    // The stored X is scaled by num and offset. AlignTextPosition then shifts it
                    // according to the row's Align value, the font factor and the text length.
                    num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[0]["X"]) * num + this.offsetX, dt.Rows[0]["Align"].ToString(), num4, text.Length));
                    // The stored Y is raised by 5 * num4 before scaling. For example, Y 100, num4
                    // 1.0, num2 2 and offsetY 10 give (100 - 5) * 2 + 10 = 200.
                    num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[0]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                    this.LabelPositions[this.rowIndex, 0] = num5;
                    this.LabelPositions[this.rowIndex, 1] = num6;
                    textBlock = new TextBlock();
                    // The "tx" prefix in Uid marks the house's sign-name text. Body texts use the
                    // bare row number.
                    textBlock.Uid = "tx" + this.rowIndex.ToString();
                    textBlock.Text = this.SignNames[this.currentSign - 1].ToString();
                    textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                    // ThemeColorsB is indexed by sign (currentSign - 1), while body texts below
                    // use ThemeColorsA indexed by body.
                    textBlock.Foreground = new SolidColorBrush(this.Palette.ThemeColorsB[this.currentSign - 1]);
                    textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
                    textBlock.FontSize = (double)this.FontSizeValue;
                    Canvas.SetLeft(textBlock, (double)num5);
                    Canvas.SetTop(textBlock, (double)num6);
                    this.ChartCanvas.Children.Add(textBlock);
                    if (this.ChartCode < 70 || this.ChartCode == 81 || this.ChartCode == 82)
                    {
                        // ColumnOffset is incremented before its row is read. The first body
                        // therefore uses layout row 1, and row 0 stays with the sign name.
                        this.ColumnOffset = 0;
                        for (this.ColumnIndex = 1; this.ColumnIndex <= this.BodyCount; this.ColumnIndex++)
                        {
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                            {
                                this.ColumnOffset++;
                                if (this.ChartCode == 81)
                                {
                                    // Chart 81 takes its body label from AltLabels one index
                                    // lower. Chart 82 takes it from AlternateLabels at the same
                                    // index. The replaced labels stay in Labels for the later rows
                                    // of this call.
                                    this.Labels[this.ColumnIndex] = this.AltLabels[this.ColumnIndex - 1];
                                }
                                else if (this.ChartCode == 82)
                                {
                                    this.Labels[this.ColumnIndex] = this.AlternateLabels[this.ColumnIndex];
                                }
                                prefix = "";
                                if (this.ChartCode == 65)
                                {
                                    // For chart 65, the result of GetAspectType gives a leading "-" for 0 or
                                    // "+" for 2. Any other value leaves no mark.
                                    this.SignIndex = this.GetAspectType(this.ColumnIndex);
                                    if (this.SignIndex == 0)
                                    {
                                        prefix += "-";
                                    }
                                    else if (this.SignIndex == 2)
                                    {
                                        prefix += "+";
                                    }
                                }
                                text = this.Labels[this.ColumnIndex];
                                num4 = Convert.ToDouble(dt.Rows[this.ColumnOffset]["FontSize"]) / 10.0 * num3;
                                num8 = (double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3;
                                this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3);
                                if (this.LayoutVariant != 0)
                                {
                                    this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                                }
                                num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["X"]) * num + this.offsetX, dt.Rows[this.ColumnOffset]["Align"].ToString(), num4, text.Length));
                                num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                                // Positions are stored by body index, so each body keeps the last
                                // position it was drawn at.
                                this.ItemPositions[this.ColumnIndex, 0] = num5;
                                this.ItemPositions[this.ColumnIndex, 1] = num6;
                                textBlock = new TextBlock();
                                textBlock.Uid = this.rowIndex.ToString();
                                // The prefix run is drawn 3 points smaller than FontSizeValue and
                                // centred on the baseline. The label run that follows uses num8 in
                                // a different font family.
                                Run run = new Run(prefix);
                                run.FontSize = (double)(this.FontSizeValue - 3);
                                run.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                                run.FontFamily = this.Metrics.ThemeFontFamily21;
                                textBlock.Inlines.Add(run);
                                run = new Run(this.Labels[this.ColumnIndex]);
                                run.FontSize = num8;
                                run.FontFamily = this.Metrics.ThemeFontFamily10;
                                textBlock.Inlines.Add(run);
                                textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                                // Each body's colour comes from ThemeColorsA at its body index, so
                                // the same body has the same colour in every house.
                                textBlock.Foreground = new SolidColorBrush(this.Palette.ThemeColorsA[this.ColumnIndex]);
                                Canvas.SetLeft(textBlock, (double)num5);
                                Canvas.SetTop(textBlock, (double)num6);
                                this.ChartCanvas.Children.Add(textBlock);
                            }
                        }
                    }
                }
                else
                {
                    // Modes other than 1, 4 and 5 draw no sign name. The layout rows therefore
                    // start directly with month labels or bodies.
                    this.ColumnIndex = 0;
                    if (this.ChartCode < 70 || this.ChartCode == 81 || this.ChartCode == 82)
                    {
                        this.ColumnOffset = 0;
                        // Chart 62 first places month labels. It adds one slot to MatchCount for
                        // each HouseOrder[1..12] entry equal to ActiveMonth, so the layout is
                        // sized for months plus bodies.
                        if (this.ChartCode == 62)
                        {
                            for (this.ColumnIndex2 = 1; this.ColumnIndex2 <= 12; this.ColumnIndex2++)
                            {
                                if (this.ActiveMonth == (int)this.HouseOrder[this.ColumnIndex2])
                                {
                                    this.MatchCount++;
                                }
                            }
                            // This lookup is keyed by ActiveMonth as the house number, not by
                            // rowIndex + 1, and it uses the same fall-forward search over
                            // Population counts as above.
                            while (true)
                            {
                                string[] array2 = new string[]
                                {
                                    "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '",
                                    safePopulationName,
                                    "' and HouseNo like 'House",
                                    this.ActiveMonth.ToString(),
                                    "' and Population like 'Population",
                                    (this.MatchCount + this.ColumnIndex).ToString(),
                                    "' and LanguageCode=",
                                    this.LanguageCode.ToString(),
                                    " order by PopulationNo"
                                };
                                text = string.Concat(array2);
                                dt = LeoCalc.DBModule.GetDataTable(text, "ChartMaster", false);
                                if (dt.Rows.Count != 0)
                                {
                                    break;
                                }
                                this.ColumnIndex++;
                            }
                            // Each HouseOrder entry matching ActiveMonth gets its AspectLabels
                            // text, coloured by the current sign.
                            for (this.ColumnIndex2 = 1; this.ColumnIndex2 <= 12; this.ColumnIndex2++)
                            {
                                if (this.ActiveMonth == (int)this.HouseOrder[this.ColumnIndex2])
                                {
                                    this.ItemCount++;
                                    if (this.ChartStyle == 0 || this.ChartStyle == 5 || this.ChartStyle == 6)
                                    {
                                        prefix = this.AspectLabels[this.ColumnIndex2 - 1];
                                    }
                                    else
                                    {
                                        prefix = this.AspectLabels[this.ColumnIndex2 - 1];
                                    }
                                    text = prefix;
                                    num4 = Convert.ToDouble(dt.Rows[this.ColumnOffset]["FontSize"]) / 10.0 * num3;
                                    num8 = (double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3;
                                    this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3);
                                    if (this.LayoutVariant != 0)
                                    {
                                        this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                                    }
                                    num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["X"]) * num + this.offsetX, dt.Rows[this.ColumnOffset]["Align"].ToString(), num4, text.Length));
                                    num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                                    // Each month label overwrites LabelPositions for this row, so
                                    // the last one drawn is the one kept.
                                    this.LabelPositions[this.rowIndex, 0] = num5;
                                    this.LabelPositions[this.rowIndex, 1] = num6;
                                    textBlock = new TextBlock();
                                    textBlock.Uid = "tx" + this.rowIndex.ToString();
                                    textBlock.Text = prefix;
                                    textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                                    textBlock.Foreground = new SolidColorBrush(this.Palette.ThemeColorsA[this.currentSign - 1]);
                                    textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
                                    textBlock.FontSize = (double)this.FontSizeValue;
                                    Canvas.SetLeft(textBlock, (double)num5);
                                    Canvas.SetTop(textBlock, (double)num6);
                                    this.ChartCanvas.Children.Add(textBlock);
                                    // ColumnOffset is not reset before the next lookup. The bodies
                                    // of chart 62 therefore use the layout rows after the month
                                    // labels. For example, with two months the first body uses row
                                    // 2.
                                    this.ColumnOffset++;
                                }
                            }
                        }
                        // The body layout is looked up by currentHouse. For chart 62, MatchCount
                        // here already includes the month slots added above.
                        int populationOffset = 0;
                        while (true)
                        {
                            string[] array3 = new string[]
                            {
                                "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '",
                                safePopulationName,
                                "' and HouseNo like 'House",
                                this.currentHouse.ToString(),
                                "' and Population like 'Population",
                                (this.MatchCount + populationOffset).ToString(),
                                "' and LanguageCode=",
                                this.LanguageCode.ToString(),
                                " order by PopulationNo"
                            };
                            text = string.Concat(array3);
                            dt = LeoCalc.DBModule.GetDataTable(text, "ChartMaster", false);
                            if (dt.Rows.Count != 0)
                            {
                                break;
                            }
                            populationOffset++;
                        }
                        this.ColumnIndex = 0;
                        // Scans HouseSigns from index 0 up to BodyCount. Every entry in the
                        // current house is drawn at the next layout row.
                        while (this.ColumnIndex <= this.BodyCount)
                        {
                            if (this.ChartCode == 62 && this.ColumnIndex == 0)
                            {
                                this.ColumnIndex++;
                            }
                            if ((int)this.HouseSigns[this.ColumnIndex] == this.currentHouse)
                            {
                                // Index 0 keeps its default label, because AltLabels has no entry
                                // at index -1.
                                if (this.ChartCode == 81 && this.ColumnIndex != 0)
                                {
                                    this.Labels[this.ColumnIndex] = this.AltLabels[this.ColumnIndex - 1];
                                }
                                else if (this.ChartCode == 82 && this.ColumnIndex != 0)
                                {
                                    this.Labels[this.ColumnIndex] = this.AlternateLabels[this.ColumnIndex];
                                }
                                prefix = "";
                                if (this.ChartCode == 65)
                                {
                                    this.SignIndex = this.GetAspectType(this.ColumnIndex);
                                    if (this.SignIndex == 0)
                                    {
                                        prefix += "-";
                                    }
                                    else if (this.SignIndex == 2)
                                    {
                                        prefix += "+";
                                    }
                                }
                                // Here the alignment width includes the prefix as well as the
                                // label.
                                text = prefix + this.Labels[this.ColumnIndex];
                                num4 = Convert.ToDouble(dt.Rows[this.ColumnOffset]["FontSize"]) / 10.0 * num3;
                                num8 = (double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3;
                                this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3);
                                if (this.LayoutVariant != 0)
                                {
                                    this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                                }
                                num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["X"]) * num + this.offsetX, dt.Rows[this.ColumnOffset]["Align"].ToString(), num4, text.Length));
                                num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                                this.ItemPositions[this.ColumnIndex, 0] = num5;
                                this.ItemPositions[this.ColumnIndex, 1] = num6;
                                textBlock = new TextBlock();
                                textBlock.Uid = this.rowIndex.ToString();
                                Run run2 = new Run(prefix);
                                run2.FontSize = (double)(this.FontSizeValue - 3);
                                run2.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                                run2.FontFamily = this.Metrics.ThemeFontFamily21;
                                textBlock.Inlines.Add(run2);
                                run2 = new Run(this.Labels[this.ColumnIndex]);
                                run2.FontSize = num8;
                                run2.FontFamily = this.Metrics.ThemeFontFamily10;
                                textBlock.Inlines.Add(run2);
                                textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                                textBlock.Foreground = new SolidColorBrush(this.Palette.ThemeColorsA[this.ColumnIndex]);
                                Canvas.SetLeft(textBlock, (double)num5);
                                Canvas.SetTop(textBlock, (double)num6);
                                this.ChartCanvas.Children.Add(textBlock);
                                // Advancing ColumnOffset gives the next matching body the next
                                // layout row. This is why the Population count must cover every
                                // body found.
                                this.ColumnOffset++;
                            }
                            this.ColumnIndex++;
                        }
                    }
                    else
                    {
                        // For these chart codes the lookup uses SignIndex as the house number.
                        // SignIndex wraps into 1 to 12. For example, a first-house sign of 10 with
                        // rowIndex 4 gives 14, which becomes 2.
                        this.SignIndex = (int)this.HouseSigns[0] + this.rowIndex;
                        if (this.SignIndex > 12)
                        {
                            this.SignIndex -= 12;
                        }
                        // The search starts at Population2 to match the fixed MatchCount of 2 for
                        // these chart codes. It moves to higher counts while no rows exist.
                        int populationOffset = 2;
                        while (true)
                        {
                            string[] array4 = new string[]
                            {
                                "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '",
                                safePopulationName,
                                "' and HouseNo like 'House",
                                this.SignIndex.ToString(),
                                "' and Population like 'Population",
                                populationOffset.ToString(),
                                "' and LanguageCode=",
                                this.LanguageCode.ToString(),
                                " order by PopulationNo"
                            };
                            text = string.Concat(array4);
                            dt = LeoCalc.DBModule.GetDataTable(text, "ChartMaster", false);
                            if (dt.Rows.Count != 0)
                            {
                                break;
                            }
                            populationOffset++;
                        }
                        this.ColumnOffset = 0;
                        // SignIndex equals HouseSigns[0] only on the first row when HouseSigns[0]
                        // lies in 1 to 12. DefaultLabels[0] is then drawn at layout row 0, and the
                        // sign number moves to row 1.
                        if (this.SignIndex == (int)this.HouseSigns[0])
                        {
                            prefix = this.DefaultLabels[0];
                            text = prefix;
                            num4 = Convert.ToDouble(dt.Rows[this.ColumnOffset]["FontSize"]) / 10.0 * num3;
                            num8 = (double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3;
                            this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3);
                            if (this.LayoutVariant != 0)
                            {
                                this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                            }
                            num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["X"]) * num + this.offsetX, dt.Rows[this.ColumnOffset]["Align"].ToString(), num4, text.Length));
                            num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                            this.ItemPositions[this.ColumnIndex, 0] = num5;
                            this.ItemPositions[this.ColumnIndex, 1] = num6;
                            TextBlock textBlock2 = new TextBlock();
                            textBlock2.Uid = this.rowIndex.ToString();
                            textBlock2.Text = prefix;
                            textBlock2.FontFamily = this.Metrics.ThemeFontFamily10;
                            textBlock2.FontSize = num8;
                            textBlock2.TextAlignment = System.Windows.TextAlignment.Center;
                            textBlock2.Foreground = new SolidColorBrush(this.Palette.ThemeColorsA[0]);
                            Canvas.SetLeft(textBlock2, (double)num5);
                            Canvas.SetTop(textBlock2, (double)num6);
                            this.ChartCanvas.Children.Add(textBlock2);
                            this.ColumnOffset++;
                        }
                        // The number stored in HouseSigns at index SignIndex is drawn in bold,
                        // coloured by ThemeColorsA at the same index.
                        prefix = ((int)this.HouseSigns[this.SignIndex]).ToString();
                        text = prefix;
                        num4 = Convert.ToDouble(dt.Rows[this.ColumnOffset]["FontSize"]) / 10.0 * num3;
                        num8 = (double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3;
                        this.FontSizeValue = Convert.ToInt32((double)(Convert.ToInt32(dt.Rows[this.ColumnOffset]["FontSize"]) + this.Padding) * num3);
                        if (this.LayoutVariant != 0)
                        {
                            this.FontSizeValue = (int)((double)this.FontSizeValue - 4.0 * num3);
                        }
                        num5 = Convert.ToInt32(AppSettings.AlignTextPosition((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["X"]) * num + this.offsetX, dt.Rows[this.ColumnOffset]["Align"].ToString(), num4, text.Length));
                        num6 = Convert.ToInt32(((double)Convert.ToInt32(dt.Rows[this.ColumnOffset]["Y"]) - 5.0 * num4) * num2 + this.offsetY);
                        this.ItemPositions[this.ColumnIndex, 0] = num5;
                        this.ItemPositions[this.ColumnIndex, 1] = num6;
                        textBlock = new TextBlock();
                        textBlock.Uid = this.rowIndex.ToString();
                        textBlock.Text = prefix;
                        textBlock.FontWeight = System.Windows.FontWeights.Bold;
                        textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
                        textBlock.FontSize = num8;
                        textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                        textBlock.Foreground = new SolidColorBrush(this.Palette.ThemeColorsA[this.SignIndex]);
                        Canvas.SetLeft(textBlock, (double)num5);
                        Canvas.SetTop(textBlock, (double)num6);
                        this.ChartCanvas.Children.Add(textBlock);
                        this.ColumnOffset++;
                    }
                }
                // currentHouse and ActiveMonth both step forward one place and wrap from 13 back
                // to 1. For example, a start of 11 gives 11, 12, 1, 2 and so on.
                this.currentHouse++;
                if (this.currentHouse > 12)
                {
                    this.currentHouse -= 12;
                }
                this.ActiveMonth++;
                if (this.ActiveMonth > 12)
                {
                    this.ActiveMonth -= 12;
                }
                // For chart 62 the next row's sign comes from HouseOrder at rowIndex + 2, giving 0
                // if that index is beyond the array. On the last pass the value is not read again,
                // because the loop ends.
                if (this.ChartCode == 62)
                {
                    if (this.rowIndex + 2 < this.HouseOrder.Length)
                    {
                        this.currentSign = (int)this.HouseOrder[this.rowIndex + 2];
                    }
                    else
                    {
                        this.currentSign = 0;
                    }
                }
                else
                {
                    this.currentSign = this.currentHouse;
                }
            }
        }
    }
}
