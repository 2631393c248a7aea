/*
 * Draws the per-house text of a twelve-house chart onto WPF canvases. DrawPopulation runs the
 * houses in order and, for each one, counts the bodies whose entry in HouseSigns matches the
 * house. That count picks a "PopulationN" layout in the ChartPopMaster table, read through
 * DBModule.GetDataTable. Each layout row gives X, Y, FontSize and Align. These are scaled by the
 * call's factors, shifted by the offset fields and passed to AppSettings.AlignTextPosition to
 * place one TextBlock. ChartCode, ChartSelector, HouseSigns, HouseOrder and the label arrays are
 * class fields shared with the rest of LeoChart, and the method writes several of them back.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Resources;
using LeoCalc;
using System.Windows.Xps.Packaging;
using System.Data;

namespace SolvoTix {
    /// <summary>
    /// LeoChart.xaml の相互作用ロジック
    /// </summary>
    public partial class LeoChart :UserControl {
        /// <summary>
        /// Lays out one text block per house on its own canvas, placed at (left, top) and sized to
        /// the given rectangle. For each of the twelve houses it reads positions and font sizes
        /// from ChartPopMaster and adds the sign name, body labels or house numbers. ChartCode,
        /// ChartSelector, offsetX/offsetY and the position arrays are shared fields, and this
        /// method overwrites them.
        /// </summary>
        private void DrawPopulation(byte chartCode, double scaleX, double scaleY, string populationName, double left, double top, double Pwidth, double Pheight, double maxScale) {
            ChartCode = chartCode;
            // ChartCode is set to 0 only for the DispatchShow call and then put back, so the code
            // for the rest of this method stays chartCode.
            byte savedCode = ChartCode;
            if (ChartCode == 62 && ChartSelector == 2) {
                ChartCode = 0;
                DispatchShow();
            }
            ChartCode = savedCode;
            // Initialize is called only after ChartCode is restored, so anything it reads from
            // ChartCode sees the caller's chartCode rather than 0.
            Initialize();

            Canvas popCanvas = new Canvas();
            // Pwidth and Pheight act as right and bottom edges, not sizes: with left 50 and Pwidth
            // 450 the canvas is 400 wide.
            popCanvas.Width = Math.Abs(Pwidth - left);
            popCanvas.Height = Math.Abs(Pheight - top);
            Canvas.SetLeft(popCanvas, left);
            Canvas.SetTop(popCanvas, top);
            DataTable table = new DataTable();
            double scale = 1.0;
            double fontScale = 1.0;
            maxScale = maxScale / ScaleBase;
            // scale is the smaller of scaleX and maxScale divided by ScaleBase. With scaleX 1.2 and
            // a maxScale of 800 over ScaleBase 1000, scale is 0.8.
            scale = scaleX;
            if (scaleX > maxScale) {
                scale = maxScale;
            }
            // offsetX/offsetY are read and then replaced, so each call builds on the values left
            // by the previous one. With BaseX 10, offsetX 5 and scaleX 2, offsetX becomes 20.
            offsetX = BaseX + offsetX * scaleX;
            offsetY = BaseY + offsetY * scaleY;
            // A null name becomes an empty string. Each single quote is doubled so the name stays
            // inside the quoted SQL literal it is pasted into below.
            string packName = populationName == null ? "" : populationName.Replace("'", "''");
            string text;
            int x = 0;
            int y = 0;
            string measureText = "";
            // Both arrays are rebuilt on every call, so earlier positions are dropped.
            // ItemPositions is indexed by body column (0 to 12), LabelPositions by house (0 to
            // 11), and column 0 holds x and column 1 holds y.
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];
            double sizeRatio = widthScale;
            if (heightScale < widthScale) {
                sizeRatio = heightScale;
            }
            // The smaller of widthScale and heightScale is moved halfway toward 1. With widthScale
            // 0.6 and heightScale 0.8 the ratio is 0.6, then (0.6 + 1) / 2 = 0.8.
            sizeRatio = (sizeRatio + 1.0) / 2.0;
            double symbolSize = Metrics.ThemeFontSize10 + Padding;
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            // LayoutVariant values other than 0 and 11 start 5 points smaller. With
            // ThemeFontSize10 14, Padding 2, variant 0 and ratio 0.8, FontSizeValue becomes
            // (int)(16 * 0.8) = 12. Every label drawn below sets its size again from its table
            // row.
            if (LayoutVariant != 0 && LayoutVariant != 11) {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 5);
            }
            FontSizeValue += Padding;
            double smallSize = Metrics.ThemeFontSize07 + Padding;
            FontSizeValue = (int)(FontSizeValue * sizeRatio);
            symbolSize = (int)(symbolSize * sizeRatio);
            smallSize = (int)(smallSize * sizeRatio);
            // BodyCount is the last column index the body loops visit, since they run while
            // ColumnIndex <= BodyCount. Package type 3 wins over any ChartCode, and OptUNP gives
            // 12 even when ChartCode is not 81.
            if (GlobalFunction.gPackageType == 3) {
                BodyCount = 10;
            } else if (ChartCode == 81 || GlobalFunction.OptUNP) {
                BodyCount = 12;
            } else if (ChartCode == 82) {
                BodyCount = 10;
            } else {
                BodyCount = 9;
            }

            rowIndex = 0;
            // Labels[0..12] is reset from DefaultLabels on each call because codes 81 and 82
            // overwrite entries further down. Without the reset, one call's substitutions would
            // carry into the next.
            while (rowIndex < 13) {
                Labels[rowIndex] = DefaultLabels[rowIndex];
                rowIndex++;
            }

            if (GlobalFunction.gPackageType == 3) {
                // For package type 3, Labels[10] takes the first string of the expanded
                // "AstroMunthaNm" resource template, and that string is also kept in
                // AstroMonthName.
                AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
                Labels[10] = AstroMonthName;
            } else {
                Labels[10] = DefaultLabels[10];
            }

            // ChartMode picks the drawing path. Modes 1, 4 and 5 draw the sign name plus its
            // bodies, and any other mode draws the month labels (code 62), the bodies, or a house
            // number.
            ChartMode = ChartSelector;
            // currentSign and currentHouse start equal and advance together below. Outside code 62
            // they stay equal, so the sign-based count and the house-based drawing find the same
            // bodies.
            if (ChartCode == 62) {
                currentSign = HouseOrder[1];
            } else {
                currentSign = HouseSigns[0];
            }

            currentHouse = currentSign;
            ColumnOffset = 0;
            ItemCount = 0;
            ActiveMonth = HouseOrder[1];
            TextBlock label;
            string sql = "";

            rowIndex = 0;
            // rowIndex is a class field and counts houses 0 to 11, while currentHouse, currentSign
            // and ActiveMonth carry the 1-to-12 numbers for the same pass.
            while (rowIndex < 12) {
                MatchCount = 0;
                // MatchCount is how many body columns hold this house. If HouseSigns[3] and
                // HouseSigns[7] both equal currentHouse, it is 2 and the layout "Population2" is
                // wanted. Codes from 70 to 80 and above 82 skip counting and use a fixed 2.
                if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82) {
                    if (ChartCode == 62) {
                        ColumnIndex = 1;
                        while (ColumnIndex <= BodyCount) {
                            if (HouseSigns[ColumnIndex] == currentHouse) {
                                MatchCount++;
                            }
                            ColumnIndex = ColumnIndex + 1;
                        }
                    } else if (ChartMode == 2 || ChartMode == 3) {
                        // Modes 2 and 3 also count column 0, which matches the drawing loop
                        // further down that starts at column 0.
                        ColumnIndex = 0;
                        while (ColumnIndex <= BodyCount) {
                            if (HouseSigns[ColumnIndex] == currentHouse) {
                                MatchCount++;
                            }
                            ColumnIndex = ColumnIndex + 1;
                        }
                    } else {
                        ColumnIndex = 1;
                        while (ColumnIndex <= BodyCount) {
                            if (HouseSigns[ColumnIndex] == currentSign) {
                                MatchCount++;
                            }
                            ColumnIndex = ColumnIndex + 1;
                        }
                    }
                } else {
                    MatchCount = 2;
                }

                ColumnIndex = 0;
                Run run;
                int populationOffset;
                Run itemRun;
                int populationNo;
                TextBlock startLabel;
                if (ChartMode == 1 || ChartMode == 4 || ChartMode == 5) {
                    // The sign name takes a row of its own, so one extra layout row is needed.
                    // With two bodies the query asks for "Population3", where row 0 places the
                    // sign and rows 1 and 2 place the bodies.
                    MatchCount = MatchCount + 1;
                    while (true) {
                        // When no layout exists for the wanted count, the next larger number is
                        // tried: if Population3 has no rows, Population4 is queried. The loop
                        // exits only once a query returns rows, and ColumnIndex serves as the
                        // step.
                        sql = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + packName + "'" + " and HouseNo like 'House" + (rowIndex + 1) + "' and Population like 'Population" + (MatchCount + ColumnIndex) + "' and LanguageCode=" + LanguageCode + " order by PopulationNo";
                        table = DBModule.GetDataTable(sql, "ChartMaster", false);
                        if (table.Rows.Count != 0) {
                            break;
                        }

                        ColumnIndex = ColumnIndex + 1;
                    }

                    measureText = SignNames[currentSign - 1];
                    // Sizes come from the row's FontSize. With FontSize 12, Padding 2 and scale
                    // 0.8, fontScale is 0.96 and FontSizeValue is Convert.ToInt32(11.2) = 11. A
                    // nonzero LayoutVariant then gives (int)(11 - 3.2) = 7, so the first step
                    // rounds and the second truncates.
                    fontScale = Convert.ToDouble(table.Rows[0]["FontSize"]) / 10.0 * scale;
                    symbolSize = (Convert.ToInt32(table.Rows[0]["FontSize"]) + Padding) * scale;
                    FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[0]["FontSize"]) + Padding) * scale);
                    if (LayoutVariant != 0) {
                        FontSizeValue = (int)(FontSizeValue - 4 * scale);
                    }

                    // AlignTextPosition gets the scaled X plus offsetX, the row's Align text,
                    // fontScale and the character count of measureText, so the same row can give a
                    // different x for a longer name.
                    x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[0]["X"]) * scaleX + offsetX, table.Rows[0]["Align"].ToString(), fontScale, measureText.Length));
                    // y is lifted by 5 * fontScale before scaling by scaleY, so larger text moves
                    // higher. With Y 100, fontScale 1, offsetY 0 and scaleY 1, y is 95.
                    y = Convert.ToInt32((Convert.ToInt32(table.Rows[0]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                    LabelPositions[rowIndex, 0] = x;
                    LabelPositions[rowIndex, 1] = y;
                    label = new TextBlock();
                    // Sign labels carry Uid "tx" plus the house index, and body labels in the same
                    // house carry the bare index, so the two kinds share a number and differ by
                    // the prefix.
                    label.Uid = "tx" + rowIndex;
                    label.Text = SignNames[currentSign - 1];
                    label.TextAlignment = TextAlignment.Center;
                    // currentSign indexes SignNames and ThemeColorsB minus one, so it has to be 1
                    // to 12 on this path.
                    label.Foreground = new SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                    label.FontFamily = Metrics.ThemeFontFamily21;
                    label.FontSize = FontSizeValue;
                    Canvas.SetLeft(label, x);
                    Canvas.SetTop(label, y);
                    popCanvas.Children.Add(label);
                    if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82) {
                        // ColumnOffset is raised before each row is read, so bodies start at
                        // layout row 1 and row 0 stays with the sign. The n-th matching body takes
                        // row n.
                        ColumnOffset = 0;
                        ColumnIndex = 1;
                        while (ColumnIndex <= BodyCount) {
                            if (HouseSigns[ColumnIndex] == currentHouse) {
                                ColumnOffset = ColumnOffset + 1;
                                // AltLabels is read one position lower (ColumnIndex - 1), while
                                // AlternateLabels uses the same index as Labels.
                                if (ChartCode == 81) {
                                    Labels[ColumnIndex] = AltLabels[ColumnIndex - 1];
                                } else if (ChartCode == 82) {
                                    Labels[ColumnIndex] = AlternateLabels[ColumnIndex];
                                }

                                text = "";
                                // Only ChartCode 65 adds a polarity mark. GetAspectType 0 gives "-",
                                // 2 gives "+", and any other value gives no mark.
                                if (ChartCode == 65) {
                                    SignIndex = GetAspectType(ColumnIndex);
                                    if (SignIndex == 0) {
                                        text = text + "-";
                                    } else if (SignIndex == 2) {
                                        text = text + "+";
                                    }
                                }

                                measureText = Labels[ColumnIndex];
                                fontScale = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10.0 * scale;
                                symbolSize = (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale;
                                FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale);
                                if (LayoutVariant != 0) {
                                    FontSizeValue = (int)(FontSizeValue - 4 * scale);
                                }

                                x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + offsetX, table.Rows[ColumnOffset]["Align"].ToString(), fontScale, measureText.Length));
                                y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                                // Positions are stored by body column, not by house, so a later
                                // caller can find where each body's label was drawn.
                                ItemPositions[ColumnIndex, 0] = x;
                                ItemPositions[ColumnIndex, 1] = y;
                                label = new TextBlock();
                                label.Uid = rowIndex.ToString();
                                // Each body label is two runs: an optional polarity mark 3 points
                                // below FontSizeValue and centred on the baseline, followed by the
                                // body label at symbolSize in the second theme font.
                                run = new Run(text);
                                run.FontSize = FontSizeValue - 3;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = Metrics.ThemeFontFamily21;
                                label.Inlines.Add(run);
                                run = new Run(Labels[ColumnIndex]);
                                run.FontSize = symbolSize;
                                run.FontFamily = Metrics.ThemeFontFamily10;
                                label.Inlines.Add(run);
                                label.TextAlignment = TextAlignment.Center;
                                label.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                                Canvas.SetLeft(label, x);
                                Canvas.SetTop(label, y);
                                popCanvas.Children.Add(label);
                            }

                            ColumnIndex = ColumnIndex + 1;
                        }
                    }
                } else {
                    ColumnIndex = 0;
                    if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82) {
                        // On this path no sign name is drawn, so layout rows start at row 0.
                        ColumnOffset = 0;
                        if (ChartCode == 62) {
                            ColumnIndex2 = 1;
                            // For code 62, each HouseOrder entry (1 to 12) equal to ActiveMonth
                            // adds one to the body count, so the layout makes room for month
                            // labels as well as bodies.
                            while (ColumnIndex2 <= 12) {
                                if (ActiveMonth == HouseOrder[ColumnIndex2]) {
                                    MatchCount = MatchCount + 1;
                                }

                                ColumnIndex2 = ColumnIndex2 + 1;
                            }

                            while (true) {
                                // This layout is looked up by ActiveMonth rather than by the
                                // current house, and the same step-up search as above applies.
                                sql = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + packName + "'" + " and HouseNo like 'House" + ActiveMonth + "' and Population like 'Population" + (MatchCount + ColumnIndex) + "' and LanguageCode=" + LanguageCode + " order by PopulationNo";
                                table = DBModule.GetDataTable(sql, "ChartMaster", false);
                                if (table.Rows.Count != 0) {
                                    break;
                                }

                                ColumnIndex = ColumnIndex + 1;
                            }

                            ColumnIndex2 = 1;
                            while (ColumnIndex2 <= 12) {
                                if (ActiveMonth == HouseOrder[ColumnIndex2]) {
                                    ItemCount = ItemCount + 1;
                                    if (ChartStyle == 0 || ChartStyle == 5 || ChartStyle == 6) {
                                        text = AspectLabels[ColumnIndex2 - 1];
                                    } else {
                                        text = AspectLabels[ColumnIndex2 - 1];
                                    }

                                    measureText = text;
                                    fontScale = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10.0 * scale;
                                    symbolSize = (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale;
                                    FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale);
                                    if (LayoutVariant != 0) {
                                        FontSizeValue = (int)(FontSizeValue - 4 * scale);
                                    }

                                    x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + offsetX, table.Rows[ColumnOffset]["Align"].ToString(), fontScale, measureText.Length));
                                    y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                                    LabelPositions[rowIndex, 0] = x;
                                    LabelPositions[rowIndex, 1] = y;
                                    label = new TextBlock();
                                    label.Uid = "tx" + rowIndex;
                                    label.Text = text;
                                    label.TextAlignment = TextAlignment.Center;
                                    label.Foreground = new SolidColorBrush(Palette.ThemeColorsA[currentSign - 1]);
                                    label.FontFamily = Metrics.ThemeFontFamily21;
                                    label.FontSize = FontSizeValue;
                                    Canvas.SetLeft(label, x);
                                    Canvas.SetTop(label, y);
                                    popCanvas.Children.Add(label);
                                    // ColumnOffset is not reset before the body query below. Body
                                    // rows in that second table therefore start after the month
                                    // labels: with two months drawn, the first body uses row 2.
                                    ColumnOffset = ColumnOffset + 1;
                                }

                                ColumnIndex2 = ColumnIndex2 + 1;
                            }
                        }

                        populationOffset = 0;
                        while (true) {
                            // Bodies in the current house take their layout from "House" plus
                            // currentHouse, searched upward from MatchCount.
                            sql = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + packName + "'" + " and HouseNo like 'House" + currentHouse + "' and Population like 'Population" + (MatchCount + populationOffset) + "' and LanguageCode=" + LanguageCode + " order by PopulationNo";
                            table = DBModule.GetDataTable(sql, "ChartMaster", false);
                            if (table.Rows.Count != 0) {
                                break;
                            }

                            populationOffset = populationOffset + 1;
                        }

                        ColumnIndex = 0;
                        while (ColumnIndex <= BodyCount) {
                            // Code 62 skips column 0, in line with its count above that starts at
                            // column 1.
                            if (ChartCode == 62 && ColumnIndex == 0) {
                                ColumnIndex = ColumnIndex + 1;
                            }

                            if (HouseSigns[ColumnIndex] == currentHouse) {
                                // Column 0 keeps its default label, because the alternate arrays
                                // are only applied for columns 1 and up.
                                if (ChartCode == 81 && ColumnIndex != 0) {
                                    Labels[ColumnIndex] = AltLabels[ColumnIndex - 1];
                                } else if (ChartCode == 82 && ColumnIndex != 0) {
                                    Labels[ColumnIndex] = AlternateLabels[ColumnIndex];
                                }

                                text = "";
                                if (ChartCode == 65) {
                                    SignIndex = GetAspectType(ColumnIndex);
                                    if (SignIndex == 0) {
                                        text = text + "-";
                                    } else if (SignIndex == 2) {
                                        text = text + "+";
                                    }
                                }

                                measureText = Labels[ColumnIndex];
                                fontScale = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10.0 * scale;
                                symbolSize = (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale;
                                FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale);
                                if (LayoutVariant != 0) {
                                    FontSizeValue = (int)(FontSizeValue - 4 * scale);
                                }

                                x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + offsetX, table.Rows[ColumnOffset]["Align"].ToString(), fontScale, measureText.Length));
                                y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                                ItemPositions[ColumnIndex, 0] = x;
                                ItemPositions[ColumnIndex, 1] = y;
                                label = new TextBlock();
                                label.Uid = rowIndex.ToString();
                                itemRun = new Run(text);
                                itemRun.FontSize = FontSizeValue - 3;
                                itemRun.BaselineAlignment = BaselineAlignment.Center;
                                itemRun.FontFamily = Metrics.ThemeFontFamily21;
                                label.Inlines.Add(itemRun);
                                itemRun = new Run(Labels[ColumnIndex]);
                                itemRun.FontSize = symbolSize;
                                itemRun.FontFamily = Metrics.ThemeFontFamily10;
                                label.Inlines.Add(itemRun);
                                label.TextAlignment = TextAlignment.Center;
                                label.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                                Canvas.SetLeft(label, x);
                                Canvas.SetTop(label, y);
                                popCanvas.Children.Add(label);
                                ColumnOffset = ColumnOffset + 1;
                            }

                            ColumnIndex = ColumnIndex + 1;
                        }
                    } else {
                        // SignIndex here is a house number wrapped into 1 to 12. With
                        // HouseSigns[0] at 10 and rowIndex 4, 14 becomes 2.
                        SignIndex = HouseSigns[0] + rowIndex;
                        if (SignIndex > 12) {
                            SignIndex = SignIndex - 12;
                        }
                        // The population search starts at 2.
                        populationNo = 2;
                        while (true) {
                            sql = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + packName + "'" + " and HouseNo like 'House" + SignIndex + "' and Population like 'Population" + populationNo + "' and LanguageCode=" + LanguageCode + " order by PopulationNo";
                            table = DBModule.GetDataTable(sql, "ChartMaster", false);
                            if (table.Rows.Count != 0) {
                                break;
                            }

                            populationNo = populationNo + 1;
                        }

                        ColumnOffset = 0;

                        // This holds only when rowIndex is 0, because a nonzero rowIndex below 12
                        // can never bring the sum back to HouseSigns[0]. That first house gets
                        // DefaultLabels[0] from row 0, which moves its number to row 1.
                        if (SignIndex == HouseSigns[0]) {
                            text = DefaultLabels[0];
                            measureText = text;
                            fontScale = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10.0 * scale;
                            symbolSize = (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale;
                            FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale);
                            if (LayoutVariant != 0) {
                                FontSizeValue = (int)(FontSizeValue - 4 * scale);
                            }

                            x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + offsetX, table.Rows[ColumnOffset]["Align"].ToString(), fontScale, measureText.Length));
                            y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                            // ColumnIndex is still 0 on this path, so both labels of this branch
                            // write ItemPositions slot 0, and the later write is the one kept.
                            ItemPositions[ColumnIndex, 0] = x;
                            ItemPositions[ColumnIndex, 1] = y;
                            startLabel = new TextBlock();
                            startLabel.Uid = rowIndex.ToString();
                            startLabel.Text = text;
                            startLabel.FontFamily = Metrics.ThemeFontFamily10;
                            startLabel.FontSize = symbolSize;
                            startLabel.TextAlignment = TextAlignment.Center;
                            startLabel.Foreground = new SolidColorBrush(Palette.ThemeColorsA[0]);
                            Canvas.SetLeft(startLabel, x);
                            Canvas.SetTop(startLabel, y);
                            popCanvas.Children.Add(startLabel);
                            ColumnOffset = ColumnOffset + 1;
                        }

                        // The house's entry in HouseSigns is drawn in bold as a number and
                        // coloured by ThemeColorsA at the house number, so HouseSigns needs
                        // entries up to index 12.
                        text = HouseSigns[SignIndex].ToString();
                        measureText = text;
                        fontScale = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10.0 * scale;
                        symbolSize = (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale;
                        FontSizeValue = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + Padding) * scale);
                        if (LayoutVariant != 0) {
                            FontSizeValue = (int)(FontSizeValue - 4 * scale);
                        }

                        x = Convert.ToInt32(AppSettings.AlignTextPosition(Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + offsetX, table.Rows[ColumnOffset]["Align"].ToString(), fontScale, measureText.Length));
                        y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5.0 * fontScale) * scaleY + offsetY);
                        ItemPositions[ColumnIndex, 0] = x;
                        ItemPositions[ColumnIndex, 1] = y;
                        label = new TextBlock();
                        label.Uid = rowIndex.ToString();
                        label.Text = text;
                        label.FontWeight = FontWeights.Bold;
                        label.FontFamily = Metrics.ThemeFontFamily10;
                        label.FontSize = symbolSize;
                        label.TextAlignment = TextAlignment.Center;
                        label.Foreground = new SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                        Canvas.SetLeft(label, x);
                        Canvas.SetTop(label, y);
                        popCanvas.Children.Add(label);
                        ColumnOffset = ColumnOffset + 1;
                    }
                }

                // The house and the month each step forward by one and wrap from 12 back to 1, so
                // after house 12 comes house 1.
                currentHouse = currentHouse + 1;
                if (currentHouse > 12) {
                    currentHouse = currentHouse - 12;
                }

                ActiveMonth = ActiveMonth + 1;
                if (ActiveMonth > 12) {
                    ActiveMonth = ActiveMonth - 12;
                }

                // For code 62 the next sign is read ahead from HouseOrder[rowIndex + 2]. At
                // rowIndex 0 that is HouseOrder[2], and past the array's end currentSign becomes
                // 0.
                if (ChartCode == 62) {
                    if (rowIndex + 2 < HouseOrder.Length) {
                        currentSign = HouseOrder[rowIndex + 2];
                    } else {
                        currentSign = 0;
                    }
                } else {
                    currentSign = currentHouse;
                }

                rowIndex++;
            }

            // The finished canvas is added to ChartCanvas once, after all twelve houses. Each call
            // adds one more canvas, and nothing in this method removes earlier ones.
            ChartCanvas.Children.Add(popCanvas);
        }
    }
}
