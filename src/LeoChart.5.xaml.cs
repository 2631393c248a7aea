/*
 * Draws a twelve-row chart as positioned TextBlocks on ChartCanvas, with label placement read from
 * the ChartMaster database. DrawChart picks the body count, scale and base font size, may draw a
 * two-column legend, then walks twelve rows. For each row it asks FindPopulationRows for a table
 * of X, Y, FontSize and Align rows. It passes each row in turn to MeasureEntry and then to
 * AddBodyLabel or an inline TextBlock, and AddToCanvas places the result. The methods share
 * mutable fields such as rowIndex, ColumnIndex, ColumnOffset, SignIndex, FontSizeValue and Labels,
 * so the order of calls decides what each one sees.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolvoTix {
    
    
    /// <summary>
    /// LeoChart
    /// </summary>
    public sealed partial class LeoChart : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Indexed by body number and compared with HouseSigns[body] in AddBodyLabel. It has ten
        /// entries, so only bodies 0 to 9 are checked.
        /// </summary>
        private static readonly ushort[] ExaltationSigns = { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
        /// <summary>
        /// Paired with ExaltationSigns and tested only when the exaltation test fails, so a body
        /// matching both arrays gets only the first mark.
        /// </summary>
        private static readonly ushort[] DebilitationSigns = { 0, 7, 8, 4, 12, 10, 6, 1, 9, 3 };

        /// <summary>
        /// Renders the whole chart for the population set named chartName. maxSize caps the scale
        /// after being divided by ScaleBase, so a maxSize of 1.2 * ScaleBase limits scale to 1.2.
        /// </summary>
        private void DrawChart(double maxSize, string chartName) {
            // DispatchShow reads ChartCode, so code 62 is switched to 0 only for that call
            // and restored at once. Every later branch must still see 62.
            byte savedCode = ChartCode;
            if (ChartCode == 62 && (ChartSelector == 2 || ChartSelector == 3)) {
                ChartCode = 0;
                DispatchShow();
            }
            ChartCode = savedCode;

            // ItemPositions has 13 rows, one per body index up to 12. LabelPositions has 12, one
            // per chart row.
            Initialize();
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];

            // Package type 3 takes priority over every chart code, so it always gives 10 bodies.
            // Body loops run from 1 (or 0) to BodyCount inclusive, so HouseSigns must hold at
            // least BodyCount + 1 entries.
            if (LeoCalc.GlobalFunction.gPackageType == 3) {
                BodyCount = 10;
            } else if (ChartCode == 81 || LeoCalc.GlobalFunction.OptUNP) {
                BodyCount = 12;
            } else if (ChartCode == 82) {
                BodyCount = 10;
            } else {
                BodyCount = 9;
            }

            // AddBodyLabel overwrites Labels entries for codes 81 and 82, so the defaults are
            // restored here on every draw.
            for (rowIndex = 0; rowIndex < 13; rowIndex++) {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }
            if (LeoCalc.GlobalFunction.gPackageType == 3) {
                AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
                Labels[10] = AstroMonthName;
            } else {
                Labels[10] = DefaultLabels[10];
            }
            ChartMode = ChartSelector;

            // The scale is the smaller of scaleX and the normalised maxSize. For example, scaleX
            // 1.5 with maxSize 1.2 gives 1.2.
            double scaleX = targetWidth / sourceWidth;
            double scaleY = targetHeight / ScaleBase;
            maxSize /= ScaleBase;
            double scale = scaleX;
            if (scaleX > maxSize) {
                scale = maxSize;
            }
            offsetX = BaseX + offsetX * scaleX;
            offsetY = BaseY + offsetY * scaleY;

            // Takes the smaller of the two size scales and moves it halfway toward 1. For example,
            // 0.6 becomes (0.6 + 1) / 2 = 0.8, which damps shrinking and growth.
            double sizeFactor = widthScale;
            if (heightScale < widthScale) {
                sizeFactor = heightScale;
            }
            sizeFactor = (sizeFactor + 1d) / 2d;

            // Gives the theme size, 5 smaller for layout variants other than 0 and 11, plus
            // Padding, times sizeFactor, truncated by the int casts. For example, 20 with variant
            // 3 and Padding 2 gives 17 * 0.8 = 13.6, stored as 13. MeasureEntry later overwrites
            // this field per entry.
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            if (LayoutVariant != 0 && LayoutVariant != 11) {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 5d);
            }
            FontSizeValue += Padding;
            double legendFontSize = Metrics.ThemeFontSize07 + Padding;
            FontSizeValue = (int)(FontSizeValue * sizeFactor);

            // The legend appears only in mode 2, with a border, outside package 13, and for the
            // listed chart codes.
            if (!HideBorder && LeoCalc.GlobalFunction.gPackageType != 13 && ChartMode == 2
                && (ChartCode == 0 || ChartCode == 61 || ChartCode == 62 || ChartCode == 65 || ChartCode == 99)) {
                DrawLegend(legendFontSize);
            }

            // DrawLegend reuses rowIndex, ColumnIndex and ColumnOffset as layout cursors, so these
            // fields are set only after it has run.
            if (ChartCode == 62) {
                currentSign = HouseOrder[1];
            } else {
                currentSign = HouseSigns[0];
            }
            currentHouse = currentSign;
            ColumnOffset = 0;
            ItemCount = 0;
            ActiveMonth = HouseOrder[1];

            // Codes 70 and above, except 81 and 82, place one number per row instead of bodies, so
            // MatchCount is fixed at 2.
            bool showsBodies = ChartCode < 70 || ChartCode == 81 || ChartCode == 82;
            double fontSize;
            int left, top;

            for (rowIndex = 0; rowIndex < 12; rowIndex++) {
                MatchCount = 0;
                if (showsBodies) {
                    if (ChartCode == 62) {
                        // Code 62 counts from body 1, modes 2 and 3 count from body 0, and the
                        // rest count from body 1 against the row's sign rather than its house.
                        MatchCount = CountBodies(1, currentHouse);
                    } else if (ChartMode == 2 || ChartMode == 3) {
                        MatchCount = CountBodies(0, currentHouse);
                    } else {
                        MatchCount = CountBodies(1, currentSign);
                    }
                } else {
                    MatchCount = 2;
                }
                ColumnIndex = 0;

                // In these modes the sign name takes row 0 of the population table, so MatchCount
                // grows by one. Body rows then start at index 1 because ColumnOffset is
                // incremented before each use.
                if (ChartMode == 1 || ChartMode == 4 || ChartMode == 5) {
                    MatchCount++;
                    DataTable houseRows = FindPopulationRows(chartName, rowIndex + 1, MatchCount, ref ColumnIndex);

                    string signText = SignNames[currentSign - 1];
                    MeasureEntry(houseRows.Rows[0], signText, scale, scaleX, scaleY, out fontSize, out left, out top);
                    LabelPositions[rowIndex, 0] = left;
                    LabelPositions[rowIndex, 1] = top;
                    TextBlock signLabel = new TextBlock();
                    // Sign and aspect labels get a "tx" prefix on their Uid, while body and value
                    // labels use the bare row number.
                    signLabel.Uid = "tx" + rowIndex.ToString();
                    signLabel.Text = signText;
                    signLabel.TextAlignment = TextAlignment.Center;
                    signLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                    signLabel.FontFamily = Metrics.ThemeFontFamily21;
                    // FontSizeValue here is the value MeasureEntry just computed for this entry,
                    // not the base size from above.
                    signLabel.FontSize = FontSizeValue;
                    AddToCanvas(signLabel, left, top);

                    if (showsBodies) {
                        ColumnOffset = 0;
                        for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++) {
                            if (HouseSigns[ColumnIndex] == currentHouse) {
                                ColumnOffset++;
                                AddBodyLabel(houseRows.Rows[ColumnOffset], ColumnIndex, scale, scaleX, scaleY, false);
                            }
                        }
                    } else {
                        ColumnOffset = 1;
                        // Wraps the sign into 1..12. For example, HouseSigns[0] = 10 and rowIndex
                        // 5 give 15, which becomes 3. HouseSigns is then indexed by that sign, so
                        // it needs 13 entries.
                        SignIndex = HouseSigns[0] + rowIndex;
                        if (SignIndex > 12) {
                            SignIndex -= 12;
                        }
                        string valueText = HouseSigns[SignIndex].ToString();
                        // With basePopulation 0 and step 2, the lookup starts at "Population2" and
                        // climbs until a row set exists.
                        int population = 2;
                        DataTable valueRows = FindPopulationRows(chartName, rowIndex + 1, 0, ref population);
                        MeasureEntry(valueRows.Rows[ColumnOffset], valueText, scale, scaleX, scaleY, out fontSize, out left, out top);
                        TextBlock valueLabel = new TextBlock();
                        valueLabel.Uid = rowIndex.ToString();
                        valueLabel.Text = valueText;
                        valueLabel.FontFamily = Metrics.ThemeFontFamily21;
                        valueLabel.FontSize = FontSizeValue;
                        valueLabel.FontWeight = FontWeights.Bold;
                        valueLabel.TextAlignment = TextAlignment.Center;
                        valueLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                        AddToCanvas(valueLabel, left, top);
                    }
                } else if (showsBodies) {
                    ColumnOffset = 0;
                    if (ChartCode == 62) {
                        // For code 62, each HouseOrder slot 1..12 equal to ActiveMonth adds one
                        // aspect label. These are counted into MatchCount first, so the table
                        // holds enough rows for aspects plus bodies.
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++) {
                            if (ActiveMonth == HouseOrder[ColumnIndex2]) {
                                MatchCount++;
                            }
                        }
                        DataTable monthRows = FindPopulationRows(chartName, ActiveMonth, MatchCount, ref ColumnIndex);
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++) {
                            if (ActiveMonth == HouseOrder[ColumnIndex2]) {
                                ItemCount++;
                                string aspectText = AspectLabels[ColumnIndex2 - 1];
                                // ColumnOffset keeps counting across the aspect labels. The body
                                // labels below then continue from the row after the last aspect
                                // instead of reusing row 0.
                                MeasureEntry(monthRows.Rows[ColumnOffset], aspectText, scale, scaleX, scaleY, out fontSize, out left, out top);
                                LabelPositions[rowIndex, 0] = left;
                                LabelPositions[rowIndex, 1] = top;
                                TextBlock aspectLabel = new TextBlock();
                                aspectLabel.Uid = "tx" + rowIndex.ToString();
                                aspectLabel.Text = aspectText;
                                aspectLabel.TextAlignment = TextAlignment.Center;
                                aspectLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsA[currentSign - 1]);
                                aspectLabel.FontFamily = Metrics.ThemeFontFamily21;
                                aspectLabel.FontSize = FontSizeValue;
                                AddToCanvas(aspectLabel, left, top);
                                ColumnOffset++;
                            }
                        }
                    }

                    int step = 0;
                    // The body table is looked up by house, while the aspect table above is looked
                    // up by month. Both are indexed by the same running ColumnOffset.
                    DataTable bodyRows = FindPopulationRows(chartName, currentHouse, MatchCount, ref step);
                    for (ColumnIndex = 0; ColumnIndex <= BodyCount; ColumnIndex++) {
                        // Code 62 skips body 0 by bumping the loop variable, which matches
                        // CountBodies(1, ...) used for its count.
                        if (ChartCode == 62 && ColumnIndex == 0) {
                            ColumnIndex++;
                        }
                        if (HouseSigns[ColumnIndex] == currentHouse) {
                            AddBodyLabel(bodyRows.Rows[ColumnOffset], ColumnIndex, scale, scaleX, scaleY, true);
                            ColumnOffset++;
                        }
                    }
                } else {
                    SignIndex = HouseSigns[0] + rowIndex;
                    if (SignIndex > 12) {
                        SignIndex -= 12;
                    }
                    int population = 2;
                    DataTable signRows = FindPopulationRows(chartName, SignIndex, 0, ref population);
                    ColumnOffset = 0;
                    // When this row holds the first house's sign, the first default label takes
                    // row 0 and the value moves down to row 1.
                    if (SignIndex == HouseSigns[0]) {
                        string ascendantText = DefaultLabels[0];
                        MeasureEntry(signRows.Rows[ColumnOffset], ascendantText, scale, scaleX, scaleY, out fontSize, out left, out top);
                        // ColumnIndex is not advanced in this branch, so every row writes the same
                        // ItemPositions slot.
                        ItemPositions[ColumnIndex, 0] = left;
                        ItemPositions[ColumnIndex, 1] = top;
                        TextBlock ascendantLabel = new TextBlock();
                        ascendantLabel.Uid = rowIndex.ToString();
                        ascendantLabel.Text = ascendantText;
                        ascendantLabel.FontFamily = Metrics.ThemeFontFamily10;
                        ascendantLabel.FontSize = fontSize;
                        ascendantLabel.TextAlignment = TextAlignment.Center;
                        ascendantLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsA[0]);
                        AddToCanvas(ascendantLabel, left, top);
                        ColumnOffset++;
                    }
                    string valueText = HouseSigns[SignIndex].ToString();
                    MeasureEntry(signRows.Rows[ColumnOffset], valueText, scale, scaleX, scaleY, out fontSize, out left, out top);
                    ItemPositions[ColumnIndex, 0] = left;
                    ItemPositions[ColumnIndex, 1] = top;
                    TextBlock valueLabel = new TextBlock();
                    valueLabel.Uid = rowIndex.ToString();
                    valueLabel.Text = valueText;
                    valueLabel.FontWeight = FontWeights.Bold;
                    valueLabel.FontFamily = Metrics.ThemeFontFamily10;
                    valueLabel.FontSize = fontSize;
                    valueLabel.TextAlignment = TextAlignment.Center;
                    valueLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                    AddToCanvas(valueLabel, left, top);
                    ColumnOffset++;
                }

                // Both house and month cycle through 1..12, so 12 is followed by 1.
                currentHouse++;
                if (currentHouse > 12) {
                    currentHouse -= 12;
                }
                ActiveMonth++;
                if (ActiveMonth > 12) {
                    ActiveMonth -= 12;
                }
                // Code 62 reads the next row's sign from HouseOrder[rowIndex + 2], one ahead of
                // the ActiveMonth seed at HouseOrder[1]. It falls back to 0 when the array is too
                // short.
                if (ChartCode == 62) {
                    if (rowIndex + 2 < HouseOrder.Length) {
                        currentSign = HouseOrder[rowIndex + 2];
                    } else {
                        currentSign = 0;
                    }
                } else {
                    currentSign = currentHouse;
                }
            }
        }

        /// <summary>
        /// Lays out ten legend entries in two columns of five inside the selected border's inner
        /// area, each entry being a colored label run followed by its symbol run.
        /// </summary>
        private void DrawLegend(double legendFontSize) {
            DataTable border = LoadBorderDesign();
            double borderScaleX = availableWidth / Convert.ToDouble(border.Rows[0]["BorderW"]);
            double borderScaleY = availableHeight / Convert.ToDouble(border.Rows[0]["BorderH"]);
            // The first column starts at a quarter of the inner width plus 10, and the top starts
            // at a quarter of the inner height plus 15, both in border units scaled to the
            // available area.
            ColumnIndex = Convert.ToInt32((Convert.ToDouble(border.Rows[0]["InnerW"]) / 4d + 10d) * borderScaleX);
            ColumnOffset = Convert.ToInt32((Convert.ToDouble(border.Rows[0]["InnerH"]) / 4d + 15d) * borderScaleY);
            // Uses the smaller of the two border scales so the font fits both directions.
            double borderScale = borderScaleX;
            if (borderScaleX > borderScaleY) {
                borderScale = borderScaleY;
            }
            legendFontSize = (int)(legendFontSize * borderScale);

            for (rowIndex = 0; rowIndex < 10; rowIndex++) {
                CurrentLabel = PlanetSymbols[rowIndex];
                TextBlock legend = new TextBlock();
                Run run = new Run();
                run.FontFamily = Metrics.ThemeFontFamily10;
                run.Text = Labels[rowIndex];
                run.FontSize = legendFontSize;
                run.Foreground = new SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                legend.Inlines.Add(run);

                run = new Run();
                run.FontFamily = Metrics.ThemeFontFamily21;
                run.Text = " " + PlanetSymbols[rowIndex];
                if (LayoutVariant != 0) {
                    // For non-zero layout variants the symbol run is 3 scaled points smaller than
                    // the label run.
                    run.FontSize = legendFontSize - 3d * borderScale;
                } else {
                    run.FontSize = legendFontSize;
                }
                run.Foreground = new SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                legend.Inlines.Add(run);

                legend.Uid = rowIndex.ToString();
                legend.TextAlignment = TextAlignment.Center;
                AddToCanvas(legend, ColumnIndex, ColumnOffset);

                // Each entry moves 20 scaled units down. After the fifth entry the cursor jumps to
                // the second column, at half the inner width plus 8, and back to the top row.
                ColumnOffset += Convert.ToInt32(20d * borderScaleY);
                if (rowIndex == 4) {
                    ColumnIndex = Convert.ToInt32((Convert.ToDouble(border.Rows[0]["InnerW"]) / 2d + 8d) * borderScaleX);
                    ColumnOffset = Convert.ToInt32((Convert.ToDouble(border.Rows[0]["InnerH"]) / 4d + 15d) * borderScaleY);
                }
            }
        }

        /// <summary>
        /// Tries three queries in turn: the selected border for this chart style, then the selected
        /// border for style 'All', then the border named 'None'. The first non-empty result wins.
        /// </summary>
        private DataTable LoadBorderDesign() {
            string query = "Select * from BorderDesign where SelectedFlag=1 and ChartStyle like '" + EscapeSqlText(chartStyleName) + "'";
            DataTable border = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            if (border.Rows.Count == 0) {
                query = "Select * from BorderDesign where SelectedFlag=1 and ChartStyle like 'All'";
                border = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
                if (border.Rows.Count == 0) {
                    query = "Select * from BorderDesign where BorderName like 'None'";
                    border = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
                }
            }
            return border;
        }

        /// <summary>
        /// Queries "House{house}" and "Population{basePopulation + step}", raising step until a
        /// query returns rows. The caller's step variable ends up holding the offset that matched.
        /// For example, base 3 with step 0 tries Population3, then Population4, and so on.
        /// </summary>
        private DataTable FindPopulationRows(string chartName, int house, int basePopulation, ref int step) {
            while (true) {
                string query = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + EscapeSqlText(chartName)
                    + "' and HouseNo like 'House" + house
                    + "' and Population like 'Population" + (basePopulation + step)
                    + "' and LanguageCode=" + LanguageCode
                    + " order by PopulationNo";
                DataTable rows = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
                if (rows.Rows.Count != 0) {
                    return rows;
                }
                step++;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal. Null becomes
        /// an empty string.
        /// </summary>
        private static string EscapeSqlText(string value) {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Counts the bodies from firstBody to BodyCount inclusive whose HouseSigns entry equals
        /// sign. Passing 0 includes body 0 in the count.
        /// </summary>
        private int CountBodies(int firstBody, int sign) {
            int count = 0;
            for (int body = firstBody; body <= BodyCount; body++) {
                if (HouseSigns[body] == sign) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Turns a population row into a font size and canvas position. fontScale is FontSize / 10
        /// * scale. For example, FontSize 20 at scale 1.2 gives 2.4.
        /// </summary>
        private void MeasureEntry(DataRow row, string text, double scale, double scaleX, double scaleY, out double fontSize, out int left, out int top) {
            double fontScale = Convert.ToDouble(row["FontSize"]) / 10d * scale;
            fontSize = (Convert.ToInt32(row["FontSize"]) + Padding) * scale;
            // This writes the shared FontSizeValue, which callers read right after the call.
            // Non-zero layout variants shrink it by 4 scaled points.
            FontSizeValue = Convert.ToInt32((Convert.ToInt32(row["FontSize"]) + Padding) * scale);
            if (LayoutVariant != 0) {
                FontSizeValue = (int)(FontSizeValue - 4d * scale);
            }
            left = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(row["X"]) * scaleX + offsetX, row["Align"].ToString(), fontScale, text.Length));
            // Lifts the text by five font-scale units before scaling. For example, Y 100 with
            // fontScale 2.4 gives (100 - 12) * scaleY + offsetY.
            top = Convert.ToInt32((Convert.ToInt32(row["Y"]) - 5d * fontScale) * scaleY + offsetY);
        }

        /// <summary>
        /// Builds one body's TextBlock from inline runs: an optional sign prefix, the name,
        /// optional retro, combust and dignity marks, and optional degrees. fixedSigns changes how
        /// the marks and degrees are sized.
        /// </summary>
        private void AddBodyLabel(DataRow row, int body, double scale, double scaleX, double scaleY, bool fixedSigns) {
            // Codes 81 and 82 replace the shared label text for this body. The replacement lasts
            // until DrawChart reloads the defaults.
            if (ChartCode == 81 && body != 0) {
                Labels[body] = AltLabels[body - 1];
            } else if (ChartCode == 82 && body != 0) {
                Labels[body] = AlternateLabels[body];
            }
            string prefix = "";
            if (ChartCode == 65) {
                // For code 65, aspect type 0 prefixes "-", type 2 prefixes "+", and any other type
                // adds no prefix. SignIndex is overwritten as a side effect.
                SignIndex = GetAspectType(body);
                if (SignIndex == 0) {
                    prefix += "-";
                } else if (SignIndex == 2) {
                    prefix += "+";
                }
            }

            double fontSize;
            int left, top;
            // The prefix is part of the measured text, so it changes the text length passed to
            // AlignTextPosition.
            MeasureEntry(row, prefix + Labels[body], scale, scaleX, scaleY, out fontSize, out left, out top);
            ItemPositions[body, 0] = left;
            ItemPositions[body, 1] = top;

            TextBlock label = new TextBlock();
            label.Uid = rowIndex.ToString();
            Run run = new Run(prefix);
            // Reads FontSizeValue as set by the MeasureEntry call just above.
            run.FontSize = FontSizeValue - 3;
            run.BaselineAlignment = BaselineAlignment.Center;
            run.FontFamily = Metrics.ThemeFontFamily21;
            label.Inlines.Add(run);

            run = new Run(Labels[body]);
            run.FontSize = fontSize;
            run.FontFamily = Metrics.ThemeFontFamily10;
            label.Inlines.Add(run);

            if (ShowDignities) {
                // The Retro and Combust values for this body select entries in RetroLabels and
                // CombustLabels, and both are joined into one half-size superscript run.
                Run mark = new Run(RetroLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Retro[body]] + CombustLabels[(int)LeoCalc.GlobalFunction.ActiveSet.Combust[body]]);
                mark.BaselineAlignment = BaselineAlignment.TextTop;
                mark.FontSize = fontSize * 0.5;
                if (!fixedSigns) {
                    mark.FontFamily = Metrics.ThemeFontFamily10;
                }
                label.Inlines.Add(mark);
                // The dignity tables only have entries 0 to 9, so higher bodies never get a
                // dignity mark.
                if (body < 10) {
                    if (HouseSigns[body] == ExaltationSigns[body]) {
                        AddSymbolRun(label, "\\", fontSize);
                    } else if (HouseSigns[body] == DebilitationSigns[body]) {
                        AddSymbolRun(label, "]", fontSize);
                    }
                }
            }

            if (ShowDegrees) {
                string degreeText;
                // Only the position within the current 30-degree sign is shown, after reduction by
                // Modulo.
                degreeFormatter.FormatDegree(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[body], 30d), out degreeText);
                run = new Run(degreeText);
                run.BaselineAlignment = BaselineAlignment.Center;
                // Fixed-sign layouts use a half-size degree run plus a separate raised "o" mark.
                // Other layouts use a slightly larger 0.55 run without it.
                run.FontSize = FontSizeValue * (fixedSigns ? 0.5 : 0.55);
                run.FontFamily = Metrics.ThemeFontFamily21;
                label.Inlines.Add(run);
                if (fixedSigns) {
                    Run degreeMark = new Run("o");
                    degreeMark.BaselineAlignment = BaselineAlignment.TextTop;
                    degreeMark.FontSize = FontSizeValue * 0.5;
                    degreeMark.FontFamily = Metrics.ThemeFontFamily21;
                    label.Inlines.Add(degreeMark);
                }
            }

            label.TextAlignment = TextAlignment.Center;
            label.Foreground = new SolidColorBrush(Palette.ThemeColorsA[body]);
            AddToCanvas(label, left, top);
        }

        /// <summary>
        /// Appends a raised half-size run in a dedicated symbol font, used for the dignity marks.
        /// </summary>
        private static void AddSymbolRun(TextBlock label, string symbol, double fontSize) {
            Run run = new Run(symbol);
            run.BaselineAlignment = BaselineAlignment.TextTop;
            run.FontSize = fontSize * 0.5;
            run.FontFamily = new FontFamily("LeoPalmSymbol");
            label.Inlines.Add(run);
        }

        /// <summary>
        /// Sets the attached Canvas.Left and Canvas.Top values before adding the element to
        /// ChartCanvas, so it appears at its final position.
        /// </summary>
        private void AddToCanvas(UIElement element, int left, int top) {
            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, top);
            ChartCanvas.Children.Add(element);
        }
    }
}

#pragma warning restore 1591
