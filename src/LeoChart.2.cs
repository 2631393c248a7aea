/*
 * Lays out an astrological chart on ChartCanvas as positioned TextBlocks: sign labels and body
 * labels placed from per-format coordinate tables, for five formats picked by ChartSelector.
 * HouseSigns is the central shared array: entry 0 is a starting sign that gets rotated, and
 * entries 1 and up give the sign each body sits in. HouseOrder drives the sign sequence for chart
 * code 62. ShiftChart rotates either HouseOrder (then redraws through DrawChart) or HouseSigns[0].
 * The getters and setters store codes, styles, language and padding in fields that the drawing
 * methods read. ApplyLanguage has to run before drawing, because it fills Resources, Metrics and
 * the name arrays that both DrawChart and RenderChartLayout index into.
 */
using LeoCalc;
using System;
using System.Data;
using System.Printing;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Resources;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : UserControl
	{
        #region Rotate
        /// <summary>
        /// Produces a mixed reading from two sets. HouseSigns[0] comes from the active set, while
        /// HouseSigns[1..], PlanetSigns and HouseOrder come from TransitChartSet. When the method
        /// returns, GlobalFunction.ActiveSet is left pointing at TransitChartSet rather than the
        /// original set.
        /// </summary>
        public void CopyActiveSet()
        {
            SetClass objCopy = new SetClass();
            ChartCode = 0;
            LeoCalc.LeoChart objC = new LeoCalc.LeoChart();
            // This first reading must happen while ActiveSet is still the original set; only its
            // HouseSigns[0] survives, since the later reading overwrites PlanetSigns and
            // HouseOrder.
            objC.ShowChart(ChartCode, out HouseSigns, out PlanetSigns, out HouseOrder);
            // The four Copy calls take the original set by ref and must run before ActiveSet is
            // reassigned below; objCopy.PlanetDegree[0] is read back afterwards.
            objCopy.CopyInputVars(ref LeoCalc.GlobalFunction.ActiveSet);
            objCopy.CopyAstroOptions(ref LeoCalc.GlobalFunction.ActiveSet);
            objCopy.CopyCalculations(ref LeoCalc.GlobalFunction.ActiveSet);
            objCopy.CopyHoraryData(ref LeoCalc.GlobalFunction.ActiveSet);
            LeoCalc.GlobalFunction.ActiveSet = null;

            LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.TransitChartSet;

            LeoCalc.Astronomy objAst = new LeoCalc.Astronomy();
            LeoCalc.GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
            objAst.SetAstroData();
            byte[] bytReversePD;
            // The transit reading goes into a local array so that it does not replace HouseSigns,
            // whose entry 0 must keep the first reading.
            objC.ShowChart(ChartCode, out bytReversePD, out PlanetSigns, out HouseOrder);
            // Index 0 of the transit set's PlanetDegree takes the value held by objCopy, so that
            // entry follows the first set rather than the transit calculation.
            LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[0] = objCopy.PlanetDegree[0];

            // Starting at 1 preserves HouseSigns[0]; HouseSigns must be at least as long as
            // bytReversePD or this loop throws.
            for (byte bytI = 1; bytI < bytReversePD.Length; bytI++)
			{
                HouseSigns[bytI] = bytReversePD[bytI];
			}
        }

        /// <summary>
        /// chartSize is the number of signs ShiftChart moves by; the arithmetic there wraps only
        /// once and sizes a byte array from it, so it needs to lie between 0 and 12.
        /// </summary>
        public Int32 GetChartSize()
        {
            return chartSize;
        }
        public void SetChartSize(Int32 inRot)
        {
            chartSize = inRot;
        }

        /// <summary>
        /// Advances the chart by chartSize signs. For chart code 62 it rotates HouseOrder and
        /// redraws through DrawChart. For any other code it only moves HouseSigns[0] and draws
        /// nothing itself.
        /// </summary>
        public void ShiftChart() // NEXT
        {
            // transitShifted is cleared first and set again only after a transit redraw;
            // SetChartCode reads it to decide whether ApplyChartPackage runs.
            transitShifted = false;
            Int32 inSign = 0;

            // Code 100 becomes 0, 101 becomes 62 and 102 becomes 61; any other code passes through
            // unchanged.
            if (ChartCode == 100)
            {
                ChartCode = 0;
            }
            else //Transit
            {
                if (ChartCode == 101)
                    ChartCode = 62;
                else if (ChartCode == 102)
                    ChartCode = 61;
            }
            
            LeoCalc.LeoChart objC = new LeoCalc.LeoChart();
            // The 13-byte array is replaced by the out argument, and varshPhal goes in by ref, so
            // ShowChart can change the stored object.
            byte[] bytBirthData = new byte[13];
            objC.ShowChart(ChartCode, out HouseSigns, out PlanetSigns, out bytBirthData, ref varshPhal);
            if (ChartCode == 62) // Transit
            {
                // HouseOrder now refers to the array ShowChart returned, and the rotation below
                // edits it in place; index 0 is never touched.
                HouseOrder = bytBirthData;
                // The new starting sign wraps once past 12: HouseOrder[1] = 10 with chartSize = 4
                // gives 14, which becomes 2.
                inSign = HouseOrder[1] + chartSize;
                if (inSign > 12)
                    inSign -= 12;

                // Rotates HouseOrder[1..12] left by chartSize. With chartSize 3, a1..a12 becomes
                // a4..a12, a1, a2, a3: the first three are saved, the rest slide down, and the
                // saved ones are appended. With chartSize 0, nothing changes.
                byte[] bytShift = new byte[chartSize];
                int j;
                for (j = 0 ; j < chartSize; j++)
                    bytShift[j] = HouseOrder[j + 1];

                int k = 1;
                for (int i = chartSize + 1; i < 13; i++)
                {
                    HouseOrder[k] = HouseOrder[i];
                    k += 1;
                }

                foreach (byte b in bytShift)
                {
                    HouseOrder[k] = b;
                    k += 1;

                }

                DrawChart(inSign);
                transitShifted = true;
            }
            else
            {
                // Example: HouseSigns[0] = 11 with chartSize 3 gives 14, stored as 2;
                // Convert.ToByte throws if the sum falls outside the byte range.
                inSign = HouseSigns[0] + chartSize;
                if (inSign > 12)
                    inSign -= 12;

                HouseSigns[0] = Convert.ToByte(inSign);
            }
        }
        /// <summary>
        /// Clears and redraws the chart with inAsc as the house placed in the first layout slot. It
        /// reads margins from the database, derives two font sizes from the scale, then walks
        /// twelve rows, placing one sign label (formats 1, 4 and 5 only) and the body labels for
        /// each row.
        /// </summary>
        private void DrawChart(Int32 inAsc)
        {
            ClearChart();
            CalculateScale();

            String strS;
            Int32 X = 0;
            Int32 Y = 0;
            // Both position arrays are rebuilt on every draw. ItemPositions is indexed by body
            // number and LabelPositions by row, so entries for bodies not drawn stay 0.
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];
            // This draw uses a 150 by 120 base with offsets 5 and 20, unlike the 250 by 250 base
            // with no offset in RenderChartLayout.
            ClipX = 5;
            ClipY = 20;
            BaseWidth = 150;
            BaseHeight = 120;

            // Only the first row with active=1 is used; the table must return at least one row, or
            // Rows[0] throws.
            DataTable objDataTable = new DataTable();
            String s = "select * from chartstyle where active=1";
            objDataTable = DBModule.GetDataTable(s, "LeoMaster", true);

            // Each format column holds "left,top,right,bottom" as integers. For "10,20,140,110"
            // with widthScale 2 and heightScale 1.5, the margins become 20, 30, 280 and 165. A
            // ChartSelector outside 1–5 leaves the margins from the previous draw.
            if (ChartSelector == 1) // North Indian Format
            {
                MarginLeft = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["N"].ToString().Split(',')[0]) * widthScale));
                MarginTop = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["N"].ToString().Split(',')[1]) * heightScale));
                MarginRight = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["N"].ToString().Split(',')[2]) * widthScale));
                MarginBottom = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["N"].ToString().Split(',')[3]) * heightScale));
            }
            else if (ChartSelector == 2) // South Indian Format
            {
                MarginLeft = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["S"].ToString().Split(',')[0]) * widthScale));
                MarginTop = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["S"].ToString().Split(',')[1]) * heightScale));
                MarginRight = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["S"].ToString().Split(',')[2]) * widthScale));
                MarginBottom = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["S"].ToString().Split(',')[3]) * heightScale));
            }
            else if (ChartSelector == 3) // Bengali Format
            {
                MarginLeft = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["B"].ToString().Split(',')[0]) * widthScale));
                MarginTop = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["B"].ToString().Split(',')[1]) * heightScale));
                MarginRight = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["B"].ToString().Split(',')[2]) * widthScale));
                MarginBottom = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["B"].ToString().Split(',')[3]) * heightScale));
            }
            else if (ChartSelector == 4) // Oriya Format
            {
                MarginLeft = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["O"].ToString().Split(',')[0]) * widthScale));
                MarginTop = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["O"].ToString().Split(',')[1]) * heightScale));
                MarginRight = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["O"].ToString().Split(',')[2]) * widthScale));
                MarginBottom = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["O"].ToString().Split(',')[3]) * heightScale));
            }
            else if (ChartSelector == 5) // Western Format
            {
                MarginLeft = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["W"].ToString().Split(',')[0]) * widthScale));
                MarginTop = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["W"].ToString().Split(',')[1]) * heightScale));
                MarginRight = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["W"].ToString().Split(',')[2]) * widthScale));
                MarginBottom = Convert.ToSingle((Convert.ToInt32(objDataTable.Rows[0]["W"].ToString().Split(',')[3]) * heightScale));
            }

            // BodyCount limits which bodies get labels, but the counting loops below still scan
            // entries 1 to 12, so tier choice can include bodies that are never drawn.
            if (GlobalFunction.OptUNP == true)
                BodyCount = 12;
            else
                BodyCount = 9;

            // Labels is rebuilt from DefaultLabels on each draw, so an earlier override of entry
            // 10 does not carry over when the package type changes.
            for (rowIndex = 0; rowIndex < 13; rowIndex++)
            {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }

            if (GlobalFunction.gPackageType == 3)
            {
                // Only the first string of the expanded resource is used as the label for body 10.
                AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
                Labels[10] = AstroMonthName;
            }
            else
                Labels[10] = DefaultLabels[10];

            ChartMode = ChartSelector;

            // The larger scale is clamped to 1–2.2: widthScale 1.8 with heightScale 2.5 gives 2.5,
            // which is cut to 2.2.
            Double dblFlt = widthScale;
            if (heightScale > widthScale)
                dblFlt = heightScale;

            if (dblFlt < 1)
                dblFlt = 1;
            else if (dblFlt > 2.2)
                dblFlt = 2.2;

            // Example with ThemeFontSize10 = 12, Padding = 2, LayoutVariant = 1 and dblFlt = 1.5:
            // FontSizeValue is (12 − 3 + 2) × 1.5 = 16.5, truncated to 16, while inFS2 is (12 + 2)
            // × 1.5 = 21.
            Double inFS2 = Metrics.ThemeFontSize10 + Padding;
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            if (LayoutVariant == 0 || LayoutVariant == 11)
            {
                FontSizeValue = (int)Metrics.ThemeFontSize10;
            }
            else
            {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 3);
            }

            FontSizeValue = FontSizeValue + Padding;
            FontSizeValue = (int)(FontSizeValue * dblFlt);
            inFS2 = (int)(inFS2 * dblFlt);
            // Row 0's sign label always comes from HouseOrder[1], whatever the chart code; later
            // rows follow currentHouse unless the code is 62.
            currentSign = HouseOrder[1];

            currentHouse = inAsc;
            ColumnOffset = 0;
            // ItemCount is reset once per draw, not per row, so it counts transit entries across
            // the whole chart.
            ItemCount = 0;
            ActiveMonth = HouseOrder[1];

            // In formats 1, 4 and 5, rowIndex picks a fixed slot in the coordinate tables while
            // currentHouse advances from inAsc. In formats 2 and 3, the table row is chosen by
            // sign (currentHouse − 1 or ActiveMonth − 1).
            for (rowIndex = 0; rowIndex < 12; rowIndex++)
            {
                MatchCount = 0;
                // Row 0 in formats 1, 4 and 5 reserves one extra slot in its cell before bodies
                // are counted.
                if ((rowIndex == 0) & ((ChartMode == 1) | (ChartMode == 4) | (ChartMode == 5)))
                {
                    MatchCount = 1;
                }

                for (ColumnIndex = 1; ColumnIndex <= 12; ColumnIndex++)
                {
                    if (HouseSigns[ColumnIndex] == currentHouse)
                    {
                        MatchCount++;
                    }
                }

                ColumnIndex = 0;
                // MatchCount gains one more for the sign label, then selects a table tier. In
                // format 1, row 0 with three bodies gives 1 + 3 + 1 = 5, so PositionsMedium is
                // used.
                if ((ChartMode == 1) | (ChartMode == 4) | (ChartMode == 5))
                {
                    MatchCount = MatchCount + 1;
                    switch (ChartMode)
                    {
                        // Format 1 tiers: up to 3 uses Small, up to 5 Medium, up to 7 Large,
                        // otherwise XLarge. Formats 4 and 5 switch tables above 6.
                        case 1:
                            if (MatchCount <= 3)
                            {
                                X = ToCanvasX(PositionsSmall[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(PositionsSmall[rowIndex, ColumnIndex + 1]);
                            }
                            else if (MatchCount <= 5)
                            {
                                X = ToCanvasX(PositionsMedium[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(PositionsMedium[rowIndex, ColumnIndex + 1]);
                            }
                            else if (MatchCount <= 7)
                            {
                                X = ToCanvasX(PositionsLarge[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(PositionsLarge[rowIndex, ColumnIndex + 1]);
                            }
                            else
                            {
                                X = ToCanvasX(PositionsXLarge[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(PositionsXLarge[rowIndex, ColumnIndex + 1]);
                            }
                            break;
                        case 4:
                            if (MatchCount <= 6)
                            {
                                X = ToCanvasX(RingPositionsA[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(RingPositionsA[rowIndex, ColumnIndex + 1]);
                            }
                            else
                            {
                                X = ToCanvasX(RingPositionsB[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(RingPositionsB[rowIndex, ColumnIndex + 1]);
                            }
                            break;
                        case 5:
                            if (MatchCount <= 6)
                            {
                                X = ToCanvasX(ScreenPositionsA[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(ScreenPositionsA[rowIndex, ColumnIndex + 1]);
                            }
                            else
                            {
                                X = ToCanvasX(ScreenPositionsB[rowIndex, ColumnIndex]);
                                Y = ToCanvasY(ScreenPositionsB[rowIndex, ColumnIndex + 1]);
                            }
                            break;
                    }
                    LabelPositions[rowIndex, 0] = X;
                    LabelPositions[rowIndex, 1] = Y;

                    TextBlock objTB = new TextBlock();
                    objTB.Uid = "tx" + rowIndex;
                    // SignNames holds the strings "1" to "15", so the sign label shows the sign
                    // number; currentSign must be between 1 and 12 here.
                    objTB.Text = SignNames[currentSign - 1];
                    objTB.TextAlignment = TextAlignment.Center;
                    objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                    objTB.FontFamily = Metrics.ThemeFontFamily21;
                    objTB.FontSize = FontSizeValue;
                    Canvas.SetLeft(objTB, X);
                    Canvas.SetTop(objTB, Y);
                    ChartCanvas.Children.Add(objTB);

                    ColumnOffset = 0;

                    // Each matching body advances ColumnOffset by 2, so the first body uses table
                    // columns 2 and 3, leaving 0 and 1 for the sign label.
                    for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++)
                    {
                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            ColumnOffset = ColumnOffset + 2;
                            strS = "";
                            strS = strS + Labels[ColumnIndex];
                            switch (ChartMode)
                            {
                                case 1:
                                    if (MatchCount <= 3)
                                    {
                                        X = ToCanvasX(PositionsSmall[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(PositionsSmall[rowIndex, ColumnOffset + 1]);
                                    }
                                    else if (MatchCount <= 5)
                                    {
                                        X = ToCanvasX(PositionsMedium[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(PositionsMedium[rowIndex, ColumnOffset + 1]);
                                    }
                                    else if (MatchCount <= 7)
                                    {
                                        X = ToCanvasX(PositionsLarge[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(PositionsLarge[rowIndex, ColumnOffset + 1]);
                                    }
                                    else if (ColumnOffset < 18)
                                    {
                                        X = ToCanvasX(PositionsXLarge[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(PositionsXLarge[rowIndex, ColumnOffset + 1]);
                                    }
                                    break;
                                case 4:
                                    if (MatchCount <= 6)
                                    {
                                        X = ToCanvasX(RingPositionsA[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(RingPositionsA[rowIndex, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        X = ToCanvasX(RingPositionsB[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(RingPositionsB[rowIndex, ColumnOffset + 1]);
                                    }
                                    break;
                                case 5:
                                    if (MatchCount <= 6)
                                    {
                                        X = ToCanvasX(ScreenPositionsA[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(ScreenPositionsA[rowIndex, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        X = ToCanvasX(ScreenPositionsB[rowIndex, ColumnOffset]);
                                        Y = ToCanvasY(ScreenPositionsB[rowIndex, ColumnOffset + 1]);
                                    }
                                    break;
                            }
                            ItemPositions[ColumnIndex, 0] = X;
                            ItemPositions[ColumnIndex, 1] = Y;

                            objTB = new TextBlock();
                            objTB.Uid = rowIndex.ToString();
                            objTB.Text = strS;
                            objTB.Uid = rowIndex.ToString();
                            objTB.FontFamily = Metrics.ThemeFontFamily10;
                            objTB.FontSize = inFS2;
                            objTB.TextAlignment = TextAlignment.Center;
                            // Body labels are coloured by body number; sign labels above use
                            // ThemeColorsB by sign number.
                            objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                            Canvas.SetLeft(objTB, X);
                            Canvas.SetTop(objTB, Y);
                            ChartCanvas.Children.Add(objTB);
                        }
                    }
                }
                else // Other Formats
                {
                    // Formats 2, 3 and any other selector draw no sign-name text in this branch;
                    // their coordinate rows are chosen by sign, not by slot.
                    ColumnOffset = 0;
                    // For code 62, the entries of HouseOrder equal to ActiveMonth are added on top
                    // of the bodies already counted for currentHouse, and both kinds share one
                    // cell.
                    if (ChartCode == 62) // Transit Chart
                    {
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                            {
                                MatchCount++;
                            }
                        }

                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                            {
                                // Because ItemCount runs across rows, the n-th matching HouseOrder
                                // entry in the whole chart gets AspectLabels[n − 1]; AspectLabels
                                // needs as many entries as there are matches, at most 12.
                                ItemCount = ItemCount + 1;

                                if (ChartStyle == 0 || ChartStyle == 5 || ChartStyle == 6)
                                {
                                    strS = AspectLabels[(ItemCount - 1)];
                                }
                                else
                                {
                                    strS = AspectLabels[(ItemCount - 1)];
                                }

                                // Format 2 switches to the B table at 6 entries, while format 3
                                // switches only above 6.
                                if (ChartMode == 2)
                                {
                                    if (MatchCount < 6)
                                    {
                                        X = ToCanvasX(PositionsOuterA[ActiveMonth - 1, ColumnOffset]);
                                        Y = ToCanvasY(PositionsOuterA[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        X = ToCanvasX(PositionsOuterB[ActiveMonth - 1, ColumnOffset]);
                                        Y = ToCanvasY(PositionsOuterB[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                }

                                if (ChartMode == 3)
                                {
                                    if (MatchCount <= 6)
                                    {
                                        X = ToCanvasX(PositionsInnerA[ActiveMonth - 1, ColumnOffset]);
                                        Y = ToCanvasY(PositionsInnerA[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        X = ToCanvasX(PositionsInnerB[ActiveMonth - 1, ColumnOffset]);
                                        Y = ToCanvasY(PositionsInnerB[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                }

                                TextBlock objTB = new TextBlock();
                                objTB.Uid = rowIndex.ToString();
                                objTB.Text = strS;
                                objTB.FontFamily = Metrics.ThemeFontFamily10;
                                objTB.FontSize = inFS2;
                                objTB.TextAlignment = TextAlignment.Center;
                                objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[currentSign - 1]);
                                Canvas.SetLeft(objTB, X);
                                Canvas.SetTop(objTB, Y);
                                ChartCanvas.Children.Add(objTB);
                                // ColumnOffset carries on into the body loop below, so body labels
                                // take the slots after the transit labels in the same cell.
                                ColumnOffset += 2;
                            }
                        }
                    }

                    // Starting at 0 draws Labels[0] for HouseSigns[0] in its house on non-transit
                    // charts; code 62 skips index 0.
                    for (ColumnIndex = 0; ColumnIndex <= BodyCount; ColumnIndex++)
                    {
                        if (ChartCode == 62 && ColumnIndex == 0)
                            ColumnIndex += 1;

                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            strS = "";
                            strS = strS + Labels[ColumnIndex];

                            if (ChartMode == 2)
                            {
                                if (MatchCount < 6)
                                {
                                    X = ToCanvasX(PositionsOuterA[currentHouse - 1, ColumnOffset]);
                                    Y = ToCanvasY(PositionsOuterA[currentHouse - 1, ColumnOffset + 1]);
                                }
                                else
                                {
                                    X = ToCanvasX(PositionsOuterB[currentHouse - 1, ColumnOffset]);
                                    Y = ToCanvasY(PositionsOuterB[currentHouse - 1, ColumnOffset + 1]);
                                }
                            }

                            if (ChartMode == 3)
                            {
                                if (MatchCount <= 6)
                                {
                                    X = ToCanvasX(PositionsInnerA[currentHouse - 1, ColumnOffset]);
                                    Y = ToCanvasY(PositionsInnerA[currentHouse - 1, ColumnOffset + 1]);
                                }
                                else
                                {
                                    X = ToCanvasX(PositionsInnerB[currentHouse - 1, ColumnOffset]);
                                    Y = ToCanvasY(PositionsInnerB[currentHouse - 1, ColumnOffset + 1]);
                                }
                            }

                            ItemPositions[ColumnIndex, 0] = X;
                            ItemPositions[ColumnIndex, 1] = Y;

                            TextBlock objTB = new TextBlock();
                            objTB.Uid = rowIndex.ToString();
                            objTB.Text = strS;
                            objTB.FontFamily = Metrics.ThemeFontFamily10;
                            objTB.FontSize = inFS2;
                            objTB.TextAlignment = TextAlignment.Center;
                            objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                            Canvas.SetLeft(objTB, X);
                            Canvas.SetTop(objTB, Y);
                            ChartCanvas.Children.Add(objTB);
                            ColumnOffset = ColumnOffset + 2;
                        }
                    }
                }

                // currentHouse and ActiveMonth both wrap from 13 back to 1, so twelve rows visit
                // each value once.
                currentHouse += 1;
                if (currentHouse > 12)
                {
                    currentHouse -= 12;
                }

                ActiveMonth += 1;
                if (ActiveMonth > 12)
                    ActiveMonth -= 12;

                // For code 62, the next row's sign is HouseOrder[rowIndex + 2], so row r shows
                // HouseOrder[r + 1]. The fallback 0 is assigned only after the last row when
                // HouseOrder has 13 entries, and it is not read afterwards.
                if (ChartCode == 62) // Transit Chart
                {
                    if ((rowIndex + 2) < HouseOrder.Length)
                        currentSign = HouseOrder[rowIndex + 2];
                    else
                        currentSign = 0;
                }
                else
                    currentSign = currentHouse;
            }
        }

        /// <summary>
        /// Clears the canvas and sets ChartBorder's background to the image for ChartSelector 1–5.
        /// For other values the canvas is still cleared, but the previous background stays.
        /// </summary>
        private void ApplyChartBackground() // format change
        {
            String stkStr = "style2";
            // The path is built from InstallDirectory and ChartFolder with a fixed "style2"
            // folder; new Uri needs it to be absolute.
            String path = AppSettings.InstallDirectory + "\\Database\\Images\\Charts\\" + ChartFolder + stkStr + "\\";
            ChartCanvas.Children.Clear();
            System.Windows.Media.ImageBrush objImgBr = new System.Windows.Media.ImageBrush();
            switch (ChartSelector)
            {
                case 1:
                    objImgBr.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(path + "north-indian.png"));
                    ChartBorder.Background = objImgBr;
                    break;
                case 2:
                    objImgBr.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(path + "south-indian.png"));
                    ChartBorder.Background = objImgBr;
                    break;
                case 3:
                    objImgBr.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(path + "bengali-chart.png"));
                    ChartBorder.Background = objImgBr;
                    break;
                case 4:
                    objImgBr.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(path + "oriya-chart.png"));
                    ChartBorder.Background = objImgBr;
                    break;
                case 5:
                    objImgBr.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(path + "western.png"));
                    ChartBorder.Background = objImgBr;
                    break;
            }            
        }
        #endregion

        #region Separate Property Changed
        public byte GetChartCode()
        {
            return ChartCode;
        }
        /// <summary>
        /// Stores the code, reloads chart data unless the package rules below exclude it, and
        /// reapplies the package only when no transit shift has been done.
        /// </summary>
        public void SetChartCode(byte inChart)
        {
            ChartCode = inChart;
            // LoadChartData is skipped for package type 9, and for package type 12 when the code
            // is 83 or 84.
            if (packageType!=9 && (packageType!=12 || (ChartCode!=83 && ChartCode!=84)))
                LoadChartData();
            // After ShiftChart has redrawn a transit chart, setting a code does not call
            // ApplyChartPackage.
            if (transitShifted==false)
                 ApplyChartPackage();
        }

        public byte GetCurrentChartCode()
        {
            return ChartCode;
        }
        /// <summary>
        /// Same as SetChartCode, but ApplyChartPackage always runs, whatever the transitShifted
        /// flag says.
        /// </summary>
        public void SetChartCodeRedraw(byte inChart)
        {
            ChartCode = inChart;
            if (packageType != 9 && (packageType != 12 || (ChartCode != 83 && ChartCode != 84)))
                LoadChartData();
            ApplyChartPackage();
        }

        /// <summary>
        /// The caller's array is stored by reference, so later changes the caller makes to it show
        /// up in the next draw.
        /// </summary>
        public void SetHouseSigns(byte[] bytBirthData)
        {
            HouseSigns = bytBirthData;
        }

        public byte GetLanguage()
        {
            return LayoutVariant;
        }
        /// <summary>
        /// LayoutVariant selects both the resource language in ApplyLanguage and the smaller body
        /// font in the drawing methods.
        /// </summary>
        public void SetLanguage(byte inCN)
        {
            LayoutVariant = inCN;
            LanguageCode = LayoutVariant;
            ApplyLanguage();
        }

        public byte GetChartStyle()
        {
            return ChartSelector;
        }
        /// <summary>
        /// SetChartStyle runs LoadChartStyle, while SetChartStyleBackground only swaps the
        /// background image; both write the same ChartSelector field.
        /// </summary>
        public void SetChartStyle(byte inCB)
        {
            ChartSelector = inCB;
            LoadChartStyle();
        }

        public byte GetChartStyleId()
        {
            return ChartSelector;
        }
        public void SetChartStyleBackground(byte inCB)
        {
            ChartSelector = inCB;
            ApplyChartBackground();
        }

        public byte GetDisplayMode()
        {
            return displayMode;
        }
        public void SetDisplayMode(byte inCB)
        {
            displayMode = inCB;
        }

        /// <summary>
        /// The global copy is what DrawChart reads when it decides whether to replace Labels[10].
        /// </summary>
        public void SetPackageType(byte pckgID)
        {
            packageType = pckgID;
            GlobalFunction.gPackageType = packageType;
        }
        #endregion

        #region SetSigns
        /// <summary>
        /// Fills the name arrays from the current Resources, so it must run after Resources is set.
        /// Signs are labelled with fixed numeric strings rather than resource text.
        /// </summary>
        public void LoadLocalizedNames()
        {
            planetNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroPlanetNm"), ref Resources);
            planetNamesShort = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroPlanetNm2"), ref Resources);
            houseNumberLabels = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnChartHouseNoStr1"), ref Resources);
            this.SignNames = new String[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" };
            upagrahaNames = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroUpagrahaNm2"), ref Resources);
            AltLabels = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroArudhaNm2"), ref Resources);
            RetroLabels = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroRetroNm"), ref Resources);
            CombustLabels = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCombustNm"), ref Resources);
        }
        #endregion
        #region Set Lagna
        /// <summary>
        /// The year is mirrored into GlobalFunction.LKVarshYear for code that reads it there.
        /// </summary>
        public void SetVarshYear(Int16 inLgY)
        {
            varshYear = inLgY;
            GlobalFunction.LKVarshYear = varshYear;
        }

        public VarshPhal GetVarshPhal()
        {
            return varshPhal;
        }
        /// <summary>
        /// ShiftChart passes varshPhal by ref to ShowChart, so the object held here can be changed
        /// or replaced by that call.
        /// </summary>
        public void SetVarshPhal(VarshPhal objVP)
        {
            varshPhal = objVP;
        }

        public Int32 GetOffsetDegrees()
        {
            return Padding;
        }
        /// <summary>
        /// Padding is added to both font sizes in DrawChart and RenderChartLayout before they are
        /// scaled.
        /// </summary>
        public void SetOffsetDegrees(Int32 inCS)
        {
            Padding = inCS;
        }
        #endregion

        /// <summary>
        /// Maps LayoutVariant 1–12 to a language and treats every other value, 0 included, as
        /// English. It sets the resource manager and the font scheme, then rebuilds Metrics and the
        /// localized names in that order.
        /// </summary>
        public void ApplyLanguage() // Changelanguage
        {
            switch (LayoutVariant)
            {
                case 1:
                    AppSettings.TableLangName = "Hindi";
                    Resources = AppSettings.CreateResourceManager("Hindi");
                    break;
                case 2:
                    AppSettings.TableLangName = "Gujarati";
                    Resources = AppSettings.CreateResourceManager("Gujarati");
                    break;
                case 3:
                    AppSettings.TableLangName = "Marathi";
                    Resources = AppSettings.CreateResourceManager("Marathi");
                    break;
                case 4:
                    AppSettings.TableLangName = "Tamil";
                    Resources = AppSettings.CreateResourceManager("Tamil");
                    break;
                case 5:
                    AppSettings.TableLangName = "Telugu";
                    Resources = AppSettings.CreateResourceManager("Telugu");
                    break;
                case 6:
                    AppSettings.TableLangName = "Thai";
                    Resources = AppSettings.CreateResourceManager("Thai");
                    break;
                case 7:
                    AppSettings.TableLangName = "Bengali";
                    Resources = AppSettings.CreateResourceManager("Bengali");
                    break;
                case 8:
                    AppSettings.TableLangName = "Punjabi";
                    Resources = AppSettings.CreateResourceManager("Punjabi");
                    break;
                case 9:
                    AppSettings.TableLangName = "Nepali";
                    Resources = AppSettings.CreateResourceManager("Nepali");
                    break;
                case 10:
                    AppSettings.TableLangName = "Oriya";
                    Resources = AppSettings.CreateResourceManager("Oriya");
                    break;
                case 11:
                    AppSettings.TableLangName = "Spanish";
                    Resources = AppSettings.CreateResourceManager("Spanish");
                    break;
                case 12:
                    AppSettings.TableLangName = "Malayalam";
                    Resources = AppSettings.CreateResourceManager("Malayalam");
                    break;
                default:
                    AppSettings.TableLangName = "English";
                    Resources = AppSettings.CreateResourceManager("English");
                    break;
            }
            
            // A non-empty schemeName overrides the database lookup; otherwise the first selected
            // scheme for the language is used, with quotes in the name doubled for the SQL text.
            if (schemeName != "")
                AppSettings.FontSchemeName = schemeName;
            else
                AppSettings.FontSchemeName = AppSettings.QueryFirstString("Select schname from fontmaster where schlang='" + AppSettings.TableLangName.Replace("'", "''") + "' and schselect=1");
            
            // FontSchemeName is assigned before LoadFontScheme and BuildThemeFonts run, and
            // FontSizeValue is then taken from the rebuilt Metrics.
            AppSettings.LoadFontScheme();
            Metrics = AppSettings.BuildThemeFonts();
            FontSizeValue = (int)(Metrics.ThemeFontSize21);
            // Called last so that the names come from the Resources just chosen.
            LoadLocalizedNames();
        }

        #region Separate Drawing
        /// <summary>
        /// Draws a separate 250 by 250 layout using two inline coordinate tables per box. Box 0
        /// holds HouseSigns[0], and each later box holds the next sign. The sign label is drawn
        /// first in each box, then the labels of bodies 1–10 that are in that sign.
        /// </summary>
        internal void RenderChartLayout()
        {
            Initialize();
            CalculateScale();

            ClipX = 0;
            ClipY = 0;
            BaseWidth = 250;
            BaseHeight = 250;

            MarginLeft = 0;
            MarginTop = 0;
            MarginRight = Convert.ToSingle(250);
            MarginBottom = Convert.ToSingle(250);

            // With base and margins both 250, RatioX and RatioY come out as 1.
            RatioX = MarginRight/BaseWidth;
            RatioY = MarginBottom/BaseHeight;

            Int16 shrHS;
            Int16 shrBox;
            Int16 shrSgnNo;
            String[] strPln = new String[13];

            Int16 shrAsc, shrArPtr;

            // arrBoxPt holds four x,y points per box (sign plus three bodies), and arrPt2 holds
            // eight (sign plus seven bodies); box index 0–11 is a fixed screen position.
            Int16[][] arrBoxPt = new Int16[12][];
            Int16[][] arrPt2 = new Int16[12][];

            arrBoxPt[0] = new Int16[] { 120, 25, 145, 25, 120, 3, 145, 3 };
            arrPt2[0] = new Int16[] { 120, 25, 145, 25, 120, 3, 145, 3, 98, 25, 98, 3, 80, 25, 80, 3 };

            arrBoxPt[1] = new Int16[] { 70, 53, 70, 35, 45, 53, 45, 35 };
            arrPt2[1] = new Int16[] { 70, 58, 70, 45, 45, 58, 45, 30, 45, 3, 20, 3, 45, 45, 45, 15 };

            arrBoxPt[2] = new Int16[] { 35, 90, 10, 90, 35, 72, 10, 72 };
            arrPt2[2] = new Int16[] { 40, 90, 20, 90, 40, 75, 20, 75, 0, 90, 0, 58, 0, 75, 20, 58 };
            
            arrBoxPt[3] = new Int16[] { 35, 135, 10, 135, 35, 118, 10, 118 };
            arrPt2[3] = new Int16[] { 40, 140, 20, 140, 40, 122, 20, 122, 0, 122, 0, 140, 20, 105, 0, 105 };

            arrBoxPt[4] = new Int16[] { 35, 185, 10, 185, 35, 168, 10, 168 };
            arrPt2[4] = new Int16[] { 40, 185, 20, 185, 40, 170, 20, 170, 0, 170, 0, 185, 20, 155, 0, 155 };

            arrBoxPt[5] = new Int16[] { 77, 215, 77, 233, 50, 215, 50, 233 };
            arrPt2[5] = new Int16[] { 77, 215, 77, 233, 55, 215, 55, 233, 30, 215, 30, 233, 10, 215, 10, 233 };

            arrBoxPt[6] = new Int16[] { 120, 215, 141, 233, 120, 233, 141, 215 };
            arrPt2[6] = new Int16[] { 120, 215, 141, 233, 120, 233, 141, 215, 100, 215, 100, 233, 85, 215, 85, 233 };

            arrBoxPt[7] = new Int16[] { 168, 215, 168, 233, 190, 215, 190, 233 };
            arrPt2[7] = new Int16[] { 168, 215, 168, 233, 190, 215, 190, 233, 212, 215, 212, 233, 233, 215, 233, 233 };

            arrBoxPt[8] = new Int16[] { 197, 185, 222, 185, 197, 165, 222, 165 };
            arrPt2[8] = new Int16[] { 195, 185, 215, 185, 195, 170, 215, 170, 235, 185, 235, 170, 235, 155, 215, 155 };

            arrBoxPt[9] = new Int16[] { 197, 135, 222, 135, 197, 118, 222, 118 };
            arrPt2[9] = new Int16[] { 195, 140, 215, 140, 195, 122, 215, 122, 235, 140, 235, 122, 235, 105, 215, 105 };

            arrBoxPt[10] = new Int16[] { 197, 90, 222, 90, 197, 72, 222, 72 };
            arrPt2[10] = new Int16[] { 195, 90, 215, 90, 195, 75, 215, 75, 235, 90, 235, 58, 235, 75, 215, 58 };

            arrBoxPt[11] = new Int16[] { 168, 53, 168, 35, 190, 53, 190, 35 };
            arrPt2[11] = new Int16[] { 168, 58, 168, 45, 190, 58, 190, 30, 190, 3, 212, 3, 190, 45, 190, 15 };
            
            // Uses the smaller scale averaged with 1: scales 2.0 and 2.4 give 1.5, and 0.6 gives
            // 0.8.
            Double dblFlt = widthScale;
            if (heightScale < widthScale)
                dblFlt = heightScale;

            dblFlt = (dblFlt + 1) / 2;

            // Unlike DrawChart, inFS2 is truncated to an integer before scaling, so 12.5 + 2
            // becomes 14 before being multiplied.
            Int32 inFS2 = (int)(Metrics.ThemeFontSize10 + Padding);
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            if (LayoutVariant == 0 || LayoutVariant == 11)
            {
                FontSizeValue = (int)Metrics.ThemeFontSize10;
            }
            else
            {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 3);
            }

            FontSizeValue = FontSizeValue + Padding;

            FontSizeValue = (int)(FontSizeValue * dblFlt);
            inFS2 = (int)(inFS2 * dblFlt);
            
            AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];

            // planetNamesShort must have at least 13 entries; entry 10 is then replaced by the
            // month name.
            for (shrArPtr = 0; shrArPtr < 13; shrArPtr++)
                strPln[shrArPtr] = planetNamesShort[shrArPtr];

            strPln[10] = AstroMonthName;

            shrAsc = HouseSigns[0];
            
            shrBox = 0;
            
            for (shrArPtr = 0; shrArPtr < 12; shrArPtr++)
            {
                    shrSgnNo = 0;
                    for (shrHS = 1; shrHS <= 12; shrHS++)
                    {
                        if (HouseSigns[shrHS] == shrAsc)
                            shrSgnNo += 1;
                    }

                    // The count of bodies in the sign plus one for the label decides the table.
                    // The sign label switches at more than 4 while bodies switch at more than 3,
                    // so with exactly three bodies the label uses arrBoxPt and the bodies use
                    // arrPt2.
                    shrSgnNo += 1;
                    shrHS = 0;

                    if ((shrSgnNo <= 4))
                    {
                        TextBlock objTB = new TextBlock();
                        objTB.Uid = "tx" + shrArPtr;
                        objTB.Text = SignNames[shrAsc - 1];
                        objTB.TextAlignment = TextAlignment.Center;
                        // The sign label colour follows the box position, not the sign number as
                        // it does in DrawChart.
                        objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsB[shrArPtr]);
                        objTB.FontFamily = Metrics.ThemeFontFamily21;
                        objTB.FontSize = FontSizeValue;
                        Canvas.SetLeft(objTB, ToCanvasX(arrBoxPt[shrArPtr][shrHS]));
                        Canvas.SetTop(objTB, ToCanvasY(arrBoxPt[shrArPtr][shrHS + 1]));
                        ChartCanvas.Children.Add(objTB);
                    }
                    else
                    {
                        TextBlock objTB = new TextBlock();
                        objTB.Uid = "tx" + shrArPtr;
                        objTB.Text = SignNames[shrAsc - 1];
                        objTB.TextAlignment = TextAlignment.Center;
                        objTB.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsB[shrArPtr]);
                        objTB.FontFamily = Metrics.ThemeFontFamily21;
                        objTB.FontSize = FontSizeValue;
                        Canvas.SetLeft(objTB, ToCanvasX(arrPt2[shrArPtr][shrHS]));
                        Canvas.SetTop(objTB, ToCanvasY(arrPt2[shrArPtr][shrHS + 1]));
                        ChartCanvas.Children.Add(objTB);
                    }

                shrBox = 0;
                // Only bodies 1 to 10 are drawn, though the count above scanned 1 to 12; shrBox
                // steps by 2 from 2.
                for (shrHS = 1; shrHS <= 10; shrHS++)
                {
                    if (HouseSigns[shrHS] == shrAsc)
                    {
                        shrBox += 2;
                        TextBlock objPlanet = new TextBlock();
                        objPlanet.Uid = "tx" + shrArPtr;
                        objPlanet.Text = strPln[shrHS];
                        objPlanet.TextAlignment = TextAlignment.Center;
                        objPlanet.Foreground = new System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[shrHS]);
                        objPlanet.FontFamily = Metrics.ThemeFontFamily10;
                        objPlanet.FontSize = inFS2;
                        if (shrSgnNo <= 3)
                        {
                            Canvas.SetLeft(objPlanet, ToCanvasX(arrBoxPt[shrArPtr][shrBox]));
                            Canvas.SetTop(objPlanet, ToCanvasY(arrBoxPt[shrArPtr][shrBox + 1]));
                        }
                        else
                        {
                            Canvas.SetLeft(objPlanet, ToCanvasX(arrPt2[shrArPtr][shrBox]));
                            Canvas.SetTop(objPlanet, ToCanvasY(arrPt2[shrArPtr][shrBox + 1]));
                        }
                        ChartCanvas.Children.Add(objPlanet);
                    }
                }

                // The sign wraps from 13 back to 1, so the twelve boxes cover every sign starting
                // from HouseSigns[0].
                shrAsc += 1;
                if (shrAsc > 12)
                    shrAsc -= 12;
            }
        }
        #endregion
    }
}
